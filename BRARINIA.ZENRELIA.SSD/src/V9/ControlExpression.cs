using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V9
{
	/// <summary>
	/// Defines one line of the control expression.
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
