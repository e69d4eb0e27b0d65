#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using UA = AsmASCIIUnmanagedAPI;

#endregion

namespace CALRIVEX.Lib.EvApi
{
	public partial class UserEvAPI : System.Windows.Forms.UserControl
	{

    #region User Methods

    // ///Search videodata and audiodata.
    // <param name="CameraIndex">[IN]Camera index.</param>
    // <param name="start">[IN]Search start time.</param>
    // <param name="end">[IN]Search end time.</param>
    // <param name="flag">[IN]User Setting search flags.</param>
    //return:=1 OK. There are Video and Audio. 
    //       =0 OK. ThereWonAudio(VideoOnly) or No Data or No Video.
    //       <0 NG
   public int IsDownloadVideoAudio(uint CameraIndex, string start, string end, uint flag)
      {
         // Calls from other threads are marshalled to the UI thread and block until the result
         // comes back, because the library handle and the shared metaSearch/metaDataList state are
         // used from the control's thread.
         if(this.InvokeRequired)
         {
            return((int)this.Invoke( new Func<uint, string, string, uint, int>(IsDownloadVideoAudio), new object[] {CameraIndex,start,end,flag}));
         }
         int functionReturnValue = 0;
         Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.IsDownloadVideoAudio(" + CameraIndex.ToString() + ", " + start + ", " + end + ", 0x" + flag.ToString("X") + ")");

         if (evHandle == IntPtr.Zero) 
         {
            return (setEventError(ErrorType.NotOpenedYet, "[IsDownloadVideoAudio]", null, null));
         }

         if( start == null || start.Length < 1)
         {
            return(setEventError(ErrorType.ParameterError, "start time is empty.", null, null));
         }

         if( end == null || end.Length < 1)
         {
            return(setEventError(ErrorType.ParameterError, "end time is empty.", null, null));
         }

         if(CheckCameraIndexRange(CameraIndex) != 0 )
         {
            return(setEventError(ErrorType.ParameterError, "index is out of range. (index:" + CameraIndex.ToString() + ")", null, null));
         }

         // set nonblocking API[] mode(user nolmal API[] can't call function. It would be NG: -13)
         int syncmode = 0;
         // The return value is overwritten by the search result, so a failure to set nonblocking
         // mode is not reported here.
         functionReturnValue = Library.EVAPI_SetNonBlocking(evHandle, syncmode);

         DateTime st = new DateTime();
         DateTime end_time = new DateTime();
         try
         {
            //Date is UTC Time.
            //but Date is LocalTime If Parameter hasn't "U".
            //              Case of incidental function.(e.g. ASM970.Lib.EvApi.GetUserDefinedTime())
            //When display on 2010/11/13 08:28:23 (Local Time), 
            //set the date as parameter[2010/11/13 08:28:23]
            bool UFlag_start = false, UFlag_end = false;
            // A "U" anywhere in the string marks it as already UTC; it is replaced by a space so
            // DateTime.Parse accepts the text, and the ToUniversalTime step is skipped. Without
            // "U" the text is read as local time and converted.
            if (start.IndexOf("U") >= 0)
            {
               UFlag_start = true;
               start = start.Replace("U", " ");
            }
            if (end.IndexOf("U") >= 0)
            {
               UFlag_end = true;
               end = end.Replace("U", " ");
            }
            st = DateTime.Parse(start);
            end_time = DateTime.Parse(end);
            if (UFlag_start == false)
            {
               st = st.ToUniversalTime();
            }
            if (UFlag_end == false)
            {
               end_time = end_time.ToUniversalTime();
            }
         }
         catch (Exception e)
         {
            // Parse failures are reported with the code -100 instead of throwing, so callers see
            // the same negative-return convention as other errors.
            return(setEventError(ErrorType.Exception, e.ToString(), new uint[] {0}, new int[] {(int)CameraIndex}));
         }

         // Dealing with case where search interval == 0
         if (st == end_time)
         {
            st = OldestDate;
            end_time = DateTime.UtcNow;
         }

         //receive search report
         metaSearch.cameraID = 0;
         metaSearch.startTime = st;
         metaSearch.endTime = end_time;
         metaSearch.type = flag;
         metaSearch.syncmode = syncmode;

         // The range sent to the device is widened by SearchAdditionalTimeForDST seconds on each
         // side, while metaSearch keeps the unwidened range that is later used for clipping.
         st = st.AddSeconds(-SearchAdditionalTimeForDST);
         end_time = end_time.AddSeconds(SearchAdditionalTimeForDST);

         uint cam = Library.EVAPI_GetCameraId(evHandle, CameraIndex);
         // uint.MaxValue from EVAPI_GetCameraId means the index has no camera; it is reported as
         // error -12.
         if (cam == uint.MaxValue)
         {   
            return(setEventError(ErrorType.GetCameraIDError, "[SearchVideoAudioList]", new uint[] {0}, new int[] {(int)CameraIndex}));
         }
         
         uint audioInId;
         audioInId = GetAudioInIDFromCameraID(cam);
         uint[] camArray;
         // 0 is treated as "no audio input", so the search then asks only for video and every
         // result belongs to cam.
         if (0 < audioInId)
         {
            camArray = new uint[] {cam, audioInId};
         }
         else
         {
            camArray = new uint[] {cam};
         }

         // Search
         functionReturnValue = search(camArray, st, end_time, flag, ref metaDataList);
         if (functionReturnValue < 0)    return(functionReturnValue);

         // Filtering search results
         FilteringSearchResult();

         // Concentration to area with searching in this part.
         ConcentrationSearchResult();

         //search success.
         List<DataInfo> listVideo = new List<DataInfo>();
         List<DataInfo> listAudio = new List<DataInfo>();

         int search_start;
         int search_end;
         // Search bounds come from metaSearch, not st/end_time, so results are clipped to the
         // range asked for rather than the widened one.
         search_start = DateTime2UnixTime(metaSearch.startTime);
         search_end = DateTime2UnixTime(metaSearch.endTime);

         // DataInfo is reused for every entry; this is correct only while DataInfo is a struct,
         // since Add would otherwise store the same object again and again.
         DataInfo info = new DataInfo();
         for (int i = 0; i < metaDataList.Count; ++i)
         {
            if (metaDataList[i].camera == cam)
            {
               info.start = metaDataList[i].time;
               info.end = metaDataList[i].time_end;
               // Segments are clipped to the requested range before the coverage test, so audio
               // that only misses outside the range does not fail the check. Example: range
               // 1000..2000, video 900..1500 becomes 1000..1500.
               if (info.start < search_start) 	info.start = search_start;
               if (search_end < info.end)   	info.end = search_end;
               // These lists are created just above and are never null, so the null checks never
               // skip an Add.
               if (listVideo != null) 	listVideo.Add(info);
            }
            else if (metaDataList[i].camera == audioInId)
            {
               info.start = metaDataList[i].time;
               info.end = metaDataList[i].time_end;
               if (info.start < search_start) 	info.start = search_start;
               if (search_end < info.end)   	info.end = search_end;
               if (listAudio != null) 	listAudio.Add(info);
            }
         }
         // No video means 0, and video with no audio also means 0; only video with audio covering
         // every segment returns 1.
         if(listVideo.Count < 1) return(0);
         if(listAudio.Count < 1) return(0);
         // Adjacent audio segments are merged first so that a video segment spanning two
         // back-to-back audio records can still be found inside a single span.
         List<DataInfo> combList = CombineContinuousRecored(listAudio);
         // Each video segment must lie wholly inside the first merged audio span it overlaps; a
         // partial overlap with that span fails at once, even if a later span would cover the
         // rest. Example: video 100..200 against audio 50..250 passes, against audio 150..300
         // returns 0.
         for(int i = 0; i < listVideo.Count; ++i)
         {
            bool flag_find = false;
            // Rectangle is used only as a one-dimensional interval: X is the segment start in Unix
            // seconds, Width its length, and Y/Height are fixed at 0/1 so Intersect compares only
            // along X.
            Rectangle rRange = new Rectangle(0, 0, 1, 1);
            rRange.X = listVideo[i].start;
            rRange.Width = listVideo[i].end - listVideo[i].start;
            for(int j = 0; j < combList.Count; ++j)
            {
               Rectangle rTmp = new Rectangle(0, 0, 1, 1);
               rTmp.X = combList[j].start;
               rTmp.Width = combList[j].end - combList[j].start;
               Rectangle rIntersect = Rectangle.Intersect(rRange, rTmp);
               if( ! rIntersect.IsEmpty)
               {
                  if(rIntersect == rRange)// listvideo in listaudio
                  {
                     flag_find = true;
                     break;
                  }
                  else// listvideo isn't in listaudio
                  {
                     flag_find = false;
                     break;
                  }
               }
            }
            // A video segment that meets no audio span at all also leaves flag_find false, so any
            // uncovered segment makes the whole result 0.
            if( ! flag_find) return (0);
         }
         return 1;
      }

    // ///Search videodata and audiodata.
    // <param name="CameraIndex">[IN]Camera index.</param>
    // <param name="start">[IN]Search start time.</param>
    // <param name="end">[IN]Search end time.</param>
    // <param name="flag">[IN]User Setting search flags.</param>
    // <param name="vList">[OUT]List object. (Video Data)</param>
    // <param name="aList">[OUT]List object. (Audio Data)</param>
    public int SearchVideoAudioList(uint CameraIndex, string start, string end, uint flag, ref List<DataInfo> vList, ref List<DataInfo> aList)
    {
			if (this.InvokeRequired)
			{
				// vList and aList are passed boxed in the object array, so when this is marshalled
				// a ref reassignment is not seen by the caller; only changes made to the list
				// objects are.
				return (int) this.Invoke(new DelegateSearchVideoAudioList(SearchVideoAudioList), new object[] { CameraIndex, start, end, flag, vList, aList });
			}

			int functionReturnValue = 0;
			Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.SearchVideoAudioList(" + CameraIndex.ToString() + ", " + start + ", " + end + ", 0x" + flag.ToString("X") + ", vList, aList)");

			if (evHandle == IntPtr.Zero) 
			{
				 return (setEventError(ErrorType.NotOpenedYet, "[SearchVideoAudioList]", null, null));
			}

			if( start == null || start.Length < 1)
			{
				 return(setEventError(ErrorType.ParameterError, "start time is empty.", null, null));
			}

			if( end == null || end.Length < 1)
			{
				 return(setEventError(ErrorType.ParameterError, "end time is empty.", null, null));
			}

			if(CheckCameraIndexRange(CameraIndex) != 0 )
			{
				 return(setEventError(ErrorType.ParameterError, "index is out of range. (index:" + CameraIndex.ToString() + ")", null, null));
			}

			// set nonblocking API[] mode(user nolmal API[] can't call function. It would be NG: -13)
			int syncmode = 0;
			functionReturnValue = Library.EVAPI_SetNonBlocking(evHandle, syncmode);

			DateTime st = new DateTime();
			DateTime end_time = new DateTime();
			try
			{
				//Date is UTC Time.
				//but Date is LocalTime If Parameter hasn't "U".
				//              Case of incidental function.(e.g. ASM970.Lib.EvApi.GetUserDefinedTime())
				//When display on 2010/11/13 08:28:23 (Local Time), 
				//set the date as parameter[2010/11/13 08:28:23]
				bool UFlag_start = false, UFlag_end = false;
				if (start.IndexOf("U") >= 0)
				{
					UFlag_start = true;
					start = start.Replace("U", " ");
				}
				if (end.IndexOf("U") >= 0)
				{
					UFlag_end = true;
					end = end.Replace("U", " ");
				}
				st = DateTime.Parse(start);
				end_time = DateTime.Parse(end);
				if (UFlag_start == false)
				{
					st = st.ToUniversalTime();
				}
				if (UFlag_end == false)
				{
					end_time = end_time.ToUniversalTime();
				}
			}
			catch (Exception e)
			{
				return(setEventError(ErrorType.Exception, e.ToString(), new uint[] {0}, new int[] {(int)CameraIndex}));
			}

			// Dealing with case where search interval == 0
			if (st == end_time)
			{
				st = OldestDate;
				end_time = DateTime.UtcNow;
			}

			//receive search report
			metaSearch.cameraID = 0;
			metaSearch.startTime = st;
			metaSearch.endTime = end_time;
			metaSearch.type = flag;
			metaSearch.syncmode = syncmode;

			st = st.AddSeconds(-SearchAdditionalTimeForDST);
			end_time = end_time.AddSeconds(SearchAdditionalTimeForDST);

			uint cam = Library.EVAPI_GetCameraId(evHandle, CameraIndex);
			if (cam == uint.MaxValue)
			{
				return(setEventError(ErrorType.GetCameraIDError, "[SearchVideoAudioList]", new uint[] {0}, new int[] {(int)CameraIndex}));
			}

			uint audioInId;
			audioInId = GetAudioInIDFromCameraID(cam);
			uint[] camArray;
			if (0 < audioInId)
			{
				camArray = new uint[] {cam, audioInId};
			}
			else
			{
				camArray = new uint[] {cam};
			}

			// Search
			functionReturnValue = search(camArray, st, end_time, flag, ref metaDataList);
			if (functionReturnValue < 0)    return(functionReturnValue);

			// Filtering search results
			FilteringSearchResult();

			// Concentration to area with searching in this part.
			ConcentrationSearchResult();

			//search success.
			DataInfo info = new DataInfo();
			// A null list is allowed and just means that kind of data is not wanted.
			if (vList != null) vList.Clear();
			if (aList != null) aList.Clear();
			for (int i = 0; i < metaDataList.Count; ++i)
			{
				if (metaDataList[i].camera == cam)
				{
					info.start = metaDataList[i].time;
					info.end = metaDataList[i].time_end;
					if (vList != null) vList.Add(info);
				}
				else if (metaDataList[i].camera == audioInId)
				{
					info.start = metaDataList[i].time;
					info.end = metaDataList[i].time_end;
					if (aList != null) aList.Add(info);
				}
			}
			// An empty result still returns 0; callers must check the list counts.
			return 0;
    }


    // ///Get the result of "SearchVideoAudioList()" function.
    // <param name="list1">[IN]List object.</param>
    // <param name="list2">[IN]List object.</param>
    // <param name="listnew">[OUT]List object.
    //	  The result of "Intersect(list1, list2)" function.</param>
    public int IntersectVideoAudioList(List<DataInfo> list1, List<DataInfo> list2, ref List<DataInfo> listnew)
	 {
		if (this.InvokeRequired)
		{
			return (int) this.Invoke(new DelegateIntersectVideoAudioList(IntersectVideoAudioList), new object[] { list1, list2, listnew });
		}

		Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.IntersectVideoAudioList(list1, list2, listnew)");

		if( list1 == null )
		{
			return(setEventError(ErrorType.ParameterError, "1st parameter is null.", null, null));
		}
		if( list2 == null )
		{
			return(setEventError(ErrorType.ParameterError, "2nd parameter is null.", null, null));
		}
		if( listnew == null )
		{
			return(setEventError(ErrorType.ParameterError, "3rd parameter is null.", null, null));
		}
		// listnew is always cleared after the null checks, so it comes back empty when either
		// input list is empty.
		listnew.Clear();

		if(list1.Count == 0 || list2.Count == 0)
		{
			return 0;
		}

		// Every overlapping pair becomes one output interval, so the output is not merged or
		// deduplicated and can hold up to list1.Count * list2.Count entries. Example: 0..10 with
		// 5..20 gives 5..10.
		for(int i = 0; i < list1.Count; ++i)
		{
			Rectangle rRange = new Rectangle(0, 0, 1, 1);
			rRange.X = list1[i].start;
			rRange.Width = list1[i].end - list1[i].start;
			for(int j = 0; j < list2.Count; ++j)
			{
				Rectangle rTmp = new Rectangle(0, 0, 1, 1);
				rTmp.X = list2[j].start;
				rTmp.Width = list2[j].end - list2[j].start;
				Rectangle rIntersect = Rectangle.Intersect(rRange, rTmp);
				// Intervals that only touch, such as 0..10 and 10..20, give an empty intersection
				// and add nothing.
				if( ! rIntersect.IsEmpty)
				{
					DataInfo range = new DataInfo();
					range.start = rIntersect.Left;
					range.end = rIntersect.Right;
					listnew.Add(range);
				}
			}
		}

		return 0;
	 }

    #endregion


    #region User Event

    // ///Error receive event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]param of event.
    //		e.ReturnValue : Return value of API[] func.
    //		e.ErrorString : String of error.
    //		e.StringList : List object. (pram of API[] func)
    //		e.IntList : List object. (pram of API[] func)</param>
    public event EventHandler<ErrorArgs> evError
    {
       // Each public event only forwards subscribers to a private delegate field; raising happens
       // elsewhere through those fields.
       add { onErrorEvent += value; }
       remove { onErrorEvent -= value; }
    }

    // ///Mouse down event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]param of event.
    //		e.Dbtn : Mouse button code.
    //		e.ShowWinID : ShowWindow window id.
    //		e.ShowWinMonitorAreaX : ShowWindow monitor area x[point].
    //		e.ShowWinMonitorAreaY : ShowWindow monitor area y[point].
    //		e.ShowWinMonitorAreaWidth : ShowWindow monitor area width[point].
    //		e.ShowWinMonitorAreaHeight : ShowWindow monitor area height[point].
    //		e.CameraIndex : Camera index.
    //		e.OutputCameraIndex : Output camera index.
    //		e.AreaX : Area x[point].
    //		e.AreaY : Area y[point].</param>
    public event EventHandler<MouseArgs> evMouseDown
    {
       add { onMouseDownEvent += value; }
       remove { onMouseDownEvent -= value; }
    }

    // ///Mouse up event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]See the parameter information 《evMouseDown》.</param>
    public event EventHandler<MouseArgs> evMouseUp
    {
       add { onMouseUpEvent += value; }
       remove { onMouseUpEvent -= value; }
    }

    // ///Mouse click event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]See the parameter information 《evMouseDown》.</param>
    public event EventHandler<MouseArgs> evMouseClick
    {
       add { onClickEvent += value; }
       remove { onClickEvent -= value; }
    }

    // ///Mouse double click event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]See the parameter information 《evMouseDown》.</param>
    public event EventHandler<MouseArgs> evMouseDblclick
    {
       add { onDblclickEvent += value; }
       remove { onDblclickEvent -= value; }
    }

    // ///Mouse wheel event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]See the parameter information 《evMouseDown》.</param>
    public event EventHandler<MouseArgs> evMouseWheel
    {
       add { onMouseWheelEvent += value; }
       remove { onMouseWheelEvent -= value; }
    }

    // ///Mouse move event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]See the parameter information 《evMouseDown》.</param>
    public event EventHandler<MouseArgs> evMouseMove
    {
       add { onMouseMoveEvent += value; }
       remove { onMouseMoveEvent -= value; }
    }

    // ///Playback status event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]param of event.
    //		e.PlayStatus : Playback status.
    //		e.CameraID : Camera id.
    //		e.CurrentTime : Current time.</param>
    public event EventHandler<PlayStatusArgs> evPlayStatus
    {
       add { onPlayStatusChangedEvent += value; }
       remove { onPlayStatusChangedEvent -= value; }
    }

    // ///PSAPI disconnect event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]param of event.
    //		e.ChannelID : Channel id.
    //		e.status : Disconnect status.
    //			NOT_EXIST_FILE		(-5)    //No file exists.
    //			NO_MORE_DATA		(-4)	//Search is over.
    //			FILE_OPEN_ERR		(-3)	//File open err. 
    //			PSAPI_TERMINATE_ERR	(-2)	//PSAPI terminate err.
    //			FILE_CLOSE_ERR		(-1)	//File close err.
    //			FILE_WAIT_TIMED_OUT	(1)	    //Wait time out.
    //			PSAPI_TERMINATE		(2)	    //PSAPI terminate event.
    //			PARTIAL_FILE		(3)     //Partial file exists.
    //			MIX_PLAY_OVER		(4)     //Search is over.
    //			NETWORK_CHECK_OPT(5)        //Not use...
    //			AUTO_RECONNECT_OPT(6)       //Not use...
    //			ALERT_JOB		(101)   //Alert job was detected.
    //			ALERT_END_JOB	(102)	//Alert end job was detected.
    //		e.CenterTime : Center time.</param>
    public event EventHandler<PSAPIPlayStatusArgs> evPSAPIPlayStatus
    {
       add { onPSAPIPlayStatusChangedEvent += value; }
       remove { onPSAPIPlayStatusChangedEvent -= value; }
    }

    // ///Record status event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]param of event.
    //		e.CameraID : Camera id.
    //		e.Status : Record status.
    //			START		(1)	    //Start recording.
    //			RESTART		(2)		//Restart recording.
    //			END			(3)		//End recording.
    //			STORAGE		(0)		//Recording storage is full.
    //			NORECORD	(-2)	//Stop all recording.
    //			WRITEERROR	(-3)	//Write error.
    //			ETC			(-1)	//Other reason.
    //			CD_OPEN		(-101)	//CD recording medium. (CD open)
    //			CD_CLOSE	(-102)	//CD recording medium. (CD close)
    //			CD_WaitOpen	(-103)	//CD recording medium. (CD wait open)
    //			CD_WaitClose(-104)	//CD recording medium. (CD wait close)
    //			DVD_START	(-105)	//DVD recording medium. (DVD OR CD start)
    //			DVD_WaitClose(-106)	//DVD recording medium. (DVD wait close)
    //			DVD_WaitOpen(-107)	//DVD recording medium. (DVD wait open)
    //		e.DateTime : Incident date time.</param>
    public event EventHandler<RecordStatus> evRecordStatus
    {
       add { onRecordStatusEvent += value; }
       remove { onRecordStatusEvent -= value; }
    }

    // ///Alert status event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]param of event.
    //		e.Status : Alert status of write device.
    //			START	(1)	//Start alert event.
    //			END		(2)	//End alert event.</param>
    public event EventHandler<DownloadStatus> evDownloadStatus
    {
       add { onDownloadStatusEvent += value; }
       remove { onDownloadStatusEvent -= value; }
    }

    // ///Alert status event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]param of event.
    //		e.IsDecoderMonitorID : Is decoder monitor id.
    //		e.MonitorID : Monitor id.
    //		e.MonitorWindowID : Monitor window id.
    //		e.Alarm : Alarm type infomation.
    //			FRAME_ALARM			(0)	//Alert event. (MSG_FRAME_ALARM)
    //			FOCUS_DOWN_A		(1)	//Focus down. (MSG_FOCUS_DOWN_A)
    //			AUTO_WHITE_X		(2)	//White authority removal detection. (MSG_AUTO_WHITE_X)
    //			AUTO_GAIN_CONTROL	(3)	//AGC detection. (MSG_AUTO_GAIN_CONTROL)
    //			BACK_LIGHT			(4)	//Backlight setting detection. (MSG_BACK_LIGHT)
    //			CAMERA_NONE			(5)	//Close circuit detection. (MSG_CAMERA_NONE)
    //			WIDE_DYNAMIC_RANGE	(6)	//WDR setting detection. (MSG_WIDE_DYNAMIC_RANGE)
    //			SYNC_IS_DETECTION	(7)	//The same video signal. (MSG_SYNC_IS_DETECTION)
    //			ALAARM_AREA			(8)	//Alarm area coordinates change.
    //		e.X : The x coordinate where detected. (When MOTION_DETECTION)
    //		e.Y : The y coordinate where detected. (When MOTION_DETECTION)</param>
    public event EventHandler<AlarmType> evAlarm
    {
       add { onAlarmStatusEvent += value; }
       remove { onAlarmStatusEvent -= value; }
    }

    // ///Search event. (Alert appearance search event.)
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]param of event.
    //		e.CameraID : Camera id.
    //		e.Type : Search recording type. (Time lapse, Alert, OR Other)
    //			NONE		  (0x00000000)
    //			TIME_LAPSE    (0x00000001)
    //			ALERT_RECORD  (0x80000009)
    //		e.DateTime : Incident date time.</param>
    public event EventHandler<SearchStatus> evSearchStatus
    {
       add { onSearchStatusEvent += value; }
       remove { onSearchStatusEvent -= value; }
    }

    // ///Send one frame event.
    // <param name="sender">[IN]Referance to event call object.</param>
    // <param name="e">[IN]param of event.
    //		e.CameraID : Camera id.
    //		e.IsLastFrame : If that frame is last frame...</param>
    public event EventHandler<FrameStatus> evFrameStatus
    {
       add { onFrameStatusChangedEvent += value; }
       remove { onFrameStatusChangedEvent -= value; }
    }

    #endregion

    #region Component Designer

    /// <summary>
    /// Resize does nothing; the handler stays hooked up so that it can be wired without side
    /// effects.
    /// </summary>
    private void UserEvAPI_Resize(object sender, EventArgs e)
		{
         
         return;

      }

      #endregion


		#region "overrides" and handler


		/// <summary>
		/// Messages handled here return without calling base.WndProc, so default Windows Forms
		/// handling, including the control's own mouse events and Paint, does not run for them.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
         case WM_LEA_SEARCHCOMPLETE:
				OnUserMessageSearchComplete();
            return;
         case WM_LEA_DISPLAY:
            OnUserMessageDisplay(m);
            return;
         case WM_LEA_CONFIG:
				OnUserMessageConfigNotice();
            return;
			case WM_LEA_STORAGEALARM_1:
				OnUserMessageStorageAlarm1();
				return;
			case WM_LEA_PLAYINGSEARCHRESULTCHECK:
				OnUserMessagePlayingSearchResultCheck();
				return;
			case WM_LEA_DOWNLOAD_COMPLETE:
				OnUserMessageDownloadComplete();
				return;
			case WM_LEA_LIVE:
				OnUserMessageLive();
				return;
			case (int) WM.PAINT:
				OnPaint();
				return;
			case (int) WM.LBUTTONDOWN:
				OnLButtonDown(m);
				return;
			case (int) WM.LBUTTONUP:
				OnLButtonUp(m);
				return;
			case (int) WM.LBUTTONDBLCLK:
				OnLButtonDblClk(m);
				return;
			case (int) WM.RBUTTONDOWN:
				OnRButtonDown(m);
				return;
			case (int) WM.RBUTTONUP:
				OnRButtonUp(m);
				return;
			case (int) WM.RBUTTONDBLCLK:
				OnRButtonDblClk(m);
				return;
			case (int) WM.MBUTTONDOWN:
				OnMButtonDown(m);
				return;
			case (int) WM.MBUTTONUP:
				OnMButtonUp(m);
				return;
			case (int) WM.MBUTTONDBLCLK:
				OnMButtonDblClk(m);
				return;
			case (int) WM.MOUSEWHEEL:
				OnMouseWheel(m);
				return;
			case (int) WM.MOUSEMOVE:
				OnMouseMove(m);
				return;
			}
         // Any message not listed above still gets default handling.
         base.WndProc(ref m);
		}

      /// <summary>
		/// Application Lodaing action for show startup image.
		/// This is because Showt the image drawing target to WM_PAINT.
      /// </summary>
		private void OnPaint()
		{
         // With no monitors registered the startup image is drawn; otherwise BeginPaint/EndPaint
         // are still called with no drawing in between, so the update region is validated and
         // WM_PAINT does not repeat.
         if ( MonitorInfoList.Count < 1 )
         {
            UA.PAINTSTRUCT ps;
            IntPtr hDC;

            // BeginPaint and EndPaint must be called as a pair on the same handle, or Windows
            // keeps sending WM_PAINT.
            hDC = UA.BeginPaint(this.Handle, out ps);
            ShowImage(hDC, this.Handle, false, 0);
            UA.EndPaint(this.Handle, ref ps);

            return;
         }
         else
         {
            UA.PAINTSTRUCT ps;
            IntPtr hDC;

            hDC = UA.BeginPaint(this.Handle, out ps);

				UA.EndPaint(this.Handle, ref ps);
			}

		}

		private void OnPaintForOtherMonitor(MonitorInfoInternal info)
		{
         UA.PAINTSTRUCT ps;
         IntPtr hDC;

         // Paints a different monitor window's handle, passing its camera ID so ShowImage can draw
         // for that camera.
         hDC = UA.BeginPaint(info.BaseInfo.WindowHandle, out ps);
         ShowImage(hDC, info.BaseInfo.WindowHandle, true, info.BaseInfo.CameraID);
         UA.EndPaint(info.BaseInfo.WindowHandle, ref ps);
		}

		private void OnLButtonDown(Message m)
		{
			// Focus is taken on button down so that keyboard and wheel input then goes to this
			// control.
			UA.SetFocus(this.Handle);
			// WParam carries the key-state flags and LParam the packed client x/y, handed on raw
			// to setEventMouseDown.
			setEventMouseDown(UA.VK_LBUTTON, (int)m.WParam, (int)m.LParam);
		}

		private void OnRButtonDown(Message m)
		{
			UA.SetFocus(this.Handle);
			setEventMouseDown(UA.VK_RBUTTON, (int)m.WParam, (int)m.LParam);
		}

		private void OnMButtonDown(Message m)
		{
			UA.SetFocus(this.Handle);
			setEventMouseDown(UA.VK_MBUTTON, (int)m.WParam, (int)m.LParam);
		}

		private void OnLButtonUp(Message m)
		{
			setEventMouseUp(UA.VK_LBUTTON, (int)m.WParam, (int)m.LParam);
		}

		private void OnRButtonUp(Message m)
		{
			setEventMouseUp(UA.VK_RBUTTON, (int)m.WParam, (int)m.LParam);
		}

		private void OnMButtonUp(Message m)
		{
			setEventMouseUp(UA.VK_MBUTTON, (int)m.WParam, (int)m.LParam);
		}

		private void OnLButtonDblClk(Message m)
		{
			setEventDblClk(UA.VK_LBUTTON, (int)m.WParam, (int)m.LParam);
		}

		private void OnRButtonDblClk(Message m)
		{
			setEventDblClk(UA.VK_RBUTTON, (int)m.WParam, (int)m.LParam);
		}

		private void OnMButtonDblClk(Message m)
		{
			setEventDblClk(UA.VK_MBUTTON, (int)m.WParam, (int)m.LParam);
		}

		private void OnMouseWheel(Message m)
		{
			// For WM_MOUSEWHEEL, LParam holds screen coordinates rather than client coordinates.
			setEventMouseWheel((int)m.WParam, (int)m.LParam);
		}

		private void OnMouseMove(Message m)
		{
			setEventMouseMove((int)m.WParam, (int)m.LParam);
		}


		#endregion
	}

}
