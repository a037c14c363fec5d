/*
 * Manages device-level administration: device information shown to users, a cancellable shutdown
 * process, firmware updates and reboots. Callers only record requests. Shutdown progress is polled
 * on each fast cycle. Firmware and reboot requests are carried out on the next slow cycle by
 * sending the operating system commands the administration driver returns. When the engine itself
 * shuts down, the driver's shutdown commands run directly, chosen by the ShutdownType copied from
 * the last started process. Model, serial and version items are updated in place whenever
 * DeviceInfo reports a property change.
 */
using System;
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;
using TELDEVIA.Fusion.Admin.Interfaces.Managers;
using TELDEVIA.Fusion.Admin.Interfaces.SettingsProviders;
using TELDEVIA.Fusion.Admin.Misc;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Languages;
using TELDEVIA.Fusion.Languages.Interfaces;
using TELDEVIA.Fusion.Settings;

namespace TELDEVIA.Fusion.Admin.Modules
{
    public class DeviceAdministrationModule : OperatingSystemCommunicationModule, IDeviceAdministrationSettingsProvider, IDeviceAdministrationManager, IDeviceInformationItemProvider
    {
        public override string ModuleName { get; } = "DeviceAdministrationModule";
        public SettingsOption DeviceIsSetup { get; set; } = new SettingsOption("deviceIsSetup", 0);
        /// <summary>
        /// The shutdown process being driven, or null when none is running; StartShutdownProcess
        /// ignores new requests while this is set.
        /// </summary>
        protected ShutdownProcess ActiveShutdownProcess;

        #region DeviceInformationItems
        /// <summary>
        /// The "- - -" placeholders stay until InitializeModule first copies the real DeviceInfo
        /// values in.
        /// </summary>
        protected DeviceInformationItem ModelNumberDeviceInfoItem = new DeviceInformationItem { Key = new LocalString(DeviceInformationItemType.ModelNumber.ToString()), Value = "- - -"};
        protected DeviceInformationItem SerialNumberDeviceInfoItem = new DeviceInformationItem { Key = new LocalString(DeviceInformationItemType.SerialNumber.ToString()), Value = "- - -"};
        protected DeviceInformationItem VersionNumberDeviceInfoItem = new DeviceInformationItem { Key = new LocalString(DeviceInformationItemType.Version.ToString()), Value = "- - -"};
        #endregion

        #region RequestFlags
        /// <summary>
        /// Set by RequestReboot and cleared by DoSlowWork once the reboot commands are sent.
        /// </summary>
        private bool _rebootRequested;
        /// <summary>
        /// The firmware waiting to be installed; a later UpdateFw call replaces an earlier one that
        /// has not started yet.
        /// </summary>
        private FirmwareObject _firmwareToUpdate;
        #endregion

        public DeviceAdministrationModule(IDeviceAdministrationDriver driver, string productName)
        {
            AdministrationDriver = driver;
            DeviceInfo = new DeviceInformation(productName);
        }

        public ShutdownType ShutdownType { get; set; }

        protected IDeviceAdministrationDriver AdministrationDriver
        {
            get;
            set;
        }

        public override void InitializeModule()
        {
            // Make sure firmware is saved for other modules to use
            DeviceInfo.FirmwareVersion = AdministrationDriver.GetVersions();

            DualThreadEngine.EngineShutDownEvent += DualThreadEngine_EngineShutDownEvent;

            DeviceInfo.PropertyChangedEvent += DeviceInfo_PropertyChangedEvent;
            // Called once directly so the items are filled immediately rather than at the first
            // property change.
            DeviceInfo_PropertyChangedEvent();
        }

        private void DeviceInfo_PropertyChangedEvent()
        {
            ModelNumberDeviceInfoItem.Value = DeviceInfo.ModelNumber;
            SerialNumberDeviceInfoItem.Value = DeviceInfo.SerialNumber;
            // Items are changed in place, so lists already returned by GetDeviceInformationItems
            // show the new values.
            VersionNumberDeviceInfoItem.Value = DeviceInfo.FirmwareVersion.EngBuildString;
        }

        public override void DoFastWork()
        {
            if (ActiveShutdownProcess != null)
            {
                // When the process is ready, one last progress report goes out before Shutdown is
                // called. The process stays active afterwards, so this branch is reached again on
                // later cycles while it stays ready.
                if (!ActiveShutdownProcess.Aborted && ActiveShutdownProcess.CheckIfReadyToShutDown())
                {
                    OnShutdownProgress(ActiveShutdownProcess);
                    ActiveShutdownProcess.Shutdown();
                }
                else if (ActiveShutdownProcess.Aborted)
                {
                    // Clearing the process first lets an aborted-event handler start a new
                    // shutdown at once.
                    ActiveShutdownProcess = null;
                    OnShutdownAborted();
                }
                else
                {
                    // While the process is neither ready nor aborted, listeners get a progress
                    // update on every fast cycle.
                    OnShutdownProgress(ActiveShutdownProcess);
                }
            }
        }

        public override void DoSlowWork()
        {
            base.DoSlowWork();
            // A pending firmware object is held until it reports ReadyToUpdate and is re-checked
            // on each slow cycle until then.
            if (_firmwareToUpdate != null && _firmwareToUpdate.ReadyToUpdate)
            {
                List<IOperatingSystemCommand> commands = AdministrationDriver.UpdateFirmware(_firmwareToUpdate.FilePath);
                // The request is cleared before the commands are sent, so the same image is not
                // submitted again on the next cycle.
                _firmwareToUpdate = null;
                SendCommands(commands);
                OnFirmwareUpdateStarted();
            }

            // A reboot requested in the same cycle as a firmware update is sent after the update
            // commands.
            if (_rebootRequested)
            {
                _rebootRequested = false;
                List<IOperatingSystemCommand> commands = AdministrationDriver.Reboot();
                SendCommands(commands);
            }
        }

        public void RequestReboot()
        {
            _rebootRequested = true;
        }

        /// <summary>
        /// Runs every command synchronously here instead of through SendCommands, and skips null
        /// entries. A ShutdownType that matches neither case leaves the list empty, so nothing
        /// runs.
        /// </summary>
        private void DualThreadEngine_EngineShutDownEvent()
        {
            List<IOperatingSystemCommand> commands = new List<IOperatingSystemCommand>();

            switch (ShutdownType)
            {
                case ShutdownType.Full:
                    commands = AdministrationDriver.Shutdown();
                    break;
                case ShutdownType.ApplicationOnly:
                    commands = AdministrationDriver.ShutdownApplicationOnly();
                    break;
            }
            foreach (IOperatingSystemCommand command in commands)
            {
                command?.Run();
            }
        }

        #region IDeviceAdministrationManger
        public DeviceInformation DeviceInfo { get; set; }

        public FirmwareVersion GetCurrentFirmwareVersion()
        {
            // The parse input is the product name and engineering build joined by a dash, for
            // example "X200" and "1.2.3" give "X200-1.2.3".
            return FirmwareVersion.Parse(DeviceInfo.ProductName + "-" + DeviceInfo.FirmwareVersion.EngBuildString);
        }

        public void StartShutdownProcess(ShutdownProcess process)
        {
            if (ActiveShutdownProcess != null)
            {
                return;
            }

            // The type is copied here so the engine shutdown handler later picks the matching
            // driver commands.
            ShutdownType = process.ShutdownType;
            ActiveShutdownProcess = process;
            ActiveShutdownProcess.StartProcess();
            OnShutdownStarted(process);
        }

        public void AbortShutdownProcess()
        {
            // This only sets the flag; DoFastWork sees it on its next pass, clears the active
            // process and raises ShutdownAbortedEvent.
            ActiveShutdownProcess.Aborted = true;
        }

        public void UpdateFw(FirmwareObject firmware)
        {
            _firmwareToUpdate = firmware;
        }

        public event ShutdownProcessHandler ShutdownStartedEvent;
        protected virtual void OnShutdownStarted(ShutdownProcess process)
        {
            ShutdownStartedEvent?.Invoke(process);
        }

        public event ShutdownProcessHandler ShutdownProgressEvent;
        protected virtual void OnShutdownProgress(ShutdownProcess process)
        {
            ShutdownProgressEvent?.Invoke(process);
        }

        public event VoidHandler ShutdownAbortedEvent;
        protected virtual void OnShutdownAborted()
        {
            ShutdownAbortedEvent?.Invoke();
        }

        public event VoidHandler FirmwareUpdateStartedEvent;
        protected virtual void OnFirmwareUpdateStarted()
        {
            FirmwareUpdateStartedEvent?.Invoke();
        }

        public List<SettingsOption> GetSettings()
        {
            return new List<SettingsOption>
            {
                DeviceIsSetup
            };
        }
        #endregion


        /// <summary>
        /// Returns the same three item instances on each call.
        /// </summary>
        public List<DeviceInformationItem> GetDeviceInformationItems()
        {
            return new List<DeviceInformationItem>
            {
                ModelNumberDeviceInfoItem,
                SerialNumberDeviceInfoItem,
                VersionNumberDeviceInfoItem
            };
        }
    }
}
