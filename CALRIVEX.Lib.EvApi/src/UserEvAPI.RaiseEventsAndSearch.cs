/*
 * Turns raw window-message words and playback search results into the control's public events, and
 * drives the search loop that moves recorded playback across gaps. Each event raiser returns early
 * unless a handler is attached and its Enable property is exactly 1, but some state (PlayStatus,
 * InternalRecordStatus, the single-click data) is stored before that check. Mouse-down saves click
 * data and arms TimerSingleClick for the system double-click time, and double-click stops that
 * timer. PlayingSearchResultCheck compares metaDataList with the metaSearch window and PlayNow. It
 * then jumps to the next recording, hands over to DoSearchCamera, or moves the window and searches
 * again, stopping at PlayingDestination or OldestDate. DoSearchCamera fetches frames through
 * SearchCamera or reuses cached ones, and both methods coordinate record start and end notices
 * through shared flags.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using UA = AsmASCIIUnmanagedAPI;

namespace CALRIVEX.Lib.EvApi
{
    /// <summary>
    /// EV_APIライブラリ提供クラス
    /// </summary>
    public partial class UserEvAPI : UserControl
    {
        /// <summary>
        /// EVAPI_SetEventMouseWheel時にイベントを発生させる
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        private void setEventMouseWheel(int wParam, int lParam)
        {
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventMouseWheel");

            // The same check is used by every raiser below: nothing is raised without a
            // subscriber, and the Enable property must be exactly 1, so 0 or any other value
            // suppresses the event.
            if (onMouseWheelEvent == null)
            {
                return;
            }
            if (MouseWheelEnable != 1)
            {
                return;
            }

            // Coordinates come from lParam as unsigned 16-bit halves, so each lies in 0..65535; an
            // lParam of 0x00200010 gives x 16 and y 32.
            int x = LOWORD(lParam);
            int y = HIWORD(lParam);
            // sbutton holds the modifier code built from bits 0x0004 and 0x0008, and sshift holds
            // the high word of wParam cast to short, so 0xFF88 becomes -120.
            short sbutton = ToMouseEventShiftType(wParam);
            short sshift = (short)HIWORD(wParam);

            short sNewwShift = 0;
            // Low-word bits map to a code: 0x0001 and 0x0002 together give 3, either one alone
            // gives 1 or 2, and 0x0010 gives 4 only when neither of the first two is set, so
            // 0x0011 yields 1.
            short sNewwShiftTmp = (short)LOWORD(wParam);

            if ((sNewwShiftTmp & 0x0001) != 0 && (sNewwShiftTmp & 0x0002) != 0)
            {
                sNewwShift = 3;
            }
            else
                if ((sNewwShiftTmp & 0x0001) != 0)
                {
                    sNewwShift = 1;
                }
                else
                    if ((sNewwShiftTmp & 0x0002) != 0)
                    {
                        sNewwShift = 2;
                    }
                    else
                        if ((sNewwShiftTmp & 0x0010) != 0)
                        {
                            sNewwShift = 4;
                        }

            // The layout matches the other mouse events, with the button code first and the
            // modifier code second, and the high word of wParam goes in the third slot that those
            // events fill with 0.
            onMouseWheelEvent(this, new MouseArgs(/*button*/sNewwShift, sbutton, sshift, x, y));
        }

        // EVAPI_SetEventMouseMove

        /// <summary>
        /// EVAPI_SetEventMouseMove時にイベントを発生させる
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        private void setEventMouseMove(int wParam, int lParam)
        {
            if (onMouseMoveEvent == null)
            {
                return;
            }
            if (MouseMoveEnable != 1)
            {
                return;
            }

            int x = LOWORD(lParam);
            int y = HIWORD(lParam);
            // Here sbutton carries the modifier code (0 to 3), and sshift below carries the
            // button-bit code from the low word.
            short sbutton = ToMouseEventShiftType(wParam);
            short sshift = 0;

            // This uses the same low-word mapping as the wheel handler; the result goes in the
            // first MouseArgs slot and the modifier code in the second.
            short sNewwShiftTmp = (short)LOWORD(wParam);

            if ((sNewwShiftTmp & 0x0001) != 0 && (sNewwShiftTmp & 0x0002) != 0)
            {
                sshift = 3;
            }
            else
                if ((sNewwShiftTmp & 0x0001) != 0)
                {
                    sshift = 1;
                }
                else
                    if ((sNewwShiftTmp & 0x0002) != 0)
                    {
                        sshift = 2;
                    }
                    else
                        if ((sNewwShiftTmp & 0x0010) != 0)
                        {
                            sshift = 4;
                        }

            onMouseMoveEvent(this, new MouseArgs(sshift, sbutton, 0, x, y));
        }

        // EVAPI_SetEventMouseDown

        /// <summary>
        /// EVAPI_SetEventMouseDown時にイベントを発生させる
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        private void setEventMouseDown(short EventButton, int wParam, int lParam)
        {
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventMouseDown");

            int x = LOWORD(lParam);
            int y = HIWORD(lParam);
            // The button code is EventButton, raised to 3 when the other button bit is also held;
            // see ToMouseEventButtonType.
            short sbutton = ToMouseEventButtonType(EventButton, wParam);
            short sshift = ToMouseEventShiftType(wParam);

            // Click data is saved and the timer armed before the subscriber checks, so
            // single-click tracking still runs when no MouseDown handler is attached or MouseDown
            // is disabled.
            SingleClickInfo.button = sbutton;
            SingleClickInfo.shift = sshift;
            SingleClickInfo.x = x;
            SingleClickInfo.y = y;

            // The interval is read again from the system double-click time on every press, so the
            // timer window follows the current setting; setEventDblClk stops this timer.
            TimerSingleClick.Interval = SystemInformation.DoubleClickTime;
            TimerSingleClick.Start();

            if (onMouseDownEvent == null)
            {
                return;
            }
            if (MouseDownEnable != 1)
            {
                return;
            }

            onMouseDownEvent(this, new MouseArgs(sbutton, sshift, 0, x, y));
        }

        // EVAPI_SetEventMouseUp

        /// <summary>
        /// EVAPI_SetEventMouseUp時にイベントを発生させる
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        private void setEventMouseUp(short EventButton, int wParam, int lParam)
        {
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventMouseUp");

            if (onMouseUpEvent == null)
            {
                return;
            }
            if (MouseUpEnable != 1)
            {
                return;
            }

            int x = LOWORD(lParam);
            int y = HIWORD(lParam);
            // Unlike mouse-down, the button code is passed through as given, without the
            // combined-button check.
            short sbutton = EventButton;
            short sshift = ToMouseEventShiftType(wParam);

            onMouseUpEvent(this, new MouseArgs(sbutton, sshift, 0, x, y));
        }

        /// <summary>
        /// EVAPI_SetEventClick時のイベントを発生させる
        /// </summary>
        private void setEventClick(short button, short shift, int x, int y)
        {
            // This takes the same button, shift and coordinate values that setEventMouseDown
            // stores in SingleClickInfo.
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventClick");

            if (onClickEvent == null)
            {
                return;
            }
            if (ClickEnable != 1)
            {
                return;
            }

            onClickEvent(this, new MouseArgs(button, shift, 0, x, y));
        }

        // EVAPI_SetEventDblClk

        /// <summary>
        /// EVAPI_SetEventDblClk時にイベントを発生させる
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        private void setEventDblClk(short EventButton, int wParam, int lParam)
        {
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventDblClk");

            // The single-click timer is stopped first and unconditionally, even when no
            // double-click handler exists, so the timer armed by the preceding mouse-down does not
            // run on once a double-click arrives.
            TimerSingleClick.Stop();

            if (onDblclickEvent == null)
            {
                return;
            }
            if (DblclickEnable != 1)
            {
                return;
            }

            int x = LOWORD(lParam);
            int y = HIWORD(lParam);
            short sbutton = EventButton;
            short sshift = ToMouseEventShiftType(wParam);

            onDblclickEvent(this, new MouseArgs(sbutton, sshift, 0, x, y));
        }

        /// <summary>
        /// マウスボタンデータ型変換
        /// </summary>
        /// <param name="EventType"></param>
        /// <param name="wParam"></param>
        /// <returns></returns>
        private short ToMouseEventButtonType(short EventType, int wParam)
        {
            // Only EventType 1 and 2 can be raised to 3: type 1 when bit 0x0002 is also set, type
            // 2 when bit 0x0001 is set. For example, type 1 with low word 0x0003 gives 3, and any
            // other EventType is returned unchanged.
            short sshift = (short)LOWORD(wParam);
            short sbutton = EventType;

            if (EventType == 1)
            {
                if ((sshift & 0x0002) != 0)
                {
                    sbutton = 3;
                }
            }
            else if (EventType == 2)
            {
                if ((sshift & 0x0001) != 0)
                {
                    sbutton = 3;
                }
            }

            return sbutton;
        }

        /// <summary>
        /// 修飾キーデータ型の変換
        /// </summary>
        /// <param name="wParam"></param>
        /// <returns></returns>
        private short ToMouseEventShiftType(int wParam)
        {
            short sbutton = 0;
            // Bits 0x0004 and 0x0008 map to 1 and 2, both together give 3, and neither gives 0. A
            // low word of 0x000C gives 3, and 0x0001 gives 0 because the button bits are ignored
            // here.
            short sshift = (short)LOWORD(wParam);

            if ((sshift & 0x0004) != 0 && (sshift & 0x0008) != 0)
            {
                sbutton = 3;
            }
            else
                if ((sshift & 0x0004) != 0)
                {
                    sbutton = 1;
                }
                else
                    if ((sshift & 0x0008) != 0)
                    {
                        sbutton = 2;
                    }
            return sbutton;
        }

        /// <summary>
        /// 上位16bit値取得
        /// </summary>
        /// <param name="w"></param>
        /// <returns></returns>
        private Int32 HIWORD(Int32 w)
        {
            // The shift is arithmetic on a signed int, so the mask is what keeps the result in
            // 0..65535; an input of -1 yields 0xFFFF, not -1.
            return ((w >> 16) & 0xffff);
        }

        /// <summary>
        /// 下位16bit値取得
        /// </summary>
        /// <param name="w"></param>
        /// <returns></returns>
        private Int32 LOWORD(Int32 w)
        {
            // Masking returns the low 16 bits unsigned, so 0x1234FFFF gives 65535; callers that
            // need a signed value cast the result to short.
            return (w & 0xffff);
        }

        /// <summary>
        /// 再生状態設定のイベント処理を行います。
        /// </summary>
        /// <param name="st"></param>
        private void setEventPlayStatus(PlayStatusArgs.statusValue st)
        {
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventPlayStatus");

            // PlayStatus is updated before the subscriber checks, so it holds the last status
            // passed here even when the event itself is suppressed.
            PlayStatus = (int)st;

            if (onPlayStatusChangedEvent == null)
            {
                return;
            }
            if (PlayStatusEnable != 1)
            {
                return;
            }

            onPlayStatusChangedEvent(this, new PlayStatusArgs((int)st));
        }

        /// <summary>
        /// 静止画像・PlaybackStatusイベントの処理を行います。
        /// </summary>
        /// <param name="st"></param>
        private void setEventPSAPIPlayStatus(PSAPIPlayStatusArgs.StatusValue st, uint idx)
        {
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventPSAPIPlayStatus");
            // As in setEventPlayStatus, the stored status is updated first; idx is only forwarded
            // into the event arguments.
            PSAPIPlayStatus = (int)st;

            if (onPSAPIPlayStatusChangedEvent == null)
            {
                return;
            }
            if (PSAPIPlayStatusEnable != 1)
            {
                return;
            }

            onPSAPIPlayStatusChangedEvent(this, new PSAPIPlayStatusArgs((int)st, idx));
        }

        /// <summary>
        /// 録画状態設定イベントの通知を行います。
        /// </summary>
        /// <param name="st"></param>
        /// <param name="recDT"></param>
        /// <param name="nextRecDT"></param>
        private void setEventRecordStatus(RecordStatus.recTypeValue st, DateTime recDT, DateTime nextRecDT = default(DateTime))
        {
            // A time equal to DateTime.MinValue is not formatted, and that is also the default for
            // nextRecDT, so omitting nextRecDT sends an empty next-time string.
            string szRecDT = "";
            string szNextRecDT = "";

            if (recDT != DateTime.MinValue)
            {
                try
                {
                    // If the custom format throws, the default ToString format is used instead, so
                    // the notice is still sent.
                    szRecDT = recDT.ToString(UserEvAPI.YYYYMMDDHHMMSS);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventRecordStatus  Exception caught. [" + ex.ToString() + "] ");
                    szRecDT = recDT.ToString();
                }
            }
            if (nextRecDT != DateTime.MinValue)
            {
                try
                {
                    szNextRecDT = nextRecDT.ToString(UserEvAPI.YYYYMMDDHHMMSS);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventRecordStatus  Exception caught. [" + ex.ToString() + "] ");
                    szNextRecDT = nextRecDT.ToString();
                }
            }

            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventRecordStatus  Status[" + st.ToString() + "] RecordTime[" + szRecDT + "] Next[" + szNextRecDT + "]");
            // The record state is stored before the subscriber checks. PlayingSearchResultCheck
            // and DoSearchCamera compare it with 1, the value DoSearchCamera sets when it handles
            // a deferred start notice.
            InternalRecordStatus = (int)st;

            if (onRecordStatusEvent == null)
            {
                return;
            }
            if (RecordStatusEnable != 1)
            {
                return;
            }

            // The status goes out widened to Int64, and both extra numeric fields are set to 0.
            onRecordStatusEvent(this, new RecordStatus((Int64)st, szRecDT, 0, szNextRecDT, 0));
        }

        /// <summary>
        /// ダウンロードステータスイベントを通知します。
        /// </summary>
        /// <param name="st"></param>
        private void setEventDownloadStatus(DownloadStatus.statusValue st, int audio = 0)
        {
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventDownloadStatus");

            if (onDownloadStatusEvent == null)
            {
                return;
            }
            if (DownloadStatusEnable != 1)
            {
                return;
            }

            onDownloadStatusEvent(this, new DownloadStatus((int)st, audio));
        }

        /// <summary>
        /// 警告イベント発生時にイベントを発生させる
        /// </summary>
        private void setEventAlarm(int param, int value, uint length, uint[] camera, int time, ushort ms, byte type, byte flags, uint trigger, int time_end, ushort ms_end)
        {
            if (onAlarmStatusEvent == null)
            {
                return;
            }
            if (AlarmEnable != 1)
            {
                return;
            }

            // Each non-zero camera ID is converted with CameraID2Index into a parallel array. Zero
            // entries stay 0, so the index array has the same length and order as camera.
            int[] EVAPI_highspeed = new int[camera.Length];
            for (int i = 0; i < EVAPI_highspeed.Length; i++)
            {
                //カメラ配列番号
                if (camera[i] != 0)
                {
                    EVAPI_highspeed[i] = CameraID2Index(camera[i]);
                }
            }

            // Both the raw IDs and their indexes are passed to the handler; SearchCamera calls
            // this method with param 2002 and its search result as trigger.
            AlarmType evType = new AlarmType(param, value, length, camera, time, ms, type, flags, trigger, time_end, ms_end, EVAPI_highspeed);
            onAlarmStatusEvent(this, evType);
            EVAPI_highspeed = null;
            evType = null;

        }

        /// <summary>
        /// 検索ステータスイベント通知を行います。
        /// </summary>
        /// <param name="st"></param>
        private void setEventSearchStatus(Lib.EvApi.SearchStatus.SearchStatusType st)
        {
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventSearchStatus");

            if (onSearchStatusEvent == null)
            {
                return;
            }
            if (SearchStatusEnable != 1)
            {
                return;
            }

            onSearchStatusEvent(this, new SearchStatus((int)st));
        }

        /// <summary>
        /// フレームステータスイベントの通知を行います。
        /// </summary>
        /// <param name="st"></param>
        private void setEventFrameStatus(Lib.EvApi.FrameStatus.StatusType st)
        {
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.setEventFrameStatus");

            if (onFrameStatusChangedEvent == null)
            {
                return;
            }
            if (FrameStatusEnable != 1)
            {
                return;
            }

            // The event carries whatever FrameTime holds at this moment, so callers set FrameTime
            // before calling.
            onFrameStatusChangedEvent(this, new FrameStatus((int)st, FrameTime));
        }

        /// <summary>
        /// UNIX時間DateTime型変換
        /// </summary>
        /// <param name="time"></param>
        /// <param name="ms"></param>
        /// <returns></returns>
        private DateTime PayloadTime2DateTime(Int64 time, Int64 ms)
        {
            DateTime OutPuts;

            try
            {
                // Seconds and milliseconds are added to UNIX_EPOCH separately, so time 60 with ms
                // 500 gives epoch plus 60.5 s; a ms value above 999 simply carries into the
                // seconds.
                OutPuts = UNIX_EPOCH.AddSeconds(time).AddMilliseconds(ms);

            }
            catch (Exception ep)
            {
                // A value outside DateTime's range makes AddSeconds or AddMilliseconds throw. The
                // failure is reported through setEventError and UNIX_EPOCH is returned, so callers
                // still get a date to compare.
                setEventError(ErrorType.Exception, ep.ToString(), null, null);
                OutPuts = UNIX_EPOCH;
            }
            return OutPuts;
        }

        /// <summary>
        /// 再生中の検索結果を確認し、次の再生または再検索を行います。
        /// </summary>
        /// <returns></returns>
        private int PlayingSearchResultCheck()
        {
            int ret = 0;

            try
            {
                Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.PlayingSearchResultCheck");

                // LastRecordPlayMode is a one-shot request. It is cleared here, playback is placed
                // 30 s before the end of the last list entry, and the window end is clamped to
                // that end; with an empty list the flag stays set.
                if (LastRecordPlayMode && metaDataList.Count > 0)
                {
                    LastRecordPlayMode = false;
                    int lastIndex = metaDataList.Count - 1;
                    DateTime lastRecEnd = PayloadTime2DateTime(metaDataList[lastIndex].time_end, metaDataList[lastIndex].ms_end);
                    PlayNow = lastRecEnd.AddSeconds(-30);
                    metaSearch.endTime = lastRecEnd;
                    PlayBaseTime = DateTime2UnixTime(PlayNow);
                    // DateTime2UnixTime yields seconds, so multiplying by 1000 stores PlayBaseTime
                    // in milliseconds, which the baseTime calculations below divide back out.
                    PlayBaseTime *= 1000;
                }

                // nearestRecTime only has meaning once hitCount is above 0; the first hit
                // overwrites its default value.
                int hitCount = 0;
                DateTime nearestRecTime = default(DateTime);

                // Matching is skipped entirely when PlayNow lies outside the current window, which
                // sends control to the re-search branch below.
                if (metaSearch.startTime <= PlayNow && PlayNow <= metaSearch.endTime)
                {
                    for (int i = 0; i < metaDataList.Count; i++)
                    {
                        // Entries for any camera other than the one in metaSearch are ignored.
                        if (metaDataList[i].camera != metaSearch.cameraID)
                        {
                            continue;
                        }

                        DateTime recStart = PayloadTime2DateTime(metaDataList[i].time, metaDataList[i].ms);
                        DateTime recEnd = PayloadTime2DateTime(metaDataList[i].time_end, metaDataList[i].ms_end);

                        // For Direction 0, a hit is an entry that ends after PlayNow and starts
                        // before the window end. PlayEnd becomes the latest end and nearestRecTime
                        // the earliest start, so PlayNow 100 with entries 90–130 and 150–170 gives
                        // PlayEnd 170 and nearestRecTime 90.
                        if (Direction == 0)
                        {
                            if (PlayNow < recEnd && recStart < metaSearch.endTime)
                            {
                                if (hitCount == 0)
                                {
                                    PlayEnd = recEnd;
                                    nearestRecTime = recStart;
                                }
                                else
                                {
                                    if (PlayEnd < recEnd)
                                    {
                                        PlayEnd = recEnd;
                                    }
                                    if (recStart < nearestRecTime)
                                    {
                                        nearestRecTime = recStart;
                                    }
                                }
                                hitCount++;
                            }
                        }
                        else if (recStart < PlayNow && metaSearch.startTime < recEnd)
                        {
                            // For other directions the roles mirror: a hit starts before PlayNow
                            // and ends after the window start, PlayEnd tracks the earliest start
                            // and nearestRecTime the latest end. So PlayNow 200 with entries
                            // 150–170 and 180–210 gives PlayEnd 150 and nearestRecTime 210.
                            if (hitCount == 0)
                            {
                                PlayEnd = recStart;
                                nearestRecTime = recEnd;
                            }
                            else
                            {
                                if (recStart < PlayEnd)
                                {
                                    PlayEnd = recStart;
                                }
                                if (nearestRecTime < recEnd)
                                {
                                    nearestRecTime = recEnd;
                                }
                            }
                            hitCount++;
                        }
                    }
                }

                if (hitCount > 0)
                {
                    if (Direction == 0)
                    {
                        // The window is narrowed to the far edge of the hits, which is also the
                        // limit DoSearchCamera clips its request to.
                        metaSearch.endTime = PlayEnd;
                    }
                    else
                    {
                        metaSearch.startTime = PlayEnd;
                    }

                    DateTime baseTime = UNIX_EPOCH;
                    // baseTime turns PlayBaseTime milliseconds back into a DateTime; 1500 gives
                    // UNIX_EPOCH plus 1 s and 500 ms.
                    long baseSec = PlayBaseTime / 1000;
                    long baseMs = PlayBaseTime % 1000;
                    baseTime = baseTime.AddSeconds(baseSec);
                    baseTime = baseTime.AddMilliseconds(baseMs);

                    // This one-shot flag is consumed here. When PlayNow is not inside a recording,
                    // an end notice naming the next recording is sent. When it is inside one, the
                    // start notice is deferred to DoSearchCamera through
                    // RecordStatusSkipStartNotice.
                    if (RecordStatusFirstAction)
                    {
                        RecordStatusFirstAction = false;
                        int index = -1;
                        // The 1000L literal forces long arithmetic, so the millisecond value does
                        // not overflow int.
                        long nowMs = DateTime2UnixTime(PlayNow) * 1000L;
                        if (!GetMetaDataIndex(nowMs, ref index, Direction))
                        {
                            DateTime nextRecTime = PlayNow;
                            // The next recording is the start of the entry at index for Direction
                            // 0, or its end otherwise. When GetMetaDataIndex leaves index out of
                            // range, the window edge in the playing direction is used instead.
                            if (Direction == 0)
                            {
                                if (0 <= index && index < metaDataList.Count)
                                {
                                    nextRecTime = PayloadTime2DateTime(metaDataList[index].time, metaDataList[index].ms);
                                }
                                else
                                {
                                    nextRecTime = metaSearch.endTime;
                                }
                            }
                            else if (0 <= index && index < metaDataList.Count)
                            {
                                nextRecTime = PayloadTime2DateTime(metaDataList[index].time_end, metaDataList[index].ms_end);
                            }
                            else
                            {
                                nextRecTime = metaSearch.startTime;
                            }

                            // Duration makes the gap absolute, so one comparison serves both
                            // directions; a 5 s gap against an interval of 10 sends nothing.
                            if ((nextRecTime - PlayNow).Duration().TotalSeconds > NoRecStEventInterval)
                            {
                                setEventRecordStatus(RecordStatus.recTypeValue.end, baseTime, nextRecTime);
                            }
                        }
                        else
                        {
                            RecordStatusSkipStartNotice = true;
                        }
                    }

                    // While the record state is 1, an end notice naming PlayingIntervalFinishPoint
                    // is due in two cases. One is when PlayNow is no longer inside a recording.
                    // The other is when PlayNow has reached PlayingIntervalEnterPoint in the
                    // playing direction.
                    if (InternalRecordStatus == 1)
                    {
                        int index = -1;
                        long nowMs = DateTime2UnixTime(PlayNow) * 1000L;
                        if (!GetMetaDataIndex(nowMs, ref index, Direction))
                        {
                            DateTime nextRecTime = PlayNow;
                            if (Direction == 0)
                            {
                                if (0 <= index && index < metaDataList.Count)
                                {
                                    nextRecTime = PayloadTime2DateTime(metaDataList[index].time, metaDataList[index].ms);
                                }
                                else
                                {
                                    nextRecTime = metaSearch.endTime;
                                }
                            }
                            else if (0 <= index && index < metaDataList.Count)
                            {
                                nextRecTime = PayloadTime2DateTime(metaDataList[index].time_end, metaDataList[index].ms_end);
                            }
                            else
                            {
                                nextRecTime = metaSearch.startTime;
                            }
                            setEventRecordStatus(RecordStatus.recTypeValue.end, baseTime, nextRecTime);
                        }
                        else if (Direction == 0)
                        {
                            if (PlayingIntervalEnterPoint <= PlayNow)
                            {
                                setEventRecordStatus(RecordStatus.recTypeValue.end, baseTime, PlayingIntervalFinishPoint);
                            }
                        }
                        else if (PlayNow <= PlayingIntervalEnterPoint)
                        {
                            setEventRecordStatus(RecordStatus.recTypeValue.end, baseTime, PlayingIntervalFinishPoint);
                        }
                    }

                    // The playing interval is recomputed only after the notices, so the notices
                    // above were checked against the interval left by the previous check.
                    int result = GetPlayingInterval(PlayNow, out PlayingIntervalEnterPoint, out PlayingIntervalFinishPoint);
                    // On a non-zero result, both points collapse onto one time: the last entry's
                    // end for Direction 0, or the first entry's start otherwise.
                    if (result != 0 && metaDataList.Count > 0)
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

                    // When the nearest recording lies farther than one cache interval away,
                    // playback jumps to it instead of searching through the gap. With a 10 s
                    // interval, PlayNow 100 and nearestRecTime 150, 110 is less than 150, so it
                    // jumps.
                    bool jumpToRecord;
                    if (Direction == 0)
                    {
                        jumpToRecord = PlayNow.AddSeconds(GetPlayCacheInterval(Direction, Speed, false)) < nearestRecTime;
                    }
                    else
                    {
                        jumpToRecord = PlayNow.AddSeconds(-GetPlayCacheInterval(Direction, Speed, false)) > nearestRecTime;
                    }

                    if (jumpToRecord)
                    {
                        PlayNow = nearestRecTime;
                        // Message 0x0404 is posted to this control's own handle and the method
                        // returns 0 without searching; DoSearchCamera posts the same message when
                        // a search comes back with 0.
                        UA.PostMessage(this.Handle, 0x0404, IntPtr.Zero, IntPtr.Zero);
                        return 0;
                    }

                    Trace.WriteLine("Found recording data. Continue playing.");
                    // Otherwise the recording is close enough, and frames around PlayNow are
                    // requested directly.
                    DoSearchCamera();
                }
                else
                {
                    // With no hits, baseTime is rebuilt the same way for the end notices sent if
                    // playback stops.
                    DateTime baseTime = UNIX_EPOCH;
                    long baseSec = PlayBaseTime / 1000;
                    long baseMs = PlayBaseTime % 1000;
                    baseTime = baseTime.AddSeconds(baseSec);
                    baseTime = baseTime.AddMilliseconds(baseMs);

                    // LastRecordPlayMode can only still be true here if metaDataList was empty
                    // above, and then the earlier-time branch runs even for Direction 0.
                    if (Direction == 0 && !LastRecordPlayMode)
                    {
                        // The next window continues from the old end when PlayNow was inside the
                        // old window, otherwise from PlayNow, and spans GetPlaySearchInterval
                        // seconds.
                        if (metaSearch.startTime <= PlayNow && PlayNow <= metaSearch.endTime)
                        {
                            metaSearch.startTime = metaSearch.endTime;
                        }
                        else
                        {
                            metaSearch.startTime = PlayNow;
                        }
                        metaSearch.endTime = metaSearch.startTime.AddSeconds(GetPlaySearchInterval(Direction, Speed, false));

                        // Once the next window would start after PlayingDestination, playback
                        // ends. The state becomes PLAY_END, speed and frame ratio are reset to 0,
                        // and end notices with no next time go out for a pending first action and
                        // for an active record state.
                        if (metaSearch.startTime > PlayingDestination)
                        {
                            Trace.WriteLine("Reached DateTime.Now. Stop playing.");
                            myStateChange(StateType.PLAY_END);
                            Speed = 0;
                            SetFrameSpeedRatio = 0;
                            if (RecordStatusFirstAction)
                            {
                                RecordStatusFirstAction = false;
                                setEventRecordStatus(RecordStatus.recTypeValue.end, baseTime, DateTime.MinValue);
                            }
                            if (InternalRecordStatus == 1)
                            {
                                setEventRecordStatus(RecordStatus.recTypeValue.end, baseTime, DateTime.MinValue);
                            }
                        }
                        else
                        {
                            Trace.WriteLine("Not found recording data. MetaSearch retry.");
                            uint[] cameraIDs = new uint[] { metaSearch.cameraID };
                            myStateChange(StateType.PLAY_SEARCHING);
                            // PlayNow moves to the window start, the query is widened by
                            // SearchAdditionalTimeForDST seconds at each edge, and the results
                            // replace metaDataList by reference.
                            PlayNow = metaSearch.startTime;
                            DateTime searchStart = metaSearch.startTime.AddSeconds(-SearchAdditionalTimeForDST);
                            DateTime searchEnd = metaSearch.endTime.AddSeconds(SearchAdditionalTimeForDST);
                            int result = search(cameraIDs, searchStart, searchEnd, 0, ref metaDataList);
                            Library.EVAPI_Select(evHandle, 10);
                            // A negative result is returned as is; unlike the earlier-time branch,
                            // this branch leaves the state at PLAY_SEARCHING and sends no notices.
                            if (result < 0)
                            {
                                return result;
                            }
                        }
                    }
                    else
                    {
                        // This mirrors the branch above for earlier times. The window ends at the
                        // old start or at PlayNow and begins one search interval before, clamped
                        // to OldestDate; OldestDate 1000, end 1030 and a 60 s interval give a
                        // window of 1000–1030.
                        if (metaSearch.startTime <= PlayNow && PlayNow <= metaSearch.endTime)
                        {
                            metaSearch.endTime = metaSearch.startTime;
                        }
                        else
                        {
                            metaSearch.endTime = PlayNow;
                        }
                        metaSearch.startTime = metaSearch.endTime.AddSeconds(-GetPlaySearchInterval(Direction, Speed, false));
                        if (metaSearch.startTime < OldestDate)
                        {
                            metaSearch.startTime = OldestDate;
                        }

                        // Playback stops only when the window end itself has reached OldestDate,
                        // so a clamped window that is not empty is still searched.
                        if (metaSearch.endTime <= OldestDate)
                        {
                            Trace.WriteLine("Reached OldestDate. Stop playing.");
                            myStateChange(StateType.PLAY_END);
                            Speed = 0;
                            SetFrameSpeedRatio = 0;
                            if (RecordStatusFirstAction)
                            {
                                RecordStatusFirstAction = false;
                                setEventRecordStatus(RecordStatus.recTypeValue.end, baseTime, DateTime.MinValue);
                            }
                            if (InternalRecordStatus == 1)
                            {
                                setEventRecordStatus(RecordStatus.recTypeValue.end, baseTime, DateTime.MinValue);
                            }
                        }
                        else
                        {
                            Trace.WriteLine("Not found recording data. MetaSearch retry.");
                            uint[] cameraIDs = new uint[] { metaSearch.cameraID };
                            myStateChange(StateType.PLAY_SEARCHING);
                            PlayNow = metaSearch.endTime;
                            DateTime searchStart = metaSearch.startTime.AddSeconds(-SearchAdditionalTimeForDST);
                            DateTime searchEnd = metaSearch.endTime.AddSeconds(SearchAdditionalTimeForDST);
                            int result = search(cameraIDs, searchStart, searchEnd, 0, ref metaDataList);
                            Library.EVAPI_Select(evHandle, 10);
                            if (result < 0)
                            {
                                // When the search fails in this direction, the state returns to
                                // NO_OPERATION and any outstanding end notices are sent before the
                                // error value is returned.
                                myStateChange(StateType.NO_OPERATION);
                                if (RecordStatusFirstAction)
                                {
                                    RecordStatusFirstAction = false;
                                    setEventRecordStatus(RecordStatus.recTypeValue.end, baseTime, DateTime.MinValue);
                                }
                                if (InternalRecordStatus == 1)
                                {
                                    setEventRecordStatus(RecordStatus.recTypeValue.end, baseTime, DateTime.MinValue);
                                }
                                return result;
                            }
                        }
                    }
                }

                ret = 0;
            }
            catch (Exception ex)
            {
                // Any exception becomes an error event, and the value setEventError returns
                // becomes this method's result.
                ret = setEventError(ErrorType.Exception, ex.ToString(), null, null);
            }

            return ret;
        }

        /// <summary>
        /// 再生位置からカメラ映像の検索を行います。
        /// </summary>
        /// <returns></returns>
        private int DoSearchCamera()
        {
            Trace.WriteLine("ASM970.Lib.EvApi.UserEvAPI.DoSearchCamera");

            int ret = 0;
            DateTime searchStart;
            DateTime searchEnd;

            // For Direction 0, the request covers one cache interval from PlayNow, cut back to
            // PlayEnd; PlayNow 100, interval 30 and PlayEnd 120 give 100–120.
            if (Direction == 0)
            {
                searchStart = PlayNow;
                searchEnd = PlayNow.AddSeconds(GetPlayCacheInterval(Direction, Speed, false));
                if (PlayEnd < searchEnd)
                {
                    searchEnd = PlayEnd;
                }
            }
            else
            {
                // Otherwise the request covers the cache interval before PlayNow, raised to
                // PlayEnd, which in this direction holds the earliest hit start.
                searchStart = PlayNow.AddSeconds(-GetPlayCacheInterval(Direction, Speed, false));
                searchEnd = PlayNow;
                if (searchStart < PlayEnd)
                {
                    searchStart = PlayEnd;
                }
            }

            // Both bounds become whole Unix seconds and are passed by reference to SearchCamera.
            int startTime = DateTime2UnixTime(searchStart);
            int endTime = DateTime2UnixTime(searchEnd);

            bool useCache = false;
            // UseCachedFrame is cleared on every call. Cached frames are reused only if the frame
            // timer is running and PlayNow's second lies between the first and last StoredPayload
            // times, which relies on StoredPayload being in time order.
            if (UseCachedFrame)
            {
                UseCachedFrame = false;
                if (TimerSetFrame.Enabled && StoredPayload.Count > 0)
                {
                    int firstTime = StoredPayload[0].time;
                    int lastTime = StoredPayload[StoredPayload.Count - 1].time;
                    int nowTime = DateTime2UnixTime(PlayNow);
                    if (firstTime <= nowTime && nowTime <= lastTime)
                    {
                        useCache = true;
                    }
                }
            }

            // Reusing the cache only updates the state and speed ratio. No search is issued, so
            // StoredPayload, which SearchCamera would clear, is kept.
            if (useCache)
            {
                myStateChange(StateType.PLAY_GOING);
                SetFrameSpeedRatio = SpeedVal(Speed, Direction);
            }
            else
            {
                if (Direction == 0)
                {
                    myStateChange(StateType.PLAY_GOING);
                }
                else
                {
                    myStateChange(StateType.PLAY_READY);
                }
                // For a fresh search, frame bookkeeping is reset with the first frame time set one
                // second before the window. The frame timer is then stopped and DummySearch runs
                // before the real request.
                SetFrameSpeedRatio = SpeedVal(Speed, Direction);
                StoredFrameCount = 0;
                StoredLastFrameTime = searchEnd;
                StoredFirstFrameTime = searchStart.AddSeconds(-1);
                StopSetFrameTimer();
                DummySearch();

                // Audio is included only when AudioRcvEnable is exactly 1.
                if (AudioRcvEnable == 1)
                {
                    ret = SearchCamera(metaSearch.cameraID, ref startTime, ref endTime, true);
                }
                else
                {
                    ret = SearchCamera(metaSearch.cameraID, ref startTime, ref endTime, false);
                }

                if (ret < 0)
                {
                    return setEventError(ErrorType.APIError, "[EVAPI_SearchCamera]", new uint[] { metaSearch.cameraID }, null);
                }
                // On a result of 0, PlayNow advances one cache interval in the playing direction
                // and 0x0404 is posted, as in PlayingSearchResultCheck; the record-status handling
                // below is skipped.
                if (ret == 0)
                {
                    Trace.WriteLine("EVAPI_SearchCamera return 0, retry result check.");
                    if (Direction == 0)
                    {
                        PlayNow = PlayNow.AddSeconds(GetPlayCacheInterval(Direction, Speed, false));
                    }
                    else
                    {
                        PlayNow = PlayNow.AddSeconds(-GetPlayCacheInterval(Direction, Speed, false));
                    }
                    UA.PostMessage(this.Handle, 0x0404, IntPtr.Zero, IntPtr.Zero);
                    return 0;
                }
            }

            // A start notice deferred by PlayingSearchResultCheck is handled here. The record
            // state becomes 1 and the playing interval is recomputed with the same fallback used
            // there.
            if (RecordStatusSkipStartNotice)
            {
                RecordStatusSkipStartNotice = false;
                InternalRecordStatus = 1;

                // ret is reused for the interval result, but this path still returns 0.
                ret = GetPlayingInterval(PlayNow, out PlayingIntervalEnterPoint, out PlayingIntervalFinishPoint);
                if (ret != 0 && metaDataList.Count > 0)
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

                int index = -1;
                long nowMs = DateTime2UnixTime(PlayNow) * 1000L;
                // A notice is sent only when PlayNow sits exactly on an entry edge. The entering
                // edge (start for Direction 0, end otherwise) gives a start notice, and for
                // Direction 1 the exiting edge gives an end notice naming
                // PlayingIntervalFinishPoint.
                if (GetMetaDataIndex(nowMs, ref index, Direction))
                {
                    DateTime recEnterTime = DateTime.MinValue;
                    DateTime recExitTime = DateTime.MinValue;
                    if (Direction == 0)
                    {
                        recEnterTime = PayloadTime2DateTime(metaDataList[index].time, metaDataList[index].ms);
                        recExitTime = PayloadTime2DateTime(metaDataList[index].time_end, metaDataList[index].ms_end);
                    }
                    else
                    {
                        recEnterTime = PayloadTime2DateTime(metaDataList[index].time_end, metaDataList[index].ms_end);
                        recExitTime = PayloadTime2DateTime(metaDataList[index].time, metaDataList[index].ms);
                    }

                    if (PlayNow == recEnterTime)
                    {
                        setEventRecordStatus(RecordStatus.recTypeValue.start, PlayNow, DateTime.MinValue);
                    }
                    else if (PlayNow == recExitTime && Direction == 1)
                    {
                        setEventRecordStatus(RecordStatus.recTypeValue.end, PlayNow, PlayingIntervalFinishPoint);
                    }
                }
            }
            else if (InternalRecordStatus != 1)
            {
                // Outside a recording, PlayingIntervalFinishPoint moves to the near edge of this
                // request: searchStart for Direction 0, searchEnd otherwise.
                if (Direction == 0)
                {
                    PlayingIntervalFinishPoint = searchStart;
                }
                else
                {
                    PlayingIntervalFinishPoint = searchEnd;
                }
            }

            return 0;
        }

        /// <summary>
        /// 指定カメラ(音声含む)の映像検索を実行します。
        /// </summary>
        /// <param name="CameraID"></param>
        /// <param name="Start"></param>
        /// <param name="End"></param>
        /// <param name="Audio"></param>
        /// <returns></returns>
        private int SearchCamera(uint CameraID, ref int Start, ref int End, bool Audio = true)
        {
            try
            {
                // Bounds are logged in hex alongside their formatted time; if formatting throws,
                // the log falls back to decimal and default formatting.
                Trace.WriteLine("EVAPI_SearchCamera  start:0x" + Start.ToString("X") + "(" + UnixTime2DateTime(Start).ToString(UserEvAPI.YYYYMMDDHHMMSSFFF) + ")  end:0x" + End.ToString("X") + "(" + UnixTime2DateTime(End).ToString(UserEvAPI.YYYYMMDDHHMMSSFFF) + ")");
            }
            catch
            {
                Trace.WriteLine("EVAPI_SearchCamera  start:" + Start.ToString() + "(" + UnixTime2DateTime(Start).ToString() + ")  end:" + End.ToString() + "(" + UnixTime2DateTime(End).ToString() + ")");
            }

            // Stored video and audio payloads are discarded before every search, which is why
            // DoSearchCamera skips this call when it reuses cached frames.
            StoredPayload.Clear();
            StoredAudioPayload.Clear();

            uint audioInID = 0;
            if (Audio)
            {
                // An audio input is looked up only when Audio is true. A non-zero ID is searched
                // together with the camera, and AudioOutSetup is called for it before the search.
                audioInID = GetAudioInIDFromCameraID(CameraID);
            }

            uint[] cameraIDs;
            if (0 < audioInID)
            {
                cameraIDs = new uint[] { CameraID, audioInID };
                AudioOutSetup(audioInID);
            }
            else
            {
                cameraIDs = new uint[] { CameraID };
            }

            // Start and End are passed by reference and keep whatever values
            // EVAPI_SearchMultiCamera leaves in them. Those values, the result and the camera ID
            // are recorded in SearchCameraExecutedInfo and CancelSearchID.
            int ret = Library.EVAPI_SearchMultiCamera(evHandle, cameraIDs, (uint)cameraIDs.Length, ref Start, ref End);
            SearchCameraExecutedInfo.start = Start;
            SearchCameraExecutedInfo.end = End;
            SearchCameraExecutedInfo.ret = ret;
            CancelSearchID = CameraID;

            // A positive result raises an alarm event with param 2002, the camera, the final
            // bounds and the result as trigger, and sets SearchCompleteFlag; zero or negative
            // results raise nothing.
            if (0 < ret)
            {
                setEventAlarm(2002, 0, 32, new uint[] { CameraID }, Start, 0, 0, 0, (uint)ret, End, 0);
                SearchCompleteFlag = SearchCompleteType.SearchCamera;
            }

            return ret;
        }

        /// <summary>
        /// 再生速度からフレーム付き映像再生の速度比率を取得します。
        /// </summary>
        /// <param name="speed"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        private int SpeedVal(int speed, int direction)
        {
            int ratio = 0;

            // Speeds 1 to 5 map to 100, 200, 400, 800 and 1600, doubling at each step; any other
            // value, including 0 or a negative one, falls to 1600.
            switch (speed)
            {
                case 1:
                    ratio = 100;
                    break;
                case 2:
                    ratio = 200;
                    break;
                case 3:
                    ratio = 400;
                    break;
                case 4:
                    ratio = 800;
                    break;
                case 5:
                    ratio = 1600;
                    break;
                default:
                    ratio = 1600;
                    break;
            }

            // The sign comes from the Direction field: when it is 1 the ratio is negated, so speed
            // 3 gives -400.
            if (Direction == 1)
            {
                ratio *= -1;
            }

            return ratio;
        }
    }
}
