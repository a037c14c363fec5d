/*
 * Declares a USB manager that exposes the connected drives and their count, with events for drives
 * being added, connected and disconnected.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Modules.USB;

namespace TELDEVIA.Fusion.Admin.Interfaces.Managers
{
    public interface IUsbManager
    {
        int NumberOfConnectedDrives { get; }

        List<UsbDrive> GetConnectedDrives();

        event UsbDriveHandler DriveAddedEvent;
        event UsbDriveHandler DriveConnectedEvent;
        event UsbDriveHandler DriveDisconnectedEvent;
    }
}
