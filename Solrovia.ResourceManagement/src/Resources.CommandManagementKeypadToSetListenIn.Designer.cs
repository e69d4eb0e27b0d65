namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string CommandManagement_Keypad_ObjectId_Description {
            get { return ResourceManager.GetString("CommandManagement_Keypad_ObjectId_Description", resourceCulture); }
        }
        
        public static string CommandManagement_Keypad_ObjectId_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_Keypad_ObjectId_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadDeisolate_KeypadEventType_Category {
            get { return ResourceManager.GetString("CommandManagement_KeypadDeisolate_KeypadEventType_Category", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadDeisolate_KeypadEventType_Description {
            get { return ResourceManager.GetString("CommandManagement_KeypadDeisolate_KeypadEventType_Description", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadDeisolate_KeypadEventType_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_KeypadDeisolate_KeypadEventType_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadDeisolateCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadDeisolateCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadDeisolateModeCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadDeisolateModeCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadIsolate_KeypadEventType_Category {
            get { return ResourceManager.GetString("CommandManagement_KeypadIsolate_KeypadEventType_Category", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadIsolate_KeypadEventType_Description {
            get { return ResourceManager.GetString("CommandManagement_KeypadIsolate_KeypadEventType_Description", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadIsolate_KeypadEventType_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_KeypadIsolate_KeypadEventType_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadIsolateCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadIsolateCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadIsolateModeCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadIsolateModeCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadLockoutCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadLockoutCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadLockoutModeCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadLockoutModeCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadLockoutRestore_KeypadEventType_Category {
            get { return ResourceManager.GetString("CommandManagement_KeypadLockoutRestore_KeypadEventType_Category", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadLockoutRestore_KeypadEventType_Description {
            get { return ResourceManager.GetString("CommandManagement_KeypadLockoutRestore_KeypadEventType_Description", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadLockoutRestore_KeypadEventType_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_KeypadLockoutRestore_KeypadEventType_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadLockoutRestoreCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadLockoutRestoreCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadMessage_KeypadMessageString_Category {
            get { return ResourceManager.GetString("CommandManagement_KeypadMessage_KeypadMessageString_Category", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadMessage_KeypadMessageString_Description {
            get { return ResourceManager.GetString("CommandManagement_KeypadMessage_KeypadMessageString_Description", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadMessage_KeypadMessageString_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_KeypadMessage_KeypadMessageString_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadRestore_KeypadEventType_Category {
            get { return ResourceManager.GetString("CommandManagement_KeypadRestore_KeypadEventType_Category", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadRestore_KeypadEventType_Description {
            get { return ResourceManager.GetString("CommandManagement_KeypadRestore_KeypadEventType_Description", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadRestore_KeypadEventType_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_KeypadRestore_KeypadEventType_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadRestoreCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadRestoreCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadSetMessageCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadSetMessageCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadSetMessageModeCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadSetMessageModeCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_KeypadUnlockoutModeCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_KeypadUnlockoutModeCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_LockDoor_LockTime_Category {
            get { return ResourceManager.GetString("CommandManagement_LockDoor_LockTime_Category", resourceCulture); }
        }
        
        public static string CommandManagement_LockDoor_LockTime_Description {
            get { return ResourceManager.GetString("CommandManagement_LockDoor_LockTime_Description", resourceCulture); }
        }
        
        public static string CommandManagement_LockDoor_LockTime_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_LockDoor_LockTime_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_LockDoorCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_LockDoorCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_LockReader_LockTime_Category {
            get { return ResourceManager.GetString("CommandManagement_LockReader_LockTime_Category", resourceCulture); }
        }
        
        public static string CommandManagement_LockReader_LockTime_Description {
            get { return ResourceManager.GetString("CommandManagement_LockReader_LockTime_Description", resourceCulture); }
        }
        
        public static string CommandManagement_LockReader_LockTime_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_LockReader_LockTime_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_LockReaderCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_LockReaderCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_Macro_ObjectId_Description {
            get { return ResourceManager.GetString("CommandManagement_Macro_ObjectId_Description", resourceCulture); }
        }
        
        public static string CommandManagement_Macro_ObjectId_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_Macro_ObjectId_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_Microphone_ObjectId_Description {
            get { return ResourceManager.GetString("CommandManagement_Microphone_ObjectId_Description", resourceCulture); }
        }
        
        public static string CommandManagement_Microphone_ObjectId_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_Microphone_ObjectId_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_NormalDoorCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_NormalDoorCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_NormalReaderCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_NormalReaderCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_OpenVault_ImmediateOpenWithPermanentAccess_Category {
            get { return ResourceManager.GetString("CommandManagement_OpenVault_ImmediateOpenWithPermanentAccess_Category", resourceCulture); }
        }
        
        public static string CommandManagement_OpenVault_ImmediateOpenWithPermanentAccess_Description {
            get { return ResourceManager.GetString("CommandManagement_OpenVault_ImmediateOpenWithPermanentAccess_Description", resourceCulture); }
        }
        
        public static string CommandManagement_OpenVault_ImmediateOpenWithPermanentAccess_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_OpenVault_ImmediateOpenWithPermanentAccess_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_OpenVaultCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_OpenVaultCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_OtherCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_OtherCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_Output_ObjectId_Description {
            get { return ResourceManager.GetString("CommandManagement_Output_ObjectId_Description", resourceCulture); }
        }
        
        public static string CommandManagement_Output_ObjectId_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_Output_ObjectId_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_PerformSeismicDetectorTestCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_PerformSeismicDetectorTestCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_PingControllerCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_PingControllerCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_Port_ObjectId_Description {
            get { return ResourceManager.GetString("CommandManagement_Port_ObjectId_Description", resourceCulture); }
        }
        
        public static string CommandManagement_Port_ObjectId_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_Port_ObjectId_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_PortForceControllerOffline_OfflineTime_Category {
            get { return ResourceManager.GetString("CommandManagement_PortForceControllerOffline_OfflineTime_Category", resourceCulture); }
        }
        
        public static string CommandManagement_PortForceControllerOffline_OfflineTime_Description {
            get { return ResourceManager.GetString("CommandManagement_PortForceControllerOffline_OfflineTime_Description", resourceCulture); }
        }
        
        public static string CommandManagement_PortForceControllerOffline_OfflineTime_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_PortForceControllerOffline_OfflineTime_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_PortForceControllerOfflineCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_PortForceControllerOfflineCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_PortForceControllerOnlineCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_PortForceControllerOnlineCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_PortForceOffDialUpModeCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_PortForceOffDialUpModeCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_PortForceOfflineCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_PortForceOfflineCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_PowerSupply_ObjectId_Description {
            get { return ResourceManager.GetString("CommandManagement_PowerSupply_ObjectId_Description", resourceCulture); }
        }
        
        public static string CommandManagement_PowerSupply_ObjectId_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_PowerSupply_ObjectId_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_PowerSupplyIsolateMode_PowerSupplyEventType_Category {
            get { return ResourceManager.GetString("CommandManagement_PowerSupplyIsolateMode_PowerSupplyEventType_Category", resourceCulture); }
        }
        
        public static string CommandManagement_PowerSupplyIsolateMode_PowerSupplyEventType_Description {
            get { return ResourceManager.GetString("CommandManagement_PowerSupplyIsolateMode_PowerSupplyEventType_Description", resourceCulture); }
        }
        
        public static string CommandManagement_PowerSupplyIsolateMode_PowerSupplyEventType_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_PowerSupplyIsolateMode_PowerSupplyEventType_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_PowerSupplyIsolateModeCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_PowerSupplyIsolateModeCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_PowerSupplyRestoreModeCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_PowerSupplyRestoreModeCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_PowerSupplyTestModeCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_PowerSupplyTestModeCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramEolResistor_AlarmValue_Category {
            get { return ResourceManager.GetString("CommandManagement_ProgramEolResistor_AlarmValue_Category", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramEolResistor_AlarmValue_Description {
            get { return ResourceManager.GetString("CommandManagement_ProgramEolResistor_AlarmValue_Description", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramEolResistor_AlarmValue_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_ProgramEolResistor_AlarmValue_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramEolResistor_SecureValue_Category {
            get { return ResourceManager.GetString("CommandManagement_ProgramEolResistor_SecureValue_Category", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramEolResistor_SecureValue_Description {
            get { return ResourceManager.GetString("CommandManagement_ProgramEolResistor_SecureValue_Description", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramEolResistor_SecureValue_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_ProgramEolResistor_SecureValue_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramEolResistorCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_ProgramEolResistorCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramTransmitterCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_ProgramTransmitterCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramTransmitterCommand_TransmitterAddress_Category {
            get { return ResourceManager.GetString("CommandManagement_ProgramTransmitterCommand_TransmitterAddress_Category", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramTransmitterCommand_TransmitterAddress_Description {
            get { return ResourceManager.GetString("CommandManagement_ProgramTransmitterCommand_TransmitterAddress_Description", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramTransmitterCommand_TransmitterAddress_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_ProgramTransmitterCommand_TransmitterAddress_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramTransmitterCommand_TransmitterOption_Category {
            get { return ResourceManager.GetString("CommandManagement_ProgramTransmitterCommand_TransmitterOption_Category", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramTransmitterCommand_TransmitterOption_Description {
            get { return ResourceManager.GetString("CommandManagement_ProgramTransmitterCommand_TransmitterOption_Description", resourceCulture); }
        }
        
        public static string CommandManagement_ProgramTransmitterCommand_TransmitterOption_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_ProgramTransmitterCommand_TransmitterOption_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_PulseCounter_ObjectId_Description {
            get { return ResourceManager.GetString("CommandManagement_PulseCounter_ObjectId_Description", resourceCulture); }
        }
        
        public static string CommandManagement_PulseCounter_ObjectId_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_PulseCounter_ObjectId_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_Reader_ObjectId_Description {
            get { return ResourceManager.GetString("CommandManagement_Reader_ObjectId_Description", resourceCulture); }
        }
        
        public static string CommandManagement_Reader_ObjectId_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_Reader_ObjectId_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_ApplicationProtocolParameters_Category {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_ApplicationProtocolParameters_Category", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_ApplicationProtocolParameters_Description {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_ApplicationProtocolParameters_Description", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_ApplicationProtocolParameters_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_ApplicationProtocolParameters_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_Blks_Category {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_Blks_Category", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_Blks_Description {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_Blks_Description", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_Blks_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_Blks_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_LinkProtocolParameters_Category {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_LinkProtocolParameters_Category", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_LinkProtocolParameters_Description {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_LinkProtocolParameters_Description", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_LinkProtocolParameters_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_LinkProtocolParameters_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_PortPriorityParameters_Category {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_PortPriorityParameters_Category", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_PortPriorityParameters_Description {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_PortPriorityParameters_Description", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_PortPriorityParameters_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_PortPriorityParameters_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_SessionProtocolParameters_Category {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_SessionProtocolParameters_Category", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_SessionProtocolParameters_Description {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_SessionProtocolParameters_Description", resourceCulture); }
        }
        
        public static string CommandManagement_RebootPortCommand_SessionProtocolParameters_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_RebootPortCommand_SessionProtocolParameters_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_RegisterTransmitterCommand_InputNumber_Category {
            get { return ResourceManager.GetString("CommandManagement_RegisterTransmitterCommand_InputNumber_Category", resourceCulture); }
        }
        
        public static string CommandManagement_RegisterTransmitterCommand_InputNumber_Description {
            get { return ResourceManager.GetString("CommandManagement_RegisterTransmitterCommand_InputNumber_Description", resourceCulture); }
        }
        
        public static string CommandManagement_RegisterTransmitterCommand_InputNumber_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_RegisterTransmitterCommand_InputNumber_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_RegisterTransmitterCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_RegisterTransmitterCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_RemoteMaintenanceTestCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_RemoteMaintenanceTestCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_RequestControllerVersionCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_RequestControllerVersionCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_ResetCountCommand_FromArea_Category {
            get { return ResourceManager.GetString("CommandManagement_ResetCountCommand_FromArea_Category", resourceCulture); }
        }
        
        public static string CommandManagement_ResetCountCommand_FromArea_Description {
            get { return ResourceManager.GetString("CommandManagement_ResetCountCommand_FromArea_Description", resourceCulture); }
        }
        
        public static string CommandManagement_ResetCountCommand_FromArea_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_ResetCountCommand_FromArea_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_ResetCountCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_ResetCountCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_ResetCountCommand_ToArea_Category {
            get { return ResourceManager.GetString("CommandManagement_ResetCountCommand_ToArea_Category", resourceCulture); }
        }
        
        public static string CommandManagement_ResetCountCommand_ToArea_Description {
            get { return ResourceManager.GetString("CommandManagement_ResetCountCommand_ToArea_Description", resourceCulture); }
        }
        
        public static string CommandManagement_ResetCountCommand_ToArea_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_ResetCountCommand_ToArea_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_ResetInputCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_ResetInputCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_ResetPortCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_ResetPortCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_ResetPortCommand_PortNumber_Category {
            get { return ResourceManager.GetString("CommandManagement_ResetPortCommand_PortNumber_Category", resourceCulture); }
        }
        
        public static string CommandManagement_ResetPortCommand_PortNumber_Description {
            get { return ResourceManager.GetString("CommandManagement_ResetPortCommand_PortNumber_Description", resourceCulture); }
        }
        
        public static string CommandManagement_ResetPortCommand_PortNumber_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_ResetPortCommand_PortNumber_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_ResetPspToIdleCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_ResetPspToIdleCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_ResetReceiverProtocolCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_ResetReceiverProtocolCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_RestartController_Enum_FirmwareRestartType_ActiveVersion {
            get { return ResourceManager.GetString("CommandManagement_RestartController_Enum_FirmwareRestartType_ActiveVersion", resourceCulture); }
        }
        
        public static string CommandManagement_RestartController_Enum_FirmwareRestartType_LatestVersion {
            get { return ResourceManager.GetString("CommandManagement_RestartController_Enum_FirmwareRestartType_LatestVersion", resourceCulture); }
        }
        
        public static string CommandManagement_RestartController_Enum_FirmwareRestartType_StandbyVersion {
            get { return ResourceManager.GetString("CommandManagement_RestartController_Enum_FirmwareRestartType_StandbyVersion", resourceCulture); }
        }
        
        public static string CommandManagement_RestartController_RestartType_Category {
            get { return ResourceManager.GetString("CommandManagement_RestartController_RestartType_Category", resourceCulture); }
        }
        
        public static string CommandManagement_RestartController_RestartType_Description {
            get { return ResourceManager.GetString("CommandManagement_RestartController_RestartType_Description", resourceCulture); }
        }
        
        public static string CommandManagement_RestartController_RestartType_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_RestartController_RestartType_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_RestartControllerCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_RestartControllerCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_RestoreAllCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_RestoreAllCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_SetCountCommand_CountTo_Category {
            get { return ResourceManager.GetString("CommandManagement_SetCountCommand_CountTo_Category", resourceCulture); }
        }
        
        public static string CommandManagement_SetCountCommand_CountTo_Description {
            get { return ResourceManager.GetString("CommandManagement_SetCountCommand_CountTo_Description", resourceCulture); }
        }
        
        public static string CommandManagement_SetCountCommand_CountTo_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_SetCountCommand_CountTo_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_SetCountCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_SetCountCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_SetCountCommand_TargetAreaNumber_Category {
            get { return ResourceManager.GetString("CommandManagement_SetCountCommand_TargetAreaNumber_Category", resourceCulture); }
        }
        
        public static string CommandManagement_SetCountCommand_TargetAreaNumber_Description {
            get { return ResourceManager.GetString("CommandManagement_SetCountCommand_TargetAreaNumber_Description", resourceCulture); }
        }
        
        public static string CommandManagement_SetCountCommand_TargetAreaNumber_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_SetCountCommand_TargetAreaNumber_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_SetFacilityCode_FacilityCode_Category {
            get { return ResourceManager.GetString("CommandManagement_SetFacilityCode_FacilityCode_Category", resourceCulture); }
        }
        
        public static string CommandManagement_SetFacilityCode_FacilityCode_Description {
            get { return ResourceManager.GetString("CommandManagement_SetFacilityCode_FacilityCode_Description", resourceCulture); }
        }
        
        public static string CommandManagement_SetFacilityCode_FacilityCode_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_SetFacilityCode_FacilityCode_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_SetFacilityCodeCommand_Name {
            get { return ResourceManager.GetString("CommandManagement_SetFacilityCodeCommand_Name", resourceCulture); }
        }
        
        public static string CommandManagement_SetListenInParameters_NumOfRetry_Category {
            get { return ResourceManager.GetString("CommandManagement_SetListenInParameters_NumOfRetry_Category", resourceCulture); }
        }
        
        public static string CommandManagement_SetListenInParameters_NumOfRetry_Description {
            get { return ResourceManager.GetString("CommandManagement_SetListenInParameters_NumOfRetry_Description", resourceCulture); }
        }
        
        public static string CommandManagement_SetListenInParameters_NumOfRetry_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_SetListenInParameters_NumOfRetry_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_SetListenInParameters_TelephoneNumber_Category {
            get { return ResourceManager.GetString("CommandManagement_SetListenInParameters_TelephoneNumber_Category", resourceCulture); }
        }
        
        public static string CommandManagement_SetListenInParameters_TelephoneNumber_Description {
            get { return ResourceManager.GetString("CommandManagement_SetListenInParameters_TelephoneNumber_Description", resourceCulture); }
        }
        
        public static string CommandManagement_SetListenInParameters_TelephoneNumber_DisplayName {
            get { return ResourceManager.GetString("CommandManagement_SetListenInParameters_TelephoneNumber_DisplayName", resourceCulture); }
        }
        
        public static string CommandManagement_SetListenInParameters_TimeToStay_Category {
            get { return ResourceManager.GetString("CommandManagement_SetListenInParameters_TimeToStay_Category", resourceCulture); }
        }
        
        public static string CommandManagement_SetListenInParameters_TimeToStay_Description {
            get { return ResourceManager.GetString("CommandManagement_SetListenInParameters_TimeToStay_Description", resourceCulture); }
        }
    }
}
