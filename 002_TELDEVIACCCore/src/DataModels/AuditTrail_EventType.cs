/*
 * Kinds of event written to the audit trail: logins and logouts, sample start and user stop,
 * comments, clock changes, reports, security switching, account and role changes, passwords, data
 * deletion, zone edits and configuration file transfers. Values follow declaration order from 0,
 * so inserting an entry shifts every later value.
 */
namespace TELDEVIA.CC.Core.DataModels
{
    public enum AuditTrail_EventType
    { 
        AuditTrail_LoginFail,
        AuditTrail_LoginSuccess,
        AuditTrail_Logout,
        AuditTrail_SampleStart,
        AuditTrail_SampleStoppedbyUser,
        AuditTrail_PostSampleComment,
        AuditTrail_DateTimeChange,
        AuditTrail_ReportGeneration,
        AuditTrail_SecurityEnabled,
        AuditTrail_SecurityDisabled,
        AuditTrail_AccountCreated,
        AuditTrail_AccountDeleted,
        AuditTrail_RoleChangedtoAdmin,
        AuditTrail_RoleChangedtoTech,
        AuditTrail_RoleChangedtoOperator,
        AuditTrail_PasswordUpdate,
        AuditTrail_PasswordReset,
        AuditTrail_ReportPDF,
        AuditTrail_ReportExcel,
        AuditTrail_DeleteAllData,
        AuditTrail_ZoneEdit,
        AuditTrail_ZoneCreate,
        AuditTrail_ZoneDelete,
        AuditTrail_ConfigFileUpload,
        AuditTrail_ConfigFileDownload
    }
}
