using System;
using System.Globalization;

namespace CALRIVEX.control.GUI.RPanel
{
    /// <summary>
    /// Date and time texts of the panels, by the registry's "Day Format" (0 dd/MM/yy, 1 dd/MMM/yy,
    /// 2 MM/dd/yy, 3 MMM/dd/yy, 4 yy/MM/dd) and "Time Format" (0 24-hour, 1 12-hour). Texts keep
    /// "/" and ":" whatever the culture, as the controller reads them back.
    /// </summary>
    public static class PanelFormat
    {
        public static string Pattern(int dayType, int timeType)
        {
            string[] days = { "dd/MM/yy", "dd/MMM/yy", "MM/dd/yy", "MMM/dd/yy", "yy/MM/dd" };
            string day = (dayType >= 0 && dayType < days.Length) ? days[dayType] : "yy/MM/dd";
            return day + " " + (timeType == 1 ? "hh:mm:ss tt" : "HH:mm:ss");
        }

        /// <summary>The time in the pattern, with invariant separators.</summary>
        public static string Text(DateTime t, string pattern)
        {
            return t.ToString(pattern.Replace("/", "'/'").Replace(":", "':'"), CultureInfo.CurrentCulture);
        }

        /// <summary>Reads a text written by Text (or any time the culture can read).</summary>
        public static bool TryParse(string text, string pattern, out DateTime t)
        {
            return DateTime.TryParseExact(text, pattern.Replace("/", "'/'").Replace(":", "':'"), CultureInfo.CurrentCulture, DateTimeStyles.None, out t)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out t);
        }

        /// <summary>Culture of the registry's "Language" (0 English, 1 Japanese, 2 Chinese, else the system's).</summary>
        public static CultureInfo Culture(int language)
        {
            switch (language)
            {
                case 0: return new CultureInfo("en-US");
                case 1: return new CultureInfo("ja-JP");
                case 2: return new CultureInfo("zh-CN");
                default: return CultureInfo.CurrentCulture;
            }
        }
    }
}
