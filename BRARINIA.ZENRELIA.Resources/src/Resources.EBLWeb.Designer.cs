namespace BRARINIA.ZENRELIA {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string EBLWeb_Error_AddressLength {
            get {
                return ResourceManager.GetString("EBLWeb_Error_AddressLength", resourceCulture);
            }
        }
        
        public static string EBLWeb_Error_AddressLengthLimit {
            get {
                return ResourceManager.GetString("EBLWeb_Error_AddressLengthLimit", resourceCulture);
            }
        }
        
        public static string EBLWeb_Error_GroupWithWrongAddressLength {
            get {
                return ResourceManager.GetString("EBLWeb_Error_GroupWithWrongAddressLength", resourceCulture);
            }
        }
        
        public static string EBLWeb_Error_MissingDataInDNSSettings {
            get {
                return ResourceManager.GetString("EBLWeb_Error_MissingDataInDNSSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_Error_MissingDataInIPAddressSettings {
            get {
                return ResourceManager.GetString("EBLWeb_Error_MissingDataInIPAddressSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_Error_MissingDeviceNameInIPAddressSettings {
            get {
                return ResourceManager.GetString("EBLWeb_Error_MissingDeviceNameInIPAddressSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_Error_MissingEBLTalkPortNumber {
            get {
                return ResourceManager.GetString("EBLWeb_Error_MissingEBLTalkPortNumber", resourceCulture);
            }
        }
        
        public static string EBLWeb_Error_TextCommError {
            get {
                return ResourceManager.GetString("EBLWeb_Error_TextCommError", resourceCulture);
            }
        }
        
        public static string EBLWeb_Error_TextKeyCab {
            get {
                return ResourceManager.GetString("EBLWeb_Error_TextKeyCab", resourceCulture);
            }
        }
        
        public static string EBLWeb_Error_ZoneGroupNumberLimit {
            get {
                return ResourceManager.GetString("EBLWeb_Error_ZoneGroupNumberLimit", resourceCulture);
            }
        }
        
        public static string EBLWeb_Error_ZoneWithEmptyFiled {
            get {
                return ResourceManager.GetString("EBLWeb_Error_ZoneWithEmptyFiled", resourceCulture);
            }
        }
        
        public static string EBLWeb_Espa_COMError {
            get {
                return ResourceManager.GetString("EBLWeb_Espa_COMError", resourceCulture);
            }
        }
        
        public static string EBLWeb_Espa_DisableWithTX {
            get {
                return ResourceManager.GetString("EBLWeb_Espa_DisableWithTX", resourceCulture);
            }
        }
        
        public static string EBLWeb_Espa_FireAlarm {
            get {
                return ResourceManager.GetString("EBLWeb_Espa_FireAlarm", resourceCulture);
            }
        }
        
        public static string EBLWeb_Espa_GeneralFault {
            get {
                return ResourceManager.GetString("EBLWeb_Espa_GeneralFault", resourceCulture);
            }
        }
        
        public static string EBLWeb_Espa_GeneralFaultText {
            get {
                return ResourceManager.GetString("EBLWeb_Espa_GeneralFaultText", resourceCulture);
            }
        }
        
        public static string EBLWeb_Espa_PollingTime {
            get {
                return ResourceManager.GetString("EBLWeb_Espa_PollingTime", resourceCulture);
            }
        }
        
        public static string EBLWeb_Espa_PollingTimeWarning {
            get {
                return ResourceManager.GetString("EBLWeb_Espa_PollingTimeWarning", resourceCulture);
            }
        }
        
        public static string EBLWeb_Espa_Prewarning {
            get {
                return ResourceManager.GetString("EBLWeb_Espa_Prewarning", resourceCulture);
            }
        }
        
        public static string EBLWeb_Fill {
            get {
                return ResourceManager.GetString("EBLWeb_Fill", resourceCulture);
            }
        }
        
        public static string EBLWeb_FTPTelnetAccess {
            get {
                return ResourceManager.GetString("EBLWeb_FTPTelnetAccess", resourceCulture);
            }
        }
        
        public static string EBLWeb_FTPTELNETFieldsEmpty {
            get {
                return ResourceManager.GetString("EBLWeb_FTPTELNETFieldsEmpty", resourceCulture);
            }
        }
        
        public static string EBLWeb_FTPTELNETPasswordConfirmationError {
            get {
                return ResourceManager.GetString("EBLWeb_FTPTELNETPasswordConfirmationError", resourceCulture);
            }
        }
        
        public static string EBLWeb_Gateway {
            get {
                return ResourceManager.GetString("EBLWeb_Gateway", resourceCulture);
            }
        }
        
        public static string EBLWeb_GatewayEBLnetSettings {
            get {
                return ResourceManager.GetString("EBLWeb_GatewayEBLnetSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_GatewayTCPIPType {
            get {
                return ResourceManager.GetString("EBLWeb_GatewayTCPIPType", resourceCulture);
            }
        }
        
        public static string EBLWeb_GatewayType {
            get {
                return ResourceManager.GetString("EBLWeb_GatewayType", resourceCulture);
            }
        }
        
        public static string EBLWeb_Group {
            get {
                return ResourceManager.GetString("EBLWeb_Group", resourceCulture);
            }
        }
        
        public static string EBLWeb_HardwareId {
            get {
                return ResourceManager.GetString("EBLWeb_HardwareId", resourceCulture);
            }
        }
        
        public static string EBLWeb_ImportData {
            get {
                return ResourceManager.GetString("EBLWeb_ImportData", resourceCulture);
            }
        }
        
        public static string EBLWeb_IncompatibleSoftware {
            get {
                return ResourceManager.GetString("EBLWeb_IncompatibleSoftware", resourceCulture);
            }
        }
        
        public static string EBLWeb_IPAddress {
            get {
                return ResourceManager.GetString("EBLWeb_IPAddress", resourceCulture);
            }
        }
        
        public static string EBLWeb_IPAddressSettings {
            get {
                return ResourceManager.GetString("EBLWeb_IPAddressSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_IPAddressValueOutOfRange {
            get {
                return ResourceManager.GetString("EBLWeb_IPAddressValueOutOfRange", resourceCulture);
            }
        }
        
        public static string EBLWeb_IPSettingChangedConfirmation {
            get {
                return ResourceManager.GetString("EBLWeb_IPSettingChangedConfirmation", resourceCulture);
            }
        }
        
        public static string EBLWeb_KeyCabText {
            get {
                return ResourceManager.GetString("EBLWeb_KeyCabText", resourceCulture);
            }
        }
        
        public static string EBLWeb_Language {
            get {
                return ResourceManager.GetString("EBLWeb_Language", resourceCulture);
            }
        }
        
        public static string EBLWeb_LanguageFile {
            get {
                return ResourceManager.GetString("EBLWeb_LanguageFile", resourceCulture);
            }
        }
        
        public static string EBLWeb_LanguageFileIncompatible {
            get {
                return ResourceManager.GetString("EBLWeb_LanguageFileIncompatible", resourceCulture);
            }
        }
        
        public static string EBLWeb_LanguageRevision {
            get {
                return ResourceManager.GetString("EBLWeb_LanguageRevision", resourceCulture);
            }
        }
        
        public static string EBLWeb_LanguageVersion {
            get {
                return ResourceManager.GetString("EBLWeb_LanguageVersion", resourceCulture);
            }
        }
        
        public static string EBLWeb_Link1 {
            get {
                return ResourceManager.GetString("EBLWeb_Link1", resourceCulture);
            }
        }
        
        public static string EBLWeb_Link2 {
            get {
                return ResourceManager.GetString("EBLWeb_Link2", resourceCulture);
            }
        }
        
        public static string EBLWeb_LoginFailedAnotherTelnetConnectionInProgress {
            get {
                return ResourceManager.GetString("EBLWeb_LoginFailedAnotherTelnetConnectionInProgress", resourceCulture);
            }
        }
        
        public static string EBLWeb_LoginFailedCommunicationError {
            get {
                return ResourceManager.GetString("EBLWeb_LoginFailedCommunicationError", resourceCulture);
            }
        }
        
        public static string EBLWeb_LoginFailedUnknownFTPUsernameOrPassword {
            get {
                return ResourceManager.GetString("EBLWeb_LoginFailedUnknownFTPUsernameOrPassword", resourceCulture);
            }
        }
        
        public static string EBLWeb_LoginFailedUnknownTelnetUsernameOrPassword {
            get {
                return ResourceManager.GetString("EBLWeb_LoginFailedUnknownTelnetUsernameOrPassword", resourceCulture);
            }
        }
        
        public static string EBLWeb_MacAddress {
            get {
                return ResourceManager.GetString("EBLWeb_MacAddress", resourceCulture);
            }
        }
        
        public static string EBLWeb_MachineConfiguration {
            get {
                return ResourceManager.GetString("EBLWeb_MachineConfiguration", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_Bcc {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_Bcc", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_BrowserURL {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_BrowserURL", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_Cc {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_Cc", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_DateTime {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_DateTime", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_EventType {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_EventType", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_MaintenanceTime {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_MaintenanceTime", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_MaintenanceTitle {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_MaintenanceTitle", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_PresentationInformation {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_PresentationInformation", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_ProjectName {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_ProjectName", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_State {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_State", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_Text {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_Text", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_To {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_To", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailLabel_WebLinkURL {
            get {
                return ResourceManager.GetString("EBLWeb_MailLabel_WebLinkURL", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailSendAllTime {
            get {
                return ResourceManager.GetString("EBLWeb_MailSendAllTime", resourceCulture);
            }
        }
        
        public static string EBLWeb_MailSendDummyAddress {
            get {
                return ResourceManager.GetString("EBLWeb_MailSendDummyAddress", resourceCulture);
            }
        }
        
        public static string EBLWeb_MaxNumberOfWebserverUnitReached {
            get {
                return ResourceManager.GetString("EBLWeb_MaxNumberOfWebserverUnitReached", resourceCulture);
            }
        }
        
        public static string EBLWeb_MissingHardwareId {
            get {
                return ResourceManager.GetString("EBLWeb_MissingHardwareId", resourceCulture);
            }
        }
        
        public static string EBLWeb_Modbus_SlaveId {
            get {
                return ResourceManager.GetString("EBLWeb_Modbus_SlaveId", resourceCulture);
            }
        }
        
        public static string EBLWeb_MODBUS_SlaveIDWarning {
            get {
                return ResourceManager.GetString("EBLWeb_MODBUS_SlaveIDWarning", resourceCulture);
            }
        }
        
        public static string EBLWeb_ModbusSettings {
            get {
                return ResourceManager.GetString("EBLWeb_ModbusSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_Netmask {
            get {
                return ResourceManager.GetString("EBLWeb_Netmask", resourceCulture);
            }
        }
        
        public static string EBLWeb_NO {
            get {
                return ResourceManager.GetString("EBLWeb_NO", resourceCulture);
            }
        }
        
        public static string EBLWeb_NotificationSettings {
            get {
                return ResourceManager.GetString("EBLWeb_NotificationSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_NotUsedInThisSystem {
            get {
                return ResourceManager.GetString("EBLWeb_NotUsedInThisSystem", resourceCulture);
            }
        }
        
        public static string EBLWeb_NoWebserverConfigured {
            get {
                return ResourceManager.GetString("EBLWeb_NoWebserverConfigured", resourceCulture);
            }
        }
        
        public static string EBLWeb_NoWebserverHardwareIDConfigured {
            get {
                return ResourceManager.GetString("EBLWeb_NoWebserverHardwareIDConfigured", resourceCulture);
            }
        }
        
        public static string EBLWeb_NTPServer {
            get {
                return ResourceManager.GetString("EBLWeb_NTPServer", resourceCulture);
            }
        }
        
        public static string EBLWeb_NTPSettings {
            get {
                return ResourceManager.GetString("EBLWeb_NTPSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_NumberOfWebLinks {
            get {
                return ResourceManager.GetString("EBLWeb_NumberOfWebLinks", resourceCulture);
            }
        }
        
        public static string EBLWeb_Pager {
            get {
                return ResourceManager.GetString("EBLWeb_Pager", resourceCulture);
            }
        }
        
        public static string EBLWeb_PagerGroups {
            get {
                return ResourceManager.GetString("EBLWeb_PagerGroups", resourceCulture);
            }
        }
        
        public static string EBLWeb_PagerSignalBeep {
            get {
                return ResourceManager.GetString("EBLWeb_PagerSignalBeep", resourceCulture);
            }
        }
        
        public static string EBLWeb_PagerSignalBeeps {
            get {
                return ResourceManager.GetString("EBLWeb_PagerSignalBeeps", resourceCulture);
            }
        }
        
        public static string EBLWeb_PagerSignalDefaultComError {
            get {
                return ResourceManager.GetString("EBLWeb_PagerSignalDefaultComError", resourceCulture);
            }
        }
        
        public static string EBLWeb_PagerSignalDefaultFireAlarm {
            get {
                return ResourceManager.GetString("EBLWeb_PagerSignalDefaultFireAlarm", resourceCulture);
            }
        }
        
        public static string EBLWeb_PagerSignalDefaultGeneralFault {
            get {
                return ResourceManager.GetString("EBLWeb_PagerSignalDefaultGeneralFault", resourceCulture);
            }
        }
        
        public static string EBLWeb_PagerSignalDefaultKeyCabinet {
            get {
                return ResourceManager.GetString("EBLWeb_PagerSignalDefaultKeyCabinet", resourceCulture);
            }
        }
        
        public static string EBLWeb_PagerSignalSiren {
            get {
                return ResourceManager.GetString("EBLWeb_PagerSignalSiren", resourceCulture);
            }
        }
        
        public static string EBLWeb_Parity {
            get {
                return ResourceManager.GetString("EBLWeb_Parity", resourceCulture);
            }
        }
        
        public static string EBLWeb_Password {
            get {
                return ResourceManager.GetString("EBLWeb_Password", resourceCulture);
            }
        }
        
        public static string EBLWeb_PasswordConfirm {
            get {
                return ResourceManager.GetString("EBLWeb_PasswordConfirm", resourceCulture);
            }
        }
        
        public static string EBLWeb_PleaseCheckTCPIPConnection {
            get {
                return ResourceManager.GetString("EBLWeb_PleaseCheckTCPIPConnection", resourceCulture);
            }
        }
        
        public static string EBLWeb_PortNumber {
            get {
                return ResourceManager.GetString("EBLWeb_PortNumber", resourceCulture);
            }
        }
        
        public static string EBLWeb_PortNumbersInConflict {
            get {
                return ResourceManager.GetString("EBLWeb_PortNumbersInConflict", resourceCulture);
            }
        }
        
        public static string EBLWeb_PrimaryDNS {
            get {
                return ResourceManager.GetString("EBLWeb_PrimaryDNS", resourceCulture);
            }
        }
        
        public static string EBLWeb_PrivateKey {
            get {
                return ResourceManager.GetString("EBLWeb_PrivateKey", resourceCulture);
            }
        }
        
        public static string EBLWeb_ProjectName {
            get {
                return ResourceManager.GetString("EBLWeb_ProjectName", resourceCulture);
            }
        }
        
        public static string EBLWeb_ProjectNameCustomText {
            get {
                return ResourceManager.GetString("EBLWeb_ProjectNameCustomText", resourceCulture);
            }
        }
        
        public static string EBLWeb_ProjectNameNotSet {
            get {
                return ResourceManager.GetString("EBLWeb_ProjectNameNotSet", resourceCulture);
            }
        }
        
        public static string EBLWeb_RefreshButton {
            get {
                return ResourceManager.GetString("EBLWeb_RefreshButton", resourceCulture);
            }
        }
        
        public static string EBLWeb_ResetDefaults {
            get {
                return ResourceManager.GetString("EBLWeb_ResetDefaults", resourceCulture);
            }
        }
        
        public static string EBLWeb_ResetFailed {
            get {
                return ResourceManager.GetString("EBLWeb_ResetFailed", resourceCulture);
            }
        }
        
        public static string EBLWeb_Restart {
            get {
                return ResourceManager.GetString("EBLWeb_Restart", resourceCulture);
            }
        }
        
        public static string EBLWeb_RestartWebServer {
            get {
                return ResourceManager.GetString("EBLWeb_RestartWebServer", resourceCulture);
            }
        }
        
        public static string EBLWeb_RetrieveButton {
            get {
                return ResourceManager.GetString("EBLWeb_RetrieveButton", resourceCulture);
            }
        }
        
        public static string EBLWeb_SearchButton {
            get {
                return ResourceManager.GetString("EBLWeb_SearchButton", resourceCulture);
            }
        }
        
        public static string EBLWeb_SecondaryDNS {
            get {
                return ResourceManager.GetString("EBLWeb_SecondaryDNS", resourceCulture);
            }
        }
        
        public static string EBLWeb_SelectWebUnit {
            get {
                return ResourceManager.GetString("EBLWeb_SelectWebUnit", resourceCulture);
            }
        }
        
        public static string EBLWeb_SelfIssuedCertificate {
            get {
                return ResourceManager.GetString("EBLWeb_SelfIssuedCertificate", resourceCulture);
            }
        }
        
        public static string EBLWeb_SenderAddress {
            get {
                return ResourceManager.GetString("EBLWeb_SenderAddress", resourceCulture);
            }
        }
        
        public static string EBLWeb_SenderId {
            get {
                return ResourceManager.GetString("EBLWeb_SenderId", resourceCulture);
            }
        }
        
        public static string EBLWeb_ServerCertificate {
            get {
                return ResourceManager.GetString("EBLWeb_ServerCertificate", resourceCulture);
            }
        }
        
        public static string EBLWeb_ShowAll {
            get {
                return ResourceManager.GetString("EBLWeb_ShowAll", resourceCulture);
            }
        }
        
        public static string EBLWeb_SIASettings {
            get {
                return ResourceManager.GetString("EBLWeb_SIASettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_Signal {
            get {
                return ResourceManager.GetString("EBLWeb_Signal", resourceCulture);
            }
        }
        
        public static string EBLWeb_SMTPAuthentication {
            get {
                return ResourceManager.GetString("EBLWeb_SMTPAuthentication", resourceCulture);
            }
        }
        
        public static string EBLWeb_SMTPAuthenticationType {
            get {
                return ResourceManager.GetString("EBLWeb_SMTPAuthenticationType", resourceCulture);
            }
        }
        
        public static string EBLWeb_SMTPCertificate {
            get {
                return ResourceManager.GetString("EBLWeb_SMTPCertificate", resourceCulture);
            }
        }
        
        public static string EBLWeb_SMTPServer {
            get {
                return ResourceManager.GetString("EBLWeb_SMTPServer", resourceCulture);
            }
        }
        
        public static string EBLWeb_SMTPServerIPAddress {
            get {
                return ResourceManager.GetString("EBLWeb_SMTPServerIPAddress", resourceCulture);
            }
        }
        
        public static string EBLWeb_SMTPServerName {
            get {
                return ResourceManager.GetString("EBLWeb_SMTPServerName", resourceCulture);
            }
        }
        
        public static string EBLWeb_SMTPVerifySSL {
            get {
                return ResourceManager.GetString("EBLWeb_SMTPVerifySSL", resourceCulture);
            }
        }
        
        public static string EBLWeb_SSLCertificate {
            get {
                return ResourceManager.GetString("EBLWeb_SSLCertificate", resourceCulture);
            }
        }
        
        public static string EBLWeb_SSLCertificateCreatedForEachURL {
            get {
                return ResourceManager.GetString("EBLWeb_SSLCertificateCreatedForEachURL", resourceCulture);
            }
        }
        
        public static string EBLWeb_SSLFieldsError {
            get {
                return ResourceManager.GetString("EBLWeb_SSLFieldsError", resourceCulture);
            }
        }
        
        public static string EBLWeb_Stopbits {
            get {
                return ResourceManager.GetString("EBLWeb_Stopbits", resourceCulture);
            }
        }
        
        public static string EBLWeb_SWVersion {
            get {
                return ResourceManager.GetString("EBLWeb_SWVersion", resourceCulture);
            }
        }
        
        public static string EBLWeb_TatecoFillTextGroupCells {
            get {
                return ResourceManager.GetString("EBLWeb_TatecoFillTextGroupCells", resourceCulture);
            }
        }
        
        public static string EBLWeb_TatecoName {
            get {
                return ResourceManager.GetString("EBLWeb_TatecoName", resourceCulture);
            }
        }
        
        public static string EBLWeb_TatecoSettings {
            get {
                return ResourceManager.GetString("EBLWeb_TatecoSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_TCPIPPort {
            get {
                return ResourceManager.GetString("EBLWeb_TCPIPPort", resourceCulture);
            }
        }
        
        public static string EBLWeb_TooMuchTextCustomText {
            get {
                return ResourceManager.GetString("EBLWeb_TooMuchTextCustomText", resourceCulture);
            }
        }
        
        public static string EBLWeb_UnitInformation {
            get {
                return ResourceManager.GetString("EBLWeb_UnitInformation", resourceCulture);
            }
        }
        
        public static string EBLWeb_UnitSettings {
            get {
                return ResourceManager.GetString("EBLWeb_UnitSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_UseDHCP {
            get {
                return ResourceManager.GetString("EBLWeb_UseDHCP", resourceCulture);
            }
        }
        
        public static string EBLWeb_UseDNS {
            get {
                return ResourceManager.GetString("EBLWeb_UseDNS", resourceCulture);
            }
        }
        
        public static string EBLWeb_UseEBLnet {
            get {
                return ResourceManager.GetString("EBLWeb_UseEBLnet", resourceCulture);
            }
        }
        
        public static string EBLWeb_UseFBPTexts {
            get {
                return ResourceManager.GetString("EBLWeb_UseFBPTexts", resourceCulture);
            }
        }
        
        public static string EBLWeb_UseIncludeSSDData {
            get {
                return ResourceManager.GetString("EBLWeb_UseIncludeSSDData", resourceCulture);
            }
        }
        
        public static string EBLWeb_Username {
            get {
                return ResourceManager.GetString("EBLWeb_Username", resourceCulture);
            }
        }
        
        public static string EBLWeb_UseSenderAddress {
            get {
                return ResourceManager.GetString("EBLWeb_UseSenderAddress", resourceCulture);
            }
        }
        
        public static string EBLWeb_UseSMTPAuthentication {
            get {
                return ResourceManager.GetString("EBLWeb_UseSMTPAuthentication", resourceCulture);
            }
        }
        
        public static string EBLWeb_VendorIssuedCertificate {
            get {
                return ResourceManager.GetString("EBLWeb_VendorIssuedCertificate", resourceCulture);
            }
        }
        
        public static string EBLWeb_ViewInBrowser {
            get {
                return ResourceManager.GetString("EBLWeb_ViewInBrowser", resourceCulture);
            }
        }
        
        public static string EBLWeb_WebLink {
            get {
                return ResourceManager.GetString("EBLWeb_WebLink", resourceCulture);
            }
        }
        
        public static string EBLWeb_WebLinkLevel1 {
            get {
                return ResourceManager.GetString("EBLWeb_WebLinkLevel1", resourceCulture);
            }
        }
        
        public static string EBLWeb_WebLinkLevel2 {
            get {
                return ResourceManager.GetString("EBLWeb_WebLinkLevel2", resourceCulture);
            }
        }
        
        public static string EBLWeb_WebLinkLevel3 {
            get {
                return ResourceManager.GetString("EBLWeb_WebLinkLevel3", resourceCulture);
            }
        }
        
        public static string EBLWeb_WebLinkSettings {
            get {
                return ResourceManager.GetString("EBLWeb_WebLinkSettings", resourceCulture);
            }
        }
        
        public static string EBLWeb_WrongRTOSVersion {
            get {
                return ResourceManager.GetString("EBLWeb_WrongRTOSVersion", resourceCulture);
            }
        }
        
        public static string EBLWeb_YES {
            get {
                return ResourceManager.GetString("EBLWeb_YES", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_button {
            get {
                return ResourceManager.GetString("EBLWebWizard_button", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_CannotConnect {
            get {
                return ResourceManager.GetString("EBLWebWizard_CannotConnect", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_Configuration {
            get {
                return ResourceManager.GetString("EBLWebWizard_Configuration", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_DownloadFailed {
            get {
                return ResourceManager.GetString("EBLWebWizard_DownloadFailed", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_DownloadSuccess {
            get {
                return ResourceManager.GetString("EBLWebWizard_DownloadSuccess", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_IncompatibleSoftware {
            get {
                return ResourceManager.GetString("EBLWebWizard_IncompatibleSoftware", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_MissingCertificates {
            get {
                return ResourceManager.GetString("EBLWebWizard_MissingCertificates", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_MissingSenderAddress {
            get {
                return ResourceManager.GetString("EBLWebWizard_MissingSenderAddress", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_MissingSMTPCert {
            get {
                return ResourceManager.GetString("EBLWebWizard_MissingSMTPCert", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_MissingSoftwareFile {
            get {
                return ResourceManager.GetString("EBLWebWizard_MissingSoftwareFile", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_MissingUserPass {
            get {
                return ResourceManager.GetString("EBLWebWizard_MissingUserPass", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText1 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText1", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText1_1 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText1_1", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText2 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText2", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText2_1 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText2_1", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText3 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText3", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText3_1 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText3_1", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText4 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText4", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText4_1 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText4_1", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText5 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText5", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText6 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText6", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText7 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText7", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText7_1 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText7_1", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText8 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText8", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_PageText8_1 {
            get {
                return ResourceManager.GetString("EBLWebWizard_PageText8_1", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_SelectToContinue {
            get {
                return ResourceManager.GetString("EBLWebWizard_SelectToContinue", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_Software {
            get {
                return ResourceManager.GetString("EBLWebWizard_Software", resourceCulture);
            }
        }
        
        public static string EBLWebWizard_Title {
            get {
                return ResourceManager.GetString("EBLWebWizard_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized bitmap resource.
        /// </summary>
        public static System.Drawing.Bitmap EBLWin_Logo2 {
            get {
                object obj = ResourceManager.GetObject("EBLWin_Logo2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string EBLWinDocumentEBLFile {
            get {
                return ResourceManager.GetString("EBLWinDocumentEBLFile", resourceCulture);
            }
        }
        
        public static string EditMode {
            get {
                return ResourceManager.GetString("EditMode", resourceCulture);
            }
        }
        
        public static string EditOutputGroup {
            get {
                return ResourceManager.GetString("EditOutputGroup", resourceCulture);
            }
        }
        
        public static string EditTexts {
            get {
                return ResourceManager.GetString("EditTexts", resourceCulture);
            }
        }
        
        public static string EditUser {
            get {
                return ResourceManager.GetString("EditUser", resourceCulture);
            }
        }
        
        public static string EightRelayOutputExpansionBoards4581AddressX {
            get {
                return ResourceManager.GetString("EightRelayOutputExpansionBoards4581AddressX", resourceCulture);
            }
        }
        
        public static string EightZonesExpansionBoards4580AddressX {
            get {
                return ResourceManager.GetString("EightZonesExpansionBoards4580AddressX", resourceCulture);
            }
        }
        
        public static string EmergencyLight {
            get {
                return ResourceManager.GetString("EmergencyLight", resourceCulture);
            }
        }
        
        public static string EmergencyLightMXL {
            get {
                return ResourceManager.GetString("EmergencyLightMXL", resourceCulture);
            }
        }
        
        public static string EMEXEventLog {
            get {
                return ResourceManager.GetString("EMEXEventLog", resourceCulture);
            }
        }
        
        public static string EN54CurrentConsumptionToHighFor4464 {
            get {
                return ResourceManager.GetString("EN54CurrentConsumptionToHighFor4464", resourceCulture);
            }
        }
    }
}
