using TELDEVIA.Fusion.Core.DataSources;
using TELDEVIA.Fusion.Security.Accounts;

namespace TELDEVIA.Fusion.Security.Interfaces
{
    public interface IRoleManager 
    {
        /// <summary>
        /// Contains the list of User Roles.
        /// </summary>
        FusionList<UserRole> Roles  { get; set; } 

        /// <summary>
        /// Add this role to the manager, we can do validation or not here, a list or string, a cstor and so on.
        /// </summary>
        /// <param name="role"></param>
        void AddRole(UserRole role, bool isMainRole = false);

        bool EnableMultipleRoleAssignment { get; set; } // this overrides mainrole
    }
}
