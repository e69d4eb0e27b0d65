using System;
using System.Globalization;
using System.Windows;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.Utilitys;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching.UserControls
{
    /// <summary>
    /// Window base of the face matching windows that show dates and times: keeps the controller's
    /// language and day/time formats and formats times with them.
    /// </summary>
    public class ucDateTimeContainWindow : Window
    {
        public ucDateTimeContainWindow()
        {
            DisplayCulture = CultureInfo.CurrentCulture;
            DateTimePattern = DayTimeFormat.Pattern(0, 0);
        }

        public CultureInfo DisplayCulture { get; private set; }
        public string DateTimePattern { get; private set; }

        public void SetCulture(int langType)
        {
            DisplayCulture = DayTimeFormat.Culture(langType);
        }

        public void SetDayFormat(int dayType, int timeType)
        {
            DateTimePattern = DayTimeFormat.Pattern(dayType, timeType);
        }

        public string FormatTime(DateTime time)
        {
            return time.ToString(DateTimePattern, DisplayCulture);
        }
    }
}
