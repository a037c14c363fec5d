/*
 * Callback signature that delivers a sender and a list of zones.
 */
using System.Collections.Generic;
using TELDEVIA.CC.Core.DataModels;


namespace TELDEVIA.CC.Core.Interfaces
{
    public delegate void ZonesHandler(object sender, List<Zone> zones);
}
