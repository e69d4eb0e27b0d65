namespace Solrovia.ResourceManagement.Properties.Resources {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Site.
        /// </summary>
        public static string Dashboard_Controls_CardTransactionSiteBarGraph_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionSiteBarGraph_Legend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sites.
        /// </summary>
        public static string Dashboard_Controls_CardTransactionSiteBarGraph_XAxisTitle {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionSiteBarGraph_XAxisTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local Site Card Transaction Median Data.
        /// </summary>
        public static string Dashboard_Controls_CardTransactionSiteGauge {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionSiteGauge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average (All Dates).
        /// </summary>
        public static string Dashboard_Controls_CardTransactionSiteGauge_AllDatesAveragePointer_ToolTip {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionSiteGauge_AllDatesAveragePointer_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average (Selected Dates).
        /// </summary>
        public static string Dashboard_Controls_CardTransactionSiteGauge_DefaultPointer_ToolTip {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionSiteGauge_DefaultPointer_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gauge illustrating the number of card transactions occurring over the selected date range and how it compares to the substantive period average.
        /// </summary>
        public static string Dashboard_Controls_CardTransactionSiteGauge_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CardTransactionSiteGauge_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clock.
        /// </summary>
        public static string Dashboard_Controls_Clock {
            get {
                return ResourceManager.GetString("Dashboard_Controls_Clock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clock Type.
        /// </summary>
        public static string Dashboard_Controls_Clock_ClockType {
            get {
                return ResourceManager.GetString("Dashboard_Controls_Clock_ClockType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A clock.
        /// </summary>
        public static string Dashboard_Controls_Clock_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_Clock_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Zone.
        /// </summary>
        public static string Dashboard_Controls_Clock_TimeZone {
            get {
                return ResourceManager.GetString("Dashboard_Controls_Clock_TimeZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Alarm Status Map for Site.
        /// </summary>
        public static string Dashboard_Controls_CurrentAlarmMap {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentAlarmMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map illustrating the current alarm status for a select site.
        /// </summary>
        public static string Dashboard_Controls_CurrentAlarmMap_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentAlarmMap_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comms Alarm.
        /// </summary>
        public static string Dashboard_Controls_CurrentAlarmMap_Legend_CommsAlarm_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentAlarmMap_Legend_CommsAlarm_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Alarm.
        /// </summary>
        public static string Dashboard_Controls_CurrentAlarmMap_Legend_DeviceAlarm_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentAlarmMap_Legend_DeviceAlarm_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Alarm.
        /// </summary>
        public static string Dashboard_Controls_CurrentAlarmMap_Legend_InputAlarm_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentAlarmMap_Legend_InputAlarm_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Alarm.
        /// </summary>
        public static string Dashboard_Controls_CurrentAlarmMap_Legend_NoAlarm_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentAlarmMap_Legend_NoAlarm_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site icon state.
        /// </summary>
        public static string Dashboard_Controls_CurrentAlarmMap_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentAlarmMap_Legend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Modes Map.
        /// </summary>
        public static string Dashboard_Controls_CurrentModeMap {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentModeMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map illustrating the current mode of each supplied site.
        /// </summary>
        public static string Dashboard_Controls_CurrentModeMap_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentModeMap_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day Mode.
        /// </summary>
        public static string Dashboard_Controls_CurrentModeMap_Legend_DayMode_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentModeMap_Legend_DayMode_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Night Mode.
        /// </summary>
        public static string Dashboard_Controls_CurrentModeMap_Legend_NightMode_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentModeMap_Legend_NightMode_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string Dashboard_Controls_CurrentModeMap_Legend_None_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentModeMap_Legend_None_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Mode.
        /// </summary>
        public static string Dashboard_Controls_CurrentModeMap_Legend_OtherMode_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentModeMap_Legend_OtherMode_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restricted Mode.
        /// </summary>
        public static string Dashboard_Controls_CurrentModeMap_Legend_RestrictedMode_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentModeMap_Legend_RestrictedMode_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site icon mode state.
        /// </summary>
        public static string Dashboard_Controls_CurrentModeMap_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_CurrentModeMap_Legend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compare (to previous cycle).
        /// </summary>
        public static string Dashboard_Controls_Graph_Title_CompareDates {
            get {
                return ResourceManager.GetString("Dashboard_Controls_Graph_Title_CompareDates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count of Isolates Graph.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Column_Date {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Column_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dd MMM.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Column_Date_DataFormatString {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Column_Date_DataFormatString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Isolate Avg.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Column_ExtAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Column_ExtAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Isolate No..
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Column_ExtIsoNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Column_ExtIsoNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Isolate Avg.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Column_IntAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Column_IntAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Isolate No..
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Column_IntIsoNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Column_IntIsoNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Isolate Alarms overlayed on top of the daily average.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Type.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Legend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Isolate Avg.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Series_ExtAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Series_ExtAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Isolate.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Series_ExtIsoNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Series_ExtIsoNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Isolate Avg.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Series_IntAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Series_IntAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Isolate.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmGraph_Series_IntIsoNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmGraph_Series_IntIsoNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Isolate Alarms Site Bar Graph.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Isolate No.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Column_ExtAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Column_ExtAlarmNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Isolate Avg.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Column_ExtAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Column_ExtAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Isolate No.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Column_IntAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Column_IntAlarmNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Isolate Avg.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Column_IntAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Column_IntAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site No.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Column_SiteNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Column_SiteNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count of Isolate Alarms Per Site Bar Graph.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Type.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Legend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Isolate No.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Series_ExtAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Series_ExtAlarmNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Isolate Daily Avg.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Series_ExtAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Series_ExtAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Isolate No. .
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Series_IntAlarmNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Series_IntAlarmNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Isolate Daily Avg.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_Series_IntAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_Series_IntAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sites.
        /// </summary>
        public static string Dashboard_Controls_IsolateAlarmSiteBarGraph_XAxisTitle {
            get {
                return ResourceManager.GetString("Dashboard_Controls_IsolateAlarmSiteBarGraph_XAxisTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count of Controller &amp; Other Transactions Bar Graph.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller Late No.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Column_LTC {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Column_LTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller Late Avg.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Column_LTCAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Column_LTCAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Late No.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Column_LTO {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Column_LTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Late Avg.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Column_LTOAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Column_LTOAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Column_SiteNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Column_SiteNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Late Controller &amp; Other Transactions Per Site Bar Graph.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction Type.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Legend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller Late No.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Series_LTC {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Series_LTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller Late Daily Avg.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Series_LTCAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Series_LTCAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Late No.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Series_LTO {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Series_LTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Late Daily Avg.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_Series_LTOAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_Series_LTOAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sites.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionBarGraph_XAxisTitle {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionBarGraph_XAxisTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Late Controller Transactions and Other Transactions Graph.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Column_Date {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Column_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dd MMM.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Column_Date_DataFormatString {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Column_Date_DataFormatString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller Late No.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Column_LTC {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Column_LTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller Late Avg.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Column_LTCAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Column_LTCAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Late No.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Column_LTO {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Column_LTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Late Avg.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Column_LTOAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Column_LTOAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Late Controller &amp; Other Transactions overlayed on top of the daily average.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transactions Type.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Legend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller Late No.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Series_LTC {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Series_LTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller Late Daily Avg.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Series_LTCAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Series_LTCAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Late No.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Series_LTO {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Series_LTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Late Daily Avg.
        /// </summary>
        public static string Dashboard_Controls_LateTransactionGraph_Series_LTOAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_LateTransactionGraph_Series_LTOAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode Change Graph.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraph {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dd MMM.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraph_Column_Date_DataFormatString {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraph_Column_Date_DataFormatString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Graph illustrating the time of day a site changed its mode versus the Substantive Period Average (SPA) for its day, night, restricted and other modes.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraph_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraph_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode Type.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraph_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraph_Legend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Column_Date {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Column_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day Mode Avg.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Column_DayAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Column_DayAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day Mode No..
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Column_DayModeNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Column_DayModeNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Night Mode Avg.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Column_NightAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Column_NightAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Night Mode No..
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Column_NightModeNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Column_NightModeNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Mode Avg.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Column_OtherAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Column_OtherAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Mode No..
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Column_OtherModeNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Column_OtherModeNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restricted Mode Avg..
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Column_RestrictedAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Column_RestrictedAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restricted Mode No..
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Column_RestrictedModeNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Column_RestrictedModeNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site No.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Column_SiteNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Column_SiteNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day Mode.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_DayMode {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_DayMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day Mode SPA.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_DayModeAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_DayModeAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Night Mode.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_NightMode {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_NightMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Night Mode SPA.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_NightModeAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_NightModeAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Mode.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_OtherMode {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_OtherMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Mode SPA.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_OtherModeAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_OtherModeAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restricted Mode.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_RestrictedMode {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_RestrictedMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restricted Mode SPA.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_RestrictedModeAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_RestrictedModeAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day Mode Avg.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Series_DayAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Series_DayAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day Mode No..
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Series_DayModeNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Series_DayModeNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Night Mode Avg.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Series_NightAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Series_NightAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Night Mode No..
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Series_NightModeNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Series_NightModeNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Mode Avg.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Series_OtherAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Series_OtherAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Mode No..
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Series_OtherModeNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Series_OtherModeNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restricted Mode Avg..
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Series_RestrictedAvg {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Series_RestrictedAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restricted Mode No..
        /// </summary>
        public static string Dashboard_Controls_ModeChangeGraphBase_Series_RestrictedModeNo {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeGraphBase_Series_RestrictedModeNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode Change Map.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeMap {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map illustrating the mode change status of each supplied site.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeMap_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeMap_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode Change.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeMap_Legend_ModeChange_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeMap_Legend_ModeChange_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Mode Change.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeMap_Legend_NoModeChange_Text {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeMap_Legend_NoModeChange_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site icon mode change state.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeMap_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeMap_Legend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode Change SiteBarGraph.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeSiteBarGraph {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeSiteBarGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bar Graph illustrating the Time of Day a site changed its mode with a line representing the average time of Day for the SPA.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeSiteBarGraph_Description {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeSiteBarGraph_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode Type.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeSiteBarGraph_Legend_Title {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeSiteBarGraph_Legend_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sites.
        /// </summary>
        public static string Dashboard_Controls_ModeChangeSiteBarGraph_XAxisTitle {
            get {
                return ResourceManager.GetString("Dashboard_Controls_ModeChangeSiteBarGraph_XAxisTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Dashboard_ControlsBase_CancelButtonCaption {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_CancelButtonCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analog.
        /// </summary>
        public static string Dashboard_ControlsBase_ClockType_Analog {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_ClockType_Analog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Digital.
        /// </summary>
        public static string Dashboard_ControlsBase_ClockType_Digital {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_ClockType_Digital", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date From.
        /// </summary>
        public static string Dashboard_ControlsBase_DateFrom {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_DateFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Range Type.
        /// </summary>
        public static string Dashboard_ControlsBase_DateRangeType {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_DateRangeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Range.
        /// </summary>
        public static string Dashboard_ControlsBase_DateRangeType_DateRange {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_DateRangeType_DateRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Fortnight.
        /// </summary>
        public static string Dashboard_ControlsBase_DateRangeType_LastFortnight {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_DateRangeType_LastFortnight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Month.
        /// </summary>
        public static string Dashboard_ControlsBase_DateRangeType_LastMonth {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_DateRangeType_LastMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Week.
        /// </summary>
        public static string Dashboard_ControlsBase_DateRangeType_LastWeek {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_DateRangeType_LastWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public static string Dashboard_ControlsBase_DateRangeType_Today {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_DateRangeType_Today", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date To.
        /// </summary>
        public static string Dashboard_ControlsBase_DateTo {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_DateTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string Dashboard_ControlsBase_Height {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Dashboard_ControlsBase_Name {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Records Found.
        /// </summary>
        public static string Dashboard_ControlsBase_NoRecords {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_NoRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string Dashboard_ControlsBase_Options {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report.
        /// </summary>
        public static string Dashboard_ControlsBase_Report {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Dashboard_ControlsBase_SaveButtonCaption {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_SaveButtonCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Group Number.
        /// </summary>
        public static string Dashboard_ControlsBase_SiteGroupNumber {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_SiteGroupNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Number From.
        /// </summary>
        public static string Dashboard_ControlsBase_SiteNumberFrom {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_SiteNumberFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Number To.
        /// </summary>
        public static string Dashboard_ControlsBase_SiteNumberTo {
            get {
                return ResourceManager.GetString("Dashboard_ControlsBase_SiteNumberTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Period.
        /// </summary>
        public static string Dashboard_GraphControlsBase_ComparisonColumn {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ComparisonColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comparison Type.
        /// </summary>
        public static string Dashboard_GraphControlsBase_ComparisonType {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ComparisonType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do Not Compare.
        /// </summary>
        public static string Dashboard_GraphControlsBase_ComparisonType_DoNotCompare {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ComparisonType_DoNotCompare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Date Range.
        /// </summary>
        public static string Dashboard_GraphControlsBase_ComparisonType_PreviousDateRange {
            get {
                return ResourceManager.GetString("Dashboard_GraphControlsBase_ComparisonType_PreviousDateRange", resourceCulture);
            }
        }
    }
}
