/*
 * Holds two smoke offsets then two heat levels, one byte each, read through AlgorithmUnion.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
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
