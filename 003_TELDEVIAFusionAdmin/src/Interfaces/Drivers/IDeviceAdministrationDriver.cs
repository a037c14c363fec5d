/*
 * Declares device-level driver operations: reboot, firmware update from a file path, and full or
 * application-only shutdown, each returned as operating-system commands, plus a version lookup.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;

namespace TELDEVIA.Fusion.Admin.Interfaces.Drivers
{
    public interface IDeviceAdministrationDriver
    {
        List<IOperatingSystemCommand> Reboot();
        List<IOperatingSystemCommand> UpdateFirmware(string filepath);
        List<IOperatingSystemCommand> Shutdown();
        List<IOperatingSystemCommand> ShutdownApplicationOnly();
        DeviceVersion GetVersions();
    }
}
