/*
 * Defines a fault message for an interlocking combination at an area and point. After the base
 * fields it carries a 16-bit area, a point byte and an input-active byte, and the reader
 * constructor and Put keep the same order. The description shows only the area and point.
 * BuildString reports the input-active byte as the general code and tags the event as "IC".
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class InterlockingCombinationFaultMessage : FaultMessage
	{
		private ushort _Area;

		private byte _Point;

		private byte _InputIsActive;

		public ushort Area
		{
			get { return _Area; }
		}

		public byte Point
		{
			get { return _Point; }
		}
		public byte InputIsActive
		{
			get { return _InputIsActive; }
		}

		public override int GetAreaParameter()
		{
			return _Area;
		}

		public override int GetPointParameter()
		{
			return _Point;
		}

		public override int GetInterlockingInputIsActiveParemeter()
		{
			return _InputIsActive;
		}

		/// <summary>
		/// Code 3010 with state 0. _InputIsActive is not set here, so it keeps its default of 0.
		/// </summary>
		public InterlockingCombinationFaultMessage()
			: base(3010, (byte)0)
		{
			_Area = 0;
			_Point = 0;
		}

		public InterlockingCombinationFaultMessage(ByteArrayReader theData, IMsgDev.FaultState theState)
			: base(theData, theState)
		{
			// The area is one word, so the fields after the base header take four bytes: two for
			// the area, one for the point and one for the input-active flag.
			_Area = theData.NextWord();
			_Point = theData.NextByte();
			_InputIsActive = theData.NextByte();
		}

		/// <summary>
		/// This overload takes no input-active value, so that byte stays 0 and is written as 0 by
		/// Put.
		/// </summary>
		public InterlockingCombinationFaultMessage(ushort theArea, byte thePoint, byte theState)
			: base(3010, theState)
		{
			_Area = theArea;
			_Point = thePoint;
		}

        public InterlockingCombinationFaultMessage(byte origin, DateTime dt, bool isSyncMessage, ushort theArea, byte thePoint, byte inputactive, byte theState)
            : base(origin, 3010, dt, isSyncMessage, theState)
        {
            _Area = theArea;
            _Point = thePoint;
            _InputIsActive = inputactive;
        }

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextWord = _Area;
			B.NextByte = _Point;
			B.NextByte = _InputIsActive;
		}

		public override string FaultEventDescription
		{
			// The pattern gets {0} as the area and {1} as the point. InputIsActive does not
			// appear.
			get { return String.Format(Texts.InterlockingFaultPattern, _Area, _Point); }
		}

        protected override string BuildString()
        {
            string buildstr = base.BuildString();
            BuildStringHelper.SetArea(ref buildstr, _Area);
            BuildStringHelper.SetPoint(ref buildstr, _Point);
            // The input-active byte goes out as the general code, because this message has no
            // fault-type field.
            BuildStringHelper.SetGeneralCode(ref buildstr, _InputIsActive);
            BuildEvent(ref buildstr, "IC");
            return buildstr;
        }
	}
}
