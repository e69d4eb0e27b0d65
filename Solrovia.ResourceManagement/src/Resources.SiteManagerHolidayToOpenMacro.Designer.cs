namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        public static string SiteManager_Holiday_lblCalendarName {
            get {
                return ResourceManager.GetString("SiteManager_Holiday_lblCalendarName", resourceCulture);
            }
        }
        
        public static string SiteManager_Holiday_lblHoliday1 {
            get {
                return ResourceManager.GetString("SiteManager_Holiday_lblHoliday1", resourceCulture);
            }
        }
        
        public static string SiteManager_Holiday_lblHoliday2 {
            get {
                return ResourceManager.GetString("SiteManager_Holiday_lblHoliday2", resourceCulture);
            }
        }
        
        public static string SiteManager_Holiday_lblHoliday3 {
            get {
                return ResourceManager.GetString("SiteManager_Holiday_lblHoliday3", resourceCulture);
            }
        }
        
        public static string SiteManager_Holiday_NewCalendar {
            get {
                return ResourceManager.GetString("SiteManager_Holiday_NewCalendar", resourceCulture);
            }
        }
        
        public static string SiteManager_Holiday_rmiDeleteAll {
            get {
                return ResourceManager.GetString("SiteManager_Holiday_rmiDeleteAll", resourceCulture);
            }
        }
        
        public static string SiteManager_Holiday_rmiDeleteSelected {
            get {
                return ResourceManager.GetString("SiteManager_Holiday_rmiDeleteSelected", resourceCulture);
            }
        }
        
        public static string SiteManager_Holiday_rmiReferencedBy {
            get {
                return ResourceManager.GetString("SiteManager_Holiday_rmiReferencedBy", resourceCulture);
            }
        }
        
        public static string SiteManager_Holiday_Title {
            get {
                return ResourceManager.GetString("SiteManager_Holiday_Title", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSiteGroups_btnImport {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSiteGroups_btnImport", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSiteGroups_ImportGmsSiteGroups {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSiteGroups_ImportGmsSiteGroups", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSiteGroups_this {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSiteGroups_this", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_btnCancel {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_btnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_btnImport {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_btnImport", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_Country {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_Country", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_ImportGmsSites {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_ImportGmsSites", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_ImportingSites {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_ImportingSites", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_lblProgress {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_lblProgress", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_lblRegion {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_lblRegion", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_lblSetCountry {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_lblSetCountry", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_rcbCheckAll {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_rcbCheckAll", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_Region {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_Region", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_resource {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_resource", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_SelectedForImport {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_SelectedForImport", resourceCulture);
            }
        }
        
        public static string SiteManager_ImportGmsSites_this {
            get {
                return ResourceManager.GetString("SiteManager_ImportGmsSites_this", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_activationTypeFollow {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_activationTypeFollow", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_activationTypeLatched {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_activationTypeLatched", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_activationTypeTime {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_activationTypeTime", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_CreateNew {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_CreateNew", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_None {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_None", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_radButtonAddActivation {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_radButtonAddActivation", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_radButtonRemoveActivation {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_radButtonRemoveActivation", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_radCheckBoxArmed {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_radCheckBoxArmed", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_radCheckBoxDisarmed {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_radCheckBoxDisarmed", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_radCheckBoxRestricted {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_radCheckBoxRestricted", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_radGroupBoxActivations {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_radGroupBoxActivations", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_radGroupBoxAlarmActiveDuring {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_radGroupBoxAlarmActiveDuring", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_radLabelActivationName {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_radLabelActivationName", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_radLabelAvailableOutputs {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_radLabelAvailableOutputs", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_radLabelDelayCount {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_radLabelDelayCount", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_rmiReferencedBy {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_rmiReferencedBy", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_SaveChanges {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_SaveChanges", resourceCulture);
            }
        }
        
        public static string SiteManager_InputActivations_this {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_this", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguageNameValidation {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguageNameValidation", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_BtnApply {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_BtnApply", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_BtnApplyTooltip {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_BtnApplyTooltip", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_BtnCancel {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_BtnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_BtnCancelTooltip {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_BtnCancelTooltip", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_BtnDeleteTooltip {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_BtnDeleteTooltip", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_BtnNew {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_BtnNew", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_BtnOK {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_BtnOK", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_BtnOKTooltip {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_BtnOKTooltip", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_CancelWarning {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_CancelWarning", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_DefaultLanguageName {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_DefaultLanguageName", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_DeleteWarning {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_DeleteWarning", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_DeleteWarningSites {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_DeleteWarningSites", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_DeleteWarningSiteTitle {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_DeleteWarningSiteTitle", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_DeleteWarningTitle {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_DeleteWarningTitle", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_LanguageProperties {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_LanguageProperties", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_LanguageType {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_LanguageType", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_PropertyName {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_PropertyName", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_PropertyValue {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_PropertyValue", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_SiteError {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_SiteError", resourceCulture);
            }
        }
        
        public static string SiteManager_KeypadLanguages_this {
            get {
                return ResourceManager.GetString("SiteManager_KeypadLanguages_this", resourceCulture);
            }
        }
        
        public static string SiteManager_ListAvailableFirmware_Id {
            get {
                return ResourceManager.GetString("SiteManager_ListAvailableFirmware_Id", resourceCulture);
            }
        }
        
        public static string SiteManager_ListAvailableFirmware_ListAvailableFirmware {
            get {
                return ResourceManager.GetString("SiteManager_ListAvailableFirmware_ListAvailableFirmware", resourceCulture);
            }
        }
        
        public static string SiteManager_ListAvailableFirmware_PackageDescription {
            get {
                return ResourceManager.GetString("SiteManager_ListAvailableFirmware_PackageDescription", resourceCulture);
            }
        }
        
        public static string SiteManager_ListAvailableFirmware_Packagename {
            get {
                return ResourceManager.GetString("SiteManager_ListAvailableFirmware_Packagename", resourceCulture);
            }
        }
        
        public static string SiteManager_ListAvailableFirmware_rbtDelete {
            get {
                return ResourceManager.GetString("SiteManager_ListAvailableFirmware_rbtDelete", resourceCulture);
            }
        }
        
        public static string SiteManager_ListAvailableFirmware_rbtImport {
            get {
                return ResourceManager.GetString("SiteManager_ListAvailableFirmware_rbtImport", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_ButtonBack {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_ButtonBack", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_ButtonBrowse {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_ButtonBrowse", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_ButtonCancel {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_ButtonCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_ButtonNext {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_ButtonNext", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_Err_PackageDescriptionNoEmpty {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_Err_PackageDescriptionNoEmpty", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_Err_PackageNameAlreadyExisted {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_Err_PackageNameAlreadyExisted", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_Err_PackageNameNoEmpty {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_Err_PackageNameNoEmpty", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_LabelFileLocation {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_LabelFileLocation", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_LabelPackageContent {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_LabelPackageContent", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_LabelPackageDescription {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_LabelPackageDescription", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_LabelPackageName {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_LabelPackageName", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_Qst_Cancel {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_Qst_Cancel", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackage_Title {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackage_Title", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackageConfirm_ButtonBack {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_ButtonBack", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackageConfirm_ButtonCancel {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_ButtonCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackageConfirm_ButtonConfirm {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_ButtonConfirm", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackageConfirm_Err_FirmwareImport {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_Err_FirmwareImport", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackageConfirm_LabelPackageContent {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_LabelPackageContent", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackageConfirm_LabelPackageDescription {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_LabelPackageDescription", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackageConfirm_LabelPackageName {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_LabelPackageName", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackageConfirm_lblTitle {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_lblTitle", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackageConfirm_Qst_Cancel {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_Qst_Cancel", resourceCulture);
            }
        }
        
        public static string SiteManager_LoadNewFirmwarePackageConfirm_Title {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_Title", resourceCulture);
            }
        }
        
        public static string SiteManager_MaxSiteIdValidationError {
            get {
                return ResourceManager.GetString("SiteManager_MaxSiteIdValidationError", resourceCulture);
            }
        }
        
        public static string SiteManager_MaxSiteNo {
            get {
                return ResourceManager.GetString("SiteManager_MaxSiteNo", resourceCulture);
            }
        }
        
        public static string SiteManager_MessageTypeFilterGridHeader_IsFilterIn {
            get {
                return ResourceManager.GetString("SiteManager_MessageTypeFilterGridHeader_IsFilterIn", resourceCulture);
            }
        }
        
        public static string SiteManager_MessageTypeFilterGridHeader_MessageTypeDisplay {
            get {
                return ResourceManager.GetString("SiteManager_MessageTypeFilterGridHeader_MessageTypeDisplay", resourceCulture);
            }
        }
        
        public static string SiteManager_MinMaxSiteIdValidationError {
            get {
                return ResourceManager.GetString("SiteManager_MinMaxSiteIdValidationError", resourceCulture);
            }
        }
        
        public static string SiteManager_MinSiteIdValidationError {
            get {
                return ResourceManager.GetString("SiteManager_MinSiteIdValidationError", resourceCulture);
            }
        }
        
        public static string SiteManager_MinSiteNo {
            get {
                return ResourceManager.GetString("SiteManager_MinSiteNo", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_BtnApply {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_BtnApply", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_BtnCancel {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_BtnCancel", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_BtnOK {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_BtnOK", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_ConnectionStringError {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_ConnectionStringError", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_CtlTitleBar {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_CtlTitleBar", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_Custom {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_Custom", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_DeleteCurrentItem {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_DeleteCurrentItem", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_DropDownListToolTip {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_DropDownListToolTip", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_Error {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_Error", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_InitializationStringError {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_InitializationStringError", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_LabelConnectionString {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_LabelConnectionString", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_LabelInitializationString {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_LabelInitializationString", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_LabelModemType {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_LabelModemType", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_LabelPollString {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_LabelPollString", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_LabelResponseString {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_LabelResponseString", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_LabelTypeId {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_LabelTypeId", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_NewModemString {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_NewModemString", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_PollStringError {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_PollStringError", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_RemoveSuccessfully {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_RemoveSuccessfully", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_rmiDeleteCustomModemString {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_rmiDeleteCustomModemString", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_rmiNewCustomModemString {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_rmiNewCustomModemString", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_rmiReferencedBy {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_rmiReferencedBy", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_SavedSuccessfully {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_SavedSuccessfully", resourceCulture);
            }
        }
        
        public static string SiteManager_ModemString_Warning {
            get {
                return ResourceManager.GetString("SiteManager_ModemString_Warning", resourceCulture);
            }
        }
        
        public static string SiteManager_NewController_btnAddToBlackList {
            get {
                return ResourceManager.GetString("SiteManager_NewController_btnAddToBlackList", resourceCulture);
            }
        }
        
        public static string SiteManager_NewController_btnAllow {
            get {
                return ResourceManager.GetString("SiteManager_NewController_btnAllow", resourceCulture);
            }
        }
        
        public static string SiteManager_NewController_btnIgnore {
            get {
                return ResourceManager.GetString("SiteManager_NewController_btnIgnore", resourceCulture);
            }
        }
        
        public static string SiteManager_NewController_lblHardwareType {
            get {
                return ResourceManager.GetString("SiteManager_NewController_lblHardwareType", resourceCulture);
            }
        }
        
        public static string SiteManager_NewController_lblLogicalId {
            get {
                return ResourceManager.GetString("SiteManager_NewController_lblLogicalId", resourceCulture);
            }
        }
        
        public static string SiteManager_NewController_lblSerialNo {
            get {
                return ResourceManager.GetString("SiteManager_NewController_lblSerialNo", resourceCulture);
            }
        }
        
        public static string SiteManager_NewController_lblSiteNo {
            get {
                return ResourceManager.GetString("SiteManager_NewController_lblSiteNo", resourceCulture);
            }
        }
        
        public static string SiteManager_NewController_lblTitle {
            get {
                return ResourceManager.GetString("SiteManager_NewController_lblTitle", resourceCulture);
            }
        }
        
        public static string SiteManager_NewController_this {
            get {
                return ResourceManager.GetString("SiteManager_NewController_this", resourceCulture);
            }
        }
        
        public static string SiteManager_Notification {
            get {
                return ResourceManager.GetString("SiteManager_Notification", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Access {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Access", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Activate {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Activate", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Alarm {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Alarm", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Area {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Area", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_AreAllActiveInArea {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_AreAllActiveInArea", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Arm {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Arm", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_ArmAllAreas {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_ArmAllAreas", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_ArmWithTime {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_ArmWithTime", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Block {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Block", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Calendar {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Calendar", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Card {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Card", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_CardReaderId {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_CardReaderId", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Controller {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Controller", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_ControllerId {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_ControllerId", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Create {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Create", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_dayType {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_dayType", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Deactivate {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Deactivate", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Deisolate {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Deisolate", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Disarm {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Disarm", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_DisarmAllAreas {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_DisarmAllAreas", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_F2 {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_F2", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_F3 {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_F3", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Friday {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Friday", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_GroupId {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_GroupId", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Holiday1 {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Holiday1", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Holiday2 {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Holiday2", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Holiday3 {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Holiday3", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Holiday4 {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Holiday4", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Holiday5 {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Holiday5", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_Input {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_Input", resourceCulture);
            }
        }
        
        public static string SiteManager_OpenMacro_IsAnyActiveInArea {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_IsAnyActiveInArea", resourceCulture);
            }
        }
    }
}
