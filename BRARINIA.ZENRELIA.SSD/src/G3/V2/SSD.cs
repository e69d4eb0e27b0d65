// The setup image of G3.V2 as the 122 writers fill it: Pack = 2, little endian,
// declaration order is byte order. Texts hold their characters as the G3 converter writes them (UTF-16,
// two bytes each). Array sizes follow the G3 constants (loops, units, alarm points ...).
using System;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.G3.V2
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block4
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65536)]
        public byte[] Data;
        public ushort Checksum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct NationalHoliday
    {
        public ushort Month;
        public ushort Day;
        [MarshalAs(UnmanagedType.U1)]
        public bool Recurring;
        public ushort Year;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Algorithm
    {
        public ushort Type;
        public AlgorithmUnion _Algorithm;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] Abbreviation;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TimeChannelDay
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] HourOn;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] MinuteOn;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] HourOff;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] MinuteOff;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TimeChannel
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public TimeChannelDay[] Day;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AlertAnnunciationData
    {
        public ushort AlertAckTime;
        public ushort AlertInvestTime;
        [MarshalAs(UnmanagedType.U1)]
        public bool ManyAlertsAllowed;
        public ushort MaxZones;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct FireDoorClosingData
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool UseFireDoorClosingByTime;
        public ushort Hour;
        public ushort Minute;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DayLightSavingData
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool UseDaylightSaving;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct SystemData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public NationalHoliday[] NationalHolidays;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] ControlUnits;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public Algorithm[] Algorithms;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public TimeChannel[] TimeChannels;
        [MarshalAs(UnmanagedType.U1)]
        public bool SilenceBuzzerWithDoorSwitch;
        [MarshalAs(UnmanagedType.U1)]
        public bool FlashLEDOnMCP;
        [MarshalAs(UnmanagedType.U1)]
        public bool GlobalResetOfFanControlOutputs;
        [MarshalAs(UnmanagedType.U1)]
        public bool EnhancedDisablement;
        [MarshalAs(UnmanagedType.U1)]
        public bool LatchFaults;
        [MarshalAs(UnmanagedType.U1)]
        public bool Prewarning;
        [MarshalAs(UnmanagedType.U1)]
        public bool RedundantTLON;
        public BRARINIA.ZENRELIA.Types.eAlarmResetMethod AlarmResetMethod;
        public BRARINIA.ZENRELIA.Types.eRoutingEquipmentDoorBehaviour DisableRoutingEquipmentByOpenDoor;
        [MarshalAs(UnmanagedType.U1)]
        public bool SilenceSwitchDisablesAlarmDevices;
        public AlertAnnunciationData AlertAnnunciation;
        public ushort AAFAcknowledgeTime;
        public ushort AAFInvestigationTime;
        public FireDoorClosingData FireDoorClosing;
        public DayLightSavingData DayLightSaving;
        public ushort DelayedAlarmTime;
        public ushort PowerSupplyFaultTime;
        [MarshalAs(UnmanagedType.U1)]
        public bool ATRActivatedByInput;
        [MarshalAs(UnmanagedType.U1)]
        public bool ExtinguishingActivatedByInput;
        [MarshalAs(UnmanagedType.U1)]
        public bool FTRActivatedByInput;
        [MarshalAs(UnmanagedType.U1)]
        public bool VentilationActivatedByInput;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public byte[] ZoneDependency;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExternalFault
    {
        public byte FaultNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Input
    {
        public ushort Type;
        [MarshalAs(UnmanagedType.U1)]
        public bool Activation;
        [MarshalAs(UnmanagedType.U1)]
        public bool Supervised;
        public ushort Parameter1;
        public ushort Parameter0;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Output
    {
        public uint Type;
        public uint ControlExpression;
        public uint InterlockingIndex;
        public uint OutputSignalPeriod;
        [MarshalAs(UnmanagedType.U1)]
        public bool Supervised;
        [MarshalAs(UnmanagedType.U1)]
        public bool VoltageOutput;
        [MarshalAs(UnmanagedType.U1)]
        public bool Activation;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ManualCallPoint3333
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneInterface2335
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct OpticalSensor4301
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltAlgorithmTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Multisensor4300
    {
        public uint Type;
        public ushort SmokeAlarmPoint;
        public ushort SmokeAlgorithm;
        public ushort AltSmokeAlgorithm;
        public ushort AltSmokeAlgorithmTC;
        public ushort HeatAlarmPoint;
        public ushort HeatAlgorithm;
        public ushort AltHeatAlgorithm;
        public ushort AltHeatAlgorithmTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct HeatSensor3308
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AAFControlUnit9914
    {
        public byte AAFZone;
        public ushort Zone1;
        public byte Address1;
        public ushort Zone2;
        public byte Address2;
        public ushort Zone3;
        public byte Address3;
        public ushort Zone4;
        public byte Address4;
        public ushort Zone5;
        public byte Address5;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit3361
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool AlarmWhenShortCircuit;
        public ushort AlarmPoint;
        [MarshalAs(UnmanagedType.U1)]
        public bool AlarmPointIsInput;
        public ushort Input;
        public ushort Output1;
        public ushort Output2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnitForFanControl3361
    {
        public ushort FanNumber;
        [MarshalAs(UnmanagedType.U1)]
        public bool InputSupervised;
        [MarshalAs(UnmanagedType.U1)]
        public bool OutputLatched;
        [MarshalAs(UnmanagedType.U1)]
        public bool EnhancedFanControl;
        [MarshalAs(UnmanagedType.U1)]
        public bool NormallyStopped;
        public byte FaultDelayTime;
        public ushort Output;
        public ushort StopRelayOutput;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TwoVoltageOutputUnit3364
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool ABDL;
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Siren3377
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Sounderbase3378
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct WirelessBaseStation4610
    {
        public ushort NumberOfDetectors;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct WirelessOpticalDetector4601
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableBeacon4380
    {
        public ushort Output;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ShortCircuitIsolator4370
    {
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9901
    {
        public ushort Output1;
        public ushort Output2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9902
    {
        public ushort Input1;
        public ushort Input2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9904
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Input1;
        public ushort Input2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9906
    {
        public ushort Output1;
        public ushort Output2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9909
    {
        public uint AlarmPoint;
        public uint Algorithm;
        public uint AltAlgorithm;
        public uint AltAlgorithmTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9910
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9911
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9912
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort Output4;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9913
    {
        public ushort Input1;
        public ushort Input2;
        public ushort Input3;
        public ushort Input4;
        public ushort Input5;
        public ushort Input6;
        public ushort Input7;
        public ushort Input8;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9915
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Input1;
        public ushort Input2;
        [MarshalAs(UnmanagedType.U1)]
        public bool Input1Supervised;
        [MarshalAs(UnmanagedType.U1)]
        public bool Input2Supervised;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ManualCallPoint2333
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ManualCallPointWithIsolator4333
    {
        public ushort AlarmPoint;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableHeatDetector2340
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IonizingSensor2300
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct OpticalSensor2304
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct LoopUnitUnion
    {
        [FieldOffset(0)]
        public ManualCallPoint3333 ManualCallPoint3333;
        [FieldOffset(0)]
        public ZoneInterface2335 ZoneInterface2335;
        [FieldOffset(0)]
        public OpticalSensor4301 OpticalSensor4301;
        [FieldOffset(0)]
        public Multisensor4300 Multisensor4300;
        [FieldOffset(0)]
        public HeatSensor3308 HeatSensor3308;
        [FieldOffset(0)]
        public AAFControlUnit9914 _AAFControlUnit9914;
        [FieldOffset(0)]
        public IOUnit3361 IOUnit3361;
        [FieldOffset(0)]
        public IOUnitForFanControl3361 _IOUnitForFanControl3361;
        [FieldOffset(0)]
        public TwoVoltageOutputUnit3364 TwoVoltageOutputUnit3364;
        [FieldOffset(0)]
        public Siren3377 Siren3377;
        [FieldOffset(0)]
        public Sounderbase3378 Sounderbase3378;
        [FieldOffset(0)]
        public WirelessBaseStation4610 _WirelessBaseStation4610;
        [FieldOffset(0)]
        public WirelessOpticalDetector4601 _WirelessOpticalDetector4601;
        [FieldOffset(0)]
        public AddressableBeacon4380 _AddressableBeacon4380;
        [FieldOffset(0)]
        public ShortCircuitIsolator4370 ShortCircuitIsolator4370;
        [FieldOffset(0)]
        public IOUnit9901 IOUnit9901;
        [FieldOffset(0)]
        public IOUnit9902 IOUnit9902;
        [FieldOffset(0)]
        public IOUnit9903 IOUnit9903;
        [FieldOffset(0)]
        public IOUnit9904 IOUnit9904;
        [FieldOffset(0)]
        public IOUnit9905 IOUnit9905;
        [FieldOffset(0)]
        public IOUnit9906 IOUnit9906;
        [FieldOffset(0)]
        public IOUnit9909 IOUnit9909;
        [FieldOffset(0)]
        public IOUnit9910 IOUnit9910;
        [FieldOffset(0)]
        public IOUnit9911 IOUnit9911;
        [FieldOffset(0)]
        public IOUnit9912 IOUnit9912;
        [FieldOffset(0)]
        public IOUnit9913 IOUnit9913;
        [FieldOffset(0)]
        public IOUnit9915 IOUnit9915;
        [FieldOffset(0)]
        public ManualCallPoint2333 ManualCallPoint2333;
        [FieldOffset(0)]
        public ManualCallPointWithIsolator4333 ManualCallPointWithIsolator4333;
        [FieldOffset(0)]
        public AddressableHeatDetector2340 AddressableHeatDetector2340;
        [FieldOffset(0)]
        public IonizingSensor2300 IonizingSensor2300;
        [FieldOffset(0)]
        public OpticalSensor2304 OpticalSensor2304;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LoopUnit
    {
        public ushort Type;
        public ushort Address;
        public LoopUnitUnion LoopUnitUnion;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Loop
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public LoopUnit[] LoopUnits;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TextLine
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ControlUnitData
    {
        public void SetSelectiveAlarmReset(int ControlUnit, bool Value)
        {
            if (Value) SelectiveAlarmReset |= (UInt32)(1 << ControlUnit);
            else SelectiveAlarmReset &= ~(UInt32)(1 << ControlUnit);
        }

        /// <summary>
        /// One bit per control unit (bit n for unit n) whose alarms this unit may reset.
        /// </summary>
        public UInt32 SelectiveAlarmReset;
        public ushort ControlUnitId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] SupervisedOutputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public ushort[] RelayOutputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] GeneralInputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public ushort[] SelectedAlarmPresentationControlUnits;
        [MarshalAs(UnmanagedType.U1)]
        public bool DataConverterInstalled;
        [MarshalAs(UnmanagedType.U1)]
        public bool MMIBoardMounted;
        [MarshalAs(UnmanagedType.U1)]
        public bool PrinterMounted;
        [MarshalAs(UnmanagedType.U1)]
        public bool UseSelectiveAlarmReset;
        [MarshalAs(UnmanagedType.U1)]
        public bool SuppressBuzzerDuringFault;
        [MarshalAs(UnmanagedType.U1)]
        public bool Prewarning;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TechnicalNumberToZoneAddress
    {
        public byte Loop;
        public byte LoopAddress;
        public ushort Zone;
        public ushort Address;
        [MarshalAs(UnmanagedType.U1)]
        public bool MoreOfSameTechnicalNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneAddressTechnicalNumberTable
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1020)]
        public ZoneAddressToTechnicalNumber[] ZAtoTN;
        public ushort ZoneAddressSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1020)]
        public TechnicalNumberToZoneAddress[] TNtoZA;
        public ushort TechnicalNumberSize;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DisplayUnitsData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] Units;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Interlocking
    {
        public uint Area;
        public uint Point;
        [MarshalAs(UnmanagedType.U1)]
        public bool ActivateBuzzer;
        [MarshalAs(UnmanagedType.U1)]
        public bool Fault;
        public uint FaultDetectionTime;
        [MarshalAs(UnmanagedType.U1)]
        public bool LatchingOutput;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block1
    {
        public SystemData System;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public ExternalFault[] ExternalFaults;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public Input[] Inputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public OutputSignalPeriod[] OutputSignalPeriods;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public Output[] Outputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Loop[] Loops;
        public TextLine H5A4String;
        public ControlUnitData ControlUnit;
        public TextLine LCDBottomRow;
        public ZoneAddressTechnicalNumberTable ZoneAddressTechNoTable;
        public DisplayUnitsData DisplayUnits;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 400)]
        public Interlocking[] Interlockings;
        public ushort Version;
        public ushort Convention;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneLineInput
    {
        public uint InputType;
        public uint AlarmPoint;
        [MarshalAs(UnmanagedType.U1)]
        public bool AlarmWhenShortCircuit;
        [MarshalAs(UnmanagedType.U1)]
        public bool Delayed;
        public uint DependentZone;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4580
    {
        public ZoneLineInput ZoneLineInput1;
        public ZoneLineInput ZoneLineInput2;
        public ZoneLineInput ZoneLineInput3;
        public ZoneLineInput ZoneLineInput4;
        public ZoneLineInput ZoneLineInput5;
        public ZoneLineInput ZoneLineInput6;
        public ZoneLineInput ZoneLineInput7;
        public ZoneLineInput ZoneLineInput8;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4581
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public ushort[] Outputs;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4583
    {
        public ushort Input1;
        public ushort Input2;
        public ushort Input3;
        public ushort Input4;
        public ushort Input5;
        public ushort VoltageOutput1;
        public ushort VoltageOutput2;
        public ushort RelayOutput;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit9908
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort Output4;
        public ushort Output5;
        public ushort Output6;
        public ushort Output7;
        public ushort Output8;
        public ushort Input1;
        public ushort Input2;
        public ushort Input3;
        public ushort Input4;
        public ushort Input5;
        public ushort Input6;
        public ushort Input7;
        public ushort Input8;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4582Generic
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool LEDTestOnInput15;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public ushort[] Outputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public ushort[] Inputs;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4582FanControl
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool LEDTestOnInput15;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Fans;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4582ZoneControl
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool LEDTestOnInput15;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public ushort[] Zones;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoardUnion
    {
        public ExpansionBoard4580 ExpansionBoard4580;
        public ExpansionBoard4581 ExpansionBoard4581;
        public ExpansionBoard4583 _ExpansionBoard4583;
        public IOUnit9908 IOUnit9908;
        public ExpansionBoard4582Generic _ExpansionBoard4582Generic;
        public ExpansionBoard4582FanControl _ExpansionBoard4582FanControl;
        public ExpansionBoard4582ZoneControl _ExpansionBoard4582ZoneControl;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard
    {
        public ushort Address;
        public ushort NMASTLoop;
        public ushort Type;
        public ExpansionBoardUnion _ExpansionBoard;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AlarmPoint
    {
        public uint Address;
        public uint Zone;
        [MarshalAs(UnmanagedType.U1)]
        public bool Dependent;
        [MarshalAs(UnmanagedType.U1)]
        public bool Delayed;
        [MarshalAs(UnmanagedType.U1)]
        public bool QuietAlarm;
        public ushort AlarmSource;
        public uint DisableTimeChannel;
        public uint AlertAnnunciation;
        public ushort DependentTimeChannel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block3
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public ExpansionBoard[] ExpansionBoards;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public AlarmPoint[] AlarmPoints;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public ControlExpression[] ControlExpressions;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public AlarmPoint[] AlarmPoints;
    }

    /// <summary>
    /// The whole setup image of one control unit, in download order. The checksum is the last
    /// field of Block4, so it is the last two bytes of the image.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct SSD : ISSD
    {
        public Block1 Block1;
        public Block2 Block2;
        public Block3 Block3;
        public Block4 Block4;

        /// <summary>
        /// Creates an empty image with every array allocated. The argument is not used; the
        /// writers pass 0.
        /// </summary>
        public SSD(int unused)
        {
            this = SSDImage.Create<SSD>();
        }

        public ushort Checksum
        {
            get { return Block4.Checksum; }
        }

        public byte[] ToBytes()
        {
            return SSDImage.ToBytes(this);
        }
    }
}
