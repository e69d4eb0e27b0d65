using System;
using System.Collections.Generic;
using CALRIVEX.Lib.WriteLog;

namespace CALRIVEX.Lib.Common
{
    /// <summary>
    /// A message from a panel or window: one text (a changed registry value name, a log line, an
    /// event name), a batch of names, and the log level for log lines.
    /// </summary>
    public class RecvArg : EventArgs
    {
        private readonly List<string> _myMesList;

        public RecvArg(EventArgs e, string mes)
            : this(e, mes, LogLevel.INFO)
        {
        }

        public RecvArg(EventArgs e, string mes, LogLevel level)
        {
            MyMes = mes;
            LogLevel = level;
            _myMesList = new List<string>();
        }

        public RecvArg(EventArgs e, List<string> mesList)
            : this(e, null, LogLevel.INFO)
        {
            _myMesList.AddRange(mesList);
        }

        public string MyMes { get; private set; }

        public LogLevel LogLevel { get; private set; }

        /// <summary>Names sent as one batch (empty when the message carries only MyMes).</summary>
        public List<string> MyMesList
        {
            get { return _myMesList; }
        }
    }

    /// <summary>
    /// An alarm as the alarm list shows it.
    /// </summary>
    public class AlarmSt
    {
        public int AlarmID { get; set; }
        public int AlarmSrcID { get; set; }
        public int srcType { get; set; }
        public int srcDevType { get; set; }
    }

    /// <summary>
    /// An alarm number of a unit, as the alarm-log search asks for it.
    /// </summary>
    public class globalAlarmid
    {
        public int unit_id { get; set; }
        public int alarmid { get; set; }
    }

    /// <summary>
    /// The alarm an alarm button belongs to.
    /// </summary>
    public class AlarmItemEventArgs : EventArgs
    {
        public AlarmItemEventArgs(AlarmSt mine)
        {
            MINE = mine;
        }

        public AlarmSt MINE { get; private set; }
    }

    /// <summary>
    /// A click of a button of the right panel; for alarm buttons the action ("Ack", "Reset",
    /// "AllReset", "Suspend", "Select", "Release", "Armed") and the alarm.
    /// </summary>
    public class MyClickArgs : EventArgs
    {
        public MyClickArgs(AlarmItemEventArgs ea, string almState)
        {
            myEa = ea;
            myAlmState = almState;
        }

        public AlarmItemEventArgs myEa { get; private set; }

        public string myAlmState { get; private set; }
    }

    /// <summary>
    /// Control code of a sequence or audio button, as the matrix unit takes it.
    /// </summary>
    public class ControlCode : EventArgs
    {
        public ControlCode(short code)
        {
            this.code = code;
        }

        public short code { get; private set; }
    }

    /// <summary>
    /// Sequence (tour, group sequence) control codes.
    /// </summary>
    public enum ControlCodeList : short
    {
        StopCtl = 1,
        PauseCtl = 2,
        RestartCtl = 3,
        If2StopCtl = 4,
        If2Stop2Ctl = 5,
        If2RestartCtl = 6,
    }
}
