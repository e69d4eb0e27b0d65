namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// The help topic URL of the selected treeview node or selected tab page.
    /// </summary>
    public sealed class HelpTopicString
    {
        /// <summary>
        /// The string which is retuend if there is not help topic.
        /// </summary>
        public const string None = "";

        #region Client level help topic settings

        #region Security

        /// <summary>
        /// Main Node of Application Help Topic
        /// </summary>
        public const string ApplicationBase = @"Welcome.htm";

        /// <summary>
        /// Main Node of Security Help Topic
        /// </summary>
        public const string Security = @"LoggingOnOffAndShutdown.htm";

        /// <summary>
        /// LogOnForm Help Topic
        /// </summary>
        public const string SecurityLogOn = @"LoggingOnOffAndShutdown.htm";

        /// <summary>
        /// Password Reset Help Topic
        /// </summary>
        public const string SecurityPasswordReset = @"PasswordSecurity.htm#ResetPasswordDB";

        #endregion Security

        #region Admin

        /// <summary>
        /// Main Node of Admin Help Topic
        /// </summary>
        public const string AdminBase = @"Welcome.htm";

        /// <summary>
        /// Main Node of Security Help Topic
        /// </summary>
        public const string AdminSecurity = @"OperatorRolesAndSecurity.htm";

        /// <summary>
        /// User Maintenance Help Topic
        /// </summary>
        public const string UserMaintenance = @"OperatorsRolesAndSecurity.htm#OperatorManagerPanel";

        /// <summary>
        /// User Maintenance User Help Topic
        /// </summary>
        public const string UserMaintenanceUser = @"OperatorsRolesAndSecurity.htm";

        /// <summary>
        /// User Maintenance Role Help Topic
        /// </summary>
        public const string UserMaintenanceRole = @"WorkingWithRolesAndOperatorAccounts.htm#OperatorRolesPanel";

        /// <summary>
        /// Task Help Topic
        /// </summary>
        public const string Task = @"SchedulingTasksAndReports.htm";

        /// <summary>
        /// Task Scheduler Help Topic
        /// </summary>
        public const string TaskScheduler = @"SchedulingTasksAndReports.htm#SchedulerPanel";

        /// <summary>
        /// Task Scheduler Report Help Topic
        /// </summary>
        public const string TaskSchedulerReport = @"Reports.htm";

        /// <summary>
        /// Task Scheduler Command Help Topic
        /// </summary>
        public const string TaskSchedulerCommand = @"CommandingNodes.htm";

        /// <summary>
        /// Task Controller Command Help Topic
        /// </summary>
        public const string TaskCommandController = @"ControllerCommands.htm";

        /// <summary>
        /// Task Door Command Help Topic
        /// </summary>
        public const string TaskCommandDoor = @"DoorCommands.htm";

        /// <summary>
        /// Task Egress Command Help Topic
        /// </summary>
        public const string TaskCommandEgress = @"EgressCommands.htm";

        /// <summary>
        /// Task Input Command Help Topic
        /// </summary>
        public const string TaskCommandInput = @"InputCommands.htm";

        /// <summary>
        /// Task Output Command Help Topic
        /// </summary>
        public const string TaskCommandOutput = @"OutputCommands.htm";

        /// <summary>
        /// Task Reader Command Help Topic
        /// </summary>
        public const string TaskCommandReader = @"CardReaderCommands.htm";

        /// <summary>
        /// Task Door Controller Command Help Topic
        /// </summary>
        public const string TaskCommandDoorController = @"DoorControllerCommands.htm";

        /// <summary>
        /// Task Scheduler Database Help Topic
        /// </summary>
        public const string TaskSchedulerDatabase = @"Not available in user interface";

        /// <summary>
        /// Task Database Backup Help Topic
        /// </summary>
        public const string TaskDatabaseBackup = @"Not available in user interface";

        /// <summary>
        /// Task Scheduler Windows Command Help Topic
        /// </summary>
        public const string TaskSchedulerWindows = @"WindowsCommandTasks.htm";

        /// <summary>
        /// The help topic for the client-server communication panel.
        /// </summary>
        public const string Communication = @"ManagingCommunications.htm";

        /// <summary>
        /// The help topic for the client-server communication panel.
        /// </summary>
        public const string CommunicationProtocolService = @"ProtocolServiceViewPanel#DisplayModes";

        /// <summary>
        /// The help topic for the client-server communication panel.
        /// </summary>
        public const string CommunicationProtocolServiceDetail = @"ProtocolServiceDetailView.htm";

        /// <summary>
        /// The help topic for the digital receiver communication panel.
        /// </summary>
        public const string DigitalReceiverTemplateManager = @"MessageConversionTemplate.htm#ExternalConnectionTemplateManagerPanel";

        /// <summary>
        /// The help topic for the client-server communication panel.
        /// </summary>
        public const string CommunicationPortGroup = @"PortGroup.htm";

        /// <summary>
        /// The help topic for the client-server communication panel.
        /// </summary>
        public const string CommunicationPortGroupConnection = @"PortGroup.htm#PortGroupPanel";

        /// <summary>
        /// The help topic for the controller port group communication panel.
        /// </summary>
        public const string ControllerPortGroupMaintenance = @"ControllerPortGroup.htm#ControllerPortGroupPanel";

        /// <summary>
        /// The help topic for the controller port group communication panel.
        /// </summary>
        public const string ControllerPortGroupMoveMaintenance = @"ControllerPortGroup.htm#AddControllerPortsDB";

        /// <summary>
        /// The help topic for the controller port group communication panel.
        /// </summary>
        public const string ControllerPortSiteListMaintenance = @"ControllerPortGroup.htm#ControllerPortGroupManagerPanel";

        /// <summary>
        /// The help topic for the device port maintenance panel.
        /// </summary>
        public const string CommunicationPort = @"DevicePort.htm#DevicePortPanel";

        /// <summary>
        /// The help topic for the external application port maintenance panel.
        /// </summary>
        public const string CommunicationExternalApplicationPort = @"ExternalConnection.htm";

        /// <summary>
        /// The help topic for the client-server communication panel.
        /// </summary>
        public const string CommunicationControllerPortGroup = @"ControllerPortGroup.htm#ControllerPortGroupPanel";

        /// <summary>
        /// The help topic for the client-server communication panel.
        /// </summary>
        public const string CommunicationControllerPortGroupConnection = @"ControllerPortGroupConnection.htm#ControllerPortGroupConnectionPanel";

        #endregion Admin

        #region Reports

        /// <summary>
        /// The help topic for the reports pane.
        /// </summary>
        public const string Report = @"Reports.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardBlockedExpiredNotProgrammedReport = @"CardBlockExpireNotProgrammed.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardBlockedReport = @"CardBlocked.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardDuplicatedPrintedNumberReport = @"CardPrintedNumberDuplicates.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardExpiredInXDaysReport = @"CardExpiredXDays.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardExpiredReport = @"CardExpired.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardholderDetailReport = @"UserDetails.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardholderInfoReport = @"UserInfo.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardholderLostStolenReport = @"CardLostStolenDetails.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardholderValidDateReport = @"UserValidDate.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardNotProgrammedReport = @"CardNotProgrammed.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardTempAccessInfoReport = @"CardTempAccessInfo.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string ReplacedCardReport = @"ReplacedCards.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string ExternalAlarmReport = @"DeviceAlarm.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string InternalAlarmReport = @"InputAlarm.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string ExternalIsolateReport = @"DeviceIsolation.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string InternalIsolateReport = @"InputIsolation.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CommsAlarmReport = @"CommsAlarm.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string OutputAlarmReport = @"OutputAlarm.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string AlarmModeChangeReport = @"AlarmModeChange.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string DuplicatedPrintedNoReport = @"CardPrintedNumberDuplicates.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string CardAccessReport = @"CardAccess.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string TimeZoneReport = @"TimeScheduleReport.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string FloorGroupConfigurationReport = @"FloorGroupConfiguration.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string SiteDetailReport = @"SiteDetails.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string GlobalAccessGroupsReport = @"GlobalAccessGroup.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string GlobalReaderGroupsReport = @"GlobalReaderGroup.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string RemoteMaintenanceAllSitesReport = @"Sites.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string RemoteMaintenanceExceptionReport = @"DeviceIsolation.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string RemoteMaintenanceSiteSummaryReport = @"SitesSummary.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string RemoteMaintenanceTestSummaryReport = @"TestSummaries.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string RemoteMaintenancePeriodSummaryReport = @"Summaries.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string IsolateReport = @"DeviceIsolation.htm";

        /// <summary>
        /// Report Help Topic
        /// </summary>
        public const string ExternalInternalCommsAlarmReport = @"InputDeviceCommsAlarm.htm";

        #endregion Reports

        #region Admin Options

        /// <summary>
        /// The help topic for the Admin Options pane.
        /// </summary>
        public const string AdminOptions = @"ApplicationOptions.htm#OptionsDB";

        #endregion Admin Options

        #region FirefirdManagement

        /// <summary>
        /// The help topic for the Server Management pane.
        /// </summary>
        public const string FirebirdManagement = @"ManagingServersAndServices.htm";

        /// <summary>
        /// The help topic for the Server Management pane.
        /// </summary>
        public const string FirebirdManagementConfiguration = @"ManagingServersAndServices.htm";

        /// <summary>
        /// The help topic for the RoutingRetries Server
        /// </summary>
        public const string FirebirdManagementRoutingRetries = @"ConfiguringMessageBus#RoutingRetryBandsDB";

        /// <summary>
        /// The help topic for the DialingRules Server
        /// </summary>
        public const string FirebirdManagementDialingRules = @"ConfiguringMessageBus#DialingRulesDB";

        /// <summary>
        /// The help topic for the Server Management pane.
        /// </summary>
        public const string FirebirdManagementConfigurationSnapshot = @"ManagingServersAndServices.htm";

        /// <summary>
        /// The help topic for the Server Management pane.
        /// </summary>
        public const string FirebirdManagementConfigurationMessageBus = @"ConfiguringMessageBus#MessageBusConfigPanel";

        /// <summary>
        /// The help topic for the Server Management pane.
        /// </summary>
        public const string FirebirdManagementConfigurationProtocolService = @"ConfiguringProtocolService.htm#ProtocolServiceConfigPanel";

        /// <summary>
        /// The help topic for the Server Management pane.
        /// </summary>
        public const string FirebirdManagementConfigurationApplicationServer = @"ConfiguringApplicationServer.htm#ApplicationServerConfigPanel";

        #endregion FirefirdManagement

        #region AdminMenuOptions

        /// <summary>
        /// The help topic for displaying license information
        /// </summary>
        public const string LicenseInformation = @"IntroductionAndLicensing.htm";

        /// <summary>
        /// The help topic for show audit information
        /// </summary>
        public const string AdminAuditTrail = @"SearchingNodeHistoriesAuditing.htm";

        #endregion AdminMenuOptions

        #endregion Client level help topic settings

        #region siteManager level help topic settings

        #region General

        /// <summary>
        /// Main Node of Site Manager Help Topic
        /// </summary>
        public const string SiteManagerBase = @"Welcome.htm";

        #endregion General

        #region Panel

        /// <summary>
        /// The help topic for the Object Explorer panel.
        /// </summary>
        public const string ObjectExplorer = @"UsingTheExplorer.htm";

        #region Explorer

        /// <summary>
        /// The help topic for the selected site node in the explorer.
        /// </summary>
        public const string ExplorerSite = @"SiteGroupsSitesAndControllers.htm#SitePropertiesPanel";

        /// <summary>
        /// The help topic for the selected controller node in the explorer.
        /// </summary>
        public const string ExplorerController = @"Controller.htm";

        /// <summary>
        /// The help topic for the selected controller node in the explorer.
        /// </summary>
        public const string Explorer1057Controller = @"1057Controller.htm";

        /// <summary>
        /// The help topic for the selected controller node in the explorer.
        /// </summary>
        public const string Explorer1058Controller = @"1058Controller.htm";

        /// <summary>
        /// The help topic for the selected controller node in the explorer.
        /// </summary>
        public const string Explorer8001Controller = @"8001Controller.htm";

        /// <summary>
        /// The help topic for the selected controller node in the explorer.
        /// </summary>
        public const string Explorer8002Controller = @"8002Controller.htm";

        /// <summary>
        /// The help topic for the selected controller node in the explorer.
        /// </summary>
        public const string Explorer8003Controller = @"8003Controller.htm";

        /// <summary>
        /// The help topic for the selected controller node in the explorer.
        /// </summary>
        public const string ExploreThirdPartyController = @"ThirdPartyController.htm";

        /// <summary>
        /// The help topic for the selected controller node connections in the explorer.
        /// </summary>
        public const string ExplorerControllerConnections = @"ViewingControllerConnections.htm";

        /// <summary>
        /// The help topic for the selected device node in the explorer.
        /// </summary>
        public const string ExplorerDevice = @"ManagingSiteNodes.htm";

        /// <summary>
        /// The help topic for the selected output node in the explorer.
        /// </summary>
        public const string ExplorerOutput = @"Output.htm";

        /// <summary>
        /// The help topic for the selected input node in the explorer.
        /// </summary>
        public const string ExplorerInput = @"Input.htm";

        /// <summary>
        /// The help topic for the selected door controller node in the explorer.
        /// </summary>
        public const string ExplorerDoorController = @"DoorController.htm";

        /// <summary>
        /// The help topic for the selected reader node in the explorer.
        /// </summary>
        public const string ExplorerReader = @"CardReader.htm";

        /// <summary>
        /// The help topic for the selected door node in the explorer.
        /// </summary>
        public const string ExplorerDoor = @"Door.htm";

        /// <summary>
        /// The help topic for the selected area node in the explorer.
        /// </summary>
        public const string ExplorerArea = @"Area.htm";

        /// <summary>
        /// The help topic for the selected keypad node in the explorer.
        /// </summary>
        public const string ExplorerKeypad = @"Keypad.htm";

        /// <summary>
        /// The help topic for the selected timer node in the explorer.
        /// </summary>
        public const string ExplorerTimer = @"Timer.htm";

        /// <summary>
        /// The help topic for the selected trigger node in the explorer.
        /// </summary>
        public const string ExplorerTrigger = @"Trigger.htm";

        /// <summary>
        /// The help topic for the selected macro node in the explorer.
        /// </summary>
        public const string ExplorerMacro = @"Expression.htm";

        /// <summary>
        /// The help topic for the selected macro node in the explorer.
        /// </summary>
        public const string Expression8003 = @"Expression8003.htm#ExpressionEditorDB";

        /// <summary>
        /// The help topic for the selected macro rule node in the explorer.
        /// </summary>
        public const string ExplorerMacroRules = @"ProgrammingExpressions.htm";

        /// <summary>
        /// The help topic for the selected port node in the explorer.
        /// </summary>
        public const string ExplorerPort = @"PortController.htm";

        /// <summary>
        /// The help topic for the selected vault node in the explorer.
        /// </summary>
        public const string ExplorerVault = @"VaultController.htm";

        /// <summary>
        /// The help topic for the selected camera node in the explorer.
        /// </summary>
        public const string ExplorerCamera = @"Camera.htm";

        /// <summary>
        /// The help topic for the selected power supply node in the explorer.
        /// </summary>
        public const string ExplorerPowerSupply = @"PowerSupply.htm";

        /// <summary>
        /// The help topic for the selected elevator node in the explorer.
        /// </summary>
        public const string ExplorerElevator = @"Elevator.htm";

        /// <summary>
        /// The help topic for the selected analog input node in the explorer.
        /// </summary>
        public const string ExplorerAnalogInput = @"AnalogInput.htm";

        /// <summary>
        /// The help topic for the selected card group node in the explorer.
        /// </summary>
        public const string ExplorerCardGroup = @"CardGroup.htm";

        /// <summary>
        /// The help topic for the selected BMS device node in the explorer.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BMS")]
        public const string ExplorerBMSDevice = @"BMSDevice.htm";

        /// <summary>
        /// The help topic for the selected BMS action node in the explorer.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BMS")]
        public const string ExplorerBMSAction = @"BMSAction.htm";

        /// <summary>
        /// The help topic for the selected BMS input node in the explorer.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BMS")]
        public const string ExplorerBMSInput = @"BMSInput.htm";

        /// <summary>
        /// The help topic for the selected BMS output node in the explorer.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BMS")]
        public const string ExplorerBMSOutputs = @"BMSOutput.htm";

        /// <summary>
        /// The help topic for the selected BMS macro node in the explorer.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BMS")]
        public const string ExplorerBMSMacro = @"BMSExpression.htm";

        /// <summary>
        /// The help topic for the selected access profile node in the explorer.
        /// </summary>
        public const string ExplorerAreaProfile = @"AccessProfile.htm";

        /// <summary>
        /// The help topic for the selected AlarmUser node in the explorer.
        /// </summary>
        public const string ExplorerAlarmUser = @"AlarmUser.htm";

        /// <summary>
        /// The help topic for the selected counter node in the explorer.
        /// </summary>
        public const string ExplorerCounter = @"Counter.htm";

        /// <summary>
        /// The help topic for the selected count area node in the explorer.
        /// </summary>
        public const string ExplorerCountArea = @"CountArea.htm";

        /// <summary>
        /// The help topic for the selected unknown Controller node in the explorer.
        /// </summary>
        public const string ExplorerUnknownController = @"CommissioningSites.htm";

        /// <summary>
        /// The help topic for the selected property node in the explorer.
        /// </summary>
        public const string ExplorerNewProperty = @"AddNewNodeProperty.htm";

        /// <summary>
        /// The help topic for the filter setting dialog.
        /// </summary>
        public const string ExplorerFilterSettings = @"FilteringTheExplorerDisplay.htm#FilterOptionDB";

        #endregion Explorer

        #region Role

        /// <summary>
        /// The help topic for selected Role
        /// </summary>
        public const string Role = @"OperatorsRolesAndSecurity.htm#OperatorManagerPanel";

        /// <summary>
        /// The help topic for showing and managing Role object properties.
        /// </summary>
        public const string RoleMaintenance = @"WorkingWithRolesAndOperatorAccounts.htm";

        /// <summary>
        /// The help topic for the Object Explorer detail view panel.
        /// </summary>
        public const string ObjectExplorerDetail = @"ExplorerDetailView.htm";

        #endregion Role

        #region TransactionManager

        /// <summary>
        /// The help topic for the Transaction Manager panel.
        /// </summary>
        public const string TransactionManager = @"MonitoringEventsUsingTransactionManager.htm";

        /// <summary>
        /// The help topic for the Transaction Manager panel settings dialog.
        /// </summary>
        public const string TransactionManagerSetting = @"TransactionManagerDisplaySettings.htm";

        /// <summary>
        /// The help topic for filter selection dialog.
        /// </summary>
        public const string FilterSelection = @"FilteringEvents.htm#FilterSelectionDB";

        /// <summary>
        /// The help topic for filter editor dialog.
        /// </summary>
        public const string FilterEditor = @"FilteringEvents.htm#FilterOptionDB";

        #endregion TransactionManager

        #region Site Group

        /// <summary>
        /// The help topic for panel attached to the site group  object explorer view.
        /// </summary>
        public const string SiteGroup = @"SiteGroupsSitesAndControllers.htm";

        /// <summary>
        /// The node help topic for the site group maintenance panel.
        /// </summary>
        public const string SiteGroupMaintenance = @"SiteGroupsSitesAndControllers.htm#SiteGroupPanel";

        /// <summary>
        /// The help topic for site group editor dialog.
        /// </summary>
        public const string SiteGroupEditor = @"SiteGroupsSitesAndControllers.htm#SiteGroupsDB";

        /// <summary>
        /// The help topic for site group range editor dialog.
        /// </summary>
        public const string SiteGroupRangeEditor = @"SiteGroupsSitesAndControllers.htm#SiteGroupEditorDB";

        #endregion Site Group

        #region Audit Trail

        /// <summary>
        /// The node help topic for the audit trail panel.
        /// </summary>
        public const string AuditTrail = @"SearchingNodeHistoriesAuditing.htm";

        #endregion Audit Trail

        #region Day Type

        /// <summary>
        /// The node help topic for the day type panel.
        /// </summary>
        public const string DayType = @"Not available in user interface";

        #endregion Day Type

        #region Day Type Collection

        /// <summary>
        /// The node help topic for the day type collection panel.
        /// </summary>
        public const string DayTypeCollection = @"Not available in user interface";

        #endregion Day Type Collection

        #region Standard Week

        /// <summary>
        /// The node help topic for the standard week panel.
        /// </summary>
        public const string StandardWeek = @"Not available in user interface";

        #endregion Standard Week

        #region Standard Weekdays

        /// <summary>
        /// The node help topic for the standard weekdays panel.
        /// </summary>
        public const string StandardWeekdays = @"Not available in user interface";

        #endregion Standard Weekdays

        #region Region

        /// <summary>
        /// The node help topic for the region panel.
        /// </summary>
        public const string RegionView = @"Region.htm#ExplorerRegionPanel";

        /// <summary>
        /// The node help topic for the region panel.
        /// </summary>
        public const string Region = @"Region.htm#RegionPropertiesPanel";

        #endregion Region

        #region Calendar

        /// <summary>
        /// The node help topic for the Calendar panel.
        /// </summary>
        public const string Calendar = @"Calendar.htm#CalendarManagerDB";

        /// <summary>
        /// The node help topic for the Calendar day panel.
        /// </summary>
        public const string CalendarDay = @"Calendar.htm#HolidaysDB";

        #endregion Calendar

        #region Time Schedule

        /// <summary>
        /// The node help topic for the time schedule view panel.
        /// </summary>
        public const string TimeScheduleView = @"TimeSchedule.htm#TimeSchedDB";

        /// <summary>
        /// The node help topic for the time schedule panel.
        /// </summary>
        public const string TimeSchedule = @"TimeSchedule.htm#TimeSchedDB";

        /// <summary>
        /// The node help topic for the time interval panel.
        /// </summary>
        public const string TimeInterval = @"TimeSchedule.htm#TimeSchedDB";

        /// <summary>
        /// The node help topic for the time schedule picker panel.
        /// </summary>
        public const string TimeSchedulePicker = @"TimeSchedule.htm#TimeSchedDB";

        #endregion Time Schedule

        #region Command

        /// <summary>
        /// The help topic for the command view panel.
        /// </summary>
        public const string Commands = @"CommandingNodes.htm";

        /// <summary>
        /// The help topic for controller commands.
        /// </summary>
        public const string CommandController = @"ControllerCommands.htm";

        /// <summary>
        /// The help topic for controller command DeisolateTamper.
        /// </summary>
        public const string CommandControllerDeisolateTamper = @"ControllerCommands.htm";

        /// <summary>
        /// The help topic for controller command IsolateTamper.
        /// </summary>
        public const string CommandControllerIsolateTamper = @"ControllerCommands.htm";

        /// <summary>
        /// The help topic for controller command Restart.
        /// </summary>
        public const string CommandControllerRestart = @"ControllerCommands.htm";

        /// <summary>
        /// The help topic for controller command ConfigChange.
        /// </summary>
        public const string CommandControllerConfigChange = @"ControllerCommands.htm";

        /// <summary>
        /// The help topic for door commands.
        /// </summary>
        public const string CommandDoor = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command Access.
        /// </summary>
        public const string CommandDoorAccess = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command ActivateInterlock.
        /// </summary>
        public const string CommandDoorActivateInterlock = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command DeactivateInterlock.
        /// </summary>
        public const string CommandDoorDeactivateInterlock = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command DisableDoorContact.
        /// </summary>
        public const string CommandDoorDisableDoorContact = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command DisableStrikeInput.
        /// </summary>
        public const string CommandDoorDisableStrikeInput = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command EnableDoorContact.
        /// </summary>
        public const string CommandDoorEnableDoorContact = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command EnableStrikeInput.
        /// </summary>
        public const string CommandDoorEnableStrikeInput = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command ExtendedAccess.
        /// </summary>
        public const string CommandDoorExtendedAccess = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command LockDoor.
        /// </summary>
        public const string CommandDoorLockDoor = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command NormalDoor.
        /// </summary>
        public const string CommandDoorNormalDoor = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command SpareOutputActivate.
        /// </summary>
        public const string CommandDoorSpareOutputActivate = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command SpareOutputDeactivate.
        /// </summary>
        public const string CommandDoorSpareOutputDeactivate = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for door command Unlock.
        /// </summary>
        public const string CommandDoorUnlock = @"DoorCommands.htm";

        /// <summary>
        /// The help topic for egress commands.
        /// </summary>
        public const string CommandEgress = @"EgressCommands.htm";

        /// <summary>
        /// The help topic for egress command DisableButton.
        /// </summary>
        public const string CommandEgressDisableButton = @"EgressCommands.htm";

        /// <summary>
        /// The help topic for egress command EnableButton.
        /// </summary>
        public const string CommandEgressEnableButton = @"EgressCommands.htm";

        /// <summary>
        /// The help topic for input commands.
        /// </summary>
        public const string CommandInput = @"InputCommands.htm";

        /// <summary>
        /// The help topic for input command Deisolate.
        /// </summary>
        public const string CommandInputDeisolate = @"InputCommands.htm";

        /// <summary>
        /// The help topic for input command Isolate.
        /// </summary>
        public const string CommandInputIsolate = @"InputCommands.htm";

        /// <summary>
        /// The help topic for input command Reset.
        /// </summary>
        public const string CommandInputReset = @"InputCommands.htm";

        /// <summary>
        /// The help topic for input command Soak.
        /// </summary>
        public const string CommandInputSoak = @"InputCommands.htm";

        /// <summary>
        /// The help topic for input command Unsoak.
        /// </summary>
        public const string CommandInputUnsoak = @"InputCommands.htm";

        /// <summary>
        /// The help topic for output commands.
        /// </summary>
        public const string CommandOutput = @"OutputCommands.htm";

        /// <summary>
        /// The help topic for output command Activate.
        /// </summary>
        public const string CommandOutputActivate = @"OutputCommands.htm";

        /// <summary>
        /// The help topic for output command Deactivate.
        /// </summary>
        public const string CommandOutputDeactivate = @"OutputCommands.htm";

        /// <summary>
        /// The help topic for output command Deisolate.
        /// </summary>
        public const string CommandOutputDeisolate = @"OutputCommands.htm";

        /// <summary>
        /// The help topic for output command Isolate.
        /// </summary>
        public const string CommandOutputIsolate = @"OutputCommands.htm";

        /// <summary>
        /// The help topic for reader commands.
        /// </summary>
        public const string CommandReader = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command ActivateBuzzer.
        /// </summary>
        public const string CommandReaderActivateBuzzer = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command ActivateDeniedLed.
        /// </summary>
        public const string CommandReaderActivateDeniedLed = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command ActivateInterlock.
        /// </summary>
        public const string CommandReaderActivateInterlock = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command ActivateValidLed.
        /// </summary>
        public const string CommandReaderActivateValidLed = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command DeactivateBuzzer.
        /// </summary>
        public const string CommandReaderDeactivateBuzzer = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command DeactivateDeniedLed.
        /// </summary>
        public const string CommandReaderDeactivateDeniedLed = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command DeactivateInterlock.
        /// </summary>
        public const string CommandReaderDeactivateInterlock = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command DeactivateValidLed.
        /// </summary>
        public const string CommandReaderDeactivateValidLed = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command DisableRequestLoadFilter.
        /// </summary>
        public const string CommandReaderDisableRequestLoadFilter = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command EnableRequestLoadFilter.
        /// </summary>
        public const string CommandReaderEnableRequestLoadFilter = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command SetPinOperation.
        /// </summary>
        public const string CommandReaderSetPinOperation = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command Access.
        /// </summary>
        public const string CommandReaderAccess = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command ExtendedAccess.
        /// </summary>
        public const string CommandReaderExtendedAccess = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command Lock.
        /// </summary>
        public const string CommandReaderLock = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command Normal.
        /// </summary>
        public const string CommandReaderNormal = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command Unlock.
        /// </summary>
        public const string CommandReaderUnlock = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for reader command Unforce.
        /// </summary>
        public const string CommandReaderUnforce = @"CardReaderCommands.htm";

        /// <summary>
        /// The help topic for door controller commands.
        /// </summary>
        public const string CommandDoorController = @"DoorControllerCommands.htm";

        /// <summary>
        /// The help topic for door controller command DeisolateOffline.
        /// </summary>
        public const string CommandDoorControllerDeisolateOffline = @"DoorControllerCommands.htm";

        /// <summary>
        /// The help topic for door controller command DeisolateTamper.
        /// </summary>
        public const string CommandDoorControllerDeisolateTamper = @"DoorControllerCommands.htm";

        /// <summary>
        /// The help topic for door controller command IsolateOffline.
        /// </summary>
        public const string CommandDoorControllerIsolateOffline = @"DoorControllerCommands.htm";

        /// <summary>
        /// The help topic for door controller command IsolateTamper.
        /// </summary>
        public const string CommandDoorControllerIsolateTamper = @"DoorControllerCommands.htm";

        /// <summary>
        /// The help topic for Vault commands.
        /// </summary>
        public const string CommandVault = @"VaultControllerCommands.htm";

        /// <summary>
        /// The help topic for Vault command Open.
        /// </summary>
        public const string CommandVaultOpen = @"VaultControllerCommands.htm";

        /// <summary>
        /// The help topic for Vault command PerformSeismicDetectorTest.
        /// </summary>
        public const string CommandVaultPerformSeismicDetectorTest = @"VaultControllerCommands.htm";

        /// <summary>
        /// The help topic for power supply commands.
        /// </summary>
        public const string CommandPowerSupply = @"PowerSupplyCommands.htm";

        /// <summary>
        /// The help topic for elevator commands.
        /// </summary>
        public const string CommandElevator = @"ElevatorCommands.htm";

        /// <summary>
        /// The help topic for area commands.
        /// </summary>
        public const string CommandArea = @"AreaCommands.htm";

        /// <summary>
        /// The help topic for device commands.
        /// </summary>
        public const string CommandDevice = @"DeviceCommands.htm";

        /// <summary>
        /// The help topic for keypad commands.
        /// </summary>
        public const string CommandKeypad = @"KeypadCommands.htm";

        /// <summary>
        /// The help topic for port commands.
        /// </summary>
        public const string CommandPort = @"PortCommands.htm";

        #endregion Command

        #endregion Panel

        #region Menu

        #region Site Menu Settings

        /// <summary>
        /// The help topic for the site options dialog.
        /// </summary>
        public const string SiteOptions = @"ControllerConnectivityAndCommunications.htm";

        /// <summary>
        /// The help topic for the site GMS manager options dialog.
        /// </summary>
        public const string ConnectGmsDatabase = @"ExportingAndImportingSiteConfigurations.htm";

        /// <summary>
        /// The help topic for the site GMS manager options dialog.
        /// </summary>
        public const string ImportGmsSites = @"ExportingAndImportingSiteConfigurations.htm";

        /// <summary>
        /// The help topic for the site GMS manager options dialog.
        /// </summary>
        public const string ImportGmsSiteGroups = @"ExportingAndImportingSiteConfigurations.htm";

        #endregion Site Menu Settings

        #region Controller Menu Settings

        /// <summary>
        /// The help topic for the blacklisted controller manager dialog.
        /// </summary>
        public const string BlacklistedControllers = @"CommissioningSites.htm#Blacklist";

        #endregion Controller Menu Settings

        #endregion Menu

        #region Toolbar

        /// <summary>
        /// The help topic for the bulk site creator dialog.
        /// </summary>
        public const string BulkSiteCreation = @"CreatingMultipleSitesAtOnce.htm#BulkSiteCreatorDB";

        /// <summary>
        /// The help topic for selected Card Profile
        /// </summary>
        public const string ToolbarCardProfile = @"CardProfile.htm";

        /// <summary>
        /// The help topic for selected Card Profile Editor
        /// </summary>
        public const string ToolbarCardProfileManager = @"CardProfile.htm#CardProfilesPanel";

        /// <summary>
        /// The help topic for selected Modem String.
        /// </summary>
        public const string ToolbarModemString = @"ModemString.htm";

        /// <summary>
        /// The help topic for the modem string editor dialog.
        /// </summary>
        public const string ToolbarModemStringEditor = @"ModemString.htm#ModemStringsDB";

        /// <summary>
        /// The help topic for Firmware Manager.
        /// </summary>
        public const string ToolbarFirmwareManager = @"ManagingControllerAndDeviceFirmware.htm";

        /// <summary>
        /// The help topic for Firmware Manager.
        /// </summary>
        public const string ToolbarFirmwareManagerDialog = @"ManagingControllerAndDeviceFirmware.htm#FirmwareManagerDB";

        /// <summary>
        /// The help topic for Firmware Manager.
        /// </summary>
        public const string ToolbarAvailableFirmwarePackages = @"ManagingControllerAndDeviceFirmware.htm#AvailableFirmwarePackagesPanel";

        /// <summary>
        /// The help topic for Firmware Upgrade.
        /// </summary>
        public const string ToolbarLoadFirmwarePackage = @"ManagingControllerAndDeviceFirmware.htm#LoadFirmwarePackageDB";

        /// <summary>
        /// The help topic for Firmware Scheduler.
        /// </summary>
        public const string ToolbarFirmwareScheduler = @"ManagingControllerAndDeviceFirmware.htm#FirmwareSchedulerDB";

        /// <summary>
        /// The help topic for the approve pending configuration dialog.
        /// </summary>
        public const string ToolbarApprovePendingConfiguration = @"DownloadingAndUploadingSiteConfigurations.htm#PendingConfigManagerDB";

        /// <summary>
        /// The help topic for config export dialog.
        /// </summary>
        public const string ConfigurationExport = @"ExportingAndImportingSiteConfigurations.htm#ConfigExportDB";

        /// <summary>
        /// The help topic for PTP dialog.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Peerto")]
        public const string PeerToPeer = @"PeerToPeer.htm";

        /// <summary>
        /// The help topic for Hlis
        /// </summary>
        public const string HighLevelInterface = @"HighLevelInterface.htm";

        /// <summary>
        /// The help topic for ThirdPartyReporting
        /// </summary>
        public const string ThirdPartyReporting = @"ThirdPartyAndTransenderReporting.htm#ThirdPartyReportingDB";

        /// <summary>
        /// The help topic for the TFTP servers dialog.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TFTP")]
        public const string TFTP = @"TFTPServers.htm";

        /// <summary>
        /// The help topic for the general purpose IP dialog.
        /// </summary>
        public const string GeneralPurposeIP = @"GeneralPurposeIP.htm";

        /// <summary>
        /// The help topic for SNMPSettings.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SNMP")]
        public const string SNMPSettings = @"SNMP.htm";

        /// <summary>
        /// The help topic for the remote maintenance.
        /// </summary>
        public const string RemoteMaintenance = @"RemoteHardwareDiagnostics.htm";

        /// <summary>
        /// The help topic for the system passwords dialog.
        /// </summary>
        public const string SystemPasswords = @"SystemPasswords.htm";

        /// <summary>
        /// The help topic for the Import Site Configuration dialog.
        /// </summary>
        public const string ImportSiteConfiguration = @"ExportingAndImportingSiteConfigurations.htm#ImportSiteConfigDB";

        /// <summary>
        /// The help topic for managing user groups.
        /// </summary>
        public const string ToolbarManagingUserGroups = @"ManagingUserGroups.htm";

        /// <summary>
        /// The help topic for managing users.
        /// </summary>
        public const string ToolbarManagingUsers = @"ManagingUsers.htm#UserManagerDB";

        /// <summary>
        /// The help topic for assigning areas to users.
        /// </summary>
        public const string ToolbarManagingUsersAssignAreas = @"ManagingUsers.htm#AssignAreasDB";

        /// <summary>
        /// The help topic for selected PresenceZones.
        /// </summary>
        public const string PresenceZone = @"CountArea.htm";

        /// <summary>
        /// The node help topic for the keypad language panel.
        /// </summary>
        public const string KeypadLanguages = @"KeypadLanguages.htm";

        /// <summary>
        /// The node help topic for the dual report configuration panel.
        /// </summary>
        public const string DualReporting = @"DualReporting.htm";

        /// <summary>
        /// The node help topic for the priority lists form.
        /// </summary>
        public const string PriorityListsForm = @"PriorityListForm.htm";

        /// <summary>
        /// The node help topic for the find site form.
        /// </summary>
        public const string FindSiteForm = @"FindSiteForm.htm";

        /// <summary>
        /// The node help topic for the protocol service selector.
        /// </summary>
        public const string ProtocolServiceSelector = @"ProtocolServiceSelector.htm";

        /// <summary>
        /// The node help topic for the DB Credentials dialog.
        /// </summary>
        public const string DbCredentialsDialog = @"DbCredentialsDialog.htm";

        #endregion Toolbar

        #endregion siteManager level help topic settings

        /// <summary>
        /// Prevents instances of the HelpTopicString class from being created.
        /// </summary>
        private HelpTopicString()
        {
        }
    }
}
