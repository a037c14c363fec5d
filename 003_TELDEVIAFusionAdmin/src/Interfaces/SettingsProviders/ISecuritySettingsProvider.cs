/*
 * Declares security settings with one option for whether a password is required.
 */
using TELDEVIA.Fusion.Settings;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders
{
    public interface ISecuritySettingsProvider : ISettingsProvider
    {
        SettingsOption RequirePassword { get; set; }

    }
}
