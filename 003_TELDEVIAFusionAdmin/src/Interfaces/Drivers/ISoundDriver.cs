/*
 * Declares a driver call that produces a single command to sound a beep.
 */
namespace TELDEVIA.Fusion.Admin.Interfaces.Drivers
{
    public interface ISoundDriver
    {
        IOperatingSystemCommand Beep();
    }
}
