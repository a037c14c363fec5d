/*
 * Wi-Fi manager module that turns driver commands into queued work and driver results into events.
 * Network change notifications and explicit refresh requests only set a flag, and the next
 * DoSlowWork then asks the driver for a scan if the interface is available. Each received list
 * updates the tracked connected access point, raising connected or disconnected events, replaces
 * the stored copies in AccessPoints, and may close an open connection attempt. Connect and
 * access-point disconnect calls mark an attempt as started.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Interfaces.Managers;
using TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders;
using TELDEVIA.Fusion.Admin.Modules.Wifi;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Settings;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Admin.Modules
{
    public class WifiModule : NetworkModule, IWifiManager, IWifiSettingsProvider
    {
        public List<object> WifiOptions { get; set; } = new List<object>
        {
            "TELDEVIA.Fusion.Admin.ConnectToNetwork", "TELDEVIA.Fusion.Admin.Disabled"
        };

        protected readonly IWifiDriver WifiDriver;

        /// <summary>
        /// Set from the NetworkChange handlers, which run on other threads, and consumed in
        /// DoSlowWork, so the scan request itself is issued from the slow-work thread.
        /// </summary>
        private bool _refreshWifiNetworks;
        private AccessPoint _selectedAccessPoint;
        /// <summary>
        /// _connectionStart is set when an attempt begins and _connectionStopped when the driver
        /// reports the attempt complete. The stopped event fires only on the first list received
        /// while both are set, and only that step clears them.
        /// </summary>
        private bool _connectionStart;
        private bool _connectionStopped;
        public const string Name = "WifiModule";
        private List<AccessPoint> _accessPoints = new List<AccessPoint>();

        public WifiModule(IWifiDriver driver)
        {
            WifiDriver = driver;
            NetworkInterfaceType = NetworkInterfaceType.Wireless80211;
        }

        public override string ModuleName => Name;

        public override void InitializeModule()
        {
            base.InitializeModule();
            WifiDriver.WifiListReceivedEvent += WifiDriver_WifiListReceivedEvent;
            WifiDriver.ConnectionAttemptCompleteEvent += WifiDriver_ConnectionAttemptCompleteEvent;
            NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;
            NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
            CheckForAvailableWifiNetworks();
            // WifiMode is created after the first scan request, so GetSettings called before
            // InitializeModule returns a list holding null.
            WifiMode = new SettingsOption("wifiOption", WifiOptions[0]);
        }

        public override void DoSlowWork()
        {
            base.DoSlowWork();
            if (_refreshWifiNetworks)
            {
                if (DualThreadEngine.InDiagnosticMode)
                {
                    Logger.LogMessage(MessageLevel.Debug, "Refreshing wifi networks", this);
                }
                _refreshWifiNetworks = false;
                CheckForAvailableWifiNetworks();
            }
        }

        private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            Logger.LogMessage(MessageLevel.Debug, "Network Changed Event", this);

            RefreshWifiNetworks();
        }

        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            Logger.LogMessage(MessageLevel.Debug, "Network Available Event", this);

            RefreshWifiNetworks();
        }

        private void CheckForAvailableWifiNetworks()
        {
            if (InterfaceAvailable)
            {
                var commands = WifiDriver.GetAvailableWifiList();
                SendCommands(commands);
            }
        }

        /// <summary>
        /// Unlike CheckForAvailableWifiNetworks, this does not check InterfaceAvailable; the
        /// attempt is reported as stopped only when the resulting list arrives.
        /// </summary>
        private void WifiDriver_ConnectionAttemptCompleteEvent()
        {
            var commands = WifiDriver.GetAvailableWifiList();
            SendCommands(commands);
            _connectionStopped = true;
        }

        private void WifiDriver_WifiListReceivedEvent(List<AccessPoint> points)
        {
            var changed = false;
            // Only the first in-use point counts. With "A" tracked, a list marking "B" in use
            // raises connected for B, and a list with nothing in use raises disconnected; the same
            // SSID as before raises nothing and keeps the earlier tracked object.
            var connectedPoint = points.FirstOrDefault(x => x.InUse);
            if (_selectedAccessPoint == null && connectedPoint != null)
            {
                _selectedAccessPoint = connectedPoint;
                changed = true;
                OnAccessPointConnected(_selectedAccessPoint);
            }
            else if (_selectedAccessPoint != null && connectedPoint == null)
            {
                _selectedAccessPoint = null;
                changed = true;
                OnAccessPointDisconnected();
            }
            else if (_selectedAccessPoint != null && connectedPoint != null &&
                     _selectedAccessPoint.SSID != connectedPoint.SSID)
            {
                _selectedAccessPoint = connectedPoint;
                changed = true;
                OnAccessPointConnected(_selectedAccessPoint);
            }
            // Runs for every list, whether or not anything changed, so AccessPointsChangedEvent
            // fires on each scan.
            AccessPoints = points;

            if (_connectionStart && _connectionStopped)
            {
                // changed is true only if this particular list moved the tracked connection, so a
                // connect that took effect in an earlier list reports false.
                OnConnectionAttemptStopped(changed);
                _connectionStopped = false;
                _connectionStart = false;
            }
        }

        public void RefreshWifiNetworks()
        {
            _refreshWifiNetworks = true;
        }

        public void DisconnectFromAccessPoint()
        {
            OnConnectionAttemptStart();
            // Passes the tracked point as it is, which is null when no connection has been seen.
            var commands = WifiDriver.DisconnectFromAccessPoint(_selectedAccessPoint);
            SendCommands(commands);
        }

        public bool IsConnected
        {
            // Points are tracked only when they arrive with InUse set, so this reads false only
            // when nothing is tracked or that object's InUse has since been cleared.
            get { return _selectedAccessPoint != null && _selectedAccessPoint.InUse; }
        }

        /// <summary>
        /// Unlike the other connect and disconnect calls, this neither marks an attempt nor raises
        /// ConnectionAttemptStartedEvent.
        /// </summary>
        public void Disconnect(string connectionString)
        {
            var commands = WifiDriver.Disconnect(connectionString);
            SendCommands(commands);
        }

        public void ConnectToAccessPoint(AccessPoint accessPoint, string password)
        {
            if (accessPoint == null) return;
            // The driver builds the commands before the attempt is marked as started; a null
            // access point returns early with no event.
            var commands = WifiDriver.ConnectToAccessPoint(accessPoint, password);
            OnConnectionAttemptStart();
            SendCommands(commands);
        }

        #region Events

        public event VoidHandler ConnectionAttemptStartedEvent;
        protected void OnConnectionAttemptStart()
        {
            _connectionStart = true;
            ConnectionAttemptStartedEvent?.Invoke();
        }

        public event BoolHandler ConnectionAttemptStoppedEvent;

        protected void OnConnectionAttemptStopped(bool success)
        {
            ConnectionAttemptStoppedEvent?.Invoke(success);
        }

        public event AccessPointHandler AccessPointConnectedEvent;
        protected virtual void OnAccessPointConnected(AccessPoint point)
        {
            AccessPointConnectedEvent?.Invoke(point);
        }

        public List<AccessPoint> AccessPoints
        {
            get
            {
                // Returns new AccessPoint objects, so callers cannot change the stored points.
                var returnValue = new List<AccessPoint>(_accessPoints.Count);
                foreach (var point in _accessPoints)
                {
                    returnValue.Add(new AccessPoint(point));
                }
                return returnValue;
            }
            
            protected set
            {
                _accessPoints = new List<AccessPoint>(value.Count);
                foreach (var point in value)
                {
                    _accessPoints.Add(new AccessPoint(point));
                }
                // Subscribers receive the module's own stored list, not a copy, so changing it
                // alters what later reads of AccessPoints return.
                OnAccessPointsChanged(_accessPoints);
            }
        }

        public event AccessPointsHandler AccessPointsChangedEvent;
        protected virtual void OnAccessPointsChanged(List<AccessPoint> points)
        {
            AccessPointsChangedEvent?.Invoke(points);
        }

        public event VoidHandler AccessPointDisconnectedEvent;
        protected virtual void OnAccessPointDisconnected()
        {
            AccessPointDisconnectedEvent?.Invoke();
        }

        public List<SettingsOption> GetSettings()
        {
            return new List<SettingsOption>
            {
                WifiMode
            };
        }

        public SettingsOption WifiMode { get; set; }

        #endregion
    }
}
