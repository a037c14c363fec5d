/*
 * Holds editable identity data for one device (name, model, serial number, firmware version and
 * calibration date) and raises a single change event, with no arguments, after any settable
 * property is assigned. The product name is fixed by the constructor and never raises the event.
 */
using System;
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Admin.Modules.DeviceAdmin
{
    public class DeviceInformation
    {
        private string _deviceName = "TELDEVIA Device";
        private string _modelNumber = "1000";
        private string _serialNumber = "XXXXXXXXXXX";
        private DeviceVersion _firmwareVersion = new DeviceVersion();
        /// <summary>
        /// Defaults to the moment the object is created, so a calibration date that was never set
        /// reads as the construction time, not as an empty value.
        /// </summary>
        private DateTime _lastCalibrationDate = DateTime.Now;

        public DeviceInformation(string productName)
        {
            ProductName = productName;
        }

        //Fired when anything in this class changes
        public event VoidHandler PropertyChangedEvent;
        /// <summary>
        /// Every setter calls this after storing its value, even when the new value equals the old
        /// one. The event does not say what changed, so listeners must re-read the properties they
        /// care about.
        /// </summary>
        protected void OnPropertyChanged()
        {
            PropertyChangedEvent?.Invoke();
        }

        public string DeviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; OnPropertyChanged(); }
        }

        public string ProductName { get; }

        public string ModelNumber
        {
            get { return _modelNumber; }
            set { _modelNumber = value; OnPropertyChanged();  }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; OnPropertyChanged(); }
        }

        public DeviceVersion FirmwareVersion
        {
            get { return _firmwareVersion; }
            set { _firmwareVersion = value; OnPropertyChanged(); }
        }

        public DateTime CalibrationDate
        {
            get { return _lastCalibrationDate; }
            set { _lastCalibrationDate = value; OnPropertyChanged(); }
        }
    }
}
