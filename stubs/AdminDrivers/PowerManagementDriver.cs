// Stand-in for the instrument's display driver (IPowerManagementDriver): a brightness change is a
// fake OS command that prints the new value.
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;

namespace Stubs.AdminDrivers
{
    public class PowerManagementDriver : IPowerManagementDriver
    {
        public List<IOperatingSystemCommand> ChangeBrightness(int percent)
        {
            return new List<IOperatingSystemCommand> { new FakeOperatingSystemCommand { Message = $"brightness {percent}%" } };
        }
    }
}
