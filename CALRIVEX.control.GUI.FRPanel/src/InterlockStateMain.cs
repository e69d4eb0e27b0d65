using System;

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CALRIVEX.Lib.XML;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// InterlockStateMain.xaml Interaction logic
    /// </summary>
    public partial class InterlockStateMain : UserControl
    {
        //For Log-Output
        public event EventHandler onLogOutput;

        /// <summary>
        /// Intend to pass LogStr onLogOutput event to log window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InterStsCtl_onLogOutput(object sender, EventArgs e)
        {
            // The log text travels as the sender, not in the EventArgs. A sender that is not a
            // string throws InvalidCastException here.
            LogOutPut((string)sender);
        }

        /// <summary>
        /// Pass LogStr onLogOutput event.
        /// </summary>
        /// <param name="logMes">Log string from child controller.</param>
        private void LogOutPut(string logMes)
        {
            if (onLogOutput != null)
            {
                // The message is forwarded the same way, as the sender with null args, so
                // listeners must cast the sender to string.
                onLogOutput(logMes, null);
            }
        }

        /// <summary>
        /// InterlockStateMain constructor.
        /// Initial InterlockStateMain window.
        /// </summary>
        public InterlockStateMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// UpdateActiveInterlockings function.
        /// Intend to update ActiveInterlockings for updateing Grid of InteralStsCtl.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool UpdateActiveInterlockings(ActiveInterlockingsChangedEventArgs e)
        {
            return InterStsCtl.UpdateActiveInterlockings(e);
        }

        /// <summary>
        /// Show FRpanel panel function.
        /// </summary>
        /// <param name="isVisible">True for show, false for hide</param>
        public void DisplayWindow(bool isVisible)
        {
            // The host is always made visible, even on hide. Hiding is left to the inner control's
            // close animation.
            this.Visibility = Visibility.Visible;
            if (isVisible)
            {
                // Opening animates only from a hidden state, so repeated show calls do not restart
                // the animation.
                if (InterStsCtl.Visibility != Visibility.Visible)
                {
                    InterStsCtl.Visibility = Visibility.Visible;
                    InterStsCtl.PanelOpenAnimation();
                }
            }
            else
            {
                // The close animation runs on every hide call, even if the table is already
                // hidden.
                InterStsCtl.PanelCloseAnimation();
            }
        }

        public void ClearTable(int unitID)
        {
            InterStsCtl.ClearTable(unitID);
        }

        public void SetDayFormat(int DayType, int TimeType)
        {
            string sDayType = null;
            string sTimeType = null;

            switch(DayType)
            {
                case 0: //<PU type="" text="dd/MM/yyyy" image="" />
                    sDayType = "dd/MM/yyyy";
                    break;

                case 1: //<PU type="" text="dd/MMM/yyyy" image="" />
                    sDayType = "dd/MMM/yyyy";
                    break;

                case 2: //<PU type="" text="MM/dd/yyyy" image="" />
                    sDayType = "MM/dd/yyyy";
                    break;

                case 3: //<PU type="" text="MMM/dd/yyyy" image="" />
                    sDayType = "MMM/dd/yyyy";
                    break;

                case 4://<PU type="" text="yyyy/MM/dd" image="" />
                    sDayType = "yyyy/MM/dd";
                    break;
            }

            switch (TimeType)
            {
                case 0: //<PU type="" text="HH:mm:ss" image="" />
                    sTimeType = "HH:mm:ss";
                    break;

                case 1: //<PU type="" text="hh:mm:ss tt" image="" />
                    sTimeType = "hh:mm:ss tt";
                    break;
            }

            // An out-of-range DayType or TimeType leaves the previous DayFormat unchanged.
            if((sDayType != null) && (sTimeType != null))
            {
                // For example, DayType 4 and TimeType 1 give "yyyy/MM/dd    hh:mm:ss tt", with
                // four spaces between date and time.
                InterStsCtl.DayFormat = sDayType + "    " + sTimeType;
            }
        }

        public void setCulture(int langType)
        {
            InterStsCtl.LangType = langType;
        }

        public void SetWidth(double wd)
        {
            InterStsCtl.SetWidth(wd);
        }
    }
}
