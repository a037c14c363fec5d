/*
 * Application module that polls a USB driver, passes the driver's drive events on to its own
 * subscribers with a log line, and offers the firmware files found on connected drives.
 * InitializeModule subscribes to the driver's events, and DoSlowWork asks the driver to search at
 * most once per UpdateUsbDriveTime. GetAvailableFirmwares reads whatever drives the driver reports
 * as connected at the time of the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Interfaces.Managers;
using TELDEVIA.Fusion.Admin.Misc;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;
using TELDEVIA.Fusion.Admin.Modules.USB;
using TELDEVIA.Fusion.Core.Logging;
using TELDEVIA.Fusion.Core.Modules;

namespace TELDEVIA.Fusion.Admin.Modules
{
    public class UsbModule : IApplicationModule, IUsbManager, IFirmwareUpdateProvider
    {
        protected readonly IUsbDriver UsbDriver;
        public TimeSpan UpdateUsbDriveTime { get; set; } = new TimeSpan(0, 0, 1); // every 1 seconds

        /// <summary>
        /// Starts at DateTime.MinValue, so the first DoSlowWork call searches at once.
        /// </summary>
        private DateTime _pollingStartTime;
        public string ModuleName { get; } = "TELDEVIA.Fusion.Admin.UsbModule";

        public UsbModule(IUsbDriver driver)
        {
            UsbDriver = driver;
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }

        public void InitializeModule()
        {
            // With a null driver nothing is subscribed, so no drive events are ever passed on.
            if (UsbDriver != null)
            {
                UsbDriver.DriveAddedEvent += UsbDriver_DriveAddedEvent;
                UsbDriver.DriveConnectedEvent += UsbDriver_DriveConnectedEvent;
                UsbDriver.DriveDisconnectedEvent += UsbDriver_DriveDisconnectedEvent;
            }
        }

        public void SystemStartup()
        {
        }

        public void Terminate()
        {
        }

        public void DoFastWork() { }

        public void DoSlowWork()
        {
            // The interval must be strictly exceeded: with the 1-second default, a check exactly
            // 1.0 s after the last search waits for a later call.
            if (DateTime.Now - _pollingStartTime > UpdateUsbDriveTime)
            {
                _pollingStartTime = DateTime.Now;
                UsbDriver.SearchForNewDrive();
            }
        }

        private void UsbDriver_DriveDisconnectedEvent(UsbDrive usbDrive)
        {
            // Subscribers are notified before the log line is written, and the other two relays
            // follow the same order.
            OnDriveDisconnected(usbDrive);
            Logger.LogMessage(MessageLevel.Important, $"USB Drive {usbDrive.Path} Disconnected");
        }

        private void UsbDriver_DriveConnectedEvent(UsbDrive usbDrive)
        {
            OnDriveConnected(usbDrive);
            Logger.LogMessage(MessageLevel.Important, $"USB Drive {usbDrive.Path} Connected");
        }

        private void UsbDriver_DriveAddedEvent(UsbDrive usbDrive)
        {
            OnDriveAdded(usbDrive);
            Logger.LogMessage(MessageLevel.Important, $"USB Drive {usbDrive.Path} Found!!!");
        }

        /// <summary>
        /// Each read builds a fresh list from the driver, so the count is only a snapshot.
        /// </summary>
        public int NumberOfConnectedDrives => UsbDriver.ConnectedDrives.Count;

        public List<UsbDrive> GetConnectedDrives()
        {
            return UsbDriver.ConnectedDrives;
        }

        #region Events

        public event UsbDriveHandler DriveAddedEvent;
        protected virtual void OnDriveAdded(UsbDrive drive)
        {
            DriveAddedEvent?.Invoke(drive);
        }

        public event UsbDriveHandler DriveConnectedEvent;
        protected virtual void OnDriveConnected(UsbDrive drive)
        {
            DriveConnectedEvent?.Invoke(drive);
        }

        public event UsbDriveHandler DriveDisconnectedEvent;
        protected virtual void OnDriveDisconnected(UsbDrive drive)
        {
            DriveDisconnectedEvent?.Invoke(drive);
        }

        #endregion

        /// <summary>
        /// For each connected drive, lists its .swu files, parses each name, and keeps those whose
        /// product name matches an entry of supportedProductNames exactly, including case. Names
        /// keep their .swu extension, but the parser reads only the leading fields, so
        /// "prod-1.2.3-beta.45.swu" gives version 1.2.3, tag beta and build 45. Names that do not
        /// parse are dropped, and with no connected drives the result is empty.
        /// </summary>
        public List<FirmwareObject> GetAvailableFirmwares(List<string> supportedProductNames)
        {
            var files = new List<FirmwareObject>();
            var drives = GetConnectedDrives();
            foreach (var drive in drives)
            {
                var driveFiles = new List<string>();
                try
                {
                    driveFiles = drive.GetAllFilesOfType(".swu");
                }
                catch
                {
                    driveFiles = new List<string>();
                }

                foreach (var filename in driveFiles)
                {
                    var fileVersion = FirmwareVersion.Parse(filename);
                    if (fileVersion != null)
                    {
                        var supported = supportedProductNames.FirstOrDefault(x => x.Equals(fileVersion.ProductName)) != null;
                        if (supported)
                        {
                            files.Add(new FirmwareObject
                            {
                                DisplayName = filename,
                                FilePath = System.IO.Path.Combine(drive.Path, filename),
                                Version = fileVersion
                            });
                            Logger.LogMessage(new LogMessage(MessageLevel.Debug, $"Local: Searching USB path found file: {filename}"));
                        }
                    }
                }
            }
            return files;
        }
    }
}
