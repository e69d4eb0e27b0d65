namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {

        public static string FormatMessageDescription_ControllerLegacyCardExpireCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyCardExpireCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyCardForgiveCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyCardForgiveCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyChangeLineConnectionCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyChangeLineConnectionCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyCommunicationsStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyCommunicationsStatusEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyCreateNewMasterCodeCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyCreateNewMasterCodeCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyDownloadGmsDataCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyDownloadGmsDataCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyGraphicStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyGraphicStatusEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyScheduleDownloadCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyScheduleDownloadCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyStreamingCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyStreamingCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyUploadGmsDataResponse {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyUploadGmsDataResponse", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLicenseCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLicenseCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLicenseGracePeriodEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLicenseGracePeriodEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerListenInAudioConnectEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerListenInAudioConnectEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerMasterKeyCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerMasterKeyCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerPowerFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerPowerFailEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerProgramEolResistorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerProgramEolResistorCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerProtocolServiceAddressEntry {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerProtocolServiceAddressEntry", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerRemoteMaintenanceTestCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerRemoteMaintenanceTestCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerRequestRtuBlockSizesCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerRequestRtuBlockSizesCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerRequestScratchDataCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerRequestScratchDataCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerRequestStatusCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerRequestStatusCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerRequestVersionCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerRequestVersionCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerRequestVersionResponse {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerRequestVersionResponse", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerResetPspToIdleCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerResetPspToIdleCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerRestartCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerRestartCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerScratchDataResponse {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerScratchDataResponse", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerSetEmcsParametersCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerSetEmcsParametersCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerSetFacilityCodeCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerSetFacilityCodeCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerSetIdCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerSetIdCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerSetListenInParametersCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerSetListenInParametersCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerSetPanelTypeCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerSetPanelTypeCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerSetScratchDataCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerSetScratchDataCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerSetTimeCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerSetTimeCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerSoftwareDownloadEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerSoftwareDownloadEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerStatusEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerToControllerCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerToControllerCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerToDisasterBackupCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerToDisasterBackupCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerUnrecognizedDeviceConnectionEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerUnrecognizedDeviceConnectionEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerUserDefineCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerUserDefineCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerWriteToEepromCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerWriteToEepromCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_CounterEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_CounterEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_CounterIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_CounterIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeactivateBuzzerReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeactivateBuzzerReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeactivateDeniedLEDReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeactivateDeniedLEDReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeactivateInterlockDoorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeactivateInterlockDoorCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeactivateInterlockReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeactivateInterlockReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeactivateOutputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeactivateOutputCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeactivateValidLEDReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeactivateValidLEDReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeisolateInputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeisolateInputCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeisolateOfflineDoorControllerCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeisolateOfflineDoorControllerCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeisolateOutputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeisolateOutputCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeisolateTamperControllerCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeisolateTamperControllerCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeisolateTamperDoorControllerCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeisolateTamperDoorControllerCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeviceBatteryFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeviceBatteryFailEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeviceBatteryTestFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeviceBatteryTestFailEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeviceEventIsolateMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeviceEventIsolateMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeviceEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeviceEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DevicePowerFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DevicePowerFailEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeviceSignalFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeviceSignalFailEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeviceSoftwareDownloadEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeviceSoftwareDownloadEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DeviceUserEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DeviceUserEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DigitalReceiverEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DigitalReceiverEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DigitalReceiverSetTimeCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DigitalReceiverSetTimeCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DisableDoorContactCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DisableDoorContactCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DisableEgressButtonCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DisableEgressButtonCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DisableRequestLoadFilterReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DisableRequestLoadFilterReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DisableStrikeInputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DisableStrikeInputCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorAccessCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorAccessCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorActivateInterlockCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorActivateInterlockCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorBlockCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorBlockCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorCardEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorCardEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorControllerCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorControllerCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorControllerEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorControllerEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorControllerIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorControllerIsolateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorControllerIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorControllerIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorControllerIsolateOfflineCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorControllerIsolateOfflineCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorControllerIsolateTamperCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorControllerIsolateTamperCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorControllerSoftwareDownloadEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorControllerSoftwareDownloadEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorControllerStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorControllerStatusEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorDisableContactCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorDisableContactCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorDisableEgressCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorDisableEgressCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorDisableStrikeInputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorDisableStrikeInputCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorExtendedAccessCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorExtendedAccessCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorForceInReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorForceInReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorForceOutReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorForceOutReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorIsolateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorNormalCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorNormalCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorRestoreCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorRestoreCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorSpareOutputActivateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorSpareOutputActivateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorStatusEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorUnforceInReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorUnforceInReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorUnforceOutReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorUnforceOutReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_DoorUnlockCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_DoorUnlockCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_EgressDisableButtonCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_EgressDisableButtonCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_EgressEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_EgressEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_EgressStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_EgressStatusEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorControllerEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorControllerEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorControllerIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorControllerIsolateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorControllerIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorControllerIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorControllerPowerFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorControllerPowerFailEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorControllerSoftwareDownloadEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorControllerSoftwareDownloadEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorFloorForceCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorFloorForceCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorFloorUnforceCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorFloorUnforceCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorFloorUnlockCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorFloorUnlockCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorForceCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorForceCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorNormalCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorNormalCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ElevatorUnforceCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ElevatorUnforceCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_EnableDoorContactCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_EnableDoorContactCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_EnableEgressButtonCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_EnableEgressButtonCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_EnableRequestLoadFilterReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_EnableRequestLoadFilterReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_EnableStrikeInputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_EnableStrikeInputCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ExtendedAccessDoorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ExtendedAccessDoorCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ExtendedAccessReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ExtendedAccessReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ForceCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ForceCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_GmsEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_GmsEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_GmsLegacyGetControllerGroupStatusResponse {
            get {
                return ResourceManager.GetString("FormatMessageDescription_GmsLegacyGetControllerGroupStatusResponse", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_InputEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_InputEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_InputIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_InputIsolateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_InputIsolateCommandMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_InputIsolateCommandMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_InputIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_InputIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_InputResetCommandMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_InputResetCommandMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_InputRestoreCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_InputRestoreCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_InputSoakCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_InputSoakCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_InputSoakCommandMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_InputSoakCommandMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_InputStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_InputStatusEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODeviceBatteryFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODeviceBatteryFailEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODeviceEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODeviceEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODeviceInovonicsProgramTransmitterCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODeviceInovonicsProgramTransmitterCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODeviceInovonicsRegisterTransmitterCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODeviceInovonicsRegisterTransmitterCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODeviceInovonicsResetReceiverProtocolCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODeviceInovonicsResetReceiverProtocolCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODeviceIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODeviceIsolateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODeviceIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODeviceIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODevicePowerFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODevicePowerFailEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODeviceRestoreCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODeviceRestoreCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODeviceSoftwareDownloadEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODeviceSoftwareDownloadEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IODeviceStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IODeviceStatusEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IsolateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IsolateInputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IsolateInputCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IsolateOfflineDoorControllerCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IsolateOfflineDoorControllerCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IsolateOutputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IsolateOutputCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IsolateTamperControllerCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IsolateTamperControllerCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_IsolateTamperDoorControllerCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_IsolateTamperDoorControllerCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_KeypadEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_KeypadEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_KeypadIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_KeypadIsolateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_KeypadIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_KeypadIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_KeypadLockoutCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_KeypadLockoutCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_KeypadSetMessageCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_KeypadSetMessageCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_KeypadSoftwareDownloadEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_KeypadSoftwareDownloadEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_LockDoorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_LockDoorCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_LockReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_LockReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_NormalDoorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_NormalDoorCommand", resourceCulture);
            }
        }
    }
}
