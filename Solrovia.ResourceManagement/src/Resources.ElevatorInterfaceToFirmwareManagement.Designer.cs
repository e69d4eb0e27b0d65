namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string ElevatorInterfaceOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        
        public static string ElevatorInterfaceOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        public static string EmcsParameter_Description_SleepTimeBetweenRetries {
            get {
                return ResourceManager.GetString("EmcsParameter_Description_SleepTimeBetweenRetries", resourceCulture);
            }
        }
        
        public static string EmcsParameter_Description_TimeBetweenRetries {
            get {
                return ResourceManager.GetString("EmcsParameter_Description_TimeBetweenRetries", resourceCulture);
            }
        }
        
        public static string EmcsParameter_Display_SleepTimeBetweenRetries {
            get {
                return ResourceManager.GetString("EmcsParameter_Display_SleepTimeBetweenRetries", resourceCulture);
            }
        }
        
        public static string EmcsParameter_Display_TimeBetweenRetries {
            get {
                return ResourceManager.GetString("EmcsParameter_Display_TimeBetweenRetries", resourceCulture);
            }
        }
        
        public static string EmcsParameter_Error_MaxSleepTimeBetweenRetries {
            get {
                return ResourceManager.GetString("EmcsParameter_Error_MaxSleepTimeBetweenRetries", resourceCulture);
            }
        }
        
        public static string EmcsParameter_Error_MaxTimeBetweenRetries {
            get {
                return ResourceManager.GetString("EmcsParameter_Error_MaxTimeBetweenRetries", resourceCulture);
            }
        }
        
        public static string EncodingTypeModes_Enum_Cts {
            get {
                return ResourceManager.GetString("EncodingTypeModes_Enum_Cts", resourceCulture);
            }
        }
        
        public static string EncodingTypeModes_Enum_Dcd {
            get {
                return ResourceManager.GetString("EncodingTypeModes_Enum_Dcd", resourceCulture);
            }
        }
        
        public static string EncodingTypeModes_Enum_Rts {
            get {
                return ResourceManager.GetString("EncodingTypeModes_Enum_Rts", resourceCulture);
            }
        }
        
        public static string EpcpOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("EpcpOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        
        public static string EpcpOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("EpcpOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        public static string Error_Conversion_From {
            get {
                return ResourceManager.GetString("Error_Conversion_From", resourceCulture);
            }
        }
        
        public static string Error_DirectoryContents_AccessDenied {
            get {
                return ResourceManager.GetString("Error_DirectoryContents_AccessDenied", resourceCulture);
            }
        }
        
        public static string Error_DirectoryContents_Unknown {
            get {
                return ResourceManager.GetString("Error_DirectoryContents_Unknown", resourceCulture);
            }
        }
        
        public static string Error_FilteredDirectoryContents {
            get {
                return ResourceManager.GetString("Error_FilteredDirectoryContents", resourceCulture);
            }
        }
        
        public static string Error_FilteredDirectoryContents_SelectNode {
            get {
                return ResourceManager.GetString("Error_FilteredDirectoryContents_SelectNode", resourceCulture);
            }
        }
        
        public static string Error_InvalidInput {
            get {
                return ResourceManager.GetString("Error_InvalidInput", resourceCulture);
            }
        }
        
        public static string Error_MachineShares_AccessDenied {
            get {
                return ResourceManager.GetString("Error_MachineShares_AccessDenied", resourceCulture);
            }
        }
        
        public static string Error_MachineShares_ConnectionError {
            get {
                return ResourceManager.GetString("Error_MachineShares_ConnectionError", resourceCulture);
            }
        }
        
        public static string Error_MachineShares_Unknown {
            get {
                return ResourceManager.GetString("Error_MachineShares_Unknown", resourceCulture);
            }
        }
        
        public static string Error_MaxLength {
            get {
                return ResourceManager.GetString("Error_MaxLength", resourceCulture);
            }
        }
        
        public static string Error_NullInput {
            get {
                return ResourceManager.GetString("Error_NullInput", resourceCulture);
            }
        }
        
        public static string Error_Range {
            get {
                return ResourceManager.GetString("Error_Range", resourceCulture);
            }
        }
        
        public static string Error_Report_FailedOnGetAvailableModes {
            get {
                return ResourceManager.GetString("Error_Report_FailedOnGetAvailableModes", resourceCulture);
            }
        }
        
        public static string Ethernet1Port {
            get {
                return ResourceManager.GetString("Ethernet1Port", resourceCulture);
            }
        }
        
        public static string Ethernet2Port {
            get {
                return ResourceManager.GetString("Ethernet2Port", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Description_EnableFullDuplexOperation {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Description_EnableFullDuplexOperation", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Description_EnableLinkHeartbeatPulses {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Description_EnableLinkHeartbeatPulses", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Description_EnableSqe {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Description_EnableSqe", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Description_OperateInPromiscuousMode {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Description_OperateInPromiscuousMode", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Description_Persistence {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Description_Persistence", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Description_ReceiverBufferSize {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Description_ReceiverBufferSize", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Description_TimeToResetScc {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Description_TimeToResetScc", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Display_EnableFullDuplexOperation {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Display_EnableFullDuplexOperation", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Display_EnableLinkHeartbeatPulses {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Display_EnableLinkHeartbeatPulses", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Display_EnableSqe {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Display_EnableSqe", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Display_OperateInPromiscuousMode {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Display_OperateInPromiscuousMode", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Display_Persistence {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Display_Persistence", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Display_ReceiverBufferSize {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Display_ReceiverBufferSize", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Display_TimeToResetScc {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Display_TimeToResetScc", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Error_Persistence {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Error_Persistence", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Error_ReceiverBufferSize {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Error_ReceiverBufferSize", resourceCulture);
            }
        }
        
        public static string EthernetDriverParameter_Error_TimeToResetScc {
            get {
                return ResourceManager.GetString("EthernetDriverParameter_Error_TimeToResetScc", resourceCulture);
            }
        }
        
        public static string EventManagementReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("EventManagementReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string EventManagementReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("EventManagementReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string EventManagementReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("EventManagementReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string EventManagementReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("EventManagementReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string EventRealizedByOperatorReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("EventRealizedByOperatorReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string EventRealizedByOperatorReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("EventRealizedByOperatorReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string EventRealizedByOperatorReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("EventRealizedByOperatorReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string EventRealizedByOperatorReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("EventRealizedByOperatorReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string Expansion1Port {
            get {
                return ResourceManager.GetString("Expansion1Port", resourceCulture);
            }
        }
        
        public static string Expansion2Port {
            get {
                return ResourceManager.GetString("Expansion2Port", resourceCulture);
            }
        }
        
        public static string Expansion3Port {
            get {
                return ResourceManager.GetString("Expansion3Port", resourceCulture);
            }
        }
        
        public static string Expansion4Port {
            get {
                return ResourceManager.GetString("Expansion4Port", resourceCulture);
            }
        }
        
        public static string Expansion5Port {
            get {
                return ResourceManager.GetString("Expansion5Port", resourceCulture);
            }
        }
        
        public static string Expansion6Port {
            get {
                return ResourceManager.GetString("Expansion6Port", resourceCulture);
            }
        }
        
        public static string Expressions {
            get {
                return ResourceManager.GetString("Expressions", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_Description_TimeFrom {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_Description_TimeFrom", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_Description_TimeTo {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_Description_TimeTo", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_Description_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_DisplayName_TimeFrom {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_DisplayName_TimeFrom", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_DisplayName_TimeTo {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_DisplayName_TimeTo", resourceCulture);
            }
        }
        
        public static string ExternalAlarmReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("ExternalAlarmReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string ExternalApplicationDataAccess_Error_VersionIncorrect {
            get {
                return ResourceManager.GetString("ExternalApplicationDataAccess_Error_VersionIncorrect", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_Description_TimeFrom {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_Description_TimeFrom", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_Description_TimeTo {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_Description_TimeTo", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_Description_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_DisplayName_TimeFrom {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_DisplayName_TimeFrom", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_DisplayName_TimeTo {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_DisplayName_TimeTo", resourceCulture);
            }
        }
        
        public static string ExternalInternalCommsAlarmReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("ExternalInternalCommsAlarmReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_Description_TimeFrom {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_Description_TimeFrom", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_Description_TimeTo {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_Description_TimeTo", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_Description_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_DisplayName_TimeFrom {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_DisplayName_TimeFrom", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_DisplayName_TimeTo {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_DisplayName_TimeTo", resourceCulture);
            }
        }
        
        public static string ExternalIsolateReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("ExternalIsolateReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }
        
        public static string FailoverClusterRank_Elected {
            get {
                return ResourceManager.GetString("FailoverClusterRank_Elected", resourceCulture);
            }
        }
        
        public static string FailoverClusterRank_Primary {
            get {
                return ResourceManager.GetString("FailoverClusterRank_Primary", resourceCulture);
            }
        }
        
        public static string FailoverClusterRank_Standby {
            get {
                return ResourceManager.GetString("FailoverClusterRank_Standby", resourceCulture);
            }
        }
        
        public static string FailoverClusterRank_Unknown {
            get {
                return ResourceManager.GetString("FailoverClusterRank_Unknown", resourceCulture);
            }
        }
        
        public static string FailoverServerStatus_Active {
            get {
                return ResourceManager.GetString("FailoverServerStatus_Active", resourceCulture);
            }
        }
        
        public static string FailoverServerStatus_Degraded {
            get {
                return ResourceManager.GetString("FailoverServerStatus_Degraded", resourceCulture);
            }
        }
        
        public static string FailoverServerStatus_NoHeartbeat {
            get {
                return ResourceManager.GetString("FailoverServerStatus_NoHeartbeat", resourceCulture);
            }
        }
        
        public static string Filter_CopyOf {
            get {
                return ResourceManager.GetString("Filter_CopyOf", resourceCulture);
            }
        }
        
        public static string Filter_FilterIsUsed {
            get {
                return ResourceManager.GetString("Filter_FilterIsUsed", resourceCulture);
            }
        }
        
        public static string Filter_InvalidFilterName {
            get {
                return ResourceManager.GetString("Filter_InvalidFilterName", resourceCulture);
            }
        }
        
        public static string Filter_InvalidUserInput {
            get {
                return ResourceManager.GetString("Filter_InvalidUserInput", resourceCulture);
            }
        }
        
        public static string FilterOption_Error_SavingFilter {
            get {
                return ResourceManager.GetString("FilterOption_Error_SavingFilter", resourceCulture);
            }
        }
        
        public static string FilterProvider_Error_Retrieve {
            get {
                return ResourceManager.GetString("FilterProvider_Error_Retrieve", resourceCulture);
            }
        }
        
        public static string FilterProvider_Error_RetrieveDefault {
            get {
                return ResourceManager.GetString("FilterProvider_Error_RetrieveDefault", resourceCulture);
            }
        }
        
        public static string FilterSetting_And {
            get {
                return ResourceManager.GetString("FilterSetting_And", resourceCulture);
            }
        }
        
        public static string FilterSetting_Between {
            get {
                return ResourceManager.GetString("FilterSetting_Between", resourceCulture);
            }
        }
        
        public static string FilterSetting_DialogCaption {
            get {
                return ResourceManager.GetString("FilterSetting_DialogCaption", resourceCulture);
            }
        }
        
        public static string FilterSetting_EqualTo {
            get {
                return ResourceManager.GetString("FilterSetting_EqualTo", resourceCulture);
            }
        }
        
        public static string FilterSetting_Error_InvalidInput {
            get {
                return ResourceManager.GetString("FilterSetting_Error_InvalidInput", resourceCulture);
            }
        }
        
        public static string FilterSetting_General_Description {
            get {
                return ResourceManager.GetString("FilterSetting_General_Description", resourceCulture);
            }
        }
        
        public static string FilterSetting_GreaterThan {
            get {
                return ResourceManager.GetString("FilterSetting_GreaterThan", resourceCulture);
            }
        }
        
        public static string FilterSetting_GreaterThanOrEqual {
            get {
                return ResourceManager.GetString("FilterSetting_GreaterThanOrEqual", resourceCulture);
            }
        }
        
        public static string FilterSetting_LessThan {
            get {
                return ResourceManager.GetString("FilterSetting_LessThan", resourceCulture);
            }
        }
        
        public static string FilterSetting_LessThanOrEqual {
            get {
                return ResourceManager.GetString("FilterSetting_LessThanOrEqual", resourceCulture);
            }
        }
        
        public static string FilterSetting_Like {
            get {
                return ResourceManager.GetString("FilterSetting_Like", resourceCulture);
            }
        }
        
        public static string FilterSetting_OneOf {
            get {
                return ResourceManager.GetString("FilterSetting_OneOf", resourceCulture);
            }
        }
        
        public static string FilterSetting_OperatorHeader {
            get {
                return ResourceManager.GetString("FilterSetting_OperatorHeader", resourceCulture);
            }
        }
        
        public static string FilterSetting_PropertyHeader {
            get {
                return ResourceManager.GetString("FilterSetting_PropertyHeader", resourceCulture);
            }
        }
        
        public static string FilterSetting_SiteName_Description {
            get {
                return ResourceManager.GetString("FilterSetting_SiteName_Description", resourceCulture);
            }
        }
        
        public static string FilterSetting_SiteNumber_Description {
            get {
                return ResourceManager.GetString("FilterSetting_SiteNumber_Description", resourceCulture);
            }
        }
        
        public static string FilterSetting_ValueHeader {
            get {
                return ResourceManager.GetString("FilterSetting_ValueHeader", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_ActiveComponent {
            get {
                return ResourceManager.GetString("FirebirdManagement_ActiveComponent", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_ApplicationServer {
            get {
                return ResourceManager.GetString("FirebirdManagement_ApplicationServer", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_CannotCommunicate {
            get {
                return ResourceManager.GetString("FirebirdManagement_CannotCommunicate", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_CannotStartBecauseNotInStoppedState {
            get {
                return ResourceManager.GetString("FirebirdManagement_CannotStartBecauseNotInStoppedState", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_CannotStopBecauseInStoppedState {
            get {
                return ResourceManager.GetString("FirebirdManagement_CannotStopBecauseInStoppedState", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_CannotStopBecauseOfTimeout {
            get {
                return ResourceManager.GetString("FirebirdManagement_CannotStopBecauseOfTimeout", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_ClusterLabel {
            get {
                return ResourceManager.GetString("FirebirdManagement_ClusterLabel", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_ComponentExtendedState {
            get {
                return ResourceManager.GetString("FirebirdManagement_ComponentExtendedState", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_ComponentLinkState {
            get {
                return ResourceManager.GetString("FirebirdManagement_ComponentLinkState", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_Configuration {
            get {
                return ResourceManager.GetString("FirebirdManagement_Configuration", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_Database {
            get {
                return ResourceManager.GetString("FirebirdManagement_Database", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_DeleteComponent {
            get {
                return ResourceManager.GetString("FirebirdManagement_DeleteComponent", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_LoggingLevelCombo {
            get {
                return ResourceManager.GetString("FirebirdManagement_LoggingLevelCombo", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_LoggingLevelLabel {
            get {
                return ResourceManager.GetString("FirebirdManagement_LoggingLevelLabel", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_MessageBus {
            get {
                return ResourceManager.GetString("FirebirdManagement_MessageBus", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_MessageBusSnapshot {
            get {
                return ResourceManager.GetString("FirebirdManagement_MessageBusSnapshot", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_NoComponents {
            get {
                return ResourceManager.GetString("FirebirdManagement_NoComponents", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_PriorityLabel {
            get {
                return ResourceManager.GetString("FirebirdManagement_PriorityLabel", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_PriorityLists {
            get {
                return ResourceManager.GetString("FirebirdManagement_PriorityLists", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_ProtocolService {
            get {
                return ResourceManager.GetString("FirebirdManagement_ProtocolService", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_ReportManager {
            get {
                return ResourceManager.GetString("FirebirdManagement_ReportManager", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_RestartComponent {
            get {
                return ResourceManager.GetString("FirebirdManagement_RestartComponent", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_RestartedComponent {
            get {
                return ResourceManager.GetString("FirebirdManagement_RestartedComponent", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_SetPriority {
            get {
                return ResourceManager.GetString("FirebirdManagement_SetPriority", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_StartComponent {
            get {
                return ResourceManager.GetString("FirebirdManagement_StartComponent", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_StartedComponent {
            get {
                return ResourceManager.GetString("FirebirdManagement_StartedComponent", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_StopComponent {
            get {
                return ResourceManager.GetString("FirebirdManagement_StopComponent", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_StoppedComponent {
            get {
                return ResourceManager.GetString("FirebirdManagement_StoppedComponent", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_TotalComponents {
            get {
                return ResourceManager.GetString("FirebirdManagement_TotalComponents", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_ZoomIn {
            get {
                return ResourceManager.GetString("FirebirdManagement_ZoomIn", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_ZoomOut {
            get {
                return ResourceManager.GetString("FirebirdManagement_ZoomOut", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_DeletePublication {
            get {
                return ResourceManager.GetString("FirebirdManagement_DeletePublication", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_CreatePublication {
            get {
                return ResourceManager.GetString("FirebirdManagement_CreatePublication", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_DeleteSubscription {
            get {
                return ResourceManager.GetString("FirebirdManagement_DeleteSubscription", resourceCulture);
            }
        }
        
        public static string FirebirdManagement_CreateSubscription {
            get {
                return ResourceManager.GetString("FirebirdManagement_CreateSubscription", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Btn_Reset {
            get {
                return ResourceManager.GetString("FirmwareManagement_Btn_Reset", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_CurrentFirmware {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_CurrentFirmware", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_DesiredFirmware {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_DesiredFirmware", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_DesiredFirmwareStandby {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_DesiredFirmwareStandby", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_Inconflict {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_Inconflict", resourceCulture);
            }
        }
    }
}
