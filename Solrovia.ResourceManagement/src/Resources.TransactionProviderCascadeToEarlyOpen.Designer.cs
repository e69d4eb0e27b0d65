namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string TransactionProvider_CascadeCpuOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_CascadeCpuOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CascadeCpuOfflineReset {
            get {
                return ResourceManager.GetString("TransactionProvider_CascadeCpuOfflineReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CascadeSlaveCpuOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_CascadeSlaveCpuOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CascadeSlaveCpuOfflineReset {
            get {
                return ResourceManager.GetString("TransactionProvider_CascadeSlaveCpuOfflineReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CommunicationLineFail {
            get {
                return ResourceManager.GetString("TransactionProvider_CommunicationLineFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CommunicationLineFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_CommunicationLineFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CommunicationPathTestFail {
            get {
                return ResourceManager.GetString("TransactionProvider_CommunicationPathTestFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CommunicationPathTestOk {
            get {
                return ResourceManager.GetString("TransactionProvider_CommunicationPathTestOk", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CommunicationsReset {
            get {
                return ResourceManager.GetString("TransactionProvider_CommunicationsReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CompleteStatus {
            get {
                return ResourceManager.GetString("TransactionProvider_CompleteStatus", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ConfigurationChange {
            get {
                return ResourceManager.GetString("TransactionProvider_ConfigurationChange", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ConfigurationChanged {
            get {
                return ResourceManager.GetString("TransactionProvider_ConfigurationChanged", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ConfigurationDownload {
            get {
                return ResourceManager.GetString("TransactionProvider_ConfigurationDownload", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ConfigurationDownloadOk {
            get {
                return ResourceManager.GetString("TransactionProvider_ConfigurationDownloadOk", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ConfigurationFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ConfigurationFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ConfigurationUpload {
            get {
                return ResourceManager.GetString("TransactionProvider_ConfigurationUpload", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Connected {
            get {
                return ResourceManager.GetString("TransactionProvider_Connected", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ConnectedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ConnectedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ConnectFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ConnectFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ContactTrouble {
            get {
                return ResourceManager.GetString("TransactionProvider_ContactTrouble", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ContactTroubleReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ContactTroubleReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerBatteryTestCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerBatteryTestCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerClearMasterKeyCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerClearMasterKeyCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerCommisioned {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerCommisioned", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerConfigurationChangeNotifyCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerConfigurationChangeNotifyCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerConfigurationUploadCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerConfigurationUploadCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerConfigurationUploadCommandController {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerConfigurationUploadCommandController", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerDeleteAccessDataCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerDeleteAccessDataCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerDeleteAlarmDataCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerDeleteAlarmDataCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerDialupTestCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerDialupTestCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerDisableLogTriggerEventsCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerDisableLogTriggerEventsCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerEnableLogTriggerEventsCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerEnableLogTriggerEventsCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerForceOffDialupCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerForceOffDialupCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerGetTimeZoneCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerGetTimeZoneCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerIsolateTamperCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerIsolateTamperCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerIsolateTamperReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerIsolateTamperReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerIsolateTamperSet {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerIsolateTamperSet", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyCardBlockCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyCardBlockCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyCardDeleteCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyCardDeleteCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyCardDownloadCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyCardDownloadCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyCardExpireCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyCardExpireCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyCardForgiveCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyCardForgiveCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyCardUnblockCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyCardUnblockCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyCardUnexpireCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyCardUnexpireCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyChangeLineConnectionCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyChangeLineConnectionCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyCreateNewMasterCodeCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyCreateNewMasterCodeCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyDownloadGmsDataCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyDownloadGmsDataCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyScheduleDownloadCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyScheduleDownloadCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyStreamingCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyStreamingCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLegacyUploadGmsDataResponse {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLegacyUploadGmsDataResponse", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerLicenseCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerLicenseCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerMasterKeyCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerMasterKeyCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerPing {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerPing", resourceCulture);
            }
        }

        public static string TransactionProvider_ControllerPingSuccess {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerPingSuccess", resourceCulture);
            }
        }

        public static string TransactionProvider_ControllerPingException {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerPingException", resourceCulture);
            }
        }

        public static string TransactionProvider_ControllerPingErrorReturned {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerPingErrorReturned", resourceCulture);
            }
        }

        public static string TransactionProvider_ControllerProgramEolResistorCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerProgramEolResistorCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerRemoteMaintenanceTestCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerRemoteMaintenanceTestCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerRequestRtuBlockSizesCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerRequestRtuBlockSizesCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerRequestScratchDataCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerRequestScratchDataCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerRequestStatusCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerRequestStatusCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerRequestVersionCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerRequestVersionCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerRequestVersionResponse {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerRequestVersionResponse", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerResetPspToIdleCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerResetPspToIdleCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerRestartCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerRestartCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerSetEmcsParametersCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerSetEmcsParametersCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerSetFacilityCodeCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerSetFacilityCodeCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerSetIdCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerSetIdCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerSetListenInParametersCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerSetListenInParametersCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerSetPanelTypeCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerSetPanelTypeCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerSetScratchDataCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerSetScratchDataCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerSetTimeCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerSetTimeCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerSetTimeZone {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerSetTimeZone", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerSummaryAvailable {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerSummaryAvailable", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerToControllerCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerToControllerCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerToDisasterBackupCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerToDisasterBackupCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ControllerToDisasterBackupCommandReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerToDisasterBackupCommandReset", resourceCulture);
            }
        }

        public static string TransactionProvider_ControllerUserDefineCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerUserDefineCommand", resourceCulture);
            }
        }

        public static string TransactionProvider_ControllerWriteToEepromCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ControllerWriteToEepromCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CounterValueChanged {
            get {
                return ResourceManager.GetString("TransactionProvider_CounterValueChanged", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CpuOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_CpuOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_CpuOfflineReset {
            get {
                return ResourceManager.GetString("TransactionProvider_CpuOfflineReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DatabaseDenied {
            get {
                return ResourceManager.GetString("TransactionProvider_DatabaseDenied", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DatabaseFull {
            get {
                return ResourceManager.GetString("TransactionProvider_DatabaseFull", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DatabaseNearFull {
            get {
                return ResourceManager.GetString("TransactionProvider_DatabaseNearFull", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DatabaseUpdate {
            get {
                return ResourceManager.GetString("TransactionProvider_DatabaseUpdate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DataCommunicationFail {
            get {
                return ResourceManager.GetString("TransactionProvider_DataCommunicationFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DataCommunicationFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DataCommunicationFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DataTransferFail {
            get {
                return ResourceManager.GetString("TransactionProvider_DataTransferFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DateFormat {
            get {
                return ResourceManager.GetString("TransactionProvider_DateFormat", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DateTimeChange {
            get {
                return ResourceManager.GetString("TransactionProvider_DateTimeChange", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DateTimeChanged {
            get {
                return ResourceManager.GetString("TransactionProvider_DateTimeChanged", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DayTestFail {
            get {
                return ResourceManager.GetString("TransactionProvider_DayTestFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DayTestFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DayTestFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Deactivate {
            get {
                return ResourceManager.GetString("TransactionProvider_Deactivate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeactivateBuzzer {
            get {
                return ResourceManager.GetString("TransactionProvider_DeactivateBuzzer", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeactivateDeniedLed {
            get {
                return ResourceManager.GetString("TransactionProvider_DeactivateDeniedLed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeactivateInterlock {
            get {
                return ResourceManager.GetString("TransactionProvider_DeactivateInterlock", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeactivateValidLed {
            get {
                return ResourceManager.GetString("TransactionProvider_DeactivateValidLed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Decommissioned {
            get {
                return ResourceManager.GetString("TransactionProvider_Decommissioned", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Deisolate {
            get {
                return ResourceManager.GetString("TransactionProvider_Deisolate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeisolatePointClass {
            get {
                return ResourceManager.GetString("TransactionProvider_DeisolatePointClass", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeisolateReader {
            get {
                return ResourceManager.GetString("TransactionProvider_DeisolateReader", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Delete {
            get {
                return ResourceManager.GetString("TransactionProvider_Delete", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DesEncryptionError {
            get {
                return ResourceManager.GetString("TransactionProvider_DesEncryptionError", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DetectorsTestOk {
            get {
                return ResourceManager.GetString("TransactionProvider_DetectorsTestOk", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeviceInformation {
            get {
                return ResourceManager.GetString("TransactionProvider_DeviceInformation", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeviceIsolatedOnModeChange {
            get {
                return ResourceManager.GetString("TransactionProvider_DeviceIsolatedOnModeChange", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeviceIsolateOnModeChange {
            get {
                return ResourceManager.GetString("TransactionProvider_DeviceIsolateOnModeChange", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeviceTest {
            get {
                return ResourceManager.GetString("TransactionProvider_DeviceTest", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeviceTested {
            get {
                return ResourceManager.GetString("TransactionProvider_DeviceTested", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeviceTreeStatus {
            get {
                return ResourceManager.GetString("TransactionProvider_DeviceTreeStatus", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeviceTroubleCondition {
            get {
                return ResourceManager.GetString("TransactionProvider_DeviceTroubleCondition", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeviceTroubleConditionReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DeviceTroubleConditionReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DeviceTypeInvalid {
            get {
                return ResourceManager.GetString("TransactionProvider_DeviceTypeInvalid", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialBusy {
            get {
                return ResourceManager.GetString("TransactionProvider_DialBusy", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialBusyReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DialBusyReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialConnect {
            get {
                return ResourceManager.GetString("TransactionProvider_DialConnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialConnectReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DialConnectReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialInConnect {
            get {
                return ResourceManager.GetString("TransactionProvider_DialInConnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialInConnectReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DialInConnectReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialOutConnect {
            get {
                return ResourceManager.GetString("TransactionProvider_DialOutConnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialOutFail {
            get {
                return ResourceManager.GetString("TransactionProvider_DialOutFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialOutFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DialOutFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialupActive {
            get {
                return ResourceManager.GetString("TransactionProvider_DialupActive", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialupActiveReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DialupActiveReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DialupNumberNotProgrammed {
            get {
                return ResourceManager.GetString("TransactionProvider_DialupNumberNotProgrammed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DigitalReceiverSetTimeCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DigitalReceiverSetTimeCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DimmMemoryCardFaulty {
            get {
                return ResourceManager.GetString("TransactionProvider_DimmMemoryCardFaulty", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DipswitchChanged {
            get {
                return ResourceManager.GetString("TransactionProvider_DipswitchChanged", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Disable {
            get {
                return ResourceManager.GetString("TransactionProvider_Disable", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DisableEgressButton {
            get {
                return ResourceManager.GetString("TransactionProvider_DisableEgressButton", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DisableRequestLoadFilter {
            get {
                return ResourceManager.GetString("TransactionProvider_DisableRequestLoadFilter", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DisableReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DisableReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Disarm {
            get {
                return ResourceManager.GetString("TransactionProvider_Disarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorAccessCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorAccessCommand", resourceCulture);
            }
        }

        public static string TransactionProvider_DoorActivateInterlockCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorActivateInterlockCommand", resourceCulture);
            }
        }

        public static string TransactionProvider_DoorBlockCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorBlockCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorContactDisable {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorContactDisable", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorContactDisableReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorContactDisableReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorControllerIsolateOffline_Deisolate {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorControllerIsolateOffline_Deisolate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorControllerIsolateOffline_Isolate {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorControllerIsolateOffline_Isolate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorControllerIsolateTamper_Deisolate {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorControllerIsolateTamper_Deisolate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorControllerIsolateTamper_Isolate {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorControllerIsolateTamper_Isolate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorExtendedAccessCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorExtendedAccessCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorForceInReaderCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorForceInReaderCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorForceOutReaderCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorForceOutReaderCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorInterlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorInterlocked", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorIsolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorIsolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorLatchTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorLatchTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorLatchTamperReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorLatchTamperReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorRestoreCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorRestoreCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorSpareOutputActivateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorSpareOutputActivateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorUnforceInReaderCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorUnforceInReaderCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorUnforceOutReaderCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorUnforceOutReaderCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorUnlockCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorUnlockCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DualEntryPending {
            get {
                return ResourceManager.GetString("TransactionProvider_DualEntryPending", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DummyAlarm {
            get {
                return ResourceManager.GetString("TransactionProvider_DummyAlarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DummyAlarmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DummyAlarmReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DummyAlarmSupervisory {
            get {
                return ResourceManager.GetString("TransactionProvider_DummyAlarmSupervisory", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DummyAlarmSupervisoryReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DummyAlarmSupervisoryReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Duress {
            get {
                return ResourceManager.GetString("TransactionProvider_Duress", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DuressArm {
            get {
                return ResourceManager.GetString("TransactionProvider_DuressArm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DuressArmed {
            get {
                return ResourceManager.GetString("TransactionProvider_DuressArmed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DuressDisarm {
            get {
                return ResourceManager.GetString("TransactionProvider_DuressDisarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DuressDisarmed {
            get {
                return ResourceManager.GetString("TransactionProvider_DuressDisarmed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DuressDuringCommunicationsFail {
            get {
                return ResourceManager.GetString("TransactionProvider_DuressDuringCommunicationsFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DuressOpen {
            get {
                return ResourceManager.GetString("TransactionProvider_DuressOpen", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DuressReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DuressReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EarlyOpen {
            get {
                return ResourceManager.GetString("TransactionProvider_EarlyOpen", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EarlyOpenReset {
            get {
                return ResourceManager.GetString("TransactionProvider_EarlyOpenReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EarlyToOpen {
            get {
                return ResourceManager.GetString("TransactionProvider_EarlyToOpen", resourceCulture);
            }
        }
    }
}
