namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string ProtocolServiceProperty_Display_IdleTimeoutInMilliseconds {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_IdleTimeoutInMilliseconds", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_IdleTimeoutInMinutes {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_IdleTimeoutInMinutes", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_InterMessageTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_InterMessageTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_LineNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_LineNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_LinkProtocol {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_LinkProtocol", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ListeningTcpIPAddress {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ListeningTcpIPAddress", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ListeningTcpIPPortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ListeningTcpIPPortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_MaxConnectionTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_MaxConnectionTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_MessageTTL {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_MessageTTL", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_IxneDex {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_IxneDex", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_IxneDexAddressMappingTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_IxneDexAddressMappingTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_IxneDexConversion {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_IxneDexConversion", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_IxneDexId1 {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_IxneDexId1", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_IxneDexId2 {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_IxneDexId2", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_IxneDexSystemName {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_IxneDexSystemName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_IxneDexToOpenSolroviaTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_IxneDexToOpenSolroviaTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_NetworkType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_NetworkType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_NodeId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_NodeId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_NodeType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_NodeType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ObjectName {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ObjectName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolrovia {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolrovia", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolroviaDataTransferRetries {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaDataTransferRetries", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolroviaDataTransferTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaDataTransferTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolroviaIdleTime {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaIdleTime", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolroviaKeepAliveIndefinitely {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaKeepAliveIndefinitely", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolroviaKeepAliveTime {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaKeepAliveTime", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolroviaRetries {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaRetries", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolroviaTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolroviaToDigitalReceiverConversionTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaToDigitalReceiverConversionTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolroviaToIxneDexTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaToIxneDexTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_OpenSolroviaToRedcareConversionTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_OpenSolroviaToRedcareConversionTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_PAC1000 {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_PAC1000", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_Zendenex {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_Zendenex", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ZendenexPortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ZendenexPortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_PermanentDeviceNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_PermanentDeviceNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_PermanentDeviceType {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_PermanentDeviceType", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_PhoneNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_PhoneNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_PhysicalProtocol {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_PhysicalProtocol", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_PollFrequencyInMilliseconds {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_PollFrequencyInMilliseconds", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_PortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_PortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_PortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_PortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_Priority {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_Priority", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ProtocolService {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ProtocolService", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ReceiverNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ReceiverNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_Redcare {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_Redcare", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_RedcareAddressMappingTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_RedcareAddressMappingTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_RedcareConversion {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_RedcareConversion", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_RedcareMessageFieldDelimiter {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_RedcareMessageFieldDelimiter", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_RedcarePinEncoding {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_RedcarePinEncoding", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_RedcarePinStatusDelimiter {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_RedcarePinStatusDelimiter", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_RedcareRadix {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_RedcareRadix", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_RedcareToOpenSolroviaConversionTemplate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_RedcareToOpenSolroviaConversionTemplate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_RegionId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_RegionId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ResponseTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ResponseTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_ResponseTimeoutInMilliseconds {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_ResponseTimeoutInMilliseconds", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_SerialConfig {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_SerialConfig", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_SerialOverIPConnectionID {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_SerialOverIPConnectionID", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_SerialOverIPPassphrase {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_SerialOverIPPassphrase", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_SerialPortBaudRate {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_SerialPortBaudRate", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_SerialPortDataBits {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_SerialPortDataBits", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_SerialPortName {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_SerialPortName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_SerialPortParity {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_SerialPortParity", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_SerialPortStopBits {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_SerialPortStopBits", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_SessionProtocol {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_SessionProtocol", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_TcpIp {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_TcpIp", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_TcpIpAddress {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_TcpIpAddress", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_TcpIpPortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_TcpIpPortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_TransmitDelay {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_TransmitDelay", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Display_UseTrace {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Display_UseTrace", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_EcpcLink {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_EcpcLink", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ExternalApplication_CommandsEvents {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_CommandsEvents", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ExternalApplication_DuplicateLogicalId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_DuplicateLogicalId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ExternalApplication_InvalidClusterId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_InvalidClusterId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ExternalApplication_LogicalId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_LogicalId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ExternalApplication_SerialPort {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_SerialPort", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ExternalApplication_SiteGroupRequired {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_SiteGroupRequired", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ExternalApplication_TcpIPAddress {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_TcpIPAddress", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ExternalApplication_TcpIPPort {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_TcpIPPort", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ExternalApplication_SamePortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_SamePortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_IxneDexFormat {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_IxneDexFormat", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_IxneDexLink {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_IxneDexLink", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_OpenSolroviaSession {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_OpenSolroviaSession", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ZendenexFormat {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ZendenexFormat", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Solrovia8003Format {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Solrovia8003Format", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_AddressMappingTemplateId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_AddressMappingTemplateId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_DialUpPortName {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_DialUpPortName", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_DigitalReceiverProtocolTemplateId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_DigitalReceiverProtocolTemplateId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_DigitalReceiverToOpenSolroviaConversionTemplateId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_DigitalReceiverToOpenSolroviaConversionTemplateId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_EpcpPollFrequencyConnected {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_EpcpPollFrequencyConnected", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_EpcpPollFrequencyConnectedTooSmall {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_EpcpPollFrequencyConnectedTooSmall", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_EpcpPollFrequencyDisconnected {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_EpcpPollFrequencyDisconnected", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_EpcpResponseTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_EpcpResponseTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_General {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_General", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_HeartbeatMessage {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_HeartbeatMessage", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_HeartbeatResponseMessage {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_HeartbeatResponseMessage", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_LogicalId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_LogicalId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_MissingPhoneNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_MissingPhoneNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_OpenSolroviaToDigitalReceiverConversionTemplateId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_OpenSolroviaToDigitalReceiverConversionTemplateId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_ZendenexPortNumber {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_ZendenexPortNumber", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_PollFrequencyConnected {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_PollFrequencyConnected", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_PortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_PortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortError_ResponseTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortError_ResponseTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortGroupError_LogicalId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortGroupError_LogicalId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortGroupError_NameEmpty {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortGroupError_NameEmpty", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_PortGroupError_ResponseTimeout {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_PortGroupError_ResponseTimeout", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ProtocolServiceError_NodeId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ProtocolServiceError_NodeId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_ProtocolServiceError_RegionIdNodeId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_ProtocolServiceError_RegionIdNodeId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_RedcareFormat {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_RedcareFormat", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_RedcareLink {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_RedcareLink", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Warn_NodeId {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Warn_NodeId", resourceCulture);
            }
        }
        
        public static string ProtocolServiceProperty_Warn_NodeIdTitle {
            get {
                return ResourceManager.GetString("ProtocolServiceProperty_Warn_NodeIdTitle", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_ApplicationAddress {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_ApplicationAddress", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_ApplicationType {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_ApplicationType", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_CanReceiveEvents {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_CanReceiveEvents", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_CanSendCommands {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_CanSendCommands", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_ConnectionType {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_ConnectionType", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_ConnectionTypeSettings {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_ConnectionTypeSettings", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_CriticalLevel {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_CriticalLevel", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_DefaultStationId {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_DefaultStationId", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_Description {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_Description", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_Enabled {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_Enabled", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_IPPort {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_IPPort", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_LinkProtocol {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_LinkProtocol", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_LogicalId {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_LogicalId", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_LowerQueueThreshold {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_LowerQueueThreshold", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_MessageFormat {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_MessageFormat", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_Name {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_Name", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_PortGroupId {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_PortGroupId", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_PortId {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_PortId", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_ProtocolServiceLink {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_ProtocolServiceLink", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_QueueSize {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_QueueSize", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_SessionProtocol {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_SessionProtocol", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_SiteGroups {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_SiteGroups", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_SubsystemTag {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_SubsystemTag", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Description_UpperQueueThreshold {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Description_UpperQueueThreshold", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_AccessControl {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_AccessControl", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_ApplicationAddress {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_ApplicationAddress", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_ApplicationType {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_ApplicationType", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_CanReceiveEvents {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_CanReceiveEvents", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_CanSendCommands {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_CanSendCommands", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_CommonConfig {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_CommonConfig", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_Connection {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_Connection", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_ConnectionType {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_ConnectionType", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_ConnectionTypeSettings {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_ConnectionTypeSettings", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_CriticalLevel {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_CriticalLevel", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_DefaultStationId {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_DefaultStationId", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_Description {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_Description", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_Enabled {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_Enabled", resourceCulture);
            }
        }
        
        public static string ProtocolServicePropertyEA_Display_IPPort {
            get {
                return ResourceManager.GetString("ProtocolServicePropertyEA_Display_IPPort", resourceCulture);
            }
        }
    }
}
