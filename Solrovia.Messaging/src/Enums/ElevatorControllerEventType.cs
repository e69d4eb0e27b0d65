namespace Solrovia.Messaging.Enums
{
	/// <summary>
	/// Numbers are fixed. New kinds start at 10.
	/// </summary>
	[UseInFilter]
	[EventObjectType(OpenAlveVikType.ElevatorController)]
	public enum ElevatorControllerEventType
	{
		[EventLevel(EventLevelType.Info)]
		ShortStatus = 0,//Do not change.

		[EventLevel(EventLevelType.Info)]
		Status = 1,//Do not change.

		/// <summary>
		/// The only kind here that affects children.
		/// </summary>
		[EventLevel(EventLevelType.Fail)]
		[EventStatus(EventStatusType.Restore)]
		[EventAffectChildren]
		[ExternalApplicationUse("Unison.P2")]
		Offline = 2,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P2")]
		Isolate = 3,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P2")]
		Tamper = 4,//Do not change.

		/// <summary>
		/// 5 and 6 are kept only to reserve their numbers, so PowerFail stays at 7.
		/// </summary>
		[EventLevel(EventLevelType.Warning)]
		[EventStatus(EventStatusType.Restore)]
		[System.Obsolete("Do not use this event.")]
		Unused1 = 5,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[EventStatus(EventStatusType.Restore)]
		[System.Obsolete("Do not use this event.")]
		Unused2 = 6,//Do not change.

		[EventLevel(EventLevelType.Fail)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P2")]
		PowerFail = 7,//Do not change.

		/// <summary>
		/// One-off events with no restore. A download or version error is not later cleared.
		/// </summary>
		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		SoftwareDownload = 8,//Do not change.

		[EventLevel(EventLevelType.Fail)]
		[ExternalApplicationUse("Unison.P2")]
		SoftwareVersionError = 9,//Do not change.

		// Names the Zendenex translators (077) use.
		AlarmTypeAlarm = 10,
		AlarmTypeWarning = 11,
		IsolationStatus = 12,
		ServerStatusChange = 13,
	}
}
