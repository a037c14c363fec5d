/*
 * A callback that receives a list of user permissions.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Security.Accounts;

namespace TELDEVIA.Fusion.Security.Interfaces
{
    public delegate void UserPermissionHandler(List<UserPermission> permissions);
}
