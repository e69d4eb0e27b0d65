using System;
using CALRIVEX.Lib.ClsPostgreSQL;

namespace CALRIVEX.control.GUI.PBPanel
{
    /// <summary>
    /// Raised for a timeline that needs data: the tab (INSTANT_MODE or SYNC_MODE) and the day.
    /// </summary>
    public delegate void onTLDLG(int syncmode, DateTime TargetDay);

    /// <summary>
    /// Asks the host for the current playback time of the tab's monitor.
    /// </summary>
    public delegate void onTLGetTimeDLG(int syncmode);

    /// <summary>
    /// Time-scale width; the value indexes scaleobj's tmmax table (24 h down to 30 min).
    /// </summary>
    public enum HourScale
    {
        MODE_24H = 0,
        MODE_08H,
        MODE_04H,
        MODE_02H,
        MODE_01H,
        MODE__5H,
    }

    /// <summary>
    /// Timeline state bits, ORed per column in TimeLineObjct; the bit picks the drawn colour.
    /// </summary>
    public enum RECCOLOR
    {
        SCH = 1,
        MAN = 2,
        EVT = 4,
        ALARM_ON = 8,
        EVL = 16,
        RDD_REC = 32,
    }

    /// <summary>
    /// Play state of one monitor as the panel and its host keep it. Live and SyncPlay are the
    /// host's names for LIVE and SYNC.
    /// </summary>
    public enum PlayStatus
    {
        LIVE = 0,
        SYNC,
        Instance_Play,
        PLAY,
        PAUSE,
        DVR_PLAY,
        DVR_PAU,
        DVR_FF,
        DVR_REW,
        DVR_F,
        DVR_B,
        DVR_BPLAY,
        DVR_FACEPLAY,
        DVR_Wait_RETURN,
        DVREnd,
        Normal,
        Decelerate,
        SeekMode,
        Play_PauseOrStop,
        SyncPlay_PauseOrStop,
        Live = LIVE,
        SyncPlay = SYNC,
    }

    public partial class PlayBackPanel
    {
        /// <summary>
        /// Targets a host still owes a timeline request (RecordIPS lists; the host adds 0 for the
        /// recording query and 1 for the alarm query through AddRecordIDS).
        /// </summary>
        public enum TL_SVR2_TARGET
        {
            REC = 0,
        }

        public enum TL_ALM_TARGET
        {
            ALARM = 1,
        }

        /// <summary>
        /// "dvr" value of the redundant-recording rows in the timeline table.
        /// </summary>
        public enum TL_REC_TARGET
        {
            REC = 0,
        }

        /// <summary>
        /// Result code of a timeline query (ClsPostgreSQLAcc.E_SUCCESS); also the "dvr" value of
        /// alarm rows.
        /// </summary>
        public static class ALMSVR_RES_CODE
        {
            public const int OK = ClsPostgreSQLAcc.E_SUCCESS;
        }

        /// <summary>
        /// Third index of the host's [window, position, item] monitor cache.
        /// </summary>
        public static class MonCamDvrStatus
        {
            public const int MON_NO = 0;
            public const int DVRBOARD_NO = 1;
            public const int DVRCAMERA_NO = 2;
        }
    }
}
