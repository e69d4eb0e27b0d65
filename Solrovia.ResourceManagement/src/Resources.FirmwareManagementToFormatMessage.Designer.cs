namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string FirmwareManagement_Column_Name_NodeId {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_NodeId", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_OriginalDesiredFirmware {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_OriginalDesiredFirmware", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_RowId {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_RowId", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_Selected {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_Selected", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_TASKDATE {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_TASKDATE", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_TASKDATETIME {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_TASKDATETIME", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_TASKTIME {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_TASKTIME", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_TIMEZONE {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_TIMEZONE", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Column_Name_TIMEZONEID {
            get {
                return ResourceManager.GetString("FirmwareManagement_Column_Name_TIMEZONEID", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Combox_Name_LOCALTIME {
            get {
                return ResourceManager.GetString("FirmwareManagement_Combox_Name_LOCALTIME", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Combox_Name_RTUTIME {
            get {
                return ResourceManager.GetString("FirmwareManagement_Combox_Name_RTUTIME", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Combox_Name_UTCTIME {
            get {
                return ResourceManager.GetString("FirmwareManagement_Combox_Name_UTCTIME", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Confirm_Apply {
            get {
                return ResourceManager.GetString("FirmwareManagement_Confirm_Apply", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Confirm_Delete {
            get {
                return ResourceManager.GetString("FirmwareManagement_Confirm_Delete", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Confirm_Reset {
            get {
                return ResourceManager.GetString("FirmwareManagement_Confirm_Reset", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Confirm_Restart {
            get {
                return ResourceManager.GetString("FirmwareManagement_Confirm_Restart", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Default_Firmware_Version_Selection {
            get {
                return ResourceManager.GetString("FirmwareManagement_Default_Firmware_Version_Selection", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Lab_ShowAll {
            get {
                return ResourceManager.GetString("FirmwareManagement_Lab_ShowAll", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Lab_ShowChangedOnly {
            get {
                return ResourceManager.GetString("FirmwareManagement_Lab_ShowChangedOnly", resourceCulture);
            }
        }
        
        public static string FirmwareManagement_Message_UpdateCompleted {
            get {
                return ResourceManager.GetString("FirmwareManagement_Message_UpdateCompleted", resourceCulture);
            }
        }
        
        public static string FirmwareManager {
            get {
                return ResourceManager.GetString("FirmwareManager", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Column_Name_ActiveFirmware {
            get {
                return ResourceManager.GetString("FirmwareManager_Column_Name_ActiveFirmware", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Column_Name_ControllerDisplay {
            get {
                return ResourceManager.GetString("FirmwareManager_Column_Name_ControllerDisplay", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Column_Name_Date {
            get {
                return ResourceManager.GetString("FirmwareManager_Column_Name_Date", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Column_Name_DownloadAction {
            get {
                return ResourceManager.GetString("FirmwareManager_Column_Name_DownloadAction", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Column_Name_PackageForDownload {
            get {
                return ResourceManager.GetString("FirmwareManager_Column_Name_PackageForDownload", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Column_Name_Region {
            get {
                return ResourceManager.GetString("FirmwareManager_Column_Name_Region", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Column_Name_Selected {
            get {
                return ResourceManager.GetString("FirmwareManager_Column_Name_Selected", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Column_Name_StandbyFirmware {
            get {
                return ResourceManager.GetString("FirmwareManager_Column_Name_StandbyFirmware", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Column_Name_Time {
            get {
                return ResourceManager.GetString("FirmwareManager_Column_Name_Time", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Column_Name_Zone {
            get {
                return ResourceManager.GetString("FirmwareManager_Column_Name_Zone", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Combox_Name_LOCALTIME {
            get {
                return ResourceManager.GetString("FirmwareManager_Combox_Name_LOCALTIME", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Combox_Name_RTUTIME {
            get {
                return ResourceManager.GetString("FirmwareManager_Combox_Name_RTUTIME", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Combox_Name_UTCTIME {
            get {
                return ResourceManager.GetString("FirmwareManager_Combox_Name_UTCTIME", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Confirm_Apply {
            get {
                return ResourceManager.GetString("FirmwareManager_Confirm_Apply", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Confirm_Restart {
            get {
                return ResourceManager.GetString("FirmwareManager_Confirm_Restart", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Default_Firmware_Version_Selection {
            get {
                return ResourceManager.GetString("FirmwareManager_Default_Firmware_Version_Selection", resourceCulture);
            }
        }
        
        public static string FirmwareManager_DownloadAction_Download {
            get {
                return ResourceManager.GetString("FirmwareManager_DownloadAction_Download", resourceCulture);
            }
        }
        
        public static string FirmwareManager_DownloadAction_DownloadAndRestart {
            get {
                return ResourceManager.GetString("FirmwareManager_DownloadAction_DownloadAndRestart", resourceCulture);
            }
        }
        
        public static string FirmwareManager_DownloadAction_None {
            get {
                return ResourceManager.GetString("FirmwareManager_DownloadAction_None", resourceCulture);
            }
        }
        
        public static string FirmwareManager_Message_UpdateCompleted {
            get {
                return ResourceManager.GetString("FirmwareManager_Message_UpdateCompleted", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_ConfigurationAreaModes_All {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_All", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_ConfigurationAreaModes_Atm {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_Atm", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_ConfigurationAreaModes_Aux1 {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_Aux1", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_ConfigurationAreaModes_Aux2 {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_Aux2", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_ConfigurationAreaModes_Cleaner {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_Cleaner", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_ConfigurationAreaModes_Day {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_Day", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_ConfigurationAreaModes_Guard {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_Guard", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_ConfigurationAreaModes_Night {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_Night", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_ConfigurationAreaModes_None {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_None", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_ConfigurationAreaModes_Restricted {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_ConfigurationAreaModes_Restricted", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_OperationDays_Friday {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_OperationDays_Friday", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_OperationDays_Monday {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_OperationDays_Monday", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_OperationDays_None {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_OperationDays_None", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_OperationDays_Saturday {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_OperationDays_Saturday", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_OperationDays_Sunday {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_OperationDays_Sunday", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_OperationDays_Thursday {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_OperationDays_Thursday", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_OperationDays_Tuesday {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_OperationDays_Tuesday", resourceCulture);
            }
        }
        
        public static string FixedAccess_Enum_OperationDays_Wednesday {
            get {
                return ResourceManager.GetString("FixedAccess_Enum_OperationDays_Wednesday", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Category_Miscellaneous {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Category_Miscellaneous", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Description_DaysAllowed {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Description_DaysAllowed", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Description_Duration {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Description_Duration", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Description_EndTime {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Description_EndTime", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Description_PointsIsolated {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Description_PointsIsolated", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Description_StartTime {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Description_StartTime", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Display_DaysAllowed {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Display_DaysAllowed", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Display_Duration {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Display_Duration", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Display_EndTime {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Display_EndTime", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Display_PointsIsolated {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Display_PointsIsolated", resourceCulture);
            }
        }
        
        public static string FixedAccessSchedule_Display_StartTime {
            get {
                return ResourceManager.GetString("FixedAccessSchedule_Display_StartTime", resourceCulture);
            }
        }
        
        public static string FloorGroupConfigurationReport_Description_FloorGroupNoFrom {
            get {
                return ResourceManager.GetString("FloorGroupConfigurationReport_Description_FloorGroupNoFrom", resourceCulture);
            }
        }
        
        public static string FloorGroupConfigurationReport_Description_FloorGroupNoTo {
            get {
                return ResourceManager.GetString("FloorGroupConfigurationReport_Description_FloorGroupNoTo", resourceCulture);
            }
        }
        
        public static string FloorGroupConfigurationReport_Description_OperatorNumber {
            get {
                return ResourceManager.GetString("FloorGroupConfigurationReport_Description_OperatorNumber", resourceCulture);
            }
        }
        
        public static string FloorGroupConfigurationReport_Description_PartitionBit {
            get {
                return ResourceManager.GetString("FloorGroupConfigurationReport_Description_PartitionBit", resourceCulture);
            }
        }
        
        public static string FloorGroupConfigurationReport_Description_SiteNoFrom {
            get {
                return ResourceManager.GetString("FloorGroupConfigurationReport_Description_SiteNoFrom", resourceCulture);
            }
        }
        
        public static string FloorGroupConfigurationReport_Description_SiteNoTo {
            get {
                return ResourceManager.GetString("FloorGroupConfigurationReport_Description_SiteNoTo", resourceCulture);
            }
        }
        
        public static string FloorGroupConfigurationReport_DisplayName_FloorGroupNoFrom {
            get {
                return ResourceManager.GetString("FloorGroupConfigurationReport_DisplayName_FloorGroupNoFrom", resourceCulture);
            }
        }
        
        public static string FloorGroupConfigurationReport_DisplayName_FloorGroupNoTo {
            get {
                return ResourceManager.GetString("FloorGroupConfigurationReport_DisplayName_FloorGroupNoTo", resourceCulture);
            }
        }
        
        public static string FloorGroupConfigurationReport_DisplayName_SiteNoFrom {
            get {
                return ResourceManager.GetString("FloorGroupConfigurationReport_DisplayName_SiteNoFrom", resourceCulture);
            }
        }
        
        public static string FloorGroupConfigurationReport_DisplayName_SiteNoTo {
            get {
                return ResourceManager.GetString("FloorGroupConfigurationReport_DisplayName_SiteNoTo", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_AccessDoorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_AccessDoorCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_AccessReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_AccessReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ActivateBuzzerReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ActivateBuzzerReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ActivateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ActivateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ActivateDeniedLEDReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ActivateDeniedLEDReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ActivateInterlockDoorCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ActivateInterlockDoorCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ActivateInterlockReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ActivateInterlockReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ActivateOutputCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ActivateOutputCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ActivateValidLEDReaderCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ActivateValidLEDReaderCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ActivePublisherChangedMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ActivePublisherChangedMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_AreaEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_AreaEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_AreaIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_AreaIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_AreaIsolateInputPointClassCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_AreaIsolateInputPointClassCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_AreaModeChangeCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_AreaModeChangeCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_AreaResetCountsCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_AreaResetCountsCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_AreaRestoreCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_AreaRestoreCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_AreaSetCountsCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_AreaSetCountsCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_AreaSubModeChangeCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_AreaSubModeChangeCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationAcquireRtuCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationAcquireRtuCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationActivateRtuAccountCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationActivateRtuAccountCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationDeactivateRtuAccountCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationDeactivateRtuAccountCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationElementEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationElementEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationHardwareStatusCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationHardwareStatusCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationHardwareStatusResponse {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationHardwareStatusResponse", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationLegacyGetControllerGroupStatusCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationLegacyGetControllerGroupStatusCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationLegacyGetControllerGroupStatusResponse {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationLegacyGetControllerGroupStatusResponse", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationNewRtuMasterKeyStatusResponse {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationNewRtuMasterKeyStatusResponse", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationRequestRtuCommunicationsStatusCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationRequestRtuCommunicationsStatusCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationRequestSoftwareVersionNumbersCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationRequestSoftwareVersionNumbersCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationRequestStatusInformationCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationRequestStatusInformationCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationRtuDialOnlyDeactivateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationRtuDialOnlyDeactivateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationRtuDialOutCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationRtuDialOutCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationRtuDialStayOnlineCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationRtuDialStayOnlineCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationRtuRequestAccountDetailsCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationRtuRequestAccountDetailsCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationSendNetworkAddressesToRtuCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationSendNetworkAddressesToRtuCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationSetActiveCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationSetActiveCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationSetBackupCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationSetBackupCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationSetTimeCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationSetTimeCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationUpdateMasterCodeCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationUpdateMasterCodeCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_BaseStationUploadDatabaseResponse {
            get {
                return ResourceManager.GetString("FormatMessageDescription_BaseStationUploadDatabaseResponse", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_CameraEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_CameraEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_CameraIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_CameraIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_CommunicationHardwareStatusResponse {
            get {
                return ResourceManager.GetString("FormatMessageDescription_CommunicationHardwareStatusResponse", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerBatteryFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerBatteryFailEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerBatteryTestCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerBatteryTestCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerBlacklistedSystemMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerBlacklistedSystemMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerBlacklistedEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerBlacklistedEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerCardEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerCardEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerClearMasterKeyCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerClearMasterKeyCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerCommunicationPathEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerCommunicationPathEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerCompleteStatusEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerCompleteStatusEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerConfigurationChangeEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerConfigurationChangeEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerConfigurationChangeNotifyCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerConfigurationChangeNotifyCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerConfigurationSuccessEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerConfigurationSuccessEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerConfigurationUploadCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerConfigurationUploadCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerConfigurationUploadEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerConfigurationUploadEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerConnectedEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerConnectedEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerDataTransferFailEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerDataTransferFailEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerDeleteAccessDataCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerDeleteAccessDataCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerDeleteAlarmDataCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerDeleteAlarmDataCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerDialupTestCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerDialupTestCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerDisableLogTriggerEventsCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerDisableLogTriggerEventsCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerEnableLogTriggerEventsCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerEnableLogTriggerEventsCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerEventMessage {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerEventMessage", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerExpansionSlotEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerExpansionSlotEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerExpansionSlotIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerExpansionSlotIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerForceOffDialupCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerForceOffDialupCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerGetTimeZoneCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerGetTimeZoneCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerGetTimeZoneResponse {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerGetTimeZoneResponse", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerIsolateCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerIsolateCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerIsolateEvent {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerIsolateEvent", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerIsolateTamperCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerIsolateTamperCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyCardBlockCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyCardBlockCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyCardDeleteCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyCardDeleteCommand", resourceCulture);
            }
        }
        
        public static string FormatMessageDescription_ControllerLegacyCardDownloadCommand {
            get {
                return ResourceManager.GetString("FormatMessageDescription_ControllerLegacyCardDownloadCommand", resourceCulture);
            }
        }
    }
}
