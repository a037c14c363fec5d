namespace TELDEVIA.Globals
{
    /// <summary>
    /// Role of an account of the user database, stored by name in the Users table; the roles run
    /// from the lowest to the highest.
    /// </summary>
    public enum UserRole
    {
        FactoryOperator,
        Engineer,
        Admin
    }
}
