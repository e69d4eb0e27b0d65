namespace Solrovia.ResourceManagement.Properties.Resources {
    
    
    public partial class Resources {
        
        public static string ObjectExplorerTreeView_UploadHardwareConfiguration_Caption {
            get {
                return ResourceManager.GetString("ObjectExplorerTreeView_UploadHardwareConfiguration_Caption", resourceCulture);
            }
        }
        
        public static string ObjectExplorerTreeView_UploadHardwareConfiguration_Text {
            get {
                return ResourceManager.GetString("ObjectExplorerTreeView_UploadHardwareConfiguration_Text", resourceCulture);
            }
        }
        
        public static string ObjectExplorerTreeView_VaultProperties {
            get {
                return ResourceManager.GetString("ObjectExplorerTreeView_VaultProperties", resourceCulture);
            }
        }
        
        public static string ObjectManager_ActionProperty {
            get {
                return ResourceManager.GetString("ObjectManager_ActionProperty", resourceCulture);
            }
        }
        
        public static string ObjectManager_ConditionProperty {
            get {
                return ResourceManager.GetString("ObjectManager_ConditionProperty", resourceCulture);
            }
        }
        
        public static string ObjectManager_Error_InvalidDBNameServeName {
            get {
                return ResourceManager.GetString("ObjectManager_Error_InvalidDBNameServeName", resourceCulture);
            }
        }
        
        public static string ObjectProperty_AdvancePropertiesName {
            get {
                return ResourceManager.GetString("ObjectProperty_AdvancePropertiesName", resourceCulture);
            }
        }
        
        public static string ObjectProperty_BulkUpdatePropertyText {
            get {
                return ResourceManager.GetString("ObjectProperty_BulkUpdatePropertyText", resourceCulture);
            }
        }
        
        public static string ObjectProperty_Help {
            get {
                return ResourceManager.GetString("ObjectProperty_Help", resourceCulture);
            }
        }
        
        public static string ObjectProperty_LogicalId_ValidationError {
            get {
                return ResourceManager.GetString("ObjectProperty_LogicalId_ValidationError", resourceCulture);
            }
        }
        
        public static string ObjectProperty_MainPropertiesName {
            get {
                return ResourceManager.GetString("ObjectProperty_MainPropertiesName", resourceCulture);
            }
        }
        
        public static string ObjectProperty_MessageBoxErrorCaption {
            get {
                return ResourceManager.GetString("ObjectProperty_MessageBoxErrorCaption", resourceCulture);
            }
        }
        
        public static string ObjectProperty_NewPropertyText {
            get {
                return ResourceManager.GetString("ObjectProperty_NewPropertyText", resourceCulture);
            }
        }
        
        public static string ObjectProperty_Refresh {
            get {
                return ResourceManager.GetString("ObjectProperty_Refresh", resourceCulture);
            }
        }
        
        public static string ObjectProperty_ResetToDefault {
            get {
                return ResourceManager.GetString("ObjectProperty_ResetToDefault", resourceCulture);
            }
        }
        
        public static string ObjectProperty_SaveClosePropertyText {
            get {
                return ResourceManager.GetString("ObjectProperty_SaveClosePropertyText", resourceCulture);
            }
        }
        
        public static string ObjectProperty_SavePropertyText {
            get {
                return ResourceManager.GetString("ObjectProperty_SavePropertyText", resourceCulture);
            }
        }
        
        public static string ObjectProperty_ValidationError {
            get {
                return ResourceManager.GetString("ObjectProperty_ValidationError", resourceCulture);
            }
        }
        
        public static string OnboardEthernetPort {
            get {
                return ResourceManager.GetString("OnboardEthernetPort", resourceCulture);
            }
        }
        
        public static string OpenFileDialog_ImageFilter {
            get {
                return ResourceManager.GetString("OpenFileDialog_ImageFilter", resourceCulture);
            }
        }
        
        public static string OpenMacro_Active_False {
            get {
                return ResourceManager.GetString("OpenMacro_Active_False", resourceCulture);
            }
        }
        
        public static string OpenMacro_Active_True {
            get {
                return ResourceManager.GetString("OpenMacro_Active_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_ConnectionRestored_True {
            get {
                return ResourceManager.GetString("OpenMacro_ConnectionRestored_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_Error_SameSiteId {
            get {
                return ResourceManager.GetString("OpenMacro_Error_SameSiteId", resourceCulture);
            }
        }
        
        public static string OpenMacro_Error_SiteIdHasBeenChanged {
            get {
                return ResourceManager.GetString("OpenMacro_Error_SiteIdHasBeenChanged", resourceCulture);
            }
        }
        
        public static string OpenMacro_IsAlarmed_True {
            get {
                return ResourceManager.GetString("OpenMacro_IsAlarmed_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_IsArmed_False {
            get {
                return ResourceManager.GetString("OpenMacro_IsArmed_False", resourceCulture);
            }
        }
        
        public static string OpenMacro_IsArmed_True {
            get {
                return ResourceManager.GetString("OpenMacro_IsArmed_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_IsDoubleBadge_True {
            get {
                return ResourceManager.GetString("OpenMacro_IsDoubleBadge_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_IsExpired_True {
            get {
                return ResourceManager.GetString("OpenMacro_IsExpired_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_IsRestored_True {
            get {
                return ResourceManager.GetString("OpenMacro_IsRestored_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_IsSingleBadge_True {
            get {
                return ResourceManager.GetString("OpenMacro_IsSingleBadge_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_MacroExecuted_False {
            get {
                return ResourceManager.GetString("OpenMacro_MacroExecuted_False", resourceCulture);
            }
        }
        
        public static string OpenMacro_MacroExecuted_True {
            get {
                return ResourceManager.GetString("OpenMacro_MacroExecuted_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_Online_False {
            get {
                return ResourceManager.GetString("OpenMacro_Online_False", resourceCulture);
            }
        }
        
        public static string OpenMacro_Online_True {
            get {
                return ResourceManager.GetString("OpenMacro_Online_True", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_Objects_Empty {
            get {
                return ResourceManager.GetString("OpenMacroExpression_Objects_Empty", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_Objects_FilterShouldBeAll {
            get {
                return ResourceManager.GetString("OpenMacroExpression_Objects_FilterShouldBeAll", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_RadPageView_Create_TitleFormat {
            get {
                return ResourceManager.GetString("OpenMacroExpression_RadPageView_Create_TitleFormat", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_RadPageView_EqualTo_InSite_TitleFormat {
            get {
                return ResourceManager.GetString("OpenMacroExpression_RadPageView_EqualTo_InSite_TitleFormat", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_RadPageView_EqualTo_TitleFormat {
            get {
                return ResourceManager.GetString("OpenMacroExpression_RadPageView_EqualTo_TitleFormat", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_RadPageView_General_TitleFormat {
            get {
                return ResourceManager.GetString("OpenMacroExpression_RadPageView_General_TitleFormat", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_RadPageView_GenerateFor {
            get {
                return ResourceManager.GetString("OpenMacroExpression_RadPageView_GenerateFor", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_RadPageView_TargetTimer_TitleFormat {
            get {
                return ResourceManager.GetString("OpenMacroExpression_RadPageView_TargetTimer_TitleFormat", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_RadPageView_TimerWithName {
            get {
                return ResourceManager.GetString("OpenMacroExpression_RadPageView_TimerWithName", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_RadPageView_TriggerAreaInput_TitleFormat {
            get {
                return ResourceManager.GetString("OpenMacroExpression_RadPageView_TriggerAreaInput_TitleFormat", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_Selected_Empty {
            get {
                return ResourceManager.GetString("OpenMacroExpression_Selected_Empty", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_TimeSpan_Validation {
            get {
                return ResourceManager.GetString("OpenMacroExpression_TimeSpan_Validation", resourceCulture);
            }
        }
        
        public static string OpenMacroExpression_ValidateData_Error {
            get {
                return ResourceManager.GetString("OpenMacroExpression_ValidateData_Error", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Activation {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Activation", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_AnalogueInput {
            get {
                return ResourceManager.GetString("OpenAlveVikType_AnalogueInput", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_ApplicationInterface {
            get {
                return ResourceManager.GetString("OpenAlveVikType_ApplicationInterface", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Area {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Area", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_AreaProfile {
            get {
                return ResourceManager.GetString("OpenAlveVikType_AreaProfile", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_BaseStation {
            get {
                return ResourceManager.GetString("OpenAlveVikType_BaseStation", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_BmsAction {
            get {
                return ResourceManager.GetString("OpenAlveVikType_BmsAction", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_BmsDevice {
            get {
                return ResourceManager.GetString("OpenAlveVikType_BmsDevice", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_BmsInput {
            get {
                return ResourceManager.GetString("OpenAlveVikType_BmsInput", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_BmsMacro {
            get {
                return ResourceManager.GetString("OpenAlveVikType_BmsMacro", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_BmsOutput {
            get {
                return ResourceManager.GetString("OpenAlveVikType_BmsOutput", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Calendar {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Calendar", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Camera {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Camera", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Card {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Card", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_CardFormat {
            get {
                return ResourceManager.GetString("OpenAlveVikType_CardFormat", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_CardType {
            get {
                return ResourceManager.GetString("OpenAlveVikType_CardType", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Cctv {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Cctv", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Controller {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Controller", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Counter {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Counter", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Device {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Device", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_DigitalReceiver {
            get {
                return ResourceManager.GetString("OpenAlveVikType_DigitalReceiver", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Door {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Door", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_DoorController {
            get {
                return ResourceManager.GetString("OpenAlveVikType_DoorController", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Dvr {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Dvr", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Egress {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Egress", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Elevator {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Elevator", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_ElevatorController {
            get {
                return ResourceManager.GetString("OpenAlveVikType_ElevatorController", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Floor {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Floor", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Gms {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Gms", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Gpip {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Gpip", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Group {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Group", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Input {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Input", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_IODevice {
            get {
                return ResourceManager.GetString("OpenAlveVikType_IODevice", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Keypad {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Keypad", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_LineCard {
            get {
                return ResourceManager.GetString("OpenAlveVikType_LineCard", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Macro {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Macro", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Microphone {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Microphone", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_None {
            get {
                return ResourceManager.GetString("OpenAlveVikType_None", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_OpenMacro {
            get {
                return ResourceManager.GetString("OpenAlveVikType_OpenMacro", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Output {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Output", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_SolroviaAlarmUser {
            get {
                return ResourceManager.GetString("OpenAlveVikType_SolroviaAlarmUser", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Port {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Port", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_PowerSupply {
            get {
                return ResourceManager.GetString("OpenAlveVikType_PowerSupply", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_PresenceZone {
            get {
                return ResourceManager.GetString("OpenAlveVikType_PresenceZone", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_PulseCounter {
            get {
                return ResourceManager.GetString("OpenAlveVikType_PulseCounter", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Reader {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Reader", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_RemoteMaintenance {
            get {
                return ResourceManager.GetString("OpenAlveVikType_RemoteMaintenance", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Site {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Site", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Speaker {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Speaker", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_ThirdPartyApplication {
            get {
                return ResourceManager.GetString("OpenAlveVikType_ThirdPartyApplication", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_ThirdPartyDevice {
            get {
                return ResourceManager.GetString("OpenAlveVikType_ThirdPartyDevice", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Timer {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Timer", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_TimeSchedule {
            get {
                return ResourceManager.GetString("OpenAlveVikType_TimeSchedule", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_TimeZone {
            get {
                return ResourceManager.GetString("OpenAlveVikType_TimeZone", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_TransIT {
            get {
                return ResourceManager.GetString("OpenAlveVikType_TransIT", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Trigger {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Trigger", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_User {
            get {
                return ResourceManager.GetString("OpenAlveVikType_User", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_Vault {
            get {
                return ResourceManager.GetString("OpenAlveVikType_Vault", resourceCulture);
            }
        }
        
        public static string OpenAlveVikType_VaultController {
            get {
                return ResourceManager.GetString("OpenAlveVikType_VaultController", resourceCulture);
            }
        }
        
        public static string OperationBreakdownReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("OperationBreakdownReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string OperationBreakdownReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("OperationBreakdownReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string OperationBreakdownReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("OperationBreakdownReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string OperationBreakdownReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("OperationBreakdownReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string OperationLogReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("OperationLogReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string OperationLogReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("OperationLogReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string OperationLogReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("OperationLogReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string OperationLogReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("OperationLogReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string OperationStatisticReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("OperationStatisticReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string OperationStatisticReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("OperationStatisticReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string OperationStatisticReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("OperationStatisticReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string OperationStatisticReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("OperationStatisticReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string Output_Category_Connection {
            get {
                return ResourceManager.GetString("Output_Category_Connection", resourceCulture);
            }
        }
        
        public static string Output_Category_General {
            get {
                return ResourceManager.GetString("Output_Category_General", resourceCulture);
            }
        }
        
        public static string Output_Category_Identification {
            get {
                return ResourceManager.GetString("Output_Category_Identification", resourceCulture);
            }
        }
        
        public static string Output_Description_ControllerId {
            get {
                return ResourceManager.GetString("Output_Description_ControllerId", resourceCulture);
            }
        }
        
        public static string Output_Description_DeviceId {
            get {
                return ResourceManager.GetString("Output_Description_DeviceId", resourceCulture);
            }
        }
        
        public static string Output_Description_DeviceType {
            get {
                return ResourceManager.GetString("Output_Description_DeviceType", resourceCulture);
            }
        }
        
        public static string Output_Description_DisableOutputsOnTroubleAlarms {
            get {
                return ResourceManager.GetString("Output_Description_DisableOutputsOnTroubleAlarms", resourceCulture);
            }
        }
        
        public static string Output_Description_DisplayReportWithNullVocab {
            get {
                return ResourceManager.GetString("Output_Description_DisplayReportWithNullVocab", resourceCulture);
            }
        }
        
        public static string Output_Description_FollowBatteryOk {
            get {
                return ResourceManager.GetString("Output_Description_FollowBatteryOk", resourceCulture);
            }
        }
        
        public static string Output_Description_FollowGraphicStatus {
            get {
                return ResourceManager.GetString("Output_Description_FollowGraphicStatus", resourceCulture);
            }
        }
        
        public static string Output_Description_KeypadTestId {
            get {
                return ResourceManager.GetString("Output_Description_KeypadTestId", resourceCulture);
            }
        }
        
        public static string Output_Description_Location {
            get {
                return ResourceManager.GetString("Output_Description_Location", resourceCulture);
            }
        }
        
        public static string Output_Description_PhysicalId {
            get {
                return ResourceManager.GetString("Output_Description_PhysicalId", resourceCulture);
            }
        }
        
        public static string Output_Description_UserResetLatchedConfirmedOutput {
            get {
                return ResourceManager.GetString("Output_Description_UserResetLatchedConfirmedOutput", resourceCulture);
            }
        }
        
        public static string Output_Display_ControllerId {
            get {
                return ResourceManager.GetString("Output_Display_ControllerId", resourceCulture);
            }
        }
        
        public static string Output_Display_DeviceId {
            get {
                return ResourceManager.GetString("Output_Display_DeviceId", resourceCulture);
            }
        }
        
        public static string Output_Display_DeviceType {
            get {
                return ResourceManager.GetString("Output_Display_DeviceType", resourceCulture);
            }
        }
        
        public static string Output_Display_DisableOutputsOnTroubleAlarms {
            get {
                return ResourceManager.GetString("Output_Display_DisableOutputsOnTroubleAlarms", resourceCulture);
            }
        }
        
        public static string Output_Display_DisplayReportWithNullVocab {
            get {
                return ResourceManager.GetString("Output_Display_DisplayReportWithNullVocab", resourceCulture);
            }
        }
        
        public static string Output_Display_FollowBatteryOk {
            get {
                return ResourceManager.GetString("Output_Display_FollowBatteryOk", resourceCulture);
            }
        }
        
        public static string Output_Display_FollowGraphicStatus {
            get {
                return ResourceManager.GetString("Output_Display_FollowGraphicStatus", resourceCulture);
            }
        }
        
        public static string Output_Display_KeypadTestId {
            get {
                return ResourceManager.GetString("Output_Display_KeypadTestId", resourceCulture);
            }
        }
        
        public static string Output_Display_Location {
            get {
                return ResourceManager.GetString("Output_Display_Location", resourceCulture);
            }
        }
        
        public static string Output_Display_PhysicalId {
            get {
                return ResourceManager.GetString("Output_Display_PhysicalId", resourceCulture);
            }
        }
        
        public static string Output_Display_UserResetLatchedConfirmedOutput {
            get {
                return ResourceManager.GetString("Output_Display_UserResetLatchedConfirmedOutput", resourceCulture);
            }
        }
        
        public static string Output_Error_NoControllerId {
            get {
                return ResourceManager.GetString("Output_Error_NoControllerId", resourceCulture);
            }
        }
        
        public static string Output_Error_NoDevice {
            get {
                return ResourceManager.GetString("Output_Error_NoDevice", resourceCulture);
            }
        }
        
        public static string Output_Error_NoHardwareType {
            get {
                return ResourceManager.GetString("Output_Error_NoHardwareType", resourceCulture);
            }
        }
        
        public static string Output_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("Output_Error_NoLogicalId", resourceCulture);
            }
        }
        
        public static string Output_Error_NoPhysicalId {
            get {
                return ResourceManager.GetString("Output_Error_NoPhysicalId", resourceCulture);
            }
        }
        
        public static string Output_Error_NoSiteId {
            get {
                return ResourceManager.GetString("Output_Error_NoSiteId", resourceCulture);
            }
        }
        
        public static string Output_FormatMessage_NullVocab {
            get {
                return ResourceManager.GetString("Output_FormatMessage_NullVocab", resourceCulture);
            }
        }
        
        public static string Output_FormatMessage_PhysicalIdReassigned {
            get {
                return ResourceManager.GetString("Output_FormatMessage_PhysicalIdReassigned", resourceCulture);
            }
        }
        
        public static string Output_FormatMessage_PhysicalIdToBeUsed {
            get {
                return ResourceManager.GetString("Output_FormatMessage_PhysicalIdToBeUsed", resourceCulture);
            }
        }
        
        public static string Output_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherOutput {
            get {
                return ResourceManager.GetString("Output_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherOutput", resourceCulture);
            }
        }
        
        public static string Output_FormatMessage_PhysicalIdUsed {
            get {
                return ResourceManager.GetString("Output_FormatMessage_PhysicalIdUsed", resourceCulture);
            }
        }
        
        public static string Output_Warning_Caption {
            get {
                return ResourceManager.GetString("Output_Warning_Caption", resourceCulture);
            }
        }
        
        public static string Output_Warning_CommonSettings {
            get {
                return ResourceManager.GetString("Output_Warning_CommonSettings", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("OutputAlarmReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("OutputAlarmReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("OutputAlarmReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("OutputAlarmReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_Description_TimeFrom {
            get {
                return ResourceManager.GetString("OutputAlarmReport_Description_TimeFrom", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_Description_TimeTo {
            get {
                return ResourceManager.GetString("OutputAlarmReport_Description_TimeTo", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("OutputAlarmReport_Description_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("OutputAlarmReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("OutputAlarmReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("OutputAlarmReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("OutputAlarmReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_DisplayName_TimeFrom {
            get {
                return ResourceManager.GetString("OutputAlarmReport_DisplayName_TimeFrom", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_DisplayName_TimeTo {
            get {
                return ResourceManager.GetString("OutputAlarmReport_DisplayName_TimeTo", resourceCulture);
            }
        }
        
        public static string OutputAlarmReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("OutputAlarmReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string OutputEventFilter_Active {
            get {
                return ResourceManager.GetString("OutputEventFilter_Active", resourceCulture);
            }
        }
        
        public static string OutputEventFilter_Isolate {
            get {
                return ResourceManager.GetString("OutputEventFilter_Isolate", resourceCulture);
            }
        }
        
        public static string OutputEventFilter_Offline {
            get {
                return ResourceManager.GetString("OutputEventFilter_Offline", resourceCulture);
            }
        }
        
        public static string OutputEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("OutputEventFilter_ShortStatus", resourceCulture);
            }
        }
        
        public static string OutputEventFilter_Status {
            get {
                return ResourceManager.GetString("OutputEventFilter_Status", resourceCulture);
            }
        }
        
        public static string OutputEventFilter_Tamper {
            get {
                return ResourceManager.GetString("OutputEventFilter_Tamper", resourceCulture);
            }
        }
        
        public static string OutputEventType_Active {
            get {
                return ResourceManager.GetString("OutputEventType_Active", resourceCulture);
            }
        }
        
        public static string OutputEventType_Alarm {
            get {
                return ResourceManager.GetString("OutputEventType_Alarm", resourceCulture);
            }
        }
        
        public static string OutputEventType_AnalogValueChanged {
            get {
                return ResourceManager.GetString("OutputEventType_AnalogValueChanged", resourceCulture);
            }
        }
        
        public static string OutputEventType_BatteryLow {
            get {
                return ResourceManager.GetString("OutputEventType_BatteryLow", resourceCulture);
            }
        }
        
        public static string OutputEventType_Bypassed {
            get {
                return ResourceManager.GetString("OutputEventType_Bypassed", resourceCulture);
            }
        }
        
        public static string OutputEventType_ConfigChange {
            get {
                return ResourceManager.GetString("OutputEventType_ConfigChange", resourceCulture);
            }
        }
    }
}
