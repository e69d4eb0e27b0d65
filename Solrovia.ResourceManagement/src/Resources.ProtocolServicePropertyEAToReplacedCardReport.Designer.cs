namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        public static string ProtocolServicePropertyEA_Display_LinkProtocol {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_LinkProtocol", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_LogicalId {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_LogicalId", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_LowerQueueThreshold {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_LowerQueueThreshold", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_MessageFormat {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_MessageFormat", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_Name {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_Name", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_PortGroupId {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_PortGroupId", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_PortId {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_PortId", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_ProtocolServiceLink {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_ProtocolServiceLink", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_ProtocolSettings {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_ProtocolSettings", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_QueueSize {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_QueueSize", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_SessionProtocol {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_SessionProtocol", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_SiteGroups {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_SiteGroups", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_SubsystemTag {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_SubsystemTag", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_Display_UpperQueueThreshold {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_UpperQueueThreshold", resourceCulture);
            }
        }
        public static string ProtocolServicePropertyEA_PortGroup_None {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_PortGroup_None", resourceCulture);
            }
        }
        public static string ReaderEventFilter_AccessDeniedEgress {
            get {
                return ResourceManager.GetString("ReaderEventFilter_AccessDeniedEgress", resourceCulture);
            }
        }
        public static string ReaderEventFilter_AccessDeniedInactivityTimeout {
            get {
                return ResourceManager.GetString("ReaderEventFilter_AccessDeniedInactivityTimeout", resourceCulture);
            }
        }
        public static string ReaderEventFilter_AccessDeniedInvalidPin {
            get {
                return ResourceManager.GetString("ReaderEventFilter_AccessDeniedInvalidPin", resourceCulture);
            }
        }
        public static string ReaderEventFilter_AccessGrantedEgress {
            get {
                return ResourceManager.GetString("ReaderEventFilter_AccessGrantedEgress", resourceCulture);
            }
        }
        public static string ReaderEventFilter_Block {
            get {
                return ResourceManager.GetString("ReaderEventFilter_Block", resourceCulture);
            }
        }
        public static string ReaderEventFilter_CardAndPinOperation {
            get {
                return ResourceManager.GetString("ReaderEventFilter_CardAndPinOperation", resourceCulture);
            }
        }
        public static string ReaderEventFilter_CardEnrolled {
            get {
                return ResourceManager.GetString("ReaderEventFilter_CardEnrolled", resourceCulture);
            }
        }
        public static string ReaderEventFilter_CardOperation {
            get {
                return ResourceManager.GetString("ReaderEventFilter_CardOperation", resourceCulture);
            }
        }
        public static string ReaderEventFilter_Isolate {
            get {
                return ResourceManager.GetString("ReaderEventFilter_Isolate", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessDeniedAntiPassback {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessDeniedAntiPassback", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessDeniedCardBlocked {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessDeniedCardBlocked", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessDeniedCardExpired {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessDeniedCardExpired", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessDeniedCardNotProgrammed {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessDeniedCardNotProgrammed", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessDeniedReaderBlocked {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessDeniedReaderBlocked", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessDeniedReaderInvalid {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessDeniedReaderInvalid", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessDeniedScheduleInvalid {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessDeniedScheduleInvalid", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessGranted {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessGranted", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessGrantedAntiPassback {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessGrantedAntiPassback", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessGrantedDuress {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessGrantedDuress", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LegacyAccessNotTaken {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LegacyAccessNotTaken", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LevelBlock {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LevelBlock", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LevelCard {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LevelCard", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LevelCardAndPin {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LevelCardAndPin", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LevelEgress {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LevelEgress", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LevelGin {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LevelGin", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LevelOperatorAcknowledge {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LevelOperatorAcknowledge", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LevelOverride {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LevelOverride", resourceCulture);
            }
        }
        public static string ReaderEventFilter_LevelUnlock {
            get {
                return ResourceManager.GetString("ReaderEventFilter_LevelUnlock", resourceCulture);
            }
        }
        public static string ReaderEventFilter_Lockout {
            get {
                return ResourceManager.GetString("ReaderEventFilter_Lockout", resourceCulture);
            }
        }
        public static string ReaderEventFilter_Offline {
            get {
                return ResourceManager.GetString("ReaderEventFilter_Offline", resourceCulture);
            }
        }
        public static string ReaderEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("ReaderEventFilter_ShortStatus", resourceCulture);
            }
        }
        public static string ReaderEventFilter_Status {
            get {
                return ResourceManager.GetString("ReaderEventFilter_Status", resourceCulture);
            }
        }
        public static string ReaderEventFilter_Tamper {
            get {
                return ResourceManager.GetString("ReaderEventFilter_Tamper", resourceCulture);
            }
        }
        public static string ReaderEventFilter_Unlock {
            get {
                return ResourceManager.GetString("ReaderEventFilter_Unlock", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedAlarmSetInArea {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedAlarmSetInArea", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedCardBlocked {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedCardBlocked", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedCardCounterZero {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedCardCounterZero", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedCardExpired {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedCardExpired", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedCardTypeBlocked {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedCardTypeBlocked", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedInOutError {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedInOutError", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedInvalidDayType {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedInvalidDayType", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedInvalidDualEntry {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedInvalidDualEntry", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedInvalidFacilityCode {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedInvalidFacilityCode", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedInvalidIssueCode {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedInvalidIssueCode", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedInvalidPin {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedInvalidPin", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedInvalidReader {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedInvalidReader", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedInvalidSecurityLevel {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedInvalidSecurityLevel", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedInvalidTimeSchedule {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedInvalidTimeSchedule", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedMaxCardTypeCount {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedMaxCardTypeCount", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedNoEscort {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedNoEscort", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedPinOnly {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedPinOnly", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedSupervisorError {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedSupervisorError", resourceCulture);
            }
        }
        public static string ReaderEventType_AccessDeniedUnknownCard {
            get {
                return ResourceManager.GetString("ReaderEventType_AccessDeniedUnknownCard", resourceCulture);
            }
        }
        public static string ReaderEventType_AreaModeChangeNotAllowed {
            get {
                return ResourceManager.GetString("ReaderEventType_AreaModeChangeNotAllowed", resourceCulture);
            }
        }
        public static string ReaderEventType_CardEnrolled {
            get {
                return ResourceManager.GetString("ReaderEventType_CardEnrolled", resourceCulture);
            }
        }
        public static string ReaderEventType_DualEntryPending {
            get {
                return ResourceManager.GetString("ReaderEventType_DualEntryPending", resourceCulture);
            }
        }
        public static string ReaderEventType_Offline {
            get {
                return ResourceManager.GetString("ReaderEventType_Offline", resourceCulture);
            }
        }
        public static string ReaderEventType_PassbackError {
            get {
                return ResourceManager.GetString("ReaderEventType_PassbackError", resourceCulture);
            }
        }
        public static string ReaderEventType_ShortStatus {
            get {
                return ResourceManager.GetString("ReaderEventType_ShortStatus", resourceCulture);
            }
        }
        public static string ReaderEventType_Status {
            get {
                return ResourceManager.GetString("ReaderEventType_Status", resourceCulture);
            }
        }
        public static string ReaderEventType_ValidEntry {
            get {
                return ResourceManager.GetString("ReaderEventType_ValidEntry", resourceCulture);
            }
        }
        public static string ReaderEventType_ValidEntryGuardTour {
            get {
                return ResourceManager.GetString("ReaderEventType_ValidEntryGuardTour", resourceCulture);
            }
        }
        public static string ReaderEventType_ValidEntryPinOnly {
            get {
                return ResourceManager.GetString("ReaderEventType_ValidEntryPinOnly", resourceCulture);
            }
        }
        public static string ReaderEventType_ValidEntryQueuing {
            get {
                return ResourceManager.GetString("ReaderEventType_ValidEntryQueuing", resourceCulture);
            }
        }
        public static string ReaderEventType_ValidEntryTimeAndAttendance {
            get {
                return ResourceManager.GetString("ReaderEventType_ValidEntryTimeAndAttendance", resourceCulture);
            }
        }
        public static string ReaderEventType_ValidEntryUnderDuress {
            get {
                return ResourceManager.GetString("ReaderEventType_ValidEntryUnderDuress", resourceCulture);
            }
        }
        public static string ReaderEventType_ValidExitTimeAndAttendance {
            get {
                return ResourceManager.GetString("ReaderEventType_ValidExitTimeAndAttendance", resourceCulture);
            }
        }
        public static string ReaderTimeZonesTranslator_TimeSchedule {
            get {
                return ResourceManager.GetString("ReaderTimeZonesTranslator_TimeSchedule", resourceCulture);
            }
        }
        public static string RealEventReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("RealEventReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        public static string RealEventReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("RealEventReport_Description_AccessDateTo", resourceCulture);
            }
        }
        public static string RealEventReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("RealEventReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        public static string RealEventReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("RealEventReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenance_Category_Connection {
            get {
                return ResourceManager.GetString("RemoteMaintenance_Category_Connection", resourceCulture);
            }
        }
        public static string RemoteMaintenance_Category_Date {
            get {
                return ResourceManager.GetString("RemoteMaintenance_Category_Date", resourceCulture);
            }
        }
        public static string RemoteMaintenance_Description_ControllerId {
            get {
                return ResourceManager.GetString("RemoteMaintenance_Description_ControllerId", resourceCulture);
            }
        }
        public static string RemoteMaintenance_Description_Date {
            get {
                return ResourceManager.GetString("RemoteMaintenance_Description_Date", resourceCulture);
            }
        }
        public static string RemoteMaintenance_Description_Repeat {
            get {
                return ResourceManager.GetString("RemoteMaintenance_Description_Repeat", resourceCulture);
            }
        }
        public static string RemoteMaintenance_Display_ControllerId {
            get {
                return ResourceManager.GetString("RemoteMaintenance_Display_ControllerId", resourceCulture);
            }
        }
        public static string RemoteMaintenance_Display_Date {
            get {
                return ResourceManager.GetString("RemoteMaintenance_Display_Date", resourceCulture);
            }
        }
        public static string RemoteMaintenance_Display_Repeat {
            get {
                return ResourceManager.GetString("RemoteMaintenance_Display_Repeat", resourceCulture);
            }
        }
        public static string RemoteMaintenanceAllSitesReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceAllSitesReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceAllSitesReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceAllSitesReport_Description_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceAllSitesReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceAllSitesReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceAllSitesReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceAllSitesReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceAllSitesReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceAllSitesReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceAllSitesReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceAllSitesReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceAllSitesReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceAllSitesReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceAllSitesReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceAllSitesReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceExceptionReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceExceptionReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceExceptionReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceExceptionReport_Description_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceExceptionReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceExceptionReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceExceptionReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceExceptionReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceExceptionReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceExceptionReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceExceptionReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceExceptionReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceExceptionReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceExceptionReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceExceptionReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceExceptionReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        public static string RemoteMaintenancePeriodSummaryReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenancePeriodSummaryReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenancePeriodSummaryReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("RemoteMaintenancePeriodSummaryReport_Description_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenancePeriodSummaryReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenancePeriodSummaryReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenancePeriodSummaryReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("RemoteMaintenancePeriodSummaryReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        public static string RemoteMaintenancePeriodSummaryReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenancePeriodSummaryReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenancePeriodSummaryReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("RemoteMaintenancePeriodSummaryReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenancePeriodSummaryReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenancePeriodSummaryReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenancePeriodSummaryReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("RemoteMaintenancePeriodSummaryReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_btnApply {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_btnApply", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_btnCancel {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_btnCancel", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_btnCopy {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_btnCopy", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_btnCreate {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_btnCreate", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_btnDelete {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_btnDelete", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_btnOK {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_btnOK", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_Copy {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_Copy", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_DefaultName {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_DefaultName", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_DeleteCaption {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_DeleteCaption", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_DeleteMessage {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_DeleteMessage", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_MaxFourTestWarning {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_MaxFourTestWarning", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_NameDuplicatedWarning {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_NameDuplicatedWarning", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_NoSerializable {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_NoSerializable", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_rcbRepeat {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_rcbRepeat", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_rlbRemoteMaintenanceTestName {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_rlbRemoteMaintenanceTestName", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_rlbTime {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_rlbTime", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_Source {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_Source", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_Title {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_Title", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSetting_Warning {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSetting_Warning", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSiteSummaryReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSiteSummaryReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSiteSummaryReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSiteSummaryReport_Description_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSiteSummaryReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSiteSummaryReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSiteSummaryReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSiteSummaryReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSiteSummaryReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSiteSummaryReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSiteSummaryReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSiteSummaryReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSiteSummaryReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSiteSummaryReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceSiteSummaryReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceSiteSummaryReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceTestSummaryReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceTestSummaryReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceTestSummaryReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceTestSummaryReport_Description_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceTestSummaryReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceTestSummaryReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceTestSummaryReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceTestSummaryReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceTestSummaryReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceTestSummaryReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceTestSummaryReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceTestSummaryReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        public static string RemoteMaintenanceTestSummaryReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("RemoteMaintenanceTestSummaryReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        public static string RemoteMaintenanceTestSummaryReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("RemoteMaintenanceTestSummaryReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        public static string ReplacedCardReport_Description_AllCardholders {
            get {
                return ResourceManager.GetString("ReplacedCardReport_Description_AllCardholders", resourceCulture);
            }
        }
        public static string ReplacedCardReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("ReplacedCardReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
    }
}
