namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        /// <summary>
        ///   Identifies the current value of the DoorEventFilter_AccessGrantedPendingCommand resource.
        /// </summary>
        public static string DoorEventFilter_AccessGrantedPendingCommand {
            get {
                return ResourceManager.GetString("DoorEventFilter_AccessGrantedPendingCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventFilter_AccessGrantedPinOnly resource.
        /// </summary>
        public static string DoorEventFilter_AccessGrantedPinOnly {
            get {
                return ResourceManager.GetString("DoorEventFilter_AccessGrantedPinOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventFilter_AccessGrantedQueuing resource.
        /// </summary>
        public static string DoorEventFilter_AccessGrantedQueuing {
            get {
                return ResourceManager.GetString("DoorEventFilter_AccessGrantedQueuing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventFilter_AccessGrantedTimeAndAttendanceEntry resource.
        /// </summary>
        public static string DoorEventFilter_AccessGrantedTimeAndAttendanceEntry {
            get {
                return ResourceManager.GetString("DoorEventFilter_AccessGrantedTimeAndAttendanceEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventFilter_AccessGrantedUnderDuress resource.
        /// </summary>
        public static string DoorEventFilter_AccessGrantedUnderDuress {
            get {
                return ResourceManager.GetString("DoorEventFilter_AccessGrantedUnderDuress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventFilter_AccessGrantedTimeAndAttendanceExit resource.
        /// </summary>
        public static string DoorEventFilter_AccessGrantedTimeAndAttendanceExit {
            get {
                return ResourceManager.GetString("DoorEventFilter_AccessGrantedTimeAndAttendanceExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_Accessed resource.
        /// </summary>
        public static string DoorEventType_Accessed {
            get {
                return ResourceManager.GetString("DoorEventType_Accessed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_Ajar resource.
        /// </summary>
        public static string DoorEventType_Ajar {
            get {
                return ResourceManager.GetString("DoorEventType_Ajar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_Blocked resource.
        /// </summary>
        public static string DoorEventType_Blocked {
            get {
                return ResourceManager.GetString("DoorEventType_Blocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_ContactTrouble resource.
        /// </summary>
        public static string DoorEventType_ContactTrouble {
            get {
                return ResourceManager.GetString("DoorEventType_ContactTrouble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_DoorContactDisabled resource.
        /// </summary>
        public static string DoorEventType_DoorContactDisabled {
            get {
                return ResourceManager.GetString("DoorEventType_DoorContactDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_Force resource.
        /// </summary>
        public static string DoorEventType_Force {
            get {
                return ResourceManager.GetString("DoorEventType_Force", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_Forced resource.
        /// </summary>
        public static string DoorEventType_Forced {
            get {
                return ResourceManager.GetString("DoorEventType_Forced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_Interlocked resource.
        /// </summary>
        public static string DoorEventType_Interlocked {
            get {
                return ResourceManager.GetString("DoorEventType_Interlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_Normal resource.
        /// </summary>
        public static string DoorEventType_Normal {
            get {
                return ResourceManager.GetString("DoorEventType_Normal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_ShortStatus resource.
        /// </summary>
        public static string DoorEventType_ShortStatus {
            get {
                return ResourceManager.GetString("DoorEventType_ShortStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_Status resource.
        /// </summary>
        public static string DoorEventType_Status {
            get {
                return ResourceManager.GetString("DoorEventType_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_StrikeAlarm resource.
        /// </summary>
        public static string DoorEventType_StrikeAlarm {
            get {
                return ResourceManager.GetString("DoorEventType_StrikeAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_StrikeContactDisabled resource.
        /// </summary>
        public static string DoorEventType_StrikeContactDisabled {
            get {
                return ResourceManager.GetString("DoorEventType_StrikeContactDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_StrikeFail resource.
        /// </summary>
        public static string DoorEventType_StrikeFail {
            get {
                return ResourceManager.GetString("DoorEventType_StrikeFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_SupervisoryAjar resource.
        /// </summary>
        public static string DoorEventType_SupervisoryAjar {
            get {
                return ResourceManager.GetString("DoorEventType_SupervisoryAjar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_SupervisoryDoorContactTamper resource.
        /// </summary>
        public static string DoorEventType_SupervisoryDoorContactTamper {
            get {
                return ResourceManager.GetString("DoorEventType_SupervisoryDoorContactTamper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_SupervisoryForced resource.
        /// </summary>
        public static string DoorEventType_SupervisoryForced {
            get {
                return ResourceManager.GetString("DoorEventType_SupervisoryForced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DoorEventType_Unlocked resource.
        /// </summary>
        public static string DoorEventType_Unlocked {
            get {
                return ResourceManager.GetString("DoorEventType_Unlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DuplicatedPrintedNoReport_Description_CardFacilityNumber resource.
        /// </summary>
        public static string DuplicatedPrintedNoReport_Description_CardFacilityNumber {
            get {
                return ResourceManager.GetString("DuplicatedPrintedNoReport_Description_CardFacilityNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DuplicatedPrintedNoReport_Description_CardIssueNumber resource.
        /// </summary>
        public static string DuplicatedPrintedNoReport_Description_CardIssueNumber {
            get {
                return ResourceManager.GetString("DuplicatedPrintedNoReport_Description_CardIssueNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DuplicatedPrintedNoReport_Description_CardNumberFrom resource.
        /// </summary>
        public static string DuplicatedPrintedNoReport_Description_CardNumberFrom {
            get {
                return ResourceManager.GetString("DuplicatedPrintedNoReport_Description_CardNumberFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DuplicatedPrintedNoReport_Description_CardNumberTo resource.
        /// </summary>
        public static string DuplicatedPrintedNoReport_Description_CardNumberTo {
            get {
                return ResourceManager.GetString("DuplicatedPrintedNoReport_Description_CardNumberTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DuplicatedPrintedNoReport_DisplayName_CardFacilityNumber resource.
        /// </summary>
        public static string DuplicatedPrintedNoReport_DisplayName_CardFacilityNumber {
            get {
                return ResourceManager.GetString("DuplicatedPrintedNoReport_DisplayName_CardFacilityNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DuplicatedPrintedNoReport_DisplayName_CardIssueNumber resource.
        /// </summary>
        public static string DuplicatedPrintedNoReport_DisplayName_CardIssueNumber {
            get {
                return ResourceManager.GetString("DuplicatedPrintedNoReport_DisplayName_CardIssueNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DuplicatedPrintedNoReport_DisplayName_CardNumberFrom resource.
        /// </summary>
        public static string DuplicatedPrintedNoReport_DisplayName_CardNumberFrom {
            get {
                return ResourceManager.GetString("DuplicatedPrintedNoReport_DisplayName_CardNumberFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DuplicatedPrintedNoReport_DisplayName_CardNumberTo resource.
        /// </summary>
        public static string DuplicatedPrintedNoReport_DisplayName_CardNumberTo {
            get {
                return ResourceManager.GetString("DuplicatedPrintedNoReport_DisplayName_CardNumberTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Description_DeviceId resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Description_DeviceId {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Description_DeviceId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Description_DvrType resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Description_DvrType {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Description_DvrType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Description_IdlePolls resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Description_IdlePolls {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Description_IdlePolls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Description_MaxNegativeAcknowledgements resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Description_MaxNegativeAcknowledgements {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Description_MaxNegativeAcknowledgements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Description_SccResetTimeWhenOffline resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Description_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Description_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Display_DeviceId resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Display_DeviceId {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Display_DeviceId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Display_DvrType resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Display_DvrType {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Display_DvrType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Display_IdlePolls resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Display_IdlePolls {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Display_IdlePolls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Display_MaxNegativeAcknowledgements resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Display_MaxNegativeAcknowledgements {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Display_MaxNegativeAcknowledgements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Display_SccResetTimeWhenOffline resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Display_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Display_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Enum_DvrType_DedicatedMicros resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Enum_DvrType_DedicatedMicros {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Enum_DvrType_DedicatedMicros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Enum_DvrType_Pelco resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Enum_DvrType_Pelco {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Enum_DvrType_Pelco", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Error_DeviceIdOutOfRange resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Error_DeviceIdOutOfRange {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Error_DeviceIdOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Error_IdlePollsOutOfRange resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Error_IdlePollsOutOfRange {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Error_IdlePollsOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Error_MaxNaksOutOfRange resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Error_MaxNaksOutOfRange {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Error_MaxNaksOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialGeneralParameter_Error_SccOutOfRange resource.
        /// </summary>
        public static string DvrOverSerialGeneralParameter_Error_SccOutOfRange {
            get {
                return ResourceManager.GetString("DvrOverSerialGeneralParameter_Error_SccOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialProtocol_Description_LinkLevel resource.
        /// </summary>
        public static string DvrOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("DvrOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the DvrOverSerialProtocol_Display_LinkLevel resource.
        /// </summary>
        public static string DvrOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("DvrOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the EgressEventFilter_ShortStatus resource.
        /// </summary>
        public static string EgressEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("EgressEventFilter_ShortStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the EgressEventFilter_Status resource.
        /// </summary>
        public static string EgressEventFilter_Status {
            get {
                return ResourceManager.GetString("EgressEventFilter_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the EgressEventType_ButtonActivated resource.
        /// </summary>
        public static string EgressEventType_ButtonActivated {
            get {
                return ResourceManager.GetString("EgressEventType_ButtonActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the EgressEventType_Disabled resource.
        /// </summary>
        public static string EgressEventType_Disabled {
            get {
                return ResourceManager.GetString("EgressEventType_Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the EgressEventType_ShortStatus resource.
        /// </summary>
        public static string EgressEventType_ShortStatus {
            get {
                return ResourceManager.GetString("EgressEventType_ShortStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the EgressEventType_Status resource.
        /// </summary>
        public static string EgressEventType_Status {
            get {
                return ResourceManager.GetString("EgressEventType_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Category_ElevatorLevels resource.
        /// </summary>
        public static string Elevator_Category_ElevatorLevels {
            get {
                return ResourceManager.GetString("Elevator_Category_ElevatorLevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Category_General resource.
        /// </summary>
        public static string Elevator_Category_General {
            get {
                return ResourceManager.GetString("Elevator_Category_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Category_LevelDeviceControllers resource.
        /// </summary>
        public static string Elevator_Category_LevelDeviceControllers {
            get {
                return ResourceManager.GetString("Elevator_Category_LevelDeviceControllers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Category_TimeZone resource.
        /// </summary>
        public static string Elevator_Category_TimeZone {
            get {
                return ResourceManager.GetString("Elevator_Category_TimeZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_DisableElevatorFloorReporting resource.
        /// </summary>
        public static string Elevator_Description_DisableElevatorFloorReporting {
            get {
                return ResourceManager.GetString("Elevator_Description_DisableElevatorFloorReporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_DisableFloorChosenReporting resource.
        /// </summary>
        public static string Elevator_Description_DisableFloorChosenReporting {
            get {
                return ResourceManager.GetString("Elevator_Description_DisableFloorChosenReporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_DisableHighLevelInerfaceOperation resource.
        /// </summary>
        public static string Elevator_Description_DisableHighLevelInerfaceOperation {
            get {
                return ResourceManager.GetString("Elevator_Description_DisableHighLevelInerfaceOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_ElevatorLevels resource.
        /// </summary>
        public static string Elevator_Description_ElevatorLevels {
            get {
                return ResourceManager.GetString("Elevator_Description_ElevatorLevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_FloorMonitorAddress resource.
        /// </summary>
        public static string Elevator_Description_FloorMonitorAddress {
            get {
                return ResourceManager.GetString("Elevator_Description_FloorMonitorAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_Level113to128 resource.
        /// </summary>
        public static string Elevator_Description_Level113to128 {
            get {
                return ResourceManager.GetString("Elevator_Description_Level113to128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_Level17to32 resource.
        /// </summary>
        public static string Elevator_Description_Level17to32 {
            get {
                return ResourceManager.GetString("Elevator_Description_Level17to32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_Level1to16 resource.
        /// </summary>
        public static string Elevator_Description_Level1to16 {
            get {
                return ResourceManager.GetString("Elevator_Description_Level1to16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_Level33to48 resource.
        /// </summary>
        public static string Elevator_Description_Level33to48 {
            get {
                return ResourceManager.GetString("Elevator_Description_Level33to48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_Level49to64 resource.
        /// </summary>
        public static string Elevator_Description_Level49to64 {
            get {
                return ResourceManager.GetString("Elevator_Description_Level49to64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_Level65to80 resource.
        /// </summary>
        public static string Elevator_Description_Level65to80 {
            get {
                return ResourceManager.GetString("Elevator_Description_Level65to80", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_Level81to96 resource.
        /// </summary>
        public static string Elevator_Description_Level81to96 {
            get {
                return ResourceManager.GetString("Elevator_Description_Level81to96", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_Level97to112 resource.
        /// </summary>
        public static string Elevator_Description_Level97to112 {
            get {
                return ResourceManager.GetString("Elevator_Description_Level97to112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_LevelAccessTime resource.
        /// </summary>
        public static string Elevator_Description_LevelAccessTime {
            get {
                return ResourceManager.GetString("Elevator_Description_LevelAccessTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_ReportSecureFloorsOnly resource.
        /// </summary>
        public static string Elevator_Description_ReportSecureFloorsOnly {
            get {
                return ResourceManager.GetString("Elevator_Description_ReportSecureFloorsOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Description_TimeZone resource.
        /// </summary>
        public static string Elevator_Description_TimeZone {
            get {
                return ResourceManager.GetString("Elevator_Description_TimeZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_DeviceSolrovia1065EC_Error resource.
        /// </summary>
        public static string Elevator_DeviceSolrovia1065EC_Error {
            get {
                return ResourceManager.GetString("Elevator_DeviceSolrovia1065EC_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_DisableElevatorFloorReporting resource.
        /// </summary>
        public static string Elevator_Display_DisableElevatorFloorReporting {
            get {
                return ResourceManager.GetString("Elevator_Display_DisableElevatorFloorReporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_DisableFloorChosenReporting resource.
        /// </summary>
        public static string Elevator_Display_DisableFloorChosenReporting {
            get {
                return ResourceManager.GetString("Elevator_Display_DisableFloorChosenReporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_DisableHighLevelInerfaceOperation resource.
        /// </summary>
        public static string Elevator_Display_DisableHighLevelInerfaceOperation {
            get {
                return ResourceManager.GetString("Elevator_Display_DisableHighLevelInerfaceOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_ElevatorLevels resource.
        /// </summary>
        public static string Elevator_Display_ElevatorLevels {
            get {
                return ResourceManager.GetString("Elevator_Display_ElevatorLevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_ElevatorReader resource.
        /// </summary>
        public static string Elevator_Display_ElevatorReader {
            get {
                return ResourceManager.GetString("Elevator_Display_ElevatorReader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_FloorMonitorAddress resource.
        /// </summary>
        public static string Elevator_Display_FloorMonitorAddress {
            get {
                return ResourceManager.GetString("Elevator_Display_FloorMonitorAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_Level113to128 resource.
        /// </summary>
        public static string Elevator_Display_Level113to128 {
            get {
                return ResourceManager.GetString("Elevator_Display_Level113to128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_Level17to32 resource.
        /// </summary>
        public static string Elevator_Display_Level17to32 {
            get {
                return ResourceManager.GetString("Elevator_Display_Level17to32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_Level1to16 resource.
        /// </summary>
        public static string Elevator_Display_Level1to16 {
            get {
                return ResourceManager.GetString("Elevator_Display_Level1to16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_Level33to48 resource.
        /// </summary>
        public static string Elevator_Display_Level33to48 {
            get {
                return ResourceManager.GetString("Elevator_Display_Level33to48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_Level49to64 resource.
        /// </summary>
        public static string Elevator_Display_Level49to64 {
            get {
                return ResourceManager.GetString("Elevator_Display_Level49to64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_Level65to80 resource.
        /// </summary>
        public static string Elevator_Display_Level65to80 {
            get {
                return ResourceManager.GetString("Elevator_Display_Level65to80", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_Level81to96 resource.
        /// </summary>
        public static string Elevator_Display_Level81to96 {
            get {
                return ResourceManager.GetString("Elevator_Display_Level81to96", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_Level97to112 resource.
        /// </summary>
        public static string Elevator_Display_Level97to112 {
            get {
                return ResourceManager.GetString("Elevator_Display_Level97to112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_LevelAccessTime resource.
        /// </summary>
        public static string Elevator_Display_LevelAccessTime {
            get {
                return ResourceManager.GetString("Elevator_Display_LevelAccessTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_ReportSecureFloorsOnly resource.
        /// </summary>
        public static string Elevator_Display_ReportSecureFloorsOnly {
            get {
                return ResourceManager.GetString("Elevator_Display_ReportSecureFloorsOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Display_TimeZone resource.
        /// </summary>
        public static string Elevator_Display_TimeZone {
            get {
                return ResourceManager.GetString("Elevator_Display_TimeZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Enum_LevelServiceType_ControlledBy resource.
        /// </summary>
        public static string Elevator_Enum_LevelServiceType_ControlledBy {
            get {
                return ResourceManager.GetString("Elevator_Enum_LevelServiceType_ControlledBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Enum_LevelServiceType_Level113To128 resource.
        /// </summary>
        public static string Elevator_Enum_LevelServiceType_Level113To128 {
            get {
                return ResourceManager.GetString("Elevator_Enum_LevelServiceType_Level113To128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Enum_LevelServiceType_Level17To32 resource.
        /// </summary>
        public static string Elevator_Enum_LevelServiceType_Level17To32 {
            get {
                return ResourceManager.GetString("Elevator_Enum_LevelServiceType_Level17To32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Enum_LevelServiceType_Level1To16 resource.
        /// </summary>
        public static string Elevator_Enum_LevelServiceType_Level1To16 {
            get {
                return ResourceManager.GetString("Elevator_Enum_LevelServiceType_Level1To16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Enum_LevelServiceType_Level33To48 resource.
        /// </summary>
        public static string Elevator_Enum_LevelServiceType_Level33To48 {
            get {
                return ResourceManager.GetString("Elevator_Enum_LevelServiceType_Level33To48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Enum_LevelServiceType_Level49To64 resource.
        /// </summary>
        public static string Elevator_Enum_LevelServiceType_Level49To64 {
            get {
                return ResourceManager.GetString("Elevator_Enum_LevelServiceType_Level49To64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Enum_LevelServiceType_Level65To80 resource.
        /// </summary>
        public static string Elevator_Enum_LevelServiceType_Level65To80 {
            get {
                return ResourceManager.GetString("Elevator_Enum_LevelServiceType_Level65To80", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Enum_LevelServiceType_Level81To96 resource.
        /// </summary>
        public static string Elevator_Enum_LevelServiceType_Level81To96 {
            get {
                return ResourceManager.GetString("Elevator_Enum_LevelServiceType_Level81To96", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Enum_LevelServiceType_Level97To112 resource.
        /// </summary>
        public static string Elevator_Enum_LevelServiceType_Level97To112 {
            get {
                return ResourceManager.GetString("Elevator_Enum_LevelServiceType_Level97To112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Error_ElevatorId resource.
        /// </summary>
        public static string Elevator_Error_ElevatorId {
            get {
                return ResourceManager.GetString("Elevator_Error_ElevatorId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Error_ElevatorNum resource.
        /// </summary>
        public static string Elevator_Error_ElevatorNum {
            get {
                return ResourceManager.GetString("Elevator_Error_ElevatorNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Error_LevelAccessTime resource.
        /// </summary>
        public static string Elevator_Error_LevelAccessTime {
            get {
                return ResourceManager.GetString("Elevator_Error_LevelAccessTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Error_NoAddress resource.
        /// </summary>
        public static string Elevator_Error_NoAddress {
            get {
                return ResourceManager.GetString("Elevator_Error_NoAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Error_NoAreaSet resource.
        /// </summary>
        public static string Elevator_Error_NoAreaSet {
            get {
                return ResourceManager.GetString("Elevator_Error_NoAreaSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Error_NoController resource.
        /// </summary>
        public static string Elevator_Error_NoController {
            get {
                return ResourceManager.GetString("Elevator_Error_NoController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Error_NoLogicalId resource.
        /// </summary>
        public static string Elevator_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("Elevator_Error_NoLogicalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_Error_NoSiteId resource.
        /// </summary>
        public static string Elevator_Error_NoSiteId {
            get {
                return ResourceManager.GetString("Elevator_Error_NoSiteId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the Elevator_FormatMessage_LevelUsed resource.
        /// </summary>
        public static string Elevator_FormatMessage_LevelUsed {
            get {
                return ResourceManager.GetString("Elevator_FormatMessage_LevelUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorControllerEventFilter_Isolate resource.
        /// </summary>
        public static string ElevatorControllerEventFilter_Isolate {
            get {
                return ResourceManager.GetString("ElevatorControllerEventFilter_Isolate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorControllerEventFilter_Offline resource.
        /// </summary>
        public static string ElevatorControllerEventFilter_Offline {
            get {
                return ResourceManager.GetString("ElevatorControllerEventFilter_Offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorControllerEventFilter_PowerFail resource.
        /// </summary>
        public static string ElevatorControllerEventFilter_PowerFail {
            get {
                return ResourceManager.GetString("ElevatorControllerEventFilter_PowerFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorControllerEventFilter_ShortStatus resource.
        /// </summary>
        public static string ElevatorControllerEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("ElevatorControllerEventFilter_ShortStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorControllerEventFilter_SoftwareDownload resource.
        /// </summary>
        public static string ElevatorControllerEventFilter_SoftwareDownload {
            get {
                return ResourceManager.GetString("ElevatorControllerEventFilter_SoftwareDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorControllerEventFilter_SoftwareVersionError resource.
        /// </summary>
        public static string ElevatorControllerEventFilter_SoftwareVersionError {
            get {
                return ResourceManager.GetString("ElevatorControllerEventFilter_SoftwareVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorControllerEventFilter_Status resource.
        /// </summary>
        public static string ElevatorControllerEventFilter_Status {
            get {
                return ResourceManager.GetString("ElevatorControllerEventFilter_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorControllerEventFilter_Tamper resource.
        /// </summary>
        public static string ElevatorControllerEventFilter_Tamper {
            get {
                return ResourceManager.GetString("ElevatorControllerEventFilter_Tamper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_Alarm resource.
        /// </summary>
        public static string ElevatorEventFilter_Alarm {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_Alarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_EmergencyPower resource.
        /// </summary>
        public static string ElevatorEventFilter_EmergencyPower {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_EmergencyPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_EmergencyStop resource.
        /// </summary>
        public static string ElevatorEventFilter_EmergencyStop {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_EmergencyStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_FloorChange resource.
        /// </summary>
        public static string ElevatorEventFilter_FloorChange {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_FloorChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_FloorChosen resource.
        /// </summary>
        public static string ElevatorEventFilter_FloorChosen {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_FloorChosen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_FloorNormal resource.
        /// </summary>
        public static string ElevatorEventFilter_FloorNormal {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_FloorNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_FloorUnlocked resource.
        /// </summary>
        public static string ElevatorEventFilter_FloorUnlocked {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_FloorUnlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_Isolate resource.
        /// </summary>
        public static string ElevatorEventFilter_Isolate {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_Isolate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_OperatingIndependently resource.
        /// </summary>
        public static string ElevatorEventFilter_OperatingIndependently {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_OperatingIndependently", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_SecurityOverride resource.
        /// </summary>
        public static string ElevatorEventFilter_SecurityOverride {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_SecurityOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_StartFail resource.
        /// </summary>
        public static string ElevatorEventFilter_StartFail {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_StartFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorEventFilter_Tamper resource.
        /// </summary>
        public static string ElevatorEventFilter_Tamper {
            get {
                return ResourceManager.GetString("ElevatorEventFilter_Tamper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Description_ElevatorType resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Description_ElevatorType {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Description_ElevatorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Description_Groups resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Description_Groups {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Description_Groups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Description_IgnoreNoResponse resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Description_IgnoreNoResponse {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Description_IgnoreNoResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Description_MaxLevels resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Description_MaxLevels {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Description_MaxLevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Description_MaxRetries resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Description_MaxRetries {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Description_MaxRetries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Description_PollDelay resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Description_PollDelay {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Description_PollDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Description_PollTime resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Description_PollTime {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Description_PollTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Description_ProcessMultipleResponses resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Description_ProcessMultipleResponses {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Description_ProcessMultipleResponses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Description_ResendAccessedFloorsTime resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Description_ResendAccessedFloorsTime {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Description_ResendAccessedFloorsTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Description_ResponseTime resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Description_ResponseTime {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Description_ResponseTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Display_ElevatorType resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Display_ElevatorType {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Display_ElevatorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Display_Groups resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Display_Groups {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Display_Groups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Display_IgnoreNoResponse resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Display_IgnoreNoResponse {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Display_IgnoreNoResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Display_MaxLevels resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Display_MaxLevels {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Display_MaxLevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Display_MaxRetries resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Display_MaxRetries {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Display_MaxRetries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Display_PollDelay resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Display_PollDelay {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Display_PollDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Display_PollTime resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Display_PollTime {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Display_PollTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Display_ProcessMultipleResponses resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Display_ProcessMultipleResponses {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Display_ProcessMultipleResponses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Display_ResendAccessedFloorsTime resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Display_ResendAccessedFloorsTime {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Display_ResendAccessedFloorsTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Display_ResponseTime resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Display_ResponseTime {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Display_ResponseTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Enum_ElevatorType_Kone resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Enum_ElevatorType_Kone {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Enum_ElevatorType_Kone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Enum_ElevatorType_KoneMK1 resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Enum_ElevatorType_KoneMK1 {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Enum_ElevatorType_KoneMK1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Enum_ElevatorType_Otis resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Enum_ElevatorType_Otis {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Enum_ElevatorType_Otis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Error_MaxLevelsOutOfRange resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Error_MaxLevelsOutOfRange {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_MaxLevelsOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Error_MaxRetriesOutOfRange resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Error_MaxRetriesOutOfRange {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_MaxRetriesOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Error_PollDelayOutOfRange resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Error_PollDelayOutOfRange {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_PollDelayOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Error_PollTimeOutOfRange resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Error_PollTimeOutOfRange {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_PollTimeOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Error_ResendAccessedFloorsTimeOutOfRange resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Error_ResendAccessedFloorsTimeOutOfRange {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_ResendAccessedFloorsTimeOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Identifies the current value of the ElevatorInterfaceOverSerialGeneralParameter_Error_ResponseTimeOutOfRange resource.
        /// </summary>
        public static string ElevatorInterfaceOverSerialGeneralParameter_Error_ResponseTimeOutOfRange {
            get {
                return ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_ResponseTimeOutOfRange", resourceCulture);
            }
        }
    }
}
