namespace CALRIVEX
{
  using System;
  using System.Runtime.InteropServices;
  namespace Lib
  {
    namespace EvApi
    {
      #pragma warning disable 1591

      /*! \file evapi.h
      *	\brief EVAPI.DLL definitions
      */


      /*!	\brief EVAPI_Target
      *	
      *	Struct that defines a storage target.  Supported target types are:
      *
      *		\li ET_Single		Single disk target.  There will generally be one target represented by each physical disk.
      *		\li ET_Mirror		Mirrored drives, such as those found in BTR and NAS devices.
      *		\li ET_Composite	Combines multiple drives into one target, such as those found in EQL and iSCSI devices.
      *		\li ET_Block		Private storage of block data.
      *
      *	\sa Evapi_GetTarget(), Evapi_GetTargetMissing()
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_Target
      {
        /// <summary>
        /// Layout is Sequential with Pack = 1, so fields sit back to back with no padding and must
        /// match the native header's order and widths exactly; reordering, inserting or changing a
        /// field's type shifts every later offset.
        /// </summary>
        public uint cb;								/**< structure size in bytes */
        /// <summary>
        /// Native boolean carried as a 4-byte int: zero is false and any nonzero value is true, so
        /// test it against zero rather than comparing it with 1.
        /// </summary>
        public int enabled;							/**< boolean */
        public int type;							/**< target type */
        public int percent;							/**< reserved */
        /// <summary>
        /// IntPtr is 4 bytes in a 32-bit process and 8 in a 64-bit one, so the struct size and
        /// every later offset depend on the process bitness, which has to match the native DLL's.
        /// </summary>
        public IntPtr address;						/**< Device address, can be an IP address, or special node (such as PS node position reference... */
        /// <summary>
        /// Length for the buffer at address; keep each pointer and its size field adjacent, because
        /// the native side reads them as a pair.
        /// </summary>
        public uint cbAddress;						/**< Size of address (when not NULL) */
        public IntPtr mountPoint;					/**< Local system mount point, such as Z: */
        public uint cbMountPoint;					/**< Size of mountPoint (when not NULL) */
        public uint gbUsed;							/**< Space used */
        public uint gbTotal;						/**< Total space */
        public uint gbFree;							/**< Space free at last measurement */
        /// <summary>
        /// The tm and dtm fields are 64-bit; with Pack = 1 they are not aligned to 8 bytes, so the
        /// native definition must be packed the same way.
        /// </summary>
        public long tmOldest;						/**< Oldest record for this target */
        public long tmPrematureDelete;				/**< Deleted early? */
        public long tmTaskBegin;					/**< Archive task begin time, or Long.MinValue if no task at all scheduled */
        public long tmTaskEnd;						/**< Archive task end time, or Long.MinValue if no task at all scheduled */
        public long tmHourBegin;					/**< Begin hour for archive task (or beginning of task interval - 1 hr if all hours selected) */
        public long tmHourEnd;						/**< Aend hour for archive task (or endig task interval + 1 hr if all hours selected) */
        public long tmHourCurrent;					/**< Current hour */
        public uint mbArchived;						/**< Amount of data archived within current task interval */
        public long dtmContentAge;					/**< Age of oldest and newest targets for this storage area */
      };




      /*!	\enum EVAPI_TargetStatus
      *	\brief Connection status of a storage target
      */
      public enum EVAPI_TargetStatus : int
      {
        /// <summary>
        /// The negative values are failure states and Connected is zero, so "value &lt; 0" picks
        /// out every status except Connected.
        /// </summary>
        NotMine = -3,									/**< Target belongs to another system */
        MissingPath = -2,								/**< Target path is missing */
        Disconnected = -1,								/**< Target is disconnected */
        Connected = 0,									/**< Target is connected */
      };







      /*!	\enum EVAPI_GroupIcon
      *	\brief Icon Tags
      *
      *	Use with EvApi_Group::icon member
      */
      public enum EVAPI_GroupIcon : int
      {
        None,											/**< Default None */
        Factory,										/**< Factory */
        Court,											/**< Courthouse */
        House,											/**< House */
        Skyscraper,										/**< Skyscraper */
        Station,										/**< Gas Station */
        Office,											/**< Office Building */
      };




      /*!	\enum EVAPI_GroupItemCaption
      *	\brief GroupItem caption location
      *
      *	Use with EvApi_GroupItem::caption member
      */
      public enum EVAPI_GroupItemCaption : int
      {
        None,											/**< No Caption; Default for most Item types */
        Right,											/**< Captions on the right (default for cameras) */
        Left,											/**< Captions on the left */
        Top,											/**< Captions on the top */
        Bottom,											/**< Captions on the bottom (Default for groups) */
      };




      //! Bitset used with GroupItem.flags
      public enum EVAPI_GroupItemFlags : int
      {
        /// <summary>
        /// Flag values are single bits so they can be OR-ed into EVAPI_GroupItem.flags, which is
        /// declared uint; cast when combining or testing them.
        /// </summary>
        Autocontext = 0x00000001,
        Mirror = 0x00000002,
        OutputHint = 0x00000004,
      };




      /*! \enum EVAPI_GroupItemShape
      *	\brief Shape tags
      *
      *	Use with EVAPI_GroupItem::shape member
      */
      public enum EVAPI_GroupItemShape : int
      {
        None = 0,										/**< No shape available; used to toggle off shape display */
        Unknown,										/**< Not implemented - Appears to be dupliate of circle, use that. */
        Circle,											/**< Circle; default when inserting into Maps */
        Square,											/**< Square */
        Pin,											/**< Pin (appears to be same as Circle) */
      };




      /*!	\brief Flags pertinent to a group
      *
      *	Use bitwise operators to combine flags and determine if they exit.
      */
      public enum EVAPI_GroupFlags : int
      {
        Map = 0x00000001,								/**< Set aside for Map Usage */
      };




      /*!	\brief Group class
      *	Groups are collections of items that can be displayed together.  They can also contain other Groups.
      *
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_Group
      {
        public uint cb;									/**< Size of structure */
        public uint flags;								/**< Bitset of EVAPI_GroupFlags */
        public uint parent;								/**< Parent group */
        /// <summary>
        /// Sixteen separate bytes stand in for one 16-byte identifier, which keeps the layout
        /// blittable without a fixed buffer. To rebuild it, copy guid_1 through guid_16 in order
        /// into a byte[16]; the byte order is the native one.
        /// </summary>
        public byte guid_1;
        public byte guid_2;
        public byte guid_3;
        public byte guid_4;
        public byte guid_5;
        public byte guid_6;
        public byte guid_7;
        public byte guid_8;
        public byte guid_9;
        public byte guid_10;
        public byte guid_11;
        public byte guid_12;
        public byte guid_13;
        public byte guid_14;
        public byte guid_15;
        public byte guid_16;
        /// <summary>
        /// Byte count of name in the native string format, kept next to the pointer; note that the
        /// order here is size then pointer, the reverse of EVAPI_Target.
        /// </summary>
        public uint cbName;								/**< Size of group name (U8~ format)*/
        public IntPtr name;								/**< Name of group */
        public uint cbDesc;								/**< Size of group description (in U8~ format) */
        public IntPtr desc;								/**< Group Description */
        public EVAPI_GroupIcon icon;					/**< Icon tag */
        public uint cItem;								/**< Total items in this group */
        public uint cChildren;							/**< Total children in this group */
        /// <summary>
        /// Native pointer to cChildren entries; read them with Marshal after the call, as the
        /// marshaller does not copy pointed-to arrays.
        /// </summary>
        public IntPtr children;						/**< Array of children */
      };




      //! Enumeration membership
      public enum EVAPI_ItemType : int
      {
        None,
        Camera,
        Audio,
        Serial,
        Group,
        SoftTrigger,
        IoTrigger,
        TimeTrigger,

      };




      /*!
      *\brief EVAPI_GroupItem
      *Contains individual cameras, audio, serial, etc.
      *
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_GroupItem
      {
        public uint cb;									/**< Size of structure */
        /// <summary>
        /// Enum fields marshal as 4-byte ints, matching the int base type of EVAPI_ItemType.
        /// </summary>
        public EVAPI_ItemType type;
        public uint id;									/**< ID for this item */
        public uint flags;								/**< Flags pertinent to this item (EVAPI_GroupItemFlags) */
        public int x;									/**< X Coordinate of item (if used in a map) */
        public int y;									/**< Y Coordinate of item (if used in a map) */
        public EVAPI_GroupItemShape shape;				/**< Shape to use with maps */
        /// <summary>
        /// A count of quarter turns, so 3 means 270 degrees.
        /// </summary>
        public int rotation;							/**< Rotation in 90 degree increments */
        public EVAPI_GroupItemCaption caption;			/**< Caption location */
        public int color;								/**< Color for selection indicator, etc. */
      };




      /*!	\enum EVAPI_PTZType
      *	\brief PTZ modes
      *
      *	This will be returned using EVAPI_Parameter_Get...() against parameter pTP_CameraPTZType.
      *	Also used with EVAPI_Parameter_SetCameraPTZType().
      */
      //! PTZ Control Type, camera dependent
      public enum EVAPI_PTZType : int
      {
        /// <summary>
        /// Values are powers of two, but the PTZ type is read and set as a single value through the
        /// parameter calls.
        /// </summary>
        None = 0,										/**< Default, no PTZ */
        Normal = 1,										/**< Pan/Tilt/Zoom */
        Dewarp = 2,										/**< 360 Dewarping view */
        Panorama = 4,									/**< 180 Panoramic view */
        DualView = 8,									/**< Dual View */
      };




      /*!	\enum EVAPI_PTZControl
      *	\brief Direction values for PTZ movement
      */
      public enum EVAPI_PTZControl : int
      {
        Stop = 0,										/**< Stop moving */
        /// <summary>
        /// Several members share -1, 0 and 1, so they compare equal: PanLeft == TiltDown ==
        /// ZoomOut. ToString() and switch labels cannot tell them apart, and the axis has to come
        /// from the call that takes the value.
        /// </summary>
        PanLeft = -1,									/**< Pan to the left */
        PanRight = 1,									/**< Pan to the right */
        TiltDown = -1,									/**< Tilt down */
        TiltUp = 1,										/**< Tilt up */
        ZoomOut = -1,									/**< Zoom out */
        ZoomIn = 1,										/**< Zoom in */
      };




      /*!
      *\enum EVAPI_OSDPosition
      *\brief OSD Position
      *Use with EVAPI_OSDInfo when specifying positional data.
      */
      //! OSD Position  
      public enum EVAPI_OSDPosition : int
      {
        None,											/**< Default Don't display image */
        TopLeft,										/**< Anchor the image to the top left */
        TopCenter,										/**< Anchor the image to the top Center */
        TopRight,										/**< Anchor the image to the top Right */
        /// <summary>
        /// Values jump from 3 to 7, so BotLeft = 7, BotCenter = 8 and BotRight = 9; values 4 to 6
        /// are left out, and inserting a member here must keep the explicit 7.
        /// </summary>
        BotLeft = 7,									/**< Anchor the image to the bottom left */
        BotCenter,										/**< Anchor the image to the bottom center */
        BotRight,										/**< Anchor the image to the bottom right */
      };




      /*!	\brief Determines which OSD elements are displayed
      *
      */
      public enum EVAPI_OSDDisplay : int
      {
        /// <summary>
        /// Bit flags OR-ed into EVAPI_OSDInfo.display; for example Date | Time gives 0x0005.
        /// </summary>
        Date = 0x0001,
        Timezone = 0x0002,
        Time = 0x0004,
        Name = 0x0008
      };




      /*!
      *\struct EVAPI_OSDInfo
      *\brief On screen display settings
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_OSDInfo
      {
        public uint cb;									/**< Size of structure */
        public IntPtr fontName;							/**< Font name */
        public uint cbFontName;							/**< Size of font name */
        public int fontColor;							/**< Font color */
        public uint fontSize;							/**< Font size */
        public uint display;							/**< Bitset of EVAPI_OSDDisplay */
        public EVAPI_OSDPosition position;				/**< Position of the display */
      };





      //! Bitmap file header
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct dib_file_header_t
      {
        /// <summary>
        /// Packing is 1 because the native file header has no padding after the 2-byte type;
        /// natural alignment would put 2 padding bytes there and make the header 16 bytes instead
        /// of 14.
        /// </summary>
        public ushort type;
        public uint size;
        public ushort reserved1;
        public ushort reserved2;
        public uint offset;
      }



      /*! Bitmap information header
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct dib_header_t
      {
        /// <summary>
        /// The 40-byte information header; size should hold the size of this structure.
        /// </summary>
        public uint size;
        public int width;
        public int height;
        public ushort planes;
        public ushort bits;
        public uint compression;
        public uint image_size;
        public int x_res;
        public int y_res;
        public uint n_colors;
        public uint important_colors;
      }




      /*!	\struct EVAPI_NotifyServer
      *	\brief SMTP Servers for Notification Profiles
      *
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_NotifyServer
      {
        public uint cb;									/**< Size of structure */
        public uint index;
        public IntPtr desc;
        public IntPtr address;
        /// <summary>
        /// The remaining fields are raw native string pointers with no length fields, so they are
        /// read up to a terminator by whatever reads them.
        /// </summary>
        public int port;
        public IntPtr username;
        public IntPtr password;
      }



      /*! \brief Notification Profile
      *
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_NotifyProfile
      {
        public uint cb;									/**< Size of structure */
        public uint id;
        public int attach;
        public IntPtr desc;
        /// <summary>
        /// A 64-bit time span; with Pack = 1 it sits at offset 12, directly after the preceding
        /// 4-byte int and pointer (32-bit process).
        /// </summary>
        public long dsecThrottle;
        public IntPtr from;
        public IntPtr subject;
        public IntPtr body;
        /// <summary>
        /// Number of recipients for this profile; recipients are described by EVAPI_NotifyRecip
        /// entries that carry the same id.
        /// </summary>
        public uint crecip;
      }



      /*!
      *\enum EVAPI_NotifyType
      *\brief Notification Type
      */
      public enum EVAPI_NotifyType : int
      {
        None,											/**< Default, none */
        To,												/**< Primary Recipient */
        Cc,												/**< Copies to */
        Bcc,											/**< Blind Copies to -- Not implemented */
      };




      /*!
      *\struct EVAPI_NotifyRecip
      *\brief Notification recipient profile
      *used in conjunction with EVAPI_NotifyProfile
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_NotifyRecip
      {
        public uint cb;									/**< Size of structure */
        /// <summary>
        /// Profile id this recipient belongs to; index orders recipients within that profile.
        /// </summary>
        public uint id;
        public uint index;
        public EVAPI_NotifyType type;
        public IntPtr address;
      }



      /*	\brief ScheduleMode
      *
      */
      public enum EVAPI_ScheduleMode : int
      {
        Off,
        Motion,
        Free,
        Alarm
      }



      /*!
      *\enum EVAPI_ExportType
      *\brief Supported export types
      */
      public enum EVAPI_ExportType
      {
        /// <summary>
        /// Numbering starts at 1, so a zero value is not a valid export type.
        /// </summary>
        ExportPS = 1,
        ExportAVI = 2,
        ExportMov = 3,
        ExportPSX = 4
      };



      /*!
      *\enum EVAPI_SerialFlag
      *\brief Serial profile flags
      *\sa EVAPI_SerialKeyword
      */
      public enum EVAPI_SerialFlag
      {
        /// <summary>
        /// Bit flags, so Live | Search (0x3) applies a rule to both live and searched data.
        /// </summary>
        Live = 0x00000001,
        Search = 0x00000002,
      };



      /*	\struct EVAPI_SerialInfo
      *	\brief Info on Serial devices
      *
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_SerialInfo
      {
        public uint cb;									/**< Size of structure */
        public IntPtr name;
        public uint cbName;
        /// <summary>
        /// Signed, unlike the other ids, so a negative value can be stored; it is passed as-is.
        /// </summary>
        public int profileid;
      };




      /*!
      *\struct EVAPI_SerialLineMask
      *\brief Masks against data, anything that matches is thrown out
      *Mask does follow the return value convention.
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_SerialLineMask
      {
        public uint cb;									/**< Size of structure */
        public IntPtr match;
        public uint cbMatch;
        public int flags;
      };




      /*	\struct EVAPI_SerialReplace
      *	\brief Replacement values in serial
      *
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_SerialReplace
      {
        public uint cb;									/**< Size of structure */
        public IntPtr match;
        public uint cbMatch;
        public IntPtr replace;
        public uint cbReplace;
        public int flags;
      }




      /*!
      *\struct EVAPI_SerialProfile
      *\brief Keyword/Masking filter for serial input
      *Use EVAPI_SerialProfile_Alloc() to get a valid profile.
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_SerialProfile
      {
        public uint cb;									/**< Size of structure */
        public IntPtr name;
        public uint cbName;							/**< Size of name (U8~ format) */
        /// <summary>
        /// Counts only; the keyword, mask and replacement entries are not embedded in this
        /// structure.
        /// </summary>
        public uint cKeyword;							/**< # of keywords */
        public uint cLineMask;							/**< # of masks */
        public uint cReplace;							/**< # of replacement values */
      };




      /*!
      *\struct EVAPI_SerialKeyword
      *\brief Keyword to search for in incoming data
      *Use EVAPI_SerialKeyword_Alloc() to allocate one.
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_SerialKeyword
      {
        public uint cb;									/**< Size of structure */
        public uint id;
        public IntPtr match;
        public uint cbMatch;
        public int flags;
      };




      /*!
      *\struct EVAPI_SerialKeywordPayload
      *\brief Payload returned when a serial keyword is matched
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_SerialKeywordPayload
      {
        /// <summary>
        /// No cb field here, unlike the structures the caller allocates; the payload has a fixed
        /// layout of 4 + 8 + 2 + 4 + 4 = 22 bytes because Pack = 1.
        /// </summary>
        public uint id;
        public long tm;									/**< Time of the match */
        public ushort ms;								/**< Milliseconds */
        public uint profile;							/**< Serial profile ID */
        public uint keyword;							/**< Keyword ID */
      };




      /*!
      *\enum EVAPI_SensorType
      *\brief Sensor type when querying I/O devices
      */
      public enum EVAPI_SensorType : int
      {
        Unknown,
        Voltage,
        Temperature,
        Fanspeed
      };




      /*!
      *\enum EVAPI_HealthEvent
      *\brief Types of health events
      */
      public enum EVAPI_HealthEvent : int
      {
        None,
        Temperature,
        Fan,
        Storage,
        License,
        Device,
        Throttle,
        SysVoltage,
        SysTemperature,
        SysFan,
        Archive,
        ArchiveTask,
        RecordContentAge,
        ArchiveContentAge,
      };

      /*!
      *\struct EVAPI_TimeTrigger
      *\brief A trigger at a specified time
      *Use EVAPI_Trigger_Alloc(EVAPI_ItemType.TimeTrigger); to allocate a usable structure.
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_TimeTrigger
      {
        public uint cb;									/**< Size of structure */
        public uint id;									/**< Internal ID of trigger */
        public IntPtr name;								/**< Name ( U8~ format )*/
        public uint cbName;								/**< Size of name */
        /// <summary>
        /// char in C# is 2 bytes and is marshalled as a Unicode character by default, so this field
        /// takes 2 bytes in the layout; it holds a day set, so read it as a number, not as text.
        /// </summary>
        public char days;							/**< Set of days when Trigger is active */
        /// <summary>
        /// The time of day is carried in a 64-bit value in the native time unit.
        /// </summary>
        public long tmStart;							/**< Start time ( in military (i.e. 24:MM) time and converted to DTU ) */
        public long tmEnd;								/**< End time ( in millitary (i.e. 24:MM) time and converted to DTU ) */
      };




      //! Source of an event, used when associating notification with events
      public enum EVAPI_EventSource : int
      {
        None = 0,
        SoftTrigger = 1,
        TimeTrigger = 2,
        InputTrigger = 3,
        VideoLoss = 4,
        VideoMotion = 5,
        Disconnect = 6,
        SerialPort = 7,
        SerialProfile = 8,
        Health = 9,
        Button = 10,
        Analytics = 11,
        Group = 12,
      };




      /*!
      *\struct EVAPI_SoftTriggerCreatedPayload
      *\brief Structure returned in payload for triggers created within the application
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_SoftTriggerCreatedPayload
      {
        /// <summary>
        /// Pack = 1 puts name directly after this 4-byte id with no padding, and the two byte flags
        /// make the total 4 + pointer size + 2.
        /// </summary>
        public uint trigger;							/**< New ID of trigger */
        public IntPtr name;
        /// <summary>
        /// Byte-sized native booleans: zero is false and any nonzero value is true.
        /// </summary>
        public byte overwritten;					/**< Trigger is overwriting existing one (check save options) */
        public byte currentUser;					/**< Trigger created by Admin or currentUser */
      }




      /*!
      *\struct EVAPI_EventLink
      *\brief Links an event source to an event target
      *
      *Use EvApi_Link_Alloc() to allocate a structure.
      *
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_EventLink
      {
        public uint cb;									/**< Size of structure */
        public uint id;									/**< Notification ID */
        /// <summary>
        /// Spans are 64-bit and start at offset 8, right after cb and id.
        /// </summary>
        public long dsecPreAlarm;						/**< Pre Alarm buffer */
        public long dsecPostAlarm;						/**< Post Alarm buffer */
        public int logEvent;							/**< True if EVAPI should log event to database */
        public EVAPI_EventSource src;					/**< Type if EVAPI_EventSource */
        public uint idSrc;								/**< ID of Soft or TimeTrigger */
        public uint extraSrc;							/**< Extra Source typing , currently unused*/
        /// <summary>
        /// EVAPI_EventTarget is declared later in the file; that is allowed in C#, and its int base
        /// type keeps this field at 4 bytes.
        /// </summary>
        public EVAPI_EventTarget tgt;					/**< Type of EVAPI_EventTarget */
        public uint idTgt;								/**< Target ID (Outputtrigger or CameraID) */
        public uint extraTgt;							/**< Extra Target Typing, currently unused*/
        /// <summary>
        /// 168 separate schedule bytes stand in for one fixed 168-byte array so the struct stays
        /// blittable; 168 equals 7 days times 24 hours. Copy schedule_1 through schedule_168 in
        /// order to get the array, and keep the count at exactly 168 or every later byte in the
        /// layout shifts.
        /// </summary>
        public byte schedule_1, schedule_2, schedule_3, schedule_4, schedule_5, schedule_6, schedule_7, schedule_8,
          schedule_9, schedule_10, schedule_11, schedule_12, schedule_13, schedule_14, schedule_15, schedule_16;
        public byte schedule_17, schedule_18, schedule_19, schedule_20, schedule_21, schedule_22, schedule_23, schedule_24,
          schedule_25, schedule_26, schedule_27, schedule_28, schedule_29, schedule_30, schedule_31, schedule_32;
        public byte schedule_33, schedule_34, schedule_35, schedule_36, schedule_37, schedule_38, schedule_39, schedule_40,
          schedule_41, schedule_42, schedule_43, schedule_44, schedule_45, schedule_46, schedule_47, schedule_48;
        public byte schedule_49, schedule_50, schedule_51, schedule_52, schedule_53, schedule_54, schedule_55, schedule_56,
          schedule_57, schedule_58, schedule_59, schedule_60, schedule_61, schedule_62, schedule_63, schedule_64;
        public byte schedule_65, schedule_66, schedule_67, schedule_68, schedule_69, schedule_70, schedule_71, schedule_72,
          schedule_73, schedule_74, schedule_75, schedule_76, schedule_77, schedule_78, schedule_79, schedule_80;
        public byte schedule_81, schedule_82, schedule_83, schedule_84, schedule_85, schedule_86, schedule_87, schedule_88,
          schedule_89, schedule_90, schedule_91, schedule_92, schedule_93, schedule_94, schedule_95, schedule_96;
        public byte schedule_97, schedule_98, schedule_99, schedule_100, schedule_101, schedule_102, schedule_103, schedule_104,
          schedule_105, schedule_106, schedule_107, schedule_108, schedule_109, schedule_110, schedule_111, schedule_112;
        public byte schedule_113, schedule_114, schedule_115, schedule_116, schedule_117, schedule_118, schedule_119, schedule_120,
          schedule_121, schedule_122, schedule_123, schedule_124, schedule_125, schedule_126, schedule_127, schedule_128;
        public byte schedule_129, schedule_130, schedule_131, schedule_132, schedule_133, schedule_134, schedule_135, schedule_136,
          schedule_137, schedule_138, schedule_139, schedule_140, schedule_141, schedule_142, schedule_143, schedule_144;
        public byte schedule_145, schedule_146, schedule_147, schedule_148, schedule_149, schedule_150, schedule_151, schedule_152,
          schedule_153, schedule_154, schedule_155, schedule_156, schedule_157, schedule_158, schedule_159, schedule_160;
        public byte schedule_161, schedule_162, schedule_163, schedule_164, schedule_165, schedule_166, schedule_167, schedule_168;
      };




      /*! \brief Payload carrying the ID of an event link
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_EventLinkPayload
      {
        public uint id;
      };




      /*! \enum EVAPI_EventTarget
      *\brief Targets of Notification Profiles
      */
      public enum EVAPI_EventTarget
      {
        None,											/**< No target */
        RecordVideo,									/**< Set of cameras to record video */
        RecordAudio,									/**< Set of cameras to record audio */
        OutputTrigger,									/**< IO Board Output binary trigger */
        VideoOutput,									/**< Set of cameras to fullscreen */
        Notify,											/**< Set of notification profiles */
        Export,											/**< Set of exports */
        PtzPreset,										/**< Set of Preset to run */
        Archive,										/**< Start archiving now */
      };



      /*!
      *\struct EVAPI_ExportProfile
      *\brief Defines an export; use EVAPI_Profile_Alloc() to create one
      *
      *Profile Cameras are available from EVAPI_Export_GetCamera() and EVAPI_Export_SetCamera.
      *	\sa EVAPI_Export_Go() to perform an export and EVAPI_Exports_GetDefaultOpticalMedia to get an optical media id
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_ExportProfile
      {
        public uint cb;									/**< Size of structure */
        public uint id;									/**< Export ID */
        public IntPtr name;								/**< Name of export (U8~ format) */
        public long dminBefore;							/**< Select minutes before current position to export */
        public long dminAfter;							/**< Select minutes after current position to export */
        public int burnOpticalMedia;					/**< Take structure and burn to optical media */
        public int exportPsFileOnly;					/**< Export the PS file only */
        public IntPtr path;								/**< Path to write files */
        public IntPtr title;							/**< Title if burning to disc */
        public uint cCamera;							/**< How many cameras selected to export, 0 for optimization */
        public IntPtr cameras;							/**< Array of camera id's */
      };



      /*!\enum EVAPI_YUV
      *\brief YUV data formats
      *Used to convert from one YUV data format to another.
      */
      public enum EVAPI_YUV : int
      {
        /// <summary>
        /// Values 0 to 2 in declaration order; the numbers are what gets passed, so append new
        /// formats rather than insert them.
        /// </summary>
        Yuv420,
        Yv12,
        Nv12
      };




      /*!\enum EVAPI_VideoFormat
      *\brief Video compression formats
      */
      public enum EVAPI_VideoFormat : int
      {
        /// <summary>
        /// None is -1 so that zero can stand for JPEG; a zeroed field therefore reads as JPEG, not
        /// as "no format".
        /// </summary>
        None = -1,
        JPEG = 0,
        MPEG1 = 1,
        MPEG2 = 2,
        H263 = 3,
        MPEG4 = 4,
        H264 = 5,
      };




      /*!
      *\struct EVAPI_SearchResponsePayload
      *\brief Payload returned with a search response
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_SearchResponsePayload
      {
        public uint id;
        /// <summary>
        /// Byte fields between wider ones are not padded under Pack = 1, so tmStart starts at
        /// offset 5.
        /// </summary>
        public byte type;
        public long tmStart;							/**< Start time */
        public long tmEnd;								/**< End time */
        public uint count;
        public byte flags;
        public uint format;
        public uint width;
        public uint height;
        public uint sampleRate;
        public uint samplesPerFrame;
      };



      /*!	\enum EVAPI_ParamType
      *	\brief Type of EVAPI parameter
      */
      //! Type for Async and Callback functions
      public enum EVAPI_ParamType
      {
        Invalid,
        Discover,
        Login,
        Config,
        Status,
        VideoLoss,
        Motion,
        Connected,
        LiveVideo,
        StoredVideo,
        SoftTrigger,
        InputTrigger,
        Display,
        SearchComplete,
        Temperature,
        License,
        DeviceFail,
        StorageAlarm,
        DeviceButton,
        LicensePacket,
        CoreThrottling,
        DeviceFanFail,
        SysMgmt,
        UpdateStatus,
        MetaDataSearch,
        SoftTriggerSearch,
        InputTriggerSearch,
        ArchiveAlarm,
        SensorAlarm,
        SensorChange,
        ArchiveChange,
        ArchiveTaskAlarm,
        LiveAudio,
        SearchResponse,
        StoredAudio,
        LiveSerial,
        SerialKeyword,

        /**< Record age alarm */
        ContentAgeAlarm,
        StoredSerial,
        SoftTriggerCreated,
        BinaryData,
        AuditData,
        TimeTrigger,
        TimeTriggerCreated,
        TimeTriggerUpdated,
        TimeTriggerDeleted,
        SettingsExport,
        /**< Space limit reached */
        SpaceLimitReached,
        StorageAge,
        EventLink,
      };






      /*! \enum EVAPI_tagEVAPI_CoreFlags
      *	\brief flags for Core Initialization
      *
      *	Use these flags with Evapi_Init()
      */
      public enum EVAPI_tagEVAPI_CoreFlags : int
      {
        /*! Use default core options */
        Default = 0x00000000,

        /*! Load all devices, even those defined as off in the setup file. */
        DisabledDevices = 0x00000001,
      };




      /*!	\struct EVAPI_Payload
      *	\brief Signal Data
      *
      *	Structure passed with all event signals.  Contains the source camera, the time the event occured,
      *	The duration of the event (if known), and the type of event.  This version of the API is compatible with the actual
      *	disk format for events.
      *
      *	How to handle durations properly is left as an exercise to the developer.  Webset and libevapi will just pass the data.
      *
      *	\sa EVAPI_ParamType
      */
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct EVAPI_Payload
      {
        /// <summary>
        /// The layout is fixed at 4 + 4 + 2 + 1 + 1 + 4 + 4 + 2 + 5 × 2 = 32 bytes; the five
        /// reserved ushorts fill it out, so they must stay even though they are ignored.
        /// </summary>
        public uint camera;								/**< internal identifier */
        /// <summary>
        /// Only the lower 32 bits of the time arrive here, so a full time cannot be rebuilt from
        /// this field alone.
        /// </summary>
        public int time;								/**< Exact time, lower 32 bits, measured in sec since 1/1/1972 */
        public ushort ms;								/**< Milliseconds */
        /// <summary>
        /// A single byte, so only EVAPI_ParamType values up to 255 fit; cast it back with
        /// (EVAPI_ParamType)type.
        /// </summary>
        public byte type;								/**< Event Type (cast from EVAPI_ParamType) */
        public byte flags;								/**< internal use only */
        public uint trigger;							/**< internal use only */
        /// <summary>
        /// Different unit and starting point from time, so the two fields cannot be subtracted
        /// directly to get a duration.
        /// </summary>
        public int time_end;							/**< Exact end time, lower 32 bits, measured in 1/10000th of a second since 1/1/2001 */
        public ushort ms_end;							/**< Milliseconds for end time, internal use only, don't decode! */
        public ushort reserved2_1;						/**< Reserved.  Should be ignored. */
        public ushort reserved2_2;						/**< Reserved.  Should be ignored. */
        public ushort reserved2_3;						/**< Reserved.  Should be ignored. */
        public ushort reserved2_4;						/**< Reserved.  Should be ignored. */
        public ushort reserved2_5;						/**< Reserved.  Should be ignored. */
      };




      /*! \enum EVAPI_UserPermissions
      *	\brief flags for User Permissions
      *
      *	Use these flags with the EVAPI_User_GetPermissions() and EVAPI_User_SetPermissions().
      */
      public enum EVAPI_UserPermissions : int
      {
        None = 0x00000000,

        /**< Whether the user can view live video from all cameras */
        Live = 0x00000001,

        /**< Whether the user can view a live video group */
        LiveGroups = 0x00000002,

        /**< Whether the user can view live maps */
        LiveMaps = 0x00000004,

        /**< Whether the user can view a live view */
        LiveViews = 0x00000008,

        /**< Whether the user can use the "pop out" to view a segment of video on the replay screen */
        ExacqReplay = 0x00000010,

        /**< Whether the user can PTZ cameras */
        Ptz = 0x00000020,

        /**< Whether the user has permission to use two-way audio */
        TwoWayAudio = 0x00000040,

        /**< Whether the user has permission to use the event monitor */
        EventMonitor = 0x00000080,

        /**< Whether the user can conduct a search */
        Search = 0x00000100,

        /**< Whether the user can conduct a search from a video group */
        SearchGroups = 0x00000200,

        /**< Whether the user can conduct a search from a map */
        SearchMaps = 0x00000400,

        /**< Whether the user can conduct a search from a view */
        SearchViews = 0x00000800,

        /**< Whether a user can search events */
        SearchEvents = 0x00001000,

        /**< Whether a user can save a video image */
        SaveImage = 0x00002000,

        /**< Whether a user can print a video image */
        PrintImage = 0x00004000,

        /**< Whether a user can burn video to a DVD/CD */
        BurnDisc = 0x00008000,

        /**< Whether a user can use the export feature */
        Export = 0x00010000,

        /**< Whether a user can access the scene change analytic and similar search in the search viewer */
        SmartSearch = 0x00020000
      };
      #pragma warning restore 1591
    }
  }
}
