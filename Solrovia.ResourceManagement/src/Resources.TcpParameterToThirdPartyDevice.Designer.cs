namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {

        public static string TcpParameter_Description_NumberOfTcpRetrans {
            get {
                return ResourceManager.GetString("TcpParameter_Description_NumberOfTcpRetrans", resourceCulture);
            }
        }
        
        public static string TcpParameter_Description_RetransPeriodForSynPacket {
            get {
                return ResourceManager.GetString("TcpParameter_Description_RetransPeriodForSynPacket", resourceCulture);
            }
        }
        
        public static string TcpParameter_Description_ServiceType {
            get {
                return ResourceManager.GetString("TcpParameter_Description_ServiceType", resourceCulture);
            }
        }
        
        public static string TcpParameter_Display_DefaultDataRetransPeriod {
            get {
                return ResourceManager.GetString("TcpParameter_Display_DefaultDataRetransPeriod", resourceCulture);
            }
        }
        
        public static string TcpParameter_Display_DefaultIdleTimeout {
            get {
                return ResourceManager.GetString("TcpParameter_Display_DefaultIdleTimeout", resourceCulture);
            }
        }
        
        public static string TcpParameter_Display_EmptyAckPacketSentTime {
            get {
                return ResourceManager.GetString("TcpParameter_Display_EmptyAckPacketSentTime", resourceCulture);
            }
        }
        
        public static string TcpParameter_Display_InitialRetransPeriod {
            get {
                return ResourceManager.GetString("TcpParameter_Display_InitialRetransPeriod", resourceCulture);
            }
        }
        
        public static string TcpParameter_Display_NumberOfConnectionEstablishmentAttemps {
            get {
                return ResourceManager.GetString("TcpParameter_Display_NumberOfConnectionEstablishmentAttemps", resourceCulture);
            }
        }
        
        public static string TcpParameter_Display_NumberOfTcpRetrans {
            get {
                return ResourceManager.GetString("TcpParameter_Display_NumberOfTcpRetrans", resourceCulture);
            }
        }
        
        public static string TcpParameter_Display_RetransPeriodForSynPacket {
            get {
                return ResourceManager.GetString("TcpParameter_Display_RetransPeriodForSynPacket", resourceCulture);
            }
        }
        
        public static string TcpParameter_Display_ServiceType {
            get {
                return ResourceManager.GetString("TcpParameter_Display_ServiceType", resourceCulture);
            }
        }
        
        public static string TcpParameter_Error_DefaultDataRetransPeriod {
            get {
                return ResourceManager.GetString("TcpParameter_Error_DefaultDataRetransPeriod", resourceCulture);
            }
        }
        
        public static string TcpParameter_Error_DefaultIdleTimeout {
            get {
                return ResourceManager.GetString("TcpParameter_Error_DefaultIdleTimeout", resourceCulture);
            }
        }
        
        public static string TcpParameter_Error_EmptyAckPacketSentTime {
            get {
                return ResourceManager.GetString("TcpParameter_Error_EmptyAckPacketSentTime", resourceCulture);
            }
        }
        
        public static string TcpParameter_Error_InitialRetransPeriod {
            get {
                return ResourceManager.GetString("TcpParameter_Error_InitialRetransPeriod", resourceCulture);
            }
        }
        
        public static string TcpParameter_Error_NumberOfConnectionEstablishmentAttemps {
            get {
                return ResourceManager.GetString("TcpParameter_Error_NumberOfConnectionEstablishmentAttemps", resourceCulture);
            }
        }
        
        public static string TcpParameter_Error_NumberOfTcpRetrans {
            get {
                return ResourceManager.GetString("TcpParameter_Error_NumberOfTcpRetrans", resourceCulture);
            }
        }
        
        public static string TcpParameter_Error_RetransPeriodForSynPacket {
            get {
                return ResourceManager.GetString("TcpParameter_Error_RetransPeriodForSynPacket", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_Alarm1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_Alarm1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_Alarm2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_Alarm2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_Comms1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_Comms1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_Comms2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_Comms2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_Disaster1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_Disaster1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_Disaster2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_Disaster2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_DisasterTransmissionProtocol {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_DisasterTransmissionProtocol", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_PostDialDisaster {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_PostDialDisaster", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_PostDialNumber1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_PostDialNumber1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_PostDialNumber2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_PostDialNumber2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_PreDialDisaster {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_PreDialDisaster", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_PreDialNumber1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_PreDialNumber1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_PreDialNumber2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_PreDialNumber2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Description_TransmissionProtocol {
            get {
                return ResourceManager.GetString("TelephoneNumber_Description_TransmissionProtocol", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_Alarm1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_Alarm1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_Alarm2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_Alarm2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_Comms1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_Comms1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_Comms2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_Comms2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_Disaster1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_Disaster1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_Disaster2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_Disaster2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_DisasterTransmissionProtocol {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_DisasterTransmissionProtocol", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_PostDialDisaster {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_PostDialDisaster", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_PostDialNumber1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_PostDialNumber1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_PostDialNumber2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_PostDialNumber2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_PreDialDisaster {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_PreDialDisaster", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_PreDialNumber1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_PreDialNumber1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_PreDialNumber2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_PreDialNumber2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Display_TransmissionProtocol {
            get {
                return ResourceManager.GetString("TelephoneNumber_Display_TransmissionProtocol", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_Alarm1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_Alarm1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_Alarm2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_Alarm2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_Comms1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_Comms1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_Comms2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_Comms2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_Disaster1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_Disaster1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_Disaster2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_Disaster2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_PostDialDisaster {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_PostDialDisaster", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_PostDialNumber1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_PostDialNumber1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_PostDialNumber2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_PostDialNumber2", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_PreDialDisaster {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_PreDialDisaster", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_PreDialNumber1 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_PreDialNumber1", resourceCulture);
            }
        }
        
        public static string TelephoneNumber_Error_PreDialNumber2 {
            get {
                return ResourceManager.GetString("TelephoneNumber_Error_PreDialNumber2", resourceCulture);
            }
        }
        
        public static string TempAccessSubReport_Description_CardId {
            get {
                return ResourceManager.GetString("TempAccessSubReport_Description_CardId", resourceCulture);
            }
        }
        
        public static string TempAccessSubReport_DisplayName_CardId {
            get {
                return ResourceManager.GetString("TempAccessSubReport_DisplayName_CardId", resourceCulture);
            }
        }
        
        public static string TestModeDurationUnitText {
            get {
                return ResourceManager.GetString("TestModeDurationUnitText", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Category_Extension {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Category_Extension", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Category_FileSize {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Category_FileSize", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Category_FilterSetting {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Category_FilterSetting", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Category_IpAddress {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Category_IpAddress", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Category_Name {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Category_Name", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Category_PortNumber {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Category_PortNumber", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Category_PortType {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Category_PortType", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Category_Time {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Category_Time", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Category_TimeType {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Category_TimeType", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Description_Extension {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Description_Extension", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Description_FileSize {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Description_FileSize", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Description_FilterSetting {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Description_FilterSetting", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Description_IpAddress {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Description_IpAddress", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Description_Name {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Description_Name", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Description_PortNumber {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Description_PortNumber", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Description_PortType {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Description_PortType", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Description_Time {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Description_Time", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Description_TimeType {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Description_TimeType", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Display_Extension {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Display_Extension", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Display_FileSize {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Display_FileSize", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Display_FilterSetting {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Display_FilterSetting", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Display_IpAddress {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Display_IpAddress", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Display_Name {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Display_Name", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Display_PortNumber {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Display_PortNumber", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Display_PortType {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Display_PortType", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Display_Time {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Display_Time", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Display_TimeType {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Display_TimeType", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Error_FileExtension {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Error_FileExtension", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Error_FileName {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Error_FileName", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Error_FileSize {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Error_FileSize", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Error_LocalPortId {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Error_LocalPortId", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Error_PortNumber {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Error_PortNumber", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_Error_Time {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_Error_Time", resourceCulture);
            }
        }
        
        public static string TftpDownloadParameter_None {
            get {
                return ResourceManager.GetString("TftpDownloadParameter_None", resourceCulture);
            }
        }
        
        public static string ThirdPartyApplicationEventFilter_Offline {
            get {
                return ResourceManager.GetString("ThirdPartyApplicationEventFilter_Offline", resourceCulture);
            }
        }
        
        public static string ThirdPartyApplicationEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("ThirdPartyApplicationEventFilter_ShortStatus", resourceCulture);
            }
        }
        
        public static string ThirdPartyApplicationEventFilter_Status {
            get {
                return ResourceManager.GetString("ThirdPartyApplicationEventFilter_Status", resourceCulture);
            }
        }
        
        public static string ThirdPartyApplicationEventFilter_Xoff {
            get {
                return ResourceManager.GetString("ThirdPartyApplicationEventFilter_Xoff", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_AccessDenied {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_AccessDenied", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_AccessModified {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_AccessModified", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_AlarmDuringCommunicationsFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_AlarmDuringCommunicationsFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_AlarmLost {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_AlarmLost", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_AlarmsNotRestored {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_AlarmsNotRestored", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_AlarmsPartialRestore {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_AlarmsPartialRestore", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_AlarmVerified {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_AlarmVerified", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_AuxiliaryAtmMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_AuxiliaryAtmMode", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_BatteryLow {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_BatteryLow", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_BatteryMissing {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_BatteryMissing", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ConnectFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ConnectFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_CounterValueChanged {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_CounterValueChanged", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_DayTestFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_DayTestFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_DesEncryptionError {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_DesEncryptionError", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_DetectorsTestOk {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_DetectorsTestOk", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_DialConnect {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_DialConnect", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_DialOutConnect {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_DialOutConnect", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_DialupActive {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_DialupActive", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_DipswitchChanged {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_DipswitchChanged", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_Disable {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_Disable", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_Duress {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_Duress", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_DuressDuringCommunicationsFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_DuressDuringCommunicationsFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_EngineerLockoutMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_EngineerLockoutMode", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_EnrolledOk {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_EnrolledOk", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ExitBypass {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ExitBypass", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ExternalAtmMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ExternalAtmMode", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ExternalCleanerMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ExternalCleanerMode", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_FeatureNotAvailable {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_FeatureNotAvailable", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_FireTestMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_FireTestMode", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_FuseFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_FuseFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_GeneralFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_GeneralFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_GeneralStatusReport {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_GeneralStatusReport", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_InternalCleanerMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_InternalCleanerMode", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_InvalidDateTime {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_InvalidDateTime", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_InvalidUserOrPin {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_InvalidUserOrPin", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_Isolate {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_Isolate", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_LateToClose {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_LateToClose", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_LateWorkingInSecureArea {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_LateWorkingInSecureArea", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_LateWorkVault {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_LateWorkVault", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_LicenseLimitExceeded {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_LicenseLimitExceeded", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_LocalSetupModified {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_LocalSetupModified", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ModeChangeNotAllowed {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ModeChangeNotAllowed", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_NetworkFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_NetworkFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_NightTestFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_NightTestFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_NormalAlarm {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_NormalAlarm", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_Offline {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_Offline", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_OutsideHoursAccess {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_OutsideHoursAccess", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_PerimeterAutoSet {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_PerimeterAutoSet", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_PerimeterAutoUnset {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_PerimeterAutoUnset", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_PirsArmed {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_PirsArmed", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_PirsIsolate {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_PirsIsolate", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_PowerFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_PowerFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ProgramClosingTimeMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ProgramClosingTimeMode", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ProgramIdMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ProgramIdMode", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ReportInFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ReportInFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ReportingCutoff {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ReportingCutoff", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ResetFilmFrames {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ResetFilmFrames", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_Restart {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_Restart", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ReturnedToDayMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ReturnedToDayMode", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ScheduleExecuted {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ScheduleExecuted", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_SecondaryAlert {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_SecondaryAlert", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_SecurityFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_SecurityFail", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_ServiceVibrationTestOk {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ServiceVibrationTestOk", resourceCulture);
            }
        }
    }
}
