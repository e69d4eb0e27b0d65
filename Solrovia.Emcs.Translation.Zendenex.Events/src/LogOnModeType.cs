namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The log on mode type.
    /// </summary>
    public enum LogOnModeType
    {
        /// <summary>
        /// The log on.
        /// </summary>
        LogOn = 0x00,
        
        /// <summary>
        /// The day mode.
        /// </summary>
        DayMode = 0x01,
        
        /// <summary>
        /// The test mode.
        /// </summary>
        TestMode = 0x02,
        
        /// <summary>
        /// The program id mode.
        /// </summary>
        ProgramIdMode = 0x03,
        
        /// <summary>
        /// The program closing time mode.
        /// </summary>
        ProgramClosingTimeMode = 0x04,
        
        /// <summary>
        /// The system reset alarm cancel.
        /// </summary>
        SystemResetAlarmCancel = 0x05,
        
        /// <summary>
        /// The invalid pin code after valid id code.
        /// </summary>
        InvalidPinCodeAfterValidIdCode = 0x06,
        
        /// <summary>
        /// The outside hours after valid id code.
        /// </summary>
        OutsideHoursAfterValidIdCode = 0x07,
        
        /// <summary>
        /// The engineering mode.
        /// </summary>
        EngineeringMode = 0x08,
        
        /// <summary>
        /// The restricted access mode.
        /// </summary>
        RestrictedAccessMode = 0x09,
        
        /// <summary>
        /// The maintenance mode.
        /// </summary>
        MaintenanceMode = 0x0A,
        
        /// <summary>
        /// The cleaner mode.
        /// </summary>
        CleanerMode = 0x0B,
        
        /// <summary>
        /// The internal cleaner mode.
        /// </summary>
        InternalCleanerMode = 0x0C,
        
        /// <summary>
        /// The external cleaner mode.
        /// </summary>
        ExternalCleanerMode = 0x0D,
        
        /// <summary>
        /// The ATM mode.
        /// </summary>
        AtmMode = 0x0E,
        
        /// <summary>
        /// The internal ATM mode.
        /// </summary>
        InternalAtmMode = 0x0F,
        
        /// <summary>
        /// The external ATM mode.
        /// </summary>
        ExternalAtmMode = 0x10,
        
        /// <summary>
        /// The sonalert mute.
        /// </summary>
        SonalertMute = 0x11,
        
        /// <summary>
        /// The reset film frames.
        /// </summary>
        ResetFilmFrames = 0x12,
        
        /// <summary>
        /// The partial system reset.
        /// </summary>
        PartialSystemReset = 0x13,

        /// <summary>
        /// The duress mode.
        /// </summary>
        DuressMode = 0x14,

        /// <summary>
        /// The management mode.
        /// </summary>
        ManagementMode = 0x15,

        /// <summary>
        /// The night mode.
        /// </summary>
        NightMode = 0x16,

        /// <summary>
        /// The returned to day mode.
        /// </summary>
        ReturnedToDayMode = 0x17,

        /// <summary>
        /// The auxiliary ATM mode.
        /// </summary>
        AuxiliaryAtmMode = 0x18,

        /// <summary>
        /// The forced zone window mode.
        /// </summary>
        ForcedZoneWindowMode = 0x19,

        /// <summary>
        /// The arming station menu mode.
        /// </summary>
        ArmingStationMenuMode = 0x1A,

        /// <summary>
        /// The courier mode.
        /// </summary>
        CourierMode = 0x1B,

        /// <summary>
        /// The sub area access.
        /// </summary>
        SubAreaAccess = 0x1C,

        /// <summary>
        /// The late working on premises.
        /// </summary>
        LateWorkingOnPremises = 0x1D,

        /// <summary>
        /// The late working in vault.
        /// </summary>
        LateWorkingInVault = 0x1E,

        /// <summary>
        /// The out of hours access.
        /// </summary>
        OutOfHoursAccess = 0x1F,

        /// <summary>
        /// The guard mode.
        /// </summary>
        GuardMode = 0x20,

        /// <summary>
        /// The auxiliary access mode1.
        /// </summary>
        AuxiliaryAccessMode1 = 0x21,

        /// <summary>
        /// The auxiliary access mode2.
        /// </summary>
        AuxiliaryAccessMode2 = 0x22,

        /// <summary>
        /// The engineer lockout mode.
        /// </summary>
        EngineerLockoutMode = 0x23,

        /// <summary>
        /// The view log mode.
        /// </summary>
        ViewLogMode = 0x24,

        /// <summary>
        /// The extended late working to all night.
        /// </summary>
        ExtendedLateWorkingToAllNight = 0x25,

        /// <summary>
        /// The fire test mode.
        /// </summary>
        FireTestMode = 0x26,

        /// <summary>
        /// The hua test mode.
        /// </summary>
        HuaTestMode = 0x27,

        /// <summary>
        /// The emergency stay.
        /// </summary>
        EmergencyStay = 0x28,

        /// <summary>
        /// The unauthorized stay.
        /// </summary>
        UnauthorizedStay = 0x29,

        /// <summary>
        /// The turn area stay.
        /// </summary>
        TurnAreaStay = 0x2A,

        /// <summary>
        /// The alarms acknowledged.
        /// </summary>
        AlarmsAcknowledged = 0x2B,

        /// <summary>
        /// The late working in secure.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1702:CompoundWordsShouldBeCasedCorrectly",
            Justification =
                "'InSecure' is not intended to be the compund word insecure, but rather the separate words 'in secure'.")]
        LateWorkingInSecureArea = 0x2C,

        /// <summary>
        /// The auxiliary access mode3.
        /// </summary>
        AuxiliaryAccessMode3 = 0x2D,

        /// <summary>
        /// The auxiliary access mode4.
        /// </summary>
        AuxiliaryAccessMode4 = 0x2E,

        /// <summary>
        /// The schedule off.
        /// </summary>
        ScheduleOff = 0x2F,

        /// <summary>
        /// The exit error.
        /// </summary>
        ExitError = 0x30,

        /// <summary>
        /// The recent closing.
        /// </summary>
        RecentClosing = 0x31,

        /// <summary>
        /// The suspend mode.
        /// </summary>
        SuspendMode = 0x32,

        /// <summary>
        /// The ignore alarm.
        /// </summary>
        IgnoreAlarm = 0x33,

        // Names the Zendenex translators (077) use.
        AccessClosed = 52,
        AccessModes = 53,
        AccessedOnly = 54,
        AccessedOnlyExit = 55,
        AntiPassback = 56,
        ArmingWrong = 57,
        AttendedAccess = 58,
        BadFormat = 59,
        BadUserCode = 60,
        ClosedOk = 61,
        Dual = 62,
        Egress = 63,
        EngineerFacility = 64,
        EnhancedSellerLogOn = 65,
        FacilityLimitsExceeded = 66,
        FacilityLimitsIgnored = 67,
        FacilityLimitsLongClose = 68,
        FacilityLimitsLongOpen = 69,
        FailToSet = 70,
        FailToSetExitFacility = 71,
        FailToSetMode = 72,
        FailToSetOnFacility = 73,
        FieldEngineer = 74,
        Granted = 75,
        GroupChange = 76,
        GroupSellerLogOn = 77,
        IncorrectPin = 78,
        Invalid = 79,
        Issue2ChangeMode = 80,
        LogOnAccess = 81,
        LogOnExitAccessMode = 82,
        LogOnExitAreaMode = 83,
        LogOnFacility = 84,
        LogOnHolidayFacility = 85,
        LogOnModeChangeMode = 86,
        LogOnModeChangeOffMode = 87,
        LogOnPc = 88,
        LostCard = 89,
        MainLogOn = 90,
        ModeChange = 91,
        NotLoggedIn = 92,
        NotOnFile = 93,
        PartSetFacility = 94,
        PcControlled = 95,
        SellerLogOn = 96,
        Stolen = 97,
        TimeSupervision = 98,
        TimeZone = 99,
        Timed = 100,
        Unauthorized = 101,
        UserCodeOk = 102,
        UserError = 103,
        WorkmanAccess = 104,
    }
}
