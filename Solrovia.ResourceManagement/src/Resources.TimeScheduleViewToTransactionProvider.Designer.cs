namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string TimeScheduleView_DeleteTimeSchedule {
            get {
                return ResourceManager.GetString("TimeScheduleView_DeleteTimeSchedule", resourceCulture);
            }
        }
        
        public static string TimeScheduleView_EditCalendar {
            get {
                return ResourceManager.GetString("TimeScheduleView_EditCalendar", resourceCulture);
            }
        }
        
        public static string TimeScheduleView_EditRegion {
            get {
                return ResourceManager.GetString("TimeScheduleView_EditRegion", resourceCulture);
            }
        }
        
        public static string TimeScheduleView_EditTimeInterval {
            get {
                return ResourceManager.GetString("TimeScheduleView_EditTimeInterval", resourceCulture);
            }
        }
        
        public static string TimeScheduleView_EditTimeSchedule {
            get {
                return ResourceManager.GetString("TimeScheduleView_EditTimeSchedule", resourceCulture);
            }
        }
        
        public static string TimeScheduleView_RegionDeleteQuestion {
            get {
                return ResourceManager.GetString("TimeScheduleView_RegionDeleteQuestion", resourceCulture);
            }
        }
        
        public static string TimeScheduleView_TimeScheduleRoot {
            get {
                return ResourceManager.GetString("TimeScheduleView_TimeScheduleRoot", resourceCulture);
            }
        }
        
        public static string TimeScheduleView_TimeScheduleType_All {
            get {
                return ResourceManager.GetString("TimeScheduleView_TimeScheduleType_All", resourceCulture);
            }
        }
        
        public static string TimeScheduleView_TimeScheduleView {
            get {
                return ResourceManager.GetString("TimeScheduleView_TimeScheduleView", resourceCulture);
            }
        }
        
        public static string TimeScheduling_DayTypeError_DayTypeName {
            get {
                return ResourceManager.GetString("TimeScheduling_DayTypeError_DayTypeName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_DayTypeListError_DayTypeName {
            get {
                return ResourceManager.GetString("TimeScheduling_DayTypeListError_DayTypeName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_DayTypeListError_DuplicateDayTypeName {
            get {
                return ResourceManager.GetString("TimeScheduling_DayTypeListError_DuplicateDayTypeName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_CalendarDayDay {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_CalendarDayDay", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_CalendarDayDayType {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_CalendarDayDayType", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_CalendarDayMonth {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_CalendarDayMonth", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_CalendarDayYear {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_CalendarDayYear", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_CalendarName {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_CalendarName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_CalendarRegionName {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_CalendarRegionName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_DayTypeIsPublic {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_DayTypeIsPublic", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_DayTypeName {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_DayTypeName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_DayTypes {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_DayTypes", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_ForRegions {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_ForRegions", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_IsRecurringHoliday {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_IsRecurringHoliday", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_RegionName {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_RegionName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_RegionSiteGroup {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_RegionSiteGroup", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_StandardWeekDayList {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_StandardWeekDayList", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_StandardWeekId {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_StandardWeekId", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_StandardWeekName {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_StandardWeekName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_SystemId {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_SystemId", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_TimeIntervalDayTypeId {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_TimeIntervalDayTypeId", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_TimeOff {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_TimeOff", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_TimeOn {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_TimeOn", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_TimeScheduleGroupName {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_TimeScheduleGroupName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_TimeScheduleName {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_TimeScheduleName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_TimeScheduleRegionId {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_TimeScheduleRegionId", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_TimeScheduleScope {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_TimeScheduleScope", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_TimeScheduleSiteNumber {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_TimeScheduleSiteNumber", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_TimeScheduleType {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_TimeScheduleType", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_TimeZoneName {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_TimeZoneName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_WeekDayDayType {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_WeekDayDayType", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Description_WeekDayName {
            get {
                return ResourceManager.GetString("TimeScheduling_Description_WeekDayName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_CalendarDayDay {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_CalendarDayDay", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_CalendarDayDayType {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_CalendarDayDayType", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_CalendarDayMonth {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_CalendarDayMonth", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_CalendarDayYear {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_CalendarDayYear", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_CalendarName {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_CalendarName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_CalendarRegionName {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_CalendarRegionName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_CommonConfig {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_CommonConfig", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_DayTypeIsPublic {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_DayTypeIsPublic", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_DayTypeName {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_DayTypeName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_DayTypes {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_DayTypes", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_ForRegions {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_ForRegions", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_IsRecurringHoliday {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_IsRecurringHoliday", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_RegionName {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_RegionName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_RegionSiteGroup {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_RegionSiteGroup", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_StandardWeekDayList {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_StandardWeekDayList", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_StandardWeekId {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_StandardWeekId", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_StandardWeekName {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_StandardWeekName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_SystemId {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_SystemId", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_TimeIntervalDayTypeId {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_TimeIntervalDayTypeId", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_TimeOff {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_TimeOff", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_TimeOn {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_TimeOn", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_TimeScheduleGroupName {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_TimeScheduleGroupName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_TimeScheduleName {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_TimeScheduleName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_TimeScheduleRegionId {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_TimeScheduleRegionId", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_TimeScheduleScope {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_TimeScheduleScope", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_TimeScheduleSiteNumber {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_TimeScheduleSiteNumber", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_TimeScheduleType {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_TimeScheduleType", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_TimeZoneName {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_TimeZoneName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_WeekDayDayType {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_WeekDayDayType", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Display_WeekDayName {
            get {
                return ResourceManager.GetString("TimeScheduling_Display_WeekDayName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Enum_TimeScheduleType_RegionSpecific {
            get {
                return ResourceManager.GetString("TimeScheduling_Enum_TimeScheduleType_RegionSpecific", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Enum_TimeScheduleType_SiteSpecific {
            get {
                return ResourceManager.GetString("TimeScheduling_Enum_TimeScheduleType_SiteSpecific", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Error_InvalidDayType {
            get {
                return ResourceManager.GetString("TimeScheduling_Error_InvalidDayType", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Error_InvalidRegion {
            get {
                return ResourceManager.GetString("TimeScheduling_Error_InvalidRegion", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Error_InvalidSite {
            get {
                return ResourceManager.GetString("TimeScheduling_Error_InvalidSite", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Error_InvalidTimeScheduleType {
            get {
                return ResourceManager.GetString("TimeScheduling_Error_InvalidTimeScheduleType", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Error_NoName {
            get {
                return ResourceManager.GetString("TimeScheduling_Error_NoName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Error_SiteNotExisted {
            get {
                return ResourceManager.GetString("TimeScheduling_Error_SiteNotExisted", resourceCulture);
            }
        }
        
        public static string TimeScheduling_Error_TimeOnTimeOff {
            get {
                return ResourceManager.GetString("TimeScheduling_Error_TimeOnTimeOff", resourceCulture);
            }
        }
        
        public static string TimeScheduling_RegionError_RegionName {
            get {
                return ResourceManager.GetString("TimeScheduling_RegionError_RegionName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_RegionError_StandardWeekId {
            get {
                return ResourceManager.GetString("TimeScheduling_RegionError_StandardWeekId", resourceCulture);
            }
        }
        
        public static string TimeScheduling_RegionError_TimeZoneName {
            get {
                return ResourceManager.GetString("TimeScheduling_RegionError_TimeZoneName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_StandardWeekDayError_StandardWeekName {
            get {
                return ResourceManager.GetString("TimeScheduling_StandardWeekDayError_StandardWeekName", resourceCulture);
            }
        }
        
        public static string TimeScheduling_StandardWeekDayError_WeekdayDayType {
            get {
                return ResourceManager.GetString("TimeScheduling_StandardWeekDayError_WeekdayDayType", resourceCulture);
            }
        }
        
        public static string TimeScheduling_StandardWeekDayError_WeekdayName {
            get {
                return ResourceManager.GetString("TimeScheduling_StandardWeekDayError_WeekdayName", resourceCulture);
            }
        }
        
        public static string TimeZoneReport_Description_OperatorNumber {
            get {
                return ResourceManager.GetString("TimeZoneReport_Description_OperatorNumber", resourceCulture);
            }
        }
        
        public static string TimeZoneReport_Description_PartitionBit {
            get {
                return ResourceManager.GetString("TimeZoneReport_Description_PartitionBit", resourceCulture);
            }
        }
        
        public static string TimeZoneReport_Description_TimeScheduleNoFrom {
            get {
                return ResourceManager.GetString("TimeZoneReport_Description_TimeScheduleNoFrom", resourceCulture);
            }
        }
        
        public static string TimeZoneReport_Description_TimeScheduleNoTo {
            get {
                return ResourceManager.GetString("TimeZoneReport_Description_TimeScheduleNoTo", resourceCulture);
            }
        }
        
        public static string TimeZoneReport_DisplayName_TimeScheduleNoFrom {
            get {
                return ResourceManager.GetString("TimeZoneReport_DisplayName_TimeScheduleNoFrom", resourceCulture);
            }
        }
        
        public static string TimeZoneReport_DisplayName_TimeScheduleNoTo {
            get {
                return ResourceManager.GetString("TimeZoneReport_DisplayName_TimeScheduleNoTo", resourceCulture);
            }
        }
        
        public static string TransactionManager {
            get {
                return ResourceManager.GetString("TransactionManager", resourceCulture);
            }
        }
        
        public static string TransactionManager_Area {
            get {
                return ResourceManager.GetString("TransactionManager_Area", resourceCulture);
            }
        }
        
        public static string TransactionManager_BufferSizeTypeMessages {
            get {
                return ResourceManager.GetString("TransactionManager_BufferSizeTypeMessages", resourceCulture);
            }
        }
        
        public static string TransactionManager_BufferSizeTypeSeconds {
            get {
                return ResourceManager.GetString("TransactionManager_BufferSizeTypeSeconds", resourceCulture);
            }
        }
        
        public static string TransactionManager_CopySelected {
            get {
                return ResourceManager.GetString("TransactionManager_CopySelected", resourceCulture);
            }
        }
        
        public static string TransactionManager_DateFormat {
            get {
                return ResourceManager.GetString("TransactionManager_DateFormat", resourceCulture);
            }
        }
        
        public static string TransactionManager_DateTimePeriod {
            get {
                return ResourceManager.GetString("TransactionManager_DateTimePeriod", resourceCulture);
            }
        }
        
        public static string TransactionManager_Days {
            get {
                return ResourceManager.GetString("TransactionManager_Days", resourceCulture);
            }
        }
        
        public static string TransactionManager_DefaultSearchLimit {
            get {
                return ResourceManager.GetString("TransactionManager_DefaultSearchLimit", resourceCulture);
            }
        }
        
        public static string TransactionManager_ExportToCSV {
            get {
                return ResourceManager.GetString("TransactionManager_ExportToCSV", resourceCulture);
            }
        }
        
        public static string TransactionManager_Filter {
            get {
                return ResourceManager.GetString("TransactionManager_Filter", resourceCulture);
            }
        }
        
        public static string TransactionManager_Hours {
            get {
                return ResourceManager.GetString("TransactionManager_Hours", resourceCulture);
            }
        }
        
        public static string TransactionManager_LocalTime {
            get {
                return ResourceManager.GetString("TransactionManager_LocalTime", resourceCulture);
            }
        }
        
        public static string TransactionManager_MessageCategory {
            get {
                return ResourceManager.GetString("TransactionManager_MessageCategory", resourceCulture);
            }
        }
        
        public static string TransactionManager_MessageDateTimeRtu {
            get {
                return ResourceManager.GetString("TransactionManager_MessageDateTimeRtu", resourceCulture);
            }
        }
        
        public static string TransactionManager_MessageDateTimeUtc {
            get {
                return ResourceManager.GetString("TransactionManager_MessageDateTimeUtc", resourceCulture);
            }
        }
        
        public static string TransactionManager_MessageDesc {
            get {
                return ResourceManager.GetString("TransactionManager_MessageDesc", resourceCulture);
            }
        }
        
        public static string TransactionManager_MessageType {
            get {
                return ResourceManager.GetString("TransactionManager_MessageType", resourceCulture);
            }
        }
        
        public static string TransactionManager_Minutes {
            get {
                return ResourceManager.GetString("TransactionManager_Minutes", resourceCulture);
            }
        }
        
        public static string TransactionManager_Months {
            get {
                return ResourceManager.GetString("TransactionManager_Months", resourceCulture);
            }
        }
        
        public static string TransactionManager_NodeId {
            get {
                return ResourceManager.GetString("TransactionManager_NodeId", resourceCulture);
            }
        }
        
        public static string TransactionManager_NodeType {
            get {
                return ResourceManager.GetString("TransactionManager_NodeType", resourceCulture);
            }
        }
        
        public static string TransactionManager_NoOfPeriods {
            get {
                return ResourceManager.GetString("TransactionManager_NoOfPeriods", resourceCulture);
            }
        }
        
        public static string TransactionManager_ObjectId {
            get {
                return ResourceManager.GetString("TransactionManager_ObjectId", resourceCulture);
            }
        }
        
        public static string TransactionManager_ObjectName {
            get {
                return ResourceManager.GetString("TransactionManager_ObjectName", resourceCulture);
            }
        }
        
        public static string TransactionManager_ObjectType {
            get {
                return ResourceManager.GetString("TransactionManager_ObjectType", resourceCulture);
            }
        }
        
        public static string TransactionManager_Pause {
            get {
                return ResourceManager.GetString("TransactionManager_Pause", resourceCulture);
            }
        }
        
        public static string TransactionManager_ReceivedDateTimeRtu {
            get {
                return ResourceManager.GetString("TransactionManager_ReceivedDateTimeRtu", resourceCulture);
            }
        }
        
        public static string TransactionManager_ReceivedDateTimeUtc {
            get {
                return ResourceManager.GetString("TransactionManager_ReceivedDateTimeUtc", resourceCulture);
            }
        }
        
        public static string TransactionManager_Resume {
            get {
                return ResourceManager.GetString("TransactionManager_Resume", resourceCulture);
            }
        }
        
        public static string TransactionManager_RTMode {
            get {
                return ResourceManager.GetString("TransactionManager_RTMode", resourceCulture);
            }
        }
        
        public static string TransactionManager_Search {
            get {
                return ResourceManager.GetString("TransactionManager_Search", resourceCulture);
            }
        }
        
        public static string TransactionManager_SearchMode {
            get {
                return ResourceManager.GetString("TransactionManager_SearchMode", resourceCulture);
            }
        }
        
        public static string TransactionManager_Settings {
            get {
                return ResourceManager.GetString("TransactionManager_Settings", resourceCulture);
            }
        }
        
        public static string TransactionManager_ShowDate {
            get {
                return ResourceManager.GetString("TransactionManager_ShowDate", resourceCulture);
            }
        }
        
        public static string TransactionManager_ShowReceivedTime {
            get {
                return ResourceManager.GetString("TransactionManager_ShowReceivedTime", resourceCulture);
            }
        }
        
        public static string TransactionManager_ShowRtuTimeZone {
            get {
                return ResourceManager.GetString("TransactionManager_ShowRtuTimeZone", resourceCulture);
            }
        }
        
        public static string TransactionManager_TimeFormat {
            get {
                return ResourceManager.GetString("TransactionManager_TimeFormat", resourceCulture);
            }
        }
        
        public static string TransactionManager_TimeFrame {
            get {
                return ResourceManager.GetString("TransactionManager_TimeFrame", resourceCulture);
            }
        }
        
        public static string TransactionManager_UtcTime {
            get {
                return ResourceManager.GetString("TransactionManager_UtcTime", resourceCulture);
            }
        }
        
        public static string TransactionManager_Weeks {
            get {
                return ResourceManager.GetString("TransactionManager_Weeks", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_AreaEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_AreaEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_BaseStationEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_BaseStationEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_CameraEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_CameraEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_CommandTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_CommandTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_ControllerEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_ControllerEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_CounterEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_CounterEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_DeviceEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_DeviceEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_DigitalReceiverEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_DigitalReceiverEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_DoorControllerEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_DoorControllerEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_DoorEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_DoorEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_EgressEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_EgressEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_ElevatorControllerEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_ElevatorControllerEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_ElevatorEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_ElevatorEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_FormatDescriptionError {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_FormatDescriptionError", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_GmsEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_GmsEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_InputEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_InputEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_IODeviceEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_IODeviceEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_KeypadEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_KeypadEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_OutputEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_OutputEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_PassThroughTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_PassThroughTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_PortEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_PortEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_PowerSupplyEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_PowerSupplyEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_ReaderEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_ReaderEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_SellectMessageType {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_SellectMessageType", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_ServerEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_ServerEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_ShowDateColumn {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_ShowDateColumn", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_ShowRtuTime {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_ShowRtuTime", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_SiteEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_SiteEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_ThirdPartyApplicationEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_ThirdPartyApplicationEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_ThirdPartyDeviceEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_ThirdPartyDeviceEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_TriggerEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_TriggerEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_UntranslatedEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_UntranslatedEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_UserEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_UserEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_VaultControllerEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_VaultControllerEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionManagerSettings_VaultEventTypes {
            get {
                return ResourceManager.GetString("TransactionManagerSettings_VaultEventTypes", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Access {
            get {
                return ResourceManager.GetString("TransactionProvider_Access", resourceCulture);
            }
        }
        
        public static string TransactionProvider_AccessDenied {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDenied", resourceCulture);
            }
        }
        
        public static string TransactionProvider_AccessDeniedAlarmSetInArea {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedAlarmSetInArea", resourceCulture);
            }
        }
        
        public static string TransactionProvider_AccessDeniedBlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedBlocked", resourceCulture);
            }
        }
        
        public static string TransactionProvider_AccessDeniedCardBlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedCardBlocked", resourceCulture);
            }
        }
        
        public static string TransactionProvider_AccessDeniedCardCanceled {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedCardCanceled", resourceCulture);
            }
        }
        
        public static string TransactionProvider_AccessDeniedCardCounterZero {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedCardCounterZero", resourceCulture);
            }
        }
        
        public static string TransactionProvider_AccessDeniedCardExpired {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedCardExpired", resourceCulture);
            }
        }
        
        public static string TransactionProvider_AccessDeniedCardLost {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedCardLost", resourceCulture);
            }
        }
    }
}
