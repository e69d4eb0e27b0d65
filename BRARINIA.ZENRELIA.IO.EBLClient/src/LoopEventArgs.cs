using System;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	/// <summary>
	/// The reply to a loop current request (OnLoopCurrentReply): the loop's current and resistance
	/// and those of its sub-loops.
	/// </summary>
	public class LoopCurrentEventArgs : EventArgs
	{
		public LoopCurrentEventArgs(IMessage msg)
		{
			Reply = msg as G3.Messages.V2_5.GetLoopCurrentReply;
		}

		public G3.Messages.V2_5.GetLoopCurrentReply Reply { get; }
	}

	/// <summary>
	/// The statistics of a loop or sub-loop (OnGetLoopStatisticsReply).
	/// </summary>
	public class LoopStatisticsEventArgs : EventArgs
	{
		public LoopStatisticsRecord Statistics { get; set; }
	}

	/// <summary>
	/// The poll and fault counters a control unit keeps for one loop or sub-loop.
	/// </summary>
	public class LoopStatisticsRecord
	{
		public byte ReplyingUnit { get; set; }

		public byte ReplyingLoop { get; set; }

		public byte ReplyingSubLoop { get; set; }

		public byte Receiver { get; set; }

		public uint Polls { get; set; }

		public uint ParityFaults { get; set; }

		public uint BitFaults { get; set; }

		public uint BitLengthFaults { get; set; }

		public uint NoReplyFaults { get; set; }

		public DateTime Time { get; set; }

		public bool TimedOut { get; set; }
	}
}
