using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V9
{
	/// <summary>
	/// Three bytes. It overlaps only the first bytes of the other union views.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct FixedAlgorithm
	{
		/// <summary>Pre-alarm level for the algorithm.</summary>
		public byte PreAlarmLevel;
		/// <summary>Alarm level for the algorithm.</summary>
		public byte AlarmLevel;
		/// <summary>Heavy alarm level.</summary>
		public byte HeavyAlarmLevel;
	}
}
