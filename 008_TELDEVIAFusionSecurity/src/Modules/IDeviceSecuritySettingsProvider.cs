/*
 * Declares a settings-provider contract for device security: an on/off security setting with an
 * event typed by BoolHandler, and password-expiration and session-timeout settings. Each of the
 * two numeric settings is exposed as a SettingsOption and as typed int get and set methods.
 */
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Security.Accounts;
using TELDEVIA.Fusion.Settings;
using TELDEVIA.Fusion.Settings.Interfaces;
using Languages = TELDEVIA.Fusion.Languages;

namespace TELDEVIA.Fusion.Security.Modules
{
    public interface IDeviceSecuritySettingsProvider :ISettingsProvider
    {
        bool SecurityState { get; }

        int NoExpiryValue { get; }

        SettingsOption SecurityEnabled { get; set; } 

        event BoolHandler SecurityEnabledStateChangedEvent;

        void DisableSecurity();

        void EnableSecurity();

        SettingsOption PasswordExpirationDays { get; set; }

        int GetPasswordExpirationDays();

        SettingsOption SessionTimeoutMinutes { get; set; }

        int GetSessionTimeoutMinutes();

        /// <summary>
        /// Returns a double, unlike the int minutes getter, so a seconds value is not limited to
        /// whole numbers.
        /// </summary>
        double GetSessionTimeoutSeconds();

        /// <summary>
        /// The account parameter is optional and defaults to null, so callers may check without
        /// passing an account.
        /// </summary>
        bool IsAccountValid(UserAccount account = null);

        void SetPasswordExpirationDays(int days);

        void SetSessionTimeoutMinutes(int minutes);
    };
}
