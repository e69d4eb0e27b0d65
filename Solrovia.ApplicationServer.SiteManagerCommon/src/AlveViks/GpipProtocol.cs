/*
 * Holds the per-protocol settings objects that are edited in a Windows Forms property grid and
 * written out as name/value rows. GpipProtocol is the serializable base, and each subclass exposes
 * attributed properties that give display text, category, order and converter. Each subclass also
 * implements GetPropertiesToSave, which writes "__ClassName" first and then one row per setting
 * into a DataTable through AlveVik.AddPropertyValue. TimeSpan settings are written as Ticks.
 * GpipTypeProtocolConverter makes any protocol object an expandable grid node with blank summary
 * text and sorted child properties. GpipHeartbeatTimeConverter parses and normalizes heartbeat
 * text for GpipContactId and reports problems through the object's DisplayProvider.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Diagnostics;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Base of all protocol settings. The class-level TypeConverter is inherited by every subclass,
    /// so each one appears in the grid as an expandable node handled by GpipTypeProtocolConverter.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(GpipTypeProtocolConverter))]
    public abstract class GpipProtocol
    {
        /// <summary>
        /// Because of NonSerialized, this field is left out by serialization and is null on a
        /// deserialized object until a provider is assigned again. That is why
        /// GpipTypeProtocolConverter checks for null before reporting through it.
        /// </summary>
        [NonSerialized]
        private IDisplayError displayProvider;

        /// <summary>
        /// Browsable(false) keeps the error sink out of the property grid, so only protocol
        /// settings show up as rows.
        /// </summary>
        [Browsable( false )]
        public IDisplayError DisplayProvider
        {
            get
            {
                return displayProvider;
            }
            set
            {
                displayProvider = value;
            }
        }

        /// <summary>
        /// Implementations append rows for their own settings to propertiesToFill under
        /// propertyPath. Every subclass shown writes a "__ClassName" row holding its full type name
        /// before its setting rows, and uses the literal property names as keys.
        /// </summary>
        public abstract void GetPropertiesToSave( string propertyPath, DataTable propertiesToFill );
    }

    /// <summary>
    /// Holds a logon name and a password index. The constructor sets PasswordIndex to 1, while
    /// LogOnName starts as null.
    /// </summary>
    [Serializable]
    [SuppressMessage( "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Onsafe" )]
    public class GpipOnsafe : GpipProtocol
    {
        /// <summary>
        /// The setter stores any string, including null or empty, with no checks. Display name,
        /// category and description are taken from the resource keys given in the attributes.
        /// </summary>
        [LocDisplayName("Gpip_Display_LogOnName")]
        [RtuConfigurationBlock("RN29")]
        [LocCategory("Gpip_Category_AdditionalIPSettings", 1)]
        [PropertyOrder( 2 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_LogOnName")]
        public string LogOnName
        {
            get { return logOnName; }
            set { logOnName = value; }
        }

        /// <summary>
        /// Applies defaults at construction, so a new instance has PasswordIndex 1 rather than 0.
        /// </summary>
        public GpipOnsafe()
        {
            DefaultSetting();
        }

        /// <summary>
        /// Grid editing goes through PasswordIndexTypeConverter, but the setter itself accepts any
        /// int when the property is assigned in code.
        /// </summary>
        [LocDisplayName("Gpip_Display_PasswordIndex")]
        [RtuConfigurationBlock("RN29")]
        [LocCategory("Gpip_Category_AdditionalIPSettings", 3)]
        [PropertyOrder( 2 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_PasswordIndex")]
        [TypeConverter(typeof(PasswordIndexTypeConverter))]
        public int PasswordIndex
        {
            get { return passwordIndex; }
            set { passwordIndex = value; }
        }

        #region Override methods

        /// <summary>
        /// Writes three rows in a fixed order: class name, LogOnName, then PasswordIndex. The
        /// values are passed as they are, so a null LogOnName is handed to AddPropertyValue as
        /// null.
        /// </summary>
        public override void GetPropertiesToSave( string propertyPath, DataTable propertiesToFill )
        {
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "__ClassName", GetType().FullName );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "LogOnName", LogOnName );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "PasswordIndex", PasswordIndex );
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Public and safe to call again later. It resets only passwordIndex to 1, so after
        /// LogOnName = "a" a later call leaves "a" in place.
        /// </summary>
        public void DefaultSetting()
        {
            passwordIndex = 1;
        }

        #endregion

        #region Variables

        private string logOnName;
        private int passwordIndex;

        #endregion
    }

    /// <summary>
    /// Holds a local device number and a supervised time. It has no constructor defaults, so a new
    /// instance starts with LocalDeviceNumber 0 and SupervisedTime TimeSpan.Zero.
    /// </summary>
    [Serializable]
    public class GpipInovonics : GpipProtocol
    {
        /// <summary>
        /// The setter stores any int, including negatives and values above MaxLocalDeviceNumber,
        /// with no checks.
        /// </summary>
        [LocDisplayName("Gpip_Display_LocalDeviceNumber")]
        [RtuConfigurationBlock("RN29")]
        [LocCategory("Gpip_Category_AdditionalIPSettings", 1)]
        [PropertyOrder( 2 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_LocalDeviceNumber")]
        public int LocalDeviceNumber
        {
            get { return localDeviceNumber; }
            set { localDeviceNumber = value; }
        }

        /// <summary>
        /// Edited in the grid through HourMinConverter. The setter accepts any TimeSpan.
        /// </summary>
        [LocDisplayName("Gpip_Display_SupervisedTime")]
        [RtuConfigurationBlock("RN29")]
        [LocCategory("Gpip_Category_AdditionalIPSettings", 1)]
        [PropertyOrder( 2 )]
        [MainProperty( true )]
        [TypeConverter(typeof(HourMinConverter))]
        [LocDescription("Gpip_Description_SupervisedTime")]
        public TimeSpan SupervisedTime
        {
            get { return supervisedTime; }
            set { supervisedTime = value; }
        }

        #region Override methods

        /// <summary>
        /// SupervisedTime is saved as its Ticks count (a long, 100 ns per tick). For example, one
        /// hour is written as 36,000,000,000.
        /// </summary>
        public override void GetPropertiesToSave( string propertyPath, DataTable propertiesToFill )
        {
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "__ClassName", GetType().FullName );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "LocalDeviceNumber", LocalDeviceNumber );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "SupervisedTime", SupervisedTime.Ticks );
        }

        #endregion

        #region Variables

        private int localDeviceNumber;
        private TimeSpan supervisedTime;
        /// <summary>
        /// A fixed limit of 9999 kept with this class's settings.
        /// </summary>
        private const int MaxLocalDeviceNumber = 9999;

        #endregion
    }

    /// <summary>
    /// Has the same properties and save layout as GpipOnsafe but no constructor. PasswordIndex
    /// therefore starts at 0 and is edited through PasswordZeroIndexTypeConverter instead of
    /// PasswordIndexTypeConverter.
    /// </summary>
    [Serializable]
    public class GpipSeriesLock : GpipProtocol
    {
        [LocDisplayName("Gpip_Display_LogOnName")]
        [RtuConfigurationBlock("RN29")]
        [LocCategory("Gpip_Category_AdditionalIPSettings", 1)]
        [PropertyOrder( 2 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_LogOnName")]
        public string LogOnName
        {
            get { return logOnName; }
            set { logOnName = value; }
        }

        /// <summary>
        /// Both properties here use category order 1, where GpipOnsafe uses 3 for PasswordIndex.
        /// </summary>
        [LocDisplayName("Gpip_Display_PasswordIndex")]
        [RtuConfigurationBlock("RN29")]
        [LocCategory("Gpip_Category_AdditionalIPSettings", 1)]
        [PropertyOrder( 2 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_PasswordIndex")]
        [TypeConverter(typeof(PasswordZeroIndexTypeConverter))]
        public int PasswordIndex
        {
            get { return passwordIndex; }
            set { passwordIndex = value; }
        }

        #region Override methods

        /// <summary>
        /// Writes the same three rows in the same order as GpipOnsafe, so the two types are told
        /// apart only by the "__ClassName" row.
        /// </summary>
        public override void GetPropertiesToSave( string propertyPath, DataTable propertiesToFill )
        {
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "__ClassName", GetType().FullName );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "LogOnName", LogOnName );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "PasswordIndex", PasswordIndex );
        }

        #endregion

        #region Variables

        private string logOnName;
        private int passwordIndex;

        #endregion
    }

    /// <summary>
    /// Holds the IP-based settings edited in the grid. Its HeatBeatTime goes through
    /// GpipHeartbeatTimeConverter, which also writes the normalized value back into this object
    /// while formatting it.
    /// </summary>
    [Serializable]
    public class GpipContactId : GpipProtocol
    {
        #region properties

        [LocDisplayName("Gpip_Display_SecondIPAddress")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 1 )]
        [MainProperty( true )]
        [TypeConverter(typeof(IPStringAddressConverter))]
        [LocDescription("Gpip_Description_IPAddress")]
        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        /// <summary>
        /// Shown through SolroviaResourceEnumConverter. A new instance holds the enum value 0,
        /// because DefaultSetting does not set it.
        /// </summary>
        [LocDisplayName("Gpip_Display_EncryptedType")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 2 )]
        [MainProperty( true )]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("Gpip_Description_EncryptedType")]
        public GpipContactIdEncryptedType EncryptedType
        {
            get { return encryptedType; }
            set { encryptedType = value; }
        }

        [LocDisplayName("Gpip_Display_MacAddress")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 3 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_MacAddress")]
        public bool MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

        [LocDisplayName("Gpip_Display_Timestamp")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 4 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_Timestamp")]
        public bool Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        [LocDisplayName("Gpip_Display_AlarmQueue")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 5 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_AlarmQueue")]
        public bool AlarmQueue
        {
            get { return alarmQueue; }
            set { alarmQueue = value; }
        }

        [LocDisplayName("Gpip_Display_PasswordIndex")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 6 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_PasswordIndex")]
        [TypeConverter(typeof(PasswordIndexTypeConverter))]
        public int PasswordIndex
        {
            get { return passwordIndex; }
            set { passwordIndex = value; }
        }

        /// <summary>
        /// Whenever the grid formats this value as text, GpipHeartbeatTimeConverter.ConvertTo may
        /// round it and assign the rounded value back here. Reading the property after display can
        /// therefore give a different value than was set.
        /// </summary>
        [LocDisplayName("Gpip_Display_HeatBeatTime")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 7 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_HeatBeatTime")]
        [TypeConverter(typeof(GpipHeartbeatTimeConverter))]
        public TimeSpan HeatBeatTime
        {
            get { return heatBeatTime; }
            set { heatBeatTime = value; }
        }
        #endregion

        #region Variables

        private string ipAddress;
        private GpipContactIdEncryptedType encryptedType;
        private bool macAddress;
        private bool timestamp;
        private bool alarmQueue;
        private int passwordIndex;
        private TimeSpan heatBeatTime;

        #endregion

        #region Constructor

        /// <summary>
        /// Applies the IP and password defaults at construction. The three flags start false and
        /// HeatBeatTime starts at TimeSpan.Zero.
        /// </summary>
        public GpipContactId()
        {
            DefaultSetting();
        }

        #endregion

        #region Override methods

        /// <summary>
        /// The row order differs from the grid's PropertyOrder (PasswordIndex is written second
        /// here). EncryptedType is passed as the enum value and HeatBeatTime as its Ticks.
        /// </summary>
        public override void GetPropertiesToSave( string propertyPath, DataTable propertiesToFill )
        {
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "__ClassName", GetType().FullName );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "IPAddress", IPAddress );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "PasswordIndex", PasswordIndex );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "EncryptedType", EncryptedType );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "MacAddress", MacAddress );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "Timestamp", Timestamp );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "AlarmQueue", AlarmQueue );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "HeatBeatTime", HeatBeatTime.Ticks );
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Goes through the property setters rather than the fields. HeatBeatTime stays zero, which
        /// the heartbeat converter later shows as "00:00:00": 10:35 minus zero is 635 s, a multiple
        /// of 5, so no rounding is applied.
        /// </summary>
        public void DefaultSetting()
        {
            IPAddress = "0.0.0.0";
            PasswordIndex = 1;
        }

        #endregion

    }

    /// <summary>
    /// Holds a logical device number, a poll time and a fetcher endpoint. All of them are plain
    /// stored values with no setter checks.
    /// </summary>
    [Serializable]
    public class GpipEyeLock : GpipProtocol
    {
        #region properties

        [LocDisplayName("Gpip_Display_LogicalDeviceNumber")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 1 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_LogicalDeviceNumber")]
        public int LogicalDeviceNumber
        {
            get { return logicalDeviceNumber; }
            set { logicalDeviceNumber = value; }
        }

        /// <summary>
        /// Edited through HourMinConverter. It defaults to TimeSpan.Zero because DefaultSetting
        /// does not set it.
        /// </summary>
        [LocDisplayName("Gpip_Display_PollTime")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 2 )]
        [MainProperty( true )]
        [TypeConverter(typeof(HourMinConverter))]
        [LocDescription("Gpip_Description_PollTime")]
        public TimeSpan PollTime
        {
            get { return pollTime; }
            set { pollTime = value; }
        }

        [LocDisplayName("Gpip_Display_FetcherServiceIP")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 3 )]
        [MainProperty( true )]
        [TypeConverter(typeof(IPStringAddressConverter))]
        [LocDescription("Gpip_Description_FetcherServiceIP")]
        public string FetcherServiceIP
        {
            get { return fetcherServiceIP; }
            set { fetcherServiceIP = value; }
        }

        /// <summary>
        /// Any int is accepted. It stays 0 unless set, because DefaultSetting does not assign it.
        /// </summary>
        [LocDisplayName("Gpip_Display_FetcherPort")]
        [RtuConfigurationBlock("RN29")]
        [PropertyOrder( 4 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_FetcherPort")]
        public int FetcherPort
        {
            get { return fetcherPort; }
            set { fetcherPort = value; }
        }

        #endregion

        #region Variables

        private int logicalDeviceNumber;
        private TimeSpan pollTime;
        private string fetcherServiceIP;
        private int fetcherPort;

        #endregion

        #region Constructor

        public GpipEyeLock()
        {
            DefaultSetting();
        }

        #endregion

        #region Override methods

        /// <summary>
        /// PollTime is written as Ticks, the same way as the other TimeSpan settings in this file.
        /// The other values are passed as they are.
        /// </summary>
        public override void GetPropertiesToSave( string propertyPath, DataTable propertiesToFill )
        {
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "__ClassName", GetType().FullName );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "LogicalDeviceNumber", LogicalDeviceNumber );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "PollTime", PollTime.Ticks );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "FetcherServiceIP", FetcherServiceIP );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "FetcherPort", FetcherPort );
        }

        #endregion

        #region Private methods

        public void DefaultSetting()
        {
            logicalDeviceNumber = 1;
            fetcherServiceIP = "0.0.0.0";
        }

        #endregion

    }

    /// <summary>
    /// Holds a single setting, PasswordIndex. The constructor sets it to 1.
    /// </summary>
    [Serializable]
    public class GpipSpiderLock : GpipProtocol
    {
        #region properties

        [LocDisplayName("Gpip_Display_PasswordIndex")]
        [RtuConfigurationBlock("RN29")]
        [LocCategory("Gpip_Category_AdditionalIPSettings", 3)]
        [PropertyOrder( 1 )]
        [MainProperty( true )]
        [LocDescription("Gpip_Description_PasswordIndex")]
        [TypeConverter(typeof(PasswordIndexTypeConverter))]
        public int PasswordIndex
        {
            get { return passwordIndex; }
            set { passwordIndex = value; }
        }

        #endregion

        #region Variables

        private int passwordIndex;

        #endregion

        #region Constructor

        public GpipSpiderLock()
        {
            DefaultSetting();
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Writes the class-name row followed by a single PasswordIndex row.
        /// </summary>
        public override void GetPropertiesToSave( string propertyPath, DataTable propertiesToFill )
        {
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "__ClassName", GetType().FullName );
            AlveVik.AddPropertyValue( propertiesToFill, propertyPath, "PasswordIndex", PasswordIndex );
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Public and safe to call again later. It puts PasswordIndex back to 1.
        /// </summary>
        public void DefaultSetting()
        {
            passwordIndex = 1;
        }

        #endregion

    }

    /// <summary>
    /// A TimeSpan converter for heartbeat text in "hh:mm:ss" form. ConvertFrom parses the three
    /// fields and falls back to 12:00:00 when parsing fails. ConvertTo snaps the value to the
    /// allowed steps, warns through DisplayProvider, and writes the snapped value back to the
    /// GpipContactId being edited.
    /// </summary>
    public class GpipHeartbeatTimeConverter : TimeSpanConverter
    {
        #region variable

        /// <summary>
        /// Re-entry guard. While the invalid-format message is being shown, further ConvertFrom
        /// failures skip showing it again.
        /// </summary>
        private bool ignoreConvertRequest;

        #endregion

        #region Override methods

        /// <summary>
        /// Accepts string input directly, because ConvertFrom parses strings itself. All other
        /// source types are answered by TimeSpanConverter.
        /// </summary>
        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
        {
            bool resultValue = false;
            try
            {
                if ( sourceType == typeof( string ) )
                {
                    resultValue = true;
                }
                else
                {
                    resultValue = base.CanConvertFrom( context, sourceType );
                }
            }
            catch ( Exception ex )
            {
                ( (IPropertyObject)context.Instance ).DisplayProvider.DisplayError( ex );
            }
            return resultValue;
        }

        /// <summary>
        /// Reports true for TimeSpan and defers every other destination type to the base converter.
        /// </summary>
        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
        {
            bool resultValue = false;
            try
            {
                if ( destinationType == typeof( TimeSpan ) )
                {
                    resultValue = true;
                }
                else
                {
                    resultValue = base.CanConvertTo( context, destinationType );
                }
            }
            catch ( Exception ex )
            {
                ( (IPropertyObject)context.Instance ).DisplayProvider.DisplayError( ex );
            }
            return resultValue;
        }

        /// <summary>
        /// Parses "h:m:s" text by splitting on ':' and constructing a TimeSpan. Any failure ends up
        /// as 12:00:00, so this method never returns null.
        /// </summary>
        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
        {
            object resultValue = null;
            try
            {
                string str = value as string;
                if ( str != null )
                {
                    // The string is split once for each field, and at least three parts are
                    // needed. "01:30" throws an index error and falls to the catch, and parts
                    // after the third are ignored. TimeSpan accepts out-of-range fields, so
                    // "00:75:00" becomes 1:15:00.
                    int hour = int.Parse( str.Split( new char[] { ':' } )[0], culture );
                    int min = int.Parse( str.Split( new char[] { ':' } )[1], culture );
                    int sec = int.Parse( str.Split( new char[] { ':' } )[2], culture );
                    resultValue = new TimeSpan( hour, min, sec );
                }
                else
                {
                    resultValue = base.ConvertFrom( context, culture, value );
                }
            }
            catch ( Exception )
            {
                // The flag is set before the message is shown and cleared after it, so a
                // conversion that fails during the DisplayInfo call does not show a second
                // message.
                if ( !ignoreConvertRequest )
                {
                    ignoreConvertRequest = true;
                    ( (GpipProtocol)context.Instance ).DisplayProvider.DisplayInfo( "Invalid_Format_HourMinuteSecond", "MessageBoxInfoCaption" );
                    ignoreConvertRequest = false;
                }
            }
            // Reached after a parse failure, and also when the base converter returns null. In
            // both cases the heartbeat falls back to 12 hours.
            if ( resultValue == null )
            {
                resultValue = new TimeSpan( 12, 0, 0 );

            }
            return resultValue;
        }

        /// <summary>
        /// Snaps the heartbeat to the allowed grid and formats it as "hh:mm:ss". Up to 10:35 it
        /// keeps 5-second steps counted back from 10:35, and between 10:35 and 15:00 it is forced
        /// to 10:35. From 15:00 upward it keeps 15-minute steps counted from 15:00.
        /// </summary>
        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
        {
            string resultValue = string.Empty;
            // The two boundaries used by the snapping rules below: 10 min 35 s and 15 min.
            TimeSpan minTimeSpan = new TimeSpan( 0, 10, 35 );
            TimeSpan fifteenMinTimeSpan = new TimeSpan( 0, 15, 0 );

            TimeSpan heatBeatTimeSpan = (TimeSpan)value;

            try
            {
                if ( destinationType == typeof( string ) && value is TimeSpan )
                {
                    // Check if the value less than 10:35 then round it to 5 
                    // seconds significant digit. Else if value is greater than 
                    // 15 min then round it to 15 min significant digit
                    if ( heatBeatTimeSpan <= minTimeSpan )
                    {
                        // The gap to 10:35 is measured in seconds, and the value is moved down so
                        // that the gap becomes a multiple of 5. Example: 10:02 gives a gap of 33,
                        // 33 % 5 = 3, and 5 - 3 = 2 is subtracted, giving 10:00 (a gap of 35).
                        int totalSec = (int)minTimeSpan.Subtract( heatBeatTimeSpan ).TotalSeconds;
                        if ( totalSec % 5 != 0 )
                        {
                            heatBeatTimeSpan = heatBeatTimeSpan.Subtract( new TimeSpan( 0, 0, 5 - ( totalSec % 5 ) ) );
                            ( (GpipProtocol)context.Instance ).DisplayProvider.DisplayGeneratedInfo( "Heart Beat Time should be 5 seconds interval if value is less than 10:35", "Warnings" );
                        }
                    }
                    else if ( heatBeatTimeSpan > minTimeSpan )
                    {
                        // Any value strictly between 10:35 and 15:00 is replaced by 10:35. For
                        // example, 12:00 is shown and stored as 00:10:35.
                        if ( heatBeatTimeSpan < fifteenMinTimeSpan )
                        {
                            heatBeatTimeSpan = minTimeSpan;
                            ( (GpipProtocol)context.Instance ).DisplayProvider.DisplayGeneratedInfo( "Heart Beat Time is invalided if value is between 15 minutes and 10:35 minutes", "Warnings" );
                        }
                        else
                        {
                            // The seconds above 15:00 are rounded down to a multiple of 900.
                            // Example: 40:00 is 1500 s over 15:00, 1500 % 900 = 600, and
                            // subtracting 600 s gives 30:00. Exactly 15:00 leaves 0 and stays
                            // unchanged.
                            int totalSec = (int)heatBeatTimeSpan.Subtract( fifteenMinTimeSpan ).TotalSeconds;
                            if ( totalSec % 900 != 0 )
                            {
                                heatBeatTimeSpan = heatBeatTimeSpan.Subtract( new TimeSpan( 0, 0, ( totalSec % 900 ) ) );
                                ( (GpipProtocol)context.Instance ).DisplayProvider.DisplayGeneratedInfo( "Heart Beat Time should be 15 minutes interval if value is greater than 15 minutes", "Warnings" );
                            }
                        }
                    }
                    // Builds zero-padded "hh:mm:ss" text with the invariant culture. After the
                    // text is built, the snapped span is assigned back to the GpipContactId being
                    // edited, so the stored value matches what the grid shows.
                    StringBuilder buffer = new StringBuilder();
                    // The hours come from TotalHours truncated to int, so days fold into the
                    // hours. For example, 1 day 1 hour prints "25", and 1:05:00 prints "01".
                    buffer.Append( (int)heatBeatTimeSpan.TotalHours <= 9 ? "0" + ( (int)heatBeatTimeSpan.TotalHours ).ToString( System.Globalization.CultureInfo.InvariantCulture ) : ( (int)heatBeatTimeSpan.TotalHours ).ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                    buffer.Append( ":" );
                    buffer.Append( heatBeatTimeSpan.Minutes > 9 ? heatBeatTimeSpan.Minutes.ToString( System.Globalization.CultureInfo.InvariantCulture ) : "0" + heatBeatTimeSpan.Minutes.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                    buffer.Append( ":" );
                    buffer.Append( heatBeatTimeSpan.Seconds > 9 ? heatBeatTimeSpan.Seconds.ToString( System.Globalization.CultureInfo.InvariantCulture ) : "0" + heatBeatTimeSpan.Seconds.ToString( System.Globalization.CultureInfo.InvariantCulture ) );

                    ( (GpipContactId)context.Instance ).HeatBeatTime = heatBeatTimeSpan;
                    resultValue = buffer.ToString();
                }
                else
                {
                    // For destination types other than string, or values that are not a TimeSpan,
                    // the base converter's result is cast to string.
                    resultValue = (string)base.ConvertTo( context, culture, value, destinationType );
                }
            }
            catch ( Exception ex )
            {
                ( (GpipProtocol)context.Instance ).DisplayProvider.DisplayError( ex );
                // On error, returns the property's current value through the descriptor instead of
                // a formatted string.
                return context.PropertyDescriptor.GetValue( context.Instance );
            }
            return resultValue;
        }

        #endregion
    }

    /// <summary>
    /// Makes GpipProtocol values expandable in the grid. It shows an empty summary, does not accept
    /// string input for the whole object, and sorts child properties with PropertySorter. Every
    /// failure is reported through the instance's DisplayProvider, but only when both the context
    /// and the provider are non-null.
    /// </summary>
    public class GpipTypeProtocolConverter : ExpandableObjectConverter
    {
        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
        {
            bool returnValue = false;
            try
            {
                // Declares conversion to GpipProtocol itself as supported. All other targets are
                // answered by ExpandableObjectConverter.
                if ( destinationType == typeof( GpipProtocol ) )
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo( context, destinationType );
                }
            }
            catch ( Exception ex )
            {
                // A null context, a non-protocol instance or a missing provider means the error is
                // dropped silently, and the default false is returned.
                if ( context != null )
                {
                    GpipProtocol ptoObj = context.Instance as GpipProtocol;
                    if ( ptoObj != null && ptoObj.DisplayProvider != null )
                        ptoObj.DisplayProvider.DisplayError( ex );
                }
            }
            return returnValue;
        }

        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
        {
            string returnValue = string.Empty;
            try
            {
                GpipProtocol protocol = value as GpipProtocol;
                // A protocol shown as string gives "", so the parent row has no summary text and
                // only its expanded children carry values.
                if ( destinationType == typeof( string ) && protocol != null )
                {
                    returnValue = "";
                }
                else
                {
                    returnValue = (string)base.ConvertTo( context, culture, value, destinationType );
                }
            }
            catch ( Exception ex )
            {
                if ( context != null )
                {
                    GpipProtocol ptoObj = context.Instance as GpipProtocol;
                    if ( ptoObj != null && ptoObj.DisplayProvider != null )
                        ptoObj.DisplayProvider.DisplayError( ex );
                }
            }
            return returnValue;
        }

        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
        {
            bool returnValue = false;
            try
            {
                // Strings are explicitly refused, so the object as a whole cannot be typed in as
                // text.
                if ( sourceType == typeof( string ) )
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = base.CanConvertFrom( context, sourceType );
                }
            }
            catch ( Exception ex )
            {
                if ( context != null )
                {
                    GpipProtocol ptoObj = context.Instance as GpipProtocol;
                    if ( ptoObj != null && ptoObj.DisplayProvider != null )
                        ptoObj.DisplayProvider.DisplayError( ex );
                }
            }
            return returnValue;
        }

        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
        {
            object returnValue = null;
            try
            {
                // Strings return null here without calling the base converter. Other values go to
                // ExpandableObjectConverter.ConvertFrom.
                string str = value as string;
                if ( str == null )
                {
                    returnValue = base.ConvertFrom( context, culture, value );
                }
            }
            catch ( Exception ex )
            {
                if ( context != null )
                {
                    GpipProtocol ptoObj = context.Instance as GpipProtocol;
                    if ( ptoObj != null && ptoObj.DisplayProvider != null )
                        ptoObj.DisplayProvider.DisplayError( ex );
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Always true, so the grid asks GetProperties for child rows.
        /// </summary>
        public override bool GetPropertiesSupported( ITypeDescriptorContext context )
        {
            bool returnResult = true;
            return returnResult;
        }

        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
        {
            PropertyDescriptorCollection properties = null;
            try
            {
                // Child descriptors and their order come from PropertySorter. If it throws, the
                // error is reported and null is returned.
                PropertySorter sorter = new PropertySorter();
                properties = sorter.GetProperties( context, value, attributes );
            }
            catch ( Exception ex )
            {
                if ( context != null )
                {
                    GpipProtocol ptoObj = context.Instance as GpipProtocol;
                    if ( ptoObj != null && ptoObj.DisplayProvider != null )
                        ptoObj.DisplayProvider.DisplayError( ex );
                }
            }
            return properties;
        }
    }
}
