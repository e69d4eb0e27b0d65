/*
 * Hosts a set of setup panels in one window, shows one at a time, and passes their events on to
 * whoever owns the window. The selector control raises MyClick with a text, and UsrPanelVisibleChg
 * compares that text with the STR_ resource strings to choose which panel and which selector
 * border to show. In this class the current tab is read from the border Visibility properties on
 * UsrSetupSelecter, and the close, reset and submit handlers all branch on them. Before a tab
 * switch or a close, the current panel's change flag is checked, and opeMessageCheck asks the user
 * whether to run that panel's save routine. Closing hides the window rather than closing it, and
 * showing it again switches to the system tab through the same check.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CALRIVEX.control.GUI.Setup;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.Common;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// SetupWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SetupWindow : Window
    {
        #region 定数の宣言
        //---システム環境設定タブ---
        public string STR_SYSTEM = CALRIVEX.control.GUI.Setup.Properties.Resources.msg3001;
        //---モニタリング表示設定タブ---
        public string STR_MONITOR = CALRIVEX.control.GUI.Setup.Properties.Resources.msg3002;
        //---性能管理画面設定タブ---
        public string STR_PERFORM = CALRIVEX.control.GUI.Setup.Properties.Resources.msg3003;
        //---アラーム表示設定タブ---
        public string STR_ALARM = CALRIVEX.control.GUI.Setup.Properties.Resources.msg3004;
        //---アラーム一時抑止設定タブ---
        public string STR_SUSPEND = CALRIVEX.control.GUI.Setup.Properties.Resources.msg3005;
        //---マップメンテナンス設定タブ---
        public string STR_MAP = CALRIVEX.control.GUI.Setup.Properties.Resources.msg3110;
        //---App配信---
        public string STR_App = CALRIVEX.control.GUI.Setup.Properties.Resources.msg3117;
        //---顔照合連携機能設定タブ---
        public string STR_FACE = CALRIVEX.control.GUI.Setup.Properties.Resources.msg3132;
        //---いずれかの設定を変更し、[Submit]ボタンを押さずに設定画面を閉じようとした場合---
        private string STR_NOTICE_MESSAGE = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5032;
        /// <summary>
        /// Like the other STR_ fields, this is an instance field read from resources and compared
        /// with the text the selector sends, so a tab is shown only when that text is exactly
        /// equal.
        /// </summary>
        public string STR_LICENSE = CALRIVEX.control.GUI.Setup.Properties.Resources.msg3150;
        
        #endregion

        #region 変数の宣言
        
        /// <summary>
        /// 自分から親に指示
        /// 「設定」 -> 設定内容
        /// </summary>
        public event System.EventHandler<RecvArg> MySetRegistMes;
        /// <summary>
        /// 一時抑止時Visible変更
        /// </summary>
        public event System.EventHandler<RecvArg> SuspendVisible;
        /// <summary>
        /// 自分から親に指示
        /// 一時抑止設定からのアラーム内容を渡す
        /// </summary>
        public event System.EventHandler<RecvStructArg> AlmSuspend;
        /// <summary>
        /// 顔照合の認証システムログオン画面が要求
        /// </summary>
        public event System.EventHandler onForceLogout;

        /// <summary>
        /// Backing field for UserID; the setter copies it into four of the panels.
        /// </summary>
        private int _UserID;

        /// <summary>
        /// The constructor wires this to UsrLicenseSetter.onForceLogout. It passes the request on
        /// by raising this window's onForceLogout with a null sender and null arguments, so
        /// subscribers cannot rely on either.
        /// </summary>
        private void UsrFaceSetter_onForceLogout(object sender, EventArgs e)
        {
            if (onForceLogout != null)
            {
                onForceLogout(null, null);
            }
        }  
        #endregion 変数の宣言

        #region [プロパティの設定]
        /// <summary>
        /// UserID
        /// </summary>
        public int UserID
        {
            get { return _UserID; }
            set
            {
                // Each assignment pushes the new ID down at once, so setting UserID after
                // construction updates the system, monitor, performance and alarm panels; the
                // other panels get no ID here.
                _UserID = value;
                UsrSystemSetter.UserID = _UserID;
                UsrMonitorSetter.UserID = _UserID;
                UsrPerformSetter.UserID = _UserID;
                UsrAlarmSetter.UserID = _UserID;
            }
        }

		/// <summary>
		/// 顔照合アプリケーションパス_フォルダ選択ダイアログ表示判別.
		/// </summary>
		public bool FolderSelectDlgState
		{
			get
			{
				// Read-only view of the App panel's IsDialogVisible; nothing in this class sets
				// it.
				return this.UsrAppSetter.IsDialogVisible;
			}
		}
		#endregion [プロパティの設定]

		#region コンストラクタ
		public SetupWindow()
        {
            // InitializeComponent must run first, because it creates from the XAML every Usr
            // control used below.
            InitializeComponent();

            UsrSetupSelecter.MyClick += new EventHandler<RecvArg>(UsrSetupSelecter_MyClick);
            // The selector's suspend-visibility change and the suspend panel's MyClick both go to
            // the same handler, so either one raises SuspendVisible.
            UsrSetupSelecter.SuspendVisibleChg += new EventHandler<RecvArg>(UsrSuspendSetter_MyClick);

            // Setting changes from these panels all go through one handler and are raised again as
            // this window's MySetRegistMes, with the window as sender.
            UsrSystemSetter.MySetRegistMes += new EventHandler<RecvArg>(UsrSetter_MySetRegistMes);
            UsrMonitorSetter.MySetRegistMes += new EventHandler<RecvArg>(UsrSetter_MySetRegistMes);
            UsrPerformSetter.MySetRegistMes += new EventHandler<RecvArg>(UsrSetter_MySetRegistMes);
            UsrAlarmSetter.MySetRegistMes += new EventHandler<RecvArg>(UsrSetter_MySetRegistMes);

            UsrSuspendSetter.MyClick += new EventHandler<RecvArg>(UsrSuspendSetter_MyClick);
            UsrSuspendSetter.MySubmitClick += new EventHandler<RecvStructArg>(UsrSuspendSetter_MySubmitClick);

            UsrMapSetter.MySetRegistMes += new EventHandler<RecvArg>(UsrSetter_MySetRegistMes);

            UsrFaceSetter.MySetRegistMes += new EventHandler<RecvArg>(UsrSetter_MySetRegistMes);
            // The license panel's logout request is routed through UsrFaceSetter_onForceLogout.
            UsrLicenseSetter.onForceLogout += new System.EventHandler(UsrFaceSetter_onForceLogout);

            // Gives the App panel a reference to this window before anything is shown.
            UsrAppSetter.owner = this;
            // Starts on the system tab, running the same unsaved-change check as a user switch
            // against whichever border is visible at that moment.
            UsrPanelVisibleChg(STR_SYSTEM);
        }
        #endregion コンストラクタ

        #region アラーム一時抑止画面からのクリックイベント
        /// <summary>
        /// アラーム一時抑止画面からの 確定ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sta"></param>
        void UsrSuspendSetter_MySubmitClick(object sender, RecvStructArg sta)
        {
            // The window stays disabled after the suspend submit is handed to the parent.
            // UsrPanelVisibleChg enables it again the next time the system, monitor, performance,
            // alarm, face or license tab is shown, and that includes the system tab chosen each
            // time the window becomes visible.
            this.IsEnabled = false;    
            // The panel's structure argument is passed on unchanged with this window as sender; if
            // no one subscribes, nothing else happens, yet the window has already been disabled.
            if (AlmSuspend != null)
            {
                AlmSuspend(this, sta);
            }
        }
        #endregion アラーム一時抑止画面からのクリックイベント

        #region アラーム一時抑止画面からの変更イベント
        /// <summary>
        /// 各設定内容が変わった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cla"></param>
        void UsrSuspendSetter_MyClick(object sender, RecvArg cla)
        {
            if (SuspendVisible != null)
            {
                // Passes the argument through untouched; this handler serves both the selector and
                // the suspend panel.
                SuspendVisible(this, cla);
            }            
        }
        #endregion アラーム一時抑止画面からの変更イベント

        #region 一時抑止一覧情報を追加する
        public void SetupWindow_SuspendAddList(ClsAlarm myAlarm)
        {
            // Lets the owner add an alarm to the suspend panel's list without reaching into the
            // panel.
            UsrSuspendSetter.AddAlarmList(myAlarm);
        }
        #endregion 一時抑止一覧情報を追加する

        #region 設定セレクター画面からの変更イベント
        /// <summary>
        /// 自分から親に指示
        /// 「設定」 -> 設定内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cla"></param>
        void UsrSetter_MySetRegistMes(object sender, RecvArg cla)
        {
            // The null check makes a change from a panel do nothing when no parent has subscribed.
            if(MySetRegistMes != null)
            {
                // Subscribers see this window as the sender, not the panel that raised the change.
                MySetRegistMes(this, cla);
            }
        }
        #endregion 設定セレクター画面からの変更イベント

        #region 各禁止設定画面の選択イベント
        /// <summary>
        /// 各禁止設定画面の選択イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UsrSetupSelecter_MyClick(object sender, RecvArg e)
        {
            // MyMes carries the tab text, which must equal one of the STR_ fields for any panel to
            // be shown.
            UsrPanelVisibleChg(e.MyMes);
        }
        #endregion 各禁止設定画面の選択イベント

        /// <summary>
        /// Runs the same close path as the close button and Escape.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            opeClose();
        }

        private void ViewGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape in ViewGrid, when the key event reaches this handler, runs the close path.
            if (e.Key == Key.Escape)
            {
                opeClose();
            }
        }

        #region Close動作
        /// <summary>
        /// Offers to save the current tab's pending changes, then hides the window. Unlike a tab
        /// switch, answering No does not stop the close. The change flag is cleared either way, so
        /// this window stops tracking the edits. The App and license tabs have no branch here, so
        /// the window hides from them without a prompt.
        /// </summary>
        private void opeClose()
        {
            //システム環境設定画面
            if (UsrSetupSelecter.SysBorderVisible == Visibility.Visible)
            {
                if (UsrSystemSetter.blnAllChgFlg)
                {
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    // Yes runs the panel's own save routine; any other answer falls through to the
                    // flag reset below.
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrSystemSetter.opeRegData();
                    }
                }
                // Cleared whether or not the user saved, so the same edits do not trigger a second
                // prompt when the window is shown again.
                UsrSystemSetter.blnAllChgFlg = false;
            }
            //モニタリング表示設定
            else if (UsrSetupSelecter.MonBorderVisible == Visibility.Visible)
            {
                if (UsrMonitorSetter.blnAllChgFlg)
                {
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrMonitorSetter.opeRegData();
                    }
                }
                UsrMonitorSetter.blnAllChgFlg = false;
            }
            //性能管理画面設定タブ
            else if (UsrSetupSelecter.PerfBorderVisible == Visibility.Visible)
            {
                if (UsrPerformSetter.blnAllChgFlg)
                {
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrPerformSetter.opeRegData();
                    }
                }
                UsrPerformSetter.blnAllChgFlg = false;
            }
            //アラーム表示設定タブ
            else if (UsrSetupSelecter.AlmBorderVisible == Visibility.Visible)
            {
                if (UsrAlarmSetter.blnAllChgFlg)
                {
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrAlarmSetter.opeRegData();
                    }
                }
                UsrAlarmSetter.blnAllChgFlg = false;
            }
            //アラーム一時抑止設定タブ
            else if (UsrSetupSelecter.SuspBorderVisible == Visibility.Visible)
            {
                // The suspend panel keeps its own flag and submits through opeSubmitSuspendData
                // instead of opeRegData.
                if (UsrSuspendSetter.BlnChgSuspendFlg)
                {
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrSuspendSetter.opeSubmitSuspendData();
                    }
                }
                UsrSuspendSetter.BlnChgSuspendFlg = false;
            }
            //マップメンテナンス設定タブ
            else if (UsrSetupSelecter.MapBorderVisible == Visibility.Visible)
            {
                if (UsrMapSetter.blnAllChgFlg)
                {
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrMapSetter.opeRegData();
                    }
                }
                UsrMapSetter.blnAllChgFlg = false;
            }
            //顔照合連携機能設定タブ
            else if (UsrSetupSelecter.FaceBorderVisible == Visibility.Visible)
            {
                if (UsrFaceSetter.AllChgFlg)
                {
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrFaceSetter.OpeRegData();
                    }
                }
                UsrFaceSetter.AllChgFlg = false;
            }

            // Runs before hiding on every tab, whichever branch was taken above.
            UsrFaceSetter.CloseLicense();
            // Hide keeps this window instance alive; showing it again raises IsVisibleChanged,
            // which switches back to the system tab.
            Hide();
        }
        #endregion Close動作

        #region [共通メッセージボックス]
        /// <summary>
        /// 共通メッセージボックスを表示する。
        /// </summary>
        /// <param name="strMessage">メッセージ</param>
        /// <returns>ユーザアクション</returns>
        private MessageBoxResult opeMessageCheck(string strMessage)
        {
            //メッセージ書く場所
            string pushButtonYes = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5033;
            // The Yes label also serves as the result key, because the dialog's isPushButton is
            // compared with its text.
            string pushButtonNo = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5034;
            msgDialog pMsg = new msgDialog(iconSelect.Warning, pushButtonYes, null, pushButtonNo, strMessage);
			// Setting Owner ties the modal dialog to this window.
			pMsg.Owner = this;
            pMsg.ShowDialog();
            // Only an exact match with the Yes label gives Yes; any other value returns No, so
            // callers treat everything but Yes as a refusal.
            if (pMsg.isPushButton == pushButtonYes)
            {
                return MessageBoxResult.Yes;
            }
            return MessageBoxResult.No;        
        }

        #endregion

        #region [パネルの表示変更機能]

        /// <summary>
        /// パネルの表示変更機能 
        /// </summary>
        /// <param name="MyMes">表示名称</param>
        private void UsrPanelVisibleChg(string MyMes)
        {
            //全画面の更新状態チェック
            //システム環境設定タブ
            if (UsrSetupSelecter.SysBorderVisible == Visibility.Visible)
            {
                // The first stage guards the tab being left: if its panel has unsaved changes, the
                // user must agree to save them or the switch is dropped. Only one branch runs,
                // chosen by which selector border is visible now. Example: on the monitor tab with
                // blnAllChgFlg true, clicking the alarm tab shows the prompt. Yes calls
                // UsrMonitorSetter.opeRegData and goes on to show the alarm panel. No returns, and
                // the monitor panel stays.
                if (UsrSystemSetter.blnAllChgFlg)
                {
                    //「システム環境設定画面」で、「他の禁止設定画面」に切り替える
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        // Unlike opeClose, this method does not clear the change flag after
                        // saving.
                        UsrSystemSetter.opeRegData();
                    }
                    else
                    {
                        // Returning here skips the hide-all step, so the current border, the panel
                        // and its flag stay as they were.
                        return;
                    }
                }
            }
            //モニタリング表示設定
            else if (UsrSetupSelecter.MonBorderVisible == Visibility.Visible)
            {
                if (UsrMonitorSetter.blnAllChgFlg)
                {
                    //「モニタリング表示設定画面」で、「他の禁止設定画面」に切り替える
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrMonitorSetter.opeRegData();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            //性能管理画面設定タブ
            else if (UsrSetupSelecter.PerfBorderVisible == Visibility.Visible)
            {
                if (UsrPerformSetter.blnAllChgFlg)
                {
                    //「性能管理画面設定画面」で、「他の禁止設定画面」に切り替える
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrPerformSetter.opeRegData();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            //アラーム表示設定タブ
            else if (UsrSetupSelecter.AlmBorderVisible == Visibility.Visible)
            {
                if (UsrAlarmSetter.blnAllChgFlg)
                {
                    //「アラーム表示設定画面」で、「他の禁止設定画面」に切り替える
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrAlarmSetter.opeRegData();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            //アラーム一時抑止設定タブ
            else if (UsrSetupSelecter.SuspBorderVisible == Visibility.Visible)
            {
                if (UsrSuspendSetter.BlnChgSuspendFlg)
                {
                    //「アラーム一時抑止設定画面」で、「他の禁止設定画面」に切り替える
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrSuspendSetter.opeSubmitSuspendData();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            //マップメンテナンス設定タブ
            else if (UsrSetupSelecter.MapBorderVisible == Visibility.Visible)
            {
                if (UsrMapSetter.blnAllChgFlg)
                {
                    //「マップメンテナンス設定画面」で、「他の禁止設定画面」に切り替える
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrMapSetter.opeRegData();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            //顔照合連携機能設定タブ
            else if (UsrSetupSelecter.FaceBorderVisible == Visibility.Visible)
            {
                if (UsrFaceSetter.AllChgFlg)
                {
                    //「顔照合連携機能設定画面」で、「他の禁止設定画面」に切り替える
                    //メッセージ書く場所
                    MessageBoxResult result = opeMessageCheck(STR_NOTICE_MESSAGE);
                    if (result == MessageBoxResult.Yes)
                    {
                        UsrFaceSetter.OpeRegData();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            
            //選択した設定のみ表示する。
            UsrSystemSetter.Visibility      = Visibility.Hidden;
            // Every panel and border is hidden before the chosen one is shown, so at most one of
            // each stays visible; if MyMes matches no STR_ field, they all stay hidden.
            UsrMonitorSetter.Visibility     = Visibility.Hidden;
            UsrPerformSetter.Visibility     = Visibility.Hidden;
            UsrAlarmSetter.Visibility       = Visibility.Hidden;
            UsrSuspendSetter.Visibility     = Visibility.Hidden;
            UsrMapSetter.Visibility         = Visibility.Hidden;
            UsrAppSetter.Visibility         = Visibility.Hidden;
            UsrFaceSetter.Visibility        = Visibility.Hidden;
            UsrLicenseSetter.Visibility = Visibility.Hidden;

            // Hiding the borders also changes the state that the close, reset and submit handlers
            // read to find the current tab.
            UsrSetupSelecter.SysBorderVisible = Visibility.Hidden;
            UsrSetupSelecter.MonBorderVisible = Visibility.Hidden;
            UsrSetupSelecter.PerfBorderVisible = Visibility.Hidden;
            UsrSetupSelecter.AlmBorderVisible = Visibility.Hidden;
            UsrSetupSelecter.SuspBorderVisible = Visibility.Hidden;
            UsrSetupSelecter.MapBorderVisible = Visibility.Hidden;
            UsrSetupSelecter.AppBorderVisible = Visibility.Hidden;
            UsrSetupSelecter.FaceBorderVisible = Visibility.Hidden;
            UsrSetupSelecter.LicenseBorderVisible = Visibility.Hidden;

            //---システム環境設定タブの場合---
            if (MyMes == STR_SYSTEM)
            {
                // Besides showing the panel, the system tab calls hideLableDownload each time it
                // is shown.
                UsrSystemSetter.Visibility = Visibility.Visible;
                UsrSetupSelecter.SysBorderVisible = Visibility.Visible;
                UsrSystemSetter.hideLableDownload();
                // Enables the window again if a suspend submit disabled it; the suspend, map and
                // App branches below leave IsEnabled as it is.
                if (this.IsEnabled == false)
                {
                    this.IsEnabled = true;
                }
            }
            //---モニタリング表示設定タブの場合---
            else if (MyMes == STR_MONITOR)
            {
                UsrMonitorSetter.Visibility = Visibility.Visible;
                UsrSetupSelecter.MonBorderVisible = Visibility.Visible;
                if (this.IsEnabled == false)
                {
                    this.IsEnabled = true;
                }
            }
            //---性能管理画面設定タブの場合---
            else if (MyMes == STR_PERFORM)
            {
                UsrPerformSetter.Visibility = Visibility.Visible;
                UsrSetupSelecter.PerfBorderVisible = Visibility.Visible;
                if (this.IsEnabled == false)
                {
                    this.IsEnabled = true;
                }
            }
            //---アラーム表示設定タブの場合---
            else if (MyMes == STR_ALARM)
            {
                UsrAlarmSetter.Visibility = Visibility.Visible;
                UsrSetupSelecter.AlmBorderVisible = Visibility.Visible;
                if (this.IsEnabled == false)
                {
                    this.IsEnabled = true;
                }
            }
            //---アラーム一時抑止設定タブの場合---
            else if (MyMes == STR_SUSPEND)
            {
                // IsEnabled is not touched here, so a window disabled by a suspend submit stays
                // disabled while the suspend tab is shown.
                UsrSuspendSetter.Visibility = Visibility.Visible;
                UsrSetupSelecter.SuspBorderVisible = Visibility.Visible;
            }
            //---マップメンテナンス設定タブの場合---
            else if (MyMes == STR_MAP)
            {
                UsrMapSetter.Visibility = Visibility.Visible;
                UsrSetupSelecter.MapBorderVisible = Visibility.Visible;
            }
            //---App配信設定タブの場合---
            else if (MyMes == STR_App)
            {
                // The first stage has no change-flag check for the App tab, so leaving it never
                // prompts.
                UsrAppSetter.Visibility = Visibility.Visible;
                UsrSetupSelecter.AppBorderVisible = Visibility.Visible;
            }
            //---顔照合連携機能設定タブの場合---
            else if (MyMes == STR_FACE)
            {
                UsrFaceSetter.Visibility = Visibility.Visible;
                UsrSetupSelecter.FaceBorderVisible = Visibility.Visible;
                if (this.IsEnabled == false)
                {
                    this.IsEnabled = true;
                }
            }
            //---ライセンス設定タブの場合---
            else if (MyMes == STR_LICENSE)
            {
                // The license tab likewise has no change flag checked in the first stage.
                UsrLicenseSetter.Visibility = Visibility.Visible;
                UsrSetupSelecter.LicenseBorderVisible = Visibility.Visible;
                if (this.IsEnabled == false)
                {
                    this.IsEnabled = true;
                }
            }
        }
        #endregion [パネルの表示変更機能]
        
        /// <summary>
        /// 画面の可視が切り替った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible is handled; hiding does nothing here.
            if (this.IsVisible == true)
            {
                // Activate brings the window to the front, and Focus is called only if the window
                // still lacks focus.
                this.Activate();
                //非アクティブの状態をアクティブにしたい時に使用
                if (this.IsFocused == false)
                {
                    this.Focus();
                }

                // Each time the window is shown it switches to the system tab, which also enables
                // it again unless the user refuses the change prompt for the tab left open.
                UsrPanelVisibleChg(STR_SYSTEM);
            }
        }

        /// <summary>
        /// ×ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            //[Alt] + [F4]押下
            if (Keyboard.IsKeyDown(Key.F4) && Keyboard.Modifiers.Equals(ModifierKeys.Alt))
            {
                // Only Alt+F4, with Alt as the sole modifier, is caught here: the close is
                // cancelled and opeClose hides the window instead. Any other close request is not
                // cancelled by this handler.
                e.Cancel = true;
                //終了処理
                opeClose();
            }
        }

        /// <summary>
        /// ウィンドウ サイズ変更後イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Sizes the selector to column 0 and row 1 of ViewGrid, less its margin on both sides;
            // for example, a column 220 wide with a left margin of 10 gives a width of 220 − 2 ×
            // 10 = 200.
            UsrSetupSelecter.Width = ViewGrid.ColumnDefinitions[0].ActualWidth - UsrSetupSelecter.Margin.Left * 2;

            UsrSetupSelecter.Height = ViewGrid.RowDefinitions[1].ActualHeight - UsrSetupSelecter.Margin.Top * 2;
            // Each setter panel fills column 1 and row 1, less its own top margin. Eight panels
            // are sized here, and UsrMapSetter is not one of them.
            UsrSystemSetter.Width = ViewGrid.ColumnDefinitions[1].ActualWidth;
            UsrSystemSetter.Height = ViewGrid.RowDefinitions[1].ActualHeight - UsrSystemSetter.Margin.Top;

            UsrMonitorSetter.Width = ViewGrid.ColumnDefinitions[1].ActualWidth;
            UsrMonitorSetter.Height = ViewGrid.RowDefinitions[1].ActualHeight - UsrMonitorSetter.Margin.Top;

            UsrPerformSetter.Width = ViewGrid.ColumnDefinitions[1].ActualWidth;
            UsrPerformSetter.Height = ViewGrid.RowDefinitions[1].ActualHeight - UsrPerformSetter.Margin.Top;

            UsrAlarmSetter.Width = ViewGrid.ColumnDefinitions[1].ActualWidth;
            UsrAlarmSetter.Height = ViewGrid.RowDefinitions[1].ActualHeight - UsrAlarmSetter.Margin.Top;

            UsrSuspendSetter.Width = ViewGrid.ColumnDefinitions[1].ActualWidth;
            UsrSuspendSetter.Height = ViewGrid.RowDefinitions[1].ActualHeight - UsrSuspendSetter.Margin.Top;

            UsrAppSetter.Width = ViewGrid.ColumnDefinitions[1].ActualWidth;
            UsrAppSetter.Height = ViewGrid.RowDefinitions[1].ActualHeight - UsrAppSetter.Margin.Top;

            UsrFaceSetter.Width = ViewGrid.ColumnDefinitions[1].ActualWidth;
            UsrFaceSetter.Height = ViewGrid.RowDefinitions[1].ActualHeight - UsrFaceSetter.Margin.Top;

            UsrLicenseSetter.Width = ViewGrid.ColumnDefinitions[1].ActualWidth;
            UsrLicenseSetter.Height = ViewGrid.RowDefinitions[1].ActualHeight - UsrLicenseSetter.Margin.Top;
        }

        /// <summary>
        /// 初期化ボタン押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            //---システム環境設定タブ---
            if (UsrSetupSelecter.SysBorderVisible == Visibility.Visible)
            {
                // Reset goes only to the panel whose selector border is visible; the license tab
                // has no branch, so the button does nothing there.
                UsrSystemSetter.SysResetClick();
            }
            //---モニタリング表示設定タブ---
            else if (UsrSetupSelecter.MonBorderVisible == Visibility.Visible)
            {
                UsrMonitorSetter.MonResetClick();
            }
            //---性能管理画面設定タブ---
            else if (UsrSetupSelecter.PerfBorderVisible == Visibility.Visible)
            {
                UsrPerformSetter.PerfResetClick();
            }
            //---アラーム表示設定タブ---
            else if (UsrSetupSelecter.AlmBorderVisible == Visibility.Visible)
            {
                UsrAlarmSetter.AlmResetClick();
            }
            //---アラーム一時抑止設定タブ---
            else if (UsrSetupSelecter.SuspBorderVisible == Visibility.Visible)
            {
                UsrSuspendSetter.SuspResetClick();
            }
            //---マップメンテナンス設定タブ---
            else if (UsrSetupSelecter.MapBorderVisible == Visibility.Visible)
            {
                UsrMapSetter.MapResetClick();
            }
            //---顔照合App配信設定タブ---
            else if (UsrSetupSelecter.AppBorderVisible == Visibility.Visible)
            {
                // The App panel resets through ResetAllChkBox instead of a method named for the
                // tab.
                UsrAppSetter.ResetAllChkBox();
            }
            //---顔照合連携機能設定タブ---
            else if (UsrSetupSelecter.FaceBorderVisible == Visibility.Visible)
            {
                UsrFaceSetter.FaceResetClick();
            }
        }

        /// <summary>
        /// submitボタン押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            // A dialog is shown modally first, but its result is never read, so the submit below
            // runs whichever button is pressed.
            string strMessage = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5162;
            string msgYes = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5161;
            msgDialog pMsg = new msgDialog(iconSelect.Warning, null, strMessage, null, msgYes);
            pMsg.Owner = this;
            pMsg.ShowDialog();

            //---システム環境設定タブ---
            if (UsrSetupSelecter.SysBorderVisible == Visibility.Visible)
            {
                // The dispatch is the same as in btnReset_Click, except that the App tab has no
                // submit branch; on the App and license tabs only the dialog appears.
                UsrSystemSetter.SysSubmitClick();
            }
            //---モニタリング表示設定タブ---
            else if (UsrSetupSelecter.MonBorderVisible == Visibility.Visible)
            {
                UsrMonitorSetter.MonSubmitClick();
            }
            //---性能管理画面設定タブ---
            else if (UsrSetupSelecter.PerfBorderVisible == Visibility.Visible)
            {
                UsrPerformSetter.PerfSubmitClick();
            }
            //---アラーム表示設定タブ---
            else if (UsrSetupSelecter.AlmBorderVisible == Visibility.Visible)
            {
                UsrAlarmSetter.AlmSubmitClick();
            }
            //---アラーム一時抑止設定タブ---
            else if (UsrSetupSelecter.SuspBorderVisible == Visibility.Visible)
            {
                UsrSuspendSetter.SuspSubmitClick();
            }
            //---マップメンテナンス設定タブ---
            else if (UsrSetupSelecter.MapBorderVisible == Visibility.Visible)
            {
                UsrMapSetter.MapSubmitClick();
            }
            //---顔照合連携機能設定タブ---
            else if (UsrSetupSelecter.FaceBorderVisible == Visibility.Visible)
            {
                UsrFaceSetter.FaceSubmitClick();
            }
        }

        /// <summary>
        /// closeボタン押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Runs the same close path as Escape and button1.
            opeClose();
        }
    }
}
