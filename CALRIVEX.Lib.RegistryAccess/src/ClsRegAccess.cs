/*
 * Holds plain data classes for window position, system settings and alarm settings, plus
 * ClsRegAccess, which reads and writes typed values under HKEY_CURRENT_USER and a set of enums for
 * the stored codes. Callers build a key path from the STR_REG root and backslash-prefixed subkey
 * constants, then pass it with a value-name constant to the get/set methods. The numeric and
 * string getters that take a default write it back when the value cannot be read, and the numeric
 * one also does so when the value is outside an inclusive range, so the next read finds it. Logon
 * strings go through a Base64 round trip over ASCII bytes. Registry errors are swallowed almost
 * everywhere and turn into default or null results.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;

namespace CALRIVEX.Lib.RegistryAccess
{
    /// <summary>
    /// コントローラーの位置、サイズを保持する構造体
    /// </summary> 
    public class ControllerDisp {
        /// <summary>
        /// Left and Top are whole numbers while Width and Height are doubles; the class only stores
        /// values and does no registry access or validation itself.
        /// </summary>
        private int  _Left;
        private int  _Top;
        private double _Width;
        private double _Height;

        public int  Left {
            get { return _Left; }
            set { _Left = value; }
        }
        public int  Top {
            get { return _Top; }
            set { _Top = value; }
        }
        public double Width {
            get { return _Width; }
            set { _Width = value; }
        }
        public double Height {
            get { return _Height; }
            set { _Height = value; }
        }
    }
    
    /// <summary>
    /// システムの各設定データ
    /// </summary>    
    public class ASM970SystemData {
        /// <summary>
        /// Backing fields are plain ints with no range check; any limits apply only when a value is
        /// read through getRegData with a minimum and maximum.
        /// </summary>
        private int _DayFormat;
        private int _TimeFormat;
        private int _Language;
        private int _Monitor;
        private int _Download;
        private int _MonitorTree;
        private int _CameraTree;
        private int _intFtpInterval;

        public int DayFormat {
            get { return _DayFormat; }
            set { _DayFormat = value; }
        }
        public int TimeFormat {
            get { return _TimeFormat; }
            set { _TimeFormat = value; }
        }
        public int Language {
            get { return _Language; }
            set { _Language = value; }
        }
        /// <summary>
        /// Culture is the only auto-property and the only string member; it stays null until set.
        /// </summary>
        public string Culture { get; set; }

        public int Monitor {
            get { return _Monitor; }
            set { _Monitor = value; }
        }
        public int Download {
            get { return _Download; }
            set { _Download = value; }
        }
        public int MonitorTree {
            get { return _MonitorTree; }
            set { _MonitorTree = value; }
        }
        public int CameraTree {
            get { return _CameraTree; }
            set { _CameraTree = value; }
        }
        public int FtpInterval {
            get { return _intFtpInterval; }
            set { _intFtpInterval = value; }
        }    
    }
    
    /// <summary>
    /// 警報パネルの設定データ
    /// </summary>  

    public class AlarmSettingData {
        /// <summary>
        /// Stores values as given; nothing here checks them against the BuzzerMode or MapRelation
        /// enums.
        /// </summary>
        private int _BuzzerMode;
        private int _BuzzerTime;

        private int _Map;

        public int BuzzerMode {
            get { return _BuzzerMode; }
            set { _BuzzerMode = value; }
        }
        public int BuzzerTime {
            get { return _BuzzerTime; }
            set { _BuzzerTime = value; }
        }
        public int Map {
            get { return _Map; }
            set { _Map = value; }
        }      
    }        
    /// <summary>
    /// レジストリキー管理クラス
    /// </summary>
    public class ClsRegAccess : IRegistryAccess
    {
        #region " 固定　パスキー "
        /// <summary>
        /// Root key path; every method in ClsRegAccess opens paths relative to
        /// Registry.CurrentUser, so this is resolved under HKEY_CURRENT_USER.
        /// </summary>
        public const string STR_REG                  = "SOFTWARE\\Lorvolin\\ASM970"; //第1階層
        public const string STR_CDBURN_REG         = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders";// 第1階層

        /// <summary>
        /// Subkey constants begin with a backslash so they append directly, e.g. STR_REG +
        /// STR_REG_CONTROLL + STR_REG_DISP names a key three levels deep; value-name constants have
        /// no backslash and are passed separately as the Value argument.
        /// </summary>
        public const string STR_REG_CONTROLL         = "\\Controller"; //第2階層
        public const string STR_REG_DISP             = "\\Disp"; //第3階層
        /// <summary>
        /// Top, Left and Maximize come in four sets: the unsuffixed name is the first and _2 to _4
        /// are the others.
        /// </summary>
        public const string STR_REG_TOP              = "Top"; //第4階層
        public const string STR_REG_TOP_2            = "Top_2";
        public const string STR_REG_TOP_3            = "Top_3";
        public const string STR_REG_TOP_4            = "Top_4";
        public const string STR_REG_LEFT             = "Left";
        public const string STR_REG_LEFT_2           = "Left_2";
        public const string STR_REG_LEFT_3           = "Left_3";
        public const string STR_REG_LEFT_4           = "Left_4";
        public const string STR_REG_WIDTH            = "Width";
        public const string STR_REG_HEIGHT           = "Height";
        public const string STR_REG_MAXIMIZE         = "Maximize";
        public const string STR_REG_MAXIMIZE_2       = "Maximize_2";
        public const string STR_REG_MAXIMIZE_3       = "Maximize_3";
        public const string STR_REG_MAXIMIZE_4       = "Maximize_4";
        public const string STR_REG_POPUPDISP          = "\\AlarmPopupDisp";

        public const string STR_REG_SYSTEM           = "\\System";
        /// <summary>
        /// Value names may contain spaces; the registry stores them as written.
        /// </summary>
        public const string STR_REG_DAYFORMAT        = "Day Format";
        public const string STR_REG_TIMEFORMAT       = "Time Format";
        public const string STR_REG_LANGUAGE         = "Language";
        public const string STR_REG_MONITOR_CON      = "Monitor Enabled";
        public const string STR_REG_DOWNLOAD         = "Download";
        public const string STR_REG_MONITOR_TREE       = "MonitorTree Style";
        /// <summary>
        /// The literal string is the stored value name, so changing it makes reads miss existing
        /// data; getRegData would then write the default under the new name.
        /// </summary>
        public const string STR_REG_CAMERA_TREE        = "CamereTree Style";
        public const string STR_REG_FTPINTERVAL        = "FtpInterval";
        public const string STR_REG_CTRLLOG_DIR = "ControllerLogDir";
        public const string STR_REG_MONLOG_DIR = "MonitorLogDir";
        public const string STR_REG_MONLOG_DIR_2 = "MonitorLogDir_2";
        public const string STR_REG_MONLOG_DIR_3 = "MonitorLogDir_3";
        public const string STR_REG_MONLOG_DIR_4 = "MonitorLogDir_4";


        //コントローラー画面のログイン系のレジストリ
        public const string GetStrAutoLogonInRegstry            = "Auto Login";
        /// <summary>
        /// Values read with GetRegLogonData must have been written by SetRegLogonData. A plain
        /// value written by setRegData is not Base64, so fromBase64 returns null for it.
        /// </summary>
        public const string GetStrLoginAfterForceLogoutRegstry  = "LoginAfterForceLogout";
        public const string GetStrLoginNameForceLogout          = "UserNameForce";
        public const string GetStrLoginPasswordForceLogout      = "UserPWForce";


        public const string STR_REG_MONITOR           = "\\Monitor";
        public const string STR_REG_IMAGESIZE         = "ImageSize";
        public const string STR_REG_BORDERCOLOR       = "BorderColor";
        public const string STR_REG_FITMODE           = "FitMode";
        //共通マスター
        public const string GetStrtRegPrivacyMask  = "PrivacyMask";
        //再生モニター
        public const string GetStrUseAsDecoder     = "UseAsDecoder";        
        public const string GetStrTransIntervalMode = "TransIntervalMode";
        public const string GetStrtRegSmoothFastPlay    = "SmoothFastPlayback";
        public const string GetStrtRegSmoothFastPlayMax = "SmoothFastPlaybackMax";

        public const string GetStrtRegDecBufferNum = "DecBufferNum";
        public const string STR_REG_DIGITALZOOMMODE         = "DigitalZoomMode";
        public const string STR_REG_H264COLORRANGEMODE = "H264ColorRangeMode";

        public const string STR_REG_RESTARTPLAYLIVETIMERINTERVAL = "RestartPlayLiveTimerInterval";

        //再生制御      
        public const string SUBKEY_PLAY              = "\\Play";
        /// <summary>
        /// These have no leading backslash, so they are value names rather than subkeys.
        /// </summary>
        public const string PlaySearchInterval   = "PlaySearchInterval";
        public const string PlayCacheInterval    = "PlayCacheInterval";
        public const string PlayStartFrameThresh = "PlayStartFrameThresh";

        public const string RevPlaySearchInterval   = "RevPlaySearchInterval";
        public const string RevPlayCacheInterval    = "RevPlayCacheInterval";

        public const string HispeedPlaySearchInterval     = "HispeedPlaySearchInterval";
        public const string HispeedPlayCacheInterval      = "HispeedPlayCacheInterval";
        public const string HispeedPlayStartFrameThresh   = "HispeedPlayStartFrameThresh";
        public const string HispeedRevPlaySearchInterval  = "HispeedRevPlaySearchInterval";
        public const string HispeedRevPlayCacheInterval   = "HispeedRevPlayCacheInterval";
        public const string FramePlaySearchInterval       = "FramePlaySearchInterval";
        public const string FramePlayCacheInterval        = "FramePlayCacheInterval";
        public const string FrameRevPlaySearchInterval    = "FrameRevPlaySearchInterval";
        public const string FrameRevPlayCacheInterval     = "FrameRevPlayCacheInterval";


        public const string GetStrtRegASR500SmoothLive    = "ASR500SmoothLive";
        public const string GetStrtRegASR500SmoothLiveMax = "ASR500SmoothLiveMax";

        public const string StoredSleep4OrLess            = "StoredSleep4OrLess"; // 20130726 追加

        // 2013/11/01 modified 40/50kbps横でフレームレート低下するためTSP伝送間隔を高速化
        public const string StoredSleepOther = "StoredSleepOther";
        public const string AutoLowRateModeTime = "AutoLowRateModeTime";

        //2014.02.21 倍速後に等速に戻した際の間引きに関する問題修正のためレジストリ変更
        public const string SetFrameFullrateTimerIntervalReversePlay = "SetFrameFullrateTimerIntervalReversePlay";

        public const string STR_REG_FISHEYEDISPLAY            = "FisheyeDisplay";
        public const string STR_REG_FISHEYECONTROL            = "FisheyeControl";
        public const string STR_REG_FISHEYECONTROL_DISPINTERVAL = "DisplayInterval";

        /// <summary>
        /// Value names for crop sizes; the STR_REG_DEF_FISHEYE_CROPSIZE_* strings below give the
        /// matching defaults in WIDTHxHEIGHT text form.
        /// </summary>
        public const string STR_REG_FISHEYE_SPTZ_CROPSIZE       = "SinglePTZInitialCropSize";
        public const string STR_REG_FISHEYE_QPTZ_CROPSIZE       = "QuadPTZIInitialCropSize";
        public const string STR_REG_FISHEYE_CROP_2048_1536      = "Crop2048x1536";
        public const string STR_REG_FISHEYE_CROP_1280_960       = "Crop1280x960";
        public const string STR_REG_FISHEYE_CROP_2992_2992      = "Crop2992x2992";
        public const string STR_REG_FISHEYE_CROP_2816_2816      = "Crop2816x2816";
        public const string STR_REG_FISHEYE_CROP_2048_2048      = "Crop2048x2048";
        public const string STR_REG_FISHEYE_CROP_1280_1280      = "Crop1280x1280";
        /// <summary>
        /// Static getters return fixed numbers on every call: 1280 by 1024 and 1920 by 1080, the
        /// second pair being exactly 16:9.
        /// </summary>
        public static int Recommended_Res_Height { get { return 1024; } }
        public static int Recommended_Res_Width { get { return 1280; } }
        public static int Fix_16_9_Res_Heigt { get { return 1080; } }
        public static int Fix_16_9_Res_Width { get { return 1920; } }

        /// <summary>
        /// Single defaults are a quarter of each side of the named resolution: 2048/4 = 512 and
        /// 1536/4 = 384 give "512x384", and 2992/4 = 748 gives "748x748".
        /// </summary>
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_SINGLE_2048_1536  = "512x384";
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_SINGLE_1280_960   = "320x240";
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_SINGLE_2992_2992  = "748x748";
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_SINGLE_2816_2816  = "704x704";
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_SINGLE_2048_2048  = "512x512";
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_SINGLE_1280_1280  = "320x320";
        /// <summary>
        /// Quad defaults are 5/32 of each side, rounded down: 2048×5/32 = 320 and 1536×5/32 = 240
        /// give "320x240", and 2992×5/32 = 467.5 gives "467x467".
        /// </summary>
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_QUAD_2048_1536    = "320x240";
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_QUAD_1280_960     = "200x150";
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_QUAD_2992_2992    = "467x467";
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_QUAD_2816_2816    = "440x440";
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_QUAD_2048_2048    = "320x320";
        public const string STR_REG_DEF_FISHEYE_CROPSIZE_QUAD_1280_1280    = "200x200";
        public const string STR_REG_FISHEYE_CIRCLEPADTIMESPAN = "CirclePadTimeSpan";
        /// <summary>
        /// Maps resolution labels to widths. Several labels share a width (MAX and 2048, SXVGA and
        /// 1280), and AUTO and MIN both map to 0. Keys use the default case-sensitive comparer, and
        /// the indexer throws KeyNotFoundException for an unlisted label where TryGetValue does
        /// not. The dictionary is a public static mutable instance shared by all users.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, int> SupposedResolutions = new System.Collections.Generic.Dictionary<string, int>
            { {"AUTO",  0}, { "MAX", 2048 }, {"2048", 2048}, { "1920", 1920 }, { "1706", 1706 }, {"1600", 1600}, {"SXVGA", 1280}, {"1280", 1280}, {"960", 960}, {"800", 800}, {"720", 720}, {"VGA", 640}, {"400", 400}, {"QVGA", 320}, {"160", 160}, {"MIN", 0}};

        public const string STR_REG_FISHEYE_INSTALLATIONMETHOD = "InstallationMethod";
        public const string STR_REG_FISHEYE_PANTILTMOVERATIO   = "PanTiltMoveRatio";

        public const string STR_REG_PERFORMANCE         = "\\Performance"; //第3階層
        public const string STR_REG_PERFORMANCE_TEMP    = "\\Temporary";   //第3階層
        public const string STR_REG_JPEGDELIVERYRATE    = "JPEG Delivery Rate";
        public const string STR_REG_JPEGRES             = "\\JPEG Resolution";
        public const string STR_REG_MPEG4RES            = "\\MPEG4 Resolution";
        public const string STR_REG_H264RES             = "\\H264 Resolution";
        public const string STR_REG_H264                = "\\H.264Stream number";
        public const string STR_REG_SPLIT1              = "split_1";
        public const string STR_REG_SPLIT4              = "split_4";
        public const string STR_REG_SPLIT9              = "split_9";
        public const string STR_REG_SPLIT16             = "split_16";
        public const string STR_REG_SPLIT1_ITMES        = "split_1_items";
        public const string STR_REG_SPLIT4_ITMES        = "split_4_items";
        public const string STR_REG_SPLIT9_ITMES        = "split_9_items";
        public const string STR_REG_SPLIT16_ITMES       = "split_16_items";
        /// <summary>
        /// Each default is a width taken from SupposedResolutions: 0 matches AUTO (and MIN), and
        /// 640 matches VGA.
        /// </summary>
        public const int    DEF_REG_H264RES_SPLIT1      = 0;
        public const int    DEF_REG_H264RES_SPLIT4      = 0; //default VGAだったが顕在化する不具合考慮によりAUTOダウン変更
        public const int    DEF_REG_H264RES_SPLIT9      = 640;
        public const int    DEF_REG_H264RES_SPLIT16     = 640;
        /// <summary>
        /// Comma-separated lists of SupposedResolutions keys; every listed key exists there, and
        /// splitting on ',' gives 1, 2, 5 and 5 entries for the four split modes.
        /// </summary>
        public const string DEF_REG_H264RES_SPLIT1_ITMES = "AUTO";
        public const string DEF_REG_H264RES_SPLIT4_ITMES = "AUTO,1280";
        public const string DEF_REG_H264RES_SPLIT9_ITMES = "AUTO,VGA,QVGA,1280,960";
        public const string DEF_REG_H264RES_SPLIT16_ITMES= "AUTO,VGA,QVGA,1280,960";
        public const string STR_REG_QUICKSYNCVIDEO        = "Quick Sync Video";
        public const string STR_REG_DISPMODE        = "Disp Mode";
        public const string STR_REG_QUICKSYNCVIDEO_MINOSVER = "QSVMinOSVersion";
        /// <summary>
        /// This is text, so ordering it against another version needs parsing, for example with
        /// System.Version. An ordinal string comparison would rank "10.0" below "6.3".
        /// </summary>
        public const string DEF_REG_QUICKSYNCVIDEO_MINOSVER = "6.3.9600";
        public const string STR_REG_ALARM             = "\\Alarm"; //第3層
        public const string STR_REG_BUZZERMODE        = "BuzzerMode";
        public const string STR_REG_BUZZERTIME        = "BuzzerTime";
        public const string STR_REG_MAP               = "Map";
        public const string STR_REG_POPUP             = "PopupDisp";
        public const string STR_REG_PLAYBACKPRETIME   = "PlaybackPreTime";
        public const string STR_REG_ALM_MONSWITCH_SLEEP = "MonitorSwitchSleep";

        public const string STR_REG_SETMAP            = "\\Map";
        public const string STR_REG_ICONWIDTH         = "IconWidth";
        public const string STR_REG_ICONHEIGHT        = "IconHeight";
        public const string STR_REG_MAPLINK           = "CamMapLink";

        public const string STR_REG_SERVER            = "\\Server";
        public const string STR_REG_MAINIPA           = "MainIPA";
        public const string STR_REG_BACKUPIPA         = "BackupIPA";
        public const string STR_REG_LOCALIPA          = "LocalIPA";

        public const string GetStrUserIdInRegistry = "UserID";
        public const string GetStrPasswordInRegistry = "UserPW";
        public const string GetStrLoginServer = "Login Server";

        public const string STR_REG_FACE              = "\\FaceMatching";
        public const string STR_REG_FACE_AUTODISP     = "AutoDisp";
        public const string STR_REG_FACE_SIMILARITYDISP = "SimilarityDisp";
        public const string STR_REG_FACE_REPORTDISP     = "ReportDisp";
        public const string STR_REG_FACE_STARTMONITOR = "StartMonitor";
        public const string STR_REG_FACE_GETLATESTALARM = "GetLatestAlarm";
        public const string STR_REG_FACE_CONFIRMALMDEL = "ConfirmAlmDel";
        /// <summary>
        /// As with the other value names, this exact spelling is what is stored, so it must stay
        /// unchanged to keep reading existing data.
        /// </summary>
        public const string STR_REG_FACE_ALM_ELIMINATE_PERFECTLY = "AlarmEliminatePerfectry";
        public const string STR_REG_FACE_DISPFACEMAX = "DisplayFaceMaxNum";
        public const string STR_REG_FACE_FACEDECTMAXSIZE = "FaceDetectMaxSize";
        public const string STR_REG_FACE_FACEEXCSREG = "FaceExcessRegion";
        public const string STR_REG_FACE_FACEIMGEVAL = "FaceImageEvaluation";
        public const string STR_REG_FACE_EYEMOVE = "EyeMove";
        public const string STR_REG_FACE_EYESDIST = "EyesDistance";
        public const string STR_REG_FACE_SRCHSTARTTIME = "SearchStartTime";
        public const string STR_REG_FACE_SRCHENDTIME = "SearchEndTime";
        public const string STR_REG_FACE_JPEGREG = "JpegRegist";
        public const string STR_REG_FACE_JPEGQUAL = "JpegQuality";
        public const string STR_REG_FACE_FACESVLNGRSPTIME = "FaceServerLongRspTime";
        public const string STR_REG_FACE_FACESVRSPTIME = "FaceServerRspTime";
        public const string STR_REG_FACE_DISPFACECLM = "DispFaceColumnNum";
        public const string STR_REG_FACE_RTALMFIXCNT = "RTAlarmFixCount";
        public const string STR_REG_FACE_SAVELOAD = "FaceFileSaveLoad";

        public const string STR_REG_FACE_ALARMSENSITIVITY = "AlarmSensitivity";
        public const string STR_REG_FACE_THUMBSIZE1 = "ThumbSize1";
        public const string STR_REG_FACE_THUMBSIZE2 = "ThumbSize2";
        public const string STR_REG_FACE_THUMBSIZE3 = "ThumbSize3";
        public const string STR_REG_FACE_THUMBSIZE4 = "ThumbSize4";
        public const string STR_REG_FACE_THUMBSIZE5 = "ThumbSize5";
        public const string STR_REG_FACE_THUMBSIZEPRESENTVAL = "ThumbSizePresentValue";
        public const string STR_REG_FACE_RTALMLIST_IMGSIZE = "RTAlarmListImgSize";
        public const string STR_REG_FACE_MOUSE_DISP = "MouseDisp";
        public const string STR_REG_FACE_RTALARMPARTS_FONTSIZE = "RTAlarmPartsFontSize";
        public const string STR_REG_FACE_KNOWWHO_LIST_IMGSIZE = "KnowWhoListImageSize";
        public const string STR_REG_FACE_KNOWWHO_LIST_FONTSIZE = "KnowWhoListFontSize";
        public const string STR_REG_FACE_KNOWWHO_LIST_COLUMNNUM = "KnowWhoListColumnNum";
        public const string STR_REG_FACE_KNOWWHO_DTL_IMGSIZE = "KnowWhoDtlImageSize";
        public const string STR_REG_FACE_KNOWWHO_DTL_FONTSIZE = "KnowWhoDtlFontSize";
        public const string STR_REG_FACE_KNOWWHO_HTML_WITHCOND = "KnowWhoHtmlWithCond";
        public const string STR_REG_FACE_FACERESULTSIMDISP = "FaceResultSimDisp";
        public const string STR_REG_FACE_SIMSRH_DEFVALUE = "SimSrhDefValue";
        /// <summary>
        /// Same string as STR_REG_FISHEYEDISPLAY, so both constants name the same registry value.
        /// </summary>
        public const string STR_REG_FISHEYE_DISPLAY = "FisheyeDisplay";

        public const string STR_REG_FACE_LICENCE      = "ASE231"; // サブライセンス  2012/2/8 mody
        public const string STR_REG_FISHEYE_LICENSE = "ASE999";
        public const string STR_REG_FOURMON_LICENSE = "ASE902";

        /// <summary>
        /// These fit getRegData's MinNum, MaxNum and DefaultNum arguments: a stored 40 lies outside
        /// 0 to 30, so 5 is written back and returned.
        /// </summary>
        public const int ALARM_PLAYBACKPRETIME_MIN  = 0; //警報先頭後の再生開始時間(下限値)
        public const int ALARM_PLAYBACKPRETIME_MAX  = 30; //警報先頭後の再生開始時間(上限値)
        public const int ALARM_PLAYBACKPRETIME_DEF  = 5; //警報先頭後の再生開始時間(デフォルト値)

        /// <summary>
        /// Subkeys with a leading backslash; frame and resolution below are the value names read
        /// inside them.
        /// </summary>
        public const string STR_REG_FRAMERATE_LIMITATION_IPP = "\\IPP";
        public const string STR_REG_FRAMERATE_LIMITATION_QSV = "\\QSV";
        public const string STR_REG_FRAMERATE_LIMITATION_ORG = "\\ORG";
        public const string STR_REG_FRAMERATE_LIMITATION_FRAME = "frame";
        public const string STR_REG_FRAMERATE_LIMITATION_RESOLUTION = "resolution";
        #endregion

        #region" レジストリアクセス　パブリック関数 "
        /// <summary>
        /// 指定したレジストリから数値のデータを受け取る
        /// </summary>
        /// <param name="myRegKey">レジストリのKEY</param>
        /// <param name="DefaultNum">デフォルト値</param>
        /// <returns></returns>
        public int getRegData(string myRegKey, string Value, int DefaultNum, int MinNum, int MaxNum)
        {
            bool bRet = false;
            int nWork = 0;

            //レジストリから値を取得する
            bRet = getRegist(myRegKey, Value, out nWork);

            //リストデータ取得は失敗した場合はデフォルト値を入力し、デフォルト値を返す
            if (!bRet)
            {
                //デフォルト値の設定
                setRegist(myRegKey, Value, DefaultNum);
                nWork = DefaultNum;
            }
            //設定範囲外
            else if(nWork > MaxNum || nWork < MinNum) {
                // An out-of-range stored value is overwritten, not just ignored, so it is lost
                // after this read.
                setRegist(myRegKey, Value, DefaultNum);
                nWork = DefaultNum;
            }
            return nWork;

        }

        /// <summary>
        /// 指定したレジストリからIP（文字列）のデータを受け取る
        /// </summary>
        public string getRegData(string myRegKey, string Value, string DefaultValue)
        {
            bool bRet = false;
            string strTemp = string.Empty;

            //レジストリから値を取得する
            bRet = getRegist(myRegKey, Value, out strTemp);

            //データ取得は失敗した場合はデフォルト値を入力し、デフォルト値を返す
            if (!bRet)
            {
                //デフォルト値の設定
                setRegistString(myRegKey, Value, DefaultValue);
                strTemp = DefaultValue;
            }
            return strTemp;
        }
        /// <summary>   
        /// 指定したレジストリから座標データを受け取る 
        /// </summary>
        /// <param name="myRegKey">レジストリのKEY</param>
        /// <param name="DefaultNum">デフォルト値</param>
        /// <returns></returns>
        public int getRegDataPos(string myRegKey, string Value,  int DefaultNum)
        {
            int nWork = 0;
            bool bRet = false;

            //レジストリから値を取得する
            bRet = getRegist(myRegKey, Value, out nWork);
            //データ取得は失敗した場合はデフォルト値を入力し、デフォルト値を返す
            if (!bRet)
            {
                //デフォルト値の設定
                setRegist(myRegKey, Value, DefaultNum);
                nWork = DefaultNum;
            }
            return nWork;

        }

        /// <summary>
        /// 指定したレジストリからIP（文字列）のデータを受け取る   
        /// </summary>       
        public string getRegIpData(string myRegKey, string Value)
        {
            string nStr = null; //ログオンパスワードが設定されていなかったら、Null工が飛ぶように。

            getRegist(myRegKey, Value, out nStr);
            return nStr;
        }

        /// <summary>
        /// Returns the decoded text only when the read succeeded. It returns null for a missing key
        /// or value, and also for an empty or non-Base64 value, because fromBase64 returns null in
        /// those cases.
        /// </summary>
        public string GetRegLogonData(string myRegKey, string Value)
        {
            string nStr = null;
            bool bRet = false;

            bRet = getRegist(myRegKey, Value, out nStr);
            //データ取得に成功した場合はデコードして返す
            if (bRet)
            {
                nStr = fromBase64(nStr);
            }
            return nStr;
        }

        /// <summary>
        /// 指定したレジストリから数値のデータを受け取る   
        /// </summary>      
        private bool getRegist(string myRegKey, string Value, out int nVal)
        {
            nVal = -1;
            bool bRet = false;

            RegistryKey Registry = Microsoft.Win32.Registry.CurrentUser;
            try
            {
                //指定したレジストリが無い場合NwlをReturnする
                Registry = Registry.OpenSubKey(myRegKey);
                if (Registry != null)
                {
                    //指定キーが無い場合NullがReturnされる
                    try
                    {
                        nVal = (int)Registry.GetValue(Value);
                        bRet = true;
                    }
                    catch { }
                    finally
                    {
                        // Closes the opened subkey on both the success and failure paths of the
                        // read.
                        Registry.Close();
                    }
                }
            }
            catch
            {
                //クライアントはwirter権限がないので、エクセプション
                if (Registry != null)
                {
                    Registry.Close();
                }
            }

            return bRet;
        }
        /// <summary>
        /// 指定したレジストリからIP（文字列）のデータを受け取る   
        /// </summary>
        public bool getRegist(string myRegKey, string Value, out string nVal)
        {
            nVal = null;
            bool bRet = false;

            Microsoft.Win32.RegistryKey Registry = Microsoft.Win32.Registry.CurrentUser;
            Registry = Registry.OpenSubKey(myRegKey);

            if (Registry != null)
            {
                //指定キーが無い場合NullがReturnされる
                try
                {
                   object Obj = Registry.GetValue(Value);
                    if(Obj!=null) {
                        // A DWORD or multi-string value fails this cast; the exception is
                        // swallowed, nVal stays null and the method returns false.
                        nVal = (string)Obj;
                        bRet = true;
                    }
                }
                catch { }
                finally
                {

                    Registry.Close();
                }
            }
            return bRet;
        }


        /// <summary>
        /// 指定したレジストリに数値データを書き込む
        /// </summary>
        public void setRegData(string myRegKey, string Value, int nVal)
        {
            // Thin public wrapper over setRegist, so it stores a DWORD and hides every failure.
            setRegist(myRegKey, Value, nVal);
        }


        /// <summary>
        /// 指定したレジストリにIP（文字列）のデータを書き込む   
        /// </summary>
        public void setRegData(string myRegKey, string Value, string nStr)
        {
            // Stores REG_SZ through setRegistIP, which writes exactly as setRegistString does.
            setRegistIP(myRegKey, Value, nStr);
        }



        /// <summary>
        /// 指定したレジストリに数値のデータを書き込む
        /// </summary>
        private void setRegist(string myRegKey, string Value, int nVal)
        {
            RegistryKey hKey = null;
            try
            {
                hKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(myRegKey);
                hKey.SetValue(Value, nVal, RegistryValueKind.DWord);
            }
            catch
            {
            }
            finally
            {
                if (hKey != null)
                {
                    hKey.Close();
                }
            }
        }

        /// <summary>
        /// 指定したレジストリにIP（文字列）のデータを書き込む 
        /// </summary>
        private void setRegistIP(string myRegKey, string Value, string nStr)
        {
            // Body is the same as setRegistString: open or create the key, write REG_SZ, swallow
            // errors, close.
            RegistryKey hKey = null;
            try
            {
                hKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(myRegKey);
                hKey.SetValue(Value, nStr, RegistryValueKind.String);
            }
            catch
            {
            }
            finally
            {
                if (hKey != null)
                {
                    hKey.Close();
                }
            }
        }
        
        /// <summary>
        /// 指定したレジストリにString（文字列）のデータを書き込む。
        /// </summary>
        public void setRegistString(string myRegKey, string Value, string nStr)
        {
            // Same pattern as setRegist but for REG_SZ. Any exception from CreateSubKey or
            // SetValue, including the ArgumentNullException for a null nStr, is discarded.
            RegistryKey hKey = null;
            try
            {
                hKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(myRegKey);
                hKey.SetValue(Value, nStr, RegistryValueKind.String);
            }
            catch
            {
            }
            finally
            {
                if (hKey != null)
                {
                    hKey.Close();
                }
            }
        }

        /// <summary>
        /// Encodes and then writes, e.g. "ab" becomes bytes 0x61 0x62 and is stored as "YWI=". A
        /// null or empty input encodes to null, SetValue rejects it silently, and the previously
        /// stored value is left in place.
        /// </summary>
        public void SetRegLogonData(string myRegKey, string Value, string nStr)
        {
            string bStr = ToBase64String(nStr);
            setRegistIP(myRegKey, Value, bStr);
        }

        /// <summary>
        /// Opens the key writable and removes one value, keeping the key itself. If the key is
        /// missing, hKey is null and the DeleteValue call throws NullReferenceException, which is
        /// swallowed. Passing false to DeleteValue means a missing value is not an error.
        /// </summary>
        public void DeleteRegistry(string name, string value)
        {
            RegistryKey hKey = null;
            try
            {

                hKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(name, true);
                hKey.DeleteValue(value, false);
            }
            catch
            {
            }
            finally
            {
                if (hKey != null)
                {
                    hKey.Close();
                    hKey = null;
                }
            }
        }

        //2014.11.12 parse(BASE64→ASCII) from registry
        private static string fromBase64(string strOrigin)
        {
            // Returns null for null or empty input and for text that is not valid Base64, since
            // the FormatException is caught. ASCII decoding turns any byte above 0x7F into '?'.
            string result = null;
            if (!string.IsNullOrEmpty(strOrigin))
            {
                try
                {
                    byte[] bytes = Convert.FromBase64String(strOrigin);
                    result = Encoding.ASCII.GetString(bytes);
                }
                catch { }
            }
            return result;
        }

        //2014.11.12 make BASE64 string
        private static string ToBase64String(string strOrigin)
        {
            // ASCII encoding replaces each non-ASCII character with '?' (0x3F), so decoding gives
            // back '?' rather than the original character. Null or empty input returns null.
            string result = null;
            if (!string.IsNullOrEmpty(strOrigin))
            {
                try
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(strOrigin);
                    result = Convert.ToBase64String(bytes);
                }
                catch { }
            }
            return result;
        }


        #endregion
    }

    public enum Resolution
    {
        /// <summary>
        /// Values are sequential codes, not widths, unlike SupposedResolutions: RES_2048 is 7 while
        /// "2048" maps to 2048 there.
        /// </summary>
        SXVGA = 0,
        VGA = 1,
        QVGA = 2,
        QQVGA = 3,
        RES_2992 = 4,
        RES_2816 = 5,
        RES_2560 = 6,
        RES_2048 = 7,
        RES_1920 = 8,
        RES_1280 = 9,
        RES_800 = 10
    }

    public enum PrivacyMask
    {
        OFF = 0,
        ON = 1
    }
    public enum Download
    {
        /// <summary>
        /// Each value equals the number in its member name and the list is declared in descending
        /// order. Values are not contiguous, so an int cast to this enum may match no member;
        /// Enum.IsDefined can check before use.
        /// </summary>
        None = 0,
        min30 = 30,
        min25 = 25,
        min20 = 20,
        min15 = 15,
        min10 = 10,
        min5 = 5
    }
    public enum DeliveryRate
    {
        /// <summary>
        /// Same scheme as Download: the value is the number in the name, so 0 to 300 with gaps.
        /// </summary>
        None = 0,
        is300 = 300,
        is240 = 240,
        is180 = 180,
        is120 = 120,
        is90 = 90,
        is60 = 60,
        is30 = 30,
        is20 = 20,
        is15 = 15,
        is10 = 10,
        is5 = 5
    }
    public enum StreamNo
    {
        None = 0,
        is1 = 1,
        is2 = 2,
        is3 = 3,
        is4 = 4
    }
    public enum SmoothLive
    {
        /// <summary>
        /// Values equal the split count in each name; SmoothFastPlay below uses the identical set
        /// 0, 1, 4, 7, 9, 10, 13, 16.
        /// </summary>
        None = 0,
        split1 = 1,
        split4 = 4,
        split7 = 7,
        split9 = 9,
        split10 = 10,
        split13 = 13,
        split16 = 16
    }

    public enum SmoothFastPlay
    {
        None = 0,
        split1 = 1,
        split4 = 4,
        split7 = 7,
        split9 = 9,
        split10 = 10,
        split13 = 13,
        split16 = 16
    }

    public enum ImageSize
    {
        fixedSize = 0,
        monitorSizeDepend = 1,
        fixedSize16_9 = 2
    }

    public enum BorderColor
    {
        Gray = 0,
        Black = 1,
        White = 2,
        Off = 3
    }

    public enum MonitorFitMode
    {
        OFF = 0,
        ON = 1
    }

    public enum LANGUAGE
    {
        /// <summary>
        /// Codes 0 to 3 in this order; a stored int outside that range has no named member.
        /// </summary>
        Englich = 0,
        Chinese = 1,
        Japanese = 2,
        Custom = 3
    }

    public enum DAYFORMAT
    {
        /// <summary>
        /// Five codes, 0 to 4; getRegData with MinNum 0 and MaxNum 4 would accept exactly these.
        /// </summary>
        DDMMYYYY = 0,
        DDMmmYYYY = 1,
        MMDDYYYY = 2,
        MmmDDYYYY = 3,
        YYYYMMDD = 4
    }

    public enum TIMEFORMAT
    {
        is24H = 0,
        is12H = 1
    }

    public enum FtpInterval
    {
        /// <summary>
        /// hour members equal hours times 60 (hour3 = 3 × 60 = 180, hour12 = 720), so every value
        /// is in the same unit as min10 = 10 and min30 = 30.
        /// </summary>
        None = 0,
        min10 = 10,
        min30 = 30,
        hour1 = 60,
        hour3 = 180,
        hour6 = 360,
        hour12 = 720
    }
    public enum MonitorRelation
    {
        /// <summary>
        /// OFF is 0 and ON_1 to ON_4 carry their digit as the value, matching the four suffixed
        /// Top/Left/Maximize sets only by count.
        /// </summary>
        OFF = 0,
        ON_1 = 1,
        ON_2 = 2,
        ON_3 = 3,
        ON_4 = 4
    }
    public enum MonitorTreeType
    {
        DEVICE_SORT = 0,
        ID_SORT = 1
    }
    public enum CameraTreeType
    {
        GROUPE_SORT = 0,
        ID_SORT = 1,
        TITLE_SORT = 2
    }
    public enum AutoLogon
    {
        OFF = 0,
        ON = 1
    }

    public enum UseAsDecoder
    {
        OFF = 0,
        ON = 1
    }
    public enum TransIntervalMode
    {
        OFF = 0,
        ON = 1
    }
    public enum PopupSetting
    {
        OFF = 0,
        ON = 1
    }
    public enum BuzzerMode
    {
        /// <summary>
        /// Three codes 0 to 2; the OFF/ON enums elsewhere in the namespace all use 0 and 1, which
        /// fit the DWORD written by setRegist.
        /// </summary>
        OFF = 0,
        Time = 1,
        all_eternity = 2
    }

    public enum MapRelation
    {
        OFF = 0,
        auto = 1
    }
    public enum AutoDisp
    {
        OFF = 0,
        ON = 1
    }
    public enum SimilarityDisp
    {
        OFF = 0,
        ON = 1
    }
    public enum ReportDisp
    {
        OFF = 0,
        ON = 1
    }
    public enum StartMonitor
    {
        ALARM = 0,
        ALARMSEARCH = 1,
        FACESEARCH = 2,
        KNOWWHO = 3,
        REPORT = 4
    }
    public enum GetLatestAlarm
    {
        OFF = 0,
        ON = 1
    }
    public enum ConfirmAlmDel
    {
        OFF = 0,
        ON = 1
    }
    public enum H264ColorRangeModeSetting
    {
        Standard = 0,
        YC = 1
    }


    public enum DecBufferNum
    {
        /// <summary>
        /// Each member's value equals its number, 0 to 20, so a getRegData range of 0 to 20 covers
        /// every member and nothing else.
        /// </summary>
        num0 = 0,
        num1 = 1,
        num2 = 2,
        num3 = 3,
        num4 = 4,
        num5 = 5,
        num6 = 6,
        num7 = 7,
        num8 = 8,
        num9 = 9,
        num10 = 10,
        num11 = 11,
        num12 = 12,
        num13 = 13,
        num14 = 14,
        num15 = 15,
        num16 = 16,
        num17 = 17,
        num18 = 18,
        num19 = 19,
        num20 = 20,
    }

    /// <summary>
    /// フィッシュアイ表示方法列挙
    /// </summary>
    public enum FisheyeDisplay
    {
        /// <summary>
        /// Codes 0 to 2 in declaration order; the trailing commas here and below do not add
        /// members.
        /// </summary>
        FISHEYE = 0,
        SINGLEPTZ = 1,
        QUADPTZ = 2,
    }
    public enum HalftoneSetting
    {
        Off = 0,
        On = 1,
    }
    public enum QuickSyncVideoSetting
    {
        OFF = 0,
        ON = 1,
    }
    public enum DispModeSetting
    {
        /// <summary>
        /// Two codes, 0 and 1, matching the 0/1 pattern of the other on/off style settings.
        /// </summary>
        GDI = 0,
        Direct2D = 1,
    }
}
