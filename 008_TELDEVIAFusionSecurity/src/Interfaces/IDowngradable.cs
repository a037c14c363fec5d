/*
 * Lets a role name the lower role that replaces it on downgrade.
 */
using TELDEVIA.Fusion.Security.Accounts;

namespace TELDEVIA.Fusion.Security.Interfaces
{
    public interface IDowngradable
    {
       UserRole DowngradedRole();
    }
}
