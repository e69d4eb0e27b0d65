namespace CALRIVEX.Lib.Common
{
    /// <summary>
    /// Names the setup window reports when a setting changed (the registry value names), the
    /// registry places the controller reads, and the controller/monitor message numbers of those
    /// changes.
    /// </summary>
    public class CommonDefine
    {
        public const string SystemRegistPath = "SOFTWARE\\Lorvolin\\ASM970\\System";
        public const string SystemLanguageRegistry = "Language";

        // System
        public const string REGDayFormat = "Day Format";
        public const string REGTimeFormat = "Time Format";
        public const string REGLanguage = "Language";
        public const string REGMonitor = "Monitor Enabled";
        public const string CLMonitorRegistory = "Monitor Enabled";
        public const string CLDownload = "Download";
        public const string CLMonitorTree = "MonitorTree Style";
        public const string CLCameraTree = "CamereTree Style";
        public const string CLFtpInterval = "FtpInterval";

        // Monitor
        public const string REGImageSize = "ImageSize";
        public const string REGBorderColor = "BorderColor";
        public const string REGFitMode = "FitMode";
        public const string REGPrivacyMask = "PrivacyMask";
        public const string REGUseAsDecoder = "UseAsDecoder";
        public const string REGTransIntervalMode = "TransIntervalMode";
        public const string REGSmoothFastPlayback = "SmoothFastPlayback";
        public const string REGDecBufferNum = "DecBufferNum";
        public const string REGFishEyeDisplay = "FishEyeDisplay";
        public const string REGASR500SmoothLive = "ASR500SmoothLive";

        // Alarm, map
        public const string CLBuzzerMode = "BuzzerMode";
        public const string CLBuzzerTime = "BuzzerTime";
        public const string CLMap = "Map";
        public const string CLCamMapLink = "CamMapLink";
        public const string CLIconWidth = "IconWidth";

        // Face matching
        public const string CLAutoDisplay = "AutoDisplay";
        public const string CLSimilarityDisplay = "SimilarityDisplay";
        public const string CLReportDisplay = "ReportDisplay";
        public const string StartMonitor = "StartMonitor";

        /// <summary>"Time Format" value of the 24-hour clock.</summary>
        public const int Time24Enb = 0;

        /// <summary>Most results a search shows (the searches stop there).</summary>
        public const int MaxSearchResultNum = 1000;

        /// <summary>"Language" values.</summary>
        public enum LangType
        {
            en = 0,
            ja = 1,
            cn = 2,
            custom = 3,
        }

        /// <summary>Date formats of the playback panel's time display.</summary>
        public enum TimeDayFormat
        {
            DayFMT = 0,
            DayEnFMT = 1,
            DSEnFMT = 2,
            IgPrcFMT = 3,
        }

        /// <summary>EventNo of a setting change sent to the monitor windows.</summary>
        public enum EventNo
        {
            RemoteEvnPanel = 3,
        }

        /// <summary>FunctionNo of a setting change sent to the monitor windows.</summary>
        public enum FuncNo
        {
            SETREGMESPanel = 1,
        }
    }
}
