using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Common.Tools
{
    /// <summary>
    /// Builds a panel message field by field; each assignment to a Next property appends that
    /// value. Words and long words are written low byte first, like ByteArrayReader reads them.
    /// </summary>
    public class ExpandableByteArrayWriter
    {
        private readonly List<byte> _Data = new List<byte>();

        public int Length => _Data.Count;

        /// <summary>A copy of the bytes written so far.</summary>
        public byte[] Data => _Data.ToArray();

        public byte NextByte
        {
            set { _Data.Add(value); }
        }

        public bool NextBool
        {
            set { _Data.Add(value ? (byte)1 : (byte)0); }
        }

        public ushort NextWord
        {
            set
            {
                _Data.Add((byte)value);
                _Data.Add((byte)(value >> 8));
            }
        }

        public uint NextLongWord
        {
            set
            {
                NextWord = (ushort)value;
                NextWord = (ushort)(value >> 16);
            }
        }

        public override string ToString()
        {
            return Tools.ToHexString(Data);
        }
    }
}
