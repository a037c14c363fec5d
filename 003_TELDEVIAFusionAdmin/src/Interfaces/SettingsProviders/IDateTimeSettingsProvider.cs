/*
 * Declares date-time settings: the selected time zone and whether the 24-hour format is used.
 */
using TELDEVIA.Fusion.Settings;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders
{
    public interface IDateTimeSettingsProvider : ISettingsProvider
    {
        SettingsOption TimeZone { get; set; }
        SettingsOption TimeFormat24Hour { get; set; }

    }
}
