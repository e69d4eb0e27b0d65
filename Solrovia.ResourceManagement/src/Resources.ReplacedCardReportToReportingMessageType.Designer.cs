namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string ReplacedCardReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("ReplacedCardReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        
        public static string ReplacedCardReport_Description_CardNumberFrom {
            get {
                return ResourceManager.GetString("ReplacedCardReport_Description_CardNumberFrom", resourceCulture);
            }
        }
        
        public static string ReplacedCardReport_Description_CardNumberTo {
            get {
                return ResourceManager.GetString("ReplacedCardReport_Description_CardNumberTo", resourceCulture);
            }
        }
        
        public static string ReplacedCardReport_DisplayName_AllCardholders {
            get {
                return ResourceManager.GetString("ReplacedCardReport_DisplayName_AllCardholders", resourceCulture);
            }
        }
        
        public static string ReplacedCardReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("ReplacedCardReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        
        public static string ReplacedCardReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("ReplacedCardReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        
        public static string ReplacedCardReport_DisplayName_CardNumberFrom {
            get {
                return ResourceManager.GetString("ReplacedCardReport_DisplayName_CardNumberFrom", resourceCulture);
            }
        }
        
        public static string ReplacedCardReport_DisplayName_CardNumberTo {
            get {
                return ResourceManager.GetString("ReplacedCardReport_DisplayName_CardNumberTo", resourceCulture);
            }
        }
        
        public static string Report_Category_AccessLevelReports {
            get {
                return ResourceManager.GetString("Report_Category_AccessLevelReports", resourceCulture);
            }
        }
        
        public static string Report_Category_CardholderReports {
            get {
                return ResourceManager.GetString("Report_Category_CardholderReports", resourceCulture);
            }
        }
        
        public static string Report_Category_CardReports {
            get {
                return ResourceManager.GetString("Report_Category_CardReports", resourceCulture);
            }
        }
        
        public static string Report_Category_CardTransactionReports {
            get {
                return ResourceManager.GetString("Report_Category_CardTransactionReports", resourceCulture);
            }
        }
        
        public static string Report_Category_CustomReports {
            get {
                return ResourceManager.GetString("Report_Category_CustomReports", resourceCulture);
            }
        }
        
        public static string Report_Category_DynamicCustomReports {
            get {
                return ResourceManager.GetString("Report_Category_DynamicCustomReports", resourceCulture);
            }
        }
        
        public static string Report_Category_RemoteMaintenanceReports {
            get {
                return ResourceManager.GetString("Report_Category_RemoteMaintenanceReports", resourceCulture);
            }
        }
        
        public static string Report_Category_Reports {
            get {
                return ResourceManager.GetString("Report_Category_Reports", resourceCulture);
            }
        }
        
        public static string Report_Category_SiteReports {
            get {
                return ResourceManager.GetString("Report_Category_SiteReports", resourceCulture);
            }
        }
        
        public static string Report_Email_Subject {
            get {
                return ResourceManager.GetString("Report_Email_Subject", resourceCulture);
            }
        }
        
        public static string Report_Error_NoOutput {
            get {
                return ResourceManager.GetString("Report_Error_NoOutput", resourceCulture);
            }
        }
        
        public static string Report_Error_ParameterDataType {
            get {
                return ResourceManager.GetString("Report_Error_ParameterDataType", resourceCulture);
            }
        }
        
        public static string Report_Error_ParameterValue {
            get {
                return ResourceManager.GetString("Report_Error_ParameterValue", resourceCulture);
            }
        }
        
        public static string Report_Error_QueryParameterOrder {
            get {
                return ResourceManager.GetString("Report_Error_QueryParameterOrder", resourceCulture);
            }
        }
        
        public static string Report_Error_ReportBody {
            get {
                return ResourceManager.GetString("Report_Error_ReportBody", resourceCulture);
            }
        }
        
        public static string Report_Error_ReportName {
            get {
                return ResourceManager.GetString("Report_Error_ReportName", resourceCulture);
            }
        }
        
        public static string Report_Error_ReportNameDuplicate {
            get {
                return ResourceManager.GetString("Report_Error_ReportNameDuplicate", resourceCulture);
            }
        }
        
        public static string Report_Error_ReportOrQueryParameter {
            get {
                return ResourceManager.GetString("Report_Error_ReportOrQueryParameter", resourceCulture);
            }
        }
        
        public static string Report_Error_ReportParameterOrder {
            get {
                return ResourceManager.GetString("Report_Error_ReportParameterOrder", resourceCulture);
            }
        }
        
        public static string Report_Error_SmallerOrEqual {
            get {
                return ResourceManager.GetString("Report_Error_SmallerOrEqual", resourceCulture);
            }
        }
        
        public static string Report_Error_SqlQuery {
            get {
                return ResourceManager.GetString("Report_Error_SqlQuery", resourceCulture);
            }
        }
        
        public static string Report_Error_StoredProc {
            get {
                return ResourceManager.GetString("Report_Error_StoredProc", resourceCulture);
            }
        }
        
        public static string Report_Error_TooManyPages {
            get {
                return ResourceManager.GetString("Report_Error_TooManyPages", resourceCulture);
            }
        }
        
        public static string Report_Grid_FormTitle {
            get {
                return ResourceManager.GetString("Report_Grid_FormTitle", resourceCulture);
            }
        }
        
        public static string Report_Name_AlarmEventReport {
            get {
                return ResourceManager.GetString("Report_Name_AlarmEventReport", resourceCulture);
            }
        }
        
        public static string Report_Name_AlarmModeChangeReport {
            get {
                return ResourceManager.GetString("Report_Name_AlarmModeChangeReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardAccessNoReport {
            get {
                return ResourceManager.GetString("Report_Name_CardAccessNoReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardAccessReport {
            get {
                return ResourceManager.GetString("Report_Name_CardAccessReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardBlockedExpiredNotProgrammedReport {
            get {
                return ResourceManager.GetString("Report_Name_CardBlockedExpiredNotProgrammedReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardBlockedReport {
            get {
                return ResourceManager.GetString("Report_Name_CardBlockedReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardDuplicatedPrintedNumberReport {
            get {
                return ResourceManager.GetString("Report_Name_CardDuplicatedPrintedNumberReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardExpiredInXDaysReport {
            get {
                return ResourceManager.GetString("Report_Name_CardExpiredInXDaysReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardExpiredReport {
            get {
                return ResourceManager.GetString("Report_Name_CardExpiredReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardholderDetailReport {
            get {
                return ResourceManager.GetString("Report_Name_CardholderDetailReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardholderInfoReport {
            get {
                return ResourceManager.GetString("Report_Name_CardholderInfoReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardholderLostStolenReport {
            get {
                return ResourceManager.GetString("Report_Name_CardholderLostStolenReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardholderValidDateReport {
            get {
                return ResourceManager.GetString("Report_Name_CardholderValidDateReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardNotProgrammedReport {
            get {
                return ResourceManager.GetString("Report_Name_CardNotProgrammedReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CardTempAccessInfoReport {
            get {
                return ResourceManager.GetString("Report_Name_CardTempAccessInfoReport", resourceCulture);
            }
        }
        
        public static string Report_Name_CommsAlarmReport {
            get {
                return ResourceManager.GetString("Report_Name_CommsAlarmReport", resourceCulture);
            }
        }
        
        public static string Report_Name_DuplicatedPrintedNoReport {
            get {
                return ResourceManager.GetString("Report_Name_DuplicatedPrintedNoReport", resourceCulture);
            }
        }
        
        public static string Report_Name_EventManagementReport {
            get {
                return ResourceManager.GetString("Report_Name_EventManagementReport", resourceCulture);
            }
        }
        
        public static string Report_Name_EventRealizedByOperatorReport {
            get {
                return ResourceManager.GetString("Report_Name_EventRealizedByOperatorReport", resourceCulture);
            }
        }
        
        public static string Report_Name_ExternalAlarmReport {
            get {
                return ResourceManager.GetString("Report_Name_ExternalAlarmReport", resourceCulture);
            }
        }
        
        public static string Report_Name_ExternalInternalCommsAlarmReport {
            get {
                return ResourceManager.GetString("Report_Name_ExternalInternalCommsAlarmReport", resourceCulture);
            }
        }
        
        public static string Report_Name_ExternalIsolateReport {
            get {
                return ResourceManager.GetString("Report_Name_ExternalIsolateReport", resourceCulture);
            }
        }
        
        public static string Report_Name_FloorGroupConfigurationReport {
            get {
                return ResourceManager.GetString("Report_Name_FloorGroupConfigurationReport", resourceCulture);
            }
        }
        
        public static string Report_Name_GlobalAccessGroupsReport {
            get {
                return ResourceManager.GetString("Report_Name_GlobalAccessGroupsReport", resourceCulture);
            }
        }
        
        public static string Report_Name_GlobalReaderGroupsReport {
            get {
                return ResourceManager.GetString("Report_Name_GlobalReaderGroupsReport", resourceCulture);
            }
        }
        
        public static string Report_Name_InternalAlarmReport {
            get {
                return ResourceManager.GetString("Report_Name_InternalAlarmReport", resourceCulture);
            }
        }
        
        public static string Report_Name_InternalIsolateReport {
            get {
                return ResourceManager.GetString("Report_Name_InternalIsolateReport", resourceCulture);
            }
        }
        
        public static string Report_Name_IsolateReport {
            get {
                return ResourceManager.GetString("Report_Name_IsolateReport", resourceCulture);
            }
        }
        
        public static string Report_Name_OperationBreakdownReport {
            get {
                return ResourceManager.GetString("Report_Name_OperationBreakdownReport", resourceCulture);
            }
        }
        
        public static string Report_Name_OperationLogReport {
            get {
                return ResourceManager.GetString("Report_Name_OperationLogReport", resourceCulture);
            }
        }
        
        public static string Report_Name_OperationStatisticReport {
            get {
                return ResourceManager.GetString("Report_Name_OperationStatisticReport", resourceCulture);
            }
        }
        
        public static string Report_Name_OutputAlarmReport {
            get {
                return ResourceManager.GetString("Report_Name_OutputAlarmReport", resourceCulture);
            }
        }
        
        public static string Report_Name_PoliceBookReport {
            get {
                return ResourceManager.GetString("Report_Name_PoliceBookReport", resourceCulture);
            }
        }
        
        public static string Report_Name_PoliceWarningReport {
            get {
                return ResourceManager.GetString("Report_Name_PoliceWarningReport", resourceCulture);
            }
        }
        
        public static string Report_Name_RealEventReport {
            get {
                return ResourceManager.GetString("Report_Name_RealEventReport", resourceCulture);
            }
        }
        
        public static string Report_Name_RemoteMaintenanceAllSitesReport {
            get {
                return ResourceManager.GetString("Report_Name_RemoteMaintenanceAllSitesReport", resourceCulture);
            }
        }
        
        public static string Report_Name_RemoteMaintenanceExceptionReport {
            get {
                return ResourceManager.GetString("Report_Name_RemoteMaintenanceExceptionReport", resourceCulture);
            }
        }
        
        public static string Report_Name_RemoteMaintenancePeriodSummaryReport {
            get {
                return ResourceManager.GetString("Report_Name_RemoteMaintenancePeriodSummaryReport", resourceCulture);
            }
        }
        
        public static string Report_Name_RemoteMaintenanceSiteSummaryReport {
            get {
                return ResourceManager.GetString("Report_Name_RemoteMaintenanceSiteSummaryReport", resourceCulture);
            }
        }
        
        public static string Report_Name_RemoteMaintenanceTestSummaryReport {
            get {
                return ResourceManager.GetString("Report_Name_RemoteMaintenanceTestSummaryReport", resourceCulture);
            }
        }
        
        public static string Report_Name_ReplacedCardReport {
            get {
                return ResourceManager.GetString("Report_Name_ReplacedCardReport", resourceCulture);
            }
        }
        
        public static string Report_Name_SiteDetailReport {
            get {
                return ResourceManager.GetString("Report_Name_SiteDetailReport", resourceCulture);
            }
        }
        
        public static string Report_Name_SiteEventReport {
            get {
                return ResourceManager.GetString("Report_Name_SiteEventReport", resourceCulture);
            }
        }
        
        public static string Report_Name_SiteOutOfServiceReport {
            get {
                return ResourceManager.GetString("Report_Name_SiteOutOfServiceReport", resourceCulture);
            }
        }
        
        public static string Report_Name_SiteProvinceReport {
            get {
                return ResourceManager.GetString("Report_Name_SiteProvinceReport", resourceCulture);
            }
        }
        
        public static string Report_Name_StateCauseReport {
            get {
                return ResourceManager.GetString("Report_Name_StateCauseReport", resourceCulture);
            }
        }
        
        public static string Report_Name_StatisticByTerritoryReport {
            get {
                return ResourceManager.GetString("Report_Name_StatisticByTerritoryReport", resourceCulture);
            }
        }
        
        public static string Report_Name_SummaryAlarmFrequencyReport {
            get {
                return ResourceManager.GetString("Report_Name_SummaryAlarmFrequencyReport", resourceCulture);
            }
        }
        
        public static string Report_Name_TimeZoneReport {
            get {
                return ResourceManager.GetString("Report_Name_TimeZoneReport", resourceCulture);
            }
        }
        
        public static string Report_Name_TurnOperationReport {
            get {
                return ResourceManager.GetString("Report_Name_TurnOperationReport", resourceCulture);
            }
        }
        
        public static string Report_PropertyTitle {
            get {
                return ResourceManager.GetString("Report_PropertyTitle", resourceCulture);
            }
        }
        
        public static string Report_ReportExecutionText {
            get {
                return ResourceManager.GetString("Report_ReportExecutionText", resourceCulture);
            }
        }
        
        public static string Report_Warning_NoExcelExport {
            get {
                return ResourceManager.GetString("Report_Warning_NoExcelExport", resourceCulture);
            }
        }
        
        public static string ReportBase_Category_CardId {
            get {
                return ResourceManager.GetString("ReportBase_Category_CardId", resourceCulture);
            }
        }
        
        public static string ReportBase_Category_Common {
            get {
                return ResourceManager.GetString("ReportBase_Category_Common", resourceCulture);
            }
        }
        
        public static string ReportBase_Category_Date {
            get {
                return ResourceManager.GetString("ReportBase_Category_Date", resourceCulture);
            }
        }
        
        public static string ReportBase_Category_DateAndTime {
            get {
                return ResourceManager.GetString("ReportBase_Category_DateAndTime", resourceCulture);
            }
        }
        
        public static string ReportBase_Category_FloorGroup {
            get {
                return ResourceManager.GetString("ReportBase_Category_FloorGroup", resourceCulture);
            }
        }
        
        public static string ReportBase_Category_GlobalAccessGroup {
            get {
                return ResourceManager.GetString("ReportBase_Category_GlobalAccessGroup", resourceCulture);
            }
        }
        
        public static string ReportBase_Category_GlobalReaderGroup {
            get {
                return ResourceManager.GetString("ReportBase_Category_GlobalReaderGroup", resourceCulture);
            }
        }
        
        public static string ReportBase_Category_Site {
            get {
                return ResourceManager.GetString("ReportBase_Category_Site", resourceCulture);
            }
        }
        
        public static string ReportBase_Category_Time {
            get {
                return ResourceManager.GetString("ReportBase_Category_Time", resourceCulture);
            }
        }
        
        public static string ReportBase_Category_TimeZone {
            get {
                return ResourceManager.GetString("ReportBase_Category_TimeZone", resourceCulture);
            }
        }
        
        public static string ReportBase_Description_MaxNoOfPage {
            get {
                return ResourceManager.GetString("ReportBase_Description_MaxNoOfPage", resourceCulture);
            }
        }
        
        public static string ReportBase_Description_NoDescription {
            get {
                return ResourceManager.GetString("ReportBase_Description_NoDescription", resourceCulture);
            }
        }
        
        public static string ReportBase_Description_OperatorNumber {
            get {
                return ResourceManager.GetString("ReportBase_Description_OperatorNumber", resourceCulture);
            }
        }
        
        public static string ReportBase_Description_OutputEmailList {
            get {
                return ResourceManager.GetString("ReportBase_Description_OutputEmailList", resourceCulture);
            }
        }
        
        public static string ReportBase_Description_OutputFilename {
            get {
                return ResourceManager.GetString("ReportBase_Description_OutputFilename", resourceCulture);
            }
        }
        
        public static string ReportBase_Description_OutputFormat {
            get {
                return ResourceManager.GetString("ReportBase_Description_OutputFormat", resourceCulture);
            }
        }
        
        public static string ReportBase_Description_OutputPrinter {
            get {
                return ResourceManager.GetString("ReportBase_Description_OutputPrinter", resourceCulture);
            }
        }
        
        public static string ReportBase_Description_PartitionBit {
            get {
                return ResourceManager.GetString("ReportBase_Description_PartitionBit", resourceCulture);
            }
        }
        
        public static string ReportBase_Description_RdlcFile {
            get {
                return ResourceManager.GetString("ReportBase_Description_RdlcFile", resourceCulture);
            }
        }
        
        public static string ReportBase_DisplayName_MaxNoOfPage {
            get {
                return ResourceManager.GetString("ReportBase_DisplayName_MaxNoOfPage", resourceCulture);
            }
        }
        
        public static string ReportBase_DisplayName_OperatorNumber {
            get {
                return ResourceManager.GetString("ReportBase_DisplayName_OperatorNumber", resourceCulture);
            }
        }
        
        public static string ReportBase_DisplayName_OutputEmailList {
            get {
                return ResourceManager.GetString("ReportBase_DisplayName_OutputEmailList", resourceCulture);
            }
        }
        
        public static string ReportBase_DisplayName_OutputFilename {
            get {
                return ResourceManager.GetString("ReportBase_DisplayName_OutputFilename", resourceCulture);
            }
        }
        
        public static string ReportBase_DisplayName_OutputFormat {
            get {
                return ResourceManager.GetString("ReportBase_DisplayName_OutputFormat", resourceCulture);
            }
        }
        
        public static string ReportBase_DisplayName_OutputPrinter {
            get {
                return ResourceManager.GetString("ReportBase_DisplayName_OutputPrinter", resourceCulture);
            }
        }
        
        public static string ReportBase_DisplayName_PartitionBit {
            get {
                return ResourceManager.GetString("ReportBase_DisplayName_PartitionBit", resourceCulture);
            }
        }
        
        public static string ReportBase_DisplayName_RdlcFile {
            get {
                return ResourceManager.GetString("ReportBase_DisplayName_RdlcFile", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_AccessOutsideHours {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_AccessOutsideHours", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ACFail {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ACFail", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_AreaCloseByUser {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_AreaCloseByUser", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_AreaOpenByUser {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_AreaOpenByUser", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ArmingStationMenuMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ArmingStationMenuMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_AtmMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_AtmMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_AuxiliaryAccessMode1 {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_AuxiliaryAccessMode1", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_AuxiliaryAccessMode2 {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_AuxiliaryAccessMode2", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_AuxiliaryAtmMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_AuxiliaryAtmMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_BatteryLowOrHigh {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_BatteryLowOrHigh", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CameraFilmAlarm {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CameraFilmAlarm", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CannotChangeModeAsZoneUndef {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CannotChangeModeAsZoneUndef", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CardBlocked {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CardBlocked", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CardExpired {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CardExpired", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CardInvalidTimeDate {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CardInvalidTimeDate", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CardNotProgrammed {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CardNotProgrammed", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CardPassedBack {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CardPassedBack", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CardValid {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CardValid", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CleanerMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CleanerMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CloseNightMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CloseNightMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ConfigurationChanged {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ConfigurationChanged", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ControllerAlarmBufferOverflow {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ControllerAlarmBufferOverflow", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ControllerDayTestFail {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ControllerDayTestFail", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ControllerDayTestPass {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ControllerDayTestPass", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ControllerDialupTestFail {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ControllerDialupTestFail", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ControllerDialupTestPass {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ControllerDialupTestPass", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ControllerNightTestFail {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ControllerNightTestFail", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ControllerNightTestPass {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ControllerNightTestPass", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ControllerRestart {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ControllerRestart", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_CourierMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_CourierMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DetectorsInTest {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DetectorsInTest", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DeviceOffline {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DeviceOffline", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DeviceOfflineIsolate {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DeviceOfflineIsolate", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DoorActivateAlarm {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DoorActivateAlarm", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DoorAjarAlarm {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DoorAjarAlarm", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DoorForceAlarm {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DoorForceAlarm", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DoorStrikeAlarm {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DoorStrikeAlarm", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DoorTroubleAlarm {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DoorTroubleAlarm", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DuressCloseNightMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DuressCloseNightMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DuressMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DuressMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_DuressOpenDayMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_DuressOpenDayMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_EepromError {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_EepromError", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_EepromUpdated {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_EepromUpdated", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_EngineeringLockoutMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_EngineeringLockoutMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_EngineeringMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_EngineeringMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ExitBypassAlarm {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ExitBypassAlarm", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ExtendedLateWorkingToAllNight {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ExtendedLateWorkingToAllNight", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ExternalAlarmMessages {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ExternalAlarmMessages", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ExternalAtmMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ExternalAtmMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ExternalCleanerMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ExternalCleanerMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ExternalInternalCommsAlarmMessages {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ExternalInternalCommsAlarmMessages", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ExternalPointIsolate {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ExternalPointIsolate", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ExternalResetMessages {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ExternalResetMessages", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_FilmReplaced {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_FilmReplaced", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_FinalSetAtNight {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_FinalSetAtNight", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_FinalSetToNightNotReceived {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_FinalSetToNightNotReceived", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_FireTestMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_FireTestMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_ForcedZoneWindowMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ForcedZoneWindowMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_GeneralFail {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_GeneralFail", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_GeneralLogOn {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_GeneralLogOn", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_GeneralStatusReport {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_GeneralStatusReport", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_GuardMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_GuardMode", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_InternalAlarmIsolatedAtModeChange {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_InternalAlarmIsolatedAtModeChange", resourceCulture);
            }
        }
        
        public static string ReportingMessageType_Enum_InternalAtmMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_InternalAtmMode", resourceCulture);
            }
        }
    }
}
