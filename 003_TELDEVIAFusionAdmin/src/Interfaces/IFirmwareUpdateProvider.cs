/*
 * Declares a source of available firmware, given the product names the caller supports.
 */
using System.Collections.Generic;
using TELDEVIA.Fusion.Admin.Misc;

namespace TELDEVIA.Fusion.Admin.Interfaces
{
    public interface IFirmwareUpdateProvider
    {
        List<FirmwareObject> GetAvailableFirmwares(List<string> supportedProductNames);
    }
}
