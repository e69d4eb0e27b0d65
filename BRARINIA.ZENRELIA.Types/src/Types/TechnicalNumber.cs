using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>
    /// The technical number of a loop unit: control unit, loop and address (and, for units behind
    /// an expansion board, the board). As a number it reads CCLAAA: control unit, loop, address.
    /// </summary>
    public class TechnicalNumber
    {
        /// <summary>
        /// Alam: control unit, loop and address. Standard: also names the expansion board the loop
        /// is on.
        /// </summary>
        public enum eType
        {
            Alam,
            Standard
        }

        public TechnicalNumber()
        {
        }

        public TechnicalNumber(byte theControlUnit, byte theLoop, byte theAddress)
        {
            ControlUnit = theControlUnit;
            Loop = theLoop;
            Address = theAddress;
        }

        public TechnicalNumber(byte theControlUnit, byte theBoard, byte theLoop, byte theAddress)
            : this(theControlUnit, theLoop, theAddress)
        {
            Board = theBoard;
            Type = eType.Standard;
        }

        /// <summary>From the CCLAAA number, e.g. 21017: control unit 2, loop 1, address 17.</summary>
        public TechnicalNumber(int theNumber)
            : this((byte)(theNumber / 10000), (byte)(theNumber / 1000 % 10), (byte)(theNumber % 1000))
        {
        }

        public eType Type { get; set; } = eType.Alam;

        public byte ControlUnit { get; set; }

        public byte Board { get; set; }

        public byte Loop { get; set; }

        public byte Address { get; set; }

        /// <summary>Loop units are addressed from 1; address 0 names no unit.</summary>
        public bool IsValid => Address != 0;

        public int ToInt()
        {
            return ControlUnit * 10000 + Loop * 1000 + Address;
        }

        public void Assign(TechnicalNumber theTechNo)
        {
            Type = theTechNo.Type;
            ControlUnit = theTechNo.ControlUnit;
            Board = theTechNo.Board;
            Loop = theTechNo.Loop;
            Address = theTechNo.Address;
        }

        /// <summary>Reads control unit, loop and address, one byte each.</summary>
        public void FromByteArrayReader(ByteArrayReader R)
        {
            ControlUnit = R.NextByte();
            Loop = R.NextByte();
            Address = R.NextByte();
        }

        public void ToByteArrayWriter(ExpandableByteArrayWriter W)
        {
            W.NextByte = ControlUnit;
            W.NextByte = Loop;
            W.NextByte = Address;
        }

        public override string ToString()
        {
            return ToInt().ToString("000000");
        }

        /// <summary>The number with the expansion board, when it has one.</summary>
        public string ToExtendedString()
        {
            return Type == eType.Standard ? string.Format("{0} (board {1})", this, Board) : ToString();
        }

        public override bool Equals(object obj)
        {
            return obj is TechnicalNumber T && T.Type == Type && T.ControlUnit == ControlUnit
                && T.Board == Board && T.Loop == Loop && T.Address == Address;
        }

        public override int GetHashCode()
        {
            return ToInt() ^ (Board << 20);
        }
    }
}
