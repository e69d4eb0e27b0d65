/*
 * Handles each system-status notice from the MPU link by switching on its request type and
 * updating this window's panels, its per-monitor status cache and the connected clients. Camera,
 * bell-stop, monitor and tour notices write the monitor's unit, camera and DVR IDs into
 * MonCamDvrStatusCache at the row and column that GetHomeMonitorPosition finds. They then set the
 * server-status, camera and recorder numbers shown on m_Ipanel and the camera item shown in
 * Lpanel. Pending operations kept in fields such as m_DVRSelectFor, AlarmState, IsDClicked and the
 * startup monitor-selection counters are carried out when the matching notice arrives, and then
 * reset. Many request types are accepted and ignored, and unknown types are only logged.
 */
using System;
using CALRIVEX.Lib.RegistryAccess;
using CALRIVEX.Lib.Common;
using SX850Lib;
using CALRIVEX.control.GUI.PBPanel;

namespace CALRIVEX.control.GUI.MainWindow {
    
    
    /// <summary>
    /// Window1
    /// </summary>
    public partial class Window1 : System.Windows.Window, System.IDisposable, System.Windows.Markup.IComponentConnector {
        #region Windowイベント
        /// <summary> MPUシステム状態通知</summary>
        /// <param name="SysStatus"></param>
        private void m_mpu_SystemStatus(SX850Lib.COSYS_STATUS3 SysStatus)
        {
            // Both start at 0 because they are passed by ref. The AreaSelectAck case ignores the
            // lookup result, so it indexes with whatever values the lookup leaves, which is row 0
            // if it never writes them.
            int hposX = 0, hposY = 0;
            // Logs the request type in hexadecimal on every call, before any handling, including
            // for types that are ignored.
            OutputLog.OutputLog("[CALL]m_mpu_SystemStatus e.sysStatus.RequestType [" + SysStatus.RequestType.ToString("X") + "]", Lib.WriteLog.LogLevel.INFO);
            
            // Case labels can appear in any order without changing which case runs. The default
            // case sits between the ignored types and the logon case, and it still only catches
            // types with no label of their own.
            switch (SysStatus.RequestType)
            {
                //
                case RequestType.AlarmEvent:
                    // Only the ESC and EVE alarm start states trigger an alarm check. The ACK,
                    // queue, combined-ACK and rescue states do nothing here. In every case the
                    // state is cleared right after the switch.
                    switch(AlarmState)
                    {
                        case ASM970Const.ALARM_START_STATE_ESC:
                            this.opeAlarmCheck();
                            break;
                        case ASM970Const.ALARM_START_STATE_EVE:
                            this.opeAlarmCheck();
                            break;
                        case ASM970Const.ALARM_START_STATE_ACK:
                            /* ************************************************** *
                             * AlarmACK受信前に他の通知があってもそちらを優先する。
                             * ************************************************** */
                            break;
                        case ASM970Const.ALARM_START_STATE_ONEQUEUE:
                            break;
                        case ASM970Const.ALARM_START_STATE_ESACK:
                        case ASM970Const.ALARM_START_STATE_EVACK:
                            break;
                        case ASM970Const.ALARM_START_STATE_RESCUE:
                            break;
                    }
                    // Resetting to NO_ALARM after the switch means a pending alarm start is used
                    // up by this first AlarmEvent, whichever state it held.
                    AlarmState = ASM970Const.NO_ALARM;
                    // The selection in Rpanel is released only when the notice text contains the
                    // deselect phrase and an alarm is currently selected. A selected ID of 0
                    // counts as no selection.
                    if( SysStatus.RequestDescr.Contains( "Alarm Deselect" ) && Rpanel.selectedAlmID() != 0 )
                    {
                        Rpanel.opeAlarmSelectRelease();
                    }
                    break;
                case RequestType.AlarmSelectAck:
                    // Keeps only the last five decimal digits of the alarm ID. For example,
                    // 1200345 gives 345.
                    int iID = SysStatus.AlarmID % 100000;
                    opeAlarmSelect(iID);
                    break;
                case RequestType.CameraGet:
                    if (GetHomeMonitorPosition(SysStatus.MonitorID, ref hposX, ref hposY))
                    {
                        // The cache is indexed as [row, column, field]. The same five fields are
                        // written in the bell-stop, monitor and tour cases. Nothing is written if
                        // the monitor is not found in the home layout.
                        MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.monitorIDIdx] = SysStatus.MonitorID;
                        MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.camUnitIDIdx] = SysStatus.CameraUnitID;
                        MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.camIDIdx] = SysStatus.CameraID;
                        MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.dvrUnitIDIdx] = SysStatus.DVRUnitID;
                        MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.dvrIDIdx] = SysStatus.DVRID;
                    }
                    // client
                    if ( SysStatus.CamConnectState == 0 )
                    {
                        m_Ipanel.ServerStatus = (int)AppConfiguration.SERVERSTATUS.SRVSTAT_CAMERA;
                    }
                    else
                    {
                        m_Ipanel.ServerStatus = (int)AppConfiguration.SERVERSTATUS.SRVSTAT_NORMAL;
                    }
                    this.C_CameraID = SysStatus.CameraID;
                    m_Ipanel.setCameraNumber(SysStatus.CameraUnitID, SysStatus.CameraID);
                    setStepSpeedWindowVisible(SysStatus.CameraUnitID, SysStatus.CameraID);
                    this.Ppanel.setPlayStatus((int)SysStatus.MonitorID, PlayStatus.Normal);
                    // Lpanelのメニューボタン更新
                    if( m_XMLs.GlobalCamNumbering.Equals("1") )
                    {
                        if ( SysStatus.CameraUnitID == Lpanel.getNowSelectUnitID )
                        {
                            Lpanel.setCamItemVisibility(SysStatus.CameraID, SysStatus.DVRID, SysStatus.CameraUnitID, false);
                        }
                        else
                        {
                            Lpanel.setCamItemVisibility(-1, -1, (short)DefineDataSheet.MusnSite.RX450_MUSN_NULL, false);
                        }
                    }
                    else
                    {
                        Lpanel.setCamItemVisibility(SysStatus.CameraID, SysStatus.DVRID, SysStatus.CameraUnitID, false);
                    }
                    // A pending "go to time" request is carried out only when no error state is
                    // set. The calling thread sleeps for WAIT_TIME before playGotoDate runs, and
                    // then the sequence returns to idle.
                    if (m_DVRSelectFor == REC_PLAY_SEQ_SET_TIME && flgErrorState == false)
                    {
                        System.Threading.Thread.Sleep(WAIT_TIME);
                        playGotoDate();
                        this.m_DVRSelectFor = REC_PLAY_SEQ_IDLE;
                    }
                    break;
                case RequestType.BellStop:
					// Without the global setting, the unit passed to Lpanel is chosen in this
					// order. The camera's unit is used if it is the selected unit. Otherwise the
					// DVR's unit is used if it is valid and selected. Otherwise the item is
					// cleared. A null camera unit always falls back to the DVR unit.
					if (! m_XMLs.isGlobal )
					{
						if ( SysStatus.CameraUnitID != (short)DefineDataSheet.MusnSite.RX450_MUSN_NULL )
						{
							if ( SysStatus.CameraUnitID == Lpanel.getNowSelectUnitID )
							{
								Lpanel.setCamItemVisibility( SysStatus.CameraID, SysStatus.DVRID, SysStatus.CameraUnitID, false );
							}
							else if ( SysStatus.DVRUnitID != (short)DefineDataSheet.MusnSite.RX450_MUSN_NULL && SysStatus.DVRUnitID == Lpanel.getNowSelectUnitID )
							{
								Lpanel.setCamItemVisibility( SysStatus.CameraID, SysStatus.DVRID, SysStatus.DVRUnitID, false);
							}
							else {
								Lpanel.setCamItemVisibility(-1, -1, (short)DefineDataSheet.MusnSite.RX450_MUSN_NULL , false);
							}
						}
						else {
							Lpanel.setCamItemVisibility(SysStatus.CameraID, SysStatus.DVRID, SysStatus.DVRUnitID, false);
						}
					}
					else {
						Lpanel.setCamItemVisibility(SysStatus.CameraID, SysStatus.DVRID, SysStatus.DVRUnitID, false);
					}
					if (GetHomeMonitorPosition(SysStatus.MonitorID, ref hposX, ref hposY))
					{
						MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.monitorIDIdx] = SysStatus.MonitorID;
						MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.camUnitIDIdx] = SysStatus.CameraUnitID;
						MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.camIDIdx] = SysStatus.CameraID;
						MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.dvrUnitIDIdx] = SysStatus.DVRUnitID;
						MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.dvrIDIdx] = SysStatus.DVRID;
					}

					short nGetCamNumberRet;
					int iGetCamNumber;
					// Reads the camera number that m_Ipanel shows now, so that the panel is
					// redrawn only when the value changes.
					m_Ipanel.getCameraNumber(out nGetCamNumberRet, out iGetCamNumber);

					this.C_CameraID = SysStatus.CameraID;
					// A camera ID of -1 means no camera is on this monitor. In that case the
					// recorder number is shown instead, or the default if the DVR ID is also -1.
					if ( this.C_CameraID != -1 )
					{
						if (iGetCamNumber != SysStatus.CameraID)
						{
							/* ************************************************** *
							 * 送信したCamERaNumberとカメラ情報が異なる場合のみ更新
							 * ************************************************** */
							m_Ipanel.setCameraNumber(SysStatus.CameraUnitID, SysStatus.CameraID);
						} 
					}
					else
					{
						if (SysStatus.DVRID != -1)
						{
							m_Ipanel.setRecNumber(SysStatus.DVRUnitID, SysStatus.DVRID);
						}
						else
						{
							m_Ipanel.setDefaultRecNumber();
						}
						// A shown camera number of 0 is treated as already being the default, so
						// setDefaultCameraNumber is skipped.
						if (iGetCamNumber != 0)
						{
							/* ************************************************** *
							 * 送信したCamERaNumberとカメラ情報が異なる場合のみ更新
							 * ************************************************** */
							m_Ipanel.setDefaultCameraNumber();
						}
					}
                      setStepSpeedWindowVisible(SysStatus.CameraUnitID, SysStatus.CameraID);
                      
					// client
					if ( SysStatus.CamConnectState != 0 && SysStatus.MonitorState != 0 )
					{
						m_Ipanel.ServerStatus = (int)AppConfiguration.SERVERSTATUS.SRVSTAT_NORMAL;
					}
					else
					{
						if ( SysStatus.CamConnectState == 0 && C_CameraID != -1 )
						{
							if( SysStatus.MonitorState != 0 && m_Ipanel.ServerStatus == (int)AppConfiguration.SERVERSTATUS.SRVSTAT_MONITORING )
							{
								m_Ipanel.ServerStatus = (int)AppConfiguration.SERVERSTATUS.SRVSTAT_NORMAL;
							}
							m_Ipanel.ServerStatus = (int)AppConfiguration.SERVERSTATUS.SRVSTAT_CAMERA;
						}
						if ( SysStatus.MonitorState == 0 && SysStatus.MonitorID != -1 )
						{
							if( SysStatus.CamConnectState != 0 && m_Ipanel.ServerStatus == (int)AppConfiguration.SERVERSTATUS.SRVSTAT_CAMERA )
							{
								m_Ipanel.ServerStatus = (int)AppConfiguration.SERVERSTATUS.SRVSTAT_NORMAL;
								// CameraBusy is set only when the panel was showing a camera fault
								// while the camera is connected and the monitor state is 0.
								m_Ipanel.CameraBusy = true;
							}
							m_Ipanel.ServerStatus = (int)AppConfiguration.SERVERSTATUS.SRVSTAT_MONITORING;
						}
					}
					// rec
					m_Ipanel.DVRConnectState( SysStatus.DVRConnectState );
               
                    break;
                case RequestType.Termination:
                    // Termination is only logged. No cleanup happens in this handler.
                    OutputLog.OutputLog("Termination", Lib.WriteLog.LogLevel.INFO);
                    break;
                // These alarm, blind and enhanced-blind request types are received but need no
                // handling in this window.
                case RequestType.AlarmEskort:
                case RequestType.AlarmACK:
                case RequestType.BlindGet:  // ブラインド情報要求
                case RequestType.BlindInputFinish:  // ブラインド設置完了通知
                case RequestType.BlindRegist:   // 手動ブラインド登録
                case RequestType.BlindRemove:   // 手動ブラインド解除
                case RequestType.EBnCParamGet:  //強化ブラインド・CAM故障ブラインドパラメータ要求通知
                case RequestType.EBnCParamSet:  //強化ブラインド・CAM故障ブラインドパラメータ通知要求
                case RequestType.EBFlickering:  //強化ブラインド・発生アラーム(点滅設定)要求
                case RequestType.EBFlickeringCancel:    //強化ブラインド・発生アラーム(点滅解除)要求
                case RequestType.EBSequenceSendCompleted://強化ブラインド・シーケンス送出完了（MPU/Server向け）
                case RequestType.EBAlarmFlickering: //強化ブラインド・アラームの点滅要求（Server向け）
                case RequestType.EBAlarmFlickeringCancel:   //強化ブラインド・アラームの点滅解除要求（Server向け）
                    break;
                // add second monitor
                case RequestType.SecondMonitorOpenSatate:
                case RequestType.Terminate:
                case RequestType.SynchronizeTimerSet:
                case RequestType.SynchronizeTimerAck:
                case RequestType.READY:
                case RequestType.LogoShowTimeOut:
                case RequestType.SecondMonitorCloseSatate:
                    break;
                default:
                    OutputLog.OutputLog("[ERROR]Request type Unknown...", Lib.WriteLog.LogLevel.ERROR);
                    break;
                case RequestType.LogonEvBrowserReceive:
                    // A completed logon clears the force-login registry flag and both logon flags,
                    // whichever server was reached.
                    setForceLoginFlgToRegistry("0");
                    mainIPALogonFlg = false;
                    backIPALogonFlg = false;
                    if ( m_XMLs != null && m_mpu != null )
                    {
                        // A local address must be set, and the connected remote address must
                        // differ from the configured primary address. Only then is the session
                        // treated as logged on to another server, and the server settings are
                        // restored for that address.
                        if ( ! string.IsNullOrEmpty(m_mpu.IPLocalAddress) && m_XMLs.IpAddr != m_mpu.IPRemoteAddress )
                        {
							XMLServerRecover();
							RemoteIPAddress = m_mpu.IPRemoteAddress;

							int LoginServerValue = 0;	/* Login Serverレジストリの値 */
							// The Login Server registry value becomes 1 when the remote address
							// equals the configured backup address, and 0 otherwise.
							if ( m_XMLs.BackUpIPA == m_mpu.IPRemoteAddress )
							{
								LoginServerValue = 1;
							}
                            ClsRegAccess rAC;
                            rAC = new ClsRegAccess();
                            rAC.setRegData("SOFTWARE\\Lorvolin\\ASM970\\Server", "Login Server", LoginServerValue);
                            rAC = null;


                            SendServerIPAtoMon( m_mpu.IPRemoteAddress );

                        }
                        // Both database-checker flags are set whenever the configuration and MPU
                        // objects exist, even when the server address did not change.
                        m_XMLs.DBChecker = true;
                        m_XMLs.DBCheckerLocal = true;
                    }
                    // Marks the MPU as connected. The monitor that was selected before this logon
                    // is then re-selected as master, unless its ID is 0.
                    _fConnectMPU = true;
                    if(nowSelectedMonitorID != 0 && m_mpu != null)
                    {
                        this.m_mpu.MonitorSelect( (short)DefineDataSheet.Monitorselect.SELECT_MASTER, nowSelectedMonitorID );
                    }
                    // While the window is hidden and not minimized, the startup area number is
                    // stored and messages are cleared. When the window is visible, the home
                    // monitor is selected instead.
                    if (this.IsVisible == false)
                    {
                        if ( this.WindowState != System.Windows.WindowState.Minimized )
                        {
                            this.StartupAreaNumber = SysStatus.AreaNumber;
                            this.MsgDispClear();
                        }
                    }else
                    {
                        this.opeHomeMonitorSelect();
                        // The login message appears only after an automatic logon that did not run
                        // in the background. The background flag is then always cleared for the
                        // next logon.
                        if ((mExcutedAutoLogon == true) && (fExecloginOnBackground == false))
                        {
                            MsgDisplay(Properties.Resources.msg4150 + " "+
                                UserID.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " +
                                Properties.Resources.msg4151);      // ログインしたことを通知
                        }
                    }
                    fExecloginOnBackground = false;
                    break;
            
                case RequestType.MonitorGet:
                    // The selected monitor ID is recorded before the check below, so it is kept
                    // even while startup has not finished.
                    nowSelectedMonitorID = SysStatus.MonitorID;
                    bool retval = false;
                    // Until StartMonitorCount equals CCNumber, this notice only starts the
                    // logon-check timer, and only when that timer is not already running. All of
                    // the display updates below are skipped.
                    if( StartMonitorCount != CCNumber )
                    {
                        if (logOnChTm == null)
                        {
                            this.LogOnCheckTimerRun(SysStatus);
                        }
                    }
                    else
                    {
						retval = GetHomeMonitorPosition(SysStatus.MonitorID, ref hposX, ref hposY);
						if (retval == true)
						{
							MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.monitorIDIdx] = SysStatus.MonitorID;
							MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.camUnitIDIdx] = SysStatus.CameraUnitID;
							MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.camIDIdx] = SysStatus.CameraID;
							MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.dvrUnitIDIdx] = SysStatus.DVRUnitID;
							MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.dvrIDIdx] = SysStatus.DVRID;
						}
						// client
						if ( SysStatus.MonitorState == 0 )
						{
							m_Ipanel.ServerStatus = (int)AppConfiguration.SERVERSTATUS.SRVSTAT_MONITORING;
						}
						else
						{
							m_Ipanel.ServerStatus = (int)AppConfiguration.SERVERSTATUS.SRVSTAT_NORMAL;
						}
						if( SysStatus.CamConnectState == 0 && SysStatus.CameraID != -1 )
						{
							m_Ipanel.ServerStatus = (int)AppConfiguration.SERVERSTATUS.SRVSTAT_CAMERA;
						}
						// A lock request left by a double-click is sent once here, with the lock
						// flag chosen at that time. IsDClicked is then cleared, so the next notice
						// does not send it again.
						if ( IsDClicked == true && flgErrorState == false )
						{
							if( IsLockReq == true )
							{
								this.m_mpu.MonitorLock(true);
								OutputLog.OutputLog("[MPU_CALL]MonitorLock [Pram:true]", Lib.WriteLog.LogLevel.INFO);
							}
							else
							{
								this.m_mpu.MonitorLock(false);
								OutputLog.OutputLog("[MPU_CALL]MonitorLock [Pram:false]", Lib.WriteLog.LogLevel.INFO);
							}
							IsDClicked = false;
						}
						// Ippanel, Displayパネル更新
						this.C_CameraID = SysStatus.CameraID;
						// With no camera (ID -1), the camera number goes back to the default and
						// the recorder number and connection state are shown instead. Otherwise
						// only the camera number is updated.
						if(SysStatus.CameraID == -1)
						{
							m_Ipanel.setDefaultCameraNumber();
							if (SysStatus.DVRID != -1)
							{
								m_Ipanel.setRecNumber(SysStatus.DVRUnitID, SysStatus.DVRID);
							}
							else
							{
								m_Ipanel.setDefaultRecNumber();
							}
							m_Ipanel.DVRConnectState( SysStatus.DVRConnectState );
						}
						else
						{
							m_Ipanel.setCameraNumber(SysStatus.CameraUnitID, SysStatus.CameraID);
						}

                        setStepSpeedWindowVisible(SysStatus.CameraUnitID, SysStatus.CameraID);

						// Lpanelのメニューボタン更新
						if( m_XMLs.GlobalCamNumbering.Equals("1") )
						{
							// Under global numbering, the camera's unit is used only when it is
							// valid and is the unit selected in Lpanel. Every other path passes
							// the DVR's unit.
							if ( SysStatus.CameraUnitID != (short)DefineDataSheet.MusnSite.RX450_MUSN_NULL )
							{
								if ( SysStatus.CameraUnitID == Lpanel.getNowSelectUnitID )
								{
									Lpanel.setCamItemVisibility(SysStatus.CameraID, SysStatus.DVRID, SysStatus.CameraUnitID, false);
								}
								else
								{
									Lpanel.setCamItemVisibility(SysStatus.CameraID, SysStatus.DVRID, SysStatus.DVRUnitID, false);
								}
							}
							else
							{
								Lpanel.setCamItemVisibility(SysStatus.CameraID, SysStatus.DVRID, SysStatus.DVRUnitID, false);
							}
						}
						else
						{
							Lpanel.setCamItemVisibility(SysStatus.CameraID, SysStatus.DVRID, SysStatus.DVRUnitID, false);
						}
						// DISP 画面生成操作がらみ
						if (flgStartMonSelect == true && lMon != null)
						{
							switch (lMon.ViewDiv[hposY])
							{
								// The single view needs no stepping. It finishes at once: it
								// requests the play time when Ppanel is visible and asks for
								// camera and DVR status. It opens the DVR menu if a recorder is
								// set and applies the startup group preset when one is configured.
								case (short)DispUnitViewModeSel.singleVisibility:
									flgStartMonSelect = false;
									if (((System.Windows.UIElement)this.Ppanel).Visibility == System.Windows.Visibility.Visible)
									{
										this.SendPlayTimeRequest(lMon.DispPatern[hposY], (int)DataSheet.DispUnitMainSelect.SELECT_MASTER, hposY);
									}
									lMon = null;
									m_mpu.MonCamDVRRequest("1111111111111111");
									if (m_Ipanel.RecID != -1)
									{
										this.Ppanel.DVRMenuOpen();
									}

									if (m_XMLs != null && m_XMLs.startupGPresetID != 0)
									{
										this.m_mpu.GroupPreset((byte)m_XMLs.startupGPresetID);
									}
									break;
								case (short)DispUnitViewModeSel.gridVisibility:
									// The ViewDiv value also serves as the number of monitors to
									// step through. Each notice selects the next monitor at the
									// home ID plus four per display pattern plus the counter. For
									// example, home 10, pattern 1 and counter 2 give monitor 16.
									if (SelectMonFirst < lMon.ViewDiv[hposY])
									{
										short sel1stmon = (short)(homeMonitorID[hposY] + (lMon.DispPatern[hposY] * 4) + SelectMonFirst);
										m_mpu.MonitorSelect((short)DefineDataSheet.Monitorselect.SELECT_MASTER, sel1stmon);
										OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0]" +
											"[MonitorID:" + sel1stmon.ToString() + "]", Lib.WriteLog.LogLevel.INFO);
										SelectMonFirst++;
									}
									else if (SelectMonFirst == lMon.ViewDiv[hposY])
									{//Ippanel更新用にマスター选択
										// After the last monitor, the pattern's base monitor is
										// selected once as master, so that m_Ipanel shows it. The
										// notice that follows ends the sequence and resets both
										// counters.
										if (SelectMonSecond == 0)
										{
											SelectMonSecond++;
											m_mpu.MonitorSelect((short)DefineDataSheet.Monitorselect.SELECT_MASTER, (short)(homeMonitorID[hposY] + lMon.DispPatern[hposY] * 4));
											if (m_XMLs != null && m_XMLs.startupGPresetID != 0)
											{
												this.m_mpu.GroupPreset((byte)m_XMLs.startupGPresetID);
											}
											OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0]" +
												"[MonitorID:" + (homeMonitorID[hposY] + (lMon.DispPatern[hposY] * 4)).ToString() + "]", Lib.WriteLog.LogLevel.INFO);
										}
										else
										{
											SelectMonFirst = 0;
											SelectMonSecond = 0;
											flgStartMonSelect = false;
											if (((System.Windows.UIElement)this.Ppanel).Visibility == System.Windows.Visibility.Visible)
											{
												this.SendPlayTimeRequest(lMon.DispPatern[hposY] * 4, (int)DataSheet.DispUnitMainSelect.SELECT_MASTER, hposY);
											}
											lMon = null;
											m_mpu.MonCamDVRRequest("1111111111111111");
											if (m_Ipanel.RecID != -1)
											{
												this.Ppanel.DVRMenuOpen();
											}
										}
									}
									break;
								default:
									// Other view modes step through the same way but start at the
									// plain home monitor ID, with no pattern offset. For example,
									// home 10 and counter 2 give monitor 12.
									if (SelectMonFirst < lMon.ViewDiv[hposY])
									{
										short sel1stmon = (short)((int)homeMonitorID[hposY] + (int)SelectMonFirst);
										m_mpu.MonitorSelect((short)DefineDataSheet.Monitorselect.SELECT_MASTER, sel1stmon);
										OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0]" +
											"[MonitorID:" + sel1stmon.ToString() + "]", Lib.WriteLog.LogLevel.INFO);
										SelectMonFirst++;
									}
									else if (SelectMonFirst == lMon.ViewDiv[hposY])
									{//Ippanel更新用にマスター选択
										if (SelectMonSecond == 0)
										{
											SelectMonSecond++;
											m_mpu.MonitorSelect((short)DefineDataSheet.Monitorselect.SELECT_MASTER, (homeMonitorID[hposY]));
											if (m_XMLs != null && m_XMLs.startupGPresetID != 0)
											{
												this.m_mpu.GroupPreset((byte)m_XMLs.startupGPresetID);
											}
											OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0]" +
												"[MonitorID:" + homeMonitorID[hposY].ToString() + "]", Lib.WriteLog.LogLevel.INFO);
										}
										else
										{
											SelectMonFirst = 0;
											SelectMonSecond = 0;
											flgStartMonSelect = false;
											if (((System.Windows.UIElement)this.Ppanel).Visibility == System.Windows.Visibility.Visible)
											{
												this.SendPlayTimeRequest(0, (int)DataSheet.DispUnitMainSelect.SELECT_MASTER, hposY);
											}
											lMon = null;
											m_mpu.MonCamDVRRequest("1111111111111111");
											if (m_Ipanel.RecID != -1)
											{
												this.Ppanel.DVRMenuOpen();
											}
										}
									}
									break;
							}
						}
						// This runs once the startup sequence is no longer active, either because
						// it just finished or because it never ran. It updates the monitor number
						// and its border in Lpanel, then notifies clients.
						if (flgStartMonSelect == false)
						{
							// Lpanelのモニタ選択状態Find Item
							m_Ipanel.MonitorNumber = SysStatus.MonitorID.ToString();
							Lpanel.setMonItemBorderVisibility(m_Ipanel.MonitorNumber, false);
							// for client
							int chRet = Lpanel.HomeMonitorChannel(m_Ipanel.MonitorNumber);
							// A channel of -1 means the monitor is not on a home channel. In that
							// case only this row's client gets a deselect notice. Otherwise the
							// selected notice goes to every non-null client.
							if (chRet != -1)
							{
								// If this row has no client, break leaves the whole request
								// switch. No notice is then sent to the other clients either.
								if (cc[hposY] == null)
								{
									break;
								}
								CALRIVEX.Lib.RemoteTransObject.EventObj eo = new CALRIVEX.Lib.RemoteTransObject.EventObj();
								eo.FunctionNo = (short)Lib.RemoteTransObject.EVENT_FUNCTION_NO.MONITOR_SEL_NOTICE;
								eo.MonSelectNotice = new Lib.RemoteTransObject.clsMonSelectNotification();
								eo.MonSelectNotice.MonitorCh = chRet;
								eo.MonSelectNotice.MonitorSelectState =
									(Int32)Lib.RemoteTransObject.EVENT_MONSELECT_NOTICE_STATUS.MONITOR_SELECTED;
								// The window number is one-based, so row 0 is reported as window
								// 1.
								eo.MonitorWindowNumber = hposY + 1;
								for (int i = 0; i < CCNumber; i++)
								{
									if (cc[i] != null)
									{
										cc[i].sendmessage(eo);
									}
								}
								eo.MonSelectNotice = null;
								eo = null;
							}
							else
							{
								if (cc[hposY] == null)
								{
									break;
								}
								CALRIVEX.Lib.RemoteTransObject.EventObj eo = new CALRIVEX.Lib.RemoteTransObject.EventObj();
								eo.FunctionNo = (short)Lib.RemoteTransObject.EVENT_FUNCTION_NO.MONITOR_SEL_NOTICE;
								eo.MonSelectNotice = new Lib.RemoteTransObject.clsMonSelectNotification();
								eo.MonSelectNotice.MonitorCh = (int)Lib.RemoteTransObject.REMOTE_TRANS.HOMEMONITORNONE;
								eo.MonSelectNotice.MonitorSelectState =
									(Int32)Lib.RemoteTransObject.EVENT_MONSELECT_NOTICE_STATUS.MONITOR_DESELECTED;
								cc[hposY].sendmessage(eo);
								eo.MonSelectNotice = null;
								eo = null;
							}
						}
                    }
						break;

                case RequestType.AreaSelectAck:
						// Rebuilds the monitor, camera, group-sequence and group-preset panels for
						// the acknowledged area. The tour-sequence panel is rebuilt only under
						// global camera numbering.
						m_Ipanel.AreaNumber = SysStatus.AreaNumber;
						Lpanel.releaseNotSelectedItem(SysStatus.AreaNumber);
						Lpanel.focusSet((int)SysStatus.AreaNumber, 0);
						Lpanel.ScreenBuild_MonitorTreePanel(SysStatus.AreaNumber, m_ASM970SysData.MonitorTree);
						Lpanel.ScreenBuild_CameraTreePanel(m_ASM970SysData.CameraTree);
						if( m_XMLs.GlobalCamNumbering.Equals("1") )
						{
							Rpanel.ScreenBuild_TourSeqPanel( SysStatus.AreaNumber );
						}
						Rpanel.ScreenBuild_GroupSeqPanel( SysStatus.AreaNumber );
						Rpanel.ScreenBuild_GroupPrePanel( SysStatus.AreaNumber );

						// for client
						this.GetHomeMonitorPosition(SysStatus.MonitorID, ref hposX, ref hposY);
						if (cc[hposY] == null)
						{
							break;
						}
                        CALRIVEX.Lib.RemoteTransObject.EventObj eof = new CALRIVEX.Lib.RemoteTransObject.EventObj();
                        eof.FunctionNo = (short)Lib.RemoteTransObject.EVENT_FUNCTION_NO.MONITOR_SEL_NOTICE;
                        eof.MonSelectNotice = new Lib.RemoteTransObject.clsMonSelectNotification();
                        eof.MonSelectNotice.MonitorCh = (int)Lib.RemoteTransObject.REMOTE_TRANS.HOMEMONITORNONE;
                        eof.MonSelectNotice.MonitorSelectState =
                          (Int32)Lib.RemoteTransObject.EVENT_MONSELECT_NOTICE_STATUS.MONITOR_DESELECTED;
                        cc[hposY].sendmessage(eof);
                        eof = null;
                        break;
                    
                case RequestType.TourGet:
                        if (GetHomeMonitorPosition(SysStatus.MonitorID, ref hposX, ref hposY))
                        {
                            MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.monitorIDIdx] = SysStatus.MonitorID;
                            MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.camUnitIDIdx] = SysStatus.CameraUnitID;
                            MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.camIDIdx] = SysStatus.CameraID;
                            MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.dvrUnitIDIdx] = SysStatus.DVRUnitID;
                            MonCamDvrStatusCache[hposY, hposX, (int)MonCamDvrCacheIndex.dvrIDIdx] = SysStatus.DVRID;
                        }
                        // A DVR operation that was waiting for this tour notice is now sent to the
                        // MPU. Every branch returns the sequence to idle except START_REC_DISP,
                        // which stays pending.
                        if (m_DVRSelectFor != REC_PLAY_SEQ_IDLE)
                        {
                            int iSelectFor = m_DVRSelectFor;
                            switch (iSelectFor)
                            {
                                case REC_PLAY_SEQ_START_REC_DISP:
                                    break;
                                case REC_PLAY_SEQ_REC_CTRL:
                                    this.m_mpu.DVRPlayControl(m_PlayControlCode, m_PlayControlData);
                                    OutputLog.OutputLog("[MPU-CALL]DVRPlayControl ControlCode[" + m_PlayControlCode.ToString() +
                                        "] ControlData [" + m_PlayControlData.ToString(), Lib.WriteLog.LogLevel.INFO);
                                    this.m_DVRSelectFor = REC_PLAY_SEQ_IDLE;
                                    break;
                                case REC_PLAY_SEQ_SET_TIME:
                                    // The time chosen in Ppanel is turned into UTC and then into
                                    // the configured local time. Each date part is passed to
                                    // DVRPlayTime as a short.
                                    DateTime st = this.Ppanel.getDateTime();
                                    DateTime utcPlayTime = st.ToUniversalTime();
									DateTime localTime;
									bool localTimeRes = this.m_XMLs.getLocalTimeFromXMLs(utcPlayTime, out localTime);
									if (localTimeRes == true)
									{
										this.m_mpu.DVRPlayTime(short.Parse(localTime.Year.ToString()), short.Parse(localTime.Month.ToString()), short.Parse(localTime.Day.ToString()),
													short.Parse(localTime.Hour.ToString()), short.Parse(localTime.Minute.ToString()), short.Parse(localTime.Second.ToString()));
                                        OutputLog.OutputLog("[MPU_CALL]m_mpu.DVRPlayTime["+localTime.ToString()+"]", Lib.WriteLog.LogLevel.INFO);

									}
									else
									{
                                        /* ************************************************** *
                                         * ローカル時間への変換に失敗した場合異常と判断する。
                                         * ************************************************** */
                                        this.ShowDialogMSG(CALRIVEX.Lib.Common.iconSelect.ICON_WARN
                                            , null
                                            , Properties.Resources.msg5129
                                            , null
                                            , Properties.Resources.msg5128);
                                        // If the local-time conversion fails, a warning is shown
                                        // and the user is logged out. The sequence still returns
                                        // to idle below.
                                        this.ForceLogout(Properties.Resources.msg5128);
                                        
									}
                                    this.m_DVRSelectFor = REC_PLAY_SEQ_IDLE;
                                    break;
                                case REC_PLAY_SEQ_EDGE_REC:
                                    this.m_mpu.DVRControl(m_PlayControlCode, m_PlayControlData);
                                    OutputLog.OutputLog("[MPU-CALL]DVRControl ControlCode[" + m_PlayControlCode.ToString() +
                                        "] ControlData [" + m_PlayControlData.ToString(), Lib.WriteLog.LogLevel.INFO);
                                    this.m_DVRSelectFor = REC_PLAY_SEQ_IDLE;
                                    break;
                                case REC_PLAY_SEQ_MULTI:
                                    // Switches the DVR to multiscreen with mode 1 and layout 0.
                                    // The shown camera number is reset if it no longer matches
                                    // this notice's camera.
                                    m_mpu.DVRMultiscreenSelect((short)0x0001, (short)0x0000);
                                    OutputLog.OutputLog("[MPU_CALL]DVRMultiscreenSelect [SelectMode:1] [Layout:0]", Lib.WriteLog.LogLevel.INFO);
                                    this.m_DVRSelectFor = REC_PLAY_SEQ_IDLE;
                                    short camNumberRet;
                                    int camNumber;
                                    m_Ipanel.getCameraNumber(out camNumberRet, out camNumber);
                                    if (camNumber != SysStatus.CameraID)
                                    {
                                        m_Ipanel.setDefaultCameraNumber();
                                    }

                                    break;
                                default:
                                    this.m_DVRSelectFor = REC_PLAY_SEQ_IDLE;
                                    break;
                            }
                        }
                        // The recorder number and camera item are updated only when a DVR is set.
                        // The connection state is passed on in every case.
                        if (SysStatus.DVRID != -1)
                        {
                            m_Ipanel.setRecNumber(SysStatus.DVRUnitID, SysStatus.DVRID);
                            Lpanel.setCamItemVisibility(SysStatus.CameraID, SysStatus.DVRID, SysStatus.DVRUnitID, false);
                        }
                        m_Ipanel.DVRConnectState(SysStatus.DVRConnectState);
                    break;

                case RequestType.DVRRecDisp:
                    // Only requests fresh monitor, camera and DVR status. The results come back as
                    // later notices.
                    m_mpu.MonCamDVRRequest("1111111111111111");
                    break;

                case RequestType.DVRPlaySyncCtrl:

                    int[] sel2ndmon = null;
                    sel2ndmon = this.Ppanel.getSelectedMonID(1);
                    // Only the first monitor selected in Ppanel is checked. If it is decelerating,
                    // every selected monitor is set back to normal and a single sync-control
                    // command is sent.
                    if (sel2ndmon.Length != 0)
                    {
                        PlayStatus before = this.Ppanel.getPlayStatus(sel2ndmon[0]);
                        if (before == PlayStatus.Decelerate)
                        {
                            foreach (int si in sel2ndmon)
                            {
                                this.Ppanel.setPlayStatus(si, PlayStatus.Normal);
                            }
                            this.m_mpu.DVRPlaySyncControl((short)0x0000, "1111111111111111");
                            OutputLog.OutputLog("[MPU_CALL]DVRPlaySyncControl(0, 1111111111111111)", Lib.WriteLog.LogLevel.INFO);
                        }
                    }
                    sel2ndmon = null;
                    break;
            }
            // Clears only the local parameter. The caller's reference to the status object is not
            // affected.
            SysStatus = null;
        }
        #endregion
    }
}
