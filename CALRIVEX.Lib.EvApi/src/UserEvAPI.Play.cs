/*
 * Drives playback of recorded video for one camera on a UserControl that wraps a native event API.
 * Play detaches any live and monitor streams, resolves the camera, works out a search window from
 * an optional start time and starts a search. PlayControl applies stop, pause, play, reverse,
 * frame-step, speed-up and next/previous-record commands. PlayControlByTime seeks while already
 * playing. All three share playback fields: Direction, Speed, SetFrameSpeedRatio, PlayNow,
 * PlayBaseTime (milliseconds since the Unix epoch), myState and the record-status flags. Frame
 * work then resumes through the SetFrame timer and window message 1028, which is posted to the
 * control's own handle.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using UA = AsmASCIIUnmanagedAPI;

namespace CALRIVEX.Lib.EvApi
{
    public partial class UserEvAPI : UserControl
    {
        #region "Methods"
        // Play Interface
        public int Play(uint CameraIndex, string start)
        {
            // Play returns ErrorType.Success, the value from setEventError, or a negative value
            // passed back from search. When called off the UI thread it re-enters itself through
            // Invoke, so the body always runs on the control's thread.
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI-thread call finishes, then unboxes its int result, so
                // callers on any thread get the same return codes.
                return (int)this.Invoke(new Func<uint, string, int>(this.Play), new object[] { CameraIndex, start });
            }

            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.Play(" + CameraIndex.ToString() + ", " + start + ")");

            // A zero handle means the native API has not been opened. The method returns before
            // any native call that would need the handle.
            if (this.evHandle == IntPtr.Zero)
            {
                return setEventError(ErrorType.NotOpenedYet, "[Play]");
            }

            // Any nonzero result from CheckCameraIndexRange is treated as out of range, and the
            // index is put in the message.
            if (this.CheckCameraIndexRange(CameraIndex) != 0)
            {
                return setEventError(ErrorType.ParameterError, "index is out of range. (index:" + CameraIndex.ToString() + ")");
            }

            int ret = 0;

            // Switches the handle to non-blocking mode (argument 1) before the stream calls that
            // follow. This return value is not checked.
            ret = Library.EVAPI_SetNonBlocking(this.evHandle, 1);

            // The live stream must be removed before playback. A failure here aborts Play, unlike
            // the monitor loop below, which only reports failures and carries on.
            ret = Library.EVAPI_StreamDelCamera(this.evHandle, this.LiveCameraID);
            if (ret < 0)
            {
                return setEventError(ErrorType.APIError, "[EVAPI_StreamDelCamera]", new uint[] { this.LiveCameraID });
            }

            // An audio-in ID of 0 means the camera has no paired audio input. Otherwise, passing 0
            // to EVAPI_RecvStream stops receiving that audio.
            uint AudioInID = this.GetAudioInIDFromCameraID(this.LiveCameraID);
            if (AudioInID > 0)
            {
                ret = Library.EVAPI_RecvStream(this.evHandle, AudioInID, 0);
                if (ret < 0)
                {
                    // An audio stop failure is only reported through the error event. Play keeps
                    // going.
                    setEventError(ErrorType.SetAudioFrameError, "[EVAPI_RecvStream(" + this.evHandle.ToString() + ", " + AudioInID.ToString() + ", 0)]");
                }
            }

            // LiveCameraID 0 marks that no live camera is attached. StopLive later uses this field
            // for its own removal.
            this.LiveCameraID = 0;

            // Every monitor camera and its audio are detached. Each failure is reported under
            // GetCameraInfoError or SetAudioFrameError, and the loop still goes on to the
            // remaining monitors.
            for (int i = 0; i < this.MonitorInfoList.Count; i++)
            {
                ret = Library.EVAPI_StreamDelCamera(this.evHandle, this.MonitorInfoList[i].BaseInfo.CameraID);
                if (ret < 0)
                {
                    setEventError(ErrorType.GetCameraInfoError, "[EVAPI_StreamDelCamera]", new uint[] { this.MonitorInfoList[i].BaseInfo.CameraID });
                }

                uint MonitorAudioInID = this.GetAudioInIDFromCameraID(this.MonitorInfoList[i].BaseInfo.CameraID);
                if (MonitorAudioInID > 0)
                {
                    ret = Library.EVAPI_RecvStream(this.evHandle, MonitorAudioInID, 0);
                    if (ret < 0)
                    {
                        setEventError(ErrorType.SetAudioFrameError, "[EVAPI_RecvStream(" + this.evHandle.ToString() + ", " + MonitorAudioInID.ToString() + ", 0)]");
                    }
                }
            }

            // Any earlier search and the frame timer are halted before the new session's state is
            // set, so stale frames are not processed against the new window.
            this.DummySearch();
            this.StopSetFrameTimer();

            // A new Play always starts forward at normal speed, whatever the previous direction or
            // speed was.
            Direction = (int)DirectionType.FORWARD;
            Speed = 1;

            // Maps the camera index to its ID. UInt32.MaxValue signals that the lookup failed.
            uint[] current_cameraids = new uint[1] { Library.EVAPI_GetCameraId(this.evHandle, CameraIndex) };

            if (current_cameraids[0] == UInt32.MaxValue)
            {
                // On failure the error carries a zeroed camera ID array and the requested index.
                return setEventError(ErrorType.GetCameraInfoError, "[Play]", new uint[1], new int[1] { (int)CameraIndex });
            }
            else
            {
                // After this, the event target list holds only the camera being played.
                this.EventTargetCameraID.Clear();
                this.EventTargetCameraID.Add(current_cameraids[0]);
            }

            DateTime start_time;
            DateTime end_time;


            try
            {
                // With no start, the window is the last five minutes up to now in UTC. For
                // example, a call at 12:00:00 UTC searches 11:55:00 to 12:00:00.
                if (start == null || start.Length < 1)
                {
                    start_time = DateTime.UtcNow.AddMinutes(-5);
                    end_time = DateTime.UtcNow;
                    Direction = (int)DirectionType.FORWARD;
                }
                else
                {
                    // A "U" anywhere in the string marks camera local time. Every "U" is replaced
                    // by a space, so date and time joined by "U" become space-separated for
                    // DateTime.Parse. The parsed value is then kept without UTC conversion.
                    bool isCameraLocalTime = false;
                    if (start.IndexOf("U") >= 0)
                    {
                        isCameraLocalTime = true;
                        start = start.Replace("U", " ");
                    }

                    // Direction was set to FORWARD above, so in the shown flow the parsed time
                    // becomes the window start.
                    if (Direction == (int)DirectionType.FORWARD)
                    {
                        // DateTime.Parse follows the current culture and throws on text it cannot
                        // read; the catch below handles that. The window length is
                        // GetPlaySearchInterval seconds, so an interval of 60 turns a start of
                        // 10:00:00 into an end of 10:01:00.
                        start_time = DateTime.Parse(start);
                        end_time = start_time.AddSeconds(this.GetPlaySearchInterval(Direction, Speed, false));
                    }
                    else
                    {
                        // In reverse, the given time is the end of the window and the interval
                        // reaches back from it.
                        end_time = DateTime.Parse(start);
                        start_time = end_time.AddSeconds(-(this.GetPlaySearchInterval(Direction, Speed, false)));
                    }

                    // Without the "U" marker, both bounds go through ToUniversalTime, which treats
                    // an unspecified parsed time as machine-local.
                    if (!isCameraLocalTime)
                    {
                        start_time = start_time.ToUniversalTime();
                        end_time = end_time.ToUniversalTime();
                    }
                }

            }
            catch (Exception err)
            {
                // Any parse error aborts Play. The state change, search and flag resets below have
                // not yet run at this point.
                return setEventError(ErrorType.Exception, err.ToString(), current_cameraids, new int[1] { (int)CameraIndex });
            }


            // With no start, FrameTime takes a fresh UtcNow rather than end_time. Otherwise it
            // takes start_time, which for "U" input is the unconverted camera local time.
            if (start == null || start.Length < 1)
            {
                this.FrameTime = DateTime.UtcNow.ToString(YYYYMMDDHHMMSSFFF);
            }
            else
            {
                this.FrameTime = start_time.ToString(YYYYMMDDHHMMSSFFF);
            }


            // metaSearch keeps the unpadded window. The DST padding added below applies only to
            // the native search call.
            this.metaSearch.cameraID = current_cameraids[0];
            this.metaSearch.startTime = start_time;
            this.metaSearch.endTime = end_time;
            this.metaSearch.type = 0;
            this.metaSearch.syncmode = 0;

            // LastRecordPlayMode is true only for the "most recent five minutes" case of an empty
            // start.
            if (start == null || start.Length < 1)
            {
                this.LastRecordPlayMode = true;
            }
            else
            {
                this.LastRecordPlayMode = false;
            }

            // PlayNow is where playback begins: the window start when forward, the window end when
            // reverse. PlayEnd is the opposite bound.
            if (Direction == (int)DirectionType.FORWARD)
            {
                this.PlayNow = start_time;
                this.PlayEnd = end_time;
            }
            else
            {
                this.PlayNow = end_time;
                this.PlayEnd = start_time;
            }

            // PlayBaseTime is kept in milliseconds. For example, 1,000 seconds from
            // DateTime2UnixTime becomes 1,000,000.
            this.PlayBaseTime = this.DateTime2UnixTime(this.PlayNow);
            this.PlayBaseTime = this.PlayBaseTime * 1000L;

            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.Play   set PlayBaseTime:" + this.PlayBaseTime.ToString());

            // The play status event is sent only if a playback session was already active, before
            // the state switches to searching. Speed is 1 here, so Play is the status sent in the
            // shown flow.
            if (myState == StateType.PLAY_GOING
                || myState == StateType.PLAY_SEARCHING
                || myState == StateType.PLAY_READY)
            {
                if (Speed == 1)
                {
                    this.setEventPlayStatus(PlayStatusArgs.statusValue.Play);

                }
                else
                {
                    this.setEventPlayStatus(PlayStatusArgs.statusValue.HiSpeedPlay);
                }
            }

            // The state change comes after the status event. Earlier states decide whether that
            // event is sent at all.
            this.myStateChange(StateType.PLAY_SEARCHING);

            // Interval points are reset to the epoch, and the record-status flags start a fresh
            // session. Unlike the PlayControl resumes, UseCachedFrame is false here, and any
            // pending multi-sync pause is dropped.
            this.PlayingIntervalEnterPoint = UserEvAPI.UNIX_EPOCH;
            this.PlayingIntervalFinishPoint = UserEvAPI.UNIX_EPOCH;
            this.InternalRecordStatus = (int)RecordStatus.recTypeValue.end;
            this.ImageResolutionGetFlag = true;
            this.RecordStatusFirstAction = true;
            this.RecordStatusSkipStartNotice = false;
            this.UseCachedFrame = false;
            this.CalledMultiSyncPause = false;

            // Pads both ends by SearchAdditionalTimeForDST seconds. With 3600 seconds, a
            // 10:00:00–10:01:00 window is searched as 09:00:00–11:01:00.
            start_time = start_time.AddSeconds(-(this.SearchAdditionalTimeForDST));
            end_time = end_time.AddSeconds(this.SearchAdditionalTimeForDST);


            // search fills metaDataList by reference. A negative result is returned as is;
            // otherwise the method reports Success.
            ret = this.search(current_cameraids, start_time, end_time, 0, ref this.metaDataList);
            if (ret < 0)
            {
                return ret;
            }

            return (int)ErrorType.Success;
        }

        public int PlayControl(int CommandB, int speed)
        {
            // Like Play, this marshals itself onto the UI thread and returns the int result from
            // there.
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<int, int, int>(this.PlayControl), new object[] { CommandB, speed });
            }

            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.PlayControl(" + CommandB.ToString() + ", " + speed.ToString() + ")");

            // The direction is captured before any case changes it, so the Play and RevPlay cases
            // can tell a direction reversal from a same-direction resume.
            int CurrentDirection = this.Direction;
            bool DoMultiSyncProcessAfterPause = false;

            // The pending multi-sync pause flag is consumed on every call, even one that returns
            // early below. It therefore affects only this single command.
            if (this.CalledMultiSyncPause)
            {
                this.CalledMultiSyncPause = false;
                DoMultiSyncProcessAfterPause = true;
            }

            if (this.evHandle == IntPtr.Zero)
            {
                return setEventError(ErrorType.NotOpenedYet, "[PlayControl]");
            }

            int error = 0;
            bool isPlayingStatus = false;

            // isPlayingStatus is true only in PLAY_END. Only the frame-step cases pass it on to
            // GotoNearbyFrameOverCurrentStored.
            if (myState == StateType.PLAY_END)
            {
                isPlayingStatus = true;
            }


            // A command that matches no case changes nothing except the cleared multi-sync flag,
            // and returns Success.
            switch (CommandB)
            {
                // StopPlay halts the search, the frame timer and audio output, then goes idle.
                // Live and monitor streams are left attached.
                case (int)PlayControlType.StopPlay:

                    this.DummySearch();
                    this.StopSetFrameTimer();

                    this.AudioOutStop();

                    this.myStateChange(StateType.NO_OPERATION);

                    break;

                // With no monitors, the live camera and its audio are removed, and a failure
                // aborts the command. With monitors, only the monitor cameras are removed:
                // failures are reported, the loop continues, and LiveCameraID is left unchanged.
                case (int)PlayControlType.StopLive:


                    if (this.MonitorInfoList.Count < 1)
                    {
                        error = Library.EVAPI_StreamDelCamera(this.evHandle, this.LiveCameraID);
                        if (error < 0)
                        {
                            return setEventError(ErrorType.APIError, "[EVAPI_StreamDelCamera]", new uint[] { this.LiveCameraID });
                        }

                        uint AudioInID = this.GetAudioInIDFromCameraID(this.LiveCameraID);
                        if (AudioInID > 0)
                        {
                            error = Library.EVAPI_RecvStream(this.evHandle, AudioInID, 0);
                            if (error < 0)
                            {
                                return setEventError(ErrorType.SetAudioFrameError, "[EVAPI_RecvStream(" + this.evHandle.ToString() + ", " + AudioInID.ToString() + ", 0)]");
                            }
                        }

                        this.AudioOutStop();

                        this.LiveCameraID = 0;
                    }
                    else
                    {
                        for (int i = 0; i < this.MonitorInfoList.Count; i++)
                        {
                            error = Library.EVAPI_StreamDelCamera(this.evHandle, this.MonitorInfoList[i].BaseInfo.CameraID);
                            if (error < 0)
                            {
                                setEventError(ErrorType.GetCameraInfoError, "[EVAPI_StreamDelCamera]", new uint[] { this.MonitorInfoList[i].BaseInfo.CameraID });
                            }

                            uint MonitorAudioInID = this.GetAudioInIDFromCameraID(this.MonitorInfoList[i].BaseInfo.CameraID);
                            if (MonitorAudioInID > 0)
                            {
                                error = Library.EVAPI_RecvStream(this.evHandle, MonitorAudioInID, 0);
                                if (error < 0)
                                {
                                    setEventError(ErrorType.SetAudioFrameError, "[EVAPI_RecvStream(" + this.evHandle.ToString() + ", " + MonitorAudioInID.ToString() + ", 0)]");
                                }
                            }
                        }
                    }

                    // Audio playback is stopped in both branches before the state goes idle.
                    this.AudioOut.StopAudio();

                    this.myStateChange(StateType.NO_OPERATION);

                    break;

                // Pause zeroes the speed and frame ratio, so the frame timer advances nothing.
                // PLAY_PREVFRAME_READY is kept instead of being replaced by PLAY_PAUSE.
                case (int)PlayControlType.Pause:

                    this.SetFrameSpeedRatio = 0;
                    this.Speed = 0;

                    this.AudioOutResetBuff();

                    if (myState != StateType.PLAY_PREVFRAME_READY)
                    {
                        this.myStateChange(StateType.PLAY_PAUSE);
                    }

                    break;

                // The requested speed is clamped to the range 1 to 7. For example, 0 becomes 1 and
                // 9 becomes 7.
                case (int)PlayControlType.Play:

                    this.Direction = (int)DirectionType.FORWARD;
                    this.Speed = speed;
                    if (this.Speed > 7)
                    {
                        this.Speed = 7;
                    }
                    else if (this.Speed < 1)
                    {
                        this.Speed = 1;
                    }

                    this.SetFrameSpeedRatio = this.SpeedVal(Speed, Direction);

                    // Outside these playback states, only Direction, Speed and the ratio are
                    // stored, for use by a later command.
                    if (myState == StateType.PLAY_GOING
                        || myState == StateType.PLAY_SEARCHING
                        || myState == StateType.PLAY_READY
                        || myState == StateType.PLAY_PAUSE
                        || myState == StateType.PLAY_END)
                    {
                        // A paused session resumes through a state change. PLAY_END sends no
                        // status. The other states send Play at speed 1 and HiSpeedPlay above it.
                        if (myState == StateType.PLAY_PAUSE)
                        {
                            this.myStateChange(StateType.PLAY_GOING);
                        }
                        else if (myState != StateType.PLAY_END)
                        {
                            if (Speed == 1)
                            {
                                this.setEventPlayStatus(PlayStatusArgs.statusValue.Play);

                            }
                            else
                            {
                                this.setEventPlayStatus(PlayStatusArgs.statusValue.HiSpeedPlay);
                            }
                        }

                        // The audio buffer is flushed only for speeds above normal. Audio keeps
                        // its buffer at speed 1.
                        if (Speed != 1)
                        {
                            this.AudioOutResetBuff();
                        }

                        // This branch handles a switch from reverse to forward. It stops the
                        // running search, records the last stored frame time, applies any
                        // multi-sync time, rebuilds PlayNow from PlayBaseTime, sets the timer
                        // interval and posts the frame message.
                        if(CurrentDirection == (int)DirectionType.REVERSE)
                        {
                            this.SetFrameSpeedRatio = 0;

                            this.DummySearch();
                            // The time of the newest stored payload entry is saved before playback
                            // restarts. The other three cases that call DummySearch this way save
                            // it too.
                            if (StoredPayload.Count > 0)
                            {
                                this.StoredLastFrameTime = this.PayloadTime2DateTime(StoredPayload[StoredPayload.Count - 1].time, StoredPayload[StoredPayload.Count - 1].ms);
                            }
                            if (DoMultiSyncProcessAfterPause)
                            {
                                Trace.WriteLine("after MultiSyncPause process");

                                // If String2DateTime returns DateTime.MinValue, parsing failed and
                                // PlayNow is kept. PlayBaseTime is still recomputed and the timer
                                // restarted.
                                if (this.MultiSyncTimeString.Length > 0)
                                {
                                    DateTime sync_time = this.String2DateTime(this.MultiSyncTimeString);
                                    if(sync_time != DateTime.MinValue)
                                    {
                                        this.PlayNow = sync_time;
                                    }

                                    this.PlayBaseTime = this.DateTime2UnixTime(this.PlayNow);
                                    this.PlayBaseTime = this.PlayBaseTime * 1000L;

                                    this.StopSetFrameTimer();
                                    this.StartSetFrameTimer();
                                }
                            }

                            // PlayNow is rebuilt from the millisecond PlayBaseTime. For example,
                            // 1,500 gives the epoch plus 1 second plus 500 ms, so any milliseconds
                            // set by frame stepping are kept.
                            DateTime StoredTime = UserEvAPI.UNIX_EPOCH;
                            long uni_sec_utc = PlayBaseTime / 1000L;
                            long uni_ms_utc = PlayBaseTime % 1000L;
                            StoredTime = StoredTime.AddSeconds(uni_sec_utc);
                            StoredTime = StoredTime.AddMilliseconds(uni_ms_utc);
                            this.PlayNow = StoredTime;

                            // Record status restarts from end, and cached frames are used, so the
                            // resumed playback reuses what is already stored.
                            this.InternalRecordStatus = (int)RecordStatus.recTypeValue.end;
                            this.RecordStatusFirstAction = true;
                            this.RecordStatusSkipStartNotice = false;
                            this.UseCachedFrame = true;

                            // Direction is FORWARD in this case, so FastPlayMode 1 gives an 8 ms
                            // timer. Any other mode uses 1000 ms.
                            if (this.FastPlayMode == 1)
                            {
                                if (Direction == (int)DirectionType.FORWARD)
                                {
                                    this.TimerSetFrame.Interval = 8;
                                    Trace.WriteLine("TimerSetFrame.Interval set " + 8.ToString() + "ms");
                                }
                                else
                                {
                                    this.TimerSetFrame.Interval = this.SetFrameFullrateTimerIntervalReversePlay;
                                    Trace.WriteLine("TimerSetFrame.Interval set " + this.SetFrameFullrateTimerIntervalReversePlay.ToString() + "ms");
                                }
                            }
                            else
                            {
                                this.TimerSetFrame.Interval = 1000;
                            }

                            // Message 1028 is posted to this control's own handle with zero
                            // parameters. It is handled by the window's message loop after this
                            // method returns.
                            UA.PostMessage(this.Handle, 1028u, (IntPtr)0, (IntPtr)0);
                        }
                        else if (DoMultiSyncProcessAfterPause)
                        {
                            Trace.WriteLine("after MultiSyncPause process");

                            this.SetFrameSpeedRatio = 0;

                            this.InternalRecordStatus = (int)RecordStatus.recTypeValue.end;
                            this.RecordStatusFirstAction = true;
                            this.RecordStatusSkipStartNotice = false;
                            this.UseCachedFrame = true;

                            if (this.MultiSyncTimeString.Length > 0)
                            {
                                DateTime sync_time = this.String2DateTime(this.MultiSyncTimeString);
                                if (sync_time != DateTime.MinValue)
                                {
                                    this.PlayNow = sync_time;
                                }

                                this.PlayBaseTime = this.DateTime2UnixTime(this.PlayNow);
                                this.PlayBaseTime = this.PlayBaseTime * 1000L;

                                this.StopSetFrameTimer();
                                this.StartSetFrameTimer();
                            }

                            UA.PostMessage(this.Handle, 1028u, (IntPtr)0, (IntPtr)0);
                        }
                        else if(this.myState == StateType.PLAY_END)
                        {
                            this.Speed = 0;
                            this.SetFrameSpeedRatio = 0;
                        }
                    }

                    break;

                // RevPlay mirrors Play with Direction REVERSE and the reverse status values. Here
                // the audio buffer is flushed at every speed.
                case (int)PlayControlType.RevPlay:

                    this.Direction = (int)DirectionType.REVERSE;
                    this.Speed = speed;
                    if (this.Speed > 7)
                    {
                        this.Speed = 7;
                    }
                    else if (this.Speed < 1)
                    {
                        this.Speed = 1;
                    }

                    this.SetFrameSpeedRatio = this.SpeedVal(Speed, Direction);

                    if (myState == StateType.PLAY_GOING
                        || myState == StateType.PLAY_SEARCHING
                        || myState == StateType.PLAY_READY
                        || myState == StateType.PLAY_PAUSE
                        || myState == StateType.PLAY_END)
                    {
                        if (myState == StateType.PLAY_PAUSE)
                        {
                            this.myStateChange(StateType.PLAY_GOING);
                        }
                        else if (myState != StateType.PLAY_END)
                        {
                            if (Speed == 1)
                            {
                                this.setEventPlayStatus(PlayStatusArgs.statusValue.PlayRev);
                            }
                            else
                            {
                                this.setEventPlayStatus(PlayStatusArgs.statusValue.HiSpeedPlayRev);
                            }
                        }

                        this.AudioOutResetBuff();

                        // This branch handles a switch from forward to reverse and mirrors the
                        // reverse-to-forward branch of the Play case.
                        if (CurrentDirection == (int)DirectionType.FORWARD)
                        {
                            this.SetFrameSpeedRatio = 0;

                            this.DummySearch();
                            if (StoredPayload.Count > 0)
                            {
                                this.StoredLastFrameTime = this.PayloadTime2DateTime(StoredPayload[StoredPayload.Count - 1].time, StoredPayload[StoredPayload.Count - 1].ms);
                            }

                            if (DoMultiSyncProcessAfterPause)
                            {
                                Trace.WriteLine("after MultiSyncPause process");

                                if (this.MultiSyncTimeString.Length > 0)
                                {
                                    DateTime sync_time = this.String2DateTime(this.MultiSyncTimeString);
                                    if (sync_time != DateTime.MinValue)
                                    {
                                        this.PlayNow = sync_time;
                                    }

                                    this.PlayBaseTime = this.DateTime2UnixTime(this.PlayNow);
                                    this.PlayBaseTime = this.PlayBaseTime * 1000L;

                                    this.StopSetFrameTimer();
                                    this.StartSetFrameTimer();
                                }
                            }

                            DateTime StoredTime = UserEvAPI.UNIX_EPOCH;
                            long uni_sec_utc = PlayBaseTime / 1000L;
                            long uni_ms_utc = PlayBaseTime % 1000L;
                            StoredTime = StoredTime.AddSeconds(uni_sec_utc);
                            StoredTime = StoredTime.AddMilliseconds(uni_ms_utc);
                            this.PlayNow = StoredTime;

                            this.InternalRecordStatus = (int)RecordStatus.recTypeValue.end;
                            this.RecordStatusFirstAction = true;
                            this.RecordStatusSkipStartNotice = false;
                            this.UseCachedFrame = true;

                            // Direction is REVERSE in this case, so FastPlayMode 1 gives the
                            // full-rate reverse interval. The 8 ms branch is not reached here.
                            if (this.FastPlayMode == 1)
                            {
                                if (Direction == (int)DirectionType.FORWARD)
                                {
                                    this.TimerSetFrame.Interval = 8;
                                    Trace.WriteLine("TimerSetFrame.Interval set " + 8.ToString() + "ms");
                                }
                                else
                                {
                                    this.TimerSetFrame.Interval = this.SetFrameFullrateTimerIntervalReversePlay;
                                    Trace.WriteLine("TimerSetFrame.Interval set " + this.SetFrameFullrateTimerIntervalReversePlay.ToString() + "ms");
                                }
                            }
                            else
                            {
                                this.TimerSetFrame.Interval = 1000;
                            }

                            UA.PostMessage(this.Handle, 1028u, (IntPtr)0, (IntPtr)0);
                        }
                        else if (DoMultiSyncProcessAfterPause)
                        {
                            Trace.WriteLine("after MultiSyncPause process");

                            this.SetFrameSpeedRatio = 0;

                            this.InternalRecordStatus = (int)RecordStatus.recTypeValue.end;
                            this.RecordStatusFirstAction = true;
                            this.RecordStatusSkipStartNotice = false;
                            this.UseCachedFrame = true;

                            if (this.MultiSyncTimeString.Length > 0)
                            {
                                DateTime sync_time = this.String2DateTime(this.MultiSyncTimeString);
                                if (sync_time != DateTime.MinValue)
                                {
                                    this.PlayNow = sync_time;
                                }

                                this.PlayBaseTime = this.DateTime2UnixTime(this.PlayNow);
                                this.PlayBaseTime = this.PlayBaseTime * 1000L;

                                this.StopSetFrameTimer();
                                this.StartSetFrameTimer();
                            }

                            UA.PostMessage(this.Handle, 1028u, (IntPtr)0, (IntPtr)0);
                        }
                        else if (this.myState == StateType.PLAY_END)
                        {
                            this.Speed = 0;
                            this.SetFrameSpeedRatio = 0;
                        }
                    }

                    break;

                // Frame stepping is ignored while a frame is being readied. Otherwise playback is
                // paused first, so the step is not overrun by the timer.
                case (int)PlayControlType.NFrame:

                    if (myState == StateType.PLAY_READY || myState == StateType.PLAY_PREVFRAME_READY)
                    {
                        Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.PlayControl  NextFrame abort.");
                        break;
                    }


                    if (myState != StateType.PLAY_PAUSE)
                    {
                        this.SetFrameSpeedRatio = 0;
                        this.Speed = 0;
                        this.myStateChange(StateType.PLAY_PAUSE);
                    }


                    // EVAPI_GetFrame gives the current index into StoredPayload. UInt32.MaxValue
                    // means no frame is current.
                    uint nextFrameID = Library.EVAPI_GetFrame(this.evHandle);
                    if (nextFrameID == UInt32.MaxValue)
                    {
                        error = -1;

                        // With no current frame, forward playback with stored frames jumps to
                        // frame 0. Otherwise, or if that call fails, the code moves into the next
                        // record beyond the stored frames.
                        if (this.StoredPayload.Count > 0 && this.Direction == (int)DirectionType.FORWARD)
                        {
                            error = Library.EVAPI_SetFrame(this.evHandle, 0);
                        }

                        if (error != 0)
                        {
                            this.GotoNearbyFrameOverCurrentStored(1, isPlayingStatus);
                        }
                    }
                    else
                    {
                        // The step target is the current index plus one. For example, current 4
                        // becomes 5; with 5 stored frames, 5 >= 5, so the code moves past the
                        // stored set instead.
                        nextFrameID++;

                        if (nextFrameID >= this.StoredPayload.Count)
                        {
                            this.GotoNearbyFrameOverCurrentStored(1, isPlayingStatus);
                            error = -1;
                        }
                        else
                        {
                            error = Library.EVAPI_SetFrame(this.evHandle, nextFrameID);
                        }
                    }


                    // When frame 0 was set from the no-frame path, nextFrameID is still
                    // UInt32.MaxValue, so this update does not run. Otherwise the shown time is
                    // seconds × 1000 + ms. For example, time 100 and ms 250 give 100,250.
                    if (error == 0 && myState == StateType.PLAY_PAUSE && nextFrameID < this.StoredPayload.Count)
                    {
                        this.PlayingFrame = (int)nextFrameID;

                        long displayingTime = 0;
                        displayingTime = this.StoredPayload[this.PlayingFrame].time;
                        displayingTime = displayingTime * 1000L;
                        displayingTime += this.StoredPayload[this.PlayingFrame].ms;
                        this.PlayingTime = displayingTime;

                        // The base and last-displayed times follow the stepped frame, so a later
                        // resume restarts from it.
                        this.PlayBaseTime = this.PlayingTime;
                        this.LastDisplayedPlayingTime = this.PlayingTime;
                    }

                    break;

                // PFrame mirrors NFrame backwards. With no current frame, reverse playback jumps
                // to the last stored frame. At index 0 it moves into the previous record.
                case (int)PlayControlType.PFrame:

                    if (myState == StateType.PLAY_READY || myState == StateType.PLAY_PREVFRAME_READY)
                    {
                        Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.PlayControl  PrevFrame abort.");
                        break;
                    }


                    if (myState != StateType.PLAY_PAUSE)
                    {
                        this.SetFrameSpeedRatio = 0;
                        this.Speed = 0;
                        this.myStateChange(StateType.PLAY_PAUSE);
                    }



                    uint prevFrameID = Library.EVAPI_GetFrame(this.evHandle);
                    if (prevFrameID == UInt32.MaxValue)
                    {
                        error = -1;

                        if (this.StoredPayload.Count > 0 && this.Direction == (int)DirectionType.REVERSE)
                        {
                            // Count is checked to be above zero just before, so Count - 1 never
                            // goes negative in the conversion.
                            error = Library.EVAPI_SetFrame(this.evHandle, System.Convert.ToUInt32(this.StoredPayload.Count - 1));
                        }

                        if (error != 0)
                        {
                            this.GotoNearbyFrameOverCurrentStored(-1, isPlayingStatus);
                        }
                    }
                    else if (prevFrameID > 0)
                    {
                        prevFrameID--;
                        error = Library.EVAPI_SetFrame(this.evHandle, prevFrameID);
                    }
                    else
                    {
                        this.GotoNearbyFrameOverCurrentStored(-1, isPlayingStatus);
                        error = -1;
                    }


                    // As in NFrame, the display time is updated only after a successful in-range
                    // step while paused.
                    if (error == 0 && myState == StateType.PLAY_PAUSE 
                        && prevFrameID < this.StoredPayload.Count)
                    {
                        this.PlayingFrame = (int)prevFrameID;

                        long displayingTime = 0;
                        displayingTime = this.StoredPayload[this.PlayingFrame].time;
                        displayingTime = displayingTime * 1000L;
                        displayingTime += this.StoredPayload[this.PlayingFrame].ms;
                        this.PlayingTime = displayingTime;

                        this.PlayBaseTime = this.PlayingTime;
                        this.LastDisplayedPlayingTime = this.PlayingTime;
                    }

                    break;

                // HiSpeed acts only in forward direction and is ignored in reverse. Speed goes up
                // by one and stops at 7. For example, a paused speed of 0 becomes 1, and 7 stays
                // 7.
                case (int)PlayControlType.HiSpeed:

                    if (this.Direction == (int)DirectionType.FORWARD)
                    {
                        this.Speed = this.Speed + 1;
                        if (this.Speed > 7)
                        {
                            this.Speed = 7;
                        }

                        this.SetFrameSpeedRatio = this.SpeedVal(Speed, Direction);

                        if (myState == StateType.PLAY_GOING
                            || myState == StateType.PLAY_SEARCHING
                            || myState == StateType.PLAY_READY)
                        {
                            if (Speed == 1)
                            {
                                this.setEventPlayStatus(PlayStatusArgs.statusValue.Play);

                            }
                            else
                            {
                                this.setEventPlayStatus(PlayStatusArgs.statusValue.HiSpeedPlay);
                            }
                        }

                        // This multi-sync resume parses MultiSyncTimeString with DateTime.Parse
                        // and the "U" rule, and writes the "U"-stripped text back to the field. A
                        // parse failure aborts with an error.
                        if (DoMultiSyncProcessAfterPause)
                        {
                            Trace.WriteLine("after MultiSyncPause process");
                            this.SetFrameSpeedRatio = 0;
                            this.InternalRecordStatus = (int)RecordStatus.recTypeValue.end;
                            this.RecordStatusFirstAction = true;
                            this.RecordStatusSkipStartNotice = false;
                            this.UseCachedFrame = true;

                            if (this.MultiSyncTimeString.Length > 0)
                            {
                                try
                                {
                                    bool isCameraLocalTime = false;
                                    if (this.MultiSyncTimeString.IndexOf("U") >= 0)
                                    {
                                        isCameraLocalTime = true;
                                        this.MultiSyncTimeString = this.MultiSyncTimeString.Replace("U", " ");
                                    }

                                    DateTime sync_time = DateTime.Parse(this.MultiSyncTimeString);
                                    if (!isCameraLocalTime)
                                    {
                                        this.PlayNow = sync_time.ToUniversalTime();
                                    }
                                    else
                                    {
                                        this.PlayNow = sync_time;
                                    }

                                }
                                catch (Exception err)
                                {
                                    return setEventError(ErrorType.Exception, err.ToString());
                                }

                                this.PlayBaseTime = this.DateTime2UnixTime(this.PlayNow);
                                this.PlayBaseTime = this.PlayBaseTime * 1000L;

                                this.StopSetFrameTimer();
                                this.StartSetFrameTimer();
                            }

                            UA.PostMessage(this.Handle, 1028u, (IntPtr)0, (IntPtr)0);
                        }
                    }

                    break;

                // HiSpeedRev mirrors HiSpeed, acting only when the direction is not forward and
                // using the reverse status values.
                case (int)PlayControlType.HiSpeedRev:

                    if (this.Direction != (int)DirectionType.FORWARD)
                    {
                        this.Speed = this.Speed + 1;
                        if (this.Speed > 7)
                        {
                            this.Speed = 7;
                        }

                        this.SetFrameSpeedRatio = this.SpeedVal(Speed, Direction);

                        if (myState == StateType.PLAY_GOING
                            || myState == StateType.PLAY_SEARCHING
                            || myState == StateType.PLAY_READY)
                        {
                            if (Speed == 1)
                            {
                                this.setEventPlayStatus(PlayStatusArgs.statusValue.PlayRev);

                            }
                            else
                            {
                                this.setEventPlayStatus(PlayStatusArgs.statusValue.HiSpeedPlayRev);
                            }
                        }

                        if (DoMultiSyncProcessAfterPause)
                        {
                            Trace.WriteLine("after MultiSyncPause process");
                            this.SetFrameSpeedRatio = 0;
                            this.InternalRecordStatus = (int)RecordStatus.recTypeValue.end;
                            this.RecordStatusFirstAction = true;
                            this.RecordStatusSkipStartNotice = false;
                            this.UseCachedFrame = true;

                            if (this.MultiSyncTimeString.Length > 0)
                            {
                                try
                                {
                                    bool isCameraLocalTime = false;
                                    if (this.MultiSyncTimeString.IndexOf("U") >= 0)
                                    {
                                        isCameraLocalTime = true;
                                        this.MultiSyncTimeString = this.MultiSyncTimeString.Replace("U", " ");
                                    }

                                    DateTime sync_time = DateTime.Parse(this.MultiSyncTimeString);
                                    if (!isCameraLocalTime)
                                    {
                                        this.PlayNow = sync_time.ToUniversalTime();
                                    }
                                    else
                                    {
                                        this.PlayNow = sync_time;
                                    }

                                }
                                catch (Exception err)
                                {
                                    return setEventError(ErrorType.Exception, err.ToString());
                                }

                                this.PlayBaseTime = this.DateTime2UnixTime(this.PlayNow);
                                this.PlayBaseTime = this.PlayBaseTime * 1000L;

                                this.StopSetFrameTimer();
                                this.StartSetFrameTimer();
                            }

                            UA.PostMessage(this.Handle, 1028u, (IntPtr)0, (IntPtr)0);
                        }
                    }

                    break;

                // NRecord is accepted only in active or ended playback. It stops the current
                // search and timer, forces a nonzero speed, so the next record plays rather than
                // pauses, and restarts searching.
                case (int)PlayControlType.NRecord:

                    if (myState == StateType.PLAY_GOING
                        || myState == StateType.PLAY_PAUSE
                        || myState == StateType.PLAY_READY
                        || myState == StateType.PLAY_END)
                    {
                        this.DummySearch();
                        this.StopSetFrameTimer();

                        if(Speed == 0)
                        {
                            Speed = 1; //end should be playing(not paused) state.
                        }

                        this.myStateChange(StateType.PLAY_SEARCHING);

                        this.PlayingIntervalEnterPoint = UserEvAPI.UNIX_EPOCH;
                        this.PlayingIntervalFinishPoint = UserEvAPI.UNIX_EPOCH;
                        this.ImageResolutionGetFlag = true;

                        this.InternalRecordStatus = (int)RecordStatus.recTypeValue.end;

                        // GetNearbyRecordTime(1, false) gives the next record's time.
                        // DateTime.MinValue means there is none: PlayNow is kept, but the message
                        // is still posted.
                        DateTime EndTime = this.GetNearbyRecordTime(1, false);
                        if (EndTime != DateTime.MinValue)
                        {
                            // In reverse, playback must start at the record's end. The code looks
                            // for the current camera's metadata entry whose start equals the found
                            // time and uses that entry's end. For example, a record starting at t
                            // and ending at t+30s gives PlayNow t+30s. With no match, the start
                            // time is kept.
                            if (Direction == (int)DirectionType.REVERSE)
                            {
                                for (int i = 0; i < this.metaDataList.Count; i++)
                                {
                                    if (this.metaDataList[i].camera == this.metaSearch.cameraID)
                                    {
                                        DateTime metaStartTime = this.PayloadTime2DateTime(this.metaDataList[i].time, this.metaDataList[i].ms);

                                        if (metaStartTime == EndTime)
                                        {
                                            EndTime = this.PayloadTime2DateTime(this.metaDataList[i].time_end, this.metaDataList[i].ms_end);
                                            break;
                                        }
                                    }

                                }
                            }

                            this.PlayNow = EndTime;
                            this.PlayBaseTime = this.DateTime2UnixTime(this.PlayNow);
                            this.PlayBaseTime = this.PlayBaseTime * 1000L;
                        }

                        UA.PostMessage(this.Handle, 1028u, (IntPtr)0, (IntPtr)0);
                    }

                    break;

                // PRecord mirrors NRecord with direction -1, moving to the previous record.
                case (int)PlayControlType.PRecord:

                    if (myState == StateType.PLAY_GOING
                        || myState == StateType.PLAY_PAUSE
                        || myState == StateType.PLAY_READY
                        || myState == StateType.PLAY_END)
                    {
                        this.DummySearch();
                        this.StopSetFrameTimer();

                        if (Speed == 0)
                        {
                            Speed = 1; //end should be playing(not paused) state.
                        }

                        this.myStateChange(StateType.PLAY_SEARCHING);

                        this.PlayingIntervalEnterPoint = UserEvAPI.UNIX_EPOCH;
                        this.PlayingIntervalFinishPoint = UserEvAPI.UNIX_EPOCH;
                        this.ImageResolutionGetFlag = true;

                        this.InternalRecordStatus = (int)RecordStatus.recTypeValue.end;

                        DateTime StartTime = this.GetNearbyRecordTime(-1, false);
                        if (StartTime != DateTime.MinValue)
                        {
                            if (Direction == (int)DirectionType.REVERSE)
                            {
                                for (int i = 0; i < this.metaDataList.Count; i++)
                                {
                                    if (this.metaDataList[i].camera == this.metaSearch.cameraID)
                                    {
                                        DateTime metaStartTime = this.PayloadTime2DateTime(this.metaDataList[i].time, this.metaDataList[i].ms);

                                        if (metaStartTime == StartTime)
                                        {
                                            StartTime = this.PayloadTime2DateTime(this.metaDataList[i].time_end, this.metaDataList[i].ms_end);
                                            break;
                                        }
                                    }

                                }
                            }

                            this.PlayNow = StartTime;
                            this.PlayBaseTime = this.DateTime2UnixTime(this.PlayNow);
                            this.PlayBaseTime = this.PlayBaseTime * 1000L;
                        }

                        UA.PostMessage(this.Handle, 1028u, (IntPtr)0, (IntPtr)0);
                    }

                    break;

            }

            return (int)ErrorType.Success;
        }

        /// <summary>
        /// PlayControlByTime seeks only during active playback. The state check comes before the
        /// empty-string check, so an empty start outside playback still returns Success.
        /// </summary>
        public int PlayControlByTime(string start)
        {
            // The method marshals onto the UI thread, as Play and PlayControl do.
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<string, int>(this.PlayControlByTime), new object[] { start });
            }

            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.PlayControlByTime(" + start + ")");

            if (this.evHandle == IntPtr.Zero)
            {
                return setEventError(ErrorType.NotOpenedYet, "[PlayControlByTime]");
            }

            if (myState != StateType.PLAY_GOING
                && myState != StateType.PLAY_SEARCHING
                && myState != StateType.PLAY_READY)
            {
                Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.PlayControlByTime abort.(Not Playing now)");
                Trace.WriteLine("myState is [" + myState.ToString() + "])");
                return (int)ErrorType.Success;
            }

            if (start == null || start.Length < 1)
            {
                return setEventError(ErrorType.ParameterError, "start is empty.");
            }

            // The current search is stopped and the last stored frame time is kept before the
            // timer stops.
            this.DummySearch();
            if (StoredPayload.Count > 0)
            {
                this.StoredLastFrameTime = this.PayloadTime2DateTime(StoredPayload[StoredPayload.Count - 1].time, StoredPayload[StoredPayload.Count - 1].ms);
            }
            this.StopSetFrameTimer();

            // This check must come before InternalRecordStatus is reset to end below. The image is
            // cleared only when gap clearing is on and a record is currently in progress.
            if (this.GapClearImage == 1 && this.InternalRecordStatus == (int)RecordStatus.recTypeValue.start)
            {
                Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.PlayControlByTime,  Call ClearImageMain.");
                ClearImageMain(this.Handle);
            }

            this.myStateChange(StateType.PLAY_SEARCHING);

            this.PlayingIntervalEnterPoint = UserEvAPI.UNIX_EPOCH;
            this.PlayingIntervalFinishPoint = UserEvAPI.UNIX_EPOCH;
            this.InternalRecordStatus = (int)RecordStatus.recTypeValue.end;
            this.ImageResolutionGetFlag = true;
            this.RecordStatusFirstAction = true;
            this.RecordStatusSkipStartNotice = false;
            // A pending multi-sync pause is dropped, so the next PlayControl call does not apply
            // an old sync time.
            this.CalledMultiSyncPause = false;

            try
            {
                bool isCameraLocalTime = false;
                if (start.IndexOf("U") >= 0)
                {
                    isCameraLocalTime = true;
                    start = start.Replace("U", " ");
                }

                // The parse follows the same "U" rule as Play. On failure the method returns with
                // the state already PLAY_SEARCHING and the frame timer stopped.
                DateTime start_time = DateTime.Parse(start);
                if (!isCameraLocalTime)
                {
                    this.PlayNow = start_time.ToUniversalTime();
                }
                else
                {
                    this.PlayNow = start_time;
                }

            }
            catch (Exception err)
            {
                return setEventError(ErrorType.Exception, err.ToString());
            }

            // The seek target is turned into PlayBaseTime milliseconds, which drive the restarted
            // frame timer.
            this.PlayBaseTime = this.DateTime2UnixTime(this.PlayNow);
            this.PlayBaseTime = this.PlayBaseTime * 1000L;

            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.PlayControlByTime(set PlayBaseTime:" + this.PlayBaseTime.ToString() + ")");

            // Cached frames are reused and the ratio is zeroed. The timer is then restarted, and
            // the posted message resumes frame handling on the message loop.
            this.UseCachedFrame = true;
            this.SetFrameSpeedRatio = 0;

            this.StartSetFrameTimer();

            UA.PostMessage(this.Handle, 1028u, (IntPtr)0, (IntPtr)0);

            return (int)ErrorType.Success;
        }
        #endregion "Methods"

    }
}
