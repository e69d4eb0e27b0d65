namespace Solrovia.Messaging.Enums
{
    using Solrovia.Core.Contracts;

    /// <summary>
    /// Defines the different types of base station events.
    /// </summary>
    [UseInFilter(@".*className=BaseStationEventMessage;")]
    [EventObjectType(OpenAlveVikType.BaseStation)]
    public enum BaseStationEventType
    {
        /// <summary>
        /// Used to report a connection to the base station.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Good)]
        Connected = 0,

        /// <summary>
        /// Used to report an offline base station connection.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [EventAffects(BaseStationEventType.Xoff)]
        [EventAffects(BaseStationEventType.Standby)]
        [EventAffects(BaseStationEventType.Connected)]
        [EventAffects(BaseStationEventType.ActivePublisher)]
        Offline = 1,

        /// <summary>
        /// Used to report an active base station connection on standby.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        Standby = 2,

        /// <summary>
        /// Used to notify an operator to perform a base station backup.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        ReminderBackup,

        /// <summary>
        /// Used to report a CPU failure.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        CpuOffline,

        /// <summary>
        /// Used to report that a cascade CPU is not responding.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        CascadeCpuOffline,

        /// <summary>
        /// Used to report the status of the base station.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        SystemBeacon,

        /// <summary>
        /// Used to report that the backup CPU is not responding.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        BackupCpuOffline,

        /// <summary>
        /// Used to report that the CPU does not detect the backup card.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        BackupOperation,

        /// <summary>
        /// Used to report that a line card has downloaded firmware from the base station.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        FirmwareDownload,

        /// <summary>
        /// Used to report that a failure has occurred within the base station polling and that the base station has halted operation.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        PollingHalted,

        /// <summary>
        /// Used to report excessive errors in the base station.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        ExcessiveErrors,

        /// <summary>
        /// Used to report that the alarm queue is full.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        AlarmQueueFull,

        /// <summary>
        /// Used to report that the base station dialup connected to a controller.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        DialConnect,

        /// <summary>
        /// Used to report that a slave CPU is not responding.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        SlaveCpuOffline,

        /// <summary>
        /// Used to report that a backup slave CPU is not responding.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        BackupSlaveCpuOffline,

        /// <summary>
        /// Used to report that a cascade slave CPU is not responding.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        CascadeSlaveCpuOffline,

        /// <summary>
        /// Used to report that a cpu has become the active publisher.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        ActivePublisher,

        /// <summary>
        /// Used to report that the base station has been flow controlled off by the host and is not able to accept alarms or commands.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        Xoff,

        /// <summary>
        /// Used to report a data communications failure.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        DataCommunicationFail,

        /// <summary>
        /// Used to report a modem failure.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        ModemFail,

        /// <summary>
        /// Used to report that the modem for the base station is busy dialing.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        DialBusy,

        /// <summary>
        /// Used to report that the database needs to be backed up.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        DatabaseUpdate,

        /// <summary>
        /// Used to indicate that a base station element (that has no summary command) needs to be instructed to resend its lost summary.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ControllerSummaryAvailable,

        /// <summary>
        /// Used to report that an operator has logged onto the system.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        LogOn,

        /// <summary>
        /// Used to report that a base station element has gone offline.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        ElementOffline,

        // Names the Zendenex translators (077) use.
        AcFailure = 26,
        Activity = 27,
        AuxiliaryOutput = 28,
        BaseStationBatteryLow = 29,
        BaseStationBatteryMalfunction = 30,
        BaseStationBatteryOK = 31,
        BaseStationCommOk = 32,
        BaseStationFault = 33,
        BaseStationPowerFault = 34,
        BatteryCharger = 35,
        BattesryOvercurrent = 36,
        Board = 37,
        ChassisIntrusion = 38,
        CommunicationResumed = 39,
        DialerFailure = 40,
        MidLevelCommunications = 41,
        PowerSupply1Failure = 42,
        PowerSupply2Failure = 43,
        RelayCardFailure = 44,
        Reminder = 45,
        WanPort1Failure = 46,
        WanPort2Failure = 47,

        // Names the status cache (048) uses.
        CommunicationFailure = 48,
        Disabled = 49,
        SystemStatus = 50,

        // Names the rules engine (065) uses.
        PortIdAdded = 51,
        Online = 52,
    }
}
