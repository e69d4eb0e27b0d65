/*
 * Event codes for the digital receiver object type, tagged for filtering with a level and, on most
 * members, a Restore status. The first seven members take implicit values 0 to 6, so the explicit
 * block starting at ClosedCircuitHostage = 7 follows them without a gap.
 */
namespace Solrovia.Messaging.Enums
{
    [EventObjectType(OpenAlveVikType.DigitalReceiver)]
    [UseInFilterAttribute]
    public enum DigitalReceiverEventType
    {
        [EventLevel(EventLevelType.Good)]
        [EventStatus(EventStatusType.Restore)]
        Connected,

        /// <summary>
        /// Offline is tagged as affecting Standby, Connected and ActivePublisher. These attribute
        /// arguments are the enum values 2, 0 and 5, taken from declaration position.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        [EventAffects(Standby)]
        [EventAffects(Connected)]
        [EventAffects(ActivePublisher)]
        Offline,

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        Standby,

        [EventLevel(EventLevelType.Info)]
        FirmwareDownload,

        [EventLevel(EventLevelType.Warning)]
        [EventStatus(EventStatusType.Restore)]
        AlarmQueueFull,

        [EventLevel(EventLevelType.Info)]
        [EventStatus(EventStatusType.Restore)]
        ActivePublisher,

        [EventLevel(EventLevelType.Fail)]
        [EventStatus(EventStatusType.Restore)]
        CommunicationLineFail,

        // Names the Zendenex translators (077) use.
        ClosedCircuitHostage = 7,
        DigitalReceiverEvent = 8,

        // Names the status cache (048) uses.
        CommunicationFailure = 9,
        Disabled = 10,
        SystemStatus = 11,
        // Names the rules engine (065) uses.
        PortIdAdded = 12,
        Online = 13,
    }
}
