/*
 * Message extended by a 16-bit area and an 8-bit point. The reader constructor takes them right
 * after the fields Message parses, Put writes them in that same order after the base fields, and
 * BuildString adds both to the base text. Derived classes fix the id and may read further fields
 * after these two.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class InterlockingMessage :  Message
    {
        private UInt16 _Area;
        private Byte _Point;

        #region Properties

        public UInt16 Area
        {
            get
            {
                return _Area;
            }
            set
            {
                _Area = value;
            }
        }

        public Byte Point
        {
            get
            {
                return _Point;
            }
            set
            {
                _Point = value;
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// These overrides hand area and point out as int parameters.
        /// </summary>
        public override int GetAreaParameter()
        {
            return _Area;
        }

        public override int GetPointParameter()
        {
            return _Point;
        }

        #endregion 

        #region ctor

        public InterlockingMessage(ushort MessageId) : base(MessageId)
        {
            _Area = 0;
            _Point = 0;
        }

        public InterlockingMessage(ByteArrayReader theData) 
            : base(theData)
        {
            // The area word is read before the point byte, the same order Put writes them in.
            _Area = theData.NextWord();
            _Point = theData.NextByte();
        }

        public InterlockingMessage(ushort theMessageId, UInt16 theArea, Byte thePoint) 
            : base(theMessageId)
        {
            _Area = theArea;
            _Point = thePoint;
        }

        public InterlockingMessage(byte origin, ushort theMessageId, DateTime dt, bool isSyncMessage, UInt16 theArea, Byte thePoint)
            : base(origin, theMessageId, dt, isSyncMessage)
        {
            _Area = theArea;
            _Point = thePoint;
        }

        #endregion

        #region build

        protected override void Put(ExpandableByteArrayWriter B)
        {
            // Base fields are written first so the layout matches what the reader constructor
            // consumes.
            base.Put(B);
            B.NextWord = _Area;
            B.NextByte = _Point;
        }

        protected override string BuildString()
        {
            string str = base.BuildString();

            // Area and point are set on the text after the base has built it.
            BuildStringHelper.SetArea(ref str, _Area);
            BuildStringHelper.SetPoint(ref str, _Point);

            return str;
        }

        #endregion
    }
}
