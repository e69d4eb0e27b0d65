/*
 * Event data for one alarm log entry: an integer kind, address and zone strings, and start and end
 * times, all publicly settable.
 */
using System;

namespace CALRIVEX.control.GUI.FRPanel
{
    public class FRSAlarmlogEventArg : EventArgs
    {
        public Int32 skind
        {
            set;
            get;
        }
        public String addr
        {
            set;
            get;
        }
        public String zone
        {
            set;
            get;
        }
        public DateTime startTime
        {
            set;
            get;
        }
        /// <summary>
        /// Nothing checks this against startTime; if never set it stays DateTime.MinValue.
        /// </summary>
        public DateTime endTime
        {
            set;
            get;
        }
    }
}
