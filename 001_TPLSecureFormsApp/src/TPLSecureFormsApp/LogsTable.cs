using System;

namespace TPLSecureFormsApp
{
    /// <summary>
    /// Username and Action are bound to insert parameters by these names; TimeStamp is not included
    /// in the insert.
    /// </summary>
    public class LogsTable
    {
        public LogsTable()
        {}

        // Column Names - these should match DB Fields
        public static String Username = "Username";
        public static String Action = "Action";
        public static String TimeStamp = "TimeStamp";
    }
}
