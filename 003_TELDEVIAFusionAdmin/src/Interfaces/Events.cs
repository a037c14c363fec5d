/*
 * Defines the delegate types that events across the admin modules use, grouped by Wi-Fi, power,
 * USB, networking, device information and firmware updates, along with the battery state
 * enumeration. Each handler carries the data its event reports: an access point or a list of them,
 * a battery state with its remaining percentage, a drive, a network type with an availability
 * flag, an information item, a shutdown process, a downloaded byte count or a firmware object.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using TELDEVIA.Fusion.Admin.Misc;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;
using TELDEVIA.Fusion.Admin.Modules.USB;
using TELDEVIA.Fusion.Admin.Modules.Wifi;
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Admin.Interfaces
{
    #region Wifi

    public delegate void AccessPointHandler(AccessPoint point);
    public delegate void AccessPointsHandler(List<AccessPoint> points);

    #endregion

    #region Power

    public enum BatteryStates
    {
        NoInfo = 0,
        Missing = 1,
        SafetyFault = 2,
        Charging = 3,
        TempLow = 4,
        TempDangerHigh = 5,
        TempHigh = 6,
        AcTempLow = 7,
        Full = 8,
        Discharging = 9,
        DischargingMarginal = 10,
        CriticallyLow = 11
    }
    
    public delegate void BatteryStateHandler(BatteryStates state, int percentRemaining);
    
    #endregion

    #region USB

    public delegate void UsbDriveHandler(UsbDrive usbDrive);

    #endregion

    #region Networking

    public delegate void NetworkInterfaceStatusHandler(NetworkInterfaceType networkType, bool status);

    #endregion

    #region Device Information

    public delegate void DeviceInformationItemHandler(DeviceInformationItem item);
    public delegate void ShutdownProcessHandler(ShutdownProcess process);

    #endregion

    #region Firmware Updates

    public delegate void FirmwareDownloadHandler(long bytesDownloaded);

    public delegate void FirmwareObjectHandler(FirmwareObject firmware);

    #endregion
}
