/*
 * Declares the device administration manager. It holds device information and starts and aborts
 * timed shutdown processes, reporting start, progress and abort through events. It also applies
 * firmware updates and returns the current firmware version.
 */
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Admin.Misc;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;

namespace TELDEVIA.Fusion.Admin.Interfaces.Managers
{
    public interface IDeviceAdministrationManager
    {
        DeviceInformation DeviceInfo { get; set; }

        event VoidHandler FirmwareUpdateStartedEvent;
        event ShutdownProcessHandler ShutdownStartedEvent;
        event ShutdownProcessHandler ShutdownProgressEvent;
        event VoidHandler ShutdownAbortedEvent;

        void StartShutdownProcess(ShutdownProcess process);
        void AbortShutdownProcess();
        void UpdateFw(FirmwareObject firmwareObject);
        FirmwareVersion GetCurrentFirmwareVersion();
    }
}
