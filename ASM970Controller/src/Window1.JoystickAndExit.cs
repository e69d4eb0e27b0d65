/*
 * Handles the main window's hardware controller input, XML server setup, lower-panel mode
 * switching and the logout and exit sequences. Joystick and key events from m_cu950 are forwarded
 * to m_mpu through this window's dispatcher as CameraControl, AlarmCameraControl, MonitorSelect or
 * CameraSelect calls. NormalLogout, ForceLogout, NormalExit and ForceExit set up the shared dialog
 * ls with an event type, hide this window, show ls and run Endproc. Endproc logs off and saves the
 * panel and window modes. When ls reports OK, ls_onOKClick uses the stored event type to either
 * return to login or shut the application down.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


using Lib_XML = CALRIVEX.Lib.XML;            // --[20081106 XMLサーバ新開発対応]--
using iconSelect = CALRIVEX.Lib.Common.iconSelect;            // --[20090326]--
using System.Runtime.Remoting.Messaging;
using System.Security.AccessControl;
using SX850Lib;

//--[00010 20150417 Lib.人物照合 認識結果ブラフ優先処理]--


namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Window1.xaml の相互作用ロジック
    /// </summary>
    public partial class Window1
    {
        #region ジョイスティック・キーボード制御

        /// <summary>
        /// アーム操作SI850制御
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Cu950JoystickEventArgs e</param>
        private void m_cu950_JoystickMove(object sender, Lib.Cu950.Cu950JoystickEventArgs e)
        {
            // Joystick input goes to exactly one target: the fisheye-crop handler when it is
            // available, otherwise a single CameraControl or AlarmCameraControl call on m_mpu with
            // pan, tilt and zoom cast to Int16.
            OutputLog.OutputLog("[EVENT]m_cu950_JoystickMove", CALRIVEX.Lib.WriteLog.LogLevel.Information);

            // This check comes first, so while fisheye-crop control is available no device call or
            // CALL log is made for joystick moves.
            if (this.m_Ipanel.AvailableFisheyeCropCameraControl)
            {
                this.opeFisheyeCropCameraControl(e.Pan, e.Tilt, (Int16)e.Zoom);
                e = null;
                return;
            }


            //--[↓ 20090305 多画面（警報時CTRL中の重複処理）]--
            if (this.m_selectAlarmID != 0)
            {
                //--[20100201 警報カメラの操作処理変更]--
                if (Rpanel.seachAlmState(m_selectAlarmID) == 3)
                {
                    // An alarm is selected here. When its state from Rpanel.seachAlmState is 3,
                    // the move goes through AlarmCameraControl; any other state falls back to
                    // plain CameraControl with the same arguments. Going by the log text, the
                    // argument order is type, tilt, pan, focus, zoom, iris.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                    {
                        ((SX850Lib.ICOSX850Disp3)m_mpu).AlarmCameraControl(0, (Int16)e.Tilt, (Int16)e.Pan, 1000, (Int16)e.Zoom, 0);
                    }));
                    // Dispatcher.Invoke runs the device call on this window's UI thread and waits
                    // for it, so this log line is written only after the call returns.
                    OutputLog.OutputLog("[CALL]AlarmCameraControl [CType:0][tilt:" + ((Int16)e.Tilt).ToString() + "][pan:" + ((Int16)e.Pan).ToString() + "][focus:1000][zoom:" + ((Int16)e.Zoom).ToString() + "][iris:0]");
                }
                else
                {
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                    {
                        ((SX850Lib.ICOSX850Disp3)m_mpu).CameraControl(0, (Int16)e.Tilt, (Int16)e.Pan, 1000, (Int16)e.Zoom, 0);
                    }));
                    OutputLog.OutputLog("[CALL]CameraControl [CType:0][tilt:" + ((Int16)e.Tilt).ToString() + "][pan:" + ((Int16)e.Pan).ToString() + "][focus:1000][zoom:" + ((Int16)e.Zoom).ToString() + "][iris:0]");
                }
            }
            else
            {
                // With no alarm selected, the move always uses CameraControl.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                {
                    ((SX850Lib.ICOSX850Disp3)m_mpu).CameraControl(0, (Int16)e.Tilt, (Int16)e.Pan, 1000, (Int16)e.Zoom, 0);
                }));
                OutputLog.OutputLog("[CALL]CameraControl [CType:0][tilt:" + ((Int16)e.Tilt).ToString() + "][pan:" + ((Int16)e.Pan).ToString() + "][focus:1000][zoom:" + ((Int16)e.Zoom).ToString() + "][iris:0]");
            }


            // Assigning null only affects the local parameter; the event sender's argument object
            // is unchanged.
            e = null;

            return;
        }

        /// <summary>
        /// カメラ制御SI850制御
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Cu950KeyEventArgsEX e</param>
        private void m_cu950_KeyDownEX(object sender, Lib.Cu950.Cu950KeyEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]m_cu950_KeyDownEX", CALRIVEX.Lib.WriteLog.LogLevel.Information);

            // The zoom and iris commands sent on key-down are matched in m_cu950_KeyUpEX, which
            // sends the same call with the varied slot set back to 0.
            switch (e.Code)
            {
                // Going by the log labels, zoom keys vary the fourth argument (logged as focus):
                // ZoomTele passes -1 and ZoomWide passes 1, while zoom stays fixed at 1000.
                case Lib.Cu950.Cu950Function.ZoomTele:
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                    {
                        ((SX850Lib.ICOSX850Disp3)m_mpu).CameraControl(0, 0, 0, -1, 1000, 0);
                    }));
                    OutputLog.OutputLog("[CALL]CameraControl [CType:0][tilt:0][pan:0][focus:-1][zoom:1000][iris:0]");
                    break;

                case Lib.Cu950.Cu950Function.ZoomWide:
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                    {
                        ((SX850Lib.ICOSX850Disp3)m_mpu).CameraControl(0, 0, 0, 1, 1000, 0);
                    }));
                    OutputLog.OutputLog("[CALL]CameraControl [CType:0][tilt:0][pan:0][focus:1][zoom:1000][iris:0]");
                    break;

                // Iris keys vary only the last argument: 1 for IrisOpen and -1 for IrisClose. Keys
                // not listed in this switch send nothing.
                case Lib.Cu950.Cu950Function.IrisOpen:
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                    {
                        ((SX850Lib.ICOSX850Disp3)m_mpu).CameraControl(0, 0, 0, 1000, 1000, 1);
                    }));
                    OutputLog.OutputLog("[MPU_CALL]CameraControl [CType:0][tilt:0][pan:0][focus:1000][zoom:1000][iris:1]");
                    break;

                case Lib.Cu950.Cu950Function.IrisClose:
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                    {
                        ((SX850Lib.ICOSX850Disp3)m_mpu).CameraControl(0, 0, 0, 1000, 1000, -1);
                    }));
                    OutputLog.OutputLog("[MPU_CALL]CameraControl [CType:0][tilt:0][pan:0][focus:1000][zoom:1000][iris:-1]");
                    break;
            }

            e = null;

			return;

		}

        /// <summary>
        /// モニター選択SI850制御
        /// カメラ選択SI850制御
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Cu950KeyEventArgsEX e</param>
        private void m_cu950_KeyPressEX(object sender, Lib.Cu950.Cu950KeyEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]m_cu950_KeyPressEX e.Code[" + e.Code.ToString() + "]", CALRIVEX.Lib.WriteLog.LogLevel.Information);

            // Unlike key-down, this handler covers focus, monitor selection and camera selection,
            // each with a single call per event.
            switch (e.Code)
            {
                // FocusTele puts 999 in the last (iris) slot, whereas FocusWide below puts 999 in
                // the fourth (focus) slot and 0 in iris.
                case Lib.Cu950.Cu950Function.FocusTele:
                    //== ↓20090213 ミラーカメラ ==

					this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
					{
                        ((SX850Lib.ICOSX850Disp3)m_mpu).CameraControl(0, 0, 0, 1000, 1000, 999);
                    }));
					OutputLog.OutputLog("[MPU_CALL]CameraControl [CType:0][tilt:0][pan:0][focus:1000][zoom:1000][iris:999]");


					//== ↑20090213 ==
					break;

				// The enum's default value shares the FocusWide branch, so an event whose Code was
				// never set still sends the FocusWide command.
				case default(Lib.Cu950.Cu950Function):
				case Lib.Cu950.Cu950Function.FocusWide:
					//== ↓20090213 ミラーカメラ ==

					this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
					{
                        ((SX850Lib.ICOSX850Disp3)m_mpu).CameraControl(0, 0, 0, 999, 1000, 0);
                    }));
					OutputLog.OutputLog("[MPU_CALL]CameraControl [CType:0][tilt:0][pan:0][focus:999][zoom:1000][iris:0]");


					//== ↑20090213 ==
					break;

				// e.Number is cast to Int16 and passed as the monitor ID with select mode 0.
				case Lib.Cu950.Cu950Function.MonitorSelect://モニター選択
					this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
					{
                        ((SX850Lib.ICOSX850Disp3)m_mpu).MonitorSelect(0, (Int16)e.Number);
                    }));
					OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0][MonitorID:" + ((Int16)e.Number).ToString() + "]");

					break;

				// When GlobalCamNumbering is "1", the number encodes both unit and camera. Any
				// other setting passes the number whole as the camera ID under unit 0.
				case Lib.Cu950.Cu950Function.CameraRemoteSelect://カメラ選択
					//カメラ番号の変更
					if (m_XMLs.GlobalCamNumbering.Equals("1"))
					{
						// D7 left-pads with zeros to seven digits. For example, 312345 becomes
						// "0312345", which gives unit "03" = 3 and camera "12345" = 12345. A
						// number longer than seven digits keeps its full length, so its first two
						// digits form the unit and only the next five form the camera.
						string strnumberingnumber = e.Number.ToString("D7");

						string strUnitID = strnumberingnumber.Substring(0, 2);
						string strCameraID = strnumberingnumber.Substring(2, 5);

						Int16 intUnitID = 0;
						Int32 intCameraID = 0;

						if (Int16.TryParse(strUnitID, out intUnitID))
						{
							// Units above 64 are dropped silently, with no device call and no log.
							if (intUnitID <= 64)
							{
								if (Int32.TryParse(strCameraID, out intCameraID))
								{
									this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
									{
                                        ((SX850Lib.ICOSX850Disp3)m_mpu).CameraSelect(0, intUnitID, intCameraID);
                                    }));

									OutputLog.OutputLog("[MPU_CALL]CameraSelect [SelectMode:0][UnitID:" + intUnitID.ToString() + "][CameraID:" + intCameraID.ToString() + "]");
								}
							}
						}
					}
					else
					{
						// In this branch the log call sits inside the delegate, so it runs on the
						// UI thread as part of the dispatched work.
						this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
						{
                            ((SX850Lib.ICOSX850Disp3)m_mpu).CameraSelect(0, 0, (Int32)e.Number);
                            OutputLog.OutputLog("[MPU_CALL]CameraSelect [SelectMode:0][UnitID:0][CameraID:" + ((Int32)e.Number).ToString() + "]");
                        }));
					}
					break;
			}

			e = null;

			return;
		}

		/// <summary>
		/// カメラ制御SI850制御
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">Cu950KeyEventArgsEX e</param>
		private void m_cu950_KeyUpEX(object sender, Lib.Cu950.Cu950KeyEventArgs e)
		{
			OutputLog.OutputLog("[EVENT]m_cu950_KeyUpEX", CALRIVEX.Lib.WriteLog.LogLevel.Information);

			// Key-up undoes what key-down sent: zoom keys reset the focus slot to 0 and iris keys
			// reset the iris slot to 0. Other keys send nothing.
			switch (e.Code)
			{
				case Lib.Cu950.Cu950Function.ZoomTele:
				case Lib.Cu950.Cu950Function.ZoomWide:
					this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
						{
                            ((SX850Lib.ICOSX850Disp3)m_mpu).CameraControl(0, 0, 0, 0, 1000, 0);
                        }));
					OutputLog.OutputLog("[MPU_CALL]CameraControl [CType:0][tilt:0][pan:0][focus:0][zoom:1000][iris:0]");
					break;

				case Lib.Cu950.Cu950Function.IrisOpen:
				case Lib.Cu950.Cu950Function.IrisClose:
					this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
					{
                        ((SX850Lib.ICOSX850Disp3)m_mpu).CameraControl(0, 0, 0, 1000, 1000, 0);
                    }));
					OutputLog.OutputLog("[MPU_CALL]CameraControl [CType:0][tilt:0][pan:0][focus:1000][zoom:1000][iris:0]");
					break;
			}

			e = null;

			return;
		}

		#endregion

		#region XMLサーバ操作

		//---------------------
		//XMLサーバ初期化
		//---------------------
		private void XMLServerSetup()
		{
			// Reads m_mpu's remote address and controller ID, so m_mpu must be connected first. It
			// replaces any earlier m_XMLs instance.
			OutputLog.OutputLog("[CALL]XMLServerSetup", CALRIVEX.Lib.WriteLog.LogLevel.Information);

			m_XMLs = new CALRIVEX.Lib.XML.XMLServerInfo();
			m_XMLs.IpAddr = m_mpu.IPRemoteAddress;
			// The port is fixed at 9090; only the address follows the device connection, as
			// XMLServerRecover updates it.
			m_XMLs.PortNo = 9090;
			// --[アカウント不正過剰試行防止対応]--
			m_XMLs.UserID = UserID.ToString(System.Globalization.CultureInfo.InvariantCulture);
			m_XMLs.ControllerID = m_mpu.ControllerID;
			m_XMLs.makePathXMLFiles();
			// A database update notification forces a logout through m_XMLs_onDBupdate.
			m_XMLs.onDBupdate += new EventHandler(m_XMLs_onDBupdate);

			// Calls DeleteStructureList(9, 0, i) for every i from 1 to 64 inclusive.
			for (int i = 1; i <= 64; i++)
			{
				m_XMLs.DeleteStructureList(9, 0, i);
			}
		}

		private void m_XMLs_onDBupdate(object sender, EventArgs e)
		{
			OutputLog.OutputLog("[EVENT]m_XMLs_onDBupdate", CALRIVEX.Lib.WriteLog.LogLevel.Information);

			// The registry flag is written before ForceLogout, so it is set even when ls is
			// already showing and ForceLogout does nothing.
			setForceLoginFlgToRegistry("1");

			ForceLogout(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5064);
		}

		/// <summary>
		/// Re-points the XML server only when it exists and its stored address differs from the
		/// device's current one. An equal address or a null m_XMLs leaves everything untouched.
		/// </summary>
		private void XMLServerRecover()
		{
			if (m_XMLs != null && m_XMLs.IpAddr != m_mpu.IPRemoteAddress)
			{
				m_XMLs.IpAddr = m_mpu.IPRemoteAddress;
				m_XMLs.recoverServerInfo();
				m_XMLs.recoverPathXMLFiles();
			}

		}
		#endregion

		#region STモード切り替え

		//--------------------
		//オープンモードの変更
		//--------------------
		private void ShowCTMode(int mode)
		{
			// Switches which lower panels are shown for modes 0 to 6; any other mode only performs
			// the window closing below. Mode 6 hides every panel, including Rpanel and the three
			// result lists, and is the only mode that leaves m_frmFm and falm open.
			OutputLog.OutputLog("[CALL]ShowCTMode mode [" + mode.ToString() + "]", CALRIVEX.Lib.WriteLog.LogLevel.Information);

            // --[20090316 遠隔検索対応]--
            if (mode != 6) { 
                // m_frmFm is closed only while m_blnFaceWindow is false. falm is closed for every
                // mode except 6.
                if (!this.m_blnFaceWindow)
                {
                    this.m_frmFm.Close();
                }

                this.falm.Close();
            }

			switch (mode)
			{
				// Modes 0 and 1 differ only in Cpanel.ChangeLongMode: true for mode 0, false for
				// mode 1.
				case 0:
					isSearchWindow = false;
					// --[20090317 遠隔検索対応]--
					Ppanel.OpenModeControll(0);

					Cpanel.Visibility = System.Windows.Visibility.Visible;
					Cpanel.ChangeLongMode(true);

					//--[20090511 0703対応]-- スタート・終了の表示解除
					Spanel.Visibility = System.Windows.Visibility.Hidden;
					Rpanel.Visibility = System.Windows.Visibility.Visible;

					break;
				case 1:
					isSearchWindow = false;
					// --[20090317 遠隔検索対応]--
					Ppanel.OpenModeControll(0);

					Cpanel.Visibility = System.Windows.Visibility.Visible;
					Cpanel.ChangeLongMode(false);

					//--[20090511 0703対応]-- スタート・終了の表示解除
					Spanel.Visibility = System.Windows.Visibility.Hidden;
					Rpanel.Visibility = System.Windows.Visibility.Visible;

					break;
				// Modes 2 and 3 both hide Cpanel; they differ in the value given to
				// Ppanel.OpenModeControll, which is 2 for mode 2 and 1 for mode 3.
				case 2:
					isSearchWindow = false;

					// --[20090317 遠隔検索対応]--
					Cpanel.ChangeLongMode(false);

					Cpanel.Visibility = System.Windows.Visibility.Hidden;
					Ppanel.OpenModeControll(2);

					Spanel.Visibility = System.Windows.Visibility.Hidden;
					Rpanel.Visibility = System.Windows.Visibility.Visible;

					break;
				case 3:
					isSearchWindow = false;

					// --[20090317 遠隔検索対応]--
					Cpanel.ChangeLongMode(false);

					Cpanel.Visibility = System.Windows.Visibility.Hidden;
					Ppanel.OpenModeControll(1);

					Spanel.Visibility = System.Windows.Visibility.Hidden;
					Rpanel.Visibility = System.Windows.Visibility.Visible;

					break;
				// Mode 4 is the only mode that sets isSearchWindow to true. Mode 5 undoes the
				// Spanel changes but leaves isSearchWindow as it was.
				case 4:
					isSearchWindow = true;

					// --[20090317 遠隔検索対応]--
					Cpanel.ChangeLongMode(false);
					Ppanel.ChangeLongMode(false);
					Spanel.StartEndTimeSelecterVisibleChange(Visibility.Visible);
					Spanel.ChangeLongMode(true);

					Spanel.Visibility = System.Windows.Visibility.Visible;
					Rpanel.Visibility = System.Windows.Visibility.Visible;

					break;
				case 5:
					// --[20090317 遠隔検索対応]--
					Spanel.ChangeLongMode(false);
					Spanel.StartEndTimeSelecterVisibleChange(Visibility.Hidden);

					// --[20090511 SRから通常モードに戻すと制御パネルが表示しないバグの修正]--
					Spanel.Visibility = System.Windows.Visibility.Hidden;
					Rpanel.Visibility = System.Windows.Visibility.Visible;

					break;
				case 6:
					isSearchWindow = false;
					Cpanel.ChangeLongMode(false);
					Cpanel.Visibility = Visibility.Hidden;

					IsOpenSPanel = false;

					Ppanel.OpenModeControll(1);
					Spanel.Visibility = System.Windows.Visibility.Hidden;
					Rpanel.Visibility = System.Windows.Visibility.Hidden;

					//--[20090609 警報リスト回収弊害対応]--
					ARpanel.VisibleChangeResultWindow(false);
					//--[20090402 遠隔検索用警報リストの回収機能実装]--
					SRpanel.VisibleChangeResultWindow(false);

					//--[20090525 緊急警報リストの回収機能実装]--
					ORpanel.VisibleChangeResultWindow(false);

					break;
				default:
					break;
			}
			return;
		}

		/// <summary>
		/// Encodes the visible lower panel as the number Endproc saves. It returns 2 for a long
		/// Cpanel, 0 for a compact Cpanel, 3 for a long Ppanel, 1 for a compact Ppanel, and 0 when
		/// neither is visible. Cpanel wins when both are visible, because Ppanel is checked only in
		/// the else branch.
		/// </summary>
		private Int32 getUnderPanelOpenMode()
		{
			Int32 iUnderPanelOpenMode = 0;

			if (Cpanel.Visibility == Visibility.Visible)
			{
				if (Cpanel.IsCompactStyle == false) { iUnderPanelOpenMode = 2; }
			}
			else if (Ppanel.Visibility == Visibility.Visible)
			{
				if (Ppanel.IsCompactStyle == false) { iUnderPanelOpenMode = 3; }
				else { iUnderPanelOpenMode = 1; }
			}

			return iUnderPanelOpenMode;
		}
		#endregion

		#region アプリ終了処理

		//---------------------------
		//ユーザ定義関数（ログアウト）
		//---------------------------
		private void Endproc()
		{
			// Shared shutdown sequence for the logout and exit paths. It logs off and closes the
			// device connection, saves panel and window modes, hides the result panels, stops the
			// controller and cancels downloads. The finally block then chooses how the session
			// ends. Callers show ls before calling it.
			OutputLog.OutputLog("[CALL]Endproc", CALRIVEX.Lib.WriteLog.LogLevel.Fatal);
			// An exception anywhere in this block skips its remaining steps, but the finally block
			// still runs.
			try
			{
				//------警報が全て収まったかを調べる------
				this.Rpanel.AllAlarmReset();
				//------警報が全て収まったかを調べる 終了------

				if (this.m_XMLs != null)
				{
					// Both DB checker flags are cleared before m_mpu.LogOff is called.
					this.m_XMLs.DBChecker = false;
					this.m_XMLs.DBCheckerLocal = false;
				}

				//MPU LogOff
				this.m_mpu.LogOff();
				OutputLog.OutputLog("[MPU_CALL]LogOff", CALRIVEX.Lib.WriteLog.LogLevel.Information);
				//ソケットを閉じる
				this.m_mpu.Close();

				_fConnectMPU = false;
				fExecloginOnBackground = false;     // --[20080919 通知領域への格納および強制ログアウト対応]--

				// --[20090317 遠隔検索対応]--
				this.Mpanel.MapViewChgFromMapID(-1);

				//----ST設定モードの判定----
				//CT
				Int32 intCT = (Int32)(Lpanel.m_OpenMode);

				//Setup
				Int32 intST = (Int32)(Rpanel.M_OpenMode);

                //--[20090317 遠隔検索対応]--
                Int32 intUnderPanel = getUnderPanelOpenMode();

                //Pentile
                Int32 intPT = 0;

                // Window state is stored as 0 for normal, 1 for minimized and 2 for maximized. For
                // example, a maximized window with only a compact Ppanel visible saves makeFile(2,
                // 3) and makeFile(1, 2).
                if (WindowState == System.Windows.WindowState.Minimized) { intPT = 1; }
                else if (WindowState == System.Windows.WindowState.Maximized) { intPT = 2; }

                if (m_XMLs != null)
                {
                    // The second argument picks the slot: 0 for the CT open mode, 1 for the setup
                    // open mode, 2 for the lower panel and 3 for the window state. Nothing is
                    // saved when m_XMLs is null.
                    m_XMLs.makeFile(intCT, 0);
                    m_XMLs.makeFile(intST, 1);
                    m_XMLs.makeFile(intUnderPanel, 2);
                    m_XMLs.makeFile(intPT, 3);

                }

				//---ST設定モードの判定 終了--

				//--<alert>処理中断--

				//コンボモード切り替え時「アラート監視」「人物照合結果」と時刻合わせ中……が同時に表示#41
				Ppanel.opeTLClock(false);

				//--<alert>処理中断 終了--

				Ppanel.SyncRefresh();
				// Resets the panels to mode 0, which also closes falm and, while m_blnFaceWindow
				// is false, m_frmFm.
				ShowCTMode(0);

				//--[20090402 遠隔検索用警報リストの回収機能実装]--
				SRpanel.VisibleChangeResultWindow(false);
				IsOpenSPanel = false;
				SRpanel.Visibility = System.Windows.Visibility.Hidden;

				//警報一覧表示閉じる
				ARpanel.VisibleChangeResultWindow(false);
				ARpanel.Visibility = Visibility.Hidden;

				//--[20090525 緊急警報リストの回収機能実装]--
				ORpanel.VisibleChangeResultWindow(false);
				ORpanel.Visibility = Visibility.Hidden;

				//---ジョイスティック・キーボードFree---
				m_cu950.Stop();

				//--[20090205 モニタ部強制ログアウト対応]--
				if (Rpanel.IsNowDownloading == true) // --[20090127 0481対応]-- リモートデータダウンロード時の強制ログアウト障害対応
				{
					// Resetting m_DownloadOccer to 0 here makes the two checks below fail, so only
					// the Rpanel download is cancelled.
					Rpanel.ForceLOutDLCancel();
					m_DownloadOccer = 0; // --[20090415]--
				}
				// A value of 2 cancels an SRpanel download and 3 cancels a falm download (only
				// when falm exists). After either, the counter is 0.
				if (m_DownloadOccer == 2) { SRpanel.ForceLogoutDownloadCancel(); m_DownloadOccer = 0; } /* // --[20090415]--  */
				if (m_DownloadOccer == 3 && falm != null) { falm.ForceLogoutDownloadCancel(); m_DownloadOccer = 0; }   // --[20090415]--  


			}
			catch (Exception ecx)
			{
				//システムエラー発生時は処理を停止します
			}
			finally
			{
				// メモリ解放システムの終了
				string MemoryFile = System.IO.Path.GetFileNameWithoutExtension(StrNdImageConveter);
				// Kills processes named after the converter path's file name without its
				// extension; for example, a path ending in conv.exe kills every process named
				// conv.
				opeKillProcess(MemoryFile);

				//終了前にモニタ部に変化を加える
				bool ctrlon = false;
				// MonCount is rebuilt as the number of non-null cc entries among the first
				// CCNumber slots, and EndMonitorCount starts from 0.
				MonCount = 0;

				EndMonitorCount = 0;
				for (int i = 0; i < CCNumber; i++)
				{
					if (cc[i] != null)
					{
						ctrlon = true;
						MonCount++;
					}
				}

				// Exactly one continuation follows. Monitors are turned off when any cc entry
				// exists. Otherwise a running search is cancelled and controlUITimer starts with
				// Tag 1. Otherwise ls.StartOK is called directly.
				if (ctrlon == true)
				{
					//モニタを落とす
					opeMonitorOff();
				}
				//--[20080922 ログアウトで検索が終了しない対応]--
				else if (Spanel.IsNowSearching == true)
				{
					ps.CancelSearch();

					controlUITimer.Tag = 1;
					controlUITimer.Start();
				}
				else
				{
					ls.StartOK();
				}
			}
		}

		private void opeKillProcess(string ProcessName)
		{
			// Does nothing for a null or empty name. When no process matches, the array is empty
			// and nothing is killed.
			if (!string.IsNullOrEmpty(ProcessName))
			{
				Process[] myProc = Process.GetProcessesByName(ProcessName);
				foreach (Process clrProcess in myProc)
				{
					clrProcess.Kill();
				}

				myProc = null;
			}
		}
		#endregion

		#region ログアウト

		/// <summary>
		/// [20080902 5.13] ログアウトダイアログOKレス時通知処理を追加
		/// </summary>
		private void ls_onOKClick(object sender, CALRIVEX.Lib.Common.RecvArg cla)
		{
			// Runs when ls reports OK. cla.MyMes carries the event type the caller set, and m_XMLs
			// is cleared first whatever that type is.
			OutputLog.OutputLog("[EVENT]ls_onOKClick cla.MyMes [" + cla.MyMes + "]", CALRIVEX.Lib.WriteLog.LogLevel.Fatal);

			m_XMLs = null;

			if (cla.MyMes == Logout_Event)
			{
				if (this.stWindow.IsVisible == true)
				{
					this.stWindow.Hide();
				}

				// Clearing eventType lets Window_Closing run its download and search checks again
				// on the next close request.
				ls.eventType = null;

				MsgDispClear();

				// The logout path returns to the login flow instead of shutting down.
				LoginCall();

				cla = null;
			}
			else if (cla.MyMes == Exit_Event)
			{
				// In the exit path, the timer reference is dropped, the socket is closed and the
				// panel resources are unloaded before the application is shut down.
				controlUITimer = null;

				//ソケットを閉じる
				this.m_mpu.Close();

				// メモリ解放システムの終了
				Rpanel.unloasPSAPI();
				SRpanel.unloadPSAPI();

                if ( falm != null )
                {
                    falm.unloadPSAPI();
                }

                // -- [Start 20080917 5.13][B_Snapshot対応] --
                opeSetDataControllerDisp(); // --[20080917 B_Snapshot対応]--
				// -- [End 20080917 5.13][B_Snapshot対応] --

				cla = null;

				System.Windows.Application.Current.Shutdown();
			}
		}

		/// <summary>
		/// ログアウト強制
		/// </summary>
		private void ForceLogout(string strMsg1)
		{
			// Ignored while ls is already visible, so repeated triggers during a logout do
			// nothing.
			OutputLog.OutputLog("[CALL]ForceLogout", CALRIVEX.Lib.WriteLog.LogLevel.Fatal);

			if (ls.IsVisible == false)
			{
				// --[20090317 遠隔検索対応]--
				IsOpenSPanel = false;
				SRpanel.Visibility = System.Windows.Visibility.Hidden;
				
				ls.Setup();
				ls.WindowStartupLocation = WindowStartupLocation.CenterScreen;
				ls.TimeoutCount = 5;
				ls.eventType = Logout_Event;
				ls.msg1 = strMsg1;
				ls.msg2 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5065;
				ls.msg3 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5007;

				// -- [Start 20080926] --
				Rpanel.setForceLogout(true);
				SRpanel.setForceLogout(true);
				// -- [End 20080926] --

                if (Rpanel.FolderSelectDlgState == true || SRpanel.FolderSelectDlgState == true || stWindow.FolderSelectDlgState == true )
				{
					// -- [Start 20080919] その他フォルダービューを表示している場合はアプリケーションを終了できない障害を対応 --
					controlUITimer.Tag = -1;
					// When any folder selection dialog is open, Endproc is not called here.
					// controlUITimer runs with Tag -1 instead, and this window stays shown.
					controlUITimer.Start();
				}
				else
				{
					//--[20090324 FR確認画面表示中の強制ログアウト対応]--
					opeOwnedWindowClose();
					this.Hide();
					FR_StopAndHide();
					FM_StopAndHide();
					ls.Show();

					// Owned windows are closed, this window is hidden, FR and FM are stopped and
					// ls is shown before Endproc runs.
					Endproc();
				}
			}
		}

		/// <summary>
		/// [20090324 FR確認画面表示中の強制ログアウト対応]
		/// OwndWindowのClose操作
		/// </summary>
		private void opeOwnedWindowClose()
		{
			// Closes every owned window except stWindow. stWindow is only hidden, after its own
			// owned windows are closed, so ls_onOKClick can still check and hide it.
			if (OwnedWindows.Count > 0)
			{
				foreach (Window win in OwnedWindows)
				{
					if (!win.Equals(stWindow)) 
					{
						win.Close();
					}
					else
					{
                        if ( win.OwnedWindows.Count > 0 )
                        {
                            foreach ( Window winn in win.OwnedWindows )
                            {
                                winn.Close();
                            }
                        }
                        win.Hide();
					}
				}
			}
		}


		// ------------------------
		// 通常ログアウト
		// ------------------------
		private void NormalLogout()
		{
			OutputLog.OutputLog("[CALL]NormalLogout", CALRIVEX.Lib.WriteLog.LogLevel.Fatal);

			// loutw is modal, and the logout proceeds only when isClose is true. isClose is then
			// reset so the next dialog starts from false.
			if (loutw.IsVisible == false)
			{
				//---ログアウトメッセージボックスを表示--
				loutw.WindowStartupLocation = WindowStartupLocation.CenterScreen;
				loutw.label1.Content = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5002;
				loutw.ShowDialog();
				//---ログアウトメッセージボックスを表示 終了--

				//--OKボタンが押されたかどうかチェック--
				if (loutw.isClose == true)
				{
					OutputLog.OutputLog("NormalLogout Execute");
					loutw.isClose = false;

					//--処理中ダイアログを表示(固定5秒間)--
					ls.Setup();
					ls.WindowStartupLocation = WindowStartupLocation.CenterScreen;
					ls.TimeoutCount = 5;
					ls.eventType = Logout_Event;
					ls.msg1 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5010;
					ls.msg2 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5065;
					ls.msg3 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5007;

					this.Hide();
					FR_StopAndHide();
					FM_StopAndHide();
					ls.Show();

					// Follows the same sequence as ForceLogout, but without the folder-dialog
					// check or closing owned windows, and with the normal-logout message.
					Endproc();
				}
				//--OKボタンが押されたかどうかチェック 終了--
			}
		}

        #endregion

		#region アプリケーション終了

        // ------------------------
        // 通常アプリケーション終了
        // ------------------------
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			OutputLog.OutputLog("[EVENT]Window_Closing", CALRIVEX.Lib.WriteLog.LogLevel.Fatal);
			


			// The close is cancelled whenever the window is visible. Once the logout or exit paths
			// have hidden the window, the close goes through.
			if (this.IsVisible == true)
			{
				// A non-empty ls.eventType means a logout or exit is already under way, so the
				// cancelled close does nothing further.
				e.Cancel = true;

                //--[20100325 遠隔操作障害対応]--
                if (string.IsNullOrEmpty(ls.eventType))
				{
                    //--[20090127 0481対応]-- リモートデータダウンロード時の強制ログアウト障害対応
                    if ( m_DownloadOccer != 0 )
                    {
                        // An active download blocks exit with a warning, and a running remote
                        // search does the same below. Neither state is cleared here.
                        ShowDialogMSG( iconSelect.WARNING, null, CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5073, null, CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5072 );
                        return;
                    }

                    //--[20090317 0588対応]-- 遠隔検索中の戻るボタン押時のアプリケーションを終了する処理の不具合対応
                    if (Spanel.IsNowSearching == true)
                    {
                        ShowDialogMSG(iconSelect.WARNING, null, CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5071, null, CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5070);
                        return;
                    }

                    // NormalExit shows its own confirmation, so the close request can still end
                    // with nothing happening.
                    NormalExit();
				}
				
			}

		}

		// ------------------------
		// 通常終了
		// ------------------------
		private void NormalExit()
		{
			OutputLog.OutputLog("[CALL]NormalExit", CALRIVEX.Lib.WriteLog.LogLevel.Fatal);

			if (this.loutw.IsVisible == false)
			{
				loutw.label1.Content = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5067;
				loutw.WindowStartupLocation = WindowStartupLocation.CenterScreen;
				loutw.ShowDialog();

				//--アプリ管理DBに終了履歴を記録する--
				if (loutw.isClose == true)
				{
					// A failure to write the exit operation log is ignored, so the exit continues.
					try  //dbManager.close DB障害発生時は処理を停止します
					{
						// --[各種ログの運用方法の修正]--
						Lib.OperationLog.clsCtrlOpeLog.Other.OtherCont.Write(CALRIVEX.Lib.OperationLog.clsCtrlOpeLog.Other.OtherCont.OpeType.APPEXIT, false);
					}
					catch
					{

					}

					Hide();

					FR_StopAndHide();
					FM_StopAndHide();
					ls.Setup();
					ls.WindowStartupLocation = WindowStartupLocation.CenterScreen;
					// Exit_Event makes ls_onOKClick shut the application down instead of returning
					// to login.
					ls.eventType = Exit_Event;
					ls.TimeoutCount = 5;
					ls.msg1 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5005;
					ls.msg2 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5074;
					ls.msg3 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5076;
					ls.Show();

					Endproc();
				}
			}
		}

		//----------------------------
		//強制ログアウトの表示
		//----------------------------
		private void ForceExit(int TimeCount)
		{
			// A forced exit skips the confirmation dialog, and the caller sets the countdown
			// length. The call is ignored while ls is visible.
			OutputLog.OutputLog("[CALL]ForceExit TimeCount[" + TimeCount.ToString() + "]", CALRIVEX.Lib.WriteLog.LogLevel.Fatal);

			if (ls.IsVisible == false)
			{
				ls.Setup();
				ls.WindowStartupLocation = WindowStartupLocation.CenterScreen;
				ls.TimeoutCount = TimeCount;
				ls.msg1 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5005;
				ls.msg2 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5074;
				ls.msg3 = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5076;
				ls.eventType = Exit_Event;
				ls.Show();

				Endproc();
			}
		}

		#endregion

		#region メッセージ表示

		//--[20080112/20080228 0598対応]-- 引数追加[createTypeMsg]
		private void MsgDisplay(string strdata)
		{
			// Messages that arrive while the window is hidden are dropped, not queued.
			if (this.IsVisible == true)
			{
				OutputLog.OutputLog("[CALL]MsgDisplay strdata[" + strdata + "]", CALRIVEX.Lib.WriteLog.LogLevel.Information);

				//--[20080112/20080228 0598対応]-- 引数追加[createTypeMsg]
				this.MsgPanel.MessageDisplay(strdata);
				strdata = null;
			}
		}

		//--[20080112]-- 引数削除[createTypeMsg]
		private void MsgDispClear()
		{
			OutputLog.OutputLog("[CALL]MsgDispClear", CALRIVEX.Lib.WriteLog.LogLevel.Information);

			// Invoking on MsgPanel's dispatcher lets this be called from other threads, and the
			// call waits until the panel is cleared.
			this.MsgPanel.Dispatcher.Invoke(DispatcherPriority.Normal, (ThreadStart)delegate ()
			{
				//--[20080112/20080228 0598対応]-- 引数追加[createTypeMsg]
				this.MsgPanel.MessageClear();
			});
		}
		#endregion

		#region レジストリ操作

		//---------------------
		//起動情報取得
		//---------------------
		private void GetRegData()
		{
			// Loads startup settings in a fixed order: window placement, system settings, alarm
			// settings, then the camera-to-map links.
			OutputLog.OutputLog("[CALL]GetRegData", CALRIVEX.Lib.WriteLog.LogLevel.Information);

			//--[20080917 5.13][B_Snapshot対応]-- XMLサーバ作成処理もレジストリから取得してるらしいので移動
			opeGetDataControllerDisp();

			//システム環境の取得
			//--[20090401 FR用フォルダ作成対応]--
			opeGetDataSystem();

			//警報環境の取得
			opeGetDataAlarm();

			//カメラ設置位置別地図振分け情報の作成
			opeSetCamMapLink();
		}

        // -----------------------------------------------------
        // レジストリからコントローラ画面配置の情報を取得
        // -----------------------------------------------------
        private void opeGetDataControllerDisp()
        {
            OutputLog.OutputLog("[CALL]opeGetDataControllerDisp", CALRIVEX.Lib.WriteLog.LogLevel.Information);

            // Each value is read from the controller display registry key. It falls back to the
            // current Top and Left and to the minimum Width and Height, cast to int.
            Lib.RegistryAccess.ClsRegAccess reg = new Lib.RegistryAccess.ClsRegAccess();


            //-------------------
            //コントローラ設定
            //-------------------
            m_ControllerDisp.Top = reg.getRegDataPos("SOFTWARE\\Lorvolin\\ASM970\\Controller\\Disp", "Top", (int)(Top));
            m_ControllerDisp.Left = reg.getRegDataPos("SOFTWARE\\Lorvolin\\ASM970\\Controller\\Disp", "Left", (int)(Left));
            m_ControllerDisp.Width = reg.getRegDataPos("SOFTWARE\\Lorvolin\\ASM970\\Controller\\Disp", "Width", (int)(MinWidth));
            m_ControllerDisp.Height = reg.getRegDataPos("SOFTWARE\\Lorvolin\\ASM970\\Controller\\Disp", "Height", (int)(MinHeight));

            // Applying the values moves and resizes the window at once. For example, with no
            // stored Width and a MinWidth of 800.5, Width becomes 800.
            Top = m_ControllerDisp.Top;
            Left = m_ControllerDisp.Left;
            Width = m_ControllerDisp.Width;
            Height = m_ControllerDisp.Height;

            reg = null;
        }

        #endregion

    }//class end

}//namespace end
