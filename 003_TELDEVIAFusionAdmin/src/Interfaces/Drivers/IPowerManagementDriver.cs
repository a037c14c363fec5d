/*
 * Declares a driver call that builds commands to change display brightness by percent.
 */
using System.Collections.Generic;

namespace TELDEVIA.Fusion.Admin.Interfaces.Drivers
{
    public interface IPowerManagementDriver
    {
        List<IOperatingSystemCommand> ChangeBrightness(int percent);
    }
}
