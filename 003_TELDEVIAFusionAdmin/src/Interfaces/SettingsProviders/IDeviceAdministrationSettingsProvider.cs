/*
 * Declares device administration settings with a single option for whether the device is set up.
 */
using TELDEVIA.Fusion.Settings;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders
{
    public interface IDeviceAdministrationSettingsProvider : ISettingsProvider
    {
        SettingsOption DeviceIsSetup { get; set; }

    }
}
