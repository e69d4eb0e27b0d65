using System;

namespace CALRIVEX.control.GUI.PBPanel
{
    /// <summary>
    /// 再生コントロールイベントのベース
    /// </summary>
    public class PlayCtlElemEventArg : EventArgs
    {
        /// <summary>
        /// controlCode values of onPlayCtlElemEvent, as the panel's buttons raise them; FACEPLAY
        /// is raised by the face-matching screens.
        /// </summary>
        public const short BACKSTOP_CODE = 0;
        public const short PAUSE_CODE = 1;
        public const short PLAY_CODE = 2;
        public const short FF_CODE = 3;
        public const short REW_CODE = 4;
        public const short COMA_F_CODE = 5;
        public const short COMA_B_CODE = 6;
        public const short BACKPLAY_CODE = 12;
        public const short FACEPLAY_CODE = 13;

        /// <summary>
        /// The step pop-up sets 3 for forward steps and 4 for reverse steps.
        /// </summary>
        public Int16 controlCode { get; set; }
        public int SyncMode { get; set; }
    }
}
