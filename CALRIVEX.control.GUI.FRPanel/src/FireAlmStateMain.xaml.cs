/*
 * Relays between the outer panel and SRC in both directions. Events from SRC are raised again from
 * this control, with this control as sender. Alarm updates, visibility, date and time format,
 * language and width go down to SRC. Log text arrives from SRC as the sender object and leaves the
 * same way through onLogOutput.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// FireAlmStateMain.xaml에 대한 상호 작용 논리 <br/>
    /// 화재상황판
    /// </summary>
    public partial class FireAlmStateMain : UserControl
    {
        /// <summary>
        /// 화재상황판
        /// </summary>
        public FireAlmStateMain()
        {
            InitializeComponent();
        }

        private void SRC_VideoControl(object sender, VideoControlEventArgs e)
        {
            this.OnVideoControl(e);
        }

        private void SRC_FireAlarmControl(object sender, FireAlarmControlEventArgs e)
        {
            this.OnFireAlarmControl(e);
        }

        private void SRC_onLogOutput(object sender, EventArgs e)
        {
            // The log text travels in the sender slot, so a sender that is not a string throws an
            // InvalidCastException here.
            LogOutPut((string)sender);
        }

        void LogOutPut(string logMes)
        {
            if (onLogOutput != null)
            {
                // The message is raised as the sender with null event args, the same shape
                // SRC_onLogOutput receives.
                onLogOutput(logMes, null);
            }
        }

        protected virtual void OnFireAlarmControl(FireAlarmControlEventArgs e)
        {
            // Subscribers get this control as sender, not SRC, so they only ever see the outer
            // panel.
            if (FireAlarmControl != null)
                FireAlarmControl(this, e);
        }
        protected virtual void OnVideoControl(VideoControlEventArgs e)
        {
            if (VideoControl != null)
                VideoControl(this, e);
        }

        public bool UpdateAlarm(AlarmListChangedEventArgs e)
        {
            // The result comes straight from SRC; this control adds no logic of its own.
            return SRC.UpdateAlarm(e);
        }

        public bool UpdateAlarm(AlarmFireExEventArgs e)
        {
            return SRC.UpdateAlarm(e);
        }

        public void DisplayWindow(bool isVisible)
        {
            // The outer control is made visible even on a close request, so SRC can play its close
            // animation inside a visible parent.
            this.Visibility = System.Windows.Visibility.Visible;
            if (isVisible)
            {
                // The open animation runs only when SRC was not already visible, so repeated show
                // calls do not restart it.
                if (SRC.Visibility != System.Windows.Visibility.Visible)
                {
                    SRC.Visibility = System.Windows.Visibility.Visible;
                    SRC.PanelOpenAnimation();
                }
            }
            else
            {
                // SRC's Visibility is not set here; hiding it is left to PanelCloseAnimation.
                SRC.PanelCloseAnimation();
            }
        }

        /// <summary>
        /// Day Format과 Time 형식을 Set함.
        /// </summary>
        /// <param name="DayType"></param>
        /// <param name="TimeType"></param>
        public void SetDayFormat(int DayType, int TimeType)
        {
            //dd/MM/yyyy    HH:mm:ss
            //DayType, 0 -> dd/MM/yyyy,  1 -> dd/MMM/yyyy, 2 -> MM/dd/yyyy, 3 -> MMM/dd/yyyy, 4 -> yyyy/MM/dd
            //TimeType, 0 -> HH:mm:ss,  1 -> hh:mm:ss tt
            string day = null;
            string time = null;
            switch (DayType)
            {
                case 0:
                    day = "dd/MM/yyyy";
                    break;
                case 1:
                    day = "dd/MMM/yyyy";
                    break;
                case 2:
                    day = "MM/dd/yyyy";
                    break;
                case 3:
                    day = "MMM/dd/yyyy";
                    break;
                case 4:
                    day = "yyyy/MM/dd";
                    break;
            }
            switch (TimeType)
            {
                case 0:
                    time = "HH:mm:ss";
                    break;
                case 1:
                    time = "hh:mm:ss tt";
                    break;
            }
            // A DayType outside 0–4 or a TimeType outside 0–1 leaves one part null, and
            // SRC.DayFormat keeps its old value. For example, DayType 4 with TimeType 1 gives
            // "yyyy/MM/dd    hh:mm:ss tt".
            if (day != null && time != null)
            {
                SRC.DayFormat = day + "    " + time;
            }
        }

        public void setCulture(int langType)
        {
            // langType goes to SRC as it is, with no range check here.
            SRC.LangType = langType;
        }

        public void SetWidth(double wd)
        {
            SRC.SetWidth(wd);
        }

    }
}
