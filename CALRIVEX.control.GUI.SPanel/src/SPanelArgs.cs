using System;
using System.Collections;
using System.Collections.Generic;
using CALRIVEX.Lib.ipropsapi;

namespace CALRIVEX.control.GUI.SPanel
{
    /// <summary>A recording search: the recorders to ask (with their cameras) and the unit searched.</summary>
    public class onSearchEventArg : EventArgs
    {
        public onSearchEventArg(List<SearchDevice> myList, short unitID)
        {
            this.myList = myList;
            UnitID = unitID;
        }

        public List<SearchDevice> myList { get; private set; }

        public short UnitID { get; private set; }
    }

    /// <summary>An alarm-log search: the alarms (globalAlarmid, ordered by unit) and the time range.</summary>
    public class onAlarmlogEventArg : EventArgs
    {
        public ArrayList alarmid { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
    }

    /// <summary>An operation-log search; an empty list leaves that condition out.</summary>
    public class onOperationlogEventArg : EventArgs
    {
        public ArrayList opetypelist { get; set; }
        public ArrayList operatorlist { get; set; }
        public ArrayList clientlist { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
    }

    /// <summary>The kind of search chosen (recordings when both are false).</summary>
    public class onSearchTypeTagEventArg : EventArgs
    {
        public bool isAlarmLog { get; set; }
        public bool isOpeLog { get; set; }
    }

    /// <summary>The result list of a kind of search is to be shown or hidden.</summary>
    public class VisibleChangeArgs : EventArgs
    {
        public bool IsAlarmlog { get; set; }
        public bool IsOpelog { get; set; }
        public bool IsResultVisible { get; set; }
    }
}
