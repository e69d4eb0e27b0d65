using System;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V10
{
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
    public struct AddressableBeacon4380SSD
    {
        public ushort Output;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableDetectorBase2330
    {
        public ushort AlarmPoint;
        [MarshalAs(UnmanagedType.U1)]
        public bool ExternalLine;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableHeatDetector2340
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableOutputUnitWithPowerSupply4471
    {
        public ushort Output1;
        public ushort SequenceNumber;
        public ushort SerialResistance;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableVADWithIsolator4480
    {
        public ushort Output1;
        [MarshalAs(UnmanagedType.U1)]
        public bool Frequency;
        [MarshalAs(UnmanagedType.U1)]
        public bool VolumeCoverage;
        public ushort SequenceNumber;
        public ushort MLARSequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableVADWithSirenAndIsolator4482
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort Output4;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
        [MarshalAs(UnmanagedType.U1)]
        public bool Frequency;
        [MarshalAs(UnmanagedType.U1)]
        public bool VolumeCoverage;
        public ushort SequenceNumber;
        public ushort MLARSequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AlarmPoint
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
        public uint Address;
        public uint Zone;
        [MarshalAs(UnmanagedType.U1)]
        public bool UsedAsFireDoorClosing;
        [MarshalAs(UnmanagedType.U1)]
        public bool Delayed;
        [MarshalAs(UnmanagedType.U1)]
        public bool QuietAlarm;
        public ushort AlarmSource;
        public uint DisableTimeChannel;
        public uint AlertAnnunciation;
        public ushort DependentTimeChannel;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AlertAnnunciation
    {
        public byte AlertAckTime;
        public byte AlertInvestTime;
        [MarshalAs(UnmanagedType.U1)]
        public bool ManyAlertsAllowed;
        public ushort MaxZones;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Algorithm
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] Abbreviation;
        public ushort Type; /*lit*/
        public AlgorithmUnion _Algorithm;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AnalogHeatDetector4400i
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltAlgorithmTC;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AnalogMultiDetector4400
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltAlgorithmTC;
        public ushort DisableSmokeTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AnalogMultiDetector4400i
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltAlgorithmTC;
        public ushort DisableSmokeTC;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AnalogPhotoelectricSmokeDetector4401
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltAlgorithmTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ASB4479SSD
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
        [MarshalAs(UnmanagedType.U1)]
        public bool LowPowerMode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AspectLazeerSSD
    {
        public ushort AlarmPoint;
        public ushort DetectionType;
        public ushort AltDetectionType;
        public ushort DisableTime;
        public ushort AltDetectionTypeTimeChannel;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AspectNitroGrizzleSSD
    {
        public ushort AlarmPoint1;
        public ushort AlarmPoint2;
        public ushort DisableTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block1
    {
        public EBLSystem System;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public ExternalFault[] ExternalFaults;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public TechnicalWarning[] TechnicalWarnings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public GeneralInput[] Inputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public OutputSignalPeriod[] OutputSignalPeriods;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public ProgOutput[] Outputs;
        public DownloadInformationSSD DownloadInformation;
        public LCDBottomRow LCDBottomRow;
        public H5A4String H5A4String;
        public ControlUnit ControlUnit;
        public DisplayUnits DisplayUnits;
        public ushort Version;
        public ushort Convention;
        public ZoneAddressTechNoTable ZoneAddressTechNoTable;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Loop[] Loops;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public AlarmPoint[] AlarmPoints;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block3
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public AlarmPoint[] AlarmPoints;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4000)]
        public ControlExpression[] ControlExpressions;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public ExpansionBoard[] ExpansionBoards;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block4
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 400)]
        public Interlocking[] Interlockings;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block5
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 131068)]
        public byte[] Data;
        public ushort Checksum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct CODetector
    {
        public ushort AlarmPoint;
        [MarshalAs(UnmanagedType.U1)]
        public bool SmokeOnlyRequireCO;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ControlUnit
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
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public ushort[] GeneralInputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public ushort[] SelectedAlarmPresentationControlUnits; /*lit*/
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
        public ushort MasterSlaveMode; /*lit*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] MaxResistanceForSupervisedOutput;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DalrinorIOUnit
    {
        public uint SequenceNumber;
        public InputOutput InputOutput1;
        public InputOutput InputOutput2;
        public InputOutput InputOutput3;
        public InputOutput InputOutput4;
        public InputOutput InputOutput5;
        public InputOutput InputOutput6;
        public InputOutput InputOutput7;
        public InputOutput InputOutput8;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DayLightSaving
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool UseDaylightSaving;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DisplayUnits
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] Units;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DownloadInformationSSD
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] ComputerName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] DomainName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] UserName;
        public uint HWLockSerialNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct EBLSystem
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public Algorithm[] Algorithms;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] ControlUnits;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public byte[] ZoneDependency;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public byte[] ZoneGroups;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public User[] Users;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public TimeChannel[] TimeChannels;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public NationalHoliday[] NationalHolidays;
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
        public AlertAnnunciation AlertAnnunciation;
        public ushort AAFAcknowledgeTime;
        public ushort AAFInvestigationTime;
        public FireDoorClosing FireDoorClosing;
        public DayLightSaving DayLightSaving;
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
        public BRARINIA.ZENRELIA.Types.eGreenPollingLED GreenPollingLED;
        [MarshalAs(UnmanagedType.U1)]
        public bool UseEN54_2MenuDuringFireAlarm;
        [MarshalAs(UnmanagedType.U1)]
        public bool TABBremen;
        [MarshalAs(UnmanagedType.U1)]
        public bool LatchATRDuringTest;
        [MarshalAs(UnmanagedType.U1)]
        public bool ActivateKeyCabinetDuringATRTest;
        public uint WindowsPassword;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct EightIndex
    {
        public ushort Index1;
        public ushort Index2;
        public ushort Index3;
        public ushort Index4;
        public ushort Index5;
        public ushort Index6;
        public ushort Index7;
        public ushort Index8;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExitLightSSD
    {
        public ushort Input;
        public ushort Output;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard
    {
        public ExpansionBoardUnion _ExpansionBoard;
        public ushort Address;
        public ushort NMASTLoop;
        public ushort Type;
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
    public struct ExpansionBoard4582FanControl
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool LEDTestOnInput15;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public ushort[] Fans;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4582Generic
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool LEDTestOnInput15;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
        public ushort[] Outputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public ushort[] Inputs;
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
    public struct ExpansionBoardUnion
    {
        public ExpansionBoard4580 ExpansionBoard4580;
        public ExpansionBoard4581 ExpansionBoard4581;
        public ExpansionBoard4583 _ExpansionBoard4583;
        public ExpansionBoard4582Generic _ExpansionBoard4582Generic;
        public ExpansionBoard4582FanControl _ExpansionBoard4582FanControl;
        public ExpansionBoard4582ZoneControl _ExpansionBoard4582ZoneControl;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExternalFault
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
        public ushort FaultNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExternalPowerSupplyWithIsolator4466SSD
    {
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct FireDoorClosing
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool UseFireDoorClosingByTime;
        public ushort Hour;
        public ushort Minute;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct GeneralInput
    {
        public ushort Type;
        [MarshalAs(UnmanagedType.U1)]
        public bool Activation;
        [MarshalAs(UnmanagedType.U1)]
        public bool Supervised;
        [MarshalAs(UnmanagedType.U1)]
        public bool SupervisedEN5413;
        public ushort Parameter1;
        public ushort Parameter0;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Generic
    {
        public InputOutput InputOutput1;
        public InputOutput InputOutput2;
        public InputOutput InputOutput3;
        public InputOutput InputOutput4;
        public InputOutput InputOutput5;
        public InputOutput InputOutput6;
        public InputOutput InputOutput7;
        public InputOutput InputOutput8;
        public uint SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct H5A4String
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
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
    public struct InputOutput
    {
        public ushort Index;
        [MarshalAs(UnmanagedType.U1)]
        public bool Continue;
        public ushort Type; /*lit*/
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Interlocking
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
        public uint Area;
        public uint Point;
        [MarshalAs(UnmanagedType.U1)]
        public bool ActivateBuzzer;
        [MarshalAs(UnmanagedType.U1)]
        public bool Fault;
        public uint FaultDetectionTime;
        [MarshalAs(UnmanagedType.U1)]
        public bool LatchingOutput;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IonizingSensor2300
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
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
    public struct IOUnit3361EN5413SSD
    {
        public ushort AlarmPoint1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit4461
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool AlarmWhenShortCircuit;
        public ushort SequenceNumber;
        public ushort AlarmPoint;
        [MarshalAs(UnmanagedType.U1)]
        public bool AlarmPointIsInput;
        public ushort Input;
        public ushort Output1;
        public ushort Output2;
        public ushort SupervisedInput;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit4462SSD
    {
        public ushort Input1;
        public ushort Input2;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnitForFanControl3361
    {
        public byte FanNumber;
        public byte FanPhaseFaultInput;
        [MarshalAs(UnmanagedType.U1)]
        public bool SupplyAirFan;
        [MarshalAs(UnmanagedType.U1)]
        public bool InputSupervised;
        [MarshalAs(UnmanagedType.U1)]
        public bool OutputLatched;
        [MarshalAs(UnmanagedType.U1)]
        public bool OutputLatchedStopRelay;
        [MarshalAs(UnmanagedType.U1)]
        public bool EnhancedFanControl;
        [MarshalAs(UnmanagedType.U1)]
        public bool NormallyStopped;
        public byte FaultDelayTime;
        public ushort Output;
        public ushort StopRelayOutput;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnitForFanControl4461
    {
        public ushort SequenceNumber;
        public byte FanNumber;
        public byte FanPhaseFaultInput;
        [MarshalAs(UnmanagedType.U1)]
        public bool SupplyAirFan;
        [MarshalAs(UnmanagedType.U1)]
        public bool InputSupervised;
        [MarshalAs(UnmanagedType.U1)]
        public bool OutputLatched;
        [MarshalAs(UnmanagedType.U1)]
        public bool OutputLatchedStopRelay;
        [MarshalAs(UnmanagedType.U1)]
        public bool EnhancedFanControl;
        [MarshalAs(UnmanagedType.U1)]
        public bool NormallyStopped;
        public byte FaultDelayTime;
        public ushort Output;
        public ushort StopRelayOutput;
        public ushort OpticalInput;
        public ushort SupervisedInput;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LCDBottomRow
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LI4418SSD
    {
        public ushort Output;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LightIndicator4383
    {
        public ushort Output;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Loop
    {
        public ushort CurrentConsumptionQuiescient;
        public ushort CurrentConsumptionMax;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public LoopUnit[] LoopUnits;
        [MarshalAs(UnmanagedType.U1)]
        public bool DisableAtStartup;
        public ushort MaxLoopResistance;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LoopUnit
    {
        public LoopUnitUnion LoopUnitUnion;
        public int Type; /*ushort|int*/
        public ushort Address;
        public ushort SubLoop;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct LoopUnitUnion
    {
        [FieldOffset(0)] public Generic _Generic;
        [FieldOffset(0)] public Repeater4585SSD _Repeater4585;
        [FieldOffset(0)] public ManualCallPoint3333 ManualCallPoint3333;
        [FieldOffset(0)] public ZoneInterface2335 ZoneInterface2335;
        [FieldOffset(0)] public OpticalSensor4301 OpticalSensor4301;
        [FieldOffset(0)] public AnalogMultiDetector4400 AnalogMultiDetector4400;
        [FieldOffset(0)] public AnalogMultiDetector4400i AnalogMultiDetector4400i;
        [FieldOffset(0)] public AnalogHeatDetector4400i AnalogHeatDetector4400i;
        [FieldOffset(0)] public CODetector CODetector;
        [FieldOffset(0)] public AnalogPhotoelectricSmokeDetector4401 AnalogPhotoelectricSmokeDetector4401;
        [FieldOffset(0)] public OPT4401iSSD _OPT4401i;
        [FieldOffset(0)] public AddressableDetectorBase2330 AddressableDetectorBase2330;
        [FieldOffset(0)] public Multisensor4300 Multisensor4300;
        [FieldOffset(0)] public HeatSensor3308 HeatSensor3308;
        [FieldOffset(0)] public AAFControlUnit9914 _AAFControlUnit9914;
        [FieldOffset(0)] public ExternalPowerSupplyWithIsolator4466SSD _ExternalPowerSupplyWithIsolator4466SSD;
        [FieldOffset(0)] public IOUnit3361EN5413SSD _IOUnit3361EN5413SSD;
        [FieldOffset(0)] public IOUnit3361 IOUnit3361;
        [FieldOffset(0)] public IOUnit4461 IOUnit4461;
        [FieldOffset(0)] public ExitLightSSD ExitLight;
        [FieldOffset(0)] public IOUnit4462SSD IOUnit4462;
        [FieldOffset(0)] public IOUnitForFanControl3361 _IOUnitForFanControl3361;
        [FieldOffset(0)] public IOUnitForFanControl4461 _IOUnitForFanControl4461;
        [FieldOffset(0)] public TwoVoltageOutputUnit3364 TwoVoltageOutputUnit3364;
        [FieldOffset(0)] public TwoVoltageOutputUnit4464 TwoVoltageOutputUnit4464;
        [FieldOffset(0)] public Siren3377 Siren3377;
        [FieldOffset(0)] public SirenWithIsolator4477 SirenWithIsolator4477;
        [FieldOffset(0)] public AddressableVADWithIsolator4480 AddressableVADWithIsolator4480;
        [FieldOffset(0)] public AddressableVADWithSirenAndIsolator4482 AddressableVADWithSirenAndIsolator4482;
        [FieldOffset(0)] public SirenWithIsolator4487SSD SirenWithIsolator4487;
        [FieldOffset(0)] public ASB4479SSD _ASB4479;
        [FieldOffset(0)] public Sounderbase3378 Sounderbase3378;
        [FieldOffset(0)] public Sounderbase3379 Sounderbase3379;
        [FieldOffset(0)] public WirelessBaseStation4610 _WirelessBaseStation4610;
        [FieldOffset(0)] public WirelessOpticalDetector4601 _WirelessOpticalDetector4601;
        [FieldOffset(0)] public AddressableBeacon4380SSD _AddressableBeacon4380;
        [FieldOffset(0)] public LightIndicator4383 _LightIndicator4383;
        [FieldOffset(0)] public LI4418SSD _LI4418;
        [FieldOffset(0)] public ShortCircuitIsolator4370 ShortCircuitIsolator4370;
        [FieldOffset(0)] public ShortCircuitIsolator4415 ShortCircuitIsolator4415;
        [FieldOffset(0)] public ManualCallPoint2333 ManualCallPoint2333;
        [FieldOffset(0)] public ManualCallPointWithIsolator4333 ManualCallPointWithIsolator4333;
        [FieldOffset(0)] public AddressableHeatDetector2340 AddressableHeatDetector2340;
        [FieldOffset(0)] public IonizingSensor2300 IonizingSensor2300;
        [FieldOffset(0)] public OpticalSensor2304 OpticalSensor2304;
        [FieldOffset(0)] public AspectLazeerSSD AspectLazeer;
        [FieldOffset(0)] public AspectNitroGrizzleSSD AspectNitroGrizzle;
        [FieldOffset(0)] public DalrinorKeyLEDUnitSSD DalrinorKeyLEDUnit;
        [FieldOffset(0)] public EightIndex EightIndex;
        [FieldOffset(0)] public DalrinorIOUnit DalrinorIOUnit;
        [FieldOffset(0)] public AddressableOutputUnitWithPowerSupply4471 AddressableOutputUnitWithPowerSupply4471;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ManualCallPoint2333
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ManualCallPoint3333
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ManualCallPointWithIsolator4333
    {
        public ushort AlarmPoint;
        public ushort SequenceNumber;
        public ushort MLARSequenceNumber;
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
        public ushort SecondNMASTAddress;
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
    public struct OPT4401iSSD
    {
        public ushort SequenceNumber;
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltAlgorithmTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct OpticalSensor2304
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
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
    public struct ProgOutput
    {
        public uint Type;
        public uint ControlExpression;
        public uint InterlockingIndex;
        public uint OutputSignalPeriod;
        [MarshalAs(UnmanagedType.U1)]
        public bool Supervised;
        [MarshalAs(UnmanagedType.U1)]
        public bool SupervisedByEOL;
        [MarshalAs(UnmanagedType.U1)]
        public bool VoltageOutput;
        [MarshalAs(UnmanagedType.U1)]
        public bool Activation;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Repeater4585SSD
    {
        public ushort CurrentConsumptionQuiescient;
        public ushort CurrentConsumptionMax;
        public ushort SubLoopNumber;
        public ushort MaxLoopResistance;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ShortCircuitIsolator4370
    {
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ShortCircuitIsolator4415
    {
        public ushort SequenceNumber;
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
    public struct SirenWithIsolator4477
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct SirenWithIsolator4487SSD
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
        public ushort SequenceNumber;
        public ushort MLARSequenceNumber;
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
    public struct Sounderbase3379
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
        [MarshalAs(UnmanagedType.U1)]
        public bool HighSoundOutput;
    }

    /// <summary>
    /// The whole setup image of one control unit, in download order. The checksum is its last
    /// field, so it is the last two bytes of the image.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct SSD : ISSD
    {
        /// <summary>
        /// Creates an empty image with every array allocated. The argument is not used; the writers
        /// pass 0.
        /// </summary>
        public SSD(int unused)
        {
            this = SSDImage.Create<SSD>();
        }
        public ushort Checksum
        {
            get { return Block5.Checksum; }
        }
        public byte[] ToBytes()
        {
            return SSDImage.ToBytes(this);
        }
        public Block1 Block1;
        public Block2 Block2;
        public Block3 Block3;
        public Block4 Block4;
        public Block5 Block5;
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
    public struct TechnicalWarning
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
        public ushort TechnicalWarningNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TimeChannel
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public TimeChannelDay[] Day;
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
    public struct TwoVoltageOutputUnit3364
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool ABDL;
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TwoVoltageOutputUnit4464
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool ABDL;
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort Input;
        public ushort MaxSerialResistanceOutput0;
        public ushort MaxSerialResistanceOutput1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct User
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] UserName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] UserInitials;
        public uint Password;
        public ushort Access1;
        public ushort Access2;
        public ushort Access3;
        public byte AccessToEBL;
        public byte AccessToWEB;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct WirelessBaseStation4610
    {
        public ushort NumberOfDetectors;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct WirelessOpticalDetector4601
    {
        public ushort AlarmPoint;
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneAddressTechNoTable
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1020)]
        public ZoneAddressToTechnicalNumber[] ZAtoTN;
        public ushort ZoneAddressSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1020)]
        public TechnicalNumberToZoneAddress[] TNtoZA;
        public ushort TechnicalNumberSize;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneInterface2335
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneLineInput
    {
        public ushort InputType; /*lit*/
        public uint AlarmPoint;
        [MarshalAs(UnmanagedType.U1)]
        public bool AlarmWhenShortCircuit;
        [MarshalAs(UnmanagedType.U1)]
        public bool Delayed;
    }
}
