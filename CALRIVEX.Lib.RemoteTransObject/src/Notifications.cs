using System;
using System.Collections.Generic;

namespace CALRIVEX.Lib.RemoteTransObject
{
    /// <summary>What a monitor window needs to start: the operator and the server.</summary>
    [Serializable]
    public class clsStartNotification
    {
        public int UserID;
        public int PortNo;
        public string ASC970ServerIPAddress;
        public string LocalIPAddress;
    }

    [Serializable]
    public class clsMultiCastAutoStart
    {
        public string MultiCastAS;
        public List<string> IPROSUPPORT;
    }

    /// <summary>Screen division of a monitor window.</summary>
    [Serializable]
    public class clsMonitorDivNotification
    {
        public short MonitorDivID;
        public short MonitorDispPattern;
    }

    /// <summary>A monitor channel of a window is (1) or is no longer (0) the selected one.</summary>
    [Serializable]
    public class clsMonSelectNotification
    {
        public int MonitorCh;
        public int MonitorSelectState;
    }

    /// <summary>A position on a monitor picture.</summary>
    [Serializable]
    public class clsSelectPosNotification
    {
        public short PosX;
        public short PosY;
    }

    [Serializable]
    public class clsMonitorStateNotification
    {
        public int chNo;
        public int MonitorState;
    }

    /// <summary>Play time of a monitor channel (PlayMode 0 stop, 1 instant play, 2 sync play).</summary>
    [Serializable]
    public class clsTimeNotification
    {
        public int chNo;
        public int SyncMode;
        public int PlayMode;
        public DateTime PlayDateTime;
    }

    /// <summary>A playback command for the windows in sync play ("PLAY", "PAUSE", "FF" ...).</summary>
    [Serializable]
    public class clsSyncPlayCmdNotification
    {
        public string PlayCmd;
        public string PlayDateTime;
        public int STEP;
    }

    /// <summary>One monitor channel to join a sync play, with its recorder.</summary>
    [Serializable]
    public class clsSyncPlaySetNotification
    {
        public int ChNo;
        public string IPAddress;
        public int DeviceType;
        public int PortNum;
        public string UserName;
        public string PassWD;
        public int DispCH;
        public string PlayDateTime;
    }

    [Serializable]
    public class clsErrorNotification
    {
        public int OccurredError;
        public int ErrorCode;
        public string ErrorMes;
        public string IPAddress;
    }

    [Serializable]
    public class clsDragZoomData
    {
        public clsSelectPosNotification StartPosition;
        public clsSelectPosNotification EndPosition;
    }

    /// <summary>Health state of one device ("address:port").</summary>
    [Serializable]
    public class ClsHealthStatus
    {
        public string IPAPort;
        public int HlsState;
    }

    [Serializable]
    public class ClsGetHealthStatusReq
    {
        public List<string> IPAPortList;
    }

    /// <summary>Redundant-recording state of a unit, as XML texts.</summary>
    [Serializable]
    public class ClsRecRddNotify
    {
        public int xml_unitNumber;
        public string xmlStr_MainRecorder;
        public string xmlStr_BackupRecorder;
        public string xmlStr_RecRddStatus;
        public string xmlStr_RecRddHistory;
    }

    [Serializable]
    public class clsSelectedFace
    {
        public int OperateNo;
        public byte[] SelectedFaceImage;
    }

    /// <summary>FunctionNo of messages from the controller to a monitor window.</summary>
    public enum EVENT_FUNCTION_NO
    {
        MONITOR_OFF = 1,
        MONITOR_SEL_NOTICE = 7,
        SYNC_PLAY_CMD = 16,
    }

    /// <summary>MonitorSelectState of a clsMonSelectNotification.</summary>
    public enum EVENT_MONSELECT_NOTICE_STATUS
    {
        MONITOR_DESELECTED = 0,
        MONITOR_SELECTED = 1,
    }

    public enum REMOTE_TRANS
    {
        /// <summary>MonitorCh when the selected monitor is on no window.</summary>
        HOMEMONITORNONE = -1,
    }

    /// <summary>FunctionNo of requests the controller makes of a monitor window.</summary>
    public enum enumClientEvent
    {
        RequestPlayBackTime = 17,
    }

    /// <summary>EventNo of the playback messages of the controller.</summary>
    public enum FncCodes
    {
        EventCheck = 2,
    }

    /// <summary>FunctionNo of the playback messages of the controller (EventNo EventCheck).</summary>
    public enum FcodeEnm
    {
        MPUSYNCIMAGE = 1,
        SMP_RENEW = 2,
    }
}
