namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {

        public static string PowerSupply_Error_NominalCurrentDrain {
            get {
                return ResourceManager.GetString("PowerSupply_Error_NominalCurrentDrain", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_NoSiteId {
            get {
                return ResourceManager.GetString("PowerSupply_Error_NoSiteId", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_PrewarningTime {
            get {
                return ResourceManager.GetString("PowerSupply_Error_PrewarningTime", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_PrewarningTimeNotMultipleOf1 {
            get {
                return ResourceManager.GetString("PowerSupply_Error_PrewarningTimeNotMultipleOf1", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_SupplyLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Error_SupplyLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_SupplyUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Error_SupplyUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_TemperatureLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Error_TemperatureLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Error_TemperatureUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Error_TemperatureUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Validate_BatteryLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Validate_BatteryLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Validate_BatteryUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Validate_BatteryUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Validate_MaxPowerSupplyNo {
            get {
                return ResourceManager.GetString("PowerSupply_Validate_MaxPowerSupplyNo", resourceCulture);
            }
        }
        
        public static string PowerSupply_Validate_SupplyLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Validate_SupplyLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Validate_TemperatureLowerRange {
            get {
                return ResourceManager.GetString("PowerSupply_Validate_TemperatureLowerRange", resourceCulture);
            }
        }
        
        public static string PowerSupply_Validate_TemperatureUpperRange {
            get {
                return ResourceManager.GetString("PowerSupply_Validate_TemperatureUpperRange", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryChargerFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryChargerFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryHigh {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryHigh", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryLow {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryLow", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryMissing {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryMissing", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryTestEnd {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryTestEnd", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryTestFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryTestFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryTestStart {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryTestStart", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_ConfigurationFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_ConfigurationFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_FuseFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_FuseFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_HighVoltage {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_HighVoltage", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_Isolate {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_Isolate", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_LowVoltage {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_LowVoltage", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_Offline {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_Offline", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_PowerFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_PowerFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_SecondaryPowerFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_SecondaryPowerFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_ShortStatus", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_SoftwareDownload {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_SoftwareDownload", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_SoftwareVersionError {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_SoftwareVersionError", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_Status {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_Status", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_SuspectOperation {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_SuspectOperation", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_Tamper {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_Tamper", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_TemperatureFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_TemperatureFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_ACPowerFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_ACPowerFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_BatteryLow {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_BatteryLow", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_BatteryMissing {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_BatteryMissing", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_ACPowerFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_ACPowerFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_BatteryFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_BatteryFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_BatteryLoadTestCommenced {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_BatteryLoadTestCommenced", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_BatteryLoadTestFinished {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_BatteryLoadTestFinished", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_BatteryLow {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_BatteryLow", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_BatteryMissing {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_BatteryMissing", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_BatteryTestCommenced {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_BatteryTestCommenced", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_BatteryTestFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_BatteryTestFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_BatteryTestFinished {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_BatteryTestFinished", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_CableFault {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_CableFault", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_ConfigurationFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_ConfigurationFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_FuseFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_FuseFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_Isolated {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_Isolated", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_Offline {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_Offline", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_SecondarySupplyFail {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_SecondarySupplyFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_ShortStatus {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_ShortStatus", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_Status {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_Status", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_Tamper {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_Tamper", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_TamperIsolated {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_TamperIsolated", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Enum_TemperatureAlarm {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Enum_TemperatureAlarm", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Isolated {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Isolated", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Offline {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Offline", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_ShortStatus {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_ShortStatus", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Status {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Status", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_Tamper {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_Tamper", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventType_TamperIsolated {
            get {
                return ResourceManager.GetString("PowerSupplyEventType_TamperIsolated", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_AppendCarriageReturn {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_AppendCarriageReturn", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_AppendLinefeed {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_AppendLinefeed", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_CommandSupported {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_CommandSupported", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_EnablePolling {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_EnablePolling", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_EnablePrinterNetworkFail {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_EnablePrinterNetworkFail", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_FilterAccessControl {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_FilterAccessControl", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_FilterControllerStatus {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_FilterControllerStatus", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_FilterExternalAlarms {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_FilterExternalAlarms", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_FilterInternalAlarms {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_FilterInternalAlarms", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_FilterManNumber {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_FilterManNumber", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_FilterOutputMessages {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_FilterOutputMessages", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Description_UseCondensedFormat {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Description_UseCondensedFormat", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_AppendCarriageReturn {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_AppendCarriageReturn", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_AppendLinefeed {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_AppendLinefeed", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_CommandSupported {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_CommandSupported", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_EnablePolling {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_EnablePolling", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_EnablePrinterNetworkFail {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_EnablePrinterNetworkFail", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_FilterAccessControl {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_FilterAccessControl", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_FilterControllerStatus {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_FilterControllerStatus", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_FilterExternalAlarms {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_FilterExternalAlarms", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_FilterInternalAlarms {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_FilterInternalAlarms", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_FilterManNumber {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_FilterManNumber", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_FilterOutputMessages {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_FilterOutputMessages", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Display_UseCondensedFormat {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Display_UseCondensedFormat", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Enum_PrinterCommandLevel_Level1 {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Enum_PrinterCommandLevel_Level1", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Enum_PrinterCommandLevel_Level2 {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Enum_PrinterCommandLevel_Level2", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Enum_PrinterCommandLevel_Level3 {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Enum_PrinterCommandLevel_Level3", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Enum_PrinterCommandLevel_None {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Enum_PrinterCommandLevel_None", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialGeneralParameter_Error_SccOutOfRange {
            get {
                return ResourceManager.GetString("PrinterOverSerialGeneralParameter_Error_SccOutOfRange", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("PrinterOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        
        public static string PrinterOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("PrinterOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        public static string PriorityListsForm {
            get {
                return ResourceManager.GetString("PriorityListsForm", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_ApplicationServer {
            get {
                return ResourceManager.GetString("PriorityListsForm_ApplicationServer", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_ChangesMadeCaption {
            get {
                return ResourceManager.GetString("PriorityListsForm_ChangesMadeCaption", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_ChangesMadeQuestion {
            get {
                return ResourceManager.GetString("PriorityListsForm_ChangesMadeQuestion", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_Delete_LastRow {
            get {
                return ResourceManager.GetString("PriorityListsForm_Delete_LastRow", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_Delete_LastRow_Caption {
            get {
                return ResourceManager.GetString("PriorityListsForm_Delete_LastRow_Caption", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_DuplicateServer {
            get {
                return ResourceManager.GetString("PriorityListsForm_DuplicateServer", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_EmptyValue {
            get {
                return ResourceManager.GetString("PriorityListsForm_EmptyValue", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_ListTypeParent {
            get {
                return ResourceManager.GetString("PriorityListsForm_ListTypeParent", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_ListTypePeer {
            get {
                return ResourceManager.GetString("PriorityListsForm_ListTypePeer", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_MessageBus {
            get {
                return ResourceManager.GetString("PriorityListsForm_MessageBus", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_NegativeValue {
            get {
                return ResourceManager.GetString("PriorityListsForm_NegativeValue", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_NonPositiveValue {
            get {
                return ResourceManager.GetString("PriorityListsForm_NonPositiveValue", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_Priority {
            get {
                return ResourceManager.GetString("PriorityListsForm_Priority", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_ProtocolService {
            get {
                return ResourceManager.GetString("PriorityListsForm_ProtocolService", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_ServerAddress {
            get {
                return ResourceManager.GetString("PriorityListsForm_ServerAddress", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_ServerPort {
            get {
                return ResourceManager.GetString("PriorityListsForm_ServerPort", resourceCulture);
            }
        }
        
        public static string PriorityListsForm_SiteManager {
            get {
                return ResourceManager.GetString("PriorityListsForm_SiteManager", resourceCulture);
            }
        }
        
        public static string PropertyEditorForms_BasicPropertyGrid_vhPropertyGrid {
            get {
                return ResourceManager.GetString("PropertyEditorForms_BasicPropertyGrid_vhPropertyGrid", resourceCulture);
            }
        }
        
        public static string PropertyEditorForms_PropertyGridCommand_pnlStatusArea {
            get {
                return ResourceManager.GetString("PropertyEditorForms_PropertyGridCommand_pnlStatusArea", resourceCulture);
            }
        }
        
        public static string PropertyEditorForms_PropertyGridConfiguration_this {
            get {
                return ResourceManager.GetString("PropertyEditorForms_PropertyGridConfiguration_this", resourceCulture);
            }
        }
        
        public static string PropertyEditorForms_PropertyGridControllerPortGroup_this {
            get {
                return ResourceManager.GetString("PropertyEditorForms_PropertyGridControllerPortGroup_this", resourceCulture);
            }
        }
        
        public static string PropertyEditorForms_PropertyGridControllerPortGroupConnection_this {
            get {
                return ResourceManager.GetString("PropertyEditorForms_PropertyGridControllerPortGroupConnection_this", resourceCulture);
            }
        }
        
        public static string PropertyEditorForms_PropertyGridDatabase_this {
            get {
                return ResourceManager.GetString("PropertyEditorForms_PropertyGridDatabase_this", resourceCulture);
            }
        }
        
        public static string PropertyEditorForms_PropertyGridStandardWeek_this {
            get {
                return ResourceManager.GetString("PropertyEditorForms_PropertyGridStandardWeek_this", resourceCulture);
            }
        }
        
        public static string PropertyEditorForms_PropertyGridWindowsTask_this {
            get {
                return ResourceManager.GetString("PropertyEditorForms_PropertyGridWindowsTask_this", resourceCulture);
            }
        }
        
        public static string PropertyGrid_Error_Saving {
            get {
                return ResourceManager.GetString("PropertyGrid_Error_Saving", resourceCulture);
            }
        }
        
        public static string PropertyGridConfiguration_Display_ApplicationServer {
            get {
                return ResourceManager.GetString("PropertyGridConfiguration_Display_ApplicationServer", resourceCulture);
            }
        }
        
        public static string PropertyGridConfiguration_Display_Configuration {
            get {
                return ResourceManager.GetString("PropertyGridConfiguration_Display_Configuration", resourceCulture);
            }
        }
        
        public static string PropertyGridConfiguration_Display_MessageBus {
            get {
                return ResourceManager.GetString("PropertyGridConfiguration_Display_MessageBus", resourceCulture);
            }
        }
        
        public static string PropertyGridConfiguration_Display_ProtocolService {
            get {
                return ResourceManager.GetString("PropertyGridConfiguration_Display_ProtocolService", resourceCulture);
            }
        }
        
        public static string ProtocolService_Monitor_Active {
            get {
                return ResourceManager.GetString("ProtocolService_Monitor_Active", resourceCulture);
            }
        }
        
        public static string ProtocolService_Monitor_Description {
            get {
                return ResourceManager.GetString("ProtocolService_Monitor_Description", resourceCulture);
            }
        }
        
        public static string ProtocolService_Monitor_Offline {
            get {
                return ResourceManager.GetString("ProtocolService_Monitor_Offline", resourceCulture);
            }
        }
        
        public static string ProtocolService_Monitor_Ports {
            get {
                return ResourceManager.GetString("ProtocolService_Monitor_Ports", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_AddNewControllerPortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_AddNewControllerPortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_AddNewControllerPortGroupConnection {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_AddNewControllerPortGroupConnection", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_AddNewExternalApplication {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_AddNewExternalApplication", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_AddNewPort {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_AddNewPort", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_AddNewPortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_AddNewPortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_AddNewProtocolService {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_AddNewProtocolService", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ClearSubscriptionQueues {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ClearSubscriptionQueues", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CollapseAll {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CollapseAll", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CollapseSelected {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CollapseSelected", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ComPortParity_Even {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ComPortParity_Even", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ComPortParity_Mark {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ComPortParity_Mark", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ComPortParity_None {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ComPortParity_None", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ComPortParity_Odd {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ComPortParity_Odd", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ComPortParity_Space {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ComPortParity_Space", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_Connection {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Connection", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_Connection_Dialup {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Connection_Dialup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_Connection_Serial {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Connection_Serial", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_Connection_TcpIP {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_Connection_TcpIP", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ControllerPortGroup {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ControllerPortGroup", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ControllerPortGroups {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ControllerPortGroups", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_ControllerPortGroupView {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_ControllerPortGroupView", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_AlarmLoggingComputer {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_AlarmLoggingComputer", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_AlarmMonitoringComputer {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_AlarmMonitoringComputer", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_BranchInformationUpdatingComputer {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_BranchInformationUpdatingComputer", resourceCulture);
            }
        }
        
        public static string ProtocolServiceConfig_CpuCardPortDeviceType_CascadedCpuSystem {
            get {
                return ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_CascadedCpuSystem", resourceCulture);
            }
        }
    }
}
