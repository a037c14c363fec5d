/*
 * A permission identified by its Name string. Two permissions are equal when their names match,
 * and a null other is never equal.
 */
using System;

namespace TELDEVIA.Fusion.Security.Accounts
{
    public class UserPermission : IEquatable<UserPermission>
    {
        public string Name { get; set; }
        
        public bool Equals(UserPermission other)
        {
            if (other != null)
            {
                return other.Name == Name;
            }
            else
            {
                return false;
            }
        }
    }
}
