/*
 * Carries the state of one network ring for a control unit: the ring number, whether the ring is
 * closed, and up to 30 unit numbers found on it. The byte-array constructor and Put share one
 * layout: one byte each for ring number, closed flag and count, then the unit bytes. Both stop
 * after 30 entries.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages;
using System.Linq;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{
    public class GetNetworkRingStatusReply : ControlUnitMessage
    {
        public byte RingNumber { get; set; }
        public bool RingClosed { get; set; }
        public byte NumberOfUnitsFound { get; set; }
        /// <summary>
        /// Fixed 30-slot buffer; slots past the reported count keep 0 unless they are set directly.
        /// </summary>
        public byte[] UnitsFound { get; set; } = new byte[30];

        public GetNetworkRingStatusReply(byte controlunit, byte ringnumber, bool ringclosed, byte noofunitsfound, byte[] unitsfound) :
            base(MessageType.GetNetowrkRingStatusReply, controlunit)
        {
            this.RingNumber = ringnumber;
            this.RingClosed = ringclosed;
            this.NumberOfUnitsFound = noofunitsfound;

            // Copies at most 30 entries. With a count of 5, only unitsfound[0] to unitsfound[4]
            // are read, so the caller's array must hold at least that many.
            for (byte i = 0; i < NumberOfUnitsFound && i < 30 ; i++)
            {
                this.UnitsFound[i] = unitsfound[i];
            }
        }

        public GetNetworkRingStatusReply(ByteArrayReader D) : base(D)
        {
            RingNumber = D.NextByte();
            // Any nonzero byte reads as closed, and Put writes true back as 1.
            RingClosed = Convert.ToBoolean(D.NextByte());
            NumberOfUnitsFound = D.NextByte();
            for (byte i = 0; i < NumberOfUnitsFound && i < 30; i++)
            {
                UnitsFound[i] = D.NextByte();
            }
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = RingNumber;
            B.NextByte = Convert.ToByte(RingClosed);
            B.NextByte = NumberOfUnitsFound;
            for (byte i = 0; i < NumberOfUnitsFound && i < 30; i++)
            {
                B.NextByte = UnitsFound[i];
            }
        }

        public override string EventDescription
        {
            get
            {
                // Joins all 30 slots, so a count of 2 still lists 28 trailing entries, which are
                // zeros unless set.
                var str = string.Join(", ", this.UnitsFound);
                return string.Format("GetNetworkRingStatusReply, CU {0}, RingNumber {1}, RingClosed {2}, NoOfUnitsFound {3}, UnitsFound {4}", ControlUnit, RingNumber, RingClosed, NumberOfUnitsFound, str);
            }
        }

    }
}
