namespace Solrovia.ApplicationServer.Common.CommandManagement
{
    using System.Diagnostics.CodeAnalysis;
 
    /// <summary>
    /// This class represents the command code constants that will be stored with a user role
    /// </summary>
    public static class CommandCodeConstants
    {
        /// <summary>
        /// Area armed mode command
        /// </summary>
        public const string AreaArmedModeCommand = "AreaArmedModeCommand";

        /// <summary>
        /// Area disarmed mode command
        /// </summary>
        public const string AreaDisarmedModeCommand = "AreaDisarmedModeCommand";

        /// <summary>
        /// Area set state command
        /// </summary>
        public const string AreaSetStateCommand = "AreaSetStateCommand";

        /// <summary>
        /// Area enter sub mode command
        /// </summary>
        public const string AreaEnterSubModeCommand = "AreaEnterSubModeCommand";

        /// <summary>
        /// Area exit sub mode command
        /// </summary>
        public const string AreaExitSubModeCommand = "AreaExitSubModeCommand";

        /// <summary>
        /// Area restore options command
        /// </summary>
        public const string AreaRestoreOptionsCommand = "AreaRestoreOptionsCommand";

        /// <summary>
        /// Area set count command
        /// </summary>
        public const string AreaSetCountCommand = "AreaSetCountCommand";

        /// <summary>
        /// Area reset count command
        /// </summary>
        public const string AreaResetCountCommand = "AreaResetCountCommand";

        // ************ Controller Commands ***********************

        /// <summary>
        /// Deisolate tamper controller command
        /// </summary>
        public const string DeisolateTamperControllerCommand = "DeisolateTamperControllerCommand";

        /// <summary>
        /// Isolate tamper controller command
        /// </summary>
        public const string IsolateTamperControllerCommand = "IsolateTamperControllerCommand";

        /// <summary>
        /// Restart controller command
        /// </summary>
        public const string RestartControllerCommand = "RestartControllerCommand";

        /// <summary>
        /// Configuration changed notify command
        /// </summary>
        public const string ConfigurationChangeNotifyCommand = "ConfigurationChangeNotifyCommand";

        /// <summary>
        /// Controller force off dialup mode command
        /// </summary>
        public const string ControllerForceOffDialupModeCommand = "ControllerForceOffDialupModeCommand";

        /// <summary>
        /// Controller perform dail up test command
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dail")]
        public const string ControllerPerformDailUpTestCommand = "ControllerPerformDailUpTestCommand";

        /// <summary>
        /// Controller set panel type command
        /// </summary>
        public const string ControllerSetPanelTypeCommand = "ControllerSetPanelTypeCommand";

        /// <summary>
        /// Controller set id mode command
        /// </summary>
        public const string ControllerSetIdModeCommand = "ControllerSetIdModeCommand";

        /// <summary>
        /// Controller change ccUcard connection command
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ucard")]
        public const string ControllerChangeCCUcardConnectionCommand = "ControllerChangeCCUcardConnectionCommand";

        /// <summary>
        /// Controller write to eeprom command
        /// </summary>
        public const string ControllerWriteToEepromCommand = "ControllerWriteToEepromCommand";

        /// <summary>
        /// Controller batttery test command
        /// </summary>
        public const string ControllerBatteryTestCommand = "ControllerBatteryTestCommand";

        /// <summary>
        /// Controller remote maintenance test command
        /// </summary>
        public const string ControllerRemoteMaintenanceTestCommand = "ControllerRemoteMaintenanceTestCommand";

        /// <summary>
        /// Controller reset psp to idle command
        /// </summary>
        public const string ControllerResetPspToIdleCommand = "ControllerResetPspToIdleCommand";

        /// <summary>
        /// Controller set facility code command
        /// </summary>
        public const string ControllerSetFacilityCodeCommand = "ControllerSetFacilityCodeCommand";

        /// <summary>
        /// Controller set listen in parameters command
        /// </summary>
        public const string ControllerSetListenInParametersCommand = "ControllerSetListenInParametersCommand";

        /// <summary>
        /// Define user command
        /// </summary>
        public const string DefineUserCommand = "DefineUserCommand";

        /// <summary>
        /// Disable log trigger events command
        /// </summary>
        public const string DisableLogTriggerEventsCommand = "DisableLogTriggerEventsCommand";

        /// <summary>
        /// Enable log trigger events command
        /// </summary>
        public const string EnableLogTriggerEventsCommand = "EnableLogTriggerEventsCommand";

        /// <summary>
        /// PowerMaxX Program EOL Resistor command
        /// </summary>
        public const string ProgramEolResistorCommand = "ProgramEolResistorCommand";

        /// <summary>
        /// Get controller timezones command
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Timezones")]
        public const string GetControllerTimezonesCommand = "GetControllerTimezonesCommand";

        /// <summary>
        /// Controller force primary port offline command
        /// </summary>
        public const string ControllerForcePrimaryPortOfflineCommand = "ControllerForcePrimaryPortOfflineCommand";

        /// <summary>
        /// Controller force primary port online command
        /// </summary>
        public const string ControllerForcePrimaryPortOnlineCommand = "ControllerForcePrimaryPortOnlineCommand";

        /// <summary>
        /// Request controller version command
        /// </summary>
        public const string RequestControllerVersionCommand = "RequestControllerVersionCommand";

        /// <summary>
        /// Request controller status command
        /// </summary>
        public const string RequestControllerStatusCommand = "RequestControllerStatusCommand";

        /// <summary>
        /// Ping controller command
        /// </summary>
        public const string PingControllerCommand = "PingControllerCommand";

        /// <summary>
        /// IO Device Isolate Command
        /// </summary>
        public const string IODeviceIsolateCommand = "IODeviceIsolateCommand";

        /// <summary>
        /// IO Device Deisolate Command
        /// </summary>
        public const string IODeviceDeisolateCommand = "IODeviceDeisolateCommand";
        /// <summary>
        /// IO Restore Command
        /// </summary>
        public const string DeviceRestoreCommand = "DeviceRestoreCommand";

        /// <summary>
        /// Keypad isolate command
        /// </summary>
        public const string KeypadIsolateCommand = "KeypadIsolateCommand";


        /// <summary>
        /// Keypad deisolate command
        /// </summary>
        public const string KeypadDeisolateCommand = "KeypadDeisolateCommand";


        /// <summary>
        /// Keypad Lockout command
        /// </summary>
        public const string KeypadLockoutCommand = "KeypadLockoutCommand";


        /// <summary>
        /// Keypad set message command
        /// </summary>
        public const string KeypadSetMessageCommand = "KeypadSetMessageCommand";


        /// <summary>
        /// Keypad unlock command
        /// </summary>
        public const string KeypadUnLockoutCommand = "KeypadUnlockoutModeCommand";

        // ************ Door Commad Code constants ***********************

        /// <summary>
        /// Access Door command
        /// </summary>
        public const string AccessDoorCommand = "AccessDoorCommand";

        /// <summary>
        /// Interlock Door command
        /// </summary>
        public const string ActivateInterlockDoorCommand = "ActivateInterlockDoorCommand";

        /// <summary>
        /// Deactivate Interlock Door command
        /// </summary>
        public const string DeactivateInterlockDoorCommand = "DeactivateInterlockDoorCommand";

        /// <summary>
        /// Door Contact Disable command
        /// </summary>
        public const string DisableDoorContactCommand = "DisableDoorContactCommand";

        /// <summary>
        /// Door StrikeInput Disable command
        /// </summary>
        public const string DisableStrikeInputCommand = "DisableStrikeInputCommand";

        /// <summary>
        /// Enable Door Contact command
        /// </summary>
        public const string EnableDoorContactCommand = "EnableDoorContactCommand";

        /// <summary>
        /// Enable Door Strike Input command
        /// </summary>
        public const string EnableStrikeInputCommand = "EnableStrikeInputCommand";

        /// <summary>
        /// Extended Access Door command
        /// </summary>
        public const string ExtendedAccessDoorCommand = "ExtendedAccessDoorCommand";

        /// <summary>
        /// Lock Door command
        /// </summary>
        public const string LockDoorCommand = "LockDoorCommand";

        /// <summary>
        /// Door Normal command
        /// </summary>
        public const string NormalDoorCommand = "NormalDoorCommand";

        /// <summary>
        /// SpareOutput Activate Door command
        /// </summary>
        public const string SpareOutputActivateDoorCommand = "SpareOutputActivateDoorCommand";

        /// <summary>
        /// SpareOutput Deactivate Door command
        /// </summary>
        public const string SpareOutputDeactivateDoorCommand = "SpareOutputDeactivateDoorCommand";

        /// <summary>
        /// Unlock Door command
        /// </summary>
        public const string UnlockDoorCommand = "UnlockDoorCommand";

        /// <summary>
        /// Restore command
        /// </summary>
        public const string RestoreAllCommand = "RestoreAllCommand";

        /// <summary>
        /// Isolate Door command
        /// </summary>
        public const string IsolateDoorCommand = "IsolateDoorCommand";

        /// <summary>
        /// Deisolate Door command
        /// </summary>
        public const string DeisolateDoorCommand = "DeisolateDoorCommand";

        // ************ Input Commad Code constants ***********************

        /// <summary>
        /// Disable Egress Button command
        /// </summary>
        public const string DisableEgressButtonCommand = "DisableEgressButtonCommand";

        /// <summary>
        /// Enable Egress Button command
        /// </summary>
        public const string EnableEgressButtonCommand = "EnableEgressButtonCommand";

        /// <summary>
        /// Deisolate Input command
        /// </summary>
        public const string DeisolateInputCommand = "DeisolateInputCommand";

        /// <summary>
        /// Isolate Input command
        /// </summary>
        public const string IsolateInputCommand = "IsolateInputCommand";

        /// <summary>
        /// Reset Input command
        /// </summary>
        public const string ResetInputCommand = "ResetInputCommand";

        /// <summary>
        /// Soak Input command
        /// </summary>
        public const string SoakInputCommand = "SoakInputCommand";

        /// <summary>
        /// Unsoak Input command
        /// </summary>
        public const string UnsoakInputCommand = "UnsoakInputCommand";

        // ************ Output Commad Code constants ***********************

        /// <summary>
        /// Activate Output command
        /// </summary>
        public const string ActivateOutputCommand = "ActivateOutputCommand";

        /// <summary>
        /// Deactivate Output command
        /// </summary>
        public const string DeactivateOutputCommand = "DeactivateOutputCommand";

        /// <summary>
        /// Deisolate Output command
        /// </summary>
        public const string DeisolateOutputCommand = "DeisolateOutputCommand";

        /// <summary>
        /// Isolate Output command
        /// </summary>
        public const string IsolateOutputCommand = "IsolateOutputCommand";

        // ************ Door Controller Commad Code constants ***********************

        /// <summary>
        /// Deisolate door controller offline command
        /// </summary>
        public const string DeisolateOfflineDoorControllerCommand = "DeisolateOfflineDoorControllerCommand";

        /// <summary>
        /// Deisolate tamper door controller command
        /// </summary>
        public const string DeisolateTamperDoorControllerCommand = "DeisolateTamperDoorControllerCommand";

        /// <summary>
        /// Isolate door controller offline command
        /// </summary>
        public const string IsolateOfflineDoorControllerCommand = "IsolateOfflineDoorControllerCommand";

        /// <summary>
        /// Isolate tamper door controller command
        /// </summary>
        public const string IsolateTamperDoorControllerCommand = "IsolateTamperDoorControllerCommand";

        //**************** Reader Commad Code Constants ************************

        /// <summary>
        /// Access Reader command
        /// </summary>
        public const string AccessReaderCommand = "AccessReaderCommand";

        /// <summary>
        /// Activate Buzzer Reader command
        /// </summary>
        public const string ActivateBuzzerReaderCommand = "ActivateBuzzerReaderCommand";

        /// <summary>
        /// Activate Denied LED Reader command
        /// </summary>
        public const string ActivateDeniedLedReaderCommand = "ActivateDeniedLEDReaderCommand";

        /// <summary>
        /// Activate Interlock Reader command
        /// </summary>
        public const string ActivateInterlockReaderCommand = "ActivateInterlockReaderCommand";

        /// <summary>
        /// Activate Valid LED Reader command
        /// </summary>
        public const string ActivateValidLedReaderCommand = "ActivateValidLEDReaderCommand";

        /// <summary>
        /// Deactivate Buzzer Reader command
        /// </summary>
        public const string DeactivateBuzzerReaderCommand = "DeactivateBuzzerReaderCommand";

        /// <summary>
        /// Deactivate denied LED Reader command
        /// </summary>
        public const string DeactivateDeniedLedReaderCommand = "DeactivateDeniedLEDReaderCommand";

        /// <summary>
        /// Deactivate Interlock Reader command
        /// </summary>
        public const string DeactivateInterlockReaderCommand = "DeactivateInterlockReaderCommand";

        /// <summary>
        /// Deactivate Valid LED Reader command
        /// </summary>
        public const string DeactivateValidLedReaderCommand = "DeactivateValidLEDReaderCommand";

        /// <summary>
        /// Disable Request to load filter Reader command
        /// </summary>
        public const string DisableRequestLoadFilterReaderCommand = "DisableRequestLoadFilterReaderCommand";

        /// <summary>
        /// Enable Request to load filter Reader command
        /// </summary>
        public const string EnableRequestLoadFilterReaderCommand = "EnableRequestLoadFilterReaderCommand";

        /// <summary>
        /// Extended Access Reader command
        /// </summary>
        public const string ExtendedAccessReaderCommand = "ExtendedAccessReaderCommand";

        /// <summary>
        /// Lock Reader command
        /// </summary>
        public const string LockReaderCommand = "LockReaderCommand";

        /// <summary>
        /// Normal Reader command
        /// </summary>
        public const string NormalReaderCommand = "NormalReaderCommand";

        /// <summary>
        /// Set pin operation reader command
        /// </summary>
        public const string SetPinOperationReaderCommand = "SetPinOperationReaderCommand";

        /// <summary>
        /// Unlock Reader command
        /// </summary>
        public const string UnlockReaderCommand = "UnlockReaderCommand";

        /// <summary>
        /// Isolate Reader command
        /// </summary>
        public const string IsolateReaderCommand = "IsolateReaderCommand";

        /// <summary>
        /// Deisolate Reader command
        /// </summary>
        public const string DeisolateReaderCommand = "DeisolateReaderCommand";

        /// <summary>
        /// Unforce Reader command
        /// </summary>
        public const string UnforceReaderCommand = "UnforceReaderCommand";

        // ************ Vault Commad Code constants ***********************

        /// <summary>
        /// Open Vault command
        /// </summary>
        public const string OpenVaultCommand = "OpenVaultCommand";

        /// <summary>
        /// Seismic detector test command
        /// </summary>
        public const string PerformSeismicDetectorTestCommand = "PerformSeismicDetectorTestCommand";

        /// <summary>
        /// Isolate vault command
        /// </summary>
        public const string IsolateVaultCommand = "IsolateVaultCommand";

        /// <summary>
        /// Deisolate vault command
        /// </summary>
        public const string DeisolateVaultCommand = "DeisolateVaultCommand";

        // ************ Power Supply Commad Code constants ***********************

        /// <summary>
        /// Power supply isolate mode command
        /// </summary>
        public const string PowerSupplyIsolateModeCommand = "PowerSupplyIsolateModeCommand";

        /// <summary>
        /// Power supply restore mode command
        /// </summary>
        public const string PowerSupplyRestoreModeCommand = "PowerSupplyRestoreModeCommand";

        /// <summary>
        /// Power supply test command
        /// </summary>
        public const string PowerSupplyTestCommand = "PowerSupplyTestCommand";

        /// <summary>
        /// Basestation set time command
        /// </summary>
        public const string BaseStationSetTimeCommand = "BaseStationSetTimeCommand";

        /// <summary>
        /// Basestation set active comand
        /// </summary>
        public const string BaseStationSetActiveCommand = "BaseStationSetActiveCommand";

        /// <summary>
        /// Basestation set backup comand
        /// </summary>
        public const string BaseStationSetBackupCommand = "BaseStationSetBackupCommand";

        /// <summary>
        /// Port force offline command
        /// </summary>
        public const string PortForceOfflineCommand = "ControllerForceOfflineCommand";

        /// <summary>
        /// Port force online command
        /// </summary>
        public const string PortForceOnlineCommand = "ControllerForceOnlineCommand";

        /// <summary>
        /// Port isolate command
        /// </summary>
        public const string IsolatePortCommand = "IsolatePortCommand";

        /// <summary>
        /// Port deisolate command
        /// </summary>
        public const string DeisolatePortCommand = "DeisolatePortCommand";

        /// <summary>
        /// Port reboot command
        /// </summary>
        public const string RebootPortCommand = "RebootPortCommand";

        /// <summary>
        /// Port reset command
        /// </summary>
        public const string ResetPortCommand = "ResetPortCommand";

        // ************ Elevator Commad Code constants ***********************

        /// <summary>
        /// Floor Normal elevator command
        /// </summary>
        public const string FloorNormalElevatorCommand = "FloorNormalElevatorCommand";

        /// <summary>
        /// Floor Unlock elevator command
        /// </summary>
        public const string FloorUnlockElevatorCommand = "FloorUnlockElevatorCommand";

        // ************ Elevator Controller Command Code Constants ***********************

        /// <summary>
        /// Isolate Elevator Controller
        /// </summary>
        public const string IsolateElevatorControllerCommand = "IsolateElevatorControllerCommand";

        /// <summary>
        /// Deisolate Elevator Controller
        /// </summary>
        public const string DeisolateElevatorControllerCommand = "DeisolateElevatorControllerCommand";
        // ************ Inovonics Transmitter Commad Code constants ***********************

        /// <summary>
        /// Program Transmitter command
        /// </summary>
        public const string ProgramTransmitterCommand = "ProgramTransmitterCommand";
        /// <summary>
        /// Register transmitter command. Like the other constants in this class, its value is the
        /// text stored with a user role, so changing the string stops it from matching codes
        /// already stored.
        /// </summary>
        public const string RegisterTransmitterCommand = "RegisterTransmitterCommand";

        // ************ Inovonics Receiver  Commad Code constants ***********************

        /// <summary>
        /// Reset Receiver's protocol command
        /// </summary>
        public const string ResetReceiverProtocolCommand = "ResetReceiverProtocolCommand";

        /// <summary>
        /// Clear subscription queue command
        /// </summary>
        public const string ClearSubscriptionQueuesCommand = "ClearSubscriptionQueues";

        // DataSet and table name constants

        /// <summary>
        /// Command list table
        /// </summary>
        public const string CmdDataListTable = "CmdDataList";

        /// <summary>
        /// Command information table name
        /// </summary>
        public const string SingleRowCmdInfoTable = "SingleRowCmdInfo";

        /// <summary>
        /// Passing information table name
        /// </summary>
        public const string SingleRowTable = "SingleRowPassingInfo";

        /// <summary>
        /// Error information table name
        /// </summary>
        public const string ErrorInfoTable = "ErrorInfo";

        /// <summary>
        /// Parameter table
        /// </summary>
        public const string ParameterTable = "Parameter";

        /// <summary>
        /// Parameter 1 table
        /// </summary>
        public const string Parameter1Table = "Parameter1";

        /// <summary>
        /// Parameter 2 table
        /// </summary>
        public const string Parameter2Table = "Parameter2";

        // DataSet values constants

        /// <summary>
        /// CmdId column
        /// </summary>
        public const string CmdIdColumn = "CmdId";

        /// <summary>
        /// Object Id column
        /// </summary>
        public const string ObjIdColumn = "ObjId";

        /// <summary>
        /// Object type id column
        /// </summary>
        public const string ObjTypeIdColumn = "ObjTypeId";

        /// <summary>
        /// Site id column name
        /// </summary>
        public const string SiteIdColumn = "SiteId";

        /// <summary>
        /// Cmd name column
        /// </summary>
        public const string CmdNameColumn = "CmdName";

        /// <summary>
        /// parameter layout style column
        /// </summary>
        public const string ParameterLayoutStyleColumn = "ParameterLayOutStyle";

        /// <summary>
        /// Cmd code column
        /// </summary>
        public const string CmdCodeColumn = "CmdCode";

        /// <summary>
        /// Time to live column
        /// </summary>
        public const string TimeToLiveColumn = "TimeToLive";

        /// <summary>
        /// Parameter Id
        /// </summary>
        public const string ParameterIdColumn = "ParameterId";

        /// <summary>
        /// Parameter value
        /// </summary>
        public const string ParameterValueColumn = "ParameterValue";

        /// <summary>
        /// Table name column
        /// </summary>
        public const string TableNameColumn = "TableName";

        /// <summary>
        /// Culture info column
        /// </summary>
        public const string CultureInfoColumn = "CultureInfo";

        /// <summary>
        /// Error messages column
        /// </summary>
        public const string ErrorMessageColumn = "ErrorMessage";

        /// <summary>
        /// Text box value
        /// </summary>
        public const string TextBox1Value = "TextBox1Value";

        /// <summary>
        /// Combo 1 value
        /// </summary>
        public const string Combo1Value = "Combo1Value";
    }
}
