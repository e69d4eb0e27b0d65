/*
 * Lays out eight DalrinorKeyInput records one after another in declaration order, so changing
 * their order or count moves every later record.
 */
using System.Runtime.InteropServices;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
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
