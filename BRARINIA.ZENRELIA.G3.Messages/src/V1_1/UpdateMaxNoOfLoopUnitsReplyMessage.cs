/*
 * Control-unit message with id 7207 that holds a 16-bit result after the unit byte and describes
 * itself by its class name.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for UpdateMaxNoOfLoopUnitsReplyMessage.
	/// </summary>
	public class UpdateMaxNoOfLoopUnitsReplyMessage : ControlUnitMessage
	{
		private UInt16 _Result;
		public UInt16 Result 
		{
			get {return _Result;}
			set {_Result = value;}
		}

		public UpdateMaxNoOfLoopUnitsReplyMessage (byte CU) 
			: base (7207, CU)
		{
		}
		public UpdateMaxNoOfLoopUnitsReplyMessage () 
			: base (7207, 0)
		{
		}
		public UpdateMaxNoOfLoopUnitsReplyMessage (ByteArrayReader  D) : base (D)
		{
			// Read right after the base fields and unit byte; the default and unit constructors
			// leave it at 0.
			_Result = D.NextWord();
		}
		public override string EventDescription 
		{ 
			get
			{
				return "UpdateMaxNoOfLoopUnitsReplyMessage";
			}
		}
	}
}
