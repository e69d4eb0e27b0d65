/*
 * Wraps a native event and video API session in a Windows Forms UserControl. It holds the
 * connection settings, the per-event notification switches, and the playback, search, record,
 * download and audio state that the session works with. Each public property checks InvokeRequired
 * and, when called off the UI thread, runs a private get or set method on the UI thread through
 * Invoke. Some setters check length limits and report a ParameterError through setEventError
 * instead of throwing, which leaves the old value in place. The constructor builds the native
 * callback delegate and wires the single-click timer. The finalizer and the handle events release
 * what the instance holds.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;
using System.Timers;

namespace CALRIVEX.Lib.EvApi
{
    public partial class UserEvAPI : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Native session handle; zero means no session is open. The finalizer calls Close only
        /// when it is nonzero, and OnHandleDestroyed keeps the callback delegate while it is
        /// nonzero.
        /// </summary>
        private nint evHandle = System.IntPtr.Zero;
        /// <summary>
        /// Delegate built over callback and held in a field for the life of the session. The
        /// finalizer and OnHandleDestroyed set it to null, and OnHandleCreated builds it again when
        /// it is null.
        /// </summary>
        private EVAPI_CallbackDelegate callback_delegate;
        private List<MetaData> metaDataList = new List<MetaData>();
        private SearchData metaSearch;

        /// <summary>
        /// Empty until assigned; setIPAddr accepts at most DEVICEIP_LENGTH (255) characters.
        /// </summary>
        private string _IPAddr = "";
        /// <summary>
        /// TCP port used when no other value is set; any ushort is accepted by setPort.
        /// </summary>
        private ushort _Port = 22609;
        /// <summary>
        /// User name and password are kept only in the form produced by b64str.Encode, and the
        /// getters run Decode on every read. The initial literals are already in that stored form,
        /// so they are decoded the same way as values set later.
        /// </summary>
        private string _UserName = "YWRtaW4=";
        private string _Password = "Q0hBTkdFTUU=";
        /// <summary>
        /// Seconds, per the HttpTimeout property description; setHttpTimeout stores any int without
        /// a range check.
        /// </summary>
        private int _HttpTimeout = 30;
        /// <summary>
        /// Notification switches, all 0 by default. The property descriptions define 0 as disabled
        /// and 1 as enabled, but the setters store any int unchanged.
        /// </summary>
        private int _ErrorEnable;
        private int _PSAPIPlayStatusEnable;
        private int _PlayStatusEnable;
        private int _ClickEnable;
        private int _DblclickEnable;
        private int _MouseDownEnable;
        private int _MouseUpEnable;
        private int _MouseMoveEnable;
        private int _MouseWheelEnable;
        private int _DownloadStatusEnable;
        private int _RecordStatusEnable;
        private int _AlarmEnable;
        private int _FrameStatusEnable;
        private int _SearchStatusEnable;
        /// <summary>
        /// Built with DateTimeKind.Utc. setOldestDate replaces the whole value, so a later
        /// assignment carries the Kind of the value passed in.
        /// </summary>
        private DateTime _OldestDate = new DateTime(2013, 8, 31, 15, 0, 0, DateTimeKind.Utc);
        private string _SearchResult = "";
        private int _EnableCancelSearchResult;
        private int _PlayStatus;
        private int _Speed = 1;
        private int _Direction;
        /// <summary>
        /// Starts at -1, which the PSAPIPlayStatus description lists as "Nothing Selected".
        /// </summary>
        private int _PSAPIPlayStatus = -1;
        private int _PictureFitMode;
        private int _Zoom = 10;
        private int _FastPlayMode;
        private int _FastLiveMode;
        private int _ResolutionHeight;
        private int _ResolutionWidth;
        private string _FrameTime = "";
        private int _GapClearImage;
        private int _SkipRecordGap = -1;
        private int _PicturePosTopX;
        private int _PicturePosTopY;
        private int _PicturePosBottomX;
        private int _PicturePosBottomY;
        /// <summary>
        /// True by default; the other bool fields start false.
        /// </summary>
        private bool _PauseLatestFrame = true;
        /// <summary>
        /// Search windows are in seconds: 3600 is one hour for every forward and reverse play mode.
        /// </summary>
        private int _PlaySearchInterval = 3600;                 // unit:sec
        private int _HispeedPlaySearchInterval = 3600;          // unit:sec
        private int _FramePlaySearchInterval = 3600;            // unit:sec
        private int _RevPlaySearchInterval = 3600;              // unit:sec
        private int _HispeedRevPlaySearchInterval = 3600;       // unit:sec
        private int _FrameRevPlaySearchInterval = 3600;         // unit:sec
        /// <summary>
        /// Cache windows are also in seconds: forward modes use 7200 (two hours), while reverse
        /// modes from _RevPlayCacheInterval on use 300 (five minutes).
        /// </summary>
        private int _PlayCacheInterval = 7200;                  // unit:sec
        private int _HispeedPlayCacheInterval = 7200;           // unit:sec
        private int _FramePlayCacheInterval = 7200;             // unit:sec
        private int _RevPlayCacheInterval = 300;                // unit:sec
        private int _HispeedRevPlayCacheInterval = 300;         // unit:sec
        private int _FrameRevPlayCacheInterval = 300;           // unit:sec
        /// <summary>
        /// 300 seconds is five minutes for both start-frame thresholds.
        /// </summary>
        private int _PlayStartFrameThresh = 300;                // unit:sec
        private int _HispeedPlayStartFrameThresh = 300;         // unit:sec
        /// <summary>
        /// Counted in 10 ms units, so 10000 × 10 ms = 100 000 ms, or 100 seconds.
        /// </summary>
        private int _AutoLowRateModeTime = 10000;               // unit:10ms
        /// <summary>
        /// Milliseconds; the default of 8 equals SETFRAME_FULLRATE_TIMERINTERVAL.
        /// </summary>
        private int _SetFrameFullrateTimerIntervalReversePlay = 8; // unit:ms
        private int _SleepMilliseconds;
        private int _AudioRcvEnable;
        /// <summary>
        /// Default volume of 10 sits inside the VolumeMin..VolumeMax range of 0..100.
        /// </summary>
        private int _Volume = 10;
        private int _Mute;
        private const int VolumeMax = 100;
        private const int VolumeMin = 0;

        /// <summary>
        /// The two Windows Forms timers raise Tick on the UI thread. The three System.Timers timers
        /// raise Elapsed on a thread-pool thread unless a SynchronizingObject is set, and none is
        /// set here.
        /// </summary>
        private System.Windows.Forms.Timer TimerSingleClick = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer TimerServerConnectionCheck = new System.Windows.Forms.Timer();
        private System.Timers.Timer TimerSetFrame = new System.Timers.Timer();
        private System.Timers.Timer TimerSelect = new System.Timers.Timer();
        private System.Timers.Timer TimerAutoLowRateMode = new System.Timers.Timer();
        /// <summary>
        /// Handlers are kept in fields so the same delegate instance can be removed with -=. The
        /// finalizer does this for TimerSingleClickTick before dropping the timer.
        /// </summary>
        private System.EventHandler TimerSingleClickTick;
        private System.EventHandler TimerServerConnectionCheckTick;
        private System.Timers.ElapsedEventHandler TimerSetFrameElapsed;
        private System.Timers.ElapsedEventHandler TimerSelectElapsed;
        private System.Timers.ElapsedEventHandler TimerAutoLowRateModeElapsed;
        /// <summary>
        /// Backing delegates for the control's notifications; each carries its own argument type,
        /// such as MouseArgs for the mouse group and ErrorArgs for errors.
        /// </summary>
        private System.EventHandler<ErrorArgs> onErrorEvent;
        private System.EventHandler<MouseArgs> onClickEvent;
        private System.EventHandler<MouseArgs> onDblclickEvent;
        private System.EventHandler<MouseArgs> onMouseDownEvent;
        private System.EventHandler<MouseArgs> onMouseUpEvent;
        private System.EventHandler<MouseArgs> onMouseMoveEvent;
        private System.EventHandler<MouseArgs> onMouseWheelEvent;
        private System.EventHandler<PlayStatusArgs> onPlayStatusChangedEvent;
        private System.EventHandler<PSAPIPlayStatusArgs> onPSAPIPlayStatusChangedEvent;
        private System.EventHandler<RecordStatus> onRecordStatusEvent;
        private System.EventHandler<DownloadStatus> onDownloadStatusEvent;
        private System.EventHandler<AlarmType> onAlarmStatusEvent;
        private System.EventHandler<SearchStatus> onSearchStatusEvent;
        private System.EventHandler<FrameStatus> onFrameStatusChangedEvent;
        private StateType myState;
        private bool loginFlag;
        private ClickInfo SingleClickInfo;
        /// <summary>
        /// new DateTime() yields DateTime.MinValue with Unspecified kind, so these start at the
        /// earliest representable time.
        /// </summary>
        private DateTime LiveNow = new DateTime();
        private DateTime PlayNow = new DateTime();
        private DateTime PlayEnd = new DateTime();
        private uint LiveCameraID;
        private List<MetaData> SearchingResultSink;
        private DateTime StoredLastFrameTime = new DateTime();
        private DateTime StoredFirstFrameTime = new DateTime();
        /// <summary>
        /// UNIX_EPOCH is static readonly and is initialized before any instance is built, so these
        /// instance initializers read a set UTC value.
        /// </summary>
        private DateTime PlayingIntervalEnterPoint = UNIX_EPOCH;
        private DateTime PlayingIntervalFinishPoint = UNIX_EPOCH;
        private DateTime StoredFrameTime;
        private uint StoredFrameCount;
        private int InternalRecordStatus;
        private bool RecordStatusFirstAction;
        private bool RecordStatusSkipStartNotice;
        private int NoRecStEventInterval = 13;  // unit:sec
        private string DownloadFileName = "";
        /// <summary>
        /// Native buffer pointer; zero means nothing is held.
        /// </summary>
        private nint BitmapBuffer = System.IntPtr.Zero;
        private bool ImageResolutionGetFlag;
        private bool WaitingLicensePacket;
        private bool NoSendMessageSearchComplete;
        private List<uint> EventTargetCameraID = new List<uint>();
        /// <summary>
        /// Video and audio payloads are kept in separate lists; the finalizer clears both before
        /// dropping them.
        /// </summary>
        private List<EVAPI_Payload> StoredPayload = new List<EVAPI_Payload>();
        private List<EVAPI_Payload> StoredAudioPayload = new List<EVAPI_Payload>();
        private bool LastRecordPlayMode;
        private SearchCameraInfo SearchCameraExecutedInfo;
        private long LastLiveTime;
        private bool UseCachedFrame;
        private bool PausingAfterLastFrame;

        private int SetFrameSpeedRatio = 100;

        /// <summary>
        /// Time and frame counters start at -1, a value outside any non-negative time or index.
        /// </summary>
        private long PlayingTime = -1;
        private long LastDisplayedPlayingTime = -1;
        private int PlayingFrame = -1;
        private int PlayingAudioFrame = -1;
        private SearchCompleteType SearchCompleteFlag;
        /// <summary>
        /// In .NET custom formats, "/" is replaced by the current culture's date separator, "HH" is
        /// a 24-hour clock, and "fff" is milliseconds. The longer format joins them with a colon,
        /// so seconds and milliseconds appear as ss:fff.
        /// </summary>
        private const string YYYYMMDDHHMMSS = "yyyy/MM/dd HH:mm:ss";
        private const string YYYYMMDDHHMMSSFFF = "yyyy/MM/dd HH:mm:ss:fff";
        /// <summary>
        /// Unix epoch with UTC kind.
        /// </summary>
        private static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// TimerLoopWatch_ElapsedLast holds the Stopwatch reading from the previous loop. The
        /// finalizer stops the Stopwatch before dropping it.
        /// </summary>
        private System.Diagnostics.Stopwatch TimerLoopWatch = new System.Diagnostics.Stopwatch();
        private long TimerLoopWatch_ElapsedLast;

        private long PlayBaseTime = -1;
        private long PausingTime = -1;

        /// <summary>
        /// The encoder is created with the "utf-8" encoding name and backs the UserName and
        /// Password getters and setters.
        /// </summary>
        private MyBase64str b64str = new MyBase64str("utf-8");
        private int SearchAdditionalTimeForDST = 3600;

        private int MetaDataIdx;

        private string MultiSyncTimeString = "";

        private bool SetFrameTimerRunning;
        private bool CalledMultiSyncPause;

        /// <summary>
        /// MonitorInfoList, like metaDataList, EventTargetCameraID and the payload lists, is
        /// created at construction. These lists are never null until the finalizer runs.
        /// </summary>
        private List<MonitorInfoInternal> MonitorInfoList = new List<MonitorInfoInternal>();

        private bool DownloadAudio;
        private uint CancelSearchID;
        private AudioOutControl AudioOut = new AudioOutControl();
        private System.ComponentModel.IContainer components;

        #region definition for API

        /// <summary>
        /// Character limits. setIPAddr uses DEVICEIP_LENGTH (255); setUserName and setPassword both
        /// use SERVERMODEL_LENGTH (20).
        /// </summary>
        private const int SERVERNAME_LENGTH = 100;
        private const int SERVERSERIAL_LENGTH = 20;
        private const int SERVERVERSION_LENGTH = 20;
        private const int SERVERMODEL_LENGTH = 20;
        private const int SERVERPACKAGETYPE_LENGTH = 20;
        private const int LICENSEDMAC_LENGTH = 20;
        private const int DEVICENAME_LENGTH = 255;
        private const int DEVICEIP_LENGTH = 255;
        private const int DEVICESERIAL_LENGTH = 255;
        private const int DEVICEUSERID_LENGTH = 255;
        private const int DEVICEPASS_LENGTH = 255;
        private const int DEVICEFIRMWARE_LENGTH = 255;
        private const int CAMERANAME_LENGTH = 255;
        private const int CAMERATYPE_LENGTH = 255;
        private const int AUDIONAME_LENGTH = 255;

        #endregion definition for API

        /// <summary>
        /// Interval constants. CONNECTIONCHECK_TIMERINTERVAL is 30000,
        /// SETFRAME_NORMAL_TIMERINTERVAL is 1000, and SETFRAME_FULLRATE_TIMERINTERVAL is 8, the
        /// same as the reverse-play full-rate default.
        /// </summary>
        private const int CONNECTIONCHECK_TIMERINTERVAL = 30000;
        private const int SELECT_TIMERINTERVAL = 10;
        private const int SETFRAME_FULLRATE_TIMERINTERVAL = 8;
        private const int SETFRAME_NORMAL_TIMERINTERVAL = 1000;
        private const int SELECT_TIMEOUT = 10;
        private const int SELECT_TIMEOUT_TIMER_LOOP = 0; // ms

        #region definition for untility Messages
        /// <summary>
        /// Private window messages start at WM_USER (0x400 = 1024) so they cannot collide with
        /// system messages. Each constant is an offset from that base; for example, WM_LEA_LIVE is
        /// 0x400 + 7 = 1031.
        /// </summary>
        private const int WM_LEA_BASE = (0x400); // WM_USER
        private const int WM_LEA_SEARCHCOMPLETE = (WM_LEA_BASE + 0); // Search meta data.
        private const int WM_LEA_DISPLAY = (WM_LEA_BASE + 1); // Update Single Live Camera Information
        private const int WM_LEA_CONFIG = (WM_LEA_BASE + 2); // Update Device Information
        private const int WM_LEA_STORAGEALARM_1 = (WM_LEA_BASE + 3); // Information From Single StorageAlarm
        private const int WM_LEA_PLAYINGSEARCHRESULTCHECK = (WM_LEA_BASE + 4); // Redisplay after end of Catching
        private const int WM_LEA_DOWNLOAD_COMPLETE = (WM_LEA_BASE + 6); // Download Last Packet was recieved
        private const int WM_LEA_LIVE = (WM_LEA_BASE + 7); // Check Latest Time in Live Mode
        #endregion definition for untility Messages

        #region Constructor and Destructor
        /// <summary>
        /// InitializeComponent runs first. Then the native callback delegate is created, and only
        /// the single-click timer gets its Tick handler here.
        /// </summary>
        public UserEvAPI()
        {
            InitializeComponent();

            // Building the delegate here as well as in OnHandleCreated means the field is set even
            // before the window handle exists.
            callback_delegate = new EVAPI_CallbackDelegate(callback);
            TimerSingleClickTick = new System.EventHandler(this.TimerEventSingleClick);
            TimerSingleClick.Tick += TimerSingleClickTick;
        }

        /// <summary>
        /// The finalizer runs on the finalizer thread. It drops the callback reference first,
        /// closes an open native session, then clears and drops the lists, timers and helpers.
        /// </summary>
        ~UserEvAPI()
        {
            // destroy for JIT
            callback_delegate = null;
            // Close runs only for an open session, so an instance that never connected skips it.
            if (evHandle != System.IntPtr.Zero)
                Close();
            if (metaDataList != null)
            {
                metaDataList.Clear();
                metaDataList = null;
            }
            if (TimerSingleClickTick != null)
            {
                // The Tick handler is removed before the references are dropped, so the timer no
                // longer points back into this instance through it.
                if (TimerSingleClick != null)
                {
                    TimerSingleClick.Tick -= TimerSingleClickTick;
                }
                TimerSingleClickTick = null;
            }
            if (TimerSingleClick != null) TimerSingleClick = null;
            if (TimerServerConnectionCheck != null) TimerServerConnectionCheck = null;
            if (TimerSetFrame != null) TimerSetFrame = null;
            if (TimerSelect != null) TimerSelect = null;
            if (TimerAutoLowRateMode != null) TimerAutoLowRateMode = null;
            if (EventTargetCameraID != null)
            {
                EventTargetCameraID.Clear();
                EventTargetCameraID = null;
            }
            if (StoredPayload != null)
            {
                StoredPayload.Clear();
                StoredPayload = null;
            }
            if (StoredAudioPayload != null)
            {
                StoredAudioPayload.Clear();
                StoredAudioPayload = null;
            }
            // The Stopwatch is stopped before its reference is released.
            if (TimerLoopWatch != null)
            {
                TimerLoopWatch.Stop();
                TimerLoopWatch = null;
            }
            if (b64str != null) b64str = null;
            if (AudioOut != null) AudioOut = null;
        }

        /// <summary>
        /// Releases the callback reference when the window handle goes away and no native session
        /// is open, without waiting for the finalizer. Other state stays as it is until Close or
        /// finalization.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // destroy for win
            if (evHandle == System.IntPtr.Zero)
                callback_delegate = null;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// WinForms can destroy and recreate a control's handle, for example when some properties
        /// change. If OnHandleDestroyed cleared the delegate, it is rebuilt here before the base
        /// class raises HandleCreated.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            if (callback_delegate == null)
                callback_delegate = new EVAPI_CallbackDelegate(callback);
            base.OnHandleCreated(e);
        }
        #endregion Constructor and Destructor

        /// <summary>
        /// Computed on each read as the current UTC time plus one minute. If UtcNow is 10:00:00,
        /// the result is 10:01:00.
        /// </summary>
        private DateTime PlayingDestination
        {
            get
            {
                DateTime Dest = DateTime.UtcNow;
                return Dest.AddMinutes(1);
            }
        }

        /// <summary>
        /// gets and set IP / domain name of  CESVR (characters : up to 255)
        /// </summary>
        public string IPAddr
        {
            // Invoke blocks the calling thread until the UI thread runs getIPAddr, and the object
            // result is cast back to string. If no handle exists yet, InvokeRequired is false and
            // the getter runs on the caller's thread.
            get
            {

                if (this.InvokeRequired)
                {
                    return ((string)(this.Invoke(new Func<string>(getIPAddr))));
                }
                else
                {
                    return getIPAddr();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    // The anonymous method captures value and runs setIPAddr on the UI thread.
                    // Invoke waits for it to finish, so any error event has already been raised
                    // when the setter returns.
                    this.Invoke(new MethodInvoker(delegate { setIPAddr(value); }));
                }
                else
                {
                    setIPAddr(value);
                }
            }
        }
        private string getIPAddr()
        {
            return _IPAddr;
        }
        private void setIPAddr(string value)
        {
            // Reading Length requires a non-null value. A 255-character string is stored; a
            // 256-character one raises a ParameterError whose message ends in "[256]", and _IPAddr
            // keeps its old value.
            if (value.Length <= DEVICEIP_LENGTH)
            {
                _IPAddr = value;
            }
            else
                setEventError(ErrorType.ParameterError, "Number of characters of IPAddr(Less than or equal to 255). [" + value.Length.ToString() + "]", null, null);
        }

        /// <summary>
        /// gets and set TCP port number (from 0 to 65535, default value : 22609)
        /// </summary>
        public UInt16 Port
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((UInt16)(this.Invoke(new Func<ushort>(getPort))));
                }
                else
                {
                    return getPort();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setPort(value); }));
                }
                else
                {
                    setPort(value);
                }
            }
        }
        private UInt16 getPort()
        {
            return _Port;
        }
        /// <summary>
        /// A ushort can only hold 0..65535, so every value that reaches this method is inside the
        /// documented range.
        /// </summary>
        private void setPort(UInt16 value)
        {
            if (0 <= value && value <= 65535)
            {
                _Port = value;
            }
            else
                setEventError(ErrorType.ParameterError, "Port is out of range(0-65535). [" + value.ToString() + "]", null, null);
        }

        /// <summary>
        /// gets and set user name to connect CESVR (characters : from 1 to 20)
        /// </summary>
        public string UserName
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((string)(this.Invoke(new Func<string>(getUserName))));
                }
                else
                {
                    return getUserName();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setUserName(value); }));
                }
                else
                {
                    setUserName(value);
                }
            }
        }
        private string getUserName()
        {
            // The stored text is decoded on every read, so callers always get plain text and never
            // the stored form.
            return b64str.Decode(_UserName);
        }
        private void setUserName(string value)
        {
            // The accepted length is 1..20, and an empty name is rejected. For a 21-character
            // name, the error text ends in "[21]" and the stored name is unchanged.
            if (1 <= value.Length && value.Length <= SERVERMODEL_LENGTH)
            {
                // Only the encoded form is kept, so _UserName never holds the plain text.
                _UserName = b64str.Encode(value);
            }
            else
                setEventError(ErrorType.ParameterError, "Number of characters of UserName(1-20). [" + value.Length.ToString() + "]", null, null);
        }

        /// <summary>
        /// gets and set password to connect CESVR (characters : up to 20)
        /// </summary>
        public string Password
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((string)(this.Invoke(new Func<string>(getPassword))));
                }
                else
                {
                    return getPassword();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setPassword(value); }));
                }
                else
                {
                    setPassword(value);
                }
            }
        }
        private string getPassword()
        {
            return b64str.Decode(_Password);
        }
        private void setPassword(string value)
        {
            // Unlike the user name, an empty password (length 0) is accepted. The upper limit is
            // the same 20 characters.
            if (value.Length <= SERVERMODEL_LENGTH)
            {
                _Password = b64str.Encode(value);
            }
            else
                setEventError(ErrorType.ParameterError, "Number of characters of Password(Less than or equal to 20). [" + value.Length.ToString() + "]", null, null);
        }

        /// <summary>
        /// gets and set time out of HTTP / HTTP S to connect CESVR (sec)
        /// </summary>
        public int HttpTimeout
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getHttpTimeout))));
                }
                else
                {
                    return getHttpTimeout();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setHttpTimeout(value); }));
                }
                else
                {
                    setHttpTimeout(value);
                }
            }
        }
        private int getHttpTimeout()
        {
            return _HttpTimeout;
        }
        private void setHttpTimeout(int value)
        {
            // Any int is stored, including zero or negative values.
            _HttpTimeout = value;
        }

        /// <summary>
        /// gets and set flag of notification of ErrorEvent
        /// "0" : notification is disabled
        /// "1" : notification is enabled
        /// </summary>
        public int ErrorEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getErrorEnable))));
                }
                else
                {
                    return getErrorEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setErrorEnable(value); }));
                }
                else
                {
                    setErrorEnable(value);
                }
            }
        }
        private int getErrorEnable()
        {
            return _ErrorEnable;
        }
        private void setErrorEnable(int value)
        {
            // The flag is stored as given; nothing restricts it to 0 or 1.
            _ErrorEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of PSAPIPlayStatusChanged Event by CVRAPI interface
        /// "0" : notification is disabled(default value)
        /// "1" : notification is enabled
        /// </summary>
        public int PSAPIPlayStatusEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getPSAPIPlayStatusEnable))));
                }
                else
                {
                    return getPSAPIPlayStatusEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setPSAPIPlayStatusEnable(value); }));
                }
                else
                {
                    setPSAPIPlayStatusEnable(value);
                }
            }
        }
        private int getPSAPIPlayStatusEnable()
        {
            return _PSAPIPlayStatusEnable;
        }
        private void setPSAPIPlayStatusEnable(int value)
        {
            // Stored unchanged, like the other enable switches.
            _PSAPIPlayStatusEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of PlayStatusChanged Event
        /// "0" : notification is disabled(default value)
        /// "1" : notification is enabled
        /// </summary>
        public int PlayStatusEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getPlayStatusEnable))));
                }
                else
                {
                    return getPlayStatusEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setPlayStatusEnable(value); }));
                }
                else
                {
                    setPlayStatusEnable(value);
                }
            }
        }
        private int getPlayStatusEnable()
        {
            return _PlayStatusEnable;
        }
        private void setPlayStatusEnable(int value)
        {
            _PlayStatusEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of ClickEvent
        /// "0" : notification is disabled
        /// "1" : notification is enabled
        /// </summary>
        public int ClickEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getClickEnable))));
                }
                else
                {
                    return getClickEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setClickEnable(value); }));
                }
                else
                {
                    setClickEnable(value);
                }
            }
        }
        private int getClickEnable()
        {
            return _ClickEnable;
        }
        private void setClickEnable(int value)
        {
            // Stored unchanged; the ClickEnable description lists 0 and 1 as its values.
            _ClickEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of DblClickEvent
        /// "0" : notification is disabled(default value)
        /// "1" : notification is enabled
        /// </summary>
        public int DblclickEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getDblclickEnable))));
                }
                else
                {
                    return getDblclickEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setDblclickEnable(value); }));
                }
                else
                {
                    setDblclickEnable(value);
                }
            }
        }
        private int getDblclickEnable()
        {
            return _DblclickEnable;
        }
        private void setDblclickEnable(int value)
        {
            _DblclickEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of MouseDownEvent
        /// "0" : notification is disabled
        /// "1" : notification is enabled
        /// </summary>
        public int MouseDownEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getMouseDownEnable))));
                }
                else
                {
                    return getMouseDownEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setMouseDownEnable(value); }));
                }
                else
                {
                    setMouseDownEnable(value);
                }
            }
        }
        private int getMouseDownEnable()
        {
            return _MouseDownEnable;
        }
        private void setMouseDownEnable(int value)
        {
            // Stored unchanged; no range check.
            _MouseDownEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of MouseUpEvent
        /// "0" : notification is disabled
        /// "1" : notification is enabled
        /// </summary>
        public int MouseUpEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getMouseUpEnable))));
                }
                else
                {
                    return getMouseUpEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setMouseUpEnable(value); }));
                }
                else
                {
                    setMouseUpEnable(value);
                }
            }
        }
        private int getMouseUpEnable()
        {
            return _MouseUpEnable;
        }
        private void setMouseUpEnable(int value)
        {
            _MouseUpEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of MouseMoveEvent
        /// "0" : notification is disabled(default value)
        /// "1" : notification is enabled
        /// </summary>
        public int MouseMoveEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getMouseMoveEnable))));
                }
                else
                {
                    return getMouseMoveEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setMouseMoveEnable(value); }));
                }
                else
                {
                    setMouseMoveEnable(value);
                }
            }
        }
        private int getMouseMoveEnable()
        {
            return _MouseMoveEnable;
        }
        private void setMouseMoveEnable(int value)
        {
            // Stored unchanged; the MouseMoveEnable description gives 0 as the default, matching
            // the field's initial value.
            _MouseMoveEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of MouseWheelEvent
        /// "0" : notification is disabled(default value)
        /// "1" : notification is enabled
        /// </summary>
        public int MouseWheelEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getMouseWheelEnable))));
                }
                else
                {
                    return getMouseWheelEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setMouseWheelEnable(value); }));
                }
                else
                {
                    setMouseWheelEnable(value);
                }
            }
        }
        private int getMouseWheelEnable()
        {
            return _MouseWheelEnable;
        }
        private void setMouseWheelEnable(int value)
        {
            _MouseWheelEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of DownloadStatusEvent
        /// "0" : notification is disabled
        /// "1" : notification is enabled
        /// </summary>
        public int DownloadStatusEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getDownloadStatusEnable))));
                }
                else
                {
                    return getDownloadStatusEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setDownloadStatusEnable(value); }));
                }
                else
                {
                    setDownloadStatusEnable(value);
                }
            }
        }
        private int getDownloadStatusEnable()
        {
            return _DownloadStatusEnable;
        }
        private void setDownloadStatusEnable(int value)
        {
            // Stored unchanged; no range check.
            _DownloadStatusEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of RecordStatusEvent
        /// "0" : notification is disabled
        /// "1" : notification is enabled
        /// </summary>
        public int RecordStatusEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getRecordStatusEnable))));
                }
                else
                {
                    return getRecordStatusEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setRecordStatusEnable(value); }));
                }
                else
                {
                    setRecordStatusEnable(value);
                }
            }
        }
        private int getRecordStatusEnable()
        {
            return _RecordStatusEnable;
        }
        private void setRecordStatusEnable(int value)
        {
            _RecordStatusEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of AlarmEvent
        /// "0" : notification is disabled
        /// "1" : notification is enabled
        /// </summary>
        public int AlarmEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getAlarmEnable))));
                }
                else
                {
                    return getAlarmEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setAlarmEnable(value); }));
                }
                else
                {
                    setAlarmEnable(value);
                }
            }
        }
        private int getAlarmEnable()
        {
            return _AlarmEnable;
        }
        private void setAlarmEnable(int value)
        {
            // Stored unchanged; no range check.
            _AlarmEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of FrameStatusChangedEvent
        /// "0" : notification is disabled
        /// "1" : notification is enabled
        /// </summary>
        public int FrameStatusEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getFrameStatusEnable))));
                }
                else
                {
                    return getFrameStatusEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setFrameStatusEnable(value); }));
                }
                else
                {
                    setFrameStatusEnable(value);
                }
            }
        }
        private int getFrameStatusEnable()
        {
            return _FrameStatusEnable;
        }
        private void setFrameStatusEnable(int value)
        {
            _FrameStatusEnable = value;
        }

        /// <summary>
        /// gets and set flag of notification of SearchStatusEvent
        /// "0" : notification is disabled
        /// "1" : notification is enabled
        /// </summary>
        public int SearchStatusEnable
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getSearchStatusEnable))));
                }
                else
                {
                    return getSearchStatusEnable();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setSearchStatusEnable(value); }));
                }
                else
                {
                    setSearchStatusEnable(value);
                }
            }
        }
        private int getSearchStatusEnable()
        {
            return _SearchStatusEnable;
        }
        private void setSearchStatusEnable(int value)
        {
            // Stored unchanged; no range check.
            _SearchStatusEnable = value;
        }

        /// <summary>
        /// gets and set earliest time of files to be searched
        /// </summary>
        public DateTime OldestDate
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((DateTime)(this.Invoke(new Func<DateTime>(getOldestDate))));
                }
                else
                {
                    return getOldestDate();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setOldestDate(value); }));
                }
                else
                {
                    setOldestDate(value);
                }
            }
        }
        private DateTime getOldestDate()
        {
            return _OldestDate;
        }
        private void setOldestDate(DateTime value)
        {
            // The incoming value replaces the field as is, including its DateTimeKind; no
            // conversion to UTC is done.
            _OldestDate = value;
        }

        /// <summary>
        /// gets the searched files information (concatenated CSV file)
        /// </summary>
        public string SearchResult
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((string)(this.Invoke(new Func<string>(getSearchResult))));
                }
                else
                {
                    return getSearchResult();
                }
            }
            // The setter is private, so only code in this class assigns the result. It is still
            // routed through Invoke when called off the UI thread.
            private set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setSearchResult(value); }));
                }
                else
                {
                    setSearchResult(value);
                }
            }
        }
        private string getSearchResult()
        {
            return _SearchResult;
        }
        private void setSearchResult(string value)
        {
            // Replaces the stored result text as a whole.
            _SearchResult = value;
        }

        /// <summary>
        /// gets and sets a flag to cancel the searched results
        /// "0" : don't cancel
        /// "1" : cancel
        /// </summary>
        public int EnableCancelSearchResult
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getEnableCancelSearchResult))));
                }
                else
                {
                    return getEnableCancelSearchResult();
                }
            }
            set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setEnableCancelSearchResult(value); }));
                }
                else
                {
                    setEnableCancelSearchResult(value);
                }
            }
        }
        private int getEnableCancelSearchResult()
        {
            return _EnableCancelSearchResult;
        }
        private void setEnableCancelSearchResult(int value)
        {
            // Stored unchanged; the EnableCancelSearchResult description defines 0 and 1.
            _EnableCancelSearchResult = value;
        }

        /// <summary>
        /// gets the state of playing
        /// StatusCode :
        /// ERR_STATE = -1
        /// HTTP_WAIT_RESPONSE = 0
        /// OBTAIN_INFO = 1
        /// HTTP_REQUEST_RECEIVED = 2
        /// SEND_LICENSE = 3
        ///
        /// ES_INIT = 100
        /// ES_KEEP_TIME = 101
        ///
        /// Live_PLAYING = 200
        /// Playback_PLAYING = 201
        /// Live_PAUSING = 202
        /// Playback_PAUSING = 203
        /// </summary>
        public int PlayStatus
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getPlayStatus))));
                }
                else
                {
                    return getPlayStatus();
                }
            }
            // Read-only from outside the class; internal assignments still pass through the Invoke
            // check.
            private set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setPlayStatus(value); }));
                }
                else
                {
                    setPlayStatus(value);
                }
            }
        }
        private int getPlayStatus()
        {
            return _PlayStatus;
        }
        private void setPlayStatus(int value)
        {
            // No check against the documented status codes; any int is stored.
            _PlayStatus = value;
        }

        /// <summary>
        /// gets the speed of playing
        /// SpeedCode :
        ///  1       Live
        ///  2       Fast
        ///  3       HiFast
        ///  0       Pause
        /// -1       Reverse
        /// -2       Reverse Fast
        /// -3       Reverse HiFast
        /// </summary>
        public int Speed
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getSpeed))));
                }
                else
                {
                    return getSpeed();
                }
            }
            // Read-only from outside; the field starts at 1, which the Speed description lists as
            // Live.
            private set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setSpeed(value); }));
                }
                else
                {
                    setSpeed(value);
                }
            }
        }
        private int getSpeed()
        {
            return _Speed;
        }
        private void setSpeed(int value)
        {
            // Stored without checking the -3..3 codes listed in the Speed description.
            _Speed = value;
        }

        /// <summary>
        /// gets the direction
        /// </summary>
        public int Direction
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getDirection))));
                }
                else
                {
                    return getDirection();
                }
            }
            // Read-only from outside; the field starts at 0.
            private set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setDirection(value); }));
                }
                else
                {
                    setDirection(value);
                }
            }
        }
        private int getDirection()
        {
            return _Direction;
        }
        private void setDirection(int value)
        {
            _Direction = value;
        }

        /// <summary>
        /// gets the state of playing in PS API Compatible Mode
        /// StatusCode :
        ///  0       Live (include Multi Sync)
        ///  1       Playback
        /// -1       Nothing Selected
        /// </summary>
        public int PSAPIPlayStatus
        {
            get
            {

                if (this.InvokeRequired)
                {
                    return ((int)(this.Invoke(new Func<int>(getPSAPIPlayStatus))));
                }
                else
                {
                    return getPSAPIPlayStatus();
                }
            }
            // Read-only from outside; the field starts at -1 ("Nothing Selected").
            private set
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { setPSAPIPlayStatus(value); }));
                }
                else
                {
                    setPSAPIPlayStatus(value);
                }
            }
        }
        private int getPSAPIPlayStatus()
        {
            return _PSAPIPlayStatus;
        }
        private void setPSAPIPlayStatus(int value)
        {
            // Stored without checking the -1, 0 and 1 codes listed in the PSAPIPlayStatus
            // description.
            _PSAPIPlayStatus = value;
        }
    }
}
