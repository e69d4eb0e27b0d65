// The setup image of G3 3.4.0 and EBL One 3.4.0 as the 122 writers fill it: Pack = 2, little endian,
// declaration order is byte order. Texts hold their characters as the converter writes them (two bytes
// each for G3). Array sizes follow the G3 constants (loops, units, alarm points ...).
using System;
using System.Runtime.InteropServices;
using SSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSD.V3_4_0
{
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
        [MarshalAs(UnmanagedType.U1)]
        public bool ManualActivationOnly;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AlertAnnunciationData
    {
        public byte AlertAckTime;
        public byte AlertInvestTime;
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
    public struct EBLSystem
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
        public BRARINIA.ZENRELIA.Types.eGreenPollingLED GreenPollingLED;
        [MarshalAs(UnmanagedType.U1)]
        public bool UseEN54_2MenuDuringFireAlarm;
        [MarshalAs(UnmanagedType.U1)]
        public bool TABBremen;
        [MarshalAs(UnmanagedType.U1)]
        public bool LatchATRDuringTest;
        [MarshalAs(UnmanagedType.U1)]
        public bool ActivateKeyCabinetDuringATRTest;
        [MarshalAs(UnmanagedType.U1)]
        public bool Network5040;
        [MarshalAs(UnmanagedType.U1)]
        public bool DisableZoneDoNotDisableMCP;
        public uint WindowsPassword;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public byte[] ZoneDependency;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public byte[] ZoneGroups;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public User[] Users;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExternalFault
    {
        public ushort FaultNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TechnicalWarning
    {
        public ushort TechnicalWarningNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
        [MarshalAs(UnmanagedType.U1)]
        public bool DisplayOnMainScreen;
        [MarshalAs(UnmanagedType.U1)]
        public bool Latched;
        [MarshalAs(UnmanagedType.U1)]
        public bool Buzzer;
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
        public ushort ControlGroup;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ControlGroup
    {
        public ushort AcknowledgementTime;
        public ushort InvestigationTime;
        public uint ControlExpression;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct LoopUnitUnion
    {
        [FieldOffset(0)]
        public DalrinorKeyLEDUnitSSD DalrinorKeyLEDUnit;
        [FieldOffset(0)]
        public VAD4381SSD VAD4381;
        [FieldOffset(0)]
        public LightIndicator4383SSD _LightIndicator4383;
        [FieldOffset(0)]
        public LI4418SSD _LI4418;
        [FieldOffset(0)]
        public ShortCircuitIsolator4370SSD ShortCircuitIsolator4370;
        [FieldOffset(0)]
        public ShortCircuitIsolator4415SSD ShortCircuitIsolator4415;
        [FieldOffset(0)]
        public ManualCallPoint2333SSD ManualCallPoint2333;
        [FieldOffset(0)]
        public ManualCallPointWithIsolator4333SSD ManualCallPointWithIsolator4333;
        [FieldOffset(0)]
        public AddressableHeatDetector2340SSD AddressableHeatDetector2340;
        [FieldOffset(0)]
        public IonizingSensor2300SSD IonizingSensor2300;
        [FieldOffset(0)]
        public OpticalSensor2304SSD OpticalSensor2304;
        [FieldOffset(0)]
        public AspectLazeerSSD AspectLazeer;
        [FieldOffset(0)]
        public SirenWithIsolator4487SSD SirenWithIsolator4487;
        [FieldOffset(0)]
        public ManualCallPoint3333SSD ManualCallPoint3333;
        [FieldOffset(0)]
        public ZoneInterface2335SSD ZoneInterface2335;
        [FieldOffset(0)]
        public OpticalSensor4301SSD OpticalSensor4301;
        [FieldOffset(0)]
        public AnalogMultiDetector4400SSD AnalogMultiDetector4400;
        [FieldOffset(0)]
        public AnalogMultiDetector4400iSSD AnalogMultiDetector4400i;
        [FieldOffset(0)]
        public AnalogHeatDetector4400iSSD AnalogHeatDetector4400i;
        [FieldOffset(0)]
        public LightIndicator4483SSD LightIndicator4483;
        [FieldOffset(0)]
        public AspectNitroGrizzleSSD AspectNitroGrizzle;
        [FieldOffset(0)]
        public WirelessOpticalDetector4601SSD _WirelessOpticalDetector4601;
        [FieldOffset(0)]
        public Multisensor4300SSD Multisensor4300;
        [FieldOffset(0)]
        public EightIndexSSD EightIndex;
        [FieldOffset(0)]
        public DalrinorIOUnitSSD DalrinorIOUnit;
        [FieldOffset(0)]
        public GenericSSD _Generic;
        [FieldOffset(0)]
        public Repeater4585SSD _Repeater4585;
        [FieldOffset(0)]
        public OneRelayOutputUnit4460SSD OneRelayOutputUnit4460;
        [FieldOffset(0)]
        public AddressableOutputUnitWithPowerSupply4471SSD AddressableOutputUnitWithPowerSupply4471;
        [FieldOffset(0)]
        public ASB4479SSD _ASB4479;
        [FieldOffset(0)]
        public AMD5400iSSD _AMD5400i;
        [FieldOffset(0)]
        public CODetectorSSD CODetector;
        [FieldOffset(0)]
        public AnalogPhotoelectricSmokeDetector4401SSD AnalogPhotoelectricSmokeDetector4401;
        [FieldOffset(0)]
        public OPT4401iSSD _OPT4401i;
        [FieldOffset(0)]
        public AddressableDetectorBase2330SSD AddressableDetectorBase2330;
        [FieldOffset(0)]
        public HeatSensor3308SSD HeatSensor3308;
        [FieldOffset(0)]
        public AAFControlUnit9914SSD _AAFControlUnit9914;
        [FieldOffset(0)]
        public WirelessLAAU4645SSD _WirelessLAAU4645;
        [FieldOffset(0)]
        public ExternalPowerSupplyWithIsolator4466SSD _ExternalPowerSupplyWithIsolator4466SSD;
        [FieldOffset(0)]
        public IOUnit3361EN5413SSD _IOUnit3361EN5413SSD;
        [FieldOffset(0)]
        public IOUnit3361SSD IOUnit3361;
        [FieldOffset(0)]
        public Sounderbase3378SSD Sounderbase3378;
        [FieldOffset(0)]
        public IOUnit4461SSD IOUnit4461;
        [FieldOffset(0)]
        public ExitLightSSD ExitLight;
        [FieldOffset(0)]
        public ExitLight9922SSD ExitLight9922;
        [FieldOffset(0)]
        public IOUnit4462SSD IOUnit4462;
        [FieldOffset(0)]
        public IOUnitForFanControl3361SSD _IOUnitForFanControl3361;
        [FieldOffset(0)]
        public IOUnitForFanControl4461SSD _IOUnitForFanControl4461;
        [FieldOffset(0)]
        public TwoVoltageOutputUnit3364SSD TwoVoltageOutputUnit3364;
        [FieldOffset(0)]
        public TwoVoltageOutputUnit4464SSD TwoVoltageOutputUnit4464;
        [FieldOffset(0)]
        public Siren3377SSD Siren3377;
        [FieldOffset(0)]
        public SirenWithIsolator4477SSD SirenWithIsolator4477;
        [FieldOffset(0)]
        public AddressableVADWithIsolator4480SSD AddressableVADWithIsolator4480;
        [FieldOffset(0)]
        public AddressableVADWithSirenAndIsolator4482SSD AddressableVADWithSirenAndIsolator4482;
        [FieldOffset(0)]
        public Sounderbase3379SSD Sounderbase3379;
        [FieldOffset(0)]
        public WirelessBaseStation4610SSD _WirelessBaseStation4610;
        [FieldOffset(0)]
        public AddressableBeacon4380SSD _AddressableBeacon4380;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LoopUnit
    {
        /// <summary>Unit type codes (Type) the G3 3.4.0 writer names here, as 097 G3.SSDConstants holds them.</summary>
        public enum TypeCodes
        {
            DalrinorKeysLED4 = SSDType.DalrinorEightInputEightLED1207,
            DalrinorKeysLED2 = SSDType.DalrinorFourInputEightLED1208,
            DalrinorLED8 = SSDType.DalrinorEightLED1209,
            DalrinorKeyRelayLed_SlaveUnit = SSDType.DalrinorSixLED1210,
            DalrinorRelayLedSLaveUnit = SSDType.DalrinorSixLED1210,
            WirelessMCP4614 = SSDType.WirelessManualCallPoint4614,
            UnknownUnit = SSDType.UnknownLoopUnit
        }

        /// <summary>Unit type codes (Type) of the units the 3.4.0 writers share, as 097 G3.SSDConstants holds them.</summary>
        public enum eType
        {
            Repeater4585 = SSDType.Repeater4585,
            IOUnit4460 = SSDType.IOUnit4460,
            AddressableOutputUnitWithPowerSupply4471 = SSDType.AddressableOutputUnitWithPowerSupply4471
        }

        public ushort Type;
        public uint Address;
        public uint SubLoop;
        public LoopUnitUnion LoopUnitUnion;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Loop
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public LoopUnit[] LoopUnits;
        [MarshalAs(UnmanagedType.U1)]
        public bool DisableAtStartup;
        public ushort MaxLoopResistance;
        public ushort CurrentConsumptionQuiescient;
        public ushort CurrentConsumptionMax;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TextLine
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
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
    public struct EBLWinData
    {
        public ushort DownloadCounter;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ControlUnit
    {
        /// <summary>MasterSlaveMode: no alarm-from-control-unit inputs, this unit owns the first one, another unit does.</summary>
        public enum eMasterSlaveMode { None = 0, Master = 1, Slave = 2 }

        public uint SelectiveAlarmReset;
        public ushort ControlUnitId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] SupervisedOutputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public ushort[] RelayOutputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] GeneralInputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] SelectedAlarmPresentationControlUnits;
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
        [MarshalAs(UnmanagedType.U1)]
        public bool DisplayUnitRedundancy;
        public ushort MasterSlaveMode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] MaxResistanceForSupervisedOutput;

        /// <summary>Sets or clears the bit of a control unit (bit n for unit n) in SelectiveAlarmReset.</summary>
        public void SetSelectiveAlarmReset(int ControlUnit, bool Value)
        {
            if (Value) SelectiveAlarmReset |= (uint)(1 << ControlUnit);
            else SelectiveAlarmReset &= ~(uint)(1 << ControlUnit);
        }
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
    public struct InputOutput
    {
        public enum ePointType { Output = 0, NonTriggerableInput = 1, TriggerableInput = 2 }
        /// <summary>Type as the G3 3.4.0 writer names it: the same codes as ePointType.</summary>
        public enum eType { Output = 0, Input = 1, FCSTrigger = 2 }

        [MarshalAs(UnmanagedType.U1)]
        public bool Continue;
        public ushort Type;
        public ushort Index;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DUPanel
    {
        public ushort Type;
        public ushort Number;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DUUnitSSD
    {
        public byte Type;
        public byte ChangeCounter;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public DUPanel[] Panel;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DisplayUnitsData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public DUUnitSSD[] Units;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public DUUnitSSD[] Units2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block1
    {
        public EBLSystem System;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public ExternalFault[] ExternalFaults;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public GeneralInput[] Inputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public OutputSignalPeriod[] OutputSignalPeriods;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public ProgOutput[] Outputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public ControlGroup[] ControlGroups;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Loop[] Loops;
        public TextLine H5A4String;
        public DownloadInformationSSD DownloadInformation;
        public EBLWinData EBLWinData;
        public ControlUnit ControlUnit;
        public TextLine LCDBottomRow;
        public ZoneAddressTechnicalNumberTable ZoneAddressTechNoTable;
        public DisplayUnitsData DisplayUnits;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] NetworkRingOrder;
        public ushort Version;
        public ushort Convention;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneLineInput
    {
        public ushort InputType;
        public uint AlarmPoint;
        [MarshalAs(UnmanagedType.U1)]
        public bool AlarmWhenShortCircuit;
        [MarshalAs(UnmanagedType.U1)]
        public bool Delayed;
    }

    /// <summary>The board records side by side, as in the G3 V6 image (their arrays can not share bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoardUnion
    {
        public ExpansionBoard4580SSD ExpansionBoard4580;
        public ExpansionBoard4581SSD ExpansionBoard4581;
        public ExpansionBoard4583SSD _ExpansionBoard4583;
        public ExpansionBoard4582GenericSSD _ExpansionBoard4582Generic;
        public ExpansionBoard4582FanControlSSD _ExpansionBoard4582FanControl;
        public ExpansionBoard4582ZoneControlSSD _ExpansionBoard4582ZoneControl;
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
        public bool UsedAsFireDoorClosing;
        [MarshalAs(UnmanagedType.U1)]
        public bool Delayed;
        [MarshalAs(UnmanagedType.U1)]
        public bool QuietAlarm;
        [MarshalAs(UnmanagedType.U1)]
        public bool HausAlarm;
        public ushort AlarmSource;
        [MarshalAs(UnmanagedType.U1)]
        public bool AbortDelayOnHeat;
        public uint DisableTimeChannel;
        public uint AlertAnnunciation;
        public ushort DependentTimeChannel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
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
    public struct Block2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public AlarmPoint[] AlarmPoints;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block3
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public ExpansionBoard[] ExpansionBoards;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public AlarmPoint[] AlarmPoints;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4000)]
        public ControlExpression[] ControlExpressions;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block4
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public TechnicalWarning[] TechnicalWarnings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public ControlExpression[] ControlGroupExpressions;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 400)]
        public Interlocking[] Interlockings;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Block5
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 196603)]
        public byte[] Data;
        public ushort Checksum;
    }

    /// <summary>The whole image of one EBL512 G3 control unit, in download order; the checksum is the last field of Block5, so it is the last two bytes of the image.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct EBL512G3SSD : ISSD
    {
        public Block1 Block1;
        public Block2 Block2;
        public Block3 Block3;
        public Block4 Block4;
        public Block5 Block5;
        /// <summary>Creates an empty image with every array allocated. The argument is not used; the writers pass 0.</summary>
        public EBL512G3SSD(int unused)
        {
            this = SSDImage.Create<EBL512G3SSD>();
        }

        public ushort Checksum
        {
            get { return Block5.Checksum; }
        }

        public byte[] ToBytes()
        {
            return SSDImage.ToBytes(this);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct VAD4381SSD
    {
        public ushort Output;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LightIndicator4383SSD
    {
        public ushort Output;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LI4418SSD
    {
        public ushort Output;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ShortCircuitIsolator4370SSD
    {
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ShortCircuitIsolator4415SSD
    {
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ManualCallPoint2333SSD
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ManualCallPointWithIsolator4333SSD
    {
        public ushort AlarmPoint;
        public ushort SequenceNumber;
        public ushort MLARSequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableHeatDetector2340SSD
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IonizingSensor2300SSD
    {
        public uint AlarmPoint;
        public uint Algorithm;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct OpticalSensor2304SSD
    {
        public uint AlarmPoint;
        public uint Algorithm;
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
    public struct SirenWithIsolator4487SSD
    {
        public int Output1;
        public int Output2;
        public int Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
        public uint SequenceNumber;
        public int MLARSequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ManualCallPoint3333SSD
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneInterface2335SSD
    {
        public ushort AlarmPoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct OpticalSensor4301SSD
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltAlgorithmTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AnalogMultiDetector4400SSD
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltAlgorithmTC;
        public ushort DisableSmokeTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AnalogMultiDetector4400iSSD
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltAlgorithmTC;
        public ushort DisableSmokeTC;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AnalogHeatDetector4400iSSD
    {
        public ushort AlarmPoint;
        public ushort Algorithm;
        public ushort AltAlgorithm;
        public ushort AltAlgorithmTC;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LightIndicator4483SSD
    {
        public ushort Output;
        public ushort LightIntensity;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AspectNitroGrizzleSSD
    {
        public int AlarmPoint1;
        public int AlarmPoint2;
        public int DisableTime;
        public int Input1;
        public int Input2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct WirelessOpticalDetector4601SSD
    {
        public int AlarmPoint;
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Multisensor4300SSD
    {
        public ushort SecondNMASTAddress;
        public uint Type;
        public uint SmokeAlarmPoint;
        public uint SmokeAlgorithm;
        public uint AltSmokeAlgorithm;
        public uint AltSmokeAlgorithmTC;
        public uint HeatAlarmPoint;
        public uint HeatAlgorithm;
        public uint AltHeatAlgorithm;
        public uint AltHeatAlgorithmTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct EightIndexSSD
    {
        public int Index1;
        public int Index2;
        public int Index3;
        public int Index4;
        public int Index5;
        public int Index6;
        public int Index7;
        public int Index8;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DalrinorIOUnitSSD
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
    public struct GenericSSD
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
    public struct Repeater4585SSD
    {
        public ushort SubLoopNumber;
        public ushort MaxLoopResistance;
        public ushort CurrentConsumptionQuiescient;
        public ushort CurrentConsumptionMax;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct OneRelayOutputUnit4460SSD
    {
        public ushort Output;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableOutputUnitWithPowerSupply4471SSD
    {
        public ushort Output1;
        public ushort SequenceNumber;
        public ushort SerialResistance;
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
    public struct AMD5400iSSD
    {
        public uint AlarmPoint;
        public uint Algorithm;
        public uint AltAlgorithm;
        public uint AltAlgorithmTC;
        public uint DisableSmokeTC;
        public ushort SequenceNumber;
        public uint DetectorMode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct CODetectorSSD
    {
        public ushort AlarmPoint;
        [MarshalAs(UnmanagedType.U1)]
        public bool SmokeOnlyRequireCO;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AnalogPhotoelectricSmokeDetector4401SSD
    {
        public uint AlarmPoint;
        public uint Algorithm;
        public uint AltAlgorithm;
        public uint AltAlgorithmTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct OPT4401iSSD
    {
        public uint SequenceNumber;
        public uint AlarmPoint;
        public uint Algorithm;
        public uint AltAlgorithm;
        public uint AltAlgorithmTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableDetectorBase2330SSD
    {
        public ushort AlarmPoint;
        [MarshalAs(UnmanagedType.U1)]
        public bool ExternalLine;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct HeatSensor3308SSD
    {
        public uint AlarmPoint;
        public uint Algorithm;
        public uint AltAlgorithm;
        public uint AltTC;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AAFControlUnit9914SSD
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
        public ushort RepeatCounter;
        [MarshalAs(UnmanagedType.U1)]
        public bool AbortDelayOnHeat;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct WirelessLAAU4645SSD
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
        public ushort RepeatCounter;
        [MarshalAs(UnmanagedType.U1)]
        public bool AbortDelayOnHeat;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExternalPowerSupplyWithIsolator4466SSD
    {
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit3361EN5413SSD
    {
        public ushort AlarmPoint1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit3361SSD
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
    public struct Sounderbase3378SSD
    {
        public ushort Output1;
        public ushort Output2;
        public ushort Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit4461SSD
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool AlarmWhenShortCircuit;
        public ushort AlarmPoint;
        [MarshalAs(UnmanagedType.U1)]
        public bool AlarmPointIsInput;
        public ushort SequenceNumber;
        public ushort Input;
        public ushort Output1;
        public ushort Output2;
        public ushort SupervisedInput;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExitLightSSD
    {
        public int Input;
        public int Output;
        [MarshalAs(UnmanagedType.U1)]
        public bool UseTechnicalWarningForFault;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExitLight9922SSD
    {
        public int Input;
        [MarshalAs(UnmanagedType.U1)]
        public bool UseTechnicalWarningForFault;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnit4462SSD
    {
        public int Input1;
        public int Input2;
        public uint SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnitForFanControl3361SSD
    {
        public ushort FanNumber;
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
        public int Output;
        public int StopRelayOutput;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct IOUnitForFanControl4461SSD
    {
        public uint SequenceNumber;
        public ushort FanNumber;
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
        public int Output;
        public int StopRelayOutput;
        public int OpticalInput;
        public int SupervisedInput;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TwoVoltageOutputUnit3364SSD
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool ABDL;
        public int Output1;
        public int Output2;
        public int Output3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TwoVoltageOutputUnit4464SSD
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool ABDL;
        public int Output1;
        public int Output2;
        public int Output3;
        public int Input;
        public ushort MaxSerialResistanceOutput0;
        public ushort MaxSerialResistanceOutput1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Siren3377SSD
    {
        public int Output1;
        public int Output2;
        public int Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct SirenWithIsolator4477SSD
    {
        public int Output1;
        public int Output2;
        public int Output3;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
        public uint SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableVADWithIsolator4480SSD
    {
        public int Output1;
        [MarshalAs(UnmanagedType.U1)]
        public bool Frequency;
        [MarshalAs(UnmanagedType.U1)]
        public bool VolumeCoverage;
        public uint SequenceNumber;
        public int MLARSequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableVADWithSirenAndIsolator4482SSD
    {
        public int Output1;
        public int Output2;
        public int Output3;
        public int Output4;
        public ushort SoundType1;
        public ushort SoundType2;
        public ushort SoundType3;
        [MarshalAs(UnmanagedType.U1)]
        public bool Frequency;
        [MarshalAs(UnmanagedType.U1)]
        public bool VolumeCoverage;
        public uint SequenceNumber;
        public int MLARSequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct Sounderbase3379SSD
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

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct WirelessBaseStation4610SSD
    {
        public ushort NumberOfDetectors;
        public ushort SequenceNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct AddressableBeacon4380SSD
    {
        public ushort Output;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4580SSD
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
    public struct ExpansionBoard4581SSD
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public ushort[] Outputs;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4583SSD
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
    public struct ExpansionBoard4582GenericSSD
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool LEDTestOnInput15;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
        public ushort[] Outputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public ushort[] Inputs;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4582FanControlSSD
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool LEDTestOnInput15;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] Fans;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoard4582ZoneControlSSD
    {
        [MarshalAs(UnmanagedType.U1)]
        public bool LEDTestOnInput15;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public ushort[] Zones;
    }

    /// <summary>ControlUnitEBLOne.MasterSlaveMode: no alarm-from-control-unit inputs, this unit owns the first one, another unit does.</summary>
    public enum ControlUnitMode
    {
        Normal = 0,
        Master = 1,
        Slave = 2,
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ZoneSSD
    {
        public ushort Zone;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LoopUnitEBLOne
    {
        public ushort Type;
        public uint Address;
        public uint SubLoop;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
        public LoopUnitUnion LoopUnitUnion;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct LoopEBLOne
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public LoopUnitEBLOne[] LoopUnits;
        [MarshalAs(UnmanagedType.U1)]
        public bool DisableAtStartup;
        public ushort MaxLoopResistance;
        public ushort CurrentConsumptionQuiescient;
        public ushort CurrentConsumptionMax;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct TimeChannelEBLOne
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public TimeChannelDay[] Day;
        [MarshalAs(UnmanagedType.U1)]
        public bool ManualActivationOnly;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct GeneralInputEBLOne
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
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
    public struct ProgOutputEBLOne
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
        public ushort ControlGroup;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ExpansionBoardEBLOne
    {
        /// <summary>The board type codes (Type), as the G3 writer of this version writes them.</summary>
        public enum tType
        {
            DetectorExpansionBoard4580 = 1,
            ReleaseExpansionBoard4581 = 2,
            IOMatrixExpansionBoardGeneric = 4,
            IOMatrixExpansionBoardFanControl = 5,
            IOMatrixExpansionBoardZoneControl = 6,
            GasDetectionExpansionBoard = 7
        }

        public ushort Address;
        public ushort NMASTLoop;
        public ushort Type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
        public ExpansionBoardUnion _ExpansionBoard;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct EBLSystemEBLOne
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public NationalHoliday[] NationalHolidays;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] ControlUnits;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public Algorithm[] Algorithms;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public TimeChannelEBLOne[] TimeChannels;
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
        public BRARINIA.ZENRELIA.Types.eGreenPollingLED GreenPollingLED;
        [MarshalAs(UnmanagedType.U1)]
        public bool UseEN54_2MenuDuringFireAlarm;
        [MarshalAs(UnmanagedType.U1)]
        public bool DisableZoneDoNotDisableMCP;
        public uint WindowsPassword;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public byte[] ZoneDependency;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public byte[] ZoneGroups;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public User[] Users;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ControlUnitEBLOne
    {
        public uint SelectiveAlarmReset;
        public ushort ControlUnitId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] SupervisedOutputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public ushort[] RelayOutputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] GeneralInputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] SelectedAlarmPresentationControlUnits;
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
        [MarshalAs(UnmanagedType.U1)]
        public bool DisplayUnitRedundancy;
        public ushort MasterSlaveMode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] MaxResistanceForSupervisedOutput;

        /// <summary>Sets or clears the bit of a control unit (bit n for unit n) in SelectiveAlarmReset.</summary>
        public void SetSelectiveAlarmReset(int ControlUnit, bool Value)
        {
            if (Value) SelectiveAlarmReset |= (uint)(1 << ControlUnit);
            else SelectiveAlarmReset &= ~(uint)(1 << ControlUnit);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DUUnitSSDEBLOne
    {
        public byte Type;
        public byte ChangeCounter;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Text;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public DUPanel[] Panel;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DisplayUnitsDataEBLOne
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public DUUnitSSDEBLOne[] Units;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public DUUnitSSDEBLOne[] Units2;
    }

    /// <summary>The whole image of one EBL One control unit, in download order; the checksum is its last field, the last two bytes of the image.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct EBLOneSSD : ISSD
    {
        public EBLSystemEBLOne System;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public AlarmPoint[] AlarmPoints;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public ExternalFault[] ExternalFaults;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public TechnicalWarning[] TechnicalWarnings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public GeneralInputEBLOne[] Inputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public OutputSignalPeriod[] OutputSignalPeriods;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public ControlGroup[] ControlGroups;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 500)]
        public ControlExpression[] ControlGroupExpressions;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public ProgOutputEBLOne[] Outputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public ControlExpression[] ControlExpressions;
        public DownloadInformationSSD DownloadInformation;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public LoopEBLOne[] Loops;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public ZoneSSD[] Zones;
        public TextLine H5A4String;
        public EBLWinData EBLWinData;
        public ControlUnitEBLOne ControlUnit;
        public TextLine LCDBottomRow;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public Interlocking[] Interlockings;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public ExpansionBoardEBLOne[] ExpansionBoards;
        public DisplayUnitsDataEBLOne DisplayUnits;
        public ushort Version;
        public ushort Convention;
        public ZoneAddressTechnicalNumberTable ZoneAddressTechNoTable;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65532)]
        public byte[] Data;
        public ushort checksum;
        /// <summary>Creates an empty image with every array allocated. The argument is not used; the writers pass 0.</summary>
        public EBLOneSSD(int unused)
        {
            this = SSDImage.Create<EBLOneSSD>();
        }

        public ushort Checksum
        {
            get { return checksum; }
        }

        public byte[] ToBytes()
        {
            return SSDImage.ToBytes(this);
        }
    }

    /// <summary>Unit type codes (LoopUnit.Type) by the names the 3.4.0 writers give them, as 097 G3.SSDConstants holds them.</summary>
    public enum LoopUnitType
    {
        AddressableVAD4480 = SSDType.AddressableVADWithIsolator4480,
        AddressableVAD4482 = SSDType.AddressableVADWithSirenAndIsolator4482,
        FanControl3361 = SSDType.IOUnitForFanControl3361,
        FanControl4461 = SSDType.IOUnitForFanControl4461,
        IO4462 = SSDType.TwoInputsUnit4462,
        S4455ExitLight = SSDType.ExitLight9916,
        S4464ExitLight = SSDType.EmergencyLightMXL9921,
        S4466ExitLight = SSDType.ExitLightMXER9923,
        S9922ExitLight = SSDType.ExitLightMXE9922,
        Siren3377 = SSDType.AddressableSiren3377,
        Siren4477 = SSDType.AddressableSirenWithIsolator4477,
        Siren4487 = SSDType.AddressableSirenWithIsolator4487,
        TwoVoltageOutputUnit3364 = SSDType.Addressable2VoltageOutputUnit3364,
        TwoVoltageOutputUnit4464 = SSDType.Addressable2VoltageOutputUnit4464,
        VAD4483 = SSDType.VAD4483,
        eAV_VADWithIsolator4480 = SSDType.AddressableVADWithIsolator4480,
        eAV_VADWithSirenAndIsolator4482 = SSDType.AddressableVADWithSirenAndIsolator4482,
        eDotLightRoute = SSDType.EmergencyLightMXL9921,
        eExitLight = SSDType.ExitLight9916,
        eExitLight9922 = SSDType.ExitLightMXE9922,
        eIOUnitForFan3361 = SSDType.IOUnitForFanControl3361,
        eIOUnitForFan4461 = SSDType.IOUnitForFanControl4461,
        eIOUnitWithIsolator4462 = SSDType.TwoInputsUnit4462,
        eOptimaExitLight = SSDType.ExitLightMXER9923,
        eSU2_4464 = SSDType.Addressable2VoltageOutputUnit4464,
        eSiren3377 = SSDType.AddressableSiren3377,
        eSirenWithIsolator4477 = SSDType.AddressableSirenWithIsolator4477,
        eSirenWithIsolator4487 = SSDType.AddressableSirenWithIsolator4487,
        eTwoVoltageOutputUnit3385 = SSDType.Addressable2VoltageOutputUnit3364
    }

    /// <summary>Unit type codes (LoopUnitEBLOne.Type) by the names the EBL One 3.4.0 writer gives them.</summary>
    public enum LoopunitTypeEnumEBLOne
    {
        ADD_AHD_2340 = SSDType.AddressableHeatDetector2340,
        ADD_Ion_2300 = SSDType.IonizingSensor2300,
        ADD_LampBase1_4383 = SSDType.LightIndicator4383,
        ADD_LampBase3_4381 = SSDType.VisualAlarmDevice4381,
        ADD_LightIndicat_4418 = SSDType.AddressableIndicator4418,
        ADD_ManualCallP_4333 = SSDType.ManualCallPointWithIsolator4433,
        ADD_Opt_2304 = SSDType.OpticalSensor2304,
        ADD_SCI_4370 = SSDType.ShortCircuitIsolator4370,
        ADD_SCI_4415 = SSDType.ShortCircuitIsolator4415,
        ADD_Strobe_4380 = SSDType.AddressableBeacon4380,
        ASB4479 = SSDType.AddressableSounderBase4479,
        ASP_Lazer_4422_Bac = SSDType.AspectLazeer,
        ASP_Spot_Grizzler_4333_Bap = SSDType.AspectNitroGrizzle,
        Addtl_ManualCallP_2333 = SSDType.ManualCallPoint2333,
        Sounder_Base_ASB_3378 = SSDType.AddressableSounderBase3378,
        Sounder_Base_ASB_3379 = SSDType.AddressableSounderBase3379,
        _WirelessBaseStation4610 = SSDType.WirelessBaseStation4610,
        _WirelessOpticalDetector4601 = SSDType.WirelessOpticalDetector4601
    }
}
