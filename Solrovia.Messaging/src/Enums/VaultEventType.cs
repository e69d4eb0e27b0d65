#pragma warning disable 618
namespace Solrovia.Messaging.Enums
{

    /// <summary>
    /// Vault event types
    /// </summary>
    [EventObjectType(OpenAlveVikType.Vault)]
    [UseInFilter]
    public enum VaultEventType
    {
        /// <summary>
        /// Vaults short status
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ShortStatus,

        /// <summary>
        /// Vaults status changed
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        Status,

        /// <summary>
        /// Vault is offline
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [EventAffectChildren]
        [ExternalApplicationUse("Unison.P2")]
        Offline,

        /// <summary>
        /// Vault is isolated
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        Isolate,

        /// <summary>
        /// Vault is tampering
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Tamper,
        
        /// <summary>
        /// Vault is late to open
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        LateToOpen,

        /// <summary>
        /// Vault is late to close
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        LateToClose,

        /// <summary>
        /// Vault has been forced opened
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Force,

        /// <summary>
        /// Vault has been unlocked
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        Unlock,

        /// <summary>
        /// Vault has been emergency opened
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        EmergencyOpen,

        /// <summary>
        /// Vault is alarming
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Alarm,
        
        /// <summary>
        /// Vault has been opened
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Open,

        /// <summary>
        /// Vault has encountered a general fail
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        GeneralFail,

        /// <summary>
        /// Vault has exceeded the reporting cutoff count
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        ReportingCutoff,

        /// <summary>
        /// Vault has a fuse failure
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        FuseFail,

        /// <summary>
        /// Vault has isolated all the vibration detectors
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        VibrationDetectorsIsolate,

        /// <summary>
        /// Vault has detected a secondary supply has failed
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        SecondarySupplyFail,

        /// <summary>
        /// Vault has been disabled
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        Disable,

        /// <summary>
        /// Vault has been opened before the programmed opening time
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        EarlyToOpen,

        /// <summary>
        /// Vault security override has been activated
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        SecurityOverride,

        /// <summary>
        /// Vault interlock condition has occurred
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Interlock,

        /// <summary>
        /// Vault has detected a device has trouble
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        DeviceTroubleCondition,

        /// <summary>
        /// Vault has encountered a duress
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Duress,

        /// <summary>
        /// Vault has isolated all the zone inputs
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        ZonesIsolate,

        /// <summary>
        /// Vault has detected its door latch tampering
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        DoorLatchTamper,

        /// <summary>
        /// Vault has aborted the opening procedure and is alarming
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        OpenProcedureAbort,

        /// <summary>
        /// Vault has encountered an open request event
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        OpenRequest,

        /// <summary>
        /// Vault has encountered a lan disconnect event
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        LanDisconnect,
        
        /// <summary>
        /// Zones are in the vault fail the seismic test.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        SeismicTestFail,
        
        /// <summary>
        /// Zones are in the vault passed the seismic test.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        SeismicTestOk,

        // Names the Zendenex translators (077) use.
        AlarmIsolateIndication = 30,
        Armed = 31,
        ArmingFault = 32,
        BatteryFail = 33,
        BatteryTroubleFail = 34,
        BatteryTroubleOk = 35,
        ControllerBatteryFail = 36,
        ControllerBatteryOk = 37,
        ControllerInputAlarmActivated = 38,
        ControllerInputAlarmDeleted = 39,
        ControllerMainsFailed = 40,
        ControllerMainsFailureRestored = 41,
        ControllerMainsOk = 42,
        ControllerMemoryFault = 43,
        ControllerMemoryWarnings = 44,
        ControllerNoMSGFromAttached = 45,
        CoverClosedPoint = 46,
        CoverOpened = 47,
        Disarmed = 48,
        HoldUp = 49,
        InformationalEvent = 50,
        IntruderAlarm = 51,
        Isolated = 52,
        ModuleError = 53,
        None = 54,
        NotAllowed = 55,
        PersonalAlarm = 56,
        Trouble = 57,
        TroubleFail = 58,
        TroubleOk = 59,
    }
}
#pragma warning restore 618
