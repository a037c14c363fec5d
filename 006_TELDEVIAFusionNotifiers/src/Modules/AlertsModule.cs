/*
 * Holds a list of Alert objects saved as JSON at SensorAlertsFilePath. InitializeModule loads the
 * file and subscribes to each alert's PropertyChanged, which is relayed as AlertChangedEvent; adds
 * and clears raise AlertsChangedEvent and only mark the list for saving. DoSlowWork writes the
 * file when marked, and Terminate writes it unconditionally. The list object itself is the lock
 * for reads and changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Modules;
using TELDEVIA.Fusion.Notifiers.Interfaces;
using TELDEVIA.Fusion.Notifiers.Properties;
using TELDEVIA.Fusion.Serialization;

namespace TELDEVIA.Fusion.Notifiers.Modules
{
    public class AlertsModule : IApplicationModule
    {
        private List<Alert> _alerts = new List<Alert>();
        /// <summary>
        /// Set by SaveAlerts; reset only in DoSlowWork after the write.
        /// </summary>
        private bool         _saveAlerts;
        public AlertsModule(string filePath)
        {
            SensorAlertsFilePath = filePath;
        }
        public event AlertHandler AlertChangedEvent;
        public void DoFastWork()
        {
        }
        public void DoSlowWork()
        {
            if (!_saveAlerts)
                return;

            lock (Alerts)
            {
                JsonSerializationTools.Write(Alerts, SensorAlertsFilePath, true);
                // Reset only after the write, so a write that throws leaves the flag set and the next
                // slow-work pass tries again; under the lock, so an alert added or cleared after the
                // write sets it again.
                _saveAlerts = false;
            }
        }
        public List<string> GetDependencies()
        {
            return new List<string>();
        }
        public void InitializeModule()
        {
            lock (Alerts)
            {
                // With no file the initial empty list stays and no event is raised; a file that
                // reads as null gives an empty list. Each assignment to Alerts raises
                // AlertsChangedEvent.
                if (File.Exists(SensorAlertsFilePath))
                {
                    Alerts = JsonSerializationTools.Read<List<Alert>>(SensorAlertsFilePath);
                    if (Alerts == null)
                        Alerts = new List<Alert>();
                    foreach (var alert in Alerts)
                        alert.PropertyChanged += Alert_PropertyChanged;
                }
            }
        }
        public void SystemStartup()
        {
        }
        public void Terminate()
        {
            // Writes regardless of _saveAlerts, so changes not yet written by DoSlowWork still
            // reach the file.
            JsonSerializationTools.Write(Alerts, SensorAlertsFilePath, true);
        }
        protected List<Alert> Alerts
        {
            get { return _alerts; }
            set
            {
                _alerts = value;
                OnAlertsChanged();
            }
        }
        public event VoidHandler AlertsChangedEvent;
        protected virtual void OnAlertChanged(Alert alert)
        {
            AlertChangedEvent?.Invoke(alert);
        }
        private void OnAlertsChanged()
        {
            AlertsChangedEvent?.Invoke();
        }
        public Alert GetAlert(string key)
        {
            Alert alert;
            lock (Alerts)
            {
                // Returns the first alert with a matching AlertId, or null; AddAlert does not
                // check for duplicates, so later alerts with the same id are never returned here.
                alert = Alerts.FirstOrDefault(x => x.AlertId == key);
            }

            return alert;
        }
        public void ClearAlerts()
        {
            lock (Alerts)
            {
                // Unsubscribing first stops cleared alerts from raising AlertChangedEvent
                // afterwards.
                foreach (var alert in Alerts)
                    alert.PropertyChanged -= Alert_PropertyChanged;
                Alerts.Clear();
            }
                
            SaveAlerts();
            OnAlertsChanged();
        }
        public void SaveAlerts()
        {
            _saveAlerts = true;
        }
        /// <summary>
        /// Marking and the change event happen once for the whole batch; an empty list still marks
        /// and raises the event.
        /// </summary>
        public void AddAlerts(List<Alert> alerts)
        {
            foreach (var alert in alerts)
            {
                AddAlertWithoutSaving(alert);
            }
            SaveAlerts();
            OnAlertsChanged();
        }
        public void AddAlert(Alert newAlert)
        {
            AddAlertWithoutSaving(newAlert);
            SaveAlerts();
            OnAlertsChanged();
        }
        private void AddAlertWithoutSaving(Alert alert)
        {
            lock (Alerts)
            {
                alert.PropertyChanged += Alert_PropertyChanged;
                Alerts.Add(alert);
             }
        }
        /// <summary>
        /// Property changes are relayed but do not mark the list for saving; they reach the file
        /// only when another change or Terminate triggers a write.
        /// </summary>
        private void Alert_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnAlertChanged(sender as Alert);
        }
        public string SensorAlertsFilePath { get; set; }
        public string ModuleName { get; } = "AlertModule";
        public const string Name = "AlertModule";
    }
}
