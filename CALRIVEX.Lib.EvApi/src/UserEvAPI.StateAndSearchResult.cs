/*
 * Drives the control's playback, search and download state and the record lists behind them.
 * myStateChange stores the new state and raises play, PSAPI, search or download events only when
 * the previous state makes the move a real transition. The search helpers read metaDataList for
 * the camera in metaSearch to find the next or previous record, a gap between records, or a
 * download range. GetNearbyRecordTime and GotoNearbyFrameOverCurrentStored widen metaSearch and
 * run search again when the loaded list has no answer. SearchResultWork filters and then merges
 * SearchingResultSink before turning it into SearchResult, and two helpers read the image
 * resolution from the current frame or from the camera settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Security;
using Microsoft.Win32;
using UA = AsmASCIIUnmanagedAPI;

namespace CALRIVEX.Lib.EvApi
{
    public partial class UserEvAPI : UserControl
    {
        /// <summary>
        /// Records nextSt as myState and raises events for the move from the old state. The state
        /// is stored before the evHandle check, so with no handle the state still changes but no
        /// event fires. Each case tests the previous state, so calling this twice with the same
        /// state raises nothing the second time. States with no case, such as PLAY_NEXTFRAME_READY,
        /// change silently. An exception from any event call is reported through setEventError and
        /// does not leave this method.
        /// </summary>
        private void myStateChange(StateType nextSt)
        {
            try
            {
                // The old state is kept so each case below can decide whether this is a real
                // transition.
                StateType precvSt = myState;
                myState = nextSt;

                if (evHandle == IntPtr.Zero)
                {
                    return;
                }

                switch (myState)
                {
                    case StateType.LIVE:
                        if (precvSt != StateType.LIVE)
                        {
                            setEventPlayStatus(PlayStatusArgs.statusValue.Stop);
                            // PSAPI status goes to one camera index when an event target camera is
                            // set: the first one. Otherwise it goes to every monitor's camera
                            // index, or to index 0 when there are no monitors. The same three-way
                            // choice repeats in the cases below.
                            if (0 < EventTargetCameraID.Count)
                            {
                                setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Live, Convert.ToUInt32(CameraID2Index(EventTargetCameraID[0])));
                            }
                            else
                            {
                                if (MonitorInfoList.Count < 1)
                                {
                                    setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Live, 0);
                                }
                                else
                                {
                                    for (int i = 0; i < MonitorInfoList.Count; ++i)
                                    {
                                        setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Live, MonitorInfoList[i].BaseInfo.CameraIndex);
                                    }
                                }
                            }
                        }
                        break;
                    case StateType.PLAY_SEARCHING:
                    case StateType.PLAY_READY:
                    case StateType.PLAY_GOING:
                        // Any move among the three play states counts as already playing, so only
                        // entry from outside them sends a play status. The status depends on Speed
                        // and Direction: Speed 1 with Direction 0 is Play, and Speed 1 with any
                        // other Direction is PlayRev. Any other Speed gives the high-speed form,
                        // so Speed 4 with Direction 1 gives HiSpeedPlayRev.
                        if ((precvSt != StateType.PLAY_SEARCHING) && (precvSt != StateType.PLAY_READY) && (precvSt != StateType.PLAY_GOING))
                        {
                            if (Speed == 1)
                            {
                                if (0 == Direction)
                                {
                                    setEventPlayStatus(PlayStatusArgs.statusValue.Play);
                                }
                                else
                                {
                                    setEventPlayStatus(PlayStatusArgs.statusValue.PlayRev);
                                }
                            }
                            else
                            {
                                if (0 == Direction)
                                {
                                    setEventPlayStatus(PlayStatusArgs.statusValue.HiSpeedPlay);
                                }
                                else
                                {
                                    setEventPlayStatus(PlayStatusArgs.statusValue.HiSpeedPlayRev);
                                }
                            }
                            if (0 < EventTargetCameraID.Count)
                            {
                                setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Play, Convert.ToUInt32(CameraID2Index(EventTargetCameraID[0])));
                            }
                            else
                            {
                                if (MonitorInfoList.Count < 1)
                                {
                                    setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Play, 0);
                                }
                                else
                                {
                                    for (int i = 0; i < MonitorInfoList.Count; ++i)
                                    {
                                        setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Play, MonitorInfoList[i].BaseInfo.CameraIndex);
                                    }
                                }
                            }
                        }
                        break;
                    case StateType.PLAY_PAUSE:
                        // Pause is announced only when coming from an active play state; pausing
                        // from live or from a stopped state sends nothing.
                        if ((precvSt == StateType.PLAY_GOING) || (precvSt == StateType.PLAY_SEARCHING) || (precvSt == StateType.PLAY_READY))
                        {
                            setEventPlayStatus(PlayStatusArgs.statusValue.Pause);
                            if (0 < EventTargetCameraID.Count)
                            {
                                setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Pause, Convert.ToUInt32(CameraID2Index(EventTargetCameraID[0])));
                            }
                            else
                            {
                                if (MonitorInfoList.Count < 1)
                                {
                                    setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Pause, 0);
                                }
                                else
                                {
                                    for (int i = 0; i < MonitorInfoList.Count; ++i)
                                    {
                                        setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Pause, MonitorInfoList[i].BaseInfo.CameraIndex);
                                    }
                                }
                            }
                        }
                        break;
                    case StateType.PLAY_END:
                        // Reaching the end of play sends a Pause play status, not a stop, and only
                        // when coming from an active play state.
                        if ((precvSt == StateType.PLAY_GOING) || (precvSt == StateType.PLAY_SEARCHING) || (precvSt == StateType.PLAY_READY))
                        {
                            setEventPlayStatus(PlayStatusArgs.statusValue.Pause);
                        }
                        // The PSAPI side also goes to Pause when the end is reached straight from
                        // live, a case the play status above skips.
                        if ((precvSt == StateType.LIVE) || (precvSt == StateType.PLAY_GOING) || (precvSt == StateType.PLAY_SEARCHING) || (precvSt == StateType.PLAY_READY))
                        {
                            if (0 < EventTargetCameraID.Count)
                            {
                                setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Pause, Convert.ToUInt32(CameraID2Index(EventTargetCameraID[0])));
                            }
                            else
                            {
                                if (MonitorInfoList.Count < 1)
                                {
                                    setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Pause, 0);
                                }
                                else
                                {
                                    for (int i = 0; i < MonitorInfoList.Count; ++i)
                                    {
                                        setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Pause, MonitorInfoList[i].BaseInfo.CameraIndex);
                                    }
                                }
                            }
                        }
                        break;
                    case StateType.SEARCH_SEARCHING:
                        if (precvSt != StateType.SEARCH_SEARCHING)
                        {
                            setEventSearchStatus(SearchStatus.SearchStatusType.Searching);
                        }
                        break;
                    case StateType.SEARCH_COMPLETE:
                        // Completion is sent only after a search that was running; entering
                        // SEARCH_COMPLETE from any other state is silent.
                        if (precvSt == StateType.SEARCH_SEARCHING)
                        {
                            setEventSearchStatus(SearchStatus.SearchStatusType.SearchComplete);
                        }
                        break;
                    case StateType.DOWNLOAD_DOWNLOADING:
                        // Progress starts at 0 when a download begins.
                        if (precvSt != StateType.DOWNLOAD_DOWNLOADING)
                        {
                            setEventDownloadStatus(DownloadStatus.statusValue.Downloading, 0);
                        }
                        break;
                    case StateType.DOWNLOAD_COMPLETE:
                        // Only the move out of DOWNLOAD_DOWNLOADING posts message 1030 to this
                        // control's own handle; no download status event is raised in this case.
                        if (precvSt == StateType.DOWNLOAD_DOWNLOADING)
                        {
                            UA.PostMessage(this.Handle, 1030u, IntPtr.Zero, IntPtr.Zero);
                        }
                        break;
                    case StateType.NO_OPERATION:
                        // Stop is sent when leaving any play state, including the frame-step and
                        // end states, but not when leaving live.
                        if ((precvSt == StateType.PLAY_GOING)
                            || (precvSt == StateType.PLAY_READY)
                            || (precvSt == StateType.PLAY_PAUSE)
                            || (precvSt == StateType.PLAY_SEARCHING)
                            || (precvSt == StateType.PLAY_NEXTFRAME_READY)
                            || (precvSt == StateType.PLAY_PREVFRAME_READY)
                            || (precvSt == StateType.PLAY_END)
                            )
                        {
                            setEventPlayStatus(PlayStatusArgs.statusValue.Stop);
                        }
                        // The PSAPI Invalid status covers live as well as every play state.
                        if ((precvSt == StateType.LIVE)
                            || (precvSt == StateType.PLAY_GOING)
                            || (precvSt == StateType.PLAY_READY)
                            || (precvSt == StateType.PLAY_SEARCHING)
                            || (precvSt == StateType.PLAY_PAUSE)
                            || (precvSt == StateType.PLAY_NEXTFRAME_READY)
                            || (precvSt == StateType.PLAY_PREVFRAME_READY)
                            || (precvSt == StateType.PLAY_END)
                            )
                        {
                            if (0 < EventTargetCameraID.Count)
                            {
                                int index = CameraID2Index(EventTargetCameraID[0]);
                                // Unlike the other cases, a negative index is skipped here, so
                                // Convert.ToUInt32 never sees it. There is also no index 0
                                // fallback when no monitors exist.
                                if (0 <= index)
                                {
                                    setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Invalid, Convert.ToUInt32(index));
                                }
                            }
                            else
                            {
                                if (0 < MonitorInfoList.Count)
                                {
                                    for (int i = 0; i < MonitorInfoList.Count; ++i)
                                    {
                                        setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue.Invalid, MonitorInfoList[i].BaseInfo.CameraIndex);
                                    }
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                setEventError(ErrorType.Exception, e.ToString(), null, null);
            }
        }

        /// <summary>
        /// Looks in the loaded metaDataList, among records of metaSearch.cameraID, for the record
        /// nearest PlayNow in the direction given by the sign of action. A positive action takes
        /// the first record in list order whose start is after PlayNow. A negative action walks
        /// from the end and takes the first record whose end is before PlayNow, returning that
        /// record's start. A zero action, an empty list or no match gives DateTime.MinValue, which
        /// callers treat as not found. Example: with records 10:00–10:05 and 10:10–10:15 and
        /// PlayNow 10:07, action 1 returns 10:10 and action -1 returns 10:00.
        /// </summary>
        private DateTime FindNearbyRecordTime(int action)
        {
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.FindNearbyRecordTime");

            DateTime recordfirst = UNIX_EPOCH;
            DateTime recordend = UNIX_EPOCH;

            if (0 < action)
            {   // next
                for (int i = 0; i < metaDataList.Count; ++i)
                {
                    if (metaDataList[i].camera == metaSearch.cameraID)
                    {
                        recordfirst = PayloadTime2DateTime(metaDataList[i].time, metaDataList[i].ms);
                        recordend = PayloadTime2DateTime(metaDataList[i].time_end, metaDataList[i].ms_end);
                        if (PlayNow < recordfirst)
                        {   // find it.
                            return recordfirst;
                        }
                    }
                }
            }
            else if (action < 0)
            {   // back
                for (int i = metaDataList.Count - 1; 0 <= i; --i)
                {
                    if (metaDataList[i].camera == metaSearch.cameraID)
                    {
                        recordfirst = PayloadTime2DateTime(metaDataList[i].time, metaDataList[i].ms);
                        recordend = PayloadTime2DateTime(metaDataList[i].time_end, metaDataList[i].ms_end);
                        if (recordend < PlayNow)
                        {   // find it.
                            return recordfirst;
                        }
                    }
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Finds the nearest record start in the action direction, widening the search window step
        /// by step when metaDataList has no answer. Each pass first asks FindNearbyRecordTime. If
        /// that fails, it moves the window one search interval further from PlayNow, writes it to
        /// metaSearch and runs search again, which refills metaDataList. The loop ends on a hit, on
        /// a negative search result, or when the window passes PlayingDestination going forward or
        /// OldestDate going back. Only a hit gives something other than DateTime.MinValue.
        /// </summary>
        private DateTime GetNearbyRecordTime(int action, bool frameoperation = false)
        {
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetNearbyRecordTime");

            SearchData tempmeta = metaSearch;
            DateTime play = PlayNow;
            DateTime NearRecTime = DateTime.MinValue;
            int rc = 0;

            // The window is collapsed to PlayNow so that the first widening step starts exactly
            // there.
            tempmeta.startTime = play;
            tempmeta.endTime = play;
            // The non-blocking setting is 0 for the whole loop and set back to 1 after it; every
            // break leaves through that restore.
            rc = Library.EVAPI_SetNonBlocking(evHandle, 0);
            do
            {
                NearRecTime = FindNearbyRecordTime(action);
                if (NearRecTime != DateTime.MinValue)
                {
                    break;
                }

                if (0 < action)
                {   // next
                    // While play lies inside the current window, the next window starts where this
                    // one ended, so windows follow one another without gaps. Example with a
                    // 60-second interval and PlayNow 12:00:00: pass one searches 12:00:00–12:01:00
                    // and pass two searches 12:01:00–12:02:00.
                    if ((tempmeta.startTime <= play) && (play <= tempmeta.endTime))
                    {
                        tempmeta.startTime = tempmeta.endTime;
                    }
                    else
                    {
                        tempmeta.startTime = play;
                    }
                    tempmeta.endTime = tempmeta.startTime.AddSeconds(GetPlaySearchInterval(0, 1, frameoperation));
                    play = tempmeta.startTime;
                    // Widening stops once the window starts past the play destination, and the
                    // method then returns DateTime.MinValue.
                    if (PlayingDestination < tempmeta.startTime)
                    {
                        break;
                    }
                }
                else if (action < 0)
                {   // back
                    // Going back mirrors the forward step: each new window ends where the last one
                    // began and reaches one interval earlier.
                    if ((tempmeta.startTime <= play) && (play <= tempmeta.endTime))
                    {
                        tempmeta.endTime = tempmeta.startTime;
                    }
                    else
                    {
                        tempmeta.endTime = play;
                    }
                    tempmeta.startTime = tempmeta.endTime.AddSeconds(-1 * GetPlaySearchInterval(1, 1, frameoperation));
                    play = tempmeta.endTime;
                    // Widening stops once the window starts before the oldest recorded date.
                    if (tempmeta.startTime < OldestDate)
                    {
                        break;
                    }
                }

                // The flag is set before each search. metaSearch is replaced each pass, so after
                // this method the shared search window is the last one tried.
                NoSendMessageSearchComplete = true;
                metaSearch = tempmeta;
                uint[] camera = new uint[] { metaSearch.cameraID };
                // Each search reaches SearchAdditionalTimeForDST seconds beyond both ends of the
                // window.
                DateTime starttime = metaSearch.startTime.AddSeconds(-1 * SearchAdditionalTimeForDST);
                DateTime endtime = metaSearch.endTime.AddSeconds(SearchAdditionalTimeForDST);
                rc = search(camera, starttime, endtime, 0, ref metaDataList);
            } while (0 <= rc);

            rc = Library.EVAPI_SetNonBlocking(evHandle, 1);

            return NearRecTime;
        }

        /// <summary>
        /// Looks for a gap longer than one second between consecutive records of the current
        /// camera, on the far side of basePoint in the play Direction. Forward, it returns 0 with
        /// enterPoint at the end of the record before the gap and finishPoint at the start of the
        /// record after it. Backward, it returns 0 with the mirrored pair. Otherwise it returns -1
        /// with both outputs set to basePoint. Example forward: records 10:00:00–10:00:05 and
        /// 10:00:09–10:00:20 with basePoint 10:00:03.400 give enterPoint 10:00:05 and finishPoint
        /// 10:00:09, since the 4-second gap exceeds one second.
        /// </summary>
        private int GetPlayingInterval(DateTime basePoint, out DateTime enterPoint, out DateTime finishPoint)
        {
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetPlayingInterval");

            // Milliseconds are dropped so that comparisons work in whole seconds.
            DateTime basePoint_start = basePoint.AddMilliseconds(-1 * basePoint.Millisecond);
            DateTime rectime_start = UNIX_EPOCH;
            DateTime rectime_end = UNIX_EPOCH;
            DateTime rectime_start_prev = UNIX_EPOCH;
            DateTime rectime_end_prev = UNIX_EPOCH;
            TimeSpan diff;
            if (0 == Direction)
            {   // forward
                for (int i = 0; i < metaDataList.Count; ++i)
                {
                    if (metaDataList[i].camera == metaSearch.cameraID)
                    {
                        rectime_start = PayloadTime2DateTime(metaDataList[i].time, metaDataList[i].ms);
                        rectime_end = PayloadTime2DateTime(metaDataList[i].time_end, metaDataList[i].ms_end);
                        // UNIX_EPOCH in the previous end means no earlier record of this camera
                        // has been seen. The test also requires that the previous record ends at
                        // or after basePoint.
                        if ((rectime_end_prev != UNIX_EPOCH) && (basePoint_start <= rectime_end_prev))   // check until previous finish
                        {
                            if (basePoint_start < rectime_start)
                            {
                                diff = rectime_end_prev - rectime_start;
                                TimeSpan difAbs = diff.Duration();
                                // Gaps of one second or less count as continuous recording and are
                                // passed over.
                                if (1 < difAbs.TotalSeconds)
                                {
                                    enterPoint = rectime_end_prev;
                                    finishPoint = rectime_start;
                                    return 0;   // find enter point
                                }
                            }
                        }
                        rectime_start_prev = rectime_start;
                        rectime_end_prev = rectime_end;
                    }
                }
            }
            else
            {   // backword
                // Backward mirrors forward: the list is walked from its end. A gap counts when the
                // later record starts at or before basePoint and this earlier record ends before
                // it.
                for (int i = metaDataList.Count - 1; 0 <= i; --i)
                {
                    if (metaDataList[i].camera == metaSearch.cameraID)
                    {
                        rectime_start = PayloadTime2DateTime(metaDataList[i].time, metaDataList[i].ms);
                        rectime_end = PayloadTime2DateTime(metaDataList[i].time_end, metaDataList[i].ms_end);
                        if ((rectime_start_prev != UNIX_EPOCH) && (rectime_start_prev <= basePoint_start))   // check until previous finish
                        {
                            if (rectime_end < basePoint_start)
                            {
                                diff = rectime_start_prev - rectime_end;
                                if (1 < Math.Abs(diff.TotalSeconds))
                                {
                                    enterPoint = rectime_start_prev;
                                    finishPoint = rectime_end;
                                    return 0;   // find enter point
                                }
                            }
                        }
                        rectime_start_prev = rectime_start;
                        rectime_end_prev = rectime_end;
                    }
                }
            }
            enterPoint = basePoint;
            finishPoint = basePoint;
            return -1;    // enter point refer to basePoint
        }

        /// <summary>
        /// Prepares an export of recordings of metaSearch.cameraID to DownloadFileName. It checks
        /// the target directory and derives a time range in Unix seconds from metaDataList, clamped
        /// to the search window. It then calls EVAPI_Export and SearchCamera with that range. When
        /// there is no range, or SearchCamera finds no frames, an empty file is created and a
        /// NoDownload status is raised. On success the state moves to DOWNLOAD_DOWNLOADING. Errors
        /// return the value of setEventError.
        /// </summary>
        private int DoDownload()
        {
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.DoDownload");

			string filepath = DownloadFileName;

            bool existdirectory;
            try
            {
                // A path that makes these calls throw is reported as an exception error. A path
                // whose directory does not exist gets DirectoryNotExist with the path.
                existdirectory = Directory.Exists(Path.GetDirectoryName(filepath));
            }
            catch (Exception e)
            {
                return setEventError(ErrorType.Exception, e.ToString(), null, null);
            }
            if (!existdirectory)
            {
                return setEventError(ErrorType.DirectoryNotExist, filepath, null, null);
            }


            // Both stay 0 until a matching record is found, and zero in both is the no-range test
            // further down.
            int starttimeunix = 0;
            int endtimeunix = 0;
            if (0 < metaDataList.Count)
            {
                int rectime = 0;
                int rectimeend = 0;
                int rectimeend_prev = 0;
                int searchStart = DateTime2UnixTime(metaSearch.startTime);
                int searchEnd = DateTime2UnixTime(metaSearch.endTime);
                for (int i = 0; i < metaDataList.Count; ++i)
                {
                    if (metaDataList[i].camera == metaSearch.cameraID)
                    {
                        bool existMetaData = false;
                        // A record counts only if its flags match one of the types selected in
                        // metaSearch.type, using the same three bit tests as
                        // FilteringSearchResult.
                        if ((0 < (metaSearch.type & 4)) && (SearchingResultSink[i].flags == 0))
                        {	// byte4 = NoMotion
                            existMetaData = true;
                        }
                        if (0 < ((ulong)metaSearch.type & 0x80000000) && ((SearchingResultSink[i].flags & 0x40) > 0))
                        {	// Alarm
                            existMetaData = true;
                        }
                        if ((metaSearch.type & 256) > 0 && ((SearchingResultSink[i].flags & 0x80) > 0))
                        {	// VLT Alarm
                            existMetaData = true;
                        }
                        if (false == existMetaData)
                        {
                            // After a range has started, the first record of this camera whose
                            // type does not match ends the scan, so only the first run of matching
                            // records is downloaded. Before that, non-matching records are simply
                            // skipped.
                            if ((0 < starttimeunix) && (0 < endtimeunix))
                            {
                                break;	// exit loop at discontinuous exist meta event
                            }							
							continue;
                        }
                        rectime = metaDataList[i].time;
                        rectimeend = metaDataList[i].time_end;
                        // A record is taken when either of its ends is at or after the search
                        // start and either end is at or before the search end, so records crossing
                        // a window edge are included.
                        if ((searchStart <= rectime) || (searchStart <= rectimeend))
                        {
                            if ((rectime <= searchEnd) || (rectimeend <= searchEnd))
                            {
                                // The first accepted record sets both ends; each later one only
                                // extends the end. Example: search 1000–2000 with records 900–1100
                                // and 1100–1500 gives 900–1500, which the clamp below turns into
                                // 1000–1500.
                                if (0 == rectimeend_prev)
                                {
                                    starttimeunix = rectime;
                                    endtimeunix = rectimeend;
                                }
                                else
                                {
                                    endtimeunix = rectimeend;
                                }
                                rectimeend_prev = rectimeend;
                            }
                        }
                    }
                }
                // With no matching record in the window, an empty file stands for the download and
                // NoDownload is reported.
                if ((0 == starttimeunix) && (0 == endtimeunix))
                {
                    try
                    {
                        FileStream file = File.Create(filepath);
                        if (file != null)
                        {
                            file.Close();
                        }
                        setEventDownloadStatus(DownloadStatus.statusValue.NoDownload, 0);
                        return 0;
                    }
                    catch (Exception e)
                    {
                        return setEventError(ErrorType.Exception, e.ToString(), null, null);
                    }
                }
                if (starttimeunix < searchStart)
                {
                    starttimeunix = searchStart;
                }
                if (searchEnd < endtimeunix)
                {
                    endtimeunix = searchEnd;
                }
            }
            else
            {
                // With no loaded records at all, the result is the same empty file and NoDownload
                // status.
                try
                {
                    FileStream file = File.Create(filepath);
                    if (file != null)
                    {
                        file.Close();
                    }
                    setEventDownloadStatus(DownloadStatus.statusValue.NoDownload, 0);
                    return 0;
                }
                catch (Exception e)
                {
                    return setEventError(ErrorType.Exception, e.ToString(), null, null);
                }
            }

            // EVAPI_Export gets the file path before SearchCamera runs over the range. A negative
            // return from either call stops here with an API error. SearchCamera takes the range
            // by ref and may change it.
            int rc = Library.EVAPI_Export(evHandle, filepath, 2);
            if (rc < 0)
            {
                return setEventError(ErrorType.APIError, "[EVAPI_Export]", null, null);
            }


            rc = SearchCamera(metaSearch.cameraID, ref starttimeunix, ref endtimeunix, DownloadAudio);
            if (rc < 0)
            {
                return setEventError(ErrorType.APIError, "[EVAPI_SearchCamera]", new uint[] { metaSearch.cameraID }, null);
            }
            else if (rc == 0)
            {   // No searched frame
                // A zero return means no frames in the range, handled like an empty result: an
                // empty file and a NoDownload status.
                FileStream file = File.Create(filepath);
                if (file != null)
                {
                    file.Close();
                }
                setEventDownloadStatus(DownloadStatus.statusValue.NoDownload, 0);
                return 0;
            }

            // The state change raises the Downloading event with progress 0.
            myStateChange(StateType.DOWNLOAD_DOWNLOADING);
            return 0;
        }

        // EVAPI_GetDibで解像度取得
        private int GetResolutionFromCurrentImage()
        {
            // Uses two EVAPI_GetDib calls. The first, with no buffer, returns the size needed as a
            // positive value. The buffer is then allocated and filled by the second call. Only the
            // header is kept, setting ResolutionWidth and ResolutionHeight. A negative first
            // return sets ImageResolutionGetFlag and still returns 0; a zero first return changes
            // nothing.
            try
            {
                dib_header_t pHdr = new dib_header_t();
                int size = 0;
                int rc = Library.EVAPI_GetDib(evHandle, IntPtr.Zero, 0, ref pHdr);
                if (0 < rc)
                {	// First call to determine required size => wSize
                    size = rc;
                    IntPtr pbuf = Marshal.AllocHGlobal(size);

                    // Second call to actually get dib
                    rc = Library.EVAPI_GetDib(evHandle, pbuf, (uint)size, ref pHdr);
                    if (0 == rc)
                    {
                        ResolutionWidth = pHdr.width;
                        // The header height is stored negated, so a header height of -1080 becomes
                        // 1080.
                        ResolutionHeight = -1 * pHdr.height;
                        Marshal.FreeHGlobal(pbuf);
                    }
                    else if (rc < 0)
                    {
                        Marshal.FreeHGlobal(pbuf);
                        return setEventError(ErrorType.APIError, "[EVAPI_GetDib]", null, null);
                    }
                }
                else if (rc < 0)
                {
                    ImageResolutionGetFlag = true;
                }
                return 0;
            }
            catch (Exception e)
            {
                return setEventError(ErrorType.Exception, e.ToString(), null, null);
            }
        }

        // 設定値から解像度取得
        private int GetResolutionFromSetting(uint CameraID, out int Width, out int Height)
        {
            // Both outputs start at 0, so callers get zeros on every failure path.
            Width = 0;
            Height = 0;

            IntPtr width = IntPtr.Zero, height = IntPtr.Zero;
            // The sizes come back as pointer-sized values and are narrowed to int below.
            // IntPtr.ToInt32 throws if a value does not fit in 32 bits, and the catch reports
            // that.
            int rc = Library.EVAPI_GetCameraResolution(evHandle, CameraID, ref width, ref height);
            if (rc < 0)
            {
                return setEventError(ErrorType.GetCameraInfoError, "[EVAPI_GetCameraResolution]", new uint[] { CameraID }, null);
            }
            try
            {
                Width = width.ToInt32();
                Height = height.ToInt32();
            }
            catch (Exception e)
            {
                return setEventError(ErrorType.Exception, e.ToString(), null, null);
            }
            return 0;
        }

        /// <summary>
        /// The order matters: filtering first keeps removed records from joining merged runs, and
        /// SearchResult is built from the final list.
        /// </summary>
        private int SearchResultWork()
        {
            FilteringSearchResult();
            ConcentrationSearchResult();

            SearchResult = ConvertResultString(SearchingResultSink);
            return 0;
        }

        /// <summary>
        /// Trims SearchingResultSink in place in two passes. Both passes walk from the end, so a
        /// removal never shifts an entry not yet visited. The first pass drops records lying wholly
        /// before the search start or wholly after the search end. The second drops records of
        /// known cameras whose flags match none of the types selected in metaSearch.type. Records
        /// from cameras not in the library's camera list skip the type test and are kept.
        /// </summary>
        private int FilteringSearchResult()
        {
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.FilteringSearchResult (result count:" + SearchingResultSink.Count.ToString() + ")");

            // Known camera IDs are read once from the library, by position.
            uint ncam = Library.EVAPI_NumCameras(evHandle);
            List<uint> mycamIDs = new List<uint>((int)ncam);
            uint buf;
            for (uint i = 0; i < ncam; ++i)
            {
                buf = Library.EVAPI_GetCameraId(evHandle, i);
                mycamIDs.Add(buf);
            }

            int searchStart = DateTime2UnixTime(metaSearch.startTime);
            int searchEnd = DateTime2UnixTime(metaSearch.endTime);
            int rectime = 0;
            int rectimeend = 0;
            for (int i = SearchingResultSink.Count - 1; 0 <= i; --i)
            {
                rectime = SearchingResultSink[i].time;
                rectimeend = SearchingResultSink[i].time_end;

                // A record crossing the start or the end is kept; only records with both times
                // outside on the same side are removed. Example with window 1000–2000: 900–950 is
                // removed, 900–1200 stays and 2100–2200 is removed.
                if ((rectime < searchStart) && (rectimeend < searchStart))
                {   // search only metadata time less than search start time is removed.
                    SearchingResultSink.Remove(SearchingResultSink[i]);
                }
                else if ((searchEnd < rectime) && (searchEnd < rectimeend))
                {   // search end time exceeded to metadata are removed.
                    SearchingResultSink.Remove(SearchingResultSink[i]);
                }
            }

            for (int i = SearchingResultSink.Count - 1; 0 <= i; --i)
            {
                if (0 <= mycamIDs.IndexOf(SearchingResultSink[i].camera))
                {   // this camera id is normal.
                    bool existMetaData = false;
                    // Example: with type bits 0x80000004 selected, a record with flags 0 or with
                    // bit 0x40 set stays. A record whose only flag is 0x80 is removed, because bit
                    // 0x100 is not selected.
                    if ((0 < (metaSearch.type & 4)) && (SearchingResultSink[i].flags == 0))
                    {	// byte4 == Key Bit 2, byte4 == NoMotion
                        existMetaData = true;
                    }
                    if (0 < ((ulong)metaSearch.type & 0x80000000) && ((SearchingResultSink[i].flags & 0x40) > 0))
                    {	// byte4 == Key Bit 31, byte4 == Alarm
                        existMetaData = true;
                    }
                    if (0 < (metaSearch.type & 0x00000100) && ((SearchingResultSink[i].flags & 0x80) > 0))
                    {	// byte4 == Key Bit 8, byte4 == VLT Alarm
                        existMetaData = true;
                    }
                    if (!existMetaData)
                    {
                        SearchingResultSink.Remove(SearchingResultSink[i]);
                    }
                }
            }

            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.FilteringSearchResult (after result count:" + SearchingResultSink.Count.ToString() + ")");

            return 0;
        }

        /// <summary>
        /// Merges runs of adjacent records in place into one record each. A run starts at a record
        /// shorter than five minutes whose next record has the same flags and camera and starts no
        /// later than one second after it ends. The run grows while the span from its first start
        /// to the current end stays under five minutes and the next record still joins. When the
        /// run closes, its records are replaced by one copy of the first record, with time_end
        /// taken from the last.
        /// </summary>
        private int ConcentrationSearchResult()
        {
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.ConcentrationSearchResult (result count:" + SearchingResultSink.Count.ToString() + ")");

            int recStart = 0;
            int recEnd = 0;
            // betDayTSeconds is 300, the run limit in seconds.
            TimeSpan betDayTS = new TimeSpan(0, 5, 0);
            int betDayTSeconds = Convert.ToInt32(betDayTS.TotalSeconds);

            bool Concentration = false;
            int StartCount = 0;
            int i;
            for (i = 0; i < SearchingResultSink.Count; i++)
            {
                // Waiting state: only the current record and its successor decide whether a run
                // begins here; StartCount remembers the run's first index.
                if (!Concentration)
                {	// 待機
                    recStart = SearchingResultSink[i].time;
                    recEnd = SearchingResultSink[i].time_end;
                    if ((recEnd - recStart) < betDayTSeconds)	// 5分以内
                    {
                        if ((i + 1) < SearchingResultSink.Count)
                        {	// 次が終点でない
                            // Example: records 100–110 and 111–120 with equal flags and camera
                            // join, since 110 + 1 >= 111; a successor starting at 112 would not
                            // join.
                            if ((SearchingResultSink[i].flags == SearchingResultSink[i + 1].flags) &&	// 次のフラグが等しい場合
                                (SearchingResultSink[i].time_end + 1 >= SearchingResultSink[i + 1].time) &&	// 時間が被っている場合
                                (SearchingResultSink[i].camera == SearchingResultSink[i + 1].camera)		// カメラIDが等しい場合
                            )
                            {	// これらが全て成り立つならば、待機ビジーへ
                                Concentration = true;
                                StartCount = i;
                            }
                        }
                    }
                }
                else
                {	// 待機ビジー
                    // Busy state: the span is measured from the run's first start to this record's
                    // end.
                    recStart = SearchingResultSink[StartCount].time;
                    recEnd = SearchingResultSink[i].time_end;
                    if ((recEnd - recStart) < betDayTSeconds)	// 5分以内
                    {
                        if ((i + 1) < SearchingResultSink.Count)
                        {	// 次が終点でない
                            // The empty branch lets the run continue to the next index.
                            if ((SearchingResultSink[i].flags == SearchingResultSink[i + 1].flags) &&	// 次のフラグが等しい場合
                                (SearchingResultSink[i].time_end + 1 >= SearchingResultSink[i + 1].time) &&	// 時間が被っている場合
                                (SearchingResultSink[i].camera == SearchingResultSink[i + 1].camera)			// カメラIDが等しい場合
                            )
                            {	// 連結ビジー
                            }
                            else
                            {	// 終話して、代入作業
                                {
                                    // Every field of the merged record comes from the run's first
                                    // record except time_end, which is the current record's end.
                                    MetaData meta = new MetaData();
                                    meta.camera = SearchingResultSink[StartCount].camera;
                                    meta.time = SearchingResultSink[StartCount].time;
                                    meta.ms = SearchingResultSink[StartCount].ms;
                                    meta.type = SearchingResultSink[StartCount].type;
                                    meta.flags = SearchingResultSink[StartCount].flags;
                                    meta.trigger = SearchingResultSink[StartCount].trigger;
                                    meta.time_end = SearchingResultSink[i].time_end;
                                    meta.ms_end = SearchingResultSink[StartCount].ms_end;
                                    meta.reserved2_1 = SearchingResultSink[StartCount].reserved2_1;
                                    meta.reserved2_2 = SearchingResultSink[StartCount].reserved2_2;
                                    meta.reserved2_3 = SearchingResultSink[StartCount].reserved2_3;
                                    meta.reserved2_4 = SearchingResultSink[StartCount].reserved2_4;
                                    meta.reserved2_5 = SearchingResultSink[StartCount].reserved2_5;

                                    // Removing at i and stepping i back removeCount times deletes
                                    // indexes StartCount through i and leaves i at StartCount - 1.
                                    // After the insert, the loop's i++ lands on the merged record,
                                    // which is then checked again in the waiting state. Example: a
                                    // run from 3 to 5 removes three records, inserts at 3 and
                                    // resumes at index 3.
                                    int removeCount = i - StartCount + 1;
                                    for (int rcount = 0; rcount < removeCount; ++rcount)
                                    {
                                        SearchingResultSink.Remove(SearchingResultSink[i]);
                                        --i;
                                    }
                                    SearchingResultSink.Insert(StartCount, meta);
                                }
                                Concentration = false;
                            }
                        }
                        else
                        {	// 終点
                            {
                                // Reaching the end of the list closes the run with the same merge.
                                MetaData meta = new MetaData();
                                meta.camera = SearchingResultSink[StartCount].camera;
                                meta.time = SearchingResultSink[StartCount].time;
                                meta.ms = SearchingResultSink[StartCount].ms;
                                meta.type = SearchingResultSink[StartCount].type;
                                meta.flags = SearchingResultSink[StartCount].flags;
                                meta.trigger = SearchingResultSink[StartCount].trigger;
                                meta.time_end = SearchingResultSink[i].time_end;
                                meta.ms_end = SearchingResultSink[StartCount].ms_end;
                                meta.reserved2_1 = SearchingResultSink[StartCount].reserved2_1;
                                meta.reserved2_2 = SearchingResultSink[StartCount].reserved2_2;
                                meta.reserved2_3 = SearchingResultSink[StartCount].reserved2_3;
                                meta.reserved2_4 = SearchingResultSink[StartCount].reserved2_4;
                                meta.reserved2_5 = SearchingResultSink[StartCount].reserved2_5;

                                int removeCount = i - StartCount + 1;
                                for (int rcount = 0; rcount < removeCount; ++rcount)
                                {
                                    SearchingResultSink.Remove(SearchingResultSink[i]);
                                    --i;
                                }
                                SearchingResultSink.Insert(StartCount, meta);
                            }
                            Concentration = false;
                        }
                    }
                    else
                    {	// 終話して、代入作業
                        {
                            // When the span reaches five minutes the run closes, and the record
                            // that crossed the limit is still included in the merge. Example: a
                            // first start of 100 and a current end of 420 give 320 seconds, so
                            // indexes StartCount through i merge into 100–420.
                            MetaData meta = new MetaData();
                            meta.camera = SearchingResultSink[StartCount].camera;
                            meta.time = SearchingResultSink[StartCount].time;
                            meta.ms = SearchingResultSink[StartCount].ms;
                            meta.type = SearchingResultSink[StartCount].type;
                            meta.flags = SearchingResultSink[StartCount].flags;
                            meta.trigger = SearchingResultSink[StartCount].trigger;
                            meta.time_end = SearchingResultSink[i].time_end;
                            meta.ms_end = SearchingResultSink[StartCount].ms_end;
                            meta.reserved2_1 = SearchingResultSink[StartCount].reserved2_1;
                            meta.reserved2_2 = SearchingResultSink[StartCount].reserved2_2;
                            meta.reserved2_3 = SearchingResultSink[StartCount].reserved2_3;
                            meta.reserved2_4 = SearchingResultSink[StartCount].reserved2_4;
                            meta.reserved2_5 = SearchingResultSink[StartCount].reserved2_5;

                            int removeCount = i - StartCount + 1;
                            for (int rcount = 0; rcount < removeCount; ++rcount)
                            {
                                SearchingResultSink.Remove(SearchingResultSink[i]);
                                --i;
                            }
                            SearchingResultSink.Insert(StartCount, meta);
                        }
                        Concentration = false;
                    }
                }
            }

            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.ConcentrationSearchResult (after result count:" + SearchingResultSink.Count.ToString() + ")");

            return 0;
        }

        /// <summary>
        /// Returns 1 when a record of the audio input linked to target's camera overlaps target in
        /// time within list, and 0 otherwise. GetAudioInIDFromCameraID returning 0 means no linked
        /// audio and gives 0 at once. Each record is laid on the X axis of a one-pixel-high
        /// Rectangle, with X as the start and Width as the duration in seconds. IntersectsWith
        /// needs a strict overlap: target 100–110 against audio 110–120 gives 0, and against audio
        /// 105–120 gives 1.
        /// </summary>
        private int IsAudioExistSearchResult(MetaData target, ref List<MetaData> list)
        {	// Is it concurrently exist audio? check with list

            List<uint> CamIDs = new List<uint>();
            uint recCameraID = GetAudioInIDFromCameraID(target.camera);
            if (0 < recCameraID)
            {
                CamIDs.Add(recCameraID);
            }
            if (CamIDs.Count < 1)
            {	// audio is not exist.
                return 0;
            }

            List<MetaData> recAudioData = new List<MetaData>();
            foreach (MetaData data in list)
            {
                if (0 <= CamIDs.IndexOf(data.camera))
                {
                    recAudioData.Add(data);
                }
            }
            if (recAudioData.Count < 1)
            {
                return 0;
            }

            // make target as rectangle
            Rectangle targetRec = new Rectangle(0, 0, 1, 1);
            targetRec.X = target.time;
            targetRec.Width = target.time_end - target.time;

            // make AudioIn search result rectangle table
            Rectangle rec;
            for (int i = 0; i < recAudioData.Count; ++i)
            {
                rec = new Rectangle(0, 0, 1, 1);
                rec.X = recAudioData[i].time;
                rec.Width = recAudioData[i].time_end - recAudioData[i].time;

                if (rec.IntersectsWith(targetRec))
                {	// It 's overlap
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Steps frame playback to the neighbouring second in the action direction and calls
        /// SearchCamera for a cache window there. With lateststoped and a forward action, it first
        /// runs search again over the current metaSearch window with the non-blocking setting at 0.
        /// It then decides whether PlayNow sits inside a record. Inside a record, the target is one
        /// second ahead or PlayNow itself; outside, GetNearbyRecordTime finds it. With no target,
        /// the frame status becomes Newest or Oldest instead.
        /// </summary>
        private int GotoNearbyFrameOverCurrentStored(int action, bool lateststoped = false)
        {
            int rc = 0;
            if (lateststoped)
            {	// time is last event
                if (0 < action)
                {	// forward
                    rc = Library.EVAPI_SetNonBlocking(evHandle, 0);
                    NoSendMessageSearchComplete = true;
                    uint[] camera = new uint[] { metaSearch.cameraID };
                    DateTime starttime = metaSearch.startTime.AddSeconds(-1 * SearchAdditionalTimeForDST);
                    DateTime endtime = metaSearch.endTime.AddSeconds(SearchAdditionalTimeForDST);
                    rc = search(camera, starttime, endtime, 0, ref metaDataList);
                    // The setting goes back to 1 before the error check, so a failed search still
                    // restores it.
                    Library.EVAPI_SetNonBlocking(evHandle, 1);
                    if (rc < 0)
                    {
                        return rc;
                    }
                }
            }
            DummySearch();
            StopSetFrameTimer();

            bool IsInRecordInterval = false;
            int eventStoreIndex = -1;
            // PlayNow is turned into milliseconds; the 1000L makes the multiplication long, so it
            // cannot overflow int.
            Int64 centerPoint = DateTime2UnixTime(PlayNow) * 1000L;
            // eventStoreIndex is used to read a record only when GetMetaDataIndex returns true.
            if (GetMetaDataIndex(centerPoint, ref eventStoreIndex, 0))
            {	// within secords duration
                DateTime playNow_base = PlayNow.AddMilliseconds(-1 * PlayNow.Millisecond);
                DateTime datatime_start = PayloadTime2DateTime(metaDataList[eventStoreIndex].time, metaDataList[eventStoreIndex].ms);
                DateTime datatime_end = PayloadTime2DateTime(metaDataList[eventStoreIndex].time_end, metaDataList[eventStoreIndex].ms_end);
                if (0 < action)
                {
                    // Forward counts PlayNow as inside only while at least one more whole second
                    // remains before the record end. Backward requires one second already played
                    // after the start and allows the last second. Example for a record
                    // 10:00:00–10:00:10: forward is inside from 10:00:00 to 10:00:08, backward
                    // from 10:00:01 to 10:00:09.
                    if (((datatime_start <= playNow_base) && (playNow_base < datatime_end.AddSeconds(-1))))
                    {	// within records.
                        IsInRecordInterval = true;
                    }
                }
                else if (action < 0)
                {
                    if (((datatime_start < playNow_base) && (playNow_base <= datatime_end.AddSeconds(-1))))
                    {	// within records.
                        IsInRecordInterval = true;
                    }
                }
                else
                {
                    // With action 0, any found record counts as inside.
                    IsInRecordInterval = true;
                }
            }

            if (0 < action)
            {
                DateTime NearRecTime = DateTime.MinValue;
                if (!IsInRecordInterval)
                {
                    NearRecTime = GetNearbyRecordTime(1, true);
                }
                else
                {
                    NearRecTime = PlayNow.AddSeconds(1);
                }

                if (NearRecTime != DateTime.MinValue)
                {
                    // PLAY_NEXTFRAME_READY has no case in myStateChange, so this raises no event.
                    myStateChange(StateType.PLAY_NEXTFRAME_READY);
                    DateTime recRecordBeg = NearRecTime;
                    // The forward cache window runs from the target for GetPlayCacheInterval
                    // seconds. StoredLastFrameTime is its last whole second, and the stored-frame
                    // count is reset for the new window.
                    DateTime recRecordFin = NearRecTime.AddSeconds(GetPlayCacheInterval(0, 1, true));
                    int recCacheBeg = DateTime2UnixTime(recRecordBeg);
                    int recCacheFin = DateTime2UnixTime(recRecordFin);

                    StoredFrameCount = 0;
                    StoredLastFrameTime = recRecordFin.AddSeconds(-1);
                    StoredFirstFrameTime = recRecordBeg;

                    // AudioRcvEnable equal to 1 asks SearchCamera for audio too; any other value
                    // leaves audio out.
                    if (1 == AudioRcvEnable)
                    {
                        rc = SearchCamera(metaSearch.cameraID, ref recCacheBeg, ref recCacheFin, true);
                    }
                    else
                    {
                        rc = SearchCamera(metaSearch.cameraID, ref recCacheBeg, ref recCacheFin, false);
                    }
                    if (rc < 0)
                    {
                        return setEventError(ErrorType.APIError, "[EVAPI_SearchCamera]", new uint[] { metaSearch.cameraID }, null);
                    }
                }
                else
                {	// no search data, state Newest.
                    setEventFrameStatus(FrameStatus.StatusType.Newest);
                }
            }
            else if (action < 0)
            {
                DateTime NearRecTime = DateTime.MinValue;
                if (!IsInRecordInterval)
                {
                    NearRecTime = GetNearbyRecordTime(-1, true);
                }
                else
                {
                    NearRecTime = PlayNow;
                }
                if (NearRecTime != DateTime.MinValue)
                {
                    // When a record of this camera starts exactly at the backward target, the
                    // target becomes that record's end, so the cache window ends there.
                    for (int i = 0; i < metaDataList.Count; ++i)
                    {
                        if (metaDataList[i].camera == metaSearch.cameraID)
                        {
                            DateTime datatime_start = PayloadTime2DateTime(metaDataList[i].time, metaDataList[i].ms);
                            if (datatime_start == NearRecTime)
                            {
                                NearRecTime = PayloadTime2DateTime(metaDataList[i].time_end, metaDataList[i].ms_end);
                                break;
                            }
                        }
                    }
                    myStateChange(StateType.PLAY_PREVFRAME_READY);
                    // The backward cache window ends at the target and reaches
                    // GetPlayCacheInterval seconds before it.
                    DateTime recRecordBeg = NearRecTime.AddSeconds(-1 * GetPlayCacheInterval(1, 1, true));
                    DateTime recRecordFin = NearRecTime;
                    int recCacheBeg = DateTime2UnixTime(recRecordBeg);
                    int recCacheFin = DateTime2UnixTime(recRecordFin);

                    StoredFrameCount = 0;
                    StoredLastFrameTime = recRecordFin.AddSeconds(-1);
                    StoredFirstFrameTime = recRecordBeg;

                    if (1 == AudioRcvEnable)
                    {
                        rc = SearchCamera(metaSearch.cameraID, ref recCacheBeg, ref recCacheFin, true);
                    }
                    else
                    {
                        rc = SearchCamera(metaSearch.cameraID, ref recCacheBeg, ref recCacheFin, false);
                    }
                    if (rc < 0)
                    {
                        return setEventError(ErrorType.APIError, "[EVAPI_SearchCamera]", new uint[] { metaSearch.cameraID }, null);
                    }
                }
                else
                {	// no search data, state Oldest.
                    setEventFrameStatus(FrameStatus.StatusType.Oldest);
                }
            }

            // 0 is returned both after a SearchCamera request and when no target was found.
            return 0;
        }
    }
}
