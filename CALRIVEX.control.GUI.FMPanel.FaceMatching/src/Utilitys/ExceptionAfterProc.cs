using System;
using CALRIVEX.control.GUI.WriteLog;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching.Utilitys
{
    /// <summary>
    /// What the face matching screens do with an exception they caught: it goes to the controller
    /// log, a face server that did not answer under its own name.
    /// </summary>
    public static class ExceptionAfterProc
    {
        public static void AfterProc(Exception ex)
        {
            if (ex == null)
            {
                return;
            }
            string kind = ex is NoResponseException ? "NoResponse" : ex is FaceMatchingException ? "FaceMatching" : ex.GetType().Name;
            try
            {
                new ClsOutputCtrLog().OutputLog("[ERROR]FaceMatching " + kind + ": " + ex.Message, CALRIVEX.Lib.WriteLog.LogLevel.ERROR);
            }
            catch (Exception)
            {
                // Logging must not take the screen down.
            }
        }
    }

    /// <summary>
    /// Date/time text of the face matching screens in the controller's day format (0 DD/MM/YY,
    /// 1 DD/MMM/YY, 2 MM/DD/YY, 3 MMM/DD/YY, 4 YY/MM/DD) and time format (0 24-hour, 1 12-hour).
    /// </summary>
    public static class DayTimeFormat
    {
        public static string Pattern(int dayType, int timeType)
        {
            string[] days = { "dd/MM/yy", "dd/MMM/yy", "MM/dd/yy", "MMM/dd/yy", "yy/MM/dd" };
            return (dayType >= 0 && dayType < days.Length ? days[dayType] : days[0]) + (timeType == 1 ? " hh:mm:ss tt" : " HH:mm:ss");
        }

        /// <summary>Culture of a "Language" setting (1 Chinese, 3 British English, else English).</summary>
        public static System.Globalization.CultureInfo Culture(int langType)
        {
            return System.Globalization.CultureInfo.CreateSpecificCulture(langType == 1 ? "zh-CN" : langType == 3 ? "en-GB" : "en-US");
        }
    }
}
