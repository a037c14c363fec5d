/*
 * Plays a beep through the sound driver unless the soundOn setting turns sound off. The beep is
 * sent as an operating system command from the base class's command path.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Interfaces.Managers;
using TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders;
using TELDEVIA.Fusion.Settings;

namespace TELDEVIA.Fusion.Admin.Modules
{
    public class SoundModel : OperatingSystemCommunicationModule, ISoundManager, ISoundSettingsProvider
    {
        public override string ModuleName { get; } = "SoundModule";
        protected readonly ISoundDriver SoundDriver;
        /// <summary>
        /// Sound is on by default; a setting value of 1 means on.
        /// </summary>
        public SettingsOption SoundOn { get; set; } = new SettingsOption("soundOn", 1);

        public SoundModel(ISoundDriver driver)
        {
            SoundDriver = driver;
        }

        #region ISoundManager
        public void Beep()
        {
            // When sound is off the driver is not asked for a command at all.
            if (!IsSoundOn())
            {
                return;
            }

            IOperatingSystemCommand command = SoundDriver.Beep();
            SendCommand(command);
        }
        #endregion

        #region ISoundSettingsProvider
        public bool IsSoundOn()
        {
            // Compares the value's text, so only a value that prints as "1" counts as on.
            return SoundOn.Value.ToString() == "1";
        }

        public List<SettingsOption> GetSettings()
        {
            return new List<SettingsOption>
            {
                SoundOn
            };
        }
        #endregion
    }
}
