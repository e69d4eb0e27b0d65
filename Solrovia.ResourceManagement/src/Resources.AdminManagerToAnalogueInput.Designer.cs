namespace Solrovia.ResourceManagement.Properties.Resources
{
    public partial class Resources {

        public static string AdminManager_SiteGroupBinding_this {
            get {
                return ResourceManager.GetString("AdminManager_SiteGroupBinding_this", resourceCulture);
            }
        }

        public static string AdminManager_SiteRoles {
            get {
                return ResourceManager.GetString("AdminManager_SiteRoles", resourceCulture);
            }
        }

        public static string AdminManager_StandardWeek_Text {
            get {
                return ResourceManager.GetString("AdminManager_StandardWeek_Text", resourceCulture);
            }
        }

        public static string AdminManager_SystemRoles {
            get {
                return ResourceManager.GetString("AdminManager_SystemRoles", resourceCulture);
            }
        }

        public static string AdminManager_Tasks_Text {
            get {
                return ResourceManager.GetString("AdminManager_Tasks_Text", resourceCulture);
            }
        }

        public static string AdminManager_TimeSchedule_Text {
            get {
                return ResourceManager.GetString("AdminManager_TimeSchedule_Text", resourceCulture);
            }
        }

        public static string AdminManager_Unknown {
            get {
                return ResourceManager.GetString("AdminManager_Unknown", resourceCulture);
            }
        }

        public static string AdminManager_UserIsLoggedIn {
            get {
                return ResourceManager.GetString("AdminManager_UserIsLoggedIn", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmiAddUser {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmiAddUser", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmiAdvanced {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmiAdvanced", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmiAuditChanges {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmiAuditChanges", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmiConfigure {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmiConfigure", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmiCreateUser {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmiCreateUser", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmiDeleteUser {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmiDeleteUser", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmiRefresh {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmiRefresh", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmiShowDetail {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmiShowDetail", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmsAdv {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmsAdv", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmsDelete {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmsDelete", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmsOne {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmsOne", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_rmsTwo {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_rmsTwo", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenance_this {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenance_this", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceDetail_radToolStrip1 {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceDetail_radToolStrip1", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceDetail_radToolStripElement1 {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceDetail_radToolStripElement1", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceDetail_rbeRefresh {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceDetail_rbeRefresh", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceDetail_rtsCommands {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceDetail_rtsCommands", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceDetail_this {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceDetail_this", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_btnSystemAssign {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_btnSystemAssign", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_btnSystemRemove {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_btnSystemRemove", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_lblAssignUsers {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_lblAssignUsers", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_lblAvailUsers {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_lblAvailUsers", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_radToolStripSeparatorItem1 {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_radToolStripSeparatorItem1", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_radToolStripSeparatorItem2 {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_radToolStripSeparatorItem2", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_rbeHelp {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_rbeHelp", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_rbeRefresh {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_rbeRefresh", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_rbeSave {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_rbeSave", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_rbeSaveAndClose {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_rbeSaveAndClose", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_rtsMain {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_rtsMain", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_this {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_this", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceRole_tsiMainMenu {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceRole_tsiMainMenu", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_btnAutoLogOnRestrictions {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_btnAutoLogOnRestrictions", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_btnPasswordReset {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_btnPasswordReset", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_btnSiteAssign {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_btnSiteAssign", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_btnSiteRemove {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_btnSiteRemove", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_btnSystemAssign {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_btnSystemAssign", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_btnSystemRemove {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_btnSystemRemove", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_btnUserPicture {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_btnUserPicture", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_cbAccountLocked {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_cbAccountLocked", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_dtpAccountLocked {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_dtpAccountLocked", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_dtpLockoutTime {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_dtpLockoutTime", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblAddress {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblAddress", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblAssignedSiteRoles {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblAssignedSiteRoles", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblAssignedSystemRoles {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblAssignedSystemRoles", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblAvailableSiteRoles {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblAvailableSiteRoles", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblAvailableSystemRoles {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblAvailableSystemRoles", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblBusinessPh {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblBusinessPh", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblCompany {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblCompany", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblConfirmPassword {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblConfirmPassword", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblEmail {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblEmail", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblFax {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblFax", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblFirstName {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblFirstName", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblHomePh {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblHomePh", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblIMAddress {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblIMAddress", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblLanguage {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblLanguage", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblLastName {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblLastName", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblLockUntil {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblLockUntil", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblMiddleName {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblMiddleName", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblMobile {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblMobile", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblNotes {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblNotes", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblPassword {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblPassword", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblPosition {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblPosition", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblSystemId {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblSystemId", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblUsername {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblUsername", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblUserType {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblUserType", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_lblWebAddress {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_lblWebAddress", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_radListBoxItem1 {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_radListBoxItem1", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_radToolStripSeparatorItem1 {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_radToolStripSeparatorItem1", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_rbeHelp {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_rbeHelp", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_this {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_this", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_tIAccount {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_tIAccount", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_tiPersonal {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_tiPersonal", resourceCulture);
            }
        }

        public static string AdminManager_UserMaintenanceUser_tsiMain {
            get {
                return ResourceManager.GetString("AdminManager_UserMaintenanceUser_tsiMain", resourceCulture);
            }
        }

        public static string AdminManager_Username {
            get {
                return ResourceManager.GetString("AdminManager_Username", resourceCulture);
            }
        }

        public static string AdminManager_Users {
            get {
                return ResourceManager.GetString("AdminManager_Users", resourceCulture);
            }
        }

        public static string AdminManager_UserValidation {
            get {
                return ResourceManager.GetString("AdminManager_UserValidation", resourceCulture);
            }
        }

        public static string AdminManager_UserValidationCaption {
            get {
                return ResourceManager.GetString("AdminManager_UserValidationCaption", resourceCulture);
            }
        }

        public static string AdminManager_UserValidationDeleteCurrent {
            get {
                return ResourceManager.GetString("AdminManager_UserValidationDeleteCurrent", resourceCulture);
            }
        }

        public static string AdminManager_UserValidationDeleteSystemAdmin {
            get {
                return ResourceManager.GetString("AdminManager_UserValidationDeleteSystemAdmin", resourceCulture);
            }
        }

        public static string AdminManager_UserValidationUsername {
            get {
                return ResourceManager.GetString("AdminManager_UserValidationUsername", resourceCulture);
            }
        }

        public static string AdminManager_UserValidationInvalidClusterId {
            get {
                return ResourceManager.GetString("AdminManager_UserValidationInvalidClusterId", resourceCulture);
            }
        }

        public static string AlarmEventReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("AlarmEventReport_Description_AccessDateFrom", resourceCulture);
            }
        }

        public static string AlarmEventReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("AlarmEventReport_Description_AccessDateTo", resourceCulture);
            }
        }

        public static string AlarmEventReport_Description_ActionOperatorNumber {
            get {
                return ResourceManager.GetString("AlarmEventReport_Description_ActionOperatorNumber", resourceCulture);
            }
        }

        public static string AlarmEventReport_Description_SiteAccountId {
            get {
                return ResourceManager.GetString("AlarmEventReport_Description_SiteAccountId", resourceCulture);
            }
        }

        public static string AlarmEventReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("AlarmEventReport_Description_SiteNumberFrom", resourceCulture);
            }
        }

        public static string AlarmEventReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("AlarmEventReport_Description_SiteNumberTo", resourceCulture);
            }
        }

        public static string AlarmEventReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("AlarmEventReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }

        public static string AlarmEventReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("AlarmEventReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }

        public static string AlarmEventReport_DisplayName_ActingOperatorNumber {
            get {
                return ResourceManager.GetString("AlarmEventReport_DisplayName_ActingOperatorNumber", resourceCulture);
            }
        }

        public static string AlarmEventReport_DisplayName_SiteAccountId {
            get {
                return ResourceManager.GetString("AlarmEventReport_DisplayName_SiteAccountId", resourceCulture);
            }
        }

        public static string AlarmEventReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("AlarmEventReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }

        public static string AlarmEventReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("AlarmEventReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_Description_AccessDateFrom", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_Description_AccessDateTo", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_Description_ModeChangeId {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_Description_ModeChangeId", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_Description_SiteGroup {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_Description_SiteGroup", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_Description_SiteNumberFrom", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_Description_SiteNumberTo", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_Description_TimeFrom {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_Description_TimeFrom", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_Description_TimeTo {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_Description_TimeTo", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_Description_WithinTimeInterval", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_DisplayName_ModeChangeId {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_DisplayName_ModeChangeId", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_DisplayName_SiteGroup {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_DisplayName_SiteGroup", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_DisplayName_TimeFrom {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_DisplayName_TimeFrom", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_DisplayName_TimeTo {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_DisplayName_TimeTo", resourceCulture);
            }
        }

        public static string AlarmModeChangeReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("AlarmModeChangeReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }

        public static string AlarmOrMessageTypeFilters_Enum_FilterAccessAlarm {
            get {
                return ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_FilterAccessAlarm", resourceCulture);
            }
        }

        public static string AlarmOrMessageTypeFilters_Enum_FilterExternalAlarm {
            get {
                return ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_FilterExternalAlarm", resourceCulture);
            }
        }

        public static string AlarmOrMessageTypeFilters_Enum_FilterInternalAlarm {
            get {
                return ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_FilterInternalAlarm", resourceCulture);
            }
        }

        public static string AlarmOrMessageTypeFilters_Enum_FilterModeAlarm {
            get {
                return ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_FilterModeAlarm", resourceCulture);
            }
        }

        public static string AlarmOrMessageTypeFilters_Enum_FilterOtherAlarm {
            get {
                return ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_FilterOtherAlarm", resourceCulture);
            }
        }

        public static string AlarmOrMessageTypeFilters_Enum_FilterOutputAlarm {
            get {
                return ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_FilterOutputAlarm", resourceCulture);
            }
        }

        public static string AlarmOrMessageTypeFilters_Enum_FilterStatusAlarm {
            get {
                return ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_FilterStatusAlarm", resourceCulture);
            }
        }

        public static string AlarmOrMessageTypeFilters_Enum_None {
            get {
                return ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_None", resourceCulture);
            }
        }

        public static string AlarmOrMessageTypeFilters_Enum_Spare {
            get {
                return ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_Spare", resourceCulture);
            }
        }

        public static string AlarmTimeSchedulesConfigurationTranslator_TimeSchedule {
            get {
                return ResourceManager.GetString("AlarmTimeSchedulesConfigurationTranslator_TimeSchedule", resourceCulture);
            }
        }

        public static string AlarmYearlyCalendarTranslator_Calendar {
            get {
                return ResourceManager.GetString("AlarmYearlyCalendarTranslator_Calendar", resourceCulture);
            }
        }

        public static string AnalogueInput_Category_Connection {
            get {
                return ResourceManager.GetString("AnalogueInput_Category_Connection", resourceCulture);
            }
        }

        public static string AnalogueInput_Category_General {
            get {
                return ResourceManager.GetString("AnalogueInput_Category_General", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_AlarmDuringTriggers {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_AlarmDuringTriggers", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_ControllerId {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_ControllerId", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_DayDelayAlarmCount {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_DayDelayAlarmCount", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_DeviceId {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_DeviceId", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_DeviceType {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_DeviceType", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_HighTrigger {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_HighTrigger", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_LatchedPoint {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_LatchedPoint", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_LowTrigger {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_LowTrigger", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_NoNotifyAlarm {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_NoNotifyAlarm", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_PhysicalId {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_PhysicalId", resourceCulture);
            }
        }

        public static string AnalogueInput_Description_Resolution {
            get {
                return ResourceManager.GetString("AnalogueInput_Description_Resolution", resourceCulture);
            }
        }

        public static string AnalogueInput_Display_AlarmDuringTriggers {
            get {
                return ResourceManager.GetString("AnalogueInput_Display_AlarmDuringTriggers", resourceCulture);
            }
        }

        public static string AnalogueInput_Display_ControllerId {
            get {
                return ResourceManager.GetString("AnalogueInput_Display_ControllerId", resourceCulture);
            }
        }

        public static string AnalogueInput_Display_DeviceId {
            get {
                return ResourceManager.GetString("AnalogueInput_Display_DeviceId", resourceCulture);
            }
        }

        public static string AnalogueInput_Display_DeviceType {
            get {
                return ResourceManager.GetString("AnalogueInput_Display_DeviceType", resourceCulture);
            }
        }

        public static string AnalogueInput_Display_HighTrigger {
            get {
                return ResourceManager.GetString("AnalogueInput_Display_HighTrigger", resourceCulture);
            }
        }

        public static string AnalogueInput_Display_LatchedPoint {
            get {
                return ResourceManager.GetString("AnalogueInput_Display_LatchedPoint", resourceCulture);
            }
        }

        public static string AnalogueInput_Display_LowTrigger {
            get {
                return ResourceManager.GetString("AnalogueInput_Display_LowTrigger", resourceCulture);
            }
        }

        public static string AnalogueInput_Display_NoNotifyAlarm {
            get {
                return ResourceManager.GetString("AnalogueInput_Display_NoNotifyAlarm", resourceCulture);
            }
        }

        public static string AnalogueInput_Display_PhysicalId {
            get {
                return ResourceManager.GetString("AnalogueInput_Display_PhysicalId", resourceCulture);
            }
        }

        public static string AnalogueInput_Display_Resolution {
            get {
                return ResourceManager.GetString("AnalogueInput_Display_Resolution", resourceCulture);
            }
        }

        public static string AnalogueInput_Error_HighTriggerRange {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_HighTriggerRange", resourceCulture);
            }
        }

        public static string AnalogueInput_Error_LowTriggerOverHighTrigger {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_LowTriggerOverHighTrigger", resourceCulture);
            }
        }

        public static string AnalogueInput_Error_LowTriggerRange {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_LowTriggerRange", resourceCulture);
            }
        }

        public static string AnalogueInput_Error_NoAreaSet {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_NoAreaSet", resourceCulture);
            }
        }

        public static string AnalogueInput_Error_NoController {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_NoController", resourceCulture);
            }
        }

        public static string AnalogueInput_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_NoLogicalId", resourceCulture);
            }
        }

        public static string AnalogueInput_Error_NoPhysicalId {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_NoPhysicalId", resourceCulture);
            }
        }

        public static string AnalogueInput_Error_NoSiteId {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_NoSiteId", resourceCulture);
            }
        }
    }
}
