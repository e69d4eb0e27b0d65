/*
 * Abstract base for messages addressed to a display unit under a control unit. It adds one
 * display-unit byte to ControlUnitMessage, which Put writes right after the base fields and the
 * reading constructor reads back from the same position. It also writes the unit into the built
 * string.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public abstract class DisplayUnitMessage : ControlUnitMessage
	{
		private byte _DisplayUnit;

        public byte DisplayUnit
        {
            get { return _DisplayUnit; }
        }

        public override int GetDisplayUnitParameter()
        {
            return _DisplayUnit;
        }					

		/// <summary>
		/// Only the identifier is given, so the control unit and the display unit both start at 0.
		/// </summary>
		public DisplayUnitMessage(UInt16 MessageId) : base(MessageId, 0)
		{
			_DisplayUnit = 0;
		}

		public DisplayUnitMessage(UInt16 MessageId, byte theDisplayUnit, byte theControlUnit)
			: base(MessageId, theControlUnit)
		{
			_DisplayUnit = theDisplayUnit;
		}
	
		public DisplayUnitMessage(ByteArrayReader D) : base(D)
		{
			_DisplayUnit = D.NextByte();
		}
	
        public DisplayUnitMessage(byte origin, ushort Id, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theDisplayUnit) 
            : base(origin, Id, dt, isSyncMessage, theControlUnit)
        {
            _DisplayUnit = theDisplayUnit;
        }

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);			
			B.NextByte = _DisplayUnit;
		}
		
		protected override string BuildString() 
		{
			string S = base.BuildString();		
			BuildStringHelper.SetDisplayUnit(ref S, _DisplayUnit);
			return S;			
		}				
	}
}
