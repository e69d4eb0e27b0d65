using System;

namespace CALRIVEX.control.GUI.PBPanel
{
    /// <summary>
    /// 再生コントロールイベントのベース
    /// </summary>
    public class PlayCtlElemEventArg : EventArgs
    {
        /// <summary>
        /// The step pop-up sets 3 for forward steps and 4 for reverse steps.
        /// </summary>
        public Int16 controlCode { get; set; }
        public int SyncMode { get; set; }
    }
}
