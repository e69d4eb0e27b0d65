namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string Password_ExpireWarning {
            get {
                return ResourceManager.GetString("Password_ExpireWarning", resourceCulture);
            }
        }
        
        public static string Password_ExpireWarningTitle {
            get {
                return ResourceManager.GetString("Password_ExpireWarningTitle", resourceCulture);
            }
        }
        
        public static string Password_Updated {
            get {
                return ResourceManager.GetString("Password_Updated", resourceCulture);
            }
        }
        
        public static string Password_Updated_Title {
            get {
                return ResourceManager.GetString("Password_Updated_Title", resourceCulture);
            }
        }
        
        public static string Password_Validation_CouldNotObtainRules {
            get {
                return ResourceManager.GetString("Password_Validation_CouldNotObtainRules", resourceCulture);
            }
        }
        
        public static string Password_Validation_DoNotMatch {
            get {
                return ResourceManager.GetString("Password_Validation_DoNotMatch", resourceCulture);
            }
        }
        
        public static string Password_Validation_NotLongEnough {
            get {
                return ResourceManager.GetString("Password_Validation_NotLongEnough", resourceCulture);
            }
        }
        
        public static string Password_Validation_OneDigitOneChar {
            get {
                return ResourceManager.GetString("Password_Validation_OneDigitOneChar", resourceCulture);
            }
        }
        
        public static string Password_Validation_OneOfEach {
            get {
                return ResourceManager.GetString("Password_Validation_OneOfEach", resourceCulture);
            }
        }
        
        public static string Password_Validation_OneUpperOneLower {
            get {
                return ResourceManager.GetString("Password_Validation_OneUpperOneLower", resourceCulture);
            }
        }
        
        public static string Password_Validation_Title {
            get {
                return ResourceManager.GetString("Password_Validation_Title", resourceCulture);
            }
        }

        public static string PcpOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("PcpOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }

        public static string PcpOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("PcpOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }

        public static string PeerParameter_Description_FilterSetting {
            get {
                return ResourceManager.GetString("PeerParameter_Description_FilterSetting", resourceCulture);
            }
        }

        public static string PeerParameter_Description_IpAddress {
            get {
                return ResourceManager.GetString("PeerParameter_Description_IpAddress", resourceCulture);
            }
        }

        public static string PeerParameter_Description_IsMaster {
            get {
                return ResourceManager.GetString("PeerParameter_Description_IsMaster", resourceCulture);
            }
        }

        public static string PeerParameter_Description_LocalPortId {
            get {
                return ResourceManager.GetString("PeerParameter_Description_LocalPortId", resourceCulture);
            }
        }

        public static string PeerParameter_Description_SendToAllPort {
            get {
                return ResourceManager.GetString("PeerParameter_Description_SendToAllPort", resourceCulture);
            }
        }

        public static string PeerParameter_Display_FilterSetting {
            get {
                return ResourceManager.GetString("PeerParameter_Display_FilterSetting", resourceCulture);
            }
        }

        public static string PeerParameter_Display_IpAddress {
            get {
                return ResourceManager.GetString("PeerParameter_Display_IpAddress", resourceCulture);
            }
        }

        public static string PeerParameter_Display_IsMaster {
            get {
                return ResourceManager.GetString("PeerParameter_Display_IsMaster", resourceCulture);
            }
        }

        public static string PeerParameter_Display_LocalPortId {
            get {
                return ResourceManager.GetString("PeerParameter_Display_LocalPortId", resourceCulture);
            }
        }

        public static string PeerParameter_Display_SendToAllPort {
            get {
                return ResourceManager.GetString("PeerParameter_Display_SendToAllPort", resourceCulture);
            }
        }

        public static string PeerParameter_Error_InvalidIpAddress {
            get {
                return ResourceManager.GetString("PeerParameter_Error_InvalidIpAddress", resourceCulture);
            }
        }

        public static string PeerParameter_Error_InvalidLocalPort {
            get {
                return ResourceManager.GetString("PeerParameter_Error_InvalidLocalPort", resourceCulture);
            }
        }

        public static string PhoneNumber_Error_CountryMissing {
            get {
                return ResourceManager.GetString("PhoneNumber_Error_CountryMissing", resourceCulture);
            }
        }

        public static string PhoneNumber_Error_LocalMissingDigits {
            get {
                return ResourceManager.GetString("PhoneNumber_Error_LocalMissingDigits", resourceCulture);
            }
        }

        public static string PhoneNumber_Error_UnformattedMissingDigits {
            get {
                return ResourceManager.GetString("PhoneNumber_Error_UnformattedMissingDigits", resourceCulture);
            }
        }

        public static string PhysicalLayerInterfaceType_Enum_EiaRS232C {
            get {
                return ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_EiaRS232C", resourceCulture);
            }
        }

        public static string PhysicalLayerInterfaceType_Enum_EiaRS422 {
            get {
                return ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_EiaRS422", resourceCulture);
            }
        }

        public static string PhysicalLayerInterfaceType_Enum_EiaRS485 {
            get {
                return ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_EiaRS485", resourceCulture);
            }
        }

        public static string PhysicalLayerInterfaceType_Enum_EiaRS499 {
            get {
                return ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_EiaRS499", resourceCulture);
            }
        }

        public static string PhysicalLayerInterfaceType_Enum_EiaRS530 {
            get {
                return ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_EiaRS530", resourceCulture);
            }
        }

        public static string PhysicalLayerInterfaceType_Enum_EiaRS530A {
            get {
                return ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_EiaRS530A", resourceCulture);
            }
        }

        public static string PhysicalLayerInterfaceType_Enum_NoInterface {
            get {
                return ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_NoInterface", resourceCulture);
            }
        }

        public static string PhysicalLayerInterfaceType_Enum_V21Answer {
            get {
                return ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_V21Answer", resourceCulture);
            }
        }

        public static string PhysicalLayerInterfaceType_Enum_V21Originate {
            get {
                return ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_V21Originate", resourceCulture);
            }
        }

        public static string PhysicalLayerInterfaceType_Enum_V36 {
            get {
                return ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_V36", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_EnableAtPolling {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_EnableAtPolling", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_EnableChapAuthentication {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_EnableChapAuthentication", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_EnableLcpEcho {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_EnableLcpEcho", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_EnablePapAuthentication {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_EnablePapAuthentication", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_IpAddressNegotiation {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_IpAddressNegotiation", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_LcpPingRetry {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_LcpPingRetry", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_LcpPingRspTimer {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_LcpPingRspTimer", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_ModemSetting {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_ModemSetting", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_PapPassword {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_PapPassword", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_PapUserName {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_PapUserName", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_SccResetTimeWhenOffline", resourceCulture);
            }
        }

        public static string PointToPointGeneralParameter_Description_TimeForRXChar {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Description_TimeForRXChar", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_EnableAtPolling {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_EnableAtPolling", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_EnableChapAuthentication {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_EnableChapAuthentication", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_EnableLcpEcho {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_EnableLcpEcho", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_EnablePapAuthentication {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_EnablePapAuthentication", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_IpAddressNegotiation {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_IpAddressNegotiation", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_LcpPingRetry {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_LcpPingRetry", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_LcpPingRspTimer {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_LcpPingRspTimer", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_ModemSetting {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_ModemSetting", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_PapPassword {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_PapPassword", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_PapUserName {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_PapUserName", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Display_TimeForRXChar {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Display_TimeForRXChar", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Error_LcpPingRetry {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Error_LcpPingRetry", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Error_LcpPingRspTimer {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Error_LcpPingRspTimer", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Error_PapPassword {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Error_PapPassword", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Error_PapUserName {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Error_PapUserName", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Error_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Error_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        
        public static string PointToPointGeneralParameter_Error_TimeForRXChar {
            get {
                return ResourceManager.GetString("PointToPointGeneralParameter_Error_TimeForRXChar", resourceCulture);
            }
        }
        
        public static string PoliceBookReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("PoliceBookReport_Description_AccessDateFrom", resourceCulture);
            }
        }

        public static string PoliceBookReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("PoliceBookReport_Description_AccessDateTo", resourceCulture);
            }
        }

        public static string PoliceBookReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("PoliceBookReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }

        public static string PoliceBookReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("PoliceBookReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string PoliceWarningReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("PoliceWarningReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string PoliceWarningReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("PoliceWarningReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string PoliceWarningReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("PoliceWarningReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string PoliceWarningReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("PoliceWarningReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string Port_IPPortNumber_Invalid {
            get {
                return ResourceManager.GetString("Port_IPPortNumber_Invalid", resourceCulture);
            }
        }
        
        public static string Port_IPPortNumber_Reserved {
            get {
                return ResourceManager.GetString("Port_IPPortNumber_Reserved", resourceCulture);
            }
        }
        
        public static string PortalService_FirebirdSiteGroupName {
            get {
                return ResourceManager.GetString("PortalService_FirebirdSiteGroupName", resourceCulture);
            }
        }
        
        public static string PortalService_FirebirdSiteRoleName {
            get {
                return ResourceManager.GetString("PortalService_FirebirdSiteRoleName", resourceCulture);
            }
        }

        public static string PortEventFilter_ConfigurationChange {
            get {
                return ResourceManager.GetString("PortEventFilter_ConfigurationChange", resourceCulture);
            }
        }

        public static string PortEventFilter_DialInConnect {
            get {
                return ResourceManager.GetString("PortEventFilter_DialInConnect", resourceCulture);
            }
        }

        public static string PortEventFilter_DialOutConnect {
            get {
                return ResourceManager.GetString("PortEventFilter_DialOutConnect", resourceCulture);
            }
        }

        public static string PortEventFilter_Disable {
            get {
                return ResourceManager.GetString("PortEventFilter_Disable", resourceCulture);
            }
        }

        public static string PortEventFilter_ExcessiveErrors {
            get {
                return ResourceManager.GetString("PortEventFilter_ExcessiveErrors", resourceCulture);
            }
        }

        public static string PortEventFilter_GeneralFail {
            get {
                return ResourceManager.GetString("PortEventFilter_GeneralFail", resourceCulture);
            }
        }

        public static string PortEventFilter_Isolate {
            get {
                return ResourceManager.GetString("PortEventFilter_Isolate", resourceCulture);
            }
        }

        public static string PortEventFilter_LanDisconnect {
            get {
                return ResourceManager.GetString("PortEventFilter_LanDisconnect", resourceCulture);
            }
        }

        public static string PortEventFilter_LinkFail {
            get {
                return ResourceManager.GetString("PortEventFilter_LinkFail", resourceCulture);
            }
        }

        public static string PortEventFilter_LoopedBackOrEchoed {
            get {
                return ResourceManager.GetString("PortEventFilter_LoopedBackOrEchoed", resourceCulture);
            }
        }

        public static string PortEventFilter_Offline {
            get {
                return ResourceManager.GetString("PortEventFilter_Offline", resourceCulture);
            }
        }

        public static string PortEventFilter_ReportingFail {
            get {
                return ResourceManager.GetString("PortEventFilter_ReportingFail", resourceCulture);
            }
        }

        public static string PortEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("PortEventFilter_ShortStatus", resourceCulture);
            }
        }

        public static string PortEventFilter_Status {
            get {
                return ResourceManager.GetString("PortEventFilter_Status", resourceCulture);
            }
        }

        public static string PortEventFilter_Tamper {
            get {
                return ResourceManager.GetString("PortEventFilter_Tamper", resourceCulture);
            }
        }

        public static string PortEventFilter_TestFail {
            get {
                return ResourceManager.GetString("PortEventFilter_TestFail", resourceCulture);
            }
        }

        public static string PortEventFilter_TestPass {
            get {
                return ResourceManager.GetString("PortEventFilter_TestPass", resourceCulture);
            }
        }

        public static string PortEventType_Disabled {
            get {
                return ResourceManager.GetString("PortEventType_Disabled", resourceCulture);
            }
        }

        public static string PortEventType_LanConnect {
            get {
                return ResourceManager.GetString("PortEventType_LanConnect", resourceCulture);
            }
        }

        public static string PortEventType_LinkFail {
            get {
                return ResourceManager.GetString("PortEventType_LinkFail", resourceCulture);
            }
        }

        public static string PortEventType_Offline {
            get {
                return ResourceManager.GetString("PortEventType_Offline", resourceCulture);
            }
        }

        public static string PortEventType_ReportingFail {
            get {
                return ResourceManager.GetString("PortEventType_ReportingFail", resourceCulture);
            }
        }

        public static string PortEventType_ShortStatus {
            get {
                return ResourceManager.GetString("PortEventType_ShortStatus", resourceCulture);
            }
        }

        public static string PortEventType_Status {
            get {
                return ResourceManager.GetString("PortEventType_Status", resourceCulture);
            }
        }

        public static string PortEventType_Tamper {
            get {
                return ResourceManager.GetString("PortEventType_Tamper", resourceCulture);
            }
        }

        public static string PortEventType_TamperIsolated {
            get {
                return ResourceManager.GetString("PortEventType_TamperIsolated", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_AperioOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_AperioOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_DeviceLoopProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_DeviceLoopProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_DvrOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_DvrOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_ElevatorInterfaceOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_ElevatorInterfaceOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_EpcpOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_EpcpOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_GeneralCarrierOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_GeneralCarrierOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_GeneralCommsOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_GeneralCommsOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_GentOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_GentOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_InovonicsProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_InovonicsProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_IrisOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_IrisOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_LikonOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_LikonOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_ModbusOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_ModbusOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_PagerOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_PagerOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_PcpOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_PcpOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_PrinterOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_PrinterOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_RtuDialupProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_RtuDialupProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_VelveroOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_VelveroOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_TimeconAccessOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_TimeconAccessOverSerialProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_UdpTcpOver105XProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_UdpTcpOver105XProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_UdpTcpOverIPProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_UdpTcpOverIPProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_UdpTcpOverPppProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_UdpTcpOverPppProtocol", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_Unused {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_Unused", resourceCulture);
            }
        }

        public static string PortProtocol_Enum_WyrelessAccessOverSerialProtocol {
            get {
                return ResourceManager.GetString("PortProtocol_Enum_WyrelessAccessOverSerialProtocol", resourceCulture);
            }
        }
        
        public static string PowerSupply_Category_Connection {
            get {
                return ResourceManager.GetString("PowerSupply_Category_Connection", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_AmpereHours {
            get {
                return ResourceManager.GetString("PowerSupply_Description_AmpereHours", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_BatteryLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Description_BatteryLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_BatteryTestPeriod {
            get {
                return ResourceManager.GetString("PowerSupply_Description_BatteryTestPeriod", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_BatteryTestTime {
            get {
                return ResourceManager.GetString("PowerSupply_Description_BatteryTestTime", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_BatteryUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Description_BatteryUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_ControllerId {
            get {
                return ResourceManager.GetString("PowerSupply_Description_ControllerId", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_DeviceAddress {
            get {
                return ResourceManager.GetString("PowerSupply_Description_DeviceAddress", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_NominalCurrentDrain {
            get {
                return ResourceManager.GetString("PowerSupply_Description_NominalCurrentDrain", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_NotToUseControllerOnboardCharger {
            get {
                return ResourceManager.GetString("PowerSupply_Description_NotToUseControllerOnboardCharger", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_PrewarningTime {
            get {
                return ResourceManager.GetString("PowerSupply_Description_PrewarningTime", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_ReportAsMainUnit {
            get {
                return ResourceManager.GetString("PowerSupply_Description_ReportAsMainUnit", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_SupplyLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Description_SupplyLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_SupplyUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Description_SupplyUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_TemperatureLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Description_TemperatureLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Description_TemperatureUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Description_TemperatureUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_AmpereHours {
            get {
                return ResourceManager.GetString("PowerSupply_Display_AmpereHours", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_BatteryLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Display_BatteryLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_BatteryTestPeriod {
            get {
                return ResourceManager.GetString("PowerSupply_Display_BatteryTestPeriod", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_BatteryTestTime {
            get {
                return ResourceManager.GetString("PowerSupply_Display_BatteryTestTime", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_BatteryUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Display_BatteryUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_ControllerId {
            get {
                return ResourceManager.GetString("PowerSupply_Display_ControllerId", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_DeviceAddress {
            get {
                return ResourceManager.GetString("PowerSupply_Display_DeviceAddress", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_NominalCurrentDrain {
            get {
                return ResourceManager.GetString("PowerSupply_Display_NominalCurrentDrain", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_NotToUseControllerOnboardCharger {
            get {
                return ResourceManager.GetString("PowerSupply_Display_NotToUseControllerOnboardCharger", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_PrewarningTime {
            get {
                return ResourceManager.GetString("PowerSupply_Display_PrewarningTime", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_ReportAsMainUnit {
            get {
                return ResourceManager.GetString("PowerSupply_Display_ReportAsMainUnit", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_SupplyLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Display_SupplyLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_SupplyUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Display_SupplyUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_TemperatureLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Display_TemperatureLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Display_TemperatureUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Display_TemperatureUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_AmpereHours {
            get {
                return ResourceManager.GetString("PowerSupply_Error_AmpereHours", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_BatteryLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Error_BatteryLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_BatteryTestPeriod {
            get {
                return ResourceManager.GetString("PowerSupply_Error_BatteryTestPeriod", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_BatteryTestPeriodNotMultipleOfTen {
            get {
                return ResourceManager.GetString("PowerSupply_Error_BatteryTestPeriodNotMultipleOfTen", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_BatteryTestTime {
            get {
                return ResourceManager.GetString("PowerSupply_Error_BatteryTestTime", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_BatteryTestTimeNotMultipleOfTen {
            get {
                return ResourceManager.GetString("PowerSupply_Error_BatteryTestTimeNotMultipleOfTen", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_BatteryUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Error_BatteryUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_NoController {
            get {
                return ResourceManager.GetString("PowerSupply_Error_NoController", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_NoDeviceAddress {
            get {
                return ResourceManager.GetString("PowerSupply_Error_NoDeviceAddress", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("PowerSupply_Error_NoLogicalId", resourceCulture);
            }
        }
    }
}
