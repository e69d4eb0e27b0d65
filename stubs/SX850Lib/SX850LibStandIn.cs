// Stand-in for the SX850Lib COM server, the controller's client of the matrix/recorder unit (MPU):
// the unit switches cameras and recorders to monitors, locks monitors, runs sequences, plays back
// recordings and keeps the alarm states. This stand-in keeps that state in memory and answers each
// call with the events the unit sends: ErrorState (the request's completion code), SystemStatus
// (monitor, camera and alarm notices) and AlarmStatus. Events leave in order after the call that
// caused them, through the SynchronizationContext the object was made on (the controller's UI
// thread, as the COM apartment does). Nothing is sent to a network.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SX850Lib
{
    /// <summary>
    /// Kind of a SystemStatus notice.
    /// </summary>
    public enum RequestType
    {
        READY = 0x01,
        MonitorGet = 0x02,
        CameraGet = 0x03,
        TourGet = 0x04,
        AlarmEvent = 0x05,
        AlarmSelectAck = 0x06,
        AlarmACK = 0x07,
        AlarmEskort = 0x08,
        AreaSelectAck = 0x09,
        BellStop = 0x0A,
        DVRRecDisp = 0x0B,
        DVRPlaySyncCtrl = 0x0D,
        LogonEvBrowserReceive = 0x10,
        Termination = 0x11,
        Terminate = 0x12,
        SynchronizeTimerSet = 0x13,
        SynchronizeTimerAck = 0x14,
        LogoShowTimeOut = 0x15,
        SecondMonitorOpenSatate = 0x16,
        SecondMonitorCloseSatate = 0x17,
        BlindGet = 0x20,
        BlindInputFinish = 0x21,
        BlindRegist = 0x22,
        BlindRemove = 0x23,
        EBnCParamGet = 0x30,
        EBnCParamSet = 0x31,
        EBFlickering = 0x32,
        EBFlickeringCancel = 0x33,
        EBSequenceSendCompleted = 0x34,
        EBAlarmFlickering = 0x35,
        EBAlarmFlickeringCancel = 0x36,
    }

    /// <summary>
    /// State of the unit as a SystemStatus notice reports it (-1: none).
    /// </summary>
    public class COSYS_STATUS3
    {
        public RequestType RequestType;
        public string RequestDescr;
        public short MonitorID;
        public short MonitorState;
        public short CameraUnitID;
        public int CameraID;
        public short CamConnectState;
        public short DVRUnitID;
        public int DVRID;
        public short DVRConnectState;
        public short AreaNumber;
        public int AlarmID;
    }

    public delegate void _ICOSX850Disp3Events_SystemStatusEventHandler(COSYS_STATUS3 SysStatus);
    public delegate void _ICOSX850Disp3Events_ErrorStateEventHandler(int ErrorCode, string ErrorDescription, int RequestID, int RequestType, string RequestDescr);
    public delegate void _ICOSX850Disp3Events_TerminationEventHandler(short ReasonCode, string ReasonDescription);
    public delegate void _ICOSX850Disp3Events_DBChangedEventHandler(ref Array DBCode, ref Array DBName);
    public delegate void _ICOSX850Disp3Events_AlarmStatusEventHandler(int RequestID, ref Array AlarmID, ref Array AlarmState, ref Array SourceType);

    public interface _ICOSX850Disp3Events_Event
    {
        event _ICOSX850Disp3Events_SystemStatusEventHandler SystemStatus;
        event _ICOSX850Disp3Events_ErrorStateEventHandler ErrorState;
        event _ICOSX850Disp3Events_TerminationEventHandler Termination;
        event _ICOSX850Disp3Events_DBChangedEventHandler DBChanged;
        event _ICOSX850Disp3Events_AlarmStatusEventHandler AlarmStatus;
    }

    public interface ICOSX850Disp3
    {
        string IPRemoteAddress { get; set; }
        string IPLocalAddress { get; }
        int ControllerID { get; set; }
        bool NotifyAlmChange { get; set; }
        short ScreenPosition { get; set; }

        void LogOn(int UserID, double Password);
        void LogOff();
        void Close();
        void SystemRequest(short RequestCode);
        void MonitorSelect(short SelectMode, short MonitorID);
        void MonitorLock(bool Lock);
        void MonitorControl(bool CameraTitle, bool TextInfo, bool ScreenID, bool TimeDate);
        void MonitorMultiScreenSelect(short MonitorDivID, short DispPattern);
        void MonCamDVRRequest(string MonitorMask);
        void ClickCenter(short PosX, short PosY, short Width);
        void CameraSelect(short SelectMode, int UnitID, int CameraID);
        void CameraControl(short ControlMode, short Tilt, short Pan, short Focus, short Zoom, short Iris);
        void AlarmCameraControl(short ControlMode, short Tilt, short Pan, short Focus, short Zoom, short Iris);
        void CameraPreset(short PresetMode, short PresetNumber, bool PositionSet);
        void CameraMenu(short MenuCode);
        void CameraABF(short ControlType, short ControlCode);
        void CameraImageSetup(short ControlType, short ControlCode);
        void CameraRcvrControl(short ControlType, short ControlCode);
        void CameraOneShotZoom(short ControlType, short ControlValue, short ExtValue);
        void CameraDragZoom(short StartPosX, short StartPosY, short EndPosX, short EndPosY, short Width);
        void NWCameraAudio(short ControlCode);
        void AVMDControl(bool BeforeDetermined, bool Intruder, bool IntruderTrack, bool ObjectAbandonment, bool FaceDetect);
        void AreaSelect(short AreaID);
        void GroupPreset(short GroupPresetID);
        void SequenceSelect(short SeqType, short SelectMode, short Direction, short AreaID, short UnitID, short SeqID);
        void SequenceControl(short SeqType, short ControlCode);
        void AlarmSelect(short SelectMode, int AlarmID);
        void AlarmControl(short ControlCode);
        void AlarmStatusRequest(ref Array AlarmGroupID);
        void DVRSelect(short SelectMode, short UnitID, int DVRID);
        void DVRControl(short ControlCode, int ControlData);
        void DVRPlayControl(short ControlCode, int ControlData);
        void DVRPlaySyncControl(short ControlCode, string MonitorMask);
        void DVRPlayTime(short Year, short Month, short Day, short Hour, short Minute, short Second);
        void DVRSetupMenu(short ControlCode);
        void DVRSearchControl(short ControlCode);
        void DVRMultiscreenSelect(short ControlCode, short ControlData);
        void DVRChannelSelect(short ControlCode, short ControlData);
    }

    /// <summary>
    /// The coclass interface the controller holds (its methods and its events).
    /// </summary>
    public interface COSX850Disp3 : ICOSX850Disp3, _ICOSX850Disp3Events_Event
    {
    }

    public class COSX850Disp3Class : COSX850Disp3
    {
        /// <summary>Request codes reported back in ErrorState.</summary>
        public const int REQ_LOGON = 0x01, REQ_LOGOFF = 0x02, REQ_SYSTEM = 0x03, REQ_MONITOR_SELECT = 0x0C,
            REQ_MONITOR_LOCK = 0x0D, REQ_MONITOR_CONTROL = 0x0E, REQ_MULTISCREEN = 0x0F, REQ_MONCAMDVR = 0x10,
            REQ_CAMERA_SELECT = 0x11, REQ_CAMERA_CONTROL = 0x12, REQ_CAMERA_PRESET = 0x13, REQ_CAMERA_MENU = 0x14,
            REQ_CAMERA_SETUP = 0x15, REQ_AUDIO = 0x16, REQ_AVMD = 0x17, REQ_AREA = 0x18, REQ_GROUP_PRESET = 0x19,
            REQ_SEQUENCE = 0x1A, REQ_ALARM_SELECT = 0x1B, REQ_ALARM_CONTROL = 0x1C, REQ_ALARM_STATUS = 0x1E,
            REQ_DVR_SELECT = 0x20, REQ_DVR_CONTROL = 0x21, REQ_DVR_PLAYTIME = 0x22, REQ_DVR_MENU = 0x23,
            REQ_DVR_SYNC = 0x24, REQ_DVR_PLAY = 0x25;

        /// <summary>Completion codes of ErrorState.</summary>
        public const int ERR_NONE = 0x000, ERR_AUTH = 0x018, ERR_NO_CAMERA = 0x01A, ERR_CONNECTION = 0x100,
            ERR_PARAM = 0x105;

        /// <summary>Alarm states as AlarmStatus reports them.</summary>
        public const short ALARM_DISARMED = 0, ALARM_ARMED = 1, ALARM_ACTIVE = 2, ALARM_ACKNOWLEDGED = 3;

        /// <summary>AlarmControl codes (for the selected alarm).</summary>
        public const short CTRL_ACK = 1, CTRL_ARM = 2, CTRL_DISARM = 3, CTRL_DESELECT = 4, CTRL_RESET = 7;

        private class Monitor
        {
            public short Unit = -1;
            public int Camera = -1;
            public short DvrUnit = -1;
            public int Dvr = -1;
            public bool Locked;
        }

        private class Alarm
        {
            public short State;
            public short Source;
        }

        private readonly object sync = new object();
        private readonly SynchronizationContext context;
        private readonly Queue<Action> pending = new Queue<Action>();
        private bool dispatching;
        private readonly Dictionary<short, Monitor> monitors = new Dictionary<short, Monitor>();
        private readonly SortedDictionary<int, Alarm> alarms = new SortedDictionary<int, Alarm>();
        private bool loggedOn;
        private short selectedMonitor = -1;
        private int selectedAlarm;
        private short area = 1;
        private int requestID;

        public event _ICOSX850Disp3Events_SystemStatusEventHandler SystemStatus;
        public event _ICOSX850Disp3Events_ErrorStateEventHandler ErrorState;
        public event _ICOSX850Disp3Events_TerminationEventHandler Termination;
        public event _ICOSX850Disp3Events_DBChangedEventHandler DBChanged;
        public event _ICOSX850Disp3Events_AlarmStatusEventHandler AlarmStatus;

        public COSX850Disp3Class()
        {
            context = SynchronizationContext.Current;
            IPRemoteAddress = "";
            IPLocalAddress = "";
        }

        public string IPRemoteAddress { get; set; }
        public string IPLocalAddress { get; private set; }
        public int ControllerID { get; set; }
        public bool NotifyAlmChange { get; set; }

        /// <summary>Screen (display) the unit shows the controller's pictures on.</summary>
        public short ScreenPosition { get; set; }

        #region session
        public void LogOn(int UserID, double Password)
        {
            IPAddress remote;
            if (!IPAddress.TryParse(IPRemoteAddress ?? "", out remote))
            {
                Complete(REQ_LOGON, ERR_CONNECTION, "LogOn");
                return;
            }
            if (UserID <= 0 || Password < 0)
            {
                Complete(REQ_LOGON, ERR_AUTH, "LogOn");
                return;
            }
            try
            {
                // The local address is the one this machine uses to reach the unit; a UDP
                // connect only picks the route and sends nothing.
                using (Socket s = new Socket(remote.AddressFamily, SocketType.Dgram, ProtocolType.Udp))
                {
                    s.Connect(remote, 9);
                    IPLocalAddress = ((IPEndPoint)s.LocalEndPoint).Address.ToString();
                }
            }
            catch (SocketException)
            {
                Complete(REQ_LOGON, ERR_CONNECTION, "LogOn");
                return;
            }
            lock (sync)
            {
                loggedOn = true;
            }
            Complete(REQ_LOGON, ERR_NONE, "LogOn");
            COSYS_STATUS3 st = Status(RequestType.LogonEvBrowserReceive, "Logon", -1);
            st.AreaNumber = area;
            Raise(() => { var h = SystemStatus; if (h != null) h(st); });
        }

        public void LogOff()
        {
            lock (sync)
            {
                if (!loggedOn)
                {
                    return;
                }
                loggedOn = false;
                selectedMonitor = -1;
            }
            Complete(REQ_LOGOFF, ERR_NONE, "LogOff");
        }

        public void Close()
        {
            bool wasOn;
            lock (sync)
            {
                wasOn = loggedOn;
                loggedOn = false;
            }
            if (wasOn)
            {
                Raise(() => { var h = Termination; if (h != null) h(0, "Closed"); });
            }
        }

        /// <summary>1: resets every alarm, 2: alarm status, 3: monitor state of every monitor.</summary>
        public void SystemRequest(short RequestCode)
        {
            if (!Check(REQ_SYSTEM, "SystemRequest"))
            {
                return;
            }
            Complete(REQ_SYSTEM, ERR_NONE, "SystemRequest");
            if (RequestCode == 1)
            {
                lock (sync)
                {
                    foreach (Alarm a in alarms.Values)
                    {
                        if (a.State == ALARM_ACTIVE || a.State == ALARM_ACKNOWLEDGED)
                        {
                            a.State = ALARM_ARMED;
                        }
                    }
                    selectedAlarm = 0;
                }
                SendAlarmStatus(0);
            }
            else if (RequestCode == 2)
            {
                Array ids = new int[0];
                AlarmStatusRequest(ref ids);
            }
            else if (RequestCode == 3)
            {
                MonCamDVRRequest("1111111111111111");
            }
        }
        #endregion

        #region monitors and cameras
        public void MonitorSelect(short SelectMode, short MonitorID)
        {
            if (!Check(REQ_MONITOR_SELECT, "MonitorSelect"))
            {
                return;
            }
            if (MonitorID <= 0)
            {
                Complete(REQ_MONITOR_SELECT, ERR_PARAM, "MonitorSelect");
                return;
            }
            lock (sync)
            {
                selectedMonitor = MonitorID;
                MonitorOf(MonitorID);
            }
            Complete(REQ_MONITOR_SELECT, ERR_NONE, "MonitorSelect");
            Notify(RequestType.MonitorGet, MonitorID);
        }

        public void MonitorLock(bool Lock)
        {
            short mon = Selected(REQ_MONITOR_LOCK, "MonitorLock");
            if (mon < 0)
            {
                return;
            }
            lock (sync)
            {
                MonitorOf(mon).Locked = Lock;
            }
            Complete(REQ_MONITOR_LOCK, ERR_NONE, "MonitorLock");
            Notify(RequestType.MonitorGet, mon);
        }

        public void MonitorControl(bool CameraTitle, bool TextInfo, bool ScreenID, bool TimeDate)
        {
            Simple(REQ_MONITOR_CONTROL, "MonitorControl", true);
        }

        public void MonitorMultiScreenSelect(short MonitorDivID, short DispPattern)
        {
            Simple(REQ_MULTISCREEN, "MonitorMultiScreenSelect", true);
        }

        /// <summary>
        /// Reports every known monitor whose position (1-based, in monitor ID order) is '1' in the mask.
        /// </summary>
        public void MonCamDVRRequest(string MonitorMask)
        {
            if (!Check(REQ_MONCAMDVR, "MonCamDVRRequest"))
            {
                return;
            }
            List<short> ids;
            lock (sync)
            {
                ids = new List<short>(monitors.Keys);
            }
            ids.Sort();
            Complete(REQ_MONCAMDVR, ERR_NONE, "MonCamDVRRequest");
            for (int i = 0; i < ids.Count; i++)
            {
                if (MonitorMask == null || i >= MonitorMask.Length || MonitorMask[i] == '1')
                {
                    Notify(RequestType.MonitorGet, ids[i]);
                }
            }
        }

        public void ClickCenter(short PosX, short PosY, short Width)
        {
            Simple(REQ_CAMERA_CONTROL, "ClickCenter", true);
        }

        public void CameraSelect(short SelectMode, int UnitID, int CameraID)
        {
            short mon = Selected(REQ_CAMERA_SELECT, "CameraSelect");
            if (mon < 0)
            {
                return;
            }
            if (CameraID <= 0)
            {
                Complete(REQ_CAMERA_SELECT, ERR_NO_CAMERA, "CameraSelect");
                return;
            }
            lock (sync)
            {
                Monitor m = MonitorOf(mon);
                m.Unit = (short)UnitID;
                m.Camera = CameraID;
                m.DvrUnit = -1;
                m.Dvr = -1;
            }
            Complete(REQ_CAMERA_SELECT, ERR_NONE, "CameraSelect");
            Notify(RequestType.CameraGet, mon);
        }

        public void CameraControl(short ControlMode, short Tilt, short Pan, short Focus, short Zoom, short Iris)
        {
            Simple(REQ_CAMERA_CONTROL, "CameraControl", true);
        }

        public void AlarmCameraControl(short ControlMode, short Tilt, short Pan, short Focus, short Zoom, short Iris)
        {
            Simple(REQ_CAMERA_CONTROL, "AlarmCameraControl", false);
        }

        public void CameraPreset(short PresetMode, short PresetNumber, bool PositionSet)
        {
            Simple(REQ_CAMERA_PRESET, "CameraPreset", true);
        }

        public void CameraMenu(short MenuCode)
        {
            Simple(REQ_CAMERA_MENU, "CameraMenu", true);
        }

        public void CameraABF(short ControlType, short ControlCode)
        {
            Simple(REQ_CAMERA_SETUP, "CameraABF", true);
        }

        public void CameraImageSetup(short ControlType, short ControlCode)
        {
            Simple(REQ_CAMERA_SETUP, "CameraImageSetup", true);
        }

        public void CameraRcvrControl(short ControlType, short ControlCode)
        {
            Simple(REQ_CAMERA_CONTROL, "CameraRcvrControl", true);
        }

        public void CameraOneShotZoom(short ControlType, short ControlValue, short ExtValue)
        {
            Simple(REQ_CAMERA_CONTROL, "CameraOneShotZoom", true);
        }

        public void CameraDragZoom(short StartPosX, short StartPosY, short EndPosX, short EndPosY, short Width)
        {
            Simple(REQ_CAMERA_CONTROL, "CameraDragZoom", true);
        }

        public void NWCameraAudio(short ControlCode)
        {
            Simple(REQ_AUDIO, "NWCameraAudio", true);
        }

        public void AVMDControl(bool BeforeDetermined, bool Intruder, bool IntruderTrack, bool ObjectAbandonment, bool FaceDetect)
        {
            Simple(REQ_AVMD, "AVMDControl", true);
        }

        public void AreaSelect(short AreaID)
        {
            if (!Check(REQ_AREA, "AreaSelect"))
            {
                return;
            }
            lock (sync)
            {
                area = AreaID;
            }
            Complete(REQ_AREA, ERR_NONE, "AreaSelect");
            COSYS_STATUS3 st = Status(RequestType.AreaSelectAck, "Area Select", selectedMonitor);
            Raise(() => { var h = SystemStatus; if (h != null) h(st); });
        }

        public void GroupPreset(short GroupPresetID)
        {
            Simple(REQ_GROUP_PRESET, "GroupPreset", false);
        }

        public void SequenceSelect(short SeqType, short SelectMode, short Direction, short AreaID, short UnitID, short SeqID)
        {
            short mon = Selected(REQ_SEQUENCE, "SequenceSelect");
            if (mon < 0)
            {
                return;
            }
            Complete(REQ_SEQUENCE, ERR_NONE, "SequenceSelect");
            Notify(RequestType.TourGet, mon);
        }

        public void SequenceControl(short SeqType, short ControlCode)
        {
            Simple(REQ_SEQUENCE, "SequenceControl", true);
        }
        #endregion

        #region alarms
        /// <summary>
        /// An alarm input of the unit becomes active (the unit's side, not a controller call):
        /// the alarm is held in state ALARM_ACTIVE and an AlarmEvent notice is sent.
        /// </summary>
        public void RaiseAlarm(int AlarmID, short SourceType)
        {
            lock (sync)
            {
                alarms[AlarmID] = new Alarm { State = ALARM_ACTIVE, Source = SourceType };
                if (!loggedOn)
                {
                    return;
                }
            }
            COSYS_STATUS3 st = Status(RequestType.AlarmEvent, "Alarm Event", selectedMonitor);
            st.AlarmID = AlarmID;
            Raise(() => { var h = SystemStatus; if (h != null) h(st); });
            if (NotifyAlmChange)
            {
                SendAlarmStatus(0);
            }
        }

        public void AlarmSelect(short SelectMode, int AlarmID)
        {
            if (!Check(REQ_ALARM_SELECT, "AlarmSelect"))
            {
                return;
            }
            bool known;
            lock (sync)
            {
                known = alarms.ContainsKey(AlarmID);
                if (known)
                {
                    selectedAlarm = AlarmID;
                }
            }
            if (!known)
            {
                Complete(REQ_ALARM_SELECT, ERR_PARAM, "AlarmSelect");
                return;
            }
            Complete(REQ_ALARM_SELECT, ERR_NONE, "AlarmSelect");
            COSYS_STATUS3 st = Status(RequestType.AlarmSelectAck, "Alarm Select", selectedMonitor);
            st.AlarmID = AlarmID;
            Raise(() => { var h = SystemStatus; if (h != null) h(st); });
        }

        /// <summary>
        /// Applies ControlCode to the selected alarm: acknowledge, arm, disarm, reset (back to
        /// armed) or deselect. The new states follow in AlarmStatus.
        /// </summary>
        public void AlarmControl(short ControlCode)
        {
            if (!Check(REQ_ALARM_CONTROL, "AlarmControl"))
            {
                return;
            }
            int id;
            bool done = false;
            lock (sync)
            {
                id = selectedAlarm;
                Alarm a;
                if (alarms.TryGetValue(id, out a))
                {
                    done = true;
                    switch (ControlCode)
                    {
                        case CTRL_ACK: a.State = ALARM_ACKNOWLEDGED; break;
                        case CTRL_ARM: a.State = ALARM_ARMED; break;
                        case CTRL_DISARM: a.State = ALARM_DISARMED; break;
                        case CTRL_RESET: a.State = ALARM_ARMED; break;
                        case CTRL_DESELECT: selectedAlarm = 0; break;
                        default: done = false; break;
                    }
                }
            }
            Complete(REQ_ALARM_CONTROL, done ? ERR_NONE : ERR_PARAM, "AlarmControl");
            if (!done)
            {
                return;
            }
            COSYS_STATUS3 st = Status(ControlCode == CTRL_DESELECT ? RequestType.AlarmEvent : RequestType.AlarmACK,
                ControlCode == CTRL_DESELECT ? "Alarm Deselect" : "Alarm Control", selectedMonitor);
            st.AlarmID = id;
            Raise(() => { var h = SystemStatus; if (h != null) h(st); });
            SendAlarmStatus(0);
        }

        /// <summary>
        /// Answers with AlarmStatus for every alarm held (the group IDs are not used).
        /// </summary>
        public void AlarmStatusRequest(ref Array AlarmGroupID)
        {
            if (!Check(REQ_ALARM_STATUS, "AlarmStatusRequest"))
            {
                return;
            }
            Complete(REQ_ALARM_STATUS, ERR_NONE, "AlarmStatusRequest");
            SendAlarmStatus(Interlocked.Increment(ref requestID));
        }

        private void SendAlarmStatus(int request)
        {
            int[] ids;
            short[] states, sources;
            lock (sync)
            {
                ids = new int[alarms.Count];
                states = new short[alarms.Count];
                sources = new short[alarms.Count];
                int i = 0;
                foreach (KeyValuePair<int, Alarm> a in alarms)
                {
                    ids[i] = a.Key;
                    states[i] = a.Value.State;
                    sources[i] = a.Value.Source;
                    i++;
                }
            }
            Raise(() =>
            {
                var h = AlarmStatus;
                if (h != null)
                {
                    Array a = ids, b = states, c = sources;
                    h(request, ref a, ref b, ref c);
                }
            });
        }
        #endregion

        #region recorders
        public void DVRSelect(short SelectMode, short UnitID, int DVRID)
        {
            short mon = Selected(REQ_DVR_SELECT, "DVRSelect");
            if (mon < 0)
            {
                return;
            }
            lock (sync)
            {
                Monitor m = MonitorOf(mon);
                m.DvrUnit = UnitID;
                m.Dvr = DVRID;
            }
            Complete(REQ_DVR_SELECT, ERR_NONE, "DVRSelect");
            Notify(RequestType.CameraGet, mon);
        }

        public void DVRControl(short ControlCode, int ControlData)
        {
            Recorder(REQ_DVR_CONTROL, "DVRControl", RequestType.DVRRecDisp);
        }

        public void DVRPlayControl(short ControlCode, int ControlData)
        {
            Recorder(REQ_DVR_PLAY, "DVRPlayControl", null);
        }

        public void DVRPlaySyncControl(short ControlCode, string MonitorMask)
        {
            Recorder(REQ_DVR_SYNC, "DVRPlaySyncControl", RequestType.DVRPlaySyncCtrl);
        }

        public void DVRPlayTime(short Year, short Month, short Day, short Hour, short Minute, short Second)
        {
            if (!Check(REQ_DVR_PLAYTIME, "DVRPlayTime"))
            {
                return;
            }
            bool valid = true;
            try
            {
                new DateTime(Year, Month, Day, Hour, Minute, Second);
            }
            catch (ArgumentOutOfRangeException)
            {
                valid = false;
            }
            Complete(REQ_DVR_PLAYTIME, valid ? ERR_NONE : ERR_PARAM, "DVRPlayTime");
        }

        public void DVRSetupMenu(short ControlCode)
        {
            Recorder(REQ_DVR_MENU, "DVRSetupMenu", null);
        }

        public void DVRSearchControl(short ControlCode)
        {
            Recorder(REQ_DVR_MENU, "DVRSearchControl", null);
        }

        public void DVRMultiscreenSelect(short ControlCode, short ControlData)
        {
            Recorder(REQ_DVR_MENU, "DVRMultiscreenSelect", null);
        }

        public void DVRChannelSelect(short ControlCode, short ControlData)
        {
            Recorder(REQ_DVR_MENU, "DVRChannelSelect", null);
        }

        private void Recorder(int request, string name, RequestType? notice)
        {
            short mon = Selected(request, name);
            if (mon < 0)
            {
                return;
            }
            Complete(request, ERR_NONE, name);
            if (notice.HasValue)
            {
                Notify(notice.Value, mon);
            }
        }
        #endregion

        #region helpers
        private Monitor MonitorOf(short id)
        {
            Monitor m;
            if (!monitors.TryGetValue(id, out m))
            {
                m = new Monitor();
                monitors[id] = m;
            }
            return m;
        }

        private bool Check(int request, string name)
        {
            lock (sync)
            {
                if (loggedOn)
                {
                    return true;
                }
            }
            Complete(request, ERR_CONNECTION, name);
            return false;
        }

        /// <summary>The selected monitor, or -1 (answered with an error) when none is.</summary>
        private short Selected(int request, string name)
        {
            if (!Check(request, name))
            {
                return -1;
            }
            short mon;
            lock (sync)
            {
                mon = selectedMonitor;
            }
            if (mon < 0)
            {
                Complete(request, ERR_PARAM, name);
            }
            return mon;
        }

        private void Simple(int request, string name, bool needsMonitor)
        {
            if (needsMonitor ? Selected(request, name) >= 0 : Check(request, name))
            {
                Complete(request, ERR_NONE, name);
            }
        }

        private void Complete(int request, int code, string name)
        {
            int id = Interlocked.Increment(ref requestID);
            string text = code == ERR_NONE ? "Completed" : code == ERR_CONNECTION ? "Not connected"
                : code == ERR_AUTH ? "Authentication error" : "Request refused";
            Raise(() => { var h = ErrorState; if (h != null) h(code, text, id, request, name); });
        }

        private COSYS_STATUS3 Status(RequestType type, string descr, short monitorID)
        {
            COSYS_STATUS3 st = new COSYS_STATUS3
            {
                RequestType = type,
                RequestDescr = descr,
                MonitorID = monitorID,
                CameraUnitID = -1,
                CameraID = -1,
                DVRUnitID = -1,
                DVRID = -1,
                MonitorState = 1,
            };
            lock (sync)
            {
                st.AreaNumber = area;
                Monitor m;
                if (monitorID > 0 && monitors.TryGetValue(monitorID, out m))
                {
                    st.CameraUnitID = m.Unit;
                    st.CameraID = m.Camera;
                    st.CamConnectState = (short)(m.Camera > 0 ? 1 : 0);
                    st.DVRUnitID = m.DvrUnit;
                    st.DVRID = m.Dvr;
                    st.DVRConnectState = (short)(m.Dvr > 0 ? 1 : 0);
                    // 0: the monitor is locked (held by an operator).
                    st.MonitorState = (short)(m.Locked ? 0 : 1);
                }
            }
            return st;
        }

        private void Notify(RequestType type, short monitorID)
        {
            COSYS_STATUS3 st = Status(type, type.ToString(), monitorID);
            Raise(() => { var h = SystemStatus; if (h != null) h(st); });
        }

        /// <summary>
        /// Events leave after the call that caused them returned, one at a time and in the order
        /// they were made; each is handed to the SynchronizationContext of the object's creator
        /// when there is one.
        /// </summary>
        private void Raise(Action raise)
        {
            lock (pending)
            {
                pending.Enqueue(raise);
                if (dispatching)
                {
                    return;
                }
                dispatching = true;
            }
            ThreadPool.QueueUserWorkItem(_ =>
            {
                while (true)
                {
                    Action next;
                    lock (pending)
                    {
                        if (pending.Count == 0)
                        {
                            dispatching = false;
                            return;
                        }
                        next = pending.Dequeue();
                    }
                    if (context != null)
                    {
                        context.Send(__ => next(), null);
                    }
                    else
                    {
                        next();
                    }
                }
            });
        }
        #endregion
    }
}
