using System;
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    /// <summary>
    /// Number of automatic arm delays. The description strings hold the display values.
    /// </summary>
    public enum AutomaticArmDelayCount
    {
        [EnumDescriptionValue("0")]
        Zero = 0,

        [EnumDescriptionValue("1")]
        One = 1,

        [EnumDescriptionValue("2")]
        Two = 2,

        [EnumDescriptionValue("3")]
        Three = 3,

        [EnumDescriptionValue("4")]
        Four = 4,

        [EnumDescriptionValue("5")]
        Five = 5,

        /// <summary>
        /// -1 stands for no limit, so numeric comparisons must handle this case before any range
        /// check.
        /// </summary>
        [EnumDescriptionValue("-1")]
        Unlimited = -1,

        // Names used by the configuration and message classes.
        Count0 = Zero,
    }

    public enum BuzzerBehaviour
    {
        NoBuzzer = 0,
        Continuous = 1,
        Pulse = 2,

        // Names used by the configuration classes.
        ConfigurationManagerControlled = 3,
        Pulsed = Pulse,
    }

    public enum CommandFailureReason
    {
        None = 0,
        DataInvalid = 1,
        DeviceBusy = 2,
        PermissionFailure = 3
    }

    public enum ConfirmedType
    {
        None,
        Unconfirmed,
        Confirmed,

        // Names used by the message classes.
        NotSpecified,
        ConfirmedCurrently,
    }

    public enum ConfirmedAlarmType
    {
        Normal = 0,
        BS8243Compliant = 1,

        // Names used by the configuration classes.
        None = Normal,
    }

    /// <summary>
    /// Device Loop device address first column.
    /// </summary>
    public enum DeviceLoopPortFirstDeviceAddresses
    {
        /// <summary>
        /// Each value is the first device address in a block of 32 addresses, for example 33 covers
        /// 33 to 64.
        /// </summary>
        OneToThirtyTwo = 1,
        ThirtyThreeToSixtyFour = 33,
        SixtyFiveToNinetySix = 65
    }

    public enum DurationType
    {
        Permanent = 1,
        PreconfiguredDuration = 2,
        SpecifiedDuration = 3,

        // Names used by the command and message classes.
        Momentary = 4,
        Durated,
        Fixed,
    }

    public enum DuressType
    {
        None = 0,
        PinIncrementedByOne = 1,

        // Names used by the configuration classes.
        SpecialCode = 2,
        Trigger,
    }

    public enum EntryDelayExtensionType
    {
        ExtendOnceOnly = 0,
        ExtendOnceOnlyTerminateEntryDelayOnSecondAlarm = 1,
        SetNewEntryDelayToMaximumOfRemainingEntryDelayAndExtendedDurationOnceOnly = 2,
        SetNewEntryDelayToMaximumOfRemainingEntryDelayAndExtendedDurationOnceOnlyAndTerminateEntryDelayOnSecond = 3,
        BS8243Compliant = 4,

        // Names used by the configuration classes.
        Type0 = ExtendOnceOnly,
        Type2 = SetNewEntryDelayToMaximumOfRemainingEntryDelayAndExtendedDurationOnceOnly,
    }

    public enum EntryDelayRunningActionType
    {
        StartsEntryDelay = 0,
        ReportImmediately = 1,
        ReportAtConclusionOfEntryDelay = 2,
        ExtendEntryDelayAndReportAtConclusionOfExtendedEntryDelay = 3,

        // Names used by the configuration classes.
        ReportAlarm = 4,
        DoNothing,
        TriggerAgainWhilstEntryDelayIsRunning,
    }

    /// <summary>
    /// Bit flags. Fault bits use the low word and alarm and security bits start at bit 16, which
    /// leaves room for new faults.
    /// </summary>
    [FlagsAttribute]
    public enum EventSourceLatchOrIsolateType
    {
        None = 0,
        Offline = 1,
        Tamper = 2,
        PowerFail = 4,
        BatteryFail = 8,
        BatteryChargerFail = 16,
        FuseFail = 32,
        InternalBatteryFail = 64,
        ReportingFail = 128,
        TemperatureFail = 256,
        SignalFail = 512,

        InputAlarms = 65536,
        AreaConfirmedAlarm = 131072,
        DeviceSubstitution = 262144,
        TooManyInvalidLogonAttempts = 524288,
        SensorCleanRequired = 1048576,

        /// <summary>
        /// int.MaxValue sets every bit from 0 to 30, so this also covers bits that are not yet
        /// defined.
        /// </summary>
        All = int.MaxValue,

        // Names used by the message classes.
        Other = 1024,
        Unknown = 2048,
        Normal = None,
        NoneOrInactive = None,
        OfflineFailure = Offline,
        OfflineServiceRequired = Offline,
        TamperServiceRequired = Tamper,
        InputTamper = Tamper,
        ThermalFailure = TemperatureFail,
        DCBatteryFailure = BatteryFail,
        DCPrimaryPowerFailure = PowerFail,
        PrimaryFuseFailure = FuseFail,

        // Names the Zendenex translators (077) use.
        Alarm = 4096,
        CardReader = 8192,
        Controller = 16384,
        Device = 32768,
        ElevatorController = 2097152,
        FaultNC = 4194304,
        Latching = 6291456,
        FaultNO = 8388608,
        LowBattery = 10485760,
        Test = 12582912,
        Fire = 16777216,
        Operator = 18874368,
        Gas = 33554432,
        PalmTalkFault = 35651584,
        HardwareIntrusionSwitch = 67108864,
        Peripheral = 69206016,
        InputHandlingDevice = 134217728,
        ProgrammingDevice = 136314880,
        Isolate = 268435456,
        SprayNO = 270532608,
        Isolateable = 536870912,
        Strobe = 538968064,
        Latch = 1073741824,
        SystemAutomatic = 1075838976,

        // Names the operator commands (037) use.
        None_NeedsUIConfiguration = 8192,
        Spare1 = 4096,
    }

    public enum EventSourceLatchStatus
    {
        NotLatched = 0,
        ConfiguredToBeLatched = 1,
        SuspectBehaviour = 2,

        // Names used by the message classes.
        NotSpecified = 3,
        None = NotLatched,
        Reset = NotLatched,
        Latched = 4,
    }

    public enum GprsDataUsageReportingFrequency
    {
        Undefined = 0,
        Daily = 1,
        Weekly = 2,
        Fortnightly = 3,
        Monthly = 4,
        Quarterly = 5,
        Halfyearly = 6,
        Yearly = 7,

        // Names used by the configuration classes.
        Never = 8,
    }

    /// <summary>
    /// Values are fixed numbers; members without an explicit value follow the previous one (for
    /// example Solrovia8001 = 3 and Solrovia8501 = 25). Inserting a member shifts those implicit
    /// values.
    /// </summary>
    public enum HardwareType
    {
        //Do not change these numeric values as they correspond to serial numbers in the field
        Undefined = 0,
        Solrovia1058 = 1,
        Solrovia1057 = 2,
        Solrovia8001, //Solrovia8000 is reserved for the new 5-inch alarm keypad,
        Solrovia8002, //These values were never used
        Solrovia8003, //Solrovia8102 is new 10-inch alarm keypad
        Solrovia1064DoorController = 20,
        Solrovia1064InputOutput = 21,
        Solrovia1076DoorController = 22,
        Solrovia1076InputOutput = 23,
        Solrovia1076VaultController = 24,
        /// <summary>
        /// Implicit values 25, 26 and 27 must stay below the explicit 28 that follows.
        /// </summary>
        Solrovia8501,
        Solrovia8601,
        Solrovia8602,
        Solrovia1065InputOutput = 28, //similar to old 1066/1072 without analogue in
        Solrovia1065ElevatorController = 29, //Keil 510
        Solrovia1065ElevatorFloorMonitor = 30,
        Solrovia1061 = 31,
        /// <summary>
        /// Implicit values 32 and 33 fill the gap before the explicit 34.
        /// </summary>
        Solrovia8101,
        Solrovia8101A, // more complete v.1 Solrovia8101
        Solrovia1068InputOutput = 34, //similar to 1064 without analogue ins above p16
        /// <summary>
        /// Implicit values 35 and 36 come before the explicit 37, and Solrovia8603 becomes 38.
        /// </summary>
        Solrovia8303,
        Solrovia8305,
        Solrovia8502InputOutput = 37,
        Solrovia8603,
        Solrovia8308 = 39,

        Aperio1Hub = 60,
        Aperio8Hub = 61,
        AperioDoor = 62,
        AperioReader = 63,
        AperioReaderSchedule = 64,

        TimeconDoorController = 71,
        TimeconDoor = 72,
        TimeconReader = 73,
        TimeconReaderSchedule = 74,

        SchlageDoorController = 80,
        SchlageDoor = 81,
        SchlageReader = 82,
        SchlageReaderSchedule = 83,

        VirtualDoorController = 90,
        VirtualDoor = 91,
        VirtualReader = 92,
        VirtualReaderSchedule = 93,

        InovonicsTransceiver = 100,

        Solrovia8201ExpansionCard = 101,
        Solrovia8203ExpansionCard = 102,
        Solrovia8204ExpansionCard = 103,
        Solrovia8205ExpansionCard = 104,
        Solrovia8207ExpansionCard = 105,
        Solrovia8209ExpansionCard = 106,
        Solrovia8208ExpansionCard = 107,
        Solrovia8202ExpansionCard = 108,
        Solrovia8211ExpansionCard = 109,
        EyelockDoorController = 110,
        SolroviaInputMezzanineCard = 121,
        SolroviaOutputMezzanineCard = 122,
        SolroviaStarCouplerMezzanineCard = 123,

        InovonicsSerialReceiver = 124,
        InovonicsRepeater = 125,

        ThirdPartyDevice = 131,

        // Device names used by the configuration, event and message classes; the first group has no serial number of its own yet.
        Device8101KC = 200,
        Device8501EC,
        AperioHub,
        AperioDriver,
        DeviceInovonicsReceiver,
        DeviceInovonicsReceiverPeripheral,
        DeviceInovonicsRepeaterPeripheral,
        DeviceInovonicsSecurityDevice,
        Dpa4k,
        Dpa4kEx,
        DpaE,
        DpaL,
        Solrovia8003Keypad,
        CabinetController,
        CabinetControllerHardware,
        CabinetControllerPim400,
        CabinetControllerPim700,
        CabinetControllerPim900,
        MSP2000,
        Omega,
        P2002,
        P2002Enh,
        P2002e,
        MultimediaController,

        // The others name devices listed above.
        Device8101Kc = Device8101KC,
        InovonicsSecurity = DeviceInovonicsSecurityDevice,
        Unknown = Undefined,
        None = Undefined,
        Device8001 = Solrovia8001,
        Device8003 = Solrovia8003,
        Device1064DC = Solrovia1064DoorController,
        Device1064IO = Solrovia1064InputOutput,
        Device1076DC = Solrovia1076DoorController,
        Device1076IO = Solrovia1076InputOutput,
        Device1076VC = Solrovia1076VaultController,
        Device8501DC = Solrovia8501,
        Device8501Dc = Solrovia8501,
        Device8601DC = Solrovia8601,
        Device8602DC = Solrovia8602,
        Device8603DC = Solrovia8603,
        Device8603Dc = Solrovia8603,
        Device1065IO = Solrovia1065InputOutput,
        Device1065Io = Solrovia1065InputOutput,
        Device1065EC = Solrovia1065ElevatorController,
        Device1065Ec = Solrovia1065ElevatorController,
        Device1065EFM = Solrovia1065ElevatorFloorMonitor,
        Device1065Efm = Solrovia1065ElevatorFloorMonitor,
        Device1061DC = Solrovia1061,
        Device8101DC = Solrovia8101,
        Device8101Dc = Solrovia8101,
        Device1068 = Solrovia1068InputOutput,
        Device8303Power = Solrovia8303,
        Device8303PowerSupply = Solrovia8303,
        Solrovia8303PowerSupply = Solrovia8303,
        Device8308Power = Solrovia8308,
        Device8308PowerSupply = Solrovia8308,
        Device8502 = Solrovia8502InputOutput,
        Device8502Dc = Solrovia8502InputOutput,
        DeviceEyelockDC = EyelockDoorController,
        DeviceEyeLock8502 = EyelockDoorController,
        Device8201Expansion = Solrovia8201ExpansionCard,
        Device8202Expansion = Solrovia8202ExpansionCard,
        Device8203Expansion = Solrovia8203ExpansionCard,
        Device8204Expansion = Solrovia8204ExpansionCard,
        Device8205Expansion = Solrovia8205ExpansionCard,
        Device8207Expansion = Solrovia8207ExpansionCard,
        Device8208Expansion = Solrovia8208ExpansionCard,
        Device8209Expansion = Solrovia8209ExpansionCard,
        Solrovia8201GprsCard = Solrovia8201ExpansionCard,
        Solrovia8203OutputCard = Solrovia8203ExpansionCard,
        Solrovia8204InputCard = Solrovia8204ExpansionCard,
        Solrovia8205SerialCard = Solrovia8205ExpansionCard,
        Solrovia8207StarCouplerCard = Solrovia8207ExpansionCard,
        DeviceMezzanineInput = SolroviaInputMezzanineCard,
        DeviceMezzanineOutput = SolroviaOutputMezzanineCard,
        DeviceMezzanineStarCoupler = SolroviaStarCouplerMezzanineCard,
        DeviceInovonicsSerialReceiver = InovonicsSerialReceiver,
        DeviceInovonicsRepeater = InovonicsRepeater,
        DeviceThirdParty = ThirdPartyDevice,
        DeviceAperio1DoorHub = Aperio1Hub,
        DeviceAperio8DoorHub = Aperio8Hub,
        DeviceTimeConDC = TimeconDoorController,
        DeviceSchlageDC = SchlageDoorController,

        // Names the Zendenex translators (077) use.
        AudioCommsModule = 224,
        AudioCommsModule_L = 225,
        AuxRelay = 226,
        CameraIpAlarm = 227,
        Contractor = 228,
        Controller = 229,
        DcScanner = 230,
        DcScannerOld = 231,
        DomeDriveController = 232,
        DynamicIcPump = 233,
        GasAlarm = 234,
        IntegrationServer = 235,
        IoModuleConfigReplacement = 236,
        LoopSense = 237,
        LoopSense16 = 238,
        LoopSense4 = 239,
        LoopSense8 = 240,
        LoopSenseIP = 241,
        Manet = 242,
        Manet_MPLD = 243,
        Manet_MPLD1212 = 244,
        Manet_TMU1212 = 245,
        MicSpeaker = 246,
        MmmModule = 247,
        MotorOperator = 248,
        NetworkDevice = 249,
        NetworkDevice_L = 250,
        NetworkDevice_MPLD = 251,
        NetworkDevice_MPLD1212 = 252,
        NetworkDevice_TMU1212 = 253,
        PTZCamera = 254,
        PTZCamera_L = 255,
        PTZCamera_NL = 256,
        PTZMC15 = 257,
        PTZMC16 = 258,
        PTZSelfPower = 259,
        Pm2000Module = 260,
        PowerController = 261,
        Ragnar = 262,
        Ragnar_MPLD = 263,
        Ragnar_MPLD1212 = 264,
        Ragnar_TMU1212 = 265,
        Satellite = 266,
        SerialDevice = 267,
        SolroviaCore = 268,
        SolroviaCore_L = 269,
        SolroviaHome = 270,
        SolroviaMPLD = 271,
        SolroviaMPLD1212 = 272,
        SolroviaTPLD = 273,
        SolroviaTPLD_L = 274,
        SolroviaTcps = 275,
        SpeakerMic_L = 276,
        SpeakerMic_NL = 277,
        StaticIcPump = 278,
        TMU1212 = 279,
        TcpServer = 280,
        TcpToUdpMultiplexor = 281,
        UnknownType = 282,
        VideoInputSwitcher = 283,
        VideoInputSwitcher_L = 284,
        VirtualReceiver = 285,

        // Names the site configuration objects (039) use.
        Solrovia8008A = 286,
        Solrovia8008B = 287,
        Solrovia8008J = 288,
        Device8503 = 289,
        Device8504 = 290,
        Device8507 = 291,
    }

    public interface ICapabilityRepository<T> where T : class
    {
        T GetCapabilities(string propertyName);

        void SetCapabilities(string propertyName, T capabilities);

        System.Collections.Generic.IEnumerable<T> Capabilities { get; }
    }

    /// <summary>
    /// Describes the source address of the request and the target address from within the message.
    /// </summary>
    public interface ICommandMessage : IMessageBase
    {
        /// <summary>
        /// Corresponds to the MessageId in the XmlMessage
        /// </summary>
        long CommandId { get; set; }
    }

    public interface IConfiguration
    {
        /// <summary>
        /// Gets or sets the configuration Id of the configuration item. This identifies the configuration item in the transaction log.
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Gets or sets the Revision Id for the current configuration item. This may be used to determine which configuration
        /// item is current if more than one copy of the configuration item exists.
        /// </summary>
        long RevisionId { get; set; }

        /// <summary>
        /// Sets the defaults for the configuration item.
        /// </summary>
        void SetDefaults();

        /// <summary>
        /// Sets the defaults such that the configuration items conforms to a needed standard.
        /// </summary>
        /// <param name="level">The compliance level.</param>
        void SetComplianceLevelDefaults(ComplianceLevel level);
    }

    public interface IDecoration
    {
        object Decoration { get; set; }
    }

    public interface IDecorationRepository
    {
        void Add(IDecoration decoration);
        System.Collections.Generic.IEnumerable<IDecoration> Decorations { get; }
    }

    public interface IEventMessage : IMessageBase
    {
        string EventName { get; }

        bool HighPriority { get; set; }

        int Value { get; }
    }

    /// <summary>
    /// Describes the source address of the request and the target address from within the message.
    /// </summary>
    public interface IMessageBase
    {
        /// <summary>
        /// Corresponds to the MessageId in the XmlMessage
        /// </summary>
        long Id { get; set; }

        NodeCategory Category { get; set; }

        /// <summary>
        /// The target address of the device for the request
        /// </summary>
        string Address { get; set; }

        /// <summary>
        /// The original source address of the device from where the message originated
        /// </summary>
        string SourceAddress { get; set; }

        DateTime UtcTimestamp { get; set; }

        string Topic { get; }
    }

    public interface INodeConfiguration : IConfiguration
    {
        NodeCategory Category
        {
            get;
        }

        string Address
        {
            get; set;
        }

        bool Enabled
        {
            get; set;
        }

        string Name
        {
            get; set;
        }

        int ParentDeviceId { get; set; }
    }

    public interface IRepository<T, TAddress>
    {
        T GetById(TAddress id);
        void Add(T data);
    }

    /// <summary>
    /// Describes the source address of the request and the target address from within the message.
    /// </summary>
    public interface IResponseMessage : IMessageBase
    {
        bool IsSuccess { get; set; }
    }

    public interface IStatusEvent
    {
        System.Collections.Generic.ICollection<Status.NodeState> NodeStates { get; }
    }

    public interface IValueStateEvent
    {
        int Metric { get; set; }
    }

    /// <summary>
    /// Each value is the device type code reported by the transceiver, and sorting is not by value.
    /// Some codes are shared by two models, as the names show.
    /// </summary>
    public enum InovonicsDeviceType
    {
        Undefined = 0,

        EN1210 = 45568,
        EE1210SK = 45572,
        EN1210W = 45571,
        EN1210EOL = 45573,
        EN1212 = 45569,
        EE1215 = 45576,
        EE1215W = 45579,
        EN1215EOL = 45581,
        EN1215WEOL = 45582,
        ES1216 = 45577,
        ES1223D = 45593,
        ES1223S = 45592,
        ES1223SK = 45598,
        EN1224 = 45590,
        EN1224OLD = 45648,
        EN1224ON = 45591,
        EN1224ONOLD = 45649,
        ES1233D = 45589,
        ES1233S = 45588,
        ES1235D = 45585,
        EN1235DF = 45587,
        ES1235S = 45584,
        EN1235SF = 45586,
        ES1236D = 45625,
        EN1238D = 45626,
        ES1242_ES1243 = 45612,
        ES1247 = 45618,
        EN1249 = 45616,
        EN1252 = 45575,
        EN1260 = 45608,
        EE1261_EN1261HT = 45611,
        EN1262 = 45609,
        ES1265 = 45610,
        ES5000 = 510, //0x01F6 3 button remote control,
        ES4000 = 255, //0x00FF 8 button remote control

        // Names used by the configuration classes.
        BikeAlarmLight,
        BikeAlarmLongLight,
        CameraRecallRemote,
        CmDoor,
        DualCircuit5XUR,
        FourInput,
        FourInputWide,
        GasSensor,
        Glassbreak,
        InovontGPSAlarm,
        IntellinetCommsAdaptor,
        IntellinetSecurityBattery,
        IntellinetSecurityComms,
        IntellinetSecurityRemote,
        MercuryPro,
        Panic,
        Panic2,
        Panic3,
        Panic4,
        Panic5,
        PanicDeluxe,
        ReedSensor,
        Silent,
        SpotButtonIntellinet6Buttons,
        SpotButtonIntellinetAndroid,
        SpotButtonIntellinetIOS,
        SpotButtonStore6Buttons,
        SpotButtonStoreAndroid,
        SpotButtonStoreIOS,
        SpotButtonStorePC,
        TripleTec180,
    }

    /// <summary>
    /// Same codes as InovonicsDeviceType, limited to security devices; values must match so the two
    /// types can be cast to each other.
    /// </summary>
    public enum InovonicsSecurityDeviceType
    {
        EN1210 = 45568,
        EE1210SK = 45572,
        EN1210W = 45571,
        EN1210EOL = 45573,
        EN1212 = 45569,
        EE1215 = 45576,
        EE1215W = 45579,
        EN1215EOL = 45581,
        EN1215WEOL = 45582,
        ES1216 = 45577,
        ES1223D = 45593,
        ES1223S = 45592,
        ES1223SK = 45598,
        EN1224 = 45590,
        EN1224OLD = 45648,
        EN1224ON = 45591,
        EN1224ONOLD = 45649,
        ES1233D = 45589,
        ES1233S = 45588,
        ES1235D = 45585,
        EN1235DF = 45587,
        ES1235S = 45584,
        EN1235SF = 45586,
        ES1236D = 45625,
        EN1238D = 45626,
        ES1242_ES1243 = 45612,
        ES1247 = 45618,
        EN1249 = 45616,
        EN1252 = 45575,
        EN1260 = 45608,
        EE1261_EN1261HT = 45611,
        EN1262 = 45609,
        ES1265 = 45610
    }

    /// <summary>
    /// Values are implicit and sequential from 0, so insert new members only at the end.
    /// </summary>
    public enum InputCategory
    {
        Normal = 0,
        Tamper,
        Pir,
        PirPerimeter,
        Perimeter,
        Environment,
        Vault,
        Vibration,
        Raid,
        DayDelay,
        Fire,
        PreFire,
        FireFault,
        AlarmConfirmation,
        Shunt,
        SetUnset,
        FireTestKey,
        FinalSet,
        AlarmCancel,

        // Names used by the configuration and message classes.
        None,
        NotSpecified,

        // Names the Zendenex translators (077) use.
        Burgler = 21,
        ExitDoor = 22,
        Forced = 23,
        LaTamper = 24,
        PanicEmergency = 25,
        PhysicalIntrusion = 26,
        Security = 27,
        TamperBellOrAuxTamper = 28,
        TemperatureMonitoring = 29,
    }

    /// <summary>
    /// Subset for display. Fire is pinned to 10 to match InputCategory.Fire, and DayDelay (9) is
    /// left out.
    /// </summary>
    public enum InputCategory8003Display
    {
        Normal = 0,
        Tamper,
        Pir,
        PirPerimeter,
        Perimeter,
        Environment,
        Vault,
        Vibration,
        Raid,
        Fire = 10
    }

    public enum LedBehaviour
    {
        On = 0,
        Off = 1,
        Flashing = 2,

        // Names used by the configuration classes.
        ConfigurationManagerControlled = 3,
        GreenToRed,
        RedToGreen,
    }

    public enum MemoryModelType
    {
        None,
        Small,
        Medium,
        Large
    }
}

// The message classes name this type from Solrovia.Messaging.Enums, so it is declared there.
namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the format of the message that should be passed to a remote monitoring centre.
    /// </summary>
    public enum MessageFormat
    {
        None = 0,
        OpenSolrovia = 1, //original proprietary XML message format
        Zendenex = 2, //original (ver 6.5) serial message format from Solrovia 1000 console
        ContactId = 3,
        Sia = 4,
        Redcare = 5,
        IxneDex = 6,
        Asn1 = 7,

        // The 8003 controller's own format (ControllerConnection8003Entry), which is ASN.1.
        MessageFormat8003 = Asn1,

        // Names the protocol service, translation and server parts use. Spellings that differ
        // only in case name the same format.
        ASN1 = Asn1,
        ZENDENEX = Zendenex,
        AdditionalDetailsAvailable = 8,
        ApplicationInterface = 9,
        ApplicationInterfaceV1 = 10,
        // The OpenSolrovia sessions (063) mark ASN.1 DER data so; the translation layer (062) reads it as ASN1.
        Asn1DER = Asn1,
        Binary = 12,
        BINARY = Binary,
        BinaryLogEventName = 13,
        BinaryPelnoZo = 14,
        Compressed = 15,
        ControllerPrivateStandard = 16,
        DigitalReceiver = 17,
        DigitalReceiverExternalFormat = 18,
        Dp12 = 19,
        Emc = 20,
        Emcs = 21,
        Factory = 22,
        Json = 23,
        Legacy = 24,
        Legacy4 = 25,
        Length = 26,
        Native = 27,
        NoPayloadFormat = 28,
        NonPersistent = 29,
        Open = 30,
        OpenZendenex = 31,
        OperatorRequest = 32,
        Pcl8000V2 = 33,
        PlainText = 34,
        Proprietary4 = 35,
        ProtocolTranslationMessage = 36,
        RedcareApplicationInterface = 37,
        RedcareMessaging = 38,
        Solrovia = 39,
        Solrovia2000 = 40,
        SolroviaBinary = 41,
        SolroviaEmcsV2 = 42,
        SolroviaXml = 43,
        Text = 44,
        Unchanged = 45,
        Undefined = 46,
        UnisonJson = 47,
        UNKNOWN = 48,
        Unspecified = 49,
        Vector = 50,
        Web = 51,
        Xml = 52,
        ZendenexInner = 53,
        ZendenexNative = 54,

        // The formats of a protocol service address entry (073 ProtocolServiceAddressEntry).
        Compact = 55,
        Extended = 56,
        Long = 57,

        // The 8003 controller's protocol type as the protocol-service configuration (056) spells it.
        PSECTOperatingSysttem = MessageFormat8003
    }
}

namespace Solrovia.Core.Contracts
{
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Display values built from MessageFormat. IP variants add 100, so ContactIdOverIP is 103 and
    /// SiaOverIP is 104.
    /// </summary>
    public enum MessageFormat8003Display
    {
        Asn1 = (int)MessageFormat.Asn1,
        ContactIdOverPstn = (int)MessageFormat.ContactId,
        SiaOverPstn = (int)MessageFormat.Sia,
        ContactIdOverIP = 100 + (int)MessageFormat.ContactId,
        SiaOverIP = 100 + (int)MessageFormat.Sia
    }

    /// <summary>
    /// A user classification.
    /// </summary>
    /// <remarks>
    /// Each classification implies that a user will be given
    /// an Id in a certain range.If we need to change the way that
    /// ranges are allocated (for example 0-15 is FrontEnd, 
    /// 16-31 is keypad users) then we should keep these
    /// values constant and introduce new ones.
    /// </remarks>
    public enum OriginatingUserType
    {
        None,
        AlarmKeypadUser = 1,
        FrontEndUser = 2,
        WebServerUser = 3,
        SystemUser = 4,
        ExpressionEngineUser = 5
    }

    /// <summary>
    /// Configures the an Ethernet port in a <see cref="Solrovia8101"/> so it becomes a peer-to-peer port.
    /// </summary>
    public enum Solrovia8003PeerToPeerEthernetPort
    {
        Ethernet = 1,
        Ethernet2 = 8,

        // Names used by the configuration classes.
        LAN = Ethernet,
    }

    /// <summary>
    /// Bit flags, so features can be combined, for example AntiPassback | ConnectionSharing = 5.
    /// </summary>
    [FlagsAttribute]
    public enum PeerToPeerFeatures
    {
        AntiPassback = 1,
        Expressions = 2,
        ConnectionSharing = 4
    }

    public enum PeerToPeerMode
    {
        Disabled,
        Master,
        Slave
    }

    public enum PortType
    {
        None = 0,
        Dialup,
        Gprs,
        IP,
        RS485DeviceLoop,
        RS485OsdpDeviceLoop,
        RS485AsisProprietaryReader,
        RS232Debug,
        RS232Inovonics,
        RS485Aperio,

        // Names used by the port configuration classes.
        IpAddress = IP,
        OsdpReader = RS485OsdpDeviceLoop,
        AsisReader = RS485AsisProprietaryReader,
        Rs232Debug = RS232Debug,
        InovonicsEchoStream = RS232Inovonics,
        SolriRexAperio = RS485Aperio,

        // Names the Zendenex translators (077) use.
        Serial = 10,
    }

    /// <summary>
    /// SIA-DC-09 Packet Protocol for a SIA over IP reporting device.
    /// </summary>
    public enum SiaOverIPPacketProtocol
    {
        Unknown = 0,
        Tcp,
        Udp
    }

    /// <summary>
    /// Display subset that leaves out Unknown while keeping the underlying numeric values.
    /// </summary>
    public enum SiaOverIPPacketProtocolDisplay
    {
        Tcp = (int)SiaOverIPPacketProtocol.Tcp,
        Udp = (int)SiaOverIPPacketProtocol.Udp
    }

    /// <summary>
    /// Values from 0x81 upward are separate codes, not bit flags.
    /// </summary>
    public enum VoiceCompressionMethod
    {
        SIGNED_PCM = 0, //Signed 16 bit PCM used for playback
        UNSIGNED_PCM_1 = 1, //8 bit PCM (unsigned) used for playback
        IMA_ADPCM = 0x81,
        UNSIGNED_PCM_2 = 0x82, //8 bit PCM (used by 8100s)
        MU_LAW = 0x83,
        A_LAW = 0x84,
        PCM_14BIT = 0x85, //Note: 14 bit PCM used for recording

        // Names used by the command classes.
        Alaw = A_LAW,
    }
}
