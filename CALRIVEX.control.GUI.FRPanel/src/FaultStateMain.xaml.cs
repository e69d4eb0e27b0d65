/*
 * Wraps the FStCtl control, forwarding setup, fault updates, table clearing, visibility, date
 * format, language and width calls to it. It re-raises FStCtl's fault, video and log events to
 * outside listeners. XML_INFO must be assigned before SetupDataFromXML, which hands it to FStCtl.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// Interaction logic for FaultStateMain.xaml
    /// </summary>
    public partial class FaultStateMain : UserControl
    {
        /// <summary>
        /// FaultControl and VideoControl are re-raised with this control, not FStCtl, as sender, so
        /// listeners never see the inner control.
        /// </summary>
        public delegate void FaultControlEventHandler(Object sender, FaultControlEventArgs e);
        public event FaultControlEventHandler FaultControl;

        public delegate void VideoControlEventHandler(Object sender, VideoControlEventArgs e);
        public event VideoControlEventHandler VideoControl;

        /// <summary>
        /// The log message string is passed as the sender, and the EventArgs is null.
        /// </summary>
        public event EventHandler onLogOutput;

        public XMLServerInfo XML_INFO { get; set; }

        public void SetupDataFromXML() {
            // The XML info is copied into FStCtl before its setup runs, so the setup reads the
            // value assigned here.
            FStCtl.XML_INFO = XML_INFO;
            FStCtl.SetupDataFromXML();
        }

        public void ClearTable(int unitID) {
            FStCtl.ClearTable(unitID);
        }

        public FaultStateMain()
        {
            InitializeComponent();
        }

        private void FStCtl_onLogOutput(object sender, EventArgs e)
        {
            // The sender must be a string, or this cast throws InvalidCastException.
            LogOutPut((string)sender);
        }
        private void LogOutPut(string logMes)
        {
            if (onLogOutput != null) onLogOutput(logMes, null);
        }
        private void FStCtl_VideoControl(object sender, VideoControlEventArgs e)
        {
            OnVideoControl(e);
        }

        private void FStCtl_FaultControl(object sender, FaultControlEventArgs e)
        {
            OnFaultContro(e);
        }

        protected virtual void OnFaultContro(FaultControlEventArgs e)
        {
            if (FaultControl != null)
                FaultControl(this, e);
        }

        protected virtual void OnVideoControl(VideoControlEventArgs e)
        {
            if (VideoControl != null)
                VideoControl(this, e);
        }

        public bool UpdateFault(FaultListChangedEventArgs e)
        {
            return FStCtl.UpdateFault(e);
        }

        public void DisplayWindow(bool isVisible)
        {
            // The outer control becomes visible even when hiding, so the inner panel's close
            // animation can still be seen.
            this.Visibility = System.Windows.Visibility.Visible;
            if (isVisible)
            {
                // The open animation plays only when the panel was not already visible, so
                // repeated show calls do not replay it.
                if (FStCtl.Visibility != System.Windows.Visibility.Visible)
                {
                    FStCtl.Visibility = System.Windows.Visibility.Visible;
                    FStCtl.PanelOpenAnimation();
                }
            }
            else
            {
                FStCtl.PanelCloseAnimation();
            }
        }

        public void SetDayFormat(int DayType, int TimeType)
        {
            string dayStr = null;
            string timeStr = null;
            // For example, DayType 4 and TimeType 1 give "yyyy/MM/dd    hh:mm:ss tt".
            switch (DayType)
            {
                case 0:
                    dayStr = "dd/MM/yyyy";
                    break;
                case 1:
                    dayStr = "dd/MMM/yyyy";
                    break;
                case 2:
                    dayStr = "MM/dd/yyyy";
                    break;
                case 3:
                    dayStr = "MMM/dd/yyyy";
                    break;
                case 4:
                    dayStr = "yyyy/MM/dd";
                    break;
            }

            switch (TimeType)
            {
                case 0:
                    timeStr = "HH:mm:ss";
                    break;
                case 1:
                    timeStr = "hh:mm:ss tt";
                    break;
            }

            // If either type is outside its cases, its string stays null and DayFormat keeps its
            // previous value.
            if (dayStr != null && timeStr != null)
            {
                FStCtl.DayFormat = dayStr + "    " + timeStr;
            }
        }

        public void setCulture(int langType)
        {
            FStCtl.LangType = langType;
        }

        public void SetWidth(double wd)
        {
            FStCtl.SetWidth(wd);
        }
        
    }
}
