using System;

namespace BRARINIA.ZENRELIA.Common.Tools
{
    /// <summary>
    /// Reads the fields of a panel message one after the other. Words and long words are stored
    /// low byte first, as the message header writes its id.
    /// </summary>
    public class ByteArrayReader
    {
        private readonly byte[] _Data;
        private int _Index;

        public ByteArrayReader(byte[] theData)
        {
            _Data = theData;
        }

        /// <summary>Number of bytes in the whole array.</summary>
        public int Length => _Data.Length;

        /// <summary>Number of bytes not read yet.</summary>
        public int Remaining => _Data.Length - _Index;

        /// <summary>Throws IndexOutOfRangeException when the data is exhausted.</summary>
        public byte NextByte()
        {
            return _Data[_Index++];
        }

        public bool NextBool()
        {
            return NextByte() != 0;
        }

        public ushort NextWord()
        {
            int lo = NextByte();
            return (ushort)(lo | (NextByte() << 8));
        }

        public uint NextLongWord()
        {
            uint lo = NextWord();
            return lo | ((uint)NextWord() << 16);
        }

        /// <summary>Copies the whole array, read or not, into Destination from Index on.</summary>
        public void CopyTo(Array Destination, int Index)
        {
            _Data.CopyTo(Destination, Index);
        }

        public override string ToString()
        {
            return Tools.ToHexString(_Data);
        }

        /// <summary>Data as hex, for logs.</summary>
        public static string ToHexString(byte[] Data)
        {
            return Tools.ToHexString(Data);
        }
    }
}
