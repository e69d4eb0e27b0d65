/*
 * Draws decoded frames from the native EVAPI library into a window, reacts to the control's custom
 * messages (search complete, frame displayed, download, live and server notices) according to the
 * current myState, and drives timed playback. Playback is clocked by TimerSetFrame:
 * StartSetFrameTimer sets PlayingTime and PlayingFrame to -1, and each tick advances PlayingTime
 * by the stopwatch time since the last tick, scaled by SetFrameSpeedRatio. Each tick then asks the
 * library to decode the latest stored frame that time has reached. The library answers with a
 * display message handled by OnUserMessageDisplay, which updates FrameTime and raises
 * record-status events. TimerSelect polls the library while the message queue is idle, a
 * connection-check timer watches the socket, and setEventError logs errors and forwards them to
 * onErrorEvent.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;

using UA = AsmASCIIUnmanagedAPI;
#pragma warning disable 1591


namespace CALRIVEX.Lib.EvApi
{
	public partial class UserEvAPI : UserControl
	{
#region private Method

		/// <summary>
		/// get image data from server.
		/// description:	There is always one good frame in monitor windows, after SearchComplete.
		/// parameters:		WindowHandle	: handle of monitor window.
		///					SpecifyID		: if true, use CameraID. else, use only the first one.
		///					cameraID		: search camera id.
		/// return codes:	0	: always
		/// </summary>
		private int ShowImage(IntPtr hdc, IntPtr WindowHandle, bool SpecifyID, uint CameraID=0)
		{
			UA.RECT windowSize;

			// The client rectangle decides both the DIB size requested from the library and where
			// the finished image is copied in hdc.
			UA.GetClientRect(WindowHandle, out windowSize);

			// Describes a 24-bit, single-plane DIB of window size; StretchDIBits later reads the
			// library's pixel buffer through this header, not through pHeader.
			UA.BITMAPINFO header = new UA.BITMAPINFO();
			header.bmiColors = new uint[1];
			header.bmiHeader.biSize = (uint)Marshal.SizeOf(header.bmiHeader);
			header.bmiHeader.biPlanes = 1;
			header.bmiHeader.biBitCount = 24;
			// Width and height are right minus left plus one: a client rectangle of 0,0 to 640,480
			// gives 641 by 481.
			header.bmiHeader.biWidth = windowSize.right - windowSize.left + 1;
			header.bmiHeader.biHeight = windowSize.bottom - windowSize.top + 1;

			// Without a library handle nothing is drawn, and the method still returns 0.
			if (evHandle != IntPtr.Zero)
			{
				int destX = 0;
				// Starting at the bottom row with a negative destination height (see the
				// StretchDIBits call) draws the rows bottom-up.
				int destY = header.bmiHeader.biHeight - 1;
				int wndW = header.bmiHeader.biWidth;
				int wndH = header.bmiHeader.biHeight;
				int srcX = 0;
				int srcY = 0;
				int drawW = header.bmiHeader.biWidth;
				int drawH = header.bmiHeader.biHeight;
				dib_header_t pHeader = new dib_header_t();
				int bufsize = 0;

				// Get bitmap size
				if (SpecifyID)
				{
					// First call with a null buffer and size 0 only asks how many bytes a frame
					// scaled to drawW by drawH needs; a result of 0 or less skips drawing.
					bufsize = Library.EVAPI_GetDibSizedEx(evHandle, CameraID, IntPtr.Zero, 0, ref pHeader, drawW, drawH);
				}
				else
				{
					bufsize = Library.EVAPI_GetDibSized(evHandle, IntPtr.Zero, 0, ref pHeader, drawW, drawH);
				}

				if (bufsize > 0)
				{
					// BitmapBuffer is kept across calls: it is allocated on first use and resized
					// to the size reported by each later call.
					if (BitmapBuffer == IntPtr.Zero)
					{
						BitmapBuffer = Marshal.AllocHGlobal(bufsize);
					}
					else
					{
						BitmapBuffer = Marshal.ReAllocHGlobal(BitmapBuffer, (IntPtr)bufsize);
					}

					if (BitmapBuffer != IntPtr.Zero)
					{
						// Get Pixel Data
						int dibResult = 0;
						if (SpecifyID)
						{
							// Second call fills the buffer with the pixels; only a result of 0
							// leads to drawing.
							dibResult = Library.EVAPI_GetDibSizedEx(
								evHandle,
								CameraID,
								BitmapBuffer,
								(uint)bufsize,
								ref pHeader,
								drawW,
								drawH
							);
						}
						else
						{
							dibResult = Library.EVAPI_GetDibSized(
								evHandle,
								BitmapBuffer,
								(uint)bufsize,
								ref pHeader,
								drawW,
								drawH
							);
						}

						if (dibResult == 0)
						{
							System.IntPtr hMemDC;
							System.IntPtr hMemBitmap;
							System.IntPtr hOld;

							// The frame is composed in an off-screen DC and bitmap compatible with
							// hdc, then copied to hdc in one BitBlt.
							hMemDC = UA.CreateCompatibleDC(hdc);

							hMemBitmap = UA.CreateCompatibleBitmap(hdc, wndW, wndH);
							hOld = UA.SelectObject(hMemDC, hMemBitmap);

							UA.RECT rc;
							// The whole off-screen bitmap is first filled with the stock white
							// brush, so any part the DIB does not cover shows white.
							UA.SetRect(out rc, 0, 0, wndW, wndH);
							IntPtr blackMemBrush = UA.GetStockObject(UA.StockObjects.WHITE_BRUSH);
							UA.FillRect(hMemDC, ref rc, blackMemBrush);
							UA.DeleteObject(blackMemBrush);

							UA.SetStretchBltMode(hMemDC, UA.StretchBltMode.STRETCH_DELETESCANS);

							// Source and destination are both drawW by drawH, so no scaling
							// happens; the return value is the number of scan lines drawn, and 0
							// means nothing is copied to hdc.
							int scanLines = UA.StretchDIBits(
								hMemDC,
								destX,
								destY,
								drawW,
								-drawH,		// bottom-up
								srcX,
								srcY,
								drawW,
								drawH,
								BitmapBuffer,
								ref header,
								0,	//	UA.DIB_RGB_COLORS,
								(uint)UA.TernaryRasterOperations.SRCCOPY
							);

							if (0 != scanLines)
							{
								// Copies the composed image to the client rectangle's origin in
								// hdc.
								UA.BitBlt(
									hdc,
									windowSize.left,
									windowSize.top,
									wndW,
									wndH,
									hMemDC,
									0,
									0,
									UA.TernaryRasterOperations.SRCCOPY
								);
							}

							// The old object is selected back before the DC and bitmap are
							// deleted, because a bitmap still selected into a DC should not be
							// deleted.
							UA.SelectObject(hMemDC, hOld);
							UA.DeleteDC(hMemDC);
							UA.DeleteObject(hMemBitmap);
						}
					}
				}
			}
			// Returns 0 on every path, so callers cannot tell from the result whether a frame was
			// drawn.
			return 0;
		}
 
		/// <summary>
		/// UserMessage customize for WMAPP_SEARCH_COMPLETE
		/// </summary>
		private void OnUserMessageSearchComplete()
		{
			int ret = 0;
			
			// Each state reacts to search completion on its own; states not listed here ignore the
			// message.
			if (myState == StateType.SEARCH_SEARCHING)
			{
				// With syncmode 1 the results are processed before completion is reported.
				if (metaSearch.syncmode == 1)
				{
					SearchResultWork();
				}
				// Reports SEARCH_COMPLETE and then goes back to NO_OPERATION, so listeners see
				// both changes in that order.
				myStateChange(StateType.SEARCH_COMPLETE);
				myStateChange(StateType.NO_OPERATION);
			}
			else if (myState == StateType.PLAY_SEARCHING)
			{
				// While a playback search is running, completion is handled by posting message
				// 1028 to this control's own window, so it is processed later from the queue.
				UA.PostMessage(this.Handle, 1028u, IntPtr.Zero, IntPtr.Zero);
			}
			else if (myState == StateType.PLAY_GOING)
			{
				// StoredLastFrameTime is the bound OnUserMessageDisplay compares PlayNow against
				// to detect the end of forward playback.
				StoredLastFrameTime = StoredFrameTime;
				StartSetFrameTimer();
			}
			else if (myState == StateType.PLAY_READY)
			{
				StoredLastFrameTime = StoredFrameTime;
				// The state moves to PLAY_GOING before the set-frame timer starts.
				myStateChange(StateType.PLAY_GOING);
				StartSetFrameTimer();
			}
			else if (myState == StateType.PLAY_PAUSE)
			{
				StoredLastFrameTime = StoredFrameTime;
				StartSetFrameTimer();

			}
			else if (myState == StateType.PLAY_NEXTFRAME_READY)
			{
				StoredLastFrameTime = StoredFrameTime;
				// A next-frame request ends paused on the first stored frame, index 0.
				myStateChange(StateType.PLAY_PAUSE);
				StartSetFrameTimer();

				ret = Library.EVAPI_SetFrame(evHandle, 0);

				ret = Library.EVAPI_SetFrame(evHandle, 0);
				// Only when SetFrame succeeded, the state is still PLAY_PAUSE and frames exist,
				// the playback clock is set to frame 0's time in ms: time 100 and ms 250 give
				// 100250.
				if ((0 == ret) && (myState == StateType.PLAY_PAUSE) && (0 < StoredPayload.Count))
				{
					PlayingFrame = 0;
					Int64 timeTmp = 0;
					timeTmp = (StoredPayload[PlayingFrame].time);
					timeTmp *= 1000;
					timeTmp += StoredPayload[PlayingFrame].ms;
					PlayingTime = timeTmp;

					// PlayBaseTime and LastDisplayedPlayingTime are aligned with PlayingTime so
					// the clock resumes from this frame.
					PlayBaseTime = PlayingTime;
					LastDisplayedPlayingTime = PlayingTime;
				}
			}
			else if (myState == StateType.PLAY_PREVFRAME_READY)
			{
				StoredLastFrameTime = StoredFrameTime;
				myStateChange(StateType.PLAY_PAUSE);
				StartSetFrameTimer();

				// A previous-frame request ends paused on the last stored frame, index
				// StoredFrameCount - 1.
				ret = Library.EVAPI_SetFrame(evHandle, StoredFrameCount - 1);

				ret = Library.EVAPI_SetFrame(evHandle, StoredFrameCount - 1);
				// The index is checked against StoredPayload before it is used to read that
				// frame's time.
				if ((0 == ret) && (myState == StateType.PLAY_PAUSE) && (StoredFrameCount - 1 < StoredPayload.Count))
				{
					PlayingFrame = (int)(StoredFrameCount - 1);
					Int64 timeTmp = 0;
					timeTmp = (StoredPayload[PlayingFrame].time);
					timeTmp *= 1000;
					timeTmp += StoredPayload[PlayingFrame].ms;
					PlayingTime = timeTmp;
					
					PlayBaseTime = PlayingTime;
					LastDisplayedPlayingTime = PlayingTime;
				}
			}
			else if (myState == StateType.DOWNLOAD_SEARCHING)
			{
				// Once the search for a download finishes, the download itself starts.
				DoDownload();
			}
			else if (myState == StateType.DOWNLOAD_DOWNLOADING)
			{
				// Download finished: the export is closed first, then the target directory and the
				// free space are checked.
				ret = Library.EVAPI_EndExport(evHandle);

				try
				{
					bool dirExist = Directory.Exists(Path.GetDirectoryName(DownloadFileName));
					if (!dirExist)
					{
						setEventError(ErrorType.DirectoryNotExist, DownloadFileName);
						// On a missing directory or an exception the method returns, and the state
						// stays DOWNLOAD_DOWNLOADING.
						return;
					}
				} catch (Exception e)
				{
					setEventError(ErrorType.Exception, e.ToString());
					return;
				}

				try
				{
					string diskroot = Directory.GetDirectoryRoot(DownloadFileName);
					DriveInfo info = new DriveInfo(diskroot);
					// The limit is 80 percent of the free space: 10,000 bytes free gives 8,000,
					// and a file larger than that is deleted and reported as a download error.
					long freeSpaceLine = ((info.AvailableFreeSpace * 8) / 10);
					info = null;
					FileInfo f = new FileInfo(DownloadFileName);
					long size = f.Length;
					f = null;
					if (freeSpaceLine < size)
					{
						File.Delete(DownloadFileName);
						setEventError(ErrorType.DownloadError, "not enough disk area");
						myStateChange(StateType.NO_OPERATION);
						return;
					}
				}
				catch (Exception e)
				{
					setEventError(ErrorType.Exception, e.ToString());
					return;
				}


				// Successful download reports DOWNLOAD_COMPLETE and then NO_OPERATION.
				myStateChange(StateType.DOWNLOAD_COMPLETE);
				myStateChange(StateType.NO_OPERATION);
			}
		}
		
		/// <summary>
		/// UserMessage customize for WMAPP_DISPLAY_FRAME
		/// </summary>
		/// <param name="m">Message(form UserMessage).</param>
		private void OnUserMessageDisplay(System.Windows.Forms.Message m)
		{
			int ret = 0;
			uint CameraID = 0;

			// Outside PLAY_GOING and PLAY_PAUSE the payload is only freed; LParam holds an HGlobal
			// block this handler frees in either path.
			if (myState != StateType.PLAY_GOING
				&& myState != StateType.PLAY_PAUSE)
			{
				Marshal.FreeHGlobal(m.LParam);

				Trace.WriteLine("OnUserMessageDisplay  not playing (myState:" + myState + ")");
				return;
			}

			try
			{
				EVAPI_Payload epay;

				// The payload is copied into a managed struct before the unmanaged block is freed.
				epay = (EVAPI_Payload)Marshal.PtrToStructure(m.LParam, typeof(EVAPI_Payload));
				Marshal.FreeHGlobal(m.LParam);

				// PlayNow becomes the displayed frame's timestamp, and CameraID is kept for error
				// reports.
				PlayNow = PayloadTime2DateTime(epay.time, epay.ms);
				CameraID = epay.camera;

			}
			catch (Exception e)
			{
				setEventError(ErrorType.Exception, e.ToString());
			}


			// WParam carries the index of the displayed frame.
			uint myFrameNumber = Convert.ToUInt32(m.WParam.ToInt32());

			try
			{
				// If formatting fails, FrameTime is set to an empty string and an error is raised.
				FrameTime = (PlayNow).ToString(YYYYMMDDHHMMSSFFF);
			}
			catch (Exception e)
			{
				setEventError(ErrorType.Exception, e.ToString(), new uint[]{CameraID});
				FrameTime = "";
			}


			// While paused only FrameTime is updated; no end-of-data or record-status checks run.
			if (myState == StateType.PLAY_PAUSE)
			{
				return;
			}

			// One-shot flag: the first frame displayed after it is set triggers reading the
			// resolution.
			if (ImageResolutionGetFlag)
			{
				ImageResolutionGetFlag = false;
				GetResolutionFromCurrentImage();
			}

			bool bPosToLastTime = false;
			if (Direction == 0)
			{
				// Forward playback at or past the last frame time: PlayNow is moved forward by
				// SETFRAME_NORMAL_TIMERINTERVAL minus its milliseconds part, message 1028 is
				// posted, and record-status handling is skipped.
				if (StoredLastFrameTime <= PlayNow)
				{
					Trace.WriteLine("DisplayEventLastFrameTime " + FrameTime);
					PlayNow = PlayNow.AddMilliseconds(SETFRAME_NORMAL_TIMERINTERVAL - PlayNow.Millisecond);

					UA.PostMessage(this.Handle, 1028u, IntPtr.Zero, IntPtr.Zero);
					bPosToLastTime = true;
				}
			}
			else
			{
				if (PlayNow <= StoredFirstFrameTime)
				{
					Trace.WriteLine("DisplayEventLastFrameTime " + FrameTime);
					// Reverse playback at or before the first frame time: PlayNow moves to 1 ms
					// before its whole second, so 12:00:05.300 becomes 12:00:04.999.
					PlayNow = PlayNow.AddMilliseconds(-PlayNow.Millisecond - 1);

					UA.PostMessage(this.Handle, 1028u, IntPtr.Zero, IntPtr.Zero);
					bPosToLastTime = true;
				}
			}


			if (!bPosToLastTime)
			{
				if (Direction == 0)
				{
					// Forward: when not inside a recording and PlayNow has reached the end of the
					// current interval, a start event is raised and the next interval is looked
					// up.
					if (InternalRecordStatus != (int)RecordStatus.recTypeValue.start && PlayingIntervalFinishPoint <= PlayNow)
					{
						setEventRecordStatus(RecordStatus.recTypeValue.start, PlayNow);

						ret = GetPlayingInterval(PlayNow, out PlayingIntervalEnterPoint, out PlayingIntervalFinishPoint);
						// If the lookup fails and metadata exists, both interval points are set to
						// the end of the last metadata entry.
						if ((0 != ret) && (0 < metaDataList.Count))
						{
							if (Direction == 0)
							{
								PlayingIntervalEnterPoint = PayloadTime2DateTime(metaDataList[metaDataList.Count - 1].time_end, metaDataList[metaDataList.Count - 1].ms_end);
								PlayingIntervalFinishPoint = PayloadTime2DateTime(metaDataList[metaDataList.Count - 1].time_end, metaDataList[metaDataList.Count - 1].ms_end);
							}
							else
							{
								PlayingIntervalEnterPoint = PayloadTime2DateTime(metaDataList[0].time, metaDataList[0].ms);
								PlayingIntervalFinishPoint = PayloadTime2DateTime(metaDataList[0].time, metaDataList[0].ms);
							}
						}
					}
					if (InternalRecordStatus == (int)RecordStatus.recTypeValue.start)
					{
						// nextRecTime is the following stored frame's time, or PlayNow when there
						// is no following frame.
						DateTime nextRecTime = PlayNow;
						uint nextFrameNumber = myFrameNumber + 1;
						if (0 <= nextFrameNumber && nextFrameNumber < StoredPayload.Count)
						{
							nextRecTime = PayloadTime2DateTime(StoredPayload[(int)nextFrameNumber].time, StoredPayload[(int)nextFrameNumber].ms);
						}

						//
						// EVAPI_DISPLAY_FRAME fires in the case that time has not gone to next record time.
						// Therefore, check StoredPayload and next time of system clock.
						//
						if (PlayingIntervalEnterPoint <= nextRecTime)
						{
							// If the interval ended before PlayNow cut to its whole second (finish
							// 10:00:03, PlayNow 10:00:04.200 gives 10:00:04), the status is set to
							// end with no event raised.
							if (PlayingIntervalFinishPoint < PlayNow.AddMilliseconds(-PlayNow.Millisecond))
							{
								Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.OnUserMessageDisplay  Skip Create Event RecordStatus(end, recTime:" + PlayNow + ", nextRecTime:" + PlayingIntervalFinishPoint + ")");
								InternalRecordStatus = (int)RecordStatus.recTypeValue.end;

								return;
							}
							else
							{
								// Otherwise an end event carrying the interval's finish point is
								// raised.
								setEventRecordStatus(RecordStatus.recTypeValue.end, PlayNow, PlayingIntervalFinishPoint);
							}
						}

					}
				}
				else
				{
					// Reverse: a start event is raised when not recording and PlayNow is at or
					// before the interval point, then the interval is looked up again.
					if (InternalRecordStatus != (int)RecordStatus.recTypeValue.start && PlayNow <= PlayingIntervalFinishPoint)
					{
						setEventRecordStatus(RecordStatus.recTypeValue.start, PlayNow);

						ret = GetPlayingInterval(PlayNow, out PlayingIntervalEnterPoint, out PlayingIntervalFinishPoint);
						if ((0 != ret) && (0 < metaDataList.Count))
						{
							if (Direction == 0)
							{
								PlayingIntervalEnterPoint = PayloadTime2DateTime(metaDataList[metaDataList.Count - 1].time_end, metaDataList[metaDataList.Count - 1].ms_end);
								PlayingIntervalFinishPoint = PayloadTime2DateTime(metaDataList[metaDataList.Count - 1].time_end, metaDataList[metaDataList.Count - 1].ms_end);
							}
							else
							{
								PlayingIntervalEnterPoint = PayloadTime2DateTime(metaDataList[0].time, metaDataList[0].ms);
								PlayingIntervalFinishPoint = PayloadTime2DateTime(metaDataList[0].time, metaDataList[0].ms);
							}
						}
					}
					if (InternalRecordStatus == (int)RecordStatus.recTypeValue.start)
					{
						DateTime nextRecTime = PlayNow;
						// The neighbour in reverse is the previous frame; at frame 0 the unsigned
						// value wraps to uint.MaxValue, fails the Count check, and nextRecTime
						// stays PlayNow.
						uint nextFrameNumber = myFrameNumber - 1;
						if (0 <= nextFrameNumber && nextFrameNumber < StoredPayload.Count)
						{
							nextRecTime = PayloadTime2DateTime(StoredPayload[(int)nextFrameNumber].time, StoredPayload[(int)nextFrameNumber].ms);
						}

						if (nextRecTime <= PlayingIntervalEnterPoint)
						{
							// Mirrors the forward case with the comparisons reversed: either the
							// end status is set silently, or an end event is raised.
							if (PlayNow.AddMilliseconds(-PlayNow.Millisecond) < PlayingIntervalFinishPoint)
							{
								Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.OnUserMessageDisplay  Skip Create Event RecordStatus(end, recTime:" + PlayNow + ", nextRecTime:" + PlayingIntervalFinishPoint + ")");
								InternalRecordStatus = (int)RecordStatus.recTypeValue.end;

								return;
							}

							setEventRecordStatus(RecordStatus.recTypeValue.end, PlayNow, PlayingIntervalFinishPoint);
						}
					}
				}
			}
		}

		/// <summary>
		/// UserMessage customize for WMAPP_CONFIG_NOTICE
		/// </summary>
		private void OnUserMessageConfigNotice()
		{
			// Forwards the server's configuration notice as an error event with no detail text.
			setEventError(ErrorType.ServerConfigNotification, "");
		}

		/// <summary>
		/// UserMessage customize for WMAPP_WARNING_STORAGEALARM1
		/// </summary>
		private void OnUserMessageStorageAlarm1()
		{
			// Forwards the server's storage alarm as an error event with no detail text.
			setEventError(ErrorType.ServerStorageAlarm, "");
		}

		/// <summary>
		/// UserMessage customize for WMAPP_PLAYING_SEARCH_RESULT_CHECK
		/// </summary>
		private void OnUserMessagePlayingSearchResultCheck()
		{
			PlayingSearchResultCheck();
		}

		/// <summary>
		/// UserMessage customize for WMAPP_DOWNLOAD_COMPLETE
		/// </summary>
		private void OnUserMessageDownloadComplete()
		{
			// The audio flag is 1 when any audio payload is stored, and it is reported with the
			// NoDownload status.
			int Audio = 0;
			
			if ( 0 < StoredAudioPayload.Count )
			{
				Audio = 1;
			}

			setEventDownloadStatus(DownloadStatus.statusValue.NoDownload, Audio);
		}

		/// <summary>
		/// UserMessage customize for WMAPP_LIVE
		/// </summary>
		private void OnUserMessageLive()
		{
			try
			{
				// Live mode only updates FrameTime from LiveNow; on a formatting failure it is set
				// to an empty string and an error is raised.
				FrameTime = (LiveNow).ToString(YYYYMMDDHHMMSSFFF);
			}
			catch (Exception e)
			{
				setEventError(ErrorType.Exception, e.ToString(), new uint[]{LiveCameraID});
				FrameTime = "";
			}
		}

		/// <summary>
		/// Custumized WindowProc for update second monitor.
		/// </summary>
		/// <param name="hWnd">hWnd handle to window.</param>
		/// <param name="msg">message.</param>
		/// <param name="wParam">wParam.</param>
		/// <param name="lParam">lParam.</param>
		public IntPtr RegisteredMonitorWndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
		{
			// Finds the info for hWnd in MonitorInfoList; if no entry matches, a
			// default-constructed info is used.
			MonitorInfoInternal monitorInfo = new MonitorInfoInternal();
			for (int idx = 0; idx < MonitorInfoList.Count; idx++)
			{
				if (MonitorInfoList[idx].BaseInfo.WindowHandle == hWnd)
				{
					monitorInfo = MonitorInfoList[idx];
					break;
				}
			}

			switch (msg)
			{

				// WM_PAINT
				case 0x000F:
					// WM_PAINT is painted by this control and returns zero without calling the
					// original procedure; all other messages go to the stored original WindowProc.
					OnPaintForOtherMonitor(monitorInfo);
					return IntPtr.Zero;
					// 処理を中断
				// カスタマイズしない場合はデフォルトのWindowProcを使用する
				default:
					// 元のWindowProcをコールして戻り値を返す
					return UA.CallWindowProc(
						monitorInfo.OriginalWndPorc,
						hWnd,
						msg,
						wParam,
						lParam
					);
			}
		}


		/// <summary>
		/// event of timer single click.
		/// </summary>
		/// <param name="obj">sender.</param>
		/// <param name="ea">EventArgs.</param>
		private void TimerEventSingleClick(Object obj, EventArgs ea)
		{
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.TimerEventSingleClick");
			// The timer is stopped before raising the event, so each start produces one click
			// event with the stored button, shift and position.
			TimerSingleClick.Stop();
			setEventClick(SingleClickInfo.button, SingleClickInfo.shift, SingleClickInfo.x, SingleClickInfo.y);
		}

		/// <summary>
		/// event of timer server connection check.
		/// </summary>
		/// <param name="obj">sender.</param>
		/// <param name="ea">EventArgs.</param>
		private void TimerEventServerConnectionCheck(Object obj, EventArgs ea)
		{
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.TimerEventServerConnectionCheck");
			TimerServerConnectionCheck.Stop();
			// The Select result is discarded; only a negative socket from GetSocket counts as a
			// disconnect, which raises an error and leaves the timer stopped.
			int ret = Library.EVAPI_Select(evHandle, 10);
			
			ret = Library.EVAPI_GetSocket(evHandle);
			if (ret < 0)
			{
				setEventError(ErrorType.ServerDisconnect, "");
				return;
			}

			// The timer is restarted only while the connection holds.
			TimerServerConnectionCheck.Start();
		}

		/// <summary>
		/// event of timer set frame.
		/// </summary>
		/// <param name="obj">sender.</param>
		/// <param name="ea">EventArgs.</param>
		private void TimerEventSetFrame(Object obj, EventArgs ea)
		{
			// Ticks arriving off the UI thread are re-run on it with a blocking Invoke; exceptions
			// from Invoke are only traced.
			if (InvokeRequired)
			{
				try
				{
					this.Invoke(new Action<Object, EventArgs>(TimerEventSetFrame), new Object[] { obj, ea });
				}
				catch (Exception e)
				{
					Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.TimerEventSetFrame  Invoke call exception caught. [" + e.ToString() + "] ");
				}
				return;
			}
			else
			{
				// Ticks that arrive after the timer was disabled are ignored.
				if (TimerSetFrame.Enabled == false)
				{
					// sake of safety.
					return;
				}
			}
			

			// StopSetFrameTimer clears this flag, so a tick already queued does nothing after a
			// stop.
			if (! SetFrameTimerRunning)
			{
				Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.TimerEventSetFrame  already stop flag is true, return.");
				return;
			}

			// The timer stays stopped while the tick runs and is restarted at each exit that
			// continues playback.
			TimerSetFrame.Stop();

			int ret = 0;
			//=====
			if (0 <= PlayingTime)
			{
				// nothing to do.
			}
			else
			{
				// first time, initialize
				Trace.WriteLine("TimerEventSetFrame  first time initialize.   PlayBaseTime:" + PlayBaseTime);
				// First tick after StartSetFrameTimer (PlayingTime -1): forward starts before
				// frame 0 at index -1, while reverse starts at the total frame count so the scan
				// begins at the last frame.
				if (Direction == 0)
				{
					PlayingTime = PlayBaseTime;
					PlayingFrame = -1;
					LastDisplayedPlayingTime = PlayingTime;

					MetaDataIdx = 0;
					PlayingAudioFrame = -1;
				}
				else
				{
					PlayingTime = PlayBaseTime;
					PlayingFrame = SearchCameraExecutedInfo.ret;
					LastDisplayedPlayingTime = PlayingTime;

					MetaDataIdx = metaDataList.Count - 1;
					PlayingAudioFrame = -1;
				}
			}

			//=====
			Int64 UpTime = 0;
			
			// If the stopwatch is not running, it is reset, so the first measured step is 0.
			if (TimerLoopWatch.IsRunning != true)
			{
				TimerLoopWatch.Reset();
				TimerLoopWatch_ElapsedLast = 0;
			}
			
			TimerLoopWatch.Stop();
			// UpTime is the time since the previous tick: 1250 ms elapsed with 1000 last gives
			// 250.
			UpTime = TimerLoopWatch.ElapsedMilliseconds - TimerLoopWatch_ElapsedLast;
			TimerLoopWatch_ElapsedLast = TimerLoopWatch.ElapsedMilliseconds;
			TimerLoopWatch.Start();
 
			//=====
			if (SetFrameSpeedRatio == 0)
			{ //stop
				// Ratio 0 means stopped: paused time accumulates, and after pausing at the last
				// frame with GapClearImage 1 and PauseLatestFrame false, the image is cleared once
				// the pause exceeds 1000 ms.
				PausingTime += UpTime;

				if (PausingAfterLastFrame && !PauseLatestFrame && GapClearImage == 1)
				{
					Int64 PauseTimeMax = 1000;
					if (PausingTime > PauseTimeMax)
					{
						ClearImageMain(this.Handle);
					}
				}

				// The timer keeps ticking while stopped so a later ratio change resumes playback.
				TimerSetFrame.Start();
				return;
			}

			//=====
			PausingTime = 0;
			PausingAfterLastFrame = false;
			//===
			if ( StoredPayload.Count < SearchCameraExecutedInfo.ret)	// Cached all frames, StoredPayload.Count <= SearchCameraExecutedInfo.ret
			{
				// While not all frames are cached, forward playback waits whenever the next frame
				// is not stored yet.
				int nextFrame = 0;
				if (Direction == 0)
				{ //+
					nextFrame = PlayingFrame + 1;

					if (StoredPayload.Count <= nextFrame)
					{
						Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.TimerEventSetFrame  Not cached next frame. Next:" + nextFrame + "  StoredCount:" + StoredPayload.Count + "  Total:" + SearchCameraExecutedInfo.ret);
						// In fast play mode the wait switches the tick to 1000 ms and starts
						// TimerAutoLowRateMode, which later restores the fast interval.
						if (FastPlayMode == 1 && ! TimerAutoLowRateMode.Enabled)
						{
							Trace.WriteLine("AutoLowRateMode enter.");
							TimerSetFrame.Interval = 1000;
							TimerAutoLowRateMode.Interval = AutoLowRateModeTime;
							TimerAutoLowRateMode.Start();
						}

						TimerSetFrame.Start();
						return;
					}
				}
			}
			//=====
			UpTime = (UpTime * SetFrameSpeedRatio) / 100;
			// PlayingTime advances by UpTime scaled as a percentage of SetFrameSpeedRatio: 250 ms
			// at ratio 200 becomes 500.
			PlayingTime += UpTime;

			int maxPayloadIdx = 0;
			int t_PlayingFrame = 0;
			if (Direction == 0)
			{
				maxPayloadIdx = SearchCameraExecutedInfo.ret - 1;
				t_PlayingFrame = -1;
				// Picks the last frame whose time is not after PlayingTime, skipping frames not
				// yet cached: with frames at 1000, 1040 and 1080 ms and PlayingTime 1060, the
				// frame at 1040 is chosen.
				for (int idx = PlayingFrame + 1; idx <= maxPayloadIdx; idx++)
				{
					if (idx < StoredPayload.Count)
					{
						Int64 timeTmp = 0;
						timeTmp = (StoredPayload[idx].time);
						timeTmp *= 1000;
						timeTmp += StoredPayload[idx].ms;

						if (timeTmp > PlayingTime)
						{
							break;
						}
						else
						{
							t_PlayingFrame = idx;
						}
					}
				}

				if (0 <= t_PlayingFrame)
				{ //+
					PlayingFrame = t_PlayingFrame;
					// The display message for the decoded frame arrives later through
					// OnUserMessageDisplay.
					Library.EVAPI_SetFrame(evHandle, (uint)t_PlayingFrame);	// fires EVAPI_EVENT_DISPLAY_FRAME when success decomp
					// The running flag is checked again after SetFrame; if it was cleared, the
					// tick returns without restarting the timer.
					if (! SetFrameTimerRunning)
					{
						Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.TimerEventSetFrame  return after EVAPI_SetFrame");
						return;
					}

					LastDisplayedPlayingTime = PlayingTime;
				}

				// Reaching the last index stops playback with ratio 0 and marks
				// PausingAfterLastFrame, which the paused branch uses to clear the image.
				if (PlayingFrame >= maxPayloadIdx)
				{ //+
					SetFrameSpeedRatio = 0;	// suspend SetFrame
					PausingAfterLastFrame = true;
				}
			}
			else
			{
				t_PlayingFrame = -1;
				// Scans backwards and stops at the first frame earlier than PlayingTime, keeping
				// the lowest index whose time is not below it.
				for (int idx = PlayingFrame - 1; 0 <= idx; idx--)
				{
					if (idx < StoredPayload.Count)
					{
						Int64 timeTmp = 0;
						timeTmp = (StoredPayload[idx].time);
						timeTmp *= 1000;
						timeTmp += StoredPayload[idx].ms;

						if (timeTmp < PlayingTime)
						{
							break;
						}
						else
						{
							t_PlayingFrame = idx;
						}
					}
				}

				if (0 <= t_PlayingFrame)
				{ //+
					PlayingFrame = t_PlayingFrame;
					Library.EVAPI_SetFrame(evHandle, (uint)t_PlayingFrame);	// fires EVAPI_EVENT_DISPLAY_FRAME when success decomp
					if (! SetFrameTimerRunning)
					{
						Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.TimerEventSetFrame  return after EVAPI_SetFrame");
						return;
					}

					LastDisplayedPlayingTime = PlayingTime;
				}

				// Reaching index 0 stops reverse playback the same way.
				if (PlayingFrame <= 0)
				{ //+
					SetFrameSpeedRatio = 0;	// suspend SetFrame
					PausingAfterLastFrame = true;
				}
			}
			

			//
			// set audio frame
			//
			// EVAPI_SetAudioFrame = ( next position of EVAPI_SetFrame ) - 2000ms
			//
			if (Direction == 0)
			{
				if (SetFrameSpeedRatio == 100)
				{ //+
					// At exactly ratio 100, each audio frame timed within PlayingTime to
					// PlayingTime plus 2000 ms is sent once: with PlayingTime 5000, frames at 5500
					// and 6900 are sent and one at 7100 ends the loop.
					for (int idx = PlayingAudioFrame + 1; idx < StoredAudioPayload.Count; idx++)
					{
						Int64 timeTmp = 0;
						timeTmp = (StoredAudioPayload[idx].time);
						timeTmp *= 1000;
						timeTmp += StoredAudioPayload[idx].ms;

						Int64 audioBuffMs = 2000;
						if (PlayingTime <= timeTmp && timeTmp <= PlayingTime + audioBuffMs)
						{
							ret = Library.EVAPI_SetAudioFrame(evHandle, (uint)idx);
							if (ret < 0)
							{
								setEventError(ErrorType.SetAudioFrameError, "[EVAPI_SetAudioFrame(" + evHandle + ", " + idx + ")]");
							}

							PlayingAudioFrame = idx;
						}
						else if (PlayingTime <= timeTmp)
						{
							break;	// This record is the first new one after PlayingTime. Stops search.
						}
					}
				}
				else
				{ //+
					// At other speeds no audio is sent; PlayingAudioFrame only moves past frames
					// older than PlayingTime.
					for (int idx = PlayingAudioFrame + 1; idx < StoredAudioPayload.Count; idx++)
					{
						Int64 timeTmp = 0;
						timeTmp = (StoredAudioPayload[idx].time);
						timeTmp *= 1000;
						timeTmp += StoredAudioPayload[idx].ms;

						if (timeTmp < PlayingTime)
						{
							PlayingAudioFrame = idx;
						}
						else
						{
							break;	// This record is the first new one after PlayingTime. Stops search.
						}
					}
				}
			}
			else
			{
				// Reverse walks back from PlayingAudioFrame to the first audio frame earlier than
				// PlayingTime; at -1 the loop does not run.
				for (int idx = PlayingAudioFrame; 0 <= idx; idx--)
				{
					Int64 timeTmp = 0;
					timeTmp = (StoredAudioPayload[idx].time);
					timeTmp *= 1000;
					timeTmp += StoredAudioPayload[idx].ms;

					if (timeTmp < PlayingTime)
					{
						PlayingAudioFrame = idx;
						break;
					}
				}
			}

			//
			// About skip record gap.
			//
			{
				// bGapChopping comes from GetMetaDataIndex, which also moves MetaDataIdx to
				// PlayingTime in the playback direction.
				bool bGapChopping = GetMetaDataIndex(PlayingTime, ref MetaDataIdx, Direction);

				// The gap threshold is SkipRecordGap intervals: 0 marks the image for clearing,
				// and a negative value is treated as a threshold of 0.
				Int64 gapTimeMs = ((Int64)SkipRecordGap) * SETFRAME_NORMAL_TIMERINTERVAL;
				bool bGapClear = false;
				if (0 == gapTimeMs)
				{
					bGapClear = true;
				}
				else if (gapTimeMs < 0)
				{
					gapTimeMs = 0;
				}

				int t_PlayingFrame2 = 0;
				Int64 t_FrameTimeMs = 0;
				if (Direction == 0)
				{
					t_PlayingFrame2 = PlayingFrame + 1;
				}
				else
				{
					t_PlayingFrame2 = PlayingFrame - 1;
				}

				// The gap is measured to the next frame in the playback direction, and only when
				// that frame is stored.
				if (0 <= t_PlayingFrame2 && t_PlayingFrame2 < StoredPayload.Count)
				{
					t_FrameTimeMs = (StoredPayload[t_PlayingFrame2].time);
					t_FrameTimeMs *= 1000;
					t_FrameTimeMs += StoredPayload[t_PlayingFrame2].ms;

					if (false == bGapChopping && false == bGapClear)
					{
						if (Direction == 0)
						{
							// If the next frame is beyond the threshold (gapTimeMs 2000 with the
							// next frame 5000 ms ahead), PlayingTime jumps to it, the stopwatch
							// restarts and the audio buffer is reset.
							if ((t_FrameTimeMs - PlayingTime) <= gapTimeMs)
							{
								if (0 <= SkipRecordGap)
								{
									bGapClear = true;
								}
							}
							else
							{
								PlayingTime = t_FrameTimeMs;
								TimerLoopWatch.Restart();
								TimerLoopWatch_ElapsedLast = 0;
								AudioOutResetBuff();
							}
						}
						else
						{
							// Reverse applies the same jump but does not reset the audio buffer.
							if ((PlayingTime - t_FrameTimeMs) <= gapTimeMs)
							{
								if (0 <= SkipRecordGap)
								{
									bGapClear = true;
								}
							}
							else
							{
								PlayingTime = t_FrameTimeMs;
								TimerLoopWatch.Restart();
								TimerLoopWatch_ElapsedLast = 0;
							}
						}
					}
				}

				// The image is cleared only when a gap was flagged, GapClearImage is 1 and no
				// chopping was reported.
				if (bGapClear && GapClearImage == 1 && !bGapChopping)
				{
					ClearImageMain(this.Handle);
				}
			}
			//=====
			PlayBaseTime = PlayingTime;
			// PlayBaseTime records the advanced clock, and the next tick is scheduled.
			TimerSetFrame.Start();
		}

		/// <summary>
		/// event of timer fast play mode.
		/// </summary>
		/// <param name="obj">sender.</param>
		/// <param name="ea">EventArgs.</param>
		private void TimerEventAutoLowRateMode(Object obj, EventArgs ea)
		{
			if (InvokeRequired)
			{
				try
				{
					this.Invoke(new Action<Object, EventArgs>(TimerEventAutoLowRateMode), new Object[] { obj, ea });
				}
				catch (Exception e)
				{
					Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.TimerEventAutoLowRateMode  Invoke call exception caught. [" + e.ToString() + "] ");
				}
				return;
			}

			// One-shot: restores the interval StartSetFrameTimer would choose, which is 8 ms
			// forward or the reverse full-rate interval in fast play mode, and 1000 ms otherwise.
			TimerAutoLowRateMode.Stop();
			Trace.WriteLine("AutoLowRateMode exit.");

			if (FastPlayMode == 1)
			{
				if (Direction == 0)
				{
					TimerSetFrame.Interval = 8;
					Trace.WriteLine("TimerSetFrame.Interval set " + 8 + "ms");
				}
				else
				{
					TimerSetFrame.Interval = SetFrameFullrateTimerIntervalReversePlay;
					Trace.WriteLine("TimerSetFrame.Interval set " + SetFrameFullrateTimerIntervalReversePlay + "ms");
				}
			}
			else
			{
				TimerSetFrame.Interval = 1000;
			}
		}

		/// <summary>
		/// Stop Set Frame Timer
		/// </summary>
		private void StopSetFrameTimer()
		{
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.StopSetFrameTimer");

			// Stops the tick, clears the running flag checked by queued ticks, and resets the
			// stopwatch so the next start measures from zero.
			TimerSetFrame.Stop();
			SetFrameTimerRunning = false;
			TimerLoopWatch.Stop();
			TimerLoopWatch.Reset();
			TimerLoopWatch_ElapsedLast = 0;

			TimerAutoLowRateMode.Stop();
			AudioOutResetBuff();
		}
		
		/// <summary>
		/// Start Set Frame Timer
		/// </summary>
		private void StartSetFrameTimer()
		{
			// Does nothing if the timer is already enabled or no frames are stored.
			if (TimerSetFrame.Enabled == false)
			{
				Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.StartSetFrameTimer");
				if (0 < StoredPayload.Count)
				{
					// PlayingTime -1 tells the first tick to initialise the clock from
					// PlayBaseTime.
					PlayingTime = -1;
					PlayingFrame = -1;
					PausingTime = 0;

					if (FastPlayMode == 1)
					{
						if (Direction == 0)
						{
							TimerSetFrame.Interval = 8;
							Trace.WriteLine("TimerSetFrame.Interval set " + 8 + "ms");
						}
						else
						{
							TimerSetFrame.Interval = SetFrameFullrateTimerIntervalReversePlay;
							Trace.WriteLine("TimerSetFrame.Interval set " + SetFrameFullrateTimerIntervalReversePlay + "ms");
						}
					}
					else
					{
						TimerSetFrame.Interval = 1000;
					}


					TimerSetFrame.Start();
					SetFrameTimerRunning = true;
				}
			}
		}

		/// <summary>
		/// execute interval FIFO select / keep alive.
		/// </summary>
		/// <param name="obj">sender.</param>
		/// <param name="ea">EventArgs.</param>
		private void TimerEventSelect(Object obj, EventArgs ea)
		{
			if (InvokeRequired)
			{
				try
				{
					this.Invoke(new Action<Object, EventArgs>(TimerEventSelect), new Object[] { obj, ea });
				}
				catch (Exception e)
				{
					Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.TimerEventSelect  Invoke call exception caught. [" + e.ToString() + "] ");
				}
				return;
			}
			else
			{
				if (TimerSelect.Enabled == false)
				{
					// sake of safety.
					return;
				}
			}
			

			// The timer stays stopped while polling and is restarted only when a library handle
			// exists.
			TimerSelect.Stop();

			if (evHandle != IntPtr.Zero)
			{
				UA.MSG msg;
				// PM_NOREMOVE only checks whether a message in the range 0 to 0xBFFF is pending
				// for this window; the library is polled only when none is pending, so queued
				// messages are handled first.
				if (UA.PeekMessage(
						out msg,
						this.Handle,
						0,
						0xBFFF,
						(uint)UA.PeekMessageFlags.PM_NOREMOVE)
					== false)
				{
					if (evHandle != IntPtr.Zero)	// re-check by understandable reason.
					{
						Library.EVAPI_Select(evHandle, 0);
					}
				}
			}
			else
			{
				// With no library handle the timer is left stopped.
				return;
			}

			TimerSelect.Start();
		}

#endregion

#region private Method(error output)

		/// <summary>
		/// Event output for error.
		/// </summary>
		/// <param name="err">error type.</param>
		private int setEventError(ErrorType err, string str=null, uint[] CameraIDs=null, int[] CameraIndexes=null)
		{
			Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.setEventError");
			// Logs the error with its numeric code and name, adding the detail text when it is not
			// empty.
			if (null == str || 1 > str.Length)
			{
				Trace.WriteLine("CALRIVEX.Lib.EvApi Error occured : " + (int)err + " : " + err);
			}
			else
			{
				Trace.WriteLine("CALRIVEX.Lib.EvApi Error occured : " + (int)err + " : " + err + " (" + str + ")");
			}

			// The event is raised only when a handler is attached and ErrorEnable is 1; the return
			// value does not depend on this.
			if (null != onErrorEvent && 1 == ErrorEnable)
			{
				string msg = err.ToString();

				if (null != str && 0 < str.Length)
				{
					msg += " ";
					msg += str;
				}

				if(CameraIDs == null)
				{
					// Without camera IDs, the event reports a single camera ID 0.
					uint[] tmpCameraIDs = {0};
					CameraIDs = tmpCameraIDs;
				}

				if(CameraIndexes == null)
				{
					if(0 < CameraIDs.Length)
					{
						// Each camera ID is mapped through CameraID2Index, or to -1 when there is
						// no library handle; an empty ID array gives a single index of -1.
						CameraIndexes = new int[CameraIDs.Length];
						for(int idx = 0; idx < CameraIDs.Length; idx++)
						{
							if(  evHandle == IntPtr.Zero )
							{
								CameraIndexes[ idx ] = -1;
							}
							else
							{
								CameraIndexes[ idx ] = CameraID2Index( CameraIDs[ idx ] );
							}
						}
					}
					else
					{
						CameraIndexes = new int[]{-1};
					}
				}
				
				onErrorEvent.Invoke(
					this,
					new ErrorArgs((int)err, msg, IPAddr, CameraIDs, CameraIndexes)
				);
			}

			// Returns the error's numeric code, so callers can write return setEventError(...).
			return (int)err;
		}
		
#endregion
	}
}
#pragma warning restore 1591
