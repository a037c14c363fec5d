/*
 * Features re-check access here; the user passed may be null.
 */
using TELDEVIA.Fusion.Security.Accounts;

namespace TELDEVIA.Fusion.Security.Interfaces
{
    public interface IRestrictable
    {
        void CheckPermissions(UserAccount currentUser);
    }
}
