/*
 * Exposes the control's playback, display and audio settings as public properties that any thread
 * may call. Each accessor checks InvokeRequired and, when the caller is not on the control's UI
 * thread, uses the synchronous Control.Invoke so that the matching private get/set method runs on
 * the UI thread. Most private methods read or write a single backing field. The frame time,
 * resolution, picture position and delayed-playback getters first look in MonitorInfoList for an
 * entry whose BaseInfo.Current is true and return that entry's value, falling back to the field.
 * The audio setter reduces its input to 0 or 1 and then calls AudioRecvEnableUpdate.
 */
using System;
using System.Windows.Forms;

namespace CALRIVEX.Lib.EvApi
{
    public partial class UserEvAPI : UserControl
    {
        #region プロパティ

        #region UserEvAPI

        /// <summary>
        /// 拡大リサイズの動作モード
        /// </summary>
        public int PictureFitMode
        {
            // When called from a worker thread, Invoke runs getPictureFitMode on the UI thread and
            // blocks the caller until it returns. The result comes back boxed as object, so it is
            // cast back to int.
            get
            {
                // InvokeRequired is true when the calling thread is not the one that created the
                // control's handle. On the UI thread the private method is called directly, which
                // avoids a round trip through the message queue.
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getPictureFitMode));
                } else {
                    return getPictureFitMode();
                }
            }
            // The lambda captures value, so the UI thread receives the caller's value. Invoke is
            // synchronous, so by the time this setter returns the private method has finished.
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setPictureFitMode(value)));
                } else {
                    setPictureFitMode(value);
                }
            }
        }
        /// <summary>
        /// Reads only the backing field and does not consult MonitorInfoList, unlike the position
        /// and resolution getters further down.
        /// </summary>
        int getPictureFitMode() {
            return _PictureFitMode;
        }
        void setPictureFitMode(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.PictureFitMode:No-Support");
        }

        /// <summary>
        /// 早送り時間
        /// </summary>
        public int FastPlayMode
        {
            // Uses the same marshalling pattern as PictureFitMode. Every public property in this
            // file follows this shape, so a new property should keep the InvokeRequired branch for
            // both accessors.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getFastPlayMode));
                } else {
                    return getFastPlayMode();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setFastPlayMode(value)));
                } else {
                    setFastPlayMode(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored field with no per-monitor lookup.
        /// </summary>
        int getFastPlayMode() {
            return _FastPlayMode;
        }
        /// <summary>
        /// Stores the value with no range check, so zero, negative and very large values are all
        /// kept as given.
        /// </summary>
        void setFastPlayMode(int value) {
            _FastPlayMode = value;
        }

        /// <summary>
        /// 遅延再生時間
        /// </summary>
        public int FastLiveMode
        {
            // Reads the delayed-playback time for the monitor marked Current when there is one.
            // Otherwise it returns the control-wide field.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getFastLiveMode));
                } else {
                    return getFastLiveMode();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setFastLiveMode(value)));
                } else {
                    setFastLiveMode(value);
                }
            }
        }
        /// <summary>
        /// Example: the list holds three entries, only the second is Current with FastLiveMode 5,
        /// and _FastLiveMode is 2, so the result is 5. If no entry were Current, or the list were
        /// empty, the result would be 2.
        /// </summary>
        int getFastLiveMode() {
            // With an empty list this returns early. The result is the same as letting the loop
            // run zero times and fall through to the final return.
            if (MonitorInfoList.Count < 1) {
                return _FastLiveMode;
            }
            // The scan stops at the first entry flagged Current. If several are flagged, later
            // ones are ignored when reading.
            for (int i = 0; i < MonitorInfoList.Count; i++) {
                if (MonitorInfoList[i].BaseInfo.Current == true) {
                    return MonitorInfoList[i].BaseInfo.FastLiveMode;
                }
            }
            return _FastLiveMode;
        }
        /// <summary>
        /// Writes the control-wide field and also the FastLiveMode of the Current monitor entries.
        /// A later get therefore returns the new value whichever branch of getFastLiveMode is
        /// taken.
        /// </summary>
        void setFastLiveMode(int value) {
            _FastLiveMode = value;
            // With no monitor entries, only the field can hold the value, so the method stops
            // here.
            if (MonitorInfoList.Count < 1) {
                _FastLiveMode = value;
                return;
            }
            // The loop does not break, so every entry flagged Current receives the value. The
            // getter, by contrast, reads only the first flagged entry.
            for (int i = 0; i < MonitorInfoList.Count; i++) {
                if (MonitorInfoList[i].BaseInfo.Current == true) {
                    // The entry is copied into a local, changed, and then stored back at the same
                    // index. Because of this, the change reaches the list whether
                    // MonitorInfoInternal is held by value or by reference.
                    MonitorInfoInternal info = MonitorInfoList[i];
                    info.BaseInfo.FastLiveMode = value;
                    // Writing the modified copy back replaces the list element at index i. Without
                    // this step, a value-type entry in the list would keep its old FastLiveMode.
                    MonitorInfoList[i] = info;
                }
            }
            _FastLiveMode = value;
        }

        /// <summary>
        /// 電子ズーム値
        /// </summary>
        public int EleZoom
        {
            // The public name is EleZoom, but the accessors are getZoom and setZoom and the
            // backing field is _Zoom.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getZoom));
                } else {
                    return getZoom();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setZoom(value)));
                } else {
                    setZoom(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored field directly. No monitor entry is consulted.
        /// </summary>
        int getZoom() {
            return _Zoom;
        }
        void setZoom(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.Zoom:No-Support");
        }

        /// <summary>
        /// コマ時刻
        /// </summary>
        public string FrameTime {
            // Invoke returns object, and the cast to string passes a null result through as null
            // rather than throwing.
            get {
                if (this.InvokeRequired == true) {
                    return (string)Invoke(new Func<string>(getFrameTime));
                } else {
                    return getFrameTime();
                }
            }
            // The setter is private, so only code inside UserEvAPI can assign FrameTime. It still
            // marshals to the UI thread like the public setters.
            private set {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setFrameTime(value)));
                } else {
                    setFrameTime(value);
                }
            }
        }
        /// <summary>
        /// Returns the frame time of the first monitor entry marked Current. It uses _FrameTime
        /// only when the list is empty or no entry is flagged.
        /// </summary>
        string getFrameTime() {
            if (MonitorInfoList.Count < 1) {
                return _FrameTime;
            }
            for (int i = 0; i < MonitorInfoList.Count; i++) {
                if (MonitorInfoList[i].BaseInfo.Current == true) {
                    return MonitorInfoList[i].BaseInfo.FrameTime;
                }
            }
            return _FrameTime;
        }
        /// <summary>
        /// Writes only the fallback field. Example: if _FrameTime is set to "A" while a Current
        /// entry holds "B", FrameTime still returns "B" until no entry is Current.
        /// </summary>
        void setFrameTime(string value) {
            _FrameTime = value;
        }

        /// <summary>
        /// 解像度(高さ)
        /// </summary>
        public int ResolutionHeight {
            // Reads the height of the Current monitor entry when one exists, otherwise the stored
            // field.
            get {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getResolutionHeight));
                } else {
                    return getResolutionHeight();
                }
            }
            // Private setter that is marshalled to the UI thread. It updates only the fallback
            // field, not the monitor entries.
            private set {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setResolutionHeight(value)));
                } else {
                    setResolutionHeight(value);
                }
            }
        }
        /// <summary>
        /// Uses the same first-Current-entry lookup as getFrameTime, with _ResolutionHeight as the
        /// fallback.
        /// </summary>
        int getResolutionHeight() {
            if (MonitorInfoList.Count < 1) {
                return _ResolutionHeight;
            }
            for (int i = 0; i < MonitorInfoList.Count; i++) {
                if (MonitorInfoList[i].BaseInfo.Current == true) {
                    return MonitorInfoList[i].BaseInfo.ResolutionHeight;
                }
            }
            return _ResolutionHeight;
        }
        /// <summary>
        /// Because the getter prefers the Current entry, a value stored here is visible only while
        /// no entry is Current.
        /// </summary>
        void setResolutionHeight(int value) {
            _ResolutionHeight = value;
        }

        /// <summary>
        /// 解像度(幅)
        /// </summary>
        public int ResolutionWidth {
            // Width and height are separate properties. A caller on another thread that reads both
            // makes two Invoke round trips, and the list can change between them, so the pair may
            // come from different Current entries.
            get {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getResolutionWidth));
                } else {
                    return getResolutionWidth();
                }
            }
            // Private, UI-thread marshalled setter for the fallback width.
            private set {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setResolutionWidth(value)));
                } else {
                    setResolutionWidth(value);
                }
            }
        }
        /// <summary>
        /// Returns the Current entry's width, falling back to _ResolutionWidth when the list is
        /// empty or has no Current entry.
        /// </summary>
        int getResolutionWidth() {
            if (MonitorInfoList.Count < 1) {
                return _ResolutionWidth;
            }
            for (int i = 0; i < MonitorInfoList.Count; i++) {
                if (MonitorInfoList[i].BaseInfo.Current == true) {
                    return MonitorInfoList[i].BaseInfo.ResolutionWidth;
                }
            }
            return _ResolutionWidth;
           
        }
        /// <summary>
        /// Stores the fallback width only. The monitor entries are not touched.
        /// </summary>
        void setResolutionWidth(int value) {
            _ResolutionWidth = value;
        }

        /// <summary>
        /// スキップレコード間隔
        /// </summary>
        public int SkipRecordGap {
            // A plain stored setting with no per-monitor lookup.
            get {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getSkipRecordGap));
                } else {
                    return getSkipRecordGap();
                }
            }
            // Marshalled to the UI thread and stored as given, with no validation.
            set {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setSkipRecordGap(value)));
                } else {
                    setSkipRecordGap(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored gap value.
        /// </summary>
        int getSkipRecordGap() {
            return _SkipRecordGap;
        }
        /// <summary>
        /// Accepts any int, including zero and negatives.
        /// </summary>
        void setSkipRecordGap(int value) {
            _SkipRecordGap = value;
        }

        //遅延したときの黒溜枠処理
        public int GapClearImage
        {
            // A control-wide integer setting, stored and read through the UI thread like the
            // others.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getGapClearImage));
                } else {
                    return getGapClearImage();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setGapClearImage(value)));
                } else {
                    setGapClearImage(value);
                }
            }
        }
        /// <summary>
        /// Returns _GapClearImage directly.
        /// </summary>
        int getGapClearImage() {
            return _GapClearImage;
        }
        /// <summary>
        /// Stores the value unchanged. Nothing here limits it to particular codes.
        /// </summary>
        void setGapClearImage(int value) {
            _GapClearImage = value;
        }

        /// <summary>
        /// The boolean counterpart of the same pattern. The Invoke result is unboxed with a cast to
        /// bool.
        /// </summary>
        public bool PauseLatestFrame {
            get {
                if (this.InvokeRequired == true) {
                    return (bool)Invoke(new Func<bool>(getPauseLatestFrame));
                } else {
                    return getPauseLatestFrame();
                }
            }
            set {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setPauseLatestFrame(value)));
                } else {
                    setPauseLatestFrame(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored flag.
        /// </summary>
        bool getPauseLatestFrame() {
            return _PauseLatestFrame;
        }
        /// <summary>
        /// Stores the flag. No other state is changed.
        /// </summary>
        void setPauseLatestFrame(bool value) {
            _PauseLatestFrame = value;
        }

        /// <summary>
        /// Split Pictureの表示位置X
        /// </summary>
        public int PicturePosTopX
        {
            // The four picture-position properties each read from the Current monitor entry when
            // one exists. Their setters are private and write only the fallback fields.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getPicturePosTopX));
                } else {
                    return getPicturePosTopX();
                }
            }
            private set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setPicturePosTopX(value)));
                } else {
                    setPicturePosTopX(value);
                }
            }
        }
        /// <summary>
        /// Returns the first Current entry's PicturePosTopX, or _PicturePosTopX when there is none.
        /// </summary>
        int getPicturePosTopX() {
            if (MonitorInfoList.Count < 1) {
                return _PicturePosTopX;
            }
            for (int i = 0; i < MonitorInfoList.Count; i++) {
                if (MonitorInfoList[i].BaseInfo.Current == true) {
                    return MonitorInfoList[i].BaseInfo.PicturePosTopX;
                }
            }
            return _PicturePosTopX;
        }
        /// <summary>
        /// Updates the fallback only. A Current entry's position still takes precedence on read.
        /// </summary>
        void setPicturePosTopX(int value) {
            _PicturePosTopX = value;
        }

        /// <summary>
        /// Split Pictureの表示位置Y
        /// </summary>
        public int PicturePosTopY {
            // Read access is public and the setter is private, the same as for the other position
            // properties.
            get {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getPicturePosTopY));
                } else {
                    return getPicturePosTopY();
                }
            }
            private set {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setPicturePosTopY(value)));
                } else {
                    setPicturePosTopY(value);
                }
            }
        }
        /// <summary>
        /// Uses the same lookup as the X coordinate, so both coordinates come from the same entry
        /// when read in one UI-thread pass.
        /// </summary>
        int getPicturePosTopY() {
            if (MonitorInfoList.Count < 1) {
                return _PicturePosTopY;
            }
            for (int i = 0; i < MonitorInfoList.Count; i++) {
                if (MonitorInfoList[i].BaseInfo.Current == true) {
                    return MonitorInfoList[i].BaseInfo.PicturePosTopY;
                }
            }
            return _PicturePosTopY;
        }
        /// <summary>
        /// Stores the fallback Y position only.
        /// </summary>
        void setPicturePosTopY(int value) {
            _PicturePosTopY = value;
        }

        /// <summary>
        /// Split Pictureの表示位置X
        /// </summary>
        public int PicturePosBottomX {
            // The bottom-corner X coordinate. It pairs with PicturePosTopX, and neither property
            // checks the order of the two.
            get {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getPicturePosBottomX));
                } else {
                    return getPicturePosBottomX();
                }
            }
            private set {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setPicturePosBottomX(value)));
                } else {
                    setPicturePosBottomX(value);
                }
            }
        }
        /// <summary>
        /// Prefers the Current monitor entry's value, with _PicturePosBottomX as the fallback.
        /// </summary>
        int getPicturePosBottomX() {
            if (MonitorInfoList.Count < 1) {
                return _PicturePosBottomX;
            }
            for (int i = 0; i < MonitorInfoList.Count; i++) {
                if (MonitorInfoList[i].BaseInfo.Current == true) {
                    return MonitorInfoList[i].BaseInfo.PicturePosBottomX;
                }
            }
            return _PicturePosBottomX;
        }
        /// <summary>
        /// Writes the fallback field only.
        /// </summary>
        void setPicturePosBottomX(int value) {
            _PicturePosBottomX = value;
        }

        /// <summary>
        /// Split Pictureの表示位置Y
        /// </summary>
        public int PicturePosBottomY {
            // The bottom-corner Y coordinate, read in the same way as the other position
            // properties.
            get {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getPicturePosBottomY));
                } else {
                    return getPicturePosBottomY();
                }
            }
            private set {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setPicturePosBottomY(value)));
                } else {
                    setPicturePosBottomY(value);
                }
            }
        }
        /// <summary>
        /// Returns the Current entry's PicturePosBottomY, or the fallback when none is Current.
        /// </summary>
        int getPicturePosBottomY() {
            if (MonitorInfoList.Count < 1) {
                return _PicturePosBottomY;
            }
            for (int i = 0; i < MonitorInfoList.Count; i++) {
                if (MonitorInfoList[i].BaseInfo.Current == true) {
                    return MonitorInfoList[i].BaseInfo.PicturePosBottomY;
                }
            }
            return _PicturePosBottomY;
        }
        /// <summary>
        /// Stores the fallback value only.
        /// </summary>
        void setPicturePosBottomY(int value) {
            _PicturePosBottomY = value;
        }


        /// <summary>
        /// 再生検索インターバル(ms)
        /// </summary>
        public int PlaySearchInterval
        {
            // A search interval in milliseconds, following the summary. The value is stored and
            // returned without any conversion.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getPlaySearchInterval));
                } else {
                    return getPlaySearchInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setPlaySearchInterval(value)));
                } else {
                    setPlaySearchInterval(value);
                }
            }
        }
        int getPlaySearchInterval() {
            return _PlaySearchInterval;
        }
        /// <summary>
        /// Each set writes a line to the System.Diagnostics trace listeners before storing. For
        /// example, a value of 200 gives a line ending in ".PlaySearchInterval.set  (200)".
        /// </summary>
        void setPlaySearchInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.PlaySearchInterval.set  (" + value.ToString() + ")");
            // Stored as given. Zero or negative values are not rejected here.
            _PlaySearchInterval = value;
        }

        /// <summary>
        /// 高速再生検索間隔(ms)
        /// </summary>
        public int HispeedPlaySearchInterval
        {
            // The high-speed search interval uses the same marshalled get/set pattern.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getHispeedPlaySearchInterval));
                } else {
                    return getHispeedPlaySearchInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setHispeedPlaySearchInterval(value)));
                } else {
                    setHispeedPlaySearchInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored interval.
        /// </summary>
        int getHispeedPlaySearchInterval() {
            return _HispeedPlaySearchInterval;
        }
        /// <summary>
        /// Traces the new value before storing it, so the trace shows every assignment, including
        /// repeats of the same value.
        /// </summary>
        void setHispeedPlaySearchInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.HispeedPlaySearchInterval.set  (" + value.ToString() + ")");
            _HispeedPlaySearchInterval = value;
        }

        /// <summary>
        /// コマ再生検索間隔(ms)
        /// </summary>
        public int FramePlaySearchInterval
        {
            // The frame-step search interval is stored independently of the normal and high-speed
            // intervals.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getFramePlaySearchInterval));
                } else {
                    return getFramePlaySearchInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setFramePlaySearchInterval(value)));
                } else {
                    setFramePlaySearchInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns _FramePlaySearchInterval directly.
        /// </summary>
        int getFramePlaySearchInterval() {
            return _FramePlaySearchInterval;
        }
        /// <summary>
        /// Logs the value and then stores it without validation.
        /// </summary>
        void setFramePlaySearchInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.FramePlaySearchInterval.set  (" + value.ToString() + ")");
            _FramePlaySearchInterval = value;
        }

        /// <summary>
        /// 逆再生検索間隔(ms)
        /// </summary>
        public int RevPlaySearchInterval
        {
            // The reverse-play search interval, which mirrors PlaySearchInterval.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getRevPlaySearchInterval));
                } else {
                    return getRevPlaySearchInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setRevPlaySearchInterval(value)));
                } else {
                    setRevPlaySearchInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored reverse interval.
        /// </summary>
        int getRevPlaySearchInterval() {
            return _RevPlaySearchInterval;
        }
        /// <summary>
        /// Traces and stores the value. No link to the forward interval is enforced.
        /// </summary>
        void setRevPlaySearchInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.RevPlaySearchInterval.set  (" + value.ToString() + ")");
            _RevPlaySearchInterval = value;
        }

        /// <summary>
        /// 高速逆再生検索間隔(ms)
        /// </summary>
        public int HispeedRevPlaySearchInterval
        {
            // The high-speed reverse search interval.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getHispeedRevPlaySearchInterval));
                } else {
                    return getHispeedRevPlaySearchInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setHispeedRevPlaySearchInterval(value)));
                } else {
                    setHispeedRevPlaySearchInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored value.
        /// </summary>
        int getHispeedRevPlaySearchInterval() {
            return _HispeedRevPlaySearchInterval;
        }
        /// <summary>
        /// Logs and stores the value as given.
        /// </summary>
        void setHispeedRevPlaySearchInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.HispeedRevPlaySearchInterval.set  (" + value.ToString() + ")");
            _HispeedRevPlaySearchInterval = value;
        }

        /// <summary>
        /// コマ逆再生検索間隔(ms)
        /// </summary>
        public int FrameRevPlaySearchInterval
        {
            // The frame-step reverse search interval.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getFrameRevPlaySearchInterval));
                } else {
                    return getFrameRevPlaySearchInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setFrameRevPlaySearchInterval(value)));
                } else {
                    setFrameRevPlaySearchInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns _FrameRevPlaySearchInterval.
        /// </summary>
        int getFrameRevPlaySearchInterval() {
            return _FrameRevPlaySearchInterval;
        }
        /// <summary>
        /// Traces the assignment and then stores the value.
        /// </summary>
        void setFrameRevPlaySearchInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.FrameRevPlaySearchInterval.set  (" + value.ToString() + ")");
            _FrameRevPlaySearchInterval = value;
        }

        /// <summary>
        /// 再生キャッシュインターバル(ms)
        /// </summary>
        public int PlayCacheInterval
        {
            // The playback cache intervals follow the same six-mode split as the search intervals:
            // normal, high-speed and frame, each forward and reverse.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getPlayCacheInterval));
                } else {
                    return getPlayCacheInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setPlayCacheInterval(value)));
                } else {
                    setPlayCacheInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored cache interval.
        /// </summary>
        int getPlayCacheInterval() {
            return _PlayCacheInterval;
        }
        /// <summary>
        /// Writes a trace line and stores the value with no range check.
        /// </summary>
        void setPlayCacheInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.PlayCacheInterval.set  (" + value.ToString() + ")");
            _PlayCacheInterval = value;
        }

        /// <summary>
        /// 高速再生キャッシュインターバル(ms)
        /// </summary>
        public int HispeedPlayCacheInterval
        {
            // The high-speed cache interval.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getHispeedPlayCacheInterval));
                } else {
                    return getHispeedPlayCacheInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setHispeedPlayCacheInterval(value)));
                } else {
                    setHispeedPlayCacheInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns _HispeedPlayCacheInterval.
        /// </summary>
        int getHispeedPlayCacheInterval() {
            return _HispeedPlayCacheInterval;
        }
        /// <summary>
        /// Logs and stores the value.
        /// </summary>
        void setHispeedPlayCacheInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.HispeedPlayCacheInterval.set  (" + value.ToString() + ")");
            _HispeedPlayCacheInterval = value;
        }

        /// <summary>
        /// コマ再生キャッシュインターバル(ms)
        /// </summary>
        public int FramePlayCacheInterval
        {
            // The frame-step cache interval.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getFramePlayCacheInterval));
                } else {
                    return getFramePlayCacheInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setFramePlayCacheInterval(value)));
                } else {
                    setFramePlayCacheInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored value.
        /// </summary>
        int getFramePlayCacheInterval() {
            return _FramePlayCacheInterval;
        }
        /// <summary>
        /// Traces the new value and then stores it.
        /// </summary>
        void setFramePlayCacheInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.FramePlayCacheInterval.set  (" + value.ToString() + ")");
            _FramePlayCacheInterval = value;
        }

        /// <summary>
        /// 逆再生キャッシュインターバル(ms)
        /// </summary>
        public int RevPlayCacheInterval
        {
            // The reverse-play cache interval.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getRevPlayCacheInterval));
                } else {
                    return getRevPlayCacheInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setRevPlayCacheInterval(value)));
                } else {
                    setRevPlayCacheInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns _RevPlayCacheInterval.
        /// </summary>
        int getRevPlayCacheInterval() {
            return _RevPlayCacheInterval;
        }
        /// <summary>
        /// Logs and stores the value as given.
        /// </summary>
        void setRevPlayCacheInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.RevPlayCacheInterval.set  (" + value.ToString() + ")");
            _RevPlayCacheInterval = value;
        }

        /// <summary>
        /// 高速逆再生キャッシュインターバル(ms)
        /// </summary>
        public int HispeedRevPlayCacheInterval
        {
            // The high-speed reverse cache interval.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getHispeedRevPlayCacheInterval));
                } else {
                    return getHispeedRevPlayCacheInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setHispeedRevPlayCacheInterval(value)));
                } else {
                    setHispeedRevPlayCacheInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored value.
        /// </summary>
        int getHispeedRevPlayCacheInterval() {
            return _HispeedRevPlayCacheInterval;
        }
        /// <summary>
        /// Traces and stores the value.
        /// </summary>
        void setHispeedRevPlayCacheInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.HispeedRevPlayCacheInterval.set  (" + value.ToString() + ")");
            _HispeedRevPlayCacheInterval = value;
        }


        /// <summary>
        /// コマ逆再生キャッシュインターバル(ms)
        /// </summary>
        public int FrameRevPlayCacheInterval
        {
            // The frame-step reverse cache interval, the last of the six cache settings.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getFrameRevPlayCacheInterval));
                } else {
                    return getFrameRevPlayCacheInterval();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setFrameRevPlayCacheInterval(value)));
                } else {
                    setFrameRevPlayCacheInterval(value);
                }
            }
        }
        /// <summary>
        /// Returns _FrameRevPlayCacheInterval.
        /// </summary>
        int getFrameRevPlayCacheInterval() {
            return _FrameRevPlayCacheInterval;
        }
        /// <summary>
        /// Logs and stores the value unchanged.
        /// </summary>
        void setFrameRevPlayCacheInterval(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.FrameRevPlayCacheInterval.set  (" + value.ToString() + ")");
            _FrameRevPlayCacheInterval = value;
        }

        /// <summary>
        /// 再生指定フレームしきい値
        /// </summary>
        public int PlayStartFrameThresh
        {
            // A frame threshold for normal playback. It is stored as an int, and nothing here
            // relates it to the intervals above.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getPlayStartFrameThresh));
                } else {
                    return getPlayStartFrameThresh();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setPlayStartFrameThresh(value)));
                } else {
                    setPlayStartFrameThresh(value);
                }
            }
        }
        /// <summary>
        /// Returns the stored threshold.
        /// </summary>
        int getPlayStartFrameThresh() {
            return _PlayStartFrameThresh;
        }
        /// <summary>
        /// Traces and stores the value. Negative values are kept.
        /// </summary>
        void setPlayStartFrameThresh(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.PlayStartFrameThresh.set  (" + value.ToString() + ")");
            _PlayStartFrameThresh = value;
        }

        /// <summary>
        /// 高速再生指定フレームしきい値
        /// </summary>
        public int HispeedPlayStartFrameThresh
        {
            // The high-speed counterpart of PlayStartFrameThresh, stored separately.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getHispeedPlayStartFrameThresh));
                } else {
                    return getHispeedPlayStartFrameThresh();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setHispeedPlayStartFrameThresh(value)));
                } else {
                    setHispeedPlayStartFrameThresh(value);
                }
            }
        }

        /// <summary>
        /// Returns _HispeedPlayStartFrameThresh.
        /// </summary>
        int getHispeedPlayStartFrameThresh() {
            return _HispeedPlayStartFrameThresh;
        }
        /// <summary>
        /// Logs and stores the value.
        /// </summary>
        void setHispeedPlayStartFrameThresh(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.HispeedPlayStartFrameThresh.set  (" + value.ToString() + ")");
            _HispeedPlayStartFrameThresh = value;
        }

        /// <summary>
        /// Follows the same marshalled pattern as the properties above. The stored value is only
        /// held here and is not used by any code in this file.
        /// </summary>
        public int SleepMilliseconds
        {
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getSleepMilliseconds));
                } else {
                    return getSleepMilliseconds();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setSleepMilliseconds(value)));
                } else {
                    setSleepMilliseconds(value);
                }
            }
        }

        /// <summary>
        /// Returns the stored value.
        /// </summary>
        int getSleepMilliseconds() {
            return _SleepMilliseconds;
        }
        /// <summary>
        /// Traces the value and stores it without a lower bound.
        /// </summary>
        void setSleepMilliseconds(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.SleepMilliseconds.set  (" + value.ToString() + ")");
            _SleepMilliseconds = value;
        }

        /// <summary>
        /// Another integer setting that is marshalled to the UI thread and traced on every set.
        /// </summary>
        public int AutoLowRateModeTime
        {
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getAutoLowRateModeTime));
                } else {
                    return getAutoLowRateModeTime();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setAutoLowRateModeTime(value)));
                } else {
                    setAutoLowRateModeTime(value);
                }
            }
        }

        /// <summary>
        /// Returns _AutoLowRateModeTime.
        /// </summary>
        int getAutoLowRateModeTime() {
            return _AutoLowRateModeTime;
        }
        /// <summary>
        /// Logs and stores the value as given.
        /// </summary>
        void setAutoLowRateModeTime(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.AutoLowRateModeTime.set  (" + value.ToString() + ")");
            _AutoLowRateModeTime = value;
        }

        /// <summary>
        /// The property name itself begins with Set, so its private accessors are named getSet...
        /// and setSet....
        /// </summary>
        public int SetFrameFullrateTimerIntervalReversePlay
        {
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getSetFrameFullrateTimerIntervalReversePlay));
                } else {
                    return getSetFrameFullrateTimerIntervalReversePlay();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setSetFrameFullrateTimerIntervalReversePlay(value)));
                } else {
                    setSetFrameFullrateTimerIntervalReversePlay(value);
                }
            }
        }

        /// <summary>
        /// Returns the stored interval.
        /// </summary>
        int getSetFrameFullrateTimerIntervalReversePlay() {
            return _SetFrameFullrateTimerIntervalReversePlay;
        }
        /// <summary>
        /// Traces and stores the value unchanged.
        /// </summary>
        void setSetFrameFullrateTimerIntervalReversePlay(int value) {
            System.Diagnostics.Trace.WriteLine("CALRIVEX.Lib.EvApi.UserEvAPI.SetFrameFullrateTimerIntervalReversePlay.set  (" + value.ToString() + ")");
            _SetFrameFullrateTimerIntervalReversePlay = value;
        }
        #endregion

        /// <summary>
        /// 音声再生可否
        /// </summary>
        public int AudioRcvEnable
        {
            // Returns the normalized flag, which is always 0 or 1 once a value has been set
            // through this property.
            get
            {
                if (this.InvokeRequired == true) {
                    return (int)Invoke(new Func<int>(getAudioRcvEnable));
                } else {
                    return getAudioRcvEnable();
                }
            }
            set
            {
                if (this.InvokeRequired == true) {
                    Invoke(new MethodInvoker(() => setAudioRcvEnable(value)));
                } else {
                    setAudioRcvEnable(value);
                }
            }
        }

        /// <summary>
        /// Returns the field as stored by setAudioRcvEnable.
        /// </summary>
        int getAudioRcvEnable() {
            return _AudioRcvEnable;
        }
        /// <summary>
        /// Reduces any input to 0 or 1. For example, 0 gives 0, while 1, 5 and -1 all give 1.
        /// </summary>
        void setAudioRcvEnable(int value) {
            if (value == 0) {
                _AudioRcvEnable = 0;
            } else {
                _AudioRcvEnable = 1;
            }
            // Called after the field is written, so the update sees the new value. It runs on
            // every set, even when the value has not changed.
            AudioRecvEnableUpdate();
        }

        #endregion
    }
}
