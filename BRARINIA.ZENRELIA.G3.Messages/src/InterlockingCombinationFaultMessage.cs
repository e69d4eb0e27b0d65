/*
 * Carries an interlocking combination fault: a 16-bit area, a point byte and an input-active byte.
 * On the wire these follow the base fields as a word and two bytes, read by the reader constructor
 * and written by Put in the same order. Besides rendering display text and BuildString output, it
 * adjusts the event log record so the fault is filed under the interlocking category, with area
 * and point as zone and address.
 */
namespace BRARINIA.ZENRELIA.G3.Messages
{
    using System;
    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.ControlUnitTexts;
    using BRARINIA.ZENRELIA.G3.Messages.V1_1;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Types;
    using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

    /// <summary>
    /// Message describing a interlocking combination fault.
    /// </summary>
    public class InterlockingCombinationFaultMessage : FaultMessage
    {
        private ushort _Area;
        private byte _Point;
        /// <summary>
        /// Set only by the reader constructor and by the constructor that takes an inputactive
        /// argument; the other two constructors leave it at 0.
        /// </summary>
        private byte _InputIsActive;

        /// <summary>
        /// The area number where the fault occured.
        /// </summary>
        public ushort Area
        {
            get { return _Area; }
        }

        /// <summary>
        /// The point number where the fault occured.
        /// </summary>
        public byte Point
        {
            get { return _Point; }
        }

        /// <summary>
        /// 1 if input is now active
        /// 0 if input is did become inactive again
        /// </summary>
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

        public InterlockingCombinationFaultMessage()
            : base(3010, 0)
        {
            _Area = 0;
            _Point = 0;     // 0-114
        }

        public InterlockingCombinationFaultMessage(ByteArrayReader theData, FaultState theState) :
            base(theData, theState)
        {
            // Area is read as a word, then point and input flag as single bytes, mirroring Put.
            _Area = theData.NextWord();
            _Point = theData.NextByte();
            _InputIsActive = theData.NextByte();
        }

        public InterlockingCombinationFaultMessage(ushort theArea, byte thePoint, byte theState)
            : base(3010, theState)
        {
            _Area = theArea;
            _Point = thePoint;
        }

        public InterlockingCombinationFaultMessage(Byte origin, DateTime dt, Boolean isSyncMessage,
            UInt16 theArea, byte thePoint, byte inputactive, byte theState)
            : base(origin, 3010, dt, isSyncMessage, theState)
        {
            _Area = theArea;
            _Point = thePoint;
            _InputIsActive = inputactive;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            // store the base class fields first
            //
            base.Put(B);

            // store our fields
            //
            B.NextWord = _Area;
            B.NextByte = _Point;
            B.NextByte = _InputIsActive;
        }

        public override string FaultEventDescription
        {
            // Area fills {0}, point fills {1}, and {2} gets an empty string; the input flag does
            // not appear in this text.
            get { return String.Format(Texts.Latest.Texts.InterlockingFaultPattern, _Area, _Point, ""); }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            // add the fault event specific values

            BuildStringHelper.SetArea(ref s, _Area);

            BuildStringHelper.SetPoint(ref s, _Point);

            // The input-active flag, not a fault type, is reported as the general code, and the
            // event is then tagged "IC".
            BuildStringHelper.SetGeneralCode(ref s, _InputIsActive);

            BuildEvent(ref s, "IC");
            
            return s;
        }

        /// <summary>
        /// Starts from the record the base class builds and overwrites only category, zone and
        /// address. For example, area 12 and point 5 give zone 12 and address 5.
        /// </summary>
        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord er = base.GetEventLogRecord();

            er.Category = eEventLogCategory.eElcInterlocking;
            
            er.Zone = _Area;
            
            er.Address = _Point;

            return er;
        }
    }
}
