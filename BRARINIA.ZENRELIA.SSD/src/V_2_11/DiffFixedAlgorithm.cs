/*
 * Three alarm levels, then rise time and step down, one byte each, overlaid in AlgorithmUnion.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct DiffFixedAlgorithm
	{
		public byte PreAlarmLevel;
		public byte AlarmLevel;
		public byte HeavyAlarmLevel;
		public byte RiseTime;
		public byte StepDown;
	}
}
