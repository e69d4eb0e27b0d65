namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using CommonUse;
    using Encoding;
    
    /// <summary>
    /// Card access event extra parameters.
    /// </summary>
    [Serializable]
    public sealed class CardAccessEventExtraParameters : EventExtraParameters
    {
        /// <summary>
        /// Indicates the offset in the raw extra parameter data where additional card number data resides.
        /// </summary>
        private const int CardNumberOffset = 13;

        /// <summary>
        /// Card access event extra parameter flag fields.
        /// </summary>
        private static readonly string[] tags = 
        {
            "area",
            "readerLogicalNumber",
            "issueNumber",
            "facilityNumberLo",
            "facilityNumberHi",
            "cardNumber3",
            "cardNumber4",
            "cardNumber5",
            "controllerNumber",
            "captureId",
            "accessPointId",
            "accessPointOptions",
            "spare",
        };

        /// <summary>
        /// Gets the FieldTags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // Each call returns a new read-only wrapper over the shared array, so callers cannot
            // change the tags.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Packs card reader and card data into the card access event extra parameters data format.
        /// </summary>
        /// <param name="cardNumber">The full SOLROVIA card number structure.</param>
        /// <param name="area">The card reader area number [0, 48] as specified in the PAM/SOLROVIA configuration.</param>
        /// <param name="readerLogicalNumber">The logical number [1, 256+] (there may be more) of the card reader.</param>
        /// <returns>A <see cref="byte"/> array that contains the packed data in the card access event extra parameters
        ///  data format.</returns>
        private static byte[] packData(
            SolroviaCardNumber cardNumber, 
            int area, 
            byte readerLogicalNumber)
        {
            // Packed layout, 8 bytes: index 0 area, 1 reader, 2 issue, 3 to 4 facility, 5 to 7
            // bytes 2, 3 and 4 of CardNumber64. Area and reader are stored zero-based, and values
            // at or below zero are clamped to 0, so area 0 and area 1 both pack as 0. The declared
            // length of 8 assumes Facility packs into exactly two bytes, which the Facility getter
            // reads low byte first.
            var cardNumberBytes = BitConverter.GetBytes(cardNumber.CardNumber64);
            return BytePacker.ByteConcatenate(
                new[] { (byte)(area > 0 ? area - 1 : 0), (byte)(readerLogicalNumber > 0 ? readerLogicalNumber - 1 : 0), cardNumber.Issue }, 
                BitConverter.GetBytes(cardNumber.Facility), 
                new[] { cardNumberBytes[2], cardNumberBytes[3], cardNumberBytes[4] });
        }

        /// <summary>
        /// Packs card reader and card data into the card access event extra parameters data format.
        /// </summary>
        /// <param name="cardNumber">The full SOLROVIA card number structure.</param>
        /// <param name="area">The card reader area number [0, 48] as specified in the PAM/SOLROVIA configuration.</param>
        /// <param name="readerLogicalNumber">The logical number [1, 256+] (there may be more) of the card reader.</param>
        /// <param name="controllerId">The id of the card access controller.</param>
        /// <param name="captureId">The id of a particular card event capture.</param>
        /// <returns>A <see cref="byte"/> array that contains the packed data in the card access event extra parameters
        ///  data format.</returns>
        private static byte[] packData(
            SolroviaCardNumber cardNumber,
            int area, 
            byte readerLogicalNumber,
            byte controllerId,
            byte captureId)
        {
            // Appends the controller at index 8 and the capture id at index 9, giving the 10 bytes
            // the matching constructor declares.
            return BytePacker.ByteConcatenate(
                packData(cardNumber, area, readerLogicalNumber),
                new[] { controllerId, captureId });
        }

        /// <summary>
        /// Packs card reader and card data into the card access event extra parameters data format.
        /// </summary>
        /// <param name="cardNumber">The full SOLROVIA card number structure.</param>
        /// <param name="area">The card reader area number [0, 48] as specified in the PAM/SOLROVIA configuration.</param>
        /// <param name="readerLogicalNumber">The logical number [1, 256+] (there may be more) of the card reader.</param>
        /// <param name="controllerId">The id of the card access controller.</param>
        /// <param name="captureId">The id of a particular card event capture.</param>
        /// <param name="accessPointId">The id of the access point that secures the particular card reader.</param>
        /// <param name="isOutReader">A value indicating whether the card event was captured at an in (false) or out (true) reader.</param>
        /// <param name="accessPointType">The access point type.</param>
        /// <returns>A <see cref="byte"/> array that contains the packed data in the card access event extra parameters
        ///  data format.</returns>
        private static byte[] packData(
            SolroviaCardNumber cardNumber,
            int area, 
            byte readerLogicalNumber, 
            byte controllerId, 
            byte captureId,
            int accessPointId, 
            bool isOutReader, 
            CardAccessPointType accessPointType)
        {
            var cardNumberBytes = BitConverter.GetBytes(cardNumber.CardNumber64);
            // Stored zero-based like area and reader; the AccessPointId getter adds 1 back, so ids
            // 0 and 1 both read back as 1.
            var accessPointIdByte = (byte)(accessPointId > 0 ? accessPointId - 1 : 0);
            byte options = 0;
            if (isOutReader)
            {
                // Bit 0 of the options byte flags an out reader, and IsOutReader tests the same
                // bit.
                options |= 1;
            }

            // The type is set with the same Top3BitMask that AccessPointType reads with, so the
            // two stay paired.
            options = BytePacker.SetMaskedData(options, (byte)accessPointType, (byte)Bitmasks.Top3BitMask);

            // This repeats the first eight bytes of the shorter packData rather than calling it,
            // so a layout change must be made in both places. Facility is written explicitly
            // little-endian, low byte at index 3. The result is 12 bytes, with the options byte at
            // index 11.
            return BytePacker.ByteConcatenate(
                new[] { (byte)(area > 0 ? area - 1 : 0), (byte)(readerLogicalNumber > 0 ? readerLogicalNumber - 1 : 0), cardNumber.Issue },
                BytePacker.GetLittleEndianBytes(cardNumber.Facility),
                new[] { cardNumberBytes[2], cardNumberBytes[3], cardNumberBytes[4], controllerId, captureId, accessPointIdByte, options });
        }

        /// <summary>
        /// De-serializes an instance of the CardAccessEventExtraParameters with the specified information and context.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for the serialization.</param>
        private CardAccessEventExtraParameters(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardAccessEventExtraParameters"/> class and populates its data 
        /// from the specified parameters.
        /// </summary>
        /// <param name="cardNumber">The full SOLROVIA card number structure.</param>
        /// <param name="area">The card reader area number [0, 48] as specified in the PAM/SOLROVIA configuration.</param>
        /// <param name="readerLogicalNumber">The logical number [1, 256+] (there may be more) of the card reader.</param>
        public CardAccessEventExtraParameters(
            SolroviaCardNumber cardNumber, 
            int area, 
            byte readerLogicalNumber)
            : base(packData(cardNumber, area, readerLogicalNumber), 0, 8)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardAccessEventExtraParameters"/> class and populates its data 
        /// from the specified parameters.
        /// </summary>
        /// <param name="cardNumber">The card number following the SOLROVIA standard.</param>
        /// <param name="area">The card reader area number [0, 48] as specified in the PAM/SOLROVIA configuration.</param>
        /// <param name="readerLogicalNumber">The logical number [1, 256+] (there may be more) of the card reader.</param>
        /// <param name="controllerId">The id of the card access controller.</param>
        /// <param name="captureId">The id of a particular card event capture.</param>
        public CardAccessEventExtraParameters(
            SolroviaCardNumber cardNumber,
            int area, 
            byte readerLogicalNumber, 
            byte controllerId, 
            byte captureId)
            : base(packData(cardNumber, area, readerLogicalNumber, controllerId, captureId), 0, 10)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardAccessEventExtraParameters"/> class and populates its data 
        /// from the specified parameters.
        /// </summary>
        /// <param name="cardNumber">The card number following the SOLROVIA standard.</param>
        /// <param name="area">The card reader area number [0, 48] as specified in the PAM/SOLROVIA configuration.</param>
        /// <param name="readerLogicalNumber">The logical number[1, 256+] (there may be more) of the card reader.</param>
        /// <param name="controllerId">The id of the card access controller.</param>
        /// <param name="captureId">The id of a particular card event capture.</param>
        /// <param name="accessPointId">The id of the access point that secures the particular card reader.</param>
        /// <param name="isOutReader">A value indicating whether the card event was captured at an in (false) or out (true) reader.</param>
        /// <param name="accessPointType">The access point type.</param>
        public CardAccessEventExtraParameters(
            SolroviaCardNumber cardNumber,
            int area,
            byte readerLogicalNumber, 
            byte controllerId, 
            byte captureId, 
            int accessPointId,
            bool isOutReader, 
            CardAccessPointType accessPointType)
            : base(packData(cardNumber, area, readerLogicalNumber, controllerId, captureId, accessPointId, isOutReader, accessPointType), 0, 12)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardAccessEventExtraParameters"/> message class and populate its data from 
        /// a <see cref="byte"/> array.
        /// </summary>
        /// <param name="data">The byte array that contains the data.</param>
        /// <param name="offset">The offset in the byte array at which to start reading.</param>
        /// <param name="length">The length of the data to read.</param>
        public CardAccessEventExtraParameters(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        /// <summary>
        /// Creates a new card access event extra parameters with the specified message data.
        /// </summary>
        /// <param name="messageData">The raw message data.</param>
        /// <param name="offset">The index of the start of the card access event extra parameters data in the raw message data.</param>
        /// <returns>A new instance of the card access event extra parameters.</returns>
        public static CardAccessEventExtraParameters Create(byte[] messageData, int offset)
        {
            // The byte at offset is a length prefix, and the data starts one byte after it.
            var start = offset;
            if (start < messageData.Length)
            {
                start++;
            }

            // An offset at or past the end of the array throws here when the prefix is read. The
            // prefix is trusted only up to the bytes actually left, so a prefix of 30 with 14
            // bytes remaining gives 14. There is no cap at BaseSize, so the trailing card number
            // bytes are kept.
            int length = messageData[offset];
            if (length > messageData.Length - start)
            {
                length = messageData.Length - start;
            }

            return new CardAccessEventExtraParameters(messageData, start, length);
        }

        /// <summary>
        /// Gets the length of the extra parameters entity in a stream.
        /// </summary>
        public override int ByteSize
        {
            // This is the data length without the prefix byte: 8, 10 or 12 when built from values,
            // or whatever the prefix allowed.
            get { return DataLength; }
        }

        /// <summary>
        /// Gets the card reader number. If the extra data flag is set and the raw extra parameter data contains the
        /// controller id, the controller id forms the upper byte above the 7 bits of the logical reader number,
        /// allowing 256+ logical card reader numbers.
        ///  
        /// PRE: ByteSize >= 8
        /// </summary>
        public int ReaderLogicalNumber
        {
            get
            {
                // The low seven bits hold the zero-based reader number, and bit 7 says the
                // controller byte extends it.
                var readerFlags = GetMessageByte(1);
                int readerNumber =
                    BytePacker.GetMaskedData(readerFlags, (byte)ReaderMask.ReaderMask);
                // The extension needs both the flag and a controller byte. A reader byte of 0x85
                // with controller 2 gives 5 | 0x200 = 517, returned as 518.
                if (BytePacker.IsBitSet(readerFlags, (Bitmasks)ReaderMask.ReaderExtraData) && DataLength > 8)
                {
                    readerNumber |= ControllerNumber << 8;
                }

                // SOLROVIA reports readers zero based.
                return readerNumber + 1;
            }
        }

        /// <summary>
        /// Gets the issue number from the card number.
        /// 
        /// PRE: ByteSize >= 8
        /// </summary>
        public byte Issue
        {
            get { return GetMessageByte(2); }
        }

        /// <summary>
        /// Gets the facility number from the card number.
        /// 
        /// PRE: ByteSize >= 8
        /// </summary>
        public ushort Facility
        {
            // Little-endian: index 3 is the low byte, so 0x34 followed by 0x12 gives 0x1234.
            get { return (ushort)(GetMessageByte(4) << 8 | GetMessageByte(3)); }
        }

        /// <summary>
        /// Gets the 4th (zero based index) byte (byte number 5) of the card number that can make up all or part of the
        /// 8 byte long card number.
        /// 
        /// PRE: ByteSize >= 8
        /// </summary>
        public byte CardNumberExtra2
        {
            get
            {
                // Indexes 5 to 7 hold bytes 2, 3 and 4 of CardNumber64, as written by packData.
                return GetMessageByte(5);
            }
        }

        /// <summary>
        /// Gets the 5th (zero based index) byte (byte number 6) of the card number that can make up all or part
        /// of the 8 byte long card number.
        /// 
        /// PRE: ByteSize >= 8
        /// </summary>
        public byte CardNumberExtra3
        {
            get
            {
                return GetMessageByte(6);
            }
        }

        /// <summary>
        /// Gets the 6th (zero based index) byte (byte number 7) of the card number that can make up all or part
        /// of the 8 byte long card number.
        /// 
        /// PRE: ByteSize >= 8
        /// </summary>
        public byte CardNumberExtra4
        {
            get
            {
                return GetMessageByte(7);
            }
        }

        /// <summary>
        /// Gets the 8 bit controller id that is the 8th (zero based index) byte. This can be used
        /// only if the event data has this byte.
        /// 
        /// PRE: ByteSize > 8 
        /// </summary>
        public byte ControllerNumber
        {
            get
            {
                // Data without this byte reads as controller 0, which looks the same as a real
                // controller 0.
                if (DataLength < 9)
                {
                    return 0;
                }

                return GetMessageByte(8);
            }
        }

        /// <summary>
        /// Gets the 2 bit capture id that denotes how the card event was captured. This can be used only if the 
        /// event data has this 3rd byte.
        /// 
        /// PRE: <see cref="ByteSize"/> > 9 
        /// </summary>
        public byte CaptureId
        {
            get
            {
                // Data shorter than 10 bytes reads as capture id 0.
                if (DataLength < 10)
                {
                    return 0;
                }

                return GetMessageByte(9);
            }
        }

        /// <summary>
        /// Gets the 8 bit number (0[-255]) of the access point that the card event occurred at. 
        /// This is a field composed of the ACCP number (5 bits - 0 based) and the OUT/IN reader indicator flag. If
        /// ACCP number = 0 and the access point type is ACCP_TYPE_NONE then this indicates card event occurred at a
        /// host computer rather than a card access controller. This can be used only if the event data contains this 
        /// 4th byte in the data format.
        /// 
        /// PRE: ByteSize > 10 
        /// </summary>
        public int AccessPointId
        {
            get
            {
                // Missing data gives 0, while a stored byte always gives at least 1, so 0 here
                // means the byte was absent.
                if (DataLength < 11)
                {
                    return 0;
                }

                return GetMessageByte(10) + 1;
            }
        }

        /// <summary>
        /// Gets the access point type that the card event occurred at. 
        /// If the <see cref="AccessPointId"/> is equal to zero and the access point type is equal to <see cref="CardAccessPointType.None"/> 
        /// then this indicates that the card event occurred at a host computer rather than a card access controller. 
        /// This can be used only if the event data contains this 5th byte in the data format.
        /// 
        /// PRE: <see cref="ByteSize"/> > 11
        /// </summary>
        public CardAccessPointType AccessPointType
        {
            get
            {
                // Type and out-reader flag share the options byte at index 11; short data gives
                // None here and false from IsOutReader.
                if (DataLength < 12)
                {
                    return CardAccessPointType.None;
                }

                return (CardAccessPointType)BytePacker.GetMaskedData(
                    GetMessageByte(11), 
                    (byte)Bitmasks.Top3BitMask);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the card event was captured at an out or in reader. This can be used only if
        /// the event data contains this 5th byte in the data format.
        /// 
        /// PRE: <see cref="ByteSize"/> > 11
        /// </summary>
        public bool IsOutReader
        {
            get
            {
                if (DataLength < 12)
                {
                    return false;
                }

                return BytePacker.IsBitSet(GetMessageByte(11), Bitmasks.BottomBit);
            }
        }

        /// <summary>
        /// Gets the 8 bit spare field from the end of the card data format. This can be used only if the event data 
        /// contains this 6th byte in the data format.
        /// 
        /// PRE: <see cref="ByteSize"/> > 12
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private byte Spare
        {
            get 
            {
                // The spare byte is index 12, the last before CardNumberOffset, so it needs at
                // least 13 bytes.
                if (DataLength < CardNumberOffset)
                {
                    return 0;
                }

                return GetMessageByte(12);
            }
        }

        /// <summary>
        /// Gets the 6th (zero based index) to 13th (zero based index) bytes of the card number that can make up all 
        /// or part of the 14 byte long card number. This can be used only if the event data contains this 7th to 14th
        /// bytes in the data format.
        /// 
        /// PRE: <see cref="ByteSize"/> > 13.
        /// </summary>
        public byte[] CardNumberExtra5
        {
            get
            {
                // The variable tail runs from index 13 to the end of the data, so 20 bytes of data
                // give 7 bytes here. packData never builds more than 12 bytes, so only data read
                // from a message can have a tail.
                if (DataLength < 14)
                {
                    return new byte[0];
                }

                return GetMessageBytes(CardNumberOffset, DataLength);
            }
        }

        /// <summary>
        /// Get a range of bytes from the data.
        /// </summary>
        /// <param name="startByte">Zero based inclusive index of the start of the range.</param>
        /// <param name="endByte">Zero based exclusive index of the end of the range.</param>
        /// <returns>The bytes specified by the range.</returns>
        private byte[] GetMessageBytes(int startByte, int endByte)
        {
            var bytes = new List<byte>();
            // endByte is exclusive; callers pass DataLength, so the range stops at the last data
            // byte.
            for (var i = startByte; i < endByte; ++i)
            {
                bytes.Add(GetMessageByte(i));
            }

            return bytes.ToArray();
        }

        /// <summary>
        /// Gets the minimal size of the card access event extra parameter.
        /// </summary>
        public static int BaseSize
        {
            get
            {
                // This is 13, counting the spare byte but not the variable card number tail. The
                // constructors that pack values build 8, 10 or 12 bytes, fewer than this.
                return tags.Length;
            }
        }

        /// <summary>
        /// Mask data for the card reader.
        /// </summary>
        private enum ReaderMask
        {
            /// <summary>
            /// Reader extra data present.
            /// </summary>
            ReaderExtraData = 0x80,

            /// <summary>
            /// MAsk for 7 bits.
            /// </summary>
            ReaderMask = 0x7F
        }
    }
}
