/*
 * Maps help screens and dialogs to integer help topic ids, where each member's int value is the
 * topic id in the help file. The ids form a nested decimal hierarchy, as in 200000000 > 200100000
 * > 200101000 > 200101010. The leading digit separates the ApplicationBase, AdminBase and
 * SiteManagerBase groups, the next digits pick a section and page, and the last digits pick a
 * sub-page. Every member has an explicit value, so reordering or moving members never changes an
 * id.
 */
namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// For code documentation
    /// The int value of each enum value is important for context help, as it represents the topic id in the help file.
    /// Refer to the Context_help_topic spreadsheet in common_service/common_files to see the topic id for each enum.
    /// </summary>
    public enum HelpTopicId
    {
        /// <summary>
        /// Zero is default(HelpTopicId), so a field or variable of this type that is never assigned
        /// reads as None. Zero falls outside every group range.
        /// </summary>
        None = 0,

        // GMS Administrator
        ApplicationBase = 100000000,

        // Security
        Security = 100100000,
        /// <summary>
        /// Pages under a section add a multiple of 1000 to the section id. For example, Security
        /// 100100000 plus 1000 gives SecurityLogOn 100101000, and plus 2000 gives
        /// SecurityPasswordReset.
        /// </summary>
        SecurityLogOn = 100101000,
        SecurityPasswordReset = 100102000,

        // GMS Administrator
        AdminBase = 200000000,

        // Admin
        AdminSecurity = 200100000,
        UserMaintenance = 200101000,
        /// <summary>
        /// Sub-pages step by 10 below their page: UserMaintenance 200101000 plus 10 is
        /// UserMaintenanceUser, and plus 20 is UserMaintenanceRole. This leaves unused values
        /// between neighbours.
        /// </summary>
        UserMaintenanceUser = 200101010,
        UserMaintenanceRole = 200101020,

        // Tasks
        Task = 200200000,
        TaskScheduler = 200201000,
        TaskSchedulerReport = 200201010,
        TaskSchedulerCommand = 200201020,
        TaskCommandController = 200201030,
        TaskCommandDoor = 200201040,
        TaskCommandEgress = 200201050,
        TaskCommandInput = 200201060,
        TaskCommandOutput = 200201070,
        TaskCommandReader = 200201080,
        TaskCommandDoorController = 200201090,
        /// <summary>
        /// The scheduler's sub-pages run on by tens past 200201090 to 200201110, then jump to
        /// 200201200 for TaskSchedulerWindows.
        /// </summary>
        TaskSchedulerDatabase = 200201100,
        TaskDatabaseBackup = 200201110,
        TaskSchedulerWindows = 200201200,

        // Communication
        Communication = 200300000,
        CommunicationProtocolService = 200301000,
        CommunicationProtocolServiceDetail = 200301010,
        DigitalReceiverTemplateManager = 200301020,
        CommunicationPortGroup = 200302000,
        CommunicationPortGroupConnection = 200302010,
        ControllerPortGroupMaintenance = 200302020,
        /// <summary>
        /// These two step by 2 and 3 off ControllerPortGroupMaintenance 200302020 instead of by 10,
        /// so 200302021 stays unused between them.
        /// </summary>
        ControllerPortGroupMoveMaintenance = 200302022,
        ControllerPortSiteListMaintenance = 200302023,
        CommunicationPort = 200303000,
        CommunicationExternalApplicationPort = 200304000,
        CommunicationControllerPortGroup = 200305000,
        CommunicationControllerPortGroupConnection = 200305010,

        // Report
        Report = 200400000,
        /// <summary>
        /// Each report has its own page id, stepping by 1000 from Report 200400000. The next unused
        /// step after ExternalInternalCommsAlarmReport 200433000 is 200434000.
        /// </summary>
        CardBlockedExpiredNotProgrammedReport = 200401000,
        CardBlockedReport = 200402000,
        CardDuplicatedPrintedNumberReport = 200403000,
        CardExpiredInXDaysReport = 200404000,
        CardExpiredReport = 200405000,
        CardholderDetailReport = 200406000,
        CardholderInfoReport = 200407000,
        CardholderLostStolenReport = 200408000,
        CardholderValidDateReport = 200409000,
        CardNotProgrammedReport = 200410000,
        CardTempAccessInfoReport = 200411000,
        ReplacedCardReport = 200412000,
        ExternalAlarmReport = 200413000,
        InternalAlarmReport = 200414000,
        ExternalIsolateReport = 200415000,
        InternalIsolateReport = 200416000,
        CommsAlarmReport = 200417000,
        OutputAlarmReport = 200418000,
        AlarmModeChangeReport = 200419000,
        DuplicatedPrintedNoReport = 200420000,
        CardAccessReport = 200421000,
        TimeZoneReport = 200422000,
        FloorGroupConfigurationReport = 200423000,
        SiteDetailReport = 200424000,
        GlobalAccessGroupsReport = 200425000,
        GlobalReaderGroupsReport = 200426000,
        RemoteMaintenanceAllSitesReport = 200427000,
        RemoteMaintenanceExceptionReport = 200428000,
        RemoteMaintenanceSiteSummaryReport = 200429000,
        RemoteMaintenanceTestSummaryReport = 200430000,
        RemoteMaintenancePeriodSummaryReport = 200431000,
        IsolateReport = 200432000,
        ExternalInternalCommsAlarmReport = 200433000,

        // Options
        AdminOptions = 200500000,
        /// <summary>
        /// FirebirdManagement takes section 6 (200600000) and LicenseInformation takes section 7
        /// (200700000), although both are declared under the Options comment beside AdminOptions at
        /// section 5.
        /// </summary>
        FirebirdManagement = 200600000,
        FirebirdManagementConfiguration = 200601000,
        /// <summary>
        /// The configuration sub-pages step by 1 from 200601000 (001 to 006) instead of by 10.
        /// Values 200601007 to 200601999 remain before the next page id, 200602000.
        /// </summary>
        FirebirdManagementRoutingRetries = 200601001,
        FirebirdManagementDialingRules = 200601002,
        FirebirdManagementConfigurationSnapshot = 200601003,
        FirebirdManagementConfigurationMessageBus = 200601004,
        FirebirdManagementConfigurationProtocolService = 200601005,
        FirebirdManagementConfigurationApplicationServer = 200601006,
        LicenseInformation = 200700000,

        // Audit trail
        AdminAuditTrail = 200800000,

        // GMS Administrator
        SiteManagerBase = 300000000,

        // ObjectExplorer 
        ObjectExplorer = 300100000,
        ExplorerSite = 300101000,
        ExplorerController = 300101010,
        /// <summary>
        /// The value 300101015 sits halfway between ExplorerController (…010) and ExplorerDevice
        /// (…020), inside the gap that the step of 10 leaves.
        /// </summary>
        ExplorerControllerConnections = 300101015,
        ExplorerDevice = 300101020,
        ExplorerOutput = 300101030,
        ExplorerInput = 300101040,
        ExplorerDoorController = 300101050,
        ExplorerReader = 300101060,
        ExplorerDoor = 300101070,
        ExplorerArea = 300101080,
        ExplorerKeypad = 300101090,
        ExplorerTimer = 300101100,
        ExplorerTrigger = 300101110,
        ExplorerMacro = 300101120,
        /// <summary>
        /// ExplorerMacroRules takes the value right after ExplorerMacro 300101120, within the gap
        /// before ExplorerPort 300101130.
        /// </summary>
        ExplorerMacroRules = 300101121,
        ExplorerPort = 300101130,
        ExplorerVault = 300101140,
        ExplorerCamera = 300101150,
        ExplorerPowerSupply = 300101160,
        ExplorerElevator = 300101170,
        ExplorerAnalogInput = 300101180,
        ExplorerCardGroup = 300101190,
        /// <summary>
        /// The SuppressMessage attributes on the BMS members only quiet a code analysis casing
        /// rule. They have no effect on the enum value.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BMS")]
        ExplorerBMSDevice = 300101200,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BMS")]
        ExplorerBMSAction = 300101210,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BMS")]
        ExplorerBMSInput = 300101220,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BMS")]
        ExplorerBMSOutputs = 300101230,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BMS")]
        ExplorerBMSMacro = 300101240,
        ExplorerAreaProfile = 300101250,
        ExplorerAlarmUser = 300101260,
        ExplorerCounter = 300101270,

        /// <summary>
        /// These three step by 1000 under ObjectExplorer 300100000, beside the ExplorerSite page
        /// 300101000 whose sub-pages step by 10.
        /// </summary>
        ExplorerUnknownController = 300102000,
        ExplorerNewProperty = 300103000,
        ExplorerFilterSettings = 300104000,
        
        // Roles & Templates
        Role = 300200000,
        RoleMaintenance = 300201000,

        // Filters
        ObjectExplorerDetail = 300300000,
        // Transaction manager
        TransactionManager = 300400000,
        TransactionManagerSetting = 300401000,
        /// <summary>
        /// FilterSelection and FilterEditor carry ids in the transaction manager's 3004 section,
        /// starting at 300402000, one page step after TransactionManagerSetting.
        /// </summary>
        FilterSelection = 300402000,
        FilterEditor = 300402010,

        // Site group
        SiteGroup = 300500000,
        SiteGroupMaintenance = 300501000,
        SiteGroupEditor = 300501010,
        SiteGroupRangeEditor = 300501020,

        // Audit trail
        AuditTrail = 300600000,

        // Day types
        DayType = 300700000,
        DayTypeCollection = 300701000,

        // Standard week
        StandardWeek = 300710000,
        /// <summary>
        /// StandardWeek uses 300710000, a 10000 step inside the day type section 300700000. Its
        /// page StandardWeekdays then follows at 300711000.
        /// </summary>
        StandardWeekdays = 300711000,

        // Regions
        RegionView = 300800000,
        Region = 300801000,

        // Calendars
        Calendar = 300900000,
        CalendarDay = 300901000,

		// Holidays
		Holidays = 300901000,

        // Time schedule
        TimeScheduleView = 301000000,
        /// <summary>
        /// Time schedule ids open section 301000000, the one after calendars. Pages step by 1000
        /// from TimeSchedule 301001000 to TimeSchedulePicker 301003000.
        /// </summary>
        TimeSchedule = 301001000,
        TimeInterval = 301002000,
        TimeSchedulePicker = 301003000,

        /// <summary>
        /// The value 300902000 falls in the calendar section 300900000 even though the member is
        /// declared after the time schedule members. An enum value depends only on the number
        /// assigned, not on where the member appears.
        /// </summary>
        GlobalUser = 300902000,

        // Commands
        Commands = 301100000,

        // Commands - Controller
        CommandController = 301101000,
        /// <summary>
        /// Individual commands step by 10 below their command group. For example, CommandController
        /// 301101000 plus 30 gives CommandControllerRestart 301101030.
        /// </summary>
        CommandControllerDeisolateTamper = 301101010,
        CommandControllerIsolateTamper = 301101020,
        CommandControllerRestart = 301101030,
        CommandControllerConfigChange = 301101040,

        // Commands - Door
        CommandDoor = 301102000,
        CommandDoorAccess = 301102010,
        CommandDoorActivateInterlock = 301102020,
        CommandDoorDeactivateInterlock = 301102030,
        CommandDoorDisableDoorContact = 301102040,
        CommandDoorDisableStrikeInput = 301102050,
        CommandDoorEnableDoorContact = 301102060,
        CommandDoorEnableStrikeInput = 301102070,
        CommandDoorExtendedAccess = 301102080,
        CommandDoorLockDoor = 301102090,
        CommandDoorNormalDoor = 301102100,
        CommandDoorSpareOutputActivate = 301102110,
        CommandDoorSpareOutputDeactivate = 301102120,
        CommandDoorUnlock = 301102130,

        // Commands - Egress
        CommandEgress = 301103000,
        CommandEgressDisableButton = 301103010,
        CommandEgressEnableButton = 301103020,

        // Commands - Input
        CommandInput = 301104000,
        CommandInputDeisolate = 301104010,
        CommandInputIsolate = 301104020,
        CommandInputReset = 301104030,
        CommandInputSoak = 301104040,
        CommandInputUnsoak = 301104050,

        // Commands - Output
        CommandOutput = 301105000,
        CommandOutputActivate = 301105010,
        CommandOutputDeactivate = 301105020,
        CommandOutputDeisolate = 301105030,
        CommandOutputIsolate = 301105040,

        // Commands - Reader
        CommandReader = 301106000,
        CommandReaderActivateBuzzer = 301106010,
        CommandReaderActivateDeniedLed = 301106020,
        CommandReaderActivateInterlock = 301106030,
        CommandReaderActivateValidLed = 301106040,
        CommandReaderDeactivateBuzzer = 301106050,
        CommandReaderDeactivateDeniedLed = 301106060,
        CommandReaderDeactivateInterlock = 301106070,
        CommandReaderDeactivateValidLed = 301106080,
        CommandReaderDisableRequestLoadFilter = 301106090,
        CommandReaderEnableRequestLoadFilter = 301106100,
        CommandReaderSetPinOperation = 301106110,
        CommandReaderAccess = 301106120,
        CommandReaderExtendedAccess = 301106130,
        CommandReaderLock = 301106140,
        CommandReaderNormal = 301106150,
        CommandReaderUnlock = 301106160,

        // Commands - Door controller
        CommandDoorController = 301107000,
        /// <summary>
        /// Door controller commands step by 10 from CommandDoorController 301107000, from …010 to
        /// …040.
        /// </summary>
        CommandDoorControllerDeisolateOffline = 301107010,
        CommandDoorControllerDeisolateTamper = 301107020,
        CommandDoorControllerIsolateOffline = 301107030,
        CommandDoorControllerIsolateTamper = 301107040,

        // Commands - Vault
        CommandVault = 301108000,
        CommandVaultOpen = 301108010,
        CommandVaultPerformSeismicDetectorTest = 301108020,

        // Commands - Power Supply
        CommandPowerSupply = 301109000,

        // Commands - Elevator
        CommandElevator = 301110000,

        // Commands - Area
        CommandArea = 301120000,

        // Commands - Device
        CommandDevice = 301130000,

        // Commands - Keypad
        CommandKeypad = 301140000,

        // Commands - Port
        CommandPort = 301150000,

        // Site options
        SiteOptions = 301200000,
		/// <summary>
		/// Site option pages step by 1000 from SiteOptions 301200000, running from
		/// ConfigurationExport at 301201000 to SystemPasswords at 301209000.
		/// </summary>
		ConfigurationExport = 301201000,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Peerto")]
		PeertoPeer = 301202000,
		HighLevelInterface = 301203000,
		ThirdPartyReporting = 301204000,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TFTP")]
        TFTP = 301205000,
        GeneralPurposeIP = 301206000,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SNMP")]
        SNMPSettings = 301207000,
        RemoteMaintenance = 301208000,
        SystemPasswords = 301209000,
        

        // Import, convert and link GMS sites
        ConnectGmsDatabase = 301301000,
        ImportGmsSites = 301302000,
        ImportGmsSiteGroups = 301303000,
        ImportSiteConfiguration = 301304000,

        // Blacklist
        BlacklistedControllers = 301400000,

        // Shortcut for Tools.cs
        BulkSiteCreation = 301500000,

        // Card Profile Manager / file
        ToolbarCardProfile = 301900000,

        // Card Profile Manager / file
        ToolbarCardProfileManager = 301901000,

        // modem string configure
        ToolbarModemString = 301600000,

        // Firmware Manager help file
        ToolbarFirmwareManager = 301700000,
        /// <summary>
        /// Firmware manager dialog ids step by 1000 beneath ToolbarFirmwareManager 301700000. The
        /// largest id in the enum, 301901000, is well inside the int limit of 2147483647.
        /// </summary>
        ToolbarFirmwareManagerDialog = 301701000,
        ToolbarAvailableFirmwarePackages = 301702000,
        ToolbarLoadFirmwarePackage = 301703000,
        /// <summary>
        /// A member added later without an explicit value takes the previous member's value plus
        /// one. For example, one placed right after this member would become 301704001, so each new
        /// topic needs its own explicit id.
        /// </summary>
        ToolbarFirmwareScheduler = 301704000,

        // Approve pending configuration
        ToolbarApprovePendingConfiguration = 301800000
    }
}
