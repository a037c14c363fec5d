/*
 * Declares Wi-Fi settings: a list of selectable Wi-Fi options and the chosen Wi-Fi mode.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Settings;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders
{
    public interface IWifiSettingsProvider : ISettingsProvider
    {
        List<object> WifiOptions { get; set; }
        SettingsOption WifiMode { get; set; }
    }
}
