namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {

        public static string Dashboard_GraphControlsBase_ComparisonType_PreviousDay {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ComparisonType_PreviousDay", resourceCulture);
            }
        }
        
        public static string Dashboard_GraphControlsBase_ComparisonType_PreviousFortnight {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ComparisonType_PreviousFortnight", resourceCulture);
            }
        }
        
        public static string Dashboard_GraphControlsBase_ComparisonType_PreviousMonth {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ComparisonType_PreviousMonth", resourceCulture);
            }
        }
        
        public static string Dashboard_GraphControlsBase_ComparisonType_PreviousWeek {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ComparisonType_PreviousWeek", resourceCulture);
            }
        }
        
        public static string Dashboard_GraphControlsBase_ComparisonType_PreviousYear {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ComparisonType_PreviousYear", resourceCulture);
            }
        }
        
        public static string Dashboard_GraphControlsBase_DefaultYAxisTitle {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_DefaultYAxisTitle", resourceCulture);
            }
        }
        
        public static string Dashboard_GraphControlsBase_PreviousYAxisTitle {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_PreviousYAxisTitle", resourceCulture);
            }
        }
        
        public static string Dashboard_GraphControlsBase_ShowAverages {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ShowAverages", resourceCulture);
            }
        }
        
        public static string Dashboard_GraphControlsBase_ShowInTabularFormat {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ShowInTabularFormat", resourceCulture);
            }
        }
        
        public static string Dashboard_GraphControlsBase_Validation_Comparison_DateRange_NotValidCombination {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_Validation_Comparison_DateRange_NotValidCombination", resourceCulture);
            }
        }
        
        public static string Dashboard_GraphControlsBase_Validation_Comparison_DateRange_Overlap {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_Validation_Comparison_DateRange_Overlap", resourceCulture);
            }
        }
        
        public static string Dashboard_Report_SqlTimeoutError {
            get {
                return ResourceManager.GetString("Dashboard_Report_SqlTimeoutError", resourceCulture);
            }
        }
        
        public static string Dashboard_ResetLayoutCaption {
            get {
                return ResourceManager.GetString("Dashboard_ResetLayoutCaption", resourceCulture);
            }
        }
        
        public static string Dashboard_Validation_SiteGroup {
            get {
                return ResourceManager.GetString("Dashboard_Validation_SiteGroup", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_AddNewControl {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_AddNewControl", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_DeleteColumnConfirmText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_DeleteColumnConfirmText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_DeleteColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_DeleteColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_DeleteFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_DeleteFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_EditColumnCancelText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_EditColumnCancelText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_EditColumnEditText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_EditColumnEditText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_EditColumnUpdateText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_EditColumnUpdateText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_InsertFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_InsertFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_MoveDownColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_MoveDownColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_MoveDownFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_MoveDownFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_MoveUpColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_MoveUpColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_MoveUpFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_MoveUpFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_NameColumnHeaderText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_NameColumnHeaderText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_NameTextRequiredFieldValidator {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_NameTextRequiredFieldValidator", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_NoRecords {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_NoRecords", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Control_UpdateFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Control_UpdateFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Preview_Title {
            get {
                return ResourceManager.GetString("DashboardTemplate_Preview_Title", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_AddNewTab {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_AddNewTab", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_ChangeTabFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_ChangeTabFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_DeleteColumnConfirmText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_DeleteColumnConfirmText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_DeleteColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_DeleteColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_DeleteFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_DeleteFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_EditColumnCancelText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_EditColumnCancelText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_EditColumnEditText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_EditColumnEditText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_EditColumnUpdateText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_EditColumnUpdateText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_InsertFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_InsertFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_MoveDownColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_MoveDownColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_MoveDownFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_MoveDownFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_MoveUpColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_MoveUpColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_MoveUpFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_MoveUpFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_NameColumnHeaderText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_NameColumnHeaderText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_NameTextRequiredFieldValidator {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_NameTextRequiredFieldValidator", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_NoRecords {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_NoRecords", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Tab_UpdateFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Tab_UpdateFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_AddNewTemplate {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_AddNewTemplate", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_ChangeTemplateFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_ChangeTemplateFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_CopyColumnConfirmText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_CopyColumnConfirmText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_CopyColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_CopyColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_DeleteColumnConfirmText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_DeleteColumnConfirmText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_DeleteColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_DeleteColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_Deleted {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_Deleted", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_DeleteFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_DeleteFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_DoesntExist {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_DoesntExist", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_EditColumnCancelText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_EditColumnCancelText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_EditColumnEditText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_EditColumnEditText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_EditColumnUpdateText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_EditColumnUpdateText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_InsertFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_InsertFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_NameColumnHeaderText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_NameColumnHeaderText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_NameTextRequiredFieldValidator {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_NameTextRequiredFieldValidator", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_NoRecords {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_NoRecords", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_PreviewImageButton_AlternateText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_PreviewImageButton_AlternateText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_PreviewImageButton_ToolTip {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_PreviewImageButton_ToolTip", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_UpdateFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_UpdateFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Template_UpdateFailed_NameExist {
            get {
                return ResourceManager.GetString("DashboardTemplate_Template_UpdateFailed_NameExist", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_VersionError {
            get {
                return ResourceManager.GetString("DashboardTemplate_VersionError", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_AddNewZone {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_AddNewZone", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_ChangeZoneFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_ChangeZoneFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_DeleteColumnConfirmText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_DeleteColumnConfirmText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_DeleteColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_DeleteColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_DeleteFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_DeleteFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_EditColumnCancelText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_EditColumnCancelText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_EditColumnEditText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_EditColumnEditText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_EditColumnUpdateText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_EditColumnUpdateText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_InsertFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_InsertFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_MoveDownColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_MoveDownColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_MoveDownFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_MoveDownFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_MoveUpColumnText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_MoveUpColumnText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_MoveUpFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_MoveUpFailed", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_NameColumnHeaderText {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_NameColumnHeaderText", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_NameTextRequiredFieldValidator {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_NameTextRequiredFieldValidator", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_NoRecords {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_NoRecords", resourceCulture);
            }
        }
        
        public static string DashboardTemplate_Zone_UpdateFailed {
            get {
                return ResourceManager.GetString("DashboardTemplate_Zone_UpdateFailed", resourceCulture);
            }
        }
        
        public static string Database_ShortName {
            get {
                return ResourceManager.GetString("Database_ShortName", resourceCulture);
            }
        }
        
        public static string DatabaseBackup_Grid_FormTitle {
            get {
                return ResourceManager.GetString("DatabaseBackup_Grid_FormTitle", resourceCulture);
            }
        }
        
        public static string DatabaseTask_DatabaseBackup {
            get {
                return ResourceManager.GetString("DatabaseTask_DatabaseBackup", resourceCulture);
            }
        }
        
        public static string DatabaseTask_DatabaseBackupError_Destination {
            get {
                return ResourceManager.GetString("DatabaseTask_DatabaseBackupError_Destination", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Description_Destination {
            get {
                return ResourceManager.GetString("DatabaseTask_Description_Destination", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Description_OverwriteExisting {
            get {
                return ResourceManager.GetString("DatabaseTask_Description_OverwriteExisting", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Description_Password {
            get {
                return ResourceManager.GetString("DatabaseTask_Description_Password", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Description_TransactionLogOnly {
            get {
                return ResourceManager.GetString("DatabaseTask_Description_TransactionLogOnly", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Description_UserName {
            get {
                return ResourceManager.GetString("DatabaseTask_Description_UserName", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Display_CommonConfig {
            get {
                return ResourceManager.GetString("DatabaseTask_Display_CommonConfig", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Display_Destination {
            get {
                return ResourceManager.GetString("DatabaseTask_Display_Destination", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Display_OverwriteExisting {
            get {
                return ResourceManager.GetString("DatabaseTask_Display_OverwriteExisting", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Display_Password {
            get {
                return ResourceManager.GetString("DatabaseTask_Display_Password", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Display_TransactionLogOnly {
            get {
                return ResourceManager.GetString("DatabaseTask_Display_TransactionLogOnly", resourceCulture);
            }
        }
        
        public static string DatabaseTask_Display_UserName {
            get {
                return ResourceManager.GetString("DatabaseTask_Display_UserName", resourceCulture);
            }
        }
        
        public static string DbCredentialsDialog_Title {
            get {
                return ResourceManager.GetString("DbCredentialsDialog_Title", resourceCulture);
            }
        }
        
        public static string DbCredentialsDialog_LabelSubscriber {
            get {
                return ResourceManager.GetString("DbCredentialsDialog_LabelSubscriber", resourceCulture);
            }
        }
        
        public static string DbCredentialsDialog_LabelUserName {
            get {
                return ResourceManager.GetString("DbCredentialsDialog_LabelUserName", resourceCulture);
            }
        }
        
        public static string DbCredentialsDialog_LabelPassword {
            get {
                return ResourceManager.GetString("DbCredentialsDialog_LabelPassword", resourceCulture);
            }
        }
        
        public static string DefaultCollectionNameConstants_AlarmUserCollection {
            get {
                return ResourceManager.GetString("DefaultCollectionNameConstants_AlarmUserCollection", resourceCulture);
            }
        }
        
        public static string DefaultCollectionNameConstants_CounterCollection {
            get {
                return ResourceManager.GetString("DefaultCollectionNameConstants_CounterCollection", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_D25NetworkPort {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_D25NetworkPort", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_D9RapPort {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_D9RapPort", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_DiagPort {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_DiagPort", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_Ethernet1Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_Ethernet1Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_Ethernet2Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_Ethernet2Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_Expansion1Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_Expansion1Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_Expansion2Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_Expansion2Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_Expansion3Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_Expansion3Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_Expansion4Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_Expansion4Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_Expansion5Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_Expansion5Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_Expansion6Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_Expansion6Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_InternalModemPort {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_InternalModemPort", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_IOExpansionPort {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_IOExpansionPort", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_Mezz1Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_Mezz1Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_Mezz2Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_Mezz2Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_MezzPort {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_MezzPort", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_OnboardEthernetPort {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_OnboardEthernetPort", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_RS232Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_RS232Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_RS485Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_RS485Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_RS485Port1Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_RS485Port1Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_RS485Port2Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_RS485Port2Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_RS485Port3Port {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_RS485Port3Port", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_SpareD25SyncPort {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_SpareD25SyncPort", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_SpareD9Async {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_SpareD9Async", resourceCulture);
            }
        }
        
        public static string DefaultPortNameConstants_UnknownPort {
            get {
                return ResourceManager.GetString("DefaultPortNameConstants_UnknownPort", resourceCulture);
            }
        }
        
        public static string Device_AutoCreatePoint_Template {
            get {
                return ResourceManager.GetString("Device_AutoCreatePoint_Template", resourceCulture);
            }
        }
        
        public static string Device_Category_Connection {
            get {
                return ResourceManager.GetString("Device_Category_Connection", resourceCulture);
            }
        }
        
        public static string Device_Category_General {
            get {
                return ResourceManager.GetString("Device_Category_General", resourceCulture);
            }
        }
        
        public static string Device_Category_HardwareType {
            get {
                return ResourceManager.GetString("Device_Category_HardwareType", resourceCulture);
            }
        }
        
        public static string Device_Category_Identification {
            get {
                return ResourceManager.GetString("Device_Category_Identification", resourceCulture);
            }
        }
        
        public static string Device_Category_Miscellaneous {
            get {
                return ResourceManager.GetString("Device_Category_Miscellaneous", resourceCulture);
            }
        }
        
        public static string Device_Description_Address {
            get {
                return ResourceManager.GetString("Device_Description_Address", resourceCulture);
            }
        }
        
        public static string Device_Description_AutoCreateIOs {
            get {
                return ResourceManager.GetString("Device_Description_AutoCreateIOs", resourceCulture);
            }
        }
        
        public static string Device_Description_ControllerId {
            get {
                return ResourceManager.GetString("Device_Description_ControllerId", resourceCulture);
            }
        }
        
        public static string Device_Description_DeviceHardware {
            get {
                return ResourceManager.GetString("Device_Description_DeviceHardware", resourceCulture);
            }
        }
        
        public static string Device_Description_Elevator {
            get {
                return ResourceManager.GetString("Device_Description_Elevator", resourceCulture);
            }
        }
        
        public static string Device_Description_ElevatorLevelServiceType {
            get {
                return ResourceManager.GetString("Device_Description_ElevatorLevelServiceType", resourceCulture);
            }
        }
        
        public static string Device_Description_Enable1065CctvOperation {
            get {
                return ResourceManager.GetString("Device_Description_Enable1065CctvOperation", resourceCulture);
            }
        }
        
        public static string Device_Description_GpipUsed {
            get {
                return ResourceManager.GetString("Device_Description_GpipUsed", resourceCulture);
            }
        }
        
        public static string Device_Description_HardwareType {
            get {
                return ResourceManager.GetString("Device_Description_HardwareType", resourceCulture);
            }
        }
        
        public static string Device_Description_Image {
            get {
                return ResourceManager.GetString("Device_Description_Image", resourceCulture);
            }
        }
        
        public static string Device_Description_InovonicsApplicationId {
            get {
                return ResourceManager.GetString("Device_Description_InovonicsApplicationId", resourceCulture);
            }
        }
        
        public static string Device_Description_InovonicsSupervisionWindow {
            get {
                return ResourceManager.GetString("Device_Description_InovonicsSupervisionWindow", resourceCulture);
            }
        }
        
        public static string Device_Description_Location {
            get {
                return ResourceManager.GetString("Device_Description_Location", resourceCulture);
            }
        }
        
        public static string Device_Description_Manufacturer {
            get {
                return ResourceManager.GetString("Device_Description_Manufacturer", resourceCulture);
            }
        }
        
        public static string Device_Description_MaxAnalogueInputPoints {
            get {
                return ResourceManager.GetString("Device_Description_MaxAnalogueInputPoints", resourceCulture);
            }
        }
        
        public static string Device_Description_MaxCctvCameraPoints {
            get {
                return ResourceManager.GetString("Device_Description_MaxCctvCameraPoints", resourceCulture);
            }
        }
        
        public static string Device_Description_MaxInputPoints {
            get {
                return ResourceManager.GetString("Device_Description_MaxInputPoints", resourceCulture);
            }
        }
        
        public static string Device_Description_MaxOutputPoints {
            get {
                return ResourceManager.GetString("Device_Description_MaxOutputPoints", resourceCulture);
            }
        }
        
        public static string Device_Description_MaxPulseCounterPoints {
            get {
                return ResourceManager.GetString("Device_Description_MaxPulseCounterPoints", resourceCulture);
            }
        }
        
        public static string Device_Description_Model {
            get {
                return ResourceManager.GetString("Device_Description_Model", resourceCulture);
            }
        }
        
        public static string Device_Description_PhysicalId {
            get {
                return ResourceManager.GetString("Device_Description_PhysicalId", resourceCulture);
            }
        }
        
        public static string Device_Description_PortUsed {
            get {
                return ResourceManager.GetString("Device_Description_PortUsed", resourceCulture);
            }
        }
        
        public static string Device_Description_SerialNumber {
            get {
                return ResourceManager.GetString("Device_Description_SerialNumber", resourceCulture);
            }
        }
        
        public static string Device_Description_ThirdPartyDeviceType {
            get {
                return ResourceManager.GetString("Device_Description_ThirdPartyDeviceType", resourceCulture);
            }
        }
        
        public static string Device_Display_Address {
            get {
                return ResourceManager.GetString("Device_Display_Address", resourceCulture);
            }
        }
        
        public static string Device_Display_AutoCreateIOs {
            get {
                return ResourceManager.GetString("Device_Display_AutoCreateIOs", resourceCulture);
            }
        }
        
        public static string Device_Display_ControllerId {
            get {
                return ResourceManager.GetString("Device_Display_ControllerId", resourceCulture);
            }
        }
        
        public static string Device_Display_DeviceHardware {
            get {
                return ResourceManager.GetString("Device_Display_DeviceHardware", resourceCulture);
            }
        }
        
        public static string Device_Display_Elevator {
            get {
                return ResourceManager.GetString("Device_Display_Elevator", resourceCulture);
            }
        }
        
        public static string Device_Display_ElevatorLevelServiceType {
            get {
                return ResourceManager.GetString("Device_Display_ElevatorLevelServiceType", resourceCulture);
            }
        }
        
        public static string Device_Display_Enable1065CctvOperation {
            get {
                return ResourceManager.GetString("Device_Display_Enable1065CctvOperation", resourceCulture);
            }
        }
        
        public static string Device_Display_GpipUsed {
            get {
                return ResourceManager.GetString("Device_Display_GpipUsed", resourceCulture);
            }
        }
        
        public static string Device_Display_HardwareType {
            get {
                return ResourceManager.GetString("Device_Display_HardwareType", resourceCulture);
            }
        }
    }
}
