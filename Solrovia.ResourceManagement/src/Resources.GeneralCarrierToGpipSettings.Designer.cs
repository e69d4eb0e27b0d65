namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        public static string GeneralCarrierOverSerialGeneralParameter_Display_OfflinePolls {
            get {
                return ResourceManager.GetString("GeneralCarrierOverSerialGeneralParameter_Display_OfflinePolls", resourceCulture);
            }
        }
        public static string GeneralCarrierOverSerialGeneralParameter_Display_OnlinePollDelay {
            get {
                return ResourceManager.GetString("GeneralCarrierOverSerialGeneralParameter_Display_OnlinePollDelay", resourceCulture);
            }
        }
        public static string GeneralCarrierOverSerialGeneralParameter_Display_ResponseTimeout {
            get {
                return ResourceManager.GetString("GeneralCarrierOverSerialGeneralParameter_Display_ResponseTimeout", resourceCulture);
            }
        }
        public static string GeneralCarrierOverSerialGeneralParameter_Display_TransitionPollDelay {
            get {
                return ResourceManager.GetString("GeneralCarrierOverSerialGeneralParameter_Display_TransitionPollDelay", resourceCulture);
            }
        }
        public static string GeneralCarrierOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("GeneralCarrierOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        public static string GeneralCarrierOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("GeneralCarrierOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Description_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Description_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Display_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Display_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_DelimitOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_DelimitOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_DialTimeOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_DialTimeOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_InvalidResponsesOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_InvalidResponsesOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_MaxNaksOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_MaxNaksOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_MaxRetranOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_MaxRetranOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_NoResponsesOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_NoResponsesOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_OfflineDelayOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_OfflineDelayOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_OfflinePollsOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_OfflinePollsOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_OnlineDelayOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_OnlineDelayOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_ResponseTimeoutOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_ResponseTimeoutOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_SccOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_SccOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCarrierSerialGeneralParameter_Error_TransitionDelayOutOfRange {
            get {
                return ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_TransitionDelayOutOfRange", resourceCulture);
            }
        }
        public static string GeneralCommsOverSerialGeneralParameter_Description_CallbackTime {
            get {
                return ResourceManager.GetString("GeneralCommsOverSerialGeneralParameter_Description_CallbackTime", resourceCulture);
            }
        }
        public static string GeneralCommsOverSerialGeneralParameter_Description_GeneralPurposeDriverType {
            get {
                return ResourceManager.GetString("GeneralCommsOverSerialGeneralParameter_Description_GeneralPurposeDriverType", resourceCulture);
            }
        }
        public static string GeneralCommsOverSerialGeneralParameter_Description_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("GeneralCommsOverSerialGeneralParameter_Description_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        public static string GeneralCommsOverSerialGeneralParameter_Display_CallbackTime {
            get {
                return ResourceManager.GetString("GeneralCommsOverSerialGeneralParameter_Display_CallbackTime", resourceCulture);
            }
        }
        public static string GeneralCommsOverSerialGeneralParameter_Display_GeneralPurposeDriverType {
            get {
                return ResourceManager.GetString("GeneralCommsOverSerialGeneralParameter_Display_GeneralPurposeDriverType", resourceCulture);
            }
        }
        public static string GeneralCommsOverSerialGeneralParameter_Display_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("GeneralCommsOverSerialGeneralParameter_Display_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        public static string GeneralCommsOverSerialGeneralParameter_Error_CallbackTime {
            get {
                return ResourceManager.GetString("GeneralCommsOverSerialGeneralParameter_Error_CallbackTime", resourceCulture);
            }
        }
        public static string GeneralCommsOverSerialGeneralParameter_Error_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("GeneralCommsOverSerialGeneralParameter_Error_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        public static string GeneralCommsOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("GeneralCommsOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        public static string GeneralCommsOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("GeneralCommsOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        public static string GeneralException_MethodOperationNotImpl {
            get {
                return ResourceManager.GetString("GeneralException_MethodOperationNotImpl", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_Challenger {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_Challenger", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_DialerInterface {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_DialerInterface", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_DscSerialInterface {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_DscSerialInterface", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_Europlex {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_Europlex", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_GalaxySerialInterface {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_GalaxySerialInterface", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_HisecThorGuard {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_HisecThorGuard", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_InstrotechClockDisplay {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_InstrotechClockDisplay", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_NoDriver {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_NoDriver", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_Sia {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_Sia", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_Stu {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_Stu", resourceCulture);
            }
        }
        public static string GeneralPurposeDriverTypeOption_Enum_TftpLoggingPort {
            get {
                return ResourceManager.GetString("GeneralPurposeDriverTypeOption_Enum_TftpLoggingPort", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Description_NumberOfPanels {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Description_NumberOfPanels", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Description_NumberOfPoints {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Description_NumberOfPoints", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Description_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Description_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Description_WaitingTimeBeforeOffline {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Description_WaitingTimeBeforeOffline", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Display_NumberOfPanels {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Display_NumberOfPanels", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Display_NumberOfPoints {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Display_NumberOfPoints", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Display_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Display_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Display_WaitingTimeBeforeOffline {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Display_WaitingTimeBeforeOffline", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Error_OfflineTimeOutOfRange {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Error_OfflineTimeOutOfRange", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Error_PanelsOutOfRange {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Error_PanelsOutOfRange", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Error_PointsOutOfRange {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Error_PointsOutOfRange", resourceCulture);
            }
        }
        public static string GentOverSerialGeneralParameter_Error_SccOutOfRange {
            get {
                return ResourceManager.GetString("GentOverSerialGeneralParameter_Error_SccOutOfRange", resourceCulture);
            }
        }
        public static string GentOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("GentOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        public static string GentOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("GentOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_Description_GlobalAccessGroupNoFrom {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_Description_GlobalAccessGroupNoFrom", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_Description_GlobalAccessGroupNoTo {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_Description_GlobalAccessGroupNoTo", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_Description_GlobalReaderGroupNoFrom {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_Description_GlobalReaderGroupNoFrom", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_Description_GlobalReaderGroupNoTo {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_Description_GlobalReaderGroupNoTo", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_Description_OperatorNumber {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_Description_OperatorNumber", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_Description_PartitionBit {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_Description_PartitionBit", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_Description_SiteNoFrom {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_Description_SiteNoFrom", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_Description_SiteNoTo {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_Description_SiteNoTo", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_DisplayName_GlobalAccessGroupNoFrom {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_DisplayName_GlobalAccessGroupNoFrom", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_DisplayName_GlobalAccessGroupNoTo {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_DisplayName_GlobalAccessGroupNoTo", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_DisplayName_GlobalReaderGroupNoFrom {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_DisplayName_GlobalReaderGroupNoFrom", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_DisplayName_GlobalReaderGroupNoTo {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_DisplayName_GlobalReaderGroupNoTo", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_DisplayName_SiteNoFrom {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_DisplayName_SiteNoFrom", resourceCulture);
            }
        }
        public static string GlobalAccessGroupsReport_DisplayName_SiteNoTo {
            get {
                return ResourceManager.GetString("GlobalAccessGroupsReport_DisplayName_SiteNoTo", resourceCulture);
            }
        }
        public static string GlobalObjectConverter_None {
            get {
                return ResourceManager.GetString("GlobalObjectConverter_None", resourceCulture);
            }
        }
        public static string GlobalReaderGroupsReport_Description_GlobalReaderGroupNoFrom {
            get {
                return ResourceManager.GetString("GlobalReaderGroupsReport_Description_GlobalReaderGroupNoFrom", resourceCulture);
            }
        }
        public static string GlobalReaderGroupsReport_Description_GlobalReaderGroupNoTo {
            get {
                return ResourceManager.GetString("GlobalReaderGroupsReport_Description_GlobalReaderGroupNoTo", resourceCulture);
            }
        }
        public static string GlobalReaderGroupsReport_Description_OperatorNumber {
            get {
                return ResourceManager.GetString("GlobalReaderGroupsReport_Description_OperatorNumber", resourceCulture);
            }
        }
        public static string GlobalReaderGroupsReport_Description_PartitionBit {
            get {
                return ResourceManager.GetString("GlobalReaderGroupsReport_Description_PartitionBit", resourceCulture);
            }
        }
        public static string GlobalReaderGroupsReport_Description_SiteNoFrom {
            get {
                return ResourceManager.GetString("GlobalReaderGroupsReport_Description_SiteNoFrom", resourceCulture);
            }
        }
        public static string GlobalReaderGroupsReport_Description_SiteNoTo {
            get {
                return ResourceManager.GetString("GlobalReaderGroupsReport_Description_SiteNoTo", resourceCulture);
            }
        }
        public static string GlobalReaderGroupsReport_DisplayName_GlobalReaderGroupNoFrom {
            get {
                return ResourceManager.GetString("GlobalReaderGroupsReport_DisplayName_GlobalReaderGroupNoFrom", resourceCulture);
            }
        }
        public static string GlobalReaderGroupsReport_DisplayName_GlobalReaderGroupNoTo {
            get {
                return ResourceManager.GetString("GlobalReaderGroupsReport_DisplayName_GlobalReaderGroupNoTo", resourceCulture);
            }
        }
        public static string GlobalReaderGroupsReport_DisplayName_SiteNoFrom {
            get {
                return ResourceManager.GetString("GlobalReaderGroupsReport_DisplayName_SiteNoFrom", resourceCulture);
            }
        }
        public static string GlobalReaderGroupsReport_DisplayName_SiteNoTo {
            get {
                return ResourceManager.GetString("GlobalReaderGroupsReport_DisplayName_SiteNoTo", resourceCulture);
            }
        }
        public static string GlobalUser {
            get {
                return ResourceManager.GetString("GlobalUser", resourceCulture);
            }
        }
        public static string GmsEventFilter_Connected {
            get {
                return ResourceManager.GetString("GmsEventFilter_Connected", resourceCulture);
            }
        }
        public static string GmsEventFilter_DialInConnect {
            get {
                return ResourceManager.GetString("GmsEventFilter_DialInConnect", resourceCulture);
            }
        }
        public static string GmsEventFilter_Isolate {
            get {
                return ResourceManager.GetString("GmsEventFilter_Isolate", resourceCulture);
            }
        }
        public static string GmsEventFilter_Offline {
            get {
                return ResourceManager.GetString("GmsEventFilter_Offline", resourceCulture);
            }
        }
        public static string GmsEventFilter_Standby {
            get {
                return ResourceManager.GetString("GmsEventFilter_Standby", resourceCulture);
            }
        }
        public static string GmsEventFilter_WorkstationData {
            get {
                return ResourceManager.GetString("GmsEventFilter_WorkstationData", resourceCulture);
            }
        }
        public static string GmsEventFilter_Xoff {
            get {
                return ResourceManager.GetString("GmsEventFilter_Xoff", resourceCulture);
            }
        }
        public static string GmsEventType_Offline {
            get {
                return ResourceManager.GetString("GmsEventType_Offline", resourceCulture);
            }
        }
        public static string Gpip_Category_AdditionalIPSettings {
            get {
                return ResourceManager.GetString("Gpip_Category_AdditionalIPSettings", resourceCulture);
            }
        }
        public static string Gpip_Category_IPSettings {
            get {
                return ResourceManager.GetString("Gpip_Category_IPSettings", resourceCulture);
            }
        }
        public static string Gpip_Category_Ports {
            get {
                return ResourceManager.GetString("Gpip_Category_Ports", resourceCulture);
            }
        }
        public static string Gpip_ClosingCaption {
            get {
                return ResourceManager.GetString("Gpip_ClosingCaption", resourceCulture);
            }
        }
        public static string Gpip_DeleteCaption {
            get {
                return ResourceManager.GetString("Gpip_DeleteCaption", resourceCulture);
            }
        }
        public static string Gpip_DeleteMessage {
            get {
                return ResourceManager.GetString("Gpip_DeleteMessage", resourceCulture);
            }
        }
        public static string Gpip_Description_AlarmQueue {
            get {
                return ResourceManager.GetString("Gpip_Description_AlarmQueue", resourceCulture);
            }
        }
        public static string Gpip_Description_EncryptedType {
            get {
                return ResourceManager.GetString("Gpip_Description_EncryptedType", resourceCulture);
            }
        }
        public static string Gpip_Description_FetcherPort {
            get {
                return ResourceManager.GetString("Gpip_Description_FetcherPort", resourceCulture);
            }
        }
        public static string Gpip_Description_FetcherServiceIP {
            get {
                return ResourceManager.GetString("Gpip_Description_FetcherServiceIP", resourceCulture);
            }
        }
        public static string Gpip_Description_HeatBeatTime {
            get {
                return ResourceManager.GetString("Gpip_Description_HeatBeatTime", resourceCulture);
            }
        }
        public static string Gpip_Description_IPAddress {
            get {
                return ResourceManager.GetString("Gpip_Description_IPAddress", resourceCulture);
            }
        }
        public static string Gpip_Description_LocalDeviceNumber {
            get {
                return ResourceManager.GetString("Gpip_Description_LocalDeviceNumber", resourceCulture);
            }
        }
        public static string Gpip_Description_LocalPortId {
            get {
                return ResourceManager.GetString("Gpip_Description_LocalPortId", resourceCulture);
            }
        }
        public static string Gpip_Description_LogicalDeviceNumber {
            get {
                return ResourceManager.GetString("Gpip_Description_LogicalDeviceNumber", resourceCulture);
            }
        }
        public static string Gpip_Description_LogOnName {
            get {
                return ResourceManager.GetString("Gpip_Description_LogOnName", resourceCulture);
            }
        }
        public static string Gpip_Description_MacAddress {
            get {
                return ResourceManager.GetString("Gpip_Description_MacAddress", resourceCulture);
            }
        }
        public static string Gpip_Description_PasswordIndex {
            get {
                return ResourceManager.GetString("Gpip_Description_PasswordIndex", resourceCulture);
            }
        }
        public static string Gpip_Description_PollTime {
            get {
                return ResourceManager.GetString("Gpip_Description_PollTime", resourceCulture);
            }
        }
        public static string Gpip_Description_PortOne {
            get {
                return ResourceManager.GetString("Gpip_Description_PortOne", resourceCulture);
            }
        }
        public static string Gpip_Description_PortTwo {
            get {
                return ResourceManager.GetString("Gpip_Description_PortTwo", resourceCulture);
            }
        }
        public static string Gpip_Description_Protocol {
            get {
                return ResourceManager.GetString("Gpip_Description_Protocol", resourceCulture);
            }
        }
        public static string Gpip_Description_ProtocolObject {
            get {
                return ResourceManager.GetString("Gpip_Description_ProtocolObject", resourceCulture);
            }
        }
        public static string Gpip_Description_SupervisedTime {
            get {
                return ResourceManager.GetString("Gpip_Description_SupervisedTime", resourceCulture);
            }
        }
        public static string Gpip_Description_Timestamp {
            get {
                return ResourceManager.GetString("Gpip_Description_Timestamp", resourceCulture);
            }
        }
        public static string Gpip_Description_TransportLayerProtocolType {
            get {
                return ResourceManager.GetString("Gpip_Description_TransportLayerProtocolType", resourceCulture);
            }
        }
        public static string Gpip_Display_AlarmQueue {
            get {
                return ResourceManager.GetString("Gpip_Display_AlarmQueue", resourceCulture);
            }
        }
        public static string Gpip_Display_EncryptedType {
            get {
                return ResourceManager.GetString("Gpip_Display_EncryptedType", resourceCulture);
            }
        }
        public static string Gpip_Display_FetcherPort {
            get {
                return ResourceManager.GetString("Gpip_Display_FetcherPort", resourceCulture);
            }
        }
        public static string Gpip_Display_FetcherServiceIP {
            get {
                return ResourceManager.GetString("Gpip_Display_FetcherServiceIP", resourceCulture);
            }
        }
        public static string Gpip_Display_HeatBeatTime {
            get {
                return ResourceManager.GetString("Gpip_Display_HeatBeatTime", resourceCulture);
            }
        }
        public static string Gpip_Display_IPAddress {
            get {
                return ResourceManager.GetString("Gpip_Display_IPAddress", resourceCulture);
            }
        }
        public static string Gpip_Display_LocalDeviceNumber {
            get {
                return ResourceManager.GetString("Gpip_Display_LocalDeviceNumber", resourceCulture);
            }
        }
        public static string Gpip_Display_LocalPortId {
            get {
                return ResourceManager.GetString("Gpip_Display_LocalPortId", resourceCulture);
            }
        }
        public static string Gpip_Display_LogicalDeviceNumber {
            get {
                return ResourceManager.GetString("Gpip_Display_LogicalDeviceNumber", resourceCulture);
            }
        }
        public static string Gpip_Display_LogOnName {
            get {
                return ResourceManager.GetString("Gpip_Display_LogOnName", resourceCulture);
            }
        }
        public static string Gpip_Display_MacAddress {
            get {
                return ResourceManager.GetString("Gpip_Display_MacAddress", resourceCulture);
            }
        }
        public static string Gpip_Display_PasswordIndex {
            get {
                return ResourceManager.GetString("Gpip_Display_PasswordIndex", resourceCulture);
            }
        }
        public static string Gpip_Display_PollTime {
            get {
                return ResourceManager.GetString("Gpip_Display_PollTime", resourceCulture);
            }
        }
        public static string Gpip_Display_PortOne {
            get {
                return ResourceManager.GetString("Gpip_Display_PortOne", resourceCulture);
            }
        }
        public static string Gpip_Display_PortTwo {
            get {
                return ResourceManager.GetString("Gpip_Display_PortTwo", resourceCulture);
            }
        }
        public static string Gpip_Display_Protocol {
            get {
                return ResourceManager.GetString("Gpip_Display_Protocol", resourceCulture);
            }
        }
        public static string Gpip_Display_ProtocolObject {
            get {
                return ResourceManager.GetString("Gpip_Display_ProtocolObject", resourceCulture);
            }
        }
        public static string Gpip_Display_SecondIPAddress {
            get {
                return ResourceManager.GetString("Gpip_Display_SecondIPAddress", resourceCulture);
            }
        }
        public static string Gpip_Display_SupervisedTime {
            get {
                return ResourceManager.GetString("Gpip_Display_SupervisedTime", resourceCulture);
            }
        }
        public static string Gpip_Display_Timestamp {
            get {
                return ResourceManager.GetString("Gpip_Display_Timestamp", resourceCulture);
            }
        }
        public static string Gpip_Display_TransportLayerProtocolType {
            get {
                return ResourceManager.GetString("Gpip_Display_TransportLayerProtocolType", resourceCulture);
            }
        }
        public static string Gpip_Error_ContactId_IpAddress {
            get {
                return ResourceManager.GetString("Gpip_Error_ContactId_IpAddress", resourceCulture);
            }
        }
        public static string Gpip_Error_EyeLock_FetcherPort {
            get {
                return ResourceManager.GetString("Gpip_Error_EyeLock_FetcherPort", resourceCulture);
            }
        }
        public static string Gpip_Error_EyeLock_FetcherServiceIP {
            get {
                return ResourceManager.GetString("Gpip_Error_EyeLock_FetcherServiceIP", resourceCulture);
            }
        }
        public static string Gpip_Error_EyeLock_LogicalDeviceNumber {
            get {
                return ResourceManager.GetString("Gpip_Error_EyeLock_LogicalDeviceNumber", resourceCulture);
            }
        }
        public static string Gpip_Error_EyeLock_PollTime {
            get {
                return ResourceManager.GetString("Gpip_Error_EyeLock_PollTime", resourceCulture);
            }
        }
        public static string Gpip_Error_GpipInovonics_LocalDeviceNumber {
            get {
                return ResourceManager.GetString("Gpip_Error_GpipInovonics_LocalDeviceNumber", resourceCulture);
            }
        }
        public static string Gpip_Error_GpipInovonics_SupervisedTime {
            get {
                return ResourceManager.GetString("Gpip_Error_GpipInovonics_SupervisedTime", resourceCulture);
            }
        }
        public static string Gpip_Error_GpipOnSafe_LogOnName {
            get {
                return ResourceManager.GetString("Gpip_Error_GpipOnSafe_LogOnName", resourceCulture);
            }
        }
        public static string Gpip_Error_GpipSeriesLock_LogOnName {
            get {
                return ResourceManager.GetString("Gpip_Error_GpipSeriesLock_LogOnName", resourceCulture);
            }
        }
        public static string GPip_Error_InvalidIpAddress {
            get {
                return ResourceManager.GetString("GPip_Error_InvalidIpAddress", resourceCulture);
            }
        }
        public static string Gpip_Error_LocalPortId {
            get {
                return ResourceManager.GetString("Gpip_Error_LocalPortId", resourceCulture);
            }
        }
        public static string Gpip_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("Gpip_Error_NoLogicalId", resourceCulture);
            }
        }
        public static string Gpip_Error_NoSiteId {
            get {
                return ResourceManager.GetString("Gpip_Error_NoSiteId", resourceCulture);
            }
        }
        public static string Gpip_Error_PortOne {
            get {
                return ResourceManager.GetString("Gpip_Error_PortOne", resourceCulture);
            }
        }
        public static string Gpip_Error_PortTwo {
            get {
                return ResourceManager.GetString("Gpip_Error_PortTwo", resourceCulture);
            }
        }
        public static string Gpip_TypeConverter_FifteenIntervalError {
            get {
                return ResourceManager.GetString("Gpip_TypeConverter_FifteenIntervalError", resourceCulture);
            }
        }
        public static string Gpip_TypeConverter_FiveIntervalError {
            get {
                return ResourceManager.GetString("Gpip_TypeConverter_FiveIntervalError", resourceCulture);
            }
        }
        public static string Gpip_TypeConverter_InvalidTimeSpanError {
            get {
                return ResourceManager.GetString("Gpip_TypeConverter_InvalidTimeSpanError", resourceCulture);
            }
        }
        public static string Gpip_TypeConverter_Warning {
            get {
                return ResourceManager.GetString("Gpip_TypeConverter_Warning", resourceCulture);
            }
        }
        public static string Gpip_UnsavedWarning {
            get {
                return ResourceManager.GetString("Gpip_UnsavedWarning", resourceCulture);
            }
        }
        public static string GpipSettings_btnReferencedBy {
            get {
                return ResourceManager.GetString("GpipSettings_btnReferencedBy", resourceCulture);
            }
        }
    }
}
