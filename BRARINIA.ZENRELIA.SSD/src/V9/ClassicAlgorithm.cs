/*
 * Four one-byte parameters in fixed order, one of the layouts shared through AlgorithmUnion.
 */
using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V9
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
