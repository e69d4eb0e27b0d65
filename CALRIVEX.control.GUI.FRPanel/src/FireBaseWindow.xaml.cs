/*
 * Hosts the fire alarm panel control and keeps one network client for each fire alarm unit listed
 * in XML_INFO. It passes the panel's actions to those clients and sends the clients' updates back
 * to the panel and to outside subscribers. SetupDataFromXML or UpdateFireAlarmUnits stops
 * everything and rebuilds the client list, and Start then starts each client and a one-minute
 * dispatcher timer. Start must be called again after any rebuild, because the rebuild leaves the
 * control stopped. On each tick, clients that are not running are restarted and running ones have
 * their current alarms announced again through FireAlarmListChanged. A count event from any client
 * is answered by summing that count over all clients into FRCounters, and list events fill the
 * panel grids and then have their lists emptied.
 */
using CALRIVEX.Lib.XML;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.IO;


namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// FireBaseWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class FireBaseWindow : UserControl
    {
        /// <summary>
        /// OnVideoControl raises this with this control as sender and passes the panel's arguments
        /// unchanged.
        /// </summary>
        public delegate void VideoControlEventHandler(object sender, VideoControlEventArgs e);
        public event VideoControlEventHandler VideoControl;

        /// <summary>
        /// Passes the panel's download request on to the host with the same arguments and this
        /// control as sender.
        /// </summary>
        public delegate void FRDownloadControlEventHandler(object sender, FRDownloadParamEventArgs e);
        public event FRDownloadControlEventHandler FRDownloadControl;

        /// <summary>
        /// OnDownloadCancel raises this with EventArgs.Empty, whatever arguments the panel's cancel
        /// carried.
        /// </summary>
        public event EventHandler FRDownloadCancel;

        /// <summary>
        /// Raised when a client's alarm list changes and again on each retry tick for running
        /// clients that still hold alarms, so subscribers can receive the same alarms many times
        /// and need fAdded and fUpdated to tell new records from repeats.
        /// </summary>
        public delegate void FireAlarmListChangedEventHandler(object sender, FireAlarmListEventArgs e);
        public event FireAlarmListChangedEventHandler FireAlarmListChanged;

        public event EventHandler<FRSErrorEventArg> FRSErrorEvent;

        public event EventHandler<FRSAlarmlogEventArg> FRSAlarmlogQuery;

        /// <summary>
        /// The log text travels as the sender object and the event arguments are null, so a
        /// subscriber must cast sender to string to read it.
        /// </summary>
        public event EventHandler onLogOutput;

        public event RoutedEventHandler onHelpClick;

        /// <summary>
        /// Raised with this control as sender for a connection change in any client; only the
        /// arguments tell which unit changed.
        /// </summary>
        public delegate void ConnectStateChangedEventHandler(object sender, ConnectStateChangedEventArgs e);
        public event ConnectStateChangedEventHandler ConnectStateChanged;

        /// <summary>
        /// Start reads this once when it creates the timer, so a new value only affects timers
        /// created afterwards.
        /// </summary>
        private int Retry_TIMER_INTERVAL
        {
            get { return 60000; }
        }
        /// <summary>
        /// Start creates this and Terminate sets it back to null, so a non-null value means the
        /// retry loop is active.
        /// </summary>
        System.Windows.Threading.DispatcherTimer RetryTimer;
        /// <summary>
        /// Stops a second Start from making another timer and starting clients twice; only
        /// Terminate clears it.
        /// </summary>
        bool _fStarted = false;


        /// <summary>
        /// Must be set before SetupDataFromXML or UpdateFireAlarmUnits. It is handed to the panel,
        /// and its fireAlarmUnitInfoList decides which clients exist.
        /// </summary>
        public XMLServerInfo XML_INFO { get; set; }

        private void FRPanel_onLogOutput(object sender, EventArgs e)
        {
            LogOutPut((string)sender);
        }

        void eblc_onLogOutput(object sender, EventArgs e)
        {
            LogOutPut((string)sender);
        }

        /// <summary>
        /// Does nothing when nobody subscribes, so log lines from the panel and the clients are
        /// dropped until a handler is attached.
        /// </summary>
        void LogOutPut(string logMes)
        {
            if (onLogOutput != null)
                onLogOutput(logMes, null);
        }

        //Clientオブジェクトのリスト
        private List<EBLNetClient> clientList = new List<EBLNetClient>();

        //コンストラクタ
        public FireBaseWindow()
        {
            InitializeComponent();

            SetupEventsOfChild();
        }

        private void FRPanel_VideoControl(object sender, VideoControlEventArgs e)
        {
            OnVideoControl(e);
        }

        /// <summary>
        /// Ack goes to every client, Reset goes to the one unit named in the arguments, and other
        /// control values are ignored.
        /// </summary>
        private void FRPanel_FireAlarmControl(object sender, FireAlarmControlEventArgs e)
        {
            if (e == null)
                return;
            LogOutPut("[FIRE:CALL]FRPanel_FireAlarmControl in FireBaseWindow");
            switch (e.control)
            {
                case eFireAlarmControls.Ack:
                    AAAckFireAlarm();
                    break;

                case eFireAlarmControls.Reset:
                    ResetFireAlarm(e.unitId, e.zone, e.addr);
                    break;

                default:
                    break;
            }
        }

        private void FRPanel_FaultControl(object sender, FaultControlEventArgs e)
        {
            if (e == null)
                return;
            LogOutPut("[FIRE:CALL]FRPanel_FaultControl in FireBaseWindow");
            switch (e.control)
            {
                case eFaultControls.Ack:
                    AckFault(e.unitId, e.iDev);
                    break;
                default:
                    break;
            }
        }

#region For CS-3 Special Function subroutine
        /// <summary>
        /// Sends the acknowledge to every client whatever its unit, so one Ack from the panel
        /// acknowledges alarms on all units.
        /// </summary>
        void AAAckFireAlarm ()
        {
            foreach (EBLNetClient clientitem in clientList)
            {
                if (clientitem != null)
                    clientitem.AAAckFireAlarm();
            }
        }

        void ResetFireAlarm(int unitID, int zone, int address)
        {
            // Unit, zone and address must each be at least 1; for example, a reset with zone 0 is
            // logged and dropped before any client is contacted.
            if (unitID <= 0 || zone <= 0 || address <= 0)
            {
                LogOutPut("[FIRE:CALL]ResetFireAlarm in FireBaseWindow: Invalid param value. Ignore.");
                return;
            }
            // Only the first client whose UnitID matches gets the reset. If two configured units
            // share an ID the later one is never reached, and if none matches nothing happens and
            // nothing is logged.
            foreach (EBLNetClient clientitem in clientList)
            {
                if (clientitem != null
                    && clientitem.UnitID == unitID)
                {
                    clientitem.ResetFireAlarm(zone, address);
                    break;
                }
            }
        }

        /// <summary>
        /// Routed like ResetFireAlarm to the first client with a matching UnitID. There is no
        /// parameter check, and nothing happens when no client matches.
        /// </summary>
        void AckFault(int unitID, IDeviation iDev)
        {
            foreach (EBLNetClient clientitem in clientList)
            {
                if (clientitem != null
                    && clientitem.UnitID == unitID)
                {
                    clientitem.AckFault(iDev);
                    break;
                }
            }
        }

#endregion For CS-3 Special Function subroutine

        private void FRPanel_DownloadControl(object sender, FRDownloadParamEventArgs e)
        {
            OnDownloadControl(e);
        }

        private void FRPanel_DownloadCancel(object sender, EventArgs e)
        {
            // Drops the panel's own arguments and uses EventArgs.Empty instead.
            OnDownloadCancel(EventArgs.Empty);
        }

        private void FRPanel_FRSErrorEvent(object sender, FRSErrorEventArg e)
        {
            OnFRSErrorEvent(e);
        }

        private void FRPanel_FRSAlarmlogQuery(object sender, FRSAlarmlogEventArg e)
        {
            OnFRSAlarmlogQueryEvent(e);
        }

        protected virtual void OnVideoControl(VideoControlEventArgs e)
        {
            if (VideoControl != null)
                VideoControl(this, e);
        }

        protected virtual void OnDownloadControl(FRDownloadParamEventArgs e)
        {
            if (FRDownloadControl != null)
                FRDownloadControl(this, e);
        }

        protected virtual void OnDownloadCancel(EventArgs e)
        {
            if (FRDownloadCancel != null)
                FRDownloadCancel(this, e);
        }

        /// <summary>
        /// Public, so a caller can raise FireAlarmListChanged directly. It is also the single exit
        /// for both the list-change path and the timer resend.
        /// </summary>
        public virtual void OnFireAlarmListChanged(FireAlarmListEventArgs e)
        {
            if (FireAlarmListChanged != null)
                FireAlarmListChanged(this, e);
        }

        //火災警報・集合履歴の追加・未ACKレコードの更新に伴うイベントの発生
        private void ExecFireAlarmListChangedEvent(AlarmListChangedEventArgs e)
        {
            // Copies every alarm of the changed unit into a new list, not only the changed one,
            // and flags the entry that caused the event.
            FireAlarmListEventArgs fArgs = new FireAlarmListEventArgs();

            fArgs.FAUnitID = e.UnitID;
            fArgs.IPA = e.FireUnitIPA;

            fArgs.FireAlarmList = new List<FireAlarmListItem>();
            for (int ii = 0; ii < e.Alarms.Count; ii++)
            {
                IAlarm iAlarm = e.Alarms[ii];
                FireAlarmListItem item = new FireAlarmListItem();
                item.UnitID = e.UnitID;
                item.Zone = iAlarm.Zone;
                item.Addr = iAlarm.Address;
                // State is carried as the ToString text of the alarm state, so receivers compare
                // strings.
                item.State = iAlarm.State.ToString();
                item.TimeStamp = iAlarm.TimeStamp;

                //更新されたレコードを特定する
                switch (e.list_ListChangedType)
                {
                    // Reset marks every item as both added and updated, which is the same marking
                    // the timer resend uses.
                    case ListChangedType.Reset:
                        //当件のリセット
                        item.fAdded = true;
                        item.fUpdated = true;
                        break;
                    // For example, with four alarms, ItemAdded and list_NewIndex 2, only item 2
                    // gets fAdded true and all four get fUpdated false.
                    case ListChangedType.ItemAdded:
                        if (ii == e.list_NewIndex)
                            item.fAdded = true;
                        else
                            item.fAdded = false;
                        item.fUpdated = false;
                        break;
                    // For example, ItemChanged with list_NewIndex 1 marks only item 1 as updated,
                    // and none as added.
                    case ListChangedType.ItemChanged:
                        if (ii == e.list_NewIndex)
                            item.fUpdated = true;
                        else
                            item.fUpdated = false;
                        item.fAdded = false;
                        break;
                    // Other change kinds such as ItemDeleted or ItemMoved flag no item, so a
                    // removal shows only as a shorter list.
                    default:
                        item.fAdded = false;
                        item.fUpdated = false;
                        break;
                }

                fArgs.FireAlarmList.Add(item);
            }

            //イベント発生
            OnFireAlarmListChanged(fArgs);
        }

        protected virtual void OnFRSErrorEvent(FRSErrorEventArg e)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a NullReferenceException.
            EventHandler<FRSErrorEventArg> temp = FRSErrorEvent;
            if (temp != null)
                temp(this, e);
        }

        protected virtual void OnFRSAlarmlogQueryEvent(FRSAlarmlogEventArg e)
        {
            EventHandler<FRSAlarmlogEventArg> temp = FRSAlarmlogQuery;
            if (temp != null)
                temp(this, e);
        }

        public void SetDayFormat(int DayType, int TimeType)
        {
            this.FRPanel.SetDayFormat(DayType, TimeType);
        }

        public void SetCulture(int langType)
        {
            this.FRPanel.SetCulture(langType);
        }

        public void DisplayWindow(bool isVisible)
        {
            // The control itself is made visible in every case; isVisible is passed only to the
            // panel.
            this.Visibility = Visibility.Visible;
            this.FRPanel.DisplayWindow(isVisible);
        }

        public void InitDisplayItems()
        {
            this.FRPanel.InitDisplayItems();
        }

        /// <summary>
        /// The order matters. The panel gets XML_INFO before its own setup, and the client rebuild
        /// comes last and leaves monitoring stopped until Start is called.
        /// </summary>
        public void SetupDataFromXML()
        {
            this.FRPanel.XML_INFO = this.XML_INFO;
            this.FRPanel.SetupDataFromXML();
            UpdateFireAlarmUnits();
        }

        //接続先情報更新
        public void UpdateFireAlarmUnits()
        {
            LogOutPut("[FIRE:CALL]UpdateFireAlarmUnits in FireBaseWindow Called.");
            //監視処理停止
            this.Stop();
            // By this point Stop has ended and dropped every old client, cleared their tables and
            // zeroed the counters, so the list is rebuilt from nothing.
            try
            {
                //新RVSU情報
                List<FireAlarmUnitInfo> fuInfoList = XML_INFO.fireAlarmUnitInfoList;

                //RVSUの数分EBLNetClientオブジェクト生成
                foreach (FireAlarmUnitInfo fuInfo in fuInfoList)
                {
                    // Creates one client per configured unit but does not start it; a unit listed
                    // twice gets two clients.
                    CreateEBLNetClient(fuInfo.fireAlarmUnitID, fuInfo.IPA, fuInfo.port, fuInfo.originID, fuInfo.LicenseKey);
                }
            }
            catch (Exception ex)
            {
                // A null XML_INFO or null unit list ends up here, and clients created before the
                // failing entry stay in the list.
                LogOutPut("[FIRE:Exception]UpdateFireAlarmUnits in FireBaseWindow: Error:" + ex.Message);
            }
        }

        //監視処理開始
        public void Start()
        {
            LogOutPut("[FIRE:CALL]Start in FireBaseWindow Called.");
            if (_fStarted)
            {
                LogOutPut("[FIRE:CALL]Start in FireBaseWindow: Already started. Ignore");
                return;
            }

            //Clientオブジェクトを開始
            for (int iIdx = 0; iIdx < clientList.Count; iIdx++)
            {
                // Clients start in list order. With an empty list only the timer starts, and each
                // tick then has nothing to do.
                clientList[iIdx].Start();
            }
            
            //リトライ用タイマーの設定
            RetryTimer = new System.Windows.Threading.DispatcherTimer();
            
            RetryTimer.Interval = TimeSpan.FromMilliseconds(Retry_TIMER_INTERVAL);//1分間隔
            RetryTimer.Tick += new EventHandler(this.RetryTimer_Tick);

            // A DispatcherTimer raises Tick on the dispatcher thread that created it, so
            // RetryTimer_Tick walks the list on this control's UI thread.
            RetryTimer.Start();

            _fStarted = true;
        }

        private void frbwin_Loaded(object sender, RoutedEventArgs e)
        {

        }

        //子コントロールのイベント設定
        private void SetupEventsOfChild()
        {
        }

        //EBLNetClientオブジェクト作成処理
        private void CreateEBLNetClient(int unitid, string ipaddr, int port, int originId, string strLicenseKey)
        {
            LogOutPut("[FIRE:CALL]CreateEBLNetClient in FireBaseWindow Called.");
            // The client is set up but not started here; Start or a later timer tick starts it.
            EBLNetClient eblc = new EBLNetClient();
            eblc.UnitID = unitid;
            eblc.HostName = ipaddr;
            eblc.Port = port;
            eblc.OriginId = originId;
            eblc.LicenseKey = strLicenseKey;

            // The client's log lines come back through eblc_onLogOutput and are passed on to
            // onLogOutput.
            eblc.onLogOutput += new EventHandler(eblc_onLogOutput);

            //イベントハンドラ追加
            eblc.AlarmListChanged += new EBLNetClient.AlarmListChangedEventHandler(eblc_AlarmListChanged);
            eblc.AlarmCountChanged += new EventHandler(eblc_AlarmCountChanged);
            eblc.PreAlarmCountChanged += new EventHandler(eblc_PreAlarmCountChanged);
            eblc.FaultListChanged += new EBLNetClient.FaultListChangedEventHandler(eblc_FaultListChanged);
            eblc.FaultCountChanged += new EventHandler(eblc_FaultCountChanged);
            eblc.ActiveInterlockingsChanged += new EBLNetClient.ActiveInterlockingsEventHandler(eblc_ActiveInterlockingsChanged);
            eblc.InterlockCountChanged += new EventHandler(eblc_InterlockCountChanged);

            eblc.ConnectStateChanged += new EBLNetClient.ConnectStateChangedEventHandler(eblc_ConnectStateChanged);

            // The count handlers sum over this list, so a client adds to the totals only once it
            // is in it.
            clientList.Add(eblc);
        }

        private void eblc_ConnectStateChanged(object sender, ConnectStateChangedEventArgs e)
        {
            OnConnectStateChanged(e);
        }

        public virtual void OnConnectStateChanged(ConnectStateChangedEventArgs e)
        {
            if (ConnectStateChanged != null)
                ConnectStateChanged(this, e);
        }

        //FaultCount更新処理
        private void eblc_FaultCountChanged(object sender, EventArgs e)
        {
            // The total is worked out again from every client on each change, not adjusted by the
            // change. For example, units reporting 3 and 2 faults give FaultCount 5, whichever
            // unit raised the event.
            long summary = 0;
            //全Clientのカウンタ値の取得
            for (int iIdx = 0; iIdx < clientList.Count; iIdx++)
            {
                summary += clientList[iIdx].FaultsCount;
            }

            FRCounters.FaultCount = summary;
        }

        //Fault登録イベント処理
        private void eblc_FaultListChanged(object sender, FaultListChangedEventArgs e)
        {
            // After the panel has drawn the faults, the list is emptied and detached. UpdateFault
            // must copy anything it keeps, and a later subscriber to the same event finds Faults
            // null.
            if (e == null)
                return;
            //グリッドにデータを反映
            this.FRPanel.UpdateFault(e);
            // 反映後に作業データを破棄する。
            e.Faults.Clear();
            e.Faults = null;
            e = null;
        }

        //AlarmCount更新処理
        private void eblc_AlarmCountChanged(object sender, EventArgs e)
        {
            // Summed over all clients in the same way as the fault count.
            long summary = 0;
            //全Clientのカウンタ値の取得
            for (int iIdx = 0; iIdx < clientList.Count; iIdx++)
            {
                summary += clientList[iIdx].AlarmCount;
            }

            FRCounters.AlarmCount = summary;
        }

        //PreAlarmCount更新処理
        private void eblc_PreAlarmCountChanged(object sender, EventArgs e)
        {
            // Summed over all clients in the same way as the fault count.
            long summary = 0;
            //全Clientのカウンタ値の取得
            for (int iIdx = 0; iIdx < clientList.Count; iIdx++) {
                summary += clientList[iIdx].PreAlarmCount;
            }

            FRCounters.PreAlarmCount = summary;
        }

        void eblc_AlarmFireEx(object sender, AlarmFireExEventArgs e)
        {
            //グリッドにデータを反映
            this.FRPanel.UpdateAlarm(e);
            e = null;
        }

        //Alarm登録イベント処理
        private void eblc_AlarmListChanged(object sender, AlarmListChangedEventArgs e)
        {
            // The panel update and ExecFireAlarmListChangedEvent both read e.Alarms, so both must
            // run before the list is cleared. FireAlarmList subscribers keep their own new item
            // objects and are not affected by the clear.
            if (e == null)
                return;
            //グリッドにデータを反映
            this.FRPanel.UpdateAlarm(e);

            //火災警報を再送する。(CS-3スペシャル）
            ExecFireAlarmListChangedEvent(e);
            // 反映後に作業データを破棄する。
            e.Alarms.Clear();
            e.Alarms = null;
            e = null;
        }

        //Interlocking登録イベント処理
        private void eblc_ActiveInterlockingsChanged(object sender, ActiveInterlockingsChangedEventArgs e)
        {
            // After the panel update the interlocking list is emptied and detached, so any later
            // subscriber finds it null.
            if (e == null)
                return;
            //グリッドにデータを反映
            this.FRPanel.UpdateActiveInterlockings(e);
            // 反映後に作業データを破棄する。
            e.ActiveInterlockings.Clear();
            e.ActiveInterlockings = null;
            e = null;
        }

        //Interlocking Count更新処理
        private void eblc_InterlockCountChanged(object sender, EventArgs e)
        {
            // Summed over all clients in the same way as the fault count.
            long summary = 0;
            //全Clientのカウンタ値の取得
            for (int iIdx = 0; iIdx < clientList.Count; iIdx++)
            {
                summary += clientList[iIdx].InterLockingCount;
            }

            FRCounters.InterlockingCount = summary;
        }

        //リトライ用：接続状況の監視と接続失敗時のリトライ
        private void RetryTimer_Tick(object sender, EventArgs e)
        {
            // A stopped client is restarted in place with its existing settings and handlers. A
            // running one has its alarms announced again, so a unit that stays in alarm raises
            // FireAlarmListChanged about once a minute.
            for (int iIdx = 0; iIdx < clientList.Count; iIdx++)
            {
                if (clientList[iIdx].IsRunning == false)
                    clientList[iIdx].Start();
                else {
                    // 接続が切れていなくても、最新キューの１回分落ちている場合があるので　火災警報を再送信する。
                    EBLNetClient client = clientList[iIdx];
                    // ReSendFireAlarm never assigns its ref parameter, so the list entry stays the
                    // same.
                    ReSendFireAlarm(ref client);
                }
            }
        }

        /// <summary>
        /// Builds the same event shape as ExecFireAlarmListChangedEvent, but from the client's
        /// current Alarms, with every item marked added and updated. Nothing is raised when the
        /// client holds no alarms, so a cleared unit gets no empty-list notice from this path.
        /// </summary>
        private void ReSendFireAlarm(ref EBLNetClient eblc) {
            if (eblc == null)
                return;
            //Alarmがクリアしていない間火災警報一覧を再送信する。
            if (eblc.Alarms != null && eblc.Alarms.Count > 0) {

                FireAlarmListEventArgs fArgs = new FireAlarmListEventArgs();

                fArgs.FAUnitID = eblc.UnitID;
                fArgs.IPA = eblc.HostName;

                fArgs.FireAlarmList = new List<FireAlarmListItem>();
                for (int ii = 0; ii < eblc.Alarms.Count; ii++) {
                    IAlarm iAlarm = eblc.Alarms[ii];
                    FireAlarmListItem item = new FireAlarmListItem();
                    item.UnitID = eblc.UnitID;
                    item.Zone = iAlarm.Zone;
                    item.Addr = iAlarm.Address;
                    item.State = iAlarm.State.ToString();
                    item.TimeStamp = iAlarm.TimeStamp;
                    item.fAdded = true;
                    item.fUpdated = true;

                    fArgs.FireAlarmList.Add(item);
                }

                //イベント発生
                OnFireAlarmListChanged(fArgs);
            }
        }

        //監視処理停止
        public void Stop()
        {
            Terminate();
        }

        //タスクの停止、クローズ処理
        public void Terminate()
        {
            // Removing the handler with a new delegate works because delegates compare equal by
            // target and method. Setting the timer to null lets Start build a fresh one.
            if (RetryTimer != null)
            {
                //タイマー停止
                RetryTimer.Stop();
                RetryTimer.Tick -= new EventHandler(this.RetryTimer_Tick);
                RetryTimer = null;
            }
            //子コントロールの終了処理
            ClearAllClient();
            // Clears panel displays 5, 6 and 7 together with the clients.
            ClearAllEvLog();

            // Cleared last, so Start can run again even if Terminate was called without an earlier
            // Start.
            _fStarted = false;
        }

        private void ClearAllClient()
        {
            foreach (EBLNetClient eblc in clientList)
            {
                if (eblc != null)
                {
                    eblc.Terminate();
                    eblc.AlarmListChanged -= eblc_AlarmListChanged;
                    eblc.AlarmCountChanged -= eblc_AlarmCountChanged;
                    eblc.PreAlarmCountChanged -= eblc_PreAlarmCountChanged;
                    eblc.FaultListChanged -= eblc_FaultListChanged;
                    eblc.FaultCountChanged -= eblc_FaultCountChanged;
                    eblc.ActiveInterlockingsChanged -= eblc_ActiveInterlockingsChanged;
                    eblc.InterlockCountChanged -= eblc_InterlockCountChanged;
                    eblc.ConnectStateChanged -= eblc_ConnectStateChanged;
                    // Clears the panel rows for each unit as its client goes, so a unit missing
                    // from a new configuration leaves no rows behind.
                    ClearTable(eblc.UnitID);
                }
            }
            
            //接続終了
            clientList.Clear();

            //カウンタリセット
            FRCounters.AlarmCount = 0;
            // The counters are zeroed here directly, because with the list empty no count event
            // will work out the sums again.
            FRCounters.PreAlarmCount = 0;
            FRCounters.FaultCount = 0;
            FRCounters.InterlockingCount = 0;
        }

        //clientに合わせたディスプレイ表示をクリアする
        private void ClearTable(int unitID)
        {
            this.FRPanel.ClearTable(unitID);
        }

        //EventLogクリア
        private void ClearAllEvLog()
        {
            this.FRPanel.ClearDisplay(5);
            this.FRPanel.ClearDisplay(6);
            this.FRPanel.ClearDisplay(7);
        }

        /// <summary>
        /// Hands the end of a log query for the given log kind to the panel.
        /// </summary>
        public void FinishLogQuery(int iLogKind)
        {
            this.FRPanel.FinishLogQuery(iLogKind);
        }

        public void UpdateLog(int iLogKind, int iCount, string strXML)
        {
            // Passes the log kind, count and XML text to the panel unchanged.
            this.FRPanel.UpdateLog(iLogKind, iCount, strXML);
        }

        //操作
        public void SetGeneralDLBtnEnabled(bool bEnable)
        {
            // Each of these button setters only forwards the flag to the panel.
            this.FRPanel.SetGeneralDLBtnEnabled(bEnable);
        }

        public void SetGeneralDLCancelBtnEnabled(bool bEnable)
        {
            this.FRPanel.SetGeneralDLCancelBtnEnabled(bEnable);
        }

        public void SetFireDLBtnEnabled(bool bEnable)
        {
            this.FRPanel.SetFireDLBtnEnabled(bEnable);
        }

        public void SetFireDLCancelBtnEnabled(bool bEnable)
        {
            this.FRPanel.SetFireDLCancelBtnEnabled(bEnable);
        }

        public void SetBurnToCDEnabled(bool bEnable)
        {
            this.FRPanel.SetBurnToCDEnabled(bEnable);
        }

        private void FRPanel_onHelpClick(object sender, RoutedEventArgs e)
        {
            // Raised with the panel's original sender rather than this control, unlike the other
            // events this control passes on.
            HelpClick(sender, e);
        }

        protected virtual void HelpClick(object sender, RoutedEventArgs e) 
        {
            if (onHelpClick != null)
                onHelpClick(sender, e);
        }

        public void SetWidth(double width, bool vis)
        {
            // Width and visibility go to the panel; this control's own size is not changed here.
            this.FRPanel.SetWidth(width, vis);
        }

        public void SetHeight(double ht)
        {
            this.FRPanel.SetHeight(ht);
        }

        public void CloseSearchWindow()
        {
            // Closes the panel's search window.
            this.FRPanel.CloseSearchWindow();
        }
    }

    //火災警報一覧更新通知イベント集合データ用クラス
    public class FireAlarmListItem
    {
        /// <summary>
        /// RVSUのユニットID
        /// </summary>
        public int UnitID { get; set; }

        /// <summary>
        /// ゾーン
        /// </summary>
        public int Zone { get; set; }

        /// <summary>
        /// アドレス
        /// </summary>
        public int Addr { get; set; }

        /// <summary>
        /// 火災警報状態
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 火災警報の発生日時
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// 更新レコードか否か
        /// </summary>
        public bool fUpdated { get; set; }

        /// <summary>
        /// 新規レコードか否か
        /// </summary>
        public bool fAdded { get; set; }
    }

    //火災警報一覧更新通知イベント引数生成用クラス
    public class FireAlarmListEventArgs : EventArgs
    {
        //RVSUのユニットID
        public int FAUnitID;
        /// <summary>
        /// Holds the unit's host address: FireUnitIPA from a list change, or the client's HostName
        /// on a timer resend.
        /// </summary>
        public string IPA { get; set; }
        /// <summary>
        /// A new list is built for each event and never cleared afterwards, so subscribers may keep
        /// it.
        /// </summary>
        public List<FireAlarmListItem> FireAlarmList;
    }

}
