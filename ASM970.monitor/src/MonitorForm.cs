using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using CALRIVEX.control.MonWindow.CONST;
using CALRIVEX.Lib.EvApi;
using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.monitor.WriteLog;
using MonitorClient = CALRIVEX.monitor.RemoteTransObject.ClsClient;
using MonitorServer = CALRIVEX.monitor.RemoteTransObject.ClsServer;

namespace CALRIVEX.monitor
{
    /// <summary>
    /// One monitor window. It serves 030's object on ipc://monitor_channel{index}, acts on the
    /// controller's messages with 032's viewer, and answers through 030's client with its window
    /// number (the index plus one).
    /// </summary>
    public class MonitorForm : Form
    {
        /// <summary>UserEvAPI.PlayControl codes of the controller's sync-play commands.</summary>
        private static readonly Dictionary<string, int> PlayCommands = new Dictionary<string, int>
        {
            { "PAUSE", 3 }, { "PLAY", 4 }, { "BPLAY", 5 }, { "NEXTFRAME", 6 }, { "PREVFRAME", 7 }, { "FF", 8 }, { "REW", 9 },
        };

        /// <summary>Pan, tilt and zoom value that stands still.</summary>
        private const int PTZ_STOP = 1000;
        private const int PLAYBACK_PLAYING = 201;
        private const int PLAYBACK_PAUSING = 203;

        private readonly string channel;
        private readonly int windowNumber;
        private readonly ClsOutputLog log;
        private readonly UserEvAPI viewer = new UserEvAPI();
        private readonly MonitorServer server = new MonitorServer();
        private readonly MonitorClient client = new MonitorClient();
        private clsMonitorDivNotification layout;
        private bool ending;

        public MonitorForm(string channel)
        {
            this.channel = channel;
            int.TryParse(channel, out windowNumber);
            windowNumber++;
            log = new ClsOutputLog(windowNumber);
            Text = "Monitor " + windowNumber;
            viewer.Dock = DockStyle.Fill;
            // The viewer paints through user32 (BeginPaint), which Mono lacks: there it stays hidden.
            viewer.Visible = Type.GetType("Mono.Runtime") == null;
            viewer.ErrorEnable = 1;
            viewer.evError += viewer_evError;
            Controls.Add(viewer);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            log.OutputLog("[CALL]MonitorForm start channel[" + channel + "]", LogLevel.INFO);
            server.SendReceiveMessage += m => BeginInvoke(new CallEventHandler(Dispatch), m);
            server.create_server_channel(channel);
            client.MonitorWindowNumber = windowNumber;
            client.make_client_channel();
            SendBasic(FunctionKind.START);
        }

        /// <summary>
        /// Closing the window asks the controller to log out; it then ends every window with
        /// MONITOR_OFF. Without a controller the window closes at once.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!ending && Send(new EventObj { EventNo = (int)EventKind.BASIC, FunctionNo = (int)FunctionKind.AUTO_LOGOUT_MES, EndFromMonitor = EndReason.CLOSE }))
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void Dispatch(EventObj msg)
        {
            log.OutputLog("[EVENT]EventNo[" + msg.EventNo + "] FunctionNo[" + msg.FunctionNo + "]", LogLevel.DEBUG);
            if (msg.EventNo == (int)FncCodes.EventCheck)
            {
                if (msg.FunctionNo == (int)FcodeEnm.MPUSYNCIMAGE && msg.SyncPlayCmdNotice != null)
                {
                    PlayCommand(msg.SyncPlayCmdNotice);
                }
                return;
            }
            if (msg.EventNo != (int)EventKind.BASIC)
            {
                return;
            }
            switch (msg.FunctionNo)
            {
                case (int)FunctionKind.START:
                    StartLive(msg);
                    break;
                case (int)FunctionKind.SYS_INIT:
                    SendBasic(FunctionKind.SYS_INIT_NOTICE);
                    break;
                case (int)FunctionKind.SYNC_TARGET_MONITOR:
                    StartSyncPlay(msg.SyncPlayNoticeList);
                    break;
                case (int)EVENT_FUNCTION_NO.SYNC_PLAY_CMD:
                    if (msg.SyncPlayCmdNotice != null)
                    {
                        PlayCommand(msg.SyncPlayCmdNotice);
                    }
                    break;
                case (int)enumClientEvent.RequestPlayBackTime:
                    if (msg.PlayTimeNotice != null)
                    {
                        SendPlayTime(msg.PlayTimeNotice);
                    }
                    break;
                case (int)FunctionKind.SFAVC_ENABLEDCAMERA:
                    if (msg.SelectPosNotice != null)
                    {
                        MoveCamera(msg.SelectPosNotice.PosX, msg.SelectPosNotice.PosY, msg.Zoom);
                    }
                    break;
                case (int)EVENT_FUNCTION_NO.MONITOR_OFF:
                    End();
                    break;
            }
        }

        /// <summary>
        /// START: the window shows the live picture of its port on the controller's server, with
        /// audio reception as START sets it ("1") for the camera's model, then reports itself
        /// initialised.
        /// </summary>
        private void StartLive(EventObj msg)
        {
            layout = msg.MonDivNotice ?? layout;
            if (msg.StartNotice != null)
            {
                Connect(msg.StartNotice.ASC970ServerIPAddress, msg.StartNotice.PortNo, null, null);
            }
            if (viewer.IsOpened())
            {
                CameraInfo camera = viewer.GetCameraInfo(0);
                string recep;
                viewer.AudioRcvEnable = camera != null && camera.Type != null && msg.AudioRecep != null
                    && msg.AudioRecep.TryGetValue(camera.Type, out recep) && recep == "1" ? 1 : 0;
                viewer.StartLive(0);
            }
            SendBasic(FunctionKind.SYS_INIT_NOTICE);
        }

        /// <summary>
        /// SYNC_TARGET_MONITOR: the window plays its camera (channel DispCH of the recorder) from
        /// the time line's time.
        /// </summary>
        private void StartSyncPlay(List<clsSyncPlaySetNotification> targets)
        {
            if (targets == null || targets.Count == 0)
            {
                return;
            }
            clsSyncPlaySetNotification target = targets[0];
            Connect(target.IPAddress, target.PortNum, target.UserName, target.PassWD);
            if (!viewer.IsOpened())
            {
                return;
            }
            for (uint i = 0; i < viewer.GetNumCamera(); i++)
            {
                CameraInfo camera = viewer.GetCameraInfo(i);
                if (camera != null && camera.Ch == target.DispCH)
                {
                    viewer.Play(i, target.PlayDateTime);
                    return;
                }
            }
        }

        private void Connect(string ipAddress, int port, string userName, string password)
        {
            if (viewer.IsOpened())
            {
                viewer.Close();
            }
            if (ipAddress != null)
            {
                viewer.IPAddr = ipAddress;
            }
            viewer.Port = (ushort)port;
            if (userName != null)
            {
                viewer.UserName = userName;
            }
            if (password != null)
            {
                viewer.Password = password;
            }
            viewer.Open();
        }

        /// <summary>SYNC_PLAY_CMD and GOTODATE of the windows in sync play.</summary>
        private void PlayCommand(clsSyncPlayCmdNotification command)
        {
            int code;
            if (command.PlayCmd == "GOTODATE")
            {
                viewer.PlayControlByTime(command.PlayDateTime);
            }
            else if (command.PlayCmd != null && PlayCommands.TryGetValue(command.PlayCmd, out code))
            {
                viewer.PlayControl(code, command.STEP);
            }
        }

        /// <summary>
        /// RequestPlayBackTime: the window's play time (PlayMode 2 while it plays in sync, 0
        /// otherwise).
        /// </summary>
        private void SendPlayTime(clsTimeNotification request)
        {
            DateTime time = DateTime.MinValue;
            int status = viewer.PlayStatus;
            bool playing = (status == PLAYBACK_PLAYING || status == PLAYBACK_PAUSING)
                && DateTime.TryParseExact(viewer.FrameTime, "yyyy/MM/dd HH:mm:ss:fff", CultureInfo.InvariantCulture,
                                          DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out time);
            Send(new EventObj
            {
                EventNo = (int)EventKind.BASIC,
                FunctionNo = (int)FunctionKind.TIME_GET_NOTICE_PLAYING,
                PlayTimeNotice = new clsTimeNotification
                {
                    chNo = request.chNo,
                    SyncMode = request.SyncMode,
                    PlayMode = playing ? 2 : 0,
                    PlayDateTime = playing ? time.ToLocalTime() : DateTime.MinValue,
                },
            });
        }

        /// <summary>
        /// SFAVC_ENABLEDCAMERA: pan, tilt and zoom of the shown camera. Lower values than 1000 move
        /// left, down and wide, higher ones right, up and tele, faster further from 1000.
        /// </summary>
        private void MoveCamera(int pan, int tilt, int zoom)
        {
            int index = viewer.GetCurrentIndex();
            if (index < 0)
            {
                return;
            }
            uint camera = (uint)index;
            if (pan != PTZ_STOP)
            {
                viewer.PanTilt(camera, pan < PTZ_STOP ? 1 : 2, Math.Abs(pan - PTZ_STOP));
            }
            if (tilt != PTZ_STOP)
            {
                viewer.PanTilt(camera, tilt < PTZ_STOP ? 3 : 4, Math.Abs(tilt - PTZ_STOP));
            }
            if (pan == PTZ_STOP && tilt == PTZ_STOP)
            {
                viewer.PanTilt(camera, 0, 0);
            }
            viewer.Zoom(camera, zoom == PTZ_STOP ? 0 : zoom > PTZ_STOP ? 6 : 5);
        }

        /// <summary>
        /// MONITOR_OFF: the window hands its layout to the controller (END_NOTICE) and ends.
        /// </summary>
        private void End()
        {
            ending = true;
            if (viewer.IsOpened())
            {
                viewer.Close();
            }
            Send(new EventObj
            {
                EventNo = (int)EventKind.BASIC,
                FunctionNo = (int)FunctionKind.END_NOTICE,
                MonDivNotice = layout ?? new clsMonitorDivNotification(),
            });
            server.Delete_server();
            client.Delete_Client();
            Close();
        }

        /// <summary>A viewer error goes to the controller, which shows its text.</summary>
        private void viewer_evError(object sender, ErrorArgs e)
        {
            log.OutputLog("[ERROR]viewer ErrorCode[" + e.ErrorCode + "] " + e.Description, LogLevel.ERROR);
            Send(new EventObj
            {
                EventNo = (int)EventKind.ERROR,
                ErrorNotice = new clsErrorNotification
                {
                    OccurredError = (int)BooleanCondition.TRUE,
                    ErrorCode = e.ErrorCode,
                    ErrorMes = e.Description,
                    IPAddress = e.Detail.ServerIPA,
                },
            });
        }

        private void SendBasic(FunctionKind function)
        {
            Send(new EventObj { EventNo = (int)EventKind.BASIC, FunctionNo = (int)function });
        }

        private bool Send(EventObj msg)
        {
            msg.MonitorWindowNumber = windowNumber;
            bool sent = client.sendmessage(msg);
            if (!sent)
            {
                log.OutputLog("[ERROR]sendmessage EventNo[" + msg.EventNo + "] FunctionNo[" + msg.FunctionNo + "]", LogLevel.ERROR);
            }
            return sent;
        }
    }
}
