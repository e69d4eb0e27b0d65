/*
 * Lists every kind of controller event as one int-backed enum and tags most members with metadata
 * attributes. Each member up to ConfigurationChangeInProgress carries an EventLevel, and many also
 * carry an EventStatus of Restore, an ExternalApplicationUse label, Obsolete, or
 * EventAffectChildren and EventAffects. Values 0 through 148 come only from declaration order. The
 * later blocks are grouped by the subsystem whose names they hold and set explicit numbers from
 * 149 up. A few names in those blocks are aliases that reuse an earlier member's value instead of
 * adding a new number.
 */
using System;
using Solrovia.Diagnostics.Messages.Enums;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// The type-level tags bind the enum to the Controller object type and mark it UseInFilter.
    /// With no explicit base type the values are int, so the largest here, 290, is far from any
    /// limit.
    /// </summary>
    [EventObjectType(OpenAlveVikType.Controller)]
    [UseInFilter]
    public enum ControllerEventType
    {
        /// <summary>
        /// ShortStatus gets 0, the default of the type, so an uninitialised field or
        /// default(ControllerEventType) reads as ShortStatus rather than as "no event".
        /// EventAffectChildren appears on only four members: this one, Status, Offline and
        /// Blacklisted.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [EventAffectChildren]
        ShortStatus,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [EventAffectChildren]
        Status,
        /// <summary>
        /// CompleteStatus is 2 and, unlike ShortStatus and Status, carries no EventAffectChildren.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        CompleteStatus,
        /// <summary>
        /// Connected is 3, tagged Restore at Info level, and is one of the two members that Offline
        /// names in its EventAffects tags.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        Connected,
        /// <summary>
        /// Offline is 4. EventAffects is applied more than once here, which C# accepts only when
        /// that attribute class is declared with AllowMultiple set. The members it names are
        /// Connected and DialupActive.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [EventAffectChildren]
        [EventAffects(ControllerEventType.Connected)]
        [EventAffects(ControllerEventType.DialupActive)]
        [EventAffects(null)]
        [ExternalApplicationUse("Unison.P1")]
        Offline,
        /// <summary>
        /// UnrecognizedConnect is 5. The session-layer name UnrecognizedDevice further down equals
        /// this same value.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        UnrecognizedConnect,
        /// <summary>
        /// DataCommunicationFail is 6. Restore-tagged members occur at Info, Warning, Fail and
        /// Alarm levels, so EventStatus and EventLevel vary independently and neither can be
        /// inferred from the other.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        DataCommunicationFail,
        /// <summary>
        /// MasterKeyFail is 7 and can also be reached as ControllerOpenMasterKeyLogOnFail.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        MasterKeyFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        Xoff,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Tamper,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        TemperatureFail,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        Restart,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        CardDelete,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        CardDownload,
        /// <summary>
        /// ConfigurationUpload (14) and the three members after it carry only an EventLevel.
        /// Whether a member has an ExternalApplicationUse tag is decided member by member and does
        /// not follow from its level.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        ConfigurationUpload,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        ConfigurationDownload,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        LegacyGraphicStatusUpdate,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        LegacyCommunicationStatusUpdate,
        /// <summary>
        /// PasswordFail is 18. ControllerOpenPasswordLogOnFail is an alias with the same number.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        PasswordFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [EventAffectChildren]
        Blacklisted,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        ConfigurationChange,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        ConfigurationDownloadOk,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        UnsupportedAuthentication,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        LogOnFailBusy,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        LegacyBackupConnect,
        /// <summary>
        /// DialupActive is 25, tagged Restore at Info level, and is the second member listed in
        /// Offline's EventAffects tags.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        DialupActive,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        ReportingFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        ModemFail,
        /// <summary>
        /// GeneralFail is 28, and NotProcessed below is an alias for it. A value of 28 therefore
        /// cannot show which name was meant, and Enum.ToString on it may return either name.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        GeneralFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        FuseFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        SecondaryPortFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        TertiaryPortFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        BackupPortFail,
        /// <summary>
        /// PowerFail is 33. It is a separate value from PowerFailNew (79) and from PowerFailure
        /// (222) in the translator block, not an alias of either.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        PowerFail,
        /// <summary>
        /// SecondaryPowerFail (34) is at Alarm level, while the separate SecondaryPowerFail2 (117)
        /// is at Fail.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        SecondaryPowerFail,
        /// <summary>
        /// BatteryLow is 35, distinct from LowBattery (267) in the status-cache block.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        BatteryLow,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        VibrationDetectorsIsolate,
        /// <summary>
        /// ExpansionSlotOffline is 37 and carries no slot number. The numbered offline members
        /// begin at slot 2 with value 58.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        ExpansionSlotOffline,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        AlarmQueueFull,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        CcuDisconnected,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        ExpansionSlotFuseFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        ExpansionSlotIsolated,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        FinalSetFail,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        EepromError,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        GeneralStatusReport,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        NoHeartbeat,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        MasterKeyUpdate,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        FinalSetOk,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        ExternalEepromUpdate,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        InternalEepromUpdate,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        DeviceIsolateOnModeChange,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        DateTimeChange,
        /// <summary>
        /// TestPass (52) and TestFail (53) both sit at Info level. The fail case is not raised to
        /// Fail.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        TestPass,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        TestFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        DialOutFail,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        NoMasterKey,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        NoSessionKey,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        DialOnlyActivating,
        /// <summary>
        /// ExpansionSlot2Offline through ExpansionSlot6Offline hold 58 to 62 in order, so slot n
        /// maps to 56 + n; slot 4 gives 60. This run has no member for slot 1, and adding one
        /// inside it would shift every later implicit value.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot2Offline,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot3Offline,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot4Offline,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot5Offline,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot6Offline,
        /// <summary>
        /// BatteryFail is 63. BatteryFailure (160) and BatteryFault (161) in the translator block
        /// are separate numbers, not aliases.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        BatteryFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        BatteryMissing,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        AllPointsSealed,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        AllPointsDeisolate,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        AllOutputsOff,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        AllPowerNormal,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        FullSeal,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        PowerSupplyWarning,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        GmsConnect,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        Isolate,
        /// <summary>
        /// The six fuse-fail members run contiguously from 73 to 78, so slot n maps to 72 + n; slot
        /// 3 is 75. Inserting a member inside the run breaks that pattern and renumbers everything
        /// after it.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot1FuseFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot2FuseFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot3FuseFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot4FuseFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot5FuseFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot6FuseFail,
        /// <summary>
        /// PowerFailNew is 79. It sits between the fuse-fail run and the isolated run and has its
        /// own value, separate from PowerFail.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        PowerFailNew,
        /// <summary>
        /// The six isolated members run from 80 to 85, so slot n maps to 79 + n; slot 5 is 84.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot1Isolated,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot2Isolated,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot3Isolated,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot4Isolated,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot5Isolated,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        ExpansionSlot6Isolated,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        DatabaseFull,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        TemporaryAccessLevelDeleted,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        DatabaseNearFull,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        ShutDown,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        AutoSetDevicesFail,
        /// <summary>
        /// Warning1 (91) and Warning2 (92) are Obsolete, so any use compiles with a warning
        /// carrying the given message. They must stay in place, because deleting either would pull
        /// every later implicit value down by one.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Please use 'AreaEventMessage.AlarmUserTimeout'")]
        Warning1,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Please remove this event. It is never generated")]
        Warning2,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        OpenProcedureAbort,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        DatabaseDenied,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        EepromChecksumError,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        EepromSectorErased,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        DialupNumberNotProgrammed,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        ExpansionSlotRestart,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        SoftwareInvalidatedInOtherChip,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        WebConnect,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use ControllerEventType.LogOnFromExternalDevice.")]
        UserLogOnForConnectedDevice,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Never generated.")]
        InvalidIdOrPassword,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        RemoteMaintenanceReport,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        ConfigurationFail,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        LicenseGraceExpiryWarning,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        LicenseGracePeriodStarted,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        LicenseGracePeriodEnded,
        /// <summary>
        /// DimmMemoryCardFaulty is 108 and points callers to MemoryCardFail. That member is a
        /// separate value, 129, so switching over changes the number produced and not just the
        /// name.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Please use MemoryCardFail.")]
        DimmMemoryCardFaulty,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        SoftwareVersionError,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        DeviceTypeInvalid,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        CommunicationsReset,
        /// <summary>
        /// The four obsolete SoftwareDownload members hold 112 to 115 and point to the single
        /// SoftwareDownload member at 122. Moving callers across changes the number they emit.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use SoftwareDownload.")]
        SoftwareDownloadStarted,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use SoftwareDownload.")]
        SoftwareDownloadFinished,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use SoftwareDownload.")]
        SoftwareDownloadPreparing,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use SoftwareDownload.")]
        SoftwareDownloadAllComplete,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        KeySwitch,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        SecondaryPowerFail2,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        GsmCommunicationFail,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        NotRespondingOnGsm,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        NotRespondingOnDataLine,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        ParameterSet,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        SoftwareDownload,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        CommunicationTestFail,
        /// <summary>
        /// CommunicationTestSuccess is 124 and is the only member tagged with level Good.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Good)]
        [ExternalApplicationUse("Unison.P2")]
        CommunicationTestSuccess,
        /// <summary>
        /// BatteryTestStart (125) and BatteryTestEnd (126) are obsolete in favour of
        /// BatteryTestInProgress (135). That replacement carries Restore, which neither of these
        /// has.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [Obsolete("Use ControllerEventType.BatteryTestInProgress")]
        BatteryTestStart,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [Obsolete("Use ControllerEventType.BatteryTestInProgress")]
        BatteryTestEnd,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        LogOn,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        MemoryCardDetected,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        MemoryCardFail,
        /// <summary>
        /// DataTransferFail is 130. Both ControllerDataTransferFailure and DataTransferStop equal
        /// it, so three names share this number.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        DataTransferFail,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        Decommissioned,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        Delete,
        /// <summary>
        /// Here EventLevel is written before EventStatus. Attribute order on a member carries no
        /// meaning in C#, so this is the same tagging as on the other Restore members.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        LicenseGracePeriod,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        LicenseInvalid,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        BatteryTestInProgress,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        ListenInConnect,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        ListenInConnectFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        ListenInAudioConnect,
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        BatteryChargerFail,
        /// <summary>
        /// LanDisconnect is 140 and is tagged Restore at Info level, not at a failure level.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        LanDisconnect,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        InternalBatteryFail,
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Fail)]
        BatteryTestFail,
        /// <summary>
        /// ConnectionPoll is 143 and is the only member whose level is None.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.None)]
        ConnectionPoll,
        /// <summary>
        /// ConfigurationChangeInProgress is 144. It is the last member with any attributes, and the
        /// only one with the P3 ExternalApplicationUse label.
        /// </summary>
        [EventLevel(Solrovia.Diagnostics.Messages.Enums.EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P3")]
        ConfigurationChangeInProgress,

        // Names the heartbeat monitor uses.
        CommsConnected,
        /// <summary>
        /// CommsConnected (145) through ProvisionedOnline (148) carry no attributes. Every member
        /// from here to the end of the enum is likewise untagged.
        /// </summary>
        CommsDisconnected,
        SlaveRCUBypassed,
        /// <summary>
        /// ProvisionedOnline is the last implicit value, 148, and the translator block starts at
        /// 149. A member inserted anywhere above would push this to 149. C# silently allows
        /// duplicate enum values, so it would then equal AnalogInputInAlarm.
        /// </summary>
        ProvisionedOnline,

        // Names the Zendenex translators (077) use.
        AnalogInputInAlarm = 149,
        /// <summary>
        /// From AnalogInputInAlarm on, values are explicit, so these names keep their numbers
        /// whatever is added above. Each new name still needs a number no other member uses.
        /// </summary>
        AntiPassback = 150,
        AnyActive = 151,
        AnyEnclosureTamper = 152,
        AnyFault = 153,
        AnyPointAlarm = 154,
        AnyPointIsolate = 155,
        AnyTest = 156,
        AuthInvalid = 157,
        AuthTampered = 158,
        AuthValid = 159,
        BatteryFailure = 160,
        BatteryFault = 161,
        ChangeDisconnectOk = 162,
        Close = 163,
        CommsDeviceBatteryRestore = 164,
        CommsDevicePowerFailure = 165,
        CommsDevicePowerRestore = 166,
        CommsViewerDownload = 167,
        CommsViewerUpload = 168,
        CommunicationPathSlot1Active = 169,
        CommunicationPathSlot2Active = 170,
        CommunicationPathSlot4Active = 171,
        CommunicationsFailed = 172,
        CommunicationsLineFailed = 173,
        CommunicationsTampered = 174,
        /// <summary>
        /// ConnectionFailed (175) and ConnectionFailure (176) are two separate values despite the
        /// near-identical names, so code matching one will not see the other.
        /// </summary>
        ConnectionFailed = 175,
        ConnectionFailure = 176,
        ConnectionOk = 177,
        ControllerNoConnect = 178,
        DiallerExtensionVersion = 179,
        DoorInUse = 180,
        ExpansionIOTest = 181,
        ExpansionIOVersionOffline = 182,
        ExpiredCard = 183,
        FirmwareUpload = 184,
        Fw755Slot1SwitchOffline = 185,
        Fw755Slot2SwitchOffline = 186,
        IPConfiguration = 187,
        IPModuleFailure = 188,
        IPModuleRestart = 189,
        IPModuleSlot3Offline = 190,
        IPModuleSlot4Offline = 191,
        IPStaticAddressFailure = 192,
        InputInAlarm = 193,
        InputNotInAlarm = 194,
        IoPresence = 195,
        LegacyCommunicationsStatus = 196,
        LegacyGraphicStatus = 197,
        LicenseCheck = 198,
        LicenseGraceEntered = 199,
        LicenseGraceExpired = 200,
        /// <summary>
        /// LicenseGraceExpiring (201) and the other LicenseGrace names here are distinct from
        /// LicenseGraceExpiryWarning (105) and LicenseGracePeriodStarted (106) above.
        /// </summary>
        LicenseGraceExpiring = 201,
        ListenInAudioDisconnect = 202,
        ListenInAudioRequest = 203,
        LocalSystemAlarm = 204,
        LocalSystemReminded = 205,
        ModuleStateChange = 206,
        NoAccessRights = 207,
        NoPINCode = 208,
        NotInitialised = 209,
        NotStandard = 210,
        Okay = 211,
        Open = 212,
        OpenCommunicationPath = 213,
        OpenCommunicationPathCommtimer = 214,
        OpenDuress = 215,
        Passback = 216,
        PhysicalAnalogInputInAlarm = 217,
        PhysicalPointInAlarm = 218,
        PhysicalPointState = 219,
        PointActive = 220,
        PointIsolate = 221,
        PowerFailure = 222,
        /// <summary>
        /// Reboot is 223, a different value from Restart (11).
        /// </summary>
        Reboot = 223,
        ReportingFailed = 224,
        Slot1Alarm = 225,
        Slot1NotHealthy = 226,
        Slot2NotHealthy = 227,
        SlotAlarm = 228,
        SoftwareUpload = 229,
        SpareNote4 = 230,
        Supervised = 231,
        SystemInAlarm = 232,
        TamperIsolated = 233,
        Test = 234,
        /// <summary>
        /// UpdateAlsSoftware is 235 and closes the translator run. Values 149 to 235 are
        /// contiguous, and the operator-command block continues at 236.
        /// </summary>
        UpdateAlsSoftware = 235,

        // Names the OpenSolrovia session layer (063) uses.
        NotProcessed = GeneralFail,
        /// <summary>
        /// These session-layer names are set to an existing member rather than a number, so they
        /// add no new values. A switch cannot have case labels for both an alias and its target,
        /// because they are the same constant. The alias fields carry no attributes of their own,
        /// so reflecting on the alias field finds no EventLevel even though its target has one.
        /// </summary>
        ControllerOpenMasterKeyLogOnFail = MasterKeyFail,
        ControllerOpenPasswordLogOnFail = PasswordFail,
        UnrecognizedDevice = UnrecognizedConnect,
        ControllerDataTransferFailure = DataTransferFail,
        /// <summary>
        /// DataTransferStop is the third name for 130, after DataTransferFail and
        /// ControllerDataTransferFailure.
        /// </summary>
        DataTransferStop = DataTransferFail,

        // Names the operator commands (037) use.
        AccessDenied = 236,
        EnunciatorInputPointRestored = 237,
        ForcedDoorDuringArmed = 238,
        ForcedDoorDuringDisarmed = 239,
        RequestToExitAlarm = 240,
        RequestToExitCancelled = 241,
        /// <summary>
        /// TamperAlarmDetected is 242, distinct from Tamper (9) and from TamperOpen (283).
        /// </summary>
        TamperAlarmDetected = 242,

        // Names the status cache (048) uses.
        CentralConnectionStatus = 243,
        CommandCompleted = 244,
        CommandFailed = 245,
        CommandReceipt = 246,
        /// <summary>
        /// CommunicationFail (247) and CommunicationFailure (248) are separate values, and both
        /// differ from CommunicationsFailed (172).
        /// </summary>
        CommunicationFail = 247,
        CommunicationFailure = 248,
        ConnectionClosed = 249,
        ConnectionError = 250,
        ConnectionStarted = 251,
        ConnectionStateChange = 252,
        ConnectionStatus = 253,
        ControllerConnectFail = 254,
        /// <summary>
        /// ControllerConnected is set to 290, out of sequence between 254 and 255. The rest of the
        /// status-cache run climbs from 243 to 285 and the rules engine takes 286 and 287, so a new
        /// value must not reuse 290.
        /// </summary>
        ControllerConnected = 290,
        ControllerFirmware = 255,
        ControllerIsBackup = 256,
        ControllerIsDialType = 257,
        ControllerPing = 258,
        ControllerVerificationFailed = 259,
        DialConnFailed = 260,
        DisableApplicationCommunication = 261,
        EnableApplicationCommunication = 262,
        FirmwareUpgrade = 263,
        FuseFailure = 264,
        InternalFault = 265,
        LocalLoggedOff = 266,
        LowBattery = 267,
        LowVoltage = 268,
        /// <summary>
        /// MainsFail (269) and MainsFailure (270) are two distinct numbers, not aliases.
        /// </summary>
        MainsFail = 269,
        MainsFailure = 270,
        MemoryFailure = 271,
        NetworkFail = 272,
        OnlineStatus = 273,
        Overheat = 274,
        PowerSupplyFault = 275,
        RefreshStatus = 276,
        RemoteLoggedOff = 277,
        Reserved_0 = 278,
        Reset = 279,
        SecureIdentityVerified = 280,
        ServiceMode = 281,
        SoftwareDownloadStateChange = 282,
        TamperOpen = 283,
        TimeChanged = 284,
        /// <summary>
        /// TransferFailed is 285, a different value from DataTransferFail (130) and its aliases.
        /// </summary>
        TransferFailed = 285,

        // Names the rules engine (065) uses.
        ControllerCommissioned = 286,
        /// <summary>
        /// ControllerAuthenticationFailure is 287, the highest number in the last block but not in
        /// the enum, since ControllerConnected holds 290.
        /// </summary>
        ControllerAuthenticationFailure = 287,
    }
}
