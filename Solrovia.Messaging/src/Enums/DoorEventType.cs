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

		// Names the Zendenex translators (077) use.
		ASRNotFound = 80,
		ASRTimeZoneNotValidForCard = 81,
		AccessGrantedManual = 82,
		AccessUnknown = 83,
		Access_Denied = 84,
		Access_Power = 85,
		Access_Supply = 86,
		Access_Supplyfail = 87,
		AjarAlarm = 88,
		Card = 89,
		Card_ACL_Restricted = 90,
		Card_Antipass_Restricted = 91,
		Card_Disabled = 92,
		Card_Disarmed_Restricted = 93,
		Card_Duress = 94,
		Card_Expired = 95,
		Card_Not_Held = 96,
		Card_PIN_Required = 97,
		Card_PortDisabled = 98,
		Card_Timezone_Restricted = 99,
		Card_Wrong_Code = 100,
		Closed = 101,
		ContactBad = 102,
		ContactIsolated = 103,
		DCU_Power = 104,
		DeviceOnLine = 105,
		DifferentCardOnReader = 106,
		DifferentCardOnTimeOut = 107,
		DoorController_Tamper = 108,
		DoorInMessage = 109,
		DoorTampered = 110,
		Door_Forced = 111,
		Door_Forcedstats = 112,
		Door_HeldOpenstats = 113,
		Door_Open = 114,
		Door_Open_On_Access_Denied = 115,
		Door_Openstats = 116,
		Driver_Problem = 117,
		ExitBattStateRestored = 118,
		ExitDbattState = 119,
		ExitDoor_Openstats = 120,
		ExitReader_ACL_Restricted = 121,
		ExitReader_DifferentCardOnTimeOut = 122,
		ExitReader_DoorOpenOnAccessDenied = 123,
		ExitReader_LockClosed = 124,
		ExitReader_Occupancy = 125,
		ExitReader_PINChange = 126,
		ExitReader_PINTimeout = 127,
		ExitReader_PortDisabled = 128,
		ExitReader_TimezoneFault = 129,
		ExitReader_Timezone_Restricted = 130,
		ForcedAlarm = 131,
		ForcedOpen = 132,
		GeneralRemoteGenericUnknownEventcode = 133,
		General_Error = 134,
		General_Isolation = 135,
		HeldOpen = 136,
		HeldOpenAlarm = 137,
		IllegalCode = 138,
		InputBattStateRestored = 139,
		InputDbattState = 140,
		InvalidOperationTimeZone = 141,
		Lift_Egress = 142,
		MemoryUpdate = 143,
		Opened = 144,
		Out_of_Range_Access_Denied = 145,
		PINTimeout = 146,
		Peripheral_Failure = 147,
		Peripheral_FailureStat = 148,
		PowerSupply_Mains = 149,
		PowerSupply_Mainsfail = 150,
		ReaderTampered = 151,
		Reader_Alternate = 152,
		Reader_LockClosed = 153,
		Reader_Lockdown = 154,
		Reader_Lowbattery = 155,
		Reader_Occupancy = 156,
		Reader_PINChange = 157,
		Reader_Restored = 158,
		Reader_Tamper = 159,
		RemoteAccess = 160,
		RemoteAccess_Stat = 161,
		Secure = 162,
		StrikeBad = 163,
		StrikeIsolated = 164,
		TimezoneFault = 165,
		TwoPersonRule = 166,
		Unsecure = 167,
		WatchdogResetState = 168,
		WrongATS = 169,
		WrongCardFormatHSY = 170,
		WrongTimeZone = 171,
		ZM1_MainsPower = 172,
		ZM1_Online = 173,

		// Names the operator commands (037) use.
		DoorForced = 174,
		DoorHeld = 175,
		DoorLatched = 176,
		DoorLockRestored = 177,
		DoorOffNormal = 178,
		DoorRestored = 179,
		DoorRexActivation = 180,
		DoorRexDeactivation = 181,
		DoorRexStuck = 182,
		DoorTimeObstructedOpenTooLong = 183,
		DoorUnlatched = 184,
		DoorUnlocked = 185,
		EnterStatus = 186,
		EntryDoorContact = 187,
		EntryRexDevice = 188,
		EntryStrikeRelay = 189,
		ExitDoorContact = 190,
		ExitStatus = 191,
		RtuStatus = 192,
		WholeDoor = 193,

		// Names the status cache (048) uses.
		FloatingAlarm = 194,
		ForceEntry = 195,
		Lockdown = 196,
	}
}
