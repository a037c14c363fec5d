namespace TELDEVIA.CC.Core.DataModels
{
    /// <summary>
    /// This order is as per the device feature bits.  Cannot change the device feature
    /// bit order, Cannot change the order without changing the firmware.
    /// </summary>
    public enum DeviceFeature1
    {
        /// <summary>
        /// The value is the feature bit index, e.g. ModBus is bit 8 and HeNeInstrument bit 13.
        /// </summary>
        HandHeld,
        Portable,
        Ethernet,
        USB,
        Printer,
        DisplayBrightness,
        PrintReverse,
        VariableBins,
        ModBus,
        TechPassword,
        FactoryPassword,
        UnicodeUTF16,
        ContactClosure,
        HeNeInstrument
    }
    public enum DeviceFeature2
    {
        /// <summary>
        /// A separate bit set that starts again at 0, so NFC is bit 12 here.
        /// </summary>
        ViableCounts,
        AnalogInputCalcuation,
        ExternalRelaySupport,
        Fast1SecSample,
        DataIntegrity,
        ActiveAirSampler,
        CPC,
        PurgeFlow,
        MultiCast,
        NTP,
        WiFi,
        Bluetooth,
        NFC
    }
}
