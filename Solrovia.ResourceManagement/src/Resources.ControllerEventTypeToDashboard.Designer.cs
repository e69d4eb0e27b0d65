namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string ControllerEventType_PowerSupplyWarning {
            get {
                return ResourceManager.GetString("ControllerEventType_PowerSupplyWarning", resourceCulture);
            }
        }
        
        public static string ControllerEventType_ReminderDialup {
            get {
                return ResourceManager.GetString("ControllerEventType_ReminderDialup", resourceCulture);
            }
        }
        
        public static string ControllerEventType_ReminderOffline {
            get {
                return ResourceManager.GetString("ControllerEventType_ReminderOffline", resourceCulture);
            }
        }
        
        public static string ControllerEventType_Restarted {
            get {
                return ResourceManager.GetString("ControllerEventType_Restarted", resourceCulture);
            }
        }
        
        public static string ControllerEventType_SecondaryPortFail {
            get {
                return ResourceManager.GetString("ControllerEventType_SecondaryPortFail", resourceCulture);
            }
        }
        
        public static string ControllerEventType_ShortStatus {
            get {
                return ResourceManager.GetString("ControllerEventType_ShortStatus", resourceCulture);
            }
        }
        
        public static string ControllerEventType_Status {
            get {
                return ResourceManager.GetString("ControllerEventType_Status", resourceCulture);
            }
        }
        
        public static string ControllerEventType_Tamper {
            get {
                return ResourceManager.GetString("ControllerEventType_Tamper", resourceCulture);
            }
        }
        
        public static string ControllerEventType_TamperIsolated {
            get {
                return ResourceManager.GetString("ControllerEventType_TamperIsolated", resourceCulture);
            }
        }
        
        public static string ControllerEventType_TertiaryPortFail {
            get {
                return ResourceManager.GetString("ControllerEventType_TertiaryPortFail", resourceCulture);
            }
        }
        
        public static string ControllerEventType_TestModeTimeoutWarning {
            get {
                return ResourceManager.GetString("ControllerEventType_TestModeTimeoutWarning", resourceCulture);
            }
        }
        
        public static string ControllerEventType_UnrecognizedConnect {
            get {
                return ResourceManager.GetString("ControllerEventType_UnrecognizedConnect", resourceCulture);
            }
        }
        
        public static string ControllerEventType_UnsupportedAuthentication {
            get {
                return ResourceManager.GetString("ControllerEventType_UnsupportedAuthentication", resourceCulture);
            }
        }
        
        public static string ControllerEventType_VibrationDetectorsIsolated {
            get {
                return ResourceManager.GetString("ControllerEventType_VibrationDetectorsIsolated", resourceCulture);
            }
        }
        
        public static string ControllerEventType_Xoff {
            get {
                return ResourceManager.GetString("ControllerEventType_Xoff", resourceCulture);
            }
        }
        
        public static string ControllerLegacyLineConnectionType_Enum_BackupCardLine1 {
            get {
                return ResourceManager.GetString("ControllerLegacyLineConnectionType_Enum_BackupCardLine1", resourceCulture);
            }
        }
        
        public static string ControllerLegacyLineConnectionType_Enum_BackupCardLine2 {
            get {
                return ResourceManager.GetString("ControllerLegacyLineConnectionType_Enum_BackupCardLine2", resourceCulture);
            }
        }
        
        public static string ControllerLegacyLineConnectionType_Enum_LineCardALine1 {
            get {
                return ResourceManager.GetString("ControllerLegacyLineConnectionType_Enum_LineCardALine1", resourceCulture);
            }
        }
        
        public static string ControllerLegacyLineConnectionType_Enum_LineCardALine2 {
            get {
                return ResourceManager.GetString("ControllerLegacyLineConnectionType_Enum_LineCardALine2", resourceCulture);
            }
        }
        
        public static string ControllerLegacyLineConnectionType_Enum_LineCardBLine1 {
            get {
                return ResourceManager.GetString("ControllerLegacyLineConnectionType_Enum_LineCardBLine1", resourceCulture);
            }
        }
        
        public static string ControllerLegacyLineConnectionType_Enum_LineCardBLine2 {
            get {
                return ResourceManager.GetString("ControllerLegacyLineConnectionType_Enum_LineCardBLine2", resourceCulture);
            }
        }
        
        public static string ControllerPortGroup_Category_ConnectionSettings {
            get {
                return ResourceManager.GetString("ControllerPortGroup_Category_ConnectionSettings", resourceCulture);
            }
        }
        
        public static string ControllerPortGroup_Description_IdleDisconnectTime {
            get {
                return ResourceManager.GetString("ControllerPortGroup_Description_IdleDisconnectTime", resourceCulture);
            }
        }
        
        public static string ControllerPortGroup_Display_IdleDisconnectTime {
            get {
                return ResourceManager.GetString("ControllerPortGroup_Display_IdleDisconnectTime", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Category_ConnectTo {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Category_ConnectTo", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Category_IncomingSettings {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Category_IncomingSettings", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Category_OutgoingSettings {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Category_OutgoingSettings", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_AllowIncoming {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_AllowIncoming", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_AllowOutgoing {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_AllowOutgoing", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_DataTransferAllowed {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_DataTransferAllowed", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_DeliveryType {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_DeliveryType", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_EnableFullDataEncryption {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_EnableFullDataEncryption", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_HashAlgorithm {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_HashAlgorithm", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_HeartbeatType {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_HeartbeatType", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_HighEventsPreferred {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_HighEventsPreferred", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_LowEventsAllowed {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_LowEventsAllowed", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_LowEventsCount {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_LowEventsCount", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_Metric {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_Metric", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_OperateInDisasterMode {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_OperateInDisasterMode", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_ProtocolType {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_ProtocolType", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_ResponseTimeout {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_ResponseTimeout", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_RetryTime {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_RetryTime", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Description_UseAlternativeRouter {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Description_UseAlternativeRouter", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_AllowIncoming {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_AllowIncoming", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_AllowOutgoing {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_AllowOutgoing", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_DataTransferAllowed {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_DataTransferAllowed", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_DeliveryType {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_DeliveryType", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_EnableFullDataEncryption {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_EnableFullDataEncryption", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_HashAlgorithm {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_HashAlgorithm", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_HeartbeatType {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_HeartbeatType", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_HeartbeatType_Format {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_HeartbeatType_Format", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_HighEventsPreferred {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_HighEventsPreferred", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_LowEventsAllowed {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_LowEventsAllowed", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_LowEventsCount {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_LowEventsCount", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_Metric {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_Metric", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_OperateInDisasterMode {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_OperateInDisasterMode", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_ProtocolType {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_ProtocolType", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_ResponseTimeout {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_ResponseTimeout", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_RetryTime {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_RetryTime", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupConnection_Display_UseAlternativeRouter {
            get {
                return ResourceManager.GetString("ControllerPortGroupConnection_Display_UseAlternativeRouter", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_AddPort {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_AddPort", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_AddSiteGroup {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_AddSiteGroup", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_ControllerName {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_ControllerName", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_ControllerNumber {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_ControllerNumber", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_ControllerPortGroupName {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_ControllerPortGroupName", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_ControllerPortGroupNumber {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_ControllerPortGroupNumber", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_Include {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_Include", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_PortName {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_PortName", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_PortNumber {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_PortNumber", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_PortType {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_PortType", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_Refresh {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_Refresh", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_RemovePort {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_RemovePort", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_RemoveSiteGroup {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_RemoveSiteGroup", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_SiteName {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_SiteName", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMaintenance_SiteNumber {
            get {
                return ResourceManager.GetString("ControllerPortGroupMaintenance_SiteNumber", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMove_ApplyAdd {
            get {
                return ResourceManager.GetString("ControllerPortGroupMove_ApplyAdd", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMove_ApplyRemove {
            get {
                return ResourceManager.GetString("ControllerPortGroupMove_ApplyRemove", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMove_ChangesMadeCaption {
            get {
                return ResourceManager.GetString("ControllerPortGroupMove_ChangesMadeCaption", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMove_ChangesMadeQuestion {
            get {
                return ResourceManager.GetString("ControllerPortGroupMove_ChangesMadeQuestion", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMove_RemovePortCaption {
            get {
                return ResourceManager.GetString("ControllerPortGroupMove_RemovePortCaption", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMove_RemovePortQuestion {
            get {
                return ResourceManager.GetString("ControllerPortGroupMove_RemovePortQuestion", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMove_Site {
            get {
                return ResourceManager.GetString("ControllerPortGroupMove_Site", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMove_TitleAdd {
            get {
                return ResourceManager.GetString("ControllerPortGroupMove_TitleAdd", resourceCulture);
            }
        }
        
        public static string ControllerPortGroupMove_TitleRemove {
            get {
                return ResourceManager.GetString("ControllerPortGroupMove_TitleRemove", resourceCulture);
            }
        }
        
        public static string Counter_Boolean_ActiveHigh {
            get {
                return ResourceManager.GetString("Counter_Boolean_ActiveHigh", resourceCulture);
            }
        }
        
        public static string Counter_Boolean_ActiveLow {
            get {
                return ResourceManager.GetString("Counter_Boolean_ActiveLow", resourceCulture);
            }
        }
        
        public static string Counter_Category_ActivePulse {
            get {
                return ResourceManager.GetString("Counter_Category_ActivePulse", resourceCulture);
            }
        }
        
        public static string Counter_Category_Connection {
            get {
                return ResourceManager.GetString("Counter_Category_Connection", resourceCulture);
            }
        }
        
        public static string Counter_Category_General {
            get {
                return ResourceManager.GetString("Counter_Category_General", resourceCulture);
            }
        }
        
        public static string Counter_Category_InactivePulse {
            get {
                return ResourceManager.GetString("Counter_Category_InactivePulse", resourceCulture);
            }
        }
        
        public static string Counter_Description_Active {
            get {
                return ResourceManager.GetString("Counter_Description_Active", resourceCulture);
            }
        }
        
        public static string Counter_Description_ActiveSampleRate {
            get {
                return ResourceManager.GetString("Counter_Description_ActiveSampleRate", resourceCulture);
            }
        }
        
        public static string Counter_Description_ActiveSamples {
            get {
                return ResourceManager.GetString("Counter_Description_ActiveSamples", resourceCulture);
            }
        }
        
        public static string Counter_Description_Category {
            get {
                return ResourceManager.GetString("Counter_Description_Category", resourceCulture);
            }
        }
        
        public static string Counter_Description_ControllerId {
            get {
                return ResourceManager.GetString("Counter_Description_ControllerId", resourceCulture);
            }
        }
        
        public static string Counter_Description_CountReportThreshold {
            get {
                return ResourceManager.GetString("Counter_Description_CountReportThreshold", resourceCulture);
            }
        }
        
        public static string Counter_Description_DeviceId {
            get {
                return ResourceManager.GetString("Counter_Description_DeviceId", resourceCulture);
            }
        }
        
        public static string Counter_Description_DeviceType {
            get {
                return ResourceManager.GetString("Counter_Description_DeviceType", resourceCulture);
            }
        }
        
        public static string Counter_Description_EnableCounterChange {
            get {
                return ResourceManager.GetString("Counter_Description_EnableCounterChange", resourceCulture);
            }
        }
        
        public static string Counter_Description_InactiveSampleRate {
            get {
                return ResourceManager.GetString("Counter_Description_InactiveSampleRate", resourceCulture);
            }
        }
        
        public static string Counter_Description_Trigger {
            get {
                return ResourceManager.GetString("Counter_Description_Trigger", resourceCulture);
            }
        }
        
        public static string Counter_Display_Active {
            get {
                return ResourceManager.GetString("Counter_Display_Active", resourceCulture);
            }
        }
        
        public static string Counter_Display_ActiveSampleRate {
            get {
                return ResourceManager.GetString("Counter_Display_ActiveSampleRate", resourceCulture);
            }
        }
        
        public static string Counter_Display_ActiveSamples {
            get {
                return ResourceManager.GetString("Counter_Display_ActiveSamples", resourceCulture);
            }
        }
        
        public static string Counter_Display_Category {
            get {
                return ResourceManager.GetString("Counter_Display_Category", resourceCulture);
            }
        }
        
        public static string Counter_Display_ControllerId {
            get {
                return ResourceManager.GetString("Counter_Display_ControllerId", resourceCulture);
            }
        }
        
        public static string Counter_Display_CountReportThreshold {
            get {
                return ResourceManager.GetString("Counter_Display_CountReportThreshold", resourceCulture);
            }
        }
        
        public static string Counter_Display_DeviceId {
            get {
                return ResourceManager.GetString("Counter_Display_DeviceId", resourceCulture);
            }
        }
        
        public static string Counter_Display_DeviceType {
            get {
                return ResourceManager.GetString("Counter_Display_DeviceType", resourceCulture);
            }
        }
        
        public static string Counter_Display_EnableCounterChange {
            get {
                return ResourceManager.GetString("Counter_Display_EnableCounterChange", resourceCulture);
            }
        }
        
        public static string Counter_Display_InactiveSampleRate {
            get {
                return ResourceManager.GetString("Counter_Display_InactiveSampleRate", resourceCulture);
            }
        }
        
        public static string Counter_Display_InactiveSamples {
            get {
                return ResourceManager.GetString("Counter_Display_InactiveSamples", resourceCulture);
            }
        }
        
        public static string Counter_Display_Trigger {
            get {
                return ResourceManager.GetString("Counter_Display_Trigger", resourceCulture);
            }
        }
        
        public static string Counter_Enum_CounterCategory_AreaPeopleCounter {
            get {
                return ResourceManager.GetString("Counter_Enum_CounterCategory_AreaPeopleCounter", resourceCulture);
            }
        }
        
        public static string Counter_Enum_CounterCategory_CardCounter {
            get {
                return ResourceManager.GetString("Counter_Enum_CounterCategory_CardCounter", resourceCulture);
            }
        }
        
        public static string Counter_Enum_CounterCategory_NormalPulseCounter {
            get {
                return ResourceManager.GetString("Counter_Enum_CounterCategory_NormalPulseCounter", resourceCulture);
            }
        }
        
        public static string Counter_Enum_SampleRate_HundredMicrosecond {
            get {
                return ResourceManager.GetString("Counter_Enum_SampleRate_HundredMicrosecond", resourceCulture);
            }
        }
        
        public static string Counter_Enum_SampleRate_HundredMillisecond {
            get {
                return ResourceManager.GetString("Counter_Enum_SampleRate_HundredMillisecond", resourceCulture);
            }
        }
        
        public static string Counter_Enum_SampleRate_OneMillisecond {
            get {
                return ResourceManager.GetString("Counter_Enum_SampleRate_OneMillisecond", resourceCulture);
            }
        }
        
        public static string Counter_Enum_SampleRate_TenMillisecond {
            get {
                return ResourceManager.GetString("Counter_Enum_SampleRate_TenMillisecond", resourceCulture);
            }
        }
        
        public static string Counter_Error_NoAreaSet {
            get {
                return ResourceManager.GetString("Counter_Error_NoAreaSet", resourceCulture);
            }
        }
        
        public static string Counter_Error_NoTriggerSet {
            get {
                return ResourceManager.GetString("Counter_Error_NoTriggerSet", resourceCulture);
            }
        }
        
        public static string Counter_Error_PhysicalIdNotSet {
            get {
                return ResourceManager.GetString("Counter_Error_PhysicalIdNotSet", resourceCulture);
            }
        }
        
        public static string Counter_Error_PhysicalIdUsed {
            get {
                return ResourceManager.GetString("Counter_Error_PhysicalIdUsed", resourceCulture);
            }
        }
        
        public static string Counter_FormatMessage_PhysicalIdUsed {
            get {
                return ResourceManager.GetString("Counter_FormatMessage_PhysicalIdUsed", resourceCulture);
            }
        }
        
        public static string Counter_TypeConverter_DuplicatedLogicalId {
            get {
                return ResourceManager.GetString("Counter_TypeConverter_DuplicatedLogicalId", resourceCulture);
            }
        }
        
        public static string Counter_TypeConverter_Error {
            get {
                return ResourceManager.GetString("Counter_TypeConverter_Error", resourceCulture);
            }
        }
        
        public static string CounterEventFilter_Isolate {
            get {
                return ResourceManager.GetString("CounterEventFilter_Isolate", resourceCulture);
            }
        }
        
        public static string CounterEventFilter_Offline {
            get {
                return ResourceManager.GetString("CounterEventFilter_Offline", resourceCulture);
            }
        }
        
        public static string CounterEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("CounterEventFilter_ShortStatus", resourceCulture);
            }
        }
        
        public static string CounterEventFilter_Status {
            get {
                return ResourceManager.GetString("CounterEventFilter_Status", resourceCulture);
            }
        }
        
        public static string CounterEventFilter_Tamper {
            get {
                return ResourceManager.GetString("CounterEventFilter_Tamper", resourceCulture);
            }
        }
        
        public static string CounterEventFilter_ValueChange {
            get {
                return ResourceManager.GetString("CounterEventFilter_ValueChange", resourceCulture);
            }
        }
        
        public static string CustomProperty_BooleanType {
            get {
                return ResourceManager.GetString("CustomProperty_BooleanType", resourceCulture);
            }
        }
        
        public static string CustomProperty_DuplicateName {
            get {
                return ResourceManager.GetString("CustomProperty_DuplicateName", resourceCulture);
            }
        }
        
        public static string CustomProperty_EmptyName {
            get {
                return ResourceManager.GetString("CustomProperty_EmptyName", resourceCulture);
            }
        }
        
        public static string CustomProperty_IntegerType {
            get {
                return ResourceManager.GetString("CustomProperty_IntegerType", resourceCulture);
            }
        }
        
        public static string CustomProperty_StringType {
            get {
                return ResourceManager.GetString("CustomProperty_StringType", resourceCulture);
            }
        }
        
        public static string D25NetworkPort {
            get {
                return ResourceManager.GetString("D25NetworkPort", resourceCulture);
            }
        }
        
        public static string D9RapPort {
            get {
                return ResourceManager.GetString("D9RapPort", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_btnSearch_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_btnSearch_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_DateTimePeriod_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_DateTimePeriod_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_Days_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_Days_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_Hours_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_Hours_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_lblAnd_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_lblAnd_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_lblBetween_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_lblBetween_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_lblFrom_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_lblFrom_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_lblFromDate_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_lblFromDate_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_lblRoleName_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_lblRoleName_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_lblSearchLimit_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_lblSearchLimit_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_lblTo_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_lblTo_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_lblToDate_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_lblToDate_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_lblUserName_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_lblUserName_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_Minutes_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_Minutes_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_Months_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_Months_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_NoOfPeriods_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_NoOfPeriods_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_SearchOptionLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_SearchOptionLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_TimeFrame_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_TimeFrame_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_Title {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_AuditInfo_Weeks_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_AuditInfo_Weeks_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_TemplateUser_AssignButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_TemplateUser_AssignButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_TemplateUser_AssignedUsersLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_TemplateUser_AssignedUsersLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_TemplateUser_AvailableUsersLabel_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_TemplateUser_AvailableUsersLabel_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_TemplateUser_CancelButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_TemplateUser_CancelButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_TemplateUser_RemoveButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_TemplateUser_RemoveButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_TemplateUser_SaveButton_Text {
            get {
                return ResourceManager.GetString("Dashboard_Admin_TemplateUser_SaveButton_Text", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_TemplateUser_Title {
            get {
                return ResourceManager.GetString("Dashboard_Admin_TemplateUser_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Admin_UserMaintenance_ContextMenu_Configure {
            get {
                return ResourceManager.GetString("Dashboard_Admin_UserMaintenance_ContextMenu_Configure", resourceCulture);
            }
        }
    }
}
