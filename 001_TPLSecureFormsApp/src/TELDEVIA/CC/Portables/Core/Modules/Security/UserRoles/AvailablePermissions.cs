namespace TELDEVIA.CC.Portables.Core.Modules.Security.UserRoles
{
    /// <summary>
    /// Permissions of the instrument's roles, used by name as UserPermission.Name.
    /// </summary>
    public enum AvailablePermissions
    {
        DataAll,
        Readonly
    }
}
