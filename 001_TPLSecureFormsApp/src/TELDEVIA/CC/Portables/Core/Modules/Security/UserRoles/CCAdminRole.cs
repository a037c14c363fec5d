/*
 * Admin role that can be stepped down to the Technician role registered in the user account
 * module.
 */
using System.Linq;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Security.Accounts;
using TELDEVIA.Fusion.Security.Interfaces;
using TELDEVIA.Fusion.Security.Modules;

namespace TELDEVIA.CC.Portables.Core.Modules.Security.UserRoles
{
    public class CCAdminRole : AdminRole, IDowngradable
    {
        public UserRole DowngradedRole()
        {
            // Searches the registered roles by text key and throws if none is named "Technician".
            return DualThreadEngine.GetModule<UserAccountModule>().Roles.First(r => r.Name.TextKey.Equals("Technician"));
        }
    }
}
