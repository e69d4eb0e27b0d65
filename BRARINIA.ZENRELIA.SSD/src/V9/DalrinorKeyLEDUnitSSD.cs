/*
 * Eight DalrinorKeyInput records stored consecutively, Input1 first, so any reordering shifts
 * every later record in the stored bytes.
 */
using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V9
{
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public unsafe struct DalrinorKeyLEDUnitSSD
	{
		public DalrinorKeyInput Input1;
		public DalrinorKeyInput Input2;
		public DalrinorKeyInput Input3;
		public DalrinorKeyInput Input4;
		public DalrinorKeyInput Input5;
		public DalrinorKeyInput Input6;
		public DalrinorKeyInput Input7;
		public DalrinorKeyInput Input8;
	}
}
