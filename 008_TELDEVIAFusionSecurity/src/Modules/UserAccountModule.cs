using System;
using System.Collections.Generic;
using System.IO;
using TELDEVIA.Fusion.Core.DataSources;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Security.Accounts;
using TELDEVIA.Fusion.Security.Interfaces;
using TELDEVIA.Fusion.Serialization;

namespace TELDEVIA.Fusion.Security.Modules
{
    public class UserAccountModule : IApplicationModule, IApplicationModel, IAccountsManager, IRoleManager
    {
        public static UserRole ApplicationAdmin;


        public event BoolHandler LoadAccountsCompletedEvent;
        public event VoidHandler UpdatePasswordUserActionEvent;
        public event UserAccountHandler ResetPasswordUserActionEvent;
        public event UserAccountHandler AccountCreatedUserActionEvent;
        public event UserAccountHandler AccountDeletedUserActionEvent;
        public event BoolHandler ResetAccountsEvent; // true if called from JSON with the security enabled setting


        public FusionList<UserRole> Roles { get; set; } = new FusionList<UserRole>();

        public const string Name = "UserAccountModule";
        public string ModuleName { get; } = Name;
        protected string Filepath { get; set; }
        public bool LoadFile { get; set; }
        public bool SaveFile { get; set; }

        private UserRole _mainRole;

        private UserAccounts _accounts = new UserAccounts();

        public UserAccountModule(string filepath, AdminRole adminRole, string filename = "Accounts.json", bool enableMultipleRoleAssignment = false)
        {
            Filepath = Path.Combine(filepath, filename);
            EnableMultipleRoleAssignment = enableMultipleRoleAssignment;
            ApplicationAdmin = adminRole;
            AddRole(ApplicationAdmin);
        }

        public static UserPermission CreateAccountPermission = new UserPermission
        {
            Name = "CreateAccount"
        };

        public static UserPermission AllAccessPermission = new UserPermission
        {
            Name = "AllAccessPermission"
        };

        public FusionList<UserAccount> Accounts
        {
            get { return _accounts.AccountLists; }
        }

        public void AddRole(UserRole role, bool isMainRole = false)
        {
            if (Roles.Count == 0 | isMainRole)
            {
                _mainRole = role;
            }
            Roles.Add(role);
        }

        public bool EnableMultipleRoleAssignment { get; set; } = false; // this overrides mainrole

        public bool AllowDuplicateUserNames { get; set; } = false;

        public void ResetAccounts(List<UserAccount> userlist, bool forceEnableSecurity)
        {
            //get all the users
            Accounts.Clear();
            foreach (var account in userlist)
            {
                Accounts.Add(account);
            }
            ResetAccountsEvent?.Invoke(forceEnableSecurity);
            SaveAccounts();//save out file after reset. set Save = true then.
            LoadAccounts();
        }

        public void CreateNewAccount(UserAccount newAccount, bool auditTrail = true)
        {
            if (!Accounts.Contains(newAccount))
            {
                Accounts.Add(newAccount);
                SaveAccounts();

                //account creation is part of audit trail (i.e setting>account management)
                if (auditTrail)
                {
                    AccountCreatedUserActionEvent?.Invoke(newAccount);
                }
                Logger.LogMessage(new LogMessage(MessageLevel.Status, "NewAccountCreated!"));
            }
        }

        public UserAccount UpdatePassword(UserAccount account, string password, bool auditTrail = true)
        {
            int index = Accounts.IndexOf(account);
            if (index >= 0 && account != null)
            {
                this.Accounts[index].UpdatePassword(password);
                SaveAccounts();

                //account ResetPassword is part of audit trail (i.e setting>account management)
                if (auditTrail)
                {
                    UpdatePasswordUserActionEvent?.Invoke();
                }
                Logger.LogMessage(new LogMessage(MessageLevel.Status, "Password Changed for user: {0}", account.Name));

                return this.Accounts[index];
            }

            return null;
        }
        public bool ResetPassword(UserAccount account, string password, bool auditTrail = true)
        {
            int index = Accounts.IndexOf(account);
            if (index >= 0 && account != null)
            {
                this.Accounts[index].ResetPassword(password);
                SaveAccounts();

                //account ResetPassword is part of audit trail (i.e setting>account management)
                if (auditTrail)
                {
                    ResetPasswordUserActionEvent?.Invoke(account);
                }
                Logger.LogMessage(new LogMessage(MessageLevel.Status, "Reset password for user: {0}", account.Name));


                return true;
            }
            return false;
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }

        public void LoadAccounts()
        {
            LoadFile = true;
        }

        public void SaveAccounts()
        {
            SaveFile = true;
        }

        /// <summary>
        /// Invoked to load all the accounts from file
        /// </summary>
        protected void LoadAccountsInternal()
        {
            //default false unless an exception is thrown in reading file
            bool reportError = false;

            //the file replaces the account list, so the save-on-change handler moves to the new one below
            Accounts.ListChangedEvent -= AccountsListChangedEventHandler;

            if (File.Exists(Filepath))
            {
                try
                {
                    _accounts = JsonSerializationTools.Read<UserAccounts>(Filepath, false);
                }
                catch (Exception)
                {
                    reportError = true; // file was not loaded, LoadAccountsCompletedEvent(false);
                }

                // we did loaded a file with information, lets check if this information is valid and wasn't modified without permission.
                if (_accounts != null && !_accounts.LoadAccounts(Filepath))
                {
                    //Something is wrong. The information has been changed manually and is no longer valid.
                    _accounts = null;
                }

                // file was not loaded, LoadAccountsCompletedEvent(false);
                if (_accounts == null)
                {
                    reportError = true;
                }
            }

            // if the file did not exist, or it was corrupted, we create a new instance
            if (_accounts == null)
            {
                _accounts = new UserAccounts();
            }

            //listen to a change on the account list that triggers a Save.
            Accounts.ListChangedEvent += AccountsListChangedEventHandler;

            LoadAccountsCompletedEvent?.Invoke(reportError);
        }

        /// <summary>
        /// Invoked to save all the accounts to file
        /// </summary>
        protected void SaveAccountsInternal()
        {
            _accounts.Save(Filepath);
        }

        public void InvokeAccountDeletedUserActionEvent(UserAccount account)
        {
            AccountDeletedUserActionEvent?.Invoke(account);
        }

        public void InitializeModule()
        {
            LoadAccountsInternal();

            //listen to change on role (for now called only in OverrideDemoUser)
            UserAccount.RoleChangedEvent += UserAccount_RoleChangedEvent;
        }

        private void UserAccount_RoleChangedEvent(UserAccount account, UserRole oldrole)
        {
            //after a change of overriderole, save it out
            SaveAccounts();
        }

        private void AccountsListChangedEventHandler()
        {
            //lets save the accounts
            SaveAccounts();
        }

        public void SystemStartup()
        {
        }

        public void Terminate()
        {
        }

        public void DoFastWork()
        {
        }

        public void DoSlowWork()
        {
            if (SaveFile)
            {
                SaveFile = false;
                try
                {
                    SaveAccountsInternal();
                }
                catch
                {
                    //a write that throws is tried again on the next cycle
                    SaveFile = true;
                    throw;
                }
            }

            //by this point finished the save in this cycle. one immediate load capability
            if (LoadFile)
            {
                LoadAccountsInternal();
                LoadFile = false;
            }
        }
    }
}
