/*
 * Reply that carries a fixed block of 20 bytes after the control unit fields; the block is exposed
 * as Data and returned by GetReplyData.
 */
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_4
{
    public class GetEBLWinDataReply : ControlUnitMessage
    {
        #region Constructors

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public GetEBLWinDataReply() : base((ushort)ParameterIDs.GetEBLWinDataReply, 0)
        {
            // Every constructor allocates 20 zeroed bytes, so Data is never null, even before
            // anything is read.
            Data = new byte[20];
        }

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public GetEBLWinDataReply(byte theControlUnit) :
            base((ushort)ParameterIDs.GetEBLWinDataReply, theControlUnit)
        {
            Data = new byte[20];
        }

        /// <summary>
        /// Constructs the message to be read from a byte array.
        /// </summary>
        public GetEBLWinDataReply(ByteArrayReader D) : base(D)
        {
            Data = new byte[20];
            // Reads exactly 20 bytes one at a time, with no length field, so the count must match
            // what the sender writes.
            for (int i = 0; i < 20; i++)
            {
                Data[i] = D.NextByte();
            }
        }

        #endregion Constructors

        #region Properties

        public byte[] Data { get; private set; }

        public override string EventDescription
        {
            get { return "GetEBLWinDataReply"; }
        }

        #endregion

        #region Methods

        public override byte[] GetReplyData()
        {
            // Returns the array itself, not a copy, so a caller that changes it changes the
            // message.
            return Data;
        }
        #endregion
    }
}
