/*
 * Runs the controller's login and startup sequence and handles the clicks raised by the
 * information panel. LoginCall shows the login dialog, then calls MainSetup, which loads server
 * data through a modal progress window and initialises the panels. On success LoginCall stores
 * auto-logon values in the registry, shows the main window, starts monitor processes or logs on to
 * m_mpu directly, and refreshes the Startup-folder script through opeSetStartUp. A failed or
 * cancelled step ends the process with Environment.Exit, so code after those branches runs only on
 * success. The panel handlers share m_mpu, m_XMLs and flgErrorState, and IPanelSetup must wire
 * them before the panel's events reach this window.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Linq;
using System.Xml.Linq;
using SX850Lib;
using System.Windows;
using System.Windows.Controls;
using CALRIVEX.control.GUI.FMPanel.FaceMatching;
using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.control.GUI.IPanel;
using CALRIVEX.control.GUI.LPanel;
using CALRIVEX.control.GUI.LoginPanel;
using CALRIVEX.control.GUI.PBPanel;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.control.GUI.SPanel;
using CALRIVEX.control.GUI.TimeLapsePlayback;
using CALRIVEX.control.GUI.ORPanel;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.XML;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.Lib.RegistryAccess;
using CALRIVEX.Lib.OperationLog;
using System.Threading;

namespace CALRIVEX.control.GUI.MainWindow {
    /// <summary>
    /// Window1.xaml の相互作用ロジック
    /// </summary>
    public partial class Window1 : Window {
        #region LoginWindow

        /// <summary>
        /// Returns true only when login and setup succeed; every other path calls Environment.Exit
        /// first, so a caller never receives false.
        /// </summary>
        private bool LoginCall()
        {
            OutputLog.OutputLog("[CALL]LoginCall", LogLevel.INFO);
            linw = new LoginWindow();
            // The login window's isCanClose flag stays false while the dialog is in use and is set
            // back to true just before Close at the end of the success path.
            linw.isCanClose = false;

            // The stored auto-logon setting is read once into mBlnAutoLogon and handed to the
            // dialog before setup() runs.
            mBlnAutoLogon = GetAutoLogon;
            linw.AutoLogon = mBlnAutoLogon;            

            linw.m_mpu = m_mpu;
            linw.setup();

            // An empty main host address ends the application with exit code 0 after a warning
            // dialog, before the login dialog is ever shown.
            if (string.IsNullOrEmpty(linw.MainHostAddr))
            {
                msgDialog msg = new msgDialog(iconSelect.Warning, null, null, Properties.Resources.msg5053, Properties.Resources.msg5104);
                msg.ShowDialog();
                OutputLog.OutputLog("[CALL]Login_GetIPError", LogLevel.INFO);
                Dispose();
                // アプリケーション終了
                Environment.Exit(0);
            }

            // An empty local IP list also ends the application with exit code 0; this branch shows
            // its message and exits without calling Dispose.
            if (linw.cmb_local_ip.Items.Count == 0)
            {
                msgDialog msg = new msgDialog(iconSelect.Warning, null, null, Properties.Resources.msg5053, Properties.Resources.msg5102);
                msg.ShowDialog();
                OutputLog.OutputLog("[CALL]Login_GetIPError", LogLevel.INFO);
                msg = null;
                // アプリケーション終了
                Environment.Exit(0);
            }

            fExecloginOnBackground = false;

            // ログインウィンドウ
            linw.ShowDialog();

            // ログインエラーがなく、ユーザがOK押下時
            if (linw.isLogon)
            {
                // ユーザIDグローバル保管
                UserID = linw.UserID;

                // パスワードグローバル保管
                PassWD = linw.PassWD;

                // isLogon is reset once UserID and PassWD have been copied out of the dialog.
                linw.isLogon = false;

                //自動ログイン実施フラグ
                mExcutedAutoLogon = linw.AutoLogon;

                isMap = false;

                if (MainSetup())
                {
                    // Both credentials become invariant-culture strings so they can be compared
                    // with the text read from XML; for example UserID 12 and PassWD 345 give "12"
                    // and "345", with no grouping or padding.
                    int w_UserID = UserID;
                    string w_strUserID = w_UserID.ToString(CultureInfo.InvariantCulture);

                    int w_PassWD = (int)PassWD;
                    string w_strPassWD = w_PassWD.ToString(CultureInfo.InvariantCulture);

                    // 自動ログインIDとXMLから読み込んだ値と一致する場合、
                    if (m_XMLs != null)
                    {                        
                        // Three cases set the registry auto-logon values. If the typed credentials
                        // equal the XML auto-login ID and password, the flag is 1 and those
                        // credentials plus the selected server are stored. If both XML values are
                        // empty, only the flag is written, as 0. Anything else, such as one XML
                        // value set or a mismatch, stores flag 1 with the XML values rather than
                        // the typed ones.
                        ClsRegAccess w_ClsRegAccess = new ClsRegAccess();
                        //チェックボタンチェック時の処理
                        if (w_strUserID.Equals(m_XMLs.AutoLoginID) && w_strPassWD.Equals(m_XMLs.AutoLoginPass))
                        {
                            w_ClsRegAccess.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "Auto Login", 1);
                            w_ClsRegAccess.SetRegLogonData("SOFTWARE\\Lorvolin\\ASM970\\Server", "UserID", w_strUserID);
                            w_ClsRegAccess.SetRegLogonData("SOFTWARE\\Lorvolin\\ASM970\\Server", "UserPW", w_strPassWD);
                            w_ClsRegAccess.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "Login Server", linw.SelectedAsc970ServerList);
                        }
                        //チェックボタン未チェック時の処理
                        else if (String.IsNullOrEmpty(m_XMLs.AutoLoginID) && String.IsNullOrEmpty(m_XMLs.AutoLoginPass))
                        {
                            w_ClsRegAccess.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "Auto Login", 0);
                        }
                        //IDのみチェックOFF時の処理
                        else
                        {
                            w_ClsRegAccess.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "Auto Login", 1);
                            w_ClsRegAccess.SetRegLogonData("SOFTWARE\\Lorvolin\\ASM970\\Server", "UserID", m_XMLs.AutoLoginID);
                            w_ClsRegAccess.SetRegLogonData("SOFTWARE\\Lorvolin\\ASM970\\Server", "UserPW", m_XMLs.AutoLoginPass);
                            w_ClsRegAccess.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "Login Server", linw.SelectedAsc970ServerList);
                        }

                        // UseAsDecoder is read once here to decide below whether the window starts
                        // minimized; the registry object is released right after.
                        int isDecoder = w_ClsRegAccess.getRegData("SOFTWARE\\Lorvolin\\ASM970\\Monitor", "UseAsDecoder", 0, 0, 1);
                        w_ClsRegAccess = null;

                        // チェック用タイマ
                        controlUITimer.Tag = 0;
                        // The UI check timer starts only after a successful login, with its Tag
                        // reset to 0 first.
                        controlUITimer.Start();

                        int w_iOpenMode = m_XMLs.getOpenMode(3);
                        // Show runs before the window state changes. An open mode of Minimum, or a
                        // decoder setting of 1, minimizes the window; Maximun switches to full
                        // screen; any other mode leaves the normal window.
                        Show();
                        if (w_iOpenMode == (int)OpenMode.Minimum || isDecoder == 1)
                        {
                            WindowState = System.Windows.WindowState.Minimized;
                        }
                        else if (w_iOpenMode == (int)OpenMode.Maximun)
                        {
                            ChangeFullScreen();
                        }

                        // The alarm status request and the remaining startup calls run only once
                        // the window is visible.
                        AlarmCheck();
                        Cu950Setup();

                        // FTRクライアント起動
                        FR_StartClient();

                        // サブウィンドー起動
                        ClientMonPortNo = new string[4];
                        // The port array has four slots, so CCNumber must not exceed 4 for the
                        // loop below to stay in range.
                        StartMonitorCount = 0;

                        lMon = m_XMLs.getMonitorState;
                        // When the monitor setting is not StartUp, one monitor process is launched
                        // per index, with the index as its argument. Only after all of them are
                        // started and a one-second pause has passed does the second loop call
                        // make_client_channel with the same index string. Otherwise m_mpu.LogOn is
                        // called directly.
                        if (m_ASM970SysData.Monitor != (int)StartUp.StartUp)
                        {
                            for (int i = 0; i < CCNumber; i++)
                            {
                                ClientMonPortNo[i] = m_XMLs.portNoOnXML[i];
                                flgStartMonSelect = true;
                                cc[i] = new ClsClient();
                                Process.Start(STR_ASM970MONITOR, i.ToString());
                            }
                            // The pause separates launching the processes from the channel calls;
                            // without it the second loop would run as soon as the last
                            // Process.Start returns.
                            Thread.Sleep(1000);
                            for (int i = 0; i < CCNumber; i++)
                            {
                                cc[i].make_client_channel(i.ToString());
                            }
                        }
                        else
                        {
                            m_mpu.LogOn(UserID, PassWD);
                            // The user ID is padded to five digits in the log, so 42 prints as
                            // 00042, and the password is masked.
                            OutputLog.OutputLog("[MPU_CALL]LogOn UserID[" + UserID.ToString("D5") + "] PassWD[****]", LogLevel.INFO);
                        }
                        // The Startup-folder script is refreshed only on this successful path,
                        // after the main window is up.
                        opeSetStartUp();
                    }
                    else
                    {
                        // A null m_XMLs after a successful MainSetup ends the application with
                        // exit code -1.
                        OutputLog.OutputLog("[Error]Login_Error", LogLevel.ERROR);
                        Dispose();
                        // アプリケーション終了
                        Environment.Exit(-1);
                    }
                }
                else
                {
                    // 起動に失敗したら終了
                    OutputLog.OutputLog("[Error]Login_Error", LogLevel.ERROR);
                    Dispose();
                    // アプリケーション終了
                    Environment.Exit(-1);
                }
            }
            else
            {
                // Cancelling the login dialog, or closing it without a successful logon, exits
                // with code 0.
                OutputLog.OutputLog("[CALL]Login_Canncel", LogLevel.INFO);
                // アプリケーション終了
                Dispose();
                // アプリケーション終了
                Environment.Exit(0);
            }
            // Reached only on success, because every other branch above exits the process first.
            linw.isCanClose = true;
            linw.Close();
            linw = null;

            return true;
        }

        /// <summary>
        /// Maintains a script in the user's Startup folder that opens the server pages when the
        /// user signs in. Errors are logged and reported with msg5206 rather than thrown.
        /// </summary>
        private void opeSetStartUp()
        {
            OutputLog.OutputLog("[CALL]opeSetStartUp", LogLevel.INFO);

            // GetFolderPath returns an empty string when the folder is not available; that case
            // shows msg5206 and returns without touching any file.
            string shortCutFolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);

            if (string.IsNullOrEmpty(shortCutFolder))
            {
                OutputLog.OutputLog("[Error]opeSetStartUp ShortCutFolder is null or empty", LogLevel.INFO);
                MsgDisplay(Properties.Resources.msg5206);
                return;
            }

            bool isExist = false; //WSHスクリプトファイルの存在を確認

            ClsRegAccess objReg = new ClsRegAccess();
            // RegStartup decides below whether the script is kept; StartupSleep becomes the pause,
            // in milliseconds, written into the script.
            int cloudAppStartup = objReg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "RegStartup", 1, 0, 1);
            int startupSleep = objReg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "StartupSleep", 10000, 10000, 30000);
            objReg = null;

            try
            {
                // Without a remote address no file name can be built, so nothing is written or
                // deleted.
                if (!string.IsNullOrEmpty(RemoteIPAddress))
                {
                    // The script name and the .url name share the prefix and the remote address
                    // and differ only in extension.
                    string startupFileName = StartUpFilePrefix + RemoteIPAddress + StartUpFileExtension;
                    string backupFileName = StartUpFilePrefix + RemoteIPAddress + ".url";
                    string startupFilePath = Path.Combine(shortCutFolder, startupFileName);
                    string backupFilePath = Path.Combine(shortCutFolder, backupFileName);

                    // Every file in the Startup folder whose path starts with the tested prefix is
                    // deleted unless it is the current script, which removes scripts named for
                    // other addresses. A failing delete is ignored so the scan continues.
                    foreach (string fi in Directory.GetFiles(shortCutFolder))
                    {
                        if (fi.StartsWith(shortCutFolder + "\\ASM970_"))
                        {
                            // The match uses exact, case-sensitive string equality, so a path that
                            // differs only in letter case counts as another file and is deleted.
                            if (startupFilePath.Equals(fi))
                            {
                                isExist = true;
                            }
                            else
                            {
                                try
                                {
                                    File.Delete(fi);
                                }
                                catch { }
                            }
                        }
                    }

                    // The script is written only when it is missing, so an existing one keeps its
                    // old sleep value even if StartupSleep has changed.
                    if (!isExist)
                    {
                        // The script first navigates to the server root, waits, then opens the
                        // deployment page with the model as a query value (model "CH" gives
                        // ?model=CH), waits again and quits.
                        string url = "http://" + RemoteIPAddress + "/ASM970/ASM970Controller.application?model=" + m_model;
                        string login = "http://" + RemoteIPAddress;
                        
                        // The file is written in Shift_JIS and overwritten rather than appended;
                        // with StartupSleep at 10000 each sleep line reads WScript.sleep(10000), a
                        // ten-second wait.
                        Encoding enc = Encoding.GetEncoding("shift_jis");
                        using (StreamWriter sw = new StreamWriter(startupFilePath, false, enc))
                        {
                            string sleepScript = "WScript.sleep(" + startupSleep + ")";

                            sw.WriteLine("Set objIE = Wscript.CreateObject(\"InternetExplorer.Application\")");
                            sw.WriteLine("objIE.Navigate2 \"" + login + "\"");
                            sw.WriteLine(sleepScript);
                            sw.WriteLine("objIE.Navigate2 \"" + url + "\"");
                            sw.WriteLine(sleepScript);
                            sw.WriteLine("objIE.Quit");
                            sw.WriteLine("Set objIE =Nothing");
                            sw.Close();

                        }
                    }

                    // When RegStartup equals NotStartup, both the script and the .url file are
                    // deleted, even if the script was written just above, so no startup entry
                    // remains; errors on either delete are ignored.
                    if (cloudAppStartup == (int)Startup.NotStartup)
                    {
                        try
                        {
                            File.Delete(startupFilePath);
                        }
                        catch { }

                        try
                        {
                            File.Delete(backupFilePath);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception err)
            {
                // Only the stack trace is logged, not the exception message.
                OutputLog.OutputLog("[Error]opeSetStartUp Exception:" + err.StackTrace, LogLevel.INFO);
                MsgDisplay(Properties.Resources.msg5206);
            }
        }

        /// <summary>
        /// Returns true when the modal progress window reports Success and the panels are
        /// initialised. On any other result it shows the mapped error dialog and returns false,
        /// which makes LoginCall exit with -1.
        /// </summary>
        private bool MainSetup()
        {
            OutputLog.OutputLog("[CALL]MainSetup", LogLevel.INFO);

            bool isSuccess = false;

            //XML.csの初期化
            XMLServerSetup();

            // The progress window runs modally; its isEnd value is the only result read from it.
            LoginSequence muwin = new LoginSequence();

            muwin.msg1 = Properties.Resources.msg_5108;
            muwin.loginXML = m_XMLs;

            muwin.ShowDialog();

            if (muwin.isEnd == (int)MsgUpdatingEnd.Success)
            {
                muwin.Close();
                muwin = null;

                dst_Select = (int)ClsXML.MonitorOrder.Main;
                GetRegData();

                // All four home monitor IDs start at -1.
                homeMonitorID = new short[4];
                for (int i = 0; i < 4; i++)
                {
                    homeMonitorID[i] = -1;
                }

                // cs_Setup and the copy of m_mpu's local and remote addresses happen only when the
                // monitor setting is not StartUp. Otherwise RemoteIPAddress, which opeSetStartUp
                // uses later, keeps whatever value it already had.
                if (m_ASM970SysData.Monitor != (int)StartUp.StartUp)
                {
                    cs_Setup();

                    LocalIPAddress = m_mpu.IPLocalAddress;
                    RemoteIPAddress = m_mpu.IPRemoteAddress;
                }
                // The local address is written to the registry whenever m_mpu reports one,
                // whatever the monitor setting.
                if (!String.IsNullOrEmpty(m_mpu.IPLocalAddress))
                {
                    ClsRegAccess cre = new ClsRegAccess();
                    cre.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "LocalIPA", m_mpu.IPLocalAddress); //LocalIPAdress
                    cre = null;
                }

                //IPアドレスをレジストリに設定
                opeSetIPAReg();

                isSuccess = true;

                m_XMLs.CopyDataToPartner();

                //MPUへ送信要求
                _fConnectMPU = true;

                // Both database checker flags are raised after the data has been copied to the
                // partner.
                m_XMLs.DBChecker = true;
                m_XMLs.DBCheckerLocal = true;

                #region パネルの初期化
                // IPanel初期化
                m_Ipanel.ServerStatus = ClsIPanel.isServerStatus.Connect;
                m_Ipanel.GlobalCamNumbering = m_XMLs.GlobalCamNumbering;
                ps.GlobalCamNumbering = m_XMLs.GlobalCamNumbering;

                // Alm.info must be assigned before setXML is called.
                Alm.info = m_XMLs;
                Alm.setXML();

                // The map, left, right and playback panels are set up before ShowCTMode selects
                // the starting mode.
                MapPanelXMLSetup();
                LeftPanelSetup();
                RightPanelSetup();
                PBPanelNormalSetup();

                // The open mode chooses the first display: TimeLapse opens SETUP, CameraWindow
                // opens CAMERA, Record opens REC, and any other value falls back to NORMAL.
                int w_iOpenMode = m_XMLs.getOpenMode(2);
                switch (w_iOpenMode)
                {
                    case (int)ModeSelect.TimeLapse:
                        ShowCTMode(ClsIPanel.SWITCH.SETUP);
                        break;
                    case (int)ModeSelect.CameraWindow:
                        ShowCTMode(ClsIPanel.SWITCH.CAMERA);
                        break;
                    case (int)ModeSelect.Record:
                        ShowCTMode(ClsIPanel.SWITCH.REC);
                        break;
                    default:
                        ShowCTMode(ClsIPanel.SWITCH.NORMAL);
                        break;
                }

                SetupWindowSetup();
                SPanelSetup();
                SRPanelSetup();

                FR_InitialSetup();

                m_Ipanel.DispFireAlarmButton(m_XMLs.IsFireAlarmControl);
                m_Ipanel.DispFaceMatchingButton(m_XMLs.IsFaceMatchingControl);
                FM_InitialSetup();

                // 操作ログ初期設定
                clsCtrlOpeLog.Init(m_XMLs.OperatorID, m_XMLs.OperatorName, m_XMLs.ControllerID.ToString(), m_XMLs.ControllerName, m_XMLs.UnitID.ToString());
                // Operation logging is first initialised with the operator and controller
                // identity, then given the main and backup addresses and the FTP interval from
                // system data.
                clsCtrlOpeLog.SetFtpTransmissionRemoteSetting(m_XMLs.MainIPA, m_XMLs.BackUpIPA);
                clsCtrlOpeLog.SetFtpTransmissionIntervalSetting(m_ASM970SysData.FtpInterval);
                #endregion

                #region ASC970への通信チェック開始
                // Each background check starts only when its worker is not already busy, so
                // repeating MainSetup does not start a second run.
                if (!ASC970CheckThread.IsBusy)
                {
                    ASC970CheckThread.RunWorkerAsync();
                }
                #endregion

                #region ヘルスチェックサーバへの通信チェック開始
                //ヘルスチェックの通信間隔をセット
                _hlsIntValINI = m_XMLs.HealthCheckInterval;

                // The health check interval has been stored in _hlsIntValINI before this worker is
                // started.
                if (!HealthCheckThread.IsBusy)
                {
                    HealthCheckThread.RunWorkerAsync();
                }
                #endregion
            }
            else
            {
                // On failure the connect and background-login flags are cleared before any error
                // dialog appears.
                _fConnectMPU = false;
                fExecloginOnBackground = false;
                OutputLog.OutputLog("[Error]MainSetup_Error ErrorCode:[" + muwin.isEnd + "]", LogLevel.ERROR);

                string msgErr = null; // 画面表示メッセージ
                string msgErr_button_name3 = null;

                // Each known error code picks its own message, and all of them use the same button
                // text. DISTIMAGReqError and ConnectError share msg5122; any other code leaves
                // both strings null, so no dialog is shown.
                switch (muwin.isEnd)
                {
                    case (int)MsgUpdatingEnd.DownLoadError:
                        msgErr = Properties.Resources.msg5120;
                        msgErr_button_name3 = Properties.Resources.msg5123;
                        break;
                    case (int)MsgUpdatingEnd.TableMasterError:
                        msgErr = Properties.Resources.msg5113;
                        msgErr_button_name3 = Properties.Resources.msg5123;
                        break;
                    case (int)MsgUpdatingEnd.ConnectTimeoutError:
                        msgErr = Properties.Resources.msg5110;
                        msgErr_button_name3 = Properties.Resources.msg5123;
                        break;
                    case (int)MsgUpdatingEnd.RunLevelError:
                        msgErr = Properties.Resources.msg5118;
                        msgErr_button_name3 = Properties.Resources.msg5123;
                        break;
                    case (int)MsgUpdatingEnd.DISTIMAGReqError:
                        msgErr = Properties.Resources.msg5122;
                        msgErr_button_name3 = Properties.Resources.msg5123;
                        break;
                    case (int)MsgUpdatingEnd.ConnectError:
                        msgErr = Properties.Resources.msg5122;
                        msgErr_button_name3 = Properties.Resources.msg5123;
                        break;
                    default:
                        // 処理なし
                        break;
                }
                // The progress window is closed before the error dialog opens.
                muwin.Close();
                muwin = null;

                if (msgErr != null && msgErr_button_name3 != null)
                {
                    ShowDialogMSG(iconSelect.Engineer, string.Empty, msgErr_button_name3, string.Empty, msgErr);
                }
            }
            return isSuccess;
        }

        #endregion

        #region m_PostgreAcc_onAlmDataReturn
        /// <summary>
        /// Passes alarm query results on to Ppanel unchanged.
        /// </summary>
        void m_PostgreAcc_onAlmDataReturn(int result, ArrayList ret, int mode, String host)
        {
            Ppanel.setAlarmData(result, ret, mode, host);
        }
        #endregion

        #region m_PostgreAcc_onRecordDataReturn
        /// <summary>
        /// Passes record query results on to Ppanel unchanged.
        /// </summary>
        void m_PostgreAcc_onRecordDataReturn(int result, ArrayList ret, int mode, String host)
        {
            Ppanel.setRecordData(result, ret, mode, host);
        }
        #endregion

        #region　アラーム情報取得

        /// <summary>
        /// Sends an alarm status request to m_mpu with an empty int array passed by reference; the
        /// array reference is dropped after the call.
        /// </summary>
        private void AlarmCheck()
        {
            OutputLog.OutputLog("[CALL]AlarmCheck", LogLevel.INFO);
            Array w_arrGrbID = new int[0];
            m_mpu.AlarmStatusRequest(ref w_arrGrbID);
            OutputLog.OutputLog("[MPU_CALL]AlarmStatusRequest", LogLevel.INFO);
            w_arrGrbID = null;
        }

        #endregion

        #region IPanel
        /// <summary>
        /// IPanelイベント登録
        /// </summary>
        private void IPanelSetup()
        {
            // Subscribes each handler below to the panel's events. Because += adds a new delegate
            // on every call, running this twice would invoke each handler twice per event.
            OutputLog.OutputLog("[CALL]IPanelSetup", LogLevel.INFO);
            m_Ipanel.onCameraClick += new RoutedEventHandler(m_Ipanel_onCameraClick);
            m_Ipanel.onPlaybackClick += new RoutedEventHandler(m_Ipanel_onPlaybackClick);
            m_Ipanel.onSearchClick += new RoutedEventHandler(m_Ipanel_onSearchClick);
            m_Ipanel.onSetupClick += new RoutedEventHandler(m_Ipanel_onSetupClick);
            m_Ipanel.onLogoutClick += new RoutedEventHandler(m_Ipanel_onLogoutClick);
            m_Ipanel.onHelpClick += new RoutedEventHandler(m_Ipanel_onHelpClick);
            m_Ipanel.onVersionClick += new RoutedEventHandler(m_Ipanel_onVersionClick);
            m_Ipanel.onOperatorFullClick += new RoutedEventHandler(m_Ipanel_onFullScreenClick);
            m_Ipanel.onMoniSelect += new MoniSelectHandler(m_Ipanel_onMonitorSelect);
            m_Ipanel.onCameraSelect += new CameraSelectHandler(m_Ipanel_onCameraSelect);
            m_Ipanel.onRecSelect += new CameraSelectHandler(m_Ipanel_onRecSelect);
            m_Ipanel.onOperatorEnableChange += new OperatorEnableChangeHandler(m_Ipanel_onOperatorEnableChange);
            m_Ipanel.onNdImageConverterClick += new RoutedEventHandler(m_Ipanel_onNdImageConverterClick);
            m_Ipanel.onFireAlarmButtonClick += new RoutedEventHandler(m_Ipanel_onFireAlarmButtonClick);
            m_Ipanel.onFaceMatchingButtonClick += new RoutedEventHandler(m_Ipanel_onFaceMatchingButtonClick);
        }

        /// <summary>
        /// モニタ選択イベントハンドラ
        /// </summary>
        void m_Ipanel_onMonitorSelect(object sender, short sMMode, short sMID)
        {
            // Monitor selections are ignored while flgErrorState is true. The operation-log write
            // sits in an empty catch, so a logging failure never blocks the MonitorSelect request.
            OutputLog.OutputLog("[EVENT]Lpanel_onMonitorSelect", LogLevel.INFO);

            if (this.flgErrorState == false)
            {
                //操作ログ
                try
                {
                    clsCtrlOpeLog.MonSep.MonPanel.Write(clsCtrlOpeLog.MonSep.MonPanel.OpeType.SelectMonitor, false, (int)sMID);
                }
                catch { }

                //MPUへ送信要求
                m_mpu.MonitorSelect(sMMode, sMID);
                OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:" + sMMode.ToString() + "][MonitorID:" + sMID.ToString() + "]", LogLevel.INFO);
            }
        }

        /// <summary>
        /// カメラ選択イベントハンドラ
        /// </summary>
        void m_Ipanel_onCameraSelect(object sender, short sCMode, short sUID, int iCID)
        {
            // Forwards the mode, unit and camera IDs to m_mpu only while flgErrorState is false;
            // no operation log is written here.
            OutputLog.OutputLog("[EVENT]m_Ipanel_onCameraSelect", LogLevel.INFO);

            if (this.flgErrorState == false)
            {
                //MPUへ送信要求
                m_mpu.CameraSelect(sCMode, sUID, iCID);
                OutputLog.OutputLog("[MPU_CALL]CameraSelect [SelectMode:" + sCMode.ToString() + "][UnitID:" + sUID.ToString() + "][CameraID:" + iCID.ToString() + "]", LogLevel.INFO);
            }
        }

        /// <summary>
        /// 録画送出器選択イベントハンドラ
        /// </summary>
        void m_Ipanel_onRecSelect(object sender, short sRMode, short sUID, int iRID)
        {
            // Uses the same guard as camera selection and forwards the IDs through DVRSelect.
            OutputLog.OutputLog("[EVENT]m_Ipanel_onRecSelect", LogLevel.INFO);

            if (this.flgErrorState == false)
            {
                //MPUへ送信要求
                m_mpu.DVRSelect(sRMode, sUID, iRID);
                OutputLog.OutputLog("[MPU_CALL]DVRSelect [SelectMode:" + sRMode.ToString() + "][UnitID:" + sUID.ToString() + "][DVRID:" + iRID.ToString() + "]", LogLevel.INFO);
            }
        }

        /// <summary>
        /// 版情報クリック・イベントハンドラ
        /// </summary>
        private void m_Ipanel_onVersionClick(object sender, RoutedEventArgs e)
        {
            // The version window is owned by this window and shown modally, so the handler returns
            // only after it closes.
            OutputLog.OutputLog("[EVENT]m_Ipanel_onVersionClick", LogLevel.INFO);

            // バージョン情報押下によりバージョン表示画面起動
            VersionDisplay vd = new VersionDisplay();
            vd.Owner = this;
            vd.ShowDialog();
            vd = null;
        }

        /// <summary>
        /// フルスクリーンクリック・イベントハンドラ
        /// </summary>
        private void m_Ipanel_onFullScreenClick(object sender, RoutedEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]m_Ipanel_onFullScreenClick", LogLevel.INFO);

            ChangeFullScreen();

        }

        /// <summary>
        /// ヘルプメニュークリック・イベントハンドラ
        /// </summary>
        private void m_Ipanel_onHelpClick(object sender, RoutedEventArgs e)
        {
            string buttonName = string.Empty;
            string msg = string.Empty;

            OutputLog.OutputLog("[EVENT]m_Ipanel_onHelpClick", LogLevel.INFO);
            string helpFile = strEngHelpFileName;
            // The English help file is the default, and only model "CH" switches to the other
            // file. A missing file shows a warning dialog and logs an error instead of opening
            // help.
            if (m_model.Equals("CH"))
            {
                helpFile = strCHHelpFileName;
            }
            if (File.Exists(helpFile))
            {
                // The hosted WinForms child serves as the parent control that Help.ShowHelp
                // requires.
                System.Windows.Forms.Help.ShowHelp(windowsFormsHost1.Child, helpFile);

                OutputLog.OutputLog("help open", LogLevel.INFO);
            }
            else
            {
                msg = Properties.Resources.msg5077;
                buttonName = Properties.Resources.msg5077_buttonName1;

                ShowDialogMSG(iconSelect.Warning, string.Empty, buttonName, string.Empty, msg);

                OutputLog.OutputLog("[ERROR]HelpFile is not found.", LogLevel.ERROR);
            }
        }

        /// <summary>
        /// ログアウトボタン押下・イベントハンドラ
        /// </summary>
        private void m_Ipanel_onLogoutClick(object sender, RoutedEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]m_Ipanel_onLogoutClick", LogLevel.INFO);

            // Logout is refused while a download is in progress or a search is running, each with
            // its own modal message; only after both checks pass is the logout recorded and
            // NormalLogout called.
            if (m_DownloadOccer != (int)DownloadOccer.None)
            {
                ShowDialogMSG(iconSelect.Engineer, null, Properties.Resources.msg5062, null, Properties.Resources.msg5063);
                return;
            }
            if (Spanel.IsNowSearching)
            {
                ShowDialogMSG(iconSelect.Engineer, null, Properties.Resources.msg5062, null, Properties.Resources.msg5061);
                return;
            }

            //操作ログ
            try
            {
                // A failure writing the operation log is ignored, so logout still proceeds.
                clsCtrlOpeLog.Other.OtherCont.Write(clsCtrlOpeLog.Other.OtherCont.OpeType.Logout, false);
            }
            catch { }

            NormalLogout();

        }

        /// <summary>
        /// 通信設定ボタン押下・イベントハンドラ
        /// </summary>
        private void m_Ipanel_onSetupClick(object sender, RoutedEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]m_Ipanel_onSetupClick", LogLevel.INFO);

            // The settings window opens only when the XML setting equals the string "0"; any other
            // value just sets the server status to Synchrolized.
            if (m_XMLs.ASM970Setup.Equals("0"))
            {
                // A running search or download blocks the window with a message shown through
                // ShowMSG, which does not wait, so the handler returns at once.
                if (Spanel.IsNowSearching)
                {
                    ShowMSG(iconSelect.Engineer, null, Properties.Resources.msg5062, null, Properties.Resources.msg5150);
                    return;
                }
                if (m_DownloadOccer != (int)DownloadOccer.None)
                {
                    ShowMSG(iconSelect.Engineer, null, Properties.Resources.msg5062, null, Properties.Resources.msg5080);
                    return;
                }
                // While the playback panel is synchronized the settings window is not opened; the
                // server status is set to Synchrolized instead.
                if (Ppanel.getSyncStatus == (int)CALRIVEX.control.GUI.TimeLapsePlayback.TLPanel.TLPanelModeSyncStatus.Synchronized)
                {
                    m_Ipanel.ServerStatus = ClsIPanel.isServerStatus.Synchrolized;
                    return;
                }

                // In Record and TimeLapse modes the Ppanel clock is stopped while the settings
                // window is open. Afterwards both the time-lapse and record times are fetched
                // again and the clock restarts.
                int w_iOpenMode = getUnderPanelOpenMode();
                if (w_iOpenMode == (int)ModeSelect.Record || w_iOpenMode == (int)ModeSelect.TimeLapse)
                {
                    Ppanel.opeTLClock(false);
                }

                //IPanelの左上座標を取得し、設定ウィンドウの座標に指定
                Point dp = new Point(0, 0);
                // The window covers the area from Lpanel's top-left corner across to the right
                // panel's margin. For example, a grid 1920 wide with margins of 10 and 20 gives a
                // width of 1890; the height matches Lpanel.
                Point wp = new Point();
                wp = Lpanel.PointToScreen(dp);

                stWindow.Top = wp.Y;
                stWindow.Left = wp.X;
                stWindow.Width = (Grid_Main.ActualWidth - (Lpanel.Margin.Left + Rpanel.Margin.Right));
                stWindow.Height = Lpanel.ActualHeight;

                stWindow.Owner = this;
                // ShowDialog blocks until the settings window closes, so the clock restart below
                // runs afterwards.
                stWindow.ShowDialog();

                if (w_iOpenMode == (int)ModeSelect.Record || w_iOpenMode == (int)ModeSelect.TimeLapse)
                {
                    Ppanel_onTLGetTime(TLPanelMode.TimeLapse); // Ppanel上の時刻を明示的に指示する
                    Ppanel_onTLGetTime(TLPanelMode.Record); // Ppanel上の時刻を明示的に指示する 
                    Ppanel.opeTLClock(true);
                }
            }
            else
            {
                m_Ipanel.ServerStatus = ClsIPanel.isServerStatus.Synchrolized;
            }
        }

        /// <summary>
        /// サーチボタン押下・イベントハンドラ
        /// </summary>
        private void m_Ipanel_onSearchClick(object sender, RoutedEventArgs e)
        {
            // The face window is closed only when m_blnFaceWindow is false, and falm is always
            // closed, before the search state is checked.
            OutputLog.OutputLog("[EVENT]m_Ipanel_onSearchClick", LogLevel.INFO);

            if (!m_blnFaceWindow)
            {
                m_frmFm.Close();
            }
            falm.Close();

            // Nothing more happens while a search is running.
            if (!Spanel.IsNowSearching)
            {
                // The first click opens search mode and shows the result window for the active log
                // type: alarm log, then operation log, else ordinary search. It then marks the
                // search panel as open.
                if (!IsOpenSPanel)
                {
                    ShowCTMode(ClsIPanel.SWITCH.SEARCH);

                    if (Spanel.isAlarmlog)
                    {
                        ARpanel.VisibleChangeResultWindow(true);

                    }
                    else if (Spanel.isOpelog)
                    {
                        ORpanel.VisibleChangeResultWindow(true);

                    }
                    else
                    {
                        SRpanel.VisibleChangeResultWindow(true);
                    }

                    IsOpenSPanel = true;
                    return;
                }

                // Later clicks show search again. When Cpanel is not compact the mode passes
                // through NORMAL, and when Ppanel is not compact it passes through SETUP, each
                // followed by SEARCH and the result window; both checks can run on the same click.
                if (!Cpanel.IsCompactStyle)
                {
                    ShowCTMode(ClsIPanel.SWITCH.NORMAL);
                    ShowCTMode(ClsIPanel.SWITCH.SEARCH);

                    if (Spanel.isAlarmlog)
                    {
                        ARpanel.VisibleChangeResultWindow(true);

                    }
                    else if (Spanel.isOpelog)
                    {
                        ORpanel.VisibleChangeResultWindow(true);

                    }
                    else
                    {
                        SRpanel.VisibleChangeResultWindow(true);
                    }
                }
                if (!Ppanel.IsCompactStyle)
                {
                    ShowCTMode(ClsIPanel.SWITCH.SETUP);
                    ShowCTMode(ClsIPanel.SWITCH.SEARCH);

                    if (Spanel.isAlarmlog)
                    {
                        ARpanel.VisibleChangeResultWindow(true);

                    }
                    else if (Spanel.isOpelog)
                    {
                        ORpanel.VisibleChangeResultWindow(true);

                    }
                    else
                    {
                        SRpanel.VisibleChangeResultWindow(true);
                    }
                }
            }

        }

        /// <summary>
        /// 録画・予約再生ボタン押下・イベントハンドラ
        /// </summary>
        private void m_Ipanel_onPlaybackClick(object sender, RoutedEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]m_Ipanel_onPlaybackClick", LogLevel.INFO);

            opePBShow();
        }
        /// <summary>
        /// 録画・予約再生ボタン押下処理
        /// </summary>
        private void opePBShow()
        {
            // Switches to recording mode first, then decides whether to open the DVR menu. The
            // menu opens at once when a recorder is already selected; otherwise the decision
            // depends on the selected camera's configuration.
            OutputLog.OutputLog("[CALL]opePBShow", LogLevel.INFO);

            ShowCTMode(ClsIPanel.SWITCH.REC);

            // 録画中/予約中の場合はDVR表示へ
            if (m_Ipanel.RecID != -1)
            {
                Ppanel.DVRMenuOpen();
            }
            else
            {

                // 手動、スケジュールで表示できるかどうかのチェック
                short cunumber;
                int cameraID;
                m_Ipanel.getCameraNumber(out cunumber, out cameraID);
                // With no camera selected (ID -1), nothing more happens.
                if (cameraID != -1)
                {
                    // 該当カメラが属するアナログ録画送出器の[SWType]を取得し[4]以外？
                    ResultDat analogResult = new ResultDat();
                    // Structure list 5 for the camera's unit is searched for a VideoChnl whose
                    // CameraLID equals the camera ID. A match whose parent's SWType is not "4"
                    // opens the DVR menu and ends the method. For example, camera 17 on a channel
                    // under SWType "2" opens the menu, while under SWType "4" the check moves on.
                    analogResult = m_XMLs.getStructureList(5, 0, cunumber);
                    if (analogResult.ErrorCode != ResultCode.Fail)
                    {
                        // XElement.Parse throws on malformed XML, and nothing in this handler
                        // catches it.
                        XElement analogXml = XElement.Parse(analogResult.XmlData);

                        var analogChannels = from n in analogXml.Descendants("VideoChnl") where (string)n.Attribute("CameraLID") == cameraID.ToString() select n;
                        if (analogChannels.Count() > 0 && (string)analogChannels.First().Parent.Attribute("SWType") != "4")
                        {
                            Ppanel.DVRMenuOpen();
                            analogChannels = null;
                            analogXml = null;
                            return;
                        }

                        // 現在のデジタル録画接続判定
                        // 取得結果をパースする

                        // 該当カメラが属するデジタル録画送出器の[IPA]
                        ResultDat digitalResult = new ResultDat();
                        // Next, list 4 is searched for a Camera whose LogicalID equals the camera
                        // ID. An IPA equal to NO_BACKUP_IPA, or an empty or absent IPA, opens the
                        // DVR menu. Any other IPA, no matching camera, or a failed query at either
                        // step leaves the menu closed.
                        digitalResult = m_XMLs.getStructureList(4, 0, cunumber);
                        if (digitalResult.ErrorCode != ResultCode.Fail)
                        {
                            XElement digitalXml = XElement.Parse(digitalResult.XmlData);

                            var digitalCameras = from n in digitalXml.Descendants("Camera") where (string)n.Attribute("LogicalID") == cameraID.ToString() select n;

                            if (digitalCameras.Count() != 0)
                            {
                                string tempIPA = (string)digitalCameras.First().Attribute("IPA");
                                if (!String.IsNullOrEmpty(tempIPA))
                                {
                                    if (tempIPA.Equals(NO_BACKUP_IPA))
                                    {
                                        Ppanel.DVRMenuOpen();
                                    }
                                }
                                //IPA属性自体がない場合
                                else
                                {
                                    Ppanel.DVRMenuOpen();
                                }
                            }

                            digitalCameras = null;
                            digitalXml = null;
                        }

                        digitalResult = null;
                        analogChannels = null;
                        analogXml = null;
                    }
                    analogResult = null;

                } // カメラ未選択の場合は処理を行わない
            }
        }

        /// <summary>
        /// カメラボタン押下・イベントハンドラ
        /// </summary>
        private void m_Ipanel_onCameraClick(object sender, RoutedEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]m_Ipanel_onCameraClick", LogLevel.INFO);

            ShowCTMode(ClsIPanel.SWITCH.CAMERA);
        }

        #endregion

        #region ダイアログ表示
        /// <summary>
        /// メッセージ表示ダイアログ
        /// </summary>
        private void ShowMSG(CALRIVEX.Lib.Common.iconSelect selectedIcon, string btn_name1, string btn_name2, string btn_name3, string str_msg)
        {
            // The dialog is owned by this window but shown with Show, so callers continue without
            // waiting for the user to dismiss it.
            OutputLog.OutputLog("[CALL]ShowMSG", LogLevel.INFO);
            msgDialog msg = new msgDialog(selectedIcon, btn_name1, btn_name2, btn_name3, str_msg);
            msg.Owner = this;
            msg.Show();
        }
        #endregion
    }
}
