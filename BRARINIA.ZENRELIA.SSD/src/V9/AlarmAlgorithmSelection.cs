/*
 * Four bytes holding a main alarm algorithm, an alternative alarm algorithm, a time channel, and
 * one unused byte that fills the record.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V9
{
	/// <summary>Alarm algorithm selection data structure.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public unsafe struct AlarmAlgorithmSelection
	{
		public byte AlarmAlgorithm;
		public byte AlternativeAlarmAlgorithm;
		public byte TimeChannel;
		public byte NotUsed;
	}
}
