/*
 * Wraps the native event API for a Windows Forms control, covering recording search plus
 * single-camera and multi-window live streaming. Each public method first re-dispatches itself
 * onto the control's thread with Invoke, so the shared state below is only touched on that thread.
 * That state includes evHandle, myState, EventTargetCameraID, metaSearch, metaDataList and
 * MonitorInfoList. Search validates indexes, resolves camera IDs and converts the time strings. In
 * blocking mode it queries each camera in windows of at most two hours and formats the merged
 * records through ConvertResultString; otherwise it issues a single query and returns while still
 * in the searching state. Windows are registered with AddMonitorInfo, which hooks each window's
 * procedure, before StartMultiLive streams them; DelMonitorInfo, DelAllMonitorInfo and StartLive
 * restore those hooks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using UA = AsmASCIIUnmanagedAPI;

namespace CALRIVEX.Lib.EvApi
{
    /// <summary>
    /// User_EvAPI.dllのWindowsフォームコントローラクラス
    /// </summary>
    public partial class UserEvAPI : UserControl
    {
        #region Search/CancelSearch/search

        /// <summary>
        ///  録画検索を開始する
        /// </summary>
        /// <param name="CameraIndex"></param>
        /// <param name="start">同期モードで使用する場合は日付をDateTime-ToString()で文字列化したものを指定する。プレイヤーとの日付を連動させない場合は"U"（ローカルタイム）指定する</param>
        /// <param name="end">同期モードで使用する場合は日付をDateTime-ToString()で文字列化したものを指定する。プレイヤーとの日付を連動させない場合は"U"（ローカルタイム）指定する</param>
        /// <param name="type"></param>
        /// <param name="mode">直列呼出：0（デフォルト）、並列呼出：１</param>
        /// <returns>エラーコード（負の整数値）</returns>
        public int Search(uint[] CameraIndex, string start, string end, uint type, int mode)
        {
            // When called from another thread, the same call is marshalled to the thread that owns
            // the control's handle. Invoke blocks until it finishes and the boxed int result is
            // unboxed, so callers on any thread see the same return value.
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<uint[], string, string, uint, int, int>(Search), CameraIndex, start, end, type, mode);
            }
            // Builds a slash-joined list used only for the trace line, for example {0, 2, 5}
            // becomes "0/2/5". The null test sits in the loop condition because the null check on
            // CameraIndex only comes later.
            string CameraIndexStr = "";
            for (int i = 0; CameraIndex != null && i < CameraIndex.Length; i++)
            {
                if (0 < CameraIndexStr.Length)
                {
                    CameraIndexStr += "/";
                }
                CameraIndexStr += CameraIndex[i].ToString();
            }
            // If building the hex-formatted trace message throws, the same message is written
            // again with type in decimal, so tracing never aborts the search.
            try
            {
                Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.Search(" + CameraIndexStr + ", " + start + ", " + end + ", 0x" + type.ToString("X") + ", " + mode.ToString() + ")");
            }
            catch
            {
                Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.Search(" + CameraIndexStr + ", " + start + ", " + end + ", " + type.ToString() + ", " + mode.ToString() + ")");
            }

            int ret = 0;

            // パラメータチェック
            if (evHandle == IntPtr.Zero)
            {
                // Every early exit returns whatever setEventError returns, so the error code
                // reported to the caller is the one that method produces for the given ErrorType.
                return this.setEventError(ErrorType.NotOpenedYet, "[Search]", null, null);
            }
            if (CameraIndex == null)
            {
                return this.setEventError(ErrorType.ParameterError, "camera index is null.", null, null);
            }
            if (CameraIndex.Length <= 0)
            {
                return this.setEventError(ErrorType.ParameterError, "camera index is empty.", null, null);
            }
            // Empty time strings are rejected here, before parsing is attempted further down.
            if (start.Length <= 0)
            {
                return this.setEventError(ErrorType.ParameterError, "start time is empty.", null, null);
            }
            if (end.Length <= 0)
            {
                return this.setEventError(ErrorType.ParameterError, "end time is empty", null, null);
            }
            // All indexes are range-checked before any native call is made, so one bad entry
            // anywhere in the array aborts the search before the blocking mode is changed.
            for (int i = 0; i < CameraIndex.Length; i++)
            {
                uint cidx = CameraIndex[i];
                if (CheckCameraIndexRange(cidx) != 0)
                {
                    return this.setEventError(ErrorType.ParameterError, "index is out of range. (index:" + cidx.ToString() + ")", null, null);
                }
            }
            // Only mode 0 selects blocking calls. Any other value, not just 1, switches the handle
            // to non-blocking, and the same value later sends execution down the parallel branch
            // because that test is also "== 0".
            if (mode == 0)
            {
                ret = Library.EVAPI_SetNonBlocking(evHandle, 0);
            }
            else
            {
                ret = Library.EVAPI_SetNonBlocking(evHandle, 1);
            }

            // カメラIDを取得
            uint[] CameraIDs = new uint[CameraIndex.Length];
            // A result of uint.MaxValue from EVAPI_GetCameraId marks failure. The error then
            // carries the partially filled ID array, where entries after the failing one are still
            // zero, together with every requested index converted to int.
            for (int i = 0; i < CameraIndex.Length; i++)
            {
                CameraIDs[i] = Library.EVAPI_GetCameraId(evHandle, CameraIndex[i]);
                if (CameraIDs[i] == uint.MaxValue)
                {
                    int[] CIndex = new int[CameraIndex.Length];
                    for (int j = 0; j < CIndex.Length; j++)
                    {
                        CIndex[j] = (int)CameraIndex[j];
                    }
                    return this.setEventError(ErrorType.GetCameraIDError, "[Search]", CameraIDs, CIndex);
                }
            }
            // The event target list is replaced only after every ID has resolved, so a lookup
            // failure above leaves the previous targets in place.
            EventTargetCameraID.Clear();
            for (int i = 0; i < CameraIDs.Length; i++)
            {
                // イベント取得対象CameraIDを指定する
                EventTargetCameraID.Add(CameraIDs[i]);
            }

            // 日付変換
            DateTime startDateTime = new DateTime();
            DateTime endDateTime = new DateTime();
            try
            {
                bool startLocalTimeFlag = false;
                bool endLocalTimeFlag = false;
                // A "U" anywhere in the string marks a time to be used as written. Every "U" is
                // replaced by a space before parsing and that value skips the conversion to UTC.
                // Without the marker, the parsed value is treated as local time and converted with
                // ToUniversalTime.
                if (start.IndexOf("U") >= 0)
                {
                    // ローカルタイムを直接指定(プレイヤーとの日付を連動させない場合)
                    startLocalTimeFlag = true;
                    start = start.Replace("U", " ");
                }
                if (end.IndexOf("U") >= 0)
                {
                    // ローカルタイムを直接指定(プレイヤーとの日付を連動させない場合)
                    endLocalTimeFlag = true;
                    end = end.Replace("U", " ");
                }
                // A string DateTime.Parse cannot read, or a null string, ends up in the catch
                // below. There the error reports a single zero camera ID and all requested
                // indexes.
                startDateTime = DateTime.Parse(start);
                endDateTime = DateTime.Parse(end);
                if (!startLocalTimeFlag)
                {
                    startDateTime = startDateTime.ToUniversalTime();
                }
                if (!endLocalTimeFlag)
                {
                    endDateTime = endDateTime.ToUniversalTime();
                }
            }
            catch (Exception e)
            {
                int[] CIndex = new int[CameraIndex.Length];
                for (int j = 0; j < CIndex.Length; j++)
                {
                    CIndex[j] = (int)CameraIndex[j];
                }
                return this.setEventError(ErrorType.Exception, e.ToString(), new uint[] { 0 }, CIndex);
            }
            // Equal start and end times mean "everything". The range is widened to run from
            // OldestDate up to the current UTC time.
            if (startDateTime == endDateTime)
            {
                startDateTime = OldestDate;
                endDateTime = DateTime.UtcNow;
            }

            // 検索条件セット
            metaSearch.cameraID = 0;
            metaSearch.startTime = startDateTime;
            metaSearch.endTime = endDateTime;
            metaSearch.type = type;
            metaSearch.syncmode = mode;

            // 状態遷移:Search中
            this.myStateChange(StateType.SEARCH_SEARCHING);

            // Both ends are widened by SearchAdditionalTimeForDST seconds. For example, a value of
            // 3600 would turn a 10:00–12:00 range into 09:00–13:00. Only the non-blocking branch
            // uses these widened locals; the blocking branch works from metaSearch.
            startDateTime = startDateTime.AddSeconds(-this.SearchAdditionalTimeForDST);
            endDateTime = endDateTime.AddSeconds(this.SearchAdditionalTimeForDST);

            // Blocking path: each camera is searched separately, and the records are merged into
            // waitsink before being formatted once at the end.
            if (metaSearch.syncmode == 0)
            {
                //直列呼出
                List<MetaData> waitsink = new List<MetaData>();

                //2時間ごとに切り分けて検索する
                double intervalTime = 2;
                for (int i = 0; i < CameraIDs.Length; i++)
                {
                    uint[] TregetCameraID = new uint[] { CameraIDs[i] };
                    DateTime sdate = this.metaSearch.startTime;
                    DateTime edate = this.metaSearch.endTime;
                    bool IntervalCore = true;

                    #region AudioInIDが指定された時の処理
                    // A camera with an audio input (GetAudioInIDFromCameraID greater than 0) has
                    // that input's ID appended after the camera ID, so one query covers both the
                    // video and the audio records.
                    List<uint> ListAudioInID = new List<uint>();
                    for (int j = 0; j < TregetCameraID.Length; j++)
                    {
                        uint AudioInID = this.GetAudioInIDFromCameraID(TregetCameraID[j]);
                        if (AudioInID > 0)
                        {
                            ListAudioInID.Add(AudioInID);
                        }
                    }
                    uint[] EvTargetCameraID = new uint[TregetCameraID.Length + ListAudioInID.Count];
                    int ValueIndex = 0;
                    for (int j = 0; j < TregetCameraID.Length; j++)
                    {
                        EvTargetCameraID[ValueIndex] = TregetCameraID[j];
                        ValueIndex += 1;
                    }
                    for (int j = 0; j < ListAudioInID.Count; j++)
                    {
                        EvTargetCameraID[ValueIndex] = ListAudioInID[j];
                        ValueIndex += 1;
                    }
                    #endregion

                    // Splits the range into windows. While more than two hours remain, the window
                    // is sdate to sdate+2h. The remainder becomes the last window, widened by
                    // SearchAdditionalTimeForDST on both sides. Example: 10:00–15:00 gives 10–12
                    // and 12–14, then 14–15 widened.
                    while (IntervalCore == true)
                    {
                        TimeSpan tsp = sdate - edate;
                        TimeSpan gap = tsp.Duration();
                        if (gap.TotalHours > intervalTime)
                        {
                            edate = sdate.AddHours(intervalTime);
                        }
                        else
                        {
                            IntervalCore = false;
                            sdate = sdate.AddSeconds(-this.SearchAdditionalTimeForDST);
                            edate = edate.AddSeconds(this.SearchAdditionalTimeForDST);
                        }
                        // search points SearchingResultSink at metaDataList and clears it before
                        // the native query. The records read from metaDataList below are therefore
                        // only those gathered for this window.
                        ret = this.search(EvTargetCameraID, sdate, edate, type, ref metaDataList);

                        // A negative result returns at once with that code. Records already merged
                        // are discarded, and no further state change is made here.
                        if (ret < 0)
                        {
                            return (ret);
                        }

                        // Filtering and concentration are applied to each window's records before
                        // they are merged.
                        this.FilteringSearchResult();
                        this.ConcentrationSearchResult();
                        // Records that IndexOf already finds in waitsink are skipped. Records that
                        // compare equal across adjoining windows, whose boundaries touch and whose
                        // last window is widened, are therefore added only once.
                        for (int j = 0; j < metaDataList.Count; j++)
                        {
                            if (waitsink.IndexOf(metaDataList[j]) < 0)
                            {
                                waitsink.Add(metaDataList[j]);
                            }
                        }

                        Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.Search    Devid sync searching...  Found:" + metaDataList.Count.ToString() + "  Total:" + waitsink.Count.ToString() + "  cameraID:" + TregetCameraID[0].ToString());

                        // The next window starts where this one ended. The end is reset to the
                        // full range end so that the gap is measured again on the next pass.
                        sdate = edate;
                        edate = this.metaSearch.endTime;
                    }
                    TregetCameraID = null;
                }
                // The merged records are formatted once for all cameras. The state then passes
                // through SEARCH_COMPLETE and ends at NO_OPERATION.
                this.SearchResult = ConvertResultString(waitsink);
                this.myStateChange(StateType.SEARCH_COMPLETE);
                this.myStateChange(StateType.NO_OPERATION);
                waitsink.Clear();
                waitsink = null;
            }
            else
            {
                // Non-blocking path: one array holds all camera IDs followed by all audio input
                // IDs. For example, cameras {A, B} where only B has audio give {A, B, audioB}.
                List<uint> ListAudioInID = new List<uint>();
                for (int i = 0; i < CameraIDs.Length; i++)
                {
                    uint AudioInID = this.GetAudioInIDFromCameraID(CameraIDs[i]);
                    if (AudioInID > 0)
                    {
                        ListAudioInID.Add(AudioInID);
                    }
                }

                uint[] EvTargetCameraID = new uint[CameraIDs.Length + ListAudioInID.Count];
                int ValueIndex = 0;
                for (int i = 0; i < CameraIDs.Length; i++)
                {
                    EvTargetCameraID[ValueIndex] = CameraIDs[i];
                    ValueIndex += 1;
                }
                for (int i = 0; i < ListAudioInID.Count; i++)
                {
                    EvTargetCameraID[ValueIndex] = ListAudioInID[i];
                    ValueIndex += 1;
                }

                // 検索
                ret = this.search(EvTargetCameraID, startDateTime, endDateTime, type, ref metaDataList);
                if (ret < 0)
                {
                    return (ret);
                }

                // EvHandle状態確認
                ret = Library.EVAPI_Select(this.evHandle, 10);
                if (ret < 0)
                {
                    return this.setEventError(ErrorType.APIError, "[EVAPI_Select]", null, null);
                }
            }

            return 0;
        }

        /// <summary>
        ///  録画検索結果をキャンセルする
        /// </summary>
        /// <returns>エラーコード（負の整数値）</returns>
        public int CancelSearch()
        {
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<int>(CancelSearch));
            }
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.CancelSearch()");

            if (evHandle == IntPtr.Zero)
            {
                return this.setEventError(ErrorType.NotOpenedYet, "[CancelSearch]", null, null);
            }
            // The flag is captured before the state change below resets myState. It is true only
            // when a non-blocking search is in progress.
            bool flg = false;
            if ((metaSearch.syncmode == 1) && (this.myState == StateType.SEARCH_SEARCHING))
            {
                flg = true;
            }
            this.myStateChange(StateType.NO_OPERATION);
            // DummySearch runs on every cancel, whether or not a search is active.
            DummySearch();
            if (flg)
            {
                // With EnableCancelSearchResult at 0 the result is cleared; any other value calls
                // SearchResultWork instead. In both cases a SearchComplete status follows, but
                // only for a cancelled non-blocking search.
                if (EnableCancelSearchResult == 0)
                {
                    this.SearchResult = "";
                }
                else
                {
                    this.SearchResultWork();
                }
                this.setEventSearchStatus(SearchStatus.SearchStatusType.SearchComplete);
            }
            return 0;
        }

        /// <summary>
        ///  記録データリストを取得する
        /// </summary>
        /// <param name="CameraIDs"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="type"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private int search(uint[] CameraIDs, DateTime start, DateTime end, uint type, ref List<MetaData> list)
        {
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.search");

            // The sink aliases the caller's list, and the list is cleared through it. The caller's
            // metaDataList is therefore emptied before each native query.
            this.SearchingResultSink = list;
            this.SearchingResultSink.Clear();

            // Both bounds are converted to Unix time as int, which is the form passed to the alarm
            // event and to EVAPI_SearchMetaData.
            int S = this.DateTime2UnixTime(start);
            int E = this.DateTime2UnixTime(end);

            // An alarm event carrying the target IDs and both Unix times is raised before the
            // native search starts.
            this.setEventAlarm(2000, 0, 32, CameraIDs, S, 0, 0, 0, 0, E, 0);

            this.SearchCompleteFlag = SearchCompleteType.SearchMetaData;
            try
            {
                // Hex and formatted times are traced. If formatting with YYYYMMDDHHMMSSFFF throws,
                // the fallback writes decimal values and default DateTime text instead.
                Trace.WriteLine("EVAPI_SearchMetaData   start:0x" + S.ToString("X") + "(" + start.ToString(YYYYMMDDHHMMSSFFF) + ")  end:0x" + E.ToString("X") + "(" + end.ToString(YYYYMMDDHHMMSSFFF) + ")");
            }
            catch
            {
                Trace.WriteLine("EVAPI_SearchMetaData   start:" + S.ToString() + "(" + start.ToString() + ")  end:" + E.ToString() + "(" + end.ToString() + ")");
            }
            try
            {
                // The array length is passed as the ID count. A negative return and an exception
                // are both reported with the target IDs and returned as the error code.
                int retry = Library.EVAPI_SearchMetaData(this.evHandle, CameraIDs, (uint)CameraIDs.Length, S, E);
                if (retry < 0)
                {
                    return this.setEventError(ErrorType.APIError, "[EVAPI_SearchMetaData]", CameraIDs, null);
                }
            }
            catch (Exception e)
            {
                return this.setEventError(ErrorType.Exception, e.ToString(), CameraIDs, null);
            }
            return 0;
        }

        /// <summary>
        /// 検索結果の文字列を取得する
        /// format: カメラIndex, 記録開始時刻(yyyy/mm/dd hh:mm:ss), 記録終了時刻(yyyy/mm/dd hh:mm:ss),種別,音声有無,00:00,フレーム数
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private string ConvertResultString(List<MetaData> list)
        {
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.ConvertResultString");

            // 戻り値
            string ret = "";

            // A table of every camera ID is built in index order so each record's camera ID can be
            // mapped back to its index. For example, IDs [0x10, 0x20, 0x30] map a record for 0x20
            // to "1".
            List<uint> CameraIDs;
            try
            {
                UInt32 numCam = Library.EVAPI_NumCameras(this.evHandle);
                CameraIDs = new List<uint>((int)numCam);
                for (uint i = 0; i < numCam; i++)
                {
                    uint cID = Library.EVAPI_GetCameraId(this.evHandle, i);
                    CameraIDs.Add(cID);
                }
                // 記録データリストを文字列化する
                for (int i = 0; i < list.Count; i++)
                {
                    // 要素を取り出す
                    MetaData data = list[i];

                    // Records whose camera field matches no camera ID give -1 and produce no
                    // output line.
                    int idx = CameraIDs.IndexOf(data.camera);
                    if (0 <= idx)
                    {
                        // カメラIndexを設定する
                        ret += idx.ToString();
                        ret += ",";

                        // 記録開始時刻を設定する
                        DateTime sdata = PayloadTime2DateTime(data.time, data.ms);
                        ret += sdata.ToString(YYYYMMDDHHMMSS);
                        ret += ",";

                        // 記録終了時刻を設定する
                        DateTime edata = PayloadTime2DateTime(data.time_end, data.ms_end);
                        ret += edata.ToString(YYYYMMDDHHMMSS);
                        ret += ",";

                        // 記録種別を設定する
                        if (((data.flags & 0x40) > 0) && (0x80000000 & metaSearch.type) > 0)
                        {
                            // 録画データにアラーム情報が含まれ,かつ記録種別指定にアラーム情報が含まれている場合
                            ret += "EVL";
                        }
                        else if (((data.flags & 0x80) > 0) && (0x100 & metaSearch.type) > 0)
                        {
                            // 録画データに動体情報が含まれ,かつ記録種別指定に動体情報が含まれている場合
                            ret += "VMD";
                        }
                        else
                        {
                            // その他
                            ret += "SCH";
                        }
                        ret += ",";

                        // 音声あり情報を設定する
                        ret += this.IsAudioExistSearchResult(data, ref list).ToString();
                        ret += ",";

                        // 追加情報
                        ret += "00:00";
                        ret += ",";

                        // フレーム数
                        ret += "0";
                        ret += "\r\n";
                    }
                }
                CameraIDs = null;
            }
            catch(Exception e)
            {
                // On any exception the error is reported with the current event target IDs. The
                // method then returns null rather than a partly built string.
                uint[] CID = new uint[this.EventTargetCameraID.Count];
                for (int i = 0; i < CID.Length; i++)
                {
                    CID[i] = this.EventTargetCameraID[i];
                }
                setEventError(ErrorType.Exception, e.ToString(), CID, null);
                CameraIDs = null;
                ret = null;
            }
            return ret;
        }
        #endregion

        #region StartLive/StopLive

        /// <summary>
        /// ストリーミング開始、再生開始
        /// </summary>
        /// <param name="CameraIndex"></param>
        /// <returns>エラーコード（負の整数値）</returns>
        public int StartLive(uint CameraIndex)
        {
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<uint, int>(StartLive), CameraIndex);
            }
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.StartLive(" + CameraIndex.ToString() + ")");

            int ret = 0;
            uint AudioInID = 0;

            // Before a single-camera live starts, any multi-live registrations are torn down.
            // Their streams and audio are stopped only if the state is LIVE, but the list is
            // cleared either way. Their window procedures are restored before the list is cleared.
            if (0 < MonitorInfoList.Count)
            {
                //MonitorInfoListに登録されている場合
                for (int i = 0; i < MonitorInfoList.Count; i++)
                {
                    // The LIVE test is repeated for every entry. A failure to delete a stream is
                    // only reported and the loop carries on. A failure to stop audio returns at
                    // once, before the window procedures are restored and the list is cleared.
                    if (this.myState == StateType.LIVE)
                    {
                        //ストリーミング中なら停止する
                        ret = Library.EVAPI_StreamDelCamera(this.evHandle, MonitorInfoList[i].BaseInfo.CameraID);
                        if (ret < 0)
                        {
                            this.setEventError(ErrorType.GetCameraInfoError, "[EVAPI_StreamDelCamera]", new uint[] { MonitorInfoList[i].BaseInfo.CameraID }, null);
                        }

                        //ストリーミング中なら音声停止する
                        AudioInID = this.GetAudioInIDFromCameraID(MonitorInfoList[i].BaseInfo.CameraID);

                        if (0 < AudioInID)
                        {
                            ret = Library.EVAPI_RecvStream(this.evHandle, AudioInID, 0);
                            if (ret < 0)
                            {
                                return this.setEventError(ErrorType.SetAudioFrameError, ("[EVAPI_RecvStream(" + this.evHandle.ToString() + ", " + AudioInID.ToString() + ", 0)]"), null, null);
                            }
                        }
                    }
                }
                //WndProcを元に戻す
                for (int i = 0; i < MonitorInfoList.Count; i++)
                {
                    // Each registered window gets back the procedure that was saved when
                    // AddMonitorInfo hooked it.
                    UA.SetWindowLong(MonitorInfoList[i].BaseInfo.WindowHandle, UA.GWL_WNDPROC, MonitorInfoList[i].OriginalWndPorc);
                }
                //登録情報消去
                MonitorInfoList.Clear();
            }
            else
            {
                //MonitorInfoListに未登録
                if ((myState == StateType.LIVE) && (LiveCameraID != 0))
                {
                    //ストリーミング中なら音声停止する
                    AudioInID = this.GetAudioInIDFromCameraID(LiveCameraID);

                    if (0 < AudioInID)
                    {
                        ret = Library.EVAPI_RecvStream(this.evHandle, AudioInID, 0);
                        if (ret < 0)
                        {
                            return this.setEventError(ErrorType.SetAudioFrameError, ("[EVAPI_RecvStream(" + this.evHandle.ToString() + ", " + AudioInID.ToString() + ", 0)]"), null, null);
                        }
                    }
                }
            }

            // パラメータチェック
            if (evHandle == IntPtr.Zero)
            {
                // The open-handle check runs only after the teardown above, so that teardown
                // always happens even when the method then fails here.
                return this.setEventError(ErrorType.NotOpenedYet, "[StartLive]", null, null);
            }
            if (CheckCameraIndexRange(CameraIndex) != 0)
            {
                return this.setEventError(ErrorType.ParameterError, "index is out of range. (index:" + CameraIndex.ToString() + ")", null, null);
            }

            // カメラIDを取得
            uint CameraID = Library.EVAPI_GetCameraId(evHandle, CameraIndex);
            // 0xFFFFFFFF is the same failure marker that Search compares against uint.MaxValue.
            if (CameraID == 0xFFFFFFFF)
            {
                return this.setEventError(ErrorType.GetCameraIDError, "[StartLive]", new uint[] { 0 }, new int[] { (int)CameraIndex });
            }
            // From here on, events are targeted at this one camera only.
            EventTargetCameraID.Clear();
            EventTargetCameraID.Add(CameraID);

            // カメラの解像度を取得し保持する
            IntPtr WidthPtr = IntPtr.Zero;
            IntPtr HeightPtr = IntPtr.Zero;
            // Width and height come back in IntPtr slots and are narrowed with ToInt32 before
            // being stored for later use.
            ret = Library.EVAPI_GetCameraResolution(evHandle, CameraID, ref WidthPtr, ref HeightPtr);
            if (ret < 0)
            {
                return this.setEventError(ErrorType.GetCameraInfoError, "[EVAPI_GetCameraResolution]", new uint[] { 0 }, new int[] { (int)CameraIndex });
            }
            this.ResolutionWidth = WidthPtr.ToInt32();
            this.ResolutionHeight = HeightPtr.ToInt32();

            // ストリーミング処理
            this.LastLiveTime = 0;
            ret = Library.EVAPI_StreamCamera(evHandle, CameraID);
            if (ret < 0)
            {
                return this.setEventError(ErrorType.LiveStartError, "[EVAPI_StreamCamera]", new uint[] { CameraID }, new int[] { (int)CameraIndex });
            }

            // Audio is received only when AudioRcvEnable is exactly 1 and the camera has an audio
            // input. AudioOutSetup runs before receiving is switched on with flag 1.
            if (AudioRcvEnable == 1)
            {
                AudioInID = this.GetAudioInIDFromCameraID(CameraID);

                if (0 < AudioInID)
                {
                    AudioOutSetup(AudioInID);

                    ret = Library.EVAPI_RecvStream(this.evHandle, AudioInID, 1);
                    if (ret < 0)
                    {
                        return this.setEventError(ErrorType.SetAudioFrameError, ("[EVAPI_RecvStream(" + this.evHandle.ToString() + ", " + AudioInID.ToString() + ", 0)]"), null, null);
                    }
                }
            }

            // EvHandle状態確認
            ret = Library.EVAPI_Select(this.evHandle, 10);
            if (ret < 0)
            {
                return this.setEventError(ErrorType.LiveStartError, "[EVAPI_Select]", null, null);
            }

            // カメラIDを保持
            this.LiveCameraID = CameraID;

            // 状態遷移:LIVE再生中
            this.myStateChange(StateType.LIVE);

            return 0;
        }

        /// <summary>
        ///  ストリーミング終了、再生終了
        /// </summary>
        /// <returns>エラーコード（負の整数値）</returns>
        public int StopLive()
        {
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<int>(StopLive));
            }
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.StopLive()");

            // Returns whatever PlayControl returns when called with the arguments (1, 1).
            return (this.PlayControl(1, 1));
        }

        #endregion

        #region StartMultiLive/AddMonitorInfo/DelMonitorInfo/DelAllMonitorInfo/SetCurrentMonitor/GetMonitorInfo(Internal)

        /// <summary>
        /// マルチストリーミング開始、再生開始
        /// </summary>
        /// <returns>エラーコード（負の整数値）</returns>
        public int StartMultiLive()
        {
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<int>(StartMultiLive));
            }
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.StartMultiLive()");

            int ret = 0;

            // パラメータチェック
            if (evHandle == IntPtr.Zero)
            {
                return this.setEventError(ErrorType.NotOpenedYet, "[StartMultiLive]", null, null);
            }

            // At least one window must have been registered with AddMonitorInfo before multi-live
            // can start.
            if (this.MonitorInfoList.Count < 1)
            {
                return this.setEventError(ErrorType.ParameterError, "Not found MonitorInfo", null, null);
            }

            // イベント取得対象カメラIDをクリア
            EventTargetCameraID.Clear();

            // カメラの解像度を取得し保持する
            for (int i = 0; i < MonitorInfoList.Count; i++)
            {
                // The element is read into a local, updated and stored back. That is what makes
                // the change persist if MonitorInfoInternal is a value type. A resolution failure
                // returns before streaming, leaving earlier entries already updated.
                MonitorInfoInternal EachMonitorInfo = MonitorInfoList[i];
                ret = this.GetResolutionFromSetting(EachMonitorInfo.BaseInfo.CameraID, out EachMonitorInfo.BaseInfo.ResolutionWidth, out EachMonitorInfo.BaseInfo.ResolutionHeight);
                if (ret < 0)
                {
                    return ret;
                }
                MonitorInfoList[i] = EachMonitorInfo;
            }

            for (int i = 0; i < MonitorInfoList.Count; i++)
            {
                MonitorInfoInternal EachMonitorInfo = MonitorInfoList[i];
                // Every registration's LastLiveTime is reset before streaming starts.
                EachMonitorInfo.LastLiveTime = 0;
                MonitorInfoList[i] = EachMonitorInfo;
            }

            // マルチストリーミング処理
            uint[] CameraIDs = new uint[MonitorInfoList.Count];
            string CameraIDsStr = "";
            for (int i = 0; i < MonitorInfoList.Count; i++)
            {
                MonitorInfoInternal EachMonitorInfo = MonitorInfoList[i];
                CameraIDs[i] = EachMonitorInfo.BaseInfo.CameraID;
                CameraIDsStr += ("0x" + CameraIDs[i].ToString("X") + ", ");
            }
            Trace.WriteLine("EVAPI_StreamMultiCamera(" + evHandle.ToString() + ", [" + CameraIDsStr + "], " + CameraIDs.Length.ToString() + ")");
            ret = Library.EVAPI_StreamMultiCamera(evHandle, CameraIDs, (uint)CameraIDs.Length);
            if (ret < 0)
            {
                return this.setEventError(ErrorType.LiveStartError, "[EVAPI_StreamCamera]", CameraIDs, null);
            }

            // A window's audio is received only when both the global AudioRcvEnable and that
            // window's own AudioRcvEnable are 1.
            if (AudioRcvEnable == 1)
            {
                for (int i = 0; i < MonitorInfoList.Count; i++)
                {
                    MonitorInfoInternal EachMonitorInfo = MonitorInfoList[i];

                    if (EachMonitorInfo.BaseInfo.AudioRcvEnable == 1)
                    {
                        uint AudioInID = this.GetAudioInIDFromCameraID(EachMonitorInfo.BaseInfo.CameraID);

                        if (0 < AudioInID)
                        {
                            AudioOutSetup(AudioInID);

                            ret = Library.EVAPI_RecvStream(this.evHandle, AudioInID, 1);
                            if (ret < 0)
                            {
                                return this.setEventError(ErrorType.SetAudioFrameError, ("[EVAPI_RecvStream(" + this.evHandle.ToString() + ", " + AudioInID.ToString() + ", 1)]"), null, null);
                            }
                        }
                    }
                }
            }

            // EvHandle状態確認
            ret = Library.EVAPI_Select(this.evHandle, 10);
            // Only after the Select check passes does the state become LIVE.
            if (ret < 0)
            {
                return this.setEventError(ErrorType.LiveStartError, "[EVAPI_Select]", null, null);
            }

            // 状態遷移:LIVE再生中
            this.myStateChange(StateType.LIVE);

            return 0;
        }

        /// <summary>
        /// マルチストリーミング情報登録処理
        /// </summary>
        /// <param name="WindowHandle"></param>
        /// <param name="CameraIndex"></param>
        /// <returns>失敗した場合、処理に成功した場合:登録番号を返却</returns>
        public int AddMonitorInfo(IntPtr WindowHandle, uint CameraIndex)
        {
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<IntPtr, uint, int>(AddMonitorInfo), WindowHandle, CameraIndex);
            }
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.AddMonitorInfo(" + WindowHandle.ToString() + ", " + CameraIndex.ToString() + ")");

            int ret = 0;

            if (evHandle == IntPtr.Zero)
            {
                return this.setEventError(ErrorType.NotOpenedYet, "[AddMonitorInfo]", null, null);
            }
            if (CheckCameraIndexRange(CameraIndex) != 0)
            {
                return this.setEventError(ErrorType.ParameterError, "index is out of range. (index:" + CameraIndex.ToString() + ")", null, null);
            }
            uint CameraID = Library.EVAPI_GetCameraId(evHandle, CameraIndex);
            if (CameraID == 0xFFFFFFFF)
            {
                return this.setEventError(ErrorType.GetCameraIDError, "[AddMonitorInfo]", new uint[] { 0 }, new int[] { (int)CameraIndex });
            }

            // A window that is already registered is not hooked again. Its entry's camera is
            // replaced and its current position is returned. No streaming call is made for the new
            // camera in this case.
            for (int i = 0; i < MonitorInfoList.Count; i++)
            {
                //多重登録抑止
                if ((IntPtr)MonitorInfoList[i].BaseInfo.WindowHandle == WindowHandle)
                {
                    MonitorInfoInternal EachMonitorInfo = MonitorInfoList[i];
                    EachMonitorInfo.BaseInfo.CameraIndex = CameraIndex;
                    EachMonitorInfo.BaseInfo.CameraID = CameraID;

                    // The resolution is refreshed only while LIVE. Outside LIVE it is filled in
                    // when StartMultiLive runs.
                    if (myState == StateType.LIVE)
                    {
                        //ライブ中にAddされた場合、解像度を更新する。
                        ret = this.GetResolutionFromSetting(EachMonitorInfo.BaseInfo.CameraID, out EachMonitorInfo.BaseInfo.ResolutionWidth, out EachMonitorInfo.BaseInfo.ResolutionHeight);
                        if (ret < 0)
                        {
                            return ret;
                        }
                    }
                    MonitorInfoList[i] = EachMonitorInfo;
                    return i;
                }
            }

            //構造体準備
            MonitorInfoInternal NewMonitorInfo = new MonitorInfoInternal();
            NewMonitorInfo.BaseInfo.WindowHandle = WindowHandle;
            NewMonitorInfo.BaseInfo.CameraIndex = CameraIndex;
            NewMonitorInfo.BaseInfo.CameraID = CameraID;

            if (myState == StateType.LIVE)
            {
                //ライブ中にAddされた場合、解像度を更新する。
                ret = this.GetResolutionFromSetting(NewMonitorInfo.BaseInfo.CameraID, out NewMonitorInfo.BaseInfo.ResolutionWidth, out NewMonitorInfo.BaseInfo.ResolutionHeight);
                if (ret < 0)
                {
                    return ret;
                }
            }

            //Windowの強制更新メッセージをフックして、データ表示のリフレッシュに使用する
            NewMonitorInfo.NewWndPorc = new UA.WndProcDelegate(RegisteredMonitorWndProc);
            // SetWindowLong returns the window's previous procedure. That value is stored so that
            // every removal path can restore it.
            NewMonitorInfo.OriginalWndPorc = UA.SetWindowLong(NewMonitorInfo.BaseInfo.WindowHandle, UA.GWL_WNDPROC, NewMonitorInfo.NewWndPorc);

            //情報登録
            MonitorInfoList.Add(NewMonitorInfo);

            //戻り値
            int Ret = (MonitorInfoList.Count - 1);

            //LIVE中にAddされた場合、StreamAddCameraを呼び出す
            if (myState == StateType.LIVE)
            {
                Trace.WriteLine("EVAPI_StreamAddCamera(" + evHandle.ToString() + ", 0x" + CameraID.ToString("X") + ")");

                // While LIVE, the new camera is added to the running stream. If this fails, the
                // entry stays registered and hooked, but the error code is returned.
                ret = Library.EVAPI_StreamAddCamera(evHandle, NewMonitorInfo.BaseInfo.CameraID);
                if (ret < 0)
                {
                    return this.setEventError(ErrorType.GetCameraInfoError, "[EVAPI_StreamAddCamera]", new uint[] { NewMonitorInfo.BaseInfo.CameraID }, null);
                }
            }

            //表示モニター情報更新
            CurrentMonitorCheck();

            return Ret;
        }

        /// <summary>
        /// マルチストリーミング情報破棄処理
        /// </summary>
        /// <param name="WindowHandle"></param>
        /// <returns></returns>
        public int DelMonitorInfo(IntPtr WindowHandle)
        {
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<IntPtr, int>(DelMonitorInfo), WindowHandle);
            }
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.DelMonitorInfo(" + WindowHandle.ToString() + ")");

            int ret = 0;

            //登録情報の検索
            int MonitorInfoListIndex = -1;
            // The first entry with a matching window handle is used; an unknown handle is a
            // parameter error.
            for (int i = 0; i < MonitorInfoList.Count; i++)
            {
                if (WindowHandle == (IntPtr)MonitorInfoList[i].BaseInfo.WindowHandle)
                {
                    MonitorInfoListIndex = i;
                    break;
                }
            }
            if (MonitorInfoListIndex < 0)
            {
                return this.setEventError(ErrorType.ParameterError, "Specified WindowHandle is not registered.", null, null);
            }

            //LIVE中の場合、処理を行う。
            if (this.myState == StateType.LIVE)
            {
                //ライブ中の場合、同じカメラの登録で他にハンドルが無いことを確認する。
                bool ContinueTargetCamera = false;
                // While LIVE, the stream for the removed entry's camera is stopped only if no
                // other registration uses the same camera ID. For example, if W1 and W2 both show
                // camera 0x10, removing W1 leaves the stream running.
                for (int i = 0; i < MonitorInfoList.Count; i++)
                {
                    if (MonitorInfoListIndex != i)
                    {
                        if (MonitorInfoList[i].BaseInfo.CameraID == MonitorInfoList[MonitorInfoListIndex].BaseInfo.CameraID)
                        {
                            ContinueTargetCamera = true;
                            break;
                        }
                    }
                }
                if (ContinueTargetCamera == false)
                {
                    //DelCameraを呼び出す
                    Trace.WriteLine("EVAPI_StreamDelCamera(" + evHandle.ToString() + ", 0x" + MonitorInfoList[MonitorInfoListIndex].BaseInfo.CameraID.ToString("X") + ")");

                    ret = Library.EVAPI_StreamDelCamera(this.evHandle, MonitorInfoList[MonitorInfoListIndex].BaseInfo.CameraID);
                    // Stream and audio failures here are only reported; removal still goes ahead.
                    if (ret < 0)
                    {
                        this.setEventError(ErrorType.GetCameraInfoError, "[EVAPI_StreamDelCamera]", new uint[] { MonitorInfoList[MonitorInfoListIndex].BaseInfo.CameraID }, null);
                    }

                    //ストリーミング中なら音声も止める
                    uint AudioInID = this.GetAudioInIDFromCameraID(MonitorInfoList[MonitorInfoListIndex].BaseInfo.CameraID);

                    if (0 < AudioInID)
                    {
                        ret = Library.EVAPI_RecvStream(this.evHandle, AudioInID, 0);
                        if (ret < 0)
                        {
                            this.setEventError(ErrorType.SetAudioFrameError, ("[EVAPI_RecvStream(" + this.evHandle.ToString() + ", " + AudioInID.ToString() + ", 0)]"), null, null);
                        }
                    }
                }

                //最後の監視登録情報を削除したら再生を止める
                if (MonitorInfoList.Count < 2)
                {
                    this.myStateChange(StateType.NO_OPERATION);
                }
            }

            //WndProcを元に戻す
            UA.SetWindowLong(MonitorInfoList[MonitorInfoListIndex].BaseInfo.WindowHandle, UA.GWL_WNDPROC, MonitorInfoList[MonitorInfoListIndex].OriginalWndPorc);

            //情報削除
            MonitorInfoList.RemoveAt(MonitorInfoListIndex);

            //表示モニター情報更新
            CurrentMonitorCheck();
            return 0;
        }

        /// <summary>
        /// マルチストリーミング情報登録全削除処理
        /// </summary>
        /// <returns></returns>
        public int DelAllMonitorInfo()
        {
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<int>(DelAllMonitorInfo));
            }
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.DelAllMonitorInfo()");

            int ret = 0;

            // Unlike DelMonitorInfo, this deletes the stream for every entry, even when several
            // entries share a camera ID. Failures are only reported.
            if (this.myState == StateType.LIVE)
            {
                //ライブ中の場合、DelCameraを呼び出す
                for (int i = 0; i < MonitorInfoList.Count; i++)
                {
                    ret = Library.EVAPI_StreamDelCamera(this.evHandle, MonitorInfoList[i].BaseInfo.CameraID);
                    if (ret < 0)
                    {
                        this.setEventError(ErrorType.GetCameraInfoError, "[EVAPI_StreamDelCamera]", new uint[] { MonitorInfoList[i].BaseInfo.CameraID }, null);
                    }

                    //ストリーミング中なら音声も止める
                    uint AudioInID = this.GetAudioInIDFromCameraID(MonitorInfoList[i].BaseInfo.CameraID);

                    if (0 < AudioInID)
                    {
                        ret = Library.EVAPI_RecvStream(this.evHandle, AudioInID, 0);
                        if (ret < 0)
                        {
                            this.setEventError(ErrorType.SetAudioFrameError, ("[EVAPI_RecvStream(" + this.evHandle.ToString() + ", " + AudioInID.ToString() + ", 0)]"), null, null);
                        }
                    }
                }
            }

            //WndProcを元に戻す
            for (int i = 0; i < MonitorInfoList.Count; i++)
            {
                // Every hooked window gets its saved procedure back, whatever the state.
                UA.SetWindowLong(MonitorInfoList[i].BaseInfo.WindowHandle, UA.GWL_WNDPROC, MonitorInfoList[i].OriginalWndPorc);
            }

            //LIVE中は再生を止める
            if (this.myState == StateType.LIVE)
            {
                this.myStateChange(StateType.NO_OPERATION);
            }

            //情報削除
            MonitorInfoList.Clear();

            return 0;
        }

        /// <summary>
        /// マルチストリーミング情報設定処理
        /// </summary>
        /// <param name="WindowHandle"></param>
        /// <returns></returns>
        public int SetCurrentMonitor(IntPtr WindowHandle)
        {
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<IntPtr, int>(SetCurrentMonitor), WindowHandle);
            }
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.SetCurrentMonitor(" + WindowHandle.ToString() + ")");

            int ret = -1;

            // The handle is first checked for registration; an unregistered handle changes nothing
            // and returns a parameter error.
            for (int i = 0; i < MonitorInfoList.Count; i++)
            {
                if ((IntPtr)MonitorInfoList[i].BaseInfo.WindowHandle == WindowHandle)
                {
                    ret = i;
                    break;
                }
            }
            if (ret < 0)
            {
                return this.setEventError(ErrorType.ParameterError, "Specified WindowHandle is not registered.", null, null);
            }

            // Current is set on the entry with the matching handle and cleared on all others.
            // Registrations are unique per window, so exactly one entry ends up current.
            for (int i = 0; i < MonitorInfoList.Count; i++)
            {
                MonitorInfoInternal EachMonitorInfo = MonitorInfoList[i];
                if ((IntPtr)EachMonitorInfo.BaseInfo.WindowHandle == WindowHandle)
                {
                    EachMonitorInfo.BaseInfo.Current = true;
                }
                else
                {
                    EachMonitorInfo.BaseInfo.Current = false;
                }
                MonitorInfoList[i] = EachMonitorInfo;
            }

            //表示モニター情報更新
            CurrentMonitorCheck();
            return 0;
        }

        /// <summary>
        /// マルチストリーミング情報取得処理
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public MonitorInfo GetMonitorInfo(int Index)
        {
            if (this.InvokeRequired)
            {
                return (MonitorInfo)this.Invoke(new Func<int, MonitorInfo>(GetMonitorInfo), Index);
            }
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetMonitorInfo(" + Index.ToString() + ")");

            // An out-of-range index reports an error and returns a default MonitorInfo. Otherwise
            // it returns the entry's BaseInfo.
            MonitorInfo ret = new MonitorInfo();
            if ((0 <= Index) && (Index < MonitorInfoList.Count))
            {
                ret = MonitorInfoList[Index].BaseInfo;
            }
            else
            {
                this.setEventError(ErrorType.ParameterError, "index is out of range. (index:" + Index.ToString() + ")", null, null);
            }
            return ret;
        }
        #endregion

        #region GetMonitorInfoNum

        /// <summary>
        /// マルチストリーミング情報要素数取得
        /// </summary>
        /// <returns></returns>
        public int GetMonitorInfoNum()
        {
            if (this.InvokeRequired)
            {
                return (int)this.Invoke(new Func<int>(GetMonitorInfoNum));
            }
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.GetMonitorInfoNum()");

            // Valid indexes for GetMonitorInfo run from 0 to this count minus 1.
            return MonitorInfoList.Count;
        }
        #endregion

    }
}
