/*
 * Control-unit message with id 7205 that carries a 32-bit serial number and a 16-bit maximum
 * number of loop units after the unit byte. It describes itself by its class name.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for GetSerialNumberReplyMessage.
	/// </summary>
	public class GetSerialNumberReplyMessage : ControlUnitMessage
	{
		private UInt32 _SerialNumber;
		public UInt32 SerialNumber
		{
			get {return _SerialNumber;}
			set {_SerialNumber = value;}
		}
		private UInt16 _MaxNoOfLoopUnits;
		public UInt16 MaxNoOfLoopUnits
		{
			get {return _MaxNoOfLoopUnits;}
			set {_MaxNoOfLoopUnits = value;}
		}
		public GetSerialNumberReplyMessage() 
			: base (7205, 0)
		{
			
		}
		public GetSerialNumberReplyMessage (byte CU) 
			: base(7205, CU)
		{
		}
		/// <summary>
		/// Reads the serial number first and then the maximum, in the same order that Put writes
		/// them.
		/// </summary>
		public GetSerialNumberReplyMessage (ByteArrayReader  D) : base (D)
		{
			_SerialNumber = D.NextLongWord();
			_MaxNoOfLoopUnits = D.NextWord();
		}
		public override string EventDescription 
		{ 
			get
			{
				return "GetSerialNumberReplyMessage";
			}
		}
		/// <summary>
		/// Writes both fields after the base fields, matching the order of the reader constructor.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter  B)
		{
			base.Put (B);
			B.NextLongWord = SerialNumber;
			B.NextWord = MaxNoOfLoopUnits;
		}
	}
}
