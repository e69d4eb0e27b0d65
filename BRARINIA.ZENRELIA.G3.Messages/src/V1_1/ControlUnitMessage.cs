/*
 * Adds a one-byte control unit number to the base message. The reader constructor reads the unit
 * byte right after the base fields, Put writes it in the same place, and BuildString stamps it
 * into the base text.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for ControlUnitMessage.
	/// </summary>
	public class ControlUnitMessage : Message
	{
		private byte _ControlUnit;
		public byte ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}
		public override int GetControlUnitParameter()
		{
			return _ControlUnit;
		}
		protected ControlUnitMessage (ushort Id, byte theControlUnit) : base (Id)
		{
			_ControlUnit = theControlUnit;
		}
		public ControlUnitMessage (byte origin, ushort Id, DateTime dt, 
			bool isSyncMessage, byte theControlUnit) : base (origin, Id, dt, isSyncMessage)
		{
			_ControlUnit = theControlUnit;
		}
		protected ControlUnitMessage (ByteArrayReader  D) : base (D)
		{
			_ControlUnit = D.NextByte ();
		}
		/// <summary>
		/// Calling base.Put first keeps the write order equal to the order the reader constructor
		/// reads in.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter  B)
		{
			base.Put (B);
			B.NextByte = _ControlUnit;
		}
		protected override string BuildString()
		{
			string T = base.BuildString();
			BuildStringHelper.SetControlUnit(ref T, _ControlUnit);
			return T;
		}
	}
}
