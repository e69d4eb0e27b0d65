using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.IMsgDev
{
	/// <summary>
	/// The event log of a control unit, read from its memory: setting Data decodes the log block
	/// into the messages of its general, alarm and interlocking logs.
	/// </summary>
	public interface IEventLog
	{
		byte[] Data { get; set; }

		/// <summary>False when the checksum of the block does not match its contents.</summary>
		bool ChecksumOK { get; }

		List<IMessage> All { get; }

		List<IMessage> Alarm { get; }

		List<IMessage> Interlocking { get; }

		List<IMessage> Fault { get; }

		List<IMessage> General { get; }

		List<IMessage> LEDTest { get; }

		bool HasInterlockingLog { get; }
	}
}
