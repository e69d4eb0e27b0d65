using System;

namespace Solrovia.Messaging.Enums
{
	/// <summary>
	/// Every number is fixed and marked as such. New kinds go after the last one, each with an
	/// explicit number.
	/// </summary>
	[Serializable]
	[UseInFilter]
	[EventObjectType(OpenAlveVikType.Door)]
	public enum DoorEventType
	{
		[EventLevel(EventLevelType.Info)]
		ShortStatus = 0,//Do not change.

		[EventLevel(EventLevelType.Info)]
		Status = 1,//Do not change.

		/// <summary>
		/// Unlock, Access, Block and Normal form one "DoorState" group. Each names the other three
		/// with EventAffects, so a new door state must be added to all four lists and named in its
		/// own.
		/// </summary>
		[EventLevel(EventLevelType.Info)]
		[EventAffects(Access)]
		[EventAffects(Block)]
		[EventAffects(Normal)]
		[EventStatus("DoorState")]//Do not change.
		[ExternalApplicationUse("Unison.P1")]
		Unlock = 2,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[EventAffects(Unlock)]
		[EventAffects(Block)]
		[EventAffects(Normal)]
		[EventStatus("DoorState")]//Do not change.
		[ExternalApplicationUse("Unison.P1")]
		Access = 3,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[EventAffects(Unlock)]
		[EventAffects(Access)]
		[EventAffects(Normal)]
		[EventStatus("DoorState")]//Do not change.
		[ExternalApplicationUse("Unison.P1")]
		Block = 4,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[EventAffects(Unlock)]
		[EventAffects(Access)]
		[EventAffects(Block)]
		[EventStatus("DoorState")]//Do not change.
		[ExternalApplicationUse("Unison.P1")]
		Normal = 5,//Do not change.

		/// <summary>
		/// From here on, Restore kinds stay open until cleared, while kinds without it, such as the
		/// access results, are single events.
		/// </summary>
		[EventLevel(EventLevelType.Warning)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
		ContactDisable = 6,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P2")]
		StrikeDisable = 7,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P2")]
		Interlock = 8,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
		Force = 9,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
		Ajar = 10,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P2")]
		ContactTrouble = 11,//Do not change.

		/// <summary>
		/// Kept only to hold 12; do not reuse it.
		/// </summary>
		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[Obsolete("Do not use this event.")]
		Unused1 = 12,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P2")]
		SupervisoryAjar = 13,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P2")]
		SupervisoryForce = 14,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P2")]
		SupervisoryDoorContactTamper = 15,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
		Tamper = 16,//Do not change.

		/// <summary>
		/// Kept for its number 17, even though the door does not raise it.
		/// </summary>
		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
        [Obsolete("Please remove. Door cannot generate this event.")]
		Offline = 17,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
		Isolate = 18,//Do not change.

		[EventLevel(EventLevelType.Fail)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
		StrikeAlarm = 19,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		EgressActive = 20,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
		EgressDisable = 21,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P1")]
		EgressTrouble = 22,//Do not change.

		/// <summary>
		/// The access results from 23 to 56 are single events with no restore. Granted results are
		/// Info, except duress, which is Alarm; denials are Warning.
		/// </summary>
		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		AccessGranted = 23,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[ExternalApplicationUse("Unison.P2")]
		AccessGrantedUnderDuress = 24,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		AccessGrantedPinOnly = 25,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		AccessGrantedTimeAndAttendanceEntry = 26,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		AccessGrantedTimeAndAttendanceExit = 27,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		AccessGrantedQueuing = 28,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		AccessGrantedGuardTour = 29,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		AccessGrantedPendingCommand = 30,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedScheduleInvalid = 31,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedInvalidReader = 32,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedCardBlocked = 33,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedCardExpired = 34,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedInvalidPin = 35,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedInvalidDayType = 36,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedInvalidFacilityCode = 37,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedCardNotProgrammed = 38,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedInvalidIssueCode = 39,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedMaxCardTypeCount = 40,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedEscortRequired = 41,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedPassbackError = 42,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[ExternalApplicationUse("Unison.P2")]
		DualEntryPending = 43,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedInOutError = 44,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedSupervisorError = 45,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedCardCounterZero = 46,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedAlarmSetInArea = 47,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedPinOnly = 48,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedInvalidModeChange = 49,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedInvalidSecurityLevel = 50,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedCardTypeBlocked = 51,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedInvalidDualEntry = 52,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedCardLost = 53,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedCardCanceled = 54,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		[ExternalApplicationUse("Unison.P2")]
		AccessDeniedInterlocked = 55,//Do not change.

		/// <summary>
		/// The only denial in this range without an ExternalApplicationUse tag.
		/// </summary>
		[EventLevel(EventLevelType.Warning)]
		AccessDeniedReaderBlocked = 56,//Do not change.

		/// <summary>
		/// The spare input and strike kinds from 57 to 64 carry the P3 tag, but the output kinds 61
		/// and 62 do not.
		/// </summary>
		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P3")]
		SpareInputInTrouble = 57,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P3")]
		StrikeTrouble = 58,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P3")]
		SpareInputInActive = 59,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[EventStatus(EventStatusType.Restore)]
		Open = 60,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[EventStatus(EventStatusType.Restore)]
		SpareOutputInActive = 61,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[EventStatus(EventStatusType.Restore)]
		SpareOutputOutActive = 62,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P3")]
		SpareInputOutTrouble = 63,//Do not change.

		[EventLevel(EventLevelType.Alarm)]
		[EventStatus(EventStatusType.Restore)]
		[ExternalApplicationUse("Unison.P3")]
		SpareInputOutActive = 64,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[EventStatus(EventStatusType.Restore)]
		CardAndPinOperation = 65,//Do not change.

		[EventLevel(EventLevelType.Info)]
		[EventStatus(EventStatusType.Restore)]
		CardOperation = 66,//Do not change.

		/// <summary>
		/// The Legacy kinds from 67 to 76 sit beside the newer kinds of the same meaning; both sets
		/// keep their numbers.
		/// </summary>
		[EventLevel(EventLevelType.Info)]
		LegacyAccessGranted = 67,//Do not change.

		[EventLevel(EventLevelType.Info)]
		LegacyAccessGrantedAntiPassback = 68,//Do not change.

		/// <summary>
		/// Egress grant and denial are both Info, unlike the Warning-level card denials.
		/// </summary>
		[EventLevel(EventLevelType.Info)]
		AccessGrantedEgress = 69,//Do not change.

		[EventLevel(EventLevelType.Info)]
		AccessDeniedEgress = 70,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		LegacyAccessDeniedAntiPassback = 71,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		LegacyAccessDeniedCardBlocked = 72,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		LegacyAccessDeniedCardExpired = 73,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		LegacyAccessDeniedCardNotProgrammed = 74,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		LegacyAccessDeniedReaderBlocked = 75,//Do not change.

		[EventLevel(EventLevelType.Warning)]
		LegacyAccessDeniedScheduleInvalid = 76,//Do not change.

		[EventLevel(EventLevelType.Info)]
		AccessNotTaken = 77,//Do not change.

		[EventLevel(EventLevelType.Fail)]
		[EventStatus(EventStatusType.Restore)]
		SupervisoryStrikeAlarm = 78,//Do not change.

		/// <summary>
		/// Has no explicit value, so it takes 79 from the one before it. Moving it or inserting
		/// above it would change that number.
		/// </summary>
		[EventLevel(EventLevelType.Info)]
		EgressAccessNotTaken,//Do not change.
	}
}
