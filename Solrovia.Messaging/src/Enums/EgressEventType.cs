/*
 * Egress event codes, each tagged with a level for filtering. The three members after ShortStatus
 * and Status are obsolete and point to DoorEventType members, so any use compiles with a warning
 * while the values 2 to 4 remain defined.
 */
namespace Solrovia.Messaging.Enums
{
	[UseInFilter]
	[EventObjectType(OpenAlveVikType.Egress)]
	public enum EgressEventType
	{
		[EventLevel(EventLevelType.Info)]
		ShortStatus = 0,//Do not change.

		[EventLevel(EventLevelType.Info)]
		Status = 1,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		[System.Obsolete("Please use DoorEventType.EgressActive")]
		Active = 2,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
		[System.Obsolete("Please use DoorEventType.EgressDisable")]
		Disable = 3,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
		[System.Obsolete("Please use DoorEventType.EgressTamper")]
		Tamper = 4,//Do not change.
	}
}
