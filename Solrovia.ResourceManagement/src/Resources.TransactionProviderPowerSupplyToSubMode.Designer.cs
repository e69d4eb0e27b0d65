namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string TransactionProvider_PowerSupplyIsolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_PowerSupplyIsolateCommand", resourceCulture);
            }
        }

        public static string TransactionProvider_PowerSupplyRestoreCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_PowerSupplyRestoreCommand", resourceCulture);
            }
        }

        public static string TransactionProvider_PowerSupplyWarning {
            get {
                return ResourceManager.GetString("TransactionProvider_PowerSupplyWarning", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Primary {
            get {
                return ResourceManager.GetString("TransactionProvider_Primary", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ProgramClosingTimeMode {
            get {
                return ResourceManager.GetString("TransactionProvider_ProgramClosingTimeMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ProgramClosingTimeModeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ProgramClosingTimeModeReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ProgramIdMode {
            get {
                return ResourceManager.GetString("TransactionProvider_ProgramIdMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ProgramIdModeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ProgramIdModeReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_QueueFull {
            get {
                return ResourceManager.GetString("TransactionProvider_QueueFull", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Raid {
            get {
                return ResourceManager.GetString("TransactionProvider_Raid", resourceCulture);
            }
        }
        
        public static string TransactionProvider_RaidReset {
            get {
                return ResourceManager.GetString("TransactionProvider_RaidReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_RangeReduction {
            get {
                return ResourceManager.GetString("TransactionProvider_RangeReduction", resourceCulture);
            }
        }
        
        public static string TransactionProvider_RangeReductionReset {
            get {
                return ResourceManager.GetString("TransactionProvider_RangeReductionReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_RangeReductionTest {
            get {
                return ResourceManager.GetString("TransactionProvider_RangeReductionTest", resourceCulture);
            }
        }
        
        public static string TransactionProvider_RangeReductionTestReset {
            get {
                return ResourceManager.GetString("TransactionProvider_RangeReductionTestReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReaderAccess_Access {
            get {
                return ResourceManager.GetString("TransactionProvider_ReaderAccess_Access", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReaderAccess_Normal {
            get {
                return ResourceManager.GetString("TransactionProvider_ReaderAccess_Normal", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReaderAndDoorAlarmsRestore {
            get {
                return ResourceManager.GetString("TransactionProvider_ReaderAndDoorAlarmsRestore", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReaderAndDoorAlarmsRestored {
            get {
                return ResourceManager.GetString("TransactionProvider_ReaderAndDoorAlarmsRestored", resourceCulture);
            }
        }
        public static string TransactionProvider_ReaderExtendedAccess {
            get {
                return ResourceManager.GetString("TransactionProvider_ReaderExtendedAccess", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReaderSetPinOperationCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ReaderSetPinOperationCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReaderUnforceCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ReaderUnforceCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReaderUnlockCommand_Lock {
            get {
                return ResourceManager.GetString("TransactionProvider_ReaderUnlockCommand_Lock", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReaderUnlockCommand_Unlock {
            get {
                return ResourceManager.GetString("TransactionProvider_ReaderUnlockCommand_Unlock", resourceCulture);
            }
        }
        
        public static string TransactionProvider_RecentClose {
            get {
                return ResourceManager.GetString("TransactionProvider_RecentClose", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReminderBackup {
            get {
                return ResourceManager.GetString("TransactionProvider_ReminderBackup", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReminderDialup {
            get {
                return ResourceManager.GetString("TransactionProvider_ReminderDialup", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReminderOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_ReminderOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_RemoteMaintenanceReport {
            get {
                return ResourceManager.GetString("TransactionProvider_RemoteMaintenanceReport", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReportInFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ReportInFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReportInFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ReportInFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReportingCutoff {
            get {
                return ResourceManager.GetString("TransactionProvider_ReportingCutoff", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReportingCutoffReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ReportingCutoffReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReportingFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ReportingFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReportingFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ReportingFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_RequestData {
            get {
                return ResourceManager.GetString("TransactionProvider_RequestData", resourceCulture);
            }
        }
        
        public static string TransactionProvider_RequestLoadFilter {
            get {
                return ResourceManager.GetString("TransactionProvider_RequestLoadFilter", resourceCulture);
            }
        }
        
        public static string TransactionProvider_RequestScheduleOn {
            get {
                return ResourceManager.GetString("TransactionProvider_RequestScheduleOn", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Reset {
            get {
                return ResourceManager.GetString("TransactionProvider_Reset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResetConfigChange {
            get {
                return ResourceManager.GetString("TransactionProvider_ResetConfigChange", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResetConfigUpdate {
            get {
                return ResourceManager.GetString("TransactionProvider_ResetConfigUpdate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResetFilmFrames {
            get {
                return ResourceManager.GetString("TransactionProvider_ResetFilmFrames", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResetFilterUpdate {
            get {
                return ResourceManager.GetString("TransactionProvider_ResetFilterUpdate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResetOpenCircuit {
            get {
                return ResourceManager.GetString("TransactionProvider_ResetOpenCircuit", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResetStatus {
            get {
                return ResourceManager.GetString("TransactionProvider_ResetStatus", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseCommandFailed {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseCommandFailed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseCommandRejected {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseCommandRejected", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseConfigurationConflict {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseConfigurationConflict", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseCpuInBackupMode {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseCpuInBackupMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseDataLost {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseDataLost", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseDataLostMessageTooBig {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseDataLostMessageTooBig", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseDeviceBusy {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseDeviceBusy", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseInactive {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseInactive", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseInvalid {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseInvalid", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseLicensedFeatureNotEnabled {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseLicensedFeatureNotEnabled", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseMessageTooBig {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseMessageTooBig", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseNoDataAvailable {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseNoDataAvailable", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseNotSupported {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseNotSupported", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseOkay {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseOkay", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ResponseTimeout {
            get {
                return ResourceManager.GetString("TransactionProvider_ResponseTimeout", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Restart {
            get {
                return ResourceManager.GetString("TransactionProvider_Restart", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Restarted {
            get {
                return ResourceManager.GetString("TransactionProvider_Restarted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Restore {
            get {
                return ResourceManager.GetString("TransactionProvider_Restore", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Restored {
            get {
                return ResourceManager.GetString("TransactionProvider_Restored", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ReturnedToDayMode {
            get {
                return ResourceManager.GetString("TransactionProvider_ReturnedToDayMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ScheduleExecuted {
            get {
                return ResourceManager.GetString("TransactionProvider_ScheduleExecuted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Sealed {
            get {
                return ResourceManager.GetString("TransactionProvider_Sealed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecondaryAlert {
            get {
                return ResourceManager.GetString("TransactionProvider_SecondaryAlert", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecondaryPortFail {
            get {
                return ResourceManager.GetString("TransactionProvider_SecondaryPortFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecondaryPortFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SecondaryPortFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecondaryPowerFail {
            get {
                return ResourceManager.GetString("TransactionProvider_SecondaryPowerFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecondaryPowerFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SecondaryPowerFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecondarySupplyFail {
            get {
                return ResourceManager.GetString("TransactionProvider_SecondarySupplyFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecondarySupplyFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SecondarySupplyFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecurityFail {
            get {
                return ResourceManager.GetString("TransactionProvider_SecurityFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecurityFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SecurityFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecurityOverride {
            get {
                return ResourceManager.GetString("TransactionProvider_SecurityOverride", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SecurityOverrideReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SecurityOverrideReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Seismic {
            get {
                return ResourceManager.GetString("TransactionProvider_Seismic", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SeismicReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SeismicReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SeismicTestFail {
            get {
                return ResourceManager.GetString("TransactionProvider_SeismicTestFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SeismicTestOk {
            get {
                return ResourceManager.GetString("TransactionProvider_SeismicTestOk", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SendData {
            get {
                return ResourceManager.GetString("TransactionProvider_SendData", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_Offline {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_Offline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_Online {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_Online", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_Primary {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_Primary", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_QueueFull {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_QueueFull", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_QueueFullReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_QueueFullReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_Restart {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_Restart", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_RestartReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_RestartReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_Standby {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_Standby", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_Unknown {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_Unknown", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_Xoff {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_Xoff", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServerEvent_XoffReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ServerEvent_XoffReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServiceVibrationTested {
            get {
                return ResourceManager.GetString("TransactionProvider_ServiceVibrationTested", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ServiceVibrationTestOk {
            get {
                return ResourceManager.GetString("TransactionProvider_ServiceVibrationTestOk", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SetAnalogValue {
            get {
                return ResourceManager.GetString("TransactionProvider_SetAnalogValue", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SetCounterValue {
            get {
                return ResourceManager.GetString("TransactionProvider_SetCounterValue", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ShortCircuit {
            get {
                return ResourceManager.GetString("TransactionProvider_ShortCircuit", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ShortCircuitReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ShortCircuitReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ShortCircuitTest {
            get {
                return ResourceManager.GetString("TransactionProvider_ShortCircuitTest", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ShortCircuitTestReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ShortCircuitTestReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ShortStatus {
            get {
                return ResourceManager.GetString("TransactionProvider_ShortStatus", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Shunt {
            get {
                return ResourceManager.GetString("TransactionProvider_Shunt", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ShuntReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ShuntReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SignalFail {
            get {
                return ResourceManager.GetString("TransactionProvider_SignalFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SignalFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SignalFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SignalLow {
            get {
                return ResourceManager.GetString("TransactionProvider_SignalLow", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SignalLowReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SignalLowReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SirenFault {
            get {
                return ResourceManager.GetString("TransactionProvider_SirenFault", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SirenFaultReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SirenFaultReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SlaveCpuOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_SlaveCpuOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SlaveCpuOfflineReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SlaveCpuOfflineReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Soak {
            get {
                return ResourceManager.GetString("TransactionProvider_Soak", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakAlarm {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakAlarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakAlarmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakAlarmReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakBatteryLow {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakBatteryLow", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakConfigUpdate {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakConfigUpdate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakDisabled {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakDisabled", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Soaked {
            get {
                return ResourceManager.GetString("TransactionProvider_Soaked", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakOpenCircuit {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakOpenCircuit", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakReport {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakReport", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakShortCircuit {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakShortCircuit", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakTestOk {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakTestOk", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoakTrouble {
            get {
                return ResourceManager.GetString("TransactionProvider_SoakTrouble", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoftwareDownload {
            get {
                return ResourceManager.GetString("TransactionProvider_SoftwareDownload", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoftwareDownloadAllComplete {
            get {
                return ResourceManager.GetString("TransactionProvider_SoftwareDownloadAllComplete", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoftwareDownloadFinish {
            get {
                return ResourceManager.GetString("TransactionProvider_SoftwareDownloadFinish", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoftwareDownloadFinished {
            get {
                return ResourceManager.GetString("TransactionProvider_SoftwareDownloadFinished", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoftwareDownloadPreparing {
            get {
                return ResourceManager.GetString("TransactionProvider_SoftwareDownloadPreparing", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoftwareDownloadStart {
            get {
                return ResourceManager.GetString("TransactionProvider_SoftwareDownloadStart", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoftwareDownloadStarted {
            get {
                return ResourceManager.GetString("TransactionProvider_SoftwareDownloadStarted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoftwareInvalidatedInOtherChip {
            get {
                return ResourceManager.GetString("TransactionProvider_SoftwareInvalidatedInOtherChip", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SoftwareVersionError {
            get {
                return ResourceManager.GetString("TransactionProvider_SoftwareVersionError", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SonalertMute {
            get {
                return ResourceManager.GetString("TransactionProvider_SonalertMute", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareInput {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareInput", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareInputReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareInputReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareInputInActive {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareInputInActive", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareInputInActiveReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareInputInActiveReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareInputInTrouble {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareInputInTrouble", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareInputInTroubleReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareInputInTroubleReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareInputOutActive {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareInputOutActive", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareInputOutActiveReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareInputOutActiveReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareInputOutTrouble {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareInputOutTrouble", resourceCulture);
            }
        }

        public static string TransactionProvider_SpareInputOutTroubleReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareInputOutTroubleReset", resourceCulture);
            }
        }

        public static string TransactionProvider_SpareOutputActivate {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareOutputActivate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareOutputDeactivate {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareOutputDeactivate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareOutputInActive {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareOutputInActive", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareOutputInActiveReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareOutputInActiveReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareOutputOutActive {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareOutputOutActive", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareOutputOutActiveReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareOutputOutActiveReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareTrouble {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareTrouble", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SpareTroubleReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SpareTroubleReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Standby {
            get {
                return ResourceManager.GetString("TransactionProvider_Standby", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StandbyReset {
            get {
                return ResourceManager.GetString("TransactionProvider_StandbyReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StartFail {
            get {
                return ResourceManager.GetString("TransactionProvider_StartFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StartFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_StartFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Status {
            get {
                return ResourceManager.GetString("TransactionProvider_Status", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeAlarm {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeAlarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeAlarmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeAlarmReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeContactDisable {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeContactDisable", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeContactDisabledReset {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeContactDisabledReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeContactDisableReset {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeContactDisableReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeFail {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeInputDisabled {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeInputDisabled", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeInputEnabled {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeInputEnabled", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeTrouble {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeTrouble", resourceCulture);
            }
        }
        
        public static string TransactionProvider_StrikeTroubleReset {
            get {
                return ResourceManager.GetString("TransactionProvider_StrikeTroubleReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeArmingStationMenu {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeArmingStationMenu", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeArmingStationMenuReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeArmingStationMenuReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeAtm {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeAtm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeAtmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeAtmReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeAux1 {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeAux1", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeAux1Reset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeAux1Reset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeAux2 {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeAux2", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeAux2Reset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeAux2Reset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeCleaner {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeCleaner", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeCleanerReset {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeCleanerReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_SubModeCourier {
            get {
                return ResourceManager.GetString("TransactionProvider_SubModeCourier", resourceCulture);
            }
        }
    }
}
