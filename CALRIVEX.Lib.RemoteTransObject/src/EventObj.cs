using System;
using System.Collections.Generic;
using System.Data;

namespace CALRIVEX.Lib.RemoteTransObject
{
    /// <summary>
    /// One message between the controller and a monitor window. It crosses the IPC channel by
    /// value, so it is serializable. EventNo and FunctionNo say what it is; the other members
    /// carry the data of that message and stay null (or 0) otherwise.
    /// </summary>
    [Serializable]
    public class EventObj
    {
        /// <summary>
        /// Number of the monitor window the message belongs to.
        /// </summary>
        public int MonitorWindowNumber;

        public int EventNo;
        public int FunctionNo;

        public bool OnOff;
        public int Zoom;
        public int MonViewNum;
        public int EndFromMonitor;
        public short ScreenPosition;

        public string ServerIPA;
        public string RegistryName;
        public List<string> RegistryNameList;
        public string OperationLogParam;
        public string OpeLogFolderPath;

        public bool IsFace;
        public bool IsFaceReg;
        public bool IsFaceSearch;
        public bool IsFisheyeCamera;
        public List<string> PrivacyMask;
        public List<string> IproForDragzoom;
        public List<string> ImageInfoList;
        public List<string> FisheyeSupportModelList;
        public Dictionary<string, string> AudioRecep;
        public Dictionary<string, string> AudioTrans;
        public DataTable ASR500CamID;

        public clsStartNotification StartNotice;
        public clsMultiCastAutoStart MultiCastAutoStart;
        public clsMonitorDivNotification MonDivNotice;
        public clsMonSelectNotification MonSelectNotice;
        public clsSelectPosNotification SelectPosNotice;
        public clsMonitorStateNotification MonitorStateNotice;
        public clsTimeNotification PlayTimeNotice;
        public clsSyncPlayCmdNotification SyncPlayCmdNotice;
        public List<clsSyncPlaySetNotification> SyncPlayNoticeList;
        public List<int> SyncTargetMonList;
        public clsErrorNotification ErrorNotice;
        public clsDragZoomData DragZoomData;
        public ClsHealthStatus HealthStatusNotice;
        public List<ClsHealthStatus> HealthStatusNoticeList;
        public ClsGetHealthStatusReq GetHealthStatusReq;
        public ClsRecRddNotify RecRddNotify;
        public clsSelectedFace SelectedFace;
    }
}
