using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.Fusion.Languages.Interfaces;
using TELDEVIA.Fusion.Security.Modules;

namespace TELDEVIA.Fusion.Security.Accounts
{
    public class UserRole : IEquatable<UserRole>, IComparable
    {
        public bool Selected;

        //this is a user role that can be translated into english, french and so on , aka one for all the languages
        public LocalString Name { get; set; }

        public List<LocalString> SubRoles { get; set; }

        public bool HasRole(UserRole role)
        {
            if (Equals(UserAccountModule.ApplicationAdmin))
            {
                // the application admin is above all the role, this shouldn't be inside a model level
                return true;
            }

            if (Name.Equals(role.Name))
            {
                return true;
            }

            if (SubRoles != null && SubRoles.Contains(role.Name))
            {
                return true;
            }

            return false;
        }

        public List<UserPermission> Permissions { get; set; }

        public bool HasPermission(UserPermission permission)
        {
            var p = Permissions.FirstOrDefault(x => x.Name == permission.Name);
            return p != null;
        }

        // this should only be used for unit test right now
        public bool Equals(UserRole other)
        {
            if (other == null)
            {
                return false;
            }

            if (!Equals(Name.TextKey, other.Name.TextKey))
            {
                return false;
            }

            if (Permissions.Count != other.Permissions.Count)
            {
                return false;
            }

            return !Permissions.Where((p, i) => !p.Equals(other.Permissions[i])).Any();
        }

        public override string ToString()
        {
            return Name.ToString();
        }

        public int CompareTo(object obj)
        {
            return ToString().CompareTo(obj.ToString());
        }
    }
}
