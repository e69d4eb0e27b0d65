using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.Pages;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.UserControls;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.Utilitys;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching
{
    /// <summary>
    /// Face matching screen: the alarm list (a face matched a registered one), the alarms of a day
    /// chosen on the calendar, two faces side by side for comparison, and a report (alarms per
    /// person on that day). Live and Play ask the controller to show the alarm's camera.
    /// The face matching server and its protocol are not part of this code base: a client of it
    /// hands each alarm in through AddAlarm.
    /// </summary>
    public partial class UCFaceMatchingBase : UserControl, IFaceMatchingBase
    {
        /// <summary>An alarm arrived.</summary>
        public class AlarmNoticeEventArgs : EventArgs
        {
            public AlarmNoticeEventArgs(FaceAlarmData alarmData)
            {
                AlarmData = alarmData;
            }

            public FaceAlarmData AlarmData { get; private set; }
        }

        public event VideoControlEventHandler VideoControl;
        public event EventHandler<AlarmNoticeEventArgs> FaceMatchingAlarmEvent;

        private readonly FaceAlarmList alarms = new FaceAlarmList();
        private CultureInfo m_culture = CultureInfo.CurrentCulture;
        private string m_pattern = DayTimeFormat.Pattern(0, 0);

        public UCFaceMatchingBase()
        {
            InitializeComponent();
        }

        public CALRIVEX.Lib.XML.XMLServerInfo XMLSververInfo { get; set; }

        /// <summary>The controller brings the screen up on each alarm.</summary>
        public bool AlarmAutoChange { get; set; }

        public bool SimilarityVisibled
        {
            get { return colSimilarity.Visibility == Visibility.Visible; }
            set { colSimilarity.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool ReportPageVisibled
        {
            get { return tabReport.Visibility == Visibility.Visible; }
            set { tabReport.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>Page shown first: 0 alarm, 1 search, 2 compare, 3 report.</summary>
        public int StartPage
        {
            get { return tabPages.SelectedIndex; }
            set { tabPages.SelectedIndex = Math.Max(0, Math.Min(tabPages.Items.Count - 1, value)); }
        }

        public void SetCulture(int langType)
        {
            m_culture = DayTimeFormat.Culture(langType);
            ShowLists();
        }

        public void SetDayFormat(int dayType, int timeType)
        {
            m_pattern = DayTimeFormat.Pattern(dayType, timeType);
            ShowLists();
        }

        public void SetFaceData(Dictionary<string, int> setting)
        {
            alarms.SetFaceData(setting);
            ShowLists();
        }

        /// <summary>Reads the camera names of the units from the XML server.</summary>
        public void SetupDataFromXML()
        {
            try
            {
                alarms.LoadCameraNames(XMLSververInfo);
            }
            catch (Exception ex)
            {
                ExceptionAfterProc.AfterProc(ex);
            }
        }

        /// <summary>Takes an alarm of the face matching server, lists it and reports it.</summary>
        public void AddAlarm(FaceAlarmData alarm)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(() => AddAlarm(alarm)));
                return;
            }
            alarms.Add(alarm);
            ShowLists();
            if (FaceMatchingAlarmEvent != null)
                FaceMatchingAlarmEvent(this, new AlarmNoticeEventArgs(alarm));
        }

        public void Close()
        {
            Visibility = Visibility.Collapsed;
        }

        public void Show(bool def, int settingWidth)
        {
            if (Visibility != Visibility.Visible)
            {
                InitCalendar();
            }
            Visibility = Visibility.Visible;
        }

        public void ShowByAlarm(bool def, int settingWidth)
        {
            Show(def, settingWidth);
            StartPage = 0;
            SelectAlarmTab();
        }

        public void ShowByAlarmListClick(bool def, int settingWidth)
        {
            Show(def, settingWidth);
            SelectAlarmTab();
        }

        /// <summary>The panel stays within the controller window's width.</summary>
        public void SetWidth(double wd, bool def)
        {
            MaxWidth = wd > 0 ? wd : double.PositiveInfinity;
        }

        public void Dispose()
        {
            alarms.Clear();
            imgFace1.Source = null;
            imgFace2.Source = null;
            ShowLists();
        }

        /// <summary>The calendar goes to today.</summary>
        public void InitCalendar()
        {
            calendar.DisplayDate = DateTime.Today;
            calendar.SelectedDate = DateTime.Today;
        }

        public void SelectAlarmTab()
        {
            tabPages.SelectedItem = tabAlarm;
        }

        /// <summary>The face becomes the first face of the comparison.</summary>
        public void ThisFaceTo1Click(object sender, TimelineIconContextMenuEventArgs e)
        {
            imgFace1.Source = e.FaceImage;
            tabPages.SelectedItem = tabCompare;
        }

        /// <summary>The face becomes the second face of the comparison.</summary>
        public void ThisFaceTo2Click(object sender, TimelineIconContextMenuEventArgs e)
        {
            imgFace2.Source = e.FaceImage;
            tabPages.SelectedItem = tabCompare;
        }

        private void ShowLists()
        {
            foreach (FaceAlarmData a in alarms.Alarms)
            {
                a.TimeText = a.Time.ToString(m_pattern, m_culture);
            }
            listAlarm.ItemsSource = null;
            listAlarm.ItemsSource = alarms.Alarms;
            ShowDay();
        }

        private void ShowDay()
        {
            List<FaceAlarmData> day = alarms.OfDay(calendar.SelectedDate ?? DateTime.Today);
            listDay.ItemsSource = day;
            listReport.ItemsSource = day.GroupBy(a => a.Name).Select(g => new { Name = g.Key, Alarms = g.Count() }).ToList();
        }

        private void calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowDay();
        }

        private FaceAlarmData Selected()
        {
            return (tabPages.SelectedItem == tabSearch ? listDay.SelectedItem : listAlarm.SelectedItem) as FaceAlarmData;
        }

        private void btnLive_Click(object sender, RoutedEventArgs e)
        {
            FaceAlarmData a = Selected();
            if (a != null && VideoControl != null)
                VideoControl(this, new clsVideoControlEventArgs(clsVideoControlEventArgs.ControlTypes.Select, a.CamId, null));
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            FaceAlarmData a = Selected();
            if (a != null && VideoControl != null)
                VideoControl(this, new clsVideoControlEventArgs(clsVideoControlEventArgs.ControlTypes.Playback, a.CamId, a.Time));
        }
    }
}
