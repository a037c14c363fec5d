/*
 * Declares power management settings: a list of selectable sleep options, plus options for display
 * sleep time, enabling sleep and display brightness.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Settings;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders
{
    public interface IPowerManagementSettingsProvider : ISettingsProvider
    {
        List<object> SleepOptions { get; set; }
        SettingsOption DisplaySleepTime { get; set; }
        SettingsOption EnableSleep { get; set; }
        SettingsOption DisplayBrightness { get; set; }

    }
}
