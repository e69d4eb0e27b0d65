/*
 * Connects the main window to its playback control panel and info panel, and turns their button
 * events into recorder commands on m_mpu, either for the selected monitor alone or, in sync mode,
 * as one command for a group of monitors that is also sent through cc[0]. PBPanelSetup wires the
 * panel events to the handlers here, and PBPanelNormalSetup copies language and time-format
 * settings into the panel. The play-control handlers keep per-monitor play status and speed in
 * Ppanel up to date, so the next button press can be judged against the current state. After each
 * play operation they write an operation-log entry with the camera IDs found in
 * MonCamDvrStatusCache or returned by GetSelectedCameraID. Some steps only record a pending
 * purpose in m_DVRSelectFor and the m_PlayControl fields before asking the recorder to select a
 * camera. flgErrorState, set from the info panel, blocks the menu, search, multiscreen and channel
 * commands.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Timers;
using System.Windows.Threading;

using System.Diagnostics;

using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.Lib.RegistryAccess;
using CALRIVEX.Lib.XML;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.Lib.OperationLog;
using CALRIVEX.control.GUI.PBPanel;
using System.IO.Ports;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Window1.xaml の相互作用ロジック
    /// </summary>
    public partial class Window1 : Window, IDisposable
    {

        // new monitoring windows
        internal CALRIVEX.control.GUI.IPanel.UserCtrlInfoPart m_Ipanel;
        /// <summary>
        /// Shows a modal message box and returns once the user closes it. Owner is set only while
        /// this window is visible, because WPF will not accept as owner a window that has not been
        /// shown yet. With an owner set, the box stays in front of the main window.
        /// </summary>
        private void ShowDialogMSG(CALRIVEX.Lib.Common.iconSelect selectedIcon, string btn_name1, string btn_name2, string btn_name3, string str_msg)
        {
            OutputLog.OutputLog("[CALL]ShowDialogMSG", LogLevel.DEBUG);

            msgDialog msgDialog1 = new msgDialog(selectedIcon, btn_name1, btn_name2, btn_name3, str_msg);
            if (this.IsVisible)
            {
                msgDialog1.Owner = this;
            }
            msgDialog1.ShowDialog();
            msgDialog1 = null;

            return;
        }

        /// <summary>
        /// Copies the info panel's flag straight into flgErrorState. While it is true, the four DVR
        /// menu handlers at the end of this file send nothing to the recorder.
        /// </summary>
        private void m_Ipanel_onOperatorEnableChange(object sender, bool enable)
        {
            OutputLog.OutputLog("[EVENT]m_Ipanel_onOperatorEnableChange Enable[" + enable.ToString() + "]", LogLevel.DEBUG);

            flgErrorState = enable;

        }

        /// <summary>
        /// Starts the external image converter, or only brings it to the front if it is already
        /// running. The running check in opeCheckProcessNdImageConverter does the bringing forward
        /// itself, so a second click never starts a second copy. Any launch failure goes to Trace,
        /// and other failures go to the error log. Neither reaches the user.
        /// </summary>
        private void m_Ipanel_onNdImageConverterClick(object sender, RoutedEventArgs e)
        {
            try
            {
                OutputLog.OutputLog("[EVENT]m_Ipanel_onNdImageConverterClick", LogLevel.DEBUG);

                if (!opeCheckProcessNdImageConverter)
                {
                    try
                    {
                        // 引数に「出力先フォルダパス」と「ログフォルダパス」を追加
                        string args = CALRIVEX.Lib.OperationLog.clsCtrlOpeLog.GetNDConvProcParam();
                        // The operation-log folder becomes a second argument after a space,
                        // wrapped in quotes so a path with spaces stays one argument.
                        args += " ";
                        string opefilepath = CALRIVEX.Lib.OperationLog.clsCtrlOpeLog.GetOpeLogFolderPath();
                        // Trailing backslashes are removed because a backslash just before the
                        // closing quote would escape that quote during command-line parsing. For
                        // example, a folder ending "\ope\" is passed as "...\ope" inside the
                        // quotes.
                        opefilepath = opefilepath.TrimEnd(new char[] { '\\' });
                        args += "\"" + opefilepath + "\"";
                        Trace.WriteLine("Process.Start(): args = " + args);

                        Process.Start(StrNdImageConveter, args);

                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("Error Process.Start():" + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputLog.OutputLog("[Error]m_Ipanel_onNdImageConverterClick Exception[" + ex.Message + "]", LogLevel.ERROR);
            }
        }

        /// <summary>
        /// Returns true if any running process has the converter's file name without its extension.
        /// When it finds one, it also brings that process's main window to the front, so reading
        /// this property has a side effect. The search stops at the first match, and false is
        /// returned when no process matches.
        /// </summary>
        private bool opeCheckProcessNdImageConverter
        {
            get
            {
                bool ret = false;
                Process[] procArray = Process.GetProcesses();
                foreach (Process proc in procArray)
                {
                    // The name compared against is the executable name with its folder and
                    // extension removed, because Process.ProcessName carries no extension. The
                    // comparison is case-sensitive.
                    string processName = Path.GetFileNameWithoutExtension(StrNdImageConveter);
                    if (processName.Equals(proc.ProcessName))
                    {
                        ret = true;
                        // 離れた所にある当該ウィンドウの最前面表示
                        NativeMethods.WakeupWindow(proc.MainWindowHandle);
                        break;
                    }
                }
                return ret;
            }
        }

        private void m_Ipanel_onFireAlarmButtonClick(object sender, RoutedEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]m_Ipanel_onFireAlarmButtonClick", LogLevel.DEBUG);
            opeFRShow();
        }

        /// <summary>
        /// Opens the fire-alarm view only if the XML settings enable fire-alarm control. Otherwise
        /// it just writes a debug log line.
        /// </summary>
        private void opeFRShow()
        {
            OutputLog.OutputLog("[CALL]opeFRShow", LogLevel.DEBUG);

            if (m_XMLs.IsFireAlarmControl)
            {
                FR_Show();
            }
            else
            {
                OutputLog.OutputLog("[CALL]opeFRShow Fire Alarm is not supported", CALRIVEX.Lib.WriteLog.LogLevel.DEBUG);
            }
        }

        private void m_Ipanel_onFaceMatchingButtonClick(object sender, RoutedEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]m_Ipanel_onFaceMatchingButtonClick", LogLevel.DEBUG);
            opeFMShow();
        }

        /// <summary>
        /// Opens the face-matching view only when the XML settings enable it, and otherwise only
        /// logs. It follows the same pattern as opeFRShow.
        /// </summary>
        private void opeFMShow()
        {
            OutputLog.OutputLog("[CALL]opeFMShow", LogLevel.DEBUG);

            if (m_XMLs.IsFaceMatchingControl)
            {
                FM_Show();
            }
            else
            {
                OutputLog.OutputLog("[CALL]opeFMShow FaceMacthing is not supported", CALRIVEX.Lib.WriteLog.LogLevel.DEBUG);
            }
        }

        #region PBPanelSetup

        /// <summary>
        /// Subscribes every playback-panel event to its handler in this class and resets
        /// m_DVRSelectFor to -1, meaning no selection is pending. Each call adds another set of
        /// subscriptions, so it must run only once per panel or every handler will fire more than
        /// once per click.
        /// </summary>
        private void PBPanelSetup()
        {
            OutputLog.OutputLog("[CALL]PBPanelSetup", LogLevel.DEBUG);

            m_DVRSelectFor = -1;

            // DVR PlayControll
            Ppanel.onPlayCtlElemEvent += new EventHandler<CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg>(Ppanel_onPlayCtlElemEvent);
            Ppanel.onGoToDateClick += new EventHandler<CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg>(Ppanel_onGoToDateClick);
            Ppanel.onManualRecStartClick += new EventHandler<CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg>(Ppanel_onManualRecStartClick);
            Ppanel.onManualRecStopClick += new EventHandler<CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg>(Ppanel_onManualRecStopClick);

            // Sizeの変更
            Ppanel.onChangeStyle_L += new EventHandler(Ppanel_onChangeStyle_L);
            Ppanel.onChangeStyle_S += new EventHandler(Ppanel_onChangeStyle_S);

            // MPU Control MENU
            Ppanel.onDVRMenuElemEvent += new EventHandler<CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg>(Ppanel_onDVRMenuElemEvent);
            Ppanel.onDVRSearchElemEvent += new EventHandler<CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg>(Ppanel_onDVRSearchElemEvent);
            Ppanel.onDVRMultiScreenElemEvent += new EventHandler<CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg>(Ppanel_onDVRMultiScreenElemEvent);
            Ppanel.onDVRChannelElemEvent += new EventHandler<CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg>(Ppanel_onDVRChannelElemEvent);

            // 時間の表示
            Ppanel.onTLRenew += new CALRIVEX.control.GUI.PBPanel.onTLDLG(Ppanel_onTLRenew);
            Ppanel.onTLAutoRenew += new CALRIVEX.control.GUI.PBPanel.onTLDLG(Ppanel_onTLAutoRenew);
            Ppanel.onTLReload += new CALRIVEX.control.GUI.PBPanel.onTLDLG(Ppanel_onTLReload);
            Ppanel.onTLGetTime += new CALRIVEX.control.GUI.PBPanel.onTLGetTimeDLG(Ppanel_onTLGetTime);

            // StepSet
            Ppanel.onStepSetEvent += new EventHandler<CALRIVEX.control.GUI.PBPanel.STEPSETArgs>(Ppanel_onStepSetEvent);

            // 自動追尾ボタンが押下された場合のイベントハンドラを定義する
            Ppanel.onCameraClick += new RoutedEventHandler(Ppanel_onCameraClick);

        }

        /// <summary>
        /// Copies the display language and date format into the panel. Under language 1, the two
        /// Japanese formats are mapped to their US counterparts; for example, DayFormat 3 becomes
        /// panel format 2, and any other value passes through unchanged.
        /// </summary>
        private void PBPanelNormalSetup()
        {
            OutputLog.OutputLog("[CALL]PBPanelNormalSetup", LogLevel.DEBUG);

            Ppanel.LangType = m_ASM970SysData.Language;
            Ppanel.TimeFormat = m_ASM970SysData.DayFormat;
            if (m_ASM970SysData.Language == 1)
            {
                if (m_ASM970SysData.DayFormat == 1)  // RegSysInfo.Day_Format_JP_SIMPLE = 1
                {
                    Ppanel.TimeFormat = 0; // RegSysInfo.Day_Format_US_SLASH = 0
                }
                if (m_ASM970SysData.DayFormat == 3)  // RegSysInfo.Day_Format_JP_SLASH = 3
                {
                    Ppanel.TimeFormat = 2; // RegSysInfo.Day_Format_US_LONG = 2
                }
            }
            // The 24-hour clock is used only when the system time format is 0, and any other value
            // gives 12-hour display. The global flag comes from the XML settings.
            Ppanel.isTime24H = (m_ASM970SysData.TimeFormat == 0);
            Ppanel.isGlobal = m_XMLs.isGlobal;
        }

        //*********************************************************
        // DVRControll 


        private void Ppanel_onPlayCtlElemEvent(object sender, CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg arg)
        {
            // SyncMode 1 sends one command to a group of monitors and returns early. Any other
            // value controls only the monitor shown in the info panel.
            OutputLog.OutputLog("[CALL]Ppanel_onPlayCtlElemEvent", LogLevel.DEBUG);

            if (arg.SyncMode == 1)
            {
                OutputLog.OutputLog("ToSyncPlay arg.controlCode[" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
                // These are the monitors selected for sync play. With none selected, the handler
                // returns at once, with no recorder call, no message and no operation log.
                int[] tlens = Ppanel.getSelectedMonID(1);
                if (tlens.Length == 0)
                {
                    tlens = null;
                    return;
                }
                // If cc[0] is null, the whole sync block is skipped, including the operation log,
                // and only the early return remains.
                if (cc[0] != null)
                {
                    EventObj evt;
                    bool msendFlag = false;

                    evt = new EventObj();
                    // The event numbers are fixed values that identify the sync-play notice. The
                    // notice's command and time are filled in below, and the notice is sent only
                    // when msendFlag ends up true.
                    evt.EventNo = 00;
                    evt.FunctionNo = 16;
                    evt.SyncPlayCmdNotice = new clsSyncPlayCmdNotification();

                    // Only the first selected monitor's status is read. The whole group is treated
                    // as being in that state.
                    CALRIVEX.control.GUI.PBPanel.PlayStatus plays = Ppanel.getPlayStatus(tlens[0]);
                    OutputLog.OutputLog("[Call]Ppanel_onPlayCtlElemEvent onSync ps[" + plays + "]", LogLevel.DEBUG);

                    // A 16-byte mask with one byte per monitor position. The PLAY branch raises
                    // the bytes of the selected monitors to 0x31, then sends the mask as an ASCII
                    // string.
                    byte[] tmon = { 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30 };
                    switch (arg.controlCode)     //MPUに同期再生操作を実行
                    {
                        // Stop goes to the recorder for all 16 positions, whatever was selected.
                        // It sets every selected monitor to wait for return and sends no message
                        // to cc[0].
                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.BACKSTOP_CODE:
                            ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlaySyncControl(0, "1111111111111111"); //XML登録単位で強制的に全台を対象にする
                            OutputLog.OutputLog("[MPU_CALL]DVRPlaySyncControl(0, 1111111111111111)", LogLevel.DEBUG);
                            Ppanel.opeSliderLock(Ppanel.PLAYSTATUS_STOP, 1);
                            foreach (int item in tlens)
                            {
                                Ppanel.setPlayStatus(item, CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_Wait_RETURN);
                            }
                            Ppanel.SyncFFStatus = 0;    //ダブルクリック対策
                            break;
                        // Pause is forwarded to cc[0] only while the group is already in
                        // synchronized play. In any other state nothing is sent, but the operation
                        // log is still written.
                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.PAUSE_CODE:
                            if (plays == CALRIVEX.control.GUI.PBPanel.PlayStatus.Instance_Play)
                            {
                                evt.SyncPlayCmdNotice.PlayCmd = "PAUSE";
                                Ppanel.SyncFFStatus = 0;    //ダブルクリック対策
                                msendFlag = true;
                            }
                            break;
                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.PLAY_CODE:
                            // When the group is not yet in sync play, PLAY starts it on the
                            // recorder with the mask and marks the monitors as playing, but sends
                            // no message. Once it is playing, PLAY is sent to cc[0] instead.
                            if (plays != CALRIVEX.control.GUI.PBPanel.PlayStatus.Instance_Play)
                            {
                                foreach (int item in tlens)
                                {
                                    // Each monitor's position in the mask is its ID minus the
                                    // first home monitor ID. For example, with home monitor 101
                                    // and selected monitors 101 and 103, positions 0 and 2 are
                                    // set.
                                    int indx = item - homeMonitorID[0];
                                    if (indx <= 15)
                                    {
                                        tmon[indx] = 0x31;
                                    }
                                }
                                string s = System.Text.Encoding.ASCII.GetString(tmon);
                                foreach (int item in tlens)
                                {
                                    Ppanel.setPlayStatus(item, CALRIVEX.control.GUI.PBPanel.PlayStatus.Instance_Play);
                                }
                                ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlaySyncControl(1, s);
                                OutputLog.OutputLog("[MPU_CALL]DVRPlaySyncControl(1," + s + ")", LogLevel.DEBUG);
                                Ppanel.SyncFFStatus = 0;    //ダブルクリック対策
                            }
                            else
                            {
                                evt.SyncPlayCmdNotice.PlayCmd = "PLAY";
                                msendFlag = true;
                                Ppanel.SyncFFStatus = 0;    //ダブルクリック対策
                            }
                            break;
                        // FF and REW first change the shared sync speed by +1 or -1 and then send
                        // that new speed as STEP. Both only act during sync play.
                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.FF_CODE:
                            if (plays == CALRIVEX.control.GUI.PBPanel.PlayStatus.Instance_Play)
                            {
                                Ppanel.SyncSpeedUp(1);
                                evt.SyncPlayCmdNotice.PlayCmd = "FF";
                                evt.SyncPlayCmdNotice.STEP = Ppanel.SyncSpeed;
                                msendFlag = true;
                            }
                            break;
                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.REW_CODE:
                            if (plays == CALRIVEX.control.GUI.PBPanel.PlayStatus.Instance_Play)
                            {
                                Ppanel.SyncSpeedUp(-1);
                                evt.SyncPlayCmdNotice.PlayCmd = "REW";
                                evt.SyncPlayCmdNotice.STEP = Ppanel.SyncSpeed;
                                msendFlag = true;
                            }
                            break;
                        // NEXTFRAME and BPLAY are assigned before the status test. The command is
                        // still sent only during sync play, because msendFlag stays false
                        // otherwise.
                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.COMA_F_CODE:
                            evt.SyncPlayCmdNotice.PlayCmd = "NEXTFRAME";
                            if (plays == CALRIVEX.control.GUI.PBPanel.PlayStatus.Instance_Play)
                            {
                                msendFlag = true;
                                Ppanel.SyncFFStatus = 0;
                            }
                            break;
                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.COMA_B_CODE:
                            if (plays == CALRIVEX.control.GUI.PBPanel.PlayStatus.Instance_Play)
                            {
                                evt.SyncPlayCmdNotice.PlayCmd = "PREVFRAME";
                                msendFlag = true;
                                Ppanel.SyncFFStatus = 0;
                            }
                            break;
                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.BACKPLAY_CODE:
                            evt.SyncPlayCmdNotice.PlayCmd = "BPLAY";
                            if (plays == CALRIVEX.control.GUI.PBPanel.PlayStatus.Instance_Play)
                            {
                                msendFlag = true;
                                Ppanel.SyncFFStatus = 0;
                            }
                            break;
                    }
                    if (msendFlag)
                    {
                        // The notice carries the panel's current sync time as text, in the current
                        // culture's default DateTime format.
                        DateTime tm = Ppanel.getDateTime(1);
                        evt.SyncPlayCmdNotice.PlayDateTime = tm.ToString();
                        cc[0].sendmessage(evt);
                        OutputLog.OutputLog("[Call]Ppanel_onPlayCtlElemEvent onSync SendMes[" + evt.SyncPlayCmdNotice.PlayCmd + "]", LogLevel.DEBUG);
                        evt.SyncPlayCmdNotice = null;
                        evt = null;
                    }
                    tmon = null;

                    //操作ログを記録：同期再生制御
                    try
                    {
                        // For each selected monitor, the first cache row whose monitor matches
                        // supplies the unit and camera to log. A camera of -1 means none, so that
                        // monitor is not logged.
                        foreach (int item in tlens)
                        {
                            for (int i = 0; i < MAX_SEARCH_ERROR_CAM; i++)
                            {
                                if (item == MonCamDvrStatusCache[0, i, 0])
                                {
                                    int camid = MonCamDvrStatusCache[0, i, 2];
                                    if (camid == -1)
                                    {
                                        break;
                                    }
                                    // camIDにユニットIDを含んでいる形式に対応
                                    int uid = MonCamDvrStatusCache[0, i, 1];
                                    // In non-global mode the unit is folded into the logged ID.
                                    // For example, unit 2 and camera 15 give 200015. In global
                                    // mode the camera ID is logged unchanged.
                                    if (!this.m_XMLs.isGlobal)
                                    {
                                        camid = (uid * 100000) + camid;
                                    }
                                    switch (arg.controlCode)
                                    {
                                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.BACKSTOP_CODE:
                                            clsCtrlOpeLog.RecCtl.SyncCtl.Write(clsCtrlOpeLog.RecCtl.SyncCtl.OpeType.STOP, camid, false);
                                            break;
                                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.PAUSE_CODE:
                                            clsCtrlOpeLog.RecCtl.SyncCtl.Write(clsCtrlOpeLog.RecCtl.SyncCtl.OpeType.PAUSE, camid, false);
                                            break;
                                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.PLAY_CODE:
                                            clsCtrlOpeLog.RecCtl.SyncCtl.Write(clsCtrlOpeLog.RecCtl.SyncCtl.OpeType.PLAY, camid, false);
                                            break;
                                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.FF_CODE:
                                            clsCtrlOpeLog.RecCtl.SyncCtl.Write(clsCtrlOpeLog.RecCtl.SyncCtl.OpeType.FF, camid, false);
                                            break;
                                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.REW_CODE:
                                            clsCtrlOpeLog.RecCtl.SyncCtl.Write(clsCtrlOpeLog.RecCtl.SyncCtl.OpeType.REW, camid, false);
                                            break;
                                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.COMA_F_CODE:
                                            clsCtrlOpeLog.RecCtl.SyncCtl.Write(clsCtrlOpeLog.RecCtl.SyncCtl.OpeType.COMA_NEXT, camid, false);
                                            break;
                                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.COMA_B_CODE:
                                            clsCtrlOpeLog.RecCtl.SyncCtl.Write(clsCtrlOpeLog.RecCtl.SyncCtl.OpeType.COMA_PREV, camid, false);
                                            break;
                                        case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.BACKPLAY_CODE:
                                            clsCtrlOpeLog.RecCtl.SyncCtl.Write(clsCtrlOpeLog.RecCtl.SyncCtl.OpeType.BACKPLAY, camid, false);
                                            break;
                                    }
                                    // Only the first matching cache row is logged for each
                                    // monitor.
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Nothing!!
                    }

                }
                tlens = null;
                return;
            }
            else
            {
                OutputLog.OutputLog("ToInstancePlay", LogLevel.DEBUG);
                int monNum;
                CALRIVEX.control.GUI.PBPanel.PlayStatus ps;
                // If the info panel shows its default text rather than a monitor number, monNum
                // becomes -1 and the status is treated as waiting for return. int.Parse throws on
                // any other text that is not a number.
                if (m_Ipanel.MonitorNumber != m_Ipanel.DEFAULT_MON_NUM)
                {
                    monNum = int.Parse(m_Ipanel.MonitorNumber);
                    ps = Ppanel.getPlayStatus(monNum);
                }
                else
                {
                    monNum = -1;
                    ps = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_Wait_RETURN;
                }
                // Pressing FF again while already fast-forwarding, or REW again while rewinding,
                // passes true to SpeedUp. Pause leaves the speed alone in those two states. Every
                // other press passes false.
                switch (ps)
                {
                    case CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_FF:
                        if (arg.controlCode == PlayCtlElemEventArg.FF_CODE)
                        {
                            Ppanel.SpeedUp(monNum, true);
                        }
                        else if (arg.controlCode != PlayCtlElemEventArg.PAUSE_CODE)
                        {
                            Ppanel.SpeedUp(monNum, false);
                        }
                        break;
                    case CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_REW:
                        if (arg.controlCode == PlayCtlElemEventArg.REW_CODE)
                        {
                            Ppanel.SpeedUp(monNum, true);
                        }
                        else if (arg.controlCode != PlayCtlElemEventArg.PAUSE_CODE)
                        {
                            Ppanel.SpeedUp(monNum, false);
                        }
                        break;
                    default:
                        Ppanel.SpeedUp(monNum, false);
                        break;
                }
                CALRIVEX.control.GUI.PBPanel.PlayStatus playStatus;

                // MakeCode


                switch (arg.controlCode)
                {

                    case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.BACKSTOP_CODE:
                        playStatus = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_Wait_RETURN;
                        ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlayControl(arg.controlCode, 0);
                        OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
                        break;

                    case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.PAUSE_CODE:
                        playStatus = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_PAU;
                        ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlayControl(arg.controlCode, 0);
                        OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
                        break;

                    case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.PLAY_CODE:
                        playStatus = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_PLAY;

                        short camdt1;
                        int camID1;
                        m_Ipanel.getCameraNumber(out camdt1, out camID1);

                        // After a select or go-to-time, PLAY on a different camera first asks the
                        // recorder to select the saved camera and records the play-control purpose
                        // in m_DVRSelectFor. On the same camera it goes straight to playGotoDate.
                        // In any other mode a plain play command is sent.
                        switch (lSelPly.SelectMode)
                        {
                            case (int)CALRIVEX.control.GUI.IPanel.UserCtrlInfoPart.SelPlyStatus.MODE_SELECTED:
                            case (int)CALRIVEX.control.GUI.IPanel.UserCtrlInfoPart.SelPlyStatus.MODE_GOTOTIME:
                                if (lSelPly.camID != camID1)
                                {
                                    m_DVRSelectFor = CALRIVEX.control.GUI.IPanel.UserCtrlInfoPart.PlayStatus.MODE_PLAY_CONTROL;
                                    ((SX850Lib.ICOSX850Disp3)m_mpu).CameraSelect(0, S_UnitID, lSelPly.camID);
                                    OutputLog.OutputLog("[MPU-CALL]CameraSelect UnitID["
                                        + S_UnitID.ToString("D2") + "] CameraID [" + lSelPly.camID.ToString("D5") + "]", LogLevel.DEBUG);
                                }
                                else
                                {
                                    playGotoDate();
                                }
                                break;
                            default:
                                ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlayControl(arg.controlCode, 0);
                                OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
                                break;
                        }
                        break;

                    case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.FF_CODE:
                        playStatus = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_FF;
                        ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlayControl(arg.controlCode, Ppanel.getSpeed(monNum));
                        OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
                        break;

                    case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.REW_CODE:
                        playStatus = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_REW;
                        ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlayControl(arg.controlCode, Ppanel.getSpeed(monNum));
                        OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
                        break;

                    case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.COMA_F_CODE:
                        playStatus = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_F;
                        ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlayControl(arg.controlCode, 0);
                        OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
                        break;

                    case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.COMA_B_CODE:
                        playStatus = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_B;
                        ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlayControl(arg.controlCode, 0);
                        OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
                        break;

                    case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.BACKPLAY_CODE:
                        playStatus = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_BPLAY;
                        ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlayControl(PlayCtlElemEventArg.REW_CODE, 1);
                        OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
                        break;


                    case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.FACEPLAY_CODE:

                        playStatus = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_FACEPLAY;

                        short camdt;
                        int camID;
                        m_Ipanel.getCameraNumber(out camdt, out camID);

                        // With a camera shown, face play saves the command, with data 0, and the
                        // face-play purpose, then asks the recorder to select the DVR by camera
                        // ID. The command itself is not sent here. With no camera, the face-play
                        // code is sent directly.
                        if (camID != -1)
                        {
                            m_DVRSelectFor = CALRIVEX.control.GUI.IPanel.UserCtrlInfoPart.PlayStatus.MODE_FACEPLAY;
                            m_PlayControlCode = arg.controlCode;
                            m_PlayControlData = 0;
                            // In global mode the unit argument is always 0. Otherwise the unit
                            // comes from the info panel.
                            if (m_XMLs.isGlobal)
                            {
                                ((SX850Lib.ICOSX850Disp3)m_mpu).DVRSelect(3, 0, camID);
                                OutputLog.OutputLog("[MPU-CALL]DVRSelectbyCamID UnitID[0] CameraID ["
                                    + camID.ToString("D2"), LogLevel.DEBUG);
                            }
                            else
                            {
                                ((SX850Lib.ICOSX850Disp3)m_mpu).DVRSelect(3, camdt, camID);
                                OutputLog.OutputLog("[MPU-CALL]DVRSelectbyCamID UnitID[" + camdt.ToString("D2")
                                    + "] CameraID [" + camID.ToString("D2"), LogLevel.DEBUG);
                            }
                        }
                        else
                        {
                            ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlayControl(arg.controlCode, 0);
                            OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
                        }
                        break;

                    // An unknown code makes no recorder call, but the monitor is still set to
                    // waiting for return below.
                    default:
                        playStatus = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_Wait_RETURN;

                        break;
                }


                //操作ログを記録：録画再生制御
                try
                {
                    int camID;
                    // The operation log uses the selected camera. If there is none (-1), nothing
                    // is logged. Face play has no log case, so it is never logged here.
                    camID = GetSelectedCameraID();
                    if (camID != -1)
                    {

                        switch (arg.controlCode)
                        {
                            case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.BACKSTOP_CODE:
                                clsCtrlOpeLog.RecCtl.InstCtl.Write(clsCtrlOpeLog.RecCtl.InstCtl.OpeType.STOP, camID, false);
                                break;
                            case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.PAUSE_CODE:
                                clsCtrlOpeLog.RecCtl.InstCtl.Write(clsCtrlOpeLog.RecCtl.InstCtl.OpeType.PAUSE, camID, false);
                                break;
                            case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.PLAY_CODE:
                                clsCtrlOpeLog.RecCtl.InstCtl.Write(clsCtrlOpeLog.RecCtl.InstCtl.OpeType.PLAY, camID, false);
                                break;
                            case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.FF_CODE:
                                clsCtrlOpeLog.RecCtl.InstCtl.Write(clsCtrlOpeLog.RecCtl.InstCtl.OpeType.FF, camID, false);
                                break;
                            case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.REW_CODE:
                                clsCtrlOpeLog.RecCtl.InstCtl.Write(clsCtrlOpeLog.RecCtl.InstCtl.OpeType.REW, camID, false);
                                break;
                            case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.COMA_F_CODE:
                                clsCtrlOpeLog.RecCtl.InstCtl.Write(clsCtrlOpeLog.RecCtl.InstCtl.OpeType.COMA_NEXT, camID, false);
                                break;
                            case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.COMA_B_CODE:
                                clsCtrlOpeLog.RecCtl.InstCtl.Write(clsCtrlOpeLog.RecCtl.InstCtl.OpeType.COMA_PREV, camID, false);
                                break;
                            case CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg.BACKPLAY_CODE:
                                clsCtrlOpeLog.RecCtl.InstCtl.Write(clsCtrlOpeLog.RecCtl.InstCtl.OpeType.BACKPLAY, camID, false);
                                break;

                        }
                    }
                }
                catch
                {
                    // Nothing!!
                }


                // The status is stored even when PLAY only requested a camera select, and even for
                // monitor -1.
                Ppanel.setPlayStatus(monNum, playStatus);
            }
        }

        /// <summary>
        /// Sets a fixed FF or REW step chosen on the panel. Tab index 1 is the sync tab; any other
        /// tab sends the step to the recorder for the single monitor.
        /// </summary>
        private void Ppanel_onStepSetEvent(object sender, CALRIVEX.control.GUI.PBPanel.STEPSETArgs e)
        {
            OutputLog.OutputLog("[CALL]Ppanel_onStepSetEvent", LogLevel.DEBUG);

            if (Ppanel.isSelectedTabIndex != 1)
            {
                int monNum = -1;
                if (m_Ipanel.MonitorNumber != m_Ipanel.DEFAULT_MON_NUM)
                {
                    // If the number does not parse, TryParse leaves monNum at 0, not -1.
                    int.TryParse(m_Ipanel.MonitorNumber, out monNum);
                }
                else
                {
                    monNum = -1;
                }

                // Any code other than REW is treated as fast forward, both for the recorder call
                // and for the stored status.
                CALRIVEX.control.GUI.PBPanel.PlayStatus ps = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_FF;
                if (e.controlCode == PlayCtlElemEventArg.REW_CODE)
                {
                    ps = CALRIVEX.control.GUI.PBPanel.PlayStatus.DVR_REW;
                }
                ((SX850Lib.ICOSX850Disp3)m_mpu).DVRPlayControl(e.controlCode, e.Step);
                OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + e.controlCode.ToString() + "] controlData[" + e.Step.ToString() + "]", LogLevel.DEBUG);

                Ppanel.setPlayStatus(monNum, ps);
                // The step is stored as the monitor's speed, so a later FF or REW press starts
                // from it.
                Ppanel.setSpeed(monNum, e.Step);
            }
            else
            {
                int[] tlens = Ppanel.getSelectedMonID(1);
                if (tlens.Length > 0)
                {
                    if (cc[0] != null)
                    {
                        EventObj evt;

                        CALRIVEX.control.GUI.PBPanel.PlayStatus ps = Ppanel.getPlayStatus(tlens[0]);
                        // A sync step is sent only while the first selected monitor is in sync
                        // play. Otherwise the selection is ignored without any message.
                        if (ps == CALRIVEX.control.GUI.PBPanel.PlayStatus.Instance_Play)
                        {
                            evt = new EventObj();
                            evt.EventNo = 00;
                            evt.FunctionNo = 16;
                            evt.SyncPlayCmdNotice = new clsSyncPlayCmdNotification();
                            // This notice takes its time from getProcTime, while
                            // Ppanel_onPlayCtlElemEvent uses getDateTime.
                            evt.SyncPlayCmdNotice.PlayDateTime = Ppanel.getProcTime(1).ToString();

                            if (e.controlCode == PlayCtlElemEventArg.REW_CODE)
                            {
                                evt.SyncPlayCmdNotice.PlayCmd = "REW";
                                // SyncFFStatus records the direction, -1 for REW and 1 for FF,
                                // while the play handler resets it to 0. Storing the step in
                                // SyncSpeed means later +1/-1 presses start from this value.
                                Ppanel.SyncFFStatus = -1;    //ダブルクリック対策
                            }
                            else
                            {
                                evt.SyncPlayCmdNotice.PlayCmd = "FF";
                                Ppanel.SyncFFStatus = 1;    //ダブルクリック対策
                            }
                            evt.SyncPlayCmdNotice.STEP = e.Step;
                            Ppanel.SyncSpeed = e.Step;
                            cc[0].sendmessage(evt);
                            OutputLog.OutputLog("[Call]Ppanel_onStepSetEvent onSync SendMes[" + evt.SyncPlayCmdNotice.PlayCmd + "]", LogLevel.DEBUG);
                            evt.SyncPlayCmdNotice = null;
                            evt = null;
                        }
                    }
                }
                tlens = null;
            }
        }


        /// <summary>
        /// Sends a recorder setup-menu code unless flgErrorState is set. When it is set, the click
        /// is dropped without logging.
        /// </summary>
        private void Ppanel_onDVRMenuElemEvent(object sender, CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg arg)
        {
            if (!flgErrorState)
            {

                ((SX850Lib.ICOSX850Disp3)m_mpu).DVRSetupMenu(arg.controlCode);
                OutputLog.OutputLog("[EVENT]DVRSetupMenu [MenuCode:" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
            }    

        }

        /// <summary>
        /// Sends the search-control code, under the same flgErrorState gate as the menu handler.
        /// </summary>
        private void Ppanel_onDVRSearchElemEvent(object sender, CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg arg)
        {
            if (!flgErrorState)
            {
                ((SX850Lib.ICOSX850Disp3)m_mpu).DVRSearchControl(arg.controlCode);
                OutputLog.OutputLog("[EVENT]DVRSearchControl [ControlCode:" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
            }    

        }

        /// <summary>
        /// Selects a multiscreen layout on the recorder with fixed data 0, and is blocked while
        /// flgErrorState is true.
        /// </summary>
        private void Ppanel_onDVRMultiScreenElemEvent(object sender, CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg arg)
        {
            if (!flgErrorState)
            {
                ((SX850Lib.ICOSX850Disp3)m_mpu).DVRMultiscreenSelect(arg.controlCode, 0);
                OutputLog.OutputLog("[EVENT]DVRMltiScreenSelect [ControlCode:" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
            }

        }

        /// <summary>
        /// Selects a recorder channel with fixed data 0. Like the three handlers above, it does
        /// nothing while flgErrorState is true.
        /// </summary>
        private void Ppanel_onDVRChannelElemEvent(object sender, CALRIVEX.control.GUI.PBPanel.PlayCtlElemEventArg arg)
        {
            if (!flgErrorState)
            {
                ((SX850Lib.ICOSX850Disp3)m_mpu).DVRChannelSelect(arg.controlCode, 0);
                OutputLog.OutputLog("[EVENT]DVRChannelSelect [ControlCode:" + arg.controlCode.ToString() + "]", LogLevel.DEBUG);
            }                    

        }
        #endregion
    }
}
