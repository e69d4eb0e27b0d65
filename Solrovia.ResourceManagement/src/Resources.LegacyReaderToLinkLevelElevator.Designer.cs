namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string LegacyReader_Enum_ModelType_GenericWiegandKeypad26Bit {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_GenericWiegandKeypad26Bit", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_GenericWiegandKeypad26BitParity {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_GenericWiegandKeypad26BitParity", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_GenericWiegandKeypadParity {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_GenericWiegandKeypadParity", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_GenericWiegandParity {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_GenericWiegandParity", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_GenericWiegandRawData {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_GenericWiegandRawData", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Keri {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Keri", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_LocalFingerscan {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_LocalFingerscan", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_LocalMotorola {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_LocalMotorola", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_LocalProximity {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_LocalProximity", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_MagStripeTrack1 {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_MagStripeTrack1", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_MagStripeTrack2 {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_MagStripeTrack2", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_MagStripeTrack3 {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_MagStripeTrack3", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_MatrixKeypad {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_MatrixKeypad", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_MercuryMagStripe {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_MercuryMagStripe", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_MercuryWiegand {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_MercuryWiegand", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Microprox {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Microprox", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_MoslerMagTrack1 {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_MoslerMagTrack1", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_MoslerMagTrack2 {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_MoslerMagTrack2", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_MoslerMagTrack3 {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_MoslerMagTrack3", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_MulticardFormat {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_MulticardFormat", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Rco {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Rco", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_ReversedFormat {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_ReversedFormat", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Securitas {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Securitas", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Undefined {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Undefined", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Wiegand26Bit {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Wiegand26Bit", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Wiegand26BitInsert {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Wiegand26BitInsert", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Wiegand26BitKeypad {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Wiegand26BitKeypad", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Wiegand26Keypad {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Wiegand26Keypad", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Wiegand27Bit {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Wiegand27Bit", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_WiegandKeypad {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_WiegandKeypad", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_WiegandKeypadRawData {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_WiegandKeypadRawData", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_WiegandMagStripeTrack2 {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_WiegandMagStripeTrack2", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_ModelType_Wigand26BitKeyReader {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_ModelType_Wigand26BitKeyReader", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_PinOperation_CardAfterPin {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_PinOperation_CardAfterPin", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_PinOperation_CardBeforePin {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_PinOperation_CardBeforePin", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_PinOperation_CardOnly {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_PinOperation_CardOnly", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_PinOperation_CardOrPin {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_PinOperation_CardOrPin", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_SpareOutputActivationType_None {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_SpareOutputActivationType_None", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_SpareOutputActivationType_OnExtendedAccess {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_SpareOutputActivationType_OnExtendedAccess", resourceCulture);
            }
        }
        
        public static string LegacyReader_Enum_SpareOutputActivationType_OnShuntTimer {
            get {
                return ResourceManager.GetString("LegacyReader_Enum_SpareOutputActivationType_OnShuntTimer", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_AntiPassbackCount {
            get {
                return ResourceManager.GetString("LegacyReader_Error_AntiPassbackCount", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_AntiPassbackTime {
            get {
                return ResourceManager.GetString("LegacyReader_Error_AntiPassbackTime", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_AntiPassbackTimeMinOnly {
            get {
                return ResourceManager.GetString("LegacyReader_Error_AntiPassbackTimeMinOnly", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_FirstReaderSlave {
            get {
                return ResourceManager.GetString("LegacyReader_Error_FirstReaderSlave", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_GreenLedValidCardActivationTime {
            get {
                return ResourceManager.GetString("LegacyReader_Error_GreenLedValidCardActivationTime", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_KeypadBeeper {
            get {
                return ResourceManager.GetString("LegacyReader_Error_KeypadBeeper", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_KeypadInactivityTimeout {
            get {
                return ResourceManager.GetString("LegacyReader_Error_KeypadInactivityTimeout", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_KeypadInterfaceAddress {
            get {
                return ResourceManager.GetString("LegacyReader_Error_KeypadInterfaceAddress", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_KeypadNoOfPinDigits {
            get {
                return ResourceManager.GetString("LegacyReader_Error_KeypadNoOfPinDigits", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_NoAreaEnteringSet {
            get {
                return ResourceManager.GetString("LegacyReader_Error_NoAreaEnteringSet", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_NoAreaSet {
            get {
                return ResourceManager.GetString("LegacyReader_Error_NoAreaSet", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_NoDoorController {
            get {
                return ResourceManager.GetString("LegacyReader_Error_NoDoorController", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_NoDoorControllerId {
            get {
                return ResourceManager.GetString("LegacyReader_Error_NoDoorControllerId", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_NoDoorId {
            get {
                return ResourceManager.GetString("LegacyReader_Error_NoDoorId", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_NoFireInputIdSet {
            get {
                return ResourceManager.GetString("LegacyReader_Error_NoFireInputIdSet", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("LegacyReader_Error_NoLogicalId", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_NoReaderModel {
            get {
                return ResourceManager.GetString("LegacyReader_Error_NoReaderModel", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_NoSiteId {
            get {
                return ResourceManager.GetString("LegacyReader_Error_NoSiteId", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_PreviousReaderNotMaster {
            get {
                return ResourceManager.GetString("LegacyReader_Error_PreviousReaderNotMaster", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_RedLedInvalidCardActivationTime {
            get {
                return ResourceManager.GetString("LegacyReader_Error_RedLedInvalidCardActivationTime", resourceCulture);
            }
        }
        
        public static string LegacyReader_Error_RedLedReadErrorActivationTime {
            get {
                return ResourceManager.GetString("LegacyReader_Error_RedLedReadErrorActivationTime", resourceCulture);
            }
        }
        
        public static string LicenseError_InvalidFileFormat {
            get {
                return ResourceManager.GetString("LicenseError_InvalidFileFormat", resourceCulture);
            }
        }
        
        public static string LicenseError_TitleInvalidFileFormat {
            get {
                return ResourceManager.GetString("LicenseError_TitleInvalidFileFormat", resourceCulture);
            }
        }
        
        public static string LicenseInformation {
            get {
                return ResourceManager.GetString("LicenseInformation", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_AdminManager {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_AdminManager", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_ControllerEthernet {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_ControllerEthernet", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_ControllerHli {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_ControllerHli", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_ControllerInovonics {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_ControllerInovonics", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_ControllerInputs {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_ControllerInputs", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_ControllerReaders {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_ControllerReaders", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_Owner {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_Owner", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_RemoteMaintenance {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_RemoteMaintenance", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_SiteManager {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_SiteManager", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_Sites {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_Sites", resourceCulture);
            }
        }
        
        public static string LicenseManager_CustomLicense_Version {
            get {
                return ResourceManager.GetString("LicenseManager_CustomLicense_Version", resourceCulture);
            }
        }
        
        public static string LicenseManager_FeatureLicense_ApplicationServer {
            get {
                return ResourceManager.GetString("LicenseManager_FeatureLicense_ApplicationServer", resourceCulture);
            }
        }
        
        public static string LicenseManager_FeatureLicense_Dashboard {
            get {
                return ResourceManager.GetString("LicenseManager_FeatureLicense_Dashboard", resourceCulture);
            }
        }
        
        public static string LicenseManager_FeatureLicense_MessageBus {
            get {
                return ResourceManager.GetString("LicenseManager_FeatureLicense_MessageBus", resourceCulture);
            }
        }
        
        public static string LicenseManager_FeatureLicense_ProtocolService {
            get {
                return ResourceManager.GetString("LicenseManager_FeatureLicense_ProtocolService", resourceCulture);
            }
        }
        
        public static string LicenseManager_FeatureLicense_ReportManager {
            get {
                return ResourceManager.GetString("LicenseManager_FeatureLicense_ReportManager", resourceCulture);
            }
        }
        
        public static string LicenseManager_LicenseFailed {
            get {
                return ResourceManager.GetString("LicenseManager_LicenseFailed", resourceCulture);
            }
        }
        
        public static string LicenseManager_LicenseKeyNotFound {
            get {
                return ResourceManager.GetString("LicenseManager_LicenseKeyNotFound", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_ApplicationServer {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_ApplicationServer", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_ClientApplication {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_ClientApplication", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_CustomerName {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_CustomerName", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_CustomerNameNoLicense {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_CustomerNameNoLicense", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_FacilityName {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_FacilityName", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_LicenseKey {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_LicenseKey", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_LicenseVersion {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_LicenseVersion", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_MessageBus {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_MessageBus", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_ProductName {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_ProductName", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_ProductVersion {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_ProductVersion", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_ProtocolService {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_ProtocolService", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_ServerName {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_ServerName", resourceCulture);
            }
        }
        
        public static string LicenseManager_PropertyName_Sites {
            get {
                return ResourceManager.GetString("LicenseManager_PropertyName_Sites", resourceCulture);
            }
        }
        
        public static string LicenseManager_ServerLicenseExceeded {
            get {
                return ResourceManager.GetString("LicenseManager_ServerLicenseExceeded", resourceCulture);
            }
        }
        
        public static string LicenseWarning_Exceeded {
            get {
                return ResourceManager.GetString("LicenseWarning_Exceeded", resourceCulture);
            }
        }
        
        public static string LicenseWarning_ExceededMessage {
            get {
                return ResourceManager.GetString("LicenseWarning_ExceededMessage", resourceCulture);
            }
        }
        
        public static string LicenseWarning_ExceededModule {
            get {
                return ResourceManager.GetString("LicenseWarning_ExceededModule", resourceCulture);
            }
        }
        
        public static string LicenseWarning_Invalid {
            get {
                return ResourceManager.GetString("LicenseWarning_Invalid", resourceCulture);
            }
        }
        
        public static string LicenseWarning_InvalidMessageCorruptedLicense {
            get {
                return ResourceManager.GetString("LicenseWarning_InvalidMessageCorruptedLicense", resourceCulture);
            }
        }
        
        public static string LicenseWarning_InvalidMessageCorruptedRecord {
            get {
                return ResourceManager.GetString("LicenseWarning_InvalidMessageCorruptedRecord", resourceCulture);
            }
        }
        
        public static string LicenseWarning_InvalidMessageInvalidServer {
            get {
                return ResourceManager.GetString("LicenseWarning_InvalidMessageInvalidServer", resourceCulture);
            }
        }
        
        public static string LicenseWarning_InvalidMessageMissingLicense {
            get {
                return ResourceManager.GetString("LicenseWarning_InvalidMessageMissingLicense", resourceCulture);
            }
        }
        
        public static string LicenseWarning_InvalidMessageNone {
            get {
                return ResourceManager.GetString("LicenseWarning_InvalidMessageNone", resourceCulture);
            }
        }
        
        public static string LicenseWarning_InvalidReasonCorruptedLicense {
            get {
                return ResourceManager.GetString("LicenseWarning_InvalidReasonCorruptedLicense", resourceCulture);
            }
        }
        
        public static string LicenseWarning_InvalidReasonCorruptedRecord {
            get {
                return ResourceManager.GetString("LicenseWarning_InvalidReasonCorruptedRecord", resourceCulture);
            }
        }
        
        public static string LicenseWarning_InvalidReasonInvalidServer {
            get {
                return ResourceManager.GetString("LicenseWarning_InvalidReasonInvalidServer", resourceCulture);
            }
        }
        
        public static string LicenseWarning_InvalidReasonMissingLicense {
            get {
                return ResourceManager.GetString("LicenseWarning_InvalidReasonMissingLicense", resourceCulture);
            }
        }
        
        public static string LicenseWarning_InvalidReasonNone {
            get {
                return ResourceManager.GetString("LicenseWarning_InvalidReasonNone", resourceCulture);
            }
        }
        
        public static string LicenseWarning_Title {
            get {
                return ResourceManager.GetString("LicenseWarning_Title", resourceCulture);
            }
        }
        
        public static string LikonOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("LikonOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        public static string Linecard_Description_Line1Address {
            get {
                return ResourceManager.GetString("Linecard_Description_Line1Address", resourceCulture);
            }
        }
        
        public static string Linecard_Description_Line1AddressType {
            get {
                return ResourceManager.GetString("Linecard_Description_Line1AddressType", resourceCulture);
            }
        }
        
        public static string Linecard_Description_Line2Address {
            get {
                return ResourceManager.GetString("Linecard_Description_Line2Address", resourceCulture);
            }
        }
        
        public static string Linecard_Description_Line2AddressType {
            get {
                return ResourceManager.GetString("Linecard_Description_Line2AddressType", resourceCulture);
            }
        }
        
        public static string Linecard_Description_SnaNetworkId {
            get {
                return ResourceManager.GetString("Linecard_Description_SnaNetworkId", resourceCulture);
            }
        }
        
        public static string Linecard_Description_UseAlternateRouterAddress {
            get {
                return ResourceManager.GetString("Linecard_Description_UseAlternateRouterAddress", resourceCulture);
            }
        }
        
        public static string Linecard_Display_Line1Address {
            get {
                return ResourceManager.GetString("Linecard_Display_Line1Address", resourceCulture);
            }
        }
        
        public static string Linecard_Display_Line1AddressType {
            get {
                return ResourceManager.GetString("Linecard_Display_Line1AddressType", resourceCulture);
            }
        }
        
        public static string Linecard_Display_Line2Address {
            get {
                return ResourceManager.GetString("Linecard_Display_Line2Address", resourceCulture);
            }
        }
        
        public static string Linecard_Display_Line2AddressType {
            get {
                return ResourceManager.GetString("Linecard_Display_Line2AddressType", resourceCulture);
            }
        }
        
        public static string Linecard_Display_SnaNetworkId {
            get {
                return ResourceManager.GetString("Linecard_Display_SnaNetworkId", resourceCulture);
            }
        }
        
        public static string Linecard_Display_UseAlternateRouterAddress {
            get {
                return ResourceManager.GetString("Linecard_Display_UseAlternateRouterAddress", resourceCulture);
            }
        }
        
        public static string Linecard_Error_Line1IPAddress {
            get {
                return ResourceManager.GetString("Linecard_Error_Line1IPAddress", resourceCulture);
            }
        }
        
        public static string Linecard_Error_Line1LlcAddress {
            get {
                return ResourceManager.GetString("Linecard_Error_Line1LlcAddress", resourceCulture);
            }
        }
        
        public static string Linecard_Error_Line1SnaLuname {
            get {
                return ResourceManager.GetString("Linecard_Error_Line1SnaLuname", resourceCulture);
            }
        }
        
        public static string Linecard_Error_Line1X25Address {
            get {
                return ResourceManager.GetString("Linecard_Error_Line1X25Address", resourceCulture);
            }
        }
        
        public static string Linecard_Error_Line2IPAddress {
            get {
                return ResourceManager.GetString("Linecard_Error_Line2IPAddress", resourceCulture);
            }
        }
        
        public static string Linecard_Error_Line2LlcAddress {
            get {
                return ResourceManager.GetString("Linecard_Error_Line2LlcAddress", resourceCulture);
            }
        }
        
        public static string Linecard_Error_Line2SnaLuname {
            get {
                return ResourceManager.GetString("Linecard_Error_Line2SnaLuname", resourceCulture);
            }
        }
        
        public static string Linecard_Error_Line2X25Address {
            get {
                return ResourceManager.GetString("Linecard_Error_Line2X25Address", resourceCulture);
            }
        }
        
        public static string LinecardAddress_Description_BackupLinecard {
            get {
                return ResourceManager.GetString("LinecardAddress_Description_BackupLinecard", resourceCulture);
            }
        }
        
        public static string LinecardAddress_Description_LinecardA {
            get {
                return ResourceManager.GetString("LinecardAddress_Description_LinecardA", resourceCulture);
            }
        }
        
        public static string LinecardAddress_Description_LinecardB {
            get {
                return ResourceManager.GetString("LinecardAddress_Description_LinecardB", resourceCulture);
            }
        }
        
        public static string LinecardAddress_Display_BackupLinecard {
            get {
                return ResourceManager.GetString("LinecardAddress_Display_BackupLinecard", resourceCulture);
            }
        }
        
        public static string LinecardAddress_Display_LinecardA {
            get {
                return ResourceManager.GetString("LinecardAddress_Display_LinecardA", resourceCulture);
            }
        }
        
        public static string LinecardAddress_Display_LinecardB {
            get {
                return ResourceManager.GetString("LinecardAddress_Display_LinecardB", resourceCulture);
            }
        }
        
        public static string LinecardAddress_FormatMessage_ErrorAddress {
            get {
                return ResourceManager.GetString("LinecardAddress_FormatMessage_ErrorAddress", resourceCulture);
            }
        }
        
        public static string LinkLevelAperioProtocol_Description_AperioOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelAperioProtocol_Description_AperioOverSerialGeneralParameterSetting", resourceCulture);
            }
        }
        
        public static string LinkLevelAperioProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelAperioProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }
        
        public static string LinkLevelAperioProtocol_Display_AperioOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelAperioProtocol_Display_AperioOverSerialGeneralParameterSetting", resourceCulture);
            }
        }
        
        public static string LinkLevelAperioProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelAperioProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }
        
        public static string LinkLevelDeviceLoopProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelDeviceLoopProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }
        
        public static string LinkLevelDeviceLoopProtocol_Description_DeviceLoopGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelDeviceLoopProtocol_Description_DeviceLoopGeneralParameterSetting", resourceCulture);
            }
        }
        
        public static string LinkLevelDeviceLoopProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelDeviceLoopProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }
        
        public static string LinkLevelDeviceLoopProtocol_Display_DeviceLoopGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelDeviceLoopProtocol_Display_DeviceLoopGeneralParameterSetting", resourceCulture);
            }
        }
        
        public static string LinkLevelDeviceLoopProtocol_Error_MaximumIdleTime {
            get {
                return ResourceManager.GetString("LinkLevelDeviceLoopProtocol_Error_MaximumIdleTime", resourceCulture);
            }
        }
        
        public static string LinkLevelDialupProtocol_Description_DialupParmSetting {
            get {
                return ResourceManager.GetString("LinkLevelDialupProtocol_Description_DialupParmSetting", resourceCulture);
            }
        }
        
        public static string LinkLevelDialupProtocol_Description_ModemDriver {
            get {
                return ResourceManager.GetString("LinkLevelDialupProtocol_Description_ModemDriver", resourceCulture);
            }
        }
        
        public static string LinkLevelDialupProtocol_Display_DialupParmSetting {
            get {
                return ResourceManager.GetString("LinkLevelDialupProtocol_Display_DialupParmSetting", resourceCulture);
            }
        }
        
        public static string LinkLevelDialupProtocol_Display_ModemDriver {
            get {
                return ResourceManager.GetString("LinkLevelDialupProtocol_Display_ModemDriver", resourceCulture);
            }
        }
        
        public static string LinkLevelDvrProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelDvrProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }
        
        public static string LinkLevelDvrProtocol_Description_DvrOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelDvrProtocol_Description_DvrOverSerialGeneralParameterSetting", resourceCulture);
            }
        }
        
        public static string LinkLevelDvrProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelDvrProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }
        
        public static string LinkLevelDvrProtocol_Display_DvrOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelDvrProtocol_Display_DvrOverSerialGeneralParameterSetting", resourceCulture);
            }
        }
        
        public static string LinkLevelDvrProtocol_Error_MaximumIdleTime {
            get {
                return ResourceManager.GetString("LinkLevelDvrProtocol_Error_MaximumIdleTime", resourceCulture);
            }
        }
        
        public static string LinkLevelElevatorInterfaceProtocol_Description_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelElevatorInterfaceProtocol_Description_AsynchronousDriver", resourceCulture);
            }
        }
        
        public static string LinkLevelElevatorInterfaceProtocol_Description_ElevatorInterfaceOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelElevatorInterfaceProtocol_Description_ElevatorInterfaceOverSerialGeneralParameterSetting", resourceCulture);
            }
        }
        
        public static string LinkLevelElevatorInterfaceProtocol_Display_AsynchronousDriver {
            get {
                return ResourceManager.GetString("LinkLevelElevatorInterfaceProtocol_Display_AsynchronousDriver", resourceCulture);
            }
        }
        
        public static string LinkLevelElevatorInterfaceProtocol_Display_ElevatorInterfaceOverSerialGeneralParameterSetting {
            get {
                return ResourceManager.GetString("LinkLevelElevatorInterfaceProtocol_Display_ElevatorInterfaceOverSerialGeneralPar" +
                        "ameterSetting", resourceCulture);
            }
        }
    }
}
