namespace Solrovia.Core.Attributes
{
    /// <summary> Categories of the Controller Configuration Manager </summary>
	public enum ControllerConfigurationManagerDisplayCategory
	{
        /// <summary> unassigned </summary>
		UnAssigned = 0,

        #region PDS8003 categories

        /// <summary> Group bits 1 to 32 </summary>
		Identification = 1,

        /// <summary> Group bits 33 to 64 </summary>
		Connection = 2,

        /// <summary> Group bits 65 to 96 </summary>
		Installation = 3,

        /// <summary> Group bits 97 to 128 </summary>
		General = 4,

        /// <summary> Group bits 129 to 160 </summary>
		Operation = 5,

        /// <summary> Group bits 161 to 192 </summary>
		Permissions = 6,

        /// <summary> Group bits 193 to 224 </summary>
		Ip = 7,

        /// <summary> Group bits 225 to 256 </summary>
		AntiPassback = 8,

        /// <summary> Group bits 257 to 288 </summary>
		UserSettings = 9,

        /// <summary> Group bits 289 to 320 </summary>
		UserPermissions = 10,

        /// <summary> Group bits 321 to 352 </summary>
		Areas = 11,

        /// <summary> Group bits 353 to 384 </summary>
		ProfileSettings = 12,

        /// <summary> Group bits 385 to 416 </summary>
		ScheduleSettings = 13,

        /// <summary> Group bits 417 to 448 </summary>
		Conditions = 14,

        /// <summary> Group bits 449 to 480 </summary>
		Actions = 15,

        /// <summary> Group bits 481 to 512 </summary>
		GprsAuthentication = 16,

        /// <summary> Group bits 1025 to 1056 </summary>
		Access = 17,

        /// <summary> Group bits 1057 to 1088 </summary>
		Reporting = 18,

        /// <summary> Group bits 2049 to 2080 </summary>
		ElevatorSettings = 19,
        #endregion PDS8003 categories

        /// <summary> Ports Configuration Page Categories </summary>
		PortsConfigurationPage = 1005,

        /// <summary> Ports Configuration Page Categories </summary>
        PortsConfigurationPageAperioIP = 1004,

        #region UAC8003 categories

        /// <summary> Keypads Ports Configuration Page Categories </summary>
		Keypads = 1001,

        /// <summary> Readers Ports Configuration Page Categories </summary>
		Readers = 1002,

        /// <summary> VaultControllerInterlocks Ports Configuration Page Categories </summary>
		VaultControllerInterlocks = 1003,

        /// <summary> Web group bits 1025 to 1056 </summary>
		Web = 2001,

        /// <summary> General collapsed </summary>
		GeneralCollapsed = 2002,

        /// <summary> Access collapsed </summary>
		AccessCollapsed = 2003,

        /// <summary> AntiPassback group bits 129 to 160 </summary>
		AntiPassbackCollapsed = 2004,

        /// <summary> Egress operation </summary>
		EgressOperation = 2005,
		
        /// <summary> Duress group</summary>
        Duress = 2006,
		
        /// <summary> Latch alarms group</summary>
		LatchAlarms = 2007,

        /// <summary> Reporting collapsed group</summary>
		ReportingCollapsed = 2008,

        /// <summary> Contact ID group</summary>
		ContactID = 2009,

        /// <summary> Sia over IP group</summary>
		SiaOverIP = 2010,

        /// <summary> Peer to peer group</summary>
		PeerToPeer = 2011,

        /// <summary> Suspect device group</summary>
		SuspectDevice = 2012,

        /// <summary> Strike group</summary>
		Strike = 2013,

		/// <summary> Power supply input voltage range group</summary>
		PowerSupplyInputVoltageRange = 2014,
		/// <summary> Temperature range group</summary>
		TemperatureRange = 2015,
		/// <summary> Battery general configuration category</summary>
		BatteryGeneralConfiguration = 2016,
		/// <summary> Battery voltage range group</summary>
		BatteryVoltageRange = 2017,
		/// <summary> Battery testing group</summary>
		BatteryTesting = 2018,
		
        /// <summary> Alarm confirmation</summary>
        AlarmConfirmation = 2019,

        /// <summary> Timers group </summary>
		Timers = 2020,

        /// <summary> Lockout </summary>
		Lockout = 2021,

        /// <summary> Gprs group </summary>
		Gprs = 2022,

        /// <summary> Expressions group </summary>
		Expressions = 2023,
	    
        /// <summary> Logging group </summary>
		Logging = 2024,
		
        /// <summary> Accept led control group </summary>
		AcceptLedControl = 2025,

        /// <summary> Denied led control group </summary>
		DeniedLedControl = 2026,

        /// <summary> Buzzer control group </summary>
		BuzzerControl = 2027,
		
        /// <summary> Listen in group</summary>
		ListenIn = 2028,

        /// <summary> Advanced group </summary>
		Advanced = 2029,

		/// <summary> Automatic integrity check category</summary>
		AutomaticIntegrityCheck = 2030,

        /// <summary> Ajar alarm settings </summary>
		AjarAlarms = 2031,

		/// <summary> Hidden category</summary>
		Hidden = 2032,

        #endregion UAC8003 categories

        #region PDS8002A categories

        /// <summary> Keypad text category </summary>
        KeypadText = 3001,

        #endregion PDS8002A categories
	}
}
