/*
 * Wraps the interlock event log control EvIngerlockCtl, passing display commands, date and time
 * format, language, log content, search label visibility and width down to it. Unlike the other
 * log wrappers, it forwards no server information, download or video events; the only event it
 * relays upward is the log message. Show and hide requests keep the wrapper visible and leave the
 * open and close animations to the inner control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using BRARINIA.ZENRELIA.G3.Deviation;
using System.Windows.Media.Effects;
using System.Windows.Forms.Integration;

namespace CALRIVEX.control.GUI.FRPanel
{
    public partial class EVLogInterlockMain : System.Windows.Controls.UserControl
    {
        public EVLogInterlockMain()
        {
            InitializeComponent();
        }

        #region Event

        private void EvIngerlockCtl_onLogOutput(object sender, EventArgs e)
        {
            // The sender is the message text; a sender that is not a string causes
            // InvalidCastException in the cast.
            LogOutPut((string)sender);
        }
        private void LogOutPut(String logMes)
        {
            // Re-raised with the message as sender and null arguments, so listeners read the text
            // from sender.
            onLogOutput?.Invoke(logMes, null);
        }

        public event EventHandler onLogOutput = null;
        #endregion
        /// <summary>
        /// 対象の表示・非表示を設定する
        /// </summary>
        /// <param name="isVisible">表示=True,非表示=False</param>
        public void DisplayWindow(bool isVisible)
        {
            // Applied on hide requests too; hiding is done only by the inner control's close
            // animation.
            this.Visibility = Visibility.Visible;
            if (isVisible == true)
            {
                // Prevents the open animation from restarting when the inner control is already
                // visible.
                if (EvIngerlockCtl.Visibility != Visibility.Visible)
                {
                    EvIngerlockCtl.Visibility = Visibility.Visible;
                    EvIngerlockCtl.PanelOpenAnimation();
                }
            }
            else
            {
                // The close animation starts on every hide request.
                EvIngerlockCtl.PanelCloseAnimation();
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

            // If no case matches, sDayFormat stays null and the format is not applied.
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

            // Values other than TIME_24 and TIME_12 leave sTimeFormat null.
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

            // Applied only when both parts are known; YYYY_MM_DD with TIME_12 gives "yyyy/MM/dd
            // hh:mm:ss tt", otherwise the old DayFormat remains.
            if (sDayFormat != null && sTimeFormat != null)
            {
                this.EvIngerlockCtl.DayFormat = sDayFormat + "    " + sTimeFormat;
            }
        }

        public void setCulture(int langType)
        {
            EvIngerlockCtl.LangType = langType;
        }

        /// <summary>
        /// Clear search element
        /// </summary>
        public void ClearDisplay()
        {
            EvIngerlockCtl.ClearDisplay();
        }

        public void DisplaySearchInfo(System.Windows.Visibility visi)
        {
            EvIngerlockCtl.lblInfoBase.Visibility = visi;
            // Both labels share the visibility passed in.
            EvIngerlockCtl.lblInfo.Visibility = visi;
        }

        /// <summary>
        /// Update log
        /// </summary>
        /// <param name="iLogKind">log kind (fire alarm or general)</param>
        /// <param name="iCount">number of item</param>
        /// <param name="strXML">resulted xml</param>
        public void UpdateLog(int iLogKind, int iCount, string strXML)
        {
            // Forwarded unchanged to the inner control.
            EvIngerlockCtl.UpdateLog(iLogKind, iCount, strXML);
        }

        /// <summary>
        /// パネル幅のセット
        /// </summary>
        /// <param name="wd">パネルの幅</param>
        public void SetWidth(double wd)
        {
            // Only the inner control's width changes.
            this.EvIngerlockCtl.SetWidth(wd);
        }
    }
}
