#pragma warning disable 1591

namespace Solrovia.ResourceManagement.Properties.Resources
{
    
    
    public partial class Resources {

        public static string Display_ControllerNetworkStatus_SystemOnDialup {
            get {
                return ResourceManager.GetString("Display_ControllerNetworkStatus_SystemOnDialup", resourceCulture);
            }
        }

        public static string Display_ControllerPanelStatus_ACFail {
            get {
                return ResourceManager.GetString("Display_ControllerPanelStatus_ACFail", resourceCulture);
            }
        }

        public static string Display_ControllerPanelStatus_BatteryLow {
            get {
                return ResourceManager.GetString("Display_ControllerPanelStatus_BatteryLow", resourceCulture);
            }
        }

        public static string Display_ControllerPanelStatus_DCFail {
            get {
                return ResourceManager.GetString("Display_ControllerPanelStatus_DCFail", resourceCulture);
            }
        }

        public static string Display_ControllerPanelStatus_GlobalSuspicion {
            get {
                return ResourceManager.GetString("Display_ControllerPanelStatus_GlobalSuspicion", resourceCulture);
            }
        }

        public static string Display_ControllerPanelStatus_InputTamperOrBatteryLow {
            get {
                return ResourceManager.GetString("Display_ControllerPanelStatus_InputTamperOrBatteryLow", resourceCulture);
            }
        }

        public static string Display_ControllerPanelStatus_InputTrouble {
            get {
                return ResourceManager.GetString("Display_ControllerPanelStatus_InputTrouble", resourceCulture);
            }
        }

        public static string Display_ControllerPanelStatus_MainUnitTamper {
            get {
                return ResourceManager.GetString("Display_ControllerPanelStatus_MainUnitTamper", resourceCulture);
            }
        }

        public static string Display_ControllerStatusType_GraphicStatus {
            get {
                return ResourceManager.GetString("Display_ControllerStatusType_GraphicStatus", resourceCulture);
            }
        }

        public static string Display_ControllerStatusType_NetworkStatus {
            get {
                return ResourceManager.GetString("Display_ControllerStatusType_NetworkStatus", resourceCulture);
            }
        }

        public static string Display_ControllerStatusType_PanelStatus {
            get {
                return ResourceManager.GetString("Display_ControllerStatusType_PanelStatus", resourceCulture);
            }
        }

        public static string Display_DeviceStatus_None {
            get {
                return ResourceManager.GetString("Display_DeviceStatus_None", resourceCulture);
            }
        }

        public static string Display_DeviceStatus_Offline {
            get {
                return ResourceManager.GetString("Display_DeviceStatus_Offline", resourceCulture);
            }
        }

        public static string Display_DeviceStatus_Tamper {
            get {
                return ResourceManager.GetString("Display_DeviceStatus_Tamper", resourceCulture);
            }
        }

        public static string Display_DisabledStatus_Disabled {
            get {
                return ResourceManager.GetString("Display_DisabledStatus_Disabled", resourceCulture);
            }
        }

        public static string Display_DisabledStatus_Enabled {
            get {
                return ResourceManager.GetString("Display_DisabledStatus_Enabled", resourceCulture);
            }
        }

        public static string Display_DisabledStatus_None {
            get {
                return ResourceManager.GetString("Display_DisabledStatus_None", resourceCulture);
            }
        }

        public static string Display_DurationType_Indefinite {
            get {
                return ResourceManager.GetString("Display_DurationType_Indefinite", resourceCulture);
            }
        }

        public static string Display_DurationType_TimeSpan {
            get {
                return ResourceManager.GetString("Display_DurationType_TimeSpan", resourceCulture);
            }
        }

        public static string Display_GpipContactIdEncryptedType_L128 {
            get {
                return ResourceManager.GetString("Display_GpipContactIdEncryptedType_L128", resourceCulture);
            }
        }

        public static string Display_GpipContactIdEncryptedType_L192 {
            get {
                return ResourceManager.GetString("Display_GpipContactIdEncryptedType_L192", resourceCulture);
            }
        }

        public static string Display_GpipContactIdEncryptedType_L256 {
            get {
                return ResourceManager.GetString("Display_GpipContactIdEncryptedType_L256", resourceCulture);
            }
        }

        public static string Display_GpipContactIdEncryptedType_NoEncryped {
            get {
                return ResourceManager.GetString("Display_GpipContactIdEncryptedType_NoEncryped", resourceCulture);
            }
        }

        public static string Display_GpipProtocolType_AxisIPCamera {
            get {
                return ResourceManager.GetString("Display_GpipProtocolType_AxisIPCamera", resourceCulture);
            }
        }

        public static string Display_GpipProtocolType_ContactId {
            get {
                return ResourceManager.GetString("Display_GpipProtocolType_ContactId", resourceCulture);
            }
        }

        public static string Display_GpipProtocolType_EyeLock {
            get {
                return ResourceManager.GetString("Display_GpipProtocolType_EyeLock", resourceCulture);
            }
        }

        public static string Display_GpipProtocolType_Inovonics {
            get {
                return ResourceManager.GetString("Display_GpipProtocolType_Inovonics", resourceCulture);
            }
        }

        public static string Display_GpipProtocolType_IPSeriesLock {
            get {
                return ResourceManager.GetString("Display_GpipProtocolType_IPSeriesLock", resourceCulture);
            }
        }

        public static string Display_GpipProtocolType_OnSafe {
            get {
                return ResourceManager.GetString("Display_GpipProtocolType_OnSafe", resourceCulture);
            }
        }

        public static string Display_GpipProtocolType_Sia {
            get {
                return ResourceManager.GetString("Display_GpipProtocolType_Sia", resourceCulture);
            }
        }

        public static string Display_GpipProtocolType_SpiderLock {
            get {
                return ResourceManager.GetString("Display_GpipProtocolType_SpiderLock", resourceCulture);
            }
        }

        public static string Display_GpipProtocolType_Unused {
            get {
                return ResourceManager.GetString("Display_GpipProtocolType_Unused", resourceCulture);
            }
        }

        public static string Display_GpipProtocolType_VisionPlus {
            get {
                return ResourceManager.GetString("Display_GpipProtocolType_VisionPlus", resourceCulture);
            }
        }

        public static string Display_InputNotificationLevel_InternalCondition {
            get {
                return ResourceManager.GetString("Display_InputNotificationLevel_InternalCondition", resourceCulture);
            }
        }

        public static string Display_InputNotificationLevel_NotifiedAlarm {
            get {
                return ResourceManager.GetString("Display_InputNotificationLevel_NotifiedAlarm", resourceCulture);
            }
        }

        public static string Display_IsolatedStatus_Deisolated {
            get {
                return ResourceManager.GetString("Display_IsolatedStatus_Deisolated", resourceCulture);
            }
        }

        public static string Display_IsolatedStatus_Isolated {
            get {
                return ResourceManager.GetString("Display_IsolatedStatus_Isolated", resourceCulture);
            }
        }

        public static string Display_IsolatedStatus_None {
            get {
                return ResourceManager.GetString("Display_IsolatedStatus_None", resourceCulture);
            }
        }

        public static string Display_MacroOccurrence_ContinuousLevel {
            get {
                return ResourceManager.GetString("Display_MacroOccurrence_ContinuousLevel", resourceCulture);
            }
        }

        public static string Display_MacroOccurrence_SingleEdge {
            get {
                return ResourceManager.GetString("Display_MacroOccurrence_SingleEdge", resourceCulture);
            }
        }

        public static string Display_ProtocolType_Tcp {
            get {
                return ResourceManager.GetString("Display_ProtocolType_Tcp", resourceCulture);
            }
        }

        public static string Display_ProtocolType_Udp {
            get {
                return ResourceManager.GetString("Display_ProtocolType_Udp", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_AccessDenied {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_AccessDenied", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_AccessDeniedCardBlocked {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_AccessDeniedCardBlocked", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_AccessDeniedCardExpired {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_AccessDeniedCardExpired", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_AccessDeniedInactivityTimeout {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_AccessDeniedInactivityTimeout", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_AccessDeniedInOutError {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_AccessDeniedInOutError", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_AccessDeniedInvalidDualEntry {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_AccessDeniedInvalidDualEntry", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_AccessDeniedInvalidPin {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_AccessDeniedInvalidPin", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_AccessDeniedTripleSwipe {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_AccessDeniedTripleSwipe", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_Accessed {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_Accessed", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_Ajar {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_Ajar", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_ButtonActivated {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_ButtonActivated", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_CardTraced {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_CardTraced", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_ContactAlarm {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_ContactAlarm", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_DoorContactTamper {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_DoorContactTamper", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_ExtendedStrikeEnabled {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_ExtendedStrikeEnabled", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_Forced {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_Forced", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_Interlocked {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_Interlocked", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_PassbackError {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_PassbackError", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_StrikeAlarm {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_StrikeAlarm", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_Unlocked {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_Unlocked", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_ValidEntry {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_ValidEntry", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_ValidEntryGuardTour {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_ValidEntryGuardTour", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_ValidEntryUnderDuress {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_ValidEntryUnderDuress", resourceCulture);
            }
        }

        public static string Display_ReaderEvent_ValidSystemIdCard {
            get {
                return ResourceManager.GetString("Display_ReaderEvent_ValidSystemIdCard", resourceCulture);
            }
        }

        public static string Display_StatusAlarmCondition_All {
            get {
                return ResourceManager.GetString("Display_StatusAlarmCondition_All", resourceCulture);
            }
        }

        public static string Display_StatusAlarmCondition_BatteryLow {
            get {
                return ResourceManager.GetString("Display_StatusAlarmCondition_BatteryLow", resourceCulture);
            }
        }

        public static string Display_StatusAlarmCondition_OffNormal {
            get {
                return ResourceManager.GetString("Display_StatusAlarmCondition_OffNormal", resourceCulture);
            }
        }

        public static string Display_StatusAlarmCondition_Tamper {
            get {
                return ResourceManager.GetString("Display_StatusAlarmCondition_Tamper", resourceCulture);
            }
        }

        public static string Display_StatusAlarmCondition_Trouble {
            get {
                return ResourceManager.GetString("Display_StatusAlarmCondition_Trouble", resourceCulture);
            }
        }

        public static string Display_StatusAlarmCondition_TroubleOpen {
            get {
                return ResourceManager.GetString("Display_StatusAlarmCondition_TroubleOpen", resourceCulture);
            }
        }

        public static string Display_StatusAlarmCondition_TroubleShort {
            get {
                return ResourceManager.GetString("Display_StatusAlarmCondition_TroubleShort", resourceCulture);
            }
        }

        public static string Display_StatusCondition_Activated {
            get {
                return ResourceManager.GetString("Display_StatusCondition_Activated", resourceCulture);
            }
        }

        public static string Display_StatusCondition_Alarm {
            get {
                return ResourceManager.GetString("Display_StatusCondition_Alarm", resourceCulture);
            }
        }

        public static string Display_StatusCondition_Deactivated {
            get {
                return ResourceManager.GetString("Display_StatusCondition_Deactivated", resourceCulture);
            }
        }

        public static string Display_StatusCondition_Expired {
            get {
                return ResourceManager.GetString("Display_StatusCondition_Expired", resourceCulture);
            }
        }

        public static string Display_StatusCondition_Isolated {
            get {
                return ResourceManager.GetString("Display_StatusCondition_Isolated", resourceCulture);
            }
        }

        public static string Display_StatusCondition_None {
            get {
                return ResourceManager.GetString("Display_StatusCondition_None", resourceCulture);
            }
        }

        public static string Display_StatusCondition_Normal {
            get {
                return ResourceManager.GetString("Display_StatusCondition_Normal", resourceCulture);
            }
        }

        public static string Display_StatusCondition_Soaked {
            get {
                return ResourceManager.GetString("Display_StatusCondition_Soaked", resourceCulture);
            }
        }

        public static string Display_StatusCondition_Suspicion {
            get {
                return ResourceManager.GetString("Display_StatusCondition_Suspicion", resourceCulture);
            }
        }

        public static string Display_StatusConditionTransition_Enter {
            get {
                return ResourceManager.GetString("Display_StatusConditionTransition_Enter", resourceCulture);
            }
        }

        public static string Display_StatusConditionTransition_Exit {
            get {
                return ResourceManager.GetString("Display_StatusConditionTransition_Exit", resourceCulture);
            }
        }

        public static string Door_Category_AlarmOperation {
            get {
                return ResourceManager.GetString("Door_Category_AlarmOperation", resourceCulture);
            }
        }

        public static string Door_Category_DoorInput {
            get {
                return ResourceManager.GetString("Door_Category_DoorInput", resourceCulture);
            }
        }

        public static string Door_Category_EgressInput {
            get {
                return ResourceManager.GetString("Door_Category_EgressInput", resourceCulture);
            }
        }

        public static string Door_Category_Emergency {
            get {
                return ResourceManager.GetString("Door_Category_Emergency", resourceCulture);
            }
        }

        public static string Door_Category_Interlock {
            get {
                return ResourceManager.GetString("Door_Category_Interlock", resourceCulture);
            }
        }

        public static string Door_Category_IOparameters {
            get {
                return ResourceManager.GetString("Door_Category_IOparameters", resourceCulture);
            }
        }

        public static string Door_Category_LockOperation {
            get {
                return ResourceManager.GetString("Door_Category_LockOperation", resourceCulture);
            }
        }

        public static string Door_Category_SpareOutput {
            get {
                return ResourceManager.GetString("Door_Category_SpareOutput", resourceCulture);
            }
        }

        public static string Door_Category_StrikeInput {
            get {
                return ResourceManager.GetString("Door_Category_StrikeInput", resourceCulture);
            }
        }

        public static string Door_Category_StrikeOutput {
            get {
                return ResourceManager.GetString("Door_Category_StrikeOutput", resourceCulture);
            }
        }

        public static string Door_Category_UnlockOperation {
            get {
                return ResourceManager.GetString("Door_Category_UnlockOperation", resourceCulture);
            }
        }

        public static string Door_Description_AlarmEnableAjarAlarms {
            get {
                return ResourceManager.GetString("Door_Description_AlarmEnableAjarAlarms", resourceCulture);
            }
        }

        public static string Door_Description_AlarmEnableTroubleAlarms {
            get {
                return ResourceManager.GetString("Door_Description_AlarmEnableTroubleAlarms", resourceCulture);
            }
        }

        public static string Door_Description_AlarmInhibitAlarmModes {
            get {
                return ResourceManager.GetString("Door_Description_AlarmInhibitAlarmModes", resourceCulture);
            }
        }

        public static string Door_Description_AlarmInhibitTimeSchedule {
            get {
                return ResourceManager.GetString("Door_Description_AlarmInhibitTimeSchedule", resourceCulture);
            }
        }

        public static string Door_Description_AlarmLatchDoorAlarms {
            get {
                return ResourceManager.GetString("Door_Description_AlarmLatchDoorAlarms", resourceCulture);
            }
        }

        public static string Door_Description_AlarmReportAjarAsDayLocal {
            get {
                return ResourceManager.GetString("Door_Description_AlarmReportAjarAsDayLocal", resourceCulture);
            }
        }

        public static string Door_Description_AlarmReportAjarAsNightLocal {
            get {
                return ResourceManager.GetString("Door_Description_AlarmReportAjarAsNightLocal", resourceCulture);
            }
        }

        public static string Door_Description_AlarmReportDoorAlarmsAsSupervisory {
            get {
                return ResourceManager.GetString("Door_Description_AlarmReportDoorAlarmsAsSupervisory", resourceCulture);
            }
        }

        public static string Door_Description_AlarmReportExceptionsOnly {
            get {
                return ResourceManager.GetString("Door_Description_AlarmReportExceptionsOnly", resourceCulture);
            }
        }

        public static string Door_Description_AlarmReportForcedAsDayLocal {
            get {
                return ResourceManager.GetString("Door_Description_AlarmReportForcedAsDayLocal", resourceCulture);
            }
        }

        public static string Door_Description_AlarmReportForcedAsNightLocal {
            get {
                return ResourceManager.GetString("Door_Description_AlarmReportForcedAsNightLocal", resourceCulture);
            }
        }

        public static string Door_Description_DoorInputDebounceTime {
            get {
                return ResourceManager.GetString("Door_Description_DoorInputDebounceTime", resourceCulture);
            }
        }

        public static string Door_Description_DoorInputInvertOperation {
            get {
                return ResourceManager.GetString("Door_Description_DoorInputInvertOperation", resourceCulture);
            }
        }

        public static string Door_Description_EgressInputActivateShuntTimerOnly {
            get {
                return ResourceManager.GetString("Door_Description_EgressInputActivateShuntTimerOnly", resourceCulture);
            }
        }

        public static string Door_Description_EgressInputCountOption {
            get {
                return ResourceManager.GetString("Door_Description_EgressInputCountOption", resourceCulture);
            }
        }

        public static string Door_Description_EgressInputDebounceTime {
            get {
                return ResourceManager.GetString("Door_Description_EgressInputDebounceTime", resourceCulture);
            }
        }

        public static string Door_Description_EgressInputDisableLedBuzzer {
            get {
                return ResourceManager.GetString("Door_Description_EgressInputDisableLedBuzzer", resourceCulture);
            }
        }

        public static string Door_Description_EgressInputEnableAutoEgressOnDoorActive {
            get {
                return ResourceManager.GetString("Door_Description_EgressInputEnableAutoEgressOnDoorActive", resourceCulture);
            }
        }

        public static string Door_Description_EgressInputInvertOperation {
            get {
                return ResourceManager.GetString("Door_Description_EgressInputInvertOperation", resourceCulture);
            }
        }

        public static string Door_Description_EgressInputKeepStrikePickedOnEgress {
            get {
                return ResourceManager.GetString("Door_Description_EgressInputKeepStrikePickedOnEgress", resourceCulture);
            }
        }

        public static string Door_Description_EgressInputProcessInInterface {
            get {
                return ResourceManager.GetString("Door_Description_EgressInputProcessInInterface", resourceCulture);
            }
        }

        public static string Door_Description_EgressInputReportEgressMessages {
            get {
                return ResourceManager.GetString("Door_Description_EgressInputReportEgressMessages", resourceCulture);
            }
        }

        public static string Door_Description_EmergencyInputEnable {
            get {
                return ResourceManager.GetString("Door_Description_EmergencyInputEnable", resourceCulture);
            }
        }

        public static string Door_Description_EmergencyInputId {
            get {
                return ResourceManager.GetString("Door_Description_EmergencyInputId", resourceCulture);
            }
        }

        public static string Door_Description_EmergencyResetInOutStatus {
            get {
                return ResourceManager.GetString("Door_Description_EmergencyResetInOutStatus", resourceCulture);
            }
        }

        public static string Door_Description_InterlockEnableOperation {
            get {
                return ResourceManager.GetString("Door_Description_InterlockEnableOperation", resourceCulture);
            }
        }

        public static string Door_Description_InterlockReaders {
            get {
                return ResourceManager.GetString("Door_Description_InterlockReaders", resourceCulture);
            }
        }

        public static string Door_Description_IOdoorWarningOutputId {
            get {
                return ResourceManager.GetString("Door_Description_IOdoorWarningOutputId", resourceCulture);
            }
        }

        public static string Door_Description_IOdoorWarningTime {
            get {
                return ResourceManager.GetString("Door_Description_IOdoorWarningTime", resourceCulture);
            }
        }

        public static string Door_Description_IOenableDoorWarning {
            get {
                return ResourceManager.GetString("Door_Description_IOenableDoorWarning", resourceCulture);
            }
        }

        public static string Door_Description_IOenableExtendedTime {
            get {
                return ResourceManager.GetString("Door_Description_IOenableExtendedTime", resourceCulture);
            }
        }

        public static string Door_Description_IOextendedTime {
            get {
                return ResourceManager.GetString("Door_Description_IOextendedTime", resourceCulture);
            }
        }

        public static string Door_Description_IOremoteInterfaceAddress {
            get {
                return ResourceManager.GetString("Door_Description_IOremoteInterfaceAddress", resourceCulture);
            }
        }

        public static string Door_Description_LockDoorModes {
            get {
                return ResourceManager.GetString("Door_Description_LockDoorModes", resourceCulture);
            }
        }

        public static string Door_Description_LockDoorTimeSchedule {
            get {
                return ResourceManager.GetString("Door_Description_LockDoorTimeSchedule", resourceCulture);
            }
        }

        public static string Door_Description_LogicalId {
            get {
                return ResourceManager.GetString("Door_Description_LogicalId", resourceCulture);
            }
        }

        public static string Door_Description_ObjectName {
            get {
                return ResourceManager.GetString("Door_Description_ObjectName", resourceCulture);
            }
        }

        public static string Door_Description_SpareOutputActivation {
            get {
                return ResourceManager.GetString("Door_Description_SpareOutputActivation", resourceCulture);
            }
        }

        public static string Door_Description_StrikeInputDebounceTime {
            get {
                return ResourceManager.GetString("Door_Description_StrikeInputDebounceTime", resourceCulture);
            }
        }

        public static string Door_Description_StrikeInputEnable {
            get {
                return ResourceManager.GetString("Door_Description_StrikeInputEnable", resourceCulture);
            }
        }

        public static string Door_Description_StrikeInputInvertOperation {
            get {
                return ResourceManager.GetString("Door_Description_StrikeInputInvertOperation", resourceCulture);
            }
        }

        public static string Door_Description_StrikeOutputDisableOnGuardtour {
            get {
                return ResourceManager.GetString("Door_Description_StrikeOutputDisableOnGuardtour", resourceCulture);
            }
        }

        public static string Door_Description_StrikeOutputDualActivation {
            get {
                return ResourceManager.GetString("Door_Description_StrikeOutputDualActivation", resourceCulture);
            }
        }

        public static string Door_Description_StrikeOutputEmbarrassTime {
            get {
                return ResourceManager.GetString("Door_Description_StrikeOutputEmbarrassTime", resourceCulture);
            }
        }

        public static string Door_Description_StrikeOutputInvertOperation {
            get {
                return ResourceManager.GetString("Door_Description_StrikeOutputInvertOperation", resourceCulture);
            }
        }

        public static string Door_Description_StrikeOutputMagneticLockType {
            get {
                return ResourceManager.GetString("Door_Description_StrikeOutputMagneticLockType", resourceCulture);
            }
        }

        public static string Door_Description_StrikeOutputNoActivationOnModeExit {
            get {
                return ResourceManager.GetString("Door_Description_StrikeOutputNoActivationOnModeExit", resourceCulture);
            }
        }

        public static string Door_Description_StrikeOutputShuntTime {
            get {
                return ResourceManager.GetString("Door_Description_StrikeOutputShuntTime", resourceCulture);
            }
        }

        public static string Door_Description_StrikeOutputStrikeTime {
            get {
                return ResourceManager.GetString("Door_Description_StrikeOutputStrikeTime", resourceCulture);
            }
        }

        public static string Door_Description_UnlockDoorModes {
            get {
                return ResourceManager.GetString("Door_Description_UnlockDoorModes", resourceCulture);
            }
        }

        public static string Door_Description_UnlockDoorTimeSchedule {
            get {
                return ResourceManager.GetString("Door_Description_UnlockDoorTimeSchedule", resourceCulture);
            }
        }

        public static string Door_Display_AlarmEnableAjarAlarms {
            get {
                return ResourceManager.GetString("Door_Display_AlarmEnableAjarAlarms", resourceCulture);
            }
        }

        public static string Door_Display_AlarmEnableTroubleAlarms {
            get {
                return ResourceManager.GetString("Door_Display_AlarmEnableTroubleAlarms", resourceCulture);
            }
        }

        public static string Door_Display_AlarmInhibitAlarmModes {
            get {
                return ResourceManager.GetString("Door_Display_AlarmInhibitAlarmModes", resourceCulture);
            }
        }

        public static string Door_Display_AlarmInhibitTimeSchedule {
            get {
                return ResourceManager.GetString("Door_Display_AlarmInhibitTimeSchedule", resourceCulture);
            }
        }

        public static string Door_Display_AlarmLatchDoorAlarms {
            get {
                return ResourceManager.GetString("Door_Display_AlarmLatchDoorAlarms", resourceCulture);
            }
        }

        public static string Door_Display_AlarmReportAjarAsDayLocal {
            get {
                return ResourceManager.GetString("Door_Display_AlarmReportAjarAsDayLocal", resourceCulture);
            }
        }

        public static string Door_Display_AlarmReportAjarAsNightLocal {
            get {
                return ResourceManager.GetString("Door_Display_AlarmReportAjarAsNightLocal", resourceCulture);
            }
        }

        public static string Door_Display_AlarmReportDoorAlarmsAsSupervisory {
            get {
                return ResourceManager.GetString("Door_Display_AlarmReportDoorAlarmsAsSupervisory", resourceCulture);
            }
        }

        public static string Door_Display_AlarmReportExceptionsOnly {
            get {
                return ResourceManager.GetString("Door_Display_AlarmReportExceptionsOnly", resourceCulture);
            }
        }

        public static string Door_Display_AlarmReportForcedAsDayLocal {
            get {
                return ResourceManager.GetString("Door_Display_AlarmReportForcedAsDayLocal", resourceCulture);
            }
        }

        public static string Door_Display_AlarmReportForcedAsNightLocal {
            get {
                return ResourceManager.GetString("Door_Display_AlarmReportForcedAsNightLocal", resourceCulture);
            }
        }

        public static string Door_Display_DoorInputDebounceTime {
            get {
                return ResourceManager.GetString("Door_Display_DoorInputDebounceTime", resourceCulture);
            }
        }

        public static string Door_Display_DoorInputInvertOperation {
            get {
                return ResourceManager.GetString("Door_Display_DoorInputInvertOperation", resourceCulture);
            }
        }

        public static string Door_Display_EgressInputActivateShuntTimerOnly {
            get {
                return ResourceManager.GetString("Door_Display_EgressInputActivateShuntTimerOnly", resourceCulture);
            }
        }

        public static string Door_Display_EgressInputCountOption {
            get {
                return ResourceManager.GetString("Door_Display_EgressInputCountOption", resourceCulture);
            }
        }

        public static string Door_Display_EgressInputDebounceTime {
            get {
                return ResourceManager.GetString("Door_Display_EgressInputDebounceTime", resourceCulture);
            }
        }

        public static string Door_Display_EgressInputDisableLedBuzzer {
            get {
                return ResourceManager.GetString("Door_Display_EgressInputDisableLedBuzzer", resourceCulture);
            }
        }

        public static string Door_Display_EgressInputEnableAutoEgressOnDoorActive {
            get {
                return ResourceManager.GetString("Door_Display_EgressInputEnableAutoEgressOnDoorActive", resourceCulture);
            }
        }

        public static string Door_Display_EgressInputInvertOperation {
            get {
                return ResourceManager.GetString("Door_Display_EgressInputInvertOperation", resourceCulture);
            }
        }

        public static string Door_Display_EgressInputKeepStrikePickedOnEgress {
            get {
                return ResourceManager.GetString("Door_Display_EgressInputKeepStrikePickedOnEgress", resourceCulture);
            }
        }

        public static string Door_Display_EgressInputReportEgressMessages {
            get {
                return ResourceManager.GetString("Door_Display_EgressInputReportEgressMessages", resourceCulture);
            }
        }

        public static string Door_Display_EmergencyInputEnable {
            get {
                return ResourceManager.GetString("Door_Display_EmergencyInputEnable", resourceCulture);
            }
        }

        public static string Door_Display_EmergencyInputId {
            get {
                return ResourceManager.GetString("Door_Display_EmergencyInputId", resourceCulture);
            }
        }

        public static string Door_Display_EmergencyResetInOutStatus {
            get {
                return ResourceManager.GetString("Door_Display_EmergencyResetInOutStatus", resourceCulture);
            }
        }

        public static string Door_Display_InterlockEnableOperation {
            get {
                return ResourceManager.GetString("Door_Display_InterlockEnableOperation", resourceCulture);
            }
        }

        public static string Door_Display_InterlockReaders {
            get {
                return ResourceManager.GetString("Door_Display_InterlockReaders", resourceCulture);
            }
        }

        public static string Door_Display_IOdoorWarningOutputId {
            get {
                return ResourceManager.GetString("Door_Display_IOdoorWarningOutputId", resourceCulture);
            }
        }

        public static string Door_Display_IOdoorWarningTime {
            get {
                return ResourceManager.GetString("Door_Display_IOdoorWarningTime", resourceCulture);
            }
        }

        public static string Door_Display_IOenableDoorWarning {
            get {
                return ResourceManager.GetString("Door_Display_IOenableDoorWarning", resourceCulture);
            }
        }

        public static string Door_Display_IOenableExtendedTime {
            get {
                return ResourceManager.GetString("Door_Display_IOenableExtendedTime", resourceCulture);
            }
        }

        public static string Door_Display_IOextendedTime {
            get {
                return ResourceManager.GetString("Door_Display_IOextendedTime", resourceCulture);
            }
        }

        public static string Door_Display_IOremoteInterfaceAddress {
            get {
                return ResourceManager.GetString("Door_Display_IOremoteInterfaceAddress", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
