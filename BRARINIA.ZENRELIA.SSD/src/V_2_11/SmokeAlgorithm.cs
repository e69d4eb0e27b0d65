using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
	/// <summary>Represents an adaptive smoke algorithm's SSD data.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public unsafe struct SmokeAlgorithm
	{
		/// <summary>Min. AS-Level for pre-alarm</summary>
		public byte PreAlarmOffset;
		/// <summary>Min. AS-Level for alarm state</summary>
		public byte AlarmOffset;
		/// <summary>Min. AS-Level for much smoke alarm state</summary>
		public byte MuchSmokeAlarmOffset;
		/// <summary>
		/// Minimum AS-level for smoldering alarm.
		/// </summary>
		public byte SmoulderingOffset;
		/// <summary>
		/// Number of step down values in AS buffer.
		/// </summary>
		public byte MaxStep;
	}
}
