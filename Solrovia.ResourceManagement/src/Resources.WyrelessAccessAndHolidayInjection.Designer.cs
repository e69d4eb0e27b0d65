namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string WyrelessAccessOverSerialGeneralParameter_Error_PollPeriodOutOfRange {
            get {
                return ResourceManager.GetString("WyrelessAccessOverSerialGeneralParameter_Error_PollPeriodOutOfRange", resourceCulture);
            }
        }
        
        public static string WyrelessAccessOverSerialGeneralParameter_Error_ResponseTimeoutOutOfRange {
            get {
                return ResourceManager.GetString("WyrelessAccessOverSerialGeneralParameter_Error_ResponseTimeoutOutOfRange", resourceCulture);
            }
        }
        
        public static string WyrelessAccessOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("WyrelessAccessOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        
        public static string WyrelessAccessOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("WyrelessAccessOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        public static string Xoff {
            get {
                return ResourceManager.GetString("Xoff", resourceCulture);
            }
        }
        
        public static string YearlyCalendarDataTranslator_Calendar {
            get {
                return ResourceManager.GetString("YearlyCalendarDataTranslator_Calendar", resourceCulture);
            }
        }
        
        public static string ObjectExplorerGeneral_Device8502Configuration {
            get {
                return ResourceManager.GetString("ObjectExplorerGeneral_Device8502Configuration", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_CompletionOfSettingRequired {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_CompletionOfSettingRequired", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_ConfirmedAlarmType {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ConfirmedAlarmType", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ConfirmedAlarmType_Normal {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ConfirmedAlarmType_Normal", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ConfirmedAlarmType_BS8243Compliant {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ConfirmedAlarmType_BS8243Compliant", resourceCulture);
            }
        }
        
        public static string OpenMacro_AnyConfirmedAlarms_False {
            get {
                return ResourceManager.GetString("OpenMacro_AnyConfirmedAlarms_False", resourceCulture);
            }
        }
        
        public static string OpenMacro_AnyConfirmedAlarms_True {
            get {
                return ResourceManager.GetString("OpenMacro_AnyConfirmedAlarms_True", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_EntryDelayRunningActionType {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EntryDelayRunningActionType", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_EntryDelayRunningActionType_StartsEntryDelay {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_EntryDelayRunningActionType_StartsEntryDelay", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_EntryDelayRunningActionType_ReportImmediately {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_EntryDelayRunningActionType_ReportImmediately", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_EntryDelayRunningActionType_ReportAtConclusionOfEntryDelay {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_EntryDelayRunningActionType_ReportAtConclusionOfEntryDelay", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_EntryDelayRunningActionType_ExtendEntryDelayAndReportAtConclusionOfExtendedEntryDelay {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_EntryDelayRunningActionType_ExtendEntryDelayAndReportAtConcl" +
                        "usionOfExtendedEntryDelay", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_AlarmConfirmation {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_AlarmConfirmation", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_EnableAlarmConfirmationTime {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EnableAlarmConfirmationTime", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_ArmedAreaAlarmConfirmationTimeout {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ArmedAreaAlarmConfirmationTimeout", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ArmedAreaAlarmConfirmationTimeoutOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ArmedAreaAlarmConfirmationTimeoutOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_DisarmedAreaAlarmConfirmationTimeout {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DisarmedAreaAlarmConfirmationTimeout", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_DisarmedAreaAlarmConfirmationTimeoutOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_DisarmedAreaAlarmConfirmationTimeoutOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Category_Timer {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Timer", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_DurationToExtendEntryDelayBy {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DurationToExtendEntryDelayBy", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_DurationToExtendEntryDelayByOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_DurationToExtendEntryDelayByOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_EntryDelayExtensionType {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EntryDelayExtensionType", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_EntryDelayExtensionType_ExtendOnceOnly {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_EntryDelayExtensionType_ExtendOnceOnly", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_EntryDelayExtensionType_ExtendOnceOnlyTerminateEntryDelayOnSecondAlarm {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_EntryDelayExtensionType_ExtendOnceOnlyTerminateEntryDelayOnSec" +
                        "ondAlarm", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_EntryDelayExtensionType_SetNewEntryDelayToMaximumOfRemainingEntryDelayAndExtendedDurationOnceOnly {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_EntryDelayExtensionType_SetNewEntryDelayToMaximumOfRemainingEnt" +
                        "ryDelayAndExtendedDurationOnceOnly", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_EntryDelayExtensionType_SetNewEntryDelayToMaximumOfRemainingEntryDelayAndExtendedDurationOnceOnlyAndTerminateEntryDelayOnSecond {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_EntryDelayExtensionType_SetNewEntryDelayToMaximumOfRemainingEnt" +
                        "ryDelayAndExtendedDurationOnceOnlyAndTerminateEntryDelayOnSecond", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_InvalidExpansionCardInSlot {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_InvalidExpansionCardInSlot", resourceCulture);
            }
        }
        
        public static string OpenMacro_ConfirmationTimeExpired_True {
            get {
                return ResourceManager.GetString("OpenMacro_ConfirmationTimeExpired_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_AnyArmTaskRunning_True {
            get {
                return ResourceManager.GetString("OpenMacro_AnyArmTaskRunning_True", resourceCulture);
            }
        }
        
        public static string OpenMacro_Latched_True {
            get {
                return ResourceManager.GetString("OpenMacro_Latched_True", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ArmFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ArmFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ConfirmedAlarm {
            get {
                return ResourceManager.GetString("TransactionProvider_ConfirmedAlarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ConfirmedAlarmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ConfirmedAlarmReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_AlarmConfirmationTimerExpired {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmConfirmationTimerExpired", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_NoInputsOutputsToCreate {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_NoInputsOutputsToCreate", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExceedInputs {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExceedInputs", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExceedOutputs {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExceedOutputs", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_PortProtocol {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_PortProtocol", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_PortProtocol_SolroviaDeviceLoopProtocol {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_PortProtocol_SolroviaDeviceLoopProtocol", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_PortProtocol_OpenSupervisedDeviceProtocol {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_PortProtocol_OpenSupervisedDeviceProtocol", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_SecureChannelBaseKey {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_SecureChannelBaseKey", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_MaximumDevice8203ExpansionConfiguration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumDevice8203ExpansionConfiguration", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_MaximumDevice8204ExpansionConfiguration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumDevice8204ExpansionConfiguration", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_MaximumDevice8208ExpansionConfiguration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumDevice8208ExpansionConfiguration", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_FallbackReportingHeartbeatRequired {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_FallbackReportingHeartbeatRequired", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_FallbackReportingHeartbeatTime {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_FallbackReportingHeartbeatTime", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_FallbackReportingHeartbeatInterval {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_FallbackReportingHeartbeatInterval", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_FallbackReportingHeartbeatIntervalOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_FallbackReportingHeartbeatIntervalOutOfRange", resourceCulture);
            }
        }
        
        public static string AreaEventFilter_AlarmConfirmationTimerExpired {
            get {
                return ResourceManager.GetString("AreaEventFilter_AlarmConfirmationTimerExpired", resourceCulture);
            }
        }
        
        public static string AreaEventFilter_ArmFail {
            get {
                return ResourceManager.GetString("AreaEventFilter_ArmFail", resourceCulture);
            }
        }
        
        public static string AreaEventFilter_ConfirmedAlarm {
            get {
                return ResourceManager.GetString("AreaEventFilter_ConfirmedAlarm", resourceCulture);
            }
        }
        
        public static string ControllerEventFilter_BatteryChargerFail {
            get {
                return ResourceManager.GetString("ControllerEventFilter_BatteryChargerFail", resourceCulture);
            }
        }
        
        public static string ControllerEventFilter_DimmMemoryCardFaulty {
            get {
                return ResourceManager.GetString("ControllerEventFilter_DimmMemoryCardFaulty", resourceCulture);
            }
        }
        
        public static string ControllerEventFilter_InternalBatteryFail {
            get {
                return ResourceManager.GetString("ControllerEventFilter_InternalBatteryFail", resourceCulture);
            }
        }
        
        public static string ControllerEventFilter_LanDisconnect {
            get {
                return ResourceManager.GetString("ControllerEventFilter_LanDisconnect", resourceCulture);
            }
        }
        
        public static string ControllerEventFilter_ReportingFail {
            get {
                return ResourceManager.GetString("ControllerEventFilter_ReportingFail", resourceCulture);
            }
        }
        
        public static string ControllerEventFilter_BatteryTestInProgress {
            get {
                return ResourceManager.GetString("ControllerEventFilter_BatteryTestInProgress", resourceCulture);
            }
        }
        
        public static string DeviceEventFilter_CommunicationTestFail {
            get {
                return ResourceManager.GetString("DeviceEventFilter_CommunicationTestFail", resourceCulture);
            }
        }
        
        public static string DeviceEventFilter_CommunicationTestSuccess {
            get {
                return ResourceManager.GetString("DeviceEventFilter_CommunicationTestSuccess", resourceCulture);
            }
        }
        
        public static string DeviceEventFilter_BatteryTestInProgress {
            get {
                return ResourceManager.GetString("DeviceEventFilter_BatteryTestInProgress", resourceCulture);
            }
        }
        
        public static string DoorEventFilter_SpareInputOutTrouble {
            get {
                return ResourceManager.GetString("DoorEventFilter_SpareInputOutTrouble", resourceCulture);
            }
        }
        
        public static string DoorEventFilter_SpareInputOutActive {
            get {
                return ResourceManager.GetString("DoorEventFilter_SpareInputOutActive", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_BatteryFail {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_BatteryFail", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_PowerFail {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_PowerFail", resourceCulture);
            }
        }
        
        public static string IODeviceEventFilter_Substitution {
            get {
                return ResourceManager.GetString("IODeviceEventFilter_Substitution", resourceCulture);
            }
        }
        
        public static string KeypadEventFilter_Substitution {
            get {
                return ResourceManager.GetString("KeypadEventFilter_Substitution", resourceCulture);
            }
        }
        
        public static string OutputEventFilter_ActiveTest {
            get {
                return ResourceManager.GetString("OutputEventFilter_ActiveTest", resourceCulture);
            }
        }
        
        public static string PortEventFilter_StartFail {
            get {
                return ResourceManager.GetString("PortEventFilter_StartFail", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryLoadTestFinish {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryLoadTestFinish", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryLoadTestStart {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryLoadTestStart", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryPreWarningTime {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryPreWarningTime", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_BatteryTestInProgress {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_BatteryTestInProgress", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_Substitution {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_Substitution", resourceCulture);
            }
        }
        
        public static string PowerSupplyEventFilter_Unused2 {
            get {
                return ResourceManager.GetString("PowerSupplyEventFilter_Unused2", resourceCulture);
            }
        }
        
        public static string ThirdPartyDeviceEventFilter_DataCommunicationFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_DataCommunicationFail", resourceCulture);
            }
        }
        
        public static string VaultControllerEventFilter_DataCommunicationFail {
            get {
                return ResourceManager.GetString("VaultControllerEventFilter_DataCommunicationFail", resourceCulture);
            }
        }
        
        public static string VaultControllerEventFilter_Substitution {
            get {
                return ResourceManager.GetString("VaultControllerEventFilter_Substitution", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_OsdpDeviceLoop {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_OsdpDeviceLoop", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_I2cData {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_I2cData", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_PowerSupplies {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_PowerSupplies", resourceCulture);
            }
        }
        
        public static string DialupParameter_Error_PredialLength {
            get {
                return ResourceManager.GetString("DialupParameter_Error_PredialLength", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorContactDisabled {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorContactDisabled", resourceCulture);
            }
        }
        
        public static string TransactionProvider_DoorContactDisabledReset {
            get {
                return ResourceManager.GetString("TransactionProvider_DoorContactDisabledReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PowerSupplyDeIsolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_PowerSupplyDeIsolateCommand", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Status_Reading {
            get {
                return ResourceManager.GetString("HolidayInjection_Status_Reading", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Status_GetFromDatabase {
            get {
                return ResourceManager.GetString("HolidayInjection_Status_GetFromDatabase", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Status_CheckingSites {
            get {
                return ResourceManager.GetString("HolidayInjection_Status_CheckingSites", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Status_UpdatingSites {
            get {
                return ResourceManager.GetString("HolidayInjection_Status_UpdatingSites", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Status_Completed {
            get {
                return ResourceManager.GetString("HolidayInjection_Status_Completed", resourceCulture);
            }
        }
        
        public static string HolidayInjection_NotConfigured {
            get {
                return ResourceManager.GetString("HolidayInjection_NotConfigured", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Pause {
            get {
                return ResourceManager.GetString("HolidayInjection_Pause", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Continue {
            get {
                return ResourceManager.GetString("HolidayInjection_Continue", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Updated {
            get {
                return ResourceManager.GetString("HolidayInjection_Updated", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Failed {
            get {
                return ResourceManager.GetString("HolidayInjection_Failed", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Title_HolidayInjection {
            get {
                return ResourceManager.GetString("HolidayInjection_Title_HolidayInjection", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Group_Schedule {
            get {
                return ResourceManager.GetString("HolidayInjection_Group_Schedule", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_StartSchedule {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_StartSchedule", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_ScheduleJob {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_ScheduleJob", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Group_Result {
            get {
                return ResourceManager.GetString("HolidayInjection_Group_Result", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_TotalSites {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_TotalSites", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Updated {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Updated", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Failed {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Failed", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Skipped {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Skipped", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Group_Status {
            get {
                return ResourceManager.GetString("HolidayInjection_Group_Status", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Status {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Status", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Progress {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Progress", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Group_Sites {
            get {
                return ResourceManager.GetString("HolidayInjection_Group_Sites", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_SelectAll {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_SelectAll", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_SelectNone {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_SelectNone", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_SaveSelected {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_SaveSelected", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_LoadSelected {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_LoadSelected", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_ViewData {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_ViewData", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Scroll {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Scroll", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Menu_File {
            get {
                return ResourceManager.GetString("HolidayInjection_Menu_File", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Menu_Settings {
            get {
                return ResourceManager.GetString("HolidayInjection_Menu_Settings", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Menu_Exit {
            get {
                return ResourceManager.GetString("HolidayInjection_Menu_Exit", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Column_Site {
            get {
                return ResourceManager.GetString("HolidayInjection_Column_Site", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Column_Status {
            get {
                return ResourceManager.GetString("HolidayInjection_Column_Status", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_ConnectionString {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_ConnectionString", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Source {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Source", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Language {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Language", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_TestConnection {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_TestConnection", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Browse {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Browse", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Save {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Save", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Cancel {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Cancel", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Enum_SupportedLangauges_English {
            get {
                return ResourceManager.GetString("HolidayInjection_Enum_SupportedLangauges_English", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Enum_SupportedLangauges_Spanish {
            get {
                return ResourceManager.GetString("HolidayInjection_Enum_SupportedLangauges_Spanish", resourceCulture);
            }
        }
        
        public static string HolidayInjection_TestPassed {
            get {
                return ResourceManager.GetString("HolidayInjection_TestPassed", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Title_RawData {
            get {
                return ResourceManager.GetString("HolidayInjection_Title_RawData", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_CurrentYear {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_CurrentYear", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_NextYear {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_NextYear", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Jan {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Jan", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Feb {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Feb", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Mar {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Mar", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Apr {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Apr", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_May {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_May", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Jun {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Jun", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Jul {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Jul", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Aug {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Aug", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Sep {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Sep", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Oct {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Oct", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Nov {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Nov", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Dec {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Dec", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Error_InvalidTime {
            get {
                return ResourceManager.GetString("HolidayInjection_Error_InvalidTime", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Error_NoSourceFile {
            get {
                return ResourceManager.GetString("HolidayInjection_Error_NoSourceFile", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Error_FileNotFound {
            get {
                return ResourceManager.GetString("HolidayInjection_Error_FileNotFound", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Title_About {
            get {
                return ResourceManager.GetString("HolidayInjection_Title_About", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Version {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Version", resourceCulture);
            }
        }
        
        public static string HolidayInjection_CalendarName {
            get {
                return ResourceManager.GetString("HolidayInjection_CalendarName", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_PortProtocol_AsisProprietaryReaderProtocol {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_PortProtocol_AsisProprietaryReaderProtocol", resourceCulture);
            }
        }
        
        public static string Controller_Display_UseInputEnhancedMemoryManagement {
            get {
                return ResourceManager.GetString("Controller_Display_UseInputEnhancedMemoryManagement", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Prepare {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Prepare", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_Start {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_Start", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Menu_About {
            get {
                return ResourceManager.GetString("HolidayInjection_Menu_About", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Column_Calendar {
            get {
                return ResourceManager.GetString("HolidayInjection_Column_Calendar", resourceCulture);
            }
        }
        
        public static string HolidayInjection_Label_ViewAllSites {
            get {
                return ResourceManager.GetString("HolidayInjection_Label_ViewAllSites", resourceCulture);
            }
        }
    }
}
