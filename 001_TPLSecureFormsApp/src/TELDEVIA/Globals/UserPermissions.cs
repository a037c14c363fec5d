namespace TELDEVIA.Globals
{
    /// <summary>
    /// What an account of the user database may do: its role and whether it is enabled.
    /// </summary>
    public class UserPermissions
    {
        public UserRole Role { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// True when the account is enabled and its role is the given role or a higher one.
        /// </summary>
        public bool Allow(UserRole role)
        {
            return Enabled && Role >= role;
        }
    }
}
