namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string InputEventFilter_Tamper {
            get {
                return ResourceManager.GetString("InputEventFilter_Tamper", resourceCulture);
            }
        }
        
        public static string InputEventFilter_TestFail {
            get {
                return ResourceManager.GetString("InputEventFilter_TestFail", resourceCulture);
            }
        }
        
        public static string InputEventFilter_TestModeExit {
            get {
                return ResourceManager.GetString("InputEventFilter_TestModeExit", resourceCulture);
            }
        }
        
        public static string InputEventFilter_TestOk {
            get {
                return ResourceManager.GetString("InputEventFilter_TestOk", resourceCulture);
            }
        }
        
        public static string InputEventFilter_TestOverdue {
            get {
                return ResourceManager.GetString("InputEventFilter_TestOverdue", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Trouble {
            get {
                return ResourceManager.GetString("InputEventFilter_Trouble", resourceCulture);
            }
        }
        
        public static string InputEventFilter_TroubleTest {
            get {
                return ResourceManager.GetString("InputEventFilter_TroubleTest", resourceCulture);
            }
        }
        
        public static string InputEventFilter_UndefinedAlarm {
            get {
                return ResourceManager.GetString("InputEventFilter_UndefinedAlarm", resourceCulture);
            }
        }
        
        public static string InputEventFilter_Vault {
            get {
                return ResourceManager.GetString("InputEventFilter_Vault", resourceCulture);
            }
        }
        
        public static string InputEventType_Alarm {
            get {
                return ResourceManager.GetString("InputEventType_Alarm", resourceCulture);
            }
        }
        
        public static string InputEventType_BatteryLow {
            get {
                return ResourceManager.GetString("InputEventType_BatteryLow", resourceCulture);
            }
        }
        
        public static string InputEventType_ConfigUpdate {
            get {
                return ResourceManager.GetString("InputEventType_ConfigUpdate", resourceCulture);
            }
        }
        
        public static string InputEventType_Disabled {
            get {
                return ResourceManager.GetString("InputEventType_Disabled", resourceCulture);
            }
        }
        
        public static string InputEventType_Environmental {
            get {
                return ResourceManager.GetString("InputEventType_Environmental", resourceCulture);
            }
        }
        
        public static string InputEventType_Fire {
            get {
                return ResourceManager.GetString("InputEventType_Fire", resourceCulture);
            }
        }
        
        public static string InputEventType_Isolated {
            get {
                return ResourceManager.GetString("InputEventType_Isolated", resourceCulture);
            }
        }
        
        public static string InputEventType_IsolatedH {
            get {
                return ResourceManager.GetString("InputEventType_IsolatedH", resourceCulture);
            }
        }
        
        public static string InputEventType_Offline {
            get {
                return ResourceManager.GetString("InputEventType_Offline", resourceCulture);
            }
        }
        
        public static string InputEventType_OpenCircuit {
            get {
                return ResourceManager.GetString("InputEventType_OpenCircuit", resourceCulture);
            }
        }
        
        public static string InputEventType_Raid {
            get {
                return ResourceManager.GetString("InputEventType_Raid", resourceCulture);
            }
        }
        
        public static string InputEventType_ShortCircuit {
            get {
                return ResourceManager.GetString("InputEventType_ShortCircuit", resourceCulture);
            }
        }
        
        public static string InputEventType_ShortStatus {
            get {
                return ResourceManager.GetString("InputEventType_ShortStatus", resourceCulture);
            }
        }
        
        public static string InputEventType_Status {
            get {
                return ResourceManager.GetString("InputEventType_Status", resourceCulture);
            }
        }
        
        public static string InputEventType_SupervisoryAlarm {
            get {
                return ResourceManager.GetString("InputEventType_SupervisoryAlarm", resourceCulture);
            }
        }
        
        public static string InputEventType_SupervisoryFire {
            get {
                return ResourceManager.GetString("InputEventType_SupervisoryFire", resourceCulture);
            }
        }
        
        public static string InputEventType_Tamper {
            get {
                return ResourceManager.GetString("InputEventType_Tamper", resourceCulture);
            }
        }
        
        public static string InputEventType_TestFailed {
            get {
                return ResourceManager.GetString("InputEventType_TestFailed", resourceCulture);
            }
        }
        
        public static string InputEventType_TestModeAlarm {
            get {
                return ResourceManager.GetString("InputEventType_TestModeAlarm", resourceCulture);
            }
        }
        
        public static string InputEventType_TestOk {
            get {
                return ResourceManager.GetString("InputEventType_TestOk", resourceCulture);
            }
        }
        
        public static string InputEventType_TestOverdue {
            get {
                return ResourceManager.GetString("InputEventType_TestOverdue", resourceCulture);
            }
        }
        
        public static string InputEventType_Trouble {
            get {
                return ResourceManager.GetString("InputEventType_Trouble", resourceCulture);
            }
        }
        
        public static string InputEventType_Vault {
            get {
                return ResourceManager.GetString("InputEventType_Vault", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("InternalAlarmReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("InternalAlarmReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("InternalAlarmReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("InternalAlarmReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_Description_TimeFrom {
            get {
                return ResourceManager.GetString("InternalAlarmReport_Description_TimeFrom", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_Description_TimeTo {
            get {
                return ResourceManager.GetString("InternalAlarmReport_Description_TimeTo", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("InternalAlarmReport_Description_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("InternalAlarmReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("InternalAlarmReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("InternalAlarmReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("InternalAlarmReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_DisplayName_TimeFrom {
            get {
                return ResourceManager.GetString("InternalAlarmReport_DisplayName_TimeFrom", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_DisplayName_TimeTo {
            get {
                return ResourceManager.GetString("InternalAlarmReport_DisplayName_TimeTo", resourceCulture);
            }
        }
        
        public static string InternalAlarmReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("InternalAlarmReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("InternalIsolateReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("InternalIsolateReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("InternalIsolateReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("InternalIsolateReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_Description_TimeFrom {
            get {
                return ResourceManager.GetString("InternalIsolateReport_Description_TimeFrom", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_Description_TimeTo {
            get {
                return ResourceManager.GetString("InternalIsolateReport_Description_TimeTo", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("InternalIsolateReport_Description_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("InternalIsolateReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("InternalIsolateReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("InternalIsolateReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("InternalIsolateReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_DisplayName_TimeFrom {
            get {
                return ResourceManager.GetString("InternalIsolateReport_DisplayName_TimeFrom", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_DisplayName_TimeTo {
            get {
                return ResourceManager.GetString("InternalIsolateReport_DisplayName_TimeTo", resourceCulture);
            }
        }
        
        public static string InternalIsolateReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("InternalIsolateReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string InternalModemPort {
            get {
                return ResourceManager.GetString("InternalModemPort", resourceCulture);
            }
        }
        
        public static string Invalid_Format_Date {
            get {
                return ResourceManager.GetString("Invalid_Format_Date", resourceCulture);
            }
        }
        
        public static string Invalid_Format_DateTime {
            get {
                return ResourceManager.GetString("Invalid_Format_DateTime", resourceCulture);
            }
        }
        
        public static string Invalid_Format_HourMinute {
            get {
                return ResourceManager.GetString("Invalid_Format_HourMinute", resourceCulture);
            }
        }
        
        public static string Invalid_Format_HourMinuteSecond {
            get {
                return ResourceManager.GetString("Invalid_Format_HourMinuteSecond", resourceCulture);
            }
        }
        
        public static string Invalid_Format_MinuteSecond {
            get {
                return ResourceManager.GetString("Invalid_Format_MinuteSecond", resourceCulture);
            }
        }
        
        public static string Invalid_Format_Number {
            get {
                return ResourceManager.GetString("Invalid_Format_Number", resourceCulture);
            }
        }
        
        public static string Invalid_NumberOfHundredMiliSeconds {
            get {
                return ResourceManager.GetString("Invalid_NumberOfHundredMiliSeconds", resourceCulture);
            }
        }
        
        public static string Invalid_NumberOfMinutes {
            get {
                return ResourceManager.GetString("Invalid_NumberOfMinutes", resourceCulture);
            }
        }
        
        public static string Invalid_NumberOfSeconds {
            get {
                return ResourceManager.GetString("Invalid_NumberOfSeconds", resourceCulture);
            }
        }
        
        public static string Invalid_Value_Day {
            get {
                return ResourceManager.GetString("Invalid_Value_Day", resourceCulture);
            }
        }
        
        public static string Invalid_Value_Month {
            get {
                return ResourceManager.GetString("Invalid_Value_Month", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_Disable {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_Disable", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_GeneralFail {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_GeneralFail", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_Isolate {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_Isolate", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_Offline {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_Offline", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_OpenProcedureAbort {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_OpenProcedureAbort", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_ShortStatus", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_SoftwareDownload {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_SoftwareDownload", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_SoftwareVersionError {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_SoftwareVersionError", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_Status {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_Status", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_Tamper {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_Tamper", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Enum_Disabled {
            get {
                return ResourceManager.GetString("IODeviceEventType_Enum_Disabled", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Enum_GeneralFail {
            get {
                return ResourceManager.GetString("IODeviceEventType_Enum_GeneralFail", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Enum_Isolated {
            get {
                return ResourceManager.GetString("IODeviceEventType_Enum_Isolated", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Enum_Offline {
            get {
                return ResourceManager.GetString("IODeviceEventType_Enum_Offline", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Enum_OfflineIsolated {
            get {
                return ResourceManager.GetString("IODeviceEventType_Enum_OfflineIsolated", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Enum_ReportingCutoff {
            get {
                return ResourceManager.GetString("IODeviceEventType_Enum_ReportingCutoff", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Enum_ShortStatus {
            get {
                return ResourceManager.GetString("IODeviceEventType_Enum_ShortStatus", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Enum_Status {
            get {
                return ResourceManager.GetString("IODeviceEventType_Enum_Status", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Enum_Tamper {
            get {
                return ResourceManager.GetString("IODeviceEventType_Enum_Tamper", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Enum_TamperIsolated {
            get {
                return ResourceManager.GetString("IODeviceEventType_Enum_TamperIsolated", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Isolated {
            get {
                return ResourceManager.GetString("IODeviceEventType_Isolated", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Offline {
            get {
                return ResourceManager.GetString("IODeviceEventType_Offline", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_OfflineIsolated {
            get {
                return ResourceManager.GetString("IODeviceEventType_OfflineIsolated", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_ShortStatus {
            get {
                return ResourceManager.GetString("IODeviceEventType_ShortStatus", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Status {
            get {
                return ResourceManager.GetString("IODeviceEventType_Status", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_Tamper {
            get {
                return ResourceManager.GetString("IODeviceEventType_Tamper", resourceCulture);
            }
        }
        
        public static string IODeviceEventType_TamperIsolated {
            get {
                return ResourceManager.GetString("IODeviceEventType_TamperIsolated", resourceCulture);
            }
        }
        
        public static string IOExpansionPort {
            get {
                return ResourceManager.GetString("IOExpansionPort", resourceCulture);
            }
        }
        
        public static string IrisOverSerialGeneralParameter_Description_RetriesBeforeOffline {
            get {
                return ResourceManager.GetString("IrisOverSerialGeneralParameter_Description_RetriesBeforeOffline", resourceCulture);
            }
        }
        
        public static string IrisOverSerialGeneralParameter_Description_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("IrisOverSerialGeneralParameter_Description_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        
        public static string IrisOverSerialGeneralParameter_Display_RetriesBeforeOffline {
            get {
                return ResourceManager.GetString("IrisOverSerialGeneralParameter_Display_RetriesBeforeOffline", resourceCulture);
            }
        }
        
        public static string IrisOverSerialGeneralParameter_Display_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("IrisOverSerialGeneralParameter_Display_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        
        public static string IrisOverSerialGeneralParameter_Error_RetriesOutOfRange {
            get {
                return ResourceManager.GetString("IrisOverSerialGeneralParameter_Error_RetriesOutOfRange", resourceCulture);
            }
        }
        
        public static string IrisOverSerialGeneralParameter_Error_SccOutOfRange {
            get {
                return ResourceManager.GetString("IrisOverSerialGeneralParameter_Error_SccOutOfRange", resourceCulture);
            }
        }
        
        public static string IrisOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("IrisOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        
        public static string IrisOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("IrisOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        public static string IsolateReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("IsolateReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string IsolateReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("IsolateReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string IsolateReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("IsolateReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string IsolateReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("IsolateReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string IsolateReport_Description_TimeFrom {
            get {
                return ResourceManager.GetString("IsolateReport_Description_TimeFrom", resourceCulture);
            }
        }
        
        public static string IsolateReport_Description_TimeTo {
            get {
                return ResourceManager.GetString("IsolateReport_Description_TimeTo", resourceCulture);
            }
        }
        
        public static string IsolateReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("IsolateReport_Description_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string IsolateReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("IsolateReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string IsolateReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("IsolateReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string IsolateReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("IsolateReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string IsolateReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("IsolateReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string IsolateReport_DisplayName_TimeFrom {
            get {
                return ResourceManager.GetString("IsolateReport_DisplayName_TimeFrom", resourceCulture);
            }
        }
        
        public static string IsolateReport_DisplayName_TimeTo {
            get {
                return ResourceManager.GetString("IsolateReport_DisplayName_TimeTo", resourceCulture);
            }
        }
        
        public static string IsolateReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("IsolateReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string Keypad_Boolean_ClassicMode {
            get {
                return ResourceManager.GetString("Keypad_Boolean_ClassicMode", resourceCulture);
            }
        }
        
        public static string Keypad_Boolean_NewMode {
            get {
                return ResourceManager.GetString("Keypad_Boolean_NewMode", resourceCulture);
            }
        }
        
        public static string Keypad_Category_AlarmDisplay {
            get {
                return ResourceManager.GetString("Keypad_Category_AlarmDisplay", resourceCulture);
            }
        }
        
        public static string Keypad_Category_AlarmIsolate {
            get {
                return ResourceManager.GetString("Keypad_Category_AlarmIsolate", resourceCulture);
            }
        }
        
        public static string Keypad_Category_EventLog {
            get {
                return ResourceManager.GetString("Keypad_Category_EventLog", resourceCulture);
            }
        }
        
        public static string Keypad_Category_FunctionKeys {
            get {
                return ResourceManager.GetString("Keypad_Category_FunctionKeys", resourceCulture);
            }
        }
        
        public static string Keypad_Category_IdleSettings {
            get {
                return ResourceManager.GetString("Keypad_Category_IdleSettings", resourceCulture);
            }
        }
        
        public static string Keypad_Category_InputOutput {
            get {
                return ResourceManager.GetString("Keypad_Category_InputOutput", resourceCulture);
            }
        }
        
        public static string Keypad_Category_KeypadSettings {
            get {
                return ResourceManager.GetString("Keypad_Category_KeypadSettings", resourceCulture);
            }
        }
        
        public static string Keypad_Category_KeypadTexts {
            get {
                return ResourceManager.GetString("Keypad_Category_KeypadTexts", resourceCulture);
            }
        }
        
        public static string Keypad_Category_KeypadTimeouts {
            get {
                return ResourceManager.GetString("Keypad_Category_KeypadTimeouts", resourceCulture);
            }
        }
        
        public static string Keypad_Category_MessageScrolling {
            get {
                return ResourceManager.GetString("Keypad_Category_MessageScrolling", resourceCulture);
            }
        }
        
        public static string Keypad_Category_PinAttempts {
            get {
                return ResourceManager.GetString("Keypad_Category_PinAttempts", resourceCulture);
            }
        }
        
        public static string Keypad_Category_Sonalert {
            get {
                return ResourceManager.GetString("Keypad_Category_Sonalert", resourceCulture);
            }
        }
        
        public static string Keypad_Description_Address {
            get {
                return ResourceManager.GetString("Keypad_Description_Address", resourceCulture);
            }
        }
        
        public static string Keypad_Description_CombinenIdAndPin {
            get {
                return ResourceManager.GetString("Keypad_Description_CombinenIdAndPin", resourceCulture);
            }
        }
        
        public static string Keypad_Description_ContactSecurityAlternativeText {
            get {
                return ResourceManager.GetString("Keypad_Description_ContactSecurityAlternativeText", resourceCulture);
            }
        }
        
        public static string Keypad_Description_DisableDuringDay {
            get {
                return ResourceManager.GetString("Keypad_Description_DisableDuringDay", resourceCulture);
            }
        }
        
        public static string Keypad_Description_DisableStatusWhenIdle {
            get {
                return ResourceManager.GetString("Keypad_Description_DisableStatusWhenIdle", resourceCulture);
            }
        }
        
        public static string Keypad_Description_DisplayAlarmsOnEntry {
            get {
                return ResourceManager.GetString("Keypad_Description_DisplayAlarmsOnEntry", resourceCulture);
            }
        }
        
        public static string Keypad_Description_DisplayAreas {
            get {
                return ResourceManager.GetString("Keypad_Description_DisplayAreas", resourceCulture);
            }
        }
        
        public static string Keypad_Description_DisplayInputNumbers {
            get {
                return ResourceManager.GetString("Keypad_Description_DisplayInputNumbers", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableCardAccess {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableCardAccess", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableCommsStatusOnExit {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableCommsStatusOnExit", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableDeIsolationFromKeypad {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableDeIsolationFromKeypad", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableIO {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableIO", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableIsolationFromKeypad {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableIsolationFromKeypad", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableNewMode {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableNewMode", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnablePowerAlarmOnExit {
            get {
                return ResourceManager.GetString("Keypad_Description_EnablePowerAlarmOnExit", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableScrollingAlarmsWithoutLogon {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableScrollingAlarmsWithoutLogon", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableScrollingPowerAlarms {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableScrollingPowerAlarms", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableSonalertDuringMessageScroll {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableSonalertDuringMessageScroll", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableSonalertDuringTestMode {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableSonalertDuringTestMode", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableSonalertForDayDelayInputs {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableSonalertForDayDelayInputs", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableSonalertForTampers {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableSonalertForTampers", resourceCulture);
            }
        }
        
        public static string Keypad_Description_EnableSonalertImmediately {
            get {
                return ResourceManager.GetString("Keypad_Description_EnableSonalertImmediately", resourceCulture);
            }
        }
        
        public static string Keypad_Description_ExpiryDays {
            get {
                return ResourceManager.GetString("Keypad_Description_ExpiryDays", resourceCulture);
            }
        }
        
        public static string Keypad_Description_ExtendedInactivityTimeout {
            get {
                return ResourceManager.GetString("Keypad_Description_ExtendedInactivityTimeout", resourceCulture);
            }
        }
        
        public static string Keypad_Description_F3TriggerArm {
            get {
                return ResourceManager.GetString("Keypad_Description_F3TriggerArm", resourceCulture);
            }
        }
        
        public static string Keypad_Description_F3TriggerDisarm {
            get {
                return ResourceManager.GetString("Keypad_Description_F3TriggerDisarm", resourceCulture);
            }
        }
        
        public static string Keypad_Description_F4TriggerArm {
            get {
                return ResourceManager.GetString("Keypad_Description_F4TriggerArm", resourceCulture);
            }
        }
        
        public static string Keypad_Description_F4TriggerDisarm {
            get {
                return ResourceManager.GetString("Keypad_Description_F4TriggerDisarm", resourceCulture);
            }
        }
        
        public static string Keypad_Description_HelpPhoneNumber {
            get {
                return ResourceManager.GetString("Keypad_Description_HelpPhoneNumber", resourceCulture);
            }
        }
        
        public static string Keypad_Description_KeypadHardware {
            get {
                return ResourceManager.GetString("Keypad_Description_KeypadHardware", resourceCulture);
            }
        }
        
        public static string Keypad_Description_KeypadIdleTime {
            get {
                return ResourceManager.GetString("Keypad_Description_KeypadIdleTime", resourceCulture);
            }
        }
        
        public static string Keypad_Description_KeypadMessageLogSize {
            get {
                return ResourceManager.GetString("Keypad_Description_KeypadMessageLogSize", resourceCulture);
            }
        }
        
        public static string Keypad_Description_KeypadType {
            get {
                return ResourceManager.GetString("Keypad_Description_KeypadType", resourceCulture);
            }
        }
        
        public static string Keypad_Description_KeypadWelcomeMessage {
            get {
                return ResourceManager.GetString("Keypad_Description_KeypadWelcomeMessage", resourceCulture);
            }
        }
        
        public static string Keypad_Description_MessageScrollSpeed {
            get {
                return ResourceManager.GetString("Keypad_Description_MessageScrollSpeed", resourceCulture);
            }
        }
        
        public static string Keypad_Description_MultiplePinAttemptTimeout {
            get {
                return ResourceManager.GetString("Keypad_Description_MultiplePinAttemptTimeout", resourceCulture);
            }
        }
        
        public static string Keypad_Description_NormalInactivityTimeout {
            get {
                return ResourceManager.GetString("Keypad_Description_NormalInactivityTimeout", resourceCulture);
            }
        }
        
        public static string Keypad_Description_PinAttemptsBeforeFail {
            get {
                return ResourceManager.GetString("Keypad_Description_PinAttemptsBeforeFail", resourceCulture);
            }
        }
        
        public static string Keypad_Description_ReturnToIdle {
            get {
                return ResourceManager.GetString("Keypad_Description_ReturnToIdle", resourceCulture);
            }
        }
        
        public static string Keypad_Description_SonalertOnEnvironmentInputs {
            get {
                return ResourceManager.GetString("Keypad_Description_SonalertOnEnvironmentInputs", resourceCulture);
            }
        }
        
        public static string Keypad_Description_SupportChangingPinCodes {
            get {
                return ResourceManager.GetString("Keypad_Description_SupportChangingPinCodes", resourceCulture);
            }
        }
        
        public static string Keypad_Description_UseCardAccessPin {
            get {
                return ResourceManager.GetString("Keypad_Description_UseCardAccessPin", resourceCulture);
            }
        }
        
        public static string Keypad_Description_WalktestInactivityTimeout {
            get {
                return ResourceManager.GetString("Keypad_Description_WalktestInactivityTimeout", resourceCulture);
            }
        }
        
        public static string Keypad_Display_Address {
            get {
                return ResourceManager.GetString("Keypad_Display_Address", resourceCulture);
            }
        }
        
        public static string Keypad_Display_CombineIdAndPin {
            get {
                return ResourceManager.GetString("Keypad_Display_CombineIdAndPin", resourceCulture);
            }
        }
    }
}
