/*
 * Decodes the reply to a control unit id change. After the base header it holds the new id byte, a
 * 32-bit serial number and a 16-bit result code, and Put writes them back in that order.
 * ResultDescription maps the result code to a localized text.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages;
using Resources = BRARINIA.ZENRELIA.Resources;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{
    /// <summary>
    /// Set address of control unit
    /// </summary>
    public class SetControlUnitIdReply : ControlUnitMessage
    {
        public uint SerialNumber { get; set; }
        /// <summary>
        /// Set only from the wire, so any 16-bit value can appear here, even one outside the three
        /// named codes.
        /// </summary>
        public Reply Result { get; private set; }

        public string ResultDescription
        {
            get
            {
                switch (this.Result)
                {
                    case Reply.Success:
                        return BRARINIA.ZENRELIA.Resources.GENERAL_Ok;
                    case Reply.Failure:
                        return BRARINIA.ZENRELIA.Resources.Error;
                    case Reply.ProductionSSDFault:
                        return BRARINIA.ZENRELIA.Resources.ProductionSSDFault;
                    // Codes beyond the defined ones, for example 5, show the same error text as
                    // Failure.
                    default:
                        return BRARINIA.ZENRELIA.Resources.Error;
                }
            }
        }

        public byte NewId { get; private set; }

        public SetControlUnitIdReply(ByteArrayReader D): base(D)
        {
            this.NewId = D.NextByte();
            this.SerialNumber = D.NextLongWord();
            this.Result = (Reply)D.NextWord();
        }

        /// <summary>
        /// Write the message into the byte array.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = this.NewId;
            B.NextLongWord = this.SerialNumber;
            B.NextWord = (ushort)this.Result;
        }

        /// <summary>
        /// Success is 0, and the following members take 1 and 2.
        /// </summary>
        public enum Reply
        {
            Success = 0,
            Failure,
            ProductionSSDFault
        }
    }
}
