namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string AdminManager_ControllerPortGroupMaintenance_rbeRefresh {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMaintenance_rbeRefresh", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMaintenance_rbeSave {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMaintenance_rbeSave", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMaintenance_rbeSaveClose {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMaintenance_rbeSaveClose", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMaintenance_rbeUpdateControllerConnections {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMaintenance_rbeUpdateControllerConnections", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMaintenance_rtsMain {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMaintenance_rtsMain", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMaintenance_this {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMaintenance_this", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMove_rbtnApply {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMove_rbtnApply", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMove_rbtnCancel {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMove_rbtnCancel", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMove_rbtnSearch {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMove_rbtnSearch", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMove_rcbSelectAll {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMove_rcbSelectAll", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMove_rlblPortType {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMove_rlblPortType", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMove_rlblSite {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMove_rlblSite", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMove_this {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMove_this", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortSiteList_rbtnApply {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortSiteList_rbtnApply", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortSiteList_rbtnCancel {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortSiteList_rbtnCancel", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortSiteList_rcbSelectAll {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortSiteList_rcbSelectAll", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortSiteList_this {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortSiteList_this", resourceCulture);
            }
        }
        
        public static string AdminManager_DateFormat {
            get {
                return ResourceManager.GetString("AdminManager_DateFormat", resourceCulture);
            }
        }
        
        public static string AdminManager_DayType_Text {
            get {
                return ResourceManager.GetString("AdminManager_DayType_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_DeletedOn {
            get {
                return ResourceManager.GetString("AdminManager_DeletedOn", resourceCulture);
            }
        }
        
        public static string AdminManager_DeleteGlobalUserQuestion {
            get {
                return ResourceManager.GetString("AdminManager_DeleteGlobalUserQuestion", resourceCulture);
            }
        }
        
        public static string AdminManager_DeleteGlobalUserQuestionTitle {
            get {
                return ResourceManager.GetString("AdminManager_DeleteGlobalUserQuestionTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_DeleteUserGroupQuestion {
            get {
                return ResourceManager.GetString("AdminManager_DeleteUserGroupQuestion", resourceCulture);
            }
        }
        
        public static string AdminManager_DeleteUserGroupQuestionTitle {
            get {
                return ResourceManager.GetString("AdminManager_DeleteUserGroupQuestionTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_DeleteUserQuestion {
            get {
                return ResourceManager.GetString("AdminManager_DeleteUserQuestion", resourceCulture);
            }
        }
        
        public static string AdminManager_DeleteUserQuestionTitle {
            get {
                return ResourceManager.GetString("AdminManager_DeleteUserQuestionTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_Description {
            get {
                return ResourceManager.GetString("AdminManager_Description", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateChanged {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateChanged", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateDelete {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateDelete", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateDeleteTitle {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateDeleteTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateIncorrectFile {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateIncorrectFile", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateIncorrectTemplateId {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateIncorrectTemplateId", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateIncorrectTemplateType {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateIncorrectTemplateType", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateInvalidFileType {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateInvalidFileType", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_radLabel1 {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_radLabel1", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_radLabel2 {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_radLabel2", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_radLabel3 {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_radLabel3", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_radLabel4 {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_radLabel4", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_radLabel5 {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_radLabel5", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_radToolStrip1 {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_radToolStrip1", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_radToolStripItem1 {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_radToolStripItem1", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_radToolStripSeparatorItem1 {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_radToolStripSeparatorItem1", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_radToolStripSeparatorItem2 {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_radToolStripSeparatorItem2", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_radToolStripSeparatorItem3 {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_radToolStripSeparatorItem3", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_rbeAdd {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_rbeAdd", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_rbeDelete {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_rbeDelete", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_rbeHelp {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_rbeHelp", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_rbeReferencedBy {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_rbeReferencedBy", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_rbeRefresh {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_rbeRefresh", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_rbeReload {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_rbeReload", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_rbeSave {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_rbeSave", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_rbeSaveExit {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_rbeSaveExit", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateManager_rtvTemplates {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateManager_rtvTemplates", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateNone {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateNone", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateOverwrite {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateOverwrite", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateOverwriteTitle {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateOverwriteTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeAddressMappingTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeAddressMappingTemplate", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeCustomSubscriptionTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeCustomSubscriptionTemplate", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeDigitalReceiverProtocolTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeDigitalReceiverProtocolTemplate", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeDigitalReceiverToOpenSolroviaConversionTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeDigitalReceiverToOpenSolroviaConversionTemp" +
                        "late", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeIxneDexAddressMappingTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeIxneDexAddressMappingTempl" +
                        "ate", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeIxneDexToOpenSolroviaTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeIxneDexToOpenSolroviaTemplat" +
                        "e", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeOpenSolroviaToDigitalReceiver8003Template {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeOpenSolroviaToDigitalReceiver8003Template", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeOpenSolroviaToDigitalReceiverConversionTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeOpenSolroviaToDigitalReceiverConversionTempl" +
                        "ate", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeOpenSolroviaToIxneDexTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeOpenSolroviaToIxneDexTemplate" +
                        "", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeOpenSolroviaToRedcareConversionTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeOpenSolroviaToRedcareConversionTemplate", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeRedcareAddressMappingTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeRedcareAddressMappingTemplate", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeRedcareToOpenSolroviaConversionTemplate {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeRedcareToOpenSolroviaConversionTemplate", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateTypeUnknown {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateTypeUnknown", resourceCulture);
            }
        }
        
        public static string AdminManager_DigitalReceiverTemplateUnknownFileType {
            get {
                return ResourceManager.GetString("AdminManager_DigitalReceiverTemplateUnknownFileType", resourceCulture);
            }
        }
        
        public static string AdminManager_DirectoryUserDoesNotHaveUpn {
            get {
                return ResourceManager.GetString("AdminManager_DirectoryUserDoesNotHaveUpn", resourceCulture);
            }
        }
        
        public static string AdminManager_Displayname {
            get {
                return ResourceManager.GetString("AdminManager_Displayname", resourceCulture);
            }
        }
        
        public static string AdminManager_EffectiveFrom {
            get {
                return ResourceManager.GetString("AdminManager_EffectiveFrom", resourceCulture);
            }
        }
        
        public static string AdminManager_EffectiveTo {
            get {
                return ResourceManager.GetString("AdminManager_EffectiveTo", resourceCulture);
            }
        }
        
        public static string AdminManager_FailedToSendDataToApplicationServer {
            get {
                return ResourceManager.GetString("AdminManager_FailedToSendDataToApplicationServer", resourceCulture);
            }
        }
        
        public static string AdminManager_FirebirdManagement_ndvMainView {
            get {
                return ResourceManager.GetString("AdminManager_FirebirdManagement_ndvMainView", resourceCulture);
            }
        }
        
        public static string AdminManager_FirebirdManagement_this {
            get {
                return ResourceManager.GetString("AdminManager_FirebirdManagement_this", resourceCulture);
            }
        }
        
        public static string AdminManager_Firmware_Text {
            get {
                return ResourceManager.GetString("AdminManager_Firmware_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_Firstname {
            get {
                return ResourceManager.GetString("AdminManager_Firstname", resourceCulture);
            }
        }
        
        public static string AdminManager_Lastname {
            get {
                return ResourceManager.GetString("AdminManager_Lastname", resourceCulture);
            }
        }
        
        public static string AdminManager_License_Text {
            get {
                return ResourceManager.GetString("AdminManager_License_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_btnUpdate {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_btnUpdate", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_chkAutoDiscover {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_chkAutoDiscover", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_lblKeysDiscovered {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_lblKeysDiscovered", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_lblLicenseInformation {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_lblLicenseInformation", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_lblLicenses {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_lblLicenses", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_lblLicenseServers {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_lblLicenseServers", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_radToolStripSeparatorItem1 {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_radToolStripSeparatorItem1", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_rbeHelp {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_rbeHelp", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_this {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_this", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_tsiMain {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_tsiMain", resourceCulture);
            }
        }
        
        public static string AdminManager_LicenseInformation_txtServerList {
            get {
                return ResourceManager.GetString("AdminManager_LicenseInformation_txtServerList", resourceCulture);
            }
        }
        
        public static string AdminManager_MessageBusSnapshot_this {
            get {
                return ResourceManager.GetString("AdminManager_MessageBusSnapshot_this", resourceCulture);
            }
        }
        
        public static string AdminManager_Middlename {
            get {
                return ResourceManager.GetString("AdminManager_Middlename", resourceCulture);
            }
        }
        
        public static string AdminManager_ModemString_Text {
            get {
                return ResourceManager.GetString("AdminManager_ModemString_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_Notification {
            get {
                return ResourceManager.GetString("AdminManager_Notification", resourceCulture);
            }
        }
        
        public static string AdminManager_NoUserName {
            get {
                return ResourceManager.GetString("AdminManager_NoUserName", resourceCulture);
            }
        }
        
        public static string AdminManager_Operator_Text {
            get {
                return ResourceManager.GetString("AdminManager_Operator_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_AlveViks_Text {
            get {
                return ResourceManager.GetString("AdminManager_AlveViks_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_PasswordNotConfirmed {
            get {
                return ResourceManager.GetString("AdminManager_PasswordNotConfirmed", resourceCulture);
            }
        }
        
        public static string AdminManager_ProtocolServiceConfig_this {
            get {
                return ResourceManager.GetString("AdminManager_ProtocolServiceConfig_this", resourceCulture);
            }
        }
        
        public static string AdminManager_ProtocolServiceConfig_trvProtocolService {
            get {
                return ResourceManager.GetString("AdminManager_ProtocolServiceConfig_trvProtocolService", resourceCulture);
            }
        }
        
        public static string AdminManager_ProtocolServiceDetail_radToolStrip1 {
            get {
                return ResourceManager.GetString("AdminManager_ProtocolServiceDetail_radToolStrip1", resourceCulture);
            }
        }
        
        public static string AdminManager_ProtocolServiceDetail_radToolStripElement1 {
            get {
                return ResourceManager.GetString("AdminManager_ProtocolServiceDetail_radToolStripElement1", resourceCulture);
            }
        }
        
        public static string AdminManager_ProtocolServiceDetail_rbeRefresh {
            get {
                return ResourceManager.GetString("AdminManager_ProtocolServiceDetail_rbeRefresh", resourceCulture);
            }
        }
        
        public static string AdminManager_ProtocolServiceDetail_rbeSynchronize {
            get {
                return ResourceManager.GetString("AdminManager_ProtocolServiceDetail_rbeSynchronize", resourceCulture);
            }
        }
        
        public static string AdminManager_ProtocolServiceDetail_rtsCommands {
            get {
                return ResourceManager.GetString("AdminManager_ProtocolServiceDetail_rtsCommands", resourceCulture);
            }
        }
        
        public static string AdminManager_ProtocolServiceDetail_this {
            get {
                return ResourceManager.GetString("AdminManager_ProtocolServiceDetail_this", resourceCulture);
            }
        }
        
        public static string AdminManager_Region_Text {
            get {
                return ResourceManager.GetString("AdminManager_Region_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_Reports_Text {
            get {
                return ResourceManager.GetString("AdminManager_Reports_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_ReservedUserGroup {
            get {
                return ResourceManager.GetString("AdminManager_ReservedUserGroup", resourceCulture);
            }
        }
        
        public static string AdminManager_ReservedUserGroupTitle {
            get {
                return ResourceManager.GetString("AdminManager_ReservedUserGroupTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_Role_Text {
            get {
                return ResourceManager.GetString("AdminManager_Role_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_Rolename {
            get {
                return ResourceManager.GetString("AdminManager_Rolename", resourceCulture);
            }
        }
        
        public static string AdminManager_SaveChanges {
            get {
                return ResourceManager.GetString("AdminManager_SaveChanges", resourceCulture);
            }
        }
        
        public static string AdminManager_SaveGlobalUserQuestion {
            get {
                return ResourceManager.GetString("AdminManager_SaveGlobalUserQuestion", resourceCulture);
            }
        }
        
        public static string AdminManager_SaveGlobalUserQuestionTitle {
            get {
                return ResourceManager.GetString("AdminManager_SaveGlobalUserQuestionTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_SaveScheduleManagerQuestion {
            get {
                return ResourceManager.GetString("AdminManager_SaveScheduleManagerQuestion", resourceCulture);
            }
        }
        
        public static string AdminManager_SaveScheduleManagerQuestionTitle {
            get {
                return ResourceManager.GetString("AdminManager_SaveScheduleManagerQuestionTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_SaveUserGroupQuestion {
            get {
                return ResourceManager.GetString("AdminManager_SaveUserGroupQuestion", resourceCulture);
            }
        }
        
        public static string AdminManager_SaveUserGroupQuestionTitle {
            get {
                return ResourceManager.GetString("AdminManager_SaveUserGroupQuestionTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_ScheduleManagerMaximumPeriods {
            get {
                return ResourceManager.GetString("AdminManager_ScheduleManagerMaximumPeriods", resourceCulture);
            }
        }
        
        public static string AdminManager_ScheduleManagerMaximumPeriodsTitle {
            get {
                return ResourceManager.GetString("AdminManager_ScheduleManagerMaximumPeriodsTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_ScheduleManagerNameValidation {
            get {
                return ResourceManager.GetString("AdminManager_ScheduleManagerNameValidation", resourceCulture);
            }
        }
        
        public static string AdminManager_ScheduleManagerNameValidationTitle {
            get {
                return ResourceManager.GetString("AdminManager_ScheduleManagerNameValidationTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_ScheduleManagerValidation {
            get {
                return ResourceManager.GetString("AdminManager_ScheduleManagerValidation", resourceCulture);
            }
        }
        
        public static string AdminManager_ScheduleManagerValidationNoDay {
            get {
                return ResourceManager.GetString("AdminManager_ScheduleManagerValidationNoDay", resourceCulture);
            }
        }
        
        public static string AdminManager_ScheduleManagerValidationNoMode {
            get {
                return ResourceManager.GetString("AdminManager_ScheduleManagerValidationNoMode", resourceCulture);
            }
        }
        
        public static string AdminManager_ScheduleManagerValidationNoTimes {
            get {
                return ResourceManager.GetString("AdminManager_ScheduleManagerValidationNoTimes", resourceCulture);
            }
        }
        
        public static string AdminManager_ScheduleManagerValidationTimeNotInOrder {
            get {
                return ResourceManager.GetString("AdminManager_ScheduleManagerValidationTimeNotInOrder", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_btnDateTodayFrom {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_btnDateTodayFrom", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_btnDateTodayTo {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_btnDateTodayTo", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_dateFrom {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_dateFrom", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_dateTo {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_dateTo", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_grpFilterOptions {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_grpFilterOptions", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_lblScheduledTasks {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_lblScheduledTasks", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_lblTo {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_lblTo", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_mnuItemAudit {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_mnuItemAudit", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_mnuItemCancel {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_mnuItemCancel", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_mnuItemExecuteNow {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_mnuItemExecuteNow", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_mnuItemTaskGridDelete {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_mnuItemTaskGridDelete", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_mnuItemTaskGridEdit {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_mnuItemTaskGridEdit", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_mnuTaskGridNew {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_mnuTaskGridNew", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_mnuTaskGridNewCommand {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_mnuTaskGridNewCommand", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_mnuTaskGridNewDatabase {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_mnuTaskGridNewDatabase", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_mnuTaskGridNewReport {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_mnuTaskGridNewReport", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_mnuTaskGridNewWindows {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_mnuTaskGridNewWindows", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_radLabel1 {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_radLabel1", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_radLabel2 {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_radLabel2", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_radPanel1 {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_radPanel1", resourceCulture);
            }
        }
        
        public static string AdminManager_SchedulerConfig_this {
            get {
                return ResourceManager.GetString("AdminManager_SchedulerConfig_this", resourceCulture);
            }
        }
        
        public static string AdminManager_Security_Text {
            get {
                return ResourceManager.GetString("AdminManager_Security_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_SetImage {
            get {
                return ResourceManager.GetString("AdminManager_SetImage", resourceCulture);
            }
        }
        
        public static string AdminManager_Show {
            get {
                return ResourceManager.GetString("AdminManager_Show", resourceCulture);
            }
        }
        
        public static string AdminManager_SiteGroupBinding_btnCancel {
            get {
                return ResourceManager.GetString("AdminManager_SiteGroupBinding_btnCancel", resourceCulture);
            }
        }
        
        public static string AdminManager_SiteGroupBinding_btnOk {
            get {
                return ResourceManager.GetString("AdminManager_SiteGroupBinding_btnOk", resourceCulture);
            }
        }
    }
}
