namespace Solrovia.ResourceManagement.Properties.Resources {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Display value of suspect-device-activation-counter..
        /// </summary>
        public static string AlveVikGeneric_Display_SuspectDeviceActivationCounter {
            get {
                // The key string must match the resource name exactly. GetString returns null when
                // no entry with this name exists in the requested culture or any of its fallbacks,
                // so callers get null rather than an exception.
                return ResourceManager.GetString("AlveVikGeneric_Display_SuspectDeviceActivationCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value should be between 1 and 250..
        /// </summary>
        public static string AlveVikGeneric_Error_SuspectDeviceActivationCounterOutOfRange {
            get {
                // This Error message and the Warning message at line 816 state the same 1 to 250
                // range but are read from different keys. Editing the text of one entry leaves the
                // other unchanged.
                return ResourceManager.GetString("AlveVikGeneric_Error_SuspectDeviceActivationCounterOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value should be between 0 and 1000..
        /// </summary>
        public static string AlveVikGeneric_Warning_FallbackReportingHeartbeatIntervalOutOfRange {
            get {
                // The range in this message is text only. Nothing here checks a value against 0
                // and 1000, so whatever validates the heartbeat interval must be kept in step with
                // this entry by hand.
                return ResourceManager.GetString("AlveVikGeneric_Warning_FallbackReportingHeartbeatIntervalOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value should be between 0 and 15..
        /// </summary>
        public static string AlveVikGeneric_Warning_AlarmUserPinLengthOutOfRange {
            get {
                // The 0 to 15 bound lives only in the resource text. Changing the allowed PIN
                // length elsewhere does not update what this message tells the user.
                return ResourceManager.GetString("AlveVikGeneric_Warning_AlarmUserPinLengthOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Queue Capacity..
        /// </summary>
        public static string AlveVikGeneric_Display_EventQueueCapacity {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EventQueueCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In Solrovia v3.17 the minimum event queue size was reduced to 848, therefore the value should be between 848 and 8296..
        /// </summary>
        public static string AlveVikGeneric_Error_EventQueueCapacityOutOfRange {
            get {
                // The Error and Warning event-queue messages share the lower bound of 848 but give
                // different upper bounds, 8296 here and 4376 at line 70. Keep each message matched
                // to whichever check shows it.
                return ResourceManager.GetString("AlveVikGeneric_Error_EventQueueCapacityOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In Solrovia v3.17 the minimum event queue size was reduced to 848, therefore the value should be between 848 and 4376..
        /// </summary>
        public static string AlveVikGeneric_Warning_EventQueueCapacityOutOfRange {
            get {
                // The upper bound of 4376 in this text differs from the Error entry's 8296, so the
                // two keys cannot be merged without changing what the user is told.
                return ResourceManager.GetString("AlveVikGeneric_Warning_EventQueueCapacityOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the primary connection is on-line..
        /// </summary>
        public static string SiteManager_Expression_IsPrimaryConnectionOnline {
            get {
                // The text starts with a lowercase word and has no subject. This suggests it is
                // joined onto other text to form a sentence, so changing its case or adding words
                // may break that sentence.
                return ResourceManager.GetString("SiteManager_Expression_IsPrimaryConnectionOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delay self-test failed alarms..
        /// </summary>
        public static string AlveVikGeneric_Display_DelaySelfTestFailedAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DelaySelfTestFailedAlarms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too Many Invalid Logon Attempts.
        /// </summary>
        public static string DeviceEventFilter_TooManyInvalidLogonAttempts {
            get {
                return ResourceManager.GetString("DeviceEventFilter_TooManyInvalidLogonAttempts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Fail.
        /// </summary>
        public static string InputEventFilter_TestFailTest {
            get {
                return ResourceManager.GetString("InputEventFilter_TestFailTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        public static string SiteManager_ScheduleManager_ToolTipApply {
            get {
                return ResourceManager.GetString("SiteManager_ScheduleManager_ToolTipApply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string SiteManager_ScheduleManager_ToolTipCancel {
            get {
                return ResourceManager.GetString("SiteManager_ScheduleManager_ToolTipCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ok.
        /// </summary>
        public static string SiteManager_ScheduleManager_ToolTipOk {
            get {
                return ResourceManager.GetString("SiteManager_ScheduleManager_ToolTipOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Roles.
        /// </summary>
        public static string SiteManager_SiteShell_rbnSystemRole {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnSystemRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subscribe to Filter.
        /// </summary>
        public static string Forms_FilterOption_cmdGetSubscription {
            get {
                return ResourceManager.GetString("Forms_FilterOption_cmdGetSubscription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password:.
        /// </summary>
        public static string SiteManager_DualReporting_LblPassword {
            get {
                // The trailing colon is part of the resource text, so a label that adds its own
                // colon would show two.
                return ResourceManager.GetString("SiteManager_DualReporting_LblPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Administrator....
        /// </summary>
        public static string SiteManager_SystemRoleManager_Administrator {
            get {
                // The text ends in an ellipsis as stored. Any trimming or formatting of menu text
                // is up to the caller.
                return ResourceManager.GetString("SiteManager_SystemRoleManager_Administrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access·.
        /// </summary>
        public static string SiteManager_SystemRoleManager_Access {
            get {
                // The trailing character after the word is part of the stored value and is
                // returned as it stands. Callers that join this with other text rely on it being
                // there.
                return ResourceManager.GetString("SiteManager_SystemRoleManager_Access", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feature·.
        /// </summary>
        public static string SiteManager_SystemRoleManager_Feature {
            get {
                // Like the Access entry, the trailing character is stored in the resource and is
                // not added by this accessor.
                return ResourceManager.GetString("SiteManager_SystemRoleManager_Feature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area:.
        /// </summary>
        public static string Forms_BlackListedControllerView_lblRegions {
            get {
                return ResourceManager.GetString("Forms_BlackListedControllerView_lblRegions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        public static string SiteManager_ApprovePendingConfiguration_btnApply {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_btnApply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string SiteManager_ApprovePendingConfiguration_Delete {
            get {
                return ResourceManager.GetString("SiteManager_ApprovePendingConfiguration_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Card Profile.
        /// </summary>
        public static string SiteManager_CardProfiles_NewCardProfile {
            get {
                return ResourceManager.GetString("SiteManager_CardProfiles_NewCardProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar.
        /// </summary>
        public static string SiteManager_Expression_Calendar {
            get {
                return ResourceManager.GetString("SiteManager_Expression_Calendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Credential.
        /// </summary>
        public static string SiteManager_Expression_Card {
            get {
                return ResourceManager.GetString("SiteManager_Expression_Card", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller.
        /// </summary>
        public static string SiteManager_Expression_Controller {
            get {
                return ResourceManager.GetString("SiteManager_Expression_Controller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input.
        /// </summary>
        public static string SiteManager_Expression_Input {
            get {
                return ResourceManager.GetString("SiteManager_Expression_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KeyPad.
        /// </summary>
        public static string SiteManager_Expression_Keypad {
            get {
                return ResourceManager.GetString("SiteManager_Expression_Keypad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        public static string SiteManager_Expression_Output {
            get {
                return ResourceManager.GetString("SiteManager_Expression_Output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timer.
        /// </summary>
        public static string SiteManager_Expression_Timer {
            get {
                return ResourceManager.GetString("SiteManager_Expression_Timer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User.
        /// </summary>
        public static string SiteManager_Expression_User {
            get {
                return ResourceManager.GetString("SiteManager_Expression_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floating.
        /// </summary>
        public static string RadDock_Floating {
            get {
                return ResourceManager.GetString("RadDock_Floating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dockable.
        /// </summary>
        public static string RadDock_Dockable {
            get {
                return ResourceManager.GetString("RadDock_Dockable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TabbedDocument.
        /// </summary>
        public static string RadDock_TabbedDocument {
            get {
                return ResourceManager.GetString("RadDock_TabbedDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AutoHide.
        /// </summary>
        public static string RadDock_AutoHide {
            get {
                return ResourceManager.GetString("RadDock_AutoHide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide.
        /// </summary>
        public static string RadDock_Hide {
            get {
                return ResourceManager.GetString("RadDock_Hide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string RadDock_Close {
            get {
                return ResourceManager.GetString("RadDock_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close All.
        /// </summary>
        public static string RadDock_CloseAll {
            get {
                return ResourceManager.GetString("RadDock_CloseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close All But This.
        /// </summary>
        public static string RadDock_CloseAllButThis {
            get {
                return ResourceManager.GetString("RadDock_CloseAllButThis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MovetoPreviousTabGroup.
        /// </summary>
        public static string RadDock_MovetoPreviousTabGroup {
            get {
                // The stored text has no spaces between words. It is returned exactly as stored,
                // so any spacing must come from the resource file.
                return ResourceManager.GetString("RadDock_MovetoPreviousTabGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MovetoNextTabGroup.
        /// </summary>
        public static string RadDock_MovetoNextTabGroup {
            get {
                return ResourceManager.GetString("RadDock_MovetoNextTabGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Horizontal Tab Group.
        /// </summary>
        public static string RadDock_NewHorizontalTabGroup {
            get {
                return ResourceManager.GetString("RadDock_NewHorizontalTabGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Vertical Tab Group.
        /// </summary>
        public static string RadDock_NewVerticalTabGroup {
            get {
                return ResourceManager.GetString("RadDock_NewVerticalTabGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Window.
        /// </summary>
        public static string RadDock_CloseWindow {
            get {
                return ResourceManager.GetString("RadDock_CloseWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window State.
        /// </summary>
        public static string RadDock_WindowState {
            get {
                return ResourceManager.GetString("RadDock_WindowState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Docked.
        /// </summary>
        public static string RadDock_Docked {
            get {
                return ResourceManager.GetString("RadDock_Docked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Document.
        /// </summary>
        public static string RadDock_CloseDocument {
            get {
                return ResourceManager.GetString("RadDock_CloseDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Documents.
        /// </summary>
        public static string RadDock_ActiveDocuments {
            get {
                return ResourceManager.GetString("RadDock_ActiveDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string RadDock_Cancel {
            get {
                return ResourceManager.GetString("RadDock_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        public static string FirmwareManager_Column_Name_All {
            get {
                // Column captions are looked up again on every read, so a change of
                // resourceCulture takes effect on the next access without a restart.
                return ResourceManager.GetString("FirmwareManager_Column_Name_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware package import successful.
        /// </summary>
        public static string SiteManager_LoadNewFirmwarePackageConfirm_ImportSuccessful {
            get {
                // The success and failure import messages are separate keys. The wording of one
                // does not affect the other.
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_ImportSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firware package import failed.
        /// </summary>
        public static string SiteManager_LoadNewFirmwarePackageConfirm_ImportFailed {
            get {
                return ResourceManager.GetString("SiteManager_LoadNewFirmwarePackageConfirm_ImportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Value.
        /// </summary>
        public static string SiteManager_OpenMacro_SelectValue {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SelectValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Solrovia Object.
        /// </summary>
        public static string SiteManager_OpenMacro_SelectAlveVik {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SelectAlveVik", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Day Of Week.
        /// </summary>
        public static string SiteManager_OpenMacro_SelectDayOfWeek {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SelectDayOfWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select User Type.
        /// </summary>
        public static string SiteManager_OpenMacro_SelectUserType {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SelectUserType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select User Group.
        /// </summary>
        public static string SiteManager_OpenMacro_SelectUserGroup {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SelectUserGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select User.
        /// </summary>
        public static string SiteManager_OpenMacro_SelectUser {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SelectUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Value.
        /// </summary>
        public static string SiteManager_OpenMacro_SetValue {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SetValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Seconds.
        /// </summary>
        public static string SiteManager_OpenMacro_SetSeconds {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SetSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Time.
        /// </summary>
        public static string SiteManager_OpenMacro_SetTime {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SetTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Date.
        /// </summary>
        public static string SiteManager_OpenMacro_SetDate {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SetDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Number.
        /// </summary>
        public static string SiteManager_OpenMacro_SetNumber {
            get {
                return ResourceManager.GetString("SiteManager_OpenMacro_SetNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reader.
        /// </summary>
        public static string SiteManager_Expression_Reader {
            get {
                return ResourceManager.GetString("SiteManager_Expression_Reader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string Forms_BlackListedControllerView_rbDelete {
            get {
                return ResourceManager.GetString("Forms_BlackListedControllerView_rbDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protocol Service Summary.
        /// </summary>
        public static string SiteManager_ProtocolServiceSummary_Title {
            get {
                return ResourceManager.GetString("SiteManager_ProtocolServiceSummary_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protocol Service.
        /// </summary>
        public static string SiteManager_ProtocolServiceSummary_ProtocolService {
            get {
                return ResourceManager.GetString("SiteManager_ProtocolServiceSummary_ProtocolService", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string SiteManager_ProtocolServiceSummary_Name {
            get {
                return ResourceManager.GetString("SiteManager_ProtocolServiceSummary_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enabled.
        /// </summary>
        public static string SiteManager_ProtocolServiceSummary_Enabled {
            get {
                return ResourceManager.GetString("SiteManager_ProtocolServiceSummary_Enabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection Type.
        /// </summary>
        public static string SiteManager_ProtocolServiceSummary_ConnectionType {
            get {
                return ResourceManager.GetString("SiteManager_ProtocolServiceSummary_ConnectionType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection Address.
        /// </summary>
        public static string SiteManager_ProtocolServiceSummary_ConnectionAddress {
            get {
                return ResourceManager.GetString("SiteManager_ProtocolServiceSummary_ConnectionAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Additional Address Info.
        /// </summary>
        public static string SiteManager_ProtocolServiceSummary_AdditionalAddressInfo {
            get {
                return ResourceManager.GetString("SiteManager_ProtocolServiceSummary_AdditionalAddressInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Site Groups.
        /// </summary>
        public static string SiteManager_ProtocolServiceSummary_SiteGroups {
            get {
                return ResourceManager.GetString("SiteManager_ProtocolServiceSummary_SiteGroups", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string SiteManager_ProtocolServiceSummary_btnRefresh {
            get {
                return ResourceManager.GetString("SiteManager_ProtocolServiceSummary_btnRefresh", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string SiteManager_ProtocolServiceSummary_btnClose {
            get {
                return ResourceManager.GetString("SiteManager_ProtocolServiceSummary_btnClose", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protocol Service Summary.
        /// </summary>
        public static string ProtocolServiceSummary {
            get {
                // Three keys, this one, SiteManager_ProtocolServiceSummary_Title and
                // SiteManager_SiteShell_rbnBtnProtocolServiceSummary, hold the same text but are
                // read separately. Translations can therefore drift apart if only one of them is
                // updated.
                return ResourceManager.GetString("ProtocolServiceSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protocol Service Summary.
        /// </summary>
        public static string SiteManager_SiteShell_rbnBtnProtocolServiceSummary {
            get {
                return ResourceManager.GetString("SiteManager_SiteShell_rbnBtnProtocolServiceSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inovonics Device Loop.
        /// </summary>
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_InovonicsDeviceLoop {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_InovonicsDeviceLoop", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EN50131 Grade 3.
        /// </summary>
        public static string AlveVikGeneric_Enum_ComplianceLevel_EN50131Grade3 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ComplianceLevel_EN50131Grade3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Virtual Device.
        /// </summary>
        public static string Device_Enum_ThirdPartyDeviceType_Virtual {
            get {
                return ResourceManager.GetString("Device_Enum_ThirdPartyDeviceType_Virtual", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Interlock Only When Unlocked.
        /// </summary>
        public static string Vault_Display_InterlockOnlyWhenUnlocked {
            get {
                return ResourceManager.GetString("Vault_Display_InterlockOnlyWhenUnlocked", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activate listen-in device.
        /// </summary>
        public static string MacroRule_Display_ActivateListenInDevice {
            get {
                return ResourceManager.GetString("MacroRule_Display_ActivateListenInDevice", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Any Vault.
        /// </summary>
        public static string MacroRule_Display_AnyVault {
            get {
                return ResourceManager.GetString("MacroRule_Display_AnyVault", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All Vaults.
        /// </summary>
        public static string MacroRule_Display_AllVaults {
            get {
                return ResourceManager.GetString("MacroRule_Display_AllVaults", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Any Power Supply.
        /// </summary>
        public static string MacroRule_Display_AnyPowerSupply {
            get {
                return ResourceManager.GetString("MacroRule_Display_AnyPowerSupply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete all of the logged input activations?.
        /// </summary>
        public static string SiteManager_InputActivations_DeleteMessage {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_DeleteMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Input Activations.
        /// </summary>
        public static string SiteManager_InputActivations_DeleteCaption {
            get {
                return ResourceManager.GetString("SiteManager_InputActivations_DeleteCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value should be between 0 and 120..
        /// </summary>
        public static string AlveVikGeneric_Warning_PowerFailReportingDelayOutOfRange {
            get {
                // The 0 to 120 bound exists only in the message text. Nothing here enforces it.
                return ResourceManager.GetString("AlveVikGeneric_Warning_PowerFailReportingDelayOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Value should be between 1 and 250..
        /// </summary>
        public static string AlveVikGeneric_Warning_SuspectDeviceActivationCounterOutOfRange {
            get {
                // This key is distinct from
                // AlveVikGeneric_Error_SuspectDeviceActivationCounterOutOfRange, even
                // though both hold the same range text.
                return ResourceManager.GetString("AlveVikGeneric_Warning_SuspectDeviceActivationCounterOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enable Webserver.
        /// </summary>
        public static string UdpIPParameter_Display_EnableWebServer {
            get {
                return ResourceManager.GetString("UdpIPParameter_Display_EnableWebServer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Short Name.
        /// </summary>
        public static string DoorController_Display_ShortName {
            get {
                return ResourceManager.GetString("DoorController_Display_ShortName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Solrovia 1062/63 has a limit of 8 characters in the Short Name..
        /// </summary>
        public static string DoorController_Error_ShortNameLength {
            get {
                // The eight-character limit is stated only in this text. The length check that
                // shows this message must hold the same number.
                return ResourceManager.GetString("DoorController_Error_ShortNameLength", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shunt Output Rq'd.
        /// </summary>
        public static string Door_Display_ShuntOutput {
            get {
                return ResourceManager.GetString("Door_Display_ShuntOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap AdvTabImage {
            get {
                // GetObject returns null when the name is missing. A cast of null to Bitmap gives
                // null rather than throwing, so callers must handle a null image.
                object obj = ResourceManager.GetObject("AdvTabImage", resourceCulture);
                // An explicit cast is used, so a resource stored under this name that is not a
                // Bitmap raises InvalidCastException here instead of returning null.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap CancelExecuteImage {
            get {
                object obj = ResourceManager.GetObject("CancelExecuteImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1050I {
            get {
                // Device images are looked up by a fixed name per model. A model with no matching
                // resource yields null from this accessor.
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1050I", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1050O {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1050O", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1058 {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1058", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1061 {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1061", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1064Cri {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1064Cri", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1064Efm {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1064Efm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1064IO {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1064IO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1065 {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1065", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1065Ec {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1065Ec", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1065Efm {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1065Efm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1067 {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1067", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1068 {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1068", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1076 {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1076", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1076Cri {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1076Cri", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia1076Vc {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia1076Vc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia8101 {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia8101", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia8203O {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia8203O", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia8204I {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia8204I", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia8501 {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia8501", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Device_Image_Solrovia8601 {
            get {
                object obj = ResourceManager.GetObject("Device_Image_Solrovia8601", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ExecuteNowImage {
            get {
                object obj = ResourceManager.GetObject("ExecuteNowImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LocalizedMessageDialogCollapseImage {
            get {
                object obj = ResourceManager.GetObject("LocalizedMessageDialogCollapseImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LocalizedMessageDialogExpandImage {
            get {
                object obj = ResourceManager.GetObject("LocalizedMessageDialogExpandImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap MainTabImage {
            get {
                object obj = ResourceManager.GetObject("MainTabImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap NewPropertyImage {
            get {
                object obj = ResourceManager.GetObject("NewPropertyImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ObjectProperty_SaveClosePropertyImage {
            get {
                object obj = ResourceManager.GetObject("ObjectProperty_SaveClosePropertyImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SavePropertyImage {
            get {
                object obj = ResourceManager.GetObject("SavePropertyImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_AU {
            get {
                // Flag images are read through resourceCulture like any other resource, so a
                // culture-specific resource file could replace a flag for that culture.
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_AU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_CN {
            get {
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_CN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_DE {
            get {
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_DE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_ES {
            get {
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_ES", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_FI {
            get {
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_FI", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_FR {
            get {
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_FR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_GB {
            get {
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_GB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_IL {
            get {
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_IL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_RU {
            get {
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_RU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_SV {
            get {
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_SV", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SiteManager_Logon_Flags_US {
            get {
                object obj = ResourceManager.GetObject("SiteManager_Logon_Flags_US", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SystemCommandForm_PropGrid_TabImage_Send {
            get {
                // Like the other image accessors, this returns null for a missing name and throws
                // on a resource of a different type.
                object obj = ResourceManager.GetObject("SystemCommandForm_PropGrid_TabImage_Send", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap SystemCommandForm_PropGrid_TabImage_SendAndClose {
            get {
                object obj = ResourceManager.GetObject("SystemCommandForm_PropGrid_TabImage_SendAndClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
