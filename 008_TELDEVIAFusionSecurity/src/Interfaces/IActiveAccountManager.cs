using TELDEVIA.Fusion.Core.DataSources;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Security.Accounts;

namespace TELDEVIA.Fusion.Security.Interfaces
{
    public interface IActiveAccountManager
    {
        event UserAccountHandler ActiveUserAccountChanged;
        event UserAccountHandler ForcePasswordChangeEvent;

        /// <summary>
        /// This feature will register a restrictedFeature and run a check to adjust permissions to it
        /// </summary>
        /// <param name="restrictableFeature">The restrictable feature to be registered(the menu object)</param>
        void Register(IRestrictable restrictableFeature);
        UserAccount ActiveUserAccount { get; set; }
        void CheckRestrictions();
        void RegisterRestrictableFeature(IRestrictable feature);

        /// <summary>
        /// This is used to track user activity and allow a timeout after to log out a user
        /// </summary>
        /// <param name="sender">The object that has called the HandleUserActivity method</param>
		void HandleUserActivity(object sender);
    }
}
