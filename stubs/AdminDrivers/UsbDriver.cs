// Stand-in for the instrument's USB mass-storage driver (IUsbDriver): a folder on this machine plays
// the USB drive; it counts as plugged in while the folder exists.
using System.IO;
using TELDEVIA.Fusion.Admin.Modules.USB;

namespace Stubs.AdminDrivers
{
    public class UsbDriver : UsbDriverBase
    {
        private readonly string _folder;

        public UsbDriver(string folder)
        {
            _folder = folder;
        }

        public override void SearchForNewDrive()
        {
            Drives.TryGetValue(_folder, out var drive);
            if (Directory.Exists(_folder) && (drive == null || !drive.IsConnected))
            {
                if (drive == null)
                {
                    drive = new UsbDrive(_folder);
                    AddNewDrive(_folder, drive);
                }
                OnDriveConnected(drive);
            }
            else if (!Directory.Exists(_folder) && drive != null && drive.IsConnected)
            {
                OnDriveDisconnected(drive);
            }
        }
    }
}
