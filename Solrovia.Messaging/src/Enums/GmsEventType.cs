namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enum containing supported GMS event types.
    /// </summary>
    [EventObjectType(OpenAlveVikType.Gms)]
    [UseInFilter]
    public enum GmsEventType
    {
        /// <summary>
        /// Event reported when the GMS has connection problems.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [EventAffects(GmsEventType.Xoff)]
        [EventAffects(GmsEventType.Standby)]
        [EventAffects(GmsEventType.Connected)]
        Offline,

        /// <summary>
        /// Event reported when a dial in connection was established successfully.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        DialInConnect,

        /// <summary>
        /// Event reported when communications is up and running on the GMS.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        Connected,

        /// <summary>
        /// Event reported when a GMS is isolated from the host.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        Isolate,

        /// <summary>
        /// Event reported when a GMS is set to Xoff (for InPro / P2KApi).
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        Xoff,

        /// <summary>
        /// Event reported when a GMS is set to standby (for InPro / P2KApi).
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        Standby,

        /// <summary>
        /// Event reported when a workstation which has this object selected, receives
        /// data from the server.
        /// </summary>
        [EventLevel(EventLevelType.Good)]
        WorkstationData,

        // Names the Zendenex translators (077) use.
        FactoryReset = 7,
        IsolatedInputEvent = 8,
        NetworkNormal = 9,
        Reserved = 10,
        Startup = 11,

        // Names the status cache (048) uses.
        FlowControl = 12,
        SystemStatusChanged = 13,

        // Name the rules engine (065) uses.
        Undefined = 14,
        // The connection event (Restore set while connected): the rules engine (065) names it Validate,
        // the protocol service (054) GMS_COMMS_STATUS.
        Validate = 15,
        GMS_COMMS_STATUS = Validate,
    }
}
