/*
 * Holds the placeholder name that WorkflowList.GetUnlocked leaves out.
 */
namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public static class TSICCCoreStrings
    {
        public static string UnknownName = "unknown";
    }
}
