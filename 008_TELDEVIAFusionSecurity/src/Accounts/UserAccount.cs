using System;
using System.Collections.Generic;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Security.Interfaces;

namespace TELDEVIA.Fusion.Security.Accounts
{
    public class UserAccount : IEquatable<UserAccount>, IComparable
    {
        [JsonEncrypt]
        public string Name { get; set; }

        [JsonEncrypt]
        public string Password { get; set; }

        public bool Hidden { get; set; }

        /// <summary>
        /// This is the property for the password change on first then every 'n' days.
        /// This is used for Settings and custom accounts created by admin users
        /// </summary>
        private bool _isForcePasswordChangeNeeded = true;

        public bool IsForcePasswordChangeNeeded
        {
            get => _isForcePasswordChangeNeeded;
            set
            {
                if (Hidden)
                {
                    _isForcePasswordChangeNeeded = false;
                }
                else
                {
                    _isForcePasswordChangeNeeded = value;
                }
            }
        }

        /// <summary>
        /// This is the date that the password was changed (happens on creation).
        /// This is used for Settings and custom accounts created by admin users
        /// </summary>
        public DateTime PasswordChangeDate { get; set; } = DateTime.Now;

        public void ResetPassword(string newpassword)
        {
            Password = newpassword;

            //on reset the password must be changed
            IsForcePasswordChangeNeeded = true;
            PasswordChangeDate = DateTime.Now;
        }

        public void UpdatePassword(string newpassword)
        {
            Password = newpassword;

            //on update it is no longer needed
            IsForcePasswordChangeNeeded = false;
            PasswordChangeDate = DateTime.Now;
        }

        public string GlobalId { get; set; }

        public IList<UserRole> Roles { get; set; } 

        public bool HasPermission(UserPermission permission)
        {
            return HasPermission(new List<UserPermission> {permission});
        }

        //if the role was coming from a loading from file, then this event shouldn't be raised.
        //this atm is used only for overrides, we might need to use a fromFile var in the loading
        //mechanism to bypass this
        public static event RoleHandler RoleChangedEvent;

        public static event VoidHandler RoleChangeCancelledEvent;

        public void CancelRoleChange()
        {
            RoleChangeCancelledEvent?.Invoke();
        }

        /// <summary>
        /// Blindly add 'toRole' to Roles in place of its downgraded role.
        /// IT DOES NOT CHECK: if a 'toRole' is inside Roles it will add a second time, this must be used carefully
        /// </summary>
        /// <param name="toRole"></param>
        public void UpgradeToRole(UserRole toRole)
        {
            var oldrole = ((IDowngradable)toRole).DowngradedRole();

            if (oldrole == null)
            {
                //this shouldn't happen, but in case we will not notify of the change
                return;
            }

            Roles.Remove(oldrole);

            Roles.Add(toRole);

            RoleChangedEvent?.Invoke(this, oldrole);
        }

        public void DowngradeFromRole(UserRole fromRole)
        {
            IDowngradable ifromRole = fromRole as IDowngradable;

            if (ifromRole == null)
            {
                return;
            }

            var oldrole = ifromRole.DowngradedRole();

            Roles.Remove(fromRole);

            Roles.Add(oldrole);

            RoleChangedEvent?.Invoke(this, fromRole);
        }

        public bool HasPermission(List<UserPermission> permissions)
        {
            foreach (var permission in permissions)
            {
                bool hasThisPermission = false;
                foreach (var role in Roles)
                {
                    hasThisPermission = role.HasPermission(permission);
                    if (hasThisPermission)
                    {
                        break;
                    }
                }

                if (!hasThisPermission)
                {
                    return false;
                }
            }

            return true;
        }

        public bool IsValidPassword(string password)
        {
            return password == Password;
        }

        public override string ToString()
        {
            return Name.ToString();
        }

        public bool Equals(UserAccount other)
        {
            if (other == null)
            {
                return false;
            }

            if (!Equals(GlobalId, other.GlobalId))
            {
                return false;
            }

            if (!Equals(Name, other.Name))
            {
                return false;
            }

            return true;
        }

        public int CompareTo(object obj)
        {
            return ToString().CompareTo(obj.ToString());
        }
    }
}
