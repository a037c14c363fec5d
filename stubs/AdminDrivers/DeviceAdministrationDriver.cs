// Stand-in for the instrument's administration driver (IDeviceAdministrationDriver): reboot,
// firmware update and shutdown are printed by fake OS commands; nothing on this machine is touched.
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;

namespace Stubs.AdminDrivers
{
    public class DeviceAdministrationDriver : IDeviceAdministrationDriver
    {
        public string EngBuildString { get; set; } = "1.0.0";

        private static List<IOperatingSystemCommand> Fake(string message)
        {
            return new List<IOperatingSystemCommand> { new FakeOperatingSystemCommand { Message = message } };
        }

        public List<IOperatingSystemCommand> Reboot() => Fake("reboot");
        public List<IOperatingSystemCommand> UpdateFirmware(string filepath) => Fake("firmware update from " + filepath);
        public List<IOperatingSystemCommand> Shutdown() => Fake("device shutdown");
        public List<IOperatingSystemCommand> ShutdownApplicationOnly() => Fake("application shutdown");

        public DeviceVersion GetVersions()
        {
            return new DeviceVersion { BuildString = EngBuildString, EngBuildString = EngBuildString };
        }
    }
}
