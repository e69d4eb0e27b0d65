using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Solrovia.Messaging
{
    /// <summary>6 byte public card number originating from the legacy 1000 card reader protocol</summary>
    /// <remarks>Could not use an opaque 6 byte structure  because of asn.1 DER encoding limtations, unsafe structure not suppored by binary serialization</remarks>
    [Serializable]
    public class ZendenexCardNumber : CardNumber
    {
        /// <summary>
        /// Eight bytes are stored, ordered from cardNo0 (lowest) up to facilityNoHi (highest).
        /// </summary>
        private byte cardNo0; // lowest order byte
        private byte cardNo1;
        private byte cardNo2;
        private byte cardNo3;
        private byte cardNo4;
        private byte issueNo;
        private byte facilityNoLo;
        private byte facilityNoHi; // highest order byte

        /// <summary>defaut serialisation constructor</summary>
        private ZendenexCardNumber()
        {
        }

        /// <summary>
        /// Deserialisation constructor
        /// </summary>
        /// <param name="info">Serialisation Info</param>
        /// <param name="context">Streaming Context</param>
        protected ZendenexCardNumber(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // Field names must match the keys written in GetObjectData, or deserialisation throws.
            cardNo0 = info.GetByte("cardNo0");
            cardNo1 = info.GetByte("cardNo1");
            cardNo2 = info.GetByte("cardNo2");
            cardNo3 = info.GetByte("cardNo3");
            cardNo4 = info.GetByte("cardNo4");
            issueNo = info.GetByte("issueNo");
            facilityNoLo = info.GetByte("facilityNoLo");
            facilityNoHi = info.GetByte("facilityNoHi");
        }

        /// <summary>Legacy 1000 card reader public card number constructor</summary>
        public ZendenexCardNumber(byte cardNo0, byte cardNo1, byte cardNo2, byte cardNo3, byte cardNo4, byte issueNo, byte facilityLow, byte facilityHigh)
        {
            this.cardNo0 = cardNo0;
            this.cardNo1 = cardNo1;
            this.cardNo2 = cardNo2;
            this.cardNo3 = cardNo3;
            this.cardNo4 = cardNo4;
            this.issueNo = issueNo;
            this.facilityNoLo = facilityLow;
            this.facilityNoHi = facilityHigh;
        }

        /// <summary>Equality comparer, makes sense for all objects the compile warning that its not there is a libelous fabrication</summary>
        /// <returns>true if object is an equal number</returns>
        /// <remarks>Can not use the messy base class member because can not rely on derived classes to implement it correctly</remarks>
        public override bool Equals(object obj)
        {
            ZendenexCardNumber other = obj as ZendenexCardNumber;

            if (other == null)
            {
                return false;
            }

            // Every stored byte takes part in equality, including cardNo4 and the issue number.
            return this.cardNo0 == other.cardNo0 && this.cardNo1 == other.cardNo1 && this.cardNo2 == other.cardNo2 && this.cardNo3 == other.cardNo3 && this.cardNo4 == other.cardNo4 && this.issueNo == other.issueNo && this.facilityNoLo == other.facilityNoLo && this.facilityNoHi == other.facilityNoHi;
        }

        /// <summary>Serialisation of the object</summary>
        /// <param name="info">Serialisation Info</param>
        /// <param name="context">Streaming Context</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // Base data is written first so the base deserialisation constructor finds its own
            // values.
            base.GetObjectData(info, context);
            info.AddValue("cardNo0", cardNo0);
            info.AddValue("cardNo1", cardNo1);
            info.AddValue("cardNo2", cardNo2);
            info.AddValue("cardNo3", cardNo3);
            info.AddValue("cardNo4", cardNo4);
            info.AddValue("issueNo", issueNo);
            info.AddValue("facilityNoLo", facilityNoLo);
            info.AddValue("facilityNoHi", facilityNoHi);
        }

        /// <summary>Hash code for this number</summary>
        /// <returns>Hash code of the card number32</returns>
        /// <remarks>this class could well override the methods using the Card number32</remarks>
        public override int GetHashCode()
        {
            // Uses only cardNo0 to cardNo3, so numbers differing in cardNo4, issue or facility
            // share a hash; this stays consistent with Equals because equal numbers always share
            // those four bytes.
            return CardNumber32.GetHashCode();
        }

        // Read only properties

        /// <summary>Facility number for this card</summary>
        public ushort FacilityNumber
        {
            get
            {
                // For example facilityNoHi 0x12 and facilityNoLo 0x34 give 0x1234, which is 4660.
                return (ushort) ((this.facilityNoHi << 8) + this.facilityNoLo);
            }
        }
        /// <summary>32bit card number across all values</summary>
        /// <remarks>This the definitive value of the larger composite value</remarks>
        public uint CardNumber32
        {
            get
            {
                // cardNo4 is not part of this value. For example bytes 0x01,0x02,0x03,0x04 from
                // cardNo3 down to cardNo0 give 0x01020304.
                return (uint) (this.cardNo3 << 24) + (uint) (this.cardNo2 << 16) + (uint) (this.cardNo1 << 8) + cardNo0;
            }
        }
        /// <summary>16bit card number value</summary>
        /// <remarks>This is generally the legacy 1000 value</remarks>
        public ushort CardNumber16
        {
            get
            {
                // These are the low two bytes of CardNumber32, so CardNumber16 always equals
                // CardNumber32 truncated to 16 bits.
                return (ushort) ((this.cardNo1 << 8) + cardNo0);
            }
        }
        public byte CardNo0 { get { return cardNo0; } }
        public byte CardNo1 { get { return cardNo1; } }
        public byte CardNo2 { get { return cardNo2; } }
        public byte CardNo3 { get { return cardNo3; } }
        public byte CardNo4 { get { return cardNo4; } }
        public byte IssueNumber { get { return issueNo; } }
    }

}
