/*
 * Holds a fixed four-digit numeric passcode and checks entered strings against it, and exposes
 * whether a passcode is required as a setting. The RequirePassword setting exists only after
 * InitializeModule has run.
 */
using System;
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Interfaces.Managers;
using TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Settings;

namespace TELDEVIA.Fusion.Admin.Modules
{
    public class SimpleSecurityModule : IApplicationModel, ISecurityManager, ISecuritySettingsProvider
    {
        public string ModuleName { get; } = "TELDEVIA.Fusion.Admin.SimpleSecurity";
        protected readonly int Password;

        public SimpleSecurityModule(int password)
        {
            // Both bounds are inclusive, so only four-digit codes from 1000 to 9999 are accepted.
            if (password < 1000 || password > 9999)
            {
                throw new ArgumentOutOfRangeException("password", "value must be between 1000 - 9999");
            }

            Password = password;
        }

        public bool TryPassword(string password)
        {
            // Non-numeric input is rejected. int.TryParse allows surrounding whitespace and
            // leading zeros, so " 1234" and "01234" both match 1234.
            if (!int.TryParse(password, out int intPassword))
            {
                return false;
            }
            return intPassword == Password;
        }

        #region IApplicationModule
        public List<string> GetDependencies()
        {
            return new List<string>{ };
        }

        public void InitializeModule()
        {
            RequirePassword = new SettingsOption("requirePassCode", 0);
        }

        public void SystemStartup()
        {
            
        }

        public void Terminate()
        {
            
        }
        #endregion

        #region ISettingsProvider
        public SettingsOption RequirePassword { get; set; }

        public List<SettingsOption> GetSettings()
        {
            return new List<SettingsOption>
            {
                RequirePassword
            };
        }
        #endregion
    }
}
