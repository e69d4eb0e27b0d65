/*
 * Control-unit message with id 7206 that carries a 32-bit password and a 16-bit maximum number of
 * loop units. The password is set only through the constructors.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for UpdateMaxNoOfLoopUnitsRequest.
	/// </summary>
	public class UpdateMaxNoOfLoopUnitsRequest : ControlUnitMessage
	{
		private UInt32 _PassWord;
		/// <summary>
		/// Returns a fixed mask, so the stored password cannot be read back through this property.
		/// </summary>
		public string Password
		{
			get {return "***********";}
		}
		private UInt16 _MaxNoOfLoopUnits;
		public UInt16 MaxNoOfLoopUnits
		{
			get {return _MaxNoOfLoopUnits;}
			set {_MaxNoOfLoopUnits = value;}
		}
		public UpdateMaxNoOfLoopUnitsRequest () 
			: base (7206, 0)
		{
			_PassWord = 0;
			_MaxNoOfLoopUnits = 0;
		}
		public UpdateMaxNoOfLoopUnitsRequest (byte theControlUnit, UInt32 thePassWord, UInt16 MaxLoopUnits) 
			: base (7206, theControlUnit)
		{
			_PassWord = thePassWord;
			_MaxNoOfLoopUnits = MaxLoopUnits;
		}
		public UpdateMaxNoOfLoopUnitsRequest (ByteArrayReader  D) : base (D)
		{
		}
		/// <summary>
		/// Writes the password first and then the maximum, after the base fields.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter  B)
		{
			base.Put (B);
			B.NextLongWord = _PassWord;
			B.NextWord = _MaxNoOfLoopUnits;
		}
		public override string EventDescription 
		{ 
			get
			{
				return "UpdateMaxNoOfLoopUnitsRequest";
			}
		}
	}
}
