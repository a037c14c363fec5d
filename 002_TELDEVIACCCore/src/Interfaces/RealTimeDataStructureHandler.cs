/*
 * Callback signature that delivers a real-time data structure to a subscriber.
 */
using TELDEVIA.CC.Core.DataModels;


namespace TELDEVIA.CC.Core.Interfaces
{
    public delegate void RealTimeDataStructureHandler(RealTimeDataStructure data);
}
