using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace CALRIVEX.control.GUI.ARPanel
{
    /// <summary>
    /// Date/time text of the search result lists. The searches return each row's time as stored
    /// (the unit's local time) in the sortable form "yyyy-MM-ddTHH:mm:ss"; the lists show it in
    /// the controller's day format (0 DD/MM/YY, 1 DD/MMM/YY, 2 MM/DD/YY, 3 MMM/DD/YY, 4 YY/MM/DD)
    /// and time format (0 24-hour, 1 12-hour), as the controller window builds its own.
    /// </summary>
    public static class ResultLogFormat
    {
        public static string DateTimeFormat(int dayType, int timeType, CultureInfo ci)
        {
            // Chinese cultures take the numeric month instead of the month name.
            bool numericMonth = ci.Name.StartsWith("zh", StringComparison.OrdinalIgnoreCase);
            string d;
            switch (dayType)
            {
                case 1: d = numericMonth ? "dd/MM/yy" : "dd/MMM/yy"; break;
                case 2: d = "MM/dd/yy"; break;
                case 3: d = numericMonth ? "MM/dd/yy" : "MMM/dd/yy"; break;
                case 4: d = "yy/MM/dd"; break;
                default: d = "dd/MM/yy"; break;
            }
            string t = timeType == 1 ? "hh:mm:ss tt" : "HH:mm:ss";
            // "/" and ":" stand for the culture's separators when the format is applied.
            return d + " " + t;
        }

        /// <summary>
        /// The stored time in the given formats; a text that is no sortable time is shown as it is.
        /// </summary>
        public static string FormatTime(string sortable, int dayType, int timeType, CultureInfo ci)
        {
            DateTime t;
            if (!DateTime.TryParseExact(sortable, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
            {
                return sortable ?? "";
            }
            return t.ToString(DateTimeFormat(dayType, timeType, ci), ci);
        }

        /// <summary>
        /// Culture of a "Language" setting (0 English, 1 Chinese, 3 British English), as the
        /// controller applies it at start.
        /// </summary>
        public static CultureInfo CultureOf(int langType)
        {
            switch (langType)
            {
                case 1: return CultureInfo.CreateSpecificCulture("zh-CN");
                case 3: return CultureInfo.CreateSpecificCulture("en-GB");
                default: return CultureInfo.CreateSpecificCulture("en-US");
            }
        }

        /// <summary>
        /// The LogItem elements of a search result ("" or null when the search reached no server).
        /// </summary>
        public static List<XElement> LogItems(string resultXml)
        {
            if (string.IsNullOrEmpty(resultXml))
            {
                return new List<XElement>();
            }
            return XElement.Parse(resultXml).Elements("LogItem").ToList();
        }
    }

    /// <summary>
    /// One row of the alarm log result (an alm_set record).
    /// </summary>
    public class AlarmLogItem
    {
        public string AlarmID { get; set; }
        public string Unit { get; set; }
        public string DateTime { get; set; }
        public string Trigger { get; set; }
        public string Action { get; set; }
        public string Operator { get; set; }
        /// <summary>DateTime as the list shows it.</summary>
        public string Time { get; set; }

        public static List<AlarmLogItem> Parse(string resultXml)
        {
            return ResultLogFormat.LogItems(resultXml).Select(x => new AlarmLogItem
            {
                AlarmID = (string)x.Attribute("AlarmID"),
                Unit = (string)x.Attribute("Unit"),
                DateTime = (string)x.Attribute("DateTime"),
                Trigger = (string)x.Attribute("Trigger"),
                Action = (string)x.Attribute("Action"),
                Operator = (string)x.Attribute("Operator"),
            }).ToList();
        }
    }
}
