/*
 * Declares a source that supplies the list of device information items.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Misc;

namespace TELDEVIA.Fusion.Admin.Interfaces
{
    public interface IDeviceInformationItemProvider
    {
        List<DeviceInformationItem> GetDeviceInformationItems();
    }
}
