using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>
    /// Names a loop of a control unit: an NMAST loop, a conventional (DET8) or BS4 loop on an
    /// expansion board, a zone line input of an expansion board or of a loop unit ... On the wire,
    /// and in the message text, it is control unit, type, board and loop (for zone lines: the
    /// input), one byte each; a loop unit's zone line is followed by the loop unit's technical
    /// number.
    /// </summary>
    public class TechnicalLoopNumber
    {
        public TechnicalLoopNumber()
        {
        }

        /// <summary>An NMAST loop of the control unit (no board).</summary>
        public TechnicalLoopNumber(byte theControlUnit, byte theLoop)
            : this(theControlUnit, eTechnicalLoopNumberType.NMAST, 0, theLoop)
        {
        }

        public TechnicalLoopNumber(byte theControlUnit, eTechnicalLoopNumberType theType, byte theBoard, byte theLoop)
        {
            ControlUnit = theControlUnit;
            Type = theType;
            Board = theBoard;
            Loop = theLoop;
        }

        /// <summary>Zone line input theInput of the loop unit theTechNo.</summary>
        public TechnicalLoopNumber(TechnicalNumber theTechNo, byte theInput)
            : this(theTechNo.ControlUnit, eTechnicalLoopNumberType.LoopUnit, 0, theInput)
        {
            TechNo = theTechNo;
        }

        public byte ControlUnit { get; set; }

        public eTechnicalLoopNumberType Type { get; set; }

        public byte Board { get; set; }

        public byte Loop { get; set; }

        /// <summary>The loop unit, when Type is LoopUnit.</summary>
        public TechnicalNumber TechNo { get; set; } = new TechnicalNumber();

        public void FromByteArrayReader(ByteArrayReader R)
        {
            ControlUnit = R.NextByte();
            Type = (eTechnicalLoopNumberType)R.NextByte();
            Board = R.NextByte();
            Loop = R.NextByte();
            if (Type == eTechnicalLoopNumberType.LoopUnit)
            {
                TechNo.FromByteArrayReader(R);
            }
        }

        public void ToByteArrayWriter(ExpandableByteArrayWriter W)
        {
            W.NextByte = ControlUnit;
            W.NextByte = (byte)Type;
            W.NextByte = Board;
            W.NextByte = Loop;
            if (Type == eTechnicalLoopNumberType.LoopUnit)
            {
                TechNo.ToByteArrayWriter(W);
            }
        }

        public override bool Equals(object obj)
        {
            return obj is TechnicalLoopNumber T && T.ControlUnit == ControlUnit && T.Type == Type
                && T.Board == Board && T.Loop == Loop
                && (Type != eTechnicalLoopNumberType.LoopUnit || T.TechNo.Equals(TechNo));
        }

        public override int GetHashCode()
        {
            return ControlUnit << 24 | (int)Type << 16 | Board << 8 | Loop;
        }

        public override string ToString()
        {
            return string.Format("{0:00} {1} {2:000} {3:000}", ControlUnit, Type, Board, Loop);
        }
    }
}
