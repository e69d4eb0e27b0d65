namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Define UI display categories.
	/// </summary>
	public enum UnisonDisplaySubCategory
	{
		/// <summary> Basic settings</summary>
		BasicSettings,

		/// <summary> Normal schedule </summary>
	   	NormalSchedule,
		/// <summary> Area entry settings</summary>
		AreaEntrySettings,

		/// <summary> Area exit settings </summary>
		AreaExitSettings,

		/// <summary> Area operation </summary>
		AreaOperation,

		/// <summary> Timers</summary>
		Timers,

		/// <summary> Anti pass back settings</summary>
		AntipassbackSettings,

		/// <summary> Reader settings</summary>
		ReaderSettings,

		/// <summary> Door settings</summary>
		DoorSettings,

		/// <summary> Permanent schedule</summary>
		PermanentSchedule,

		/// <summary> Egress settings</summary>
		EgressSettings,

		/// <summary> Time settings</summary>
		TimeSettings,

		/// <summary> Alarm settings</summary>
		AlarmSettings,

		/// <summary> Accept LED settings</summary>
		AcceptLEDSettings,

		/// <summary> Denied LED settings</summary>
		DeniedLEDSettings,

		/// <summary> Buzzer</summary>
		Buzzer,

		/// <summary> Reporting settings</summary>
		ReportingSettings,

		/// <summary> Resistor settings</summary>
		ResistorSettings,

		/// <summary> Automatic integrity check</summary>
		AutomaticIntegrityCheck,

		/// <summary> Advanced settings</summary>
		AdvancedSettings,

		/// <summary> Area administration</summary>
		AreaAdministration,

		/// <summary> Device settings</summary>
		DeviceSettings,

		/// <summary> Auto create children</summary>
		AutoCreateChildren,

		/// <summary> Controller settings </summary>
		ControllerSettings,

		/// <summary> Network settings</summary>
		NetworkSettings,

		/// <summary> Tamper</summary>
		Tamper,

		/// <summary> Latch alarms</summary>
		LatchAlarms,

		/// <summary> General</summary>
		General,

		/// <summary> Sia over IP</summary>
		SiaOverIP,

		/// <summary> Gprs data usage</summary>
		GPRSDataUsage,

		/// <summary> Contact Id settings</summary>
		ContactIdSettings,

		/// <summary> Fallback reporting</summary>
		FallbackReporting,

		/// <summary> Web Server Settings</summary>
		WebServerSettings,

		/// <summary> Logging</summary>
		Logging,

		/// <summary> Area settings</summary>
		AreaSettings,

		/// <summary> Keypad</summary>
		Keypad,

		/// <summary> Keypad text strings</summary>
		KeypadTextStrings,

		/// <summary> Suspect device</summary>
		SuspectDevice,

		/// <summary> None</summary>
		None,

		/// <summary> Peer to peer </summary>
		PeerToPeer,

		/// <summary> Output settings </summary>
		OutputSettings,

		/// <summary> Elevator settings</summary>
		ElevatorSettings,

		/// <summary> Elevator floor controllers </summary>
		ElevatorFloorControllers,

		/// <summary> Floor destination selection </summary>
		FloorDestinationSelection,

		/// <summary> Floor monitoring </summary>
		FloorMonitoring,

		/// <summary> Apartment mode settings </summary>
		ApartmentModeSettings,

		/// <summary> Floors</summary>
		FloorSettings,

		/// <summary> VaultControllerSettings </summary>
		VaultControllerSettings,

		/// <summary> Communication settings</summary>
		CommunicationSettings,

		/// <summary> DialupProtocolOptions </summary>
		DialupProtocolOptions,

		/// <summary> Listen in settings </summary>
		ListenInSettings,
	}
}
