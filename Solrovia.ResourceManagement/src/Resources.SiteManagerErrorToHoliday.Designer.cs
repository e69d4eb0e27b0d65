namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
		public static string SiteManager_Error_AlarmUser_PinAscending {
			get {
				return ResourceManager.GetString("SiteManager_Error_AlarmUser_PinAscending", resourceCulture);
			}
		}
		public static string SiteManager_Error_AlarmUser_PinDescending {
			get {
				return ResourceManager.GetString("SiteManager_Error_AlarmUser_PinDescending", resourceCulture);
			}
		}
		public static string SiteManager_Error_AlarmUser_PinIncrementedByOne {
			get {
				return ResourceManager.GetString("SiteManager_Error_AlarmUser_PinIncrementedByOne", resourceCulture);
			}
		}
		public static string SiteManager_Error_AlarmUser_PinNotSameInSite {
			get {
				return ResourceManager.GetString("SiteManager_Error_AlarmUser_PinNotSameInSite", resourceCulture);
			}
		}
		public static string SiteManager_Error_AlarmUser_RolesConflict {
			get {
				return ResourceManager.GetString("SiteManager_Error_AlarmUser_RolesConflict", resourceCulture);
			}
		}
		public static string SiteManager_Error_AlarmUser_SamePinDigits {
			get {
				return ResourceManager.GetString("SiteManager_Error_AlarmUser_SamePinDigits", resourceCulture);
			}
		}
		public static string SiteManager_Error_AlarmUser_UserIdAlreadyAssigned {
			get {
				return ResourceManager.GetString("SiteManager_Error_AlarmUser_UserIdAlreadyAssigned", resourceCulture);
			}
		}
		public static string SiteManager_Error_AlarmUser_UserIdAlreadyAssignedUseAnother {
			get {
				return ResourceManager.GetString("SiteManager_Error_AlarmUser_UserIdAlreadyAssignedUseAnother", resourceCulture);
			}
		}
		public static string SiteManager_Error_AlarmUser_UserIdNotSameInSite {
			get {
				return ResourceManager.GetString("SiteManager_Error_AlarmUser_UserIdNotSameInSite", resourceCulture);
			}
		}
		public static string SiteManager_ExplorerDetail_LastModifiedColumnHeader {
			get {
				return ResourceManager.GetString("SiteManager_ExplorerDetail_LastModifiedColumnHeader", resourceCulture);
			}
		}
		public static string SiteManager_ExplorerDetail_ObjectId {
			get {
				return ResourceManager.GetString("SiteManager_ExplorerDetail_ObjectId", resourceCulture);
			}
		}
		public static string SiteManager_ExplorerDetail_ObjectType {
			get {
				return ResourceManager.GetString("SiteManager_ExplorerDetail_ObjectType", resourceCulture);
			}
		}
		public static string SiteManager_ExplorerDetail_StateColumnHeader {
			get {
				return ResourceManager.GetString("SiteManager_ExplorerDetail_StateColumnHeader", resourceCulture);
			}
		}
		public static string SiteManager_ExplorerDetail_ValueColumnHeader {
			get {
				return ResourceManager.GetString("SiteManager_ExplorerDetail_ValueColumnHeader", resourceCulture);
			}
		}
		public static string SiteManager_Expression_AreYouSureToDeleteCurrentMacro {
			get {
				return ResourceManager.GetString("SiteManager_Expression_AreYouSureToDeleteCurrentMacro", resourceCulture);
			}
		}
		public static string SiteManager_Expression_btnCancel {
			get {
				return ResourceManager.GetString("SiteManager_Expression_btnCancel", resourceCulture);
			}
		}
		public static string SiteManager_Expression_btnCollapseAll {
			get {
				return ResourceManager.GetString("SiteManager_Expression_btnCollapseAll", resourceCulture);
			}
		}
		public static string SiteManager_Expression_btnExpandAll {
			get {
				return ResourceManager.GetString("SiteManager_Expression_btnExpandAll", resourceCulture);
			}
		}
		public static string SiteManager_Expression_btnOK {
			get {
				return ResourceManager.GetString("SiteManager_Expression_btnOK", resourceCulture);
			}
		}
		public static string SiteManager_Expression_DeleteTimer {
			get {
				return ResourceManager.GetString("SiteManager_Expression_DeleteTimer", resourceCulture);
			}
		}
		public static string SiteManager_Expression_Description {
			get {
				return ResourceManager.GetString("SiteManager_Expression_Description", resourceCulture);
			}
		}
		public static string SiteManager_Expression_DescriptionNULLText {
			get {
				return ResourceManager.GetString("SiteManager_Expression_DescriptionNULLText", resourceCulture);
			}
		}
		public static string SiteManager_Expression_Disabled {
			get {
				return ResourceManager.GetString("SiteManager_Expression_Disabled", resourceCulture);
			}
		}
		public static string SiteManager_Expression_DropdownListNULLText {
			get {
				return ResourceManager.GetString("SiteManager_Expression_DropdownListNULLText", resourceCulture);
			}
		}
		public static string SiteManager_Expression_DuplicatedName {
			get {
				return ResourceManager.GetString("SiteManager_Expression_DuplicatedName", resourceCulture);
			}
		}
		public static string SiteManager_Expression_Enabled {
			get {
				return ResourceManager.GetString("SiteManager_Expression_Enabled", resourceCulture);
			}
		}
		public static string SiteManager_Expression_ExpressionName {
			get {
				return ResourceManager.GetString("SiteManager_Expression_ExpressionName", resourceCulture);
			}
		}
		public static string SiteManager_Expression_ExpressionPreviousNameToolTip {
			get {
				return ResourceManager.GetString("SiteManager_Expression_ExpressionPreviousNameToolTip", resourceCulture);
			}
		}
		public static string SiteManager_Expression_ExpressionRenameFormTitle {
			get {
				return ResourceManager.GetString("SiteManager_Expression_ExpressionRenameFormTitle", resourceCulture);
			}
		}
		public static string SiteManager_Expression_ExpressionToolTip {
			get {
				return ResourceManager.GetString("SiteManager_Expression_ExpressionToolTip", resourceCulture);
			}
		}
		public static string SiteManager_Expression_FailToDelete {
			get {
				return ResourceManager.GetString("SiteManager_Expression_FailToDelete", resourceCulture);
			}
		}
		public static string SiteManager_Expression_LastMacroToDelete {
			get {
				return ResourceManager.GetString("SiteManager_Expression_LastMacroToDelete", resourceCulture);
			}
		}
		public static string SiteManager_Expression_Name {
			get {
				return ResourceManager.GetString("SiteManager_Expression_Name", resourceCulture);
			}
		}
		public static string SiteManager_Expression_rbtReName {
			get {
				return ResourceManager.GetString("SiteManager_Expression_rbtReName", resourceCulture);
			}
		}
		public static string SiteManager_Expression_Rename {
			get {
				return ResourceManager.GetString("SiteManager_Expression_Rename", resourceCulture);
			}
		}
		public static string SiteManager_Expression_rmiCreateMacro {
			get {
				return ResourceManager.GetString("SiteManager_Expression_rmiCreateMacro", resourceCulture);
			}
		}
		public static string SiteManager_Expression_rmiDeleteMacro {
			get {
				return ResourceManager.GetString("SiteManager_Expression_rmiDeleteMacro", resourceCulture);
			}
		}
		public static string SiteManager_Expression_SavedSuccessfully {
			get {
				return ResourceManager.GetString("SiteManager_Expression_SavedSuccessfully", resourceCulture);
			}
		}
		public static string SiteManager_Expression_SuccessToDelete {
			get {
				return ResourceManager.GetString("SiteManager_Expression_SuccessToDelete", resourceCulture);
			}
		}
		public static string SiteManager_Expression_Title {
			get {
				return ResourceManager.GetString("SiteManager_Expression_Title", resourceCulture);
			}
		}
		public static string SiteManager_Expression_ToolTipAnd {
			get {
				return ResourceManager.GetString("SiteManager_Expression_ToolTipAnd", resourceCulture);
			}
		}
		public static string SiteManager_Expression_ToolTipApply {
			get {
				return ResourceManager.GetString("SiteManager_Expression_ToolTipApply", resourceCulture);
			}
		}
		public static string SiteManager_Expression_ToolTipCancel {
			get {
				return ResourceManager.GetString("SiteManager_Expression_ToolTipCancel", resourceCulture);
			}
		}
		public static string SiteManager_Expression_ToolTipLocation {
			get {
				return ResourceManager.GetString("SiteManager_Expression_ToolTipLocation", resourceCulture);
			}
		}
		public static string SiteManager_Expression_ToolTipOk {
			get {
				return ResourceManager.GetString("SiteManager_Expression_ToolTipOk", resourceCulture);
			}
		}
		public static string SiteManager_Expression_ToolTipSplitButton {
			get {
				return ResourceManager.GetString("SiteManager_Expression_ToolTipSplitButton", resourceCulture);
			}
		}
		public static string SiteManager_Expression_unsavedMacro {
			get {
				return ResourceManager.GetString("SiteManager_Expression_unsavedMacro", resourceCulture);
			}
		}
		public static string SiteManager_Expression_Warning {
			get {
				return ResourceManager.GetString("SiteManager_Expression_Warning", resourceCulture);
			}
		}
		public static string SiteManager_ExpressionPanel_Create {
			get {
				return ResourceManager.GetString("SiteManager_ExpressionPanel_Create", resourceCulture);
			}
		}
		public static string SiteManager_ExpressionPanel_Delete {
			get {
				return ResourceManager.GetString("SiteManager_ExpressionPanel_Delete", resourceCulture);
			}
		}
		public static string SiteManager_ExpressionPanel_rlAction {
			get {
				return ResourceManager.GetString("SiteManager_ExpressionPanel_rlAction", resourceCulture);
			}
		}
		public static string SiteManager_ExpressionPanel_rlFilter {
			get {
				return ResourceManager.GetString("SiteManager_ExpressionPanel_rlFilter", resourceCulture);
			}
		}
		public static string SiteManager_ExpressionPanel_rlLocation {
			get {
				return ResourceManager.GetString("SiteManager_ExpressionPanel_rlLocation", resourceCulture);
			}
		}
		public static string SiteManager_ExpressionPanel_rlSource {
			get {
				return ResourceManager.GetString("SiteManager_ExpressionPanel_rlSource", resourceCulture);
			}
		}
		public static string SiteManager_ExpressionPanel_rlStatus {
			get {
				return ResourceManager.GetString("SiteManager_ExpressionPanel_rlStatus", resourceCulture);
			}
		}
		public static string SiteManager_ExpressionPanel_rlTarget {
			get {
				return ResourceManager.GetString("SiteManager_ExpressionPanel_rlTarget", resourceCulture);
			}
		}
		public static string SiteManager_ExpressionPanel_rlTrigger {
			get {
				return ResourceManager.GetString("SiteManager_ExpressionPanel_rlTrigger", resourceCulture);
			}
		}
		public static string SiteManager_FailedToSendDataToApplicationServer {
			get {
				return ResourceManager.GetString("SiteManager_FailedToSendDataToApplicationServer", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_btnCancel {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_btnCancel", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_btnNone {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_btnNone", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_btnOK {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_btnOK", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_btnSelectAll {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_btnSelectAll", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_lblEvents {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_lblEvents", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_lblFilterName {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_lblFilterName", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_lblMessageType {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_lblMessageType", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_tabEventType {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_tabEventType", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_tabObjects {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_tabObjects", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_this {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_this", resourceCulture);
			}
		}
		public static string SiteManager_FilterOption_tstrMain {
			get {
				return ResourceManager.GetString("SiteManager_FilterOption_tstrMain", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_btnAdd {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_btnAdd", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_btnCancel {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_btnCancel", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_btnChange {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_btnChange", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_btnCopy {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_btnCopy", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_btnDefault {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_btnDefault", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_btnOK {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_btnOK", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_btnRemove {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_btnRemove", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_radComboBoxItem1 {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_radComboBoxItem1", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_radListBoxItem1 {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_radListBoxItem1", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_radListBoxItem2 {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_radListBoxItem2", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_radListBoxItem3 {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_radListBoxItem3", resourceCulture);
			}
		}
		public static string SiteManager_FilterSelection_this {
			get {
				return ResourceManager.GetString("SiteManager_FilterSelection_this", resourceCulture);
			}
		}
		public static string SiteManager_FilterType_All {
			get {
				return ResourceManager.GetString("SiteManager_FilterType_All", resourceCulture);
			}
		}
		public static string SiteManager_FilterType_Controller {
			get {
				return ResourceManager.GetString("SiteManager_FilterType_Controller", resourceCulture);
			}
		}
		public static string SiteManager_FilterType_Group {
			get {
				return ResourceManager.GetString("SiteManager_FilterType_Group", resourceCulture);
			}
		}
		public static string SiteManager_FindSite_btnOK {
			get {
				return ResourceManager.GetString("SiteManager_FindSite_btnOK", resourceCulture);
			}
		}
		public static string SiteManager_FindSite_btnCancel {
			get {
				return ResourceManager.GetString("SiteManager_FindSite_btnCancel", resourceCulture);
			}
		}
		public static string SiteManager_FindSite_LabelName {
			get {
				return ResourceManager.GetString("SiteManager_FindSite_LabelName", resourceCulture);
			}
		}
		public static string SiteManager_FindSite_LabelNumber {
			get {
				return ResourceManager.GetString("SiteManager_FindSite_LabelNumber", resourceCulture);
			}
		}
		public static string SiteManager_FindSite_Title {
			get {
				return ResourceManager.GetString("SiteManager_FindSite_Title", resourceCulture);
			}
		}
		public static string SiteManager_FirebirdManagement_rdDetailedView {
			get {
				return ResourceManager.GetString("SiteManager_FirebirdManagement_rdDetailedView", resourceCulture);
			}
		}
		public static string SiteManager_FirebirdManagement_rlInlineComponents {
			get {
				return ResourceManager.GetString("SiteManager_FirebirdManagement_rlInlineComponents", resourceCulture);
			}
		}
		public static string SiteManager_FirebirdManagement_rlViewStyle {
			get {
				return ResourceManager.GetString("SiteManager_FirebirdManagement_rlViewStyle", resourceCulture);
			}
		}
		public static string SiteManager_FirebirdManagement_rlZoom {
			get {
				return ResourceManager.GetString("SiteManager_FirebirdManagement_rlZoom", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_ctlTitleBar {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_ctlTitleBar", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_CurrentFirmware {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_CurrentFirmware", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_DesiredFirmwarePackage {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_DesiredFirmwarePackage", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_DesiredFirmwarePackageStandby {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_DesiredFirmwarePackageStandby", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_InConflict {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_InConflict", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_lbFilterBySiteGroup {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_lbFilterBySiteGroup", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_lbText {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_lbText", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_rbtApply {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_rbtApply", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_rbtCopyCurrentToStandby {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_rbtCopyCurrentToStandby", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_rbtListAll {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_rbtListAll", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_rbtRestartIntoStandby {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_rbtRestartIntoStandby", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_SiteGroup {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_SiteGroup", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagement_SiteNumber {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagement_SiteNumber", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_ctlTitleBar {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_ctlTitleBar", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_lbAction {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_lbAction", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_lbText {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_lbText", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_rbtnApplyToSelected {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_rbtnApplyToSelected", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_rbtnCancel {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_rbtnCancel", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_rbtnManagePackage {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_rbtnManagePackage", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_rbtnOk {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_rbtnOk", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_rbtnScheduleDownload {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_rbtnScheduleDownload", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_rbtnShowPending {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_rbtnShowPending", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_ToolTip_DownloadAction {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_ToolTip_DownloadAction", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManager_ToolTip_FirmwareVersion {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManager_ToolTip_FirmwareVersion", resourceCulture);
			}
		}
		public static string SiteManager_FirmwareManagerSchedule_ctlTitleBar {
			get {
				return ResourceManager.GetString("SiteManager_FirmwareManagerSchedule_ctlTitleBar", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_AddArea {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_AddArea", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_Admin {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_Admin", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_Apply {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_Apply", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_Area {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_Area", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_AreaList {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_AreaList", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_AreaName {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_AreaName", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_AreaNumber {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_AreaNumber", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_Cancel {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_Cancel", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_Create {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_Create", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_CreateCopy {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_CreateCopy", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_Delete {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_Delete", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_FirstName {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_FirstName", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_GlobalUserToolTip {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_GlobalUserToolTip", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_Identifier {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_Identifier", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_IdentifierMissing {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_IdentifierMissing", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_LastName {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_LastName", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_MiddleName {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_MiddleName", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_MissingData {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_MissingData", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_MissingDataPinLength {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_MissingDataPinLength", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_NamePin {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_NamePin", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_OK {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_OK", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_PrimaryPin {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_PrimaryPin", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_RemoveAll {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_RemoveAll", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_ReservedUser {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_ReservedUser", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_ReservedUserTitle {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_ReservedUserTitle", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_SecondaryPin {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_SecondaryPin", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_SiteName {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_SiteName", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_SiteNumber {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_SiteNumber", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_Title {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_Title", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_ToolTipApply {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_ToolTipApply", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_ToolTipCancel {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_ToolTipCancel", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_ToolTipOk {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_ToolTipOk", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_ToolTipSplitButton {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_ToolTipSplitButton", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_UserGroup {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_UserGroup", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_UserName {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_UserName", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUser_ValidationError {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUser_ValidationError", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_AdminAllAreas {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_AdminAllAreas", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_AreaAccess {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_AreaAccess", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_AreaName {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_AreaName", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_AreaNo {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_AreaNo", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_Areas {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_Areas", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_HasAccess {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_HasAccess", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_OutOfHours {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_OutOfHours", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_OutOfHoursAllAreas {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_OutOfHoursAllAreas", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_SiteName {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_SiteName", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_SiteNumber {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_SiteNumber", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_Sites {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_Sites", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_Title {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_Title", resourceCulture);
			}
		}
		public static string SiteManager_GlobalUserArea_UserAdmin {
			get {
				return ResourceManager.GetString("SiteManager_GlobalUserArea_UserAdmin", resourceCulture);
			}
		}
		public static string SiteManager_Holiday_btnApply {
			get {
				return ResourceManager.GetString("SiteManager_Holiday_btnApply", resourceCulture);
			}
		}
		public static string SiteManager_Holiday_btnCancel {
			get {
				return ResourceManager.GetString("SiteManager_Holiday_btnCancel", resourceCulture);
			}
		}
		public static string SiteManager_Holiday_btnOK {
			get {
				return ResourceManager.GetString("SiteManager_Holiday_btnOK", resourceCulture);
			}
		}
		public static string SiteManager_Holiday_btnSetHolidays {
			get {
				return ResourceManager.GetString("SiteManager_Holiday_btnSetHolidays", resourceCulture);
			}
		}
	}
}
