namespace Solrovia.ResourceManagement.Properties.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        public static string AnalogueInput_Error_Solrovia1064IO {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_Solrovia1064IO", resourceCulture);
            }
        }
        public static string AnalogueInput_Error_Solrovia1065 {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_Solrovia1065", resourceCulture);
            }
        }
        public static string AnalogueInput_Error_Solrovia1068 {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_Solrovia1068", resourceCulture);
            }
        }
        public static string AnalogueInput_Error_Solrovia1076IO {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_Solrovia1076IO", resourceCulture);
            }
        }
        public static string AnalogueInput_Error_PhysicalId {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_PhysicalId", resourceCulture);
            }
        }
        public static string AnalogueInput_Error_PhysicalIdReassigned {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_PhysicalIdReassigned", resourceCulture);
            }
        }
        public static string AnalogueInput_Error_ResolutionRange {
            get {
                return ResourceManager.GetString("AnalogueInput_Error_ResolutionRange", resourceCulture);
            }
        }
        public static string AnalogueInput_FormatMessage_PhysicalIdReassigned {
            get {
                return ResourceManager.GetString("AnalogueInput_FormatMessage_PhysicalIdReassigned", resourceCulture);
            }
        }
        public static string AnalogueInput_FormatMessage_PhysicalIdToBeUsed {
            get {
                return ResourceManager.GetString("AnalogueInput_FormatMessage_PhysicalIdToBeUsed", resourceCulture);
            }
        }
        public static string AnalogueInput_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherAnalogueInput {
            get {
                return ResourceManager.GetString("AnalogueInput_FormatMessage_PhysicalIdToBeUsedAndDeleteOtherAnalogueInput" +
                        "", resourceCulture);
            }
        }
        public static string AnalogueInput_FormatMessage_PhysicalIdUsed {
            get {
                return ResourceManager.GetString("AnalogueInput_FormatMessage_PhysicalIdUsed", resourceCulture);
            }
        }
        public static string AnalogueInputCondition_Category_Parameters {
            get {
                return ResourceManager.GetString("AnalogueInputCondition_Category_Parameters", resourceCulture);
            }
        }
        public static string AnalogueInputCondition_Description_Condition {
            get {
                return ResourceManager.GetString("AnalogueInputCondition_Description_Condition", resourceCulture);
            }
        }
        public static string AnalogueInputCondition_Description_Voltage {
            get {
                return ResourceManager.GetString("AnalogueInputCondition_Description_Voltage", resourceCulture);
            }
        }
        public static string AnalogueInputCondition_Display_Condition {
            get {
                return ResourceManager.GetString("AnalogueInputCondition_Display_Condition", resourceCulture);
            }
        }
        public static string AnalogueInputCondition_Display_Voltage {
            get {
                return ResourceManager.GetString("AnalogueInputCondition_Display_Voltage", resourceCulture);
            }
        }
        public static string AnalogueInputCondition_ValidateData_Voltage {
            get {
                return ResourceManager.GetString("AnalogueInputCondition_ValidateData_Voltage", resourceCulture);
            }
        }
        public static string AperioOverSerialGeneralParameter_Description_Offset {
            get {
                return ResourceManager.GetString("AperioOverSerialGeneralParameter_Description_Offset", resourceCulture);
            }
        }
        public static string AperioOverSerialGeneralParameter_Display_Offset {
             get {
                return ResourceManager.GetString("AperioOverSerialGeneralParameter_Display_Offset", resourceCulture);
            }
        }
        public static string AperioOverSerialGeneralParameter_Error_OffsetOutOfRange {
            get {
                return ResourceManager.GetString("AperioOverSerialGeneralParameter_Error_OffsetOutOfRange", resourceCulture);
            }
        }
        public static string AperioOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("AperioOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        public static string AperioOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("AperioOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        public static string ApplicationLevelNipProtocol_Description_Emcs {
            get {
                return ResourceManager.GetString("ApplicationLevelNipProtocol_Description_Emcs", resourceCulture);
            }
        }
        public static string ApplicationLevelNipProtocol_Description_PollToMaintainIpConnection {
            get {
                return ResourceManager.GetString("ApplicationLevelNipProtocol_Description_PollToMaintainIpConnection", resourceCulture);
            }
        }
        public static string ApplicationLevelNipProtocol_Description_RspTimeToPacket {
            get {
                return ResourceManager.GetString("ApplicationLevelNipProtocol_Description_RspTimeToPacket", resourceCulture);
            }
        }
        public static string ApplicationLevelNipProtocol_Display_Emcs {
            get {
                return ResourceManager.GetString("ApplicationLevelNipProtocol_Display_Emcs", resourceCulture);
            }
        }
        public static string ApplicationLevelNipProtocol_Display_PollToMaintainIpConnection {
            get {
                return ResourceManager.GetString("ApplicationLevelNipProtocol_Display_PollToMaintainIpConnection", resourceCulture);
            }
        }
        public static string ApplicationLevelNipProtocol_Display_RspTimeToPacket {
            get {
                return ResourceManager.GetString("ApplicationLevelNipProtocol_Display_RspTimeToPacket", resourceCulture);
            }
        }
        public static string ApplicationLevelNipProtocol_Error_RspTimeToPacket {
            get {
                return ResourceManager.GetString("ApplicationLevelNipProtocol_Error_RspTimeToPacket", resourceCulture);
            }
        }
        public static string ApplicationServer_MessagebusNotAvailable {
            get {
                return ResourceManager.GetString("ApplicationServer_MessagebusNotAvailable", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_AuthenticationMode_ActiveDirectory {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_AuthenticationMode_ActiveDirectory", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_AuthenticationMode_Firebird {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_AuthenticationMode_Firebird", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_AutoLogOnMode_Allowed {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_AutoLogOnMode_Allowed", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_AutoLogOnMode_None {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_AutoLogOnMode_None", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_AutoLogOnMode_Restricted {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_AutoLogOnMode_Restricted", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Category_ActiveDirectorySettings {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Category_ActiveDirectorySettings", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Category_ActiveDirectorySettingsLdap {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Category_ActiveDirectorySettingsLdap", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Category_DatabaseUserSettings {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Category_DatabaseUserSettings", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Category_Diagnostics {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Category_Diagnostics", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Category_Failover {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Category_Failover", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Category_General {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Category_General", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Category_Messaging {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Category_Messaging", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Category_Security {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Category_Security", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Category_SiteManager {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Category_SiteManager", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Category_TaskManagement {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Category_TaskManagement", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_ContextOptions_Negotiate {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_ContextOptions_Negotiate", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_ContextOptions_Sealing {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_ContextOptions_Sealing", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_ContextOptions_SecureSocketLayer {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_ContextOptions_SecureSocketLayer", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_ContextOptions_ServerBind {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_ContextOptions_ServerBind", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_ContextOptions_Signing {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_ContextOptions_Signing", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_ContextOptions_SimpleBind {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_ContextOptions_SimpleBind", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_ContextType_ApplicationDirectory {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_ContextType_ApplicationDirectory", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_ContextType_Domain {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_ContextType_Domain", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_ContextType_Machine {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_ContextType_Machine", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_ApplicationServerMessageLevel {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_ApplicationServerMessageLevel" +
                        "", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_AuthenticationMode {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_AuthenticationMode", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_AutoGenerateSiteAdmin {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_AutoGenerateSiteAdmin", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_AutoLogOnMode {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_AutoLogOnMode", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_ContextName {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_ContextName", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_ContextOptions {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_ContextOptions", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_ContextType {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_ContextType", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_DefaultUpnSuffix {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_DefaultUpnSuffix", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_DirectoryPickerTarget {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_DirectoryPickerTarget", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_HeartbeatFrequency {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_HeartbeatFrequency", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_HeartbeatTimeout {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_HeartbeatTimeout", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_ManagementPollingInterval {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_ManagementPollingInterval", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_MessageLowerQueueThreshold {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_MessageLowerQueueThreshold", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_MessageQueueSize {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_MessageQueueSize", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_MessageUpperQueueThreshold {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_MessageUpperQueueThreshold", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_MinRequiredPasswordLength {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_MinRequiredPasswordLength", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_NotificationSound {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_NotificationSound", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_Password {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_Password", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_PasswordDaysValid {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_PasswordDaysValid", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_PasswordExpireWarning {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_PasswordExpireWarning", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_PasswordGenerateMethod {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_PasswordGenerateMethod", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_PasswordLockoutAllowedFailures {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_PasswordLockoutAllowedFailures", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_PasswordLockoutPeriod {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_PasswordLockoutPeriod", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_PasswordLockoutType {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_PasswordLockoutType", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_PasswordRule {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_PasswordRule", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_PerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_PerformanceCounterEnabled", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_RootContainer {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_RootContainer", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_SmtpServerName {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_SmtpServerName", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_TaskEmailSender {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_TaskEmailSender", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_TransactionsPauseTimeout {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_TransactionsPauseTimeout", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_ULCompliance {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_ULCompliance", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_UserName {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_UserName", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Description_VerboseErrorMessage {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Description_VerboseErrorMessage", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Error_ActiveDirectoryUser {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Error_ActiveDirectoryUser", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Error_ContextNotSet {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Error_ContextNotSet", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Error_HeartbeatFrequency {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Error_HeartbeatFrequency", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Error_HeartbeatTimeout {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Error_HeartbeatTimeout", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Error_ManagementPollingInterval {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Error_ManagementPollingInterval", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_Error_TransactionsPauseTimeout {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_Error_TransactionsPauseTimeout", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_LockoutType_Manual {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_LockoutType_Manual", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_LockoutType_None {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_LockoutType_None", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_LockoutType_Timed {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_LockoutType_Timed", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PasswordRule_NoRestriction {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PasswordRule_NoRestriction", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PasswordRule_OneDigitOneChar {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PasswordRule_OneDigitOneChar", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PasswordRule_OneOfEach {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PasswordRule_OneOfEach", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PasswordRule_OneUppercaseOneLowercase {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PasswordRule_OneUppercaseOneLowercase", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_ApplicationServerMessageLevel {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_ApplicationServerMessageLevel" +
                        "", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_AuthenticationMode {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_AuthenticationMode", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_AutoGenerateSiteAdmin {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_AutoGenerateSiteAdmin", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_AutoLogOnMode {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_AutoLogOnMode", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_ContextName {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_ContextName", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_ContextOptions {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_ContextOptions", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_ContextType {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_ContextType", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_DefaultUpnSuffix {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_DefaultUpnSuffix", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_DirectoryPickerTarget {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_DirectoryPickerTarget", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_HeartbeatFrequency {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_HeartbeatFrequency", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_HeartbeatTimeout {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_HeartbeatTimeout", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_ManagementPollingInterval {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_ManagementPollingInterval", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_MessageLowerQueueThreshold {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_MessageLowerQueueThreshold", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_MessageQueueSize {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_MessageQueueSize", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_MessageUpperQueueThreshold {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_MessageUpperQueueThreshold", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_MinRequiredPasswordLength {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_MinRequiredPasswordLength", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_NotificationSound {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_NotificationSound", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_Password {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_Password", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_PasswordDaysValid {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_PasswordDaysValid", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_PasswordExpireWarning {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_PasswordExpireWarning", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_PasswordGenerateMethod {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_PasswordGenerateMethod", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_PasswordLockoutAllowedFailures {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_PasswordLockoutAllowedFailures" +
                        "", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_PasswordLockoutPeriod {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_PasswordLockoutPeriod", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_PasswordLockoutType {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_PasswordLockoutType", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_PasswordRule {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_PasswordRule", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_PerformanceCounterEnabled {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_PerformanceCounterEnabled", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_RootContainer {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_RootContainer", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_SmtpServerName {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_SmtpServerName", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_TaskEmailSender {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_TaskEmailSender", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_TransactionsPauseTimeout {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_TransactionsPauseTimeout", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_ULCompliance {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_ULCompliance", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_UserName {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_UserName", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_PropertyName_VerboseErrorMessage {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_PropertyName_VerboseErrorMessage", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_SiteAutoAdmin_Ask {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_SiteAutoAdmin_Ask", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_SiteAutoAdmin_AutoGenerate {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_SiteAutoAdmin_AutoGenerate", resourceCulture);
            }
        }
        public static string ApplicationServerConfiguration_SiteAutoAdmin_No {
            get {
                return ResourceManager.GetString("ApplicationServerConfiguration_SiteAutoAdmin_No", resourceCulture);
            }
        }
        public static string ApprovePendingConfiguration {
            get {
                return ResourceManager.GetString("ApprovePendingConfiguration", resourceCulture);
            }
        }
        public static string AppServer_CommandFailure {
            get {
                return ResourceManager.GetString("AppServer_CommandFailure", resourceCulture);
            }
        }
        public static string AppServer_CommandFailure_StandbyServer {
            get {
                return ResourceManager.GetString("AppServer_CommandFailure_StandbyServer", resourceCulture);
            }
        }
        public static string AppServer_Error_MessageNotRegistered {
            get {
                return ResourceManager.GetString("AppServer_Error_MessageNotRegistered", resourceCulture);
            }
        }
        public static string AppServer_MissingConfigSection_subscriberServiceName {
            get {
                return ResourceManager.GetString("AppServer_MissingConfigSection_subscriberServiceName", resourceCulture);
            }
        }
        public static string AppServerClient_IncompatibleVersion {
            get {
                return ResourceManager.GetString("AppServerClient_IncompatibleVersion", resourceCulture);
            }
        }
        public static string AppServerClient_LicenseExceeded {
            get {
                return ResourceManager.GetString("AppServerClient_LicenseExceeded", resourceCulture);
            }
        }
        public static string Area_Category_AdvancedAreaOptions {
            get {
                return ResourceManager.GetString("Area_Category_AdvancedAreaOptions", resourceCulture);
            }
        }
        public static string Area_Category_AlarmConfirmation {
            get {
                return ResourceManager.GetString("Area_Category_AlarmConfirmation", resourceCulture);
            }
        }
        public static string Area_Category_AlarmReporting {
            get {
                return ResourceManager.GetString("Area_Category_AlarmReporting", resourceCulture);
            }
        }
        public static string Area_Category_Ambush {
            get {
                return ResourceManager.GetString("Area_Category_Ambush", resourceCulture);
            }
        }
        public static string Area_Category_AreaContent {
            get {
                return ResourceManager.GetString("Area_Category_AreaContent", resourceCulture);
            }
        }
        public static string Area_Category_AreaLinkage {
            get {
                return ResourceManager.GetString("Area_Category_AreaLinkage", resourceCulture);
            }
        }
        public static string Area_Category_AreaOpenClose {
            get {
                return ResourceManager.GetString("Area_Category_AreaOpenClose", resourceCulture);
            }
        }
        public static string Area_Category_AreaSettings {
            get {
                return ResourceManager.GetString("Area_Category_AreaSettings", resourceCulture);
            }
        }
        public static string Area_Category_AtmSettings {
            get {
                return ResourceManager.GetString("Area_Category_AtmSettings", resourceCulture);
            }
        }
    }
}
