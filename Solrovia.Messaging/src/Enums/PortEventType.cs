/*
 * Defines the integer codes for port events and attaches attribute metadata to each member: level,
 * and for some a status, a child effect, an external-use tag or an obsolete mark. The enum has no
 * logic; other code reads these attributes. The first block counts up implicitly from ShortStatus
 * at 0 to StartFail at 23, and the later blocks are pinned explicitly from 24 to 46, so the two
 * ranges meet with no gap or overlap. Inserting or removing a member in the implicit block shifts
 * every later implicit value. It can also make one equal an explicit value, which C# accepts
 * without complaint.
 */
namespace Solrovia.Messaging.Enums
{
    using System;

    /// <summary>
    /// Port event classifications.
    /// <para>
    /// Levels are assigned arbitrarily.
    /// </para>
    /// </summary>
    [UseInFilter]
    [EventObjectType((OpenAlveVikType)14)]
    public enum PortEventType : int
    {
        /// <summary>
        /// ShortStatus is 0, so it is the value an uninitialised PortEventType field holds.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ShortStatus,

        /// <summary>
        /// Status, Offline and Disable are the only members here marked EventAffectChildren;
        /// ShortStatus is not.
        /// </summary>
        [EventAffectChildren]
        [EventLevel(EventLevelType.Info)]
        Status,

        [EventAffectChildren]
        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        Offline,

        [EventLevel(EventLevelType.Fail)]
        LinkFail,

        [EventAffectChildren]
        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P2")]
        Disable,

        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        Tamper,

        /// <summary>
        /// Obsolete members keep their positions because removing one would renumber every implicit
        /// member after it; Unused1 holds 6 and Unused2 holds 9.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [Obsolete("Do not use this event.")]
        Unused1,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        ReportingFail,

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        LanDisconnect,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        [Obsolete("Do not use this event.")]
        Unused2,

        [EventLevel(EventLevelType.Alarm)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        GeneralFail,

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        [ExternalApplicationUse("Unison.P1")]
        Isolate,

        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        LoopedBackOrEchoed,

        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P1")]
        ExcessiveErrors,

        /// <summary>
        /// Using an Obsolete member produces a warning, not an error. Code that names
        /// UserLogOnForConnectedDevice (14), RequestScheduleOn (17), DeviceTest (18) or Test (19)
        /// still compiles.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use ControllerEventType.LogOnFromExternalDevice.")]
        UserLogOnForConnectedDevice,

        [EventLevel(EventLevelType.Info)]
        DialInConnect,

        [EventLevel(EventLevelType.Info)]
        DialOutConnect,

        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Unused. This event is not generated anymore.")]
        RequestScheduleOn,

        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use ControllerEventType.CommunicationPathTestOk.")]
        DeviceTest,

        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P1")]
        [Obsolete("Use ControllerEventType.CommunicationPathTestOk.")]
        Test,

        [EventLevel(EventLevelType.Info)]
        ConfigurationChange,

        [EventLevel(EventLevelType.Info)]
        TestPass,

        [EventLevel(EventLevelType.Info)]
        TestFail,

        /// <summary>
        /// StartFail is the last implicit member at 23. A new implicit member appended here would
        /// be 24 and share that value with ATRInputChanged.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        StartFail,

        // Names the Zendenex translators (077) use.
        ATRInputChanged = 24,
        AlarmInputChanged = 25,
        AuxASupplyDetail = 26,
        AuxASupplyFanDetail = 27,
        AuxBSupplyDetail = 28,
        AuxBSupplyFanDetail = 29,
        BatteryChargingChanged = 30,
        BatteryOrVoltageChanged = 31,
        BatterySupplyDetail = 32,
        BatterySupplyFanDetail = 33,
        ChargingFanChanged = 34,
        DCOutputChanged = 35,
        PointIsolate = 36,
        /// <summary>
        /// PortOffline (37) is a separate code from Offline (2), and like every explicit member it
        /// carries no attributes.
        /// </summary>
        PortOffline = 37,
        TemperatureChanged = 38,

        // Names the operator commands (037) use.
        Down = 39,
        Up = 40,

        // Names the ports (061) report for the port events of their layers.
        PortFailed = 41,
        Standby = 42,
        RemoteXoff = 43,
        SoftwareReset = 44,
        // Names the protocol service (054) uses.
        ConfigurationChanged = 45,
        DestinationUnreachable = 46,
    }
}
