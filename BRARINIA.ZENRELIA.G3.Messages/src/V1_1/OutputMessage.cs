/*
 * Carries the location of a single output as four bytes: control unit, card, address and output
 * number. The parsing constructor reads these bytes right after the base message fields, and Put
 * writes them back in the same order, so the two must change together. The Get...Parameter
 * overrides pass the values to the base message's parameter queries. BuildString writes all four
 * numbers into the text record, and OutputDesc builds a location label whose form depends on the
 * control unit value.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using BRARINIA.ZENRELIA.Common.Tools;

    public class OutputMessage : Message
    {
        /// <summary>
        /// Plain byte storage: the setters accept any value from 0 to 255 without checks.
        /// </summary>
        private byte _ControlUnit;
        private byte _Card;
        private byte _Address;
        private byte _Output;

        public byte ControlUnit
        {
            get
            {
                return _ControlUnit;
            }
            set
            {
                _ControlUnit = value;
            }
        }

        public byte Card
        {
            get
            {
                return _Card;
            }
            set
            {
                _Card = value;
            }
        }

        public byte Address
        {
            get
            {
                return _Address;
            }
            set
            {
                _Address = value;
            }
        }
        public byte Output
        {
            get
            {
                return _Output;
            }
            set
            {
                _Output = value;
            }
        }

        public string OutputDesc
        {
            get
            {
                // The values 200 and 201 have their own labels, and only 201 adds the card number.
                if (ControlUnit == 200)
                {
                    return BRARINIA.ZENRELIA.DotNetResources.ResManager.Win128String_OUTPUTR0;
                }
                else if (ControlUnit == 201)
                {
                    return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.Win128String_OUTPUTS0, Card);
                }
                else if (ControlUnit >= 205 && ControlUnit <= 208)
                {
                    // Values 205 to 208 become a board index counted from 0. For example, 207
                    // gives index 2, shown together with the card number.
                    return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.Win128String_OUTPUT1BOARD0, ControlUnit - 205, Card);
                }
                else
                {
                    // All other values, including 202 to 204 and anything from 209 up, use the
                    // loop-unit pattern with the raw control unit and card. Address and output
                    // never appear in this label.
                    return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.Win128String_OUTPUT1LOOPUNIT0, ControlUnit, Card);
                }
            }
        }

        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public override int GetOutputCardParameter()
        {
            return _Card;
        }

        public override int GetAddressParameter()
        {
            return _Address;
        }

        public override int GetOutputParameter()
        {
            return _Output;
        }

        /// <summary>
        /// This constructor passes only the message ID to the base, while the one below also
        /// supplies origin, timestamp and sync flag.
        /// </summary>
        public OutputMessage(ushort theMessageId, byte theControlUnit, byte theCard, byte theAddress, byte theOutput)
            : base(theMessageId)
        {
            _ControlUnit = theControlUnit;
            _Card = theCard;
            _Address = theAddress;
            _Output = theOutput;
        }
        public OutputMessage(byte origin, System.DateTime dt, bool isSyncMessage, ushort theMessageId, byte theControlUnit, byte theCard, byte theAddress, byte theOutput)
            : base(origin, theMessageId, dt, isSyncMessage)
        {
            _ControlUnit = theControlUnit;
            _Card = theCard;
            _Address = theAddress;
            _Output = theOutput;
        }

        public OutputMessage(ByteArrayReader theData)
            : base(theData)
        {
            // The read order here must match the write order in Put: control unit, card, address,
            // output.
            _ControlUnit = theData.NextByte();
            _Card = theData.NextByte();
            _Address = theData.NextByte();
            _Output = theData.NextByte();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            // The base fields are written first, matching where the parsing constructor expects
            // the four output bytes to start.
            base.Put(B);
            B.NextByte = _ControlUnit;
            B.NextByte = _Card;
            B.NextByte = _Address;
            B.NextByte = _Output;
        }

        protected override string BuildString()
        {
            string text = base.BuildString();

            // All four parts go into the record, unlike OutputDesc, which shows only the control
            // unit and card.
            BuildStringHelper.SetOutputNumber(ref text, _ControlUnit, _Card, _Address, _Output);
            return text;
        }

    }
}
