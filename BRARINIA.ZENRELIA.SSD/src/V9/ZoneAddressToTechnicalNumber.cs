/*
 * Holds a 16-bit zone at offset 0, then address, loop and loop address bytes, six bytes in all.
 */
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V9
{
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public struct ZoneAddressToTechnicalNumber
	{
		public ushort Zone;
		public byte Address;
		public byte Loop;
		public byte LoopAddress;
		public byte Dummy; // Pad to word boundary
	}
}
