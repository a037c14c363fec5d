using System;

namespace TELDEVIA.Fusion.Security.Accounts
{
    public class UserPermission : IEquatable<UserPermission>
    {
        public string Name { get; set; }
        
        public bool Equals(UserPermission obj)
        {
            if (obj != null)
            {
                var permission = (UserPermission)obj;
                return permission.Name == Name;
            }
            else
            {
                return false;
            }
        }
    }
}
