/*
 * Reads and writes the controller's settings in the registry, turns the stored date and time
 * choices into a display format string, and toggles full screen on F11. The registry settings
 * include window geometry, system display options, alarm options, server addresses and a
 * force-logout flag. A BackgroundWorker loop polls every two seconds for about a minute per pass,
 * then either reports the controller date or retries logon, alternating between the main and
 * backup server addresses that opeSetIPAReg stored earlier. Server addresses and recorder XML are
 * pushed to every monitor connection in the cc array, up to CCNumber entries. The fire-alarm
 * window's events are wired here: log queries are built from the unit structure XML, newly added
 * fire items are queued as alarms, and video and download requests are forwarded, with
 * cross-thread events marshalled to the UI dispatcher first.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using CALRIVEX.control.GUI.IPanel;
using CALRIVEX.control.GUI.SPanel;
using CALRIVEX.control.GUI.PBPanel;
using CALRIVEX.control.GUI.MapCtrl;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.control.GUI.SRPanel;
using CALRIVEX.control.GUI.FRPanel;
using CALRIVEX.control.GUI.ARPanel.AlarmDetailsWindow;
using CALRIVEX.control.GUI.FMPanel.FaceMatching;
using CALRIVEX.control.GUI.WriteLog;
using System.Diagnostics;
using System.Windows.Threading;
using CALRIVEX.Lib.ClsPostgreSQL;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.Lib.XML;
using CALRIVEX.Lib.RegistryAccess;
using CALRIVEX.Lib.RemoteTransObject;
using System.Deployment.Application;
using System.ComponentModel;
using CALRIVEX.Lib.Common;
using System.Globalization;
using System.Threading;
using System.Xml.Linq;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Window1 の相互作用ロジック
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// opeSetDataControllerDisp
        /// controllerの起動時位置とサイズを保存する
        /// </summary>
        private void opeSetDataControllerDisp()
        {
            // Saves the window's geometry under the Controller Disp key. Top, Left, ActualWidth
            // and ActualHeight are read at the moment of the call and truncated to int, so
            // whatever state the window is in then, such as minimized or full screen, is what gets
            // stored.
            OutputLog.OutputLog("[CALL]opeSetDataControllerDisp", CALRIVEX.Lib.WriteLog.LogLevel.INFO);
            ClsRegAccess reg = new ClsRegAccess();

            int _top    = (int)this.Top;
            int _left   = (int)this.Left;
            int _width  = (int)this.ActualWidth;
            int _height = (int)this.ActualHeight;

            //Controllerが最小化された状態で終了した時のTop,Leftには(-1024f,-1280f)が入る為、不正な値の場合は(0,0)に直す
            if (_top < -1024f)
            {
                // Only values strictly below the thresholds are reset. For example, Top = -32000
                // becomes 0, while Top = -1024 or -200 is stored unchanged. Width and height are
                // never adjusted.
                _top = 0;
            }
            if (_left < -1280f)
            {
                _left = 0;
            }

            // All four values go to the same key as separate named values. A reader of this key
            // sees them only after all four writes have completed.
            reg.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Controller\\Disp", "Top",    _top);
            reg.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Controller\\Disp", "Left",   _left);
            reg.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Controller\\Disp", "Width",  _width);
            reg.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Controller\\Disp", "Height", _height);

            // Dropping the reference only releases the local variable; no Dispose or close is
            // called on ClsRegAccess here.
            reg = null;
        }

        /// <summary>
        /// opeGetDataSystem
        /// システム設定情報を取得する
        /// </summary>
        private void opeGetDataSystem()
        {
            // Fills m_ASM970SysData from the System key, one named value per field, each read with
            // three integer arguments after the name. It then derives CCNumber and the display
            // format string, so callers that depend on either must run after this method.
            OutputLog.OutputLog("[CALL]opeGetDataSystem", CALRIVEX.Lib.WriteLog.LogLevel.INFO);
            ClsRegAccess reg = new ClsRegAccess();

            //時刻書式(年月日）
            m_ASM970SysData.DayFormat = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Day Format", 
                                                       0, 0, 4);

            //時刻書式(24時間表示or12時間表示）
            m_ASM970SysData.TimeFormat = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Time Format",
                                                        0, 0, 1);

            //モニタードモードの起動数
            m_ASM970SysData.Monitor = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Monitor Enabled",
                                                     1, 0, 4);
            // CCNumber bounds the loops over cc in SendServerIPAtoMon and RecRdd_NotifyMonitor.
            // Both branches leave it equal to the Monitor value, so 0 means no monitor is ever
            // notified.
            if (m_ASM970SysData.Monitor == 0)
            {
                CCNumber = 0;
            }
            else
            {
                CCNumber = m_ASM970SysData.Monitor;
            }

            //ダウンロード時間
            m_ASM970SysData.Download = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Download",
                                                      30, 5, 30);

            // Must follow the DayFormat and TimeFormat reads, because setDayFormat builds
            // strDayFormat from them using the current thread's culture at this moment.
            setDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);

            // Language is read after the format string has been built, so it plays no part in
            // strDayFormat here.
            m_ASM970SysData.Language = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Language",
                                                      0, 0, 3);

            //表示方法
            m_ASM970SysData.MonitorTree = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "MonitorTree Style",
                                                         0, 0, 1);

            //カメラツリーのグルーピング
            m_ASM970SysData.CameraTree = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "CamereTree Style",
                                                        0, 0, 2);

            //FTP画像出力抑制時間
            m_ASM970SysData.FtpInterval = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "FtpInterval",
                                                        60, 10, 720);

            reg = null;
        }

        /// <summary>
        /// カメラMAPリンクを取得
        /// </summary>
        private void opeSetCamMapLink()
        {
            // Only a registry value of exactly 1 sets isCamMapLink; any other returned value
            // leaves it false. Unlike the other readers in this class, it writes no log line.
            ClsRegAccess reg = new ClsRegAccess();

            int camMapLink;
            camMapLink = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\Map", "CamMapLink", 0, 0, 1);
            if (camMapLink == 1)
            {
                isCamMapLink = true;
            }
            else
            {
                isCamMapLink = false;
            }
        }

        /// <summary>
        /// 自動ログオン設定読み込み用プロパティ
        /// </summary>
        private bool GetAutoLogon
        {
            get
            {
                // Each access creates a new ClsRegAccess and reads Auto Login afresh, so the
                // property follows registry changes and caches nothing.
                ClsRegAccess reg = new ClsRegAccess();
                bool ret = false;
                int auto_logon = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "Auto Login",
                                                 0, 0, 1);
                // Only 1 yields true; 0 or any other value read back gives false.
                if (auto_logon.Equals(1))
                {
                    ret = true;
                }
                reg = null;
                return ret;
            }
        }

        /// <summary>
        /// 日付表示設定
        /// 引数　－　月：年月日の順序（MM/DD/YY…月日年, DD/MM/YY…日月年, MMM/DD/YY…月日年,月3文字, DD/MMM/YY…日月年,月3文字)
        ///       　－　時刻：24h/12h表示（24時間, 12時間[AM][PM]）
        /// </summary>
        /// <param name="DayType"></param>
        /// <param name="TimeType"></param>
        private void setDayFormat(int DayType, int TimeType)
        {
            // Both parts start as null. A DayType outside 0..4 or a TimeType outside 0..1
            // therefore skips the final assignment and leaves strDayFormat at its previous value.
            String dFormat = null;
            String tFormat = null;
            CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture's ToString gives its name, for example "zh-CN", which is compared below
            // as an exact string. A neutral "zh" or any Chinese culture name not in the list takes
            // the three-letter month branch.
            String CultureInfoStr = ci.ToString();
            switch (DayType)
            {
                case 0:
                    // Types 1 and 3 differ from types 0 and 2 only outside the listed Chinese
                    // cultures, where "MMM" shows an abbreviated month name. Under the listed
                    // cultures they produce the same pattern as 0 and 2.
                    dFormat = "dd/MM/yy";
                    break;
                case 1:
                    if (CultureInfoStr.Equals("zh-CN") || CultureInfoStr.Equals("zh-SG") || CultureInfoStr.Equals("zh-MO") || CultureInfoStr.Equals("zh-TW"))
                    {
                        dFormat = "dd/MM/yy";   //OSの言語が簡体中国の時 DD/MM/YY
                    }
                    else
                    {
                        dFormat = "dd/MMM/yy";   //OSの言語が英語の時 DD/MMM/YY
                    }
                    break;
                case 2:
                    dFormat = "MM/dd/yy";
                    break;
                case 3:
                    if (CultureInfoStr.Equals("zh-CN") || CultureInfoStr.Equals("zh-SG") || CultureInfoStr.Equals("zh-MO") || CultureInfoStr.Equals("zh-TW"))
                    {
                        dFormat = "MM/dd/yy";   //OSの言語が簡体中国の時 MM/DD/YY
                    }
                    else
                    {
                        dFormat = "MMM/dd/yy";    //OSの言語が英語の時 MMM/DD/YY
                    }
                    break;
                case 4:
                    dFormat = "yy/MM/dd";
                    break;
            }
            switch (TimeType)
            {
                case 0:
                    // "HH" is the 0–23 hour. The 12-hour form "hh" needs "tt" to show the AM/PM
                    // designator.
                    tFormat = "HH:mm:ss";
                    break;
                case 1:
                    tFormat = "hh:mm:ss tt";
                    break;
            }
            // The separator swap only happens when both patterns were chosen, which is also the
            // only case in which strDayFormat is updated.
            if (dFormat != null && tFormat != null)
            {
                // Invariant separators are "/" and ":". When the current culture uses another
                // separator, every occurrence is replaced. For example, with "." as the date
                // separator, "dd/MM/yy" becomes "dd.MM.yy".
                DateTimeFormatInfo CI = DateTimeFormatInfo.CurrentInfo;
                if (CI.DateSeparator != DateTimeFormatInfo.InvariantInfo.DateSeparator)
                    dFormat = dFormat.Replace(DateTimeFormatInfo.InvariantInfo.DateSeparator, CI.DateSeparator);

                if (CI.TimeSeparator != DateTimeFormatInfo.InvariantInfo.TimeSeparator)
                    tFormat = tFormat.Replace(DateTimeFormatInfo.InvariantInfo.TimeSeparator, CI.TimeSeparator);

                // Example: DayType 4 and TimeType 1 under a culture using "/" and ":" give
                // "yy/MM/dd hh:mm:ss tt".
                strDayFormat = dFormat + " " + tFormat;
            }
        }

        /// <summary>
        /// アラーム設定情報を保存
        /// </summary>
        private void opeGetDataAlarm()
        {
            // Fills m_AlmSetData with the buzzer mode, the buzzer time and the
            // move-to-alarm-location switch from the Alarm key, each read with its own three
            // integer arguments.
            OutputLog.OutputLog("[CALL]opeGetDataAlarm", CALRIVEX.Lib.WriteLog.LogLevel.INFO);
            ClsRegAccess reg = new ClsRegAccess();

            //ブザー再生モード
            m_AlmSetData.BuzzerMode = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\Alarm", "BuzzerMode",
                                                     1, 0, 2);

            //ブザー再生時間
            m_AlmSetData.BuzzerTime = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\Alarm", "BuzzerTime",
                                                     3, 1, 10);

            //アラーム発生場所への移動
			m_AlmSetData.Map = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\Alarm", "Map",
                                               0, 0, 1);

            reg = null;
        }

        /// <summary>
        /// MainIPA,BackupIPAをReg格納
        /// </summary>
        private void opeSetIPAReg()
        {
            // Copies the server addresses held by m_XMLs into the Server key. loginOnBackground
            // reads them back from the registry on every retry, so what is written here decides
            // which addresses the background logon uses.
            string mainIPA = m_XMLs.MainIPA;
            string backupIPA = m_XMLs.BackUpIPA;

            // A main address is required. Without one, nothing is written; an error dialog is
            // shown and the session is ended through ForceLogout with the same message.
            if (!string.IsNullOrEmpty(mainIPA))
            {
                ClsRegAccess reg = new ClsRegAccess();

                //MainIPA保存
                reg.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "MainIPA", mainIPA);

                //BackupIPA保存
				if (!String.IsNullOrEmpty(backupIPA))
				{
                    // Both the NO_BACKUP_IPA marker and an empty backup address delete the
                    // BackupIPA value. loginOnBackground then reads the backup as empty and only
                    // ever retries the main address.
                    if (!backupIPA.Equals(Window1.NO_BACKUP_IPA))
                    {
                        //バックアップUnitがないケース以外は、バックアップIPA保存
                        reg.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "BackupIPA", backupIPA);
                    }
                    else
                    {
                        //BackupIPAが"0.0.0.0"ならReg削除
                        reg.DeleteRegistry("SOFTWARE\\Lorvolin\\ASM970\\Server", "BackupIPA");
                    }
				}
				else
				{
					//BackupIPAが空ならReg削除
					reg.DeleteRegistry("SOFTWARE\\Lorvolin\\ASM970\\Server", "BackupIPA");
				}

                reg = null;
            }
            else
            {
                // The error path runs without creating a registry accessor, so the stored
                // addresses from any earlier call stay as they were.
                ShowDialogMSG(CALRIVEX.Lib.Common.iconSelect.ICON_ERROR, string.Empty, Properties.Resources.msg5129,
                                      string.Empty, Properties.Resources.msg5128);
                ForceLogout(Properties.Resources.msg5128);
            }
        }

        #region event
        /// <summary>
        /// Window_KeyDown
        /// キーが押された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">KeyEventArgs</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press is logged before it is handled, including Ctrl and any key pressed
            // with it.
            OutputLog.OutputLog("[EVENT]Window_KeyDown Key [" + e.Key.ToString() + "]", CALRIVEX.Lib.WriteLog.LogLevel.INFO);

            //F11 が押された場合
            if (e.Key == Key.F11)
            {
                //変更
                ChangeFullScreen();
                //e.Handledをtrueにして、他のコントロールにイベント伝えないフラグを立てる
                e.Handled = true;
            }

            //[add:temporary]Ctrlキーが押されたフラグ
            if ((e.Key == Key.LeftCtrl) || (e.Key == Key.RightCtrl))
            {
                // CtrlKeyDown is a field rather than a Keyboard.Modifiers check. It is set here
                // and cleared in Window_KeyUp or right after the Ctrl+L launch, so a second launch
                // needs Ctrl to register as pressed again.
                CtrlKeyDown = true;
            }
            // The tool path is relative and is resolved against the process's current working
            // directory, not necessarily the executable's folder.
            if ((e.Key == Key.L) && CtrlKeyDown)
            {
                //[add:temporary]ASM970.exeのログを表示する
                System.Diagnostics.Process.Start("Tools\\ASM970LogTool.exe");

                //[add:temporary]Ctrlキー押下フラグOFF
                CtrlKeyDown = false;
            }
        }

        /// <summary>
        /// Window_KeyUp
        /// キーが離された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">KeyEventArgs</param>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing either Ctrl key clears the shared flag, even if the other Ctrl key is
            // still held.
            OutputLog.OutputLog("[EVENT]Window_KeyUp Key [" + e.Key.ToString() + "]", CALRIVEX.Lib.WriteLog.LogLevel.INFO);

            //[add:temporary]Ctrlキーが離されたフラグ
            if ((e.Key == Key.LeftCtrl) || (e.Key == Key.RightCtrl))
            {
                CtrlKeyDown = false;
            }
        }
        #endregion event

        #region private method
        /// <summary>
        /// ChangeFullScreen()
        /// 全画面、ノーマルの切り替え
        /// </summary>
        private void ChangeFullScreen()
        {
            //SelectDlgが開かれていない場合、全画面切替処理を行う
            if (!this.Rpanel.FolderSelectDlgState)
            {
                //表示中
                if (this.WindowState == WindowState.Normal)
                {//ウィンドウスタイル
                    // The toggle is skipped entirely while Rpanel's folder selection dialog is
                    // open. A Normal window becomes borderless and maximized. Any other state,
                    // including Minimized, returns to a bordered Normal window. The style is set
                    // before the state in both branches.
                    this.WindowStyle = System.Windows.WindowStyle.None;
                    //ウィンドウを最大化
                    this.WindowState = WindowState.Maximized;
                    //ボタンのアイコンを最大化
                    this.m_Ipanel.setWindowMaxMinIcon(false);
                }
                else
                {//ウィンドウスタイル
                    this.WindowStyle = System.Windows.WindowStyle.ThreeDBorderWindow;
                    //ウィンドウを標準化
                    this.WindowState = WindowState.Normal;
                    //ボタンのアイコンを標準化
                    this.m_Ipanel.setWindowMaxMinIcon(true);
                }
                // The rearrange icon is refreshed after either switch.
                this.Mpanel.SetReArrangeIcon();

                if (!m_blnFaceWindow)
                {
                    // A face window width of 0 skips the resize. The flag passed says whether the
                    // main window is now Normal, alongside its current ActualWidth.
                    if (m_frmFm.Width != 0)
                    {
                        m_frmFm.SetWidth(this.ActualWidth, (this.WindowState == WindowState.Normal));
                    }
                }
                if (m_frmFm.Width != 0)
                {
                    m_frmFm.SetWidth(this.ActualWidth, (this.WindowState == WindowState.Normal));
                }

                // The fire-alarm window is resized on every switch, without a width check, so falm
                // must exist whenever F11 can be pressed.
                falm.SetWidth(this.ActualWidth, (this.WindowState == WindowState.Normal));
            }
        }

        #endregion private method

        #region background Thread
        /// <summary>
        /// AutoLogon? ForceLogin?
        /// 自動ログオン設定状態及びForceLogin監視スレッド
        /// </summary>
        private void ASC970CheckThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restarts the worker whenever DoWork produced any non-null result while ls exists and
            // ls.eventType is still empty. Both branches behave the same, so the controller date
            // and 0 both continue the loop. A null result, set whenever DoWork saw an event, ends
            // it.
            if (e.Result != null && ls != null)
            {
                if (e.Result.Equals(0))
                {
                    if (string.IsNullOrEmpty(ls.eventType))
                    {
                        ASC970CheckThread.RunWorkerAsync();
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(ls.eventType))
                    {
                        ASC970CheckThread.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// AutoLogon? ForceLogin?
        /// 自動ログオン設定状態及びForceLogin監視スレッド
        /// </summary>
        private void ASC970CheckThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each pass polls ls.eventType 30 times with a 2 s sleep, about 60 s in all. A
            // non-empty eventType at any poll ends the pass with a null result.
            int execlogin = 0;
            for (int i = 0; i < 30; i++)
            {
                if (!string.IsNullOrEmpty(ls.eventType))
                {
                    e.Result = null;
                    return;
                }
                else
                {
                    Thread.Sleep(2000);

                    // backgroundThreadでログオン試みたか判定
                    if (fExecloginOnBackground)
                    {
                        // execlogin counts the polls in which fExecloginOnBackground was set, so
                        // it reaches 30 only if the flag stayed true for the whole pass.
                        execlogin++;
                    }
                }
            }
            // ログオンできない状態が1分間以上継続したとき LogOnOnBackground()関数再実行を許可
            if (execlogin >= 30)
            {
                // Clearing the flag lets the next loginOnBackground call attempt a LogOn instead
                // of returning early as a duplicate. A LogOn therefore happens at most about once
                // per full pass.
                fExecloginOnBackground = false;
            }

            // If _fConnectMPU is true but m_XMLs is null, neither branch assigns a result. The
            // result stays null and the completed handler does not restart the worker.
            if ((m_XMLs != null) && _fConnectMPU)
            {
                e.Result = m_XMLs.getControllerDate;
            }
            else if (!_fConnectMPU)
            {// RemoteLogoutに成功するまではbackgroundThreadを動作させない
                if (!string.IsNullOrEmpty(ls.eventType))
                {
                    e.Result = null;
                    return;
                }
                else
                {
                    // DoWork normally runs on a pool thread, so CheckAccess is false and the logon
                    // is marshalled. Dispatcher.Invoke blocks this worker until loginOnBackground
                    // has finished on the UI thread.
                    if (this.Dispatcher.CheckAccess())
                    {// originalThread
                        // Both flags set means both addresses have been tried, so they are reset
                        // to start again with the main address. Trace: pass 1 tries main and sets
                        // mainIPALogonFlg; a later pass tries backup and sets backIPALogonFlg; the
                        // pass after that resets both and tries main.
                        if (mainIPALogonFlg && backIPALogonFlg)
                        {// AutoLogon Flgをリセットする
                            mainIPALogonFlg = false;
                            backIPALogonFlg = false;
                        }
                        loginOnBackground();
                    }
                    else
                    {// backgroundThread
                        Action action = delegate()
                        {
                            if (mainIPALogonFlg && backIPALogonFlg)
                            {// AutoLogon Flgをリセットする
                                mainIPALogonFlg = false;
                                backIPALogonFlg = false;
                            }
                            loginOnBackground();
                        };

                        this.Dispatcher.Invoke(action);
                    }
                    // 0 is non-null, so the completed handler schedules another pass.
                    e.Result = 0;
                }
            }
        }
        #endregion background Thread

        public void Dispose()
        {
            // Closing the window reaches this through Window_Closed. It calls the Dispose(bool)
            // overload with true and then suppresses finalization for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #region Window Event
        /// <summary>
        /// Window_Closed
        /// 閉じられた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            Dispose();
        }
        #endregion Window Event

        /// <summary>
        /// setForceLoginFlgToRegistry
        /// 強制ログアウトされたらレジストリに"1"をセットしておく
        /// </summary>
        /// <param name="mode">"1"...強制ログアウト済み, "0" あるいはNULL...ログアウト通常処理</param>
        private void setForceLoginFlgToRegistry(string mode)
        {
            // The mode string is written to LoginAfterForceLogout unchanged. Per the summary, "1"
            // marks a forced logout, while "0" or null marks normal processing.
            ClsRegAccess reg = new ClsRegAccess();

            //強制ログインレジストリ情報
            reg.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "LoginAfterForceLogout", mode);

            reg = null;
        }

        /// <summary>
        /// 自動ログオン処理
        /// 
        /// 受渡し変数
        /// mainIPALogonFlg :メインIPAでログオン済みかを示す。 true :ログオン済み   false:ログオンしていない
        /// m_mpu.IPRemoteAddress :indexで指定されたIPAで新規ログオンする
        /// </summary>
        private void loginOnBackground()
        {
            // backgroundThreadからLogOn()関数をコールするのは一回のみ
            if (fExecloginOnBackground)
            {
                // fExecloginOnBackground stays true after an attempt until DoWork clears it
                // following a full pass with the flag set. Until then, repeated calls return here
                // without touching any flag.
                OutputLog.OutputLog("[CALL] loginOnBackground Duplicate logon. ignore.", CALRIVEX.Lib.WriteLog.LogLevel.INFO);
                return;
            }

            ClsRegAccess reg = new ClsRegAccess();
            // Both addresses are re-read from the registry on each call, so a backup removed by
            // opeSetIPAReg shows up here as empty.
            string mainIPA = reg.getRegIpData("SOFTWARE\\Lorvolin\\ASM970\\Server", "MainIPA");
            string backUpIPA = reg.getRegIpData("SOFTWARE\\Lorvolin\\ASM970\\Server", "BackupIPA");
            reg = null;

            // ControllerID is reset to 0 before every attempt, whichever address is used.
            m_mpu.ControllerID = 0;

            if (string.IsNullOrEmpty(backUpIPA))
            {
                // An empty backup counts as already tried. After the main attempt, DoWork's reset
                // then sends the next attempt back to the main address.
                backIPALogonFlg = true;
            }
            if (!mainIPALogonFlg)
            {
                // The main address is always tried first. The flags are set as soon as LogOn
                // returns; the shown code does not check whether the logon succeeded.
                m_mpu.IPRemoteAddress = mainIPA;
                m_mpu.NotifyAlmChange = true;
                m_mpu.LogOn(UserID, PassWD);
                mainIPALogonFlg = true;
                fExecloginOnBackground = true;
                OutputLog.OutputLog("[CALL] loginOnBackground LogOn to main IPRemoteAddress = " + m_mpu.IPRemoteAddress, CALRIVEX.Lib.WriteLog.LogLevel.INFO);
            }
            else
            {
                // The backup is tried only once the main address has had its turn and a backup
                // address exists.
                if (!backIPALogonFlg && !string.IsNullOrEmpty(backUpIPA))
                {
                    m_mpu.IPRemoteAddress = backUpIPA;
                    m_mpu.NotifyAlmChange = true;
                    m_mpu.LogOn(UserID, PassWD);
                    backIPALogonFlg = true;
                    fExecloginOnBackground = true;
                    OutputLog.OutputLog("[CALL] loginOnBackground LogOn to backup IPRemoteAddress = " + m_mpu.IPRemoteAddress, CALRIVEX.Lib.WriteLog.LogLevel.INFO);
                }
            }
        }

        //ServerIPAをMonitorに通知
        private void SendServerIPAtoMon(string ServerIPA)
        {
            // For each of the first CCNumber entries in cc that is not null, sends an EventObj
            // with EventNo 0, FunctionNo 26 and the address. CCNumber must not exceed the length
            // of cc.
            for (int i = 0; i < CCNumber; i++)
            {
                if (cc[i] != null)
                {
                    EventObj eo = new EventObj();
                    try
                    {
                        eo.EventNo = 0;
                        eo.FunctionNo = 26;
                        eo.ServerIPA = ServerIPA;
                        cc[i].sendmessage(eo);
                    }
                    catch (Exception)
                    {
                    }
                    eo = null;
                }
            }
        }

        #region FACE DETEC Operate
        /// <summary>
        /// NotifyRecRddChange
        ///     MainWindow.Rddから情報を受け取りMonitorへ通知する
        /// </summary>
        private void RecRdd_NotifyMonitor(short unitId, string xmlStr_RecRddStatus, string xmlStr_RecRddHistory, string xmlStr_BackupRecorder)
        {
            string xmlStr_MainRecorder;

            //自身のXMLを再度取得し直す
            ResultDat resultData = m_XMLs.getStructureList(5, 0, unitId);
            if (string.IsNullOrEmpty(resultData.XmlData))
            {
                resultData = null;
                return;
            }
            xmlStr_MainRecorder = resultData.XmlData;

            resultData = null;

            //存在する機能のみMonitorへ流す
            for (int i = 0; i < CCNumber; i++)
            {
                // Every non-null monitor receives the same FunctionNo 27 notification, carrying
                // the unit number, the freshly fetched main-recorder XML and the three XML strings
                // passed in.
                if (cc[i] != null)
                {
                    EventObj eo = new EventObj();
                    eo.EventNo = 0;
                    eo.FunctionNo = 27;
                    eo.RecRddNotify = new ClsRecRddNotify();
                    try
                    {
                        eo.RecRddNotify.xml_unitNumber = unitId;
                        eo.RecRddNotify.xmlStr_MainRecorder = xmlStr_MainRecorder;
                        eo.RecRddNotify.xmlStr_RecRddStatus = xmlStr_RecRddStatus;
                        eo.RecRddNotify.xmlStr_RecRddHistory = xmlStr_RecRddHistory;
                        eo.RecRddNotify.xmlStr_BackupRecorder = xmlStr_BackupRecorder;
                        cc[i].sendmessage(eo);
                    }
                    catch (Exception)
                    {
                    }
                    eo.RecRddNotify = null;
                    eo = null;
                }
            }
        }
        #endregion FACE DETEC Operate

        /// <summary>
        /// 顔照合デフォルト画像以外のステップ表示の有効無効
        /// </summary>
        /// <param name="UnitID">Unit</param>
        /// <param name="cameraID">カメラ</param>
        private void setStepSpeedWindowVisible(Int16 UnitID, int cameraID)
        {
            // The step window is shown by default. Only a recorder found for the camera with
            // DeviceType 0 hides it. A cameraID of -1 skips the lookup, and any exception from the
            // lookup leaves the default.
            Boolean didDisp = true;

            if (cameraID != -1)
            {
                try
                {
                    clsRecorder rec = m_XMLs.getRecorderInfo(UnitID, cameraID);
                    if (rec != null)
                    {
                        if (rec.DeviceType == 0)
                        {// 顔検知デフォルト画像は再生速度不要
                            didDisp = false;
                        }
                        rec = null;
                    }
                }
                catch (Exception)
                {

                }
            }

            try
            {
                // The result is written even when the lookup was skipped or failed. An exception
                // from Ppanel is swallowed.
                this.Ppanel.canShowStepWindow = didDisp;
            }
            catch (Exception)
            {

            }
        }

        #region FireReconWindow
        /// <summary>
        /// FireReconWindowのイベント処理を構築
        /// </summary>
        private void FR_SetupEvent()
        {
            // Subscribes the main window's handlers to the fire-alarm window and to fireLog's
            // search-completion event. Each call adds the handlers again with +=, so two calls
            // make every handler run twice.
            OutputLog.OutputLog("[CALL]FR_SetupEvent", CALRIVEX.Lib.WriteLog.LogLevel.INFO);

            if (falm == null)
            {
                // With no fire-alarm window, nothing is subscribed at all, including fireLog's
                // FRSEndEvent, so search results would not be reported.
                OutputLog.OutputLog("[CALL]FR_SetupEvent: Error: fire alarm window is null", CALRIVEX.Lib.WriteLog.LogLevel.INFO);
                return;
            }

            falm.VideoControl += new FireAlarmWindow.VideoControlEventHandler(falm_VideoControl);
            falm.FireAlarmListChanged += new FireAlarmWindow.FireAlarmListChangedEventHandler(falm_FireAlarmListChanged);
            falm.FRSAlarmlogQuery += new EventHandler<CALRIVEX.control.GUI.FRPanel.FRSAlarmlogEventArg>(falm_FRSAlarmlogQuery);
            fireLog.FRSEndEvent += new EventHandler<FRSEndEventArg>(fireLog_FRSEndEvent);
            falm.FRDownloadControl += new FireAlarmWindow.FRDownloadControlEventHandler(falm_FRDownloadControl);
            falm.FRDownloadCancel += new EventHandler(falm_FRDownloadCancel);
            falm.onProhibit += new EventHandler(falm_onProhibit);
            falm.onFtpMassegeNotify += new EventHandler(falm_onFtpMassegeNotify);
            falm.onChangeDownloadStatus += new EventHandler(falm_onChangeDownloadStatus);
            falm.onLogOutput += new EventHandler(falm_onLogOutput);
            falm.onHelpClick += new RoutedEventHandler(falm_onHelpClick);
            falm.ConnectStateChanged += new FireAlarmWindow.ConnectStateChangedEventHandler(falm_ConnectStateChanged);
        }

        /// <summary>
        /// 接続状態変化時MsgPanelに表示
        /// </summary>
        private void falm_ConnectStateChanged(object sender, CALRIVEX.control.GUI.FRPanel.ConnectStateChangedEventArgs e)
        {
            // The status line shows msg5204 or msg5205 followed by the unit number, for example
            // msg5204 + "3" when unit 3 connects. Any exception while building or displaying the
            // message is swallowed.
            try
            {
                if (e != null)
                {
                    if (((CALRIVEX.control.GUI.FRPanel.ConnectStateChangedEventArgs)(e)).Connected)
                    {
                        MsgDisplay(Properties.Resources.msg5204 + ((CALRIVEX.control.GUI.FRPanel.ConnectStateChangedEventArgs)(e)).UnitID.ToString());
                    }
                    else
                    {
                        MsgDisplay(Properties.Resources.msg5205 + ((CALRIVEX.control.GUI.FRPanel.ConnectStateChangedEventArgs)(e)).UnitID.ToString());
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Help表示要求
        /// </summary>
        private void falm_onHelpClick(object sender, RoutedEventArgs e)
        {
            // Help is shown for the current m_model.
            falm.ShowHelp(m_model);
        }

        /// <summary>
        /// Log表示要求
        /// </summary>
        private void falm_onLogOutput(object sender, EventArgs e)
        {
            if (sender != null)
            {
                // The log text travels in sender rather than in the event args. A non-string
                // sender would make this cast throw.
                OutputLog.OutputLog((string)sender, CALRIVEX.Lib.WriteLog.LogLevel.INFO);
            }
        }

        /// <summary>
        /// FTP処理状況を設定する
        /// </summary>
        private void falm_onChangeDownloadStatus(object sender, EventArgs e)
        {
            // sender carries a bool. True sets m_DownloadOccer to 3 and false sets it to 0;
            // falm_FRDownloadControl rejects new requests while the value is non-zero.
            bool flg = (bool)sender;

            //有効化
            if (flg)
            {
                m_DownloadOccer = 3;
            }
            else
            {
                m_DownloadOccer = 0;
            }

            //FTPボタン制御
            Rpanel.setChangeDownloadEnable(!flg);
            SRpanel.setDownloadEnable(!flg);
        }

        /// <summary>
        /// FireReconステータス表示
        /// </summary>
        private void falm_onFtpMassegeNotify(object sender, EventArgs e)
        {
            // The status text arrives in sender and is shown on the message panel as is.
            MsgDisplay((string)sender);
        }

        /// <summary>
        /// FireReconステータス表示
        /// </summary>
        private void falm_onProhibit(object sender, EventArgs e)
        {
            // Any prohibit notice from the fire-alarm window sets the information panel's server
            // status to 4.
            m_Ipanel.ServerStatus = 4;
        }

        /// <summary>
        /// FTP出力要求
        /// </summary>
        private void falm_FRDownloadControl(object sender, CALRIVEX.control.GUI.FRPanel.FRDownloadParamEventArgs e)
        {
            if (e != null)
            {
                // Builds one log line from the request. For example, two items give ", Camera=1
                // StartTime=…, Camera=2 StartTime=…" after the duration.
                string xmlStr = "";
                foreach (CALRIVEX.control.GUI.FRPanel.FRDownLoadListItem item in e.downloadList)
                {
                    xmlStr += ", " + "Camera=" + item.camId.ToString() + " StartTime=" + item.startTime.ToString();
                }
                OutputLog.OutputLog("[EVENT]falm_FRDownloadControl Download Control Event. DurationMin=" + e.downloadDurationMin.ToString() + xmlStr, CALRIVEX.Lib.WriteLog.LogLevel.INFO);
                // While m_DownloadOccer is non-zero, for example 3 after
                // onChangeDownloadStatus(true), the request is logged and dropped, so only one
                // download runs at a time.
                if (m_DownloadOccer != 0)
                {
                    OutputLog.OutputLog("[CALL]falm_FRDownloadControl Could not execute download", CALRIVEX.Lib.WriteLog.LogLevel.INFO);
                    return;
                }

                //マルチスレッド化でダウンロード時のレスポンス向上
                falm.PrepareDownload(e);
            }
        }

        /// <summary>
        /// FTP出力中断要求
        /// </summary>
        private void falm_FRDownloadCancel(object sender, EventArgs e)
        {
            OutputLog.OutputLog("[EVENT]falm_FRDownloadCancel Download Cancel Event", CALRIVEX.Lib.WriteLog.LogLevel.INFO);
            // Cancellation is forwarded to the fire-alarm window, which owns the running download.
            falm.opeDownloadCancel();
        }

        /// <summary>
        /// 検索完了
        /// </summary>
        private void fireLog_FRSEndEvent(object sender, FRSEndEventArg e)
        {
            // Handles fireLog's search completion. Zero hits show msg4147; otherwise the count is
            // placed between msg4144 and msg4145, for example 12 gives msg4144 + "12" + msg4145.
            if (e != null)
            {
                OutputLog.OutputLog("[EVENT]fireLog_FRSEndEvent count=" + e.Count.ToString() + " LogKind=" + e.LogKind.ToString(), CALRIVEX.Lib.WriteLog.LogLevel.INFO);

                if (e.Count == 0)
                {
                    MsgDisplay(Properties.Resources.msg4147);
                }
                else
                {
                    MsgDisplay(Properties.Resources.msg4144 + e.Count.ToString() + Properties.Resources.msg4145);
                }

                // The results are passed on before the query of that kind is marked finished,
                // matching the FinishLogQuery calls made on the early-exit paths of
                // falm_FRSAlarmlogQuery.
                falm.UpdateLog(e.LogKind, e.Count, e.Result);
                falm.FinishLogQuery(e.LogKind);
            }
        }

        /// <summary>
        /// UnitIDに一致する火災受信機がMPUに登録されているか判定
        /// </summary>
        /// <param name="unitID">ASC970 UnitID</param>
        /// <returns></returns>
        private bool HasFireUnitByMPU(Int32 unitID)
        {
            // Fetches the structure list with kind 14 for this controller's own UnitID on every
            // call. The match is a string comparison of the unit-ID attribute, so "05" would not
            // match unit 5. An ErrorCode of -1 gives false.
            bool hasUnit = false;

            ResultDat res = m_XMLs.getStructureList(14, 0, (int)m_XMLs.UnitID);
            if (res.ErrorCode != -1)
            {
                XElement xe = XElement.Parse(res.XmlData);
                var equiTargetList = from device in xe.Descendants("FireAlarmUnit")
                                     where (string)device.Attribute("ASC970UnitID") == unitID.ToString()
                                     select device;

                if (equiTargetList.Count() > 0)
                {
                    hasUnit = true;
                }
            }
            return hasUnit;
        }

        /// <summary>
        /// ログ検索依頼
        /// </summary>
        private void falm_FRSAlarmlogQuery(object sender, CALRIVEX.control.GUI.FRPanel.FRSAlarmlogEventArg e)
        {
            // A search already running in Spanel blocks this query. Error 1 is shown and the query
            // is finished straight away so the fire-alarm window does not wait.
            OutputLog.OutputLog("[EVENT]falm_FRSAlarmlogQuery", CALRIVEX.Lib.WriteLog.LogLevel.INFO);

            if (Spanel.IsNowSearching)
            {
                //アラーム参照で検索中
                falm.ErrorDisplay(1);
                falm.FinishLogQuery(e.skind);
                return;
            }

            //MPU-FireAlarmUnit対応リストを作る
            fireLog.ClearMPUList();
            ResultDat res = m_XMLs.getStructureList(0, 0, (int)m_XMLs.UnitID);
            if (res.ErrorCode != -1)
            {
                XElement xe = XElement.Parse(res.XmlData);
                var equiTargetList = from device in xe.Descendants("Unit")
                                     select device;

                foreach (var equi in equiTargetList)
                {
                    // Each Unit element needs a UnitID attribute; the explicit Int32 cast throws
                    // if it is missing. HasFireUnitByMPU refetches its own XML for every unit
                    // checked.
                    int unitID = (Int32)equi.Attribute("UnitID");
                    if (HasFireUnitByMPU(unitID))
                    {
                        string mainIpa = (string)equi.Attribute("MainIPA");
                        string backupIpa = (string)equi.Attribute("BackupIPA");
                        fireLog.AddToMpuList(unitID, mainIpa, backupIpa);
                    }
                }
                fireLog.DumpMPUList();
            }
            // If no unit has a fire-alarm unit registered, error 2 is shown and the query is
            // finished without starting a search.
            if (fireLog.IsEmptyMPUList())
            {
                falm.ErrorDisplay(2);
                falm.FinishLogQuery(e.skind);
                return;
            }

            // The search window, zone, address and kind are copied onto fireLog before
            // StartSearch, which reads them.
            fireLog.StartDttm = e.startTime;
            fireLog.EndDttm = e.endTime;
            fireLog.zone = e.zone;
            fireLog.addr = e.addr;
            fireLog.sKind = e.skind;

            OutputLog.OutputLog("[CALL]falm_FRSAlarmlogQuery Start search. StartDTTM=" + fireLog.StartDttm.ToString() + " EndDttm=" + fireLog.EndDttm.ToString() + " Zone=" + fireLog.zone + " Addr=" + fireLog.addr + " sKind=" + fireLog.sKind.ToString(), CALRIVEX.Lib.WriteLog.LogLevel.INFO); ;
            // The count StartSearch returns is compared with 0 below; completion is reported
            // through fireLog's FRSEndEvent, which fireLog_FRSEndEvent handles.
            int searchMPUs = fireLog.StartSearch();

            if (searchMPUs == 0)
            {
                MsgDisplay(Properties.Resources.msg4146);
                return;
            }

            falm.ErrorDisplay(2);
            falm.FinishLogQuery(e.skind);
            return;

        }

        /// <summary>
        /// FRS Fire Alarm画面のリストが変化したら、Lorvolin Fire Alarm画面にコピーする
        /// </summary>
        private void falm_FireAlarmListChanged(object sender, CALRIVEX.control.GUI.FRPanel.FireAlarmListEventArgs e)
        {
            // Runs the copy on the UI thread. From another thread, Dispatcher.Invoke at Render
            // priority blocks the caller until the copy has finished.
            if (this.Dispatcher.CheckAccess())
            {
                FR_FireAlarmListChanged(sender, e);
            }
            else
            {
                Action del = delegate { FR_FireAlarmListChanged(sender, e); };
                this.Dispatcher.Invoke(DispatcherPriority.Render, del);
            }
        }
        private void FR_FireAlarmListChanged(object sender, CALRIVEX.control.GUI.FRPanel.FireAlarmListEventArgs e)
        {
            // Each item's State is checked by substring in the order below, and the first match
            // wins. Unmatched states stay "Other". For example, "Isolated" gives Fire and
            // "Delayed" gives PreAlarm.
            int unitID = e.FAUnitID;
            string ipa = e.IPA;
            foreach (CALRIVEX.control.GUI.FRPanel.FireAlarmListItem item in e.FireAlarmList)
            {
                string state = "Other";
                if (item.State.Contains("Fire"))
                {
                    state = "Fire";
                }
                else if (item.State.Contains("PreAlarm"))
                {
                    state = "PreAlarm";
                }
                else if (item.State.Contains("MuchFire"))
                {
                    state = "Fire";
                }
                else if (item.State.Contains("HighHeat"))
                {
                    state = "Fire";
                }
                else if (item.State.Contains("Isolated"))
                {
                    state = "Fire";
                }
                else if (item.State.Contains("WaitingForDependency"))
                {
                    state = "PreAlarm";
                }
                else if (item.State.Contains("WaitingForAcknowledge"))
                {
                    state = "PreAlarm";
                }
                else if (item.State.Contains("WaitingForInvestigation"))
                {
                    state = "PreAlarm";
                }
                else if (item.State.Contains("TestMode"))
                {
                    state = "Fire";
                }
                else if (item.State.Contains("RealTestMode"))
                {
                    state = "Fire";
                }
                else if (item.State.Contains("Delayed"))
                {
                    state = "PreAlarm";
                }
                else if (item.State.Contains("Quiet"))
                {
                    state = "Fire";
                }

                // Only items newly added to the list (fAdded) whose state maps to Fire produce an
                // alarm. PreAlarm and Other items are ignored.
                if ((state == "Fire") && item.fAdded)
                {
                    string mainIpa = "";
                    string backupIpa = "";
                    // The server addresses for the fire unit are looked up. The item is skipped
                    // when the main address is empty or equals the NO_BACKUP_IPA marker.
                    GetMpuIPAbyFireUnitID(unitID, out mainIpa, out backupIpa);
                    if (mainIpa != "" && mainIpa != Window1.NO_BACKUP_IPA)
                    {
                        FireLorvolinAlarmItem al = new FireLorvolinAlarmItem();
                        al.TimeStamp = item.TimeStamp;
                        // Each time part is passed to ConvStrToBCDByte as its plain decimal
                        // string. The year gives four digits, while the other parts give one or
                        // two, for example "7" for minute 7.
                        al.b_year = ConvStrToBCDByte(item.TimeStamp.Year.ToString());
                        al.b_month = ConvStrToBCDByte(item.TimeStamp.Month.ToString());
                        al.b_day = ConvStrToBCDByte(item.TimeStamp.Day.ToString());
                        al.b_hour = ConvStrToBCDByte(item.TimeStamp.Hour.ToString());
                        al.b_min = ConvStrToBCDByte(item.TimeStamp.Minute.ToString());
                        al.b_sec = ConvStrToBCDByte(item.TimeStamp.Second.ToString());
                        al.FireUnitID = unitID;
                        al.FireUnitIPAddr = ipa;
                        al.Zone = item.Zone;
                        al.Addr = item.Addr;
                        // Category, message ID and port are fixed values written for every fire
                        // item, whatever the unit.
                        al.bCategory = 254;
                        al.bMesID = 1;
                        al.mpuPort = 1818;
                        al.mpuMainIPA = mainIpa;
                        al.mpuBackIPA = backupIpa;
                        // The completed item is passed by reference to the alarm queue together
                        // with both server addresses.
                        EnqueueMelbetecAlm(ref al);
                    }
                }
            }
        }

        /// <summary>
        /// ビデオコントロール要求
        /// </summary>
        private void falm_VideoControl(object sender, CALRIVEX.control.GUI.FRPanel.VideoControlEventArgs e)
        {
            // Like falm_FireAlarmListChanged, calls from another thread are marshalled with a
            // blocking Invoke at Render priority.
            if (this.Dispatcher.CheckAccess())
            {
                FR_VideoControl(sender, e);
            }
            else
            {
                Action del = delegate { FR_VideoControl(sender, e); };
                this.Dispatcher.Invoke(DispatcherPriority.Render, del);
            }
        }

        /// <summary>
        /// ビデオコントロール要求
        /// </summary>
        private void FR_VideoControl(object sender, CALRIVEX.control.GUI.FRPanel.VideoControlEventArgs e)
        {
            // SelLive selects live video for the camera and PlayRec starts playback. Any other
            // control value is ignored.
            switch (e.control)
            {
                case CALRIVEX.control.GUI.FRPanel.eVideoControls.SelLive:
                    FR_CameraSelect(sender, e);
                    break;
                case CALRIVEX.control.GUI.FRPanel.eVideoControls.PlayRec:
                    FR_CameraPlayback(sender, e);
                    break;
            }
            return;
        }

        #endregion

    }
}
