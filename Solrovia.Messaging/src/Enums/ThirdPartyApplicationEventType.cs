#pragma warning disable 618
namespace Solrovia.Messaging.Enums
{

    /// <summary>
    /// Third party application event types
    /// </summary>
    [EventObjectType(OpenAlveVikType.ThirdPartyApplication)]
    [UseInFilter]
    public enum ThirdPartyApplicationEventType
    {
        /// <summary>
        /// Third party applications short status
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ShortStatus,

        /// <summary>
        /// Third party application status changed
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        Status,

        /// <summary>
        /// Third party application is offline
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [EventAffects(ThirdPartyApplicationEventType.Xoff)]
        Offline,

        /// <summary>
        /// Third party application is XOFF
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        Xoff,

        /// <summary>
        /// Third party application is selected and active for distribution.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        ActiveConsumer,

        // Names the Zendenex translators (077) use.
        Fire = 5,

        // Names the status cache (048) uses.
        FlowControl = 6,
        // The connection event (Restore set while connected): the rules engine (065) names it
        // ConnectionIDChanged, the protocol service (054) TPA_COMMS_STATUS.
        ConnectionIDChanged = 7,
        TPA_COMMS_STATUS = ConnectionIDChanged,
    }
}
#pragma warning restore 618
