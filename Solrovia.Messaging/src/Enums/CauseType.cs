namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the different types of causes.
    /// </summary>
    public enum CauseType
    {
        /// <summary>
        /// No cause.
        /// </summary>
        None = 0,

        /// <summary>
        /// Cause is activation.
        /// </summary>
        Activation = 1,

        /// <summary>
        /// Cause is anti false timer.
        /// </summary>
        AntiFalseTimer = 2,

        /// <summary>
        /// Cause is failed self test.
        /// </summary>
        FailedSelfTest = 3,

        /// <summary>
        /// Cause is failed test mode.
        /// </summary>
        FailedTestMode = 4,

        /// <summary>
        /// Cause is local command.
        /// </summary>
        LocalCommand = 5,

        /// <summary>
        /// Cause is mode task.
        /// </summary>
        ModeTask = 6,

        /// <summary>
        /// Cause is override.
        /// </summary>
        Override = 7,

        /// <summary>
        /// Cause is remote command.
        /// </summary>
        RemoteCommand = 8,

        /// <summary>
        /// Cause is suspect.
        /// </summary>
        Suspect = 9,

        /// <summary>
        /// Cause is timer expired.
        /// </summary>
        TimerExpired = 10,

        /// <summary>
        /// Cause is time schedule.
        /// </summary>
        TimeSchedule = 11,

        // Names the server parts use.
        Unspecified = None,
        External = 12,

        // Names the Zendenex translators (077) use.
        AccessControl = 13,
        AutomatedScheduledOperation = 14,
        AutomaticActivation = 15,
        AutomaticCommand = 16,
        AutomaticReset = 17,
        Automation = 18,
        ByGroup = 19,
        CctvCameraEviction = 20,
        ControlRoom = 21,
        Controller = 22,
        ControllerInitiatedPollingControl = 23,
        Daytime = 24,
        Deignored = 25,
        DisabledByServer = 26,
        DisabledInternally = 27,
        DoorDeisolate = 28,
        DoorDeisolateRtu = 29,
        DoorIsolate = 30,
        DoorIsolateRtu = 31,
        EntrySystemActive = 32,
        Expander = 33,
        FacilityOverride = 34,
        FaultyIsolateDevice = 35,
        FieldDeviceRemoved = 36,
        Final = 37,
        Forced = 38,
        FrontEndAutomaticLogic = 39,
        FrontEndAutomaticSchedule = 40,
        FrontEndAutomaticSensitivity = 41,
        FrontEndManual = 42,
        GuardNo = 43,
        Ignored = 44,
        InputIsolatedByApplication = 45,
        IsolateLogical = 46,
        IsolateManual = 47,
        IsolateProtection = 48,
        IsolateSoak = 49,
        Isolated = 50,
        Keyholder = 51,
        KeypadIsolate = 52,
        Local = 53,
        LocalOperator = 54,
        Logoff = 55,
        Maintenance = 56,
        MaintenanceManual = 57,
        MaintenanceTest = 58,
        MajorAlarmIsolate = 59,
        MalFunctionAlarmIsolateDevice = 60,
        Manual = 61,
        ManualController = 62,
        MessageAuthentication = 63,
        NetworkOperator = 64,
        NoCause = 65,
        NodeLinkMessageAuthentication = 66,
        NotSet = 67,
        OperationalBypass = 68,
        Operator = 69,
        PeripheralFault = 70,
        Permanent = 71,
        PointInputFail = 72,
        PowerUp = 73,
        ProgrammingDevice = 74,
        Remote = 75,
        RemoteIsolate = 76,
        RemoteOperator = 77,
        RemoteToggle = 78,
        ReportedByUser = 79,
        ScheduleAutomatic = 80,
        ShuntDoor = 81,
        SingleManualReset = 82,
        SoftwareIsolate = 83,
        Supervisor = 84,
        SynchronizeIsolate = 85,
        System = 86,
        SystemAutomatic = 87,
        SystemEvent = 88,
        SystemFault = 89,
        SystemOutOfService = 90,
        SystemReset = 91,
        SystemRestarting = 92,
        TechnicianIsolateDevice = 93,
        Test = 94,
        TestIsolateDevice = 95,
        TimeLimit = 96,
        TimeRestricted = 97,
        TimeZone = 98,
        TimedTest = 99,
        TotalSystemFail = 100,
        Undefinded = 101,
        Unknown = 102,
        User = 103,
        User2 = 104,
        UserCommand = 105,
        UserIsolate = 106,
        UserOrInstaller = 107,
        UserSoftware = 108,
        WalktestIsolate = 109,
        WarningGeneric = 110,
        ZoneFault = 111,
        ZoneFaultBypass = 112,

        // Name the OpenSolrovia session layer (063) uses.
        NotApplicable = None,

        // Name the application queuer (062) uses for its flow-control events.
        Other = 113,

        // Name the rules engine (065) uses.
        Undefined = None,
        // Name the protocol service (054) uses.
        Normal = None,
    }
}
