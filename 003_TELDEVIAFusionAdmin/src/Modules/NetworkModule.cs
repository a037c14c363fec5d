/*
 * Watches network availability and reports addressing details as device information items. Each
 * fast cycle, at most once per Throttle interval, it checks whether any interface of the
 * configured NetworkInterfaceType is up. The InterfaceAvailable setter raises an event only when
 * that result changes, and each change refreshes the IP and gateway items. A clock change from the
 * date-time manager restarts the throttle window. Separate helper methods read the gateway, subnet
 * mask, local IPv4 address and MAC address directly from the system's interfaces; each logs a
 * failure and reports it without throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Managers;
using TELDEVIA.Fusion.Admin.Misc;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Languages;
using TELDEVIA.Fusion.Languages.Interfaces;

namespace TELDEVIA.Fusion.Admin.Modules
{
    public abstract class NetworkModule : OperatingSystemCommunicationModule, INetworkManager, IDeviceInformationItemProvider
    {
        /// <summary>
        /// Minimum time between interface checks, five seconds by default.
        /// </summary>
        public TimeSpan Throttle = new TimeSpan(0, 0, 5);
        private DateTime _lastQueryTime = DateTime.Now;

        #region DeviceInformationItems
        protected DeviceInformationItem IpAddressDeviceInfo = new DeviceInformationItem { Key = new LocalString(DeviceInformationItemType.IpAddress.ToString()), Value = "- - -" };
        protected DeviceInformationItem GatewayDeviceInfo = new DeviceInformationItem { Key = new LocalString(DeviceInformationItemType.Gateway.ToString()), Value = "- - -" };
        #endregion

        public NetworkInterfaceType NetworkInterfaceType { get; set; }

        public override void InitializeModule()
        {
            base.InitializeModule();
            // The items are filled once at start whether or not the configured interface is up
            // yet.
            IpAddressDeviceInfo.Value = TryGetLocalIpAddress(out IPAddress ip) ? ip.ToString() : "- - -";
            GatewayDeviceInfo.Value = TryGetDefaultGateway(out IPAddress gateway) ? gateway.ToString() : "- - -";
        }

        public override void SystemStartup()
        {
            base.SystemStartup();

            // Subscribing is skipped when no date-time manager is registered, and clock changes
            // then do not affect the throttle.
            IDateTimeManager dateMod = DualThreadEngine.GetModule<IDateTimeManager>();
            if (dateMod != null)
            {
                dateMod.DateTimeChangedEvent += DateTimeModule_DateTimeChangedEvent;
            }
        }

        private void DateTimeModule_DateTimeChangedEvent()
        {
            // Restarting the window keeps a clock set backwards from producing a negative elapsed
            // time that would stop checks until the old time was reached again.
            _lastQueryTime = DateTime.Now;
        }



        public override void DoFastWork()
        {
            base.DoFastWork();

            // With the default five-second throttle, checks run once 5 s have passed since the
            // last check or clock change.
            if (DateTime.Now - _lastQueryTime > Throttle)
            {
                _lastQueryTime = DateTime.Now;

                if (DualThreadEngine.InDiagnosticMode)
                    Logger.LogMessage(MessageLevel.Information, "checking network adapters", this);
                InterfaceAvailable = CheckIfInterfaceAvailable();
            }
        }

        /// <summary>
        /// Returns true as soon as one interface matches both the configured type and the Up
        /// status; an exception while listing interfaces is logged and gives false.
        /// </summary>
        protected bool CheckIfInterfaceAvailable()
        {
            try
            {
                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.NetworkInterfaceType == NetworkInterfaceType &&
                        networkInterface.OperationalStatus == OperationalStatus.Up)
                    {
                        return true;
                    }
                }
            }
            catch
            {
                Logger.LogMessage(MessageLevel.Error, "Could not check for network interface");
                return false;
            }

            return false;
        }

        #region INetworkManager
        /// <summary>
        /// Starts false, so the first check that finds an up interface raises the event with true.
        /// A first check that finds nothing raises no event.
        /// </summary>
        private bool _interfaceAvailable;
        public bool InterfaceAvailable
        {
            get { return _interfaceAvailable; }
            set
            {
                if (value != _interfaceAvailable)
                {
                    _interfaceAvailable = value;
                    OnNetworkInterfaceAvailabilityChanged(_interfaceAvailable);
                }
            }
        }

        public event NetworkInterfaceStatusHandler NetworkInterfaceAvailabilityChangedEvent;
        protected virtual void OnNetworkInterfaceAvailabilityChanged(bool isAvailable)
        {
            // When the interface goes down the items fall back to "- - -" without querying
            // addresses.
            IpAddressDeviceInfo.Value = isAvailable && TryGetLocalIpAddress(out IPAddress ip) ? ip.ToString() : "- - -";
            GatewayDeviceInfo.Value = isAvailable && TryGetDefaultGateway(out IPAddress gateway) ? gateway.ToString() : "- - -";
            NetworkInterfaceAvailabilityChangedEvent?.Invoke(NetworkInterfaceType, isAvailable);
        }

        public bool TryGetDefaultGateway(out IPAddress address)
        {
            try
            {
                // Takes the first non-null gateway, in system enumeration order, across all up,
                // non-loopback interfaces of any type. A null gateway collection makes SelectMany
                // throw, which is caught below.
                address = NetworkInterface
                .GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up)
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties()?.GatewayAddresses)
                .Select(g => g?.Address)
                .FirstOrDefault(a => a != null);
            }
            catch(Exception e)
            {
                address = null;
                Logger.LogMessage(MessageLevel.Error, "Could not read instruments default gateway");
                Logger.LogMessage(MessageLevel.Error, e.ToString());
                return false;
            }
            return address != null;
        }

        public bool TryGetSubnetMask(out IPAddress address)
        {
            try
            {
                // Takes the first non-null IPv4 mask among the unicast addresses of up,
                // non-loopback interfaces, in enumeration order.
                address = NetworkInterface
                .GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up)
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties()?.UnicastAddresses)
                .Select(g => g?.IPv4Mask)
                .FirstOrDefault(a => a != null);
            }
            catch (Exception e)
            {
                address = null;
                Logger.LogMessage(MessageLevel.Error, "Could not read instruments subnet mask");
                Logger.LogMessage(MessageLevel.Error, e.ToString());
                return false;
            }
            return address != null;
        }

        public bool TryGetLocalIpAddress(out IPAddress address)
        {
            address = null;
            try
            {
                foreach (NetworkInterface networkIterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Only wireless interfaces are searched, whatever their status or the
                    // configured NetworkInterfaceType.
                    if (networkIterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    {
                        foreach (UnicastIPAddressInformation ip in networkIterface.GetIPProperties().UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                // No loop stops here, so when several IPv4 addresses exist, the
                                // last one found wins.
                                address = ip.Address;
                            }
                        }
                    }
                }
            }
            catch 
            {
                address = null;
                Logger.LogMessage(MessageLevel.Error, "Could not read instruments ip Address");
                return false;
            }
            return address != null;
        }

        public string GetDefaultMacAddress()
        {
            try
            {
                // The first up interface in enumeration order is used; unlike the gateway lookup,
                // loopback is not excluded.
                var nic = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up).FirstOrDefault();

                // PhysicalAddress.ToString gives the hex digits without separators; no up
                // interface gives an empty string.
                return nic == null ? String.Empty : nic.GetPhysicalAddress().ToString();
            }
            catch (Exception e)
            {
                Logger.LogMessage(MessageLevel.Error, "Could not read device mac address.");
                Logger.LogMessage(MessageLevel.Error, e.ToString());
            }
            return string.Empty;
        }

        public virtual List<DeviceInformationItem> GetDeviceInformationItems()
        {
            return new List<DeviceInformationItem>
            {
                IpAddressDeviceInfo,
                GatewayDeviceInfo
            };
        }
        #endregion
    }
}
