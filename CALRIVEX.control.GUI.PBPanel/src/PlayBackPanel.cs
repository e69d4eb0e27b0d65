/*
 * Implements a playback control panel with two time-based tabs, instant and sync, plus DVR
 * remote-control buttons that only raise events carrying fixed control codes. Each tab has its own
 * date and time pickers, date and time labels, slider, time-scale object and stack of timeline
 * rows, chosen by a syncmode of 0 or 1. Recording, alarm and backup-recording data arrive through
 * setRecordData and setAlarmData and are stored under TLLock in TLDB, one row per camera per
 * 5-second block. A tab redraws once every host and target registered for it in RecordIPS or
 * RecordIPSSync has reported. Calls from other threads are marshalled onto the UI thread with
 * Dispatcher.Invoke, and two one-shot clock timers poll subscribers every 5 seconds while playback
 * runs.
 */
using CALRIVEX.Lib.ClsPostgreSQL;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Globalization;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Media.Animation;

using System.Diagnostics;


namespace CALRIVEX.control.GUI.PBPanel
{
    /// <summary>
    /// PlayBack.xaml の相互作用ロジック
    /// </summary>
    public partial class PlayBackPanel : System.Windows.Controls.UserControl, IDisposable
    {
        /// <summary>
        /// Tab index of the instant tab and the syncmode value that selects its controls;
        /// OpenModeControll compares it directly with PBTabMenu.SelectedIndex, so tab order and
        /// these values must stay aligned.
        /// </summary>
        public const int INSTANT_MODE = 0;  //　InstantTab
        public const int SYNC_MODE = 1;     //　SyncTab
        /// <summary>
        /// Length of homeMonitorID and the number of windows GetHomeMonitorPosition scans; the
        /// window index it finds becomes the first index into MonCamDvrStatusCache.
        /// </summary>
        public const int MAX_MONITOR_WINDOW = 4;

        #region IsCompactStyle変更イベント
        /// <summary>
        /// onChangeStyle_L is raised by button1_Click before expanding from compact style, and
        /// onChangeStyle_S before collapsing.
        /// </summary>
        public event EventHandler onChangeStyle_L;
        public event EventHandler onChangeStyle_S;
        #endregion
        #region GoToDate押下イベント
        /// <summary>
        /// Raised with controlCode INSTANT_MODE and the selected tab index as SyncMode, with a null
        /// sender.
        /// </summary>
        public event EventHandler<PlayCtlElemEventArg> onGoToDateClick;
        #endregion
        #region PlayCtlElemイベント
        /// <summary>
        /// Shared by every playback button; each handler sends its own fixed controlCode and the
        /// selected tab index as SyncMode, always with a null sender.
        /// </summary>
        public event EventHandler<PlayCtlElemEventArg> onPlayCtlElemEvent;
        #endregion
        #region ManualRec関連
        /// <summary>
        /// Both manual recording events carry controlCode 0, so subscribers tell start from stop
        /// only by which event fired; the clicked button is passed as sender.
        /// </summary>
        public event EventHandler<PlayCtlElemEventArg> onManualRecStartClick;
        public event EventHandler<PlayCtlElemEventArg> onManualRecStopClick;
        #endregion
        #region DVRMenu関連
        /// <summary>
        /// DVR menu buttons send codes 0 to 10, one per button, with the button as sender and
        /// SyncMode not set.
        /// </summary>
        public event EventHandler<PlayCtlElemEventArg> onDVRMenuElemEvent;
        #endregion
        #region 検索DVRMenu画面関連
        /// <summary>
        /// Search buttons send codes 1 to 17; the Off and Esc buttons both send 13.
        /// </summary>
        public event EventHandler<PlayCtlElemEventArg> onDVRSearchElemEvent;
        #endregion
        #region マルチスクリーン画面関連
        /// <summary>
        /// Next sends code 1 and previous sends code 2; the channel event below follows the same
        /// pair.
        /// </summary>
        public event EventHandler<PlayCtlElemEventArg> onDVRMultiScreenElemEvent;
        #endregion
        #region チャンネル連動関連
        public event EventHandler<PlayCtlElemEventArg> onDVRChannelElemEvent;
        #endregion
        #region タイムスケール変更関連
        /// <summary>
        /// Raised with a syncmode and a time when a tab shows its timeline for the first time
        /// (button1_Click, OpenModeControll mode 2, PBTabMenu_SelectionChanged) and from
        /// Reflesh_Click.
        /// </summary>
        public event onTLDLG onTLRenew;
        #endregion
        #region タイムスケールオートモードアップデート関連
        /// <summary>
        /// Raised from opesetPlayTimeUpdate when the camera shown in a timeline row no longer
        /// matches the camera that MonCamDvrStatusCache reports for that monitor.
        /// </summary>
        public event onTLDLG onTLAutoRenew;
        #endregion
        #region タイムスケールリロード(日付だけ変更時)
        /// <summary>
        /// Raised from _setProcTime when the date label text changes, but only once Firstflg has
        /// been set.
        /// </summary>
        public event onTLDLG onTLReload;
        #endregion
        #region タイムスケールアップデート関連
        /// <summary>
        /// Called with 0 or 1 from the clock timer handlers on the UI thread, and with 1 the first
        /// time the sync tab is selected.
        /// </summary>
        public event onTLGetTimeDLG onTLGetTime;
        #endregion
        #region 再生速度変更
        /// <summary>
        /// Receives the choices made in the stepSetPanel popups opened by right-clicking rewind or
        /// fast-forward.
        /// </summary>
        public event EventHandler<STEPSETArgs> onStepSetEvent;
        #endregion
        #region カメラボタン押下
        public event System.Windows.RoutedEventHandler onCameraClick;
        #endregion
        #region 再生速度名リスト
        /// <summary>
        /// Speed step per monitor ID; a missing monitor reads as step 2, and SpeedUp keeps steps
        /// between 2 and 7, while setSpeed stores any value.
        /// </summary>
        private Dictionary<int, int> speedCount = new Dictionary<int, int>();
        #endregion
        #region 同期モード再生速度
        /// <summary>
        /// Step for the sync tab, kept in the same 2 to 7 range by SyncSpeedUp.
        /// </summary>
        public int SyncSpeed
        {
            get { return SyncSpeedCount; }
            set { SyncSpeedCount = value; }
        }
        private int SyncSpeedCount = 0;
        /// <summary>
        /// Status passed to the previous SyncSpeedUp call; a repeat of the same status speeds up, a
        /// new one resets the step.
        /// </summary>
        public int SyncFFStatus { get; set; }
        #endregion
        #region グローバルかどうか
        /// <summary>
        /// When true, camera IDs are plain camera numbers; when false they are unit * 100000 +
        /// camera, both for alarm rows and for comparisons with MonCamDvrStatusCache.
        /// </summary>
        public bool isGlobal { get; set; }
        #endregion
        #region playStatus取得/set
        /// <summary>
        /// Playback status per monitor ID; a monitor with no entry is treated as LIVE by
        /// getPlayStatus.
        /// </summary>
        private Dictionary<int, PlayStatus> _playStatus = new Dictionary<int, PlayStatus>();
        #endregion
        /// <summary>
        /// First monitor ID of each monitor window, or -1; GetHomeMonitorPosition places a monitor
        /// in the window whose home ID is 0 to 15 below it.
        /// </summary>
        public short[] homeMonitorID { get; set; }    // 起動時に割り振られた、ホームとなるモニタの番号

        #region 日付インジケータ
        /// <summary>
        /// Last date format chosen by SetTimeFormat for either tab; the slider mouse-up handlers
        /// parse date labels with it.
        /// </summary>
        private string DateFormat = "dd/MM/yyyy";
        #endregion
        #region タイムライン描画用関数
        /// <summary>
        /// Guards TLDB, the shared DefaultView filter and the RecordIPS lookups between data
        /// callbacks, the alarm timer and redraws.
        /// </summary>
        private object TLLock = new object();
        private int m_SelectedCameraID = -1;
        private int m_SelectedMonitorID = -1;
        /// <summary>
        /// Alarm input number (parsed from lalm) to camera number; alarms with no entry are not
        /// drawn.
        /// </summary>
        private Dictionary<int, int> Alm2CamID = new Dictionary<int, int>();
        /// <summary>
        /// Per host, the targets still expected for the instant tab; RecordIPSSync does the same
        /// for the sync tab. When a dictionary becomes empty, checkRedrowRequest redraws that tab.
        /// </summary>
        private Dictionary<string, List<int>> RecordIPS = new Dictionary<string, List<int>>();
        private Dictionary<string, List<int>> RecordIPSSync = new Dictionary<string, List<int>>();
        /// <summary>
        /// Camera ID to a "unitid,mainipa" string, which setRecRedundantData splits to look up
        /// backup recordings.
        /// </summary>
        private Dictionary<int, string> Cam2RecIPA = new Dictionary<int, string>();
        #endregion
        #region 状態管理
        /// <summary>
        /// True while the panel is collapsed; ChangeLongMode is the only code that changes it.
        /// </summary>
        private bool m_isCompactStyle;
        /// <summary>
        /// Set once the instant tab has been moved to today and renewed; OpenModeControll mode 0
        /// clears it so the next expansion repeats that setup. It also gates onTLReload for both
        /// tabs.
        /// </summary>
        private bool Firstflg;
        /// <summary>
        /// Same first-use flag for the sync tab, checked by PBTabMenu_SelectionChanged.
        /// </summary>
        private bool FarstflgSync;
        /// <summary>
        /// Timeline data: one row per camera and 5-second block, with columns built by DBDefine.
        /// </summary>
        private DataTable TLDB;
        /// <summary>
        /// One-shot timers (AutoReset false): they fire once after being enabled and re-arm only
        /// from their own Elapsed handlers while playback is detected.
        /// </summary>
        private System.Timers.Timer TLClockTimer;
        private System.Timers.Timer TLClockTimerSync;
        /// <summary>
        /// Last lock value given to SliderLock for each tab.
        /// </summary>
        private int InstantPlayStatus;
        private int SyncPlayStatus;
        /// <summary>
        /// UI-thread timer that holds deferred alarm data in its Tag until the recording data for
        /// the same host has arrived.
        /// </summary>
        private DispatcherTimer TLAlarmDTTimer;
        private bool m_canShowStepWindow;
        /// <summary>
        /// Copy of the recorder history table; setRecRedundantData needs columns UnitID, MainIPA
        /// and a long StartTime in yyyyMMddHHmmss form.
        /// </summary>
        protected DataTable backupHistory;
        protected DataTable ASR500CamID;
        #endregion
        /// <summary>
        /// Timers must exist before any call to ChangeLongMode or opeTLClockTimer, because both
        /// read the timer objects without null checks.
        /// </summary>
        public PlayBackPanel()
        {
            this.InitializeComponent();

            // タイムスケール描画用のスレッドへ渡すデータを生成
            DBDefine();
            // メインスレッドに依存しない動作を行うタイマを動作させる
            TimerRun();

            // Every window starts unassigned (-1) until the host fills in its home monitor IDs.
            homeMonitorID = new short[MAX_MONITOR_WINDOW];
            for (int monWin = 0; monWin < MAX_MONITOR_WINDOW; monWin++)
                homeMonitorID[monWin] = -1;

            // Both picker pairs are limited to the same range that _setProcTime accepts and
            // ChangeLongMode clamps to, so a picked value can always be applied.
            assingnmentDate.MinDate = new DateTime(2005, 1, 1, 0, 0, 0);
            assingnmentDate.MaxDate = new DateTime(2034, 12, 31, 23, 59, 59);
            assingnmentDateSync.MinDate = new DateTime(2005, 1, 1, 0, 0, 0);
            assingnmentDateSync.MaxDate = new DateTime(2034, 12, 31, 23, 59, 59);
        }

        #region EventHandler
        /// <summary>
        /// Toggles between compact and expanded style; the style event is raised before the layout
        /// changes.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            if (m_isCompactStyle)
            {
                // 一番目のボタンしか使われない。
                if (onChangeStyle_L != null)
                    onChangeStyle_L.Invoke(sender, e);
                ChangeLongMode(true);

                // On the first expansion the instant tab jumps to midnight today and the scale
                // combo resets to index 0, the 24-hour view. onTLReload is not raised by that
                // setProcTime because Firstflg is still false until the line below.
                if (Firstflg == false)
                {
                    setProcTime(INSTANT_MODE, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0));
                    comboBox1.SelectedIndex = 0;
                    if (onTLRenew != null)
                        onTLRenew(INSTANT_MODE, DateTime.Now);
                }
                Firstflg = true;
            }
            else
            {
                // 二番目のボタンしか使われない。
                if (onChangeStyle_S != null)
                    onChangeStyle_S.Invoke(sender, e);

                ChangeLongMode(false);
            }
        }
        #endregion

        #region 外部向け
        /// <summary>
        /// 短い時の表示（長くすることも可）
        /// </summary>
        public bool IsCompactStyle { get { return m_isCompactStyle; } }

        /// <summary>
        /// 再生モード
        /// </summary>
        public int PLAYSTATUS_PLAY { get { return 1; } }

        /// <summary>
        /// 停止モード
        /// </summary>
        public int PLAYSTATUS_STOP { get { return 0; } }

        /// <summary>
        /// インデックス番号（0 から数えて）で選択されているタブ項目を示す値を取得
        /// </summary>
        public int isSelectedTabIndex
        {
            // Index 0 is the instant tab, 1 the sync tab and 2 the DVR menu tab (see DVRMenuOpen).
            get
            {
                return PBTabMenu.SelectedIndex;
            }
        }

        /// <summary>
        /// 普通にアイテムが選ばれていたら、速度を速くするウィンドウを表示できる。
        /// </summary>
        public bool canShowStepWindow
        {
            // Returns true whenever the sync tab is selected, whatever value was last stored.
            get
            {
                // 早送り中は表示してもよい
                if (this.PBTabMenu.SelectedIndex == 1)
                    return true;

                return m_canShowStepWindow;
            }
            set
            {
                m_canShowStepWindow = value;
            }
        }
        #endregion

        #region 長い時と短い時
        public void ChangeLongMode(bool mode)
        {
            // Expanding animates the width to 1050, shows both hosted pickers and starts the clock
            // timers; collapsing animates to 200, hides them and stops both timers.
            if (mode == true)
            {
                this.MakeAnimation(1050);
                this.imageOpen.Visibility = System.Windows.Visibility.Hidden;
                this.imageClose.Visibility = System.Windows.Visibility.Visible;

                // If the system clock is past the pickers' maximum, all four pickers are pinned to
                // that maximum so later reads stay in range.
                DateTime maxtime = new DateTime(2034, 12, 31, 23, 59, 59);
                DateTime tlStart = System.DateTime.Now;
                if (tlStart > maxtime)
                {
                    setDateTime(maxtime);
                }

                WindowsFormsHost1.Visibility = System.Windows.Visibility.Visible;
                WindowsFormsHost2.Visibility = System.Windows.Visibility.Visible;

                m_isCompactStyle = false;
                // Only the instant timer is checked, but opeTLClockTimer(true) enables both
                // timers.
                if (TLClockTimer.Enabled == false)
                {
                    opeTLClockTimer(true);
                }
            }
            else
            {
                this.MakeAnimation(200);
                this.imageOpen.Visibility = System.Windows.Visibility.Visible;
                this.imageClose.Visibility = System.Windows.Visibility.Hidden;

                WindowsFormsHost1.Visibility = System.Windows.Visibility.Hidden;
                WindowsFormsHost2.Visibility = System.Windows.Visibility.Hidden;

                m_isCompactStyle = true;
                opeTLClockTimer(false);
            }
        }
        #endregion

        #region リモコンボタン定義 DVR系

        /// <summary>
        /// リモコンの起動
        /// </summary>
        public void OpenModeControll(int mode)
        {
            // Mode 0 hides and collapses the panel and returns to the instant tab, mode 1 shows it
            // collapsed, mode 2 shows it expanded; any other value does nothing.
            switch (mode)
            {
                default:
                    // 想定外の値
                    return;
                case PlayBackPanel.INSTANT_MODE:
                    this.Visibility = System.Windows.Visibility.Hidden;
                    // ロングモードなら短い状態にする
                    this.ChangeLongMode(false);

                    // Clearing Firstflg makes the next expansion reset the instant tab to today
                    // and raise onTLRenew again.
                    Firstflg = false;
                    // Resetting the sync combo raises its SelectionChanged, which reapplies the
                    // 24-hour scale through TimeScaleChange.
                    if (comboBox1Sync.SelectedIndex != 0)
                        comboBox1Sync.SelectedIndex = 0;

                    // SYNCタブが選ばれていた時
                    if (PBTabMenu.SelectedIndex != PlayBackPanel.INSTANT_MODE)
                    {
                        // SYNCタブで再生以外をしていた時
                        if (PBTabMenu.SelectedIndex == PlayBackPanel.SYNC_MODE)
                        {
                            // Leaving the sync tab keeps FarstflgSync only while its first
                            // timeline row's monitor is in SYNC status; with no rows or no
                            // statuses at all it is cleared, so the sync tab reinitializes on its
                            // next selection.
                            int[] ids = getSelectedMonID(SYNC_MODE);
                            if (ids.Count() > 0 && _playStatus.Count > 0)
                            {
                                if (this.getPlayStatus(ids[0]) != PlayStatus.SYNC)
                                    FarstflgSync = false;
                            }
                            else
                                FarstflgSync = false;
                        }
                        PBTabMenu.SelectedIndex = 0;
                    }
                    break;

                case PlayBackPanel.SYNC_MODE:

                    this.Visibility = System.Windows.Visibility.Visible;
                    // ロングモードなら短い状態にする
                    this.ChangeLongMode(false);
                    break;

                case 2:
                    // ロングモードにする
                    this.ChangeLongMode(true);

                    this.Visibility = System.Windows.Visibility.Visible;
                    // Same first-use setup as button1_Click, done after the panel is made visible.
                    if (Firstflg == false)
                    {
                        setProcTime(0, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0));
                        comboBox1.SelectedIndex = 0;
                        if (onTLRenew != null)
                            onTLRenew(0, DateTime.Now);
                    }
                    Firstflg = true;
                    break;
            }
        }
        #endregion

        #region
        private void MakeAnimation(double num)
        {
            // A new storyboard is built per call; it animates the Width of the element named
            // "main" from its current value to num over 200 ms.
            Storyboard sb = new Storyboard();
            Duration dur = new Duration(TimeSpan.FromMilliseconds(200));
            DoubleAnimation next = new DoubleAnimation(num, dur);

            Storyboard.SetTargetProperty(next, new PropertyPath(FrameworkElement.WidthProperty));
            Storyboard.SetTargetName(next, "main");
            sb.Completed += new EventHandler(s_Completed);

            sb.Children.Add(next);
            next = null;
            this.BeginStoryboard(sb);
        }
  

        private void s_Completed(object sender, EventArgs e)
        {
            // Detaches the handler and empties the storyboard after it finishes, so storyboards
            // from repeated animations hold no references.
            Storyboard t = sender as Storyboard;
            if (t != null)
            {
                t.Children.Clear();
                t.Completed -= s_Completed;
                t = null;
            }
        }
        #endregion

        #region 再生速度指定
        /// <summary>
        /// MonIDの再生速度を1段階だけ上げる
        /// 速度は1倍(Idx=2)以下にはならない
        /// </summary>
        /// <param name="MonID"></param>
        public void SpeedUp(int MonID, bool isUp)
        {
            // The first call for a monitor only registers step 2, whatever isUp is. Later calls
            // with isUp add one up to 7, and calls without it reset to 2; for example absent then
            // up, up gives 2 then 3 then 4.
            if (speedCount.ContainsKey(MonID))
            {
                if (isUp)
                {
                    speedCount[MonID]++;
                    if (speedCount[MonID] > 7)   //　max 7
                    {
                        speedCount[MonID] = 7;
                    }
                }
                else
                {
                    speedCount[MonID] = 2;
                }
            }
            else
            {
                speedCount.Add(MonID, 2);
            }
        }

        /// <summary>
        /// 再生速度の取得
        /// </summary>
        /// <param name="MonID"></param>
        /// <returns></returns>
        public int getSpeed(int MonID)
        {
            // Returns step 2 for a monitor that SpeedUp or setSpeed never registered.
            if (speedCount.ContainsKey(MonID))
            {
                return speedCount[MonID];
            }
            else
            {
                return 2;
            }
        }

        public void setSpeed(int MonID, int Step)
        {
            // Adds the monitor if absent and stores Step without the 2 to 7 limits applied by
            // SpeedUp.
            speedCount[MonID] = Step;
        }

        public void SyncSpeedUp(int Status)
        {
            // Same status as last time adds one up to 7; a different status resets to 2. For
            // example SyncFFStatus 3 with count 2: SyncSpeedUp(3) gives 3, then SyncSpeedUp(4)
            // gives 2 and remembers 4.
            if (SyncFFStatus == Status)
            {
                if (SyncSpeedCount != 7)
                {
                    SyncSpeedCount++;
                }
            }
            else
            {
                SyncSpeedCount = 2;
            }
            SyncFFStatus = Status;
        }
        #endregion

        public void opeTLClock(bool Enable)
        {
            opeTLClockTimer(Enable);
        }

        /// <summary>
        /// タイマー動作のコントロール
        /// </summary>
        /// <param name="Enable"></param>
        private void opeTLClockTimer(bool Enable)
        {
            // On the UI thread the timers are changed directly; from other threads the same steps
            // run through a synchronous Dispatcher.Invoke.
            if (this.CheckAccess())
            {
                // Stopping also sets the interval to one second, so the next enable fires its
                // first poll after one second rather than five.
                if (Enable == false)
                {
                    TLClockTimer.Interval = 1000;
                    TLClockTimerSync.Interval = 1000;
                }

                // Setting Enabled starts the one-shot timer; the comparison avoids restarting a
                // timer already in the wanted state.
                if (TLClockTimer.Enabled != Enable)
                {
                    TLClockTimer.Enabled = Enable;
                }

                if (TLClockTimerSync.Enabled != Enable)
                {
                    TLClockTimerSync.Enabled = Enable;
                }
            }
            else
            {
                Action TimerEnableAction = () =>
                    {
                        Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fffff") + " TimerEnableAction");
                        if (Enable == false)
                        {
                            TLClockTimer.Interval = 1000;
                            TLClockTimerSync.Interval = 1000;
                        }

                        if (TLClockTimer.Enabled != Enable)
                        {
                            TLClockTimer.Enabled = Enable;
                        }

                        if (TLClockTimerSync.Enabled != Enable)
                        {
                            TLClockTimerSync.Enabled = Enable;
                        }
                    };
                this.Dispatcher.Invoke(TimerEnableAction);
            }
        }
        #region ボタン押下時の処理
        private void btnGoToDate_Click(object sender, RoutedEventArgs e)
        {
            // The clock timers are stopped while subscribers handle the click and then re-enabled,
            // so the next poll comes one second after the handler returns; every playback button
            // below follows the same pattern.
            opeTLClockTimer(false);
            if (onGoToDateClick != null)
                onGoToDateClick(null, new PlayCtlElemEventArg() { controlCode = PlayBackPanel.INSTANT_MODE, SyncMode = this.PBTabMenu.SelectedIndex });
            opeTLClockTimer(true);
        }

        public void btnRew_Click(object sender, RoutedEventArgs e)
        {
            opeTLClockTimer(false);
            if (onPlayCtlElemEvent != null)
                onPlayCtlElemEvent(null, new PlayCtlElemEventArg() { controlCode = 4, SyncMode = this.PBTabMenu.SelectedIndex });
            opeTLClockTimer(true);
        }

        private void btnRew_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The step popup opens only when canShowStepWindow allows it; it is placed at the
            // mouse position in screen coordinates with no edge adjustment.
            if (canShowStepWindow == false)
                return;

            stepSetPanel stepset = new stepSetPanel();
            stepset.setButtonVisible(1);
            stepset.StepSetEvent += new EventHandler<STEPSETArgs>(StepSetEvent);
            Point prntPoint = new System.Windows.Point();
            prntPoint = Mouse.GetPosition(this);
            prntPoint = this.PointToScreen(prntPoint);
            stepset.Top = prntPoint.Y;
            stepset.Left = prntPoint.X;
            stepset.Show();
        }

        public void btnFF_Click(object sender, RoutedEventArgs e)
        {
            opeTLClockTimer(false);
            if (onPlayCtlElemEvent != null)
                onPlayCtlElemEvent(null, new PlayCtlElemEventArg() { controlCode = 3, SyncMode = this.PBTabMenu.SelectedIndex });
            opeTLClockTimer(true);
        }

        private void btnFF_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (canShowStepWindow == false)
                return;

            // If the popup would run past the primary screen's right edge it opens to the left of
            // the cursor: with width 1920, cursor X 1800 and popup width 300, Left becomes 1500.
            int w = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;

            stepSetPanel stepset = new stepSetPanel();
            stepset.setButtonVisible(0);
            stepset.StepSetEvent += new EventHandler<STEPSETArgs>(StepSetEvent);

            Point prntPoint = new System.Windows.Point();
            prntPoint = Mouse.GetPosition(this);
            prntPoint = this.PointToScreen(prntPoint);
            stepset.Top = prntPoint.Y;


            if (prntPoint.X + stepset.Width > w)
                stepset.Left = prntPoint.X - stepset.Width;
            else
                stepset.Left = prntPoint.X;

            stepset.Show();
        }

        private void StepSetEvent(object sender, STEPSETArgs e)
        {
            // Forwards the popup's arguments unchanged with a null sender.
            if (onStepSetEvent != null)
                onStepSetEvent(null, e);
        }

        private void btnPrevImage_Click(object sender, RoutedEventArgs e)
        {
            opeTLClockTimer(false);
            if (onPlayCtlElemEvent != null)
                onPlayCtlElemEvent(null, new PlayCtlElemEventArg() { controlCode = 6, SyncMode = this.PBTabMenu.SelectedIndex });
            opeTLClockTimer(true);
        }

        private void btnNextImage_Click(object sender, RoutedEventArgs e)
        {
            opeTLClockTimer(false);
            if (onPlayCtlElemEvent != null)
                onPlayCtlElemEvent(null, new PlayCtlElemEventArg() { controlCode = 5, SyncMode = this.PBTabMenu.SelectedIndex });
            opeTLClockTimer(true);
        }

        public void btnReverse_Click(object sender, RoutedEventArgs e)
        {
            opeTLClockTimer(false);
            if (onPlayCtlElemEvent != null)
                onPlayCtlElemEvent(null, new PlayCtlElemEventArg() { controlCode = 12, SyncMode = this.PBTabMenu.SelectedIndex });
            opeTLClockTimer(true);
        }

        public void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            opeTLClockTimer(false);
            if (onPlayCtlElemEvent != null)
                onPlayCtlElemEvent(null, new PlayCtlElemEventArg() { controlCode = 2, SyncMode = this.PBTabMenu.SelectedIndex });
            opeTLClockTimer(true);
        }

        public void btnStop_Click(object sender, RoutedEventArgs e)
        {
            opeTLClockTimer(false);
            if (onPlayCtlElemEvent != null)
                onPlayCtlElemEvent(null, new PlayCtlElemEventArg() { controlCode = 0, SyncMode = this.PBTabMenu.SelectedIndex });
            opeTLClockTimer(true);
        }

        public void btnPause_Click(object sender, RoutedEventArgs e)
        {
            opeTLClockTimer(false);
            if (onPlayCtlElemEvent != null)
                onPlayCtlElemEvent(null, new PlayCtlElemEventArg() { controlCode = 1, SyncMode = this.PBTabMenu.SelectedIndex });
            opeTLClockTimer(true);
        }


        private void btnManualRecStart_Click(object sender, RoutedEventArgs e)
        {
            // Manual recording buttons do not stop and restart the clock timers, unlike the
            // playback buttons.
            if (onManualRecStartClick != null)
                onManualRecStartClick(sender, new PlayCtlElemEventArg() { controlCode = 0, SyncMode = this.PBTabMenu.SelectedIndex });
        }

        private void btnManualRecStop_Click(object sender, RoutedEventArgs e)
        {
            if (onManualRecStopClick != null)
                onManualRecStopClick(sender, new PlayCtlElemEventArg() { controlCode = 0, SyncMode = this.PBTabMenu.SelectedIndex });
        }
        #endregion

        #region 年月日マニュアル指定
        /// <summary>
        /// 年月日の取得
        /// </summary>
        /// <returns></returns>
        public DateTime getDateTime(int syncmode)
        {
            // Any syncmode other than INSTANT_MODE reads the sync pickers; the result takes the
            // date from the date picker and the time of day from the time picker.
            DateTime retdt;
            if (syncmode == INSTANT_MODE)
            {
                retdt = getDateTime();
            }
            else
            {
                DateTime setVal = assingnmentDateSync.Value;
                retdt = new DateTime(setVal.Year, assingnmentDateSync.Value.Month, assingnmentDateSync.Value.Day, assingnmentTimeSync.Value.Hour, assingnmentTimeSync.Value.Minute, assingnmentTimeSync.Value.Second);
            }

            return retdt;
        }

        public DateTime getDateTime()
        {
            // Combines the instant date picker's date with the instant time picker's hours,
            // minutes and seconds; milliseconds are dropped.
            DateTime setVal = assingnmentDate.Value;
            return new DateTime(setVal.Year, assingnmentDate.Value.Month, assingnmentDate.Value.Day, assingnmentTime.Value.Hour, assingnmentTime.Value.Minute, assingnmentTime.Value.Second);
        }

        /// <summary>
        /// 年月日の設定
        /// </summary>
        /// <param name="setDate"></param>
        public void setDateTime(DateTime setDate)
        {
            // The same value goes to all four pickers, so both tabs show the same date and time
            // afterwards.
            assingnmentDate.Value = setDate;
            assingnmentTime.Value = setDate;
            assingnmentDateSync.Value = setDate;
            assingnmentTimeSync.Value = setDate;

            // 強制的に年月日表示部分を再セットする。
            SetTimeFormat(this.TimeFormat, this.LangType);
            SetTimeFormat(this.TimeFormat, this.LangType);
        }

        private bool _isTime24H = false;
        /// <summary>
        /// 24H表示かどうか
        /// </summary>
        public bool isTime24H
        {
            // The pickers show hours and minutes only, while the labels are rebuilt with seconds
            // from the slider position. For example slider 4320 gives 4320 * 5 = 21600 seconds,
            // shown as 06:00:00 or 06:00:00 AM.
            get { return _isTime24H; }
            set
            {
                _isTime24H = value;
                string formatSimple;
                string formatLong;
                if (value)
                {
                    formatSimple = "HH:mm";
                    formatLong = "HH:mm:ss";
                }
                else
                {
                    formatSimple = "hh:mm tt";
                    formatLong = "hh:mm:ss tt";
                }

                assingnmentTime.CustomFormat = formatSimple;
                assingnmentTimeSync.CustomFormat = formatSimple;

                DateTime time;
                TimeSpan addtime;

                // 個別設定
                time = new DateTime();
                // Formatting with "00000" rounds the double slider value to a whole number of
                // seconds before int.Parse.
                addtime = new TimeSpan(0, 0, int.Parse((TLslider.Value * 5).ToString("00000")));
                time += addtime;
                TLTime.Text = time.ToString(formatLong);

                time = new DateTime();
                addtime = new TimeSpan(0, 0, int.Parse((TLsliderSync.Value * 5).ToString("00000")));
                time += addtime;
                TLTimeSync.Text = time.ToString(formatLong);
            }
        }

        private int _LangType = 0;
        /// <summary>
        /// 表示言語
        /// </summary>
        public int LangType
        {
            get { return _LangType; }
            set
            {
                _LangType = value;
            }
        }
        
        private int _TimeFormat = 0;
        /// <summary>
        /// 表示フォーマット
        /// </summary>
        public int TimeFormat
        {
            // Changing the format reformats both tabs' date labels and pickers.
            get { return _TimeFormat; }
            set
            {
                _TimeFormat = value;
                SetTimeFormat(_TimeFormat, this.LangType);
                SetTimeFormat(_TimeFormat, this.LangType, PlayBackPanel.SYNC_MODE);
            }
        }

        // メインスレッドの時に日付フォーマットを更新する（SetTimeFormatを呼ぶ）ために必要
        private void assingnmentDate_CloseUp(object sender, EventArgs e)
        {
            // Reapplies the date format when the picker's drop-down closes, so the label follows a
            // date picked there.
            this.SetTimeFormat(this.TimeFormat, this.LangType);
        }
        private void assingnmentDateSync_CloseUp(object sender, EventArgs e)
        {
            this.SetTimeFormat(this.TimeFormat, this.LangType, PlayBackPanel.SYNC_MODE);
        }

        private int SetTimeFormat(int type, int lng)
        {
            // Targets the instant tab.
            return SetTimeFormat(type, lng, INSTANT_MODE);
        }

        /// <summary>
        /// Picks the tab's date picker and label and maps type 0 to 4 to a picker format; any other
        /// type returns -3 and changes nothing. The result is also stored in the shared DateFormat.
        /// </summary>
        private int SetTimeFormat(int type, int lng, int syncmode)
        {
            DateTimePicker dt;
            TextBlock label;
            if (syncmode == INSTANT_MODE)
            {
                dt = assingnmentDate;
                label = this.TLDate;
            }
            else
            {
                dt = assingnmentDateSync;
                label = this.TLDateSync;
            }

            CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            string cul = ci.ToString();


            DateTime time;
            // The label is parsed with the picker's current format before that format changes, so
            // it can be re-rendered in the new one. With a null provider the current culture
            // applies, and text that does not match the format throws.
            if (!string.IsNullOrEmpty(label.Text))
            {
                time = DateTime.ParseExact(label.Text, dt.CustomFormat, null);
            }
            else
            {
                // An empty label gets a fixed placeholder date, which is never shown because the
                // label is only rewritten when it has text.
                time = DateTime.Parse("2000/01/01");
            }

            switch (type)
            {
                case 0:
                    dt.CustomFormat = "dd/MM/yyyy";
                    break;

                case 1:
                    // Under Chinese cultures, types 1 and 3 keep a numeric month instead of the
                    // abbreviated month name.
                    if (cul.Equals("zh-CN") || cul.Equals("zh-SG")
                        || cul.Equals("zh-MO") || cul.Equals("zh-TW"))
                    {
                        dt.CustomFormat = "dd/MM/yyyy";
                    }
                    else
                    {
                        dt.CustomFormat = "dd/MMM/yyyy";
                    }
                    break;

                case 2:
                    dt.CustomFormat = "MM/dd/yyyy";
                    break;

                case 3:
                    if (cul.Equals("zh-CN") || cul.Equals("zh-SG")
                        || cul.Equals("zh-MO") || cul.Equals("zh-TW"))
                    {
                        dt.CustomFormat = "MM/dd/yyyy";
                    }
                    else
                    {
                        dt.CustomFormat = "MMM/dd/yyyy";
                    }
                    break;

                case 4:
                    dt.CustomFormat = "yyyy/MM/dd";
                    break;

                default:
                    return -3;
            }

            this.DateFormat = dt.CustomFormat;

            if (!string.IsNullOrEmpty(label.Text))
            {
                label.Text = time.ToString(dt.CustomFormat);
            }
            return 0;
        }
        #endregion

        #region 再生状態管理関連プロパティ
        /// <summary>
        /// カメラ指定していない場合は、ライブ画像を取れないようにする。
        /// </summary>
        /// <returns></returns>
        public PlayStatus getPlayStatus(int pos)
        {
            // Monitors without a stored status count as LIVE; each lookup is written to the trace.
            PlayStatus vRet = PlayStatus.LIVE;
            Trace.WriteLine("getPlayStatus pos[" + pos.ToString() + "]");
            if (this._playStatus.ContainsKey(pos) == true)
            {
                vRet = this._playStatus[pos];
                Trace.WriteLine("getPlayStatus status[" + vRet.ToString() + "]");
            }
            else
            {
                Trace.WriteLine("getPlayStatus status[" + vRet.ToString() + "]");
            }
            return vRet;
        }

        /// <summary>
        /// 再生状態管理関連プロパティ
        /// </summary>
        public void setPlayStatus(int pos, PlayStatus status)
        {
            // Adds or overwrites the status for pos.
            this._playStatus[pos] = status;
        }

        /// <summary>
        /// 通常は、再生していない
        /// 再生に切り替わる場合は、その場所をリターンする。
        /// 戻り値で、-1が帰ってきた場合は、いる場所でどのカメラでも再生していない。
        /// </summary>
        public int getAllMonitorInstantPlayStatus
        {
            // Returns the first instant-tab row's monitor ID if that monitor has a non-LIVE
            // status, otherwise -1, and also -1 when the instant tab has no rows. For example rows
            // [5, 6] with monitor 5 non-LIVE give 5; with only monitor 6 non-LIVE they give -1.
            get
            {
                int vRet = -1;
                List<int> keylist = new List<int>();
                int[] ids = getSelectedMonID(0);
                if (ids.Length > 0)
                {
                    foreach (int keys in this._playStatus.Keys)
                    {
                        // LIVEは、除外する
                        if (_playStatus[keys] != PlayStatus.LIVE)
                        {
                            keylist.Add(keys);
                        }
                    }

                    if (keylist.Count > 0)
                    {
                        // その前に、何度でも再生ボタンを押させないためのチェックを行う
                        for (int i = 0; i < keylist.Count; i++)
                        {
                            // Only the first selected monitor, ids[0], is compared; other rows do
                            // not affect the result.
                            if (ids[0] == keylist[i])
                            {
                                // ある時だけ、チェックしない。
                                vRet = keylist[i];
                                keylist = null;
                                ids = null;
                                return vRet;
                            }
                        }

                        keylist = null;
                        ids = null;
                        return -1;
                    }
                    else
                    {
                        // 何も規定する前に押下。
                        return -1;
                    }
                }

                keylist = null;
                ids = null;
                return -1;
            }
        }

        /// <summary>
        /// 同期再生中のモニタがあれば1、なければ0、状態未登録なら-1
        /// </summary>
        public int getSyncStatus
        {
            get
            {
                if (this._playStatus.Count > 0)
                {
                    // Scanning stops at the first SYNC entry.
                    foreach (int keys in this._playStatus.Keys)
                    {
                        if (this._playStatus[keys] == PlayStatus.SYNC)
                        {
                            return 1;
                        }
                    }
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
        }
        #endregion

        #region DVR Menu操作用
        /// <summary>
        /// DVRメニュー操作画面OFF
        /// </summary>
        private void btnMenuOff_Click(object sender, RoutedEventArgs e)
        {
            // Each DVR menu button raises onDVRMenuElemEvent with its own code: off 0, on 1, up 2,
            // down 3, left 4, right 5, set 6, esc 7, increase 8, decrease 9, delete 10.
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 0 });
        }
        /// <summary>
        /// DVRメニュー操作画面ON
        /// </summary>
        private void btnMenuOn_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 1 });
        }
        /// <summary>
        /// DVRメニュー操作 上
        /// </summary>
        private void btnMenuUp_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 2 });
        }
        /// <summary>
        /// DVRメニュー操作 下
        /// </summary>
        private void btnMenuDown_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 3 });
        }
        /// <summary>
        /// DVRメニュー操作 左 
        /// </summary>
        private void btnMenuLeft_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 4 });
        }
        /// <summary>
        /// DVRメニュー操作 右
        /// </summary>
        private void btnMenuRight_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 5 });
        }
        /// <summary>
        /// DVRメニュー操作 SET
        /// </summary>
        private void btnMenuSet_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 6 });
        }
        /// <summary>
        /// DVRメニュー操作 ESC(戻る)
        /// </summary>
        private void btnMenuEsc_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 7 });
        }

        /// <summary>
        /// DVRメニュー操作 増加ボタン
        /// </summary>
        private void btnMenuInc_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 8 });
        }
        /// <summary>
        /// DVRメニュー操作 減少ボタン
        /// </summary>
        private void btnMenuDec_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 9 });
        }
        /// <summary>
        /// DVRメニュー削除ボタン
        /// </summary>
        private void btnMenuDel_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMenuElemEvent != null)
                onDVRMenuElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 10 });
        }
        #endregion

        #region DVR MenuSearch操作用
        /// <summary>
        /// DVRメニュー検索 OFF
        /// </summary>
        private void btnDVRSearchOff_Click(object sender, RoutedEventArgs e)
        {
            // Off and Esc both send 13; the other search buttons send 1 to 12 and 14 to 17.
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 13 });
        }
        /// <summary>
        /// DVRメニュー検索 Time Search起動
        /// </summary>
        private void btnDVRSearchTime_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 1 });
        }
        /// <summary>
        /// DVRメニュー検索 録画Time Search起動
        /// </summary>
        private void btnDVRSearchRecordList_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 2 });
        }
        /// <summary>
        /// DVRメニュー検索 録画Thumbnail起動
        /// </summary>
        private void btnDVRSearchRecordThumb_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 3 });
        }
        /// <summary>
        /// DVRメニュー検索 VMDList 起動
        /// </summary>
        private void btnDVRSearchVMDList_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 4 });
        }
        /// <summary>
        /// DVRメニュー検索 VMD候補Thumbnail起動
        /// </summary>
        private void btnDVRSearchVMDThumb_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 5 });
        }
        /// <summary>
        /// DVRメニュー検索 MarkList 起動
        /// </summary>
        private void btnDVRSearchMarkList_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 6 });
        }
        /// <summary>
        /// DVRメニュー検索 Mark候補Thumbnail起動
        /// </summary>
        private void btnDVRSearchMarkThumb_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 7 });
        }

        /// <summary>
        /// DVRメニュー検索 選択項目↑
        /// </summary>
        private void btnDVRSearchCurUp_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 8 });
        }

        /// <summary>
        /// DVRメニュー検索 選択項目↓
        /// </summary>
        private void btnDVRSearchCurDown_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 9 });
        }

        /// <summary>
        /// DVRメニュー検索 選択項目←
        /// </summary>
        private void btnDVRSearchCurLeft_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 10 });
        }


        /// <summary>
        /// DVRメニュー検索 選択項目→
        /// </summary>
        private void btnDVRSearchCurRight_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 11 });
        }

        /// <summary>
        /// DVRメニュー検索 選択項目Set
        /// </summary>
        private void btnDVRSearchSet_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 12 });
        }

        /// <summary>
        /// DVRメニュー検索 ESC(戻る)
        /// </summary>
        private void btnDVRSearchEsc_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 13 });
        }

        /// <summary>
        /// DVRメニュー検索 次の画面へ
        /// </summary>
        private void btnDVRSearchNextScreen_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 14 });
        }

        /// <summary>
        /// DVRメニュー検索 前の画面へ
        /// </summary>
        private void btnDVRSearchPrevScreen_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 15 });
        }

        /// <summary>
        /// DVRメニュー検索 値増加変更
        /// </summary>
        private void btnDVRSearchIncVal_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 16 });
        }

        /// <summary>
        /// DVRメニュー検索 値減少変更
        /// </summary>
        private void btnDVRSearchDecVal_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRSearchElemEvent != null)
                onDVRSearchElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 17 });
        }
        #endregion

        #region DVR Screen操作用
        /// <summary>
        /// DVRメニュー操作 画面操作 次へ
        /// </summary>
        private void btnDVRMultiScreenNext_Click(object sender, RoutedEventArgs e)
        {
            // Multi-screen and channel buttons use the same pair: next sends 1, previous sends 2.
            if (onDVRMultiScreenElemEvent != null)
                onDVRMultiScreenElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 1 });
        }

        /// <summary>
        /// DVRメニュー操作 画面操作 前へ
        /// </summary>
        private void btnDVRMultiScreenPrev_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRMultiScreenElemEvent != null)
                onDVRMultiScreenElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 2 });
        }
        #endregion

        #region DVR Channel操作用
        /// <summary>
        /// DVR コマンドCH 操作 画面操作 Next
        /// </summary>
        private void btnDVRChannelNext_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRChannelElemEvent != null)
                onDVRChannelElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 1 });
        }

        /// <summary>
        /// DVR コマンドCH 操作 画面操作 Prev
        /// </summary>
        private void btnDVRChannelPrev_Click(object sender, RoutedEventArgs e)
        {
            if (onDVRChannelElemEvent != null)
                onDVRChannelElemEvent(sender, new PlayCtlElemEventArg() { controlCode = 2 });
        }
        #endregion

        #region タイムライン描画操作用

        public void setRecordData(int result, ArrayList ret, int mode, string host)
        {
            // The REC target for host is cleared at the end even when ret and the backup list are
            // both empty, so an empty result still counts toward the redraw.
            Trace.WriteLine("[Call] setRecordData mode[" + mode.ToString() + "] host[" + host + "]");

            List<TLRecRddDate> recRedundantDate = new List<TLRecRddDate>();
            // Backup entries are gathered before the lock is taken; this may call onto the UI
            // thread to read the selected cameras.
            setRecRedundantData(mode, ref recRedundantDate);
            if (ret.Count != 0 || recRedundantDate.Count != 0)
            {
                lock (TLLock)
                {
                    // All existing rows for every camera present in ret are deleted first,
                    // whatever their type, including alarm and backup rows for those cameras; new
                    // recording rows and any backup entries are then added.
                    if (ret.Count != 0)
                    {
                        List<string> camlist = new List<string>();
                        // Builds a SQL-like IN list. For cameras A and B the text grows to
                        // ('A','B',' and Remove(length - 2) trims the trailing comma and quote,
                        // giving ('A','B').
                        string cams = "('";
                        foreach (SearchResult item in ret)
                        {
                            if (camlist.Contains(item.CameraID) == false)
                            {
                                camlist.Add(item.CameraID);
                                cams += item.CameraID + "','";
                            }
                        }
                        cams = cams.Remove(cams.Length - 2);
                        cams += ")";

                        DataRow[] dra = this.TLDB.Select("CameraID IN " + cams);
                        foreach (DataRow itemr in dra)
                        {
                            this.TLDB.Rows.Remove(itemr);
                        }
                        dra = null;

                        foreach (SearchResult item in ret)
                        {
                            // Start and end times are split at the space into date and time parts,
                            // and the current culture's separators are swapped for the invariant
                            // ones before parsing.
                            string[] starttimes = item.start.Split(' ');
                            string[] endtimes = item.fin.Split(' ');

                            DateTimeFormatInfo dfi = DateTimeFormatInfo.CurrentInfo;
                            if (dfi.DateSeparator != DateTimeFormatInfo.InvariantInfo.DateSeparator)
                            {
                                starttimes[0] = starttimes[0].Replace(dfi.DateSeparator, DateTimeFormatInfo.InvariantInfo.DateSeparator);
                                endtimes[0] = endtimes[0].Replace(dfi.DateSeparator, DateTimeFormatInfo.InvariantInfo.DateSeparator);
                            }
                            if (dfi.TimeSeparator != DateTimeFormatInfo.InvariantInfo.TimeSeparator)
                            {
                                starttimes[1] = starttimes[1].Replace(dfi.TimeSeparator, DateTimeFormatInfo.InvariantInfo.TimeSeparator);
                                endtimes[1] = endtimes[1].Replace(dfi.TimeSeparator, DateTimeFormatInfo.InvariantInfo.TimeSeparator);
                            }

                            string timests = string.Join(" ", starttimes);
                            string timeste = string.Join(" ", endtimes);
                            DateTime tsts, tste;
                            // A string that fails to parse leaves the value at DateTime.MinValue.
                            DateTime.TryParse(timests, out tsts);
                            DateTime.TryParse(timeste, out tste);
                            // A dst flag of "S" moves the time back one hour; ToLocalTime then
                            // treats the unspecified-kind value as UTC and converts it to local
                            // time.
                            if (item.dst.Equals("S") == true)
                            {
                                tsts -= TimeSpan.FromHours(1);
                                tste -= TimeSpan.FromHours(1);
                            }
                            tsts = tsts.ToLocalTime();
                            tste = tste.ToLocalTime();
                            starttimes = null;
                            endtimes = null;

                            RECCOLOR clr;
                            // MAN, SCH and EVL keep their own colour; every other event type is
                            // drawn as EVT.
                            switch (item.eventtype)
                            {
                                case "MAN":
                                    clr = RECCOLOR.MAN;
                                    break;
                                case "SCH":
                                    clr = RECCOLOR.SCH;
                                    break;
                                case "EVL":
                                    clr = RECCOLOR.EVL;
                                    break;
                                default:
                                    clr = RECCOLOR.EVT;
                                    break;
                            }

                            // One row per 5-second step, end included. For example 10:00:00 to
                            // 10:00:12 adds rows at :00, :05 and :10, whose time values are 7200,
                            // 7201 and 7202.
                            for (DateTime d = tsts; d <= tste; d = d.AddSeconds(5))
                            {
                                DataRow row = TLDB.NewRow();
                                row["dvr"] = item.dvr;
                                row["CameraID"] = item.CameraID;
                                // Dates are stored as yyyy/MM/dd with a literal slash, the same
                                // text TLReDraw builds for its filter.
                                string datestr = string.Format("{0:D4}/{1:D2}/{2:D2}", d.Year, d.Month, d.Day);
                                if (dfi.DateSeparator != DateTimeFormatInfo.InvariantInfo.DateSeparator)
                                {
                                    datestr = datestr.Replace(dfi.DateSeparator, DateTimeFormatInfo.InvariantInfo.DateSeparator);
                                }
                                row["date"] = datestr;
                                // Block index within the day: seconds since midnight divided by 5,
                                // from 0 to 17279.
                                row["time"] = (d.Hour * 3600 + d.Minute * 60 + d.Second) / 5;
                                row["tzn"] = item.tzn;
                                row["dst"] = item.dst;
                                row["type"] = (int)clr;
                                this.TLDB.Rows.Add(row);
                                datestr = null;
                            }
                        }
                    }
                    if (recRedundantDate.Count != 0)
                    {
                        setRecRddDataToTLDB(recRedundantDate);
                        recRedundantDate.Clear();
                    }
                }
            }
            recRedundantDate = null;

            checkRedrowRequest(mode, host, (int)TL_SVR2_TARGET.REC);
        }

        /// <summary>
        /// Marks one target of one host as delivered and drops the host when it has none left. When
        /// the tab's whole dictionary is empty, the time scale is re-enabled, the timeline redrawn
        /// at the label time and the clock timers restarted, all through a synchronous
        /// Dispatcher.Invoke.
        /// </summary>
        private void checkRedrowRequest(int mode, string delIP, int target)
        {
            Dictionary<string, List<int>> rectarget;
            Trace.WriteLine("[Call]checkRedrowRequest mode[" + mode.ToString() + "] delIP[" + delIP + "] target[" + target + "]");
            if (mode == INSTANT_MODE)
            {
                rectarget = this.RecordIPS;
            }
            else
            {
                rectarget = this.RecordIPSSync;
            }

            if (rectarget.ContainsKey(delIP) == true)
            {
                if (rectarget[delIP].Contains(target))
                {
                    rectarget[delIP].Remove(target);
                }

                if (rectarget[delIP].Count() == 0)
                {
                    rectarget.Remove(delIP);
                }
            }

            // A host that was never registered changes nothing, but the redraw still runs if the
            // dictionary is already empty, so every late callback redraws again.
            if (rectarget.Count() == 0)
            {
                if (mode == INSTANT_MODE)
                {
                    Action action = () =>
                    {
                        TMScale.IsEnabled = true;
                        TLReDraw(this.getProcTimeOnTLLabel(mode), TMScale.getHourScale, mode);
                        opeTLClock(true);
                    };
                    this.Dispatcher.Invoke(action);
                }
                else
                {
                    Action action = () =>
                    {
                        TMScaleSync.IsEnabled = true;
                        TLReDraw(this.getProcTimeOnTLLabel(mode), TMScaleSync.getHourScale, mode);
                        opeTLClock(true);
                    };
                    this.Dispatcher.Invoke(action);
                }
            }
        }

        public void setAlarmData(int result, ArrayList ret, int mode, string host)
        {
            Trace.WriteLine("[Call] setAlarmData mode[" + mode.ToString() + "] host[" + host + "]");
            // Alarm data is used only when the server result is OK; any other result still clears
            // the ALARM target at the end.
            if (result == ALMSVR_RES_CODE.OK)
            {
                List<TLRecRddDate> recRedundantDate = new List<TLRecRddDate>();
                setRecRedundantData(mode, ref recRedundantDate);
                if (ret.Count != 0|| recRedundantDate.Count != 0)
                {
                    lock (TLLock)
                    {
                        if (ret.Count != 0)
                        {
                            Dictionary<string, List<int>> rectarget;
                            if (mode == INSTANT_MODE)
                            {
                                rectarget = this.RecordIPS;
                            }
                            else
                            {
                                rectarget = this.RecordIPSSync;
                            }

                            // While the host's recording data is still pending, the alarms and
                            // backup entries are handed to TLAlarmDTTimer instead. This way the
                            // recording rows that setRecordData deletes and rewrites per camera
                            // are in place before the alarm rows are added.
                            if (rectarget.ContainsKey(host) && rectarget[host].Contains((int)TL_SVR2_TARGET.REC))
                            {
                                // ASR-500の場合は、起動時のアラーム表示が遅れるので、
                                // 今まで録画映像を暗くした後に、アラーム（明るらい）を表示する。
                                // アラーム部分だけ暗くなっている状態を防ぐためにちょっとだけ遅れて表示する
                                TLAlarmDate tadate = new TLAlarmDate();
                                tadate.AlarmDateList = ret;
                                tadate.mode = mode;
                                tadate.host = host;
                                tadate.RecRddDateList = new List<TLRecRddDate>();

                                foreach (TLRecRddDate recrdd in recRedundantDate)
                                {
                                    tadate.RecRddDateList.Add(recrdd);
                                }

                                // Only one deferred batch is held: a second deferral before the
                                // timer ticks replaces the Tag.
                                this.TLAlarmDTTimer.Tag = tadate;
                                this.TLAlarmDTTimer.Start();
                                tadate = null;
                                // Returning here leaves the ALARM target pending;
                                // TLAlarmDTTimer_Tick clears it after adding the rows.
                                return;
                            }
                            else
                            {
                                // Each alarm adds a single ALARM_ON row at its own 5-second block;
                                // earlier alarm rows are not removed here.
                                foreach (AlmResultAsync item in ret)
                                {
                                    DateTime tsts;
                                    tsts = DateTime.Parse(item.utctime);
                                    if (item.dst.Equals("S") == true)
                                    {
                                        tsts -= TimeSpan.FromHours(1);
                                    }
                                    tsts = tsts.ToLocalTime();

                                    DataRow row = TLDB.NewRow();
                                    row["dvr"] = ALMSVR_RES_CODE.OK;

                                    // alarm_on_id->CamID変換してやる

                                    IEnumerable<KeyValuePair<int, int>> q = from k in Alm2CamID
                                                                            where k.Key == int.Parse(item.lalm)
                                                                            select k;
                                    // Alarms whose input number has no entry in Alm2CamID are
                                    // skipped.
                                    if (q.Count() > 0)
                                    {
                                        int camid = q.First().Value;

                                        if (this.isGlobal)
                                        {
                                            row["CameraID"] = camid.ToString("D7");
                                        }
                                        else
                                        {
                                            int unitid = int.Parse(item.unit);
                                            // Composite ID when not global: unit 3 and camera 12
                                            // give 300012, stored as "0300012".
                                            row["CameraID"] = ((unitid * 100000) + camid).ToString("D7");
                                        }

                                        string datestr = tsts.ToString("yyyy/MM/dd");
                                        DateTimeFormatInfo dfi = DateTimeFormatInfo.CurrentInfo;
                                        if (dfi.DateSeparator != DateTimeFormatInfo.InvariantInfo.DateSeparator)
                                        {
                                            datestr = datestr.Replace(dfi.DateSeparator, DateTimeFormatInfo.InvariantInfo.DateSeparator);
                                        }
                                        row["date"] = datestr;
                                        row["time"] = (tsts.Hour * 3600 + tsts.Minute * 60 + tsts.Second) / 5;
                                        row["tzn"] = item.tzn;
                                        row["dst"] = item.dst;
                                        row["type"] = (int)RECCOLOR.ALARM_ON;
                                        this.TLDB.Rows.Add(row);
                                    }
                                }
                            }
                        }
                        if (recRedundantDate.Count != 0)
                        {
                            setRecRddDataToTLDB(recRedundantDate);
                            recRedundantDate.Clear();
                        }
                    }
                }
                recRedundantDate = null;
            }

            checkRedrowRequest(mode, host, (int)TL_ALM_TARGET.ALARM);
        }

        public void setAlm2CamDic(Dictionary<int, int> dic)
        {
            // Replaces the map with a copy of dic's entries; a null dic leaves the current map
            // unchanged.
            if (Alm2CamID != null && dic != null)
            {
                Alm2CamID.Clear();
                foreach (int key in dic.Keys)
                {
                    Alm2CamID.Add(key, dic[key]);
                }
            }
        }

        public void setRecordIDS(Dictionary<string, List<int>> dic, int mode)
        {
            // The caller's dictionary object is kept, not copied, so later changes made by the
            // caller are seen here. The tab's time scale stays disabled until checkRedrowRequest
            // empties it.
            if (mode == INSTANT_MODE)
            {
                RecordIPS = dic;
                this.TMScale.IsEnabled = false;
            }
            else
            {
                RecordIPSSync = dic;
                this.TMScaleSync.IsEnabled = false;
            }
        }

        public void ClearRecordIDS(int mode)
        {
            // Clearing does not re-enable the time scale or trigger a redraw.
            if (mode == INSTANT_MODE)
            {
                if (RecordIPS != null)
                {
                    RecordIPS.Clear();
                }
            }
            else
            {
                if (RecordIPSSync != null)
                {
                    RecordIPSSync.Clear();
                }
            }
        }

        public void AddRecordIDS(int mode, string strIPA, int target)
        {
            Dictionary<string, List<int>> recip;
            // A host's target list holds each target once; adding one disables the tab's time
            // scale until the tab's redraw.
            if (mode == PlayBackPanel.INSTANT_MODE)
            {
                if (RecordIPS == null)
                    return;

                recip = RecordIPS;
                this.TMScale.IsEnabled = false;
            }
            else
            {
                if (RecordIPSSync == null)
                    return;

                recip = RecordIPSSync;
                this.TMScaleSync.IsEnabled = false;
            }

            if (recip.ContainsKey(strIPA) == false)
            {
                List<int> target_ls = new List<int>();

                target_ls.Add(target);

                recip.Add(strIPA, target_ls);
            }
            else
            {
                if (recip[strIPA].Contains(target) == false)
                {
                    recip[strIPA].Add(target);
                }
            }
        }

        public void DelRecordIDS(int mode, string strIPA, int target)
        {
            Dictionary<string, List<int>> recip;
            // Only mode 0 means the instant tab; any other value edits the sync dictionary. Unlike
            // checkRedrowRequest, removing the last entry here neither redraws nor re-enables the
            // scale.
            if (mode == 0)
            {
                if (RecordIPS == null)
                    return;

                recip = RecordIPS;
            }
            else
            {
                if (RecordIPSSync == null)
                    return;

                recip = RecordIPSSync;
            }

            if (recip.ContainsKey(strIPA) == true)
            {
                if (recip[strIPA].Contains(target))
                {
                    recip[strIPA].Remove(target);
                }

                if (recip[strIPA].Count() == 0)
                {
                    recip.Remove(strIPA);
                }
            }
        }

        public void DVRMenuOpen()
        {
            // DVRメニュータブを選択する
            PBTabMenu.SelectedIndex = 2;
        }

        #endregion

        #region TimeLine操作処理部分
        public void setUpdateStringObj(int MonID, int CamID, string CameraName, int Procmode, int syncmode, string msg)
        {
            TimeLineObjct aObj;

            // Procmode 0 empties the tab's rows and 1 appends one row; other values do nothing.
            // Rows keep the order they were added, which sets the order of getSelectedMonID and
            // getSelectedCamID, so ids[0] is the first row added.
            switch (Procmode)
            {
                case 0:     // クリア
                    if (syncmode == INSTANT_MODE)
                    {
                        TLStack.Children.Clear();
                    }
                    else
                    {
                        TLStackSync.Children.Clear();
                    }
                    break;
                case 1:     // 追加
                    aObj = new TimeLineObjct();

                    aObj.CameraID = CamID;
                    aObj.MonitorID = MonID;

                    if (!string.IsNullOrEmpty(CameraName))
                    {
                        aObj.ToolTipText = CameraName;
                    }

                    // TLReDraw draws lines only for rows whose getTextMessage is empty.
                    if (!string.IsNullOrEmpty(msg))
                    {
                        aObj.ShowText(msg);
                    }

                    if (syncmode == INSTANT_MODE)
                    {
                        TLStack.Children.Add(aObj);
                    }
                    else
                    {
                        TLStackSync.Children.Add(aObj);
                    }
                    break;
            }
        }

        public void setUpdateStringObjRec(int MonID, int RecID, string CameraName, int Procmode, int syncmode, string msg)
        {
            TimeLineObjct aObj;

            // Same as setUpdateStringObj, but the row gets RecID instead of CameraID.
            switch (Procmode)
            {
                case 0:     // クリア
                    if (syncmode == INSTANT_MODE)
                    {
                        TLStack.Children.Clear();
                    }
                    else
                    {
                        TLStackSync.Children.Clear();
                    }
                    break;
                case 1:     // 追加
                    aObj = new TimeLineObjct();

                    aObj.MonitorID = MonID;
                    aObj.RecID = RecID;

                    if (!string.IsNullOrEmpty(CameraName))
                    {
                        aObj.ToolTipText = CameraName;
                    }

                    if (!string.IsNullOrEmpty(msg))
                    {
                        aObj.ShowText(msg);
                    }

                    if (syncmode == INSTANT_MODE)
                    {
                        TLStack.Children.Add(aObj);
                    }
                    else
                    {
                        TLStackSync.Children.Add(aObj);
                    }
                    break;
            }
        }

        private void DBDefine()
        {
            this.TLDB = new DataTable();
            // Invariant locale keeps Select and RowFilter comparisons independent of the user's
            // culture; dates are yyyy/MM/dd strings and time is the 5-second block index.
            this.TLDB.Locale = CultureInfo.InvariantCulture;
            this.TLDB.Columns.Add("dvr", typeof(string));
            this.TLDB.Columns.Add("CameraID", typeof(string));
            this.TLDB.Columns.Add("date", typeof(string));
            this.TLDB.Columns.Add("time", typeof(int));
            this.TLDB.Columns.Add("tzn", typeof(string));
            this.TLDB.Columns.Add("dst", typeof(string));
            this.TLDB.Columns.Add("type", typeof(int));
        }

        /// <summary>
        /// 画像処理の内容選択によって位置を再計算、再描画する
        /// </summary>
        public void TLReDraw(DateTime TargetTime, int syncmode)
        {
            // タイムラインの再描画を行う。
            if (this.Dispatcher.CheckAccess())
            {
                // Picks the tab's current hour scale and redraws on the UI thread, marshalling
                // with Dispatcher.Invoke when called from another thread; syncmode values other
                // than 0 and 1 are ignored.
                switch (syncmode)
                {
                    default:
                        return;
                    case INSTANT_MODE:
                        this.TLReDraw(TargetTime, TMScale.getHourScale, syncmode);
                        break;
                    case SYNC_MODE:
                        this.TLReDraw(TargetTime, TMScaleSync.getHourScale, syncmode);
                        break;
                }
                return;
            }
            Action TimeLineReDrawAction = () =>
            {
                Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fffff") + " TimeLineReDrawAction");
                switch (syncmode)
                {
                    default:
                        return;
                    case INSTANT_MODE:
                        this.TLReDraw(TargetTime, TMScale.getHourScale, syncmode);
                        break;
                    case SYNC_MODE:
                        this.TLReDraw(TargetTime, TMScaleSync.getHourScale, syncmode);
                        break;
                }
            };
            this.Dispatcher.Invoke(TimeLineReDrawAction);
        }

        private void TLReDraw(DateTime TargetTime, HourScale ViewMode, int syncmode)
        {
            // タイムラインの再描画を行う。
            int unit = 1;                 // 表示したい時間（時単位）
            // The view shows one window of unit * 360 five-second blocks: 24 hours at unit 48
            // (17280 blocks), 30 minutes at unit 1 (360 blocks). Every window therefore maps onto
            // 360 positions.
            int startBlock = 0;  // 表示したい時間（5秒単位）
            int finishBlock = 17280; // 表示したい時間（5秒単位）

            StackPanel lMonList;
            try
            {
                Trace.WriteLine(
                    DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fffff")
                    + " [Call][s]TLReDraw TargetTime[" + TargetTime.ToString()
                    + "] ViewMode[" + ViewMode.ToString()
                    + "] syncmode[" + syncmode.ToString()
                    + "]");

                switch (syncmode)
                {
                    default:
                        return;
                    case INSTANT_MODE:
                        lMonList = this.TLStack;
                        break;
                    case SYNC_MODE:
                        lMonList = this.TLStackSync;
                        break;
                }

                // The table's shared DefaultView filter is changed per row, so the whole loop runs
                // under TLLock.
                lock (TLLock)
                {
                    DataView camDataView = TLDB.DefaultView;
                    foreach (TimeLineObjct item in lMonList.Children)
                    {
                        item.Clear();

                        // Camera IDs are matched as 7-digit zero-padded strings, the same form
                        // used when rows are added.
                        string dtfilter = "CameraID = '" + item.CameraID.ToString("0000000")
                            + "' AND date = '" + TargetTime.ToString("yyyy'/'MM'/'dd") + "'";

                        switch (ViewMode)
                        {
                            case HourScale.MODE_24H:
                                unit = 48;
                                break;
                            case HourScale.MODE_08H:
                                unit = 16;
                                break;
                            case HourScale.MODE_04H:
                                unit = 8;
                                break;
                            case HourScale.MODE_02H:
                                unit = 4;
                                break;
                            case HourScale.MODE_01H:
                                unit = 2;
                                break;
                            case HourScale.MODE__5H:
                                unit = 1;
                                break;
                        }

                        // 現在時刻を求める。
                        double cutntime = (TargetTime.Hour * 3600 + TargetTime.Minute * 60 + TargetTime.Second) / 5;

                        // 現在時刻が含まれるブロックの算出
                        int bno = (int)cutntime / (unit * 360);

                        startBlock = unit * 360 * bno;
                        finishBlock = unit * 360 * (bno + 1) - 1;

                        // 時刻で絞る
                        dtfilter = dtfilter + " AND time >= '" + startBlock + "' AND time <= '" + finishBlock + "'";

                        if (string.IsNullOrEmpty(item.getTextMessage))
                        {
                            camDataView.RowFilter = dtfilter;

                            for (int iLoop = 0; iLoop < camDataView.Count; iLoop++)
                            {
                                // Position = offset within the window / unit; in the example a row
                                // at block 7200 lands at (7200 - 5760) / 16 = 90.
                                int timepos = ((int)camDataView[iLoop]["time"] - startBlock);

                                // タイムライン座標を求める。
                                item.AddLine((timepos / unit), (RECCOLOR)camDataView[iLoop]["type"]);
                            }
                            item.ShowLine();
                        }
                    }
                    // The filter is reset so later users of DefaultView see every row.
                    camDataView.RowFilter = null;
                    camDataView = null;
                }
            }
            catch (Exception e)
            {
                // Any exception during the redraw is only traced; the method still writes its end
                // trace.
                Trace.WriteLine(e.Message);
            }

          Trace.WriteLine(
                DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fffff")
                + " [Call][e]TLReDraw TargetTime[" + TargetTime.ToString() 
                + "] ViewMode[" + ViewMode.ToString() 
                + "] syncmode[" + syncmode.ToString() + "]");
        }
        #endregion

        #region タイムスケールモード変更処理
        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TimeScaleChange(PlayBackPanel.INSTANT_MODE);
        }

        private void comboBox1Sync_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TimeScaleChange(PlayBackPanel.SYNC_MODE);
        }

        private void TimeScaleChange(int syncmode)
        {
            // Maps combo indexes 0 to 5 to the 24, 8, 4, 2, 1 and 0.5-hour scales, then fits the
            // slider range to the window containing the current slider value.
            scaleobj tm;
            Slider tl;
            int selectIndex;

            if (syncmode == PlayBackPanel.INSTANT_MODE)
            {
                tm = TMScale;
                tl = this.TLslider;
                selectIndex = comboBox1.SelectedIndex;
            }
            else
            {
                tm = TMScaleSync;
                tl = this.TLsliderSync;
                selectIndex = comboBox1Sync.SelectedIndex;
            }

            if (tm != null)
            {
                double cnt = 0;
                switch (selectIndex)
                {
                    case 0:
                        tm.setHourScale(HourScale.MODE_24H);
                        cnt = 24;
                        break;
                    case 1:
                        tm.setHourScale(HourScale.MODE_08H);
                        cnt = 8;
                        break;
                    case 2:
                        tm.setHourScale(HourScale.MODE_04H);
                        cnt = 4;
                        break;
                    case 3:
                        tm.setHourScale(HourScale.MODE_02H);
                        cnt = 2;
                        break;
                    case 4:
                        tm.setHourScale(HourScale.MODE_01H);
                        cnt = 1;
                        break;
                    case 5:
                        tm.setHourScale(HourScale.MODE__5H);
                        cnt = 0.5;
                        break;
                }
                // The view point is set from the slider value before the range is recomputed.
                tm.setViewPoint((int)tl.Value);

                // 時間軸移動
                int nowblock = (int)tl.Value / (int)(cnt * 3600 / 5);
                tl.Minimum = cnt * 720 * nowblock;
                tl.Maximum = cnt * 720 * (nowblock + 1) - 1;
                tm.reflesh();
                TLReDraw(this.getProcTimeOnTLLabel(syncmode), tm.getHourScale, syncmode);
            }
        }
        #endregion

        #region スライダでの操作部分
        /// <summary>
        /// スライダで変数の値が変更された時に呼び出される
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Shows the slider position as a time of day: value * 5 seconds added to DateTime's
            // zero value, formatted as 24-hour or 12-hour text.
            DateTime UpdateTime = new DateTime();
            TimeSpan add = new TimeSpan(0, 0, int.Parse((TLslider.Value * 5).ToString("00000")));
            UpdateTime += add;

            if (_isTime24H)
            {
                TLTime.Text = UpdateTime.ToString("HH:mm:ss");
            }
            else
            {
                TLTime.Text = UpdateTime.ToString("hh:mm:ss tt");
            }
        }

        private void TLsliderSync_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            DateTime UpdateTime = new DateTime();
            TimeSpan add = new TimeSpan(0, 0, int.Parse((TLsliderSync.Value * 5).ToString("00000")));
            UpdateTime += add;

            if (_isTime24H)
            {
                TLTimeSync.Text = UpdateTime.ToString("HH:mm:ss");
            }
            else
            {
                TLTimeSync.Text = UpdateTime.ToString("hh:mm:ss tt");
            }
        }
        #endregion

        #region 矢印ボタン押下処理部分
        private void TMScale_onNextTimeEvent(object sender, RoutedEventArgs e)
        {
            // With no rows the scale always moves; otherwise it moves only when the first monitor
            // is SYNC or LIVE, and any other status ignores the arrow.
            int[] ids = this.getSelectedMonID(INSTANT_MODE);
            if (ids.Count() == 0)       // 何も指定されていない場合はタイムスケールは動かしたいかな・・・
            {
                TLTimeMove(1, INSTANT_MODE);
                return;
            }

            PlayStatus stat = this.getPlayStatus(ids[0]);
            switch (stat)
            {
                default:
                    return;
                case PlayStatus.SYNC:
                case PlayStatus.LIVE:
                    TLTimeMove(1, INSTANT_MODE);
                    break;
            }
        }

        private void TMScale_onPrevTimeEvent(object sender, RoutedEventArgs e)
        {
            int[] ids = this.getSelectedMonID(INSTANT_MODE);
            if (ids.Count() == 0)       // 何も指定されていない場合はタイムスケールは動かしたいかな・・・
            {
                TLTimeMove(-1, INSTANT_MODE);
                return;
            }
            PlayStatus stat = this.getPlayStatus(ids[0]);
            switch (stat)
            {
                default:
                    return;
                case PlayStatus.SYNC:
                case PlayStatus.LIVE:
                    TLTimeMove(-1, INSTANT_MODE);
                    break;
            }
        }

        private void TMScaleSync_onNextTimeEvent(object sender, RoutedEventArgs e)
        {
            // On the sync tab the arrows move the scale unless the first monitor is in SYNC
            // status.
            int[] ids = this.getSelectedMonID(SYNC_MODE);
            if (ids.Count() == 0)       // 何も指定されていない場合はタイムスケールは動かしたいかな・・・
            {
                TLTimeMove(1, SYNC_MODE);
                return;
            }
            PlayStatus stat = this.getPlayStatus(ids[0]);
            if (stat != PlayStatus.SYNC)
            {
                TLTimeMove(1, SYNC_MODE);
            }
        }

        private void TMScaleSync_onPrevTimeEvent(object sender, RoutedEventArgs e)
        {
            int[] ids = this.getSelectedMonID(SYNC_MODE);
            if (ids.Count() == 0)       // 何も指定されていない場合はタイムスケールは動かしたいかな・・・
            {
                TLTimeMove(-1, SYNC_MODE);
                return;
            }
            PlayStatus stat = this.getPlayStatus(ids[0]);
            if (stat != PlayStatus.SYNC)
            {
                TLTimeMove(-1, SYNC_MODE);
            }
        }
        #endregion

        #region 時間移動ボタン
        /// <summary>
        /// モードに合わせた秒数でスライダを進める
        /// </summary>
        private void TLTimeMove(int mode, int syncmode)
        {
            // Moves the tab by one whole window of the current scale and snaps the slider to the
            // start of that window.
            scaleobj tm;
            TextBlock dt_label;
            Slider tl;
            int selectedIndex;

            if (syncmode == PlayBackPanel.INSTANT_MODE)
            {
                tm = TMScale;
                dt_label = this.TLDate;
                tl = this.TLslider;
                selectedIndex = comboBox1.SelectedIndex;
            }
            else
            {
                tm = TMScaleSync;
                dt_label = this.TLDateSync;
                tl = this.TLsliderSync;
                selectedIndex = comboBox1Sync.SelectedIndex;
            }

            // nowblock is ten times the scale's hours, so a step of nowblock * 6 minutes is one
            // window and nowblock * 72 blocks is its length; an unknown index keeps the 24-hour
            // values.
            int nowblock = 240;
            switch (selectedIndex)
            {
                case 0:
                    nowblock = 240;
                    break;
                case 1:
                    nowblock = 80;
                    break;
                case 2:
                    nowblock = 40;
                    break;
                case 3:
                    nowblock = 20;
                    break;
                case 4:
                    nowblock = 10;
                    break;
                case 5:
                    nowblock = 5;
                    break;
            }

            string ts = dt_label.Text;
            DateTime tlatest = this.getProcTimeOnTLLabel(syncmode);
            // For example 4-hour view, label 10:20:00, next: the target is 14:20:00, block 10320,
            // bno 10320 / 2880 = 3, and the slider range becomes 8640 to 11519 with the value at
            // 8640 (12:00:00).
            DateTime tltarget = tlatest.AddMinutes(mode * nowblock * 6);

            // 現在時刻を求める。
            double cutntime = (tltarget.Hour * 3600 + tltarget.Minute * 60 + tltarget.Second) / 5;

            // 現在時刻が含まれるブロックの算出
            int bno = (int)cutntime / (nowblock * 72);
            tl.Minimum = nowblock * 72 * bno;
            tl.Maximum = nowblock * 72 * (bno + 1) - 1;
            tl.Value = nowblock * 72 * bno;

            // The target's own date is used, so stepping past midnight lands on the next or
            // previous day.
            DateTime tldt = new DateTime(tltarget.Year, tltarget.Month, tltarget.Day);
            TimeSpan add = new TimeSpan(0, 0, int.Parse((tl.Value * 5).ToString("00000")));
            tldt = tldt + add;

            // The redraw comes before setProcTime, which updates labels and pickers and may raise
            // onTLReload if the date label changed.
            this.TLReDraw(tldt, tm.getHourScale, syncmode);
            this.setProcTime(syncmode, tldt);
        }

        public DateTime getProcTime(int syncmode)
        {
            // Reads the tab's pickers, marshalling with Dispatcher.Invoke when called off the UI
            // thread.
            if (this.Dispatcher.CheckAccess())
            {
                return this.getDateTime(syncmode);
            }

            DateTime dRet = new DateTime();
            Action getDataTimeAction = () =>
            {
                Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fffff") + " getDataTimeAction");
                dRet = this.getDateTime(syncmode);
            };
            this.Dispatcher.Invoke(getDataTimeAction);
            return dRet;
        }

        private DateTime getProcTimeOnTLLabel(int syncmode)
        {
            // Reads the time shown in the tab's labels rather than the pickers, marshalling to the
            // UI thread when needed.
            if (this.Dispatcher.CheckAccess())
            {
                return _getProcTimeOnTLLabel(syncmode);
            }

            DateTime dRet = new DateTime();
            Action getProcTimeOnTLLabelAction = () =>
            {
                Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fffff") + " getProcTimeOnTLLabelAction");
                dRet = _getProcTimeOnTLLabel(syncmode);
            };
            this.Dispatcher.Invoke(getProcTimeOnTLLabelAction);
            return dRet;
        }

        private DateTime _getProcTimeOnTLLabel(int syncmode)
        {
            TextBlock label_1;
            TextBlock label_2;
            DateTime time;

            // The date comes from the date label parsed with the picker's format, or today when
            // the label is empty.
            if (syncmode == INSTANT_MODE)
            {
                label_1 = TLDate;
                label_2 = TLTime;
                if (!string.IsNullOrEmpty(label_1.Text))
                {
                    time = DateTime.ParseExact(label_1.Text, assingnmentDate.CustomFormat, null);
                }
                else
                {
                    DateTime now = DateTime.Now;
                    time = now.Date;
                }
            }
            else
            {
                label_1 = TLDateSync;
                label_2 = TLTimeSync;
                if (!string.IsNullOrEmpty(label_1.Text))
                {
                    time = DateTime.ParseExact(label_1.Text, assingnmentDateSync.CustomFormat, null);
                }
                else
                {
                    time = DateTime.Now.Date;
                }
            }

            DateTime tmp;
            // The time label is parsed with the same 24-hour or 12-hour format used to write it;
            // an empty label uses the current clock time.
            if (_isTime24H)
            {
                if (!string.IsNullOrEmpty(label_2.Text))
                {
                    tmp = DateTime.ParseExact(label_2.Text, "HH:mm:ss", null);
                }
                else
                {
                    tmp = DateTime.Now;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(label_2.Text))
                {
                    tmp = DateTime.ParseExact(label_2.Text, "hh:mm:ss tt", null);
                }
                else
                {
                    tmp = DateTime.Now;
                }
            }

            time = time.AddHours((double)tmp.Hour);
            time = time.AddMinutes((double)tmp.Minute);
            time = time.AddSeconds((double)tmp.Second);
            return time;
        }

        private void setProcTime(int syncmode, DateTime UpdateTime)
        {
            if (this.Dispatcher.CheckAccess())
            {
                _setProcTime(syncmode, UpdateTime);
                return;
            }

            Action setProcTimeAction = () =>
            {
                Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fffff") + " setProcTimeAction");
                _setProcTime(syncmode, UpdateTime);
            };
            this.Dispatcher.Invoke(setProcTimeAction);
        }

        /// <summary>
        /// スライダの移動、更新時の処理
        /// </summary>
        private void _setProcTime(int syncmode, DateTime UpdateTime)
        {
            // Times outside the pickers' range are ignored, so labels, pickers and slider stay
            // unchanged.
            if (DateTime.Parse("2034/12/31 23:59:59") < UpdateTime
                || DateTime.Parse("2005/01/01 00:00:00") > UpdateTime)
            {
                // 更新不能な時は動作しない。
                return;
            }

            TextBlock label_1;
            TextBlock label_2;
            scaleobj tm;
            string tmpDateFormat;
            if (syncmode == INSTANT_MODE)
            {
                label_1 = TLDate;
                label_2 = TLTime;
                tm = TMScale;
                tmpDateFormat = assingnmentDate.CustomFormat;

                // Pickers follow only while the slider is enabled; SliderLock disables it during
                // playback, so pickers then keep the user's value.
                if (this.TLslider.IsEnabled == true)
                {
                    assingnmentTime.Value = UpdateTime;
                    assingnmentDate.Value = UpdateTime;
                }
            }
            else
            {
                label_1 = TLDateSync;
                label_2 = TLTimeSync;
                tm = TMScaleSync;
                tmpDateFormat = assingnmentDateSync.CustomFormat;
                if (this.TLsliderSync.IsEnabled == true)
                {
                    assingnmentTimeSync.Value = UpdateTime;
                    assingnmentDateSync.Value = UpdateTime;
                }
            }

            if (_isTime24H)
                label_2.Text = UpdateTime.ToString("HH:mm:ss");
            else
                label_2.Text = UpdateTime.ToString("hh:mm:ss tt");

            // The old date text is saved to tell a date change from a time-only change.
            string ts = label_1.Text;
            label_1.Text = UpdateTime.ToString(tmpDateFormat);

            // スライダを動かす処理
            this.SetSliderValue(syncmode, UpdateTime);

            // A new date refreshes the scale and raises onTLReload (only after Firstflg); no
            // redraw happens here in that branch. A time-only change redraws only when the scale
            // reports that its view point had to move.
            if (ts != label_1.Text)
            {
                tm.reflesh();
                // アップデート(年月日変更等)
                if (Firstflg && onTLReload != null)
                    onTLReload(syncmode, UpdateTime);
            }
            else
            {
                // 年月日以外に変化があった時
                // 時間軸の移動が必要な時だけ、時間軸を移動する
                if (tm.setViewPointFromTime(UpdateTime))
                {
                    tm.reflesh();
                    this.TLReDraw(UpdateTime, syncmode);
                }
            }
        }

        public string[] getSelectedCamID(int syncmode)
        {
            StackPanel lMonList;
            switch (syncmode)
            {
                default:
                    return null;
                case 0:
                    lMonList = this.TLStack;
                    break;
                case 1:
                    lMonList = this.TLStackSync;
                    break;
            }

            // Entries are the row camera IDs as quoted 7-digit strings, for example 300012 becomes
            // "'0300012'", in row order; an unknown syncmode returns null. Callers strip the
            // quotes by replacing them with spaces before int.Parse.
            string[] ret = new string[lMonList.Children.Count];
            int iLoop = 0;
            foreach (TimeLineObjct rObj in lMonList.Children)
            {
                ret[iLoop] = "'" + rObj.CameraID.ToString("0000000") + "'";
                iLoop++;
            }

            return ret;
        }

        public int[] getSelectedMonID(int syncmode)
        {
            StackPanel lMonList;
            switch (syncmode)
            {
                default:
                    return null;
                case 0:
                    lMonList = this.TLStack;
                    break;
                case 1:
                    lMonList = this.TLStackSync;
                    break;
            }

            // Monitor IDs of the tab's rows in row order; empty when the tab has no rows and null
            // for an unknown syncmode.
            int[] ret = new int[lMonList.Children.Count];
            int iLoop = 0;
            foreach (TimeLineObjct rObj in lMonList.Children)
            {
                ret[iLoop] = rObj.MonitorID;
                iLoop++;
            }
            return ret;
        }

        // GlobalRequestメッセージ発行の為に追加
        public int getCamIDfromMonID(int id)
        {
            // Searches only the sync tab's rows; returns the camera of the first row with that
            // monitor, or -1.
            int ret = -1;
            foreach (TimeLineObjct rObj in this.TLStackSync.Children)
            {
                if (rObj.MonitorID == id)
                {
                    ret = rObj.CameraID;
                    break;
                }
            }
            return ret;
        }

        public void setSelectedMonitorID(int MonID)
        {
            this.m_SelectedMonitorID = MonID;
        }

        public void setSelectedCameraID(int CamID)
        {
            this.m_SelectedCameraID = CamID;
        }

        public void setPlayTimeUpdate(int SelectedMonitorID, DateTime UpdateTime, int PlayStatusNotice, int syncmode, int[,,] MonCamDvrStatusCache)
        {
            Action setPlayTimeUpdateAction = null;
            // Runs the update directly on the UI thread, otherwise through a synchronous
            // Dispatcher.Invoke.
            if (this.Dispatcher.CheckAccess()) 
            {
                this.opesetPlayTimeUpdate(SelectedMonitorID, UpdateTime, PlayStatusNotice, syncmode, MonCamDvrStatusCache);
                return;
            }
            
            if (setPlayTimeUpdateAction == null)
            {
                setPlayTimeUpdateAction = () =>
                {
                    this.opesetPlayTimeUpdate(SelectedMonitorID, UpdateTime, PlayStatusNotice, syncmode, MonCamDvrStatusCache);
                };
            } 
            this.Dispatcher.Invoke(setPlayTimeUpdateAction);
        }

        private void opesetPlayTimeUpdate(int SelectedMonitorID, DateTime UpdateTime, int PlayStatusNotice, int syncmode, int[,,] MonCamDvrStatusCache)
        {
            // Compares what the timeline rows show with MonCamDvrStatusCache, indexed as [window,
            // position 0 to 15, field], and either moves the tab's time or raises onTLAutoRenew.
            int MonitorPos = -1;
            int[] id_arr = this.getSelectedMonID(syncmode);
            string[] cam_arr = this.getSelectedCamID(syncmode);
            int wNo = 0;

            short mHomeMonID;

            // HOME Monitor存在チェック
            int wPos;
            int dvrUnitNO, camNO, wUnitCam, wCam;
            bool updateFlag;
            int tmpMonWin = 0;

            switch (syncmode)
            {
                default:
                    return;
                case 0:
                    // Instant tab: acts only when the notice is 1 and uses only the first row.
                    if (PlayStatusNotice != 1)
                    {
                        return;
                    }

                    // When the first row is the selected monitor, the slider is locked and the
                    // time moved first. Then the camera in that row is checked against the cache
                    // slot given by the monitor's offset from its window's home ID.
                    if (id_arr[0] == SelectedMonitorID)
                    {
                        // スライダのロック			
                        SliderLock(PLAYSTATUS_PLAY, syncmode);

                        // スライダの移動、更新
                        setProcTime(syncmode, UpdateTime);

                        mHomeMonID = (short)SelectedMonitorID;

                        if (GetHomeMonitorPosition(mHomeMonID, ref MonitorPos, ref tmpMonWin) == true)
                        {
                            dvrUnitNO = MonCamDvrStatusCache[tmpMonWin, MonitorPos, MonCamDvrStatus.DVRBOARD_NO];
                            camNO = MonCamDvrStatusCache[tmpMonWin, MonitorPos, MonCamDvrStatus.DVRCAMERA_NO];

                            wCam = int.Parse(cam_arr[0].Replace('\'', ' '));
                            if (this.isGlobal == false)
                            {
                                // Composite ID unless global: unit 2 with camera 7 gives 200007,
                                // matching how row camera IDs are formed.
                                wUnitCam = (dvrUnitNO * 100000) + camNO;
                            }
                            else
                            {
                                wUnitCam = camNO;
                            }

                            if (wCam != wUnitCam)
                            {
                                if (onTLAutoRenew != null)
                                    onTLAutoRenew(syncmode, UpdateTime);
                            }
                        }
                    }
                    else
                    {
                        // When the update is for a monitor other than the first row, renewal is
                        // requested at once.
                        if (onTLAutoRenew != null)
                            onTLAutoRenew(syncmode, UpdateTime);
                    }
                    break;
                case 1:
                    // Sync tab: acts only when the notice is 2, and locks the sync slider before
                    // checking.
                    if (PlayStatusNotice != 2)
                    {
                        return;
                    }

                    wNo = 0;
                    updateFlag = false;
                    camNO = -1;
                    {
                        // スライダをロックする
                        SliderLock(PLAYSTATUS_PLAY, syncmode);


                        short mHomeMonID2 = (short)id_arr[0];
                        int tmpMonitorPos = -1;
                        // The window is taken from the first row's monitor, and every row is then
                        // looked up in that same window.
                        GetHomeMonitorPosition(mHomeMonID2, ref tmpMonitorPos, ref tmpMonWin);

                        foreach (int num in id_arr)
                        {
                            for (int i = 0; i < 16; i++)
                            {
                                // Finds the cache slot whose MON_NO equals the row's monitor; if
                                // no slot has been found, renewal is requested instead of a time
                                // update.
                                if (MonCamDvrStatusCache[tmpMonWin, i, MonCamDvrStatus.MON_NO] == num)
                                {
                                    camNO = i;
                                    break;
                                }
                            }

                            if (camNO == -1)
                            {
                                updateFlag = true;
                                break;
                            }

                            dvrUnitNO = MonCamDvrStatusCache[tmpMonWin, camNO, MonCamDvrStatus.DVRBOARD_NO];
                            wCam = MonCamDvrStatusCache[tmpMonWin, camNO, MonCamDvrStatus.DVRCAMERA_NO];
                            wPos = int.Parse(cam_arr[wNo].Replace('\'', ' '));
                            if (this.isGlobal == false)
                            {
                                wUnitCam = (dvrUnitNO * 100000) + wCam;
                            }
                            else
                            {
                                wUnitCam = wCam;
                            }

                            // A mismatch requests renewal only when the cache camera is not -1;
                            // otherwise checking continues with the next row.
                            if (wPos != wUnitCam)
                            {
                                System.Console.WriteLine("Mon_CamID=" + wCam.ToString() + " CamIDCache=" + wUnitCam.ToString());
                                if (wCam != -1)
                                {
                                    updateFlag = true;
                                    break;
                                }
                            }
                            wNo++;
                        }
                    }

                    if (updateFlag)
                    {
                        if (onTLAutoRenew != null)
                            onTLAutoRenew(syncmode, UpdateTime);
                    }
                    else
                    {
                        // スライダの移動、更新
                        setProcTime(syncmode, UpdateTime);
                    }
                    break;

                case 2: // DVRモード
                    break;
            }
        }

        #endregion

        #region スライダ制御
        /// <summary>
        /// スライダの値をマニュアル設定する
        /// </summary>
        private void SetSliderValue(int syncmode, DateTime UpdateTime)
        {
            // Moves the slider window in steps of one window until the time fits, then sets the
            // value; an unknown syncmode works on throwaway controls.
            Slider tl = new Slider();
            scaleobj tm = new scaleobj();

            switch (syncmode)
            {
                case INSTANT_MODE:
                    tl = TLslider;
                    tm = TMScale;
                    break;
                case SYNC_MODE:
                    tl = TLsliderSync;
                    tm = TMScaleSync;
                    break;
            }

            double setTime = (UpdateTime.Hour * 3600 + UpdateTime.Minute * 60 + UpdateTime.Second) / 5;
            int bno = 0;
            // 48 steps cover a whole day at the half-hour scale; the 24-hour scale has no step,
            // since its window already spans the day.
            for (int cnt = 0; cnt < 48; cnt++)
            {
                // For example the 1-hour view with range 720 to 1439 and time 03:30:00 (block
                // 2520): two shifts of 720 give 2160 to 2879, which contains 2520.
                if (setTime > tl.Maximum)
                {
                    switch (tm.getHourScale)
                    {
                        case HourScale.MODE_08H:
                            bno = 8 * 720;
                            break;
                        case HourScale.MODE_04H:
                            bno = 4 * 720;
                            break;
                        case HourScale.MODE_02H:
                            bno = 2 * 720;
                            break;
                        case HourScale.MODE_01H:
                            bno = 1 * 720;
                            break;
                        case HourScale.MODE__5H:
                            bno = 720 / 2;
                            break;
                    }
                    tl.Maximum += bno;
                    tl.Minimum += bno;
                    continue;
                }
                if (setTime < tl.Minimum)
                {
                    switch (tm.getHourScale)
                    {
                        case HourScale.MODE_08H:
                            bno = -8 * 720;
                            break;
                        case HourScale.MODE_04H:
                            bno = -4 * 720;
                            break;
                        case HourScale.MODE_02H:
                            bno = -2 * 720;
                            break;
                        case HourScale.MODE_01H:
                            bno = -1 * 720;
                            break;
                        case HourScale.MODE__5H:
                            bno = -720 / 2;
                            break;
                    }
                    tl.Maximum += bno;
                    tl.Minimum += bno;
                    continue;
                }
                break;
            }
            tl.Value = (double)setTime;
        }
        #endregion

        #region タイマー関連
        /// <summary>
        /// Both clock timers fire once, 5 seconds after they are enabled; the alarm timer is set to
        /// 100 ms and only started when alarm data is deferred.
        /// </summary>
        public void TimerRun()
        {
            // タイムライン用のタイマを登録
            this.TLClockTimer = new System.Timers.Timer();
            this.TLClockTimer.Elapsed +=new System.Timers.ElapsedEventHandler(TLClockTimer_Elapsed);
            this.TLClockTimer.Interval = 5000;
            this.TLClockTimer.AutoReset = false;

            // タイムライン用のタイマを登録
            this.TLClockTimerSync = new System.Timers.Timer();
            this.TLClockTimerSync.Elapsed += new System.Timers.ElapsedEventHandler(TLClockTimerSync_Elapsed);
            this.TLClockTimerSync.Interval = 5000;
            this.TLClockTimerSync.AutoReset = false;

            //　アラーム受信時の遅延用
            this.TLAlarmDTTimer= new DispatcherTimer();
            this.TLAlarmDTTimer.Tick += new EventHandler(TLAlarmDTTimer_Tick);
            this.TLAlarmDTTimer.Interval = TimeSpan.FromMilliseconds(100);
        }

        public void TimerDelete()
        {
            // Stops and unhooks the alarm timer and drops the reference, so it can run once.
            if (this.TLAlarmDTTimer.IsEnabled == true)
            {
                this.TLAlarmDTTimer.Stop();
            }

            this.TLAlarmDTTimer.Tick -= new EventHandler(TLAlarmDTTimer_Tick);
            this.TLAlarmDTTimer = null;
        }

        /// <summary>
        /// 5秒ごとの処理
        /// </summary>
        private void TLClockTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread; the poll and the re-arm happen on the UI thread.
            // Without a onTLGetTime subscriber the timer simply stays stopped.
            Action TLClockTimerEventAction = null;

            if (this.onTLGetTime != null)
            {
                if (TLClockTimerEventAction == null)
                {
                    TLClockTimerEventAction = () =>
                    {
                        // アップデート
                        this.onTLGetTime(0);

                        // Polling continues every 5 seconds only while the first instant monitor
                        // is not LIVE.
                        if (getAllMonitorInstantPlayStatus != -1)
                        {
                            TLClockTimer.Interval = 5000;
                            TLClockTimer.Start();
                        }
                    };
                }
                this.Dispatcher.Invoke(TLClockTimerEventAction);
            }
        }

        /// <summary>
        /// 5秒ごとの処理
        /// </summary>
        private void TLClockTimerSync_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Polls for the sync tab, but re-arms on the same getAllMonitorInstantPlayStatus test
            // used by the instant timer.
            Action TLClockTimerSyncEventAction = null;
            if (this.onTLGetTime != null)
            {
                if (TLClockTimerSyncEventAction == null)
                {
                    TLClockTimerSyncEventAction = () =>
                    {
                        // アップデート
                        this.onTLGetTime(1);

                        if (getAllMonitorInstantPlayStatus != -1)
                        {
                            TLClockTimerSync.Interval = 5000;
                            TLClockTimerSync.Start();
                        }
                    };
                }
                this.Dispatcher.Invoke(TLClockTimerSyncEventAction);
            }
        }
        #endregion

        #region Syncリフレッシュボタン処理
        private void Reflesh_Click(object sender, RoutedEventArgs e)
        {
            // Requests a sync renewal at the sync pickers' time; the tab counts as initialized
            // only if a subscriber exists.
            if (onTLRenew != null)
            {
                onTLRenew(1, getProcTime(1));
                FarstflgSync = true;
            }
        }
        #endregion

        #region スライダ押下時のパネル変更処理
        private void TLsliderSync_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Rebuilds the sync time from the date label, parsed with the shared DateFormat or
            // else today, plus the slider time, and writes it to the sync time picker.
            DateTime tmpDt = DateTime.Today;
            if (!DateTime.TryParseExact(TLDateSync.Text, this.DateFormat, null, DateTimeStyles.None, out tmpDt))
                tmpDt = DateTime.Today;
            TimeSpan add = new TimeSpan(0, 0, int.Parse((TLsliderSync.Value * 5).ToString("00000")));
            tmpDt += add;

            assingnmentTimeSync.Value = tmpDt;
        }

        private void InstantTab_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Instant counterpart: date from TLDate, or today if it fails to parse, plus slider
            // value * 5 seconds into the instant time picker.
            DateTime tmpDt = DateTime.Today;
            if (!DateTime.TryParseExact(TLDate.Text, this.DateFormat, null, DateTimeStyles.None, out tmpDt))
                tmpDt = DateTime.Today;
            TimeSpan add = new TimeSpan(0, 0, int.Parse((TLslider.Value * 5).ToString("00000")));
            tmpDt += add;
            assingnmentTime.Value = tmpDt;
        }
        #endregion

        #region スライダロック処理パート

        public void opeSliderLock(int isLock, int SyncMode)
        {
            // Applies the lock directly on the UI thread or marshals it with Dispatcher.Invoke.
            if (this.Dispatcher.CheckAccess())
            {
                SliderLock(isLock, SyncMode);
                return;
            }
            Action TimeLineControllEventAction = () =>
            {
                SliderLock(isLock, SyncMode);
            };
            this.Dispatcher.Invoke(TimeLineControllEventAction);
        }

        /// <summary>
        /// スライダのロック処理
        ///  
        /// ロックしないタイミング
        ///  a.　再生状態で再生した場合
        ///  b.　一度もしていない場合
        /// </summary>
        private void SliderLock(int isLock, int SyncMode)
        {
            // A lock value equal to PLAYSTATUS_PLAY (1) disables the tab's slider, plus the
            // Refresh button on the sync tab; any other value enables them. The value is also kept
            // in InstantPlayStatus or SyncPlayStatus.
            if (SyncMode == INSTANT_MODE)
            {
                InstantPlayStatus = isLock;
                if (InstantPlayStatus == PLAYSTATUS_PLAY)
                {
                    if (TLslider.IsEnabled == true)
                    {
                        TLslider.IsEnabled = false;
                    }
                }
                else
                {
                    if (TLslider.IsEnabled == false)
                    {
                        TLslider.IsEnabled = true;
                    }
                }
            }
            else
            {
                SyncPlayStatus = isLock;
                if (SyncPlayStatus == PLAYSTATUS_PLAY)
                {
                    if (TLsliderSync.IsEnabled == true)
                    {
                        TLsliderSync.IsEnabled = false;
                        Reflesh.IsEnabled = false;
                    }
                }
                else
                {
                    if (TLsliderSync.IsEnabled == false)
                    {
                        TLsliderSync.IsEnabled = true;
                        Reflesh.IsEnabled = true;
                    }
                }
            }

        }

        private void SetSliderTime(DateTime TargetTime, int SyncMode)
        {
            if (SyncMode == INSTANT_MODE)
            {
                // Sets the slider value directly, without shifting its range as SetSliderValue
                // does.
                TLslider.Value = ((TargetTime.Hour * 3600 + TargetTime.Minute * 60 + TargetTime.Second) / 5);
            }
            else
            {
                TLsliderSync.Value = ((TargetTime.Hour * 3600 + TargetTime.Minute * 60 + TargetTime.Second) / 5);
            }
        }
        private void PBTabMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from the combo boxes inside the tabs, so only events
            // raised by PBTabMenu itself are handled.
            if (e.Source == PBTabMenu)
            {
                // Syncモードが選択されたら
                if (SyncTab.IsSelected == true && FarstflgSync == false)
                {
                    // The first sync-tab selection resets the tab to midnight today at the 24-hour
                    // scale, requests a renewal with the current time and polls once.
                    setProcTime(1, new DateTime(DateTime.Now.Year,
                        DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0));
                    this.comboBox1Sync.SelectedIndex = 0;
                    if (onTLRenew != null)
                    {
                        onTLRenew(1, DateTime.Now);
                    }
                    FarstflgSync = true;

                    // 表示されるタブ調整しなおす。
                    if (onTLGetTime != null)
                        onTLGetTime(1);
                }
            }
        }
        public void SyncRefresh()
        {
            // Removes every sync timeline row; the sync data in TLDB is left as it is.
            if (this.TLStackSync.Children.Count > 0)
            {
                this.TLStackSync.Children.Clear();
            }
        }
        /// <summary>
        /// 録画データの取得待ちが終わってから、アラームデータをタイムラインに反映する
        /// </summary>
        private void TLAlarmDTTimer_Tick(object sender, EventArgs e)
        {
            // Each tick stops the timer. While the host's recording data is still pending it
            // restarts, so the batch is retried every 100 ms until the REC target clears.
            DispatcherTimer timer = sender as DispatcherTimer;
            if (timer != null)
            {
                timer.Stop();
                if (timer.Tag is TLAlarmDate)
                {
                    TLAlarmDate tadate = timer.Tag as TLAlarmDate;
                    lock (TLLock)
                    {
                        Dictionary<string, List<int>> rectarget;
                        if (tadate.mode == INSTANT_MODE)
                        {
                            rectarget = this.RecordIPS;
                        }
                        else
                        {
                            rectarget = this.RecordIPSSync;
                        }

                        if (rectarget.ContainsKey(tadate.host) && rectarget[tadate.host].Contains((int)TL_SVR2_TARGET.REC))
                        {
                            timer.Tag = tadate;
                            timer.Start();
                            return;
                        }
                        else
                        {
                            // Same alarm-to-row conversion as setAlarmData, followed by the backup
                            // entries saved with the batch.
                            foreach (AlmResultAsync item in tadate.AlarmDateList)
                            {
                                DateTime tsts;
                                tsts = DateTime.Parse(item.utctime);
                                if (item.dst.Equals("S") == true)
                                {
                                    tsts -= TimeSpan.FromHours(1);
                                }
                                tsts = tsts.ToLocalTime();

                                DataRow row = TLDB.NewRow();
                                row["dvr"] = ALMSVR_RES_CODE.OK;

                                // alarm_on_id->CamID変換してやる
                                IEnumerable<KeyValuePair<int, int>> q = from k in Alm2CamID
                                                                        where k.Key == int.Parse(item.lalm)
                                                                        select k;
                                if (q.Count() > 0)
                                {
                                    int camid = q.First().Value;
                                    if (this.isGlobal)
                                    {
                                        row["CameraID"] = camid.ToString("D7");
                                    }
                                    else
                                    {
                                        int unitid = int.Parse(item.unit);
                                        row["CameraID"] = ((unitid * 100000) + camid).ToString("D7");
                                    }

                                    string datestr = tsts.ToString("yyyy/MM/dd");
                                    DateTimeFormatInfo dfi = DateTimeFormatInfo.CurrentInfo;
                                    if (dfi.DateSeparator != DateTimeFormatInfo.InvariantInfo.DateSeparator)
                                        datestr = datestr.Replace(dfi.DateSeparator, DateTimeFormatInfo.InvariantInfo.DateSeparator);

                                    row["date"] = datestr;
                                    row["time"] = (tsts.Hour * 3600 + tsts.Minute * 60 + tsts.Second) / 5;
                                    row["tzn"] = item.tzn;
                                    row["dst"] = item.dst;
                                    row["type"] = (int)RECCOLOR.ALARM_ON;
                                    this.TLDB.Rows.Add(row);
                                }

                            }
                            if (tadate.RecRddDateList.Count != 0)
                            {
                                setRecRddDataToTLDB(tadate.RecRddDateList);
                                tadate.RecRddDateList.Clear();
                            }
                        }
                    }

                    // Runs after the lock is released, marking the batch's ALARM target delivered
                    // and redrawing if nothing else is pending.
                    checkRedrowRequest(tadate.mode, tadate.host, (int)TL_ALM_TARGET.ALARM);
                }
            }
        }
        #endregion

        #region マニュアル指定時の処理
        /// <summary>
        /// A picked date redraws the instant timeline for that date and moves the tab's time, but
        /// only while the slider is enabled, that is, not during playback.
        /// </summary>
        private void assingnmentDate_TextChanged(object sender, EventArgs e)
        {
            DateTimePicker dt = sender as DateTimePicker;
            if (dt != null)
            {
                if (this.TLslider.IsEnabled == true)
                {
                    this.TLReDraw(dt.Value, this.TMScale.getHourScale, PlayBackPanel.INSTANT_MODE);
                    this.setProcTime(PlayBackPanel.INSTANT_MODE, dt.Value);
                }
            }
        }

        /// <summary>
        /// A picked time only moves the tab's time, under the same slider-enabled condition.
        /// </summary>
        private void assingnmentTime_TextChanged(object sender, EventArgs e)
        {
            DateTimePicker dt = sender as DateTimePicker;
            if (dt != null)
            {
                if (this.TLslider.IsEnabled == true)
                {
                    this.setProcTime(PlayBackPanel.INSTANT_MODE, dt.Value);
                }
            }
        }
        /// <summary>
        /// Sync counterparts of the two handlers above, gated on the sync slider.
        /// </summary>
        private void assingnmentDateSync_TextChanged(object sender, EventArgs e)
        {
            DateTimePicker dt = sender as DateTimePicker;
            if (dt != null)
            {
                if (this.TLsliderSync.IsEnabled == true)
                {
                    this.TLReDraw(dt.Value, this.TMScaleSync.getHourScale, PlayBackPanel.SYNC_MODE);
                    this.setProcTime(PlayBackPanel.SYNC_MODE, dt.Value);
                }
            }
        }

        private void assingnmentTimeSync_TextChanged(object sender, EventArgs e)
        {
            DateTimePicker dt = sender as DateTimePicker;
            if (dt != null)
            {
                if (this.TLsliderSync.IsEnabled == true)
                {
                    this.setProcTime(PlayBackPanel.SYNC_MODE, dt.Value);
                }
            }
        }
#endregion

        #region Dispose部分
        protected virtual void Dispose(bool disposing)
        {
            // Disposes the table, then stops, unhooks and disposes both clock timers, and finally
            // releases the alarm timer through TimerDelete.
            if (disposing)
            {
                if (this.TLDB != null)
                {
                    this.TLDB.Dispose();
                    this.TLDB = null;
                }

                // タイムライン用のタイマを解放
                if (this.TLClockTimer != null)
                {
                    this.TLClockTimer.Enabled = false;
                    this.TLClockTimer.Elapsed -= new System.Timers.ElapsedEventHandler(TLClockTimer_Elapsed);
                    this.TLClockTimer.Dispose();
                    this.TLClockTimer = null;
                }

                // タイムライン用のタイマを解放
                if (this.TLClockTimerSync != null)
                {
                    this.TLClockTimerSync.Enabled = false;
                    this.TLClockTimerSync.Elapsed -= new System.Timers.ElapsedEventHandler(TLClockTimerSync_Elapsed);
                    this.TLClockTimerSync.Dispose();
                    this.TLClockTimerSync = null;
                }
                this.TimerDelete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        private void CamMenu_Click(object sender, RoutedEventArgs e)
        {
            // Forwards the click with the panel itself as sender.
            if (this.onCameraClick != null)
                this.onCameraClick(this, e);
        }

        public void SetRecorderHistory(DataTable dt)
        {
            if (backupHistory != null)
            {
                backupHistory = null;
            }
            // A copy is stored, so later changes to the caller's table do not reach the panel.
            backupHistory = dt.Copy();
        }

        public void setCam2RecIPADic(Dictionary<int, string> dic)
        {
            // Replaces the map with a copy of dic; a null dic leaves it unchanged.
            if (Cam2RecIPA != null && dic != null)
            {
                Cam2RecIPA.Clear();
                foreach (int key in dic.Keys)
                {
                    Cam2RecIPA.Add(key, dic[key]);
                }
            }
        }

        /// <summary>
        /// Collects backup recording start times for each camera shown on the tab, matching the
        /// history's UnitID and MainIPA to that camera's Cam2RecIPA entry, and appends them to
        /// RecRddDateList.
        /// </summary>
        private void setRecRedundantData(int syncmode, ref List<TLRecRddDate> RecRddDateList)
        {
            // 冗長録画のタイムラインデータ取得追加
            DataTable backupHistoryClone;
            string[] cam_idlist;

            {
                int camid;
                int unitid;
                string mainipa;

                // クラス初期化時点では メンバ変数はnull
                if (Cam2RecIPA == null || backupHistory == null || RecRddDateList == null)
                    return;

                // Works on a copy of the history so the filters below read a stable snapshot.
                backupHistoryClone = backupHistory.Copy();

                // UIスレッドが要求です。
                cam_idlist = null;
                // The camera list is read from UI controls, so it is fetched on the UI thread when
                // needed.
                if (this.Dispatcher.CheckAccess())
                {
                    cam_idlist = this.getSelectedCamID(syncmode);
                }
                else
                {
                    Action act = () =>
                        {
                            cam_idlist = this.getSelectedCamID(syncmode);
                        };
                    Dispatcher.Invoke(act);
                }

                if (cam_idlist == null)
                    return;

                foreach (string item in cam_idlist)
                {
                    camid = int.Parse(item.Replace('\'', ' '));
                    if (Cam2RecIPA.Keys.Contains(camid))
                    {
                        // 値は "unitid,mainipa" の形式
                        unitid = 0;
                        mainipa = "";
                        try
                        {
                            // Entries not in "unitid,mainipa" form are skipped; a unit of 0 or an
                            // empty address adds nothing.
                            string[] sp = Cam2RecIPA[camid].Split(new char[] { ',' });
                            int.TryParse(sp[0], out unitid);
                            mainipa = sp[1];
                        }
                        catch (Exception) { continue; }

                        if (unitid != 0 && mainipa != "")
                        {
                            DateTime dttm_min = new DateTime();
                            DateTime dttm_max = new DateTime();
                            DateTime dttm = this.getProcTime(syncmode);
                            dttm = dttm.Date;

                            // The search window is built in UTC from local midnight of the tab's
                            // date: one day earlier up to two days and 23:59:59 after that. With a
                            // UTC+9 zone it runs from 15:00 two days before to 14:59:59 the day
                            // after.
                            dttm_min = dttm.ToUniversalTime();
                            dttm_min = dttm_min.AddDays(-1);

                            dttm_max = dttm_min;
                            dttm_max = dttm_max.AddDays(2);
                            dttm_max = dttm_max.Add(TimeSpan.Parse("23:59:59"));

                            string dttmmin = dttm_min.ToString("yyyyMMddHHmmss");
                            string dttmmax = dttm_max.ToString("yyyyMMddHHmmss");

                            string select = String.Format("UnitID = {0}", unitid)
                                        + " AND " + String.Format("(MainIPA = '{0}')", mainipa)
                                        + " AND " + String.Format("( StartTime >= {0} AND StartTime <= {1} )", dttmmin, dttmmax);
                            // Rows are sorted by StartTime; the window bounds are compared as
                            // numbers in yyyyMMddHHmmss form.
                            DataRow[] tmpdt = backupHistoryClone.Select(select, "StartTime");

                            try
                            {
                                foreach (System.Data.DataRow recordRow in tmpdt)
                                {
                                    try
                                    {
                                        // StartTime must be stored as a long; a row that fails to
                                        // cast or parse is skipped.
                                        long dtvalue = (long)recordRow["StartTime"];
                                        DateTime dtstr = System.DateTime.ParseExact(dtvalue.ToString(), "yyyyMMddHHmmss", null);
                                        TLRecRddDate recrdd = new TLRecRddDate();
                                        recrdd.camLID = camid;
                                        recrdd.dttm = dtstr;
                                        RecRddDateList.Add(recrdd);
                                    }
                                    catch (Exception) { }
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Caller holds TLLock. All backup rows for every camera in the list are removed first and
        /// the new ones added afterwards, so entries for the same camera do not delete each other.
        /// </summary>
        private void setRecRddDataToTLDB(List<TLRecRddDate> RecRddDateList)
        {
            // 冗長録画のタイムラインデータ取得追加
            if (RecRddDateList == null)
                return;

            DataRow[] dra;
            foreach (TLRecRddDate item in RecRddDateList)
            {
                int camLID = item.camLID;
                // 内部録画データ依存だが、新しいデータが来たら、予め持っている冗長録画データを削除しておく
                dra = TLDB.Select("dvr = '"+((int)TL_REC_TARGET.REC).ToString() 
                    + "' AND CameraID = '" + camLID.ToString("D7") 
                    + "' AND type = '" + ((int)RECCOLOR.RDD_REC).ToString() + "'");

                foreach (DataRow datarow in dra) 
                { 
                    TLDB.Rows.Remove(datarow); 
                }
            }

            foreach (TLRecRddDate item in RecRddDateList)
            {
                DataRow row = TLDB.NewRow();
                row["dvr"] = (int)TL_REC_TARGET.REC;

                int camLID = item.camLID;
                row["CameraID"] = camLID.ToString("D7");
                
                // Start times parse with unspecified kind, so ToLocalTime treats them as UTC
                // before the date and 5-second block are taken.
                DateTime tsts = item.dttm.ToLocalTime();
                string datestr = tsts.ToString("yyyy/MM/dd");
                DateTimeFormatInfo dfi = DateTimeFormatInfo.CurrentInfo;
                if (dfi.DateSeparator != DateTimeFormatInfo.InvariantInfo.DateSeparator)
                    datestr = datestr.Replace(dfi.DateSeparator, DateTimeFormatInfo.InvariantInfo.DateSeparator);
                row["date"] = datestr;
                row["time"] = (tsts.Hour * 3600 + tsts.Minute * 60 + tsts.Second) / 5;
                row["tzn"] = 0;
                row["dst"] = " ";
                row["type"] = (int)RECCOLOR.RDD_REC;
                this.TLDB.Rows.Add(row);
            }
        }

        public void SetASR500CamID(DataTable dt)
        {
            if (ASR500CamID != null)
            {
                ASR500CamID = null;
            }
            // Stores a copy of the given table, replacing any earlier one.
            ASR500CamID = dt.Copy();
        }

        private bool GetHomeMonitorPosition(short monitorID, ref int monitorPos, ref int monitorWindowNumber)
        {
            // Windows are scanned in order, and the first one whose home ID is 0 to 15 below
            // monitorID wins. monitorPos receives that offset and monitorWindowNumber the window.
            // For example homes [0, 16, -1, -1] and monitor 20 give window 1, position 4. On
            // failure monitorPos keeps the last offset tried and the window is left unchanged.
            bool vRet = false;

            for (int i = 0; i < MAX_MONITOR_WINDOW; i++)
            {
                monitorPos = monitorID - this.homeMonitorID[i];
                if (monitorPos <= 15 && monitorPos >= 0)
                {
                    vRet = true;
                    monitorWindowNumber = i;
                    break;
                }
            }

            return vRet;
        }
    }
}
