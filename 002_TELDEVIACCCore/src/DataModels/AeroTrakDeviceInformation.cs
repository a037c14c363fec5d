/*
 * Holds the device, configuration, reading and recipe data for an AeroTrakPlus-type instrument,
 * plus the rules that pick which channel limit applies. Recipe.UpdateDeviceInfo copies the
 * connected device's bin sizes, channel count and analog count into static fields that every
 * Recipe shares. InitializeChannels and HelpText read those fields, so UpdateDeviceInfo has to run
 * first. A Recipe owns its Channel list, and each Channel owns six Alarm objects; equality and
 * copying pass down that chain through Channel.Equals/Copy and Alarm.Equals/Copy.
 * RealTimeDataStructure turns one error bitmask into named flags and an indexed flag array, and
 * AeroTrakDeviceInformation flattens its two feature tables into fixed 16-slot arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.Fusion.Admin.Modules.DeviceAdmin;
using TELDEVIA.Fusion.ScientificNumbers;


namespace TELDEVIA.CC.Core.DataModels
{
    /// <summary>
    /// Adds dates, counts and two feature tables to the base device information.
    /// Recipe.UpdateDeviceInfo reads MaxBins, NumberOfAnalogInputs and both bin-size lists from it
    /// into Recipe's shared statics.
    /// </summary>
    public class AeroTrakDeviceInformation : DeviceInformation
    {
        /// <summary>
        /// list of default/actual bins
        /// </summary>
        public List<int> DefaultBinSize { get; set; } = new List<int>();

        /// <summary>
        /// Recipe.UpdateDeviceInfo takes the first entry as channel 1's minimum bin size and the
        /// last as the maximum, so the list must not be empty and is read as ascending.
        /// </summary>
        public List<int> VarableBinSizes { get; set; } = new List<int>();

        public const string AeroTrakProductName = "AeroTrakPlus";

        public AeroTrakDeviceInformation(string productName) : base(productName) { }

        public DateTime CalibrationDueDate { get; set; }
        public DateTime ManufactureDate { get; set; }
        public UDouble FlowRate { get; set; }
        /// <summary>
        /// Becomes Recipe.DefaultChannelCount, the number of channels a new recipe creates.
        /// DefaultBinSize must therefore hold at least this many entries.
        /// </summary>
        public int MaxBins { get; set; }
        public int NumberOfAnalogOutputs { get; set; }
        /// <summary>
        /// Becomes Recipe.AnalogCount when passed to Recipe.UpdateDeviceInfo.
        /// </summary>
        public int NumberOfAnalogInputs { get; set; }
        public int LockOutTimeSec { get; set; }
        public int PurgeTimeSec { get; set; }
        public int MaxSamples { get; set; }



        /// <summary>
        /// This table is a public field and can be changed. GetDeviceFeatureOneBoolArray reads
        /// every key with the indexer, so removing an entry makes that method throw
        /// KeyNotFoundException. By default Portable, Ethernet, USB, Printer, VariableBins, ModBus
        /// and both passwords are on.
        /// </summary>
        public IDictionary<DeviceFeature1, bool> DeviceFeatureOne = new Dictionary<DeviceFeature1, bool>
        {
            {DeviceFeature1.HandHeld, false},
            { DeviceFeature1.Portable, true},
            { DeviceFeature1.Ethernet, true},
            { DeviceFeature1.USB, true},
            { DeviceFeature1.Printer,true},
            { DeviceFeature1.DisplayBrightness,false },
            { DeviceFeature1.PrintReverse,false},
            { DeviceFeature1.VariableBins,true },
            { DeviceFeature1.ModBus,true },
            { DeviceFeature1.TechPassword, true },
            { DeviceFeature1.FactoryPassword,true},
            { DeviceFeature1.UnicodeUTF16,false },
            { DeviceFeature1.ContactClosure,false },
            { DeviceFeature1.HeNeInstrument,false}
        };
        /// <summary>
        /// Every key here is read with the indexer by GetDeviceFeatureTwoBoolArray, so each must
        /// stay present. By default only PurgeFlow and NFC are on.
        /// </summary>
        public IDictionary<DeviceFeature2, bool> DeviceFeatureTwo = new Dictionary<DeviceFeature2, bool>
        {
            {DeviceFeature2.ViableCounts,false},
            { DeviceFeature2.AnalogInputCalcuation,false},
            { DeviceFeature2.ExternalRelaySupport, false},
            { DeviceFeature2.Fast1SecSample,false},
            { DeviceFeature2.DataIntegrity,false},
            { DeviceFeature2.ActiveAirSampler,false},
            { DeviceFeature2.CPC,false},
            { DeviceFeature2.PurgeFlow,true },
            { DeviceFeature2.MultiCast,false},
            { DeviceFeature2.NTP,false },
            { DeviceFeature2.WiFi,false},
            { DeviceFeature2.Bluetooth,false},
            { DeviceFeature2.NFC,true}
        };

        /// <summary>
        /// Reads the dictionary on every call, so edits to DeviceFeatureOne show up in the next
        /// array without any caching.
        /// </summary>
        public bool[] GetDeviceFeatureOneBoolArray()
        {
            // Bit order runs from the highest bit down: index 0 holds HeNeInstrument and index 15
            // holds HandHeld, so reversing or inserting an entry moves every flag after it. Index
            // 1 holds ContactClosure, and indices 12 and 13 are always false.
            return new bool[]
            {
                 DeviceFeatureOne[DeviceFeature1.HeNeInstrument],
                DeviceFeatureOne[DeviceFeature1.ContactClosure],
                DeviceFeatureOne[DeviceFeature1.UnicodeUTF16],
                DeviceFeatureOne[DeviceFeature1.FactoryPassword],
                DeviceFeatureOne[DeviceFeature1.TechPassword],
                DeviceFeatureOne[DeviceFeature1.ModBus],
                DeviceFeatureOne[DeviceFeature1.VariableBins],
                DeviceFeatureOne[DeviceFeature1.PrintReverse],
                DeviceFeatureOne[DeviceFeature1.DisplayBrightness],
                DeviceFeatureOne[DeviceFeature1.Printer],
                DeviceFeatureOne[DeviceFeature1.USB],
                DeviceFeatureOne[DeviceFeature1.Ethernet],
                false,
                false,
                DeviceFeatureOne[DeviceFeature1.Portable],
                DeviceFeatureOne[DeviceFeature1.HandHeld]

            };
        }
        public bool[] GetDeviceFeatureTwoBoolArray()
        {
            // Slots 0 to 2 are always false. NFC sits at index 3, and the order then runs down to
            // ViableCounts at index 15, the reverse of the dictionary's listing. With the
            // defaults, only indices 3 (NFC) and 8 (PurgeFlow) come back true.
            return new bool[]
            {
                false,
                false,
                false,
                DeviceFeatureTwo[DeviceFeature2.NFC],
                DeviceFeatureTwo[DeviceFeature2.Bluetooth],
                DeviceFeatureTwo[DeviceFeature2.WiFi],
                DeviceFeatureTwo[DeviceFeature2.NTP],
                DeviceFeatureTwo[DeviceFeature2.MultiCast],
                DeviceFeatureTwo[DeviceFeature2.PurgeFlow],
                DeviceFeatureTwo[DeviceFeature2.CPC],
                DeviceFeatureTwo[DeviceFeature2.ActiveAirSampler],
                DeviceFeatureTwo[DeviceFeature2.DataIntegrity],
                DeviceFeatureTwo[DeviceFeature2.Fast1SecSample],
                DeviceFeatureTwo[DeviceFeature2.ExternalRelaySupport],
                DeviceFeatureTwo[DeviceFeature2.AnalogInputCalcuation],
                DeviceFeatureTwo[DeviceFeature2.ViableCounts]
            };
        }
    }

    /// <summary>
    /// Old Configuration only used for the Load Commands
    /// </summary>
    public class DeviceConfiguration
    {
        /// <summary>
        /// Apart from the clock value, every setting is held as text, so this class does no range
        /// or format check on thresholds or times.
        /// </summary>
        public DateTime RealTimeDateTime { get; set; }
        public string SampleTime { get; set; }
        public string SampleHoldTime { get; set; }
        public string SampleDelayTime { get; set; }
        public string NumberOfCycles { get; set; }
        public string ChannelsEnabled { get; set; }
        public string AlarmThresholdEnabled { get; set; }
        public string ChannelOneAlarmThreshold { get; set; }
        public string ChannelTwoAlarmThreshold { get; set; }
        public string ChannelThreeAlarmThreshold { get; set; }
        public string ChannelFourAlarmThreshold { get; set; }
        public string ChannelFiveAlarmThreshold { get; set; }
        public string ChannelSixAlarmThreshold { get; set; }
    }

    /// <summary>
    /// Plain holder of readings for two pumps, two lasers and two sensors of each kind, with the
    /// unit in each name's suffix. It does no conversion or validation.
    /// </summary>
    public class LiveMeasurementDiagnostics
    {
        public uint UnitOnTime_Seconds { get; set; }
        public uint Pump1OnTime_Seconds { get; set; }
        public uint Pump2OnTime_Seconds { get; set; }
        public float Pump1FlowRate_LPM { get; set; }
        public float Pump2FlowRate_LPM { get; set; }
        public float Pump1DriveRate_Percentage { get; set; }
        public float Pump2DriveRate_Percentage { get; set; }
        public uint Laser1OnTime_Seconds { get; set; }
        public uint Laser2OnTime_Seconds { get; set; }
        public float Laser1Current_mA { get; set; }
        public float Laser2Current_mA { get; set; }
        public float Laser1Scatter_V { get; set; }
        public float Laser2Scatter_V { get; set; }
        public float Temperature1_Celcius { get; set; }
        public float Temperature2_Celcius { get; set; }
        public float AmbientPressure1_kPa { get; set; }
        public float AmbientPressure2_kPa { get; set; }
        public float DeltaPressure1_kPa { get; set; }
        public float DeltaPressure2_kPa { get; set; }
        public uint Valve1OnTime_Seconds { get; set; }
    }
    /// <summary>
    /// One recipe channel: a size, an enable flag and six alarms. Five of the alarms are limits
    /// chosen by run type and recipe status.
    /// </summary>
    public class Channel
    {

        /// <summary>
        /// RollingBuffer takes part in Equals and Copy, but none of the limit lookups below read
        /// it.
        /// </summary>
        public Alarm RollingBuffer { get; set; } = new Alarm(0);
        public Alarm LimitAtRestAlert { get; set; } = new Alarm(0);

        public Alarm LimitAtRestAction { get; set; } = new Alarm(0);

        public Alarm LimitInOperationAlert { get; set; } = new Alarm(0);

        public Alarm LimitInOperationAction { get; set; } = new Alarm(0);

        public Alarm LimitAsBuiltAction { get; set; } = new Alarm(0);

        /// <summary>
        /// Copied and compared with the alarms, and serialized as the second field of each channel
        /// block.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// InitializeChannels fills this from Recipe.DefaultBinSizes, and it is the first field of
        /// each serialized channel block.
        /// </summary>
        public int ChannelSize { get; set; }
        /// <summary>
        /// True if the Manual status actually contains an Alert
        /// </summary>
        public bool IsManualAlertEnabled()
        {
            // "Manual" here means the at-rest alert, the same alarm IsAlertEnabled uses for Beep,
            // Manual and Zero runs.
            return LimitAtRestAlert.GetEnabled();
        }

        public bool IsAlertEnabled(RecipeStatus status, RunType runType)
        {
            // Run type is checked before status. Beep, Manual and Zero always use the at-rest
            // alert whatever the status, and Classify never reports an alert enabled.
            switch (runType)
            {
                case RunType.Beep:
                case RunType.Manual:
                case RunType.Zero:
                    {
                        return LimitAtRestAlert.GetEnabled();
                    }
                case RunType.Classify:
                    {
                        return false;
                    }
            }
            // Any other run type falls through to the status. Only AtRest picks the at-rest alert;
            // InOperation, AsBuilt or any other status uses the in-operation alert, since a
            // channel has no as-built alert.
            switch (status)
            {
                case RecipeStatus.AtRest:
                    return LimitAtRestAlert.GetEnabled();
            }
            return LimitInOperationAlert.GetEnabled();
        }

        public bool IsManualActionEnabled()
        {
            return LimitAtRestAction.GetEnabled();
        }

        /// <summary>
        /// Follows the same run-type-first order as IsAlertEnabled, but Classify still gets
        /// actions, one per status.
        /// </summary>
        public bool IsActionEnabled(RecipeStatus status, RunType runType)
        {
            switch (runType)
            {
                case RunType.Beep:
                case RunType.Manual:
                case RunType.Zero:
                    {
                        return LimitAtRestAction.GetEnabled();
                    }
                case RunType.Classify:
                    {
                        // Classify picks the action that matches the status, including the
                        // as-built action. A status outside these three returns false.
                        switch (status)
                        {
                            case RecipeStatus.AsBuilt:
                                return LimitAsBuiltAction.GetEnabled();
                            case RecipeStatus.AtRest:
                                return LimitAtRestAction.GetEnabled();
                            case RecipeStatus.InOperation:
                                return LimitInOperationAction.GetEnabled();
                        }
                        return false;
                    }
            }
            // For other run types, AtRest picks the at-rest action and every other status, AsBuilt
            // included, picks the in-operation action. Example: Classify with AsBuilt reads
            // LimitAsBuiltAction, while an unlisted run type with AsBuilt reads
            // LimitInOperationAction.
            switch (status)
            {
                case RecipeStatus.AtRest:
                    return LimitAtRestAction.GetEnabled();
            }
            return LimitInOperationAction.GetEnabled();
        }

        public uint GetManualAlertLimit()
        {
            return LimitAtRestAlert.Threshold;
        }

        /// <summary>
        /// Mirrors IsAlertEnabled case for case but returns the chosen alarm's threshold. Classify
        /// gives 0, so pair this with IsAlertEnabled to know whether the limit applies.
        /// </summary>
        public uint GetAlertLimit(RecipeStatus status, RunType runType)
        {
            switch (runType)
            {
                case RunType.Beep:
                case RunType.Manual:
                case RunType.Zero:
                    {
                        return LimitAtRestAlert.Threshold;
                    }
                case RunType.Classify:
                    {
                        return 0;
                    }
            }
            switch (status)
            {
                case RecipeStatus.AtRest:
                    return LimitAtRestAlert.Threshold;
            }
            return LimitInOperationAlert.Threshold;
        }

        /// <summary>
        /// Mirrors IsActionEnabled's selection but returns the threshold. A Classify status outside
        /// the three returns 0.
        /// </summary>
        public uint GetActionLimit(RecipeStatus status, RunType runType)
        {
            switch (runType)
            {
                case RunType.Beep:
                case RunType.Manual:
                case RunType.Zero:
                    {
                        return LimitAtRestAction.Threshold;
                    }
                case RunType.Classify:
                    {
                        switch (status)
                        {
                            case RecipeStatus.AsBuilt:
                                return LimitAsBuiltAction.Threshold;
                            case RecipeStatus.AtRest:
                                return LimitAtRestAction.Threshold;
                            case RecipeStatus.InOperation:
                                return LimitInOperationAction.Threshold;
                        }
                        return 0;
                    }
            }
            switch (status)
            {
                case RecipeStatus.AtRest:
                    return LimitAtRestAction.Threshold;
            }
            return LimitInOperationAction.Threshold;
        }

        public uint GetManualActionLimit()
        {
            return LimitAtRestAction.Threshold;
        }

        /// <summary>
        /// Writes the same at-rest alarm that Beep, Manual and Zero runs and the AtRest status
        /// read. Changing the manual limit therefore changes the at-rest limit for every run type.
        /// </summary>
        public void SetManualAlertLimit(uint value)
        {
            LimitAtRestAlert.Threshold = value;
        }

        /// <summary>
        /// Shares LimitAtRestAction with every at-rest lookup, so this also moves the at-rest
        /// action limit for Classify and for recipe runs at rest.
        /// </summary>
        public void SetManualActionLimit(uint value)
        {
            LimitAtRestAction.Threshold = value;
        }


        /// <summary>
        /// True only for another Channel with the same Enabled and ChannelSize whose six alarms all
        /// match through Alarm.Equals. Null or a different type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            Channel other = obj as Channel;
            if (other != null)
            {
                if (Enabled == other.Enabled)
                {
                    if (ChannelSize == other.ChannelSize)
                    {
                        if (RollingBuffer.Equals(other.RollingBuffer))
                        {
                            if (LimitAtRestAlert.Equals(other.LimitAtRestAlert))
                            {
                                if (LimitAtRestAction.Equals(other.LimitAtRestAction))
                                {
                                    if (LimitInOperationAction.Equals(other.LimitInOperationAction))
                                    {
                                        if (LimitInOperationAlert.Equals(other.LimitInOperationAlert))
                                        {
                                            if (LimitAsBuiltAction.Equals(other.LimitAsBuiltAction))
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Copies into this channel's own Alarm instances through Alarm.Copy instead of taking over
        /// the other channel's references. A null or non-Channel argument leaves this channel
        /// unchanged.
        /// </summary>
        public void Copy(object obj)
        {
            Channel other = obj as Channel;
            if (other != null)
            {
                Enabled = other.Enabled;
                ChannelSize = other.ChannelSize;
                RollingBuffer.Copy(other.RollingBuffer);
                LimitAtRestAlert.Copy(other.LimitAtRestAlert);
                LimitAtRestAction.Copy(other.LimitAtRestAction);
                LimitInOperationAction.Copy(other.LimitInOperationAction);
                LimitInOperationAlert.Copy(other.LimitInOperationAlert);
                LimitAsBuiltAction.Copy(other.LimitAsBuiltAction);
            }
        }
    }

    /// <summary>
    /// Class for storing a location name
    /// </summary>
    public class Location : INameable
    {
        /// <summary>
        /// The name for an individual location
        /// </summary>
        public string Name { get; set; }

        public override string ToString()
        {
            // Any '|' in the name is shown as a space, while the stored Name keeps the bar.
            return (Name.Replace('|', ' '));
        }

        /// <summary>
        /// Two locations are equal when their names match by ordinal, case-sensitive string
        /// comparison; two null names also count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            Location cObj = obj as Location;
            return ((cObj != null) && Equals(cObj));
        }

        protected bool Equals(Location loc)
        {
            return Name == loc.Name;
        }
    }

    /// <summary>
    /// Snapshot of one real-time reading: per-bin counts, analog inputs, flow, sample counters,
    /// power source and error flags decoded from a bitmask.
    /// </summary>
    public class RealTimeDataStructure
    {
        /// <summary>
        /// Each array has sixteen flags, one per bit of a 16-bit word. ConvertUintToBoolErrors
        /// fills sampleErrors.
        /// </summary>
        public bool[] sampleAlarm = new bool[16];
        public bool[] sampleAlarm1Sec = new bool[16];
        public bool[] sampleErrors = new bool[16];
        public bool[] sampleWarnings = new bool[16];

        /// <summary>
        /// Sized by Recipe's fixed maximums, 16 bins and 4 analog inputs, not by the connected
        /// device's MaxBins.
        /// </summary>
        public uint[] bins = new uint[Recipe.MaxChannelCount];
        public float[] analogIn = new float[Recipe.MaxAnalogInCount];

        public float flow;
        public uint sampleIndex;
        public uint sampleTime;
        public uint sampleCycle;
        public bool acPower;
        public bool batteryPower;
        public bool enablePurgePump;

        public RealTimeSampleStates SampleStatus
        {
            get;
            set;
        }

        public RealTimeNFCSates NFCState
        {
            get;
            set;
        }

        public bool sampleErrorFlowAlert;
        public bool sampleErrorFlowStopped;
        public bool sampleErrorLaserAlert;
        public bool sampleErrorLaserScatter;
        public bool sampleErrorDirtyOptics;
        public bool sampleErrorCalibrationCorrupt;
        public bool sampleErrorInstrumentError;
        public bool sampleErrorAmbientCondition;
        public bool sampleErrorTempError;
        public bool sampleErrorCPCWaterDrainError;
        public bool sampleErrorCPCWaterFillError;
        public bool sampleErrorCPCWicksError;
        public bool sampleErrorVolumeError;
        public bool sampleErrorViabiltyError;
        public bool sampleErrorServiceAlert;
        public bool sampleErrorDataValid;

        /// <summary>
        /// Bit n of Errors sets the nth named flag, from bit 0 for FlowAlert to bit 15 for
        /// DataValid, and bits 16 and up are ignored. Example: 0x8003 sets FlowAlert, FlowStopped
        /// and DataValid and clears all the rest.
        /// </summary>
        public void ConvertUint16ToBoolError(uint Errors)
        {
            sampleErrorFlowAlert = IsBitSet(Errors, 0);
            sampleErrorFlowStopped = IsBitSet(Errors, 1);
            sampleErrorLaserAlert = IsBitSet(Errors, 2);
            sampleErrorLaserScatter = IsBitSet(Errors, 3);
            sampleErrorDirtyOptics = IsBitSet(Errors, 4);
            sampleErrorCalibrationCorrupt = IsBitSet(Errors, 5);
            sampleErrorInstrumentError = IsBitSet(Errors, 6);
            sampleErrorAmbientCondition = IsBitSet(Errors, 7);
            sampleErrorTempError = IsBitSet(Errors, 8);
            sampleErrorCPCWaterDrainError = IsBitSet(Errors, 9);
            sampleErrorCPCWaterFillError = IsBitSet(Errors, 10);
            sampleErrorCPCWicksError = IsBitSet(Errors, 11);
            sampleErrorVolumeError = IsBitSet(Errors, 12);
            sampleErrorViabiltyError = IsBitSet(Errors, 13);
            sampleErrorServiceAlert = IsBitSet(Errors, 14);
            sampleErrorDataValid = IsBitSet(Errors, 15);
        }

        /// <summary>
        /// Same bit mapping, written into the sampleErrors array with index i taking bit i. The
        /// array length of 16 bounds the loop, so higher bits are dropped. Example: 0x0005 gives
        /// true at indices 0 and 2.
        /// </summary>
        public void ConvertUintToBoolErrors(uint Errors)
        {
            for (int i = 0; i < sampleErrors.Length; i++)
            {
                sampleErrors[i] = IsBitSet(Errors, i);
            }
        }

        private Boolean IsBitSet(uint Value, int Location)
        {
            // Shifting 1 left by Location masks a single bit; the callers here pass positions 0 to
            // 15 only.
            if ((Value & (1 << Location)) != 0)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// A general recipe object used to maintain all channel information used by the instruments.
    /// </summary>
    public class Recipe : AppHardwareInterface.Interfaces.ITextPrintable
    {
        public const VolumeDisplayUnits DefaultVolumeUnits = VolumeDisplayUnits.M3;
        public const CountUnits DefaultLimitsCountUnits = CountUnits.CountUnitsM3;
        public const LimitsUnitType DefaultLimitsUnitType = LimitsUnitType.Cumulative;
        public const CountUnits DefaultZeroCountLimitsCountUnits = CountUnits.CountUnitsRaw;
        /// <summary>
        /// Fixed size for RealTimeDataStructure.bins. The device-driven number of recipe channels
        /// is the separate static DefaultChannelCount.
        /// </summary>
        public const int MaxChannelCount = 16;
        public const int MaxAnalogInCount = 4;

        /// <summary>
        /// The total amount of time for an instrument sample.
        /// </summary>
        public TimeSpan SampleTime { get; set; } = DefaultSampleTime;
        /// <summary>
        /// The total amount of time an instrument will wait before  taking a next sample.
        /// </summary>
        public TimeSpan HoldTime { get; set; } = DefaultHoldTime;
        /// <summary>
        /// The delay before the instrument begins to take a sample.
        /// </summary>
        public TimeSpan SampleDelay { get; set; } = DefaultDelayTime;
        /// <summary>
        /// The count number of times an instrument will sample.
        /// </summary>
        public UInt32 Cycles { get; set; } = 1;
        /// <summary>
        /// A collection of channels used by the recipe to determine if the channel is enabled and contains alert thesholds.
        /// </summary>
        public List<Channel> Channels { get; set; } = new List<Channel>();

        /// <summary>
        /// Holds the units for the instrument volume settings.
        /// </summary>
        public VolumeDisplayUnits VolumeUnits { get; set; } = DefaultVolumeUnits;
        /// <summary>
        /// GetSampleTime uses either optional time only when both are set. If one is null, every
        /// status gets SampleTime.
        /// </summary>
        public TimeSpan? SampleTimeInOperation { get; set; }
        public TimeSpan? SampleTimeAsBuilt { get; set; }

        public CountUnits LimitsCountUnits { get; set; } = DefaultLimitsCountUnits;

        /// <summary>
        /// The desired sample time for this status.  This can be one of three statuses and will default to the normal sample time return
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public TimeSpan GetSampleTime(RecipeStatus status)
        {
            // Example: SampleTimeInOperation set to 30 s while SampleTimeAsBuilt is null returns
            // SampleTime, 60 s by default, even for InOperation.
            if ((!SampleTimeInOperation.HasValue) || (!SampleTimeAsBuilt.HasValue))
            {
                return SampleTime;
            }
            switch (status)
            {
                case RecipeStatus.AtRest:
                    return (SampleTime);
                case RecipeStatus.InOperation:
                    return (SampleTimeInOperation.Value);
                case RecipeStatus.AsBuilt:
                    return (SampleTimeAsBuilt.Value);
            }
            // A status outside the three also falls back to SampleTime.
            return (SampleTime);
        }

        /// <summary>
        /// Only the enum is kept, so a constant that matches none of the four listed values is
        /// stored as Air.
        /// </summary>
        public void SetGasType(double gasConstant)
        {
            GasType = GetGasType(gasConstant);
        }

        public enum GasTypeEnum { Air = 0, CO2 = 1, N2 = 2, Ar = 3 };
        public GasTypeEnum GasType { get; set; }

        public LimitsUnitType LimitsUnitType { get; set; }

        public override bool Equals(object obj)
        {
            Recipe other = obj as Recipe;
            return ((other != null) && Equals(other));
        }

        /// <summary>
        /// Channels are compared in pairs by list position, so the same channels in another order
        /// count as different. After that, every timing, unit and gas field must match; two null
        /// optional times compare equal.
        /// </summary>
        protected bool Equals(Recipe other)
        {
            if (other == null) return false;
            if (Channels.Count == other.Channels.Count)
            {
                for (int i = 0; i < Channels.Count; ++i)
                {
                    if (!Channels[i].Equals(other.Channels[i])) return false;
                }
            }
            else { return false; }

            return (SampleTimeAsBuilt.Equals(other.SampleTimeAsBuilt)
                && SampleTime.Equals(other.SampleTime)
                && SampleTimeInOperation.Equals(other.SampleTimeInOperation)
                && HoldTime.Equals(other.HoldTime)
                && SampleDelay.Equals(other.SampleDelay)
                && Cycles == other.Cycles
                && VolumeUnits == other.VolumeUnits
                && LimitsCountUnits == other.LimitsCountUnits
                && LimitsUnitType == other.LimitsUnitType
                && GasType.Equals(other.GasType)
                );
        }

        /// <summary>
        /// The hash takes the channel count, not the Channels list reference, so recipes that
        /// Equals finds equal give the same hash even when they hold separate lists.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = SampleTime.GetHashCode();
                hashCode = (hashCode * 397) ^ SampleTimeAsBuilt.GetHashCode();
                hashCode = (hashCode * 397) ^ SampleTimeInOperation.GetHashCode();
                hashCode = (hashCode * 397) ^ HoldTime.GetHashCode();
                hashCode = (hashCode * 397) ^ SampleDelay.GetHashCode();
                hashCode = (hashCode * 397) ^ Cycles.GetHashCode();
                hashCode = (hashCode * 397) ^ (Channels != null ? Channels.Count : 0);
                hashCode = (hashCode * 397) ^ GasType.GetHashCode();
                hashCode = (hashCode * 397) ^ VolumeUnits.GetHashCode();
                hashCode = (hashCode * 397) ^ LimitsCountUnits.GetHashCode();
                hashCode = (hashCode * 397) ^ LimitsUnitType.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Copies every field that Equals compares, so after a successful call the two recipes are
        /// equal.
        /// </summary>
        public void Copy(Recipe other)
        {
            if (other == null)
            {
                return;
            }
            // This early return also covers copying a recipe onto itself. Without it, Channels
            // would be cleared before being read, and the recipe would end up with no channels.
            if (Equals(other))
            {
                return;
            }
            SampleTimeAsBuilt = other.SampleTimeAsBuilt;
            SampleTimeInOperation = other.SampleTimeInOperation;
            SampleTime = other.SampleTime;
            HoldTime = other.HoldTime;
            SampleDelay = other.SampleDelay;
            Cycles = other.Cycles;
            // Builds new Channel objects, so afterwards the two recipes share no Channel instance.
            Channels.Clear();
            foreach (var channel in other.Channels)
            {
                Channel c = new Channel();
                c.Copy(channel);
                Channels.Add(c);
            }
            GasType = other.GasType;
            VolumeUnits = other.VolumeUnits;
            LimitsCountUnits = other.LimitsCountUnits;
            LimitsUnitType = other.LimitsUnitType;
        }

        /// <summary>
        /// Dynamically adjusts the Number ofALert channels based on the current configutation of the new instrument.
        /// </summary>
        public static void UpdateDeviceInfo(AeroTrakDeviceInformation aeroTrakInfo)
        {
            // Writes static fields shared by every Recipe, so channel count, analog count and bin
            // bounds change for all instances at once. Call it before InitializeChannels and
            // HelpText, which read these values.
            DefaultChannelCount = aeroTrakInfo.MaxBins;
            AnalogCount = aeroTrakInfo.NumberOfAnalogInputs;
            // Needs at least one variable bin size. Example: sizes {300, 500, 10000} set
            // MinBinSizeChannel1 to 300 and MaxBinSize to 10000.
            MinBinSizeChannel1 = aeroTrakInfo.VarableBinSizes[0];
            MaxBinSize = aeroTrakInfo.VarableBinSizes[aeroTrakInfo.VarableBinSizes.Count - 1];
            // Resize keeps existing entries up to the new length and pads with zeros. The loop
            // then overwrites the first MaxBins entries, which needs DefaultBinSize to hold at
            // least MaxBins entries.
            Array.Resize(ref DefaultBinSizes, aeroTrakInfo.DefaultBinSize.Count);
            for (int i = 0; i < DefaultChannelCount; i++)
            {
                DefaultBinSizes[i] = aeroTrakInfo.DefaultBinSize[i];
            }
        }

        /// <summary>
        /// The maximum number of usable chanels this recipe supports
        /// </summary>
        public static int DefaultChannelCount = 0;
        public void InitializeChannels()
        {
            // Only an empty list is filled, so loaded or copied channels stay as they are. Before
            // UpdateDeviceInfo has run, DefaultChannelCount is still 0 and nothing is added.
            if (Channels.Count > 0)
            {
                return;
            }
            for (int i = 0; i < DefaultChannelCount; i++)
            {
                Channels.Add(new Channel());
                Channels[i].Enabled = true;
                // DefaultBinSizes must hold at least DefaultChannelCount entries. Each new channel
                // is enabled and gets the bin size at its own index.
                Channels[i].ChannelSize = DefaultBinSizes[i];
            }
        }
        /// <summary>
        /// The maximum number of Analog Inputs
        /// </summary>
        public static int AnalogCount = 0;
        public const double GasType_Air = 287.058;
        public const double GasType_CO2 = 188.9;
        public const double GasType_N2 = 296.8;
        public const double GasType_Ar = 208.1;
        public const int MinAnalogInCurrent = 4;
        public const int MaxAnalogInCurrent = 20;
        public static GasTypeEnum GetGasType(double gasType)
        {
            // Uses exact double equality, so only the four listed constants match; any other
            // value, such as 287.0, falls back to Air.
            if (gasType == GasType_Air) { return GasTypeEnum.Air; }
            if (gasType == GasType_CO2) { return GasTypeEnum.CO2; }
            if (gasType == GasType_N2) { return GasTypeEnum.N2; }
            if (gasType == GasType_Ar) { return GasTypeEnum.Ar; }
            return GasTypeEnum.Air;
        }

        /// <summary>
        /// Inverse of GetGasType, so calling SetGasType with GetGasConstant's result gives back the
        /// same enum value.
        /// </summary>
        public double GetGasConstant()
        {
            switch (GasType)
            {
                case GasTypeEnum.Air: return GasType_Air;
                case GasTypeEnum.CO2: return GasType_CO2;
                case GasTypeEnum.N2: return GasType_N2;
                case GasTypeEnum.Ar: return GasType_Ar;
                default: return GasType_Air;
            }
        }
        /// <summary>
        /// The first channel bin size of the instrument White Bin
        /// </summary>
        public static int MinBinSizeChannel1 = 300;
        /// <summary>
        /// The maximum Bin size
        /// </summary>
        public static int MaxBinSize = 10000;
        /// <summary>
        /// The default recipe sample time.
        /// </summary>
        public static TimeSpan DefaultSampleTime = TimeSpan.FromSeconds(60);
        /// <summary>
        /// The default recipe hold time.
        /// </summary>
        public static TimeSpan DefaultHoldTime = TimeSpan.FromSeconds(0);
        /// <summary>
        /// The default recipe delay time.
        /// </summary>
        public static TimeSpan DefaultDelayTime = TimeSpan.FromSeconds(10);


        /// <summary>
        /// Each call advances the counter, and PrintComplete becomes true after exactly one call.
        /// PrintComplete then resets the counter, so the same recipe can be printed again.
        /// </summary>
        public string GetNextLinePrint()
        {
            _cnt++;
            return ("Recipe");
        }
        private int _cnt;
        public bool PrintComplete()
        {
            // Only a count of exactly 1 completes and resets the counter; any other count is left
            // as it is.
            bool complete = (_cnt == 1);
            if (complete) _cnt = 0;
            return complete;
        }

        /// <summary>
        /// Default bins
        /// </summary>
        public static int[] DefaultBinSizes = new int[] { 300, 500, 1000, 3000, 5000, 10000 };

        public string Serialize(RecipeStatus status)
        {
            // Writes five recipe fields and then, for each channel, a leading comma and twelve
            // fields. The sample time depends on status through GetSampleTime. Example: 60 s
            // sample, 0 hold, 10 s delay, one cycle, Air and no channels gives "60,0,10,1,Air".
            return (string.Format("{0},{1},{2},{3},{4}", GetSampleTime(status).TotalSeconds, HoldTime.TotalSeconds, SampleDelay.TotalSeconds, Cycles, GasType) + SerializeAllChannelInfo());
        }
        public string SerializeToEng(RecipeStatus status)
        {
            // Holds only the five recipe-level fields; channel data is left out of this form.
            var eb = new EmbeddedStringBuilder();
            eb.AddNameValue("Sample Time", GetSampleTime(status).TotalSeconds.ToString());
            eb.AddNameValue("Hold Time", HoldTime.TotalSeconds.ToString());
            eb.AddNameValue("Sample Delay", SampleDelay.TotalSeconds.ToString());
            eb.AddNameValue("Cycles", Cycles.ToString());
            eb.AddNameValue("Gas Type", GasType.ToString());
            return eb.GetString();
        }

        public static string HelpText()
        {
            // Header row for Serialize: five labels, then twelve per channel. It counts channels
            // from DefaultChannelCount while Serialize uses Channels.Count, so the columns line up
            // only when the two agree.
            return (string.Format("{0},{1},{2},{3},{4}",
                                  "Sample Time", "Hold Time", "Sample Delay", "Cycles", "Gas Type") +
                                  ChannelInfoHelpText());
        }

        //Info on each of the channels
        private static string ChannelInfoHelpText()
        {
            string channelInfoHelpText = "";
            for (int i = 1; i <= DefaultChannelCount; i++)
            {
                string channelNumber = "Channel" + i;
                // The twelve labels follow the same positions as SerializeAllChannelInfo's values:
                // size, enabled, then enabled and threshold pairs for at-rest alert, at-rest
                // action, in-operation alert, in-operation action and as-built action.
                string channelInfo = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}",
                                                                   channelNumber + " ChannelSize",
                                                                   channelNumber + " Enabled",
                                                                   channelNumber + " AlarmEnabled",
                                                                   channelNumber + " AlarmThreshold",
                                                                   channelNumber + " WarningEnabled",
                                                                   channelNumber + " WarningThreshold",
                                                                   channelNumber + " AlarmEnabled2",
                                                                   channelNumber + " AlarmThreshold2",
                                                                   channelNumber + " WarningEnabled2",
                                                                   channelNumber + " WarningThreshold2",
                                                                   channelNumber + " AlarmEnabled3",
                                                                   channelNumber + " AlarmThreshold3");
                // Each block starts with a comma, so the result joins straight onto the five
                // recipe labels; with no channels it is empty.
                channelInfoHelpText = channelInfoHelpText + "," + channelInfo;
            }
            return channelInfoHelpText;
        }

        private string SerializeAllChannelInfo()
        {
            string allChannelInfo = "";
            // Channels are written in list order, so a reader must count blocks by position. An
            // empty list adds nothing after the five recipe fields.
            foreach (var channel in Channels)
            {
                string channelInfo = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}",
                    channel.ChannelSize, channel.Enabled, 
                    channel.LimitAtRestAlert.GetEnabled(), channel.LimitAtRestAlert.Threshold,
					channel.LimitAtRestAction.GetEnabled(), channel.LimitAtRestAction.Threshold,
					channel.LimitInOperationAlert.GetEnabled(), channel.LimitInOperationAlert.Threshold,
					channel.LimitInOperationAction.GetEnabled(), channel.LimitInOperationAction.Threshold,
					channel.LimitAsBuiltAction.GetEnabled(), channel.LimitAsBuiltAction.Threshold);
                // A leading comma before each block keeps the output a single flat comma-separated
                // row after the recipe fields.
                allChannelInfo = allChannelInfo + "," + channelInfo;
            }
            return allChannelInfo;
        }
    }
}
