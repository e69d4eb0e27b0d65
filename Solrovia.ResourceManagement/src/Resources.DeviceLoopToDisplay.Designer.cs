namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string DeviceLoopGeneralParameter_Display_WaitTimeForResp {
            get {
                return ResourceManager.GetString("DeviceLoopGeneralParameter_Display_WaitTimeForResp", resourceCulture);
            }
        }
        public static string DeviceLoopGeneralParameter_Error_NumberOfNoRespsTillOffline {
            get {
                return ResourceManager.GetString("DeviceLoopGeneralParameter_Error_NumberOfNoRespsTillOffline", resourceCulture);
            }
        }
        public static string DeviceLoopGeneralParameter_Error_PollAllDevicesDelay {
            get {
                return ResourceManager.GetString("DeviceLoopGeneralParameter_Error_PollAllDevicesDelay", resourceCulture);
            }
        }
        public static string DeviceLoopGeneralParameter_Error_PollCyclesBeforeOffline {
            get {
                return ResourceManager.GetString("DeviceLoopGeneralParameter_Error_PollCyclesBeforeOffline", resourceCulture);
            }
        }
        public static string DeviceLoopGeneralParameter_Error_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("DeviceLoopGeneralParameter_Error_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        public static string DeviceLoopGeneralParameter_Error_TXDelayTimeWhenInContention {
            get {
                return ResourceManager.GetString("DeviceLoopGeneralParameter_Error_TXDelayTimeWhenInContention", resourceCulture);
            }
        }
        public static string DeviceLoopGeneralParameter_Error_TXDelayTimeWhenNotInContention {
            get {
                return ResourceManager.GetString("DeviceLoopGeneralParameter_Error_TXDelayTimeWhenNotInContention", resourceCulture);
            }
        }
        public static string DeviceLoopGeneralParameter_Error_TXDelayWhenInContentionChar {
            get {
                return ResourceManager.GetString("DeviceLoopGeneralParameter_Error_TXDelayWhenInContentionChar", resourceCulture);
            }
        }
        public static string DeviceLoopGeneralParameter_Error_TXDelayWhenNotInContentionChar {
            get {
                return ResourceManager.GetString("DeviceLoopGeneralParameter_Error_TXDelayWhenNotInContentionChar", resourceCulture);
            }
        }
        public static string DeviceLoopGeneralParameter_Error_WaitTimeForResp {
            get {
                return ResourceManager.GetString("DeviceLoopGeneralParameter_Error_WaitTimeForResp", resourceCulture);
            }
        }
        public static string DeviceLoopProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("DeviceLoopProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        public static string DeviceLoopProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("DeviceLoopProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        public static string DeviceOnSafe_Error_MaxClosedTVCameraPoints {
            get {
                return ResourceManager.GetString("DeviceOnSafe_Error_MaxClosedTVCameraPoints", resourceCulture);
            }
        }
        public static string DeviceOnSafe_Error_MaxInputPoints {
            get {
                return ResourceManager.GetString("DeviceOnSafe_Error_MaxInputPoints", resourceCulture);
            }
        }
        public static string DeviceOnSafe_Error_MaxOuputPoints {
            get {
                return ResourceManager.GetString("DeviceOnSafe_Error_MaxOuputPoints", resourceCulture);
            }
        }
        public static string DeviceOnSafe_Error_NoGpipSet {
            get {
                return ResourceManager.GetString("DeviceOnSafe_Error_NoGpipSet", resourceCulture);
            }
        }
        public static string DeviceOnSafe_Error_NoInputOutputCCTV {
            get {
                return ResourceManager.GetString("DeviceOnSafe_Error_NoInputOutputCCTV", resourceCulture);
            }
        }
        public static string DeviceSolroviaIris_Error_MaxInputsPoints {
            get {
                return ResourceManager.GetString("DeviceSolroviaIris_Error_MaxInputsPoints", resourceCulture);
            }
        }
        public static string DeviceSpiderLock_Error_NoGpipSet {
            get {
                return ResourceManager.GetString("DeviceSpiderLock_Error_NoGpipSet", resourceCulture);
            }
        }
        public static string DeviceThirdParty_Error_MaxClosedTVCameraPoints {
            get {
                return ResourceManager.GetString("DeviceThirdParty_Error_MaxClosedTVCameraPoints", resourceCulture);
            }
        }
        public static string DeviceThirdParty_Error_MaxInputPoints {
            get {
                return ResourceManager.GetString("DeviceThirdParty_Error_MaxInputPoints", resourceCulture);
            }
        }
        public static string DeviceThirdParty_Error_MaxOutputPoints {
            get {
                return ResourceManager.GetString("DeviceThirdParty_Error_MaxOutputPoints", resourceCulture);
            }
        }
        public static string DeviceThirdParty_Error_PortNotSet {
            get {
                return ResourceManager.GetString("DeviceThirdParty_Error_PortNotSet", resourceCulture);
            }
        }
        public static string Diagnostics_Getting_Log_Level {
            get {
                return ResourceManager.GetString("Diagnostics_Getting_Log_Level", resourceCulture);
            }
        }
        public static string Diagnostics_Level_Debug {
            get {
                return ResourceManager.GetString("Diagnostics_Level_Debug", resourceCulture);
            }
        }
        public static string Diagnostics_Level_Error {
            get {
                return ResourceManager.GetString("Diagnostics_Level_Error", resourceCulture);
            }
        }
        public static string Diagnostics_Level_Fatal {
            get {
                return ResourceManager.GetString("Diagnostics_Level_Fatal", resourceCulture);
            }
        }
        public static string Diagnostics_Level_Info {
            get {
                return ResourceManager.GetString("Diagnostics_Level_Info", resourceCulture);
            }
        }
        public static string Diagnostics_Level_Warning {
            get {
                return ResourceManager.GetString("Diagnostics_Level_Warning", resourceCulture);
            }
        }
        public static string Diagnostics_Setting_Log_Level {
            get {
                return ResourceManager.GetString("Diagnostics_Setting_Log_Level", resourceCulture);
            }
        }
        public static string DiagPort {
            get {
                return ResourceManager.GetString("DiagPort", resourceCulture);
            }
        }
        public static string DialbackParameter_Description_DialbackTime {
            get {
                return ResourceManager.GetString("DialbackParameter_Description_DialbackTime", resourceCulture);
            }
        }
        public static string DialbackParameter_Description_DialupType {
            get {
                return ResourceManager.GetString("DialbackParameter_Description_DialupType", resourceCulture);
            }
        }
        public static string DialbackParameter_Description_EnableDialback {
            get {
                return ResourceManager.GetString("DialbackParameter_Description_EnableDialback", resourceCulture);
            }
        }
        public static string DialbackParameter_Display_DialbackTime {
            get {
                return ResourceManager.GetString("DialbackParameter_Display_DialbackTime", resourceCulture);
            }
        }
        public static string DialbackParameter_Display_DialupType {
            get {
                return ResourceManager.GetString("DialbackParameter_Display_DialupType", resourceCulture);
            }
        }
        public static string DialbackParameter_Display_EnableDialback {
            get {
                return ResourceManager.GetString("DialbackParameter_Display_EnableDialback", resourceCulture);
            }
        }
        public static string DialbackParameter_Display_RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins {
            get {
                return ResourceManager.GetString("DialbackParameter_Display_RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins", resourceCulture);
            }
        }
        public static string DialbackParameter_Error_DialbackTime {
            get {
                return ResourceManager.GetString("DialbackParameter_Error_DialbackTime", resourceCulture);
            }
        }
        public static string DialbackParameter_Error_DialbackTimeNotMultipleOfThirty {
            get {
                return ResourceManager.GetString("DialbackParameter_Error_DialbackTimeNotMultipleOfThirty", resourceCulture);
            }
        }
        public static string DialbackParameter_RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins {
            get {
                return ResourceManager.GetString("DialbackParameter_RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins", resourceCulture);
            }
        }
        public static string DialingRule_Category_Location {
            get {
                return ResourceManager.GetString("DialingRule_Category_Location", resourceCulture);
            }
        }
        public static string DialingRule_Category_Rules {
            get {
                return ResourceManager.GetString("DialingRule_Category_Rules", resourceCulture);
            }
        }
        public static string DialingRule_Description_DestinationPrefix {
            get {
                return ResourceManager.GetString("DialingRule_Description_DestinationPrefix", resourceCulture);
            }
        }
        public static string DialingRule_Description_DialingReplacement {
            get {
                return ResourceManager.GetString("DialingRule_Description_DialingReplacement", resourceCulture);
            }
        }
        public static string DialingRule_Description_SourcePrefix {
            get {
                return ResourceManager.GetString("DialingRule_Description_SourcePrefix", resourceCulture);
            }
        }
        public static string DialingRule_Display_DestinationPrefix {
            get {
                return ResourceManager.GetString("DialingRule_Display_DestinationPrefix", resourceCulture);
            }
        }
        public static string DialingRule_Display_DialingReplacement {
            get {
                return ResourceManager.GetString("DialingRule_Display_DialingReplacement", resourceCulture);
            }
        }
        public static string DialingRule_Display_SourcePrefix {
            get {
                return ResourceManager.GetString("DialingRule_Display_SourcePrefix", resourceCulture);
            }
        }
        public static string DialTypeOption_Enum_PulseDial {
            get {
                return ResourceManager.GetString("DialTypeOption_Enum_PulseDial", resourceCulture);
            }
        }
        public static string DialTypeOption_Enum_ToneDial {
            get {
                return ResourceManager.GetString("DialTypeOption_Enum_ToneDial", resourceCulture);
            }
        }
        public static string DialupParameter_Description_ConfigParameter {
            get {
                return ResourceManager.GetString("DialupParameter_Description_ConfigParameter", resourceCulture);
            }
        }
        public static string DialupParameter_Description_DluPhoneNumber {
            get {
                return ResourceManager.GetString("DialupParameter_Description_DluPhoneNumber", resourceCulture);
            }
        }
        public static string DialupParameter_Description_EnablePredialDigits {
            get {
                return ResourceManager.GetString("DialupParameter_Description_EnablePredialDigits", resourceCulture);
            }
        }
        public static string DialupParameter_Description_ListenInTime {
            get {
                return ResourceManager.GetString("DialupParameter_Description_ListenInTime", resourceCulture);
            }
        }
        public static string DialupParameter_Description_MaxNumberOfInvalidPollsBeforeOffline {
            get {
                return ResourceManager.GetString("DialupParameter_Description_MaxNumberOfInvalidPollsBeforeOffline", resourceCulture);
            }
        }
        public static string DialupParameter_Description_MaxNumberOfNaksBeforeMsgUndeliverable {
            get {
                return ResourceManager.GetString("DialupParameter_Description_MaxNumberOfNaksBeforeMsgUndeliverable", resourceCulture);
            }
        }
        public static string DialupParameter_Description_MaxNumberOfNoResponsesBeforeOffline {
            get {
                return ResourceManager.GetString("DialupParameter_Description_MaxNumberOfNoResponsesBeforeOffline", resourceCulture);
            }
        }
        public static string DialupParameter_Description_MsgResponseTimeoutTime {
            get {
                return ResourceManager.GetString("DialupParameter_Description_MsgResponseTimeoutTime", resourceCulture);
            }
        }
        public static string DialupParameter_Description_PredialDigits {
            get {
                return ResourceManager.GetString("DialupParameter_Description_PredialDigits", resourceCulture);
            }
        }
        public static string DialupParameter_Description_StrictContactIdHandshaking {
            get {
                return ResourceManager.GetString("DialupParameter_Description_StrictContactIdHandshaking", resourceCulture);
            }
        }
        public static string DialupParameter_Description_WaitForDialToneTime {
            get {
                return ResourceManager.GetString("DialupParameter_Description_WaitForDialToneTime", resourceCulture);
            }
        }
        public static string DialupParameter_Display_ConfigParameter {
            get {
                return ResourceManager.GetString("DialupParameter_Display_ConfigParameter", resourceCulture);
            }
        }
        public static string DialupParameter_Display_DluPhoneNumber {
            get {
                return ResourceManager.GetString("DialupParameter_Display_DluPhoneNumber", resourceCulture);
            }
        }
        public static string DialupParameter_Display_EnablePredialDigits {
            get {
                return ResourceManager.GetString("DialupParameter_Display_EnablePredialDigits", resourceCulture);
            }
        }
        public static string DialupParameter_Display_ListenInTime {
            get {
                return ResourceManager.GetString("DialupParameter_Display_ListenInTime", resourceCulture);
            }
        }
        public static string DialupParameter_Display_MaxNumberOfInvalidPollsBeforeOffline {
            get {
                return ResourceManager.GetString("DialupParameter_Display_MaxNumberOfInvalidPollsBeforeOffline", resourceCulture);
            }
        }
        public static string DialupParameter_Display_MaxNumberOfNaksBeforeMsgUndeliverable {
            get {
                return ResourceManager.GetString("DialupParameter_Display_MaxNumberOfNaksBeforeMsgUndeliverable", resourceCulture);
            }
        }
        public static string DialupParameter_Display_MaxNumberOfNoResponsesBeforeOffline {
            get {
                return ResourceManager.GetString("DialupParameter_Display_MaxNumberOfNoResponsesBeforeOffline", resourceCulture);
            }
        }
        public static string DialupParameter_Display_MsgResponseTimeoutTime {
            get {
                return ResourceManager.GetString("DialupParameter_Display_MsgResponseTimeoutTime", resourceCulture);
            }
        }
        public static string DialupParameter_Display_PredialDigits {
            get {
                return ResourceManager.GetString("DialupParameter_Display_PredialDigits", resourceCulture);
            }
        }
        public static string DialupParameter_Display_StrictContactIdHandshaking {
            get {
                return ResourceManager.GetString("DialupParameter_Display_StrictContactIdHandshaking", resourceCulture);
            }
        }
        public static string DialupParameter_Display_WaitForDialToneTime {
            get {
                return ResourceManager.GetString("DialupParameter_Display_WaitForDialToneTime", resourceCulture);
            }
        }
        public static string DialupParameter_Error_DluPhoneNumber {
            get {
                return ResourceManager.GetString("DialupParameter_Error_DluPhoneNumber", resourceCulture);
            }
        }
        public static string DialupParameter_Error_DluPhoneNumberFormat {
            get {
                return ResourceManager.GetString("DialupParameter_Error_DluPhoneNumberFormat", resourceCulture);
            }
        }
        public static string DialupParameter_Error_DluPhoneNumberWithPredial {
            get {
                return ResourceManager.GetString("DialupParameter_Error_DluPhoneNumberWithPredial", resourceCulture);
            }
        }
        public static string DialupParameter_Error_ListenInTime {
            get {
                return ResourceManager.GetString("DialupParameter_Error_ListenInTime", resourceCulture);
            }
        }
        public static string DialupParameter_Error_MaxNumberOfInvalidPollsBeforeOffline {
            get {
                return ResourceManager.GetString("DialupParameter_Error_MaxNumberOfInvalidPollsBeforeOffline", resourceCulture);
            }
        }
        public static string DialupParameter_Error_MaxNumberOfNaksBeforeMsgUndeliverable {
            get {
                return ResourceManager.GetString("DialupParameter_Error_MaxNumberOfNaksBeforeMsgUndeliverable", resourceCulture);
            }
        }
        public static string DialupParameter_Error_MaxNumberOfNoResponsesBeforeOffline {
            get {
                return ResourceManager.GetString("DialupParameter_Error_MaxNumberOfNoResponsesBeforeOffline", resourceCulture);
            }
        }
        public static string DialupParameter_Error_MsgResponseTimeoutTime {
            get {
                return ResourceManager.GetString("DialupParameter_Error_MsgResponseTimeoutTime", resourceCulture);
            }
        }
        public static string DialupParameter_Error_WaitForDialToneTime {
            get {
                return ResourceManager.GetString("DialupParameter_Error_WaitForDialToneTime", resourceCulture);
            }
        }
        public static string DialupTestType_Enum_AllBaseStationNumbers {
            get {
                return ResourceManager.GetString("DialupTestType_Enum_AllBaseStationNumbers", resourceCulture);
            }
        }
        public static string DialupTestType_Enum_BaseStationLine {
            get {
                return ResourceManager.GetString("DialupTestType_Enum_BaseStationLine", resourceCulture);
            }
        }
        public static string DialupTestType_Enum_None {
            get {
                return ResourceManager.GetString("DialupTestType_Enum_None", resourceCulture);
            }
        }
        public static string DialupTypeOption_Enum_DialupType1 {
            get {
                return ResourceManager.GetString("DialupTypeOption_Enum_DialupType1", resourceCulture);
            }
        }
        public static string DialupTypeOption_Enum_DialupType2 {
            get {
                return ResourceManager.GetString("DialupTypeOption_Enum_DialupType2", resourceCulture);
            }
        }
        public static string DialupTypeOption_Enum_DialupType3 {
            get {
                return ResourceManager.GetString("DialupTypeOption_Enum_DialupType3", resourceCulture);
            }
        }
        public static string DialupTypeOption_Enum_DialupType4 {
            get {
                return ResourceManager.GetString("DialupTypeOption_Enum_DialupType4", resourceCulture);
            }
        }
        public static string DialupTypeOption_Enum_DialupType5 {
            get {
                return ResourceManager.GetString("DialupTypeOption_Enum_DialupType5", resourceCulture);
            }
        }
        public static string DialupTypeOption_Enum_DialupType6 {
            get {
                return ResourceManager.GetString("DialupTypeOption_Enum_DialupType6", resourceCulture);
            }
        }
        public static string DialupTypeOption_Enum_DialupType7 {
            get {
                return ResourceManager.GetString("DialupTypeOption_Enum_DialupType7", resourceCulture);
            }
        }
        public static string DialupTypeOption_Enum_DialupType8 {
            get {
                return ResourceManager.GetString("DialupTypeOption_Enum_DialupType8", resourceCulture);
            }
        }
        public static string DigitalReceiverEventFilter_ActivePublisher {
            get {
                return ResourceManager.GetString("DigitalReceiverEventFilter_ActivePublisher", resourceCulture);
            }
        }
        public static string DigitalReceiverEventFilter_AlarmQueueFull {
            get {
                return ResourceManager.GetString("DigitalReceiverEventFilter_AlarmQueueFull", resourceCulture);
            }
        }
        public static string DigitalReceiverEventFilter_CommunicationLineFail {
            get {
                return ResourceManager.GetString("DigitalReceiverEventFilter_CommunicationLineFail", resourceCulture);
            }
        }
        public static string DigitalReceiverEventFilter_Connected {
            get {
                return ResourceManager.GetString("DigitalReceiverEventFilter_Connected", resourceCulture);
            }
        }
        public static string DigitalReceiverEventFilter_FirmwareDownload {
            get {
                return ResourceManager.GetString("DigitalReceiverEventFilter_FirmwareDownload", resourceCulture);
            }
        }
        public static string DigitalReceiverEventFilter_Offline {
            get {
                return ResourceManager.GetString("DigitalReceiverEventFilter_Offline", resourceCulture);
            }
        }
        public static string DigitalReceiverEventFilter_Standby {
            get {
                return ResourceManager.GetString("DigitalReceiverEventFilter_Standby", resourceCulture);
            }
        }
        public static string DigitalReceiverFormat_Ademco {
            get {
                return ResourceManager.GetString("DigitalReceiverFormat_Ademco", resourceCulture);
            }
        }
        public static string DigitalReceiverFormat_Custom {
            get {
                return ResourceManager.GetString("DigitalReceiverFormat_Custom", resourceCulture);
            }
        }
        public static string DigitalReceiverFormat_IxneDex {
            get {
                return ResourceManager.GetString("DigitalReceiverFormat_IxneDex", resourceCulture);
            }
        }
        public static string DigitalReceiverFormat_None {
            get {
                return ResourceManager.GetString("DigitalReceiverFormat_None", resourceCulture);
            }
        }
        public static string DigitalReceiverFormat_Redcare {
            get {
                return ResourceManager.GetString("DigitalReceiverFormat_Redcare", resourceCulture);
            }
        }
        public static string DigitalReceiverFormat_Surguard {
            get {
                return ResourceManager.GetString("DigitalReceiverFormat_Surguard", resourceCulture);
            }
        }
        public static string DigitalReceiverPinEncoding_Dual {
            get {
                return ResourceManager.GetString("DigitalReceiverPinEncoding_Dual", resourceCulture);
            }
        }
        public static string DigitalReceiverPinEncoding_Single {
            get {
                return ResourceManager.GetString("DigitalReceiverPinEncoding_Single", resourceCulture);
            }
        }
        public static string DigitalReceiverRadix_Decimal {
            get {
                return ResourceManager.GetString("DigitalReceiverRadix_Decimal", resourceCulture);
            }
        }
        public static string DigitalReceiverRadix_Hexadecimal {
            get {
                return ResourceManager.GetString("DigitalReceiverRadix_Hexadecimal", resourceCulture);
            }
        }
        public static string DigitalReceiverTemplateManager {
            get {
                return ResourceManager.GetString("DigitalReceiverTemplateManager", resourceCulture);
            }
        }
        public static string Display_AlarmEventType_AreaCondition {
            get {
                return ResourceManager.GetString("Display_AlarmEventType_AreaCondition", resourceCulture);
            }
        }
        public static string Display_AlarmEventType_TimeOfDay {
            get {
                return ResourceManager.GetString("Display_AlarmEventType_TimeOfDay", resourceCulture);
            }
        }
        public static string Display_AreaEvent_Ambush {
            get {
                return ResourceManager.GetString("Display_AreaEvent_Ambush", resourceCulture);
            }
        }
        public static string Display_AreaEvent_AntiFalse {
            get {
                return ResourceManager.GetString("Display_AreaEvent_AntiFalse", resourceCulture);
            }
        }
        public static string Display_AreaEvent_AnyAlarms {
            get {
                return ResourceManager.GetString("Display_AreaEvent_AnyAlarms", resourceCulture);
            }
        }
        public static string Display_AreaEvent_CommunicationsFail {
            get {
                return ResourceManager.GetString("Display_AreaEvent_CommunicationsFail", resourceCulture);
            }
        }
        public static string Display_AreaEvent_DeviceTampers {
            get {
                return ResourceManager.GetString("Display_AreaEvent_DeviceTampers", resourceCulture);
            }
        }
        public static string Display_AreaEvent_EntryDelay {
            get {
                return ResourceManager.GetString("Display_AreaEvent_EntryDelay", resourceCulture);
            }
        }
        public static string Display_AreaEvent_ExitDelay {
            get {
                return ResourceManager.GetString("Display_AreaEvent_ExitDelay", resourceCulture);
            }
        }
        public static string Display_AreaEvent_ExitWarning {
            get {
                return ResourceManager.GetString("Display_AreaEvent_ExitWarning", resourceCulture);
            }
        }
        public static string Display_AreaEvent_FailToSet {
            get {
                return ResourceManager.GetString("Display_AreaEvent_FailToSet", resourceCulture);
            }
        }
        public static string Display_AreaEvent_Lockout {
            get {
                return ResourceManager.GetString("Display_AreaEvent_Lockout", resourceCulture);
            }
        }
        public static string Display_AreaEvent_PrimaryEntryDelay {
            get {
                return ResourceManager.GetString("Display_AreaEvent_PrimaryEntryDelay", resourceCulture);
            }
        }
        public static string Display_AreaEvent_SystemReset {
            get {
                return ResourceManager.GetString("Display_AreaEvent_SystemReset", resourceCulture);
            }
        }
        public static string Display_AreaEvent_Trouble {
            get {
                return ResourceManager.GetString("Display_AreaEvent_Trouble", resourceCulture);
            }
        }
        public static string Display_AreaEvent_Warning {
            get {
                return ResourceManager.GetString("Display_AreaEvent_Warning", resourceCulture);
            }
        }
        public static string Display_AreaMode_AlarmConfirmation {
            get {
                return ResourceManager.GetString("Display_AreaMode_AlarmConfirmation", resourceCulture);
            }
        }
        public static string Display_AreaMode_AtmMode {
            get {
                return ResourceManager.GetString("Display_AreaMode_AtmMode", resourceCulture);
            }
        }
        public static string Display_AreaMode_Auxiliary1 {
            get {
                return ResourceManager.GetString("Display_AreaMode_Auxiliary1", resourceCulture);
            }
        }
        public static string Display_AreaMode_Auxiliary2 {
            get {
                return ResourceManager.GetString("Display_AreaMode_Auxiliary2", resourceCulture);
            }
        }
        public static string Display_AreaMode_CleanerMode {
            get {
                return ResourceManager.GetString("Display_AreaMode_CleanerMode", resourceCulture);
            }
        }
        public static string Display_AreaMode_DayMode {
            get {
                return ResourceManager.GetString("Display_AreaMode_DayMode", resourceCulture);
            }
        }
        public static string Display_AreaMode_EngineeringMode {
            get {
                return ResourceManager.GetString("Display_AreaMode_EngineeringMode", resourceCulture);
            }
        }
        public static string Display_AreaMode_ExitToNight {
            get {
                return ResourceManager.GetString("Display_AreaMode_ExitToNight", resourceCulture);
            }
        }
        public static string Display_AreaMode_Guard {
            get {
                return ResourceManager.GetString("Display_AreaMode_Guard", resourceCulture);
            }
        }
        public static string Display_AreaMode_LateWork {
            get {
                return ResourceManager.GetString("Display_AreaMode_LateWork", resourceCulture);
            }
        }
        public static string Display_AreaMode_NightMode {
            get {
                return ResourceManager.GetString("Display_AreaMode_NightMode", resourceCulture);
            }
        }
        public static string Display_AreaMode_None {
            get {
                return ResourceManager.GetString("Display_AreaMode_None", resourceCulture);
            }
        }
        public static string Display_AreaMode_OtherModes {
            get {
                return ResourceManager.GetString("Display_AreaMode_OtherModes", resourceCulture);
            }
        }
        public static string Display_AreaMode_PerformSelfTest {
            get {
                return ResourceManager.GetString("Display_AreaMode_PerformSelfTest", resourceCulture);
            }
        }
        public static string Display_AreaMode_RestrictedMode {
            get {
                return ResourceManager.GetString("Display_AreaMode_RestrictedMode", resourceCulture);
            }
        }
        public static string Display_AreaMode_TestMode {
            get {
                return ResourceManager.GetString("Display_AreaMode_TestMode", resourceCulture);
            }
        }
        public static string Display_AreaSecurityLevel_Level1 {
            get {
                return ResourceManager.GetString("Display_AreaSecurityLevel_Level1", resourceCulture);
            }
        }
        public static string Display_AreaSecurityLevel_Level2 {
            get {
                return ResourceManager.GetString("Display_AreaSecurityLevel_Level2", resourceCulture);
            }
        }
        public static string Display_AreaSecurityLevel_Level3 {
            get {
                return ResourceManager.GetString("Display_AreaSecurityLevel_Level3", resourceCulture);
            }
        }
        public static string Display_AreaSecurityLevel_Level4 {
            get {
                return ResourceManager.GetString("Display_AreaSecurityLevel_Level4", resourceCulture);
            }
        }
        public static string Display_AreaSecurityLevel_Level5 {
            get {
                return ResourceManager.GetString("Display_AreaSecurityLevel_Level5", resourceCulture);
            }
        }
        public static string Display_AreaSecurityLevel_Level6 {
            get {
                return ResourceManager.GetString("Display_AreaSecurityLevel_Level6", resourceCulture);
            }
        }
        public static string Display_AreaSecurityLevel_Level7 {
            get {
                return ResourceManager.GetString("Display_AreaSecurityLevel_Level7", resourceCulture);
            }
        }
        public static string Display_AreaSecurityLevel_Level8 {
            get {
                return ResourceManager.GetString("Display_AreaSecurityLevel_Level8", resourceCulture);
            }
        }
        public static string Display_AreaSecurityLevel_None {
            get {
                return ResourceManager.GetString("Display_AreaSecurityLevel_None", resourceCulture);
            }
        }
        public static string Display_ControllerGraphicStatus_DuressAlarm {
            get {
                return ResourceManager.GetString("Display_ControllerGraphicStatus_DuressAlarm", resourceCulture);
            }
        }
        public static string Display_ControllerGraphicStatus_NetworkTypeAlarm {
            get {
                return ResourceManager.GetString("Display_ControllerGraphicStatus_NetworkTypeAlarm", resourceCulture);
            }
        }
        public static string Display_ControllerGraphicStatus_NightMode {
            get {
                return ResourceManager.GetString("Display_ControllerGraphicStatus_NightMode", resourceCulture);
            }
        }
        public static string Display_ControllerGraphicStatus_PartialSeal {
            get {
                return ResourceManager.GetString("Display_ControllerGraphicStatus_PartialSeal", resourceCulture);
            }
        }
        public static string Display_ControllerGraphicStatus_PowerAlarm {
            get {
                return ResourceManager.GetString("Display_ControllerGraphicStatus_PowerAlarm", resourceCulture);
            }
        }
        public static string Display_ControllerGraphicStatus_TestMode {
            get {
                return ResourceManager.GetString("Display_ControllerGraphicStatus_TestMode", resourceCulture);
            }
        }
        public static string Display_ControllerGraphicStatus_ZoneAlarm {
            get {
                return ResourceManager.GetString("Display_ControllerGraphicStatus_ZoneAlarm", resourceCulture);
            }
        }
        public static string Display_ControllerGraphicStatus_ZoneIsolated {
            get {
                return ResourceManager.GetString("Display_ControllerGraphicStatus_ZoneIsolated", resourceCulture);
            }
        }
        public static string Display_ControllerMemoryModel_Large {
            get {
                return ResourceManager.GetString("Display_ControllerMemoryModel_Large", resourceCulture);
            }
        }
        public static string Display_ControllerMemoryModel_Medium {
            get {
                return ResourceManager.GetString("Display_ControllerMemoryModel_Medium", resourceCulture);
            }
        }
        public static string Display_ControllerMemoryModel_Small {
            get {
                return ResourceManager.GetString("Display_ControllerMemoryModel_Small", resourceCulture);
            }
        }
        public static string Display_ControllerNetworkStatus_DialupFailed {
            get {
                return ResourceManager.GetString("Display_ControllerNetworkStatus_DialupFailed", resourceCulture);
            }
        }
        public static string Display_ControllerNetworkStatus_LinkLevelFail {
            get {
                return ResourceManager.GetString("Display_ControllerNetworkStatus_LinkLevelFail", resourceCulture);
            }
        }
        public static string Display_ControllerNetworkStatus_NetworkDriverFail {
            get {
                return ResourceManager.GetString("Display_ControllerNetworkStatus_NetworkDriverFail", resourceCulture);
            }
        }
        public static string Display_ControllerNetworkStatus_PhysicalLevelFail {
            get {
                return ResourceManager.GetString("Display_ControllerNetworkStatus_PhysicalLevelFail", resourceCulture);
            }
        }
        public static string Display_ControllerNetworkStatus_SecondaryActive {
            get {
                return ResourceManager.GetString("Display_ControllerNetworkStatus_SecondaryActive", resourceCulture);
            }
        }
        public static string Display_ControllerNetworkStatus_SessionLevelFail {
            get {
                return ResourceManager.GetString("Display_ControllerNetworkStatus_SessionLevelFail", resourceCulture);
            }
        }
    }
}
