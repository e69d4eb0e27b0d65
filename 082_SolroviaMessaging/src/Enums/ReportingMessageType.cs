namespace Solrovia.Messaging.Enums
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Any message that is to be communicated to an alarm station uses this type.
    /// </summary>
    public enum ReportingMessageType : int
    {
        /// <summary>
        /// There is no explicit zero member, so ExternalPointIsolate holds the default value 0 and
        /// an uninitialised field reads as it.
        /// </summary>
        ExternalPointIsolate, // This type is obsolete for serial port based alarm panels.
        /// <summary>
        /// All values are positional, so Tamper is 1 and DeviceOffline is 3; removing an obsolete
        /// member would renumber every later report.
        /// </summary>
        Tamper,
        TamperIsolate, // This type is obsolete for serial port based alarm panels.
        DeviceOffline,
        DeviceOfflineIsolate,
        GeneralFail,
        ACFail,
        BatteryLowOrHigh,
        CameraFilmAlarm,
        OutputAlarm,
        OutputIsolate,
        ReminderAlarm,
        ControllerRestart,
        ControllerAlarmBufferOverflow,
        ControllerDialupTestPass,
        ControllerDialupTestFail,
        ControllerDayTestPass,
        ControllerDayTestFail,
        ControllerNightTestPass,
        ControllerNightTestFail,
        InvalidIdOrPin,
        AccessOutsideHours,
        PirsArmed,
        PirsIsolated,
        FinalSetToNightNotReceived,
        FilmReplaced,
        EepromError,
        GeneralStatusReport,
        /// <summary>
        /// The suppression covers only the spelling of the abbreviated name; the member value still
        /// follows from its position.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Undef")]
        CannotChangeModeAsZoneUndef,
        InvalidTimeDate,
        SecondAlert,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Perim")]
        PerimBAutoSetTimeReached,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Perim")]
        PerimBAutoUnsetTimeReached,
        DetectorsInTest,
        VaultVibrationSensorsInTest,
        ServiceVibrationSensorsInTest,
        ExitBypassAlarm,
        PersonalAttackInCommsFail,
        OtherAlarmInCommsFail,
        SystemNotReset,
        RemoteAlarmPanelRestart,
        OpenDayMode,
        CloseNightMode,
        DuressOpenDayMode,
        DuressCloseNightMode,
        AreaOpenByUser,
        AreaCloseByUser,
        LateWorkingOnPremises,
        LateWorkingInVault,
        LateToOpen,
        LateToClose,
        GeneralLogOn,
        TestMode,
        ProgramIdMode,
        ProgramClosingTimeMode,
        SystemResetOrAlarmCancel,
        EngineeringMode,
        RestrictedAccessMode,
        MaintenanceMode,
        CleanerMode,
        InternalCleanerMode,
        ExternalCleanerMode,
        AtmMode,
        InternalAtmMode,
        ExternalAtmMode,
        SonalertMute,
        ResetFilmFrames,
        PartialSystemReset,
        DuressMode,
        ManagementMode,
        ReturnedToDayMode,
        AuxiliaryAtmMode,
        ForcedZoneWindowMode,
        ArmingStationMenuMode,
        CourierMode,
        ConfigurationChanged,
        FinalSetAtNight,
        OpeningProcedureAmbush,
        EepromUpdated,
        InternalAlarmIsolatedAtModeChange,
        TestModeTimeoutWarning,
        ExtendedLateWorkingToAllNight,
        OutOfHoursAccess,
        GuardMode,
        AuxiliaryAccessMode1,
        AuxiliaryAccessMode2,
        EngineeringLockoutMode,
        ViewLogMode,
        FireTestMode,
        /// <summary>
        /// The door and card reports near the end are positional too, so inserting above them
        /// shifts their values.
        /// </summary>
        DoorAjarAlarm,
        DoorForceAlarm,
        DoorTroubleAlarm,
        DoorStrikeAlarm,
        DoorActivateAlarm,
        CardValid,
        CardExpired,
        CardBlocked,
        CardNotProgrammed,
        CardInvalidTimeDate,
        CardPassedBack,
        OtherCardMessages,
        ExternalAlarmMessages,
        ExternalResetMessages,
    }
}
