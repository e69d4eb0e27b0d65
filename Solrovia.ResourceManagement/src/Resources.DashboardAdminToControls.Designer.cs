namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string Dashboard_Admin_UserMaintenance_ContextMenu_CreateUser {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenance_ContextMenu_CreateUser", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenance_ContextMenu_DeleteUser {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenance_ContextMenu_DeleteUser", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenance_ContextMenu_Refresh {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenance_ContextMenu_Refresh", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenance_ContextMenu_ViewAuditInformation {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenance_ContextMenu_ViewAuditInformation", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenance_Detail {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenance_Detail", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenance_Title {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenance_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceRole_AssignButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceRole_AssignButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceRole_AssignedUsersLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceRole_AssignedUsersLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceRole_AvailableUsersLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceRole_AvailableUsersLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceRole_CancelButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceRole_CancelButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceRole_RemoveButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceRole_RemoveButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceRole_SaveButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceRole_SaveButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceRole_Title {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceRole_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_AddressLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_AddressLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_AssignSiteRoleButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_AssignSiteRoleButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_AssignSystemRoleButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_AssignSystemRoleButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_Blurb_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_Blurb_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_BusinessPhoneNumberLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_BusinessPhoneNumberLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_CancelButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_CancelButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_CompanyLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_CompanyLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_EmailLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_EmailLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_FaxLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_FaxLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_FirstNameLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_FirstNameLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_HomePhoneLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_HomePhoneLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_IMAddressLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_IMAddressLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_LanguageLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_LanguageLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_LastNameLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_LastNameLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_MiddleNameLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_MiddleNameLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_MobileLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_MobileLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_NotesLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_NotesLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_PositionLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_PositionLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_RemoveSiteRoleButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_RemoveSiteRoleButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_RemoveSystemRoleButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_RemoveSystemRoleButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_SaveButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_SaveButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_Tab_Personal {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_Tab_Personal", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_Tab_Security {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_Tab_Security", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_Title {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_TypeLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_TypeLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_UserNameLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_UserNameLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenanceUser_WebAddressLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenanceUser_WebAddressLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_CardControls_CardTransactionCategories {
            get {
                return ResourceManager.GetString("Dashboard_CardControls_CardTransactionCategories", resourceCulture);
            }
        }
        
        public static string Dashboard_CardControls_CardTransactionStatus {
            get {
                return ResourceManager.GetString("Dashboard_CardControls_CardTransactionStatus", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_CancelButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_CancelButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_AddNewCategory {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_AddNewCategory", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_ChangeCategoryFailed {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_ChangeCategoryFailed", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_DefaultList {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_DefaultList", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_DeleteColumnConfirmText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_DeleteColumnConfirmText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_DeleteColumnText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_DeleteColumnText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_DeleteFailed {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_DeleteFailed", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_EditColumnCancelText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_EditColumnCancelText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_EditColumnEditText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_EditColumnEditText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_EditColumnUpdateText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_EditColumnUpdateText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_EmptyList {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_EmptyList", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_InsertFailed {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_InsertFailed", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_NameColumnHeaderText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_NameColumnHeaderText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_NameTextRequiredFieldValidator {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_NameTextRequiredFieldValidator", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_NoRecords {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_NoRecords", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Categories_UpdateFailed {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Categories_UpdateFailed", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Name_CustomValidator_Text {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Name_CustomValidator_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Name_RequiredFieldValidator_Text {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Name_RequiredFieldValidator_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_SaveButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_SaveButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Statuses {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Statuses", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Statuses_AddNewStatus {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Statuses_AddNewStatus", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Statuses_DeleteColumnConfirmText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Statuses_DeleteColumnConfirmText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Statuses_DeleteColumnText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Statuses_DeleteColumnText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Statuses_EditColumnCancelText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Statuses_EditColumnCancelText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Statuses_EditColumnEditText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Statuses_EditColumnEditText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Statuses_EditColumnUpdateText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Statuses_EditColumnUpdateText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Statuses_NameColumnHeaderText {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Statuses_NameColumnHeaderText", resourceCulture);
            }
        }
        
        public static string Dashboard_CardTransactionCategories_Statuses_NoRecords {
            get {
                return ResourceManager.GetString("Dashboard_CardTransactionCategories_Statuses_NoRecords", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmGauge {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmGauge", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmGauge_AllDatesAveragePointer_ToolTip {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmGauge_AllDatesAveragePointer_ToolTip", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmGauge_DefaultPointer_ToolTip {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmGauge_DefaultPointer_ToolTip", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmGauge_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmGauge_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmMap {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmMap", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmMap_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmMap_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmMap_Legend_Alarm_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmMap_Legend_Alarm_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmMap_Legend_NoAlarm_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmMap_Legend_NoAlarm_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmMap_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmMap_Legend_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Column_ComAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Column_ComAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Column_ComAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Column_ComAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Column_Date {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Column_Date", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Column_Date_DataFormatString {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Column_Date_DataFormatString", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Column_ExtAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Column_ExtAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Column_ExtAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Column_ExtAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Column_IntAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Column_IntAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Column_IntAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Column_IntAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Legend_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_ComAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_ComAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_ComAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_ComAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_ExtAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_ExtAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_ExtAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_ExtAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_IntAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_IntAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_IntAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_IntAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_PreviousComAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_PreviousComAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_PreviousComAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_PreviousComAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_PreviousExtAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_PreviousExtAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_PreviousExtAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_PreviousExtAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_PreviousIntAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_PreviousIntAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionGraph_Series_PreviousIntAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionGraph_Series_PreviousIntAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_ComAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_ComAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_ComAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_ComAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_ExtAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_ExtAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_ExtAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_ExtAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_IntAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_IntAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_IntAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_IntAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_SiteNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Column_SiteNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Legend_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_ComAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_ComAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_ComAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_ComAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_ExtAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_ExtAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_ExtAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_ExtAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_IntAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_IntAlarmNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_IntAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_Series_IntAvg", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_AlarmTransactionSiteBarGraph_XAxisTitle {
            get {
                return ResourceManager.GetString("Dashboard_Controls_AlarmTransactionSiteBarGraph_XAxisTitle", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionGraph {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionGraph", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionGraph_Column_Date {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionGraph_Column_Date", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionGraph_Column_Date_DataFormatString {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionGraph_Column_Date_DataFormatString", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionGraph_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionGraph_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionGraph_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionGraph_Legend_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionMap {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionMap", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionMap_CardTransaction {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionMap_CardTransaction", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionMap_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionMap_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionMap_Legend_CardTransaction_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionMap_Legend_CardTransaction_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionMap_Legend_NoCardTransaction_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionMap_Legend_NoCardTransaction_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionMap_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionMap_Legend_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionMap_NoCardTransaction {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionMap_NoCardTransaction", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionSiteBarGraph {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionSiteBarGraph", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionSiteBarGraph_Column_SiteNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionSiteBarGraph_Column_SiteNo", resourceCulture);
            }
        }
        
        public static string Dashboard_Controls_CardTransactionSiteBarGraph_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionSiteBarGraph_Description", resourceCulture);
            }
        }
    }
}
