namespace Solrovia.ResourceManagement.Properties.Resources
{
    public partial class Resources
    {
        public static string CardType_Description_ControllerId
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_ControllerId", resourceCulture);
            }
        }
        public static string CardType_Description_MaxControlActivationTime
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_MaxControlActivationTime", resourceCulture);
            }
        }
        public static string CardType_Description_MaxControlOutputNumber
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_MaxControlOutputNumber", resourceCulture);
            }
        }
        public static string CardType_Description_MaxControlOutputType
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_MaxControlOutputType", resourceCulture);
            }
        }
        public static string CardType_Description_MaxCount
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_MaxCount", resourceCulture);
            }
        }
        public static string CardType_Description_MaxLimitControl
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_MaxLimitControl", resourceCulture);
            }
        }
        public static string CardType_Description_MonthsUnusedBeforeCardDisabled
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_MonthsUnusedBeforeCardDisabled", resourceCulture);
            }
        }
        public static string CardType_Description_ResetLatchedDoorAlarms
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_ResetLatchedDoorAlarms", resourceCulture);
            }
        }
        public static string CardType_Description_WarningActivationTime
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_WarningActivationTime", resourceCulture);
            }
        }
        public static string CardType_Description_WarningCount
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_WarningCount", resourceCulture);
            }
        }
        public static string CardType_Description_WarningLimitControl
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_WarningLimitControl", resourceCulture);
            }
        }
        public static string CardType_Description_WarningOutputNumber
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_WarningOutputNumber", resourceCulture);
            }
        }
        public static string CardType_Description_WarningOutputType
        {
            get
            {
                return ResourceManager.GetString("CardType_Description_WarningOutputType", resourceCulture);
            }
        }
        public static string CardType_Display_AllowAccessLevelFourEight
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_AllowAccessLevelFourEight", resourceCulture);
            }
        }
        public static string CardType_Display_AllowAccessLevelOneFive
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_AllowAccessLevelOneFive", resourceCulture);
            }
        }
        public static string CardType_Display_AllowAccessLevelThreeSeven
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_AllowAccessLevelThreeSeven", resourceCulture);
            }
        }
        public static string CardType_Display_AllowAccessLevelTwoSix
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_AllowAccessLevelTwoSix", resourceCulture);
            }
        }
        public static string CardType_Display_AllowAccessOverMaxCount
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_AllowAccessOverMaxCount", resourceCulture);
            }
        }
        public static string CardType_Display_AllowPassbackOverride
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_AllowPassbackOverride", resourceCulture);
            }
        }
        public static string CardType_Display_AutoBlockCardAfterFiveAttempts
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_AutoBlockCardAfterFiveAttempts", resourceCulture);
            }
        }
        public static string CardType_Display_ControllerId
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_ControllerId", resourceCulture);
            }
        }
        public static string CardType_Display_MaxControlActivationTime
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_MaxControlActivationTime", resourceCulture);
            }
        }
        public static string CardType_Display_MaxControlOutputNumber
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_MaxControlOutputNumber", resourceCulture);
            }
        }
        public static string CardType_Display_MaxControlOutputType
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_MaxControlOutputType", resourceCulture);
            }
        }
        public static string CardType_Display_MaxCount
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_MaxCount", resourceCulture);
            }
        }
        public static string CardType_Display_MaxLimitControl
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_MaxLimitControl", resourceCulture);
            }
        }
        public static string CardType_Display_MonthsUnusedBeforeCardDisabled
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_MonthsUnusedBeforeCardDisabled", resourceCulture);
            }
        }
        public static string CardType_Display_ResetLatchedDoorAlarms
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_ResetLatchedDoorAlarms", resourceCulture);
            }
        }
        public static string CardType_Display_WarningActivationTime
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_WarningActivationTime", resourceCulture);
            }
        }
        public static string CardType_Display_WarningCount
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_WarningCount", resourceCulture);
            }
        }
        public static string CardType_Display_WarningLimitControl
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_WarningLimitControl", resourceCulture);
            }
        }
        public static string CardType_Display_WarningOutputNumber
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_WarningOutputNumber", resourceCulture);
            }
        }
        public static string CardType_Display_WarningOutputType
        {
            get
            {
                return ResourceManager.GetString("CardType_Display_WarningOutputType", resourceCulture);
            }
        }
        public static string CardType_Enum_ActivationType_Cctv
        {
            get
            {
                return ResourceManager.GetString("CardType_Enum_ActivationType_Cctv", resourceCulture);
            }
        }
        public static string CardType_Enum_ActivationType_GeneralPurposeOutput
        {
            get
            {
                return ResourceManager.GetString("CardType_Enum_ActivationType_GeneralPurposeOutput", resourceCulture);
            }
        }
        public static string CardType_Enum_ActivationType_Trigger
        {
            get
            {
                return ResourceManager.GetString("CardType_Enum_ActivationType_Trigger", resourceCulture);
            }
        }
        public static string CardType_Error_MaxControlActivationTimeOutOfRange
        {
            get
            {
                return ResourceManager.GetString("CardType_Error_MaxControlActivationTimeOutOfRange", resourceCulture);
            }
        }
        public static string CardType_Error_MaxControlOutputNumberNotSet
        {
            get
            {
                return ResourceManager.GetString("CardType_Error_MaxControlOutputNumberNotSet", resourceCulture);
            }
        }
        public static string CardType_Error_MaxCountOutOfRange
        {
            get
            {
                return ResourceManager.GetString("CardType_Error_MaxCountOutOfRange", resourceCulture);
            }
        }
        public static string CardType_Error_MonthsUnusedOutOfRange
        {
            get
            {
                return ResourceManager.GetString("CardType_Error_MonthsUnusedOutOfRange", resourceCulture);
            }
        }
        public static string CardType_Error_WarningActivationTimeOutOfRange
        {
            get
            {
                return ResourceManager.GetString("CardType_Error_WarningActivationTimeOutOfRange", resourceCulture);
            }
        }
        public static string CardType_Error_WarningCountOutOfRange
        {
            get
            {
                return ResourceManager.GetString("CardType_Error_WarningCountOutOfRange", resourceCulture);
            }
        }
        public static string CardType_Error_WarningOutputNumberNotSet
        {
            get
            {
                return ResourceManager.GetString("CardType_Error_WarningOutputNumberNotSet", resourceCulture);
            }
        }
        public static string CheckedListbox_SelectAll
        {
            get
            {
                return ResourceManager.GetString("CheckedListbox_SelectAll", resourceCulture);
            }
        }
        public static string ClientApplication_LostConnectionCaption
        {
            get
            {
                return ResourceManager.GetString("ClientApplication_LostConnectionCaption", resourceCulture);
            }
        }
        public static string ClientApplication_LostConnectionMessage
        {
            get
            {
                return ResourceManager.GetString("ClientApplication_LostConnectionMessage", resourceCulture);
            }
        }
        public static string ClientStatusMessage_Connected
        {
            get
            {
                return ResourceManager.GetString("ClientStatusMessage_Connected", resourceCulture);
            }
        }
        public static string ClientStatusMessage_Disconnected
        {
            get
            {
                return ResourceManager.GetString("ClientStatusMessage_Disconnected", resourceCulture);
            }
        }
        public static string ClientStatusMessage_LoggedOn
        {
            get
            {
                return ResourceManager.GetString("ClientStatusMessage_LoggedOn", resourceCulture);
            }
        }
        public static string ClientStatusMessage_LoggedOff
        {
            get
            {
                return ResourceManager.GetString("ClientStatusMessage_LoggedOff", resourceCulture);
            }
        }
        public static string Cluster
        {
            get
            {
                return ResourceManager.GetString("Cluster", resourceCulture);
            }
        }
        public static string CollectionTitle_DayTypeCollection
        {
            get
            {
                return ResourceManager.GetString("CollectionTitle_DayTypeCollection", resourceCulture);
            }
        }
        public static string CollectionTitle_SiteGroupRange
        {
            get
            {
                return ResourceManager.GetString("CollectionTitle_SiteGroupRange", resourceCulture);
            }
        }
        public static string Command_ControllerSetIdModeCommand_Text
        {
            get
            {
                return ResourceManager.GetString("Command_ControllerSetIdModeCommand_Text", resourceCulture);
            }
        }
        public static string Command_Grid_FormTitle
        {
            get
            {
                return ResourceManager.GetString("Command_Grid_FormTitle", resourceCulture);
            }
        }
        public static string Command_ProgramEolResistorCommand_Text
        {
            get
            {
                return ResourceManager.GetString("Command_ProgramEolResistorCommand_Text", resourceCulture);
            }
        }
        public static string Command_SetPanelTypeCommand_Text
        {
            get
            {
                return ResourceManager.GetString("Command_SetPanelTypeCommand_Text", resourceCulture);
            }
        }
        public static string Command_Warning_Caption
        {
            get
            {
                return ResourceManager.GetString("Command_Warning_Caption", resourceCulture);
            }
        }
        public static string CommandArea
        {
            get
            {
                return ResourceManager.GetString("CommandArea", resourceCulture);
            }
        }
        public static string CommandCardReader
        {
            get
            {
                return ResourceManager.GetString("CommandCardReader", resourceCulture);
            }
        }
        public static string CommandController
        {
            get
            {
                return ResourceManager.GetString("CommandController", resourceCulture);
            }
        }
        public static string CommandDevices
        {
            get
            {
                return ResourceManager.GetString("CommandDevices", resourceCulture);
            }
        }
        public static string CommandDoor
        {
            get
            {
                return ResourceManager.GetString("CommandDoor", resourceCulture);
            }
        }
        public static string CommandElevator
        {
            get
            {
                return ResourceManager.GetString("CommandElevator", resourceCulture);
            }
        }
        public static string CommandInput
        {
            get
            {
                return ResourceManager.GetString("CommandInput", resourceCulture);
            }
        }
        public static string CommandKeypad
        {
            get
            {
                return ResourceManager.GetString("CommandKeypad", resourceCulture);
            }
        }
        public static string CommandManagement_AbstractCommand_ObjectId_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AbstractCommand_ObjectId_Category", resourceCulture);
            }
        }
        public static string CommandManagement_AbstractCommand_ObjectId_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AbstractCommand_ObjectId_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AbstractCommand_ObjectId_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AbstractCommand_ObjectId_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AbstractCommand_SiteId_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AbstractCommand_SiteId_Category", resourceCulture);
            }
        }
        public static string CommandManagement_AbstractCommand_SiteId_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AbstractCommand_SiteId_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AbstractCommand_SiteId_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AbstractCommand_SiteId_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AccessDoor_AccessTime_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AccessDoor_AccessTime_Category", resourceCulture);
            }
        }
        public static string CommandManagement_AccessDoor_AccessTime_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AccessDoor_AccessTime_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AccessDoor_AccessTime_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AccessDoor_AccessTime_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AccessDoorCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AccessDoorCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_AccessReader_ExtraAccessTime_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AccessReader_ExtraAccessTime_Category", resourceCulture);
            }
        }
        public static string CommandManagement_AccessReader_ExtraAccessTime_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AccessReader_ExtraAccessTime_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AccessReader_ExtraAccessTime_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AccessReader_ExtraAccessTime_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AccessReaderCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AccessReaderCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateBuzzerReader_ActivationTime_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateBuzzerReader_ActivationTime_Category", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateBuzzerReader_ActivationTime_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateBuzzerReader_ActivationTime_Description", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateBuzzerReader_ActivationTime_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateBuzzerReader_ActivationTime_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateBuzzerReaderCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateBuzzerReaderCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateDeniedLEDReader_ActivationTime_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateDeniedLEDReader_ActivationTime_Category", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateDeniedLEDReader_ActivationTime_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateDeniedLEDReader_ActivationTime_Description", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateDeniedLEDReader_ActivationTime_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateDeniedLEDReader_ActivationTime_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateDeniedLEDReaderCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateDeniedLEDReaderCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateInterlockDoorCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateInterlockDoorCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateInterlockReaderCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateInterlockReaderCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateOutput_ActivationTime_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateOutput_ActivationTime_Category", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateOutput_ActivationTime_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateOutput_ActivationTime_Description", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateOutput_ActivationTime_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateOutput_ActivationTime_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateOutputCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateOutputCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateValidLEDReader_ActivationTime_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateValidLEDReader_ActivationTime_Category", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateValidLEDReader_ActivationTime_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateValidLEDReader_ActivationTime_Description", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateValidLEDReader_ActivationTime_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateValidLEDReader_ActivationTime_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_ActivateValidLEDReaderCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ActivateValidLEDReaderCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_AnalogueInput_ObjectId_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AnalogueInput_ObjectId_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AnalogueInput_ObjectId_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AnalogueInput_ObjectId_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_Area_ObjectId_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_Area_ObjectId_Description", resourceCulture);
            }
        }
        public static string CommandManagement_Area_ObjectId_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_Area_ObjectId_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AreaArmedMode_AreaStateName_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaArmedMode_AreaStateName_Category", resourceCulture);
            }
        }
        public static string CommandManagement_AreaArmedMode_AreaStateName_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaArmedMode_AreaStateName_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AreaArmedMode_AreaStateName_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaArmedMode_AreaStateName_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AreaArmedModeCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaArmedModeCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_AreaCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_AreaDisarmedMode_AreaStateName_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaDisarmedMode_AreaStateName_Category", resourceCulture);
            }
        }
        public static string CommandManagement_AreaDisarmedMode_AreaStateName_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaDisarmedMode_AreaStateName_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AreaDisarmedMode_AreaStateName_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaDisarmedMode_AreaStateName_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AreaDisarmedModeCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaDisarmedModeCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_AreaEnterSubMode_AreaSubStateName_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaEnterSubMode_AreaSubStateName_Category", resourceCulture);
            }
        }
        public static string CommandManagement_AreaEnterSubMode_AreaSubStateName_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaEnterSubMode_AreaSubStateName_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AreaEnterSubMode_AreaSubStateName_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaEnterSubMode_AreaSubStateName_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AreaEnterSubModeCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaEnterSubModeCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_AreaExitSubMode_AreaSubStateName_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaExitSubMode_AreaSubStateName_Category", resourceCulture);
            }
        }
        public static string CommandManagement_AreaExitSubMode_AreaSubStateName_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaExitSubMode_AreaSubStateName_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AreaExitSubMode_AreaSubStateName_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaExitSubMode_AreaSubStateName_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AreaExitSubModeCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaExitSubModeCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_AreaResetCountCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaResetCountCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_AreaRestoreOptions_AreaRestoreOptions_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaRestoreOptions_AreaRestoreOptions_Category", resourceCulture);
            }
        }
        public static string CommandManagement_AreaRestoreOptions_AreaRestoreOptions_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaRestoreOptions_AreaRestoreOptions_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AreaRestoreOptions_AreaRestoreOptions_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaRestoreOptions_AreaRestoreOptions_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AreaRestoreOptionsCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaRestoreOptionsCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_AreaSetCountCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaSetCountCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_AreaSetStateCommand_AreaStateName_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaSetStateCommand_AreaStateName_Category", resourceCulture);
            }
        }
        public static string CommandManagement_AreaSetStateCommand_AreaStateName_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaSetStateCommand_AreaStateName_Description", resourceCulture);
            }
        }
        public static string CommandManagement_AreaSetStateCommand_AreaStateName_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaSetStateCommand_AreaStateName_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_AreaSetStateCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_AreaSetStateCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_BatteryTestCommand_ControllerBatteryTestType_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_BatteryTestCommand_ControllerBatteryTestType_Category", resourceCulture);
            }
        }
        public static string CommandManagement_BatteryTestCommand_ControllerBatteryTestType_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_BatteryTestCommand_ControllerBatteryTestType_Description", resourceCulture);
            }
        }
        public static string CommandManagement_BatteryTestCommand_ControllerBatteryTestType_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_BatteryTestCommand_ControllerBatteryTestType_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_BatteryTestCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_BatteryTestCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_BmsDevice_ObjectId_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_BmsDevice_ObjectId_Description", resourceCulture);
            }
        }
        public static string CommandManagement_BmsDevice_ObjectId_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_BmsDevice_ObjectId_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_Camera_ObjectId_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_Camera_ObjectId_Description", resourceCulture);
            }
        }
        public static string CommandManagement_Camera_ObjectId_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_Camera_ObjectId_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_CardType_ObjectId_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_CardType_ObjectId_Description", resourceCulture);
            }
        }
        public static string CommandManagement_CardType_ObjectId_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_CardType_ObjectId_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_Cctv_ObjectId_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_Cctv_ObjectId_Description", resourceCulture);
            }
        }
        public static string CommandManagement_Cctv_ObjectId_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_Cctv_ObjectId_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_ConfigurationChangeNotifyCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ConfigurationChangeNotifyCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_Controller_ObjectId_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_Controller_ObjectId_Description", resourceCulture);
            }
        }
        public static string CommandManagement_Controller_ObjectId_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_Controller_ObjectId_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerBatteryTestCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerBatteryTestCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerChangeCCUcardConnectionCommand_ConnectionType_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerChangeCCUcardConnectionCommand_ConnectionType_Category", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerChangeCCUcardConnectionCommand_ConnectionType_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerChangeCCUcardConnectionCommand_ConnectionType_Description", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerChangeCCUcardConnectionCommand_ConnectionType_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerChangeCCUcardConnectionCommand_ConnectionType_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerChangeCCUcardConnectionCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerChangeCCUcardConnectionCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerDailControllerCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerDailControllerCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForceOffDialupModeCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForceOffDialupModeCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForceOfflineCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForceOfflineCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForceOfflineCommand_OfflineTime_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForceOfflineCommand_OfflineTime_Category", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForceOfflineCommand_OfflineTime_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForceOfflineCommand_OfflineTime_Description", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForceOfflineCommand_OfflineTime_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForceOfflineCommand_OfflineTime_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForceOnlineCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForceOnlineCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForceOnlineCommand_OfflineTime_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForceOnlineCommand_OfflineTime_Category", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForceOnlineCommand_OfflineTime_Description
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForceOnlineCommand_OfflineTime_Description", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForceOnlineCommand_OfflineTime_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForceOnlineCommand_OfflineTime_DisplayName", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForcePrimaryPortOfflineCommand_Name
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForcePrimaryPortOfflineCommand_Name", resourceCulture);
            }
        }
        public static string CommandManagement_ControllerForcePrimaryPortOfflineCommand_OfflineTime_Category
        {
            get
            {
                return ResourceManager.GetString("CommandManagement_ControllerForcePrimaryPortOfflineCommand_OfflineTime_Category", resourceCulture);
            }
        }
    }
}
