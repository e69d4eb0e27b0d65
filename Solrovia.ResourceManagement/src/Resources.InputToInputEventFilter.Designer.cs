namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string Input_Display_ReportOpenShortCircuit {
            get {
                return ResourceManager.GetString("Input_Display_ReportOpenShortCircuit", resourceCulture);
            }
        }
        
        public static string Input_Display_ReportTroubleAsNormal {
            get {
                return ResourceManager.GetString("Input_Display_ReportTroubleAsNormal", resourceCulture);
            }
        }
        
        public static string Input_Display_SelfTestOnDay {
            get {
                return ResourceManager.GetString("Input_Display_SelfTestOnDay", resourceCulture);
            }
        }
        
        public static string Input_Display_SelfTestOnDayModeEntry {
            get {
                return ResourceManager.GetString("Input_Display_SelfTestOnDayModeEntry", resourceCulture);
            }
        }
        
        public static string Input_Display_SelfTestOnNightModeEntry {
            get {
                return ResourceManager.GetString("Input_Display_SelfTestOnNightModeEntry", resourceCulture);
            }
        }
        
        public static string Input_Display_SelfTestOnTestModeEntry {
            get {
                return ResourceManager.GetString("Input_Display_SelfTestOnTestModeEntry", resourceCulture);
            }
        }
        
        public static string Input_Display_SelfTestOutputOffTime {
            get {
                return ResourceManager.GetString("Input_Display_SelfTestOutputOffTime", resourceCulture);
            }
        }
        
        public static string Input_Display_SelfTestOutputOnTime {
            get {
                return ResourceManager.GetString("Input_Display_SelfTestOutputOnTime", resourceCulture);
            }
        }
        
        public static string Input_Display_SelfTestType {
            get {
                return ResourceManager.GetString("Input_Display_SelfTestType", resourceCulture);
            }
        }
        
        public static string Input_Display_SelfTestUsingOutput {
            get {
                return ResourceManager.GetString("Input_Display_SelfTestUsingOutput", resourceCulture);
            }
        }
        
        public static string Input_Display_SiaCode {
            get {
                return ResourceManager.GetString("Input_Display_SiaCode", resourceCulture);
            }
        }
        
        public static string Input_Display_SubcategoryFire {
            get {
                return ResourceManager.GetString("Input_Display_SubcategoryFire", resourceCulture);
            }
        }
        
        public static string Input_Display_SubgroupNumber {
            get {
                return ResourceManager.GetString("Input_Display_SubgroupNumber", resourceCulture);
            }
        }
        
        public static string Input_Display_SuspectActivationCounter {
            get {
                return ResourceManager.GetString("Input_Display_SuspectActivationCounter", resourceCulture);
            }
        }
        
        public static string Input_Display_Vocab {
            get {
                return ResourceManager.GetString("Input_Display_Vocab", resourceCulture);
            }
        }
        
        public static string Input_Enum_ConfigurationAreaMode_All {
            get {
                return ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_All", resourceCulture);
            }
        }
        
        public static string Input_Enum_ConfigurationAreaMode_Atm {
            get {
                return ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_Atm", resourceCulture);
            }
        }
        
        public static string Input_Enum_ConfigurationAreaMode_Aux1 {
            get {
                return ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_Aux1", resourceCulture);
            }
        }
        
        public static string Input_Enum_ConfigurationAreaMode_Aux2 {
            get {
                return ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_Aux2", resourceCulture);
            }
        }
        
        public static string Input_Enum_ConfigurationAreaMode_Cleaner {
            get {
                return ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_Cleaner", resourceCulture);
            }
        }
        
        public static string Input_Enum_ConfigurationAreaMode_Day {
            get {
                return ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_Day", resourceCulture);
            }
        }
        
        public static string Input_Enum_ConfigurationAreaMode_Guard {
            get {
                return ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_Guard", resourceCulture);
            }
        }
        
        public static string Input_Enum_ConfigurationAreaMode_Night {
            get {
                return ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_Night", resourceCulture);
            }
        }
        
        public static string Input_Enum_ConfigurationAreaMode_None {
            get {
                return ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_None", resourceCulture);
            }
        }
        
        public static string Input_Enum_ConfigurationAreaMode_Restricted {
            get {
                return ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_Restricted", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_AirDuct {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_AirDuct", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Burglar {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Burglar", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_CarbonMonoxideDetected {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_CarbonMonoxideDetected", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Combustion {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Combustion", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_DoNotSend {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_DoNotSend", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Duress {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Duress", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_FireAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_FireAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_FireLoopTrouble {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_FireLoopTrouble", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Flame {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Flame", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_GasDetected {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_GasDetected", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_GateValveSensor {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_GateValveSensor", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_GeneralAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_GeneralAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Heat {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Heat", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_HighTemperature {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_HighTemperature", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Interior {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Interior", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_InternalUsedOnly {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_InternalUsedOnly", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_KeySwitchOpenClosed {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_KeySwitchOpenClosed", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_LossOfAirflow {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_LossOfAirflow", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_LossOfHeat {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_LossOfHeat", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_LowBottleGasLevel {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_LowBottleGasLevel", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_LowCarbonDioxide {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_LowCarbonDioxide", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_LowTemperature {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_LowTemperature", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_LowWater {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_LowWater", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_LowWaterLevel {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_LowWaterLevel", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Medical {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Medical", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_NearFire {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_NearFire", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Panic {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Panic", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Perimeter {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Perimeter", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_PullStation {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_PullStation", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_PumpActive {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_PumpActive", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_PumpFailure {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_PumpFailure", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Refrigeration {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Refrigeration", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Silent {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Silent", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_SilentBurglar {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_SilentBurglar", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Smoke {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Smoke", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_SupervisoryAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_SupervisoryAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Tamper {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Tamper", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_TankLevel {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_TankLevel", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_TwentyFourHourNonBurglar {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_TwentyFourHourNonBurglar", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_Undefined {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_Undefined", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_UserDefined {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_UserDefined", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_WaterFlow {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_WaterFlow", resourceCulture);
            }
        }
        
        public static string Input_Enum_ContactID_WaterLeak {
            get {
                return ResourceManager.GetString("Input_Enum_ContactID_WaterLeak", resourceCulture);
            }
        }
        
        public static string Input_Enum_FireSubCategory_FireFault {
            get {
                return ResourceManager.GetString("Input_Enum_FireSubCategory_FireFault", resourceCulture);
            }
        }
        
        public static string Input_Enum_FireSubCategory_None {
            get {
                return ResourceManager.GetString("Input_Enum_FireSubCategory_None", resourceCulture);
            }
        }
        
        public static string Input_Enum_FireSubCategory_PreFire {
            get {
                return ResourceManager.GetString("Input_Enum_FireSubCategory_PreFire", resourceCulture);
            }
        }
        
        public static string Input_Enum_FireSubCategory_TestKey {
            get {
                return ResourceManager.GetString("Input_Enum_FireSubCategory_TestKey", resourceCulture);
            }
        }
        
        public static string Input_Enum_InputDebounceTime_OneSecond {
            get {
                return ResourceManager.GetString("Input_Enum_InputDebounceTime_OneSecond", resourceCulture);
            }
        }
        
        public static string Input_Enum_InputDebounceTime_ThreeSeconds {
            get {
                return ResourceManager.GetString("Input_Enum_InputDebounceTime_ThreeSeconds", resourceCulture);
            }
        }
        
        public static string Input_Enum_InputDebounceTime_TwoSeconds {
            get {
                return ResourceManager.GetString("Input_Enum_InputDebounceTime_TwoSeconds", resourceCulture);
            }
        }
        
        public static string Input_Enum_InputDebounceTime_ZeroSeconds {
            get {
                return ResourceManager.GetString("Input_Enum_InputDebounceTime_ZeroSeconds", resourceCulture);
            }
        }
        
        public static string Input_Enum_InputEntryDelay_None {
            get {
                return ResourceManager.GetString("Input_Enum_InputEntryDelay_None", resourceCulture);
            }
        }
        
        public static string Input_Enum_InputEntryDelay_Pending {
            get {
                return ResourceManager.GetString("Input_Enum_InputEntryDelay_Pending", resourceCulture);
            }
        }
        
        public static string Input_Enum_InputEntryDelay_Primary {
            get {
                return ResourceManager.GetString("Input_Enum_InputEntryDelay_Primary", resourceCulture);
            }
        }
        
        public static string Input_Enum_InputEntryDelay_Secondary {
            get {
                return ResourceManager.GetString("Input_Enum_InputEntryDelay_Secondary", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_AlarmCancel {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_AlarmCancel", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_AlarmConfirmation {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_AlarmConfirmation", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_DayPending {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_DayPending", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_Environmental {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_Environmental", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_FinalSet {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_FinalSet", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_Fire {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_Fire", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_LockSetUnset {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_LockSetUnset", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_Normal {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_Normal", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_Perimeter {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_Perimeter", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_Pir {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_Pir", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_PirPerimeter {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_PirPerimeter", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_Raid {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_Raid", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_Shunt {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_Shunt", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_Tamper {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_Tamper", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_Vault {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_Vault", resourceCulture);
            }
        }
        
        public static string Input_Enum_MainCategory_Vibration {
            get {
                return ResourceManager.GetString("Input_Enum_MainCategory_Vibration", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_BurglaryAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_BurglaryAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_DoNotSend {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_DoNotSend", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_FireAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_FireAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_FireTrouble {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_FireTrouble", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_HoldupAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_HoldupAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_InternalUsedOnly {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_InternalUsedOnly", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_MedicalAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_MedicalAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_OpenClosed {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_OpenClosed", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_PanicAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_PanicAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_SupervisoryAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_SupervisoryAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_TamperAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_TamperAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_Undefined {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_Undefined", resourceCulture);
            }
        }
        
        public static string Input_Enum_SIA_UntypedZoneAlarm {
            get {
                return ResourceManager.GetString("Input_Enum_SIA_UntypedZoneAlarm", resourceCulture);
            }
        }
        
        public static string Input_Enum_TestType_None {
            get {
                return ResourceManager.GetString("Input_Enum_TestType_None", resourceCulture);
            }
        }
        
        public static string Input_Enum_TestType_SelfTestOnDay {
            get {
                return ResourceManager.GetString("Input_Enum_TestType_SelfTestOnDay", resourceCulture);
            }
        }
        
        public static string Input_Enum_TestType_SelfTestUsingOutput {
            get {
                return ResourceManager.GetString("Input_Enum_TestType_SelfTestUsingOutput", resourceCulture);
            }
        }
        
        public static string Input_Enum_TestType_SelfTestWhileInactive {
            get {
                return ResourceManager.GetString("Input_Enum_TestType_SelfTestWhileInactive", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidAlarmCount {
            get {
                return ResourceManager.GetString("Input_Error_InvalidAlarmCount", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidAlarmTime {
            get {
                return ResourceManager.GetString("Input_Error_InvalidAlarmTime", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidContactIdEventCode {
            get {
                return ResourceManager.GetString("Input_Error_InvalidContactIdEventCode", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidDay {
            get {
                return ResourceManager.GetString("Input_Error_InvalidDay", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidGroupNumber {
            get {
                return ResourceManager.GetString("Input_Error_InvalidGroupNumber", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidIsolatedPoints {
            get {
                return ResourceManager.GetString("Input_Error_InvalidIsolatedPoints", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidOffTime {
            get {
                return ResourceManager.GetString("Input_Error_InvalidOffTime", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidOnTime {
            get {
                return ResourceManager.GetString("Input_Error_InvalidOnTime", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidSubgroupNumber {
            get {
                return ResourceManager.GetString("Input_Error_InvalidSubgroupNumber", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidTestCycle {
            get {
                return ResourceManager.GetString("Input_Error_InvalidTestCycle", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidTestDay {
            get {
                return ResourceManager.GetString("Input_Error_InvalidTestDay", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidVocabCharacters {
            get {
                return ResourceManager.GetString("Input_Error_InvalidVocabCharacters", resourceCulture);
            }
        }
        
        public static string Input_Error_InvalidVocabLength {
            get {
                return ResourceManager.GetString("Input_Error_InvalidVocabLength", resourceCulture);
            }
        }
        
        public static string Input_Error_NoControllerId {
            get {
                return ResourceManager.GetString("Input_Error_NoControllerId", resourceCulture);
            }
        }
        
        public static string Input_Error_NoDevice {
            get {
                return ResourceManager.GetString("Input_Error_NoDevice", resourceCulture);
            }
        }
        
        public static string Input_Error_NoHardwareType {
            get {
                return ResourceManager.GetString("Input_Error_NoHardwareType", resourceCulture);
            }
        }
        
        public static string Input_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("Input_Error_NoLogicalId", resourceCulture);
            }
        }
        
        public static string Input_Error_NoOuput {
            get {
                return ResourceManager.GetString("Input_Error_NoOuput", resourceCulture);
            }
        }
        
        public static string Input_Error_NoPhysicalId {
            get {
                return ResourceManager.GetString("Input_Error_NoPhysicalId", resourceCulture);
            }
        }
        
        public static string Input_Error_NoSiteId {
            get {
                return ResourceManager.GetString("Input_Error_NoSiteId", resourceCulture);
            }
        }
        
        public static string Input_Error_Solrovia1064IO {
            get {
                return ResourceManager.GetString("Input_Error_Solrovia1064IO", resourceCulture);
            }
        }
        
        public static string Input_Error_Solrovia1065 {
            get {
                return ResourceManager.GetString("Input_Error_Solrovia1065", resourceCulture);
            }
        }
        
        public static string Input_Error_Solrovia1068 {
            get {
                return ResourceManager.GetString("Input_Error_Solrovia1068", resourceCulture);
            }
        }
        
        public static string Input_Error_Solrovia1076IO {
            get {
                return ResourceManager.GetString("Input_Error_Solrovia1076IO", resourceCulture);
            }
        }
        
        public static string Input_Error_PhysicalId {
            get {
                return ResourceManager.GetString("Input_Error_PhysicalId", resourceCulture);
            }
        }
        
        public static string Input_Error_SuspectActivationCounter {
            get {
                return ResourceManager.GetString("Input_Error_SuspectActivationCounter", resourceCulture);
            }
        }
        
        public static string Input_FormatMessage_PhysicalIdReassigned {
            get {
                return ResourceManager.GetString("Input_FormatMessage_PhysicalIdReassigned", resourceCulture);
            }
        }
        
        public static string Input_FormatMessage_PhysicalIdToBeUsed {
            get {
                return ResourceManager.GetString("Input_FormatMessage_PhysicalIdToBeUsed", resourceCulture);
            }
        }
        
        public static string Input_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherInput {
            get {
                return ResourceManager.GetString("Input_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherInput", resourceCulture);
            }
        }
        
        public static string Input_FormatMessage_PhysicalIdUsed {
            get {
                return ResourceManager.GetString("Input_FormatMessage_PhysicalIdUsed", resourceCulture);
            }
        }
        
        public static string Input_Warning_Caption {
            get {
                return ResourceManager.GetString("Input_Warning_Caption", resourceCulture);
            }
        }
        
        public static string Input_Warning_CommonSettings {
            get {
                return ResourceManager.GetString("Input_Warning_CommonSettings", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Active {
            get {
                return ResourceManager.GetString("InputEventFilter_Active", resourceCulture);
            }
        }
        
        public static string InputEventFilter_ActiveTest {
            get {
                return ResourceManager.GetString("InputEventFilter_ActiveTest", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Alarm {
            get {
                return ResourceManager.GetString("InputEventFilter_Alarm", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Auxiliary {
            get {
                return ResourceManager.GetString("InputEventFilter_Auxiliary", resourceCulture);
            }
        }
        
        public static string InputEventFilter_BatteryLow {
            get {
                return ResourceManager.GetString("InputEventFilter_BatteryLow", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Burglary {
            get {
                return ResourceManager.GetString("InputEventFilter_Burglary", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Bypass {
            get {
                return ResourceManager.GetString("InputEventFilter_Bypass", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Disable {
            get {
                return ResourceManager.GetString("InputEventFilter_Disable", resourceCulture);
            }
        }
        
        public static string InputEventFilter_DummyAlarm {
            get {
                return ResourceManager.GetString("InputEventFilter_DummyAlarm", resourceCulture);
            }
        }
        
        public static string InputEventFilter_DummyAlarmSupervisory {
            get {
                return ResourceManager.GetString("InputEventFilter_DummyAlarmSupervisory", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Duress {
            get {
                return ResourceManager.GetString("InputEventFilter_Duress", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Environmental {
            get {
                return ResourceManager.GetString("InputEventFilter_Environmental", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Fire {
            get {
                return ResourceManager.GetString("InputEventFilter_Fire", resourceCulture);
            }
        }
        
        public static string InputEventFilter_FireFail {
            get {
                return ResourceManager.GetString("InputEventFilter_FireFail", resourceCulture);
            }
        }
        
        public static string InputEventFilter_FireSmoke {
            get {
                return ResourceManager.GetString("InputEventFilter_FireSmoke", resourceCulture);
            }
        }
        
        public static string InputEventFilter_FireSupervisory {
            get {
                return ResourceManager.GetString("InputEventFilter_FireSupervisory", resourceCulture);
            }
        }
        
        public static string InputEventFilter_GeneralFail {
            get {
                return ResourceManager.GetString("InputEventFilter_GeneralFail", resourceCulture);
            }
        }
        
        public static string InputEventFilter_GuardTour {
            get {
                return ResourceManager.GetString("InputEventFilter_GuardTour", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Isolate {
            get {
                return ResourceManager.GetString("InputEventFilter_Isolate", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Isolated24H {
            get {
                return ResourceManager.GetString("InputEventFilter_Isolated24H", resourceCulture);
            }
        }
        
        public static string InputEventFilter_LatchedAlarmRestorable {
            get {
                return ResourceManager.GetString("InputEventFilter_LatchedAlarmRestorable", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Mask {
            get {
                return ResourceManager.GetString("InputEventFilter_Mask", resourceCulture);
            }
        }
        
        public static string InputEventFilter_MaskTest {
            get {
                return ResourceManager.GetString("InputEventFilter_MaskTest", resourceCulture);
            }
        }
        
        public static string InputEventFilter_OpenCircuit {
            get {
                return ResourceManager.GetString("InputEventFilter_OpenCircuit", resourceCulture);
            }
        }
        
        public static string InputEventFilter_OpenCircuitTest {
            get {
                return ResourceManager.GetString("InputEventFilter_OpenCircuitTest", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Panic {
            get {
                return ResourceManager.GetString("InputEventFilter_Panic", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Raid {
            get {
                return ResourceManager.GetString("InputEventFilter_Raid", resourceCulture);
            }
        }
        
        public static string InputEventFilter_RangeReduction {
            get {
                return ResourceManager.GetString("InputEventFilter_RangeReduction", resourceCulture);
            }
        }
        
        public static string InputEventFilter_RangeReductionTest {
            get {
                return ResourceManager.GetString("InputEventFilter_RangeReductionTest", resourceCulture);
            }
        }
        
        public static string InputEventFilter_ShortCircuit {
            get {
                return ResourceManager.GetString("InputEventFilter_ShortCircuit", resourceCulture);
            }
        }
        
        public static string InputEventFilter_ShortCircuitTest {
            get {
                return ResourceManager.GetString("InputEventFilter_ShortCircuitTest", resourceCulture);
            }
        }
        
        public static string InputEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("InputEventFilter_ShortStatus", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Shunt {
            get {
                return ResourceManager.GetString("InputEventFilter_Shunt", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Soak {
            get {
                return ResourceManager.GetString("InputEventFilter_Soak", resourceCulture);
            }
        }
        
        public static string InputEventFilter_SoakAlarm {
            get {
                return ResourceManager.GetString("InputEventFilter_SoakAlarm", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Status {
            get {
                return ResourceManager.GetString("InputEventFilter_Status", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Supervisory {
            get {
                return ResourceManager.GetString("InputEventFilter_Supervisory", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Suspicion {
            get {
                return ResourceManager.GetString("InputEventFilter_Suspicion", resourceCulture);
            }
        }
    }
}
