/*
 * Builds timeline display entries for the cameras or recorders shown on a divided monitor, drives
 * a retry timer whose Tag selects the action, selects monitors through m_mpu, closes connections
 * and handles termination notices. opeGetDivideStatusForSync reads the per-monitor
 * MonCamDvrStatusCache and the XML structure lists from m_XMLs, pushes one entry per seat to
 * Ppanel, then redraws and reloads the timeline. controlUITimer_Tick stops its timer on every tick
 * and restarts it only while its wait condition holds, so each Tag value acts as a polling loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Linq;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.OperationLog;
using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.Lib.XML;
using CALRIVEX.control.GUI.MainWindow.Properties;
using SX850Lib;

namespace CALRIVEX.control.GUI.MainWindow
{
	/// <summary>
	/// Window1.xaml の相互作用ロジック
	/// </summary>
	public partial class Window1 : Window
	{
		/// <summary>
		/// MDiv picks which cache seats are read: 1 uses seat MPtn alone; 4 uses the four seats of
		/// page MPtn (MPtn 2 gives seats 8 to 11); 7, 9, 10, 13 and 16 use seats 0 to MDiv-1. Any
		/// other MDiv leaves the list empty, so only the initial Ppanel call and the timeline
		/// redraw run.
		/// </summary>
		private void opeGetDivideStatusForSync(Int16 MDiv, Int16 MPtn)
		{
			OutputLog.OutputLog(String.Format("[Call]{0} MDiv[{1}] MPtn[{2}]",
				"opeGetDivideStatusForSync",
				Convert.ToString(MDiv, CultureInfo.InvariantCulture),
				Convert.ToString(MPtn, CultureInfo.InvariantCulture))
				, LogLevel.System);

			Ppanel.opeTLClock(false);

			// The cache is indexed from zero, while SourceMonitorNumber counts from one.
			int m = SourceMonitorNumber - 1;

			Ppanel.setUpdateStringObj(0, 0, null, 0, 1, "");

			List<Int16> CamNoLst = new List<Int16>();
			switch (MDiv)
			{
				case 1:
					CamNoLst.Add(MPtn);
					break;
				case 4:
					for (short ii = 0; ii < 4; ii++)
					{
						short index = (short)(MPtn * 4 + ii);
						CamNoLst.Add(index);
					}
					break;
				case 7:
				case 9:
				case 10:
				case 13:
				case 16:
					for (short ii = 0; ii < MDiv; ii++)
					{
						CamNoLst.Add(ii);
					}
					break;
			}

			StringCollection CamNo = new StringCollection();

			foreach (Int16 seq in CamNoLst)
			{
				// Cache slots per seat: 0 is passed to Ppanel as the first argument, 1 is the
				// recorder number, 2 is the camera id (-1 for none), 3 is the recorder number used
				// when there is no camera, and 4 is the recorder's logical id.
				int dvrsw = MonCamDvrStatusCache[m, seq, 0];
				int dvrno = MonCamDvrStatusCache[m, seq, 1];
				int camno = MonCamDvrStatusCache[m, seq, 2];
				int dvridno = MonCamDvrStatusCache[m, seq, 4];

				String sDvrName = null; // レコーダ名
				String sCamName = string.Empty; // カメラ名
				bool fOpi = false;
				int iCamNO = -1;
				int iRecNO = -1;

				if (camno == -1)
				{
					// カメラ指定なし（録画装置からの合流画面）
					if (dvridno == -1)
					{
						continue;
					}
					dvrno = MonCamDvrStatusCache[m, seq, 3];
					// The recorder key combines both numbers, e.g. dvrno 3 and dvridno 12 give
					// 300012.
					iRecNO = dvrno * 100000 + dvridno;
					fOpi = true;
				}
				else
				{
					iCamNO = camno;

					// Outside global mode, a nonzero recorder number offsets the camera id, e.g.
					// camno 5 on dvrno 2 becomes 200005.
					if (!m_XMLs.isGlobal && dvrno != 0) // サーバー(ローカル)
					{
						iCamNO += dvrno * 100000;
					}
				}

				ResultDat result = new ResultDat();
				result = m_XMLs.getStructureList(5, 0, dvrno);
				// If the structure list fails, no name is looked up and fOpi keeps its initial
				// value: true for a recorder seat, false for a camera seat.
				if (result.ErrorCode != -1)
				{
					if (camno != -1)
					{
						System.Collections.Generic.IEnumerable<XElement> List;
						XElement VideoChnl = null;
						XElement VideoChnls = XElement.Parse(result.XmlData);
						List = System.Linq.Enumerable.Where<System.Xml.Linq.XElement>(VideoChnls.Descendants("VideoChnl"), n => (string)n.Attribute("CameraLID") == camno.ToString());
						if (List.Count<XElement>() > 0)
						{
							VideoChnl = List.First<XElement>();
							// With SWType "4", the seat is flagged only when the parent Model
							// contains none of the first six RecorderTypeName entries; any other
							// SWType flags it. A camera with no matching VideoChnl stays
							// unflagged.
							if ((string)VideoChnl.Parent.Attribute("SWType") == "4")
							{
								String sModel = (string)List.First<XElement>().Parent.Attribute("Model");
								if (!sModel.Contains(RecorderTypeName[0]) && !sModel.Contains(RecorderTypeName[1]) && !sModel.Contains(RecorderTypeName[2]) && !sModel.Contains(RecorderTypeName[3]) && !sModel.Contains(RecorderTypeName[4]) && !sModel.Contains(RecorderTypeName[5]))
								{
									fOpi = true;
								}
							}
							else
							{
								fOpi = true;
							}
							VideoChnl = null;
						}
						List = null;
						VideoChnls = null;

						// カメラ名の取得
						ResultDat cameraResult = new ResultDat();
						cameraResult = m_XMLs.getStructureList(4, 0, dvrno);
						if (cameraResult.ErrorCode != -1)
						{
							XElement Cameras = XElement.Parse(cameraResult.XmlData);
							XElement Camera = null;
							System.Collections.Generic.IEnumerable<XElement> xx;

							// The name comes from the Camera element whose LogicalID equals camno,
							// not the offset iCamNO.
							xx = System.Linq.Enumerable.Where<System.Xml.Linq.XElement>(Cameras.Descendants("Camera"), n => (string)n.Attribute("LogicalID") == camno.ToString());
							if (xx.Count<XElement>() > 0)
							{
								Camera = xx.First<XElement>();
								sCamName = (string)Camera.Attribute("Title");

								if (!string.IsNullOrEmpty(sCamName))
								{
									sCamName = sCamName.Trim();
								}

								Camera = null;
							}
							xx = null;
							Cameras = null;
						}
						cameraResult = null;
					}
					else
					{
						// レコーダ名の取得
						XElement Recorders = XElement.Parse(result.XmlData);
						XElement Recorder = null;

						System.Collections.Generic.IEnumerable<XElement> RecordersList;
						RecordersList = System.Linq.Enumerable.Where<System.Xml.Linq.XElement>(Recorders.Descendants("Recorder"), n => (string)n.Attribute("LogicalID") == dvridno.ToString());
						if (RecordersList.Count<XElement>() > 0)
						{
							Recorder = RecordersList.First<XElement>();
							sDvrName = (string)Recorder.Attribute("Title");

							if (!string.IsNullOrEmpty(sDvrName))
							{
								sDvrName = sDvrName.Trim();
							}

							Recorder = null;
						}
						RecordersList = null;
						Recorders = null;
					}
				}

				// Flagged seats are shown with the msg1419 text, camera seats by camera id and
				// recorder seats by iRecNO. Unflagged seats get empty text, and their formatted id
				// is quoted and added to CamNo.
				if (fOpi)
				{
					if (iCamNO != -1)
					{
						Ppanel.setUpdateStringObj(dvrsw, iCamNO, sCamName, 1, 1, Properties.Resources.msg1419);
					}
					else
					{
						Ppanel.setUpdateStringObjRec(dvrsw, iRecNO, sDvrName, 1, 1, Properties.Resources.msg1419);
					}
				}
				else
				{
					Ppanel.setUpdateStringObj(dvrsw, iCamNO, sCamName, 1, 1, string.Empty);
					CamNo.Add("'" + iCamNO.ToString(CAMERA_ID_FORMAT) + "'");
				}
				result = null;
			}

			// The timeline is redrawn and reloaded only once, after every seat has been updated.
			DateTime syncTime = Ppanel.getProcTime(1);
			Ppanel.TLReDraw(syncTime, 1);
			Ppanel_onTLReload(1, syncTime);

			CamNoLst.Clear();
			CamNoLst = null;
		}

		/// <summary>
		/// Tag 1 waits for a search to end, polling every second, then releases cs and calls
		/// ls.StartOK. Tag -1 waits until no folder-select dialog is open, then closes owned
		/// windows, stops FR and FM, shows ls and calls Endproc. Tag 0 retries the default map
		/// until it switches. Tag -2 releases every cc entry and cs.
		/// </summary>
		private void controlUITimer_Tick(object sender, EventArgs e)
		{
			DispatcherTimer Timer = sender as DispatcherTimer;
			if (Timer == null)
			{
				return;
			}
			// Stopping first means the timer fires again only where a branch restarts it.
			Timer.Stop();

			if (Timer.Tag == null)
			{
				return;
			}

			if (Timer.Tag.Equals(1))
			{
				if (Spanel.IsNowSearching)
				{
					Timer.Interval = TimeSpan.FromMilliseconds(1000);
					Timer.Tag = 1;
					Timer.Start();
					return;
				}

				if (cs != null)
				{
					// Unsubscribing before Delete_server keeps cs_MyProcRecved from receiving
					// messages while the server is torn down.
					cs.SendReceiveMessage -= cs_MyProcRecved;
					cs.Delete_server();
					cs = null;
				}
				ls.StartOK();
				return;
			}
			else if (Timer.Tag.Equals(-1))
			{
				if (Rpanel.FolderSelectDlgState || SRpanel.FolderSelectDlgState || stWindow.FolderSelectDlgState)
				{
					// Unlike tag 1, this restart keeps the timer's current Interval.
					Timer.Tag = -1;
					Timer.Start();
					return;
				}

				opeOwnedWindowClose();

				// ASM970コントローラを非表示にする
				Hide();

				// FR機を終了する
				FR_StopAndHide();
				// FM機を終了する
				FM_StopAndHide();

				// ログアウト完了
				ls.Show();
				Endproc();
				return;
			}
			else if (Timer.Tag.Equals(0))
			{
				if (!isMap)
				{
					Boolean ret = Mpanel.MapViewChgFromMapID(m_Local_Default_MapID);
					if (ret)
					{
						isMap = true;
						return;
					}
					Timer.Tag = 0;
					Timer.Start();
					return;
				}
			}
			else if (Timer.Tag.Equals(-2))
			{
				for (int ii = 0; ii < CCNumber; ii++)
				{
					if (cc[ii] != null)
					{
						cc[ii].Delete_Client();
						cc[ii] = null;
					}
				}
				if (cs != null)
				{
					cs.SendReceiveMessage -= cs_MyProcRecved;
					cs.Delete_server();
					cs = null;
				}
			}
		}

		private void SelectMonitorFromMonitor(int MonCh)
		{
			// A result of -1, or an active error state, leaves selection and the current group
			// unchanged.
			Int16 MonitorID = Lpanel.HomeMonitorId(MonCh, SelectMonitorWindowNumber);

			if ((MonitorID != -1) && (!flgErrorState))
			{
				if (m_ASM970SysData.MonitorTree == 0)
				{
					current_group = "HOME_MONITOR";
				}
				else
				{
					current_group = "MonitorStyle";
				}
				// The id is padded to four digits, e.g. 7 becomes "0007".
				current_monid = MonitorID.ToString("0000");
				m_mpu.MonitorSelect((Int16)0, MonitorID);

				OutputLog.OutputLog(String.Format("[MPU_CALL]MonitorSelect [SelectMode:0][MonitorID:{0}]", MonitorID), LogLevel.System);

				// An operation-log failure is ignored, so it cannot undo or interrupt the
				// selection already sent.
				try
				{
					clsCtrlOpeLog.MonSep.MonPanel.Write(clsCtrlOpeLog.MonSep.MonPanel.OpeType.Watch, false, MonitorID);
				}
				catch
				{

				}
			}
		}

		private void opeMonitorOff()
		{
			for (int ii = 0; ii < CCNumber; ii++)
			{
				if (cc[ii] != null)
				{
					OutputLog.OutputLog(String.Format("[CALL]{0}", "opeMonitorOff"), LogLevel.System);
					EventObj eo = new EventObj();
					eo.EventNo = 0;
					eo.FunctionNo = 1;
					// A failed send ends the process with exit code -1 at once, so later entries
					// are neither notified nor released.
					Boolean ret = cc[ii].sendmessage(eo);
					if (!ret)
					{
						System.Environment.Exit(-1);
					}
					eo = null;

					cc[ii].Delete_Client();
					cc[ii] = null;
				}
			}
		}

		/// <summary>
		/// Both connection flags are cleared for every reason code. Code 58 stores "1" in the
		/// registry force-login flag and logs out with msg5064; code 57 stores "0" and uses
		/// msg5006. Other codes change nothing more.
		/// </summary>
		private void m_mpu_Termination(Int16 ReasonCode, String ReasonDescription)
		{
			OutputLog.OutputLog(String.Format("[CALL]{0}", "m_mpu_Termination"), LogLevel.System);

			_fConnectMPU = false;

			fExecloginOnBackground = false;

			switch (ReasonCode)
			{
				case 58:

					setForceLoginFlgToRegistry("1");

					ForceLogout(Properties.Resources.msg5064);
					break;

				case 57:

					setForceLoginFlgToRegistry("0");

					ForceLogout(Properties.Resources.msg5006);
					break;

				default:
					break;
			}
		}
	}
}
