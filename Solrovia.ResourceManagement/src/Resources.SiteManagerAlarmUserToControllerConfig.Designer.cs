namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string SiteManager_AlarmUserToolTip_Pin {
            get {
                return ResourceManager.GetString("SiteManager_AlarmUserToolTip_Pin", resourceCulture);
            }
        }
        
        public static string SiteManager_AlarmUserValidation {
            get {
                return ResourceManager.GetString("SiteManager_AlarmUserValidation", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_Approved {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_Approved", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_ApprovePendingConfiguration {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_ApprovePendingConfiguration", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_btnCancel {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_btnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_btnOK {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_btnOK", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_ClearBlocksCaption {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_ClearBlocksCaption", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_ClearBlocksQuestion {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_ClearBlocksQuestion", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_ConfigBlock {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_ConfigBlock", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_ControllerNumber {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_ControllerNumber", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_DateApproved {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_DateApproved", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_DateQueued {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_DateQueued", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_NoOfAttempt {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_NoOfAttempt", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_Progress {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_Progress", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_radButtonClear {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_radButtonClear", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_radCheckBoxDeleteAll {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_radCheckBoxDeleteAll", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_rcbSelectAll {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_rcbSelectAll", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_SiteNumber {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_SiteNumber", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfiguration_Type {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_Type", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfigurationColumnCommand_ApprovePendingConfigurationColumnCommand {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfigurationColumnCommand_ApprovePendingConfigurationCol" +
                        "umnCommand", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfigurationColumnCommand_btnOK {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfigurationColumnCommand_btnOK", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfigurationColumnCommand_ConfigBlock {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfigurationColumnCommand_ConfigBlock", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfigurationColumnCommand_DateQueued {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfigurationColumnCommand_DateQueued", resourceCulture);
            }
        }
        
        public static string SiteManager_ApprovePendingConfigurationColumnCommand_Title {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfigurationColumnCommand_Title", resourceCulture);
            }
        }
        
        public static string SiteManager_btnApply {
            get {
                return ResourceManager.GetString("SiteManager_btnApply", resourceCulture);
            }
        }
        
        public static string SiteManager_btnCancel {
            get {
                return ResourceManager.GetString("SiteManager_btnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_btnOK {
            get {
                return ResourceManager.GetString("SiteManager_btnOK", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_btnCancel {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_btnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_btnOk {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_btnOk", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_BulkUpdateAlveVikProperty {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_BulkUpdateAlveVikProperty", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_ExpandAll {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_ExpandAll", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_FilterInputError {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_FilterInputError", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_FormatError {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_FormatError", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_Go {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_Go", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_GroupView {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_GroupView", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_InconsistanceError {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_InconsistanceError", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_IsWithin {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_IsWithin", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_LogicalView {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_LogicalView", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_NotSet {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_NotSet", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_ObjectNoName {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_ObjectNoName", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_OrderError {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_OrderError", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_OriginalValue {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_OriginalValue", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_Set {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_Set", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_ShowAll {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_ShowAll", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_SiteGroup {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_SiteGroup", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_SiteNoName {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_SiteNoName", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_SiteRange {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_SiteRange", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_SitesBelow {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_SitesBelow", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_To {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_To", resourceCulture);
            }
        }
        
        public static string SiteManager_BulkUpdateAlveVikProperty_WhereThe {
            get {
                return ResourceManager.GetString("SiteManager_BulkUpdateAlveVikProperty_WhereThe", resourceCulture);
            }
        }
        
        public static string SiteManager_CalendarForHolidays_rmiHoliday1 {
            get {
                return ResourceManager.GetString("SiteManager_CalendarForHolidays_rmiHoliday1", resourceCulture);
            }
        }
        
        public static string SiteManager_CalendarForHolidays_rmiHoliday2 {
            get {
                return ResourceManager.GetString("SiteManager_CalendarForHolidays_rmiHoliday2", resourceCulture);
            }
        }
        
        public static string SiteManager_CalendarForHolidays_rmiHoliday3 {
            get {
                return ResourceManager.GetString("SiteManager_CalendarForHolidays_rmiHoliday3", resourceCulture);
            }
        }
        
        public static string SiteManager_CalendarForHolidays_rmiRecurringHoliday1 {
            get {
                return ResourceManager.GetString("SiteManager_CalendarForHolidays_rmiRecurringHoliday1", resourceCulture);
            }
        }
        
        public static string SiteManager_CalendarForHolidays_rmiRecurringHoliday2 {
            get {
                return ResourceManager.GetString("SiteManager_CalendarForHolidays_rmiRecurringHoliday2", resourceCulture);
            }
        }
        
        public static string SiteManager_CalendarForHolidays_rmiRecurringHoliday3 {
            get {
                return ResourceManager.GetString("SiteManager_CalendarForHolidays_rmiRecurringHoliday3", resourceCulture);
            }
        }
        
        public static string SiteManager_CalendarForHolidays_rmiRemove {
            get {
                return ResourceManager.GetString("SiteManager_CalendarForHolidays_rmiRemove", resourceCulture);
            }
        }
        
        public static string SiteManager_CalendarForHolidays_Title {
            get {
                return ResourceManager.GetString("SiteManager_CalendarForHolidays_Title", resourceCulture);
            }
        }
        
        public static string SiteManager_CalendarValidation {
            get {
                return ResourceManager.GetString("SiteManager_CalendarValidation", resourceCulture);
            }
        }
        
        public static string SiteManager_CardProfiles_deleteCaption {
            get {
                return ResourceManager.GetString("SiteManager_CardProfiles_deleteCaption", resourceCulture);
            }
        }
        
        public static string SiteManager_CardProfiles_deleteMessage {
            get {
                return ResourceManager.GetString("SiteManager_CardProfiles_deleteMessage", resourceCulture);
            }
        }
        
        public static string SiteManager_CardProfiles_saveCaption {
            get {
                return ResourceManager.GetString("SiteManager_CardProfiles_saveCaption", resourceCulture);
            }
        }
        
        public static string SiteManager_CardProfiles_saveMessage {
            get {
                return ResourceManager.GetString("SiteManager_CardProfiles_saveMessage", resourceCulture);
            }
        }
        
        public static string SiteManager_CardProfiles_UseTemplateCaption {
            get {
                return ResourceManager.GetString("SiteManager_CardProfiles_UseTemplateCaption", resourceCulture);
            }
        }
        
        public static string SiteManager_CardProfiles_UseTemplateMessage {
            get {
                return ResourceManager.GetString("SiteManager_CardProfiles_UseTemplateMessage", resourceCulture);
            }
        }
        
        public static string SiteManager_CardProfilesValidation {
            get {
                return ResourceManager.GetString("SiteManager_CardProfilesValidation", resourceCulture);
            }
        }
        
        public static string SiteManager_ClientConnectionDroppedException {
            get {
                return ResourceManager.GetString("SiteManager_ClientConnectionDroppedException", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigPriority_Hardware {
            get {
                return ResourceManager.GetString("SiteManager_ConfigPriority_Hardware", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigPriority_System {
            get {
                return ResourceManager.GetString("SiteManager_ConfigPriority_System", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigPriority_User {
            get {
                return ResourceManager.GetString("SiteManager_ConfigPriority_User", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_BackupSaved {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_BackupSaved", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_btnCancel {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_btnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_btnOK {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_btnOK", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_ConfigurationExport {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_ConfigurationExport", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_DefaultTemplateName {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_DefaultTemplateName", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_Error {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_Error", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_FieldError {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_FieldError", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_InvalidPath {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_InvalidPath", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_InvalidTemplate {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_InvalidTemplate", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_lblDescription {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_lblDescription", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_lblExportType {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_lblExportType", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_lblLabel {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_lblLabel", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_lblPath {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_lblPath", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_radioBtnBackup {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_radioBtnBackup", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_radioBtnTemplate {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_radioBtnTemplate", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_Saved {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_Saved", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationExport_TemplateSaved {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationExport_TemplateSaved", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_btnBack {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_btnBack", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_btnCancel {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_btnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_btnGo {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_btnGo", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_btnNext {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_btnNext", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_CancelImport {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_CancelImport", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_CancelImportCap {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_CancelImportCap", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_Cancelling {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_Cancelling", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_ConfigurationImport {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_ConfigurationImport", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_FieldsMandatory {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_FieldsMandatory", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_HardwareMismatch {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_HardwareMismatch", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_HardwareMismatchTitle {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_HardwareMismatchTitle", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_ImportFinished {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_ImportFinished", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_ImportFinishedCap {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_ImportFinishedCap", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_ImportingSite {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_ImportingSite", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_InvalidFile {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_InvalidFile", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_InvalidObjectReference {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_InvalidObjectReference", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_InvalidObjectReferenceAction {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_InvalidObjectReferenceAction", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_InvalidRegionAction {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_InvalidRegionAction", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_InvalidRegionFromBackup {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_InvalidRegionFromBackup", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_InvalidRegionFromTemplate {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_InvalidRegionFromTemplate", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblDefault {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblDefault", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblErrors {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblErrors", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblImport {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblImport", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblOverwritten {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblOverwritten", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblPass {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblPass", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblPassConfirm {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblPassConfirm", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblPassInfo {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblPassInfo", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblPath {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblPath", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblSiteNumber {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblSiteNumber", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblSiteNumberRestore {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblSiteNumberRestore", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_lblSummary {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_lblSummary", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_openFileDialogFilter {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_openFileDialogFilter", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_PasswordMismatch {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_PasswordMismatch", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertyBackup1 {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertyBackup1", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertyBackup2 {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertyBackup2", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertyDefaultGateway1 {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertyDefaultGateway1", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertyDefaultGateway2 {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertyDefaultGateway2", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertyIPAddress {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertyIPAddress", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertyLinecardA1 {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertyLinecardA1", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertyLinecardA2 {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertyLinecardA2", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertyLinecardB1 {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertyLinecardB1", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertyLinecardB2 {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertyLinecardB2", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertyRegion {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertyRegion", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_propertySubnetMask {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_propertySubnetMask", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_RegionNotSpecified {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_RegionNotSpecified", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_SiteNumberError {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_SiteNumberError", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_SitesSkipped {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_SitesSkipped", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_SitesSkippedTitle {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_SitesSkippedTitle", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_SummaryErrorCount {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_SummaryErrorCount", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_SummaryNoError {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_SummaryNoError", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_TotalInputs {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_TotalInputs", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_TotalMacros {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_TotalMacros", resourceCulture);
            }
        }
        
        public static string SiteManager_ConfigurationImport_TotalOutputs {
            get {
                return ResourceManager.GetString("SiteManager_ConfigurationImport_TotalOutputs", resourceCulture);
            }
        }
        
        public static string SiteManager_Connected {
            get {
                return ResourceManager.GetString("SiteManager_Connected", resourceCulture);
            }
        }
        
        public static string SiteManager_ConnectGmsDatabase_btnCancel {
            get {
                return ResourceManager.GetString("SiteManager_ConnectGmsDatabase_btnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_ConnectGmsDatabase_btnOk {
            get {
                return ResourceManager.GetString("SiteManager_ConnectGmsDatabase_btnOk", resourceCulture);
            }
        }
        
        public static string SiteManager_ConnectGmsDatabase_lblAuthentication {
            get {
                return ResourceManager.GetString("SiteManager_ConnectGmsDatabase_lblAuthentication", resourceCulture);
            }
        }
        
        public static string SiteManager_ConnectGmsDatabase_lblDatabaseName {
            get {
                return ResourceManager.GetString("SiteManager_ConnectGmsDatabase_lblDatabaseName", resourceCulture);
            }
        }
        
        public static string SiteManager_ConnectGmsDatabase_lblPassword {
            get {
                return ResourceManager.GetString("SiteManager_ConnectGmsDatabase_lblPassword", resourceCulture);
            }
        }
        
        public static string SiteManager_ConnectGmsDatabase_lblServerName {
            get {
                return ResourceManager.GetString("SiteManager_ConnectGmsDatabase_lblServerName", resourceCulture);
            }
        }
        
        public static string SiteManager_ConnectGmsDatabase_lblUserName {
            get {
                return ResourceManager.GetString("SiteManager_ConnectGmsDatabase_lblUserName", resourceCulture);
            }
        }
        
        public static string SiteManager_ConnectGmsDatabase_rcbAuthentication {
            get {
                return ResourceManager.GetString("SiteManager_ConnectGmsDatabase_rcbAuthentication", resourceCulture);
            }
        }
        
        public static string SiteManager_ConnectGmsDatabase_this {
            get {
                return ResourceManager.GetString("SiteManager_ConnectGmsDatabase_this", resourceCulture);
            }
        }
        
        public static string SiteManager_ControllerConfigChange_btnCancel {
            get {
                return ResourceManager.GetString("SiteManager_ControllerConfigChange_btnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_ControllerConfigChange_btnOk {
            get {
                return ResourceManager.GetString("SiteManager_ControllerConfigChange_btnOk", resourceCulture);
            }
        }
        
        public static string SiteManager_ControllerConfigChange_lblDescription {
            get {
                return ResourceManager.GetString("SiteManager_ControllerConfigChange_lblDescription", resourceCulture);
            }
        }
        
        public static string SiteManager_ControllerConfigChange_radLabel1 {
            get {
                return ResourceManager.GetString("SiteManager_ControllerConfigChange_radLabel1", resourceCulture);
            }
        }
        
        public static string SiteManager_ControllerConfigChange_radLabel2 {
            get {
                return ResourceManager.GetString("SiteManager_ControllerConfigChange_radLabel2", resourceCulture);
            }
        }
    }
}
