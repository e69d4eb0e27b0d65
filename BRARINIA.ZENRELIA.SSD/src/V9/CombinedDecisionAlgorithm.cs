/*
 * Two smoke offsets then two heat levels, one byte each, overlaid in AlgorithmUnion.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V9
{
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct CombinedDecisionAlgorithm
	{
		public byte SmokePreAlarmOffset;
		public byte SmokeAlarmOffset;

		public byte HeatPreAlarmLevel;
		public byte HeatAlarmLevel;
	}
}
