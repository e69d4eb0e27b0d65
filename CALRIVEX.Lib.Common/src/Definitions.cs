namespace CALRIVEX.Lib.Common
{
    /// <summary>
    /// Alarm start states the controller keeps between an alarm notice and its handling.
    /// </summary>
    public static class ASM970Const
    {
        public const short NO_ALARM = 0;
        public const short ALARM_START_STATE_ESC = 1;
        public const short ALARM_START_STATE_EVE = 2;
        public const short ALARM_START_STATE_ACK = 3;
        public const short ALARM_START_STATE_ONEQUEUE = 4;
        public const short ALARM_START_STATE_ESACK = 5;
        public const short ALARM_START_STATE_EVACK = 6;
        public const short ALARM_START_STATE_RESCUE = 7;
    }

    public static class AppConfiguration
    {
        /// <summary>
        /// Server state shown in the info panel (the order of the controller's ServerStatusList).
        /// </summary>
        public enum SERVERSTATUS
        {
            SRVSTAT_NORMAL = 0,
            SRVSTAT_CAMERA = 1,
            SRVSTAT_MONITORING = 2,
        }
    }

    public static class DataSheet
    {
        /// <summary>Which monitor of a display unit a play-time request is for.</summary>
        public enum DispUnitMainSelect
        {
            SELECT_MASTER = 0,
            SELECT_SLAVE = 1,
        }
    }

    public static class DefineDataSheet
    {
        /// <summary>Select modes of the matrix unit's MonitorSelect.</summary>
        public enum Monitorselect
        {
            SELECT_MASTER = 0,
        }

        /// <summary>Unit ID the matrix unit reports for "no unit".</summary>
        public enum MusnSite
        {
            RX450_MUSN_NULL = -1,
        }
    }

    /// <summary>View of a display unit: one picture or a grid.</summary>
    public enum DispUnitViewModeSel : short
    {
        singleVisibility = 0,
        gridVisibility = 1,
    }

    /// <summary>
    /// Third index of the controller's [window, position, item] monitor cache; the first three
    /// are the ones the playback panel reads (monitor, recorder unit, recorder camera).
    /// </summary>
    public enum MonCamDvrCacheIndex
    {
        monitorIDIdx = 0,
        dvrUnitIDIdx = 1,
        dvrIDIdx = 2,
        camUnitIDIdx = 3,
        camIDIdx = 4,
    }

    /// <summary>Control codes of the matrix unit's DVRControl/DVRPlaySyncControl.</summary>
    public enum EnumPlayCode : short
    {
        PlayCode_End = 0,
        PlayCode_PlayStart = 1,
        PlayCode_RecStart = 2,
    }

    /// <summary>Panel the controller opens with (stored open mode 2).</summary>
    public enum ModeSelect
    {
        Normal = 0,
        TimeLapse = 1,
        CameraWindow = 2,
        Record = 3,
    }

    /// <summary>Window state the controller opens with (stored open mode 3).</summary>
    public enum OpenMode
    {
        Normal = 0,
        Minimum = 1,
        Maximun = 2,
    }

    /// <summary>"Monitor Enabled" value that starts no monitor windows beside the controller.</summary>
    public enum StartUp
    {
        StartUp = 0,
    }

    /// <summary>Result of an XML server request (ResultDat.ErrorCode).</summary>
    public static class ResultCode
    {
        public const int Success = 0;
        public const int Fail = -1;
    }

    /// <summary>Time line tab of the playback panel (its syncmode).</summary>
    public static class TLPanelMode
    {
        public const int TimeLapse = 0;
        public const int Record = 1;
    }

    /// <summary>Index of the main and backup server addresses.</summary>
    public enum ServerConnectionMode
    {
        Main = 0,
        Sub = 1,
    }

    /// <summary>Countdown (seconds) of a forced exit.</summary>
    public enum exitCode
    {
        NoLogin = 5,
    }

    /// <summary>Screen modes of the controller (see its CPS_Mode).</summary>
    public enum effectMode
    {
        searchPanelShow = 4,
        searchPanelHide = 5,
    }

    /// <summary>Alarm states the right panel reports (ClsAlarm's AlarmStatus order).</summary>
    public enum enumAlarmStatus
    {
        DISARMED = 0,
        ARMED = 1,
        ALARM = 2,
        ACK = 3,
    }

    /// <summary>
    /// The controller's XML server order.
    /// </summary>
    public static class ClsXML
    {
        public enum MonitorOrder
        {
            Main = 0,
            Sub = 1,
        }
    }
}
