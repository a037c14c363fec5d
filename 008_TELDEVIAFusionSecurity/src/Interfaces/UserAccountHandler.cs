/*
 * A callback that receives one user account, raised by account events.
 */
using TELDEVIA.Fusion.Security.Accounts;

namespace TELDEVIA.Fusion.Security.Interfaces
{
    public delegate void UserAccountHandler(UserAccount account);
}
