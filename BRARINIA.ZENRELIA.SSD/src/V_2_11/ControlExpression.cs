using System.Runtime.InteropServices;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
	/// <summary>
	/// Defines one line of a control expression.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public unsafe struct ControlExpression
	{
		public byte Identifier;
		public byte Operator;
		public ushort Parameter0;
		public ushort Parameter1;
		public ushort Parameter2;
		public byte Parameter3;
		public byte Parameter4;
	}
}
