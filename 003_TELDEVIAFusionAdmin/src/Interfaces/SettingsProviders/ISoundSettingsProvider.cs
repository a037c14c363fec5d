/*
 * Declares sound settings with one option that controls whether sound is on.
 */
using TELDEVIA.Fusion.Settings;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders
{
    public interface ISoundSettingsProvider : ISettingsProvider
    {
        SettingsOption SoundOn { get; set; }

    }
}
