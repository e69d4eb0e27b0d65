/*
 * Holds three alarm offsets and a sampling interval, one byte each, as one of the AlgorithmUnion
 * layouts.
 */
using System.Runtime.InteropServices;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct ClassicAlgorithm
	{
		public byte PreAlarmOffset;
		public byte AlarmOffset;
		public byte MuchSmokeAlarmOffset;
		public byte SamplingsInterval;
	}
}
