/*
 * Asks the control unit with a given serial number to take a new id. It derives from Message, so
 * its header carries only the message type. The payload is the 32-bit serial number followed by
 * the new id byte, in the same order for the reader and for Put, whereas the reply puts the id
 * first.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{
    /// <summary>
    /// Set address of control unit
    /// </summary>
    public class SetControlUnitIdRequest : Message
    {
        public uint SerialNumber { get; set; }
        public byte NewId { get; private set; }

        public SetControlUnitIdRequest(uint sno, byte newid):base(MessageType.SetControlUnitIdRequest)
        {
            NewId = newid;
            this.SerialNumber = sno;
        }

        public SetControlUnitIdRequest(ByteArrayReader D)
            : base(D)
        {
            this.SerialNumber = D.NextLongWord();
            this.NewId = D.NextByte();
        }

        /// <summary>
        /// Write the message into the byte array.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextLongWord = this.SerialNumber;
            B.NextByte = NewId;
        }
        public override string EventDescription
        {
            get
            {
                // Example: serial 1234 and id 5 give "SetControlUnitIdRequest, SNO 1234, New id
                // 5".
                return string.Format("SetControlUnitIdRequest, SNO {0}, New id {1}", SerialNumber, NewId);
            }
        }

    }
}
