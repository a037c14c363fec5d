/*
 * Lets a role name the higher role it can become.
 */
using TELDEVIA.Fusion.Security.Accounts;

namespace TELDEVIA.Fusion.Security.Interfaces
{
    public interface IUpgradable 
    {
        UserRole UpgradedRole();
    }
}
