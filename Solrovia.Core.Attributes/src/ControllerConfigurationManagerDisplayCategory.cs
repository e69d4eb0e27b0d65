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

        // Categories named by the configuration classes.
        /// <summary> Access Control </summary>
        AccessControl = 4001,

        /// <summary> Adminstration </summary>
        Adminstration = 4002,

        /// <summary> Alarm </summary>
        Alarm = 4003,

        /// <summary> Alarm Messaging </summary>
        AlarmMessaging = 4004,

        /// <summary> Alarm Messaging 1 </summary>
        AlarmMessaging_1 = 4005,

        /// <summary> Alarm Servers 1 </summary>
        AlarmServers_1 = 4006,

        /// <summary> Alarms </summary>
        Alarms = 4007,

        /// <summary> All Valid Brands </summary>
        AllValidBrands = 4008,

        /// <summary> Analogue </summary>
        Analogue = 4009,

        /// <summary> Area </summary>
        Area = 4010,

        /// <summary> Area Privileges </summary>
        AreaPrivileges = 4011,

        /// <summary> Areas Alarm Confirmation </summary>
        AreasAlarmConfirmation = 4012,

        /// <summary> Areas Timer </summary>
        AreasTimer = 4013,

        /// <summary> Buzzer </summary>
        Buzzer = 4014,

        /// <summary> CCFKeypad Text Languages </summary>
        CCFKeypadTextLanguages = 4015,

        /// <summary> Category3001 </summary>
        Category3001 = 4016,

        /// <summary> Category 3001 </summary>
        Category_3001 = 4017,

        /// <summary> Communications3 </summary>
        Communications3 = 4018,

        /// <summary> Compliance 1 </summary>
        Compliance_1 = 4019,

        /// <summary> Conditions Battery Normal Conditions </summary>
        ConditionsBatteryNormalConditions = 4020,

        /// <summary> Conditions Input Supply Normal Conditions </summary>
        ConditionsInputSupplyNormalConditions = 4021,

        /// <summary> Conditions Power Supply Normal Conditions </summary>
        ConditionsPowerSupplyNormalConditions = 4022,

        /// <summary> Conditions Power Supply Operational Monitoring </summary>
        ConditionsPowerSupplyOperationalMonitoring = 4023,

        /// <summary> Connections </summary>
        Connections = 4024,

        /// <summary> Contact Id </summary>
        ContactId = 4025,

        /// <summary> Controller </summary>
        Controller = 4026,

        /// <summary> Device </summary>
        Device = 4027,

        /// <summary> Devices Open Port Devices </summary>
        DevicesOpenPortDevices = 4028,

        /// <summary> Door </summary>
        Door = 4029,

        /// <summary> Door IO </summary>
        DoorIO = 4030,

        /// <summary> Drivers </summary>
        Drivers = 4031,

        /// <summary> Ethernet </summary>
        Ethernet = 4032,

        /// <summary> Format Inovonics Host </summary>
        FormatInovonicsHost = 4033,

        /// <summary> GPRSData Usage Reporting Title </summary>
        GPRSDataUsageReporting_Title = 4034,

        /// <summary> Group </summary>
        Group = 4035,

        /// <summary> Hardware </summary>
        Hardware = 4036,

        /// <summary> High Speed Network Language Properties </summary>
        HighSpeed_NetworkLanguageProperties = 4037,

        /// <summary> IP IPv4 </summary>
        IP_IPv4 = 4038,

        /// <summary> IP Ports </summary>
        IP_Ports = 4039,

        /// <summary> Inovonics </summary>
        Inovonics = 4040,

        /// <summary> Input </summary>
        Input = 4041,

        /// <summary> Inputs </summary>
        Inputs = 4042,

        /// <summary> Key Pad Language </summary>
        KeyPadLanguage = 4043,

        /// <summary> Keypad </summary>
        Keypad = 4044,

        /// <summary> Keypad Language </summary>
        KeypadLanguage = 4045,

        /// <summary> Menu </summary>
        Menu = 4046,

        /// <summary> Modem Incoming Call </summary>
        ModemIncomingCall = 4047,

        /// <summary> Not Set </summary>
        NotSet = 4048,

        /// <summary> Operation Battery </summary>
        OperationBattery = 4049,

        /// <summary> Operation Power Supply Properties </summary>
        OperationPowerSupplyProperties = 4050,

        /// <summary> Option </summary>
        Option = 4051,

        /// <summary> Outputs Access </summary>
        OutputsAccess = 4052,

        /// <summary> Port </summary>
        Port = 4053,

        /// <summary> Power Saver </summary>
        PowerSaver = 4054,

        /// <summary> Power Supply0 General </summary>
        PowerSupply0General = 4055,

        /// <summary> Power Supply Battery Testing </summary>
        PowerSupplyBatteryTesting = 4056,

        /// <summary> Power Supply Battery Voltage Range </summary>
        PowerSupplyBatteryVoltageRange = 4057,

        /// <summary> Power Supply Input Supply Range </summary>
        PowerSupplyInputSupplyRange = 4058,

        /// <summary> Power Supply Temperature Range </summary>
        PowerSupplyTemperatureRange = 4059,

        /// <summary> Presence </summary>
        Presence = 4060,

        /// <summary> Presence Detection </summary>
        PresenceDetection = 4061,

        /// <summary> Program </summary>
        Program = 4062,

        /// <summary> Properties For Peer To Peer </summary>
        PropertiesForPeerToPeer = 4063,

        /// <summary> Properties For Sia IP </summary>
        PropertiesForSiaIP = 4064,

        /// <summary> Reader </summary>
        Reader = 4065,

        /// <summary> Security </summary>
        Security = 4066,

        /// <summary> Serial Communication </summary>
        SerialCommunication = 4067,

        /// <summary> Standard Card Confugiration </summary>
        StandardCardConfugiration = 4068,

        /// <summary> System </summary>
        System = 4069,

        /// <summary> Text Only </summary>
        TextOnly = 4070,

        /// <summary> Text Only Type5 </summary>
        TextOnlyType5 = 4071,

        /// <summary> User Details </summary>
        UserDetails = 4072,

        /// <summary> User Privileges </summary>
        UserPrivileges = 4073,

        /// <summary> Vault Controller Properties </summary>
        VaultControllerProperties = 4074,

        /// <summary> Web Settings </summary>
        WebSettings = 4075,

        /// <summary> Live Resource Language </summary>
        LiveResourceLanguage = 4076,
	}
}
