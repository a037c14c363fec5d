/*
 * Targets a JSON command can name: device and sample data, zone and workflow configuration, users,
 * UI locking and deletions.
 */
namespace TELDEVIA.CC.Core.Interfaces
{
    public enum CCJSONCommandElements
    {
        DeviceInfo,
        SampleStatus,
        SampleRecordsData,
        ZoneConfigurationStatus,
        ZoneConfigurationData,
        WorkflowData,
        UserData,
        LockUI,
        UnlockUI,
        ClearSampleRecords,
        DeleteZoneId,
        DeleteWorkflow,
    }
}
