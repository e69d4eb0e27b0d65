#pragma warning disable 1591

namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {

        public static string BaseStationEventFilter_Standby {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_Standby", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_SystemBeacon {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_SystemBeacon", resourceCulture);
            }
        }
        
        public static string BaseStationEventFilter_Xoff {
            get {
                return ResourceManager.GetString("BaseStationEventFilter_Xoff", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_Active {
            get {
                return ResourceManager.GetString("BaseStationEventType_Active", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_AlarmQueueFull {
            get {
                return ResourceManager.GetString("BaseStationEventType_AlarmQueueFull", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_BackupCpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventType_BackupCpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_BackupOperation {
            get {
                return ResourceManager.GetString("BaseStationEventType_BackupOperation", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_BackupSlaveCpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventType_BackupSlaveCpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_CascadeCpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventType_CascadeCpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_CascadeSlaveCpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventType_CascadeSlaveCpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_Connected {
            get {
                return ResourceManager.GetString("BaseStationEventType_Connected", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_CpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventType_CpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_DialConnect {
            get {
                return ResourceManager.GetString("BaseStationEventType_DialConnect", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_ExcessiveErrors {
            get {
                return ResourceManager.GetString("BaseStationEventType_ExcessiveErrors", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_FirmwareDownloaded {
            get {
                return ResourceManager.GetString("BaseStationEventType_FirmwareDownloaded", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_Offline {
            get {
                return ResourceManager.GetString("BaseStationEventType_Offline", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_PollingHalted {
            get {
                return ResourceManager.GetString("BaseStationEventType_PollingHalted", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_ReminderBackup {
            get {
                return ResourceManager.GetString("BaseStationEventType_ReminderBackup", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_SlaveCpuOffline {
            get {
                return ResourceManager.GetString("BaseStationEventType_SlaveCpuOffline", resourceCulture);
            }
        }
        
        public static string BaseStationEventType_SystemBeacon {
            get {
                return ResourceManager.GetString("BaseStationEventType_SystemBeacon", resourceCulture);
            }
        }
        
        public static string BaseStationLevelDialupConnection_Description_BaseStationParameter {
            get {
                return ResourceManager.GetString("BaseStationLevelDialupConnection_Description_BaseStationParameter", resourceCulture);
            }
        }
        
        public static string BaseStationLevelDialupConnection_Description_TelephoneNumberSetting {
            get {
                return ResourceManager.GetString("BaseStationLevelDialupConnection_Description_TelephoneNumberSetting", resourceCulture);
            }
        }
        
        public static string BaseStationLevelDialupConnection_Display_BaseStationParameter {
            get {
                return ResourceManager.GetString("BaseStationLevelDialupConnection_Display_BaseStationParameter", resourceCulture);
            }
        }
        
        public static string BaseStationLevelDialupConnection_Display_TelephoneNumberSetting {
            get {
                return ResourceManager.GetString("BaseStationLevelDialupConnection_Display_TelephoneNumberSetting", resourceCulture);
            }
        }
        
        public static string BaseStationLevelEthernetConnection_Description_BaseStationParameter {
            get {
                return ResourceManager.GetString("BaseStationLevelEthernetConnection_Description_BaseStationParameter", resourceCulture);
            }
        }
        
        public static string BaseStationLevelEthernetConnection_Description_LinecardSetting {
            get {
                return ResourceManager.GetString("BaseStationLevelEthernetConnection_Description_LinecardSetting", resourceCulture);
            }
        }
        
        public static string BaseStationLevelEthernetConnection_Display_BaseStationParameter {
            get {
                return ResourceManager.GetString("BaseStationLevelEthernetConnection_Display_BaseStationParameter", resourceCulture);
            }
        }
        
        public static string BaseStationLevelEthernetConnection_Display_LinecardSetting {
            get {
                return ResourceManager.GetString("BaseStationLevelEthernetConnection_Display_LinecardSetting", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Category_Miscellaneous {
            get {
                return ResourceManager.GetString("BaseStationParameter_Category_Miscellaneous", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Description_ContactResponseTime {
            get {
                return ResourceManager.GetString("BaseStationParameter_Description_ContactResponseTime", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Description_ContactRetryCounter {
            get {
                return ResourceManager.GetString("BaseStationParameter_Description_ContactRetryCounter", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Description_ContactSleepWindow {
            get {
                return ResourceManager.GetString("BaseStationParameter_Description_ContactSleepWindow", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Description_RetryCounterForSendingMsg {
            get {
                return ResourceManager.GetString("BaseStationParameter_Description_RetryCounterForSendingMsg", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Description_SecondaryActivateTimer {
            get {
                return ResourceManager.GetString("BaseStationParameter_Description_SecondaryActivateTimer", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Description_SleepTimeBetweenContactCycles {
            get {
                return ResourceManager.GetString("BaseStationParameter_Description_SleepTimeBetweenContactCycles", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Description_TertiaryActivateTimer {
            get {
                return ResourceManager.GetString("BaseStationParameter_Description_TertiaryActivateTimer", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Description_TimeToWaitForResponse {
            get {
                return ResourceManager.GetString("BaseStationParameter_Description_TimeToWaitForResponse", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Description_WaitingTimeBetweenContact {
            get {
                return ResourceManager.GetString("BaseStationParameter_Description_WaitingTimeBetweenContact", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Display_ContactResponseTime {
            get {
                return ResourceManager.GetString("BaseStationParameter_Display_ContactResponseTime", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Display_ContactRetryCounter {
            get {
                return ResourceManager.GetString("BaseStationParameter_Display_ContactRetryCounter", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Display_ContactSleepWindow {
            get {
                return ResourceManager.GetString("BaseStationParameter_Display_ContactSleepWindow", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Display_RetryCounterForSendingMsg {
            get {
                return ResourceManager.GetString("BaseStationParameter_Display_RetryCounterForSendingMsg", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Display_SecondaryActivateTimer {
            get {
                return ResourceManager.GetString("BaseStationParameter_Display_SecondaryActivateTimer", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Display_SleepTimeBetweenContactCycles {
            get {
                return ResourceManager.GetString("BaseStationParameter_Display_SleepTimeBetweenContactCycles", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Display_TertiaryActivateTimer {
            get {
                return ResourceManager.GetString("BaseStationParameter_Display_TertiaryActivateTimer", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Display_TimeToWaitForResponse {
            get {
                return ResourceManager.GetString("BaseStationParameter_Display_TimeToWaitForResponse", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Display_WaitingTimeBetweenContact {
            get {
                return ResourceManager.GetString("BaseStationParameter_Display_WaitingTimeBetweenContact", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Error_ContactResponseTime {
            get {
                return ResourceManager.GetString("BaseStationParameter_Error_ContactResponseTime", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Error_ContactRetryCounter {
            get {
                return ResourceManager.GetString("BaseStationParameter_Error_ContactRetryCounter", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Error_ContactSleepWindow {
            get {
                return ResourceManager.GetString("BaseStationParameter_Error_ContactSleepWindow", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Error_RetryCounterForSendingMsg {
            get {
                return ResourceManager.GetString("BaseStationParameter_Error_RetryCounterForSendingMsg", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Error_SecondaryActivateTimer {
            get {
                return ResourceManager.GetString("BaseStationParameter_Error_SecondaryActivateTimer", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Error_SleepTimeBetweenContactCycles {
            get {
                return ResourceManager.GetString("BaseStationParameter_Error_SleepTimeBetweenContactCycles", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Error_TertiaryActivateTimer {
            get {
                return ResourceManager.GetString("BaseStationParameter_Error_TertiaryActivateTimer", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Error_TimeToWaitForResponse {
            get {
                return ResourceManager.GetString("BaseStationParameter_Error_TimeToWaitForResponse", resourceCulture);
            }
        }
        
        public static string BaseStationParameter_Error_WaitingTimeBetweenContact {
            get {
                return ResourceManager.GetString("BaseStationParameter_Error_WaitingTimeBetweenContact", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Description_ApplyMsgFilterBeforeDialup {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Description_ApplyMsgFilterBeforeDialup", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Description_CreateAccessControlQueueWhileReporting {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Description_CreateAccessControlQueueWhileReporting", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Description_CreateAlarmMsgQueueWhileReporting {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Description_CreateAlarmMsgQueueWhileReporting", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Description_DialbackParameterSetting {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Description_DialbackParameterSetting", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Description_DoDialToneTestAtMidnight {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Description_DoDialToneTestAtMidnight", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Description_MultipleAlarmReportsCapableSiaReceiver {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Description_MultipleAlarmReportsCapableSiaReceiver", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Description_NumberOfNonImportantAlarmsToActivateDialup {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Description_NumberOfNonImportantAlarmsToActivateDialup", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Display_ApplyMsgFilterBeforeDialup {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Display_ApplyMsgFilterBeforeDialup", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Display_CreateAccessControlQueueWhileReporting {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Display_CreateAccessControlQueueWhileReporting", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Display_CreateAlarmMsgQueueWhileReporting {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Display_CreateAlarmMsgQueueWhileReporting", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Display_DialbackParameterSetting {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Display_DialbackParameterSetting", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Display_DoDialToneTestAtMidnight {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Display_DoDialToneTestAtMidnight", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Display_MultipleAlarmReportsCapableSiaReceiver {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Display_MultipleAlarmReportsCapableSiaReceiver", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForRtuDialup_Display_NumberOfNonImportantAlarmsToActivateDialup {
            get {
                return ResourceManager.GetString("BaseStationParameterForRtuDialup_Display_NumberOfNonImportantAlarmsToActivateDialup", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Description_EnableRijndaelMac {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Description_EnableRijndaelMac", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Description_QueueNonImportantAlarms {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Description_QueueNonImportantAlarms", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Description_RijndaelDataEncryption {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Description_RijndaelDataEncryption", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Description_UseTcpForBaseStationConnection {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Description_UseTcpForBaseStationConnection", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Description_WaitingTimeForNewHeartbeat {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Description_WaitingTimeForNewHeartbeat", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Display_EnableRijndaelMac {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Display_EnableRijndaelMac", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Display_QueueNonImportantAlarms {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Display_QueueNonImportantAlarms", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Display_RijndaelDataEncryption {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Display_RijndaelDataEncryption", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Display_UseTcpForBaseStationConnection {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Display_UseTcpForBaseStationConnection", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Display_WaitingTimeForNewHeartbeat {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Display_WaitingTimeForNewHeartbeat", resourceCulture);
            }
        }
        
        public static string BaseStationParameterForUdpTcp_Error_WaitingTimeForNewHeartbeat {
            get {
                return ResourceManager.GetString("BaseStationParameterForUdpTcp_Error_WaitingTimeForNewHeartbeat", resourceCulture);
            }
        }
        
        public static string BlackListedController {
            get {
                return ResourceManager.GetString("BlackListedController", resourceCulture);
            }
        }
        
        public static string BlackListedControllerView_HardwareType {
            get {
                return ResourceManager.GetString("BlackListedControllerView_HardwareType", resourceCulture);
            }
        }
        
        public static string BlackListedControllerView_IpAddress {
            get {
                return ResourceManager.GetString("BlackListedControllerView_IpAddress", resourceCulture);
            }
        }
        
        public static string BlackListedControllerView_PhysicalId {
            get {
                return ResourceManager.GetString("BlackListedControllerView_PhysicalId", resourceCulture);
            }
        }
        
        public static string BlackListedControllerView_SerialNumber {
            get {
                return ResourceManager.GetString("BlackListedControllerView_SerialNumber", resourceCulture);
            }
        }
        
        public static string BlackListedControllerView_SystemId {
            get {
                return ResourceManager.GetString("BlackListedControllerView_SystemId", resourceCulture);
            }
        }
        
        public static string BlackListedControllerView_Title {
            get {
                return ResourceManager.GetString("BlackListedControllerView_Title", resourceCulture);
            }
        }
        
        public static string BlackListedControllerView_ValidIPAddress {
            get {
                return ResourceManager.GetString("BlackListedControllerView_ValidIPAddress", resourceCulture);
            }
        }
        
        public static string BlackListedControllerView_ValidRow {
            get {
                return ResourceManager.GetString("BlackListedControllerView_ValidRow", resourceCulture);
            }
        }
        
        public static string BlackListedControllerView_Delete {
            get {
                return ResourceManager.GetString("BlackListedControllerView_Delete", resourceCulture);
            }
        }
        
        public static string BlackListedControllerView_Delete_Title {
            get {
                return ResourceManager.GetString("BlackListedControllerView_Delete_Title", resourceCulture);
            }
        }
        
        public static string BmsAction_Category_Connection {
            get {
                return ResourceManager.GetString("BmsAction_Category_Connection", resourceCulture);
            }
        }
        
        public static string BmsAction_Category_Settings {
            get {
                return ResourceManager.GetString("BmsAction_Category_Settings", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_ActionType {
            get {
                return ResourceManager.GetString("BmsAction_Description_ActionType", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_BmsDeviceId {
            get {
                return ResourceManager.GetString("BmsAction_Description_BmsDeviceId", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_ControllerId {
            get {
                return ResourceManager.GetString("BmsAction_Description_ControllerId", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_Device {
            get {
                return ResourceManager.GetString("BmsAction_Description_Device", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_Internal {
            get {
                return ResourceManager.GetString("BmsAction_Description_Internal", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_ObjectInstance {
            get {
                return ResourceManager.GetString("BmsAction_Description_ObjectInstance", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_ObjectType {
            get {
                return ResourceManager.GetString("BmsAction_Description_ObjectType", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_OutputNumber {
            get {
                return ResourceManager.GetString("BmsAction_Description_OutputNumber", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_PresentValue {
            get {
                return ResourceManager.GetString("BmsAction_Description_PresentValue", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_RequestType {
            get {
                return ResourceManager.GetString("BmsAction_Description_RequestType", resourceCulture);
            }
        }
        
        public static string BmsAction_Description_Settings {
            get {
                return ResourceManager.GetString("BmsAction_Description_Settings", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_ActionType {
            get {
                return ResourceManager.GetString("BmsAction_Display_ActionType", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_BmsDeviceId {
            get {
                return ResourceManager.GetString("BmsAction_Display_BmsDeviceId", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_ControllerId {
            get {
                return ResourceManager.GetString("BmsAction_Display_ControllerId", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_Device {
            get {
                return ResourceManager.GetString("BmsAction_Display_Device", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_Internal {
            get {
                return ResourceManager.GetString("BmsAction_Display_Internal", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_ObjectInstance {
            get {
                return ResourceManager.GetString("BmsAction_Display_ObjectInstance", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_ObjectType {
            get {
                return ResourceManager.GetString("BmsAction_Display_ObjectType", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_OutputNumber {
            get {
                return ResourceManager.GetString("BmsAction_Display_OutputNumber", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_PresentValue {
            get {
                return ResourceManager.GetString("BmsAction_Display_PresentValue", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_RequestType {
            get {
                return ResourceManager.GetString("BmsAction_Display_RequestType", resourceCulture);
            }
        }
        
        public static string BmsAction_Display_Settings {
            get {
                return ResourceManager.GetString("BmsAction_Display_Settings", resourceCulture);
            }
        }
        
        public static string BmsAction_Enum_BACnetRequestType_ConfirmedEventNotify {
            get {
                return ResourceManager.GetString("BmsAction_Enum_BACnetRequestType_ConfirmedEventNotify", resourceCulture);
            }
        }
        
        public static string BmsAction_Enum_BACnetRequestType_None {
            get {
                return ResourceManager.GetString("BmsAction_Enum_BACnetRequestType_None", resourceCulture);
            }
        }
        
        public static string BmsAction_Enum_BACnetRequestType_UnconfirmedEventNotify {
            get {
                return ResourceManager.GetString("BmsAction_Enum_BACnetRequestType_UnconfirmedEventNotify", resourceCulture);
            }
        }
        
        public static string BmsAction_Enum_BACnetRequestType_WriteProperty {
            get {
                return ResourceManager.GetString("BmsAction_Enum_BACnetRequestType_WriteProperty", resourceCulture);
            }
        }
        
        public static string BmsAction_Enum_BACnetRequestType_WritePropertyMultiple {
            get {
                return ResourceManager.GetString("BmsAction_Enum_BACnetRequestType_WritePropertyMultiple", resourceCulture);
            }
        }
        
        public static string BmsAction_Enum_BmsActionType_BACnetAction {
            get {
                return ResourceManager.GetString("BmsAction_Enum_BmsActionType_BACnetAction", resourceCulture);
            }
        }
        
        public static string BmsAction_Error_InternalIdNotXToY {
            get {
                return ResourceManager.GetString("BmsAction_Error_InternalIdNotXToY", resourceCulture);
            }
        }
        
        public static string BmsAction_Error_InternalIdUsed {
            get {
                return ResourceManager.GetString("BmsAction_Error_InternalIdUsed", resourceCulture);
            }
        }
        
        public static string BmsAction_Error_InvalidDevice {
            get {
                return ResourceManager.GetString("BmsAction_Error_InvalidDevice", resourceCulture);
            }
        }
        
        public static string BmsAction_Error_InvalidObjectInstance {
            get {
                return ResourceManager.GetString("BmsAction_Error_InvalidObjectInstance", resourceCulture);
            }
        }
        
        public static string BmsAction_Error_InvalidPresentValue {
            get {
                return ResourceManager.GetString("BmsAction_Error_InvalidPresentValue", resourceCulture);
            }
        }
        
        public static string BmsAction_Error_ModbusOutputExceeded {
            get {
                return ResourceManager.GetString("BmsAction_Error_ModbusOutputExceeded", resourceCulture);
            }
        }
        
        public static string BmsAction_Error_NoDevice {
            get {
                return ResourceManager.GetString("BmsAction_Error_NoDevice", resourceCulture);
            }
        }
        
        public static string BmsAction_Error_NoRequestType {
            get {
                return ResourceManager.GetString("BmsAction_Error_NoRequestType", resourceCulture);
            }
        }
        
        public static string BmsAction_FormatMessage_InternalIdUsed {
            get {
                return ResourceManager.GetString("BmsAction_FormatMessage_InternalIdUsed", resourceCulture);
            }
        }
        
        public static string BmsDevice_Category_Connection {
            get {
                return ResourceManager.GetString("BmsDevice_Category_Connection", resourceCulture);
            }
        }
        
        public static string BmsDevice_Category_HardwareType {
            get {
                return ResourceManager.GetString("BmsDevice_Category_HardwareType", resourceCulture);
            }
        }
        
        public static string BmsDevice_Category_Miscellaneous {
            get {
                return ResourceManager.GetString("BmsDevice_Category_Miscellaneous", resourceCulture);
            }
        }
        
        public static string BmsDevice_Category_Tftp {
            get {
                return ResourceManager.GetString("BmsDevice_Category_Tftp", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_Address {
            get {
                return ResourceManager.GetString("BmsDevice_Description_Address", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_AtMidnight {
            get {
                return ResourceManager.GetString("BmsDevice_Description_AtMidnight", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_AutoCreateIOs {
            get {
                return ResourceManager.GetString("BmsDevice_Description_AutoCreateIOs", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_BmsType {
            get {
                return ResourceManager.GetString("BmsDevice_Description_BmsType", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_ControllerId {
            get {
                return ResourceManager.GetString("BmsDevice_Description_ControllerId", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_DeviceHardware {
            get {
                return ResourceManager.GetString("BmsDevice_Description_DeviceHardware", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_DeviceInstance {
            get {
                return ResourceManager.GetString("BmsDevice_Description_DeviceInstance", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_DeviceType {
            get {
                return ResourceManager.GetString("BmsDevice_Description_DeviceType", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_EnrollmentTime {
            get {
                return ResourceManager.GetString("BmsDevice_Description_EnrollmentTime", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_IPAddress {
            get {
                return ResourceManager.GetString("BmsDevice_Description_IPAddress", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_MaxActionPoints {
            get {
                return ResourceManager.GetString("BmsDevice_Description_MaxActionPoints", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_MaxAnaloguePoints {
            get {
                return ResourceManager.GetString("BmsDevice_Description_MaxAnaloguePoints", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_MaxInputPoints {
            get {
                return ResourceManager.GetString("BmsDevice_Description_MaxInputPoints", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_MaxOutputPoints {
            get {
                return ResourceManager.GetString("BmsDevice_Description_MaxOutputPoints", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_NetworkNumber {
            get {
                return ResourceManager.GetString("BmsDevice_Description_NetworkNumber", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_PortNumber {
            get {
                return ResourceManager.GetString("BmsDevice_Description_PortNumber", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_Protocol {
            get {
                return ResourceManager.GetString("BmsDevice_Description_Protocol", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_ReceiveWindowSize {
            get {
                return ResourceManager.GetString("BmsDevice_Description_ReceiveWindowSize", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_Retries {
            get {
                return ResourceManager.GetString("BmsDevice_Description_Retries", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_SegmentTimeout {
            get {
                return ResourceManager.GetString("BmsDevice_Description_SegmentTimeout", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_Timeout {
            get {
                return ResourceManager.GetString("BmsDevice_Description_Timeout", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_TransferWindowSize {
            get {
                return ResourceManager.GetString("BmsDevice_Description_TransferWindowSize", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_UdpPort {
            get {
                return ResourceManager.GetString("BmsDevice_Description_UdpPort", resourceCulture);
            }
        }
        
        public static string BmsDevice_Description_UpdatePeriod {
            get {
                return ResourceManager.GetString("BmsDevice_Description_UpdatePeriod", resourceCulture);
            }
        }
        
        public static string BmsDevice_Display_Address {
            get {
                return ResourceManager.GetString("BmsDevice_Display_Address", resourceCulture);
            }
        }
        
        public static string BmsDevice_Display_AtMidnight {
            get {
                return ResourceManager.GetString("BmsDevice_Display_AtMidnight", resourceCulture);
            }
        }
        
        public static string BmsDevice_Display_AutoCreateIOs {
            get {
                return ResourceManager.GetString("BmsDevice_Display_AutoCreateIOs", resourceCulture);
            }
        }
        
        public static string BmsDevice_Display_BmsType {
            get {
                return ResourceManager.GetString("BmsDevice_Display_BmsType", resourceCulture);
            }
        }
        
        public static string BmsDevice_Display_ControllerId {
            get {
                return ResourceManager.GetString("BmsDevice_Display_ControllerId", resourceCulture);
            }
        }
        
        public static string BmsDevice_Display_DeviceHardware {
            get {
                return ResourceManager.GetString("BmsDevice_Display_DeviceHardware", resourceCulture);
            }
        }
        
        public static string BmsDevice_Display_DeviceInstance {
            get {
                return ResourceManager.GetString("BmsDevice_Display_DeviceInstance", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
