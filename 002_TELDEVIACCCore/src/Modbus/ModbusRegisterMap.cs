/*
 * Names the device's Modbus holding-register addresses in six groups, each starting at a thousand
 * boundary plus RegisterOffset, with counts for multi-register fields and an upper bound per
 * group. Two helpers take an address relative to the thousand boundaries. One returns its group's
 * string key, and the other strips the thousands to give the position inside the group.
 */
namespace TELDEVIA.CC.Core.Modbus
{
  public static class ModbusRegisterMap
  {
    /// <summary>
    /// Register counts. The address gaps below show many fields taking two registers, for example
    /// 41012 to 41014.
    /// </summary>
    public const ushort NotAvailable = 0;

    public const ushort OneCount = 1;
    public const ushort TwoCounts = 2;

    public const ushort DefaultRegisterValue = 0;
    /// <summary>
    /// Each group's first address is its thousand boundary plus this offset: 40000 + 1 = 40001 for
    /// DeviceInformationGroupOffset.
    /// </summary>
    public const ushort RegisterOffset = 1;

    //Device Information Group
    public const string DeviceInformationGroup = "40000";
    /// <summary>
    /// The string key names the group by its thousand boundary, and the Offset constant gives its
    /// first register. MapRevisionAddress shares that first register.
    /// </summary>
    public const ushort DeviceInformationGroupOffset = 40001;
    public const ushort MapRevision = 209;
    public const ushort MapRevisionAddress = 40001;
    public const ushort FirmwareVersionAddress = 40002;
    /// <summary>
    /// ModelNumberCount registers follow from here, so 40003 + 8 puts the next field at 40011. The
    /// serial number likewise spans 40011 to 40018.
    /// </summary>
    public const ushort ModelNumberAddress = 40003;
    public const ushort ModelNumberCount = 8;
    public const ushort SerialNumberAddress = 40011;
    public const ushort SerialNumberCount = 8;
    public const ushort DeviceInfoNotUsedAddress = 40019;
    /// <summary>
    /// Dates take three registers each and sit back to back at 40024, 40027 and 40030, with
    /// FlowrateAddress next at 40033.
    /// </summary>
    public const ushort ManufactureDateAddress = 40024;
    public const ushort ManufactureDateCount = 3;
    public const ushort CalibrationDateAddress = 40027;
    public const ushort CalibrationDateCount = 3;
    public const ushort CalibrationDueDateAddress = 40030;
    public const ushort CalibrationDueDateCount = 3;
    public const ushort FlowrateAddress = 40033;
    public const ushort BinNumberAddress = 40034;
    public const ushort DeviceFeaturesOneAddress = 40035;
    /// <summary>
    /// Sixteen registers, 40036 to 40051, lie between this and DeviceFeaturesTwoAddress.
    /// </summary>
    public const ushort BinSizeAddress = 40036;
    public const ushort DeviceFeaturesTwoAddress = 40052;
    public const ushort DeviceFeaturesThreeAddress = 40053;
    public const ushort MACAddress = 40054;
    public const ushort MaximumNumberOfRecordsAddress = 40057;
    public const ushort LaserOnTimeAddress = 40059;
    public const ushort SupportedMeasurementsAddress = 40061;
    public const ushort PasswordLevelAddress = 40062;
    public const ushort NumberofLocationsAddress = 40063;
    public const ushort LocationLabelLengthAddress = 40064;
    public const ushort NumberofRecipesAddress = 40065;
    public const ushort RecipeLabelLengthAddress = 40066;
    public const ushort NumberofZonesAddress = 40067;
    public const ushort ZoneLabelLengthAddress = 40068;
    /// <summary>
    /// AlgorithmID1 occupies 40069 to 40073, and AlgorithmID2 at 40074 runs to 40078, before
    /// AnalogOutputAddress.
    /// </summary>
    public const ushort AlgorithmID1Address = 40069;
    public const ushort AlgorithmID2Address = 40074;
    public const ushort AnalogOutputAddress = 40079;
    public const ushort AnalogInputAddress = 40080;
    /// <summary>
    /// FWBuildNumberCount of 8 ends this field at 40088, so the eight single live-data group
    /// registers start at 40089.
    /// </summary>
    public const ushort FWbuilStringAddress = 40081;
    public const ushort FWBuildNumberCount = 8;
    public const ushort LiveDataGroupOneAddress = 40089;
    public const ushort LiveDataGroupTwoAddress = 40090;
    public const ushort LiveDataGroupThreeAddress = 40091;
    public const ushort LiveDataGroupFourAddress = 40092;
    public const ushort LiveDataGroupFiveAddress = 40093;
    public const ushort LiveDataGroupSixAddress = 40094;
    public const ushort LiveDataGroupSevenAddress = 40095;
    public const ushort LiveDataGroupEightAddress = 40096;
    public const ushort NumberofUserPasswordsAddress = 40097;
    public const ushort UserPasswordLengthAddress = 40098;
    /// <summary>
    /// Last address of the group. Its distance from 40000, 99, lies in the 0 to 999 band that
    /// GetModbusRequestGroup maps to this group.
    /// </summary>
    public const ushort DeviceInformationGroupMaxRegister = 40099;

    //Configuration Group
    public const string ConfigurationGroup = "41000";
    public const ushort ConfigurationGroupOffset = 41001;
    /// <summary>
    /// Selector values in text form: "4294967295" is uint.MaxValue and "0" is zero.
    /// </summary>
    public const string LastStoredRecord = "4294967295";
    public const string LiveData = "0";
    public const ushort CommandRegisterAddress = 41001;
    public const ushort StatusRegisterAddress = 41002;
    public const ushort BatteryStatusAddress = 41003;
    public const ushort BatteryChargeAddress = 41004;
    public const ushort FlowStatusAddress = 41005;
    /// <summary>
    /// Date and time take three registers each, contiguous from 41006 to 41011, six in all,
    /// matching DateTimeCount.
    /// </summary>
    public const ushort RealTimeDateAddress = 41006;
    public const ushort RealTimeDateCount = 3;
    public const ushort DateTimeCount = 6;
    public const ushort RealTimeTimeAddress = 41009;
    public const ushort RealTimeTimeCount = 3;
    /// <summary>
    /// Delay, hold, sample time and cycle count take two registers each, at 41012, 41014, 41016 and
    /// 41018.
    /// </summary>
    public const ushort DelayTimeAddress = 41012;
    public const ushort HoldTimeAddress = 41014;
    public const ushort SampleTimeAddress = 41016;
    public const ushort NumberOfCycleAddress = 41018;
    public const ushort ChannelEnabledAddress = 41020;
    public const ushort AlarmThresholdEnabledAddress = 41021;
    public const ushort AlarmThresholdModeAddress = 41022;
    /// <summary>
    /// Thirty-two registers, 41023 to 41054, separate this from SampleingModeAddress.
    /// </summary>
    public const ushort ChannelAlarmThresholdAddress = 41023;
    public const ushort SampleingModeAddress = 41055;
    /// <summary>
    /// FMSPasswordEndAddress is inclusive: 41056 + 5 − 1 = 41060. The user-entered password follows
    /// the same rule, 41112 + 6 − 1 = 41117.
    /// </summary>
    public const ushort FMSPasswordAddress = 41056;
    public const ushort FMSPasswordCount = 5;
    public const ushort FMSPasswordEndAddress = 41060;
    public const ushort MeasurmentUnitAddress = 41061;
    public const ushort OperationModeFlagAddress = 41077;
    public const ushort SampleRecordSelectAddress = 41078;
    public const ushort LocationSelectAddress = 41080;
    public const ushort RecipeSlectAddress = 41081;
    public const ushort DHCPEnabledAddress = 41082;
    /// <summary>
    /// IP address, subnet mask and gateway take two registers each, so the server port sits at
    /// 41089.
    /// </summary>
    public const ushort IPAddress = 41083;
    public const ushort SubnetMaskAddress = 41085;
    public const ushort GatewayAddress = 41087;
    public const ushort ModbusServerPort = 41089;
    public const ushort ModbusUnitNumberAddress = 41090;
    /// <summary>
    /// Sixteen-register blocks recur in this group: VariableChannelSize 41091 to 41106, WiFiSSID
    /// 41131 to 41146, WiFiPassword 41147 to 41162 and WiFiPassword2 41173 to 41188.
    /// </summary>
    public const ushort VariableChannelSizeAddress = 41091;
    public const ushort RelayEventSelectAddress = 41107;
    public const ushort RelayChannelSelectAddress = 41108;
    public const ushort RelayChannelDelayAddress = 41109;
    public const ushort SelectedRecipeValidAddress = 41110;
    public const ushort SelectedLocationValidAddress = 41111;
    public const ushort UserEnteredPasswordAddress = 41112;
    public const ushort UserEnteredPasswordCount = 6;
    public const ushort UserPasswordEndAddress = 41117;
    public const ushort CPCWaterBottleMonitorAddress = 41118;
    public const ushort PurgeTimeRemainingAddress = 41119;
    public const ushort InstrumentErrorStateAddress = 41120;
    public const ushort CPCWicksDaysLeftAddress = 41122;
    public const ushort MultiCastIPAddress = 41123;
    public const ushort MulitCastPortAddress = 41125;
    public const ushort RelayExternalControlAddress = 41126;
    public const ushort ChannelEnable1SecAlarmAddress = 41127;
    public const ushort Enable1SecFastSampleReadingAddress = 41128;
    public const ushort FindMeModeAddress = 41129;
    public const ushort RollingBufferLengthAddress = 41130;
    public const ushort WiFiSSIDAddress = 41131;
    public const ushort WiFiPasswordAddress = 41147;
    public const ushort ConfigInfoNotUsedAddress = 41163;
    public const ushort NTP_IPAddrress = 41164;
    public const ushort NTP_TimeZoneAddress = 41166;
    public const ushort NTP_EnableAddress = 41167;
    public const ushort MulticastEnableAddress = 41168;
    public const ushort MulticastOnOffAddress = 41169;
    public const ushort ConfigInfoNotUsedAddress2 = 41170;
    public const ushort DataIntegrityModeAddress = 41171;
    public const ushort DataIntegrityModeTimeOutAddress = 41172;
    public const ushort WiFiPassword2Address = 41173;
    public const ushort TotalVolumeToSampleAddress = 41189;
    public const ushort WarningThresholdEnableAddress = 41191;
    /// <summary>
    /// Runs up to ConfigurationGroupMaxRegister, since 41224 is 32 registers past 41192.
    /// </summary>
    public const ushort ChannelWarningThresholdAddress = 41192;
    public const ushort ConfigurationGroupMaxRegister = 41224;

    //Sample Data Group
    public const ushort SampleDataGroupOffset = 42001;
    public const string SampleDataGroup = "42000";
    /// <summary>
    /// Record count and index take two registers each. The timestamp then uses one register per
    /// field from 42007 to 42012.
    /// </summary>
    public const ushort SampleRecordCountAddress = 42001;
    public const ushort SampleRecordIndexAddress = 42003;
    public const ushort SampleIdAddress = 42005;
    public const ushort TimeStampYearAddress = 42007;
    public const ushort TimeStampMonthAddress = 42008;
    public const ushort TimeStampDayAddress = 42009;
    public const ushort TimeStampHourAddress = 42010;
    public const ushort TimeStampMinuteAddress = 42011;
    public const ushort TimeStampSecondAddress = 42012;
    public const ushort RollingBufferAlarmAddress = 42013;
    public const ushort WarningStatusAddress = 42014;
    public const ushort ViableDetectionSensitivtyAddress = 42015;
    public const ushort PrecisionFlowRateAddress = 42016;
    public const ushort DeviceStatusAddress = 42018;
    public const ushort AlarmStatusAddress = 42019;
    public const ushort FlowRateAddress = 42020;
    public const ushort SampleTimeSDAddress = 42021;
    public const ushort SampleTimeUnitAddress = 42023;
    public const ushort CountModeAddress = 42024;
    public const ushort LocationNumberAddress = 42025;
    /// <summary>
    /// Particle counts span 32 registers, 42026 to 42057, followed by 16 channel-size registers up
    /// to 42073.
    /// </summary>
    public const ushort ParticleCountAddress = 42026;
    public const ushort ChannelSizeAddress = 42058;
    /// <summary>
    /// Forty-eight registers lie between this and MeasurementsEnabledAddress at 42122.
    /// </summary>
    public const ushort MeasurementUnit_Data_Address = 42074;
    public const ushort MeasurementsEnabledAddress = 42122;
    public const ushort UserIDNumberAddress = 42123;
    public const ushort SampleHoldTimeAddress = 42124;
    public const ushort SampleDelayTimeAddress = 42126;
    public const ushort NumberOfCyclesAddress = 42128;
    public const ushort CurrentCycleAddress = 42130;
    public const ushort TotalRecipeTimeAddress = 42132;
    public const ushort CurrentRecipeTimeAddress = 42134;
    public const ushort SampleState = 42136;
    public const ushort NominalFlowVolume = 42137;
    public const ushort ActualFlowVolume = 42139;
    public const ushort LoggedDataType = 42141;
    public const ushort SampleDataGroupMaxRegister = 42142;

    //Location and Recipe Group
    public const ushort LocationAndRecipeGroupOffset = 43001;
    public const string LocationRecipeGroup = "43000";
    /// <summary>
    /// The location/recipe and analog groups are defined only by their bounds: 43001 to 43142 and
    /// 44001 to 44020.
    /// </summary>
    public const ushort LocationRecipeGroupMaxRegister = 43142;

    //Analog Group
    public const ushort AnalogGroupOffset = 44001;
    public const string AnalogGroup = "44000";
    public const ushort AnalogGroupMaxRegister = 44020;

    //Live Measurements Group
    public const ushort LiveMeasurementGroupOffset = 45001;
    public const string LiveMeasurementGroup = "45000";
    /// <summary>
    /// On-time fields take two registers each (45001, 45003, 45005, 45011, 45013). The paired
    /// One/Two fields from 45007 to 45024 take one register each.
    /// </summary>
    public const ushort UnitOnTimeAddress = 45001;
    public const ushort PumpOneOnTimeAddress = 45003;
    public const ushort PumpTwoOnTimeAddress = 45005;
    public const ushort PumpOneFlowRateAddress = 45007;
    public const ushort PumpTwoFlowRateAddress = 45008;
    public const ushort PumpOneDriveRateAddress = 45009;
    public const ushort PumpTwoDriveRateAddress = 45010;
    public const ushort LaserOneOnTimeAddress = 45011;
    public const ushort LaserTwoOnTimeAddress = 45013;
    public const ushort LaserOneCurrentAddress = 45015;
    public const ushort LaserTwoCurrentAddress = 45016;
    public const ushort LaserOneScatterAddress = 45017;
    public const ushort LaserTwoScatterAddress = 45018;
    public const ushort TemperatureOneAddress = 45019;
    public const ushort TemperatureTwoAddress = 45020;
    public const ushort AmbientPressureOneAddress = 45021;
    public const ushort AmbientPressureTwoAddress = 45022;
    public const ushort DeltaPressureOneAddress = 45023;
    public const ushort DeltaPressureTwoAddress = 45024;
    public const ushort ValveOneonTimeAddress = 45025;
    public const ushort LiveMeasurementGroupMaxRegister = 45027;

    /// <summary>
    /// Thousand-wide bands from 0 to 5999 each map to a group key, so 1020 gives "41000" and 2005
    /// gives "42000". Anything above 5999, including the 4xxxx constants here as they stand, gives
    /// "UnrecognizedGroup".
    /// </summary>
    public static string GetModbusRequestGroup(ushort RegisterAddress)
    {
      var selectedGroup = string.Empty;

      if ((RegisterAddress >= 0) && (RegisterAddress <= 999))
      {
        selectedGroup = DeviceInformationGroup;
      }
      else if ((RegisterAddress >= 1000) && (RegisterAddress <= 1999))
      {
        selectedGroup = ConfigurationGroup;
      }
      else if ((RegisterAddress >= 2000) && (RegisterAddress <= 2999))
      {
        selectedGroup = SampleDataGroup;
      }
      else if ((RegisterAddress >= 3000) && (RegisterAddress <= 3999))
      {
        selectedGroup = LocationRecipeGroup;
      }
      else if ((RegisterAddress >= 4000) && (RegisterAddress <= 4999))
      {
        selectedGroup = AnalogGroup;
      }
      else if ((RegisterAddress >= 5000) && (RegisterAddress <= 5999))
      {
        selectedGroup = LiveMeasurementGroup;
      }
      else
      {
        selectedGroup = "UnrecognizedGroup";
      }

      return selectedGroup;
    }

    /// <summary>
    /// Subtracts the thousand band for 1000 to 5999, so 2005 gives 5 and 1999 gives 999. Values
    /// below 1000 or above 5999 come back unchanged.
    /// </summary>
    public static ushort GetStartingAddress(ushort RegisterAddress)
    {
      ushort adjustedValue = 0;

      if ((RegisterAddress >= 1000) && (RegisterAddress <= 1999))
      {
        adjustedValue = (ushort)(RegisterAddress - 1000);
      }
      else if ((RegisterAddress >= 2000) && (RegisterAddress <= 2999))
      {
        adjustedValue = (ushort)(RegisterAddress - 2000);
      }
      else if ((RegisterAddress >= 3000) && (RegisterAddress <= 3999))
      {
        adjustedValue = (ushort)(RegisterAddress - 3000);
      }
      else if ((RegisterAddress >= 4000) && (RegisterAddress <= 4999))
      {
        adjustedValue = (ushort)(RegisterAddress - 4000);
      }
      else if ((RegisterAddress >= 5000) && (RegisterAddress <= 5999))
      {
        adjustedValue = (ushort)(RegisterAddress - 5000);
      }
      else
      {
        adjustedValue = RegisterAddress;
      }

      return adjustedValue;
    }
  }
}
