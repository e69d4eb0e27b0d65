namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The external alarm type
    /// </summary>
    public enum ExternalAlarmType
    {
        /// <summary>
        /// The normal
        /// </summary>
        Normal = 0x00,
        
        /// <summary>
        /// The short circuit
        /// </summary>
        ShortCircuit = 0x01,
        
        /// <summary>
        /// The open circuit
        /// </summary>
        OpenCircuit = 0x02,
        
        /// <summary>
        /// The suspect device
        /// </summary>
        SuspectDevice = 0x03,
       
        /// <summary>
        /// The override alarm seal
        /// </summary>
        OverrideAlarmSeal = 0x04,
        
        /// <summary>
        /// The point isolated at mode change
        /// </summary>
        PointIsolatedAtModeChange = 0x05,

        /// <summary>
        /// The failed test in test mode
        /// </summary>
        FailedTestInTestMode = 0x06,
        
        /// <summary>
        /// The exit test mode after timeout
        /// </summary>
        ExitTestModeAfterTimeout = 0x07,
        
        /// <summary>
        /// The failed self test
        /// </summary>
        FailedSelfTest = 0x08,
        
        /// <summary>
        /// The general fault type
        /// </summary>
        GeneralFaultType = 0x09,
       
        /// <summary>
        /// The device untested for set time
        /// </summary>
        DeviceUntestedForSetTime = 0x0A,
        
        /// <summary>
        /// The tamper
        /// </summary>
        Tamper = 0x0B,
        
        /// <summary>
        /// The false alarm
        /// </summary>
        FalseAlarm = 0x0C,
        
        /// <summary>
        /// The device tested after reported untested
        /// </summary>
        DeviceTestedAfterReportedUntested = 0x0D,
        
        /// <summary>
        /// The normal point night alarm
        /// </summary>
        NormalPointNightAlarm = 0x0E,
        
        /// <summary>
        /// The special non alarm indication
        /// </summary>
        SpecialNonAlarmIndication = 0x0F,
       
        /// <summary>
        /// The collector active
        /// </summary>
        CollectorActive = 0x10,
        
        /// <summary>
        /// The alternate mode tamper alarm
        /// </summary>
        AlternateModeTamperAlarm = 0x11,
        
        /// <summary>
        /// The soak alarm
        /// </summary>
        SoakAlarm = 0x12,
        
        /// <summary>
        /// The soak collector alarm
        /// </summary>
        SoakCollectorAlarm = 0x13,
        
        /// <summary>
        /// The shunt alarm
        /// </summary>
        ShuntAlarm = 0x14,
        
        /// <summary>
        /// The point retrieval message
        /// </summary>
        PointRetrievalMessage = 0x15,
       
        /// <summary>
        /// The point status report
        /// </summary>
        PointStatusReport = 0x16,
        /// <summary>
        /// LatchedAlarmRestorable shares the value 0x16 with PointStatusReport, so the two names
        /// are interchangeable once cast. Enum.ToString or Enum.GetName on 0x16 returns only one of
        /// them, and a switch cannot list both as separate cases. Any code that needs to tell a
        /// latched restorable alarm apart from a point status report must do so from some other
        /// field of the message. The values run consecutively from 0x00 to 0x30 with no gaps, and
        /// UndefinedAlarm stands alone at 0xFF. A byte read from a report that falls outside these
        /// values still casts without error, so callers should check Enum.IsDefined before trusting
        /// the name.
        /// </summary>
        LatchedAlarmRestorable = 0x16,

        /// <summary>
        /// The fire alarm
        /// </summary>
        FireAlarm = 0x17,

        /// <summary>
        /// The guard tour alarm
        /// </summary>
        GuardTourAlarm = 0x18,

        /// <summary>
        /// The fire fault alarm
        /// </summary>
        FireFaultAlarm = 0x19,

        /// <summary>
        /// The normal fallback
        /// </summary>
        NormalFallback = 0x1A,

        /// <summary>
        /// The normal shadow
        /// </summary>
        NormalShadow = 0x1B,

        /// <summary>
        /// The fault point status report
        /// </summary>
        FaultPointStatusReport = 0x1C,

        /// <summary>
        /// The soak point status report
        /// </summary>
        SoakPointStatusReport = 0x1D,

        /// <summary>
        /// The isolated point status report
        /// </summary>
        IsolatedPointStatusReport = 0x1E,

        /// <summary>
        /// The monitored point status report
        /// </summary>
        MonitoredPointStatusReport = 0x1F,

        /// <summary>
        /// The monitored fault point status report
        /// </summary>
        MonitoredFaultPointStatusReport = 0x20,

        /// <summary>
        /// The monitored soak point status report
        /// </summary>
        MonitoredSoakPointStatusReport = 0x21,

        /// <summary>
        /// The monitored isolated point status report
        /// </summary>
        MonitoredIsolatedPointStatusReport = 0x22,

        /// <summary>
        /// The monitored latched point status report
        /// </summary>
        MonitoredLatchedPointStatusReport = 0x23,

        /// <summary>
        /// The test mode alarm
        /// </summary>
        TestModeAlarm = 0x24,

        /// <summary>
        /// The test mode soak alarm
        /// </summary>
        TestModeSoakAlarm = 0x25,

        /// <summary>
        /// The auxiliary alarm
        /// </summary>
        AuxiliaryAlarm = 0x26,

        /// <summary>
        /// The panic alarm
        /// </summary>
        PanicAlarm = 0x27,

        /// <summary>
        /// The smoke alarm
        /// </summary>
        SmokeAlarm = 0x28,

        /// <summary>
        /// The battery low
        /// </summary>
        BatteryLow = 0x29,

        /// <summary>
        /// The suspicion alarm
        /// </summary>
        SuspicionAlarm = 0x2A,

        /// <summary>
        /// The duress alarm
        /// </summary>
        DuressAlarm = 0x2B,

        /// <summary>
        /// The raid alarm
        /// </summary>
        RaidAlarm = 0x2C,

        /// <summary>
        /// The bypass
        /// </summary>
        Bypass = 0x2D,

        /// <summary>
        /// The anti masking alarm
        /// </summary>
        AntiMaskingAlarm = 0x2E,

        /// <summary>
        /// The range reduction alarm
        /// </summary>
        RangeReductionAlarm = 0x2F,

        /// <summary>
        /// The video analytics
        /// </summary>
        VideoAnalytics = 0x30,

        /// <summary>
        /// The undefined alarm
        /// </summary>
        UndefinedAlarm = 0xFF,

        // Names the Zendenex translators (077) use.
        AlarmPswdInvalid = 49,
        AlarmPswdRequest = 50,
        AlarmPswdTimeout = 51,
        AlarmTaCodeInvalid = 52,
        AlarmTaCodeOk = 53,
        AlarmTaCodeTimeOut = 54,
        AutoIsolateEntry = 55,
        AutoIsolateForcedOpen = 56,
        AutoIsolateInvalid = 57,
        AutoIsolateOpFe = 58,
        AutoIsolateOpenEntry = 59,
        AutoIsolateOpenExit = 60,
        AutoIsolateRemoteId = 61,
        BreakInAlarm = 62,
        BypassTest = 63,
        ControllerFault = 64,
        EolFail = 65,
        EolPass = 66,
        ExternalAlarm = 67,
        ExternalAlarm2 = 68,
        ExternalRestore = 69,
        GeneralAcknowledge = 70,
        GeneralAlarm = 71,
        InputFianl = 72,
        InputSea = 73,
        Invalid = 74,
        LineSoak = 75,
        LineTest = 76,
        None = 77,
        PointBlocked = 78,
        PointNotAssigned = 79,
        RemoteAlarm = 80,
        Reserved1 = 81,
        Reserved2 = 82,
        Reserved3 = 83,
        Reserved4 = 84,
        Reserved5 = 85,
        Reserved6 = 86,
        Reserved7 = 87,
        Reserved8 = 88,
        SupervisoryTroubleAlarm = 89,
        SystemFault = 90,
        TempChange = 91,
        ThirdPartyPointLinkL1 = 92,
        ThirdPartyPointLinkL2 = 93,
        UnknownDiagnosticInput = 94,
        UnknownInfoInput = 95,
        UnknownInstallerInput = 96,
        UnknownReservedInput = 97,
    }
}
