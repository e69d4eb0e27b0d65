namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// A card number as the controllers send it, 8 bytes: facility code (low byte first), issue
    /// number, then the five bytes of the card number, least significant first.
    /// </summary>
    [Serializable]
    public sealed class SolroviaCardNumber : ZendenexData
    {
        public const int Size = 8;
        private const int facilityOffset = 0;
        private const int issueOffset = 2;
        private const int cardOffset = 3;
        private const int cardBytes = 5;

        private static readonly string[] tags = { "facilityLow", "facilityHigh", "issue", "card0", "card1", "card2", "card3", "card4" };

        private SolroviaCardNumber(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>Reads the 8 bytes that start at the offset.</summary>
        public SolroviaCardNumber(byte[] data, int offset)
            : base(data, offset, Size)
        {
        }

        public SolroviaCardNumber(uint code, ushort facility, byte issue)
            : this(facility, issue, (byte)code, (byte)(code >> 8), (byte)(code >> 16), (byte)(code >> 24), 0)
        {
        }

        /// <summary>Builds the number from its facility, issue and card bytes (low, high, then three more).</summary>
        public SolroviaCardNumber(ushort facility, byte issue, byte cardLow, byte cardHigh, byte cardExtra2, byte cardExtra3, byte cardExtra4)
            : base(new[] { (byte)facility, (byte)(facility >> 8), issue, cardLow, cardHigh, cardExtra2, cardExtra3, cardExtra4 }, 0, Size)
        {
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        public ushort Facility
        {
            get { return (ushort)(GetMessageByte(facilityOffset) | (GetMessageByte(facilityOffset + 1) << 8)); }
        }

        public byte Issue
        {
            get { return GetMessageByte(issueOffset); }
        }

        /// <summary>The low 32 bits of the card number.</summary>
        public uint CardNumber
        {
            get { return (uint)CardNumber64; }
        }

        /// <summary>The whole 40-bit card number.</summary>
        public ulong CardNumber64
        {
            get
            {
                ulong value = 0;
                for (int i = cardBytes - 1; i >= 0; i--)
                {
                    value = (value << 8) | GetMessageByte(cardOffset + i);
                }

                return value;
            }
        }
    }
}
