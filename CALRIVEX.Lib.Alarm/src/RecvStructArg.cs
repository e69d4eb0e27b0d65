/*
 * Event arguments that pass a list of alarm records to handlers.
 */
using System;
using System.Collections.Generic;

namespace CALRIVEX.Lib.Alarm
{
    public class RecvStructArg : EventArgs
    {
        private List<AlarmData> _myAlarmDataList;

        /// <summary>
        /// ea is ignored; the list reference is kept as passed, not copied.
        /// </summary>
        public RecvStructArg(EventArgs ea, List<AlarmData> myAlarmDataList)
        {
            _myAlarmDataList = myAlarmDataList;
        }

        public List<AlarmData> MyAlarmDataList
        {
            get
            {
                return _myAlarmDataList;
            }
        }
    }
}
