/*
 * Adapts a native event-driven camera library to a WinForms control. It declares the value types
 * that carry monitor, search and recording data, and the helpers that check indexes, choose
 * playback intervals, combine recording ranges and drive audio output. The single entry point
 * `callback` receives every library event. It routes the event to a per-type handler, then always
 * reports it as a user alarm through `setEventAlarm`. Handlers run inside the library's call. They
 * only draw, record payloads or update flags, and they hand further work to the control's window
 * through posted messages in the WM_USER range (1024 and up). Shared state such as
 * `MonitorInfoList`, `StoredPayload`, `StoredAudioPayload` and the search flags is read and
 * written by both the callbacks and the helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Linq;
using UA = AsmASCIIUnmanagedAPI;

namespace CALRIVEX.Lib.EvApi
{
    /// <summary>
    /// ユーザインターフェイスクラス
    /// </summary>
    public partial class UserEvAPI : UserControl
    {
        
        # region 内部クラス

        /// <summary>
        /// Mouse click details: the button/modifier word, the shift state and the client
        /// coordinates of the click.
        /// </summary>
        private struct ClickInfo
        {
            public short button;     // フラグ
            public short shift;      // シフト
            public int x;            // X座標
            public int y;            // Y座標
        }

        /// <summary>
        /// 日時情報(開始時刻～終了時刻)
        /// </summary>
        public struct DataInfo
        {
            /// <summary>
            /// Start of the range in integer units. `CombineContinuousRecored` reserves -1 for "no
            /// range yet", so real ranges are expected to be non-negative.
            /// </summary>
            public int start;
            /// <summary>
            /// End of the range. `CombineContinuousRecored` treats a next range starting at `end`
            /// or `end + 1` as continuous with this one.
            /// </summary>
            public int end;
        }

        /// <summary>
        /// Private delegate signatures for list intersection, PTZ, preset, search and select
        /// operations; results come back through the `ref` list parameters and the int return.
        /// </summary>
        private delegate int DelegateIntersectVideoAudioList(List<DataInfo> list1, List<DataInfo> list2, ref List<DataInfo> listnew);
        private delegate int DelegatePanTilt(uint CameraIndex, int dir, int speed);
        private delegate int DelegatePresetReg(uint CameraIndex, uint presetNo);
        private delegate int DelegatePresetSet(uint CameraIndex, uint presetNo);
        private delegate int DelegateSearchVideoAudioList(uint CameraIndex, string start, string end, uint flag, ref List<DataInfo> vList, ref List<DataInfo> aList);
        private delegate int DelegateZoom(uint CameraIndex, int dir);
        private delegate int Delegatesearch(uint[] CameraIDs, DateTime start, DateTime end, uint type, ref List<MetaData> list);
        private delegate int EVAPISelectDelegate(uint Timeout);

        /// <summary>
        /// エラータイプ
        /// </summary>
        public enum ErrorType
        {
            /// <summary>
            /// Zero is success and every failure is negative, so callers can test results with
            /// `&lt; 0`.
            /// </summary>
            Success = 0,
            ParameterError = -1,            /// 引数が正しくない
            DllNotFound = -2,               /// dllが見つからない
            OpenError = -3,                 /// EvAPIのオープン失敗
            AlreadyOpened = -4,             /// EvAPIすでにオープン済み
            NotOpenedYet = -5,              /// EvAPIまだオープンしていない
            APIError = -6,                  /// EvAPI関数エラー
            WindowError = -7,               /// ウィンドウハンドルが不正
            LoginFailed = -8,               /// サーバーへのログインに失敗
            GetDeviceInfoError = -9,        /// デバイス情報取得失敗
            GetDeviceIDError = -10,         /// デバイスID取得失敗
            GetCameraInfoError = -11,       /// カメラ情報取得失敗
            GetCameraIDError = -12,         /// カメラID取得失敗
            ServerDisconnect = -13,         /// サーバー切断
            ServerStorageAlarm = -15,       /// サーバー記録容量アラーム
            LiveStartError = -16,           /// ライブ開始失敗
            ServerConfigNotification = -17, /// サーバー設定通知失敗
            DirectoryNotExist = -18,        /// 指定されたディレクトリが存在しない
            DownloadError = -19,            /// 録画ダウンロードエラー
            GetAudioIDError = -20,          /// 音声ID取得失敗
            GetAudioInfoError = -21,        /// 音声情報取得失敗
            GetRecvStreamError = -22,       /// リアルタイム音声フレーム取得の設定エラー
            GetAudioDataError = -23,        /// リアルタイム音声IDエラー
            SetAudioFrameError = -24,       /// リアルタイム音声フレームの設定エラー
            Exception = -100                /// 例外
        }

        /// <summary>
        /// Integer switch for enabling (1) or disabling (0) event delivery.
        /// </summary>
        private enum EventEnable
        {
            Disable = 0,
            Enable = 1
        }

        /// <summary>
        /// メタデータ
        /// </summary>
        private struct MetaData
        {
            /// <summary>
            /// Field-for-field copy of the library payload built in `EVAPICBMetaDataSearch`,
            /// including the reserved words, so no payload information is dropped.
            /// </summary>
            public uint camera;
            /// <summary>
            /// Start time in the same unit as `time_end`. `GetMetaDataIndex` divides a millisecond
            /// time by 1000 before comparing against these two fields.
            /// </summary>
            public int time;
            public ushort ms;
            public byte type;
            public byte flags;
            public uint trigger;
            /// <summary>
            /// End of the entry's span. `GetMetaDataIndex` treats `time..time_end` as an inclusive
            /// range.
            /// </summary>
            public int time_end;
            public ushort ms_end;
            public ushort reserved2_1;
            public ushort reserved2_2;
            public ushort reserved2_3;
            public ushort reserved2_4;
            public ushort reserved2_5;
        }

        /// <summary>
        /// モニタ情報
        /// </summary>
        public struct MonitorInfo
        {
            /// ウィンドウハンドル
            public IntPtr WindowHandle;

            /// カメラインデックス
            public uint CameraIndex;

            /// カメラID
            public uint CameraID;

            /// カレントモニタかどうか(操作はこのモニタに対してのみ)
            public bool Current;

            /// フレーム時間
            public string FrameTime;

            /// ライブ映像描画エリアサイズ(縦)
            public int ResolutionHeight;
            /// ライブ映像描画エリアサイズ(横)
            public int ResolutionWidth;

            /// 描画サイズ計算に使った座標(横)
            public int PicturePosTopX;
            /// 描画サイズ計算に使った座標(縦)
            public int PicturePosTopY;
            /// 描画サイズ計算に使った座標(横)
            public int PicturePosBottomX;
            /// 描画サイズ計算に使った座標(縦)
            public int PicturePosBottomY;

            /// ライブ映像高速モード
            public int FastLiveMode;
            /// リアルタイム音声の受信フラグ 0:受信しない 1:受信する
            public int AudioRcvEnable;
        }

        /// <summary>
        /// 内部モニタ情報
        /// </summary>
        private struct MonitorInfoInternal
        {
            /// <summary>
            /// Public description of the monitor. It is copied out of the list, modified and
            /// written back, because `List&lt;T&gt;` returns struct copies.
            /// </summary>
            public MonitorInfo BaseInfo;
            /// <summary>
            /// Time of the last frame drawn on this monitor, in milliseconds (`time * 1000 + ms`).
            /// Zero means none yet, which disables the one-second throttle in `EVAPICBLive`.
            /// </summary>
            public Int64 LastLiveTime;
            /// <summary>
            /// Replacement window procedure for this monitor. Keeping the delegate in this struct
            /// keeps it referenced while the entry stays in `MonitorInfoList`.
            /// </summary>
            public UA.WndProcDelegate NewWndPorc;
            /// <summary>
            /// Window procedure pointer that was in place before the replacement, kept so it can be
            /// referenced later.
            /// </summary>
            public IntPtr OriginalWndPorc;
        }
        private enum PayloadFlagsType : byte
        {
            /// <summary>
            /// Values of the payload `flags` byte. Motion and Alarm use distinct bits, so both can
            /// be present in one byte.
            /// </summary>
            Normal = 0,            /// 通常
            Motion = 0x80,         /// Motion発生
            Alarm = 0x40           /// Alarm発生
        }

        # endregion

        /// <summary>
        /// 方向タイプ
        /// </summary>
        private enum DirectionType
        {
            /// <summary>
            /// The code elsewhere compares `Direction` with 0 for forward. `FORWARD` and `REVERSE`
            /// are aliases with the same numeric values as `Normal` and `Reverse`.
            /// </summary>
            Normal = 0,
            Reverse = 1,
            FORWARD = Normal,
            REVERSE = Reverse
        }

        /// <summary>
        /// マウスボタンの種類
        /// </summary>
        private enum MouseButton : short
        {
            /// <summary>
            /// The values equal the Win32 `MK_*` key-state bits, so they can be combined and tested
            /// with bitwise AND.
            /// </summary>
            MK_LBUTTON = 1,
            MK_RBUTTON = 2,
            MK_SHIFT = 4,   // SHIFT
            MK_CONTROL = 8, // CTRL
            MK_MBUTTON = 16,
            MK_XBUTTON1 = 32,
            MK_XBUTTON2 = 64
        }

        // PTZコントロール
        public enum PTZControl
        {
            /// <summary>
            /// Stop is 0. The remaining members number up from it in pan, tilt, then zoom order.
            /// </summary>
            Stop = 0,       // ストップ
            PanLeft,        // パンLEFT
            PanRight,       // パンRIGHT
            TiltDown,       // チルトDOWN
            TiltUp,         // チルトUP
            ZoomOut,        // ズームOUT
            ZoomIn          // ズームIN
        }

        /// <summary>
        /// EvAPIのパラメータ種別をユーザアラーム種別に変換
        /// </summary>
        private AlarmType.UserAlarm ConvertToUserAlarm(EVAPI_ParamType paramtype)
        {
            // Starts as `Invalid`, so any parameter type not listed in the switch is reported as
            // `Invalid` rather than failing.
            AlarmType.UserAlarm alarm = AlarmType.UserAlarm.Invalid;
            switch (paramtype)
            {
                case EVAPI_ParamType.Invalid: alarm = AlarmType.UserAlarm.Invalid; break;
                case EVAPI_ParamType.Discover: alarm = AlarmType.UserAlarm.Discover; break;
                case EVAPI_ParamType.Login: alarm = AlarmType.UserAlarm.Login; break;
                case EVAPI_ParamType.Config: alarm = AlarmType.UserAlarm.Config; break;
                case EVAPI_ParamType.Status: alarm = AlarmType.UserAlarm.Status; break;
                case EVAPI_ParamType.VideoLoss: alarm = AlarmType.UserAlarm.VideoLoss; break;
                case EVAPI_ParamType.Motion: alarm = AlarmType.UserAlarm.Motion; break;
                case EVAPI_ParamType.Connected: alarm = AlarmType.UserAlarm.Connected; break;
                case EVAPI_ParamType.LiveVideo: alarm = AlarmType.UserAlarm.LiveVideo; break;
                case EVAPI_ParamType.StoredVideo: alarm = AlarmType.UserAlarm.StoredVideo; break;
                case EVAPI_ParamType.SoftTrigger: alarm = AlarmType.UserAlarm.SoftTrigger; break;
                case EVAPI_ParamType.InputTrigger: alarm = AlarmType.UserAlarm.InputTrigger; break;
                case EVAPI_ParamType.Display: alarm = AlarmType.UserAlarm.Display; break;
                case EVAPI_ParamType.SearchComplete: alarm = AlarmType.UserAlarm.SearchComplete; break;
                case EVAPI_ParamType.Temperature: alarm = AlarmType.UserAlarm.Temperature; break;
                case EVAPI_ParamType.License: alarm = AlarmType.UserAlarm.License; break;
                case EVAPI_ParamType.DeviceFail: alarm = AlarmType.UserAlarm.DeviceFail; break;
                case EVAPI_ParamType.StorageAlarm: alarm = AlarmType.UserAlarm.StorageAlarm; break;
                case EVAPI_ParamType.DeviceButton: alarm = AlarmType.UserAlarm.DeviceButton; break;
                case EVAPI_ParamType.LicensePacket: alarm = AlarmType.UserAlarm.LicensePacket; break;
                case EVAPI_ParamType.CoreThrottling: alarm = AlarmType.UserAlarm.CoreThrottling; break;
                case EVAPI_ParamType.DeviceFanFail: alarm = AlarmType.UserAlarm.DeviceFanFail; break;
                case EVAPI_ParamType.SysMgmt: alarm = AlarmType.UserAlarm.SysMgmt; break;
                case EVAPI_ParamType.UpdateStatus: alarm = AlarmType.UserAlarm.UpdateStatus; break;
                case EVAPI_ParamType.MetaDataSearch: alarm = AlarmType.UserAlarm.MetaDataSearch; break;
                case EVAPI_ParamType.SoftTriggerSearch: alarm = AlarmType.UserAlarm.SoftTriggerSearch; break;
                case EVAPI_ParamType.InputTriggerSearch: alarm = AlarmType.UserAlarm.InputTriggerSearch; break;
                case EVAPI_ParamType.ArchiveAlarm: alarm = AlarmType.UserAlarm.ArchiveAlarm; break;
                case EVAPI_ParamType.SensorAlarm: alarm = AlarmType.UserAlarm.SensorAlarm; break;
                case EVAPI_ParamType.SensorChange: alarm = AlarmType.UserAlarm.SensorChange; break;
                case EVAPI_ParamType.ArchiveChange: alarm = AlarmType.UserAlarm.ArchiveChange; break;
                case EVAPI_ParamType.ArchiveTaskAlarm: alarm = AlarmType.UserAlarm.ArchiveTaskAlarm; break;
                case EVAPI_ParamType.LiveAudio: alarm = AlarmType.UserAlarm.LiveAudio; break;
                case EVAPI_ParamType.SearchResponse: alarm = AlarmType.UserAlarm.SearchResponse; break;
                case EVAPI_ParamType.StoredAudio: alarm = AlarmType.UserAlarm.StoredAudio; break;
                case EVAPI_ParamType.LiveSerial: alarm = AlarmType.UserAlarm.LiveSerial; break;
                case EVAPI_ParamType.SerialKeyword: alarm = AlarmType.UserAlarm.SerialKeyword; break;
                case EVAPI_ParamType.ContentAgeAlarm: alarm = AlarmType.UserAlarm.ContentAgeAlarm; break;
                case EVAPI_ParamType.StoredSerial: alarm = AlarmType.UserAlarm.StoredSerial; break;
                case EVAPI_ParamType.SoftTriggerCreated: alarm = AlarmType.UserAlarm.SoftTriggerCreated; break;
                case EVAPI_ParamType.BinaryData: alarm = AlarmType.UserAlarm.BinaryData; break;
                case EVAPI_ParamType.AuditData: alarm = AlarmType.UserAlarm.AuditData; break;
                case EVAPI_ParamType.TimeTrigger: alarm = AlarmType.UserAlarm.TimeTrigger; break;
                case EVAPI_ParamType.TimeTriggerCreated: alarm = AlarmType.UserAlarm.TimeTriggerCreated; break;
                case EVAPI_ParamType.TimeTriggerUpdated: alarm = AlarmType.UserAlarm.TimeTriggerUpdated; break;
                case EVAPI_ParamType.TimeTriggerDeleted: alarm = AlarmType.UserAlarm.TimeTriggerDeleted; break;
                case EVAPI_ParamType.SettingsExport: alarm = AlarmType.UserAlarm.SettingsExport; break;
                case EVAPI_ParamType.SpaceLimitReached: alarm = AlarmType.UserAlarm.SpaceLimitReached; break;
                case EVAPI_ParamType.StorageAge: alarm = AlarmType.UserAlarm.StorageAge; break;
                case EVAPI_ParamType.EventLink: alarm = AlarmType.UserAlarm.EventLink; break;
            }
            return alarm;
        }

        /// <summary>
        /// 再生時の検索間隔を取得
        /// </summary>
        private int GetPlaySearchInterval(int direction, int speed, bool frameoperation = false)
        {
            // Frame stepping ignores speed and only picks the forward or reverse frame interval.
            if (frameoperation)
            {
                return (direction == 0) ? FramePlaySearchInterval : FrameRevPlaySearchInterval;
            }
            // Direction 0 is forward and any other value is reverse. Speed 1 selects the normal
            // interval and any other speed selects the high-speed one, e.g. direction 1 with speed
            // 4 yields `HispeedRevPlaySearchInterval`.
            if (direction == 0)
            {
                return (speed == 1) ? PlaySearchInterval : HispeedPlaySearchInterval;
            }
            return (speed == 1) ? RevPlaySearchInterval : HispeedRevPlaySearchInterval;
        }

        /// <summary>
        /// 再生時のキャッシュ間隔を取得
        /// </summary>
        private int GetPlayCacheInterval(int direction, int speed, bool frameoperation = false)
        {
            // Same selection rules as `GetPlaySearchInterval`, applied to the cache-interval
            // settings.
            if (frameoperation)
            {
                return (direction == 0) ? FramePlayCacheInterval : FrameRevPlayCacheInterval;
            }
            if (direction == 0)
            {
                return (speed == 1) ? PlayCacheInterval : HispeedPlayCacheInterval;
            }
            return (speed == 1) ? RevPlayCacheInterval : HispeedRevPlayCacheInterval;
        }

        /// <summary>
        /// ダミー検索
        /// </summary>
        private int DummySearch()
        {
            Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.DummySearch");
            int ret = 0;
            // Raised before the search so that a search-complete callback triggered by it is
            // consumed by `EVAPICBSearchComplete` instead of posting message 1024.
            NoSendMessageSearchComplete = true;
            // Switches the library to blocking mode (0) for the search call; nonblocking mode (1)
            // is restored afterwards.
            ret = Library.EVAPI_SetNonBlocking(evHandle, 0);

            // Defaults to the camera at index 0. A pending `CancelSearchID` is used instead only
            // when `CameraID2Index` still finds that camera.
            uint cameraID = Library.EVAPI_GetCameraId(evHandle, 0);
            if (CancelSearchID != 0 && 0 <= CameraID2Index(CancelSearchID))
            {
                cameraID = CancelSearchID;
            }

            uint[] cameraIDs = new uint[] { cameraID };
            // One camera, with both time arguments 0.
            ret = Library.EVAPI_SearchMetaData(evHandle, cameraIDs, 1, 0, 0);
            if (ret < 0)
            {
                // On failure the flag stays raised and the library is left in blocking mode, and
                // the error code from `setEventError` is returned.
                return setEventError(ErrorType.APIError, "[EVAPI_SearchMetaData]", cameraIDs, null);
            }

            ret = Library.EVAPI_SetNonBlocking(evHandle, 1);
            // Polls the library ten times with a timeout of 10. The flag is raised before each
            // poll, because `EVAPICBSearchComplete` clears it after consuming one completion, and
            // it is lowered again after the poll.
            for (int i = 0; i < 10; i++)
            {
                NoSendMessageSearchComplete = true;
                Library.EVAPI_Select(evHandle, 10);
                NoSendMessageSearchComplete = false;
            }
            return 0;
        }

        /// <summary>
        /// 指定時刻を含むメタデータのインデックスを取得
        /// </summary>
        private bool GetMetaDataIndex(long time, ref int idx, int direction)
        {
            long start = 0;
            long end = 0;
            // Converts the millisecond argument to the scale of the metadata `time`/`time_end`
            // fields, e.g. 125000 becomes 125.
            time /= 1000;

            // An out-of-range hint restarts the scan at the first entry for forward or the last
            // entry for reverse. With an empty list this gives 0 or -1, the loop does not run, and
            // the method returns false.
            if (idx < 0 || metaDataList.Count <= idx)
            {
                idx = (direction == 0) ? 0 : metaDataList.Count - 1;
            }

            // The forward scan relies on entries being in ascending start order. It stops at the
            // first entry that starts after `time`, leaving `idx` there as the next candidate.
            if (direction == 0)
            {
                for (int i = idx; i < metaDataList.Count; i++)
                {
                    start = metaDataList[i].time;
                    end = metaDataList[i].time_end;
                    idx = i;
                    if (start > time)
                    {
                        break;
                    }
                    // Hit when `start <= time <= end`. Example with entries [100..110] and
                    // [120..130]: time 125 skips entry 0 and returns true with idx 1, while time
                    // 115 breaks at entry 1 and returns false with idx 1.
                    if (time <= end)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // The reverse scan walks down and stops at the first entry that ends before
                // `time`, leaving `idx` on that entry.
                for (int i = idx; 0 <= i && i < metaDataList.Count; i--)
                {
                    start = metaDataList[i].time;
                    end = metaDataList[i].time_end;
                    idx = i;
                    if (time > end)
                    {
                        break;
                    }
                    if (start <= time)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// カメラインデックスの範囲チェック
        /// </summary>
        private int CheckCameraIndexRange(uint index)
        {
            // Returns -1 when the index is at or beyond the camera count, so every index fails
            // when there are no cameras.
            uint numCameras = Library.EVAPI_NumCameras(evHandle);
            if (numCameras <= index)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// デバイスインデックスの範囲チェック
        /// </summary>
        private int CheckDeviceIndexRange(uint index)
        {
            uint numDevices = Library.EVAPI_NumDevices(evHandle);
            if (numDevices <= index)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// 音声インデックスの範囲チェック
        /// </summary>
        private int CheckAudioIndexRange(uint deviceindex, uint audioindex)
        {
            // The device index is checked first, because the audio count is queried per device ID.
            uint numDevices = Library.EVAPI_NumDevices(evHandle);
            if (numDevices <= deviceindex)
            {
                return -1;
            }
            uint deviceID = Library.EVAPI_GetDeviceId(evHandle, deviceindex);
            uint numAudios = Library.EVAPI_NumAudios(evHandle, (int)deviceID);
            if (numAudios <= audioindex)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// カレントモニタが1つだけになるように調整
        /// </summary>
        private int CurrentMonitorCheck()
        {
            // Keeps only the first monitor marked current and clears the flag on later ones. If
            // none is marked, the first monitor is made current. An empty list is left unchanged.
            if (0 < MonitorInfoList.Count)
            {
                int currentCount = 0;
                for (int i = 0; i < MonitorInfoList.Count; i++)
                {
                    if (MonitorInfoList[i].BaseInfo.Current)
                    {
                        currentCount++;
                        if (1 < currentCount)
                        {
                            MonitorInfoInternal info = MonitorInfoList[i];
                            info.BaseInfo.Current = false;
                            MonitorInfoList[i] = info;
                        }
                    }
                }
                if (currentCount == 0)
                {
                    MonitorInfoInternal first = MonitorInfoList[0];
                    first.BaseInfo.Current = true;
                    MonitorInfoList[0] = first;
                }
            }
            return 0;
        }

        /// <summary>
        /// カメラIDから音声入力IDを取得
        /// </summary>
        private uint GetAudioInIDFromCameraID(uint CameraID)
        {
            uint audioID = 0;
            int ret = 0;
            uint deviceID = Library.EVAPI_GetCamerasDeviceId(evHandle, CameraID);
            uint numAudios = Library.EVAPI_NumAudios(evHandle, (int)deviceID);
            // A return value of 0 means "no suitable audio input", both when the device has no
            // audio and when a query fails.
            if (numAudios == 0)
            {
                return 0;
            }

            bool found = false;
            EVAPI_AudioStream stream = new EVAPI_AudioStream();
            // The size field of the struct is filled in before each `EVAPI_GetAudioInfo` call, and
            // the same struct is reused for every stream.
            stream.cb = (uint)Marshal.SizeOf(stream);
            stream.cbName = 0;

            for (int i = 0; i < numAudios; i++)
            {
                audioID = Library.EVAPI_GetAudioId(evHandle, (int)deviceID, (uint)i);
                if (audioID == 0)
                {
                    setEventError(ErrorType.GetAudioIDError, "[EVAPI_GetAudioId(" + evHandle.ToString() + ", " + deviceID.ToString() + ", " + i.ToString() + ")]", null, null);
                    return 0;
                }
                ret = Library.EVAPI_GetAudioInfo(evHandle, audioID, ref stream);
                if (ret < 0)
                {
                    setEventError(ErrorType.GetAudioInfoError, "[EVAPI_GetAudioInfo(" + evHandle.ToString() + ", " + audioID.ToString() + ", EVAPI_AudioStream)]", null, null);
                    return 0;
                }
                // Picks the first stream whose `type` has both bit 1 and bit 2 set. If none match,
                // `found` stays false and 0 is returned.
                if ((stream.type & 1) != 0 && (stream.type & 2) != 0)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                return 0;
            }
            return audioID;
        }

        /// <summary>
        /// 音声出力の準備
        /// </summary>
        private int AudioOutSetup(uint audioID)
        {
            int ret = 0;
            // Output is stopped before reconfiguring. If the info query fails, output stays
            // stopped and the negative library code is returned.
            AudioOutStop();

            EVAPI_AudioStream stream = new EVAPI_AudioStream();
            stream.cb = (uint)Marshal.SizeOf(stream);
            stream.cbName = 0;
            ret = Library.EVAPI_GetAudioInfo(evHandle, audioID, ref stream);
            if (ret < 0)
            {
                return ret;
            }
            // The output device is configured with the stream's sample rate `hz`, then the current
            // volume is applied, which also re-aligns the buffer position.
            AudioOut.SetupAudio(stream.hz);
            AudioOutVolueUpdate();
            return ret;
        }

        /// <summary>
        /// 音声出力の停止
        /// </summary>
        private int AudioOutStop()
        {
            int ret = 0;
            AudioOut.StopAudio();
            return ret;
        }

        /// <summary>
        /// 音声出力バッファのリセット
        /// </summary>
        private int AudioOutResetBuff()
        {
            int ret = 0;
            AudioOut.ResetAudio();

            // After clearing the output, searches backward from the last played frame for the
            // latest stored audio frame that lies before `PlayingTime`. If none is found, or there
            // was no previous frame (-1), the position becomes -1.
            int lastFrame = PlayingAudioFrame;
            PlayingAudioFrame = -1;
            for (int i = lastFrame; 0 <= i && i < StoredAudioPayload.Count; i--)
            {
                // Frame time is built in milliseconds as `time * 1000 + ms`. Example: frames at
                // 10000, 10500 and 11000 ms with last frame 2 and `PlayingTime` 10700 give index
                // 1.
                long frameTime = StoredAudioPayload[i].time;
                frameTime *= 1000;
                frameTime += StoredAudioPayload[i].ms;
                if (frameTime < PlayingTime)
                {
                    PlayingAudioFrame = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 音声データを取得して出力
        /// </summary>
        private void GetAndWriteAudio()
        {
            uint size = 0;
            IntPtr data = IntPtr.Zero;
            // Nothing is fetched while muted, so live audio data is left with the library.
            if (Mute == 1)
            {
                return;
            }
            // Passes -1 as the ID argument. Only a non-null buffer is written, using the size
            // returned through `size`.
            data = Library.EVAPI_GetAudioData(evHandle, -1, out size);
            if (data != IntPtr.Zero)
            {
                AudioOut.WriteAudio(data, (int)size);
            }
        }

        /// <summary>
        /// 音量の反映
        /// </summary>
        private void AudioOutVolueUpdate()
        {
            AudioOut.SetVolume((uint)Volume);
            // Resetting after a volume change discards audio buffered at the old setting and
            // recomputes the stored-audio position.
            AudioOutResetBuff();
        }

        /// <summary>
        /// ミュートの反映
        /// </summary>
        private void AudioOutMuteUpdate()
        {
            // Only muting clears the buffer. Unmuting needs no action here because
            // `GetAndWriteAudio` resumes writing on the next audio event.
            if (Mute == 1)
            {
                AudioOutResetBuff();
            }
        }

        /// <summary>
        /// リアルタイム音声受信設定の反映
        /// </summary>
        private int AudioRecvEnableUpdate()
        {
            // Has effect only in the LIVE state; in any other state it returns 0 without calling
            // the library.
            if (myState == StateType.LIVE)
            {
                // Single view without monitors uses the control-wide `AudioRcvEnable` for
                // `LiveCameraID`.
                if (MonitorInfoList.Count < 1)
                {
                    uint audioID = GetAudioInIDFromCameraID(LiveCameraID);
                    int ret = Library.EVAPI_RecvStream(evHandle, audioID, AudioRcvEnable);
                    if (ret < 0)
                    {
                        return setEventError(ErrorType.SetAudioFrameError, "[EVAPI_RecvStream(" + evHandle.ToString() + ", " + audioID.ToString() + ", " + AudioRcvEnable.ToString() + ")]", null, null);
                    }
                }
                else
                {
                    // With monitors, each camera that has an audio input receives audio only when
                    // both the control-wide flag and the monitor's own flag are 1; otherwise
                    // reception is turned off. The first failure ends the loop and returns the
                    // error.
                    for (int i = 0; i < MonitorInfoList.Count; i++)
                    {
                        MonitorInfoInternal info = MonitorInfoList[i];
                        uint audioID = GetAudioInIDFromCameraID(info.BaseInfo.CameraID);
                        if (0 < audioID)
                        {
                            if (AudioRcvEnable == 1 && info.BaseInfo.AudioRcvEnable == 1)
                            {
                                int ret = Library.EVAPI_RecvStream(evHandle, audioID, 1);
                                if (ret < 0)
                                {
                                    return setEventError(ErrorType.SetAudioFrameError, "[EVAPI_RecvStream(" + evHandle.ToString() + ", " + audioID.ToString() + ", 1)]", null, null);
                                }
                            }
                            else
                            {
                                int ret = Library.EVAPI_RecvStream(evHandle, audioID, 0);
                                if (ret < 0)
                                {
                                    return setEventError(ErrorType.SetAudioFrameError, "[EVAPI_RecvStream(" + evHandle.ToString() + ", " + audioID.ToString() + ", 0)]", null, null);
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 連続する録画区間を結合
        /// </summary>
        private List<DataInfo> CombineContinuousRecored(List<DataInfo> list)
        {
            // Merges consecutive ranges. Example: [10,20], [21,30], [35,40] become [10,30],
            // [35,40]. An empty input gives an empty result.
            List<DataInfo> result = new List<DataInfo>();
            DataInfo current = new DataInfo();
            current.start = -1;
            current.end = -1;

            for (int i = 0; i < list.Count; i++)
            {
                // -1 in both fields marks that no range has been started yet.
                if (current.start == -1 && current.end == -1)
                {
                    current.start = list[i].start;
                    current.end = list[i].end;
                }
                else if (current.end == list[i].start || current.end + 1 == list[i].start)
                {
                    current.end = list[i].end;
                }
                else
                {
                    result.Add(current);
                    current.start = list[i].start;
                    current.end = list[i].end;
                }
            }
            // Flushes the last open range, which the loop only adds when a gap follows it.
            if (current.start != -1 && current.end != -1)
            {
                result.Add(current);
            }
            return result;
        }

        /// <summary>
        /// EvAPIコールバック
        /// </summary>
        private int callback(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            int ret = 0;
            // Routes the event to its handler first, so state such as `StoredPayload` is updated
            // before the alarm is raised. Parameter types without a case get no handler but are
            // still reported below.
            switch (param)
            {
                case EVAPI_ParamType.Login:
                    EVAPICBLogin(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.Config:
                    EVAPICBConfig(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.Connected:
                    EVAPICBConnected(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.LiveVideo:
                    EVAPICBLive(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.StoredVideo:
                    EVAPICBStored(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.Display:
                    EVAPICBDisplay(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.SearchComplete:
                    EVAPICBSearchComplete(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.StorageAlarm:
                    EVAPICBStorageAlarm(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.LicensePacket:
                    EVAPICBLicensePacket(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.MetaDataSearch:
                    EVAPICBMetaDataSearch(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.LiveAudio:
                    EVAPICBLiveAudio(param, value, ref payload, length);
                    break;
                case EVAPI_ParamType.StoredAudio:
                    EVAPICBStoredAudio(param, value, ref payload, length);
                    break;
                default:
                    break;
            }

            // With a zero length the payload is not read: the alarm carries a single camera ID of
            // 0 and zero time fields.
            if (length == 0)
            {
                uint[] cameraIDs = new uint[1];
                setEventAlarm((int)ConvertToUserAlarm(param), value, length, cameraIDs, 0, 0, 0, 0, 0, 0, 0);
            }
            else
            {
                uint[] cameraIDs = new uint[] { payload.camera };
                // Otherwise the payload camera, times, type, flags and trigger are forwarded as
                // they are.
                setEventAlarm((int)ConvertToUserAlarm(param), value, length, cameraIDs, payload.time, payload.ms, payload.type, payload.flags, payload.trigger, payload.time_end, payload.ms_end);
            }
            return ret;
        }

        private void EVAPICBLogin(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            loginFlag = true;
        }

        private void EVAPICBConfig(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            // Config changes are handed to the window thread as message 1026 rather than handled
            // inside the callback.
            UA.PostMessage(this.Handle, 1026, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// No handling beyond the common alarm that `callback` raises for every event.
        /// </summary>
        private void EVAPICBConnected(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
        }

        /// <summary>
        /// ライブ映像受信
        /// </summary>
        private void EVAPICBLive(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            // Without monitors the frame is drawn on the control itself, and the control-wide
            // `LastLiveTime` throttle applies.
            if (MonitorInfoList.Count < 1)
            {
                // Throttling applies only when fast live mode is off. Frames less than 1000 ms
                // after the last drawn frame are dropped: with the last frame at 10200 ms, 10900
                // is skipped and 11300 is drawn.
                if (FastLiveMode == 0)
                {
                    long liveTime = payload.time;
                    liveTime *= 1000;
                    liveTime += payload.ms;
                    if (LastLiveTime != 0 && liveTime - LastLiveTime < 1000)
                    {
                        return;
                    }
                    LastLiveTime = liveTime;
                }
                IntPtr hdc = UA.GetDC(this.Handle);
                ShowImage(hdc, this.Handle, false, 0);
                UA.ReleaseDC(this.Handle, hdc);
                // The frame time is recorded in `LiveNow` and message 1031 is posted so the window
                // thread can react to the new frame.
                LiveNow = PayloadTime2DateTime(payload.time, payload.ms);
                UA.PostMessage(this.Handle, 1031, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            long frameTime = payload.time;
            frameTime *= 1000;
            frameTime += payload.ms;
            // Every monitor showing the payload's camera is drawn and gets its own throttle time
            // and `FrameTime` text.
            for (int i = 0; i < MonitorInfoList.Count; i++)
            {
                MonitorInfoInternal info = MonitorInfoList[i];
                if (payload.camera == info.BaseInfo.CameraID)
                {
                    // Returns rather than continuing, so a throttled frame also ends the scan for
                    // any later monitor with the same camera.
                    if (info.BaseInfo.FastLiveMode == 0 && info.LastLiveTime != 0 && frameTime - info.LastLiveTime < 1000)
                    {
                        return;
                    }
                    IntPtr hdc = UA.GetDC(info.BaseInfo.WindowHandle);
                    ShowImage(hdc, info.BaseInfo.WindowHandle, true, info.BaseInfo.CameraID);
                    UA.ReleaseDC(info.BaseInfo.WindowHandle, hdc);
                    info.LastLiveTime = frameTime;
                    info.BaseInfo.FrameTime = PayloadTime2DateTime(payload.time, payload.ms).ToString(YYYYMMDDHHMMSSFFF);
                    // Writes the modified copy back; without this the new time and text would be
                    // lost.
                    MonitorInfoList[i] = info;
                }
            }
        }

        /// <summary>
        /// 録画映像受信
        /// </summary>
        private void EVAPICBStored(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            // Every stored frame is appended and counted. The first frame time is captured only
            // while the count is still 0.
            StoredFrameTime = PayloadTime2DateTime(payload.time, payload.ms);
            if (StoredFrameCount == 0)
            {
                StoredFirstFrameTime = StoredFrameTime;
            }
            StoredFrameCount++;
            StoredPayload.Add(payload);

            if (myState == StateType.PLAY_GOING)
            {
                if (Direction == 0)
                {
                    // Forward play starts the frame timer once more payloads are buffered than the
                    // threshold for the current speed. Reverse play does not start it here.
                    int thresh = (Speed == 1) ? PlayStartFrameThresh : HispeedPlayStartFrameThresh;
                    if (StoredPayload.Count > thresh)
                    {
                        StartSetFrameTimer();
                    }
                }
            }
            else if (myState == StateType.PLAY_NEXTFRAME_READY && StoredPayload.Count > 0)
            {
                // A pending single-frame step is completed: the state moves to pause, the timer
                // starts, and `EVAPI_SetFrame(0)` is called twice.
                myStateChange(StateType.PLAY_PAUSE);
                StartSetFrameTimer();
                Library.EVAPI_SetFrame(evHandle, 0);
                Library.EVAPI_SetFrame(evHandle, 0);
            }

            if (FastPlayMode == 0)
            {
                // When fast play mode is off, the callback sleeps for `SleepMilliseconds` on every
                // stored frame, which slows delivery.
                System.Threading.Thread.Sleep(SleepMilliseconds);
            }
        }

        /// <summary>
        /// 表示
        /// </summary>
        private void EVAPICBDisplay(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            // The display event always repaints the control. Frame details are posted only while
            // playing or paused.
            IntPtr hdc = UA.GetDC(this.Handle);
            ShowImage(hdc, this.Handle, false, 0);
            UA.ReleaseDC(this.Handle, hdc);

            if (myState == StateType.PLAY_GOING || myState == StateType.PLAY_PAUSE)
            {
                uint frame = Library.EVAPI_GetFrame(evHandle);
                int size = 0;
                IntPtr ptr = IntPtr.Zero;
                try
                {
                    // Copies the payload into unmanaged memory and posts message 1025 with the
                    // frame number as wParam and the block as lParam. On success the block is not
                    // freed in this method.
                    size = Marshal.SizeOf(payload);
                    ptr = Marshal.AllocHGlobal(size);
                    Marshal.StructureToPtr(payload, ptr, false);
                    UA.PostMessage(this.Handle, 1025, new IntPtr((long)frame), ptr);
                }
                catch (Exception ex)
                {
                    setEventError(ErrorType.Exception, ex.ToString(), null, null);
                    // After an exception the block is freed (`FreeHGlobal` ignores a zero pointer)
                    // and 1025 is still posted with a zero lParam.
                    Marshal.FreeHGlobal(ptr);
                    UA.PostMessage(this.Handle, 1025, new IntPtr((long)frame), IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// 検索完了
        /// </summary>
        private void EVAPICBSearchComplete(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            // A metadata search is reported as alarm 2001 with every target camera ID. A camera
            // search is reported as alarm 2003 with the number of stored payloads in the trigger
            // slot.
            if (SearchCompleteFlag == SearchCompleteType.SearchMetaData)
            {
                uint[] cameraIDs = new uint[EventTargetCameraID.Count];
                for (int i = 0; i < EventTargetCameraID.Count; i++)
                {
                    cameraIDs[i] = EventTargetCameraID[i];
                }
                setEventAlarm(2001, 0, 32, cameraIDs, 0, 0, 0, 0, 0, 0, 0);
            }
            else if (SearchCompleteFlag == SearchCompleteType.SearchCamera)
            {
                setEventAlarm(2003, 0, 32, new uint[] { metaSearch.cameraID }, 0, 0, 0, 0, (uint)StoredPayload.Count, 0, 0);
            }
            // Cleared so that a later completion without a new search raises no extra alarm.
            SearchCompleteFlag = SearchCompleteType.None;

            // A suppressed completion consumes the flag itself, so only the next completion is
            // silenced.
            if (NoSendMessageSearchComplete)
            {
                NoSendMessageSearchComplete = false;
                return;
            }
            // Otherwise the window thread is notified with message 1024.
            UA.PostMessage(this.Handle, 1024, IntPtr.Zero, IntPtr.Zero);
        }

        private void EVAPICBStorageAlarm(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            // Only value 1 triggers message 1027.
            if (value == 1)
            {
                UA.PostMessage(this.Handle, 1027, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void EVAPICBLicensePacket(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            // Clears the wait flag when a license packet event arrives.
            WaitingLicensePacket = false;
        }

        /// <summary>
        /// メタデータ検索結果受信
        /// </summary>
        private void EVAPICBMetaDataSearch(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            // Results are collected only while a sink list is set; otherwise they are discarded.
            if (SearchingResultSink != null)
            {
                MetaData data = new MetaData();
                data.camera = payload.camera;
                data.time = payload.time;
                data.ms = payload.ms;
                data.type = payload.type;
                data.flags = payload.flags;
                data.trigger = payload.trigger;
                data.time_end = payload.time_end;
                data.ms_end = payload.ms_end;
                data.reserved2_1 = payload.reserved2_1;
                data.reserved2_2 = payload.reserved2_2;
                data.reserved2_3 = payload.reserved2_3;
                data.reserved2_4 = payload.reserved2_4;
                data.reserved2_5 = payload.reserved2_5;
                SearchingResultSink.Add(data);
            }
        }

        private void EVAPICBLiveAudio(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            // Each live audio event pulls one block from the library and plays it, unless muted.
            GetAndWriteAudio();
        }

        private void EVAPICBStoredAudio(EVAPI_ParamType param, int value, ref EVAPI_Payload payload, uint length)
        {
            // Stored audio payloads are kept in arrival order, which the backward time search in
            // `AudioOutResetBuff` relies on.
            StoredAudioPayload.Add(payload);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a black background and font-based scaling, and hooks `Resize` to
        /// `UserEvAPI_Resize`, inside a suspend/resume layout pair.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Name = "UserEvAPI";
            this.Resize += new System.EventHandler(this.UserEvAPI_Resize);
            this.ResumeLayout(false);
        }
    }
}
