/*
 * Table names used as the names of the tables filled into and read from the DataSet.
 */
using System;

namespace TPLSecureFormsApp
{
    public class DBTables
    {
        public DBTables()
        {}

        public static string Users = "Users";
        public static string Logs = "Logs";
        public static string Version = "Version";
    }
}
