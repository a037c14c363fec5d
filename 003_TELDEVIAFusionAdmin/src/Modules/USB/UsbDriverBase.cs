/*
 * Shared bookkeeping for USB drivers. Subclasses find drives in SearchForNewDrive, register them
 * with AddNewDrive, and report state changes through the protected On methods, which raise the
 * matching events.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Interfaces;
using TELDEVIA.Fusion.Admin.Interfaces.Drivers;

namespace TELDEVIA.Fusion.Admin.Modules.USB
{
    public abstract class UsbDriverBase : IUsbDriver
    {
        protected Dictionary<string, UsbDrive> Drives = new Dictionary<string, UsbDrive>();

        public abstract void SearchForNewDrive();

        public List<UsbDrive> ConnectedDrives
        {
            get
            {
                // Builds a new list on every read, holding only non-null drives whose IsConnected
                // is true; a drive that was just added stays out until OnDriveConnected runs for
                // it.
                var drives = new List<UsbDrive>();
                foreach (var pair in Drives)
                {
                    if(pair.Value == null) continue;
                    if (!pair.Value.IsConnected) continue;
                    drives.Add(pair.Value);
                }
                return drives;
            }
        }

        public virtual void AddNewDrive(string key, UsbDrive newDrive)
        {
            // Dictionary.Add throws on a duplicate key, in which case DriveAddedEvent is not
            // raised.
            Drives.Add(key, newDrive);
            OnDriveAdded(newDrive);
        }

        #region Events

        public event UsbDriveHandler DriveConnectedEvent;

        protected virtual void OnDriveConnected(UsbDrive newDrive)
        {
            // Connect runs before the event so that handlers already see IsConnected as true.
            newDrive.Connect();
            DriveConnectedEvent?.Invoke(newDrive);
        }

        public event UsbDriveHandler DriveDisconnectedEvent;
        protected virtual void OnDriveDisconnected(UsbDrive drive)
        {
            drive.Disconnect();
            DriveDisconnectedEvent?.Invoke(drive);
        }

        public event UsbDriveHandler DriveAddedEvent;
        protected virtual void OnDriveAdded(UsbDrive newDrive)
        {
            DriveAddedEvent?.Invoke(newDrive);
        }

        #endregion
    }
}
