#pragma warning disable 1591

namespace Solrovia.ResourceManagement.Properties.Resources {
    
    
    public partial class Resources {
        
        public static string TransactionProvider_SubModeCourierReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeCourierReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeDuress {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeDuress", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeDuressReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeDuressReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeEngineering {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeEngineering", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeEngineeringReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeEngineeringReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeForcedZoneWindow {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeForcedZoneWindow", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeForcedZoneWindowReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeForcedZoneWindowReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeGuard {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeGuard", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeGuardReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeGuardReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeHoldupAlarmTest {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeHoldupAlarmTest", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeHoldupAlarmTestReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeHoldupAlarmTestReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeInternalAtm {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeInternalAtm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeInternalAtmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeInternalAtmReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeMaintenance {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeMaintenance", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeMaintenanceReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeMaintenanceReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeManagement {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeManagement", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeManagementReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeManagementReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeProgram {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeProgram", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeProgramReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeProgramReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeSubAreaAccess {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeSubAreaAccess", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeSubAreaAccessReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeSubAreaAccessReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Substitution {
            get {
                return ResourceManager.GetString("TransactionProvider_Substitution", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Supervisory {
            get {
                return ResourceManager.GetString("TransactionProvider_Supervisory", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryAjar {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryAjar", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryAjarReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryAjarReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryDoorContactTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryDoorContactTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryDoorContactTamperReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryDoorContactTamperReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryForce {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryForce", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryForced {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryForced", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryForcedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryForcedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryForceReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryForceReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryStrikeAlarm {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryStrikeAlarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupervisoryStrikeAlarmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SupervisoryStrikeAlarmReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupplyHigh {
            get {
                return ResourceManager.GetString("TransactionProvider_SupplyHigh", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupplyHighReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SupplyHighReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupplyLow {
            get {
                return ResourceManager.GetString("TransactionProvider_SupplyLow", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SupplyLowReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SupplyLowReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SuspectOperation {
            get {
                return ResourceManager.GetString("TransactionProvider_SuspectOperation", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SuspectOperationReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SuspectOperationReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Suspicion {
            get {
                return ResourceManager.GetString("TransactionProvider_Suspicion", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SuspicionReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SuspicionReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SystemBeacon {
            get {
                return ResourceManager.GetString("TransactionProvider_SystemBeacon", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Tamper {
            get {
                return ResourceManager.GetString("TransactionProvider_Tamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TamperIsolate {
            get {
                return ResourceManager.GetString("TransactionProvider_TamperIsolate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TamperIsolated {
            get {
                return ResourceManager.GetString("TransactionProvider_TamperIsolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TamperIsolatedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TamperIsolatedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TamperIsolateReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TamperIsolateReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TamperReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TamperReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TemperatureFail {
            get {
                return ResourceManager.GetString("TransactionProvider_TemperatureFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TemperatureFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TemperatureFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TemporaryAccessLevelDeleted {
            get {
                return ResourceManager.GetString("TransactionProvider_TemporaryAccessLevelDeleted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TertiaryPortFail {
            get {
                return ResourceManager.GetString("TransactionProvider_TertiaryPortFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TertiaryPortFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TertiaryPortFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Test {
            get {
                return ResourceManager.GetString("TransactionProvider_Test", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Tested {
            get {
                return ResourceManager.GetString("TransactionProvider_Tested", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestFail {
            get {
                return ResourceManager.GetString("TransactionProvider_TestFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestMode {
            get {
                return ResourceManager.GetString("TransactionProvider_TestMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestModeAlarm {
            get {
                return ResourceManager.GetString("TransactionProvider_TestModeAlarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestModeAlarmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TestModeAlarmReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestModeExit {
            get {
                return ResourceManager.GetString("TransactionProvider_TestModeExit", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestModeExitReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TestModeExitReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestModeTimeout {
            get {
                return ResourceManager.GetString("TransactionProvider_TestModeTimeout", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestModeTimeoutWarning {
            get {
                return ResourceManager.GetString("TransactionProvider_TestModeTimeoutWarning", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestOk {
            get {
                return ResourceManager.GetString("TransactionProvider_TestOk", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestOverdue {
            get {
                return ResourceManager.GetString("TransactionProvider_TestOverdue", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestPass {
            get {
                return ResourceManager.GetString("TransactionProvider_TestPass", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TestReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestSoak {
            get {
                return ResourceManager.GetString("TransactionProvider_TestSoak", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TestSoakReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TestSoakReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TimeChange {
            get {
                return ResourceManager.GetString("TransactionProvider_TimeChange", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TimeFormat {
            get {
                return ResourceManager.GetString("TransactionProvider_TimeFormat", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TransmitFail {
            get {
                return ResourceManager.GetString("TransactionProvider_TransmitFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TransmitFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TransmitFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TriggerActivateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_TriggerActivateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Trouble {
            get {
                return ResourceManager.GetString("TransactionProvider_Trouble", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TroubleReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TroubleReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TroubleTest {
            get {
                return ResourceManager.GetString("TransactionProvider_TroubleTest", resourceCulture);
            }
        }
        
        public static string TransactionProvider_TroubleTestReset {
            get {
                return ResourceManager.GetString("TransactionProvider_TroubleTestReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UndefinedAlarm {
            get {
                return ResourceManager.GetString("TransactionProvider_UndefinedAlarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UndefinedAlarmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_UndefinedAlarmReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Unknown {
            get {
                return ResourceManager.GetString("TransactionProvider_Unknown", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Unlock {
            get {
                return ResourceManager.GetString("TransactionProvider_Unlock", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Unlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_Unlocked", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UnlockedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_UnlockedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UnlockReset {
            get {
                return ResourceManager.GetString("TransactionProvider_UnlockReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UnrecognizedConnect {
            get {
                return ResourceManager.GetString("TransactionProvider_UnrecognizedConnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UnrecognizedConnectReset {
            get {
                return ResourceManager.GetString("TransactionProvider_UnrecognizedConnectReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UnsupportedAuthentication {
            get {
                return ResourceManager.GetString("TransactionProvider_UnsupportedAuthentication", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UntranslatedCommandMessage {
            get {
                return ResourceManager.GetString("TransactionProvider_UntranslatedCommandMessage", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UntranslatedEventMessage {
            get {
                return ResourceManager.GetString("TransactionProvider_UntranslatedEventMessage", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Unused1 {
            get {
                return ResourceManager.GetString("TransactionProvider_Unused1", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Unused1Reset {
            get {
                return ResourceManager.GetString("TransactionProvider_Unused1Reset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Unused2 {
            get {
                return ResourceManager.GetString("TransactionProvider_Unused2", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Unused3 {
            get {
                return ResourceManager.GetString("TransactionProvider_Unused3", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Unused4 {
            get {
                return ResourceManager.GetString("TransactionProvider_Unused4", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UserDeleted {
            get {
                return ResourceManager.GetString("TransactionProvider_UserDeleted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UserLogOn {
            get {
                return ResourceManager.GetString("TransactionProvider_UserLogOn", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UserLogOnForConnectedDevice {
            get {
                return ResourceManager.GetString("TransactionProvider_UserLogOnForConnectedDevice", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UserLogOnReset {
            get {
                return ResourceManager.GetString("TransactionProvider_UserLogOnReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_UserPresent {
            get {
                return ResourceManager.GetString("TransactionProvider_UserPresent", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ValidEntry {
            get {
                return ResourceManager.GetString("TransactionProvider_ValidEntry", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ValidEntryGuardTour {
            get {
                return ResourceManager.GetString("TransactionProvider_ValidEntryGuardTour", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ValidEntryPendingCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ValidEntryPendingCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ValidEntryPinOnly {
            get {
                return ResourceManager.GetString("TransactionProvider_ValidEntryPinOnly", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ValidEntryQueuing {
            get {
                return ResourceManager.GetString("TransactionProvider_ValidEntryQueuing", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ValidEntryTimeAndAttendance {
            get {
                return ResourceManager.GetString("TransactionProvider_ValidEntryTimeAndAttendance", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ValidEntryUnderDuress {
            get {
                return ResourceManager.GetString("TransactionProvider_ValidEntryUnderDuress", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ValidExitTimeAndAttendance {
            get {
                return ResourceManager.GetString("TransactionProvider_ValidExitTimeAndAttendance", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ValueChange {
            get {
                return ResourceManager.GetString("TransactionProvider_ValueChange", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Vault {
            get {
                return ResourceManager.GetString("TransactionProvider_Vault", resourceCulture);
            }
        }
        
        public static string TransactionProvider_VaultDeisolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_VaultDeisolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_VaultIsolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_VaultIsolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_VaultOpenCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_VaultOpenCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_VaultReset {
            get {
                return ResourceManager.GetString("TransactionProvider_VaultReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_VaultSeismicTestCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_VaultSeismicTestCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_VibrationDetectorsIsolate {
            get {
                return ResourceManager.GetString("TransactionProvider_VibrationDetectorsIsolate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_VibrationDetectorsIsolated {
            get {
                return ResourceManager.GetString("TransactionProvider_VibrationDetectorsIsolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_VibrationDetectorsIsolatedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_VibrationDetectorsIsolatedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_VibrationDetectorsIsolateReset {
            get {
                return ResourceManager.GetString("TransactionProvider_VibrationDetectorsIsolateReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_VibrationTestOk {
            get {
                return ResourceManager.GetString("TransactionProvider_VibrationTestOk", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ViewingLog {
            get {
                return ResourceManager.GetString("TransactionProvider_ViewingLog", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ViewingLogReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ViewingLogReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Warning {
            get {
                return ResourceManager.GetString("TransactionProvider_Warning", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Warning1 {
            get {
                return ResourceManager.GetString("TransactionProvider_Warning1", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Warning2 {
            get {
                return ResourceManager.GetString("TransactionProvider_Warning2", resourceCulture);
            }
        }
        
        public static string TransactionProvider_WarningReset {
            get {
                return ResourceManager.GetString("TransactionProvider_WarningReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_WorkstationData {
            get {
                return ResourceManager.GetString("TransactionProvider_WorkstationData", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Xoff {
            get {
                return ResourceManager.GetString("TransactionProvider_Xoff", resourceCulture);
            }
        }
        
        public static string TransactionProvider_XoffReset {
            get {
                return ResourceManager.GetString("TransactionProvider_XoffReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ZonesAreIsolated {
            get {
                return ResourceManager.GetString("TransactionProvider_ZonesAreIsolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ZonesAreIsolatedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ZonesAreIsolatedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ZonesIsolate {
            get {
                return ResourceManager.GetString("TransactionProvider_ZonesIsolate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ZonesIsolated {
            get {
                return ResourceManager.GetString("TransactionProvider_ZonesIsolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ZonesIsolatedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ZonesIsolatedReset", resourceCulture);
            }
        }
        
        public static string TransmissionProtocolOption_Enum_CidListenIn {
            get {
                return ResourceManager.GetString("TransmissionProtocolOption_Enum_CidListenIn", resourceCulture);
            }
        }
        
        public static string TransmissionProtocolOption_Enum_ContactId {
            get {
                return ResourceManager.GetString("TransmissionProtocolOption_Enum_ContactId", resourceCulture);
            }
        }
        
        public static string TransmissionProtocolOption_Enum_Solrovia {
            get {
                return ResourceManager.GetString("TransmissionProtocolOption_Enum_Solrovia", resourceCulture);
            }
        }
        
        public static string TransmissionProtocolOption_Enum_SiaFormat {
            get {
                return ResourceManager.GetString("TransmissionProtocolOption_Enum_SiaFormat", resourceCulture);
            }
        }
        
        public static string TransmissionProtocolOption_Enum_SmsFormat {
            get {
                return ResourceManager.GetString("TransmissionProtocolOption_Enum_SmsFormat", resourceCulture);
            }
        }
        
        public static string TransmissionProtocolOption_Enum_Unused {
            get {
                return ResourceManager.GetString("TransmissionProtocolOption_Enum_Unused", resourceCulture);
            }
        }
        
        public static string Trigger_Description_ControllerId {
            get {
                return ResourceManager.GetString("Trigger_Description_ControllerId", resourceCulture);
            }
        }
        
        public static string Trigger_Description_PhysicalId {
            get {
                return ResourceManager.GetString("Trigger_Description_PhysicalId", resourceCulture);
            }
        }
        
        public static string Trigger_Display_PhysicalId {
            get {
                return ResourceManager.GetString("Trigger_Display_PhysicalId", resourceCulture);
            }
        }
        
        public static string Trigger_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("Trigger_Error_NoLogicalId", resourceCulture);
            }
        }
        
        public static string Trigger_Error_PhysicalId {
            get {
                return ResourceManager.GetString("Trigger_Error_PhysicalId", resourceCulture);
            }
        }
        
        public static string Trigger_Error_PhysicalIdUsed {
            get {
                return ResourceManager.GetString("Trigger_Error_PhysicalIdUsed", resourceCulture);
            }
        }
        
        public static string TriggerEventFilter_Active {
            get {
                return ResourceManager.GetString("TriggerEventFilter_Active", resourceCulture);
            }
        }
        
        public static string TriggerEventFilter_Isolate {
            get {
                return ResourceManager.GetString("TriggerEventFilter_Isolate", resourceCulture);
            }
        }
        
        public static string TurnOperationReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("TurnOperationReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string TurnOperationReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("TurnOperationReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        public static string TurnOperationReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("TurnOperationReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        public static string TurnOperationReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("TurnOperationReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_DisableSnmpManagement {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_DisableSnmpManagement", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_EnableDhcp {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_EnableDhcp", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_IPAddressOfAnotherRouter {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_IPAddressOfAnotherRouter", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_IPAddressOfLocalNode {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_IPAddressOfLocalNode", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_IPAddressOfRouter {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_IPAddressOfRouter", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_IPTimeToLiveCountInNumberOfHops {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_IPTimeToLiveCountInNumberOfHops", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_MaxRetransAttemptForMsg {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_MaxRetransAttemptForMsg", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_PublicIPAddress {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_PublicIPAddress", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_PublicUdpPort {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_PublicUdpPort", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_ResponseTimeToMsg {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_ResponseTimeToMsg", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_RetryCountForPinging {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_RetryCountForPinging", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_RetryCountForRouterPing {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_RetryCountForRouterPing", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_SubnetMaskOfLocalNode {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_SubnetMaskOfLocalNode", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_TimeForPinging {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_TimeForPinging", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_TimeForPingingResponse {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_TimeForPingingResponse", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_TimeForRouterPing {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_TimeForRouterPing", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_TimeForRouterResponse {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_TimeForRouterResponse", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Description_UdpPortToSendDataTo {
            get {
                return ResourceManager.GetString("UdpIPParameter_Description_UdpPortToSendDataTo", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Display_DisableSnmpManagement {
            get {
                return ResourceManager.GetString("UdpIPParameter_Display_DisableSnmpManagement", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Display_EnableDhcp {
            get {
                return ResourceManager.GetString("UdpIPParameter_Display_EnableDhcp", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Display_IPAddressOfAnotherRouter {
            get {
                return ResourceManager.GetString("UdpIPParameter_Display_IPAddressOfAnotherRouter", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Display_IPAddressOfLocalNode {
            get {
                return ResourceManager.GetString("UdpIPParameter_Display_IPAddressOfLocalNode", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Display_IPAddressOfRouter {
            get {
                return ResourceManager.GetString("UdpIPParameter_Display_IPAddressOfRouter", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Display_IPTimeToLiveCountInNumberOfHops {
            get {
                return ResourceManager.GetString("UdpIPParameter_Display_IPTimeToLiveCountInNumberOfHops", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Display_MaxRetransAttemptForMsg {
            get {
                return ResourceManager.GetString("UdpIPParameter_Display_MaxRetransAttemptForMsg", resourceCulture);
            }
        }
        
        public static string UdpIPParameter_Display_PublicIPAddress {
            get {
                return ResourceManager.GetString("UdpIPParameter_Display_PublicIPAddress", resourceCulture);
            }
        }
    }
}
