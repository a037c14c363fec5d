using System.Collections.Generic;
using TELDEVIA.Fusion.Core.DataSources;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Security.Accounts;

namespace TELDEVIA.Fusion.Security.Interfaces
{
    public interface IAccountsManager 
    {
        event VoidHandler UpdatePasswordUserActionEvent;
        event UserAccountHandler ResetPasswordUserActionEvent;
        event UserAccountHandler AccountCreatedUserActionEvent;
        event UserAccountHandler AccountDeletedUserActionEvent;
        void InvokeAccountDeletedUserActionEvent(UserAccount account);
        event BoolHandler LoadAccountsCompletedEvent;

        event BoolHandler ResetAccountsEvent;

        /// <summary>
        /// This field is not thread safe, if need to be it would require a thread safe version of this reader
        /// </summary>
        bool AllowDuplicateUserNames { get; set; }


        FusionList<UserAccount> Accounts { get; }
        /// <summary>
        /// add the new to the datatable
        /// </summary>
        /// <param name="newAccount"></param>
        void CreateNewAccount(UserAccount newAccount, bool auditTrail = true);
        UserAccount UpdatePassword(UserAccount account, string password, bool auditTrail = true);
        bool ResetPassword(UserAccount account, string password, bool auditTrail = true);
        
        /// <summary>
        /// this will clar the accounts from all account list, it should only be called at initialization time.
        /// </summary>
        /// <param name="userlist"></param>
        void ResetAccounts(List<UserAccount> userlist, bool enableSecurity);
    }
}
