namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string SolroviaAlarmUserAllAreaSettings_Display_AreaSetting31 {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting31", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAllAreaSettings_Display_AreaSetting32 {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting32", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAllAreaSettings_Display_AreaSetting4 {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting4", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAllAreaSettings_Display_AreaSetting5 {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting5", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAllAreaSettings_Display_AreaSetting6 {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting6", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAllAreaSettings_Display_AreaSetting7 {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting7", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAllAreaSettings_Display_AreaSetting8 {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting8", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAllAreaSettings_Display_AreaSetting9 {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting9", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Category_AllowAlarmCancel {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Category_AllowAlarmCancel", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Category_AllowATMAccess {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Category_AllowATMAccess", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Category_AllowChangeMode {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Category_AllowChangeMode", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Category_AllowLateWork {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Category_AllowLateWork", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Category_AllowPINManagement {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Category_AllowPINManagement", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Category_AllowSingleAreaLogOn {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Category_AllowSingleAreaLogOn", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Category_AllowStaffIsolate {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Category_AllowStaffIsolate", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Category_AllowTestMode {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Category_AllowTestMode", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Category_Enabled {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Category_Enabled", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Description_AllowAlarmCancel {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Description_AllowAlarmCancel", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Description_AllowATMAccess {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Description_AllowATMAccess", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Description_AllowChangeMode {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Description_AllowChangeMode", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Description_AllowLateWork {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Description_AllowLateWork", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Description_AllowPINManagement {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Description_AllowPINManagement", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Description_AllowSingleAreaLogOn {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Description_AllowSingleAreaLogOn", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Description_AllowStaffIsolate {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Description_AllowStaffIsolate", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Description_AllowTestMode {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Description_AllowTestMode", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Description_Enabled {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Description_Enabled", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Display_AllowAlarmCancel {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Display_AllowAlarmCancel", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Display_AllowATMAccess {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Display_AllowATMAccess", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Display_AllowChangeMode {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Display_AllowChangeMode", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Display_AllowLateWork {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Display_AllowLateWork", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Display_AllowPINManagement {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Display_AllowPINManagement", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Display_AllowSingleAreaLogOn {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Display_AllowSingleAreaLogOn", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Display_AllowStaffIsolate {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Display_AllowStaffIsolate", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Display_AllowTestMode {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Display_AllowTestMode", resourceCulture);
            }
        }
        
        public static string SolroviaAlarmUserAreaSetting_Display_Enabled {
            get {
                return ResourceManager.GetString("SolroviaAlarmUserAreaSetting_Display_Enabled", resourceCulture);
            }
        }
        
        public static string AlveVik_Category_Battery {
            get {
                return ResourceManager.GetString("AlveVik_Category_Battery", resourceCulture);
            }
        }
        
        public static string AlveVik_Category_General {
            get {
                return ResourceManager.GetString("AlveVik_Category_General", resourceCulture);
            }
        }
        
        public static string AlveVik_Category_Identification {
            get {
                return ResourceManager.GetString("AlveVik_Category_Identification", resourceCulture);
            }
        }
        
        public static string AlveVik_Category_InputSupply {
            get {
                return ResourceManager.GetString("AlveVik_Category_InputSupply", resourceCulture);
            }
        }
        
        public static string AlveVik_Category_Miscellaneous {
            get {
                return ResourceManager.GetString("AlveVik_Category_Miscellaneous", resourceCulture);
            }
        }
        
        public static string AlveVik_Category_Temperature {
            get {
                return ResourceManager.GetString("AlveVik_Category_Temperature", resourceCulture);
            }
        }
        
        public static string AlveVik_Category_Testing {
            get {
                return ResourceManager.GetString("AlveVik_Category_Testing", resourceCulture);
            }
        }
        
        public static string AlveVik_Description_Area {
            get {
                return ResourceManager.GetString("AlveVik_Description_Area", resourceCulture);
            }
        }
        
        public static string AlveVik_Description_Description {
            get {
                return ResourceManager.GetString("AlveVik_Description_Description", resourceCulture);
            }
        }
        
        public static string AlveVik_Description_LogicalId {
            get {
                return ResourceManager.GetString("AlveVik_Description_LogicalId", resourceCulture);
            }
        }
        
        public static string AlveVik_Description_Name {
            get {
                return ResourceManager.GetString("AlveVik_Description_Name", resourceCulture);
            }
        }
        
        public static string AlveVik_Description_ObjectName {
            get {
                return ResourceManager.GetString("AlveVik_Description_ObjectName", resourceCulture);
            }
        }
        
        public static string AlveVik_Description_PhysicalId {
            get {
                return ResourceManager.GetString("AlveVik_Description_PhysicalId", resourceCulture);
            }
        }
        
        public static string AlveVik_Display_Area {
            get {
                return ResourceManager.GetString("AlveVik_Display_Area", resourceCulture);
            }
        }
        
        public static string AlveVik_Display_Description {
            get {
                return ResourceManager.GetString("AlveVik_Display_Description", resourceCulture);
            }
        }
        
        public static string AlveVik_Display_LogicalId {
            get {
                return ResourceManager.GetString("AlveVik_Display_LogicalId", resourceCulture);
            }
        }
        
        public static string AlveVik_Display_Name {
            get {
                return ResourceManager.GetString("AlveVik_Display_Name", resourceCulture);
            }
        }
        
        public static string AlveVik_Display_ObjectName {
            get {
                return ResourceManager.GetString("AlveVik_Display_ObjectName", resourceCulture);
            }
        }
        
        public static string AlveVik_Display_PhysicalId {
            get {
                return ResourceManager.GetString("AlveVik_Display_PhysicalId", resourceCulture);
            }
        }
        
        public static string AlveVik_ObjectName_None {
            get {
                return ResourceManager.GetString("AlveVik_ObjectName_None", resourceCulture);
            }
        }
        
        public static string AlveVik_Site_LicenseExceeded {
            get {
                return ResourceManager.GetString("AlveVik_Site_LicenseExceeded", resourceCulture);
            }
        }
        
        public static string AlveVik_TypeConvert_Error {
            get {
                return ResourceManager.GetString("AlveVik_TypeConvert_Error", resourceCulture);
            }
        }
        
        public static string AlveVik_TypeConvert_IdError {
            get {
                return ResourceManager.GetString("AlveVik_TypeConvert_IdError", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_ACPowerFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_ACPowerFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Activated {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Activated", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Alarm {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Alarm", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_AlarmQueueFull {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_AlarmQueueFull", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_AlternatePowerFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_AlternatePowerFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_BackupPortFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_BackupPortFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_BatteryLow {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_BatteryLow", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_BatteryMissing {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_BatteryMissing", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_BatteryTestFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_BatteryTestFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Blacklisted {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Blacklisted", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Bypassed {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Bypassed", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Connected {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Connected", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_DataCommunicationFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_DataCommunicationFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_DayTestFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_DayTestFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_DialOutFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_DialOutFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_DialTestFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_DialTestFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_DialupActive {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_DialupActive", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Disabled {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Disabled", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_ExpansionModuleTamper {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_ExpansionModuleTamper", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_ExpansionSlot1Offline {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_ExpansionSlot1Offline", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_ExpansionSlot2Offline {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_ExpansionSlot2Offline", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_ExpansionSlot3Offline {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_ExpansionSlot3Offline", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_ExpansionSlot4Offline {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_ExpansionSlot4Offline", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_ExpansionSlot5Offline {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_ExpansionSlot5Offline", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_ExpansionSlot6Offline {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_ExpansionSlot6Offline", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_FuseFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_FuseFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_GeneralFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_GeneralFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Isolated {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Isolated", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_LastConnectionMasterCode {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_LastConnectionMasterCode", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_LastConnectionPassword {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_LastConnectionPassword", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_LegacyBackupConnect {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_LegacyBackupConnect", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_MasterKeyFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_MasterKeyFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_ModemFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_ModemFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_NightTestFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_NightTestFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_None {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_None", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Offline {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Offline", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_ParentOffline {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_ParentOffline", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_PasswordFailed {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_PasswordFailed", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_SecondaryPortFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_SecondaryPortFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Tamper {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Tamper", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_TamperIsolated {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_TamperIsolated", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_TertiaryPortFail {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_TertiaryPortFail", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Unknown {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Unknown", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_UnrecognizedConnect {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_UnrecognizedConnect", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_VibrationDetectorsIsolated {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_VibrationDetectorsIsolated", resourceCulture);
            }
        }
        
        public static string AlveVikControllerStatus_Xoff {
            get {
                return ResourceManager.GetString("AlveVikControllerStatus_Xoff", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_AccessFloor {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_AccessFloor", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_ActionReference {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_ActionReference", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_CalendarMismatch {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_CalendarMismatch", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_ConditionReference {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_ConditionReference", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_CreatingAlveVik {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_CreatingAlveVik", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_Deleted {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_Deleted", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_DuplicateArea {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateArea", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_DuplicateController {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateController", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_DuplicateDevice {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateDevice", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_DuplicateDoor {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateDoor", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_DuplicateDoorController {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateDoorController", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_DuplicateInput {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateInput", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_DuplicateOutput {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateOutput", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_DuplicateReader {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateReader", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_DuplicateRegion {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateRegion", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_DuplicateSite {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateSite", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_InvalidRegion {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_InvalidRegion", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_Modified {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_Modified", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_PropertyReference {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_PropertyReference", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_SaveNewObjectProperty {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_SaveNewObjectProperty", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_UnknownClassType {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_UnknownClassType", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Error_Validation {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Error_Validation", resourceCulture);
            }
        }
        
        public static string AlveVikDataAccess_Warn_ComplianceLevel {
            get {
                return ResourceManager.GetString("AlveVikDataAccess_Warn_ComplianceLevel", resourceCulture);
            }
        }
        
        public static string AlveVikDoorControllerStatus_None {
            get {
                return ResourceManager.GetString("AlveVikDoorControllerStatus_None", resourceCulture);
            }
        }
        
        public static string AlveVikDoorControllerStatus_Offline {
            get {
                return ResourceManager.GetString("AlveVikDoorControllerStatus_Offline", resourceCulture);
            }
        }
        
        public static string AlveVikDoorControllerStatus_ParentOffline {
            get {
                return ResourceManager.GetString("AlveVikDoorControllerStatus_ParentOffline", resourceCulture);
            }
        }
        
        public static string AlveVikDoorControllerStatus_Tamper {
            get {
                return ResourceManager.GetString("AlveVikDoorControllerStatus_Tamper", resourceCulture);
            }
        }
        
        public static string AlveVikDoorControllerStatus_Unknown {
            get {
                return ResourceManager.GetString("AlveVikDoorControllerStatus_Unknown", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_Ajar {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_Ajar", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_DoorAccessed {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_DoorAccessed", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_DoorContactDisabled {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_DoorContactDisabled", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_DoorContactTamper {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_DoorContactTamper", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_Forced {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_Forced", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_None {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_None", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_ParentOffline {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_ParentOffline", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_StrikeAlarm {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_StrikeAlarm", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_StrikeContactDisabled {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_StrikeContactDisabled", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_Unknown {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_Unknown", resourceCulture);
            }
        }
        
        public static string AlveVikDoorStatus_Unlocked {
            get {
                return ResourceManager.GetString("AlveVikDoorStatus_Unlocked", resourceCulture);
            }
        }
        
        public static string AlveVikEgressStatus_ButtonActivated {
            get {
                return ResourceManager.GetString("AlveVikEgressStatus_ButtonActivated", resourceCulture);
            }
        }
        
        public static string AlveVikEgressStatus_Disabled {
            get {
                return ResourceManager.GetString("AlveVikEgressStatus_Disabled", resourceCulture);
            }
        }
        
        public static string AlveVikEgressStatus_None {
            get {
                return ResourceManager.GetString("AlveVikEgressStatus_None", resourceCulture);
            }
        }
        
        public static string AlveVikEgressStatus_ParentOffline {
            get {
                return ResourceManager.GetString("AlveVikEgressStatus_ParentOffline", resourceCulture);
            }
        }
        
        public static string AlveVikEgressStatus_Unknown {
            get {
                return ResourceManager.GetString("AlveVikEgressStatus_Unknown", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_Access {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Access", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_Administration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Administration", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_Advanced {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Advanced", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_AlarmUserPinLength {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_AlarmUserPinLength", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_AntiPassback {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_AntiPassback", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_AutoCreate {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_AutoCreate", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_BatteryTesting {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_BatteryTesting", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_BatteryVoltageRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_BatteryVoltageRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_Calendar {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Calendar", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_CardFormats {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_CardFormats", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_Connection {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Connection", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_ContactId {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_ContactId", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_ControllerConnection {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_ControllerConnection", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_DialUp {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_DialUp", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_Door {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Door", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_Duress {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Duress", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_Egress {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Egress", resourceCulture);
            }
        }
    }
}
