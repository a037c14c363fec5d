/*
 * Defines the middle role, which has read-only permission and includes the Operator role as a
 * sub-role. It can step down to Operator or up to Admin, and finds both by text key among the user
 * account module's registered roles.
 */
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Languages.Interfaces;
using TELDEVIA.Fusion.Security.Accounts;
using TELDEVIA.Fusion.Security.Interfaces;
using TELDEVIA.Fusion.Security.Modules;

namespace TELDEVIA.CC.Portables.Core.Modules.Security.UserRoles
{
    public class TechnicianRole : UserRole, IDowngradable, IUpgradable
    {
        public const string TechnicianRoleName = "Technician";

        /// <summary>
        /// operatorRole must be non-null, because its Name is read for the sub-role list.
        /// </summary>
        public TechnicianRole(UserRole operatorRole)
        {
            this.Name = new LocalString(TechnicianRoleName);
            this.Permissions = new List<UserPermission>
            {
                new UserPermission()
                {
                    Name = AvailablePermissions.Readonly.ToString()
                }
            };
            this.SubRoles = new List<LocalString>
            {
                operatorRole.Name
            };
        }

        public UserRole DowngradedRole()
        {
            // The lookup finds the first registered role named "Operator" and throws if none
            // exists.
            return DualThreadEngine.GetModule<UserAccountModule>().Roles.First(r => r.Name.TextKey.Equals("Operator"));
        }

        public UserRole UpgradedRole()
        {
            // Throws if no registered role has the text key "Admin".
            return DualThreadEngine.GetModule<UserAccountModule>().Roles.First(r => r.Name.TextKey.Equals("Admin"));
        }
    }
}
