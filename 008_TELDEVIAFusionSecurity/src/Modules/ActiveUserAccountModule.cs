/*
 * Tracks the logged-in account and keeps registered restrictable features in step with it. Setting
 * ActiveUserAccount logs a login or logout and raises ActiveUserAccountChanged. It then checks
 * password age against the device security settings, may raise ForcePasswordChangeEvent, and
 * re-runs every feature's permission check. DoSlowWork logs the user out once the time since the
 * last HandleUserActivity call exceeds the configured session timeout. Features added through
 * either registration method are checked at once and again on each account change.
 */
using System;
using System.Collections.Generic;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Security.Accounts;
using TELDEVIA.Fusion.Security.Interfaces;

namespace TELDEVIA.Fusion.Security.Modules
{

    public class ActiveUserAccountModule : IApplicationModule, IApplicationModel, IActiveAccountManager
    {
        private UserAccount _activeUserAccount;

        public event UserAccountHandler ActiveUserAccountChanged;
        public event UserAccountHandler ForcePasswordChangeEvent;

        public const string Name = "ActiveAccountModule";

        /// <summary>
        /// Duplicates are not filtered, so a feature registered twice is checked twice on every
        /// change.
        /// </summary>
        protected List<IRestrictable> RestrictableFeatures = new List<IRestrictable>();
        public string ModuleName { get; } = Name;

        public void Register(IRestrictable restrictableFeature)
        {
            RestrictableFeatures.Add(restrictableFeature);
            CheckRestriction(restrictableFeature);
        }

        public UserAccount ActiveUserAccount
        {
            get { return _activeUserAccount; }
            set
            {
                // This is a reference comparison, so assigning the same account again, or null
                // when already logged out, logs nothing, raises nothing and checks nothing.
                if (_activeUserAccount != value)
                {
                    // only log the log in or log out the first time.
                    Logger.LogMessage(value == null? new LogMessage(MessageLevel.Status,"LogoutSuccessful"):new LogMessage(MessageLevel.Status, "LogInSuccessful"));

                    _activeUserAccount = value;
                    // The event fires before the expiry check below, so handlers may see
                    // IsForcePasswordChangeNeeded before it is forced to true.
                    ActiveUserAccountChanged?.Invoke(_activeUserAccount);

                    if (_activeUserAccount != null)
                    {
                        // Example: with a password changed 100 days ago and an expiry of 90, 100 >
                        // 90 sets the flag. A Hidden account's setter keeps the flag false.
                        TimeSpan daysSinceUpdatePassword = DateTime.Now - _activeUserAccount.PasswordChangeDate;
                        var s = DualThreadEngine.GetModule<IDeviceSecuritySettingsProvider>();
                        int expiryPeriodInDays = s.GetPasswordExpirationDays();

                        // The sentinel value means expiry is switched off, so the age is ignored.
                        if (s.NoExpiryValue != expiryPeriodInDays)
                        {
                            if (daysSinceUpdatePassword.TotalDays > expiryPeriodInDays)
                            {
                                _activeUserAccount.IsForcePasswordChangeNeeded = true;
                            }
                        }

                        // The flag may already be true from the account itself, such as after a
                        // password reset, and not only from expiry.
                        if (_activeUserAccount.IsForcePasswordChangeNeeded)
                        {
                            ForcePasswordChangeEvent?.Invoke(_activeUserAccount);
                        }
                    }


                    // This also runs on logout, so every feature is checked with a null user.
                    CheckRestrictions();
                }
            }
        }

        /// <summary>
        /// The idle clock starts at construction and only HandleUserActivity moves it; a login does
        /// not reset it.
        /// </summary>
        DateTime logoutInactivityTracker = DateTime.Now;

        public void DoSlowWork()
        {
            TimeSpan inactivityTime = DateTime.Now - logoutInactivityTracker;
            var s = DualThreadEngine.GetModule<IDeviceSecuritySettingsProvider>();
            var timeoutInSeconds = s.GetSessionTimeoutSeconds();
            // Example: a 15-minute timeout gives 900 seconds, so 901 idle seconds logs out.
            // Repeating this while logged out does nothing because of the setter's guard.
            if (s.NoExpiryValue != s.GetSessionTimeoutSeconds() && inactivityTime.TotalSeconds> s.GetSessionTimeoutSeconds())
            {
                this.ActiveUserAccount = null;
            }
        }
        public void DoFastWork()
        {

        }

        public void RegisterRestrictableFeature(IRestrictable feature)
        {
            RestrictableFeatures.Add(feature);
            CheckRestriction(feature);
        }

        public void CheckRestrictions()
        {
            foreach (var restrictableFeature in RestrictableFeatures)
            {
                CheckRestriction(restrictableFeature);
            }
        }

        /// <summary>
        /// An account with null Roles is treated like no user, so features receive null.
        /// </summary>
        protected void CheckRestriction(IRestrictable restrictableFeature)
        {
            if (ActiveUserAccount != null && ActiveUserAccount.Roles != null)
            {
                restrictableFeature.CheckPermissions(ActiveUserAccount);
            }
            else
            {
                restrictableFeature.CheckPermissions(null);
            }
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }

        /// <summary>
        /// At initialization there is normally no user yet, so features start in their restricted
        /// state.
        /// </summary>
        public void InitializeModule()
        {
            CheckRestrictions();
        }

        public void SystemStartup()
        {
            
        }

        public void Terminate()
        {
        }

		/// <summary>
		/// Any reported activity restarts the inactivity timeout.
		/// </summary>
		public void HandleUserActivity(object sender)
        {
            logoutInactivityTracker = DateTime.Now;
        }
    }
}
