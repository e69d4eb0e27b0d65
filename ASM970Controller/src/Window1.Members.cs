using System;
using System.Collections;
using System.Windows.Threading;
using SX850Lib;
using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.control.MonWindow.CONST;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Members of Window1 that its other pieces use and that no piece declares.
    /// </summary>
    public partial class Window1
    {
        #region Recorder play sequence
        // m_DVRSelectFor: what to do once the matrix unit confirms the camera or recorder switch
        // (RequestType.TourGet); -1 while nothing is pending (PBPanelSetup).
        private const int REC_PLAY_SEQ_IDLE = -1;
        private const int REC_PLAY_SEQ_START_REC_DISP = 1;
        private const int REC_PLAY_SEQ_SET_TIME = 2;    // go to the playback panel's date and time
        private const int REC_PLAY_SEQ_REC_CTRL = 3;    // DVRPlayControl with the stored code and data
        private const int REC_PLAY_SEQ_EDGE_REC = 4;    // DVRControl with the stored code and data
        private const int REC_PLAY_SEQ_MULTI = 5;       // recorder multi-screen
        #endregion

        /// <summary>
        /// Model names (parts of a recorder's Model attribute) of the SWType 4 recorders that have
        /// a time line and take part in synchronised playback.
        /// </summary>
        private static readonly string[] RecorderTypeName = { "ASR500", "RT416", "NVR", "DVR", "HVR", "XVR" };

        /// <summary>Cameras whose recordings could not be searched; filled by the search threads.</summary>
        private static ArrayList ErrCamList = new ArrayList();
        private static readonly object syncObject = new object();

        /// <summary>
        /// The pending end of the session ("Logout" or "Exit", null when none): while one is
        /// pending, a monitor window that starts gets SYS_INIT only, and no LogOn or automatic
        /// logout is started from a monitor's notice.
        /// </summary>
        private LogoutSequence mainInitEvent
        {
            get { return ls; }
        }

        private const int LOGON_CHECK_RETRY_MAX = 40;

        /// <summary>
        /// Wires the matrix unit's notices to their handlers.
        /// </summary>
        private void MPUsdkSetup()
        {
            OutputLog.OutputLog("[CALL]MPUsdkSetup", LogLevel.LogLevel3);

            m_mpu.SystemStatus += new _ICOSX850Disp3Events_SystemStatusEventHandler(m_mpu_SystemStatus);
            m_mpu.ErrorState += new _ICOSX850Disp3Events_ErrorStateEventHandler(m_mpu_ErrorState);
            m_mpu.Termination += new _ICOSX850Disp3Events_TerminationEventHandler(m_mpu_Termination);
            m_mpu.DBChanged += new _ICOSX850Disp3Events_DBChangedEventHandler(m_mpu_DBChanged);
            m_mpu.AlarmStatus += new _ICOSX850Disp3Events_AlarmStatusEventHandler(m_mpu_AlarmStatus);
        }

        /// <summary>
        /// Holds a monitor notice back until every monitor window has reported its start, then
        /// hands it to m_mpu_SystemStatus on the UI thread. Checked every WAIT_TIME ms; after
        /// LOGON_CHECK_RETRY_MAX checks the notice is dropped.
        /// </summary>
        private void LogOnCheckTimerRun(COSYS_STATUS3 SysStatus)
        {
            OutputLog.OutputLog("[CALL]LogOnCheckTimerRun", LogLevel.DEBUG);

            SysStatus_MonSel = SysStatus;
            retryCount = 0;
            check = false;
            logOnChTm = new System.Threading.Timer(LogOnCheckTimer_Tick, null, WAIT_TIME, WAIT_TIME);
        }

        private void LogOnCheckTimer_Tick(object state)
        {
            if (check)
            {
                return;
            }
            check = true;
            retryCount++;

            bool started = (StartMonitorCount == CCNumber);
            if (started || retryCount >= LOGON_CHECK_RETRY_MAX)
            {
                if (logOnChTm != null)
                {
                    logOnChTm.Dispose();
                }
                if (started)
                {
                    COSYS_STATUS3 status = SysStatus_MonSel;
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate
                    {
                        logOnChTm = null;
                        m_mpu_SystemStatus(status);
                    }));
                }
                else
                {
                    OutputLog.OutputLog("[Error]LogOnCheckTimer monitor windows started[" + StartMonitorCount + "/" + CCNumber + "]", LogLevel.ERROR);
                    logOnChTm = null;
                }
                return;
            }
            check = false;
        }

        /// <summary>
        /// Pan, tilt and zoom of the fisheye crop view go to the monitor window of the selected
        /// monitor, which cuts the view out of the fisheye image (1000 = no change).
        /// </summary>
        private void opeFisheyeCropCameraControl(int pan, int tilt, short zoom)
        {
            int window = SelectMonitorWindowNumber - 1;
            if (window < 0 || window >= cc.Length || cc[window] == null)
            {
                return;
            }

            EventObj evt = new EventObj();
            evt.EventNo = (int)EventKind.BASIC;
            evt.FunctionNo = (int)FunctionKind.SFAVC_ENABLEDCAMERA;
            evt.MonitorWindowNumber = SelectMonitorWindowNumber;
            evt.OnOff = true;
            evt.SelectPosNotice = new clsSelectPosNotification();
            evt.SelectPosNotice.PosX = (short)pan;
            evt.SelectPosNotice.PosY = (short)tilt;
            evt.Zoom = zoom;
            cc[window].sendmessage(evt);
            OutputLog.OutputLog("[CALL]opeFisheyeCropCameraControl [pan:" + pan + "][tilt:" + tilt + "][zoom:" + zoom + "]", LogLevel.DEBUG);
        }

        /// <summary>
        /// Ends the fire alarm sender thread and the monitor-start check, and frees the logout
        /// dialog and the health-check tables.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_syncEventsMelbetecAlm != null)
                {
                    _syncEventsMelbetecAlm.ExitThreadEvent.Set();
                }
                if (logOnChTm != null)
                {
                    logOnChTm.Dispose();
                    logOnChTm = null;
                }
                if (ls != null)
                {
                    ls.Dispose();
                }
                EncoderHlsDataTable.Dispose();
                if (nowBackupRecorder != null) nowBackupRecorder.Dispose();
                if (nowLatestRecorder != null) nowLatestRecorder.Dispose();
                if (nowRecorderHistory != null) nowRecorderHistory.Dispose();
                if (nowASR500Recorder != null) nowASR500Recorder.Dispose();
            }
        }
    }
}
