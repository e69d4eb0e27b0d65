/*
 * Hosts the face-matching control uc_Face in a window. Most properties and methods forward to that
 * control, and its VideoControl and FaceMatchingAlarmEvent events are re-raised with the window as
 * sender. The window is not really closed: Close and the Closing handler both hide it, so the same
 * instance can be shown again later. The Show methods restore a minimized window and refresh the
 * control's calendar when the window becomes visible again, and the alarm variants also switch to
 * the alarm tab. XMLSververInfo is held on the window and reaches the control only when
 * SetupDataFromXML is called.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CALRIVEX.control.GUI.FMPanel.FaceMatching;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.Pages;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.Utilitys;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.UserControls;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Interaction logic for FMWindow.xaml
    /// </summary>
	public partial class FMWindow : ucDateTimeContainWindow, IFaceMatchingBase
    {
        /// <summary>
        /// Raised from uc_Face through PageView_VideoControl, so subscribers receive this window as
        /// sender instead of the inner control.
        /// </summary>
        public event VideoControlEventHandler VideoControl;
        public event EventHandler<UCFaceMatchingBase.AlarmNoticeEventArgs> FaceMatchingAlarmEvent;

        /// <summary>
        /// Stored here only; it reaches uc_Face when SetupDataFromXML copies it across.
        /// </summary>
        public CALRIVEX.Lib.XML.XMLServerInfo XMLSververInfo { get; set; }

        /// <summary>
        /// These four properties hold no state of their own: every read and write goes straight to
        /// uc_Face.
        /// </summary>
        public bool AlarmAutoChange
        {
            get { return (this.uc_Face.AlarmAutoChange); }
            set { this.uc_Face.AlarmAutoChange = value; }
        }

        public bool SimilarityVisibled
        {
            get { return (this.uc_Face.SimilarityVisibled); }
            set { this.uc_Face.SimilarityVisibled = value; }
        }

        public bool ReportPageVisibled
        {
            get { return (this.uc_Face.ReportPageVisibled); }
            set { this.uc_Face.ReportPageVisibled = value; }
        }

        public int StartPage
        {
            get { return (this.uc_Face.StartPage); }
            set { this.uc_Face.StartPage = value; }
        }

        /// <summary>
        /// The event hookups come after InitializeComponent because uc_Face is created from the
        /// XAML there.
        /// </summary>
        public FMWindow() : base()
        {
            this.InitializeComponent();
            this.uc_Face.VideoControl += new VideoControlEventHandler(PageView_VideoControl);
            this.uc_Face.FaceMatchingAlarmEvent += new EventHandler<UCFaceMatchingBase.AlarmNoticeEventArgs>(uc_Face_FaceMatchingAlarmEvent);
        }

        /// <summary>
        /// The base window's culture is set first, then the hosted control receives the same
        /// language code.
        /// </summary>
        public void SetCulture(int langType)
        {
            base.SetCulture(langType);
            this.uc_Face.SetCulture(langType);
        }

        /// <summary>
        /// Same order as SetCulture: the window's own date and time display first, then the
        /// control's.
        /// </summary>
        public void SetDayFormat(int dayType, int timeType)
        {
            base.SetDayFormat(dayType, timeType);
            this.uc_Face.SetDayFormat(dayType, timeType);
        }

        public void SetFaceData(Dictionary<string, int> setting)
        {
            this.uc_Face.SetFaceData(setting);
        }

        /// <summary>
        /// The info is assigned before the control's setup runs, so the setup works with the
        /// window's current value rather than whatever the control held before.
        /// </summary>
        public void SetupDataFromXML()
        {
            this.uc_Face.XMLSververInfo = this.XMLSververInfo;
            this.uc_Face.SetupDataFromXML();
        }

        /// <summary>
        /// Hides rather than closes, so the window and the control's state stay alive for the next
        /// Show. Exceptions from hiding are caught here and not passed to the caller.
        /// </summary>
        public void Close()
        {
            try
            {
                this.OpeClose();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Restoring from minimized counts as a reshow. A minimized but visible window still gets
        /// its calendar refreshed, while an already visible normal window is only activated.
        /// </summary>
        public void Show(bool def, int settingWidth)
        {
            bool isReshow = false;
            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
                isReshow = true;
            }
            if (this.Visibility != Visibility.Visible || isReshow)
            {
                //Show or ReshowのときはCalendarの最新化
                this.uc_Face.InitCalendar();
            }
            this.Activate();
            this.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// When the window is minimized, the first block restores and shows it and switches to the
        /// alarm tab with StartPage reset to 0. Because isReshow is then true, the second block
        /// also runs, refreshing the calendar and repeating the activation and tab switch. A
        /// hidden, non-minimized window takes only the second block, and a visible, non-minimized
        /// one is left as it is.
        /// </summary>
        public void ShowByAlarm(bool def, int settingWidth)
        {
            bool isReshow = false;
            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
                isReshow = true;

                this.Activate();
                if (this.Visibility != Visibility.Visible)
                {
                    this.Visibility = Visibility.Visible;
                }

                // StartPage is written only when it differs, so uc_Face is not set again with the
                // value it already has.
                if (this.StartPage != 0)
                {
                    this.StartPage = 0;
                }
                this.SelectAlarmTab();
            }
            if (this.Visibility != Visibility.Visible || isReshow)
            {
                //Show or ReshowのときはCalendarの最新化
                this.uc_Face.InitCalendar();

                this.Activate();
                this.Visibility = Visibility.Visible;

                if (this.StartPage != 0)
                {
                    this.StartPage = 0;
                }
                this.SelectAlarmTab();
            }
        }

        /// <summary>
        /// Unlike ShowByAlarm, the calendar is refreshed only when the window was hidden; restoring
        /// from minimized alone does not refresh it, and the alarm tab is selected on every call.
        /// </summary>
        public void ShowByAlarmListClick(bool def, int settingWidth)
        {
            if (this.Visibility != Visibility.Visible)
            {
                //Show or ReshowのときはCalendarの最新化
                this.uc_Face.InitCalendar();
                this.Visibility = Visibility.Visible;
            }

            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
            this.Activate();
            this.SelectAlarmTab();
        }

        public void SetWidth(double wd, bool def)
        {
        }

        /// <summary>
        /// Failures in the control's tab switch go to ExceptionAfterProc instead of propagating to
        /// the caller.
        /// </summary>
        public void SelectAlarmTab()
        {
            try
            {
                this.uc_Face.SelectAlarmTab();
            }
            catch (Exception ex)
            {
                ExceptionAfterProc.AfterProc(ex);
            }
        }

        public void Dispose()
        {
            this.uc_Face.Dispose();
        }

        /// <summary>
        /// On failure the exception goes to ExceptionAfterProc and the event args are marked
        /// handled, so the caller sees the click as processed.
        /// </summary>
        public void ThisFaceTo1Click(object sender, TimelineIconContextMenuEventArgs e)
        {
            try
            {
                this.uc_Face.ThisFaceTo1Click(sender, e);
            }
            catch (Exception ex)
            {
                ExceptionAfterProc.AfterProc(ex);
                e.Handled = true;
            }
        }

        public void ThisFaceTo2Click(object sender, TimelineIconContextMenuEventArgs e)
        {
            try
            {
                this.uc_Face.ThisFaceTo2Click(sender, e);
            }
            catch (Exception ex)
            {
                ExceptionAfterProc.AfterProc(ex);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Setting e.Cancel before OpeClose keeps the close cancelled even if hiding throws, so the
        /// window instance stays reusable.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (e != null)
            {
                try
                {
                    e.Cancel = true;
                    this.OpeClose();
                }
                catch
                { }
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Re-raised only when there is a subscriber, with the sender replaced by this window.
        /// </summary>
        void uc_Face_FaceMatchingAlarmEvent(object sender, UCFaceMatchingBase.AlarmNoticeEventArgs e)
        {
            if (this.FaceMatchingAlarmEvent != null)
            {
                this.FaceMatchingAlarmEvent(this, e);
            }
        }

        void PageView_VideoControl(object sender, clsVideoControlEventArgs e)
        {
            if (this.VideoControl != null)
            {
                this.VideoControl(this, e);
            }
        }

        /// <summary>
        /// Shared by Close and Window_Closing so that both end in the same hide.
        /// </summary>
        private void OpeClose()
        {
            this.Hide();
        }
    }
}
