#pragma warning disable 1591

namespace Solrovia.ResourceManagement.Properties.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Solrovia.ResourceManagement.Properties.Resources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AboutBox_ModuleName {
            get {
                return ResourceManager.GetString("AboutBox_ModuleName", resourceCulture);
            }
        }
        
        public static string AboutBox_Version {
            get {
                return ResourceManager.GetString("AboutBox_Version", resourceCulture);
            }
        }

        public static string AccessSchedule_Boolean_Off {
            get {
                return ResourceManager.GetString("AccessSchedule_Boolean_Off", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Boolean_On {
            get {
                return ResourceManager.GetString("AccessSchedule_Boolean_On", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Category_Miscellaneous {
            get {
                return ResourceManager.GetString("AccessSchedule_Category_Miscellaneous", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_Activation {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_Activation", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_Duration {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_Duration", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_EndTime {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_EndTime", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_Friday {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_Friday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_Monday {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_Monday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_Saturday {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_Saturday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_StartTime {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_StartTime", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_Sunday {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_Sunday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_Thursday {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_Thursday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_Tuesday {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_Tuesday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Description_Wednesday {
            get {
                return ResourceManager.GetString("AccessSchedule_Description_Wednesday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_Activation {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_Activation", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_Duration {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_Duration", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_EndTime {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_EndTime", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_Friday {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_Friday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_Monday {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_Monday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_Saturday {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_Saturday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_StartTime {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_StartTime", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_Sunday {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_Sunday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_Thursday {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_Thursday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_Tuesday {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_Tuesday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Display_Wednesday {
            get {
                return ResourceManager.GetString("AccessSchedule_Display_Wednesday", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Error_NoScheduleSet {
            get {
                return ResourceManager.GetString("AccessSchedule_Error_NoScheduleSet", resourceCulture);
            }
        }
        
        public static string AccessSchedule_Error_TooManyAtmCleanerSchedules {
            get {
                return ResourceManager.GetString("AccessSchedule_Error_TooManyAtmCleanerSchedules", resourceCulture);
            }
        }
        
        public static string AccessSchedule_FormatMessage_ErrorDay {
            get {
                return ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorDay", resourceCulture);
            }
        }
        
        public static string AccessSchedule_FormatMessage_ErrorProperty {
            get {
                return ResourceManager.GetString("AccessSchedule_FormatMessage_ErrorProperty", resourceCulture);
            }
        }
        
        public static string ActivateObject_Description_Duration {
            get {
                return ResourceManager.GetString("ActivateObject_Description_Duration", resourceCulture);
            }
        }
        
        public static string ActivateObject_Description_DurationTime {
            get {
                return ResourceManager.GetString("ActivateObject_Description_DurationTime", resourceCulture);
            }
        }
        
        public static string ActivateObject_Description_HoldOffDelay {
            get {
                return ResourceManager.GetString("ActivateObject_Description_HoldOffDelay", resourceCulture);
            }
        }
        
        public static string ActivateObject_Description_HoldOnDelay {
            get {
                return ResourceManager.GetString("ActivateObject_Description_HoldOnDelay", resourceCulture);
            }
        }
        
        public static string ActivateObject_Description_ObjectId {
            get {
                return ResourceManager.GetString("ActivateObject_Description_ObjectId", resourceCulture);
            }
        }
        
        public static string ActivateObject_Description_ObjectType {
            get {
                return ResourceManager.GetString("ActivateObject_Description_ObjectType", resourceCulture);
            }
        }
        
        public static string ActivateObject_Display_Duration {
            get {
                return ResourceManager.GetString("ActivateObject_Display_Duration", resourceCulture);
            }
        }
        
        public static string ActivateObject_Display_DurationTime {
            get {
                return ResourceManager.GetString("ActivateObject_Display_DurationTime", resourceCulture);
            }
        }
        
        public static string ActivateObject_Display_HoldOffDelay {
            get {
                return ResourceManager.GetString("ActivateObject_Display_HoldOffDelay", resourceCulture);
            }
        }
        
        public static string ActivateObject_Display_HoldOnDelay {
            get {
                return ResourceManager.GetString("ActivateObject_Display_HoldOnDelay", resourceCulture);
            }
        }
        
        public static string ActivateObject_Display_ObjectId {
            get {
                return ResourceManager.GetString("ActivateObject_Display_ObjectId", resourceCulture);
            }
        }
        
        public static string ActivateObject_Display_ObjectType {
            get {
                return ResourceManager.GetString("ActivateObject_Display_ObjectType", resourceCulture);
            }
        }
        
        public static string Activation_Description_DayMode {
            get {
                return ResourceManager.GetString("Activation_Description_DayMode", resourceCulture);
            }
        }
        
        public static string Activation_Description_DelayCount {
            get {
                return ResourceManager.GetString("Activation_Description_DelayCount", resourceCulture);
            }
        }
        
        public static string Activation_Description_NightMode {
            get {
                return ResourceManager.GetString("Activation_Description_NightMode", resourceCulture);
            }
        }
        
        public static string Activation_Description_RestrictedMode {
            get {
                return ResourceManager.GetString("Activation_Description_RestrictedMode", resourceCulture);
            }
        }
        
        public static string Activation_Display_DayMode {
            get {
                return ResourceManager.GetString("Activation_Display_DayMode", resourceCulture);
            }
        }
        
        public static string Activation_Display_DelayCount {
            get {
                return ResourceManager.GetString("Activation_Display_DelayCount", resourceCulture);
            }
        }
        
        public static string Activation_Display_NightMode {
            get {
                return ResourceManager.GetString("Activation_Display_NightMode", resourceCulture);
            }
        }
        
        public static string Activation_Display_RestrictedMode {
            get {
                return ResourceManager.GetString("Activation_Display_RestrictedMode", resourceCulture);
            }
        }
        
        public static string Activation_Error_MaxActivations {
            get {
                return ResourceManager.GetString("Activation_Error_MaxActivations", resourceCulture);
            }
        }
        
        public static string Activation_Error_MaxOutputs {
            get {
                return ResourceManager.GetString("Activation_Error_MaxOutputs", resourceCulture);
            }
        }
        
        public static string Activation_Error_NoActivationMode {
            get {
                return ResourceManager.GetString("Activation_Error_NoActivationMode", resourceCulture);
            }
        }
        
        public static string Activation_Error_NoActivations {
            get {
                return ResourceManager.GetString("Activation_Error_NoActivations", resourceCulture);
            }
        }
        
        public static string Activation_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("Activation_Error_NoLogicalId", resourceCulture);
            }
        }
        
        public static string Activation_Error_NoSiteId {
            get {
                return ResourceManager.GetString("Activation_Error_NoSiteId", resourceCulture);
            }
        }
        
        public static string Activation_Error_TooLarge {
            get {
                return ResourceManager.GetString("Activation_Error_TooLarge", resourceCulture);
            }
        }
        
        public static string ActiveDirectory_FailureOnRetrieveUser {
            get {
                return ResourceManager.GetString("ActiveDirectory_FailureOnRetrieveUser", resourceCulture);
            }
        }
        
        public static string AddressType_Enum_IPAddress {
            get {
                return ResourceManager.GetString("AddressType_Enum_IPAddress", resourceCulture);
            }
        }
        
        public static string AddressType_Enum_LlcAddress {
            get {
                return ResourceManager.GetString("AddressType_Enum_LlcAddress", resourceCulture);
            }
        }
        
        public static string AddressType_Enum_SnaLuname {
            get {
                return ResourceManager.GetString("AddressType_Enum_SnaLuname", resourceCulture);
            }
        }
        
        public static string AddressType_Enum_Unused {
            get {
                return ResourceManager.GetString("AddressType_Enum_Unused", resourceCulture);
            }
        }
        
        public static string AddressType_Enum_X25Address {
            get {
                return ResourceManager.GetString("AddressType_Enum_X25Address", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_imgStatusBarConnection {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_imgStatusBarConnection", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_lblStatusBarConnection {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_lblStatusBarConnection", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_lblStatusBarUser {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_lblStatusBarUser", resourceCulture);
            }
        }

        public static string AdminManager_AdminShell_radLabelElement1 {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radLabelElement1", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_radLabelElement2 {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radLabelElement2", resourceCulture);
            }
        }

        public static string AdminManager_AdminShell_radMnuClearUserSettings {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radMnuClearUserSettings", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_radMnuLogin {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radMnuLogin", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_radMnuLogoff {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radMnuLogoff", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_radRibbonBarButtonGroup1 {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radRibbonBarButtonGroup1", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_radRibbonBarButtonGroup2 {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radRibbonBarButtonGroup2", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_radRibbonBarButtonGroup3 {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radRibbonBarButtonGroup3", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_radRibbonBarButtonGroup4 {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radRibbonBarButtonGroup4", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_radRibbonBarButtonGroup5 {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radRibbonBarButtonGroup5", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_radRibbonBarButtonGroup6 {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radRibbonBarButtonGroup6", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_radRibbonBarButtonGroup7 {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_radRibbonBarButtonGroup7", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbcCommunication {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbcCommunication", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbcConfiguration {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbcConfiguration", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbcFontSettings {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbcFontSettings", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbcMaintenance {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbcMaintenance", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbcManagement {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbcManagement", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbcScaling {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbcScaling", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbcViewSettings {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbcViewSettings", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeAudit {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeAudit", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeBlackListedController {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeBlackListedController", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeBulkSiteCreation {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeBulkSiteCreation", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeControllerPortGroup {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeControllerPortGroup", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeDigitalReceiverTemplateManager {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeDigitalReceiverTemplateManager", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeLicenseInformation {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeLicenseInformation", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeManagement {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeManagement", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeObjectExplorer {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeObjectExplorer", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeObjectExplorerDetails {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeObjectExplorerDetails", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeProtocolServiceConfig {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeProtocolServiceConfig", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeProtocolServiceDetail {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeProtocolServiceDetail", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeScheduler {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeScheduler", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeSiteGroups {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeSiteGroups", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbeUserMaintenance {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbeUserMaintenance", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rbnBtnTransactionManager {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rbnBtnTransactionManager", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rcbeDetailedView {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rcbeDetailedView", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_RibbonBar_ExitButton {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_RibbonBar_ExitButton", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_RibbonBar_OptionsButton {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_RibbonBar_OptionsButton", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rleInlineComponents {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rleInlineComponents", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rtsCentreStatus {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rtsCentreStatus", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rtsConnectionImage {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rtsConnectionImage", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_rtsLoggedStatus {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_rtsLoggedStatus", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_statusStripShell {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_statusStripShell", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_this {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_this", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_tiAdministration {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_tiAdministration", resourceCulture);
            }
        }
        
        public static string AdminManager_AdminShell_tiFirebirdManagement {
            get {
                return ResourceManager.GetString("AdminManager_AdminShell_tiFirebirdManagement", resourceCulture);
            }
        }
        
        public static string AdminManager_AdmnManagerOptions_btnResetPassword {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_btnResetPassword", resourceCulture);
            }
        }
        
        public static string AdminManager_AdmnManagerOptions_lblPassword {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_lblPassword", resourceCulture);
            }
        }
        
        public static string AdminManager_AdmnManagerOptions_radLabel1 {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_radLabel1", resourceCulture);
            }
        }
        
        public static string AdminManager_AdmnManagerOptions_rbtnAbout {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_rbtnAbout", resourceCulture);
            }
        }
        
        public static string AdminManager_AdmnManagerOptions_rbtnClose {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_rbtnClose", resourceCulture);
            }
        }
        
        public static string AdminManager_AdmnManagerOptions_rbtnClose2 {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_rbtnClose2", resourceCulture);
            }
        }
        
        public static string AdminManager_AdmnManagerOptions_rlblabout {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_rlblabout", resourceCulture);
            }
        }

        public static string AdminManager_AdmnManagerOptions_rlblVersion {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_rlblVersion", resourceCulture);
            }
        }

        public static string AdminManager_AdmnManagerOptions_this {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_this", resourceCulture);
            }
        }
        
        public static string AdminManager_AdmnManagerOptions_tiAccount {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_tiAccount", resourceCulture);
            }
        }
        
        public static string AdminManager_AdmnManagerOptions_tiResources {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_tiResources", resourceCulture);
            }
        }
        
        public static string AdminManager_AdmnManagerOptions_tsAccount {
            get {
                return ResourceManager.GetString("AdminManager_AdmnManagerOptions_tsAccount", resourceCulture);
            }
        }
        
        public static string AdminManager_All_Text {
            get {
                return ResourceManager.GetString("AdminManager_All_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_ApplicationUser_Text {
            get {
                return ResourceManager.GetString("AdminManager_ApplicationUser_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_Close {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_Close", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_ControllersTitle {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_ControllersTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_Create {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_Create", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_CreatingSites {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_CreatingSites", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_CreatingSitesComplete {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_CreatingSitesComplete", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_LicenseExceeded {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_LicenseExceeded", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_Next {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_Next", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_NumberOfSitesLimit {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_NumberOfSitesLimit", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_ProgressTitle {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_ProgressTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_SiteExist {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_SiteExist", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_SitesTitle {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_SitesTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_Stop {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_Stop", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreation_Title {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreation_Title", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_btnBack {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_btnBack", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_btnCancel {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_btnCancel", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_btnNext {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_btnNext", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblControllerHelp {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblControllerHelp", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblControllerType {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblControllerType", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblFrom {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblFrom", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblPassword {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblPassword", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblProgress {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblProgress", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblSiteID {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblSiteID", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblSiteIDs {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblSiteIDs", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblSiteList {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblSiteList", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblSiteName {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblSiteName", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblTitle {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblTitle", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_lblTo {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_lblTo", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_rcbSamePassword {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_rcbSamePassword", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_rrbSiteList {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_rrbSiteList", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_rrbSiteRange {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_rrbSiteRange", resourceCulture);
            }
        }
        
        public static string AdminManager_BulkSiteCreationView_this {
            get {
                return ResourceManager.GetString("AdminManager_BulkSiteCreationView_this", resourceCulture);
            }
        }
        
        public static string AdminManager_ChangesMadeUserQuestion {
            get {
                return ResourceManager.GetString("AdminManager_ChangesMadeUserQuestion", resourceCulture);
            }
        }
        
        public static string AdminManager_ClearImage {
            get {
                return ResourceManager.GetString("AdminManager_ClearImage", resourceCulture);
            }
        }
        
        public static string AdminManager_ClientConnectionDroppedException {
            get {
                return ResourceManager.GetString("AdminManager_ClientConnectionDroppedException", resourceCulture);
            }
        }
        
        public static string AdminManager_Commands_Text {
            get {
                return ResourceManager.GetString("AdminManager_Commands_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_Communications_Text {
            get {
                return ResourceManager.GetString("AdminManager_Communications_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_Configuration_Text {
            get {
                return ResourceManager.GetString("AdminManager_Configuration_Text", resourceCulture);
            }
        }
        
        public static string AdminManager_Configure {
            get {
                return ResourceManager.GetString("AdminManager_Configure", resourceCulture);
            }
        }
        
        public static string AdminManager_Connected {
            get {
                return ResourceManager.GetString("AdminManager_Connected", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMaintenance_radToolStrip1 {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMaintenance_radToolStrip1", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMaintenance_radToolStripItem1 {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMaintenance_radToolStripItem1", resourceCulture);
            }
        }
        
        public static string AdminManager_ControllerPortGroupMaintenance_radToolStripSeparatorItem1 {
            get {
                return ResourceManager.GetString("AdminManager_ControllerPortGroupMaintenance_radToolStripSeparatorItem1", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
