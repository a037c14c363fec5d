/*
 * Puts the device to sleep after a configurable period without activity, and sets display
 * brightness through the power-management driver. The sleep time and the enable flag are settings
 * created in InitializeModule. The current sleep time is cached in SleepTime, updated from the
 * setting's change event. Each fast cycle compares the time since the last activity with that
 * value. Callers report input through ActivityDetected, and clock changes from the date-time
 * manager also count as activity. Sleep and wake only set IsAsleep and raise events.
 */
using System;
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Interfaces.Managers;
using TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.ScientificNumbers;
using TELDEVIA.Fusion.Settings;

namespace TELDEVIA.Fusion.Admin.Modules
{
    public class PowerManagementModule : OperatingSystemCommunicationModule, IPowerManagementSettingsProvider, IPowerManagementManager
    {
        public override string ModuleName { get; } = "TELDEVIA.Fusion.Admin.PowerManagement";

        /// <summary>
        /// Offered sleep durations; the first entry, one minute, is the default for
        /// DisplaySleepTime.
        /// </summary>
        public List<object> SleepOptions { get; set; } = new List<object>
        {
            new UDouble(1, 1, "min"),
            new UDouble(5, 1, "min"),
            new UDouble(15, 1, "min")
        };
        protected readonly IPowerManagementDriver PowerManagementDriver;
        protected UDouble SleepTime { get; set; }
        /// <summary>
        /// Reset by ActivityDetected and by clock changes; the sleep timeout is measured from here.
        /// </summary>
        private DateTime _lastActivityTime = DateTime.Now;

        public PowerManagementModule(IPowerManagementDriver driver)
        {
            PowerManagementDriver = driver;
        }

        public override void InitializeModule()
        {
            DisplaySleepTime = new SettingsOption("displaySleepTime", SleepOptions[0]);
            EnableSleep = new SettingsOption("enableSleep", 0);
            DisplayBrightness = new SettingsOption("displayBrightness", 100);

            DisplaySleepTime.ValueChangedEvent += DisplaySleepTime_ValueChangedEvent;
            // The change event only covers later edits, so the initial value is copied now. A
            // value that is not a UDouble leaves SleepTime null, which disables sleeping.
            if (DisplaySleepTime.Value is UDouble time)
            {
                SleepTime = time;
            }
        }

        public override void SystemStartup()
        {
            base.SystemStartup();

            // Subscribe to updates from DateTime Manager.
            IDateTimeManager dateMod = DualThreadEngine.GetModule<IDateTimeManager>();
            if (dateMod != null)
            {
                dateMod.DateTimeChangedEvent += TimeMod_DateTimeChangedEvent;
            }
        }

        private void TimeMod_DateTimeChangedEvent()
        {
            _lastActivityTime = DateTime.Now;
        }

        private void DisplaySleepTime_ValueChangedEvent(object obj)
        {
            if (DisplaySleepTime.Value is UDouble time)
            {
                SleepTime = time;
            }
        }

        public override void DoFastWork()
        {
            base.DoFastWork();

            // Sleep is checked only while awake, with a known sleep time and the enable setting's
            // text exactly "1".
            if (!IsAsleep && SleepTime != null && EnableSleep.Value.ToString() == "1")
            {
                // Elapsed seconds are turned into minutes before comparing with the option value;
                // with 5 minutes, 301 s gives 5.017 and the device sleeps.
                if ((DateTime.Now - _lastActivityTime).TotalSeconds / 60 > SleepTime.Value)
                {
                    SleepDevice();
                }
            }
        }

        public bool IsAsleep { get; set; }

        public event VoidHandler SleepDeviceEvent;
        public virtual void SleepDevice()
        {
            IsAsleep = true;
            SleepDeviceEvent?.Invoke();
        }

        public event VoidHandler WakeDeviceEvent;
        /// <summary>
        /// The activity time is not reset here, so unless ActivityDetected is also called, the next
        /// fast cycle can put the device back to sleep.
        /// </summary>
        public virtual void WakeDevice()
        {
            IsAsleep = false;
            WakeDeviceEvent?.Invoke();
        }

        public void ChangeBrightness(int percent)
        {
            // The percent is clamped to 0–100, so -5 sends 0 and 130 sends 100. The
            // DisplayBrightness setting is not changed here.
            if (percent < 0)
            {
                percent = 0;
            }

            if (percent > 100)
            {
                percent = 100;
            }
            List<IOperatingSystemCommand> commands = PowerManagementDriver.ChangeBrightness(percent);
            SendCommands(commands);
        }

        public void ActivityDetected()
        {
            _lastActivityTime = DateTime.Now;
        }
        #region Properties
        public SettingsOption DisplaySleepTime { get; set; }
        public SettingsOption EnableSleep { get; set; }
        public SettingsOption DisplayBrightness { get; set; }
        #endregion

        #region ISettingsProvider
        public List<SettingsOption> GetSettings()
        {
            return new List<SettingsOption>
            {
                DisplaySleepTime,
                EnableSleep,
                DisplayBrightness
            };
        }
        #endregion
    }
}
