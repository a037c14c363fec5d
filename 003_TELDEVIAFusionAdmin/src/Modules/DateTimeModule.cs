/*
 * Provides the device clock and time zone, applying changes through the date-time driver and
 * keeping the time zone and 24-hour format as settings. InitializeModule must run before
 * SystemStartup, because it creates the settings that SystemStartup reads to reapply the stored
 * time zone. The host's fast loop calls DoFastWork, which raises TickEvent about once a second.
 * Any clock or zone change raises DateTimeChangedEvent and restarts that one-second window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Interfaces.Managers;
using TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Settings;

namespace TELDEVIA.Fusion.Admin.Modules
{
    public class DateTimeModule : IApplicationModule, IDateTimeManager, IDateTimeSettingsProvider
    {
        protected readonly IDateTimeDriver DateTimeDriver;
        public string ModuleName { get; } = "TELDEVIA.Fusion.Admin.DateTime";
        public const string Name = "TELDEVIA.Fusion.Admin.DateTime";
        /// <summary>
        /// Time of the last tick or clock change; DoFastWork measures the next one-second interval
        /// from here.
        /// </summary>
        private DateTime _lastUpdateDateTime = DateTime.Now;

        public DateTimeModule(IDateTimeDriver dateTimeDriver)
        {
            DateTimeDriver = dateTimeDriver;
        }

        #region IApplicationModel
        public virtual List<string> GetDependencies()
        {
            return new List<string> { };
        }

        public virtual void InitializeModule()
        {
            TimeFormat24Hour = new SettingsOption("TimeFormat", 0);
            // The stored value is a TimeZoneInfo.DisplayName string, since that is what
            // SystemStartup matches and SetTimeZone writes.
            TimeZone = new SettingsOption("timezone", "UTC");
        }

        public virtual void SystemStartup()
        {
            // If no system zone's DisplayName equals the stored string exactly, nothing is applied
            // and the driver keeps its current zone.
            TimeZoneInfo tz = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(x => x.DisplayName == TimeZone.Value.ToString());
            if (tz != null)
            {
                SetTimeZone(tz);
            }
        }

        public virtual void Terminate()
        {

        }
        #endregion

        #region IApplicationModule
        public virtual void DoFastWork()
        {
            // A tick fires only once strictly more than one second has passed, so a host loop
            // running every 200 ms ticks about every sixth pass.
            if (DateTime.Now - _lastUpdateDateTime > new TimeSpan(0, 0, 0, 1))
            {
                _lastUpdateDateTime = DateTime.Now;
                OnTick();
            }
        }

        public virtual void DoSlowWork()
        {

        }
        #endregion

        #region IDateTimeManager
        public virtual void SetDateTime(DateTime dateTime)
        {
            DateTimeDriver.SetDateTime(dateTime);
            // The driver has just moved the clock, so the tick reference must be reset; if the
            // clock went back an hour, the difference would otherwise stay negative and no tick
            // would fire for an hour.
            OnDateTimeChanged();
        }

        public event VoidHandler DateTimeChangedEvent;
        protected virtual void OnDateTimeChanged()
        {
            _lastUpdateDateTime = DateTime.Now;
            DateTimeChangedEvent?.Invoke();
        }

        public event VoidHandler TickEvent;
        protected void OnTick()
        {
            TickEvent?.Invoke();
        }

        public virtual void SetTimeZone(TimeZoneInfo timeZone)
        {
            // The setting is written only when it differs from the stored name.
            if (TimeZone.Value.ToString() != timeZone.DisplayName)
            {
                TimeZone.Value = timeZone.DisplayName;
            }

            DateTimeDriver.SetTimeZone(timeZone);
            // Clearing both caches makes later local-time conversions and culture lookups in this
            // process use the new zone rather than cached values.
            System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();
            TimeZoneInfo.ClearCachedData();
            OnDateTimeChanged();
        }
        #endregion
        #region ISettingsProvider
        public SettingsOption TimeZone { get; set; }
        public SettingsOption TimeFormat24Hour { get; set; }

        /// <summary>
        /// Returns the same SettingsOption instances that the module itself reads and writes, so
        /// edits made through this list take effect here.
        /// </summary>
        public virtual List<SettingsOption> GetSettings()
        {
            return new List<SettingsOption>
            {
                TimeZone,
                TimeFormat24Hour
            };
        }
        #endregion
    }
}
