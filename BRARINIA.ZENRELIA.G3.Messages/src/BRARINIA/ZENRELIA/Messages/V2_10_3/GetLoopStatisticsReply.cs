/*
 * Decodes a reply carrying poll and fault counters for one subloop. The base reader consumes the
 * sub-loop header first, then this type reads a receiver byte, four 32-bit counters and one 16-bit
 * counter in that order. It also copies the header's unit, loop and subloop into the Replying
 * properties.
 */
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V2_5;

namespace BRARINIA.ZENRELIA.Messages.V2_10_3
{
    public class GetLoopStatisticsReply : NMASTSubLoopMessage
    {
        public byte ReplyingUnit { get; set; }
        public byte ReplyingLoop { get; set; }
        public byte ReplyingSubLoop { get; set; }
        public byte Receiver { get; set; }
        public uint Polls { get; set; }
        public uint ParityFaults { get; set; }
        public uint BitFaults { get; set; }
        public uint NoReplyFaults { get; set; }
		public ushort BitLengthFaults { get; set; }

        public GetLoopStatisticsReply(ByteArrayReader d) : base(d) 
        {
            this.Receiver = d.NextByte();
            this.Polls = d.NextLongWord();
            this.ParityFaults = d.NextLongWord();
            this.BitFaults = d.NextLongWord();
            this.NoReplyFaults = d.NextLongWord();
            this.BitLengthFaults = d.NextWord();
            // The Replying values come from the header the base constructor has already parsed,
            // not from extra bytes in the stream.
            this.ReplyingUnit = this.ControlUnit;
            this.ReplyingLoop = this.Loop;
            this.ReplyingSubLoop = this.SubLoop;
        }

        /// <summary>
        /// Builds an empty reply in which Receiver, all counters and the Replying fields stay 0.
        /// </summary>
        public GetLoopStatisticsReply(byte controlunit, byte loop, byte subloop) : 
            base(MessageType.GetLoopStatisticsReply, controlunit, loop, subloop)
		{
		}

		public override string EventDescription
        {
			get { return "GetLoopStatisticsReply"; } 
		}
	}
}
