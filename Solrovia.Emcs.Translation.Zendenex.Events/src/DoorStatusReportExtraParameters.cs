namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using Encoding;
    using CommonUse;

    /// <summary>
    /// Represents the message action for SOLROVIA 1000 door status report.
    /// </summary>
    [Serializable]
    public sealed class DoorStatusReportExtraParameters : RtuStatusReportExtraParametersBase
    {
        /// <summary>
        /// Deserialisation tag for door status byte.
        /// </summary>
        private const string doorStatusMaskTag = "doorStatusMask";
        /// <summary>
        /// Deserialisation tag for the large door status mask.
        /// </summary>
        private const string doorStatusLargeMaskTag = "doorStatusLargeMask";

        /// <summary>
        /// Holds either a DoorStatusMask or a DoorStatusLargeMask, chosen by the data length. It
        /// stays null when fewer than BaseSize + 5 = 10 bytes were given, and GetBytes checks for
        /// that.
        /// </summary>
        internal readonly DoorStatusMask doorStatusMask;
        
        /// <summary>
        /// Gets the bytesize of the encoded parameters.
        /// </summary>
        /// <value>The bytesize of the encoded parameters.</value> 
        /// <remarks>
        /// This property is used at the higher level protocols to determine how much of a byte stream is to be interpreted as
        /// an EMCS message.
        /// </remarks>
        public override int ByteSize 
        {
            get
            {
                return DataLength;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorStatusReportExtraParameters"/> class
        /// during deserialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The serialisation context.</param>
        private DoorStatusReportExtraParameters(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
            try
            {
                // The large mask is tried first. SerializationInfo.GetValue throws
                // SerializationException when a tag is absent, so data stored under the small-mask
                // tag falls through to the catch.
                doorStatusMask = (DoorStatusLargeMask)info.GetValue(doorStatusLargeMaskTag, typeof(DoorStatusLargeMask));
            }
            catch (SerializationException)
            {
                doorStatusMask = (DoorStatusMask)info.GetValue(doorStatusMaskTag, typeof(DoorStatusMask));
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DoorStatusReportExtraParameters"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        public DoorStatusReportExtraParameters(byte[] data, int offset, int length)
            :base(data, offset, length)
        {
            // With BaseSize 5, thirteen or more bytes select the large mask and ten to twelve the
            // small one. Both start right after the five base bytes. Fewer than ten leaves the
            // mask null.
            if (length >= BaseSize + 8)
            {
                doorStatusMask = new DoorStatusLargeMask(data, offset + BaseSize);
            }
            else if (length >= BaseSize + 5)
            {
                doorStatusMask = new DoorStatusMask(data, offset + BaseSize);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorStatusReportExtraParameters"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public DoorStatusReportExtraParameters(byte[] data)
            :this(data, 0, data.Length)
        {
        }

        /// <summary>
        /// Factory method to allow the creation of EventExtraParameters derived objects to
        /// be delegated to another class.
        /// </summary>
        /// <param name="messageData"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static DoorStatusReportExtraParameters Create(byte[] messageData, int offset)
        {
            // The first byte is the length prefix. It is capped at BaseSize + 10 = 15, enough for a
            // large mask and the access point bytes, so a prefix of 20 still builds from 15 bytes.
            int count = messageData[offset];
            if (count > BaseSize + 10)
            {
                count = BaseSize + 10;
            }
            int arrayOffset = offset;
            // The prefix is skipped only when it lies inside the array; otherwise the offset is
            // passed on unchanged.
            if (arrayOffset < messageData.Length)
            {
                arrayOffset++; // Skip the length.
            }
            return new DoorStatusReportExtraParameters(messageData, arrayOffset, count);
        }

        /// <summary>
        /// Gets a byte array representation of the parameters.
        /// </summary>
        /// <returns>
        /// A byte array representation of the parameters.
        /// </returns>
        public override byte[] GetBytes()
        {
            // No mask was decoded, so the base bytes are returned as they stand.
            if (doorStatusMask == null)
            {
                return base.GetBytes();
            }
            // The first five base bytes are kept, then the mask's own encoding, then any base
            // bytes that follow the mask.
            byte[] baseBytes = base.GetBytes();
            byte[] maskBytes = doorStatusMask.GetBytes();
            byte[] bytes = new byte[BaseSize];
            System.Buffer.BlockCopy(baseBytes, 0, bytes, 0, BaseSize);
            int tailStart = BaseSize + maskBytes.Length;
            byte[] tail = new byte[Math.Max(0, baseBytes.Length - tailStart)];
            if (tail.Length > 0)
            {
                System.Buffer.BlockCopy(baseBytes, tailStart, tail, 0, tail.Length);
            }
            return BytePacker.ByteConcatenate(new byte[][]{bytes, maskBytes, tail});
        }

        /// <summary>
        /// Implements the ISerializable interface to allow us to store internal state.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The streaming context.</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            base.GetObjectData(info, context);
            // The tag written here must match one the deserialisation constructor tries, or the
            // mask type is lost on the round trip.
            if (doorStatusMask != null && doorStatusMask.GetType() == typeof(DoorStatusLargeMask))
            {
                info.AddValue(doorStatusLargeMaskTag, doorStatusMask);
            }
            else
            {
                info.AddValue(doorStatusMaskTag, doorStatusMask);
            }
        }

        /// <summary>
        /// Gets the access point ID.
        /// </summary>
        public int AccessPointId
        {
            get
            {
                // Byte 13 is read only when at least fifteen bytes are present; otherwise 0 is
                // returned.
                if (DataLength < 15)
                {
                    return 0;
                }
                else
                {
                    // Stored zero-based, so a stored 0 reads as access point 1.
                    return GetMessageByte(13) + 1; // Change to 1 - based.
                }
            }
        }

        /// <summary>
        /// Gets the access point type.
        /// </summary>
        public CardAccessPointType AccessPointType
        {
            get
            {
                if (DataLength < 15)
                {
                    return 0;
                }
                else
                {
                    // The type is the top three bits (0xE0) of byte 14. Bit 0 of the same byte is
                    // the out-reader flag.
                    return (CardAccessPointType)BytePacker.GetMaskedData(GetMessageByte(14), 0xE0);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is an out reader.
        /// </summary>
        public bool IsOutReader
        {
            get
            {
                if (DataLength < 15)
                {
                    return false;
                }
                else
                {
                    return BytePacker.IsBitSet(GetMessageByte(14), Bitmasks._bit00);
                }
            }
        }

        /// <summary>
        /// Gets the size of the message parameters that precede the door status mask.
        /// </summary>
        public static int BaseSize
        {
            // These five leading bytes are the ones the status-report base class reads.
            // RtuStatusReportExtraParameters uses seven.
            get
            {
                return 5;
            }
        }
    }
}
