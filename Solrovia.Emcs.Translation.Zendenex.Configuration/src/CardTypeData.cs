using System;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// <para> 
	/// This is considered the most important section of the configurations. It is here that the
	/// the outputs, anti-passback parameters, security levels and processor card behaviour is
	/// defined.
	/// </para>
	/// </summary>
    public sealed class CardTypeData : ObjectBase
    {
        /// <summary>The maximum value of a logical point number.</summary>
        public const int MaxLogicalPointNumber = 64;

        /// <summary>Size of configuration data.</summary>
        public const int BlockSize = 12;

        /// <summary>Identifier is "RC13".</summary>
        public const string Identifier = "RC13";

        /// <summary>
        /// Initialise the card type data.
        /// </summary>
        /// <param name="logicalId">The value must be between 1 and 256.</param>
        public CardTypeData(int logicalId)
            : this(logicalId, new byte[BlockSize])
        { }
        /// <summary>
        /// Initialise the card type data with the provided data.
        /// </summary>
        /// <param name="logicalId">The value must be between 1 and 256.</param>
        /// <param name="configurationData">The card type data.</param>
        public CardTypeData(int logicalId, byte[] configurationData)
            : base(ConfigurationType.CardType, logicalId, configurationData)
        {
            // This check runs after the base constructor has already been given the array.
            if (configurationData == null) throw new ArgumentNullException("configurationData");
            if (configurationData.Length != BlockSize) throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
            // The logical id is checked last, so a wrong block length is reported before a wrong
            // id.
            if (logicalId < 1 || logicalId > 256) throw new ArgumentOutOfRangeException("configurationData", logicalId + " is not a valid value.");
        }

		#region Fields

        /// <summary>
        /// Several names deliberately share one byte index, because bytes 4 to 9 each pack more
        /// than one setting. The matching FieldMasks entry picks out the bits for each setting.
        /// </summary>
        private enum FieldIndicies
        {
			WarningCountLow = 0,
			WarningCountHigh = 1,
			MaxCountLow = 2,
			MaxCountHigh = 3,
			MonthsUnused = 4, 
			AllowAccessOverMaxCount = 4, 
			ResetLatchedAlarms = 4, 
			EnableWarningCount = 4, 
			EnableMaxCount = 4,
			OverridePassback = 5, 
			BlockAfterFiveAttempts = 5, 
			EnableSecurityLevelOne = 5, 
			EnableSecurityLevelTwo = 5, 
			EnableSecurityLevelThree = 5, 
			EnableSecurityLevelFour = 5, 
			WarningLogicalPointNumber = 6, 
			WarningOutputType = 6, 
			WarningTime = 7, 
			WarningTimeInMinutes = 7, 
			MaxOutputLogicalPointNumber = 8, 
			MaxOutputType = 8, 
			MaxOutputTime = 9, 
			MaxOutputTimeInMinutes = 9,
        }
        /// <summary>
        /// Masks are applied within the byte named by FieldIndicies. Byte 4: bits 0 to 3 hold the
        /// months, bits 4 to 7 hold flags. Byte 5: bits 0, 1 and 4 to 7 hold flags. Bytes 6 and 8:
        /// bits 0 to 5 hold the point, bits 6 and 7 hold the type. Bytes 7 and 9: bits 0 to 6 hold
        /// the time, bit 7 holds the minutes flag. Equal numeric masks are interchangeable.
        /// </summary>
        private enum FieldMasks
        {
			MonthsUnused = 0x0F,
			AllowAccessOverMaxCount = 0x10,
			ResetLatchedAlarms = 0x20,
			EnableWarningCount = 0x40,
			EnableMaxCount = 0x80,
			OverridePassback = 0x01,
			BlockAfterFiveAttempts = 0x02,
			EnableSecurityLevelOne = 0x10,
			EnableSecurityLevelTwo = 0x20,
			EnableSecurityLevelThree = 0x40,
			EnableSecurityLevelFour = 0x80,
			WarningLogicalPointNumber = 0x3F,
			WarningOutputType = 0xC0,
			WarningTime = 0x7F,
			WarningTimeInMinutes = 0x80,
			MaxOutputLogicalPointNumber = 0x3F,
			MaxOutputType = 0xC0,
			MaxOutputTime = 0x7F,
			MaxOutputTimeInMinutes = 0x80,
        }

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }
        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }
        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }
        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }
        #endregion

        #region Settings

        #region Alarms Configuration

        /// <summary>
        /// Set the programmable number of alarms. This feature does not require programming, it merely requires determining and setting a figure here. Determine the maximum number of times Shadow Guard is expected to block an access in one day over the lifespan of the card.Before a warning output is produced, following the number of denied accesses entered in these fields. (Set to 65536 to disable.)
        /// </summary>
        public int WarningCount
        {
            get
            {
                // The count is stored as two bytes, low byte first. For example, bytes E8 03 read
                // back as 0x03E8 = 1000.
                int value = getField(FieldIndicies.WarningCountHigh) << 8;
                value += getField(FieldIndicies.WarningCountLow);
                return value;
            }
            set
            {
                // 1000 is written as low byte 0xE8 followed by high byte 0x03. Only 16 bits
                // survive the byte casts.
                setField(FieldIndicies.WarningCountLow, (byte)(value & 0xFF));
                setField(FieldIndicies.WarningCountHigh, (byte)(value >> 8));
            }
        }

        /// <summary>
        /// Maximum programmable number of alarms which should be expected over the life of the Card to determine abnormal card use. This feature does not require programming, it merely requires determining and setting a figure here. (Set to 65536 to disable.)
        /// </summary>
        public int MaximumCount
        {
            get
            {
                // Uses the same two-byte, low-first layout as WarningCount, in bytes 2 and 3.
                int value = getField(FieldIndicies.MaxCountHigh) << 8;
                value += getField(FieldIndicies.MaxCountLow);
                return value;
            }
            set
            {
                // Bits above 16 are dropped by the byte casts.
                setField(FieldIndicies.MaxCountLow, (byte)(value & 0xFF));
                setField(FieldIndicies.MaxCountHigh, (byte)(value >> 8));
            }
        }

        /// <summary>
        /// This is the number of months that can pass without the card being used before the
        /// card is deactivated.
        /// </summary>
        public int MonthsUnused
        {
            get
            {
                // Only the low nibble of byte 4 holds the months, so values range from 0 to 15.
                return getField(FieldIndicies.MonthsUnused, FieldMasks.MonthsUnused);
            }
            set
            {
                // The mask limits the value to 4 bits and leaves the flags in bits 4 to 7 of byte
                // 4 in place.
                setField(FieldIndicies.MonthsUnused, (byte)value, FieldMasks.MonthsUnused);
            }
        }

        #endregion

        #region Reader Settings

        /// <summary>
        /// <para>Allow the reader to continue to operate if Max Count is exceeded.</para>
        /// <para>1 = Will allow continual operation. 0 = Will disable operation.</para>
        /// </summary>
        public bool AllowAccessOverMaxCount
        {
            get
            {
                // Bit 0x10 of byte 4 is shared with the months nibble's byte and addressed through
                // the MonthsUnused index.
                return getBoolField(FieldIndicies.MonthsUnused, FieldMasks.AllowAccessOverMaxCount);
            }
            set
            {
                setBoolField(FieldIndicies.MonthsUnused, value, FieldMasks.AllowAccessOverMaxCount);
            }
        }

        /// <summary>
        /// <para>Allow latched alarms, e.g. a valid card is returned to reader after door is forced, to reset outputs. Will allow door access or device enable if so configured.</para>
        /// </summary>
        public bool ResetLatchedAlarms
        {
            get
            {
                return getBoolField(FieldIndicies.MonthsUnused, FieldMasks.ResetLatchedAlarms);
            }
            set
            {
                setBoolField(FieldIndicies.MonthsUnused, value, FieldMasks.ResetLatchedAlarms);
            }
        }

        /// <summary>
        /// <para>Allow programmable warning counts on this card.</para>
        /// </summary>
        public bool EnableWarningCount
        {
            get
            {
                return getBoolField(FieldIndicies.MonthsUnused, FieldMasks.EnableWarningCount);
            }
            set
            {
                setBoolField(FieldIndicies.MonthsUnused, value, FieldMasks.EnableWarningCount);
            }
        }

        /// <summary>
        /// <para>Allow programmable maximums warning counts on this card.</para>
        /// </summary>
        public bool EnableMaxCount
        {
            get
            {
                return getBoolField(FieldIndicies.MonthsUnused, FieldMasks.EnableMaxCount);
            }
            set
            {
                setBoolField(FieldIndicies.MonthsUnused, value, FieldMasks.EnableMaxCount);
            }
        }

        /// <summary>
        /// <para>Anti-passback overrides. The processor will check for defaulters after a set number of
        /// checks. When enabled all users are allowed access if a defaulter is detected or cleared.
        /// When disabled and the card type has anti-passback checks enabled(see the
        /// Location/Restriction configuration types) only the defaulter will be denied access. Up to
        /// 25 max. defaulters may be checked for and cleared per anti-passback.</para>
        /// <para>1 = Override anti-passback. 0= If configured, enforce anti-passback restrictions.</para>
        /// </summary>
        public bool OverridePassback
        {
            get
            {
                // Bit 0x01 of byte 5.
                return getBoolField(FieldIndicies.OverridePassback, FieldMasks.OverridePassback);
            }
            set
            {
                setBoolField(FieldIndicies.OverridePassback, value, FieldMasks.OverridePassback);
            }
        }

        /// <summary>
        /// <para>If the substitute card is used five times consecutively between the entrance and
        /// exit readers, then the second and fourth reader of the substitute card(s) will be
        /// blocked.</para>
        /// </summary>
        public bool BlockAfterFiveAttempts
        {
            get
            {
                return getBoolField(FieldIndicies.OverridePassback, FieldMasks.BlockAfterFiveAttempts);
            }
            set
            {
                setBoolField(FieldIndicies.OverridePassback, value, FieldMasks.BlockAfterFiveAttempts);
            }
        }

        /// <summary>
        /// <para>Allow access if Level 1 Alarm is set on a card. Bit 4</para>
        /// </summary>
        public bool EnableSecurityLevelOne
        {
            get
            {
                // Bit 0x10 of byte 5. This mask has the same value as EnableSecurityLevelOne.
                return getBoolField(FieldIndicies.OverridePassback, FieldMasks.AllowAccessOverMaxCount);
            }
            set
            {
                setBoolField(FieldIndicies.OverridePassback, value, FieldMasks.AllowAccessOverMaxCount);
            }
        }

        /// <summary>
        /// <para>Allow access if Level 2 Alarm is set on a card. Bit 5</para>
        /// </summary>
        public bool EnableSecurityLevelTwo
        {
            get
            {
                // Bit 0x20 of byte 5.
                return getBoolField(FieldIndicies.OverridePassback, FieldMasks.ResetLatchedAlarms);
            }
            set
            {
                setBoolField(FieldIndicies.OverridePassback, value, FieldMasks.ResetLatchedAlarms);
            }
        }

        /// <summary>
        /// <para>Allow access if Level 3 Alarm is set on a card. Bit 6</para>
        /// </summary>
        public bool EnableSecurityLevelThree
        {
            get
            {
                // Bit 0x40 of byte 5.
                return getBoolField(FieldIndicies.OverridePassback, FieldMasks.EnableWarningCount);
            }
            set
            {
                setBoolField(FieldIndicies.OverridePassback, value, FieldMasks.EnableWarningCount);
            }
        }

        /// <summary>
        /// <para>Allow access if Security Alarm is set on a card. Bit 7</para>
        /// </summary>
        public bool EnableSecurityLevelFour
        {
            get
            {
                // Bit 0x80 of byte 5.
                return getBoolField(FieldIndicies.OverridePassback, FieldMasks.EnableMaxCount);
            }
            set
            {
                setBoolField(FieldIndicies.OverridePassback, value, FieldMasks.EnableMaxCount);
            }
        }

        #endregion

        #region Output

        /// <summary>
        /// <para>Logical Point to activate when warning count is exceeded.</para>
        /// <para>Begins at 1. The maximum is 64.1 - 64</para>
        /// </summary>
        public int WarningLogicalPointNumber
        {
            get
            {
                // Bits 0 to 5 hold the point minus one, so the stored 0 to 63 maps to points 1 to
                // 64.
                return getField(FieldIndicies.WarningLogicalPointNumber, FieldMasks.WarningLogicalPointNumber) + 1;
            }
            set
            {
                // 64 is the largest point that fits once 1 is subtracted: 63 is 0x3F, the full
                // 6-bit mask.
                if (value < 1 || value > MaxLogicalPointNumber) throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                setField(FieldIndicies.WarningLogicalPointNumber, (byte)(value - 1), FieldMasks.WarningLogicalPointNumber);
            }
        }

        /// <summary>
        /// <para>Trigger type, 0 = Energised or 1 = Normally Energised (Standby).</para>
        /// </summary>
        public OutputTypeForCardType WarningOutputType
        {
            get
            {
                return (OutputTypeForCardType)getField(FieldIndicies.WarningLogicalPointNumber, FieldMasks.WarningOutputType);
            }
            set
            {
                // The type occupies bits 6 and 7 of byte 6, through mask 0xC0.
                setField(FieldIndicies.WarningLogicalPointNumber, (byte)value, FieldMasks.WarningOutputType);
            }
        }

        /// <summary>
        /// Activation time when warning count is exceeded (0 = permanent activation).
        /// </summary>
        public int WarningTime
        {
            get
            {
                // The low 7 bits of byte 7 give a time from 0 to 127.
                return getField(FieldIndicies.WarningTime, FieldMasks.WarningTime);
            }
        }

        /// <summary>
        /// <para>Measure warning count active time in seconds or minutes.</para>
        /// </summary>
        public bool WarningTimeInMinutes
        {
            get
            {
                // The top bit (0x80) of byte 7 is the minutes flag. This mask has the same value
                // as WarningTimeInMinutes.
                return getBoolField(FieldIndicies.WarningTime, FieldMasks.EnableMaxCount);
            }
        }

        /// <summary>
        /// <para>Logical Point to activate when Maximum count is exceeded.</para>
        /// <para>Begins at 1. The maximum is 64.1 - 64</para>
        /// </summary>
        public int MaxOutputLogicalPointNumber
        {
            get
            {
                // Byte 8 uses the same 6-bit, minus-one layout as the warning point.
                return getField(FieldIndicies.MaxOutputLogicalPointNumber, FieldMasks.WarningLogicalPointNumber) + 1;
            }
            set
            {
                if (value < 1 || value > MaxLogicalPointNumber) throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                setField(FieldIndicies.MaxOutputLogicalPointNumber, (byte)(value - 1), FieldMasks.WarningLogicalPointNumber);
            }
        }

        /// <summary>
        /// <para>Trigger type, 0 = Energised or 1 = Normally Energised (Standby).</para>
        /// </summary>
        public OutputTypeForCardType MaxOutputType
        {
            get
            {
                return (OutputTypeForCardType)getField(FieldIndicies.MaxOutputLogicalPointNumber, FieldMasks.WarningOutputType);
            }
            set
            {
                setField(FieldIndicies.MaxOutputLogicalPointNumber, (byte)value, FieldMasks.WarningOutputType);
            }
        }

        /// <summary>
        /// Activation time when maximum count is exceeded (0 = permanent activation).
        /// </summary>
        public int MaxOutputTime
        {
            get
            {
                // The low 7 bits of byte 9 hold the time.
                return getField(FieldIndicies.MaxOutputTime, FieldMasks.WarningTime);
            }
        }

        /// <summary>
        /// <para>Maximum measure count active time in seconds or minutes.</para>
        /// </summary>
        public bool MaxOutputTimeInMinutes
        {
            get
            {
                // Bit 0x80 of byte 9.
                return getBoolField(FieldIndicies.MaxOutputTime, FieldMasks.EnableMaxCount);
            }
        }

        #endregion

        #endregion

        #region Functions

        /// <summary>
        /// Set the warning output time, in seconds or minutes, up to 127 seconds or minutes.
        /// </summary>
        /// <param name="time">The time (in seconds or minutes) the output is set.</param>
        /// <param name="inMinutes">Set true to use minutes.</param>
        public void SetWarningTime(int time, bool inMinutes)
        {
            // Minutes are flagged by setting the top bit. For example, 30 minutes is stored as
            // 0x80 | 30 = 0x9E. Times above 127 run into that bit.
            if (inMinutes) time = BytePacker.SetBit((byte)time, Bitmasks.EightBit);
            // This writes the whole byte, so the minutes flag is cleared whenever inMinutes is
            // false.
            setField(FieldIndicies.WarningTime, (byte)time);
        }
        /// <summary>
        /// Set the maximum output time, in seconds or minutes, up to 127 seconds or minutes.
        /// </summary>
        /// <param name="time">The time (in seconds or minutes) the output is set.</param>
        /// <param name="inMinutes">Set true to use minutes.</param>
        public void SetMaxOutputTime(int time, bool inMinutes)
        {
            // Uses the same top-bit encoding as SetWarningTime, applied to byte 9.
            if (inMinutes) time = BytePacker.SetBit((byte)time, Bitmasks.EightBit);
            // The whole byte is overwritten, including the previous minutes flag.
            setField(FieldIndicies.MaxOutputTime, (byte)time);
        }

        #endregion
    }
}
