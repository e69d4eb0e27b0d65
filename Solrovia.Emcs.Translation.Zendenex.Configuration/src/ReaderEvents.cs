using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Description of ConfigurationRC6.
    /// </summary>
    public sealed class ReaderEvents : ObjectBase
    {
        //Number of reader events = 32
        //Block size = 14

        #region Fields
        /// <summary>
        /// Field indicies of the reader events.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// The index of the type (2).
            /// </summary>
            Type = 2,
            /// <summary>
            /// The index of the reader time zone (3).
            /// </summary>
            ReaderTimeZone = 3,
            /// <summary>
            /// The index of the output type (4).
            /// </summary>
            OutputType = 4,
            /// <summary>
            /// The index of the output number (4).
            /// </summary>
            OutputNumber = 4,
            /// <summary>
            /// The index of the output on / time modifier (5).
            /// </summary>
            OutputOn = 5,
            /// <summary>
            /// The index of the time or on flag (5).
            /// </summary>
            Time = 5,
            /// <summary>
            /// The index of the time in minutes modifier (5).
            /// </summary>
            TimeInMinutes = 5,
            /// <summary>
            /// The index of the reader mask (6).
            /// </summary>
            ReaderMask = 6
        }
        /// <summary>
        /// Field masks of the reader events.
        /// </summary>
        private enum FieldMasks
        {
            /// <summary>
            /// The mask of the output number.
            /// </summary>
            OutputNumber = 0x3F,
            /// <summary>
            /// The mask of the Cctv field.
            /// </summary>
            Cctv = 0x40,
            /// <summary>
            /// The mask of the trigger.
            /// </summary>
            Trigger = 0x80,
            /// <summary>
            /// The mask of the time.
            /// </summary>
            Time = 0x3F,
            /// <summary>
            /// The mask of the time in minutes modifier.
            /// </summary>
            TimeInMinutes = 0x40,
            /// <summary>
            /// The mask of the output on / time modifier.
            /// </summary>
            OutputOn = 0x80
        }

        #region Field Access
        /// <summary>
        /// Reads the whole byte at the given index, with no mask applied.
        /// </summary>
        byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        /// <summary>
        /// Reads only the bits selected by the mask, as decoded by BytePacker.GetMaskedData.
        /// </summary>
        byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        /// <summary>
        /// Reader flags are packed eight per byte. The caller has already added (reader - 1) / 8 to
        /// the index, so only the bit position inside that byte is taken here. For example, reader
        /// 10 gives bit (10 - 1) % 8 = 1 of the second mask byte.
        /// </summary>
        bool getBoolField(FieldIndicies index, int reader)
        {
            byte field = getField(index);
            return BytePacker.IsBitSet((ushort)field, (reader - 1) % 8);
        }

        void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Read-modify-write of one reader bit, so the other seven readers sharing the byte keep
        /// their flags.
        /// </summary>
        void setBoolField(FieldIndicies index, bool value, int reader)
        {            
            byte currentValue = getField(index);
            if (value)
            {
                // The ushort cast exists only to call BytePacker. The result is narrowed back to a
                // byte, so only bits 0 to 7 are meaningful here.
                currentValue = (byte)BytePacker.SetBit((ushort)currentValue, (reader - 1) % 8);
            }
            else
            {
                currentValue = (byte)BytePacker.ResetBit((ushort)currentValue, (reader - 1) % 8);
            }
            setField(index, currentValue);
        }
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderEvents"/> class.
        /// </summary>
        public ReaderEvents()
            : this(new byte[448])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderEvents"/> class.
        /// </summary>
        /// <param name="configurationData">The configuration data.</param>
        /// <exception cref="System.ArgumentNullException">Passed configuration data is null.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">Configuration data is not correct size.</exception>
        public ReaderEvents(byte[] configurationData)
            : base(ConfigurationType.ReaderEvents, 0, configurationData)
        {
            // The base constructor has already dereferenced the data by this point, so this check
            // only restates the contract. A null array is rejected in ObjectBase first.
            if (configurationData == null)
            {
                throw new ArgumentNullException("configurationData");
            }
            // 448 bytes is MaxEvents * EventSize, that is 32 * 14. Any other length would make the
            // event offsets run past the end of the array or fall short of it.
            if (configurationData.Length != 448)
            {
                throw new ArgumentOutOfRangeException("configurationData", "448 bytes are expected");
            }
        }
        
        #endregion

        #region Properties
        /// <summary>
        /// Maximum number of events.
        /// </summary>
        public const int MaxEvents = 32;

        /// <summary>
        /// Event Size.
        /// </summary>
        public const int EventSize = 14;

        /// <summary>
        /// Identifier.
        /// </summary>
        public const string Identifier = "RC6";

        /// <summary>
        /// Second Identifier.
        /// </summary>
        public const string SecondIdentifier = "RC15";

        #endregion Properties
        
        #region Methods

        #region Type
        /// <summary>
        /// Set the Event Type.
        /// </summary>
        /// <param name="id">The reader event id.</param>
        /// <param name="type">The Event type.</param>
        public void SetEventType(int id, ReaderEventType type)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            // Each event takes EventSize bytes and ids are 1-based. For example, id 3 starts at
            // byte (3 - 1) * 14 = 28, so its type byte is byte 30.
            int offset = (id - 1) * EventSize;
            // The integer offset is cast to the private enum only so it can reach the enum-typed
            // helpers. The resulting value is usually not a named member.
            setField((FieldIndicies)(offset + (int)FieldIndicies.Type), (byte)type);
        }

        /// <summary>
        /// Get the Event Type.
        /// </summary>
        /// <param name="id">The reader event id.</param>
        /// <returns>The Event in Dec.</returns>
        public ReaderEventType GetEventType(int id)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize;
            return (ReaderEventType)getField((FieldIndicies)(offset + (int)FieldIndicies.Type));
        }
        #endregion Type

        #region Time Zone
        /// <summary>
        /// Set Time Zone.
        /// </summary>
        /// <param name="id">The reader event id.</param>
        /// <param name="timeZone">The time zone.</param>
        public void SetTimeZone(int id, int timeZone)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize;
            // The time zone fills the whole byte. Values above 255 wrap because of the byte cast.
            setField((FieldIndicies)(offset + (int)FieldIndicies.ReaderTimeZone), (byte)timeZone);
        }

        /// <summary>
        /// Get Time Zone.
        /// </summary>
        /// <param name="id">The reader event id.</param>
        /// <returns>The time zone.</returns>
        public int GetTimeZone(int id)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize;
            return getField((FieldIndicies)(offset + (int)FieldIndicies.ReaderTimeZone));
        }
        #endregion Time Zone

        #region Output
        /// <summary>
        /// Set output.
        /// </summary>
        /// <param name="id">The reader event id.</param>
        /// <param name="outputType">Type of the output.</param>
        /// <param name="outputNumber">The output number.</param>
        /// <param name="setOn">if set to <c>true</c> [set on].</param>
        public void SetOutput(int id, OutputType outputType, int outputNumber, bool setOn)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            // Output numbers are stored 0-based in six bits. The range 1..64 maps to 0..63, which
            // fills the OutputNumber mask 0x3F exactly.
            if (outputNumber < 1 || outputNumber > 64)
            {
                throw new ArgumentOutOfRangeException("outputNumber", outputNumber + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize;

            // Byte 4 holds the output kind in bits 6 and 7, with at most one of them set. An
            // OutputType outside these three cases leaves both bits as they were.
            switch (outputType)
            {
                case OutputType.Controller:
                    setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputType), false, FieldMasks.Cctv);
                    setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputType), false, FieldMasks.Trigger);
                    break;
                case OutputType.Cctv:
                    setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputType), true, FieldMasks.Cctv);
                    setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputType), false, FieldMasks.Trigger);
                    break;
                case OutputType.Trigger:
                    setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputType), false, FieldMasks.Cctv);
                    setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputType), true, FieldMasks.Trigger);
                    break;
            }
            // This writes into the same byte as the type bits above. The masked write keeps bits 6
            // and 7 intact.
            setField((FieldIndicies)(offset + (int)FieldIndicies.OutputNumber), (byte)(outputNumber - 1), FieldMasks.OutputNumber);
            // The output-on flag is bit 7 of byte 5. The Trigger mask is used because it has the
            // same value, 0x80, as FieldMasks.OutputOn.
            setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputOn), setOn, FieldMasks.Trigger);
        }

        /// <summary>
        /// Gets the type of the output.
        /// </summary>
        /// <param name="id">The reader event id.</param>
        /// <returns>The output type.</returns>
        public OutputType GetOutputType(int id)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize;
            OutputType ret = OutputType.Controller;

            // Cctv is checked first, so a byte with both bits set reads as Cctv. A byte with
            // neither bit set reads as Controller.
            if (getBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputType), FieldMasks.Cctv))
            {
                ret = OutputType.Cctv;
            }
            else if (getBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputType), FieldMasks.Trigger))
            {
                ret = OutputType.Trigger;
            }                
            return ret;
        }

        /// <summary>
        /// Gets the output number.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The output number (1 - 64).</returns>
        public int GetOutputNumber(int id)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize;

            // Converts the stored 0..63 back to the 1-based 1..64 that SetOutput accepts.
            return getField((FieldIndicies)(offset + (int)FieldIndicies.OutputNumber), FieldMasks.OutputNumber) + 1;
        }

        /// <summary>
        /// Determines whether [is set on].
        /// </summary>
        /// <param name="id">The reader event id.</param>
        /// <returns>
        ///   <c>true</c> if [is set on]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSetOn(int id)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize;

            // This tests bit 7 of byte 5, the same bit SetOutput writes through setOn.
            return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputOn), FieldMasks.Trigger);
        }
        #endregion Output

        #region Time
        /// <summary>
        /// Sets the time in minutes or seconds.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="time">Time duration.</param>
        /// <param name="inMinutes">if set to <c>true</c> [in minutes], if set to <c>false</c>,
        /// [in seconds].</param>
        public void SetTime(int id, int time, bool inMinutes)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize;

            // The time goes into the low six bits of byte 5, using the OutputNumber mask, which is
            // also 0x3F. Only 0..63 fit there. Byte 5 is shared with the output-on flag in bit 7
            // and the minutes flag in bit 6.
            setField((FieldIndicies)(offset + (int)FieldIndicies.Time), (byte)time, FieldMasks.OutputNumber);
            // Bit 6 of byte 5 marks minutes. The Cctv mask has the same value, 0x40, as
            // TimeInMinutes.
            setBoolField((FieldIndicies)(offset + (int)FieldIndicies.TimeInMinutes), inMinutes, FieldMasks.Cctv);
        }

        /// <summary>
        /// Gets the time.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>The time.</returns>
        public int GetTime(int id)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize;

            // The unit is not applied here. Callers must check IsTimeInMinutes to tell seconds
            // from minutes.
            return getField((FieldIndicies)(offset + (int)FieldIndicies.Time), FieldMasks.OutputNumber);
        }

        /// <summary>
        /// Determines whether [is time in minutes].
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>
        ///   <c>true</c> if [is time in minutes], <c>false</c> if is in seconds.
        /// </returns>
        public bool IsTimeInMinutes(int id)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize;

            return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.TimeInMinutes), FieldMasks.Cctv);
        }
        #endregion Time

        #region Reader Activation
        /// <summary>
        /// Sets the reader's activation flag.
        /// </summary>
        /// <param name="id">The reader event id.</param>
        /// <param name="reader">The reader number.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void SetReaderActivation(int id, int reader, bool value)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            if(reader < 1 || reader > 64)
            {
                throw new ArgumentOutOfRangeException("reader", reader + " is not a valid value.");
            }
            // The reader mask spans 8 bytes starting at byte 6 of the event, giving 64 readers.
            // (reader - 1) / 8 picks the byte. For example, reader 17 uses byte 6 + 2 = 8 of the
            // event.
            int offset = (id - 1) * EventSize + (reader - 1) / 8;

            setBoolField((FieldIndicies)(offset + (int)FieldIndicies.ReaderMask), value, reader);
        }

        /// <summary>
        /// Gets the reader's activation flag.
        /// </summary>
        /// <param name="id">The reader event id.</param>
        /// <param name="reader">The reader number.</param>
        /// <returns><c>true</c> if enabled, else, <c>false</c></returns>
        public bool GetReaderActivation(int id, int reader)
        {
            if (id < 1 || id > MaxEvents)
            {
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            }
            if (reader < 1 || reader > 64)
            {
                throw new ArgumentOutOfRangeException("reader", reader + " is not a valid value.");
            }
            int offset = (id - 1) * EventSize + (reader - 1) / 8;

            return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.ReaderMask), reader);
        }
        #endregion Reader Activation
        #endregion Methods
    }
}
