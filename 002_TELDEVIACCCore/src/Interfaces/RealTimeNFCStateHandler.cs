/*
 * Callback signature that delivers a real-time NFC state value.
 */
using TELDEVIA.CC.Core.Interfaces;


namespace TELDEVIA.CC.Core.Interfaces
{
    public delegate void RealTimeNFCStateHandler(RealTimeNFCSates state);
}
