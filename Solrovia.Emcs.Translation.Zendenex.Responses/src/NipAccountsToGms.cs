/*
 * Typed in-place view of one NIP account record laid over a caller's byte buffer at a given
 * offset. Byte 0 shares the RTU address (low seven bits) with the active flag (bit 7). Byte 1
 * holds three single-bit connection flags picked by Bitmasks.Mask_0, Mask_1 and Mask_2, and byte 2
 * is the CPU port. Byte 3 has no property. An optional nine-byte high-level id at bytes 4–12 makes
 * the record 13 bytes instead of 4.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System.ComponentModel.DataAnnotations;
    using Solrovia.Emcs.Translation.Encoding;

    public sealed class NipAccountsToGms
    {
        public const int SizeWithHighLevelId = 13;
        public const int SizeWithoutHighLevelId = 4;
        private readonly byte[] data;
        private readonly int offset;
        private readonly bool containsHighLevelId;

        public NipAccountsToGms(byte[] data, int offset, bool containsHighLevelId)
        {
            this.data = data;
            this.offset = offset;
            this.containsHighLevelId = containsHighLevelId;
        }

        [Range(0, 49)]
        public int RtuAddress
        {
            // The 0x7F mask keeps the address to the low seven bits so it never overlaps the
            // active flag in bit 7.
            get { return BytePacker.GetMaskedData(this.data[this.offset + 0], 0x7F); }
            set { this.data[this.offset + 0] = BytePacker.SetMaskedData(this.data[this.offset + 0], (byte)value, 0x7F); }
        }

        public bool CurrentlyActive
        {
            get { return BytePacker.GetMaskedData(this.data[this.offset + 0], 0x80) != 0; }
            set { this.data[this.offset + 0] = BytePacker.SetMaskedData(this.data[this.offset + 0], value ? (byte)1 : (byte)0, 0x80); }
        }

        public bool CurrentlyConnected
        {
            // ChangeBit is given the current byte 1 along with one mask, so each connection flag
            // is written on its own alongside the other two.
            get { return BytePacker.IsBitSet(this.data[this.offset + 1], Bitmasks.Mask_0); }
            set { this.data[this.offset + 1] = BytePacker.ChangeBit(value, Bitmasks.Mask_0, this.data[this.offset + 1]); }
        }

#pragma warning disable 1591
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OnLine")]
        public bool ConnectedOnLine1
#pragma warning restore 1591
        {
            get { return BytePacker.IsBitSet(this.data[this.offset + 1], Bitmasks.Mask_1); }
            set { this.data[this.offset + 1] = BytePacker.ChangeBit(value, Bitmasks.Mask_1, this.data[this.offset + 1]); }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OnLine")]
        public bool ConnectedOnLine2
        {
            get { return BytePacker.IsBitSet(this.data[this.offset + 1], Bitmasks.Mask_2); }
            set { this.data[this.offset + 1] = BytePacker.ChangeBit(value, Bitmasks.Mask_2, this.data[this.offset + 1]); }
        }

        public int CpuPort
        {
            // Only values 0–255 fit in one byte; the cast keeps the low eight bits, so 256 would
            // be stored as 0.
            get { return this.data[this.offset + 2]; }
            set { this.data[this.offset + 2] = (byte)value; }
        }

        public byte[] HighLevelId
        {
            get
            {
                // Here the id starts at byte 4, after the CPU port and byte 3, whereas in the
                // CPU-side record it starts at byte 7.
                if (this.containsHighLevelId)
                {
                    var result = new byte[9];
                    System.Buffer.BlockCopy(this.data, this.offset + 4, result, 0, 9);
                    return result;
                }
                else
                {
                    return null;
                }
            }

            set
            {
                // Without a high-level id the record is four bytes long, so the value is ignored
                // and nothing is written.
                if (this.containsHighLevelId) System.Buffer.BlockCopy(value, 0, this.data, this.offset + 4, 9);
            }
        }
    }
}
