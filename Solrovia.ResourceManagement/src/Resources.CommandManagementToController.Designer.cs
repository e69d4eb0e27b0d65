namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Time To Stay.
        /// </summary>
        public static string CommandManagement_SetListenInParameters_TimeToStay_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_SetListenInParameters_TimeToStay_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PC822/PC833 Set Listen In Parameters.
        /// </summary>
        public static string CommandManagement_SetListenInParametersCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_SetListenInParametersCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Setup.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Category {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom configuration.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_CustomCodeType_Description {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_CustomCodeType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Code Type.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_CustomCodeType_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_CustomCodeType_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CP01.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_CP01Config {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_CP01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EN50138 Grade 2 style.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_EN50138Grade2 {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_EN50138Grade2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EN50138 Grade 3 style.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_EN50138Grade3 {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_EN50138Grade3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EN50138 Grade 4 style.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_EN50138Grade4 {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_EN50138Grade4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bank 1058 Standard configuration.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_P1058BankConfig {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_P1058BankConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard configuration.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_StandardConfig {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_StandardConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UK Bank.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_UKBankConfig {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_UKBankConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to English - American.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_LanguageType_English {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_LanguageType_English", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia 1060.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_PanelType_Solrovia1060 {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_PanelType_Solrovia1060", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia Enhanced Panel.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_PanelType_SolroviaEnhancedPanel {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_PanelType_SolroviaEnhancedPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 66 users.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_UsersType_Users66 {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_UsersType_Users66", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 99 users.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Enum_UsersType_Users99 {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Enum_UsersType_Users99", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_LanguageType_Description {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_LanguageType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language Type.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_LanguageType_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_LanguageType_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia 1062 Alarm Panel Set Panel Type.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The type of panel (Enhanced Panel or Solrovia 1060).
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_PanelType_Description {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_PanelType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Type.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_PanelType_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_PanelType_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User configuration.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_UsersType_Description {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_UsersType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type of Users.
        /// </summary>
        public static string CommandManagement_SetPanelTypeCommand_UsersType_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_SetPanelTypeCommand_UsersType_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia 1062 Alarm Panel Set Pin Operation Reader.
        /// </summary>
        public static string CommandManagement_SetPinOperationReaderCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_SetPinOperationReaderCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia 1064 Multi Access System Set Time Zone.
        /// </summary>
        public static string CommandManagement_SetTimeZoneCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_SetTimeZoneCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timezones.
        /// </summary>
        public static string CommandManagement_SetTimezones_TimeZoneType_Category {
            get {
                return ResourceManager.GetString("CommandManagement_SetTimezones_TimeZoneType_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type the desired 1-8 timezone programming.
        /// </summary>
        public static string CommandManagement_SetTimezones_TimeZoneType_Description {
            get {
                return ResourceManager.GetString("CommandManagement_SetTimezones_TimeZoneType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timezone.
        /// </summary>
        public static string CommandManagement_SetTimezones_TimeZoneType_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_SetTimezones_TimeZoneType_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site number objects.
        /// </summary>
        public static string CommandManagement_Site_ObjectId_Description {
            get {
                return ResourceManager.GetString("CommandManagement_Site_ObjectId_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site.
        /// </summary>
        public static string CommandManagement_Site_ObjectId_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_Site_ObjectId_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Control.
        /// </summary>
        public static string CommandManagement_SoakInput_SoakTime_Category {
            get {
                return ResourceManager.GetString("CommandManagement_SoakInput_SoakTime_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input soak time.
        /// </summary>
        public static string CommandManagement_SoakInput_SoakTime_Description {
            get {
                return ResourceManager.GetString("CommandManagement_SoakInput_SoakTime_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Soak Time.
        /// </summary>
        public static string CommandManagement_SoakInput_SoakTime_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_SoakInput_SoakTime_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia 1062 Alarm Panel Soak Input.
        /// </summary>
        public static string CommandManagement_SoakInputCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_SoakInputCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Time.
        /// </summary>
        public static string CommandManagement_SpareOutputActivateDoor_TurnOnTime_Category {
            get {
                return ResourceManager.GetString("CommandManagement_SpareOutputActivateDoor_TurnOnTime_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time out to turn on.
        /// </summary>
        public static string CommandManagement_SpareOutputActivateDoor_TurnOnTime_Description {
            get {
                return ResourceManager.GetString("CommandManagement_SpareOutputActivateDoor_TurnOnTime_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn On Time.
        /// </summary>
        public static string CommandManagement_SpareOutputActivateDoor_TurnOnTime_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_SpareOutputActivateDoor_TurnOnTime_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spare Output Activate Door.
        /// </summary>
        public static string CommandManagement_SpareOutputActivateDoorCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_SpareOutputActivateDoorCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spare Output Deactivate Door.
        /// </summary>
        public static string CommandManagement_SpareOutputDeactivateDoorCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_SpareOutputDeactivateDoorCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speaker number objects.
        /// </summary>
        public static string CommandManagement_Speaker_ObjectId_Description {
            get {
                return ResourceManager.GetString("CommandManagement_Speaker_ObjectId_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speaker.
        /// </summary>
        public static string CommandManagement_Speaker_ObjectId_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_Speaker_ObjectId_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timer number objects.
        /// </summary>
        public static string CommandManagement_Timer_ObjectId_Description {
            get {
                return ResourceManager.GetString("CommandManagement_Timer_ObjectId_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timer.
        /// </summary>
        public static string CommandManagement_Timer_ObjectId_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_Timer_ObjectId_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeschedule number objects.
        /// </summary>
        public static string CommandManagement_TimeSchedule_ObjectId_Description {
            get {
                return ResourceManager.GetString("CommandManagement_TimeSchedule_ObjectId_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeschedule.
        /// </summary>
        public static string CommandManagement_TimeSchedule_ObjectId_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_TimeSchedule_ObjectId_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timezone number objects.
        /// </summary>
        public static string CommandManagement_TimeZone_ObjectId_Description {
            get {
                return ResourceManager.GetString("CommandManagement_TimeZone_ObjectId_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timezone.
        /// </summary>
        public static string CommandManagement_TimeZone_ObjectId_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_TimeZone_ObjectId_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger number objects.
        /// </summary>
        public static string CommandManagement_Trigger_ObjectId_Description {
            get {
                return ResourceManager.GetString("CommandManagement_Trigger_ObjectId_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        public static string CommandManagement_Trigger_ObjectId_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_Trigger_ObjectId_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia 1062 Alarm Panel Unforce Reader.
        /// </summary>
        public static string CommandManagement_UnforceReaderCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_UnforceReaderCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Door Access.
        /// </summary>
        public static string CommandManagement_UnlockDoor_UnlockTime_Category {
            get {
                return ResourceManager.GetString("CommandManagement_UnlockDoor_UnlockTime_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of preset access time.
        /// </summary>
        public static string CommandManagement_UnlockDoor_UnlockTime_Description {
            get {
                return ResourceManager.GetString("CommandManagement_UnlockDoor_UnlockTime_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock Time.
        /// </summary>
        public static string CommandManagement_UnlockDoor_UnlockTime_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_UnlockDoor_UnlockTime_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia 1062 Alarm Panel Unlock Door.
        /// </summary>
        public static string CommandManagement_UnlockDoorCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_UnlockDoorCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader Access.
        /// </summary>
        public static string CommandManagement_UnlockReader_UnlockTime_Category {
            get {
                return ResourceManager.GetString("CommandManagement_UnlockReader_UnlockTime_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of preset access time.
        /// </summary>
        public static string CommandManagement_UnlockReader_UnlockTime_Description {
            get {
                return ResourceManager.GetString("CommandManagement_UnlockReader_UnlockTime_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock Time.
        /// </summary>
        public static string CommandManagement_UnlockReader_UnlockTime_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_UnlockReader_UnlockTime_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia 1062 Alarm Panel Unlock Reader.
        /// </summary>
        public static string CommandManagement_UnlockReaderCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_UnlockReaderCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia 1062 Alarm Panel Unsoak Input.
        /// </summary>
        public static string CommandManagement_UnsoakInputCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_UnsoakInputCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User number objects.
        /// </summary>
        public static string CommandManagement_User_ObjectId_Description {
            get {
                return ResourceManager.GetString("CommandManagement_User_ObjectId_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User.
        /// </summary>
        public static string CommandManagement_User_ObjectId_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_User_ObjectId_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault number objects.
        /// </summary>
        public static string CommandManagement_Vault_ObjectId_Description {
            get {
                return ResourceManager.GetString("CommandManagement_Vault_ObjectId_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault.
        /// </summary>
        public static string CommandManagement_Vault_ObjectId_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_Vault_ObjectId_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia 1062 Alarm Panel Write To EEPROM.
        /// </summary>
        public static string CommandManagement_WriteToEepromCommand_Name {
            get {
                return ResourceManager.GetString("CommandManagement_WriteToEepromCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number Type.
        /// </summary>
        public static string CommandManagement_WriteToEepromCommand_NumberType_Category {
            get {
                return ResourceManager.GetString("CommandManagement_WriteToEepromCommand_NumberType_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Number Type.
        /// </summary>
        public static string CommandManagement_WriteToEepromCommand_NumberType_Description {
            get {
                return ResourceManager.GetString("CommandManagement_WriteToEepromCommand_NumberType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number Type.
        /// </summary>
        public static string CommandManagement_WriteToEepromCommand_NumberType_DisplayName {
            get {
                return ResourceManager.GetString("CommandManagement_WriteToEepromCommand_NumberType_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Control.
        /// </summary>
        public static string CommandOutput {
            get {
                return ResourceManager.GetString("CommandOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power Supply Monitoring.
        /// </summary>
        public static string CommandPowerSupply {
            get {
                return ResourceManager.GetString("CommandPowerSupply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Area.
        /// </summary>
        public static string CommandTask_AreaCommand {
            get {
                return ResourceManager.GetString("CommandTask_AreaCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Controller.
        /// </summary>
        public static string CommandTask_ControllerCommand {
            get {
                return ResourceManager.GetString("CommandTask_ControllerCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Device.
        /// </summary>
        public static string CommandTask_DeviceCommand {
            get {
                return ResourceManager.GetString("CommandTask_DeviceCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Door.
        /// </summary>
        public static string CommandTask_DoorCommand {
            get {
                return ResourceManager.GetString("CommandTask_DoorCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Door Controller.
        /// </summary>
        public static string CommandTask_DoorControllerCommand {
            get {
                return ResourceManager.GetString("CommandTask_DoorControllerCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Egress.
        /// </summary>
        public static string CommandTask_EgressCommand {
            get {
                return ResourceManager.GetString("CommandTask_EgressCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Input.
        /// </summary>
        public static string CommandTask_InputCommand {
            get {
                return ResourceManager.GetString("CommandTask_InputCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Keypad.
        /// </summary>
        public static string CommandTask_KeypadCommand {
            get {
                return ResourceManager.GetString("CommandTask_KeypadCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Output.
        /// </summary>
        public static string CommandTask_OutputCommand {
            get {
                return ResourceManager.GetString("CommandTask_OutputCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Reader.
        /// </summary>
        public static string CommandTask_ReaderCommand {
            get {
                return ResourceManager.GetString("CommandTask_ReaderCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configures the settings for a Solrovia 1062 Alarm Panel Vault.
        /// </summary>
        public static string CommandTask_VaultCommand {
            get {
                return ResourceManager.GetString("CommandTask_VaultCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault Controller.
        /// </summary>
        public static string CommandVaultController {
            get {
                return ResourceManager.GetString("CommandVaultController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection.
        /// </summary>
        public static string Common_Category_Connection {
            get {
                return ResourceManager.GetString("Common_Category_Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miscellaneous.
        /// </summary>
        public static string Common_Category_Miscellaneous {
            get {
                return ResourceManager.GetString("Common_Category_Miscellaneous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Common_Description_Description {
            get {
                return ResourceManager.GetString("Common_Description_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note.
        /// </summary>
        public static string Common_Description_Note {
            get {
                return ResourceManager.GetString("Common_Description_Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller Id.
        /// </summary>
        public static string Common_Display_ControllerId {
            get {
                return ResourceManager.GetString("Common_Display_ControllerId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Common_Display_Description {
            get {
                return ResourceManager.GetString("Common_Display_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note.
        /// </summary>
        public static string Common_Display_Note {
            get {
                return ResourceManager.GetString("Common_Display_Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The UserControl&apos;s Controller should be set before calling this method.
        /// </summary>
        public static string Common_Error_NoController {
            get {
                return ResourceManager.GetString("Common_Error_NoController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User enters Access Date from in YYYY-MM-DD format..
        /// </summary>
        public static string CommsAlarmReport_Description_AccessDateFrom {
            get {
                return ResourceManager.GetString("CommsAlarmReport_Description_AccessDateFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User enters Access Date to in YYYY-MM-DD format..
        /// </summary>
        public static string CommsAlarmReport_Description_AccessDateTo {
            get {
                return ResourceManager.GetString("CommsAlarmReport_Description_AccessDateTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User initially enters Site Number From.
        /// </summary>
        public static string CommsAlarmReport_Description_SiteNumberFrom {
            get {
                return ResourceManager.GetString("CommsAlarmReport_Description_SiteNumberFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User enters Site Number To.
        /// </summary>
        public static string CommsAlarmReport_Description_SiteNumberTo {
            get {
                return ResourceManager.GetString("CommsAlarmReport_Description_SiteNumberTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User enters this for the Time From in HH:MM format.
        /// </summary>
        public static string CommsAlarmReport_Description_TimeFrom {
            get {
                return ResourceManager.GetString("CommsAlarmReport_Description_TimeFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User enters this for the Time To in HH:MM format.
        /// </summary>
        public static string CommsAlarmReport_Description_TimeTo {
            get {
                return ResourceManager.GetString("CommsAlarmReport_Description_TimeTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One time interval is ignored..
        /// </summary>
        public static string CommsAlarmReport_Description_WithinTimeInterval {
            get {
                return ResourceManager.GetString("CommsAlarmReport_Description_WithinTimeInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Date From.
        /// </summary>
        public static string CommsAlarmReport_DisplayName_AccessDateFrom {
            get {
                return ResourceManager.GetString("CommsAlarmReport_DisplayName_AccessDateFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Date To.
        /// </summary>
        public static string CommsAlarmReport_DisplayName_AccessDateTo {
            get {
                return ResourceManager.GetString("CommsAlarmReport_DisplayName_AccessDateTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Number From.
        /// </summary>
        public static string CommsAlarmReport_DisplayName_SiteNumberFrom {
            get {
                return ResourceManager.GetString("CommsAlarmReport_DisplayName_SiteNumberFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Number To.
        /// </summary>
        public static string CommsAlarmReport_DisplayName_SiteNumberTo {
            get {
                return ResourceManager.GetString("CommsAlarmReport_DisplayName_SiteNumberTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time From.
        /// </summary>
        public static string CommsAlarmReport_DisplayName_TimeFrom {
            get {
                return ResourceManager.GetString("CommsAlarmReport_DisplayName_TimeFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time To.
        /// </summary>
        public static string CommsAlarmReport_DisplayName_TimeTo {
            get {
                return ResourceManager.GetString("CommsAlarmReport_DisplayName_TimeTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Within Time Interval.
        /// </summary>
        public static string CommsAlarmReport_DisplayName_WithinTimeInterval {
            get {
                return ResourceManager.GetString("CommsAlarmReport_DisplayName_WithinTimeInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client Statuses.
        /// </summary>
        public static string ComponentState_ClientStatuses {
            get {
                return ResourceManager.GetString("ComponentState_ClientStatuses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Connections.
        /// </summary>
        public static string ComponentState_ActiveConnections {
            get {
                return ResourceManager.GetString("ComponentState_ActiveConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server Static Information.
        /// </summary>
        public static string ComponentState_ServerStaticInfo {
            get {
                return ResourceManager.GetString("ComponentState_ServerStaticInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publication.
        /// </summary>
        public static string ComponentState_ServerDynamicInfo_Publication {
            get {
                return ResourceManager.GetString("ComponentState_ServerDynamicInfo_Publication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publication Exists.
        /// </summary>
        public static string ComponentState_ServerDynamicInfo_PublicationExists {
            get {
                return ResourceManager.GetString("ComponentState_ServerDynamicInfo_PublicationExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publication Not Found.
        /// </summary>
        public static string ComponentState_ServerDynamicInfo_PublicationNotFound {
            get {
                return ResourceManager.GetString("ComponentState_ServerDynamicInfo_PublicationNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subscriptions.
        /// </summary>
        public static string ComponentState_ServerDynamicInfo_Subscriptions {
            get {
                return ResourceManager.GetString("ComponentState_ServerDynamicInfo_Subscriptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string ComponentState_DatabaseInfo_Name {
            get {
                return ResourceManager.GetString("ComponentState_DatabaseInfo_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Name.
        /// </summary>
        public static string ComponentState_DatabaseInfo_FileName {
            get {
                return ResourceManager.GetString("ComponentState_DatabaseInfo_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Space.
        /// </summary>
        public static string ComponentState_DatabaseInfo_Space {
            get {
                return ResourceManager.GetString("ComponentState_DatabaseInfo_Space", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reads.
        /// </summary>
        public static string ComponentState_DatabaseInfo_Reads {
            get {
                return ResourceManager.GetString("ComponentState_DatabaseInfo_Reads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writes.
        /// </summary>
        public static string ComponentState_DatabaseInfo_Writes {
            get {
                return ResourceManager.GetString("ComponentState_DatabaseInfo_Writes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Connections.
        /// </summary>
        public static string ComponentState_DatabaseInfo_NumConnections {
            get {
                return ResourceManager.GetString("ComponentState_DatabaseInfo_NumConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One-Way.
        /// </summary>
        public static string ComponentState_InterComponentOneWay {
            get {
                return ResourceManager.GetString("ComponentState_InterComponentOneWay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two-Way.
        /// </summary>
        public static string ComponentState_InterComponentTwoWay {
            get {
                return ResourceManager.GetString("ComponentState_InterComponentTwoWay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latency.
        /// </summary>
        public static string ComponentState_InterComponentLatency {
            get {
                return ResourceManager.GetString("ComponentState_InterComponentLatency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delta.
        /// </summary>
        public static string ComponentState_InterComponentDelta {
            get {
                return ResourceManager.GetString("ComponentState_InterComponentDelta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ports.
        /// </summary>
        public static string ComponentState_PortsInfo {
            get {
                return ResourceManager.GetString("ComponentState_PortsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Queue Size.
        /// </summary>
        public static string ComponentState_MessageQueueSize {
            get {
                return ResourceManager.GetString("ComponentState_MessageQueueSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System.
        /// </summary>
        public static string ComponentState_SystemInfo {
            get {
                return ResourceManager.GetString("ComponentState_SystemInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Memory.
        /// </summary>
        public static string ComponentState_MemoryInfo {
            get {
                return ResourceManager.GetString("ComponentState_MemoryInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cpu Usage.
        /// </summary>
        public static string ComponentState_CpuUsage {
            get {
                return ResourceManager.GetString("ComponentState_CpuUsage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Memory Load.
        /// </summary>
        public static string ComponentState_MemoryLoad {
            get {
                return ResourceManager.GetString("ComponentState_MemoryLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Physical.
        /// </summary>
        public static string ComponentState_MemoryTotalPhysical {
            get {
                return ResourceManager.GetString("ComponentState_MemoryTotalPhysical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available Physical.
        /// </summary>
        public static string ComponentState_MemoryAvailablePhysical {
            get {
                return ResourceManager.GetString("ComponentState_MemoryAvailablePhysical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Page File.
        /// </summary>
        public static string ComponentState_MemoryTotalPageFile {
            get {
                return ResourceManager.GetString("ComponentState_MemoryTotalPageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available Page File.
        /// </summary>
        public static string ComponentState_MemoryAvailablePageFile {
            get {
                return ResourceManager.GetString("ComponentState_MemoryAvailablePageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Virtual.
        /// </summary>
        public static string ComponentState_MemoryTotalVirtual {
            get {
                return ResourceManager.GetString("ComponentState_MemoryTotalVirtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available Virtual.
        /// </summary>
        public static string ComponentState_MemoryAvailableVirtual {
            get {
                return ResourceManager.GetString("ComponentState_MemoryAvailableVirtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available Extended Virtual.
        /// </summary>
        public static string ComponentState_MemoryAvailableExtendedVirtual {
            get {
                return ResourceManager.GetString("ComponentState_MemoryAvailableExtendedVirtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration has been downloaded ...
        /// </summary>
        public static string ConfigurationDownloadSuccess {
            get {
                return ResourceManager.GetString("ConfigurationDownloadSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic Configuration.
        /// </summary>
        public static string Configuration_Display_BasicConfig {
            get {
                return ResourceManager.GetString("Configuration_Display_BasicConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Password 8 (0~9999).
        /// </summary>
        public static string Configuration_SystemPasswords_Password8 {
            get {
                return ResourceManager.GetString("Configuration_SystemPasswords_Password8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User initial enters Site&apos;s system password 8.
        /// </summary>
        public static string Configuration_Description_Password8 {
            get {
                return ResourceManager.GetString("Configuration_Description_Password8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Others Configuration.
        /// </summary>
        public static string Configuration_Display_OthersConfig {
            get {
                return ResourceManager.GetString("Configuration_Display_OthersConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Password 1 (0~9999).
        /// </summary>
        public static string Configuration_SystemPasswords_Password1 {
            get {
                return ResourceManager.GetString("Configuration_SystemPasswords_Password1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User initial enters Site&apos;s system password 1.
        /// </summary>
        public static string Configuration_Description_Password1 {
            get {
                return ResourceManager.GetString("Configuration_Description_Password1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Password 2 (0~9999).
        /// </summary>
        public static string Configuration_SystemPasswords_Password2 {
            get {
                return ResourceManager.GetString("Configuration_SystemPasswords_Password2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User initial enters Site&apos;s system password 2.
        /// </summary>
        public static string Configuration_Description_Password2 {
            get {
                return ResourceManager.GetString("Configuration_Description_Password2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Password 3 (0~9999).
        /// </summary>
        public static string Configuration_SystemPasswords_Password3 {
            get {
                return ResourceManager.GetString("Configuration_SystemPasswords_Password3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User initial enters Site&apos;s system password 3.
        /// </summary>
        public static string Configuration_Description_Password3 {
            get {
                return ResourceManager.GetString("Configuration_Description_Password3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Password 4 (0~9999).
        /// </summary>
        public static string Configuration_SystemPasswords_Password4 {
            get {
                return ResourceManager.GetString("Configuration_SystemPasswords_Password4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User initial enters Site&apos;s system password 4.
        /// </summary>
        public static string Configuration_Description_Password4 {
            get {
                return ResourceManager.GetString("Configuration_Description_Password4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Password 5 (0~9999).
        /// </summary>
        public static string Configuration_SystemPasswords_Password5 {
            get {
                return ResourceManager.GetString("Configuration_SystemPasswords_Password5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User initial enters Site&apos;s system password 5.
        /// </summary>
        public static string Configuration_Description_Password5 {
            get {
                return ResourceManager.GetString("Configuration_Description_Password5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Password 6 (0~9999).
        /// </summary>
        public static string Configuration_SystemPasswords_Password6 {
            get {
                return ResourceManager.GetString("Configuration_SystemPasswords_Password6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User initial enters Site&apos;s system password 6.
        /// </summary>
        public static string Configuration_Description_Password6 {
            get {
                return ResourceManager.GetString("Configuration_Description_Password6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Password 7 (0~9999).
        /// </summary>
        public static string Configuration_SystemPasswords_Password7 {
            get {
                return ResourceManager.GetString("Configuration_SystemPasswords_Password7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User initial enters Site&apos;s system password 7.
        /// </summary>
        public static string Configuration_Description_Password7 {
            get {
                return ResourceManager.GetString("Configuration_Description_Password7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System password {0} is being modified.
        /// </summary>
        public static string Configuration_SystemPassword_Password_Being_Modified {
            get {
                return ResourceManager.GetString("Configuration_SystemPassword_Password_Being_Modified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System password {0} and {1} must be the same..
        /// </summary>
        public static string Configuration_SystemPassword_Passwords_Mismatch {
            get {
                return ResourceManager.GetString("Configuration_SystemPassword_Passwords_Mismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Panel.
        /// </summary>
        public static string Controller_Category_AlarmPanel {
            get {
                return ResourceManager.GetString("Controller_Category_AlarmPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarms trigger Dial-In.
        /// </summary>
        public static string Controller_Category_AlarmsTriggerDialIn {
            get {
                return ResourceManager.GetString("Controller_Category_AlarmsTriggerDialIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar.
        /// </summary>
        public static string Controller_Category_Calendar {
            get {
                return ResourceManager.GetString("Controller_Category_Calendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection.
        /// </summary>
        public static string Controller_Category_Connection {
            get {
                return ResourceManager.GetString("Controller_Category_Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duress.
        /// </summary>
        public static string Controller_Category_Duress {
            get {
                return ResourceManager.GetString("Controller_Category_Duress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Global Resistor Settings.
        /// </summary>
        public static string Controller_Category_GlobalResistorSettings {
            get {
                return ResourceManager.GetString("Controller_Category_GlobalResistorSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware Type.
        /// </summary>
        public static string Controller_Category_HardwareType {
            get {
                return ResourceManager.GetString("Controller_Category_HardwareType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Identification.
        /// </summary>
        public static string Controller_Category_Identification {
            get {
                return ResourceManager.GetString("Controller_Category_Identification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Settings.
        /// </summary>
        public static string Controller_Category_LicenseSettings {
            get {
                return ResourceManager.GetString("Controller_Category_LicenseSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miscellaneous.
        /// </summary>
        public static string Controller_Category_Miscellaneous {
            get {
                return ResourceManager.GetString("Controller_Category_Miscellaneous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offsetting.
        /// </summary>
        public static string Controller_Category_Offsetting {
            get {
                return ResourceManager.GetString("Controller_Category_Offsetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pin Settings.
        /// </summary>
        public static string Controller_Category_PinSettings {
            get {
                return ResourceManager.GetString("Controller_Category_PinSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pool Licenses.
        /// </summary>
        public static string Controller_Category_PoolLicenses {
            get {
                return ResourceManager.GetString("Controller_Category_PoolLicenses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power Monitoring.
        /// </summary>
        public static string Controller_Category_PowerMonitoring {
            get {
                return ResourceManager.GetString("Controller_Category_PowerMonitoring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scratch Pad.
        /// </summary>
        public static string Controller_Category_ScratchPad {
            get {
                return ResourceManager.GetString("Controller_Category_ScratchPad", resourceCulture);
            }
        }
    }
}
