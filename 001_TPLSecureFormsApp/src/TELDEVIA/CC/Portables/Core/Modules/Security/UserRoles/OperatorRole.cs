/*
 * Defines the lowest role in the Operator, Technician, Admin chain, with a single data permission.
 * It can step up to the registered Technician role.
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
    public class OperatorRole : UserRole, IUpgradable
    {
        public const string OperatorRoleName = "Operator";

        public OperatorRole()
        {
            // The constant becomes the text key that TechnicianRole's downgrade lookup matches
            // with the literal "Operator".
            this.Name = new LocalString(OperatorRoleName);
            this.Permissions = new List<UserPermission>
            {
                new UserPermission
                {
                    // The permission is identified by the enum member's name string.
                    Name = AvailablePermissions.DataAll.ToString()
                }
            };
        }

        public UserRole UpgradedRole()
        {
            // Throws InvalidOperationException if no role with text key "Technician" is
            // registered.
            return DualThreadEngine.GetModule<UserAccountModule>().Roles.First(r => r.Name.TextKey.Equals("Technician"));
        }
    }
}
