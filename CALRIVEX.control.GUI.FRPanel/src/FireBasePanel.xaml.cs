/*
 * A WPF user control that hosts the fire-related views (alarm state, fault state, interlock state,
 * three event-log views and a search panel) and acts as their hub. Calls from the owner, such as
 * XML setup, alarm, fault and interlock updates, date format, language, width and log results, are
 * passed on to each child view. Events raised by the children are re-raised from this control, so
 * the owner subscribes in one place. Only one main element is shown at a time: the radio-button
 * handlers record the main choice (1–4) and the event-log choice (5–7), then animate the chosen
 * grid's width up to the current panel width and the previous grid's width down to zero. A log
 * search starts from the search panel, is refused while IsNowSearching is set, and stays locked
 * until the owner calls FinishLogQuery.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CALRIVEX.Lib.XML;
using System.Diagnostics;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// FireBasePanel.xaml の相互作用ロジック
    /// </summary>
    public partial class FireBasePanel : System.Windows.Controls.UserControl
    {
        #region delegate/event実装

        //======================
        // イベント
        public event FireAlarmControlEventHandler FireAlarmControl;
        /// <summary>
        /// Each event here is re-raised from a matching child-view event by the handlers in the
        /// control event region, with the child's sender replaced by this panel.
        /// </summary>
        public event VideoControlEventHandler AlarmVideoControl;
        public event VideoControlEventHandler FaultVideoControl;
        public event VideoControlEventHandler EvLogGeneralVideoControl;
        public event VideoControlEventHandler EvLogFireAlarmVideoControl;
        public event FaultControlEventHandler FaultControl;
        /// <summary>
        /// Download requests from both the general and the fire alarm log views arrive on this one
        /// event, so the sender does not tell a handler which view asked.
        /// </summary>
        public event FRDownloadControlEventHandler EvLogFRDownloadControl;
        /// <summary>
        /// Raised with EventArgs.Empty whichever log view cancels.
        /// </summary>
        public event EventHandler EvLogFRDownloadCancel;
        public event EventHandler<FRSErrorEventArg> FRSErrorEvent;
        /// <summary>
        /// Raised only after the search guard in FRSearchPanel_FRSAlarmlogQuery passes, with skind
        /// set to the current log choice.
        /// </summary>
        public event EventHandler<FRSAlarmlogEventArg> FRSAlarmlogQuery;
        /// <summary>
        /// Carries the log text as the sender argument with null event args, not inside the args.
        /// </summary>
        public event EventHandler onLogOutput;
        /// <summary>
        /// Forwarded from the help button with that button's own sender and routed args.
        /// </summary>
        public event RoutedEventHandler onHelpClick;

        // delgate
        public delegate void FRDownloadControlEventHandler(object sender, FRDownloadParamEventArgs e);
        public delegate void FaultControlEventHandler(object sender, FaultControlEventArgs e);
        public delegate void FireAlarmControlEventHandler(object sender, FireAlarmControlEventArgs e);
        public delegate void VideoControlEventHandler(object sender, VideoControlEventArgs e);


        /// <summary>
        /// Each On* method raises its event only when at least one handler is attached, and always
        /// passes this control as sender. Being protected virtual, a subclass can override any of
        /// them to intercept the event.
        /// </summary>
        protected virtual void OnFireAlarmControl(FireAlarmControlEventArgs e)
        {
            if (FireAlarmControl != null)
            {
                FireAlarmControl(this, e);
            }
        }

        protected virtual void OnAlarmVideoControl(VideoControlEventArgs e)
        {
            if (AlarmVideoControl != null)
            {
                AlarmVideoControl(this, e);
            }
        }

        protected virtual void OnFaultVideoControl(VideoControlEventArgs e)
        {
            if (FaultVideoControl != null)
            {
                FaultVideoControl(this, e);
            }
        }

        protected virtual void OnFaultControl(FaultControlEventArgs e)
        {
            if (FaultControl != null)
            {
                FaultControl(this, e);
            }
        }

        protected virtual void OnEvLogGeneralVideoControl(VideoControlEventArgs e)
        {
            if (EvLogGeneralVideoControl != null)
            {
                EvLogGeneralVideoControl(this, e);
            }
        }

        protected virtual void OnFRDownloadControl(FRDownloadParamEventArgs e)
        {
            if (EvLogFRDownloadControl != null)
            {
                EvLogFRDownloadControl(this, e);
            }
        }

        protected virtual void OnEvLogFireAlarmVideoControl(VideoControlEventArgs e)
        {
            if (EvLogFireAlarmVideoControl != null)
            {
                EvLogFireAlarmVideoControl(this, e);
            }
        }

        protected virtual void OnFRSErrorEvent(FRSErrorEventArg e)
        {
            if (FRSErrorEvent != null)
            {
                FRSErrorEvent(this, e);
            }
        }

        protected virtual void OnFRSAlarmlogQueryEvent(FRSAlarmlogEventArg e)
        {
            if (FRSAlarmlogQuery != null)
            {
                FRSAlarmlogQuery(this, e);
            }
        }

        protected virtual void OnFRDownloadCancel(EventArgs e)
        {
            if (EvLogFRDownloadCancel != null)
            {
                EvLogFRDownloadCancel(this, e);
            }
        }
        #endregion

        // 定数
        private const double val_width = 1270.0;
        /// <summary>
        /// The search grid opens to this size (500 wide, 180 high) and closes back to zero in
        /// DisplaySearchGrid.
        /// </summary>
        private const double val_height_frs = 180.0;   // FRSearchPanel 高さ
        private const double val_width_frs = 500.0;    // FRSearchPanel 幅

        // 選択中の大項目/小項目と、FRSearch表示状態
        private int iLastSelectionID;
        /// <summary>
        /// iLastSelectionID holds the main element (1 Fire Alarm, 2 Fault, 3 Interlocking, 4 Event
        /// Logs) and iLastSelSubID holds the log view (5 fire alarm, 6 general, 7 interlocking).
        /// Both start at 0, so the first animation has no previous grid to shrink.
        /// </summary>
        private int iLastSelSubID;
        /// <summary>
        /// True while the search grid is open; only DisplaySearchGrid changes it.
        /// </summary>
        private bool fShowFRSearch;

        /// <summary>
        /// Server configuration handed to the child views by SetupDataFromXML, so it must be set
        /// before that call.
        /// </summary>
        public CALRIVEX.Lib.XML.XMLServerInfo XML_INFO { get; set; }

        /// <summary>
        /// TableをClearするメソッド
        /// </summary>
        /// <param name="unitID"></param>
        public void ClearTable(int unitID)
        {
            // Clears the same unit in the three state tables; the event-log views are not touched
            // here.
            Debug.WriteLine("[FBPCALL]:ClerTable ");
            FRAlmState.ClearTable(unitID);
            FRFaultState.ClearTable(unitID);
            FRInterlockState.ClearTable(unitID);
        }

        public void SetupDataFromXML()
        {
            // XML_INFO is copied into four child views before any of them loads, so every view
            // reads the same configuration. The interlock state and interlock log views receive
            // none.
            FRAlmState.XML_INFO = XML_INFO;
            FRFaultState.XML_INFO = XML_INFO;
            FREvLogGeneral.XML_INFO = XML_INFO;
            FREvLogFireAlarm.XML_INFO = XML_INFO;
            // EvLogInterlockにはXML読み込みの必要なし(20120730DateChangedEvent)
            FRAlmState.SetupDataFromXML();
            FRFaultState.SetupDataFromXML();
            FREvLogGeneral.SetupDataFromXML();
            FREvLogFireAlarm.SetupDataFromXML();
        }

        /// <summary>
        /// Search Alarmlog中かどうかのフラグ
        /// </summary>
        public bool IsNowSearching { get; set; }

        // constructor
        public FireBasePanel()
        {
            InitializeComponent();
            // Starts unlocked so the first log query is accepted.
            IsNowSearching = false;
        }

        #region logging

        private void FRAlmState_onLogOutput(object sender, EventArgs e)
        {
            // Child views report log text through the sender argument. Each handler here casts it
            // to string and passes it on, so a sender that is not a string would throw
            // InvalidCastException.
            LogOutPut((string)sender);
        }

        private void FRFaultState_onLogOutput(object sender, EventArgs e)
        {
            LogOutPut((string)sender);
        }

        private void FRInterlockState_onLogOutput(object sender, EventArgs e)
        {
            LogOutPut((string)sender);
        }

        private void FREvLogGeneral_onLogOutput(object sender, EventArgs e)
        {
            LogOutPut((string)sender);
        }

        private void FREvLogFireAlarm_onLogOutput(object sender, EventArgs e)
        {
            LogOutPut((string)sender);
        }

        private void FREvLogInterlock_onLogOutput(object sender, EventArgs e)
        {
            LogOutPut((string)sender);
        }

        private void FRSearchPanel_onLogOutput(object sender, EventArgs e)
        {
            LogOutPut((string)sender);
        }

        /// <summary>
        /// Logger接続メソッド
        /// </summary>
        /// <param name="logMes"></param>
        private void LogOutPut(string logMes)
        {
            // Nothing is logged when no owner has subscribed.
            if (onLogOutput != null)
            {
                // onLogOutputデリゲートを呼び出し、異常発生箇所を返す
                onLogOutput(logMes, null);
            }
        }
        #endregion //end of logging

        #region control event

        private void FRFaultState_VideoControl(object sender, VideoControlEventArgs e)
        {
            // Each handler in this region drops the child's sender and re-raises the same args
            // from this panel through the matching On* method.
            OnFaultVideoControl(e);
        }

        private void FRFaultState_FaultControl(object sender, FaultControlEventArgs e)
        {
            OnFaultControl(e);
        }

        private void FRAlmState_FireAlarmControl(object sender, FireAlarmControlEventArgs e)
        {
            OnFireAlarmControl(e);
        }

        private void FRAlmState_AalrmVideoControl(object sender, VideoControlEventArgs e)
        {
            OnAlarmVideoControl(e);
        }

        private void FREvLogGeneral_FRDownloadControl(object sender, FRDownloadParamEventArgs e)
        {
            // Both log views feed the same OnFRDownloadControl, so the owner sees a single
            // download event stream.
            OnFRDownloadControl(e);
        }

        private void FREvLogGeneral_VideoControl(object sender, VideoControlEventArgs e)
        {
            OnEvLogGeneralVideoControl(e);
        }

        private void FREvLogFireAlarm_FRDownloadControl(object sender, FRDownloadParamEventArgs e)
        {
            OnFRDownloadControl(e);
        }

        private void FREvLogFireAlarm_VideoControl(object sender, VideoControlEventArgs e)
        {
            OnEvLogFireAlarmVideoControl(e);
        }

        private void FRSearchPanel_FRSErrorEvent(object sender, FRSErrorEventArg e)
        {
            OnFRSErrorEvent(e);
        }

        private void FREvLogGeneral_FRDownloadCancel(object sender, EventArgs e)
        {
            // The child's args are replaced by EventArgs.Empty.
            OnFRDownloadCancel(EventArgs.Empty);
        }

        private void FREvLogFireAlarm_FRDownloadCancel(object sender, EventArgs e)
        {
            OnFRDownloadCancel(EventArgs.Empty);
        }

        #endregion //end of control event

        #region update display

        /// <summary>
        /// Faultに対してCellの状態変更を促すメソッド
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool UpdateFault(FaultListChangedEventArgs e)
        {
            // Returns whatever the fault view reports for the update; this panel adds no logic of
            // its own.
            return FRFaultState.UpdateFault(e);
        }

        /// <summary>
        /// Alarmに対してCellの状態変更を促すメソッド
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool UpdateAlarm(AlarmListChangedEventArgs e)
        {
            // The two overloads take the two alarm-change argument types, and both are handled by
            // the alarm state view.
            return FRAlmState.UpdateAlarm(e);
        }

        /// <summary>
        /// Alarmに対してCellの状態変更を促すメソッド(2011/08/09以降)
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool UpdateAlarm(AlarmFireExEventArgs e)
        {
            return FRAlmState.UpdateAlarm(e);
        }

        public bool UpdateActiveInterlockings(ActiveInterlockingsChangedEventArgs e)
        {
            // Returns the interlock view's result unchanged.
            return FRInterlockState.UpdateActiveInterlockings(e);
        }

        public void DisplayWindow(bool isVisible)
        {
            // firebasePanelのvisibilityを切り替える
            this.Visibility = Visibility.Visible;
            // The panel itself is set Visible in both cases; isVisible is passed only to the six
            // child views.
            FRAlmState.DisplayWindow(isVisible);
            FRFaultState.DisplayWindow(isVisible);
            FRInterlockState.DisplayWindow(isVisible);
            FREvLogGeneral.DisplayWindow(isVisible);
            FREvLogFireAlarm.DisplayWindow(isVisible);
            FREvLogInterlock.DisplayWindow(isVisible);
        }

        /// <summary>
        /// 時刻表示を変更する
        /// </summary>
        /// <param name="DayType"></param>
        /// <param name="TimeType"></param>
        public void SetDayFormat(int DayType, int TimeType)
        {
            // Both format codes go to all six child views. The search panel takes DayType as its
            // TimeFormat.
            FRAlmState.SetDayFormat(DayType, TimeType);
            FRFaultState.SetDayFormat(DayType, TimeType);
            FRInterlockState.SetDayFormat(DayType, TimeType);
            FREvLogGeneral.SetDayFormat(DayType, TimeType);
            FREvLogFireAlarm.SetDayFormat(DayType, TimeType);
            FREvLogInterlock.SetDayFormat(DayType, TimeType);
            // SearchPanel側
            FRSearchPanel.TimeFormat = DayType;
            // Only TimeType 0 counts as the 24-hour clock: 0 gives isTime24H true, and 1 or any
            // other value gives false.
            FRSearchPanel.isTime24H = ((TimeType == 0) ? true : false);
        }

        /// <summary>
        /// 言語表示を変更する
        /// </summary>
        /// <param name="langType"></param>
        public void SetCulture(int langType)
        {
            Debug.WriteLine("[FBPCALL]:set Culture = " + langType);
            // The language code reaches all six views and, below, the search panel's LangType.
            FRAlmState.setCulture(langType);
            FRFaultState.setCulture(langType);
            FRInterlockState.setCulture(langType);
            FREvLogGeneral.setCulture(langType);
            FREvLogFireAlarm.setCulture(langType);
            FREvLogInterlock.setCulture(langType);
            // SearchPanel側
            FRSearchPanel.LangType = langType;
        }

        public void InitDisplayItems()
        {
            // Only the search panel has display items to initialise here.
            FRSearchPanel.InitDisplayItems();
        }

        #endregion //end of update display

        #region Elementの選択切替と、表示切替

        /// <summary>
        /// ツリーの大項目を切り替えた際のコントローした
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButtonGroupMain_Checked(object sender, RoutedEventArgs e)
        {
            // このメソッドが呼ばれた時だけ
            RadioButton rto = (RadioButton)sender;
            if (rto == null)
            {
                return;
            }
            // CommandParameterにセットした値を取得 番号に振り分ける
            Object cp = rto.CommandParameter;
            // The element number comes from the button's CommandParameter as text. A missing or
            // non-numeric parameter ignores the click and leaves the selection unchanged.
            if (cp == null)
            {
                return;
            }
            // Parsing must succeed before MakeAnimation runs. MakeAnimation must also run before
            // iLastSelectionID is updated at the end, because it reads the old value to shrink the
            // previously shown grid.
            int itmp = 0;
            // 正しく数字の型にparseされていなかったら値を飛ばす
            if (!int.TryParse(cp.ToString(), out itmp))
            {
                return;
            }

            // 選択されているElement以外のWidthを0にすることで見えなくする
            MakeAnimation(itmp, m_intSelectedWidth);

            // 記録した情報をセットする
            switch (itmp)
            {
                // Only Event Logs shows the search button; the other three elements hide it.
                case 1: // Fire Alarm
                    LogOutPut("[FIRE:CALL]RadioButtonGroupMain_Checked in FireBasePanel: Select FireAlarm");
                    btnSearch.Visibility = Visibility.Hidden;
                    break;
                case 2: // Fault
                    LogOutPut("[FIRE:CALL]RadioButtonGroupMain_Checked in FireBasePanel: Select Fault");
                    btnSearch.Visibility = Visibility.Hidden;
                    break;
                case 3: // Interlocking
                    LogOutPut("[FIRE:CALL]RadioButtonGroupMain_Checked in FireBasePanel: Select Interlocking");
                    btnSearch.Visibility = Visibility.Hidden;
                    break;
                case 4: // Event Logs
                    LogOutPut("[FIRE:CALL]RadioButtonGroupMain_Checked in FireBasePanel: Select Event Logs");
                    btnSearch.Visibility = Visibility.Visible;
                    break;
                // An unknown number hides the search button and returns before the search grid,
                // the log buttons or the saved selection are touched; MakeAnimation has already
                // ignored it.
                default:
                    btnSearch.Visibility = Visibility.Hidden;
                    return;
            }
            // FRSearch表示領域を閉じる
            if (fShowFRSearch)
            {
                // Changing element closes an open search grid and resets the search panel's query,
                // so a search set up for one view is not carried into another.
                DisplaySearchGrid(false);
                FRSearchPanel.QueryAlarmlogReset();
            }

            // Event Logsならば、プルダウンを表示させる
            if (itmp == 4)
            {
                // The three log-type buttons are shown only while Event Logs is selected.
                rbEventlogGeneral.Visibility = Visibility.Visible;
                rbEventlogFireAlm.Visibility = Visibility.Visible;
                rbEventlogInterlock.Visibility = Visibility.Visible;
            }
            else
            {
                rbEventlogGeneral.Visibility = Visibility.Hidden;
                rbEventlogFireAlm.Visibility = Visibility.Hidden;
                rbEventlogInterlock.Visibility = Visibility.Hidden;
            }

            // Saved last, so later calls to MakeAnimation and SetWidth, and the search-query
            // guard, see the new element.
            iLastSelectionID = itmp;
        }

        /// <summary>
        /// Elementの大項目表示切替に伴うアニメーションを作成するメソッド
        /// </summary>
        /// <param name="iObjID"></param>
        /// <param name="dblW"></param>
        private void MakeAnimation(int iObjID, double dblW)
        {
            // Builds one 150 ms storyboard that animates the Width of all four element grids at
            // once. The new element grows from 0 to dblW, the previous one shrinks from dblW to 0,
            // and the rest stay at 0.
            Storyboard mysb = new Storyboard();

            Duration dur = new Duration(TimeSpan.FromMilliseconds(150));
            // 変化させるProperty名は変更しないので、あらかじめ作っておく
            PropertyPath WidthPath = new PropertyPath(Control.WidthProperty);
            double fireW = 0;
            double faultW = 0;
            double trainT = 0;
            double eventW = 0;
            double iLFireW = 0;
            double iLFaultW = 0;
            double iLTrainT = 0;
            double iLEventW = 0;
            // An id outside 1–4 returns before any animation, leaving every width as it is.
            switch (iObjID)
            {
                case 1:
                    fireW = dblW;
                    break;
                case 2:
                    faultW = dblW;
                    break;
                case 3:
                    trainT = dblW;
                    break;
                case 4:
                    eventW = dblW;
                    break;
                default:
                    return;
            }
            // A last id of 0 or any unknown value leaves every From at 0, so the only change is
            // the new grid growing.
            switch (iLastSelectionID)
            {
                case 1:
                    iLFireW = dblW;
                    break;
                case 2:
                    iLFaultW = dblW;
                    break;
                case 3:
                    iLTrainT = dblW;
                    break;
                case 4:
                    iLEventW = dblW;
                    break;
            }

            // Example with dblW 1270, switching from Fault (2) to Event Logs (4): the fault grid
            // goes 1270→0, the event grid 0→1270, and the fire alarm and interlock grids 0→0. When
            // iObjID equals iLastSelectionID, as in SetWidth, the selected grid animates from dblW
            // to dblW, which simply applies the new width.
            DoubleAnimation dblaFire = new DoubleAnimation(fireW, dur);
            dblaFire.From = iLFireW;
            Storyboard.SetTargetProperty(dblaFire, WidthPath);
            Storyboard.SetTargetName(dblaFire, "grd_FireAlmSts");
            // Storyboardにオブジェクトを登録する
            mysb.Children.Add(dblaFire);
            DoubleAnimation dblaFault = new DoubleAnimation(faultW, dur);
            dblaFault.From = iLFaultW;
            Storyboard.SetTargetProperty(dblaFault, WidthPath);
            Storyboard.SetTargetName(dblaFault, "grd_FaultSts");
            mysb.Children.Add(dblaFault);
            DoubleAnimation dblaTrain = new DoubleAnimation(trainT, dur);
            dblaTrain.From = iLTrainT;
            Storyboard.SetTargetProperty(dblaTrain, WidthPath);
            Storyboard.SetTargetName(dblaTrain, "grd_InterlockSts");
            mysb.Children.Add(dblaTrain);
            DoubleAnimation dblaEvent = new DoubleAnimation(eventW, dur);
            dblaEvent.From = iLEventW;
            Storyboard.SetTargetProperty(dblaEvent, WidthPath);
            // The Event Logs width is applied to whichever log grid is the current log choice, or
            // to the fire alarm log grid when none is set. The other log grids are not animated
            // here and keep the widths MakeAnimationSub gave them.
            switch (iLastSelSubID)
            {
                case 5:
                    Storyboard.SetTargetName(dblaEvent, "grd_Eventlogs_FireAlarm");
                    break;
                case 6:
                    Storyboard.SetTargetName(dblaEvent, "grd_Eventlogs_General");
                    break;
                case 7:
                    Storyboard.SetTargetName(dblaEvent, "grd_Eventlogs_Interlocking");
                    break;
                default:
                    Storyboard.SetTargetName(dblaEvent, "grd_Eventlogs_FireAlarm");
                    break;
            }
            mysb.Children.Add(dblaEvent);

            dblaFire = null;
            dblaFault = null;
            dblaTrain = null;
            dblaEvent = null;
            // 表示領域に紐付ける
            this.BeginStoryboard(mysb);
            // child削除
            mysb.Children.Clear();
            // BeginStoryboard resolves the target names against this control's name scope, so the
            // grid names used above must match the names declared in the markup.
            mysb = null;
        }

        /// <summary>
        /// ツリーの小項目を切り替えた際のコントローした
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButtonGroupSub_Checked(object sender, RoutedEventArgs e)
        {
            // Same parsing rules as the main handler, using the log-choice numbers 5–7.
            RadioButton rto = (RadioButton)sender;
            if (rto == null)
            {
                return;
            }
            Object cp = rto.CommandParameter;
            if (cp == null)
            {
                return;
            }
            int itmp = 0;
            if (!int.TryParse(cp.ToString(), out itmp))
            {
                return;
            }

            // Runs before iLastSelSubID is updated, so the previously shown log grid is the one
            // that shrinks.
            MakeAnimationSub(itmp, m_intSelectedWidth);

            switch (itmp)
            {
                // The fire alarm and general logs label the search fields Zone and Address; the
                // interlocking log relabels them Area and Point.
                case 5: // Log:FireAlarm
                    LogOutPut("[FIRE:CALL]RadioButtonGroupSub_Checked in FireBasePanel: Select Log:FireAlarm");
                    FRSearchPanel.textBlockZone.Text = "Zone";
                    FRSearchPanel.textBlockAddr.Text = "Address";
                    break;
                case 6: // Log:General
                    LogOutPut("[FIRE:CALL]RadioButtonGroupSub_Checked in FireBasePanel: Select Log:General");
                    FRSearchPanel.textBlockZone.Text = "Zone";
                    FRSearchPanel.textBlockAddr.Text = "Address";
                    break;
                case 7: // Log:Interlocking
                    LogOutPut("[FIRE:CALL]RadioButtonGroupSub_Checked in FireBasePanel: Select Log:Interlocking");
                    FRSearchPanel.textBlockZone.Text = "Area";
                    FRSearchPanel.textBlockAddr.Text = "Point";
                    break;
                // Unknown numbers return here; MakeAnimationSub has already ignored them, so
                // nothing changes.
                default:
                    return;
            }
            // FRSearch表示領域を閉じる
            if (fShowFRSearch)
            {
                DisplaySearchGrid(false);
                FRSearchPanel.QueryAlarmlogReset();
            }
            // MakeAnimation also reads this value to choose which log grid takes the Event Logs
            // width.
            iLastSelSubID = itmp;
        }

        /// <summary>
        /// Elementの小項目表示切替に伴うアニメーションを作成するメソッド
        /// </summary>
        /// <param name="iObjID"></param>
        /// <param name="dblW"></param>
        private void MakeAnimationSub(int iObjID, double dblW)
        {
            // Uses the same scheme as MakeAnimation over the three log grids: the new one goes
            // 0→dblW, the previous one dblW→0, and the third 0→0, all in 150 ms.
            Storyboard mysb = new Storyboard();
            Duration dur = new Duration(TimeSpan.FromMilliseconds(150));

            // 変化させるProperty名は変更しないので、あらかじめ作っておく
            PropertyPath WidthPath = new PropertyPath(Control.WidthProperty);

            double firelogW = 0;
            double gnrllogW = 0;
            double intLogW = 0;

            double iLFireW = 0;
            double iLGnrlW = 0;
            double iLIntW = 0;

            switch (iObjID)
            {
                case 5:
                    firelogW = dblW;
                    break;
                case 6:
                    gnrllogW = dblW;
                    break;
                case 7:
                    intLogW = dblW;
                    break;
                default:
                    return;
            }

            // A last value of 0 makes every From 0, so only the new log grid moves.
            switch (iLastSelSubID)
            {
                case 5:
                    iLFireW = dblW;
                    break;
                case 6:
                    iLGnrlW = dblW;
                    break;
                case 7:
                    iLIntW = dblW;
                    break;
            }
            // Example with dblW 1000, moving from general (6) to interlocking (7): the general
            // grid goes 1000→0, the interlocking grid 0→1000, and the fire alarm grid 0→0.
            DoubleAnimation dblaLogFire = new DoubleAnimation(firelogW, dur);
            dblaLogFire.From = iLFireW;
            Storyboard.SetTargetProperty(dblaLogFire, WidthPath);
            Storyboard.SetTargetName(dblaLogFire, "grd_Eventlogs_FireAlarm");
            // Storyboardにオブジェクトを登録する
            mysb.Children.Add(dblaLogFire);

            DoubleAnimation dblaLogGnrl = new DoubleAnimation(gnrllogW, dur);
            dblaLogGnrl.From = iLGnrlW;
            Storyboard.SetTargetProperty(dblaLogGnrl, WidthPath);
            Storyboard.SetTargetName(dblaLogGnrl, "grd_Eventlogs_General");
            // Storyboardにオブジェクトを登録する
            mysb.Children.Add(dblaLogGnrl);

            DoubleAnimation dblaLogInt = new DoubleAnimation(intLogW, dur);
            dblaLogInt.From = iLIntW;
            Storyboard.SetTargetProperty(dblaLogInt, WidthPath);
            Storyboard.SetTargetName(dblaLogInt, "grd_Eventlogs_Interlocking");
            // Storyboardにオブジェクトを登録する
            mysb.Children.Add(dblaLogInt);

            dblaLogFire = null;
            dblaLogGnrl = null;
            dblaLogInt = null;
            // 表示領域に紐付ける
            this.BeginStoryboard(mysb);
            // child削除
            mysb.Children.Clear();
            mysb = null;
        }


        #endregion

        // レイアウト完了
        private void frbase_Loaded(object sender, RoutedEventArgs e)
        {
            // Checking these buttons once layout is done raises their Checked events. This gives a
            // starting element and log view before the user picks one.
            rbGroupMainFireAlm.IsChecked = true;
            rbEventlogFireAlm.IsChecked = true;
        }

        // 詳細検索のBtn
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the grid: an open grid closes and a closed grid opens.
            bool bshow = fShowFRSearch ? false : true;
            LogOutPut("[FIRE:CALL]btnSearch_Click in FireBasePanel: Show=" + bshow.ToString());
            DisplaySearchGrid(bshow);
        }

        /// <summary>
        /// FRSearchの表示領域開閉処理
        /// </summary>
        /// <param name="bShow">False:隠す</param>
        private void DisplaySearchGrid(bool bShow)
        {
            // 高さ変更開始
            FRSearchPanel.StartEndTimeSelecterVisibleChange(Visibility.Hidden); // カレンダー表示中に切り替えたら処理が進行しないため非表示に切り替える

            // Animates gridFRSearch's width and height together over 150 ms. Opening goes from 0×0
            // to 500×180, and closing goes from 500×180 to 0×0.
            Storyboard mysb = new Storyboard();
            Duration dur = new Duration(TimeSpan.FromMilliseconds(150));
            // 変化させるProperty名は変更しないので、あらかじめ作っておく
            PropertyPath HeightPath = new PropertyPath(Control.HeightProperty);
            PropertyPath WidthPath = new PropertyPath(Control.WidthProperty);
            double refHeight = 0;
            double refSHeight = 0;
            double refWidth = 0;
            double refSWidth = 0;

            if (bShow)
            {
                refHeight = val_height_frs;
                refWidth = val_width_frs;
            }
            else
            {
                refSHeight = val_height_frs;
                refSWidth = val_width_frs;
            }

            DoubleAnimation dblaWidth = new DoubleAnimation(refWidth, dur);
            dblaWidth.From = refSWidth;
            Storyboard.SetTargetProperty(dblaWidth, WidthPath);
            Storyboard.SetTargetName(dblaWidth, "gridFRSearch");
            // Storyboardにオブジェクトを登録する
            mysb.Children.Add(dblaWidth);
            DoubleAnimation dblaHeight = new DoubleAnimation(refHeight, dur);
            dblaHeight.From = refSHeight;
            Storyboard.SetTargetProperty(dblaHeight, HeightPath);
            Storyboard.SetTargetName(dblaHeight, "gridFRSearch");
            // Storyboardにオブジェクトを登録する
            mysb.Children.Add(dblaHeight);

            dblaWidth = null;
            dblaHeight = null;
            // 表示領域に紐付ける
            this.BeginStoryboard(mysb);
            // child削除
            mysb.Children.Clear();
            mysb = null;
            // The flag changes as soon as the storyboard starts, not when it ends, so a second
            // call within the 150 ms already sees the new state.
            fShowFRSearch = bShow;

            // The search panel is disabled while closed so its controls take no input. Its time
            // selector, hidden at the start, is shown again only when opening.
            FRSearchPanel.IsEnabled = bShow;

            // 開く場合は表示
            if (bShow)
            {
                FRSearchPanel.StartEndTimeSelecterVisibleChange(Visibility.Visible);
            }
        }

        // FRSが行う要求
        private void FRSearchPanel_FRSCloseRequest(object sender, EventArgs e)
        {
            // A close request from the search panel closes the grid without resetting its query,
            // unlike a selection change.
            DisplaySearchGrid(false);
        }

        // FRSが行う要求／アラームログの抽出
        private void FRSearchPanel_FRSAlarmlogQuery(object sender, FRSAlarmlogEventArg e)
        {
            // 一つでも検索中あれば次の検索は不可
            if (IsNowSearching)
            {
                // While a search is running, a second request is refused. The search panel's
                // EndReason and a new error event both get the code 1, and nothing else changes.
                FRSearchPanel.EndReason = 1;
                FRSErrorEventArg errorEvent = new FRSErrorEventArg();
                errorEvent.errType = 1;
                OnFRSErrorEvent(errorEvent);
                return;
            }

            // Searchボタンの表示アニメ状態を鑑みて、ログ表示画面で実行要求なら実行
            if (iLastSelectionID != 4)
            {
                // Requests that arrive while an element other than Event Logs is selected are
                // dropped silently and leave the lock clear.
                return;
            }

            // Locks before raising the query: the search panel is disabled, the target log grid is
            // cleared and shows its search info, and e.skind carries the log kind (5–7) so the
            // owner knows where the results go. The lock stays until FinishLogQuery is called.
            IsNowSearching = true;
            FRSearchPanel.SetEnable(false);
            ClearDisplay(iLastSelSubID);
            ShowSearchInfo(Visibility.Visible, iLastSelSubID);
            e.skind = iLastSelSubID;
            OnFRSAlarmlogQueryEvent(e);
        }

        /// <summary>
        /// iLogKindのDataGridをからに
        /// </summary>
        /// <param name="iLogKind"></param>
        public void ClearDisplay(int iLogKind)
        {
            // Log kinds 5, 6 and 7 map to the fire alarm, general and interlocking log views; any
            // other value does nothing.
            switch (iLogKind)
            {
                case 5:
                    FREvLogFireAlarm.ClearDisplay();
                    break;
                case 6:
                    FREvLogGeneral.ClearDisplay();
                    break;
                case 7:
                    FREvLogInterlock.ClearDisplay();
                    break;
                default:
                    return;
            }
        }

        private void ShowSearchInfo(Visibility v, int iLogKind)
        {
            // Uses the same 5–7 mapping as ClearDisplay; other kinds are ignored.
            switch (iLogKind)
            {
                case 5:
                    FREvLogFireAlarm.DisplaySearchInfo(v);
                    break;
                case 6:
                    FREvLogGeneral.DisplaySearchInfo(v);
                    break;
                case 7:
                    FREvLogInterlock.DisplaySearchInfo(v);
                    break;
                default:
                    return;
            }
        }

        public void FinishLogQuery(int iLogKind)
        {
            // This may be called from a worker thread, but the UI updates must run on the
            // dispatcher thread. Calls from another thread are marshalled with a blocking Invoke
            // at Render priority, and calls already on the UI thread run directly.
            Action act = delegate() { FinishLogQuerySub(iLogKind); };

            if (this.Dispatcher.CheckAccess())
            {
                // UIスレッドから呼ばれた場合
                FinishLogQuerySub(iLogKind);
            }
            else
            {
                // UIスレッド以外から呼ばれた場合
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
            }
            act = null;
        }

        private void FinishLogQuerySub(int iLogKind)
        {
            // Re-enables the search panel, hides the search info on that log view and clears the
            // lock so the next query is accepted.
            FRSearchPanel.SetEnable(true);
            ShowSearchInfo(Visibility.Collapsed, iLogKind);
            IsNowSearching = false;
        }

        public void UpdateLog(int iLogKind, int iCount, string strXML)
        {
            // The count and XML text are passed unchanged to the log view for that kind; kinds
            // outside 5–7 are ignored.
            switch (iLogKind)
            {
                case 5:
                    FREvLogFireAlarm.UpdateLog(iLogKind, iCount, strXML);
                    break;
                case 6:
                    FREvLogGeneral.UpdateLog(iLogKind, iCount, strXML);
                    break;
                case 7:
                    FREvLogInterlock.UpdateLog(iLogKind, iCount, strXML);
                    break;
                default:
                    return;
            }
        }

        public void SetGeneralDLBtnEnabled(bool bEnable)
        {
            // Download and cancel buttons exist only on the general and fire alarm log views, and
            // each has its own setter.
            FREvLogGeneral.SetDLBtnEnabled(bEnable);
        }

        public void SetGeneralDLCancelBtnEnabled(bool bEnable)
        {
            FREvLogGeneral.SetDLCancelBtnEnabled(bEnable);
        }

        public void SetFireDLBtnEnabled(bool bEnable)
        {
            FREvLogFireAlarm.SetDLBtnEnabled(bEnable);
        }

        public void SetFireDLCancelBtnEnabled(bool bEnable)
        {
            FREvLogFireAlarm.SetDLCancelBtnEnabled(bEnable);
        }

        public void SetBurnToCDEnabled(bool bEnable)
        {
            // The burn-to-CD state is applied to both log views together.
            FREvLogGeneral.SetBurnToCDEnabled(bEnable);
            FREvLogFireAlarm.SetBurnToCDEnabled(bEnable);
        }

        /// <summary>
        /// Starts at 1270 and is replaced by SetWidth. The selection animations use it as the full
        /// width of the shown element.
        /// </summary>
        private double m_intSelectedWidth = val_width; // ウィンドウ幅に沿って変化させる値。
        /// <summary>
        /// 受け取ったウィンドウ幅に沿って、全体の幅を調整する
        /// </summary>
        /// <param name="width"></param>
        public void SetWidth(double width, bool vis)
        {
            // 選択しているElementの決定時に使う
            m_intSelectedWidth = width;
            // The width is stored even when not visible, so the next selection change still uses
            // it. The child views and grids are resized only when vis is true.
            if (!vis) { return; }

            FREvLogFireAlarm.SetWidth(m_intSelectedWidth);
            FREvLogGeneral.SetWidth(m_intSelectedWidth);
            FREvLogInterlock.SetWidth(m_intSelectedWidth);
            FRAlmState.SetWidth(m_intSelectedWidth);
            FRFaultState.SetWidth(m_intSelectedWidth);
            FRInterlockState.SetWidth(m_intSelectedWidth);
            // 現在のElementのwidthを更新する
            MakeAnimation(iLastSelectionID, m_intSelectedWidth);
            // Replaying both animations with the current selections as both old and new makes each
            // selected grid go from the new width to the new width. This applies the width within
            // 150 ms without changing the selection.
            MakeAnimationSub(iLastSelSubID, m_intSelectedWidth);
        }

        /// <summary>
        /// ウィンドウサイズ変更に伴い tableの高さ更新
        /// </summary>
        /// <param name="ht"></param>
        public void SetHeight(double ht)
        {
            // Example: ht 900 with grid1 rendered at 120 gives gridState a height of 900 − 120 −
            // 45 = 735.
            double height = ht - grid1.ActualHeight - 45.0;
            gridState.Height = height;
        }

        /// <summary>
        /// Window外部から、解像度の切替等でSearchpanelを閉じる必要のある時に使う
        /// </summary>
        public void CloseSearchWindow()
        {
            // Closes only when open, so an already-closed grid does not replay the shrink
            // animation; the search query is not reset.
            if (fShowFRSearch)
            {
                DisplaySearchGrid(false);
            }
        }

        #region BtnClick Helper

        private void B_Help_Click(object sender, RoutedEventArgs e)
        {
            // Forwards the button's own sender and args rather than this panel.
            if (onHelpClick != null)
            {
                onHelpClick(sender, e);
            }
        }
        #endregion
    }
}
