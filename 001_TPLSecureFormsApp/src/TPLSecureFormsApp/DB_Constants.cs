/*
 * The database version AuditLogManager expects when it checks the stored version.
 */
namespace TPLSecureFormsApp
{
    public class DB_Constants
    {
        public DB_Constants()
        {}

        public static int DB_VERSION = 4;
    }
}
