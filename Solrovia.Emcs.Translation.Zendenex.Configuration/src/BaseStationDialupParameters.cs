/*
 * Reads and writes a fixed 98-byte base station dial-up block through the offset and mask
 * accessors of ObjectBase. Phone, pre-dial and post-dial strings are stored as packed BCD nibbles.
 * Each phone number is gated by its own enable byte. Five flags share byte 84 and the dial-up
 * schedule shares byte 93, each told apart by a bit mask. Two 16-bit timers are split into low and
 * high bytes. The port priority given at construction decides how the heartbeat wait time is
 * encoded.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public sealed class BaseStationDialupParameters : ObjectBase
    {
        /// <summary>
        /// Each phone number field is 9 bytes of two BCD nibbles, so up to 18 characters. With its
        /// enable byte in front, each phone slot spans 10 bytes: enable at 0, digits at 1 to 9,
        /// next enable at 10.
        /// </summary>
        public const Int32 PhoneNumberSize = 9;
        /// <summary>
        /// Pre-dial and post-dial strings take 4 bytes each, up to 8 characters, packed back to
        /// back from offset 60 to 83.
        /// </summary>
        public const Int32 PreDialSize = 4;
        public const Int32 PostDialSize = 4;

        /// <summary>
        /// Only WaitingTimeForNewHeartbeat reads this; it decides whether the heartbeat byte uses
        /// the scaled encoding.
        /// </summary>
        private readonly PortPriority priortiy;

        /// <summary>
        /// Allocates a zero-filled 98-byte block covering offsets 0 to 97, the last being the
        /// tertiary timer high byte.
        /// </summary>
        public BaseStationDialupParameters(PortPriority priority) : this(priority, new Byte[98])
        {
        }

        public BaseStationDialupParameters(PortPriority priority, Byte[] configurationData) : base(ConfigurationType.BaseStationParameters, 0, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            if (configurationData.Length != 98)
                throw new ArgumentOutOfRangeException("configurationData", 98.ToString() + " bytes are expected");
            priortiy = priority;
        }

        /// <summary>
        /// Byte offsets into the block. Names that share a value (84 and 93) are separate bit
        /// fields of one byte, told apart by the matching FieldMasks entry.
        /// </summary>
        enum FieldIndicies
        {
            EnableCommunicationPhone1 = 0,

            CommunicationNumber1 = 1,

            EnableAlarmPhone1 = 10,
            AlarmNumber1 = 11,

            EnableCommunicationPhone2 = 20,
            CommunicationNumber2 = 21,

            EnableAlarmPhone2 = 30,
            AlarmNumber2 = 31,

            EnableDisasterPhone1 = 40,
            DisasterNumber1 = 41,

            EnableDisasterPhone2 = 50,
            DisasterNumber2 = 51,

            PreDialNumber1 = 60,
            PostDialNumber1 = 64,

            PreDialNumber2 = 68,
            PostDialNumber2 = 72,

            PreDialDisaster = 76,
            PostDialDisaster = 80,

            DialToneTestMidnight = 84,
            AlarmReportsCapableSiaReceiver = 84,
            ApplyMessageFilters = 84,
            CreateIndependentAlarmsQueue = 84,
            CreateIndependentAccessControlQueue = 84,

            ContactSleepTime = 85,
            ContactSleepWindow= 86,
            ContactResponseTime = 87,
            ContactRetry = 88,
            WaitingTimeBetweenContacts = 89,

            ResponseTime = 90,
            Retry = 91,
            WaitingTimeForNewHeartbeat = 92,

            DialupType = 93,
            DialupTime = 93,
            DialupRandomTime = 93,
            DialupFixedTime = 93,

            SecondaryActivateTimerLowByte = 94,
            SecondaryActivateTimerHighByte = 95,
            
            TertiaryActivateTimerLowByte = 96,
            TertiaryActivateTimerHighByte = 97
        };

        /// <summary>
        /// Byte 84 holds five independent single-bit flags. Byte 93 is read two ways: with bit 0x80
        /// (DialupFixedTime) clear, its low seven bits are a DialupType; with it set, bits 0x3F
        /// count half hours and 0x40 is the random flag.
        /// </summary>
        enum FieldMasks
        {
            DialToneTestMidnight = 0x01,
            AlarmReportsCapableSiaReceiver = 0x02,
            ApplyMessageFilters = 0x04,
            CreateIndependentAlarmsQueue = 0x08,
            CreateIndependentAccessControlQueue = 0x10,

            DialupType = 0x7F,
            DialupTime = 0x3F,
            DialupRandomTime = 0x40,
            DialupFixedTime = 0x80,
        }

        /// <summary>
        /// These helpers only cast the enum to the Int32 offset, and the mask to the byte, that the
        /// ObjectBase accessors take.
        /// </summary>
        private byte getField(FieldIndicies index)
        {
            return base.GetField((Int32)index);
        }

        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return base.GetField((Int32)index, (Byte)mask);
        }

        private Boolean getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return base.GetBooleanField((Int32)index, (Byte)mask);
        }

        /// <summary>
        /// Decodes packed BCD from textSize bytes starting at offset, upper nibble before lower.
        /// 0xA becomes ',', 0xB becomes '+', 0xF ends the text, and any other value is written as
        /// its decimal number. For example, bytes 0x12, 0x3F give "123": the first byte adds "12",
        /// then the second adds "3" and its 0xF lower nibble stops the loop.
        /// </summary>
        private String getBcdField(FieldIndicies offset, Int32 textSize)
        {
            StringBuilder result = new StringBuilder();

            Int32 i = 0;
            // A do-while, so at least one byte is read even when textSize is zero.
            do
            {
                Byte data = base.GetMessageByte((Int32)offset + i);
                Byte upper = BytePacker.GetUpperNibble(data);
                Byte lower = BytePacker.GetLowerNibble(data);

                // An 0xF upper nibble adds nothing, and its lower nibble is not examined.
                if (upper != 0x0f)
                {
                    if (upper == 0x0a)
                    {
                        result.Append(',');
                    }
                    else if (upper == 0x0b)
                    {
                        result.Append('+');
                    }
                    else
                    {
                        result.Append(upper.ToString(CultureInfo.InvariantCulture));
                    }

                    if (lower != 0x0f)
                    {
                        if (lower == 0x0a)
                        {
                            result.Append(',');
                        }
                        else if (lower == 0x0b)
                        {
                            result.Append('+');
                        }
                        else
                        {
                            result.Append(lower.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }

                // Stops at the first terminator nibble. A value filling all 2 * textSize nibbles
                // has none, so the loop then ends on the byte count instead.
                if (upper == 0x0f || lower == 0x0f)
                    break;
            }
            while (++i < textSize);

            return result.ToString();
        }


        private void setField(FieldIndicies index, byte value)
        {
            base.SetField((Int32)index, value);
        }

        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            base.SetField((Int32)index, value, (byte)mask);
        }

        private void setBoolField(FieldIndicies index, Boolean value, FieldMasks mask)
        {
            base.SetBooleanField((Int32)index, value, (byte)mask);
        }

        /// <summary>
        /// Encodes value into textSize bytes as the reverse of getBcdField. '*' or ',' become 0xA,
        /// 'W', 'w' or '+' become 0xB, and any other character is parsed by Convert.ToByte, so a
        /// non-digit throws. "12,3" is stored as 0x12, 0xA3, then 0xFF in every remaining byte. '*'
        /// and 'w' read back as ',' and '+'.
        /// </summary>
        private void setBcdField(FieldIndicies offset, String value, Int32 textSize)
        {
            // The length check runs before anything is written, so a too-long value leaves the
            // stored bytes unchanged.
            if (value.Length > textSize * 2)
                throw new ArgumentOutOfRangeException("value", (textSize * 2).ToString(CultureInfo.InvariantCulture) + " characters at most are expected");

            // Fills the whole field with 0xFF first. Every unused nibble, including the low nibble
            // after an odd-length value, is then a 0xF terminator for getBcdField: "123" becomes
            // 0x12, 0x3F.
            for (Int32 i = 0; i < textSize; i++)
                setField(offset + i, (byte)0xff);

            for (Int32 i = 0; i < value.Length; i++)
            {
                // Reads the current byte back, so writing one nibble keeps the other nibble set by
                // the previous character.
                Byte data = getField(offset + (i / 2));
                if (i % 2 == 0)
                {
                    switch (value[i])
                    {
                        case '*':
                        case ',': data = BytePacker.SetUpperNibble(data, (byte)0x0a); break;

                        case 'W':
                        case 'w':
                        case '+': data = BytePacker.SetUpperNibble(data, (byte)0x0b); break;

                        default: data = BytePacker.SetUpperNibble(data, Convert.ToByte(value[i].ToString(), CultureInfo.InvariantCulture)); break;
                    }
                }
                else
                {
                    switch (value[i])
                    {
                        case '*':
                        case ',': data = BytePacker.SetLowerNibble(data, (byte)0x0a); break;

                        case 'W':
                        case 'w':
                        case '+': data = BytePacker.SetLowerNibble(data, (byte)0x0b); break;

                        default: data = BytePacker.SetLowerNibble(data, Convert.ToByte(value[i].ToString(), CultureInfo.InvariantCulture)); break;
                    }
                }
                setField(offset + (i / 2), data);
            }
        }

        /// <summary>
        /// Whole-byte enable for the first communication number; when it is None,
        /// CommunicationNumber1 reads as empty.
        /// </summary>
        public DataCommunicationFormat EnableCommunicationPhone1
        {
            get
            {
                return (DataCommunicationFormat)getField(FieldIndicies.EnableCommunicationPhone1);
            }
            set
            {
                setField(FieldIndicies.EnableCommunicationPhone1, (byte)value);
            }
        }

        public String CommunicationNumber1
        {
            get
            {
                // The getter hides the stored digits while the slot is disabled, but the setter
                // writes them regardless. A number stored while disabled reappears once the slot
                // is enabled.
                if (EnableCommunicationPhone1 == DataCommunicationFormat.None)
                    return String.Empty;

                return getBcdField(FieldIndicies.CommunicationNumber1, PhoneNumberSize);
            }
            set
            {
                setBcdField(FieldIndicies.CommunicationNumber1, value, PhoneNumberSize);
            }
        }

        public DataCommunicationFormat EnableAlarmPhone1
        {
            get { return (DataCommunicationFormat)getField(FieldIndicies.EnableAlarmPhone1); }
            set { setField(FieldIndicies.EnableAlarmPhone1, (byte)value); }
        }

        public String AlarmNumber1
        {
            get
            {
                if (EnableAlarmPhone1 == DataCommunicationFormat.None)
                    return String.Empty;

                return getBcdField(FieldIndicies.AlarmNumber1, PhoneNumberSize);
            }
            set
            {
                setBcdField(FieldIndicies.AlarmNumber1, value, PhoneNumberSize);
            }
        }

        public DataCommunicationFormat EnableCommunicationPhone2
        {
            get { return (DataCommunicationFormat)getField(FieldIndicies.EnableCommunicationPhone2); }
            set { setField(FieldIndicies.EnableCommunicationPhone2, (byte)value); }
        }

        public String CommunicationNumber2
        {
            get
            {
                if (EnableCommunicationPhone2 == DataCommunicationFormat.None)
                    return String.Empty;

                return getBcdField(FieldIndicies.CommunicationNumber2, PhoneNumberSize);
            }
            set
            {
                setBcdField(FieldIndicies.CommunicationNumber2, value, PhoneNumberSize);
            }
        }

        public DataCommunicationFormat EnableAlarmPhone2
        {
            get { return (DataCommunicationFormat)getField(FieldIndicies.EnableAlarmPhone2); }
            set { setField(FieldIndicies.EnableAlarmPhone2, (byte)value); }
        }

        public String AlarmNumber2
        {
            get
            {
                if (EnableAlarmPhone2 == DataCommunicationFormat.None)
                    return String.Empty;

                return getBcdField(FieldIndicies.AlarmNumber2, PhoneNumberSize);
            }
            set
            {
                setBcdField(FieldIndicies.AlarmNumber2, value, PhoneNumberSize);
            }
        }

        public DataCommunicationFormat EnableDisasterPhone1
        {
            get { return (DataCommunicationFormat)getField(FieldIndicies.EnableDisasterPhone1); }
            set { setField(FieldIndicies.EnableDisasterPhone1, (byte)value); }
        }

        public String DisasterNumber1
        {
            get
            {
                if (EnableDisasterPhone1 == DataCommunicationFormat.None)
                    return String.Empty;

                return getBcdField(FieldIndicies.DisasterNumber1, PhoneNumberSize);
            }
            set
            {
                setBcdField(FieldIndicies.DisasterNumber1, value, PhoneNumberSize);
            }
        }
        public DataCommunicationFormat EnableDisasterPhone2
        {
            get { return (DataCommunicationFormat)getField(FieldIndicies.EnableDisasterPhone2); }
            set { setField(FieldIndicies.EnableDisasterPhone2, (byte)value); }
        }

        public String DisasterNumber2
        {
            get
            {
                if (EnableDisasterPhone2 == DataCommunicationFormat.None)
                    return String.Empty;

                return getBcdField(FieldIndicies.DisasterNumber2, PhoneNumberSize);
            }
            set
            {
                setBcdField(FieldIndicies.DisasterNumber2, value, PhoneNumberSize);
            }
        }

        /// <summary>
        /// The pre-dial and post-dial strings have no enable byte and are always decoded.
        /// </summary>
        public String PreDialNumber1
        {
            get
            {
                return getBcdField(FieldIndicies.PreDialNumber1, PreDialSize);
            }
            set
            {
                setBcdField(FieldIndicies.PreDialNumber1, value, PreDialSize);
            }
        }

        public String PostDialNumber1
        {
            get
            {
                return getBcdField(FieldIndicies.PostDialNumber1, PostDialSize);
            }
            set
            {
                setBcdField(FieldIndicies.PostDialNumber1, value, PostDialSize);
            }
        }

        public String PreDialNumber2
        {
            get
            {
                return getBcdField(FieldIndicies.PreDialNumber2, PreDialSize);
            }
            set
            {
                setBcdField(FieldIndicies.PreDialNumber2, value, PreDialSize);
            }
        }

        public String PostDialNumber2
        {
            get
            {
                return getBcdField(FieldIndicies.PostDialNumber2, PostDialSize);
            }
            set
            {
                setBcdField(FieldIndicies.PostDialNumber2, value, PostDialSize);
            }
        }

        public String PreDialDisaster
        {
            get
            {
                return getBcdField(FieldIndicies.PreDialDisaster, PreDialSize);
            }
            set
            {
                setBcdField(FieldIndicies.PreDialDisaster, value, PreDialSize);
            }
        }

        public String PostDialDisaster
        {
            get
            {
                return getBcdField(FieldIndicies.PostDialDisaster, PostDialSize);
            }
            set
            {
                setBcdField(FieldIndicies.PostDialDisaster, value, PostDialSize);
            }
        }

        /// <summary>
        /// Bit 0x01 of byte 84; the next four flags use the same offset, each with its own bit.
        /// </summary>
        public Boolean DialToneTestMidnight
        {
            get
            {
                return getBoolField(FieldIndicies.DialToneTestMidnight, FieldMasks.DialToneTestMidnight);
            }
            set
            {
                setBoolField(FieldIndicies.DialToneTestMidnight, value, FieldMasks.DialToneTestMidnight);
            }
        }

        /// <summary>
        /// Stored inverted: a set 0x02 bit means false, so a zero-filled block reads true. Getter
        /// and setter both negate, so round trips stay consistent.
        /// </summary>
        public Boolean AlarmReportsCapableSiaReceiver
        {
            get 
            {
                return !getBoolField(FieldIndicies.DialToneTestMidnight, FieldMasks.AlarmReportsCapableSiaReceiver);
            }
            set 
            {
                setBoolField(FieldIndicies.DialToneTestMidnight, !value, FieldMasks.AlarmReportsCapableSiaReceiver); 
            }
        }

        public Boolean ApplyMessageFilters
        {
            get
            {
                return getBoolField(FieldIndicies.DialToneTestMidnight, FieldMasks.ApplyMessageFilters);
            }
            set
            {
                setBoolField(FieldIndicies.DialToneTestMidnight, value, FieldMasks.ApplyMessageFilters);
            }
        }

        public Boolean CreateIndependentAlarmsQueue
        {
            get
            {
                return getBoolField(FieldIndicies.DialToneTestMidnight, FieldMasks.CreateIndependentAlarmsQueue);
            }
            set
            {
                setBoolField(FieldIndicies.DialToneTestMidnight, value, FieldMasks.CreateIndependentAlarmsQueue);
            }
        }

        public Boolean CreateIndependentAccessControlQueue
        {
            get
            {
                return getBoolField(FieldIndicies.DialToneTestMidnight, FieldMasks.CreateIndependentAccessControlQueue);
            }
            set
            {
                setBoolField(FieldIndicies.DialToneTestMidnight, value, FieldMasks.CreateIndependentAccessControlQueue);
            }
        }

        /// <summary>
        /// Single-byte values. In the default unchecked context the (byte) cast keeps only the low
        /// eight bits, so 300 is stored and read back as 44.
        /// </summary>
        public Int32 ContactSleepTime
        {
            get
            {
                return getField(FieldIndicies.ContactSleepTime);
            }
            set
            {
                setField(FieldIndicies.ContactSleepTime, (byte)value);
            }
        }

        public Int32 ContactSleepWindow
        {
            get
            {
                return getField(FieldIndicies.ContactSleepWindow);
            }
            set
            {
                setField(FieldIndicies.ContactSleepWindow, (byte)value);
            }
        }

        public Int32 ContactResponseTime
        {
            get
            {
                return getField(FieldIndicies.ContactResponseTime);
            }
            set
            {
                setField(FieldIndicies.ContactResponseTime, (byte)value);
            }
        }

        public Int32 ContactRetry
        {
            get
            {
                return getField(FieldIndicies.ContactRetry);
            }
            set
            {
                setField(FieldIndicies.ContactRetry, (byte)value);
            }
        }

        public Int32 WaitingTimeBetweenContacts
        {
            get
            {
                return getField(FieldIndicies.WaitingTimeBetweenContacts);
            }
            set
            {
                setField(FieldIndicies.WaitingTimeBetweenContacts, (byte)value);
            }
        }

        public Int32 ResponseTime
        {
            get
            {
                return getField(FieldIndicies.ResponseTime);
            }
            set
            {
                setField(FieldIndicies.ResponseTime, (byte)value);
            }
        }

        public Int32 Retry
        {
            get
            {
                return getField(FieldIndicies.Retry);
            }
            set
            {
                setField(FieldIndicies.Retry, (byte)value);
            }
        }

        /// <summary>
        /// For First, Second and Third priority, bit 7 marks a scaled value whose low seven bits
        /// count tens. Values up to 127 are stored as is; larger ones are divided by 10, so 300 is
        /// stored as 30 | 128 = 158 and read back as 300, while 128 reads back as 120. The scaled
        /// form reaches 1270. Other priorities store a plain byte.
        /// </summary>
        public Int32 WaitingTimeForNewHeartbeat
        {
            get
            {
                Int32 value = getField(FieldIndicies.WaitingTimeForNewHeartbeat);
                switch (priortiy)
                {
                    case PortPriority.First:
                    case PortPriority.Second:
                    case PortPriority.Third:
                        if ((value & 128) != 0)
                        {
                            value &= 127;
                            value *= 10;
                        }
                        break;
                    default:
                        break;
                }
                return value;
            }
            set
            {
                Int32 save = value;
                switch (priortiy)
                {
                    case PortPriority.First:
                    case PortPriority.Second:
                    case PortPriority.Third:
                        if (value > 127)
                        {
                            save = value / 10;
                            save |= 128;
                        }
                        break;
                    default:
                        break;
                }
                setField(FieldIndicies.WaitingTimeForNewHeartbeat, (byte)save);
            }
        }

        /// <summary>
        /// Bit 0x80 of byte 93 selects how the other seven bits are read. Set it before
        /// DialupRandomTime or DialupTime, and clear it before DialupType, since those setters do
        /// nothing in the other mode.
        /// </summary>
        public Boolean DialupFixedTime
        {
            get 
            {
                return getBoolField(FieldIndicies.DialupType, FieldMasks.DialupFixedTime); 
            }
            set
            {
                setBoolField(FieldIndicies.DialupType, value, FieldMasks.DialupFixedTime);
            }
        }

        /// <summary>
        /// Reads false and ignores writes unless DialupFixedTime is set.
        /// </summary>
        public Boolean DialupRandomTime
        {
            get 
            {
                if (!DialupFixedTime)
                    return false;
                
                return getBoolField(FieldIndicies.DialupType, FieldMasks.DialupRandomTime); 
            }
            set
            {
                if (DialupFixedTime)
                    setBoolField(FieldIndicies.DialupType, value, FieldMasks.DialupRandomTime);
            }
        }

        /// <summary>
        /// The low six bits count half hours, so a stored 5 is 150 minutes. The setter truncates to
        /// whole half hours: 95 minutes is stored as 3 and reads back as 90. Without
        /// DialupFixedTime the getter returns zero and the setter does nothing.
        /// </summary>
        public TimeSpan DialupTime
        {
            get
            {
                if (!DialupFixedTime)
                    return new TimeSpan(0, 0, 0);

                Int32 value = (Int32)getField(FieldIndicies.DialupType, FieldMasks.DialupTime) * 30;

                return new TimeSpan(0, value, 0);
            }
            set
            {
                if (DialupFixedTime)
                {
                    // TotalMinutes is fractional; the Int32 cast drops the seconds before
                    // dividing.
                    Int32 minutes = (Int32)value.TotalMinutes;
                    setField(FieldIndicies.DialupType, (byte)(minutes / 30), FieldMasks.DialupTime);
                }
            }
        }

        /// <summary>
        /// Read through mask 0x7F whatever the fixed-time bit is, so with DialupFixedTime set the
        /// result holds the time and random bits instead of a type.
        /// </summary>
        public DialupType DialupType
        {
            get 
            {
                return(DialupType)getField(FieldIndicies.DialupType, FieldMasks.DialupType);
            }
            set
            {
                if (!DialupFixedTime)
                    setField(FieldIndicies.DialupType, (byte)value, FieldMasks.DialupType);
            }
        }

        /// <summary>
        /// Little-endian 16-bit value in bytes 94 (low) and 95 (high): 1000 is stored as 0xE8,
        /// 0x03. Bits above the sixteenth are not kept.
        /// </summary>
        public Int32 SecondaryActivateTimer
        {
            get
            {
                Int32 timer = 0;
                timer = getField(FieldIndicies.SecondaryActivateTimerLowByte);
                timer += getField(FieldIndicies.SecondaryActivateTimerHighByte) << 8;

                return timer;
            }
            set
            {
                setField(FieldIndicies.SecondaryActivateTimerLowByte, (byte)(value & 255));
                setField(FieldIndicies.SecondaryActivateTimerHighByte, (byte)(value >> 8));
            }
        }

        /// <summary>
        /// Same two-byte layout as SecondaryActivateTimer, in bytes 96 (low) and 97 (high).
        /// </summary>
        public Int32 TertiaryActivateTimer
        {
            get
            {
                Int32 timer = 0;
                timer = getField(FieldIndicies.TertiaryActivateTimerLowByte);
                timer += getField(FieldIndicies.TertiaryActivateTimerHighByte) << 8;

                return timer;
            }
            set
            {
                setField(FieldIndicies.TertiaryActivateTimerLowByte, (byte)(value & 255));
                setField(FieldIndicies.TertiaryActivateTimerHighByte, (byte)(value >> 8));
            }
        }
    }
}
