using System.Collections.Generic;
using TELDEVIA.Fusion.Security.Accounts;

namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// The user accounts held by an instrument.
    /// </summary>
    public class UserList : List<UserAccount>
    {
    }
}
