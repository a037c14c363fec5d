/*
 * Column names of the Users table, kept as static strings so code can address DataRow columns by
 * name without repeating the literals.
 */
using System;

namespace TPLSecureFormsApp
{
    public class UsersTable
    {
        public UsersTable()
        {}

        // Column Names - these should match DB Fields
        public static String Username = "Username";
        public static String Password = "Password";
        public static String Enabled = "Enabled";
        public static String Role = "Role";
        public static String TimeStamp = "TimeStamp";
        public static String UserId = "UserId";
        public static String PasswordUpdate = "PasswordUpdate";
    }
}
