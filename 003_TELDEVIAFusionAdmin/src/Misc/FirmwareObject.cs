/*
 * Describes a firmware file with its version, display name and readiness flag, and ToString
 * returns the display name. PrepareForUpdate marks the file ready and CancelDownload does nothing
 * here; both are virtual, so subclasses can add their own work.
 */
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;

namespace TELDEVIA.Fusion.Admin.Misc
{
    public class FirmwareObject
    {
        public string FilePath { get; set; }
        public FirmwareVersion Version { get; set; }
        public string DisplayName;
        public bool ReadyToUpdate;

        public virtual void PrepareForUpdate()
        {
            ReadyToUpdate = true;
        }

        public virtual void CancelDownload()
        {

        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
