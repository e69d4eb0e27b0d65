/*
 * Holds zone and address as two 16-bit values, four bytes in all.
 */
using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V8
{
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct ZoneAddress
	{
		public ushort Zone;
		public ushort Address;
	}
}
