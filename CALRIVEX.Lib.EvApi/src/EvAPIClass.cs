using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace CALRIVEX.Lib.EvApi
{
    #region (Class)ServerInfo
    /// <summary>
    /// Server information
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        /// Server name
        /// </summary>
        public string ServerName;

        /// <summary>
        /// Serial number
        /// </summary>
        public string ServerSerial;

        /// <summary>
        /// Time zone
        /// </summary>
        public Int32 TimeZone;

        /// <summary>
        /// Summer time flag
        /// </summary>
        public Int32 IsServerDST;

        /// <summary>
        /// Software version
        /// </summary>
        public string Version;

        /// <summary>
        /// Model name
        /// </summary>
        public string Model;

        /// <summary>
        /// Package type
        /// </summary>
        public string PackageType;

        /// <summary>
        /// Memory throttle
        /// </summary>
        public Int32 MemoryThrottle;

        /// <summary>
        /// Enterprise extended license type
        /// </summary>
        public Int32 IsEnterpriseEx;

        /// <summary>
        /// Enterprise license type
        /// </summary>
        public Int32 IsEnterprise;

        /// <summary>
        /// Restricted license type
        /// </summary>
        public Int32 IsRestricted;

        /// <summary>
        /// Expire date
        /// </summary>
        public Int32 LicenseExpiration;

        /// <summary>
        /// Licensed MAC address
        /// </summary>
        public string LicensedMac;

        /// <summary>
        /// Constructor
        /// </summary>
        public ServerInfo()
        {
            // Strings start as empty rather than null, so callers can concatenate or compare them
            // before a server reply fills them in.
            this.ServerName = "";
            this.ServerSerial = "";
            this.TimeZone = 0;
            this.IsServerDST = 0;
            this.Version = "";
            this.Model = "";
            this.PackageType = "";
            this.MemoryThrottle = 0;
            this.IsEnterpriseEx = 0;
            this.IsEnterprise = 0;
            this.IsRestricted = 0;
            this.LicenseExpiration = 0;
            // LicenseExpiration and the Is* flags stay Int32 here, so zero means both "not set"
            // and a real zero value; nothing in this class tells the two apart.
            this.LicensedMac = "";
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ServerInfo(ServerInfo info)
        {
            // Strings are immutable, so sharing the references still gives an independent copy;
            // all fields here are strings or integers, so nothing mutable is shared.
            this.ServerName = info.ServerName;
            this.ServerSerial = info.ServerSerial;
            this.TimeZone = info.TimeZone;
            this.IsServerDST = info.IsServerDST;
            this.Version = info.Version;
            this.Model = info.Model;
            this.PackageType = info.PackageType;
            this.MemoryThrottle = info.MemoryThrottle;
            this.IsEnterpriseEx = info.IsEnterpriseEx;
            this.IsEnterprise = info.IsEnterprise;
            this.IsRestricted = info.IsRestricted;
            this.LicenseExpiration = info.LicenseExpiration;
            this.LicensedMac = info.LicensedMac;
        }

    }
    #endregion

    #region (Class)DeviceInfo
    /// <summary>
    /// Device information
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// Device name
        /// </summary>
        public string DeviceName;

        /// <summary>
        /// Device ID
        /// </summary>
        public Int32 DeviceID;

        /// <summary>
        /// IP address
        /// </summary>
        public string IPA;

        /// <summary>
        /// TCP port No.
        /// </summary>
        public uint Port;

        /// <summary>
        /// Serial number
        /// </summary>
        public string Serial;

        /// <summary>
        /// User name for camera access
        /// </summary>
        public string UserID;

        /// <summary>
        /// Password for camera access
        /// </summary>
        public string Password;

        /// <summary>
        /// F/W version
        /// </summary>
        public string Firmware;

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceInfo()
        {
            // Port defaults to 80 rather than 0, so a DeviceInfo built without a port still
            // carries a usable HTTP port number.
            this.DeviceName = "";
            this.DeviceID = 0;
            this.IPA = "";
            this.Port = 80;
            this.Serial = "";
            this.UserID = "";
            this.Password = "";
            this.Firmware = "";
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public DeviceInfo(DeviceInfo info)
        {
            // The password string is copied by reference along with the other fields, so any copy
            // carries the same credentials as the source.
            this.DeviceName = info.DeviceName;
            this.DeviceID = info.DeviceID;
            this.IPA = info.IPA;
            this.Port = info.Port;
            this.Serial = info.Serial;
            this.UserID = info.UserID;
            this.Password = info.Password;
            this.Firmware = info.Firmware;
        }
    }
    #endregion

    #region (Class)CameraInfo
    /// <summary>
    /// Camera information
    /// </summary>
    public class CameraInfo
    {
        /// <summary>
        /// Camera/device name
        /// </summary>
        public string CameraName;

        /// <summary>
        /// Camera ID
        /// </summary>
        public Int32 CameraID;

        /// <summary>
        /// Device ID
        /// </summary>
        public Int32 DeviceID;

        /// <summary>
        /// Compression format
        /// </summary>
        public Int32 Format;

        /// <summary>
        /// Horizontal resolution
        /// </summary>
        public Int32 WidthResolution;

        /// <summary>
        /// Vertical resolution
        /// </summary>
        public Int32 HeightResolution;

        /// <summary>
        /// Current Quality setting
        /// </summary>
        public Int32 Quality;

        /// <summary>
        /// PTZ feature
        /// </summary>
        public Int32 PTZ;

        /// <summary>
        /// Available Max Frame rate
        /// </summary>
        public Int32 Framerate;

        /// <summary>
        /// ID
        /// </summary>
        public string Type;

        /// <summary>
        /// Status
        /// </summary>
        public Int32 IsCameraEnabled;

        /// <summary>
        /// Channel number
        /// </summary>
        public uint Ch;

        /// <summary>
        /// Constructor
        /// </summary>
        public CameraInfo()
        {
            // Every field is reset to zero or empty, so a new CameraInfo has Format 0, which maps
            // to FormatType.JPEG, not to an "unknown" format.
            this.CameraName = "";
            this.CameraID = 0;
            this.DeviceID = 0;
            this.Format = 0;
            this.WidthResolution = 0;
            this.HeightResolution = 0;
            this.Quality = 0;
            this.PTZ = 0;
            this.Framerate = 0;
            this.Type = "";
            this.IsCameraEnabled = 0;
            this.Ch = 0;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public CameraInfo(CameraInfo info)
        {
            // Every value here is a string or an integer, so the copy shares no mutable state with
            // the source.
            this.CameraName = info.CameraName;
            this.CameraID = info.CameraID;
            this.DeviceID = info.DeviceID;
            this.Format = info.Format;
            this.WidthResolution = info.WidthResolution;
            this.HeightResolution = info.HeightResolution;
            this.Quality = info.Quality;
            this.PTZ = info.PTZ;
            this.Framerate = info.Framerate;
            this.Type = info.Type;
            this.IsCameraEnabled = info.IsCameraEnabled;
            this.Ch = info.Ch;
        }

        /// <summary>
        /// Format
        /// </summary>
        public enum FormatType
        {
            /// <summary>
            /// JPEG
            /// </summary>
            JPEG = 0,
            /// <summary>
            /// MPEG-1
            /// </summary>
            MPEG1,
            /// <summary>
            /// MPEG-2
            /// </summary>
            MPEG2,
            /// <summary>
            /// H.263
            /// </summary>
            H263,
            /// <summary>
            /// MPEG-4
            /// </summary>
            MPEG4,
            /// <summary>
            /// H.264
            /// </summary>
            H264
        }

    }
    #endregion

    #region (Class)MultiStreamCameraInfo
    /// <summary>
    /// Multi-stream camera information
    /// </summary>
    public class MultiStreamCameraInfo
    {
        /// <summary>
        /// Camera ID
        /// </summary>
        public uint CameraID;

        /// <summary>
        /// Parent camera ID
        /// </summary>
        public uint ParentCameraID;

        /// <summary>
        /// Priority
        /// </summary>
        public Int32 IsPrimary;

        /// <summary>
        /// Is camera cropped
        /// </summary>
        public Int32 IsCropped;


        /// <summary>
        /// Camera/device name
        /// </summary>
        public string CameraName;

        /// <summary>
        /// Device ID
        /// </summary>
        public uint DeviceID;

        /// <summary>
        /// Compression format
        /// </summary>
        public Int32 Format;

        /// <summary>
        /// Horizontal resolution
        /// </summary>
        public Int32 WidthResolution;

        /// <summary>
        /// Vertical resolution
        /// </summary>
        public Int32 HeightResolution;

        /// <summary>
        /// Current Quality setting
        /// </summary>
        public Int32 Quality;

        /// <summary>
        /// PTZ feature
        /// </summary>
        public Int32 PTZ;

        /// <summary>
        /// Available Max Frame rate
        /// </summary>
        public Int32 Framerate;

        /// <summary>
        /// ID
        /// </summary>
        public string Type;

        /// <summary>
        /// Status
        /// </summary>
        public Int32 IsCameraEnabled;

        /// <summary>
        /// Channel number
        /// </summary>
        public uint Ch;

        /// <summary>
        /// Constructor
        /// </summary>
        public MultiStreamCameraInfo()
        {
            // Only the four stream-specific fields are set; CameraName and Type stay null rather
            // than empty, unlike CameraInfo. Code reading them must allow for null.
            this.CameraID = 0;
            this.IsPrimary = 0;
            this.ParentCameraID = 0;
            this.IsCropped = 0;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MultiStreamCameraInfo(MultiStreamCameraInfo info)
        {
            // Every field is copied; strings are shared by reference, which is safe as they are
            // immutable.
            this.CameraID = info.CameraID;
            this.IsPrimary = info.IsPrimary;
            this.ParentCameraID = info.ParentCameraID;
            this.IsCropped = info.IsCropped;
            this.CameraName = info.CameraName;
            this.DeviceID = info.DeviceID;
            this.Format = info.Format;
            this.WidthResolution = info.WidthResolution;
            this.HeightResolution = info.HeightResolution;
            this.Quality = info.Quality;
            this.PTZ = info.PTZ;
            this.Framerate = info.Framerate;
            this.Type = info.Type;
            this.IsCameraEnabled = info.IsCameraEnabled;
            this.Ch = info.Ch;
        }
    }
    #endregion

    #region (Class)AudioInfo
    /// <summary>
    /// Audio stream information
    /// </summary>
    public class AudioInfo
    {
        /// <summary>
        /// Device ID
        /// </summary>
        public Int32 DeviceID;

        /// <summary>
        /// Audio ID
        /// </summary>
        public Int32 AudioID;

        /// <summary>
        /// Device name
        /// </summary>
        public string Name;

        /// <summary>
        /// Feature
        /// </summary>
        public Int32 Type;

        /// <summary>
        /// Compression format
        /// </summary>
        public Int32 Format;

        /// <summary>
        /// Sampling rate
        /// </summary>
        public Int32 SamplesPerSecond;

        /// <summary>
        /// bps
        /// </summary>
        public Int32 BitsPerSecond;

        /// <summary>
        /// Sampling num per buffer
        /// </summary>
        public Int32 SamplesPerBuffer;

        /// <summary>
        /// Constructor
        /// </summary>
        public AudioInfo()
        {
            // Format 0 is AudioFormat.AudioFormatPCM, not AudioFormatNone (-1), so a default
            // AudioInfo reads as PCM.
            this.DeviceID = 0;
            this.AudioID = 0;
            this.Name = String.Empty;
            this.Type = 0;
            this.Format = 0;
            this.SamplesPerSecond = 0;
            this.BitsPerSecond = 0;
            this.SamplesPerBuffer = 0;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public AudioInfo(AudioInfo info)
        {
            this.DeviceID = info.DeviceID;
            this.AudioID = info.AudioID;
            this.Name = info.Name;
            this.Type = info.Type;
            this.Format = info.Format;
            this.SamplesPerSecond = info.SamplesPerSecond;
            this.BitsPerSecond = info.BitsPerSecond;
            this.SamplesPerBuffer = info.SamplesPerBuffer;
        }

        /// <summary>
        /// Compression format
        /// </summary>
        public enum AudioFormat
        {
            /// <summary>
            /// Undefined
            /// </summary>
            AudioFormatNone = -1,
            /// <summary>
            /// PCM
            /// </summary>
            AudioFormatPCM = 0,
            /// <summary>
            /// ADPCM
            /// </summary>
            AudioFormatADPCM,
            /// <summary>
            /// MP2
            /// </summary>
            AudioFormatMP2,
            /// <summary>
            /// MP3
            /// </summary>
            AudioFormatMP3,
            /// <summary>
            /// AAC
            /// </summary>
            AudioFormatAAC,
            /// <summary>
            /// G726
            /// </summary>
            AudioFormatG726,
        }

        /// <summary>
        /// Feature
        /// </summary>
        [Flags]
        public enum AudioType
        {
            /// <summary>
            /// Is Available
            /// </summary>
            AudioTypeEnabled = 1 << 0,
            /// <summary>
            /// Audio Input
            /// </summary>
            AudioTypeIN = 1 << 1,
            /// <summary>
            /// Audio Output
            /// </summary>
            AudioTypeOUT = 1 << 2,
        }
    }
    #endregion

    #region (Class)ErrorArgs

    /// <summary>
    /// Error Event Argument
    /// </summary>
    public class ErrorArgs : EventArgs
    {
        private Int32 _ErrorCode;
        private string _Description;
        private DetailCls _Detail;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="errorCode">Error Code</param>
        /// <param name="description">Error Code description</param>
        /// <param name="ipa">IP Address</param>
        /// <param name="id">camera ID</param>
        /// <param name="index">camera index</param>
        public ErrorArgs(Int32 errorCode, string description, string ipa, uint[] id, Int32[] index)
        {
            // The detail object stores the id and index arrays by reference, so later changes to
            // those arrays by the caller show through Detail.
            this._ErrorCode = errorCode;
            this._Description = description;
            this._Detail = new DetailCls(ipa, id, index);
        }
        /// <summary>
        /// Error Code
        /// </summary>
        public Int32 ErrorCode { get { return this._ErrorCode; } }
        /// <summary>
        /// Error Code description
        /// </summary>
        public string Description { get { return this._Description; } }
        /// <summary>
        /// Detail
        /// </summary>
        public DetailCls Detail { get { return this._Detail; } }
        /// <summary>
        /// Arguments
        /// </summary>
        public class DetailCls
        {
            /// <summary>
            /// IP Address
            /// </summary>
            public string ServerIPA;
            /// <summary>
            /// camera ID
            /// </summary>
            public uint[] CameraID;
            /// <summary>
            /// camera index
            /// </summary>
            public Int32[] CameraIndex;
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="ipa">IP Address</param>
            /// <param name="id">camera ID</param>
            /// <param name="idx">camera index</param>
            public DetailCls(string ipa, uint[] id, Int32[] idx)
            {
                // No null checks are made, so any of the three members may be null if the caller
                // passed null.
                this.ServerIPA = ipa;
                this.CameraID = id;
                this.CameraIndex = idx;
            }
        }
    }
    #endregion

    #region (Class)MouseArgs
    /// <summary>
    /// Mouse event argument
    /// </summary>
    public class MouseArgs : EventArgs
    {
        private Int32 _Button;
        private Int32 _Shift;
        private Int32 _Wheel;
        private Int32 _X;
        private Int32 _Y;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="button">Button</param>
        /// <param name="shift">Shift</param>
        /// <param name="wheel">Wheel</param>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        public MouseArgs(Int32 button, Int32 shift, Int32 wheel, Int32 x, Int32 y)
        {
            // The button and shift values are kept as raw Int32. They can be cast to buttonVal and
            // shiftVal, whose bits combine, for example L | R = LR = 0x03.
            this._Button = button;
            this._Shift = shift;
            this._Wheel = wheel;
            this._X = x;
            this._Y = y;
        }

        /// <summary>
        /// Button
        /// </summary>
        public Int32 Button { get { return this._Button; } }

        /// <summary>
        /// Shift
        /// </summary>
        public Int32 Shift { get { return this._Shift; } }

        /// <summary>
        /// Wheel
        /// </summary>
        public Int32 Wheel { get { return this._Wheel; } }

        /// <summary>
        /// X coordinate
        /// </summary>
        public Int32 X { get { return this._X; } }

        /// <summary>
        /// Y coordinate
        /// </summary>
        public Int32 Y { get { return this._Y; } }

        /// <summary>
        /// Button
        /// </summary>
        public enum buttonVal : short
        {
            /// <summary>
            /// neither
            /// </summary>
            NONE = 0x00,
            /// <summary>
            /// Left
            /// </summary>
            L = 0x01,
            /// <summary>
            /// Right
            /// </summary>
            R = 0x02,
            /// <summary>
            /// Left + Right
            /// </summary>
            LR = 0x03,
            /// <summary>
            /// Middle
            /// </summary>
            M = 0x04
        }

        /// <summary>
        /// Shift
        /// </summary>
        public enum shiftVal : short
        {
            /// <summary>
            /// neither
            /// </summary>
            NONE = 0x00,
            /// <summary>
            /// Shift
            /// </summary>
            SHIFT = 0x01,
            /// <summary>
            /// Ctrl
            /// </summary>
            CTRL = 0x02,
            /// <summary>
            /// Shift + Ctrl
            /// </summary>
            SHIFT_CTRL = 0x03
        }
    }

    #endregion

    #region (Class)PlayStatusArgs
    /// <summary>
    /// Playback status information (for synchronous playback)
    /// </summary>
    public class PlayStatusArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="status">status</param>
        public PlayStatusArgs(Int32 status)
        {
            // The status is not checked against statusValue, so values outside Stop..Pause pass
            // through unchanged.
            _Status = status;
        }
        private Int32 _Status;
        /// <summary>
        /// status
        /// </summary>
        public Int32 Status { get { return this._Status; } }
        /// <summary>
        /// Status value
        /// </summary>
        public enum statusValue
        {
            /// <summary>
            /// stop
            /// </summary>
            Stop = 0,
            /// <summary>
            /// Play
            /// </summary>
            Play,
            /// <summary>
            /// Reverse play
            /// </summary>
            PlayRev,
            /// <summary>
            /// Fast forwarding playback(speed up)
            /// </summary>
            HiSpeedPlay,
            /// <summary>
            /// Fast forward reverse playback(speed up)
            /// </summary>
            HiSpeedPlayRev,
            /// <summary>
            /// Pause
            /// </summary>
            Pause
        }
    }
    #endregion

    #region (Class)PSAPIPlayStatusArgs
    /// <summary>
    /// Playback status information (for asynchronous playback)
    /// </summary>
    public class PSAPIPlayStatusArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="status">status</param>
        /// <param name="cameraindex">camera index</param>
        public PSAPIPlayStatusArgs(Int32 status, uint cameraindex)
        {
            this._Status = status;
            this._CameraIndex = cameraindex;
        }
        /// <summary>
        /// The -1 initializer matches StatusValue.Invalid but is always overwritten by the
        /// constructor.
        /// </summary>
        private Int32 _Status = -1;
        /// <summary>
        /// status
        /// </summary>
        public Int32 Status { get { return this._Status; } }
        private uint _CameraIndex = 0;
        /// <summary>
        /// Camera index 
        /// </summary>
        public uint CameraIndex { get { return this._CameraIndex; } }

        /// <summary>
        /// Status value
        /// </summary>
        public enum StatusValue
        {
            /// <summary>
            /// Invalid
            /// </summary>
            Invalid = -1,
            /// <summary>
            /// Live
            /// </summary>
            Live = 0,
            /// <summary>
            /// Pause
            /// </summary>
            Pause = 1,
            /// <summary>
            /// Playback
            /// </summary>
            Play = 2,
        }
    }
    #endregion

    #region (Class)RecordStatus
    /// <summary>
    /// Recording status information
    /// </summary>
    public class RecordStatus : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="recType">recording type</param>
        /// <param name="recTime">recording time</param>
        /// <param name="isDst">DST of recording time</param>
        /// <param name="nextRecTime">Next recording time</param>
        /// <param name="isDstNext">DST of <paramref name="nextRecTime"/></param>
        public RecordStatus(Int64 recType, string recTime, Int64 isDst, string nextRecTime, Int64 isDstNext)
        {
            // The recording times are kept as raw strings and not parsed, so their format is
            // whatever the caller supplied.
            this._RecType = recType;
            this._RecTime = recTime;
            this._IsDst = isDst;
            this._NextRecTime = nextRecTime;
            this._IsDstNext = isDstNext;

        }
        private Int64 _RecType;
        /// <summary>
        /// recording type
        /// </summary>
        public Int64 RecType { get { return this._RecType; } }

        private string _RecTime;
        /// <summary>
        /// recording time
        /// </summary>
        public string RecTime { get { return this._RecTime; } }

        private Int64 _IsDst;
        /// <summary>
        /// DST of recording time 
        /// </summary>
        public Int64 IsDst { get { return this._IsDst; } }

        private string _NextRecTime;
        /// <summary>
        /// next recording time 
        /// </summary>
        public string NextRecTime { get { return this._NextRecTime; } }

        private Int64 _IsDstNext;
        /// <summary>
        /// DST of <see cref="CALRIVEX.Lib.EvApi.RecordStatus.NextRecTime"/>
        /// </summary>
        public Int64 IsDstNext { get { return this._IsDstNext; } }

        /// <summary>
        /// recording type
        /// </summary>
        public enum recTypeValue : long
        {
            /// <summary>
            /// recording start
            /// </summary>
            start = 1,
            /// <summary>
            /// recording end
            /// </summary>
            end
        }

    }
    #endregion

    #region (Class)DownloadStatus
    /// <summary>
    /// (Internal Use) Download Status
    /// </summary>
    public class DownloadStatus : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="status">status</param>
        /// <param name="audio">audio flag</param>
        public DownloadStatus(Int32 status, Int32 audio)
        {
            // Status 0 means NoDownload and 1 means Downloading. The audio flag is stored as
            // given.
            _Status = status;
            _Audio = audio;
        }
        private Int32 _Status;
        /// <summary>
        /// status
        /// </summary>
        public Int32 Status { get { return this._Status; } }
        private Int32 _Audio;
        /// <summary>
        /// audio flag
        /// </summary>
        public Int32 Audio { get { return this._Audio; } }
        /// <summary>
        /// Status value
        /// </summary>
        public enum statusValue
        {
            /// <summary>
            /// Not downloading
            /// </summary>
            NoDownload = 0,
            /// <summary>
            /// During download
            /// </summary>
            Downloading
        }
    }
    #endregion

    #region (Class)AlarmType
    /// <summary>
    /// Alarm information
    /// </summary>
    public class AlarmType : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Param">alarm parameter</param>
        /// <param name="Value">alarm value</param>
        /// <param name="Length">Size</param>
        /// <param name="Camera">Camera ID</param>
        /// <param name="Time">time</param>
        /// <param name="Ms">mS</param>
        /// <param name="Type">type</param>
        /// <param name="Flags">Flag</param>
        /// <param name="Trigger">Trigger</param>
        /// <param name="TimeEnd">time</param>
        /// <param name="MsEnd">mS</param>
        /// <param name="CameraIndex">camera index</param>
        public AlarmType(Int32 Param, Int32 Value, uint Length, uint[] Camera, Int32 Time, UInt16 Ms, byte Type, byte Flags, uint Trigger, Int32 TimeEnd, UInt16 MsEnd, Int32[] CameraIndex)
        {
            // The Camera and CameraIndex arrays are kept by reference, not copied.
            this._Param = Param;
            this._Value = Value;
            this._Length = Length;
            this._Camera = Camera;
            this._Time = Time;
            this._Ms = Ms;
            this._Type = Type;
            this._Flags = Flags;
            this._Trigger = Trigger;
            this._TimeEnd = TimeEnd;
            this._MsEnd = MsEnd;
            this._CameraIndex = CameraIndex;
        }
        private Int32 _Param;
        /// <summary>
        /// alarm parameter
        /// </summary>
        public Int32 Param { get { return this._Param; } }

        private Int32 _Value;
        /// <summary>
        /// alarm value
        /// </summary>
        public Int32 Value { get { return this._Value; } }

        private uint _Length;
        /// <summary>
        /// Size
        /// </summary>
        public uint Length { get { return this._Length; } }

        private uint[] _Camera;
        /// <summary>
        /// Camera ID
        /// </summary>
        public uint[] Camera { get { return this._Camera; } }

        private Int32 _Time;
        /// <summary>
        /// time
        /// </summary>
        public Int32 Time { get { return this._Time; } }

        private UInt16 _Ms;
        /// <summary>
        /// mS
        /// </summary>
        public UInt16 Ms { get { return this._Ms; } }

        private byte _Type;
        /// <summary>
        /// Type
        /// </summary>
        public byte Type { get { return this._Type; } }

        private byte _Flags;
        /// <summary>
        /// Flage
        /// </summary>
        public byte Flags { get { return this._Flags; } }

        private uint _Trigger;
        /// <summary>
        /// Trigger
        /// </summary>
        public uint Trigger { get { return this._Trigger; } }

        private Int32 _TimeEnd;
        /// <summary>
        /// time
        /// </summary>
        public Int32 TimeEnd { get { return this._TimeEnd; } }

        private UInt16 _MsEnd;
        /// <summary>
        /// mS
        /// </summary>
        public UInt16 MsEnd { get { return this._MsEnd; } }

        private Int32[] _CameraIndex;
        /// <summary>
        /// Camera index
        /// </summary>
        public Int32[] CameraIndex { get { return this._CameraIndex; } }

        /// <summary>
        /// Alarm type
        /// </summary>
        /// <remarks>Please refer to (app dir)/EvAPI/disk/h/evmsg.h for more details</remarks>
        public enum UserAlarm
        {
            /// <summary>
            /// Invalid
            /// </summary>
            Invalid = 1000,
            /// <summary>
            /// Discovery
            /// </summary>
            Discover = 1001,
            /// <summary>
            /// Connection
            /// </summary>
            Login = 1002,
            /// <summary>
            /// Settings change
            /// </summary>
            Config = 1003,
            /// <summary>
            /// Connect status
            /// </summary>
            Status = 1004,
            /// <summary>
            /// Video loss
            /// </summary>
            VideoLoss = 1005,
            /// <summary>
            /// Motion alarm
            /// </summary>
            Motion = 1006,
            /// <summary>
            /// Streaming setting changed
            /// </summary>
            Connected = 1007,
            /// <summary>
            /// Live video data trigger
            /// </summary>
            LiveVideo = 1008,
            /// <summary>
            /// Recorded video data trigger
            /// </summary>
            StoredVideo = 1009,
            /// <summary>
            /// Soft trigger
            /// </summary>
            SoftTrigger = 1010,
            /// <summary>
            /// Input connector trigger
            /// </summary>
            InputTrigger = 1011,
            /// <summary>
            /// Display change
            /// </summary>
            Display = 1012,
            /// <summary>
            /// Search complete
            /// </summary>
            SearchComplete = 1013,
            /// <summary>
            /// Device or server temperature change
            /// </summary>
            Temperature = 1014,
            /// <summary>
            /// License change (define, owned)
            /// </summary>
            License = 1015,
            /// <summary>
            /// Device communication failure
            /// </summary>
            DeviceFail = 1016,
            /// <summary>
            /// Storage space alarm
            /// </summary>
            StorageAlarm = 1017,
            /// <summary>
            /// Device button press
            /// </summary>
            DeviceButton = 1018,
            /// <summary>
            /// License packet change
            /// </summary>
            LicensePacket = 1019,
            /// <summary>
            /// Throttling
            /// </summary>
            CoreThrottling = 1020,
            /// <summary>
            /// Fan failure
            /// </summary>
            DeviceFanFail = 1021,
            /// <summary>
            /// System management
            /// </summary>
            SysMgmt = 1022,
            /// <summary>
            /// SW upgrade status
            /// </summary>
            UpdateStatus = 1023,
            /// <summary>
            /// Metadata Search
            /// </summary>
            MetaDataSearch = 1024,
            /// <summary>
            /// SoftTrigger Search
            /// </summary>
            SoftTriggerSearch = 1025,
            /// <summary>
            /// InputTrigger Search
            /// </summary>
            InputTriggerSearch = 1026,
            /// <summary>
            /// Archive alarm
            /// </summary>
            ArchiveAlarm = 1027,
            /// <summary>
            /// Sensor alarm
            /// </summary>
            SensorAlarm = 1028,
            /// <summary>
            /// Sensor status change
            /// </summary>
            SensorChange = 1029,
            /// <summary>
            /// Archive status change
            /// </summary>
            ArchiveChange = 1030,
            /// <summary>
            /// Taskbar alarm
            /// </summary>
            ArchiveTaskAlarm = 1031,
            /// <summary>
            /// Audio trigger
            /// </summary>
            LiveAudio = 1032,
            /// <summary>
            /// About alarm, for response notification
            /// </summary>
            SearchResponse = 1033,
            /// <summary>
            /// Recorded audio data triggered
            /// </summary>
            StoredAudio = 1034,
            /// <summary>
            /// Serial data trigger
            /// </summary>
            LiveSerial = 1035,
            /// <summary>
            /// Trigger by creating a serial number-related user alarm from the event rules.
            /// </summary>
            SerialKeyword = 1036,
            /// <summary>
            /// Triggered by reaching the content age threshold on the target camera.
            /// </summary>
            ContentAgeAlarm = 1037,
            /// <summary>
            /// Triggered by the processing of recorded serial data.
            /// </summary>
            StoredSerial = 1038,
            /// <summary>
            /// New software trigger created
            /// </summary>
            SoftTriggerCreated = 1039,
            /// <summary>
            /// Triggered by the processing of binary data.
            /// </summary>
            BinaryData = 1040,
            /// <summary>
            /// Triggered by the User Audit.
            /// </summary>
            AuditData = 1041,
            /// <summary>
            /// Time trigger on a scheduled rule received.
            /// </summary>
            TimeTrigger = 1042,
            /// <summary>
            /// Time trigger created.
            /// </summary>
            TimeTriggerCreated = 1043,
            /// <summary>
            /// Time trigger updated.
            /// </summary>
            TimeTriggerUpdated = 1044,
            /// <summary>
            /// Time trigger deleted.
            /// </summary>
            TimeTriggerDeleted = 1045,
            /// <summary>
            /// Triggered when the import of a settings file succeeds or fails.
            /// </summary>
            SettingsExport = 1046,
            /// <summary>
            /// Triggered when recording space is approaching the exhaustion.
            /// </summary>
            SpaceLimitReached = 1047,
            /// <summary>
            /// Triggered when the age of video archive has reached a given value.
            /// </summary>
            StorageAge = 1048,
            /// <summary>
            /// A trigger from another video server.
            /// </summary>
            EventLink = 1049,

            /// <summary>
            /// Start search from server.
            /// </summary>
            StartSearch = 2000,
            /// <summary>
            /// End search from server.
            /// </summary>
            EndSearch = 2001,
            /// <summary>
            /// Start cache from server.
            /// </summary>
            StartCache = 2002,
            /// <summary>
            /// End cache from server.
            /// </summary>
            EndCache = 2003
        }
    }
    #endregion

    #region (Class)SearchStatus
    /// <summary>
    /// Search status
    /// </summary>
    public class SearchStatus : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="st">status</param>
        public SearchStatus(Int32 st)
        {
            // The -1 initializer equals SearchStatusType.NotSearching, but the constructor always
            // replaces it.
            this._Status = st;
        }
        private Int32 _Status = -1;
        /// <summary>
        /// status
        /// </summary>
        public Int32 Status { get { return this._Status; } }

        /// <summary>
        /// Status value
        /// </summary>
        public enum SearchStatusType
        {
            /// <summary>
            /// Not searching
            /// </summary>
            NotSearching = -1,
            /// <summary>
            /// Searching
            /// </summary>
            Searching = 0,
            /// <summary>
            /// Search complete
            /// </summary>
            SearchComplete
        }
    }
    #endregion

    #region (Class)FrameStatus
    /// <summary>
    /// Frame status
    /// </summary>
    public class FrameStatus : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="st">status</param>
        /// <param name="time"><paramref name="st"/>'s time</param>
        public FrameStatus(Int32 st, string time)
        {
            // FrameTime's empty-string initializer is replaced by whatever is passed, including
            // null.
            this._Status = st;
            this._FrameTime = time;
        }
        private Int32 _Status;
        /// <summary>
        /// status
        /// </summary>
        public Int32 Status { get { return this._Status; } }

        private string _FrameTime = "";
        /// <summary>
        /// <see cref="CALRIVEX.Lib.EvApi.FrameStatus.Status"/> 's time
        /// </summary>
        public string FrameTime { get { return this._FrameTime; } }

        /// <summary>
        /// Status value
        /// </summary>
        public enum StatusType
        {
            /// <summary>
            /// Start
            /// </summary>
            Oldest = 0,
            /// <summary>
            /// End
            /// </summary>
            Newest
        }
    }
    #endregion


    #region class MyBase64str
    /// <summary>
    /// Base 64 conversion class
    /// </summary>
    public class MyBase64str
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="encStr">Encoding type</param>
        public MyBase64str(string encStr)
        {
            // Encoding.GetEncoding throws for an unknown name or null. The catch then falls back
            // to UTF-8, so a misspelled encoding silently turns into UTF-8 instead of failing.
            try
            {
                this.enc = Encoding.GetEncoding(encStr);
            }
            catch
            {
                this.enc = Encoding.UTF8;
            }
        }
        private Encoding enc;
        /// <summary>
        /// Encode
        /// </summary>
        /// <param name="str">src</param>
        /// <returns>dst</returns>
        public String Encode(string str)
        {
            try
            {
                // Encoding.GetBytes throws ArgumentNullException on null, so a null input gives an
                // empty string and a trace line. An empty input gives an empty Base64 string
                // without error.
                return Convert.ToBase64String(enc.GetBytes(str));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("CALRIVEX.Lib.EvApi.MyBase64str.Encode  Exception caught. [" + ex.ToString() + "] ");
                return "";
            }
        }

        /// <summary>
        /// Decode
        /// </summary>
        /// <param name="str">src</param>
        /// <returns>dst</returns>
        public String Decode(string str)
        {
            try
            {
                // Invalid Base64, such as a length that is not a multiple of 4 or illegal
                // characters, throws FormatException. It ends up as an empty string, the same
                // result as decoding valid empty input.
                return enc.GetString(Convert.FromBase64String(str));

            }
            catch (Exception ex)
            {
                Trace.WriteLine("CALRIVEX.Lib.EvApi.MyBase64str.Decode  Exception caught. [" + ex.ToString() + "] ");
                return "";
            }
        }

    }
    #endregion

    #region Class AudioOut
    /// <summary>
    /// Audio output class
    /// </summary>
    public class AudioOutControl
    {
        /// <summary>
        /// The delegate is held in a field so the garbage collector does not collect it while the
        /// native wave device may still call it.
        /// </summary>
        private Util.delegateWaveOutProc waveOutProc;
        private MyStatus Status;
        /// <summary>
        /// Zero means no device is open. StopAudio checks this value before calling reset and
        /// close.
        /// </summary>
        IntPtr hWaveOut = IntPtr.Zero;
        /// <summary>
        /// This list holds every header passed to waveOutWrite that has not yet been returned, so
        /// StopAudio can free them if the device never reports them as done.
        /// </summary>
        List<IntPtr> waveHdrList = new List<IntPtr>();
        /// <summary>
        /// The volume scale runs from 0 to VolumeStep. The midpoint, 50, plays samples at unchanged
        /// level.
        /// </summary>
        private uint VolumeStep = 100;
        /// <summary>
        /// A starting volume of 10 is below the midpoint of 50, so audio starts at a gain of 10/50
        /// = 0.2.
        /// </summary>
        private uint Volume = 10;

        ///コンストラクタ
        public AudioOutControl()
        {
        }

        /// <summary>
        /// Destructor</summary>
        ~AudioOutControl()
        {
            // The finalizer runs on the finalizer thread, so the device is closed and native
            // buffers are freed even if StopAudio was never called.
            StopAudio();
        }


        /// <summary>
        /// Memory copy
        /// </summary>
        /// <param name="dst">destination address</param>
        /// <param name="src">src Address</param>
        /// <param name="size">copy size</param>
        private static void CopyMemory(IntPtr dst, IntPtr src, Int32 size)
        {
            // The copy goes through a managed buffer because Marshal offers no direct copy between
            // two unmanaged pointers. Each call allocates a buffer of size bytes.
            byte[] buf = new byte[size];
            System.Runtime.InteropServices.Marshal.Copy(src, buf, 0, size);
            System.Runtime.InteropServices.Marshal.Copy(buf, 0, dst, size);
            buf = null;
        }

        /// <summary>
        /// Release waveheader buffer</summary>
        /// <param name="whp">waveheader address</param>
        private void ReleaseWaveHeader(IntPtr whp)
        {
            // The sample buffer named in lpData must be freed before the header that holds the
            // pointer. Freeing the header first would lose the pointer.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(((Util.WAVEHDR)System.Runtime.InteropServices.Marshal.PtrToStructure(whp, typeof(Util.WAVEHDR))).lpData);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(whp);
        }

        /// <summary>
        /// Volume adjustment</summary>
        /// <param name="ptr">audio data address</param>
        /// <param name="len">audio date length</param>
        private void AddVolume(IntPtr ptr, Int32 len)
        {
            try
            {
                // 16bit samples
                Int32 samples = len / 2;
                // When len is odd, the trailing byte is left out and not scaled.
                Int16[] wo = new Int16[samples];
                System.Runtime.InteropServices.Marshal.Copy(ptr, wo, 0, samples);

                double rito = 1.0;
                double voice2 = 2.0;
                double voice3 = 0.0;
                double voice4 = 1.0;
                uint stephalf = VolumeStep / 2;
                // Gain is piecewise linear around stephalf (50). Below it the gain rises from 0 to
                // 1, and above it from 1 to 2.
                if (Volume == stephalf)
                {
                    rito = voice4;
                }
                else if (stephalf < Volume)
                {
                    // Example: Volume 75 gives 1 + (2 - 1) * 25 / 50 = 1.5. Volume 100 gives 2.0.
                    rito = voice4 + (voice2 - voice4) * (Volume - stephalf) / stephalf;
                }
                else if (Volume < stephalf)
                {
                    // Example: Volume 10 gives 10 / 50 = 0.2. Volume 0 gives silence.
                    rito = (voice4 - voice3) * Volume / stephalf;
                }

                for (Int32 i = 0; i < wo.Length; i++)
                {
                    double f = wo[i];
                    f *= rito;
                    Int32 Max = 32767;
                    // The lower clamp is -32767, not -32768, so the scaled range is symmetric.
                    Int32 Min = -32767;
                    if (f > Max)
                    {
                        f = Max;
                    }
                    if (f < Min)
                    {
                        f = Min;
                    }
                    // The cast truncates toward zero, so 0.2 * 7 = 1.4 becomes 1 and -1.4 becomes
                    // -1.
                    wo[i] = (Int16)f;
                }

                // The scaled samples are written back over the caller's buffer in place, so the
                // data at ptr is changed even if the write then fails.
                System.Runtime.InteropServices.Marshal.Copy(wo, 0, ptr, wo.Length);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("CALRIVEX.Lib.EvApi.AudioOutControl.AddVolume  Exception caught. [" + ex.ToString() + "] ");
            }
        }

        /// <summary>
        /// Write audio data
        /// </summary>
        /// <param name="data">audio data address</param>
        /// <param name="size">data size</param>
        /// <returns>
        /// Normal end:0
        /// Term ofer:-100
        /// Fail to write:-6
        /// </returns>
        public Int32 WriteAudio(IntPtr data, Int32 size)
        {
            try
            {
                Int32 ret = 0;
                uint ErrorCode = 0;

                //Volume adjustment
                AddVolume(data, size);

                //Generate WAVE header
                Util.WAVEHDR wo;
                wo = new Util.WAVEHDR();
                // The wave device reads the samples after this call returns, so they are copied
                // into a native block that lives until the header is released.
                wo.lpData = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
                CopyMemory(wo.lpData, data, size);
                wo.dwBufferLength = (uint)size;
                wo.dwBytesRecorded = 0;
                wo.dwFlags = (Util.WaveHdrFlags)0;
                wo.dwUser = IntPtr.Zero;
                wo.dwLoops = 0;

                Int32 waveHdrSize = System.Runtime.InteropServices.Marshal.SizeOf(wo);
                IntPtr who = System.Runtime.InteropServices.Marshal.AllocHGlobal(waveHdrSize);
                // A new WAVEHDR block is passed to the device. The driver updates dwFlags in this
                // native copy, not in the managed struct wo.
                System.Runtime.InteropServices.Marshal.StructureToPtr(wo, who, true);

                // The header must be prepared before waveOutWrite. On failure both blocks are
                // freed here, because they have not been added to waveHdrList.
                ErrorCode = Util.waveOutPrepareHeader(hWaveOut, who, (uint)waveHdrSize);
                if (ErrorCode != 0)
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(who);
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(wo.lpData);
                    Trace.WriteLine("[Error]AudioOutControl.WriteAudio.waveOutPrepareHeader  return:" + ErrorCode.ToString() );
                    return -6;
                }
                //Add Header list
                lock (waveHdrList)
                {
                    waveHdrList.Add(who);
                }
                //Send audio
                ErrorCode = Util.waveOutWrite(hWaveOut, who, (uint)waveHdrSize);
                if (ErrorCode != 0)
                {
                    lock (waveHdrList)
                    {
                        waveHdrList.Remove(who);
                    }
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(who);
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(wo.lpData);
                    Trace.WriteLine("[APIError]AudioOutControl.WriteAudio.waveOutWrite  return:" + ErrorCode.ToString() );
                    return -6;
                }

                return ret;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("CALRIVEX.Lib.EvApi.AudioOutControl.WriteAudio  Exception caught. [" + ex.ToString() + "] ");
                return -100;
            }
        }

        /// <summary>
        /// Preparation for Audio Playback
        /// </summary>
        /// <param name="SamplesPerSec">audio data sampling rate(encoded)</param>
        /// <returns>
        /// Normal end:0
        /// Term ofer:-100
        /// Fail to open audio device:-6
        /// </returns>
        public Int32 SetupAudio(uint SamplesPerSec)
        {
            try
            {
                Int32 ret = 0;
                Util.WAVEFORMATEX wfx = new Util.WAVEFORMATEX();
                wfx.nSamplesPerSec = SamplesPerSec;
                // Output is always mono 16-bit PCM (wFormatTag 1), so incoming data must already
                // be in that layout at the given rate.
                wfx.wBitsPerSample = 16;
                wfx.nChannels = 1;
                wfx.cbSize = 0;
                wfx.wFormatTag = 1;
                // Example: 16 >> 3 = 2 bytes times 1 channel gives nBlockAlign 2. At 8000 Hz that
                // makes nAvgBytesPerSec 16000.
                wfx.nBlockAlign = (ushort)((wfx.wBitsPerSample >> 3) * wfx.nChannels);
                wfx.nAvgBytesPerSec = wfx.nBlockAlign * wfx.nSamplesPerSec;

                if (this.waveOutProc == null)
                {
                    this.waveOutProc = new Util.delegateWaveOutProc(this.WaveOutProc);
                }
                // -1 is WAVE_MAPPER. The flag 0x30000 is CALLBACK_FUNCTION, so the driver calls
                // waveOutProc for open, done and close messages.
                uint err = Util.waveOutOpen(ref this.hWaveOut, new IntPtr(-1), ref wfx,
                    this.waveOutProc, IntPtr.Zero, 0x30000);
                if (err != 0)
                {
                    // The delegate is cleared so the next call to SetupAudio creates a new one.
                    this.waveOutProc = null;
                    Trace.WriteLine("[Error]AudioOutControl.SetupAudio.waveOutOpen  return:" + err.ToString() );
                    return -6;
                }

                return ret;

            }
            catch (Exception ex)
            {
                Trace.WriteLine("CALRIVEX.Lib.EvApi.AudioOutControl.SetupAudio  Exception caught. [" + ex.ToString() + "] ");
                return -100;
            }

        }

        /// <summary>
        /// Stop playback
        /// </summary>
        public void StopAudio()
        {
            try
            {
                uint ErrorCode = 0;

                // The device is reset before closing so that all pending buffers return. Closing a
                // device that still has queued buffers fails.
                if (this.hWaveOut != IntPtr.Zero)
                {
                    //Stop waveOut
                    ErrorCode = Util.waveOutReset(this.hWaveOut);
                    if (ErrorCode != 0)
                    {
                        Trace.WriteLine("[Error]AudioOutControl.StopAudio.waveOutReset  return:" + ErrorCode.ToString() );
                    }
                    //Close
                    ErrorCode = Util.waveOutClose(this.hWaveOut);
                    if (ErrorCode != 0)
                    {
                        Trace.WriteLine("[Error]AudioOutControl.StopAudio.waveOutClose  return:" + ErrorCode.ToString() );
                    }
                    // The handle is cleared after closing, so a second StopAudio, for example from
                    // the finalizer, skips the device calls.
                    this.hWaveOut = IntPtr.Zero;
                    this.waveOutProc = null;
                }

                //Release buffer
                lock (this.waveHdrList)
                {
                    while (this.waveHdrList.Count > 0)
                    {
                        // Any header still in the list is freed here. Entries already removed by
                        // MM_WOM_DONE are not freed twice.
                        ReleaseWaveHeader(this.waveHdrList[0]);
                        this.waveHdrList.RemoveAt(0);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("CALRIVEX.Lib.EvApi.AudioOutControl.StopAudio  Exception caught. [" + ex.ToString() + "] ");
            }

        }

        /// <summary>
        /// Reset playback
        /// </summary>
        /// <returns>
        /// Normal end: 0
        /// Term over:-100
        /// Fail to reset audio playback:-6
        /// </returns>
        public Int32 ResetAudio()
        {
            try
            {
                uint ErrorCode = 0;

                if (this.hWaveOut != IntPtr.Zero)
                {
                    //Stop waveOut
                    ErrorCode = Util.waveOutReset(this.hWaveOut);
                    if (ErrorCode != 0)
                    {
                        Trace.WriteLine("[Error]AudioOutControl.ResetAudio.waveOutReset  return:" + ErrorCode.ToString() );
                        return -6;
                    }
                }

                return 0;

            }
            catch (Exception ex)
            {
                Trace.WriteLine("CALRIVEX.Lib.EvApi.AudioOutControl.ResetAudio  Exception caught. [" + ex.ToString() + "] ");
                return -100;
            }
        }

        /// <summary>
        /// Set volume</summary>
        /// <param name="value">Playback volume(0-(MAX of VolumeStep)者)</param>
        /// <returns>
        /// Normal end:0
        /// Out of range:-1
        /// </returns>
        public Int32 SetVolume(uint value)
        {
            // Zero through VolumeStep are accepted, including 0 (mute). Anything larger is
            // rejected and Volume keeps its previous value.
            if (VolumeStep < value)
            {
                Trace.WriteLine("[Error]AudioOutControl.SetVolume  Parameter is out of range(0-" + this.VolumeStep.ToString() + ").  value: " + value.ToString() );
                return -1;
            }
            else
            {
                this.Volume = value;
                return 0;
            }

        }

        ///<summary>
        ///Playback status
        ///</summary>
        ///<return>
        ///Normal:true
        ///Stop:false
        ///</return>
        public Boolean IsOpened
        {
            get
            {
                // Status changes only from the device callback, so this reports true only after
                // MM_WOM_OPEN has arrived and until MM_WOM_CLOSE arrives.
                if (Status == MyStatus.Opend)
                    return true;
                else return false;
            }
        }

        /// <summary>
        /// wavOut callback procedure
        /// <param name="hwo">device handler</param>
        /// <param name="uMsg">Device message</param>
        /// <param name="dwInstance">user instance specified when calling - open (unused)</param>
        /// <param name="dwParam1">message parameter(wimm_data: Address of completed header)</param>
        /// <param name="dwParam2">message parameter(unused)</param>
        /// </summary>
        private void WaveOutProc(IntPtr hwo, uint uMsg, uint dwInstance, uint dwParam1, uint dwParam2)
        {
            try
            {
                // Messages from any other handle are ignored. While waveOutOpen has not yet
                // returned, hWaveOut may not be set, so an early open message can be skipped.
                if (hwo == this.hWaveOut)
                {
                    switch (uMsg)
                    {
                        case Util.MM_WOM_OPEN:
                            Status = MyStatus.Opend;
                            break;
                        case Util.MM_WOM_CLOSE:
                            Status = MyStatus.Closed;
                            break;
                        case Util.MM_WOM_DONE:
                            try
                            {
                                // dwParam1 carries the address of the completed header, the same
                                // pointer that was added to waveHdrList.
                                IntPtr ptr = new IntPtr(dwParam1);
                                lock (this.waveHdrList)
                                {
                                    this.ReleaseWaveHeader(ptr);
                                    // The entry is removed after freeing so that StopAudio does not
                                    // free the same header again.
                                    this.waveHdrList.Remove(ptr);
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(ex.ToString());
                            }
                            break;
                        default:
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                Trace.WriteLine("CALRIVEX.Lib.EvApi.AudioOutControl.WaveOutProc  Exception caught. [" + ex.ToString() + "] ");
            }

        }
        private enum MyStatus
        {
            None = 0,
            Opend,
            Closed,
        }
    }
    #endregion

}
