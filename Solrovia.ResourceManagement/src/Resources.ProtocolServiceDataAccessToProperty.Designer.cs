namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string ProtocolServiceDataAccess_Error_PortGroupContainsDifferentConnectionTypes {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortGroupContainsDifferentConnectionTypes", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_PortGroupContainsDifferentPortTypes {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortGroupContainsDifferentPortTypes", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_PortInUse {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortInUse", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_PortUpdated {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_PortUpdated", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_VersionError {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_VersionError", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDataAccess_Error_WrongPortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceDataAccess_Error_WrongPortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderAllowIncoming {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderAllowIncoming", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderAllowOutgoing {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderAllowOutgoing", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderControllerPortGroupId {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderControllerPortGroupId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderDataTransferAllowed {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderDataTransferAllowed", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderDeliveryType {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderDeliveryType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderHeartbeatTypeLogicalId {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderHeartbeatTypeLogicalId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderHighEventsPreferred {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderHighEventsPreferred", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderIdleDisconnectTime {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderIdleDisconnectTime", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderLogicalId {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderLogicalId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderLowEventsAllowed {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderLowEventsAllowed", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderLowEventsCount {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderLowEventsCount", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderMetric {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderMetric", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderNote {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderNote", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderObjectName {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderObjectName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderPortGroupId {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderPortGroupId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderResponseTimeoutTicks {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderResponseTimeoutTicks", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_DetailGridHeaderRetryTimeTicks {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_DetailGridHeaderRetryTimeTicks", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_Site {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_Site", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetail_SiteRange {
            get {
                return ResourceManager.GetString("ProtocolServiceDetail_SiteRange", resourceCulture);
            }
        }
        
        public static string ProtocolServiceDetails {
            get {
                return ResourceManager.GetString("ProtocolServiceDetails", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ControllerPortGroupConnectionError_MetricInvalid {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ControllerPortGroupConnectionError_MetricInvalid", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ControllerPortGroupConnectionError_UndefinedComponentId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ControllerPortGroupConnectionError_UndefinedComponentId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ControllerPortGroupError_LogicalId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ControllerPortGroupError_LogicalId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_AcceptCalls {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_AcceptCalls", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_AckTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_AckTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_AddressMappingTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_AddressMappingTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_ControllerOffset {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_ControllerOffset", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_ControllerPortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_ControllerPortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_CustomSubscriptionTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_CustomSubscriptionTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DeliveryType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DeliveryType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DialoutPrefix {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DialoutPrefix", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DialupConfig {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DialupConfig", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DialupIs1075 {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DialupIs1075", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DialupPortName {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DialupPortName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DigitalReceiverProtocolTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DigitalReceiverProtocolTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DigitalReceiverToOpenSolroviaConversionTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DigitalReceiverToOpenSolroviaConversionTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DigitalRXAcknowledgeHeartbeatResponse {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DigitalRXAcknowledgeHeartbeatResponse", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DigitalRXHeartbeatMessage {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DigitalRXHeartbeatMessage", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DigitalRXHeartbeatResponseMessage {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DigitalRXHeartbeatResponseMessage", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DigitalRXReceiverType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DigitalRXReceiverType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DigitalRXRetries {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DigitalRXRetries", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_DigitalRXSendHeartbeat {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_DigitalRXSendHeartbeat", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_EpcpAddress {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_EpcpAddress", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_EpcpDeviceType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_EpcpDeviceType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_EpcpPollFrequencyConnected {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_EpcpPollFrequencyConnected", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_EpcpPollFrequencyDisconnected {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_EpcpPollFrequencyDisconnected", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_EpcpPortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_EpcpPortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_EpcpResponseTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_EpcpResponseTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_EpcpRetries {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_EpcpRetries", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_IdleTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_IdleTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_InterMessageTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_InterMessageTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_LineNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_LineNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_LinkProtocol {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_LinkProtocol", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_ListeningTcpIPAddress {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_ListeningTcpIPAddress", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_ListeningTcpIPPortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_ListeningTcpIPPortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_MaxConnectionTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_MaxConnectionTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_MessageTTL {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_MessageTTL", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_IxneDexAddressMappingTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_IxneDexAddressMappingTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_IxneDexId1 {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_IxneDexId1", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_IxneDexId2 {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_IxneDexId2", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_IxneDexSystemName {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_IxneDexSystemName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_IxneDexToOpenSolroviaTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_IxneDexToOpenSolroviaTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_NetworkType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_NetworkType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_NodeId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_NodeId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_NodeType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_NodeType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_ObjectName {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_ObjectName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_OpenSolroviaIdleTime {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_OpenSolroviaIdleTime", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_OpenSolroviaKeepAliveIndefinitely {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_OpenSolroviaKeepAliveIndefinitely", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_OpenSolroviaKeepAliveTime {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_OpenSolroviaKeepAliveTime", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_OpenSolroviaRetries {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_OpenSolroviaRetries", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_OpenSolroviaTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_OpenSolroviaTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_OpenSolroviaToDigitalReceiverConversionTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_OpenSolroviaToDigitalReceiverConversionTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_OpenSolroviaToIxneDexTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_OpenSolroviaToIxneDexTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_OpenSolroviaToRedcareConversionTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_OpenSolroviaToRedcareConversionTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_ZendenexPortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_ZendenexPortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_PermanentDeviceNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_PermanentDeviceNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_PermanentDeviceType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_PermanentDeviceType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_PhoneNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_PhoneNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_PhysicalProtocol {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_PhysicalProtocol", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_PollFrequencyInMilliseconds {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_PollFrequencyInMilliseconds", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_PortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_PortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_PortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_PortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_Priority {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_Priority", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_ReceiverNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_ReceiverNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_RedcareAddressMappingTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_RedcareAddressMappingTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_RedcareMessageFieldDelimiter {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_RedcareMessageFieldDelimiter", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_RedcarePinEncoding {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_RedcarePinEncoding", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_RedcarePinStatusDelimiter {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_RedcarePinStatusDelimiter", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_RedcareRadix {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_RedcareRadix", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_RedcareToOpenSolroviaConversionTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_RedcareToOpenSolroviaConversionTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_RegionId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_RegionId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_ResponseTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_ResponseTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_ResponseTimeoutInMilliseconds {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_ResponseTimeoutInMilliseconds", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_SerialOverIPConnectionID {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_SerialOverIPConnectionID", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_SerialOverIPPassphrase {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_SerialOverIPPassphrase", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_SerialPortBaudRate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_SerialPortBaudRate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_SerialPortDataBits {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_SerialPortDataBits", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_SerialPortName {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_SerialPortName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_SerialPortParity {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_SerialPortParity", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_SerialPortStopBits {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_SerialPortStopBits", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_SessionProtocol {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_SessionProtocol", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_TcpIpAddress {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_TcpIpAddress", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_TcpIpPortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_TcpIpPortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_TransmitDelay {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_TransmitDelay", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Description_UseTrace {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Description_UseTrace", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_DigitalReceiverFormat {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_DigitalReceiverFormat", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_DigitalReceiverLink {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_DigitalReceiverLink", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_AcceptCalls {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_AcceptCalls", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_AckTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_AckTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_AddressMappingTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_AddressMappingTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_CommonConfig {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_CommonConfig", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ControllerOffset {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ControllerOffset", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ControllerPortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ControllerPortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ControllerPortGroupConnection {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ControllerPortGroupConnection", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_CustomSubscriptionTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_CustomSubscriptionTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DeliveryType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DeliveryType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DialoutPrefix {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DialoutPrefix", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DialupConfig {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DialupConfig", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DialupConfigTimeouts {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DialupConfigTimeouts", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DialupIs1075 {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DialupIs1075", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DialupPortName {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DialupPortName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DigitalReceiverConversion {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DigitalReceiverConversion", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DigitalReceiverProtocolTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DigitalReceiverProtocolTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DigitalReceiverToOpenSolroviaConversionTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DigitalReceiverToOpenSolroviaConversionTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DigitalRX {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DigitalRX", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DigitalRXAcknowledgeHeartbeatResponse {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DigitalRXAcknowledgeHeartbeatResponse", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DigitalRXHeartbeatMessage {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DigitalRXHeartbeatMessage", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DigitalRXHeartbeatResponseMessage {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DigitalRXHeartbeatResponseMessage", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DigitalRXReceiverType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DigitalRXReceiverType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DigitalRXRetries {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DigitalRXRetries", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_DigitalRXSendHeartbeat {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_DigitalRXSendHeartbeat", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_Epcp {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_Epcp", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_EpcpAddress {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_EpcpAddress", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_EpcpDeviceType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_EpcpDeviceType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_EpcpPollFrequencyConnected {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_EpcpPollFrequencyConnected", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_EpcpPollFrequencyDisconnected {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_EpcpPollFrequencyDisconnected", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_EpcpPortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_EpcpPortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_EpcpResponseTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_EpcpResponseTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_EpcpRetries {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_EpcpRetries", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ExternalApplication {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ExternalApplication", resourceCulture);
            }
        }
    }
}
