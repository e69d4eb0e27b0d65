using System;

namespace CALRIVEX.Lib.EvApi
{
    /// <summary>
    /// Archive task status
    /// </summary>
    public enum EVAPI_ArchiveTask
    {
        /// <summary>
        /// Write task in progress.
        /// </summary>
        Write = 8,
        /// <summary>
        /// Purge task in progress.
        /// </summary>
        Purge = 7,
        /// <summary>
        /// Compare task in progress.
        /// </summary>
        Compare = 6,
        /// <summary>
        /// Delta scan in progress.
        /// </summary>
        DeltaScan = 5,
        /// <summary>
        /// Target scan in progress.
        /// </summary>
        TargetScan = 4,
        /// <summary>
        /// Full scan in progress.
        /// </summary>
        FullScan = 3,
        /// <summary>
        /// Unexpected value.
        /// </summary>
        Unknown = 2,
        /// <summary>
        /// Busy -- some tasks are still running but unknown which tasks they are.
        /// </summary>
        Busy = 1,
        /// <summary>
        /// Not running tasks, archive is idle.
        /// </summary>
        Ok = 0,
        
        /// <summary>
        /// Last full scan failed.
        /// </summary>
        FullScanFailed = -10,
        /// <summary>
        /// Last target scan failed.
        /// </summary>
        TargetScanFailed = -20,
        /// <summary>
        /// Last delta scan failed.
        /// </summary>
        DeltaScanFailed = -30,
        /// <summary>
        /// Last compare task failed.
        /// </summary>
        CompareFailed = -40,
        /// <summary>
        /// Last purge task failed.
        /// </summary>
        PurgeFailed = -50,
        /// <summary>
        /// Last write task failed.
        /// </summary>
        WriteFailed = -60
    }

    /// <summary>
    /// EvAPI archive status
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct EVAPI_Archiving
    {
        /// <summary>
        /// size of this structure
        /// </summary>
        public uint cb;

        /// <summary>
        /// maximum nr of targets
        /// </summary>
        public uint maxTargets;

        /// <summary>
        /// time of last recorded full scan begin
        /// </summary>
        public Int64 tmFullScanBegin;

        /// <summary>
        /// time of last recorded full scan end
        /// </summary>
        public Int64 tmFullScanEnd;

        /// <summary>
        /// time of last recorded delta scan begin
        /// </summary>
        public Int64 tmDeltaScanBegin;

        /// <summary>
        /// time of last recorded delta scan end
        /// </summary>
        public Int64 tmDeltaScanEnd;

        ///<summary>
        ///time of oldest recorded data on archive
        ///</summary>
        public Int64 tmOldest;

        ///<summary>
        ///minimum archive oldest time
        ///</summary>
        public Int64 dtmContentAge;
    }

    /// <summary>
    /// Audio format
    /// </summary>
    public enum EVAPI_AudioFormat
    {
        /// <summary>
        /// Undefined
        /// </summary>
        None = -1,
        /// <summary>
        /// PCM
        /// </summary>
        PCM,
        /// <summary>
        /// ADPCM
        /// </summary>
        ADPCM,
        /// <summary>
        /// MP2
        /// </summary>
        MP2,
        /// <summary>
        /// MP3
        /// </summary>
        MP3,
        /// <summary>
        /// AAC
        /// </summary>
        AAC,
        /// <summary>
        /// G726
        /// </summary>
        G726
    }

    /// <summary>
    /// Audio stream information
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct EVAPI_AudioStream
    {
        /// <summary>
        /// size of this structure
        /// </summary>
        public uint cb;

        /// <summary>
        /// Name of stream
        /// </summary>
        public IntPtr name;

        /// <summary>
        /// size of name
        /// </summary>
        public uint cbName;

        /// <summary>
        /// Feature
        /// </summary>
        public uint type;

        /// <summary>
        /// Compression format
        /// </summary>
        public EVAPI_AudioFormat format;

        /// <summary>
        /// Hz
        /// </summary>
        public uint hz;

        /// <summary>
        /// bitrate of encoded data (in bits per second)
        /// </summary>
        public uint bps;

        /// <summary>
        /// Sample number per buffer
        /// </summary>
        public uint samplesPerBuffer;
    }

    /// <summary>
    /// Audio support condition
    /// </summary>
    public enum EVAPI_AudioType
    {
        /// <summary>
        /// Available
        /// </summary>
        Enabled = 1 << 0,
        /// <summary>
        /// In
        /// </summary>
        In = 1 << 1,
        /// <summary>
        /// Out
        /// </summary>
        Out = 1 << 2
    }

    /// <summary>
    /// Audit trail notification payload structure
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct EVAPI_AuditPayload
    {
        /// <summary>
        /// Audit time
        /// </summary>
        public Int64 time;
        /// <summary>
        /// Audit type
        /// </summary>
        public EVAPI_AuditType type;
        /// <summary>
        /// Type-specific audit code
        /// </summary>
        public Int32 status;
        /// <summary>
        /// Camera ID
        /// </summary>
        public uint camera;
        /// <summary>
        /// Video period
        /// </summary>
        public Int64 start;
        /// <summary>
        /// Video period
        /// </summary>
        public Int64 end;
        /// <summary>
        /// IP address
        /// </summary>
        public IntPtr ip;
        /// <summary>
        /// Username
        /// </summary>
        public IntPtr user;
    }

    /// <summary>
    /// Audit type
    /// </summary>
    public enum EVAPI_AuditType
    {
        /// <summary>
        /// Reserved
        /// </summary>
        Reserved = 0,
        /// <summary>
        /// Server discovery
        /// </summary>
        Discover = 1,
        /// <summary>
        /// User login
        /// </summary>
        Login = 2,
        /// <summary>
        /// User logout
        /// </summary>
        Logout = 3,
        /// <summary>
        /// Live video stream start
        /// </summary>
        LiveStart = 4,
        /// <summary>
        /// Live video stream end
        /// </summary>
        LiveEnd = 5,
        /// <summary>
        /// Recorded video search execution
        /// </summary>
        TrailSearch = 6,
        /// <summary>
        /// Video export
        /// </summary>
        Export = 7,
        /// <summary>
        /// Image export
        /// </summary>
        SaveImage = 8,
        /// <summary>
        /// Image export from clipboard
        /// </summary>
        CopyToClipboard = 9,
        /// <summary>
        /// Image print
        /// </summary>
        PrintImage = 10,
        /// <summary>
        /// Serial/text chat data receive
        /// </summary>
        Blob = 11,
        /// <summary>
        /// Setting change
        /// </summary>
        Configuration = 12,
        /// <summary>
        /// Status change
        /// </summary>
        Status = 13,
        /// <summary>
        /// PTZ panel operation
        /// </summary>
        Ptz = 14,
        /// <summary>
        /// Received audit issue log notification
        /// </summary>
        SelfAuditNotification = 15,
        /// <summary>
        /// License and term change
        /// </summary>
        License = 16,
        /// <summary>
        /// Video play
        /// </summary>
        Playback = 17,
        /// <summary>
        /// Operation of automatic export
        /// </summary>
        AutoExport = 18,
        /// <summary>
        /// Received trigger data
        /// </summary>
        Notify = 19,
        /// <summary>
        /// IP camera detection
        /// </summary>
        IpCamDetected = 20,
        /// <summary>
        /// Soft trigger
        /// </summary>
        SoftTrigger = 21,
        /// <summary>
        /// Firmware update
        /// </summary>
        Update = 22,
        /// <summary>
        /// Settings export
        /// </summary>
        ExportSettings = 23
    }

    /// <summary>
    /// Execution mode from the call to the EVAPI_Execute function
    /// </summary>
    public enum EVAPI_BlockingMode
    {
        /// <summary>
        /// Wait until reception of response to the transmission of the EVAPI_Execute function.
        /// </summary>
        Blocking = 0,
        /// <summary>
        /// Not wait until reception of response to the transmission of the EVAPI_Execute function.
        /// </summary>
        Nonblocking
    }


    /// <summary>
    /// Define callback function
    /// </summary>
    /// <param name="param">Parameter type of the notification</param>
    /// <param name="value">Value of the notification</param>
    /// <param name="payload">Additional data structure</param>
    /// <param name="length">length of the data structure </param>
    /// <returns>0 if it's OK, otherwise it's NG</returns>
    public delegate Int32 EVAPI_CallbackDelegate(EVAPI_ParamType param, Int32 value, ref EVAPI_Payload payload, uint length);

    /// <summary>
    /// Defining callback function
    /// </summary>
    /// <param name="param">Parameter type of the notification</param>
    /// <param name="value">Value of the notification</param>
    /// <param name="payload">Additional data structure</param>
    /// <param name="length">length of the data structure </param>
    /// <param name="userdata">User defined data </param>
    /// <returns>0 if it's OK, otherwise it's NG</returns>
    public delegate Int32 EVAPI_CallbackExDelegate(EVAPI_ParamType param, Int32 value, ref EVAPI_Payload payload, uint length, IntPtr userdata);
}
