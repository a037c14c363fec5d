/*
 * Declares a Wi-Fi driver whose scan, connect and disconnect calls return operating-system
 * commands. The access-point list arrives through WifiListReceivedEvent, and
 * ConnectionAttemptCompleteEvent signals that a connection attempt has ended.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Modules.Wifi;
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces.Drivers
{
    public interface IWifiDriver
    {
        event AccessPointsHandler WifiListReceivedEvent;
        event VoidHandler ConnectionAttemptCompleteEvent;

        List<IOperatingSystemCommand> GetAvailableWifiList();
        List<IOperatingSystemCommand> ConnectToAccessPoint(AccessPoint accessPoint, string password);
        List<IOperatingSystemCommand> DisconnectFromAccessPoint(AccessPoint accessPoint);
        List<IOperatingSystemCommand> Disconnect(string connectionString);
    }
}
