/*
 * Extends the network manager with Wi-Fi: refreshing the network list, connecting with a password,
 * and disconnecting. Outcomes arrive through events for a connection attempt starting and stopping
 * with a flag, an access point connecting or disconnecting, and the list changing. IsConnected and
 * the current AccessPoints are also available.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Modules.Wifi;
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces.Managers
{
    public interface IWifiManager : INetworkManager
    {
        #region Events

        event VoidHandler ConnectionAttemptStartedEvent;
        event BoolHandler ConnectionAttemptStoppedEvent;

        event AccessPointHandler AccessPointConnectedEvent;
        event AccessPointsHandler AccessPointsChangedEvent;
        event VoidHandler AccessPointDisconnectedEvent;

        #endregion

        void RefreshWifiNetworks();
        void DisconnectFromAccessPoint();

        bool IsConnected { get; }
        List<AccessPoint> AccessPoints { get; }

        void Disconnect(string connectionString);
        void ConnectToAccessPoint(AccessPoint accessPoint, string password);
    }
}
