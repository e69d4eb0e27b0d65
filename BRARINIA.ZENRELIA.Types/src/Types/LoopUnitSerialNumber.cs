using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>
    /// The serial number a loop unit reports during auto addressing: a 32-bit number, 0 when the
    /// unit has none. Two serial numbers are equal when their numbers are. As text (in the
    /// document file and in the loop unit grid) it is the decimal number.
    /// </summary>
    public class LoopUnitSerialNumber
    {
        public LoopUnitSerialNumber()
        {
        }

        public LoopUnitSerialNumber(uint theValue)
        {
            Value = theValue;
        }

        public uint Value { get; set; }

        public bool IsValid()
        {
            return Value != 0;
        }

        public void FromByteArrayReader(ByteArrayReader R)
        {
            Value = R.NextLongWord();
        }

        public void ToByteArrayWriter(ExpandableByteArrayWriter W)
        {
            W.NextLongWord = Value;
        }

        /// <summary>The number as the document file stores it.</summary>
        public string ToSaveString()
        {
            return Value.ToString();
        }

        /// <summary>Reads the number the document file stores; a missing or bad number gives 0.</summary>
        public void FromSaveString(string S)
        {
            uint V;
            Value = uint.TryParse(S?.Trim(), out V) ? V : 0;
        }

        /// <summary>Reads the number as ToString shows it.</summary>
        public void FromString(string S)
        {
            FromSaveString(S);
        }

        public override bool Equals(object obj)
        {
            return obj is LoopUnitSerialNumber S && S.Value == Value;
        }

        public override int GetHashCode()
        {
            return (int)Value;
        }

        public static bool operator ==(LoopUnitSerialNumber A, LoopUnitSerialNumber B)
        {
            return ReferenceEquals(A, null) ? ReferenceEquals(B, null) : A.Equals(B);
        }

        public static bool operator !=(LoopUnitSerialNumber A, LoopUnitSerialNumber B)
        {
            return !(A == B);
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
