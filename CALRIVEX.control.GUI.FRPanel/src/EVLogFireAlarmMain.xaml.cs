/*
 * Wraps the fire alarm log control EvFireAlarmCtl in a user control that passes settings and
 * commands down to it and re-raises its events upward with itself as the sender. Configuration
 * comes in through XML_INFO, SetupDataFromXML, SetDayFormat and setCulture, and log content comes
 * in through UpdateLog. Button enablement, width, search labels and clearing are also handed
 * straight to the inner control. In the other direction, log messages, video requests, download
 * requests and download cancels are each turned into this control's own event. Showing and hiding
 * keep this control visible and leave the animation to the inner control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using CALRIVEX.Lib.XML;
using BRARINIA.ZENRELIA.G3.Deviation;
using BRARINIA.ZENRELIA.IMsgDev;

namespace CALRIVEX.control.GUI.FRPanel
{
    public partial class EVLogFireAlarmMain : System.Windows.Controls.UserControl
    {
        # region ### Methods ###

        /// <summary>
        /// Server information for the inner control; set it before calling SetupDataFromXML,
        /// because the value is copied only at that call and later changes do not reach the inner
        /// control.
        /// </summary>
        public CALRIVEX.Lib.XML.XMLServerInfo XML_INFO { get; set; }

        public void SetupDataFromXML()
        {
            // Assigned before the inner setup runs so that the inner control reads this value
            // during its own SetupDataFromXML.
            EvFireAlarmCtl.XML_INFO = XML_INFO;
            EvFireAlarmCtl.SetupDataFromXML();
        }

        # endregion ### Methods ###

        public EVLogFireAlarmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Uses the sender itself as the message text; the cast throws InvalidCastException if the
        /// sender is not a string, so the event must be raised with the message as sender.
        /// </summary>
        private void EvFireAlarmCtl_onLogOutput(object sender, EventArgs e)
        {
            LogOutPut((string)sender);
        }
        private void LogOutPut(String logMes)
        {
            // The message goes out as the sender with null arguments, so subscribers read the text
            // from sender, the same way it arrived.
            onLogOutput?.Invoke(logMes, null);
        }

        public event EventHandler onLogOutput = null;

        //Video Control Event Handler
        public delegate void VideoControlEventHandler(object sender, VideoControlEventArgs e);
        public event VideoControlEventHandler VideoControl = null;

        /// <summary>
        /// Raised again through OnVideoControl, so subscribers see this wrapper as the source and
        /// not the inner control.
        /// </summary>
        private void SRC_VideoControl(object sender, VideoControlEventArgs e)
        {
            VideoControlEventArgs eVideo = e as VideoControlEventArgs;

            OnVideoControl(eVideo);
        }

        /// <summary>
        /// FR Download Control Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void FRDownloadControlEventHandler(object sender, FRDownloadParamEventArgs e);
        public event FRDownloadControlEventHandler FRDownloadControl = null;

        /// <summary>
        /// Raised again through OnFRDownloadControl with the same argument object, and this wrapper
        /// as the sender.
        /// </summary>
        private void SRC_FRDownloadControl(object sender, FRDownloadParamEventArgs e)
        {
            FRDownloadParamEventArgs eDownload = e as FRDownloadParamEventArgs;

            OnFRDownloadControl(eDownload);
        }

        /// <summary>
        /// The incoming arguments are dropped, so subscribers always receive EventArgs.Empty.
        /// </summary>
        private void EvFireAlarmCtl_FRDownloadCancel(object sender, EventArgs e)
        {
            OnFRDownloadCancel(EventArgs.Empty);
        }

        /// <summary>
        /// Raised only when there is at least one subscriber; with none, the request is ignored.
        /// </summary>
        protected virtual void OnFRDownloadControl(FRDownloadParamEventArgs e)
        {
            if (FRDownloadControl != null)
                FRDownloadControl(this, e);
        }

        protected virtual void OnVideoControl(VideoControlEventArgs e)
        {
            if (VideoControl != null)
                VideoControl(this, e);
        }

        /// <summary>
        /// Notify cancel to download forensic information
        /// </summary>
        /// <param name="e"></param>
        public event EventHandler FRDownloadCancel = null;
        protected virtual void OnFRDownloadCancel(EventArgs e)
        {
            if (FRDownloadCancel != null)
                FRDownloadCancel(this, e);
        }

        /// <summary>
        /// 対象の表示・非表示を設定する
        /// </summary>
        /// <param name="isVisible">表示=True,非表示=False</param>
        public void DisplayWindow(bool isVisible)
        {
            // Set on every call, including hide requests: hiding is done by the inner control's
            // close animation, and this wrapper stays visible.
            this.Visibility = Visibility.Visible;
            if (isVisible == true)
            {
                // The open animation runs only when the inner control was not already visible, so
                // a repeated show call does not restart it.
                if (EvFireAlarmCtl.Visibility != Visibility.Visible)
                {
                    EvFireAlarmCtl.Visibility = Visibility.Visible;
                    EvFireAlarmCtl.PanelOpenAnimation();
                }
            }
            else
            {
                // Runs on every hide request, whatever the inner control's current visibility.
                EvFireAlarmCtl.PanelCloseAnimation();
            }
        }

        /// <summary>
        /// Set Day Format
        /// </summary>
        /// <param name="DayType"></param>
        /// <param name="TimeType"></param>
        public void SetDayFormat(int DayType, int TimeType)
        {
            String sDayFormat = null;
            String sTimeFormat = null;

            // A DayType that matches no case leaves sDayFormat null.
            switch (DayType)
            {
                case (int)CALRIVEX.GUI.SPC.SPC.eDayType.DD_MM_YYYY:
                    sDayFormat = "dd/MM/yyyy";
                    break;
                case (int)CALRIVEX.GUI.SPC.SPC.eDayType.DD_MMM_YYYY:
                    sDayFormat = "dd/MMM/yyyy";
                    break;
                case (int)CALRIVEX.GUI.SPC.SPC.eDayType.MM_DD_YYYY:
                    sDayFormat = "MM/dd/yyyy";
                    break;
                case (int)CALRIVEX.GUI.SPC.SPC.eDayType.MMM_DD_YYYY:
                    sDayFormat = "MMM/dd/yyyy";
                    break;
                case (int)CALRIVEX.GUI.SPC.SPC.eDayType.YYYY_MM_DD:
                    sDayFormat = "yyyy/MM/dd";
                    break;
                default:
                    break;
            }

            // The int is cast to the enum; any value other than TIME_24 or TIME_12 leaves
            // sTimeFormat null.
            switch ((CALRIVEX.GUI.SPC.SPC.eTimeType)TimeType)
            {
                case CALRIVEX.GUI.SPC.SPC.eTimeType.TIME_24:
                    sTimeFormat = "HH:mm:ss";
                    break;
                case CALRIVEX.GUI.SPC.SPC.eTimeType.TIME_12:
                    sTimeFormat = "hh:mm:ss tt";
                    break;
                default:
                    break;
            }

            // Both parts must be recognised, otherwise the inner control keeps its previous
            // DayFormat; for example DD_MMM_YYYY with TIME_12 gives "dd/MMM/yyyy    hh:mm:ss tt",
            // with four spaces between date and time.
            if (sDayFormat != null && sTimeFormat != null)
            {
                this.EvFireAlarmCtl.DayFormat = sDayFormat + "    " + sTimeFormat;
            }
        }

        public void setCulture(int langType)
        {
            // Stored on the inner control unchanged, with no range check here.
            EvFireAlarmCtl.LangType = langType;
        }

        /// <summary>
        /// Clear search element
        /// </summary>
        public void ClearDisplay()
        {
            EvFireAlarmCtl.ClearDisplay();
        }

        public void DisplaySearchInfo(System.Windows.Visibility visi)
        {
            // The base label and the info label are switched together so they always share one
            // visibility.
            EvFireAlarmCtl.lblInfoBase.Visibility = visi;
            EvFireAlarmCtl.lblInfo.Visibility = visi;
        }

        /// <summary>
        /// Update log
        /// </summary>
        /// <param name="iLogKind">log kind (fire alarm or general)</param>
        /// <param name="iCount">number of item</param>
        /// <param name="strXML">resulted xml</param>
        public void UpdateLog(int iLogKind, int iCount, string strXML)
        {
            // Passed on unchanged; iCount and strXML are not checked at this level.
            EvFireAlarmCtl.UpdateLog(iLogKind, iCount, strXML);
        }

        /// <summary>
        /// Set enable for Copy to CD or DVD
        /// </summary>
        /// <param name="bEnable">Enable or not</param>
        public void SetDLBtnEnabled(bool bEnable)
        {
            EvFireAlarmCtl.SetDLBtnEnabled(bEnable);
        }

        /// <summary>
        /// Set enable for Cancel Downloading forensic
        /// </summary>
        /// <param name="bEnable">Enable or not</param>
        public void SetDLCancelBtnEnabled(bool bEnable)
        {
            EvFireAlarmCtl.SetDLCancelBtnEnabled(bEnable);
        }

        public void SetBurnToCDEnabled(bool bEnable)
        {
            EvFireAlarmCtl.SetBurnToCDEnabled(bEnable);
        }

        /// <summary>
        /// パネル幅のセット
        /// </summary>
        /// <param name="wd">パネルの幅</param>
        public void SetWidth(double wd)
        {
            // Only the inner control is resized; this wrapper's own Width is not set here.
            this.EvFireAlarmCtl.SetWidth(wd);
        }
    }
}
