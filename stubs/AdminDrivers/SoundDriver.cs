// Stand-in for the instrument's buzzer (ISoundDriver): a beep is a fake OS command that prints "beep".
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;

namespace Stubs.AdminDrivers
{
    public class SoundDriver : ISoundDriver
    {
        public IOperatingSystemCommand Beep()
        {
            return new FakeOperatingSystemCommand { Message = "beep" };
        }
    }
}
