/*
 * Declares a USB driver that tracks connected drives, searches for drives or registers them by
 * key, and raises added, connected and disconnected events.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Modules.USB;

namespace TELDEVIA.Fusion.Admin.Interfaces.Drivers
{
    public interface IUsbDriver
    {
        List<UsbDrive> ConnectedDrives { get; }

        event UsbDriveHandler DriveAddedEvent;
        event UsbDriveHandler DriveConnectedEvent;
        event UsbDriveHandler DriveDisconnectedEvent;

        void SearchForNewDrive();
        void AddNewDrive(string key, UsbDrive newDrive);
    }
}
