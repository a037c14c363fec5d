/*
 * Declares a network manager that exposes the interface type and its availability and raises an
 * event when availability changes. It returns the MAC address, and gives the local IP, gateway and
 * subnet mask through Try-style lookups that return a success flag with the address as an out
 * value.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace TELDEVIA.Fusion.Admin.Interfaces.Managers
{
    public interface INetworkManager
    {
        event NetworkInterfaceStatusHandler NetworkInterfaceAvailabilityChangedEvent;

        NetworkInterfaceType NetworkInterfaceType { get; set; }
        bool InterfaceAvailable { get; set; }

        string GetDefaultMacAddress();
        bool TryGetLocalIpAddress(out IPAddress ipAddress);
        bool TryGetDefaultGateway(out IPAddress ipAddress);
        bool TryGetSubnetMask(out IPAddress ipAddress);
    }
}
