/*
 * Holds three settings options (security on or off, password expiry days and session timeout
 * minutes) and hands them to the settings system and other modules. Expiry and timeout default to
 * NoExpiryValue, a sentinel that callers compare by equality to mean "never". Enabling or
 * disabling security raises SecurityEnabledStateChangedEvent only on an actual change, and
 * disabling also logs out the active account. The getters parse the stored values and fall back to
 * the sentinel when those are not integers.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Security.Accounts;
using TELDEVIA.Fusion.Security.Interfaces;
using TELDEVIA.Fusion.Settings;
using TELDEVIA.Fusion.Settings.Interfaces;

namespace TELDEVIA.Fusion.Security.Modules
{
    public class DeviceSecuritySettingsProviderModule : IDeviceSecuritySettingsProvider, ISettingsProvider, IApplicationModel
    {
        public string ModuleName { get; } = "DeviceSecuritySettingsProviderModule";
        /// <summary>
        /// Its Value is cast straight to bool in SecurityState and the enable and disable methods,
        /// so it must hold a bool.
        /// </summary>
        public SettingsOption SecurityEnabled { get; set; } = new SettingsOption("SecurityEnabled", false);

        public SettingsOption PasswordExpirationDays { get; set; } =
            new SettingsOption("PasswordExpirationDays", NoExpiryValue);

        public SettingsOption SessionTimeoutMinutes { get; set; } =
	        new SettingsOption("SessionTimeoutMinutes", NoExpiryValue);

        /// <summary>
        /// The sentinel for "no expiry" or "no timeout". Only equality with it matters, never its
        /// size.
        /// </summary>
        public static int NoExpiryValue = 999999999;

        public List<string> GetDependencies()
        {
            return new List<string>();
        }

        public void InitializeModule()
        {

        }

        public void SystemStartup()
        {
            GetSettings();
        }

        public void Terminate()
        {

        }

        public List<SettingsOption> GetSettings()
        {
            return new List<SettingsOption>()
            {
                SecurityEnabled,
                PasswordExpirationDays,
                SessionTimeoutMinutes
            };
        }

        public event BoolHandler SecurityEnabledStateChangedEvent;
        public bool SecurityState => (bool)SecurityEnabled.Value;

        public void EnableSecurity()
        {
            if (!(bool)SecurityEnabled.Value)
            {
                SecurityEnabled.Value = true;
                SecurityEnabledStateChangedEvent?.Invoke(true);
            }
        }

        public void DisableSecurity()
        {
            if ((bool)SecurityEnabled.Value)
            {
                SecurityEnabled.Value = false;
                SecurityEnabledStateChangedEvent?.Invoke(false);
                // on disable we do a logout of current account.
                var activeAccount = DualThreadEngine.GetModule<ActiveUserAccountModule>();
                // Setting null runs the full logout path in ActiveUserAccountModule: a log entry,
                // the change event and the restriction checks.
                activeAccount.ActiveUserAccount = null;
            }
        }

        /// <summary>
        /// Returns false only when security is on and no account is given or active. With security
        /// off, every call returns true.
        /// </summary>
        public bool IsAccountValid(UserAccount account = null)
        {
            var accountInterface = DualThreadEngine.GetModule<IActiveAccountManager>();
            if (account == null)
            {
                account = accountInterface.ActiveUserAccount;
            }

            if (account == null && SecurityState)
            {
                return false;
            }

            return true;
        }

        public void SetPasswordExpirationDays(int days)
        {
            PasswordExpirationDays.Value = days;
        }

        public void SetSessionTimeoutMinutes(int minutes)
        {
            SessionTimeoutMinutes.Value = minutes;
        }

        public int GetPasswordExpirationDays()
        {
            // Parsing through ToString accepts a stored int or numeric string; anything else
            // yields the sentinel.
            if (int.TryParse(PasswordExpirationDays.Value.ToString(), out int days))
            {
                return days;
            }
            return NoExpiryValue;
        }

        public virtual double GetSessionTimeoutSeconds()
        {
	        var timeOutMins = GetSessionTimeoutMinutes();
	        if (timeOutMins != NoExpiryValue)
	        {
		        // Example: 15 minutes returns 900. The sentinel is returned unmultiplied, since
		        // multiplying it by 60 would overflow int.
		        return timeOutMins * 60; //convert minutes to seconds
			}
	        return NoExpiryValue;
		}

        public virtual int GetSessionTimeoutMinutes()
        {
	        if (int.TryParse(SessionTimeoutMinutes.Value.ToString(), out var outnumber))
	        {
		        // Zero and negative values become 1, so 0 gives a 60-second timeout rather than
		        // none; only the sentinel disables the timeout.
		        if (outnumber <= 1)
		        {
			        outnumber = 1;
				}

		        return outnumber;
	        }

	        return NoExpiryValue;
        }

		/// <summary>
		/// Exposes the static sentinel through the interface, which is how ActiveUserAccountModule
		/// reads it.
		/// </summary>
		int IDeviceSecuritySettingsProvider.NoExpiryValue => NoExpiryValue;
	}
}
