/*
 * Plain data holders for the timeline: TLAlarmDate groups an untyped alarm-date list, a mode, a
 * host and TLRecRddDate entries, each pairing a timestamp with camLID.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CALRIVEX.control.GUI.PBPanel
{
    /// <summary>
    /// タイムライン用アラーム日時情報
    /// </summary>
    internal class TLAlarmDate
    {
        public ArrayList AlarmDateList;
        public int mode;
        public string host;
        public List<TLRecRddDate> RecRddDateList;
    }

    /// <summary>
    /// タイムライン用録画日時情報
    /// </summary>
    internal class TLRecRddDate
    {
        public DateTime dttm;
        public int camLID;
    }
}
