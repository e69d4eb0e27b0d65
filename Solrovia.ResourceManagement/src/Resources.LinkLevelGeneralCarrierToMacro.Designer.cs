namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {

        public static string LinkLevelGeneralCarrierProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelGeneralCarrierProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelGeneralCarrierProtocol_Description_GeneralCarrierOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelGeneralCarrierProtocol_Description_GeneralCarrierOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelGeneralCarrierProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelGeneralCarrierProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelGeneralCarrierProtocol_Display_GeneralCarrierOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelGeneralCarrierProtocol_Display_GeneralCarrierOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelGeneralCommsProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelGeneralCommsProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelGeneralCommsProtocol_Description_GeneralCommsOverSerialGeneralParameter {
            get {
                return ResourceManager.GetString("LinkLevelGeneralCommsProtocol_Description_GeneralCommsOverSerialGeneralParameter", resourceCulture);
            }
        }

        public static string LinkLevelGeneralCommsProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelGeneralCommsProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelGeneralCommsProtocol_Display_GeneralCommsOverSerialGeneralParameter {
            get {
                return ResourceManager.GetString("LinkLevelGeneralCommsProtocol_Display_GeneralCommsOverSerialGeneralParameter", resourceCulture);
            }
        }

        public static string LinkLevelGentProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelGentProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelGentProtocol_Description_GentOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelGentProtocol_Description_GentOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelGentProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelGentProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelGentProtocol_Display_GentOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelGentProtocol_Display_GentOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelInovonicsProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelInovonicsProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelInovonicsProtocol_Description_InovonicsGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelInovonicsProtocol_Description_InovonicsGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelInovonicsProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelInovonicsProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelInovonicsProtocol_Display_InovonicsGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelInovonicsProtocol_Display_InovonicsGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelInovonicsProtocol_Error_MaximumIdleTime {
            get {
                return ResourceManager.GetString("LinkLevelInovonicsProtocol_Error_MaximumIdleTime", resourceCulture);
            }
        }

        public static string LinkLevelIrisProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelIrisProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelIrisProtocol_Description_IrisOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelIrisProtocol_Description_IrisOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelIrisProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelIrisProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelIrisProtocol_Display_IrisOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelIrisProtocol_Display_IrisOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelLanMacProtocol_Description_EthernetDriver {
            get {
                return ResourceManager.GetString("LinkLevelLanMacProtocol_Description_EthernetDriver", resourceCulture);
            }
        }

        public static string LinkLevelLanMacProtocol_Description_LanMacLevel {
            get {
                return ResourceManager.GetString("LinkLevelLanMacProtocol_Description_LanMacLevel", resourceCulture);
            }
        }

        public static string LinkLevelLanMacProtocol_Display_EthernetDriver {
            get {
                return ResourceManager.GetString("LinkLevelLanMacProtocol_Display_EthernetDriver", resourceCulture);
            }
        }

        public static string LinkLevelLanMacProtocol_Display_LanMacLevel {
            get {
                return ResourceManager.GetString("LinkLevelLanMacProtocol_Display_LanMacLevel", resourceCulture);
            }
        }

        public static string LinkLevelLikonProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelLikonProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelModbusProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelModbusProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelModbusProtocol_Description_DvrOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelModbusProtocol_Description_DvrOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelModbusProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelModbusProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelModbusProtocol_Display_DvrOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelModbusProtocol_Display_DvrOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelPagerProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelPagerProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelPagerProtocol_Description_PagerOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelPagerProtocol_Description_PagerOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelPagerProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelPagerProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelPagerProtocol_Display_PagerOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelPagerProtocol_Display_PagerOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelPcpProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelPcpProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelPcpProtocol_Description_SerialCommunicationGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelPcpProtocol_Description_SerialCommunicationGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelPcpProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelPcpProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelPcpProtocol_Display_SerialCommunicationGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelPcpProtocol_Display_SerialCommunicationGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelPointToPointProtocol_Description_AsynchronousDriverParameter {
            get {
                return ResourceManager.GetString("LinkLevelPointToPointProtocol_Description_AsynchronousDriverParameter", resourceCulture);
            }
        }

        public static string LinkLevelPointToPointProtocol_Description_PppGeneralParameter {
            get {
                return ResourceManager.GetString("LinkLevelPointToPointProtocol_Description_PppGeneralParameter", resourceCulture);
            }
        }

        public static string LinkLevelPointToPointProtocol_Display_AsynchronousDriverParameter {
            get {
                return ResourceManager.GetString("LinkLevelPointToPointProtocol_Display_AsynchronousDriverParameter", resourceCulture);
            }
        }

        public static string LinkLevelPointToPointProtocol_Display_PppGeneralParameter {
            get {
                return ResourceManager.GetString("LinkLevelPointToPointProtocol_Display_PppGeneralParameter", resourceCulture);
            }
        }

        public static string LinkLevelPrinterProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelPrinterProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelPrinterProtocol_Description_PrinterOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelPrinterProtocol_Description_PrinterOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelPrinterProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelPrinterProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelPrinterProtocol_Display_PrinterOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelPrinterProtocol_Display_PrinterOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelVelveroProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelVelveroProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelVelveroProtocol_Description_VelveroOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelVelveroProtocol_Description_VelveroOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelVelveroProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelVelveroProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelVelveroProtocol_Display_VelveroOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelVelveroProtocol_Display_VelveroOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelVelveroProtocol_Error_MaximumIdleTime {
            get {
                return ResourceManager.GetString("LinkLevelVelveroProtocol_Error_MaximumIdleTime", resourceCulture);
            }
        }

        public static string LinkLevelTimeconAccessProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelTimeconAccessProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelTimeconAccessProtocol_Description_TimeconOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelTimeconAccessProtocol_Description_TimeconOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelTimeconAccessProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelTimeconAccessProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelTimeconAccessProtocol_Display_TimeconOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelTimeconAccessProtocol_Display_TimeconOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelWyrelessAccessProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelWyrelessAccessProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelWyrelessAccessProtocol_Description_WyrelessOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelWyrelessAccessProtocol_Description_WyrelessOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LinkLevelWyrelessAccessProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelWyrelessAccessProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }

        public static string LinkLevelWyrelessAccessProtocol_Display_WyrelessOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelWyrelessAccessProtocol_Display_WyrelessOverSerialGeneralParameterSetting", resourceCulture);
            }
        }

        public static string LogInfo_FullTimeRange {
            get {
                return ResourceManager.GetString("LogInfo_FullTimeRange", resourceCulture);
            }
        }

        public static string LogInfo_InvalidTimeRange {
            get {
                return ResourceManager.GetString("LogInfo_InvalidTimeRange", resourceCulture);
            }
        }

        public static string LogInfo_TimeInterval {
            get {
                return ResourceManager.GetString("LogInfo_TimeInterval", resourceCulture);
            }
        }

        public static string LogInfo_Title {
            get {
                return ResourceManager.GetString("LogInfo_Title", resourceCulture);
            }
        }

        public static string LogInfo_Collecting_Log_Info {
            get {
                return ResourceManager.GetString("LogInfo_Collecting_Log_Info", resourceCulture);
            }
        }

        public static string LogInfo_Collecting_Logs {
            get {
                return ResourceManager.GetString("LogInfo_Collecting_Logs", resourceCulture);
            }
        }

        public static string LiveLog_Title {
            get {
                return ResourceManager.GetString("LiveLog_Title", resourceCulture);
            }
        }

        public static string LiveLog_LblLevel {
            get {
                return ResourceManager.GetString("LiveLog_LblLevel", resourceCulture);
            }
        }

        public static string LiveLog_LblComponents {
            get {
                return ResourceManager.GetString("LiveLog_LblComponents", resourceCulture);
            }
        }

        public static string LiveLog_Levels_ToolTip {
            get {
                return ResourceManager.GetString("LiveLog_Levels_ToolTip", resourceCulture);
            }
        }

        public static string LiveLog_Components_ToolTip {
            get {
                return ResourceManager.GetString("LiveLog_Components_ToolTip", resourceCulture);
            }
        }

        public static string LiveLog_Clear_ToolTip {
            get {
                return ResourceManager.GetString("LiveLog_Clear_ToolTip", resourceCulture);
            }
        }

        public static string LiveLog_Pause {
            get {
                return ResourceManager.GetString("LiveLog_Pause", resourceCulture);
            }
        }

        public static string LiveLog_Pause_ToolTip {
            get {
                return ResourceManager.GetString("LiveLog_Pause_ToolTip", resourceCulture);
            }
        }

        public static string LiveLog_Resume {
            get {
                return ResourceManager.GetString("LiveLog_Resume", resourceCulture);
            }
        }

        public static string LiveLog_Resume_ToolTip {
            get {
                return ResourceManager.GetString("LiveLog_Resume_ToolTip", resourceCulture);
            }
        }

        public static string LogLevel_Getting_Log_Level {
            get {
                return ResourceManager.GetString("LogLevel_Getting_Log_Level", resourceCulture);
            }
        }

        public static string LogLevel_Level {
            get {
                return ResourceManager.GetString("LogLevel_Level", resourceCulture);
            }
        }

        public static string LogLevel_Level_Debug {
            get {
                return ResourceManager.GetString("LogLevel_Level_Debug", resourceCulture);
            }
        }

        public static string LogLevel_Level_Error {
            get {
                return ResourceManager.GetString("LogLevel_Level_Error", resourceCulture);
            }
        }

        public static string LogLevel_Level_Fatal {
            get {
                return ResourceManager.GetString("LogLevel_Level_Fatal", resourceCulture);
            }
        }

        public static string LogLevel_Level_Info {
            get {
                return ResourceManager.GetString("LogLevel_Level_Info", resourceCulture);
            }
        }

        public static string LogLevel_Level_Warning {
            get {
                return ResourceManager.GetString("LogLevel_Level_Warning", resourceCulture);
            }
        }

        public static string LogLevel_Setting_Log_Level {
            get {
                return ResourceManager.GetString("LogLevel_Setting_Log_Level", resourceCulture);
            }
        }

        public static string LogLevel_Title {
            get {
                return ResourceManager.GetString("LogLevel_Title", resourceCulture);
            }
        }

        public static string LogOn_PasswordExpiredReset {
            get {
                return ResourceManager.GetString("LogOn_PasswordExpiredReset", resourceCulture);
            }
        }

        public static string LogOn_PasswordExpiredResetTitle {
            get {
                return ResourceManager.GetString("LogOn_PasswordExpiredResetTitle", resourceCulture);
            }
        }

        public static string LoopOperationMode_Enum_EnableMaster {
            get {
                return ResourceManager.GetString("LoopOperationMode_Enum_EnableMaster", resourceCulture);
            }
        }

        public static string LoopOperationMode_Enum_EnableSlave {
            get {
                return ResourceManager.GetString("LoopOperationMode_Enum_EnableSlave", resourceCulture);
            }
        }

        public static string LoopOperationMode_Enum_None {
            get {
                return ResourceManager.GetString("LoopOperationMode_Enum_None", resourceCulture);
            }
        }

        public static string MacFlag_Description_IeeeFramingEnabled {
            get {
                return ResourceManager.GetString("MacFlag_Description_IeeeFramingEnabled", resourceCulture);
            }
        }

        public static string MacFlag_Description_LlcTestFrameSendingInhibited {
            get {
                return ResourceManager.GetString("MacFlag_Description_LlcTestFrameSendingInhibited", resourceCulture);
            }
        }

        public static string MacFlag_Description_MacAddressParameterEnabled {
            get {
                return ResourceManager.GetString("MacFlag_Description_MacAddressParameterEnabled", resourceCulture);
            }
        }

        public static string MacFlag_Description_SendingOfIPFiltersTo105XAdaptorDisabled {
            get {
                return ResourceManager.GetString("MacFlag_Description_SendingOfIPFiltersTo105XAdaptorDisabled", resourceCulture);
            }
        }

        public static string MacFlag_Description_SendingOfRarpMsgsEnabled {
            get {
                return ResourceManager.GetString("MacFlag_Description_SendingOfRarpMsgsEnabled", resourceCulture);
            }
        }

        public static string MacFlag_Description_TokenRingSourceRoutingEnabled {
            get {
                return ResourceManager.GetString("MacFlag_Description_TokenRingSourceRoutingEnabled", resourceCulture);
            }
        }

        public static string MacFlag_Description_TokenRingSpeedIs16Mbit {
            get {
                return ResourceManager.GetString("MacFlag_Description_TokenRingSpeedIs16Mbit", resourceCulture);
            }
        }

        public static string MacFlag_Display_IeeeFramingEnabled {
            get {
                return ResourceManager.GetString("MacFlag_Display_IeeeFramingEnabled", resourceCulture);
            }
        }

        public static string MacFlag_Display_LlcTestFrameSendingInhibited {
            get {
                return ResourceManager.GetString("MacFlag_Display_LlcTestFrameSendingInhibited", resourceCulture);
            }
        }

        public static string MacFlag_Display_MacAddressParameterEnabled {
            get {
                return ResourceManager.GetString("MacFlag_Display_MacAddressParameterEnabled", resourceCulture);
            }
        }

        public static string MacFlag_Display_SendingOfIPFiltersTo105XAdaptorDisabled {
            get {
                return ResourceManager.GetString("MacFlag_Display_SendingOfIPFiltersTo105XAdaptorDisabled", resourceCulture);
            }
        }

        public static string MacFlag_Display_SendingOfRarpMsgsEnabled {
            get {
                return ResourceManager.GetString("MacFlag_Display_SendingOfRarpMsgsEnabled", resourceCulture);
            }
        }

        public static string MacFlag_Display_TokenRingSourceRoutingEnabled {
            get {
                return ResourceManager.GetString("MacFlag_Display_TokenRingSourceRoutingEnabled", resourceCulture);
            }
        }

        public static string MacFlag_Display_TokenRingSpeedIs16Mbit {
            get {
                return ResourceManager.GetString("MacFlag_Display_TokenRingSpeedIs16Mbit", resourceCulture);
            }
        }

        public static string Macro_Category_Rules {
            get {
                return ResourceManager.GetString("Macro_Category_Rules", resourceCulture);
            }
        }

        public static string Macro_Description_ControllerId {
            get {
                return ResourceManager.GetString("Macro_Description_ControllerId", resourceCulture);
            }
        }

        public static string Macro_Description_Description {
            get {
                return ResourceManager.GetString("Macro_Description_Description", resourceCulture);
            }
        }

        public static string Macro_Description_Enabled {
            get {
                return ResourceManager.GetString("Macro_Description_Enabled", resourceCulture);
            }
        }

        public static string Macro_Description_Occurrence {
            get {
                return ResourceManager.GetString("Macro_Description_Occurrence", resourceCulture);
            }
        }

        public static string Macro_Description_PhysicalId {
            get {
                return ResourceManager.GetString("Macro_Description_PhysicalId", resourceCulture);
            }
        }

        public static string Macro_Description_Rules {
            get {
                return ResourceManager.GetString("Macro_Description_Rules", resourceCulture);
            }
        }

        public static string Macro_Display_Description {
            get {
                return ResourceManager.GetString("Macro_Display_Description", resourceCulture);
            }
        }

        public static string Macro_Display_Enabled {
            get {
                return ResourceManager.GetString("Macro_Display_Enabled", resourceCulture);
            }
        }

        public static string Macro_Display_Occurrence {
            get {
                return ResourceManager.GetString("Macro_Display_Occurrence", resourceCulture);
            }
        }

        public static string Macro_Display_PhysicalId {
            get {
                return ResourceManager.GetString("Macro_Display_PhysicalId", resourceCulture);
            }
        }

        public static string Macro_Display_Rules {
            get {
                return ResourceManager.GetString("Macro_Display_Rules", resourceCulture);
            }
        }

        public static string Macro_Enum_CameraActionCategory_LiveTransmission {
            get {
                return ResourceManager.GetString("Macro_Enum_CameraActionCategory_LiveTransmission", resourceCulture);
            }
        }

        public static string Macro_Enum_CameraActionCategory_LocalOutput {
            get {
                return ResourceManager.GetString("Macro_Enum_CameraActionCategory_LocalOutput", resourceCulture);
            }
        }

        public static string Macro_Enum_CameraActionCategory_None {
            get {
                return ResourceManager.GetString("Macro_Enum_CameraActionCategory_None", resourceCulture);
            }
        }

        public static string Macro_Enum_CameraActionCategory_WriteToDisk {
            get {
                return ResourceManager.GetString("Macro_Enum_CameraActionCategory_WriteToDisk", resourceCulture);
            }
        }

        public static string Macro_Enum_CardStatusType_Block {
            get {
                return ResourceManager.GetString("Macro_Enum_CardStatusType_Block", resourceCulture);
            }
        }

        public static string Macro_Enum_CardStatusType_LiveTransmission {
            get {
                return ResourceManager.GetString("Macro_Enum_CardStatusType_LiveTransmission", resourceCulture);
            }
        }

        public static string Macro_Enum_CardStatusType_LocalOutput {
            get {
                return ResourceManager.GetString("Macro_Enum_CardStatusType_LocalOutput", resourceCulture);
            }
        }

        public static string Macro_Enum_CardStatusType_None {
            get {
                return ResourceManager.GetString("Macro_Enum_CardStatusType_None", resourceCulture);
            }
        }

        public static string Macro_Enum_CardStatusType_Unblock {
            get {
                return ResourceManager.GetString("Macro_Enum_CardStatusType_Unblock", resourceCulture);
            }
        }

        public static string Macro_Enum_CardStatusType_WriteToDisk {
            get {
                return ResourceManager.GetString("Macro_Enum_CardStatusType_WriteToDisk", resourceCulture);
            }
        }

        public static string Macro_Enum_ControllerActionCategory_BackupReportMode {
            get {
                return ResourceManager.GetString("Macro_Enum_ControllerActionCategory_BackupReportMode", resourceCulture);
            }
        }

        public static string Macro_Enum_ControllerActionCategory_LocalPorts {
            get {
                return ResourceManager.GetString("Macro_Enum_ControllerActionCategory_LocalPorts", resourceCulture);
            }
        }

        public static string Macro_Enum_ControllerActionCategory_None {
            get {
                return ResourceManager.GetString("Macro_Enum_ControllerActionCategory_None", resourceCulture);
            }
        }

        public static string Macro_Enum_DoorActionCategory_Contact {
            get {
                return ResourceManager.GetString("Macro_Enum_DoorActionCategory_Contact", resourceCulture);
            }
        }

        public static string Macro_Enum_DoorActionCategory_Egress {
            get {
                return ResourceManager.GetString("Macro_Enum_DoorActionCategory_Egress", resourceCulture);
            }
        }

        public static string Macro_Enum_DoorActionCategory_Interlock {
            get {
                return ResourceManager.GetString("Macro_Enum_DoorActionCategory_Interlock", resourceCulture);
            }
        }

        public static string Macro_Enum_DoorActionCategory_None {
            get {
                return ResourceManager.GetString("Macro_Enum_DoorActionCategory_None", resourceCulture);
            }
        }

        public static string Macro_Enum_KeypadActionCategory_Lockout {
            get {
                return ResourceManager.GetString("Macro_Enum_KeypadActionCategory_Lockout", resourceCulture);
            }
        }

        public static string Macro_Enum_KeypadActionCategory_None {
            get {
                return ResourceManager.GetString("Macro_Enum_KeypadActionCategory_None", resourceCulture);
            }
        }

        public static string Macro_Enum_KeypadActionCategory_Sonalert {
            get {
                return ResourceManager.GetString("Macro_Enum_KeypadActionCategory_Sonalert", resourceCulture);
            }
        }

        public static string Macro_Enum_PowerSupplyStatus_ACFailed {
            get {
                return ResourceManager.GetString("Macro_Enum_PowerSupplyStatus_ACFailed", resourceCulture);
            }
        }

        public static string Macro_Enum_PowerSupplyStatus_Battery {
            get {
                return ResourceManager.GetString("Macro_Enum_PowerSupplyStatus_Battery", resourceCulture);
            }
        }

        public static string Macro_Enum_PowerSupplyStatus_FuseFailed {
            get {
                return ResourceManager.GetString("Macro_Enum_PowerSupplyStatus_FuseFailed", resourceCulture);
            }
        }

        public static string Macro_Enum_PowerSupplyStatus_NoBattery {
            get {
                return ResourceManager.GetString("Macro_Enum_PowerSupplyStatus_NoBattery", resourceCulture);
            }
        }

        public static string Macro_Enum_PowerSupplyStatus_None {
            get {
                return ResourceManager.GetString("Macro_Enum_PowerSupplyStatus_None", resourceCulture);
            }
        }

        public static string Macro_Enum_PowerSupplyStatus_Offline {
            get {
                return ResourceManager.GetString("Macro_Enum_PowerSupplyStatus_Offline", resourceCulture);
            }
        }

        public static string Macro_Enum_PowerSupplyStatus_Tamper {
            get {
                return ResourceManager.GetString("Macro_Enum_PowerSupplyStatus_Tamper", resourceCulture);
            }
        }

        public static string Macro_Enum_PowerSupplyStatus_TemperatureFailed {
            get {
                return ResourceManager.GetString("Macro_Enum_PowerSupplyStatus_TemperatureFailed", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_Buzzer {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_Buzzer", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_ExtendAccess {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_ExtendAccess", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_GreenLed {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_GreenLed", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_None {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_None", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_Passback {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_Passback", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_PinOverride {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_PinOverride", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_RedLed {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_RedLed", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_Restore {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_Restore", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_SystemId {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_SystemId", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_TimeZone {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_TimeZone", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderActionCategory_Unlock {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderActionCategory_Unlock", resourceCulture);
            }
        }

        public static string Macro_Enum_ReaderResetType_LatchedAlarms {
            get {
                return ResourceManager.GetString("Macro_Enum_ReaderResetType_LatchedAlarms", resourceCulture);
            }
        }
    }
}
