using System.Collections.Generic;
using TELDEVIA.Fusion.Security.Accounts;

namespace TrakProLiteClassLibrary
{
    /// <summary>
    /// The user accounts held by an instrument.
    /// </summary>
    public class UserList : List<UserAccount>
    {
        /// <summary>Number of user accounts the instrument takes.</summary>
        public int MaxUsers { get; set; }

        /// <summary>Index of the account named name, -1 when there is none.</summary>
        public int Find(string name)
        {
            return FindIndex(u => u.Name.Equals(name));
        }

        /// <summary>Adds the account; false when the instrument already holds MaxUsers accounts.</summary>
        public bool AddNew(UserAccount user)
        {
            if (Count >= MaxUsers)
            {
                return false;
            }
            Add(user);
            return true;
        }

        /// <summary>Removes the account named name; false when there is none.</summary>
        public bool Remove(string name)
        {
            int index = Find(name);
            if (index < 0)
            {
                return false;
            }
            RemoveAt(index);
            return true;
        }
    }
}
