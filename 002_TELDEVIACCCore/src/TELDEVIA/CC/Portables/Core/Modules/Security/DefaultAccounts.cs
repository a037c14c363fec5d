/*
 * Holds the built-in account names, each followed by its default password constant.
 */
namespace TELDEVIA.CC.Portables.Core.Modules.Security
{
  public class DefaultAccounts
  {
    public const string ServiceTech = "Service-Tech";
    /// <summary>
    /// ServiceTechPassword and TPLSUserPassword hold the same string.
    /// </summary>
    public const string ServiceTechPassword = "<default-service-password>";
    public const string TPLSUser = "TPLS-User";
    public const string TPLSUserPassword = "<default-service-password>";
    public const string FMSUser = "TELDEVIA FMS";
    public const string FMSUserPassword = "<fms-user-password>";
    public const string ModbusTechUser = "ModbusTechnician";
    public const string ModbusTechUserPasswordDefault = "<modbus-tech-password>";
  }
}
