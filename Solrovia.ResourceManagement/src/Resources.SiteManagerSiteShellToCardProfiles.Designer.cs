namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string SiteManager_SiteShell_rbnBtnProtocolServiceConfig {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnProtocolServiceConfig", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnBtnProtocolServiceDetail {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnProtocolServiceDetail", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnBtnRoleManager {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnRoleManager", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnBtnSiteGroup {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnSiteGroup", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnBtnSystemPort {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnSystemPort", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnBtnTasks {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnTasks", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnBtnTimeSchedule {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnTimeSchedule", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnBtnTransactionManager {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnTransactionManager", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnBtnUserAdmin {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnUserAdmin", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnBtnViewLogs {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnViewLogs", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnBtnLiveLog {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnLiveLog", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnExpressions {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnExpressions", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnGlobalUsers {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnGlobalUsers", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnMainRibbon_ExitButton {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnMainRibbon_ExitButton", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnMainRibbon_OptionsButton {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnMainRibbon_OptionsButton", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnStandardWeek {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnStandardWeek", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnTabCommands {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnTabCommands", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnTabCommunications {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnTabCommunications", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnTabHardware {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnTabHardware", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnTabSchedules {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnTabSchedules", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnTabTransactions {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnTabTransactions", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnTabUsers {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnTabUsers", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnTabView {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnTabView", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rbnTimeSchedule {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnTimeSchedule", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgAccess {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgAccess", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgAccessControlCommands {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgAccessControlCommands", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgController {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgController", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgDeviceCommands {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgDeviceCommands", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgDiagnostics {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgDiagnostics", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgExplorer {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgExplorer", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgGeneral {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgGeneral", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgLogs {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgLogs", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgMacros {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgMacros", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgPorts {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgPorts", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgProtocolSetting {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgProtocolSetting", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgSchedules {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgSchedules", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgSystemCommands {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgSystemCommands", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgSystemLevel {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgSystemLevel", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgUserGroups {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgUserGroups", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_rrbgUserSettings {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rrbgUserSettings", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_shellDockingManager {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_shellDockingManager", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_tabItem1 {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_tabItem1", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_this {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_this", resourceCulture);
            }
        }
        
        public static string SiteManager_SiteShell_Vault {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_Vault", resourceCulture);
            }
        }
        
        public static string SiteManager_StandardWeekView_this {
            get {
                return ResourceManager.GetString("SiteManager_StandardWeekView_this", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_Apply {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_Apply", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_Cancel {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_Cancel", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_Create {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_Create", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_CreateCopy {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_CreateCopy", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_Delete {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_Delete", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_Description {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_Description", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_OK {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_OK", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_ReservedRole {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_ReservedRole", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_ReservedRoleTitle {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_ReservedRoleTitle", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_RoleName {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_RoleName", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_SystemRoles {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_SystemRoles", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_Title {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_Title", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_ToolTipApply {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_ToolTipApply", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_ToolTipCancel {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_ToolTipCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_SystemRoleManager_ToolTipOk {
            get {
                return ResourceManager.GetString("SiteManager_SystemRoleManager_ToolTipOk", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_btnCancel {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_btnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_btnOK {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_btnOK", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_chkDay1 {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_chkDay1", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_chkDay2 {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_chkDay2", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_chkDay3 {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_chkDay3", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_chkDay4 {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_chkDay4", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_chkDay5 {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_chkDay5", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_chkDay6 {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_chkDay6", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_chkDay7 {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_chkDay7", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_chkDeleteAfterUse {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_chkDeleteAfterUse", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_dtEndTime {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_dtEndTime", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_lblDuration {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_lblDuration", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_lblEndTime {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_lblEndTime", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_lblStartTime {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_lblStartTime", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_pTime {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_pTime", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_this {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_this", resourceCulture);
            }
        }
        
        public static string SiteManager_TemporaryRole_Title {
            get {
                return ResourceManager.GetString("SiteManager_TemporaryRole_Title", resourceCulture);
            }
        }
        
        public static string SiteManager_TimeDisplayFormat {
            get {
                return ResourceManager.GetString("SiteManager_TimeDisplayFormat", resourceCulture);
            }
        }
        
        public static string SiteManager_TimeEditFormat {
            get {
                return ResourceManager.GetString("SiteManager_TimeEditFormat", resourceCulture);
            }
        }
        
        public static string SiteManager_Timer_ControllerIdEmpty {
            get {
                return ResourceManager.GetString("SiteManager_Timer_ControllerIdEmpty", resourceCulture);
            }
        }
        
        public static string SiteManager_Timer_CreateAction {
            get {
                return ResourceManager.GetString("SiteManager_Timer_CreateAction", resourceCulture);
            }
        }
        
        public static string SiteManager_Timer_EmptyName {
            get {
                return ResourceManager.GetString("SiteManager_Timer_EmptyName", resourceCulture);
            }
        }
        
        public static string SiteManager_Timer_TimeOfDay {
            get {
                return ResourceManager.GetString("SiteManager_Timer_TimeOfDay", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_btnSearch {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_btnSearch", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_BufferSizeLabel {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_BufferSizeLabel", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_dgvTransactions {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_dgvTransactions", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_dtpDateFrom {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_dtpDateFrom", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_dtpDateTo {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_dtpDateTo", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_dtpFromTime {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_dtpFromTime", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_dtpTimeTo {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_dtpTimeTo", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_dtpToTime {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_dtpToTime", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_gbSearchOptions {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_gbSearchOptions", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_lblAnd {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_lblAnd", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_lblBetween {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_lblBetween", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_lblFromDate {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_lblFromDate", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_lblToDate {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_lblToDate", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManager_this {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManager_this", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnAddAll {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnAddAll", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnAddAllProperties {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnAddAllProperties", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnAddSelected {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnAddSelected", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnAddSelProperties {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnAddSelProperties", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnCancel {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnCustomForeColor {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnCustomForeColor", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnDefaultColumns {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnDefaultColumns", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnDefaultFormat {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnDefaultFormat", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnDefaults {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnDefaults", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnOk {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnOk", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnRemoveSelected {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnRemoveSelected", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnRemoveSelProperties {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnRemoveSelProperties", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnShiftDown {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnShiftDown", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnShiftPropDown {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnShiftPropDown", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnShiftPropUp {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnShiftPropUp", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_btnShiftUp {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_btnShiftUp", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_chbDateColumn {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_chbDateColumn", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_chbDefaultFormat {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_chbDefaultFormat", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_chbRtuTime {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_chbRtuTime", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_chbShowExtended {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_chbShowExtended", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_gbRbGroup {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_gbRbGroup", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_lblAllColumns {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_lblAllColumns", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_lblColors {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_lblColors", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_lblColorView {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_lblColorView", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_lblCriteria {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_lblCriteria", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_lblSelectedColumns {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_lblSelectedColumns", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_radLabel4 {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_radLabel4", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_radListBoxItem1 {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_radListBoxItem1", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_radTabStrip1 {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_radTabStrip1", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_rbMessageCategory {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_rbMessageCategory", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_rbMessageType {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_rbMessageType", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_rbObjectType {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_rbObjectType", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_tabItemColors {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_tabItemColors", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_tabItemColumns {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_tabItemColumns", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_tabItemFormat {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_tabItemFormat", resourceCulture);
            }
        }
        
        public static string SiteManager_TransactionManagerSettings_this {
            get {
                return ResourceManager.GetString("SiteManager_TransactionManagerSettings_this", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_Finished {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_Finished", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_InputActivation {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_InputActivation", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_LoadCalendarFromToolbar {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_LoadCalendarFromToolbar", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_LoadCardFormatFromToolbar {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_LoadCardFormatFromToolbar", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_LoadFromCalendar {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_LoadFromCalendar", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_LoadFromCardProfile {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_LoadFromCardProfile", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_LoadFromExplorer {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_LoadFromExplorer", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_LoadFromTimeSchedule {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_LoadFromTimeSchedule", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_LoadTimeScheduleFromToolbar {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_LoadTimeScheduleFromToolbar", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_NoReference {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_NoReference", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_ReferencedObjectTitle {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_ReferencedObjectTitle", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_Reviewed {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_Reviewed", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_Saved {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_Saved", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_Title {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_Title", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_ToolTip {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_ToolTip", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrors_UnableDeleteObjectTitle {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrors_UnableDeleteObjectTitle", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrorsHeader_Error {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrorsHeader_Error", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrorsHeader_LogicalId {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrorsHeader_LogicalId", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrorsHeader_AlveVik {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrorsHeader_AlveVik", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrorsHeader_Property {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrorsHeader_Property", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrorsHeader_SiteNumber {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrorsHeader_SiteNumber", resourceCulture);
            }
        }
        
        public static string SiteManager_UploadErrorsHeader_Status {
            get {
                return ResourceManager.GetString("SiteManager_UploadErrorsHeader_Status", resourceCulture);
            }
        }
        
        public static string SiteManager_UserGroup_Close {
            get {
                return ResourceManager.GetString("SiteManager_UserGroup_Close", resourceCulture);
            }
        }
        
        public static string SiteManager_UserGroup_Create {
            get {
                return ResourceManager.GetString("SiteManager_UserGroup_Create", resourceCulture);
            }
        }
        
        public static string SiteManager_UserGroup_Delete {
            get {
                return ResourceManager.GetString("SiteManager_UserGroup_Delete", resourceCulture);
            }
        }
        
        public static string SiteManager_UserGroup_Rename {
            get {
                return ResourceManager.GetString("SiteManager_UserGroup_Rename", resourceCulture);
            }
        }
        
        public static string SiteManager_UserGroup_Title {
            get {
                return ResourceManager.GetString("SiteManager_UserGroup_Title", resourceCulture);
            }
        }
        
        public static string SiteManager_UserIsLoggedIn {
            get {
                return ResourceManager.GetString("SiteManager_UserIsLoggedIn", resourceCulture);
            }
        }
        
        public static string SiteManager_ValidateRoleDate {
            get {
                return ResourceManager.GetString("SiteManager_ValidateRoleDate", resourceCulture);
            }
        }
        
        public static string SiteManager_ValidateRoleTime {
            get {
                return ResourceManager.GetString("SiteManager_ValidateRoleTime", resourceCulture);
            }
        }
        
        public static string SiteManager_Warning_DeleteSiteGroup {
            get {
                return ResourceManager.GetString("SiteManager_Warning_DeleteSiteGroup", resourceCulture);
            }
        }
        
        public static string SiteManger_CardProfiles_btnSave {
            get {
                return ResourceManager.GetString("SiteManger_CardProfiles_btnSave", resourceCulture);
            }
        }
    }
}
