// Stand-in for the instrument's Wi-Fi driver (IWifiDriver): a fixed list of access points; scan,
// connect and disconnect are fake OS commands, after which the driver raises its events.
using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;
using TELDEVIA.Fusion.Admin.Modules.Wifi;
using TELDEVIA.Fusion.Core.Interfaces;

namespace Stubs.AdminDrivers
{
    public class WifiDriver : IWifiDriver
    {
        private readonly List<AccessPoint> _points = new List<AccessPoint>
        {
            new AccessPoint { SSID = "Lab", Mode = "Infra", Channel = 6, Rate = "54 Mbit/s", Signal = 70, Bars = 3, Security = "WPA2" },
            new AccessPoint { SSID = "Cleanroom", Mode = "Infra", Channel = 11, Rate = "54 Mbit/s", Signal = 40, Bars = 2, Security = "WPA2" }
        };

        public event AccessPointsHandler WifiListReceivedEvent;
        public event VoidHandler ConnectionAttemptCompleteEvent;

        private class Then : IOperatingSystemCommand
        {
            private readonly Action _action;
            public Then(Action action) { _action = action; }
            public string Response { get; set; }
            public void Run() { _action(); }
        }

        private List<IOperatingSystemCommand> Commands(string message, Action then)
        {
            return new List<IOperatingSystemCommand> { new FakeOperatingSystemCommand { Message = message }, new Then(then) };
        }

        public List<IOperatingSystemCommand> GetAvailableWifiList()
        {
            return Commands("wifi scan", () => WifiListReceivedEvent?.Invoke(_points.Select(p => new AccessPoint(p)).ToList()));
        }

        public List<IOperatingSystemCommand> ConnectToAccessPoint(AccessPoint accessPoint, string password)
        {
            return Commands("wifi connect " + accessPoint.SSID, () => Select(accessPoint.SSID));
        }

        public List<IOperatingSystemCommand> DisconnectFromAccessPoint(AccessPoint accessPoint)
        {
            return Commands("wifi disconnect", () => Select(null));
        }

        public List<IOperatingSystemCommand> Disconnect(string connectionString)
        {
            return Commands("wifi disconnect " + connectionString, () => Select(null));
        }

        private void Select(string ssid)
        {
            _points.ForEach(p => p.InUse = p.SSID == ssid);
            ConnectionAttemptCompleteEvent?.Invoke();
        }
    }
}
