/*
 * Declares power management: brightness by percent, explicit sleep and wake with matching events
 * and an IsAsleep flag, and an activity notification.
 */
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces.Managers
{
    public interface IPowerManagementManager 
    {
        event VoidHandler SleepDeviceEvent;
        event VoidHandler WakeDeviceEvent;
        bool IsAsleep { get; set; }

        void ChangeBrightness(int percent);
        void SleepDevice();
        void WakeDevice();
        void ActivityDetected();

    }
}
