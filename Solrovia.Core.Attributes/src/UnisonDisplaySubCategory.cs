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

		// Names used by the configuration, contract and event classes.
		/// <summary> Accept </summary>
		Accept,

		/// <summary> Address </summary>
		Address,

		/// <summary> Alarm </summary>
		Alarm,

		/// <summary> Alarm Queue </summary>
		AlarmQueue,

		/// <summary> Alarm Verification </summary>
		AlarmVerification,

		/// <summary> Apartment </summary>
		Apartment,

		/// <summary> Area </summary>
		Area,

		/// <summary> Area Activity </summary>
		AreaActivity,

		/// <summary> Arming </summary>
		Arming,

		/// <summary> Asim Named Property Controller Text </summary>
		AsimNamedPropertyControllerText,

		/// <summary> Automation Control </summary>
		AutomationControl,

		/// <summary> Basic </summary>
		Basic,

		/// <summary> Contact Id </summary>
		ContactId,

		/// <summary> Control Output </summary>
		ControlOutput,

		/// <summary> Denied </summary>
		Denied,

		/// <summary> Device </summary>
		Device,

		/// <summary> Device Data </summary>
		DeviceData,

		/// <summary> Dial Up </summary>
		DialUp,

		/// <summary> Door </summary>
		Door,

		/// <summary> Egress </summary>
		Egress,

		/// <summary> Elevator </summary>
		Elevator,

		/// <summary> Elevator Controllers </summary>
		ElevatorControllers,

		/// <summary> Elevator Installation </summary>
		ElevatorInstallation,

		/// <summary> Entry Delay Extension </summary>
		EntryDelayExtension,

		/// <summary> Entry Exit Delays </summary>
		EntryExitDelays,

		/// <summary> Exit Delays </summary>
		ExitDelays,

		/// <summary> Fallback Heartbeat Reporting </summary>
		FallbackHeartbeatReporting,

		/// <summary> Floors </summary>
		Floors,

		/// <summary> General Control </summary>
		GeneralControl,

		/// <summary> Gprs Messaging </summary>
		GprsMessaging,

		/// <summary> Id </summary>
		Id,

		/// <summary> In Coming </summary>
		InComing,

		/// <summary> Inovonics </summary>
		Inovonics,

		/// <summary> Input </summary>
		Input,

		/// <summary> Input Supervision </summary>
		InputSupervision,

		/// <summary> Inputs </summary>
		Inputs,

		/// <summary> Keypad Language </summary>
		KeypadLanguage,

		/// <summary> Keypad Settings </summary>
		KeypadSettings,

		/// <summary> Language </summary>
		Language,

		/// <summary> Language Keypad Display </summary>
		LanguageKeypadDisplay,

		/// <summary> Latching Offline </summary>
		LatchingOffline,

		/// <summary> Latching Alarms </summary>
		Latching_Alarms,

		/// <summary> Lock </summary>
		Lock,

		/// <summary> Logic </summary>
		Logic,

		/// <summary> Loop Device </summary>
		LoopDevice,

		/// <summary> Modem </summary>
		Modem,

		/// <summary> Name </summary>
		Name,

		/// <summary> Normal </summary>
		Normal,

		/// <summary> Offline Reporting </summary>
		OfflineReporting,

		/// <summary> Output </summary>
		Output,

		/// <summary> Passback </summary>
		Passback,

		/// <summary> Peer to Peer </summary>
		Peer_to_Peer,

		/// <summary> Power Supply Type </summary>
		PowerSupplyType,

		/// <summary> Reader </summary>
		Reader,

		/// <summary> Relationship </summary>
		Relationship,

		/// <summary> Resistor Value </summary>
		ResistorValue,

		/// <summary> Serial Port484 </summary>
		SerialPort484,

		/// <summary> Setting </summary>
		Setting,

		/// <summary> Startup </summary>
		Startup,

		/// <summary> TReader Message Table </summary>
		TReaderMessageTable,

		/// <summary> Tab11 </summary>
		Tab11,

		/// <summary> Tree Items </summary>
		TreeItems,

		/// <summary> Unused </summary>
		Unused,

		/// <summary> User </summary>
		User,

		/// <summary> Vault Controllers </summary>
		VaultControllers,

		/// <summary> Web Settings </summary>
		WebSettings,
	}
}
