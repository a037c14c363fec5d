/*
 * Defines the built-in administrator role, named by its constant and granted just the all-access
 * permission defined on the account module.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Languages.Interfaces;
using TELDEVIA.Fusion.Security.Modules;

namespace TELDEVIA.Fusion.Security.Accounts
{
    public class AdminRole : UserRole
    {
        public const string AdminRoleName = "Admin";

        public AdminRole()
        {
            Name = new LocalString(AdminRoleName);
            Permissions = new List<UserPermission>
            {
                UserAccountModule.AllAccessPermission,
            };
        }
    }
}
