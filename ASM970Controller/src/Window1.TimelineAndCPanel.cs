/*
 * Handles the playback timeline, the camera control panel and the left panel for the main window.
 * Ppanel_onTLReload resolves each selected camera to its unit, collects recorder addresses and
 * alarm IDs, hands the lookup maps to Ppanel, then queries PostgreSQL once per unit for recordings
 * and alarms over a three-day window. Ppanel_onTLGetTime picks a monitor and, through
 * SendPlayTimeRequest, asks the matching cc connection for its playback time. The CPanel handlers
 * are ignored while flgErrorState is set, and otherwise forward camera commands to m_mpu on the
 * dispatcher thread. CPanelSetup and LeftPanelEventSetup attach the handlers, and LeftPanelSetup
 * builds the left panel from m_XMLs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;

using CALRIVEX.control.GUI.LPanel;
using CALRIVEX.control.GUI.SPanel;
using CALRIVEX.control.GUI.CPanel;
using CALRIVEX.control.GUI.PBPanel;
using CALRIVEX.control.GUI.MsgPanel;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.control.GUI.WriteLog;
using CALRIVEX.Lib.RegistryAccess;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.ClsPostgreSQL;
using System.Threading;
using CALRIVEX.Lib.Common;

namespace CALRIVEX.control.GUI.MainWindow
{
	public partial class Window1 : Window
	{
		#region イベント制御
		/// <summary>Playback画像一覧更新ボタンイベント</summary>
		private void Ppanel_onTLReload(int syncmode, DateTime targetDay)
		{
			OutputLog.OutputLog("[Call]Ppanel_onTLReload mode[" + syncmode.ToString() + "] targetDay[" + targetDay.ToString() + "]",
				CALRIVEX.Lib.WriteLog.LogLevel.ALL);
			// Entries may be wrapped in single quotes; the loop below strips them before parsing.
			string[] selidbuf = Ppanel.getSelectedCamID(syncmode);
			DateTime SearchTimeStart = new DateTime(targetDay.Year, targetDay.Month, targetDay.Day);
			SearchTimeStart = SearchTimeStart.AddDays(-1);		//呼出時間の1日前を設定
			// The window spans three calendar days around targetDay: for targetDay on the 10th at
			// 15:00, the start is the 9th at 00:00 and the end is 9th + 2 days + 23:59:59, which
			// is the 11th at 23:59:59.
			DateTime SearchTimeEnd = SearchTimeStart;
			SearchTimeEnd = SearchTimeEnd.AddDays(2);
			SearchTimeEnd = SearchTimeEnd.Add(TimeSpan.Parse("23:59:59"));
			//global ユニットから全ての端末のセットアップ情報を取得して
			//各ユニットのRecorder情報を作成するかPostgreに入ってるDVR-IPAddrをそのまま利用する
			Dictionary<int, List<string>> dicUnit = new Dictionary<int,List<string>>();
			// In global mode this table maps each LogicalID to its UnitID.
			System.Data.DataTable adaptor = Lpanel.getCameraDataTable;//最新のテーブル情報を取得

			//取得したカメラデータテーブルからセットアップ情報を作成する
			CALRIVEX.Lib.XML.ResultDat rslt = m_XMLs.getStructureList(0, 0, (int)m_XMLs.UnitID);
			// The unit structure is parsed once and searched per camera for its Unit element,
			// which carries MainIPA and BackupIPA.
			System.Xml.Linq.XElement stx = System.Xml.Linq.XElement.Parse(rslt.XmlData);
			IEnumerable<System.Xml.Linq.XElement> qstUnit = null;

			// Holds quoted alarm IDs from every unit. It is added to on each match, so it can hold
			// duplicates.
			List<string> InstantAlmCh = new List<string>();	//Recordingに預ける為のリスト
			// Alarm ID to camera ID; the first camera found for an alarm keeps the entry.
			Dictionary<int, int> Alm2CamId = new Dictionary<int, int>();
			// Camera ID to "unit,recorder IP", with the unit written as two digits.
			Dictionary<int, string> dicCam2RecIP = new Dictionary<int, string>();
			foreach (string str in selidbuf)
			{//１．カメラの端末検索,２．唯一の端末の特定,3.取得用Srt改造
				// Quotes become spaces, which int.Parse accepts as surrounding whitespace:
				// "'200003'" parses to 200003. A non-numeric entry makes int.Parse throw, because
				// this loop is not inside the try.
				int CamIDBuf = int.Parse(str.Replace('\'', ' '));
				int myUnit = m_XMLs.UnitID;
				if (m_XMLs.isGlobal)
				{//Globalの場合、カメラIDからUnitIDを探し出す
					System.Data.DataView searchview = adaptor.DefaultView;
					// The filter goes on the table's shared DefaultView. It is reset to null on
					// both paths so the view is not left filtered for other users of the table.
					searchview.RowFilter = "LogicalID = " + CamIDBuf;
					if (searchview.Count == 0)
					{
						searchview.RowFilter = null;
						// A camera missing from the table is skipped entirely, with no alarm
						// lookup and no recorder entry.
						continue;
					}
					myUnit = int.Parse(searchview[0]["UnitID"].ToString());
					searchview.RowFilter = null;
					searchview = null;
				}
				else
				{//ローカルの場合、Unit番号がカメラIDに入っている
					// In local mode the unit is packed above five decimal digits: 200003 gives
					// unit 2 and camera 3.
					myUnit = int.Parse(((CamIDBuf) / 100000).ToString());
					CamIDBuf = CamIDBuf % 100000;
				}

				//UnitからRecorderを探してPostgreから取得
				qstUnit = from n in stx.Descendants("Unit")
						  where ((string)n.Attribute("UnitID")) == "" + myUnit
						  select n;
				// When the unit is absent from the structure, only the alarm lookup and dicUnit
				// entry are skipped; the recorder lookup below still runs.
				if (qstUnit.Count() > 0)
				{
					if (!dicUnit.ContainsKey(myUnit))
					{
						// Index 0 is the main IP and index 1 the backup IP. The selection loop
						// later depends on this order.
						dicUnit.Add(myUnit,
									   new List<string>()
										{
											(string)(qstUnit.First()).Attribute("MainIPA"),
											(string)(qstUnit.First()).Attribute("BackupIPA")
										});
					}
					//Alarm情報を取得
					CALRIVEX.Lib.XML.ResultDat rsltAlm = m_XMLs.getStructureList(7, 0, myUnit);
					// An ErrorCode of -1 means no alarm list, so this camera adds no alarm IDs.
					if (rsltAlm.ErrorCode != -1)
					{
						System.Xml.Linq.XElement stxAlm = System.Xml.Linq.XElement.Parse(rsltAlm.XmlData);
						// Matches alarms whose source device type is "0" and whose source ID is
						// this camera's ID. In local mode that ID is the unit-local number.
						var strAlm = from n in stxAlm.Descendants("Alarm")
									 where ((string)n.Attribute("SrcDevType")) == "0" && ((string)n.Attribute("SrcLID")) == "" + CamIDBuf
									 select n;
						//条件つきアラーム情報の結果をリストに登録
						foreach (System.Xml.Linq.XElement nstx in strAlm)
						{
							int mAlmID = (int)nstx.Attribute("LogicalID");
							if (!Alm2CamId.ContainsKey(mAlmID))
							{
								Alm2CamId.Add(mAlmID, CamIDBuf);
								//カメラからアラームに変換が存在しない場合はアラームIDが解からなかったので登録しておく
							}
							// IDs are quoted here to match the form the alarm query receives.
							InstantAlmCh.Add("'" + mAlmID + "'");
						}
						stxAlm = null;
						strAlm = null;
					}
				}

				//カメラIDからRCRを探して Cam2RecIPに登録する
				try
				{
					CALRIVEX.Lib.XML.clsRecorder myRec = m_XMLs.getRecorderInfo(myUnit, CamIDBuf);
					if (myRec != null)
					{
						if (!m_XMLs.isGlobal)
						{
							// Local IDs are packed back into the selected form, so unit 2, camera
							// 3 becomes key 200003 with value "02,<IP>".
							CamIDBuf = (myUnit * 100000) + CamIDBuf;
						}
						if (!dicCam2RecIP.ContainsKey(CamIDBuf))
						{
							dicCam2RecIP.Add(CamIDBuf, myUnit.ToString("D2") + "," + myRec.IPAddr);
						}
						myRec = null;
					}
				}
				catch (Exception e1)
				{
				}
			}//end for (string str)

			//アラーム→カメラ変換、リカーダ接続先登録
			Ppanel.setAlm2CamDic(Alm2CamId);
			// Both maps are handed over before any query starts.
			Ppanel.setCam2RecIPADic(dicCam2RecIP);

			//リカーダーリストの初期化と起動
			Ppanel.ClearRecordIDS(syncmode);
			// One query pass per unit found in the structure. If m_PostgreAcc is null, no unit is
			// queried and no message is shown.
			foreach (KeyValuePair<int, List<string>> nVal in dicUnit)
			{
				bool flgKyoten = true;
				int selRecNum = 0;
				string strRecIP = null;
				if (m_PostgreAcc != null)
				{
					// Uses the main IP when IsStatusActive reports it active, and otherwise falls
					// back to the backup IP at index 1.
					flgKyoten = m_PostgreAcc.IsStatusActive(nVal.Value[0]);//拠点IPから共通拠点か確認する
					if (flgKyoten == false)
					{
						selRecNum = 1;
					}
					strRecIP = nVal.Value[selRecNum];
					// Stays -2 only if the inner null check failed, which the outer check already
					// rules out, so the switch sees the query result.
					int retVal = -2;
					if (m_PostgreAcc != null)
					{
						// Registers the recorder IP with kind 0 before the recording query. Kind 1
						// is used for the alarm query, and DelRecordIDS removes the matching kind
						// when a query fails.
						Ppanel.AddRecordIDS(syncmode, strRecIP, 0);
						//共通カメラを取得
						retVal = m_PostgreAcc.GetRecordData(selidbuf, strRecIP, SearchTimeStart, SearchTimeEnd, syncmode, m_XMLs.isGlobal);
					}//if(m_PostgreAcc != null)
					switch (retVal)
					{
						case (int)ClsPostgreSQLAccEx.E_ERR.ERR_NON://正常完了
							// The alarm query runs only after a successful recording query and
							// only when some alarm ID was collected. It receives the full list
							// from all units together with this unit's key.
							if (InstantAlmCh.Count > 0)
							{
								Ppanel.AddRecordIDS(syncmode, strRecIP, 1);
								//アラーム情報を取得
								retVal = m_PostgreAcc.GetAimDataAsync(InstantAlmCh.ToArray(), nVal.Key, strRecIP, SearchTimeStart, SearchTimeEnd, syncmode, m_XMLs.isGlobal);
								if (retVal != (int)ClsPostgreSQLAccEx.E_ERR.ERR_NON)
								{
									MsgDisplay(Properties.Resources.msg4148 + strRecIP + "]");
									Ppanel.DelRecordIDS(syncmode, strRecIP, 1);
								}
							}
							break;
						// Any result other than ERR_NON shows msg4148 with the recorder IP and
						// withdraws the kind-0 registration.
						default:
							MsgDisplay(Properties.Resources.msg4148 + strRecIP + "]");
							Ppanel.DelRecordIDS(syncmode, strRecIP, 0);
							break;
					}//switch(retVal)
					OutputLog.OutputLog("[CALL]GetRecordData" +
													"[IPA:" + strRecIP + "]" + "[StartTime:" + SearchTimeStart + "]" + "[EndTime:" + SearchTimeEnd + "]" +
													"[InstantMode:" + syncmode + "]" + "[Global:" + m_XMLs.isGlobal + "]" + "[RETURN:" + retVal + "]",
													CALRIVEX.Lib.WriteLog.LogLevel.ALL);
				}//if(m_PostgreAcc != null)
			}
			// The maps were already handed to Ppanel before they are cleared here.
			dicCam2RecIP.Clear(); dicCam2RecIP = null;
			Alm2CamId.Clear(); Alm2CamId = null;
			InstantAlmCh.Clear(); InstantAlmCh = null;
			stx = null;
			rslt = null;
			qstUnit = null;
			dicUnit = null;
			selidbuf = null;
		}
		/// <summary>
		/// アクセスできない時間は継続タイマをOFF
		/// </summary>
		/// <param name="syncmode"></param>
		private void Ppanel_onTLGetTime(int syncmode)
		{
			// When the window is hidden, the timeline clock is stopped instead of requesting a
			// time.
			if (this.IsVisible)
			{
				int monCh;
				int MonWinNum = 0;
				int syncMode = 0;
				// Sync mode 0 looks at the play status of the monitor shown in the info panel. Any
				// other mode always uses that monitor directly.
				if (syncmode == 0)
				{
					// If MonitorNumber does not parse, no request is sent.
					if (int.TryParse(m_Ipanel.MonitorNumber, out monCh))
					{
						CALRIVEX.control.GUI.PBPanel.PlayStatus isplaying = Ppanel.getPlayStatus(monCh);
						switch (isplaying)
						{
							case CALRIVEX.control.GUI.PBPanel.PlayStatus.PLAY:
							case CALRIVEX.control.GUI.PBPanel.PlayStatus.PAUSE:
								{//リアル再生中
									// A value other than -1 is treated as the monitor channel to
									// query in place of the panel's monitor.
									int retInstant = Ppanel.getAllMonitorInstantPlayStatus;
									if (retInstant != -1)
									{
										short ch = (short)retInstant;
										// retInstant is passed by ref and overwritten with the
										// position found. The syncMode written here selects the cc
										// connection in SendPlayTimeRequest. Nothing is sent when
										// this returns false.
										if (GetHomeMonitorPosition(ch, ref retInstant, ref syncMode))
										{
											SendPlayTimeRequest(retInstant, syncmode, syncMode);								//リアルを再生しているモニタへ時刻要求
										}
									}
									else
									{
										short ch = (short)monCh;
										if (GetHomeMonitorPosition(ch, ref MonWinNum, ref syncMode))
										{
											SendPlayTimeRequest(MonWinNum, syncmode, syncMode);
										}
									}
								}
								break;
							default:
								{
									short ch = (short)monCh;
									//プレイバック再生を行っているモニタへ時刻要求をだす
									if (GetHomeMonitorPosition(ch, ref MonWinNum, ref syncMode))
									{
										SendPlayTimeRequest(MonWinNum, syncmode, syncMode);
									}
								}
								break;
						}
					}
				}
				else
				{
					if (int.TryParse(m_Ipanel.MonitorNumber, out monCh))
					{
						short ch = (short)monCh;
						//プレイバック再生を行っているモニタへ時刻要求をだす
						if (GetHomeMonitorPosition(ch, ref MonWinNum, ref syncMode))
						{
							SendPlayTimeRequest(MonWinNum, syncmode, syncMode);
						}
					}
				}
			}
			else
			{
				//TL機能OFF
				Ppanel.opeTLClock(false);
			}
		}
		/// <summary>
		/// 指定したモニタチャンネルにたいして時刻同期要求を送信する
		/// </summary>
		/// <param name="MonitorCh"></param>
		/// <param name="syncmode"></param>
		/// <param name="monWinNum"></param>
		private void SendPlayTimeRequest(int MonitorCh, int syncmode, int monWinNum)
		{
			// Channels outside 0 to MAX_SEARCH_ERROR_CAM - 1 are dropped silently.
			if (MonitorCh >= MAX_SEARCH_ERROR_CAM || MonitorCh < 0)
			{
				return;
			}
			// monWinNum indexes cc; a null connection means the request is dropped.
			if (cc[monWinNum] != null)
			{
				CALRIVEX.Lib.RemoteTransObject.EventObj playTimeRequest = new CALRIVEX.Lib.RemoteTransObject.EventObj();
				playTimeRequest.PlayTimeNotice = new CALRIVEX.Lib.RemoteTransObject.clsTimeNotification();
				playTimeRequest.PlayTimeNotice.SyncMode = syncmode;
				playTimeRequest.EventNo = 0;
				// Asks the remote side for its playback time on channel MonitorCh. SyncMode is
				// carried in the time notice.
				playTimeRequest.FunctionNo = (int)CALRIVEX.Lib.RemoteTransObject.enumClientEvent.RequestPlayBackTime;
				playTimeRequest.PlayTimeNotice.chNo = MonitorCh;
				cc[monWinNum].sendmessage(playTimeRequest);
				playTimeRequest.PlayTimeNotice = null;
				playTimeRequest = null;
			}
		}
		/// <summary>右側カメラ番号チェック</summary>
		private bool cameraIDCheck()
		{
			short Unit;
			int CameraID;
			m_Ipanel.getCameraNumber(out Unit, out CameraID);
			// -1 means the camera has no recorder, so nothing is selected and false is returned.
			int dvrID = m_XMLs.getRecorderID((int)Unit, CameraID);
			if (dvrID != -1)
			{
				// Selects the camera's recorder with select mode 0 before returning true.
				m_mpu.DVRSelect(0, Unit, dvrID);
				OutputLog.OutputLog("[CALL]DVRSelect " +
										"[selectMode:0]" + "[unitID:" + Unit + "]" + "[dVRID:" + dvrID.ToString("D2") + "]",
										CALRIVEX.Lib.WriteLog.LogLevel.ALL);
				return true;
			}
			else
			{
				//未登録カメラ
				return false;
			}
		}
		private void Ppanel_onCameraClick(object sender, RoutedEventArgs e)
		{
			OutputLog.OutputLog("[EVENT]Ppanel_onCameraClick",
				CALRIVEX.Lib.WriteLog.LogLevel.ALL);
			// A camera click switches the CT view to mode 0.
			ShowCTMode(0);
		}
		#endregion

		#region C Panelイベント制御
		/// <summary>CPanel 初期化処理</summary>
		private void CPanelSetup()
		{
			OutputLog.OutputLog("[CALL]CPanelSetup",
				CALRIVEX.Lib.WriteLog.LogLevel.ALL);
			// The handlers are attached with +=, so calling this setup twice would run each
			// handler twice.
			Cpanel.onChangeStyle_L +=new EventHandler(Cpanel_onChangeStyle_L);		//表示スタイル：通常
			Cpanel.onChangeStyle_S +=new EventHandler(Cpanel_onChangeStyle_S);		//表示スタイル：サーチ
			Cpanel.onPositionEvent +=new EventHandler<CPanel.MousePointEventArg>(Cpanel_onPositionEvent);		//ポジションイベント
			Cpanel.onCameraCtlElemEvent +=new EventHandler<CPanel.CameraCtlElemEventArg>(Cpanel_onCameraCtlElemEvent);		//リモコンイベント
			Cpanel.AuxButtonEvent +=new EventHandler<CPanel.CameraRcvrCtlElemEventArg>(Cpanel_AuxButtonEvent);		//カメラ補助ボタンイベント
			Cpanel.onCamPresetEvent +=new EventHandler<CPanel.CamPresetElemEventArg>(Cpanel_onCamPresetEvent);		//Presetイベント
			Cpanel.onCameraMenuEvent +=new EventHandler<CPanel.CameraMenuCtlElemEventArg>(Cpanel_onCameraMenuEvent);		//Menuイベント
			Cpanel.onPBMenu +=new RoutedEventHandler(Cpanel_onPBMenu);			//PBメニュー
			Cpanel.BackFocusEvent +=new EventHandler<CPanel.CameraBackFocusCtlElemEventArg>(Cpanel_BackFocusEvent);			//back focus設定要求イベント
			Cpanel.CameraImageSetupEvent +=new EventHandler<CPanel.CameraBackFocusCtlElemEventArg>(Cpanel_CameraImageSetupEvent);			//カメラ画質設定要求イベント
		}

		private void Cpanel_onChangeStyle_S(object sender, EventArgs e)
		{
			if (isSearchWindow)
			{
				// The search panel is shown only in the search-window layout, and the CT mode
				// switches to 4 only while IsOpenSPanel is set.
				Spanel.Visibility = Visibility.Visible;
			}
			if (IsOpenSPanel)
			{
				ShowCTMode(4);
			}
		}

		private void Cpanel_onChangeStyle_L(object sender, EventArgs e)
		{
			if (isSearchWindow)
			{
				// Hidden keeps the panel's layout space, unlike Collapsed.
				Spanel.Visibility = Visibility.Hidden;
			}
		}
		/// <summary>
		/// カメラプリセット機能
		/// </summary>
		private void Cpanel_onCamPresetEvent(object sender, CPanel.CamPresetElemEventArg arg)
		{
			// While flgErrorState is set, every camera panel command is ignored.
			if (!flgErrorState)
			{
				// Storing a preset position needs confirmation, while recalling one is sent at
				// once.
				if (arg.PositionSet)
				{
					string strMesseage = Properties.Resources.msg5039;
					string strObject = Properties.Resources.msg5040;
					//カメラ番号　プリセット番号　ポジションを設定しますか?
					string strSubText = Properties.Resources.msg5014 + " "
										+ m_Ipanel.getCameraNumberText + " "
										+ Properties.Resources.msg5015 + " "
										+ arg.PresetNumber.ToString() + " "
										+ Properties.Resources.msg5016;
					msgDialog p_msg = new msgDialog(iconSelect.WARNING, strMesseage, null, strObject, strSubText);
					p_msg.Owner = this;
					p_msg.ShowDialog();
					// The dialog reports the text of the pressed button. The preset is stored only
					// when that text equals the msg5039 button label.
					if (p_msg.isPushButton == strMesseage)
					{
						m_mpu.CameraPreset(arg.PresetMode, arg.PresetNumber, arg.PositionSet);
						OutputLog.OutputLog("[CALL]CameraPreset " +
												"[presetMode:" + arg.PresetMode + "]" + "[presetNumber:" + arg.PresetNumber + "]" + "[positionSet" + arg.PositionSet + "]",
												CALRIVEX.Lib.WriteLog.LogLevel.ALL);
					}
				}
				else
				{
					m_mpu.CameraPreset(arg.PresetMode, arg.PresetNumber, arg.PositionSet);
					OutputLog.OutputLog("[CALL]CameraPreset " +
											"[presetMode:" + arg.PresetMode + "]" + "[presetNumber:" + arg.PresetNumber + "]" + "[positionSet" + arg.PositionSet + "]",
											CALRIVEX.Lib.WriteLog.LogLevel.ALL);
				}
			}
		}
		/// <summary>
		/// カメラ補助ボタンイベント
		/// </summary>
		private void Cpanel_AuxButtonEvent(object sender, CPanel.CameraRcvrCtlElemEventArg arg)
		{
			if (!flgErrorState)
			{
				// Forwards the aux control type and code unchanged.
				m_mpu.CameraRcvrControl(arg.ControlType, arg.ControlCode);
				OutputLog.OutputLog("[EVENT]CameraRcvrControl " +
										"[controlType:" + arg.ControlType + "]" + "[controlCode:" + arg.ControlCode + "]",
										CALRIVEX.Lib.WriteLog.LogLevel.ALL);
			}
		}
		/// <summary>
		/// カメラメニュー管理機能
		/// </summary>
		private void Cpanel_onCameraMenuEvent(object sender, CPanel.CameraMenuCtlElemEventArg arg)
		{
			if (!flgErrorState)
			{
				m_mpu.CameraMenu(arg.MenuCode);
				OutputLog.OutputLog("[EVENT]CameraMenu [MenuCode:" + arg.MenuCode + "]",
									CALRIVEX.Lib.WriteLog.LogLevel.ALL);
				
				// After a MenuClose code, MenuOpen is sent straight away.
				if (arg.MenuCode == (short)CPanel.CPanelMain.MenuCode.MenuClose)//STOP
				{
					m_mpu.CameraMenu((short)CPanel.CPanelMain.MenuCode.MenuOpen);//START
					OutputLog.OutputLog("[CALL]CameraMenu [MenuCode:" + arg.MenuCode + "]",
									CALRIVEX.Lib.WriteLog.LogLevel.ALL);
				}
			}
		}
		/// <summary>テレスコ操作を行った場合　イベント</summary>
		private void Cpanel_onCameraCtlElemEvent(object sender, CPanel.CameraCtlElemEventArg arg)
		{
			if (!flgErrorState)
			{
				// Fisheye crop cameras get the zoom applied to the crop, with pan and tilt passed
				// as 1000.
				if (m_Ipanel.AvailableFisheyeCropCameraControl)
				{
					opeFisheyeCropCameraControl(1000, 1000, arg.Zoom);
					// An iris of 0 with focus 1000 ends here. Any other combination also reaches
					// the camera control below.
					if (arg.iris == 0 && arg.Focus == 1000)
					{
						//拡大縮小初期化の場合はIrisとFocusも0にしてほしい為、
						//CameraControlメソッドはスルーしてほしい
						return;
					}
				}

				// Uses the stored m_selectAlarmID, whereas the position handler asks Rpanel for
				// the current selection.
				if (m_selectAlarmID != 0)
				{
					// A camera tied to an alarm in ALARM state is driven through
					// AlarmCameraControl. Otherwise, and when no alarm is selected, CameraControl
					// is used.
					if (Rpanel.seachAlmState(m_selectAlarmID) == (int)enumAlarmStatus.ALARM)
					{
						Action act1 = new Action(() =>
						{
							m_mpu.AlarmCameraControl((short)0, (short)0, (short)0, arg.Focus, arg.Zoom, arg.iris);
						});
						// Dispatcher.Invoke is synchronous: the command runs on the UI thread and
						// the handler waits for it.
						this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, act1);
						act1 = null;
						OutputLog.OutputLog("[CALL]AlarmCameraControl " +
												"[CType:0]" + "[tilt:0]" + "[pan:0]" + "[focus:" + arg.Focus + "]" + "[zoom:" + arg.Zoom + "]" + "[iris:" + arg.iris + "]",
												CALRIVEX.Lib.WriteLog.LogLevel.ALL);
						return;
					}
					else
					{
						Action act1 = new Action(() =>
						{
							m_mpu.CameraControl((short)0, (short)0, (short)0, arg.Focus, arg.Zoom, arg.iris);
						});
						this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, act1);
						act1 = null;
						OutputLog.OutputLog("[CALL]CameraControl " +
												"[CType:0]" + "[tilt:0]" + "[pan:0]" + "[focus:" + arg.Focus + "]" + "[zoom:" + arg.Zoom + "]" + "[iris:" + arg.iris + "]",
												CALRIVEX.Lib.WriteLog.LogLevel.ALL);
						return;
					}
				}
				Action act2 = new Action(() =>
				{
					m_mpu.CameraControl((short)0, (short)0, (short)0, arg.Focus, arg.Zoom, arg.iris);
				});
				this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, act2);
				act2 = null;
				OutputLog.OutputLog("[CALL]CameraControl " +
										"[CType:0]" + "[tilt:0]" + "[pan:0]" + "[focus:" + arg.Focus + "]" + "[zoom:" + arg.Zoom + "]" + "[iris:" + arg.iris + "]",
										CALRIVEX.Lib.WriteLog.LogLevel.ALL);
			}
		}
		/// <summary>
		/// 位置移動操作を行った場合　イベント
		/// </summary>
		private void Cpanel_onPositionEvent(object sender, CPanel.MousePointEventArg arg)
		{
			if (!flgErrorState)
			{
				// For fisheye crop cameras, pan and tilt go to the crop only, with zoom 1000, and
				// no camera command is sent.
				if (m_Ipanel.AvailableFisheyeCropCameraControl)
				{
					opeFisheyeCropCameraControl(arg.Pan, arg.Tilt, 1000);
					return;
				}

				// A selected alarm ID of 0 means no alarm is selected.
				int selectAlmID = Rpanel.selectedAlmID();
				if (selectAlmID != 0)
				{
					if (Rpanel.seachAlmState(selectAlmID) == (int)enumAlarmStatus.ALARM)
					{
						// CheckAccess skips the Invoke when the handler already runs on the UI
						// thread.
						if (this.Dispatcher.CheckAccess())
						{
							// Pan and tilt moves always send focus 1000, zoom 1000 and iris 0,
							// with only tilt and pan taken from the event.
							m_mpu.AlarmCameraControl((short)0, arg.Tilt, arg.Pan, (short)1000, (short)1000, (short)0);
						}
						else
						{
							Action act1 = new Action(() =>
							{
								m_mpu.AlarmCameraControl((short)0, arg.Tilt, arg.Pan, (short)1000, (short)1000, (short)0);
							});
							this.Dispatcher.Invoke(act1);
							act1 = null;
						}
						OutputLog.OutputLog("[CALL]AlarmCameraControl [CType:0][tilt:" + arg.Tilt + "][pan:" + arg.Pan + "][focus:1000][zoom:1000][iris:0]",
											CALRIVEX.Lib.WriteLog.LogLevel.ALL);
						return;
					}
					else
					{
						if (this.Dispatcher.CheckAccess())
						{
							m_mpu.CameraControl((short)0, arg.Tilt, arg.Pan, (short)1000, (short)1000, (short)0);
						}
						else
						{
							Action act1 = new Action(() =>
							{
								m_mpu.CameraControl((short)0, arg.Tilt, arg.Pan, (short)1000, (short)1000, (short)0);
							});
							this.Dispatcher.Invoke(act1);
							act1 = null;						
						}
						OutputLog.OutputLog("[CALL]CameraControl [CType:0][tilt:" + arg.Tilt + "][pan:" + arg.Pan + "][focus:1000][zoom:1000][iris:0]",
											CALRIVEX.Lib.WriteLog.LogLevel.ALL);
						return;
					}
				}
				// No alarm is selected, so the plain camera command is sent.
				if (this.Dispatcher.CheckAccess())
				{
					m_mpu.CameraControl((short)0, arg.Tilt, arg.Pan, (short)1000, (short)1000, (short)0);
				}
				else
				{
					Action act2 = new Action(() =>
					{
						m_mpu.CameraControl((short)0, arg.Tilt, arg.Pan, (short)1000, (short)1000, (short)0);
					});
					this.Dispatcher.Invoke(act2);
					act2 = null;
				}
				OutputLog.OutputLog("[CALL]CameraControl [CType:0][tilt:" + arg.Tilt + "][pan:" + arg.Pan + "][focus:1000][zoom:1000][iris:0]",
									CALRIVEX.Lib.WriteLog.LogLevel.ALL);
			}
		}

		private void Cpanel_onPBMenu(object sender, RoutedEventArgs e)
		{
			OutputLog.OutputLog("[EVENT]Cpanel_onPBMenu", CALRIVEX.Lib.WriteLog.LogLevel.ALL);
			opePBShow();
		}
		/// <summary>Back　Focus設定を行う　イベント</summary>
		private void Cpanel_BackFocusEvent(object sender, CPanel.CameraBackFocusCtlElemEventArg e)
		{
			if (!flgErrorState)
			{
				// A null argument is ignored.
				if (e != null)
				{
					if (this.CheckAccess())
					{
						m_mpu.CameraABF(e.ControlType, e.ControlCode);
						OutputLog.OutputLog("[EVENT]CameraABF [CType:" + e.ControlType + "][ControlCode:" + e.ControlCode + "]",
											CALRIVEX.Lib.WriteLog.LogLevel.ALL);
					}
					else
					{
						// The log tag "[CALL]" here, rather than "[EVENT]", marks the path taken
						// from another thread.
						Action act1 = new Action(() =>
						{
							m_mpu.CameraABF(e.ControlType, e.ControlCode);
							OutputLog.OutputLog("[CALL]CameraABF [CType:" + e.ControlType + "][ControlCode:" + e.ControlCode + "]",
								CALRIVEX.Lib.WriteLog.LogLevel.ALL);
						});
						this.Dispatcher.Invoke(act1);
						act1 = null;
					}
				}
			}
			// Clearing the parameter affects only this method's copy of the reference.
			e = null;
		}
		/// <summary>カメラ画質設定を行う　イベント</summary>
		private void Cpanel_CameraImageSetupEvent(object sender, CPanel.CameraBackFocusCtlElemEventArg e)
		{
			if (!flgErrorState)
			{
				if (e != null)
				{
					// Follows the same thread check as the back focus handler, but calls
					// CameraImageSetup.
					if (this.CheckAccess())
					{
						m_mpu.CameraImageSetup(e.ControlType, e.ControlCode);
						OutputLog.OutputLog("[EVENT]CameraImageSetup [CType:" + e.ControlType + "][ControlCode:" + e.ControlCode + "]",
							CALRIVEX.Lib.WriteLog.LogLevel.ALL);
					}
					else
					{
						Action act1 = new Action(() =>
						{
							m_mpu.CameraImageSetup(e.ControlType, e.ControlCode);
							OutputLog.OutputLog("[CALL]CameraImageSetup [CType:" + e.ControlType + "][ControlCode:" + e.ControlCode + "]",
								CALRIVEX.Lib.WriteLog.LogLevel.ALL);
						});
						this.Dispatcher.Invoke(act1);
						act1 = null;
					}
				}
			}
			// As in the back focus handler, this clears only the local reference.
			e = null;
		}
		#endregion
		#region L Panelイベント制御
		/// <summary>
		/// 左のパネル　初期化処理
		/// </summary>
		private void LeftPanelSetup()
		{
			OutputLog.OutputLog("[CALL]LeftPanelSetup",
				CALRIVEX.Lib.WriteLog.LogLevel.ALL);
			//XML情報をLパネルに
			Lpanel.XML_INFO = m_XMLs;
			Lpanel.AreaChgRight = m_XMLs.AreaChange;
			Lpanel.ScreenBuild_AreaPanel();
			Lpanel.selectAreaItem((long)StartupAreaNumber);
			Lpanel.CCNumber = m_ASM970SysData.Monitor;
			//情報パネルにエリア情報を設定
			m_Ipanel.AreaNumber = StartupAreaNumber;
			Lpanel.ScreenBuild_MonitorTreePanel(StartupAreaNumber, m_ASM970SysData.MonitorTree);
			Lpanel.ScreenBuild_CameraTreePanel(m_ASM970SysData.CameraTree);

			
			//マッピングパネルにCamID-GBLCamID情報を作らせる
			Mpanel.GlobalCamTable = Lpanel.getCameraDataTable;
			m_LocalUnitID = m_XMLs.UnitID;
			// The open mode is read from setting 0. It is cast to the panel's enum and applied
			// only when it differs from the current mode.
			int nMode = m_XMLs.getOpenMode(0);
			if ((int)Lpanel.m_OpenMode != nMode)
			{
				Lpanel.m_OpenMode = (LPanel.openmode)nMode;
				Lpanel.ChgOpenMode();
			}
		}
		/// <summary>
		/// 左のバネル　イベント処理SetUp
		/// </summary>
		private void LeftPanelEventSetup()
		{
			OutputLog.OutputLog("[CALL]LeftPanelEventSetup",
				CALRIVEX.Lib.WriteLog.LogLevel.ALL);
			// These are attached with +=, so this setup must run once to avoid duplicate handling.
			Lpanel.onAreaSelect += new RoutedEventHandler(Lpanel_onAreaSelect);					//エリア切り替えイベント
			Lpanel.MapChange += new EventHandler<RecvArg>(Lpanel_MapChange);
			Lpanel.onMonitorSelect += new RoutedEventHandler(Lpanel_onMonitorSelect);			//配信タイトルで選択
			Lpanel.onMonitorLock += new MouseButtonEventHandler(Lpanel_onMonitorLock);			//配信端末として選択
			Lpanel.onMonitorRelease += new EventHandler(Lpanel_onMonitorRelease);				//配信端末解除
			Lpanel.onSeparateChange += new EventHandler(Lpanel_onSeparateChange);				//ユニット単体
			Lpanel.onCameraSelect += new RoutedEventHandler(Lpanel_onCameraSelect);				//配信カメラとして選択
			Lpanel.onDVRMultiScreenSelect += new RoutedEventHandler(Lpanel_onDVRMultiScreenSelect);//レコーダ六画面選択
			Lpanel.onUnitTitleClicked += new RoutedEventHandler(Lpanel_onUnitTitleClicked);		//ユニットタイトル押下
			Lpanel.onNotifyLogMessage += new EventHandler<RecvArg>(Lpanel_onNotifyLogMessage);
			Lpanel.onXmlAnalzeException += new EventHandler<XmlAnalyzeArgs>(Lpanel_onXmlAnalzeException);
		}
		#endregion
	}
}
