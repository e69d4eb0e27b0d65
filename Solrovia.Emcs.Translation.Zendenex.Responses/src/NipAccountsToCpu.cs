/*
 * Maps one NIP account record in a caller-owned byte buffer, at a given offset, into typed
 * properties that read and write the buffer in place. Byte 0 packs the RTU address into its low
 * seven bits and an active flag into the top bit. Byte 1 is the CPU port, byte 3 the summary state
 * and bytes 4–6 a three-byte master code. The constructor's flag says whether a nine-byte
 * high-level id follows at bytes 7–15, which makes the record 16 bytes long instead of 7.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System.ComponentModel.DataAnnotations;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.Events;

    public sealed class NipAccountsToCpu
    {
        public const int SizeWithHighLevelId = 16;
        public const int SizeWithoutHighLevelId = 7;
        private readonly byte[] data;
        private readonly int offset;
        private readonly bool containsHighLevelId;

        public NipAccountsToCpu(byte[] data, int offset, bool containsHighLevelId)
        {
            this.data = data;
            this.offset = offset;
            this.containsHighLevelId = containsHighLevelId;
        }

        [Range(0, 49)]
        public int RtuAddress
        {
            // Mask 0x7F selects only the low seven bits of byte 0 as the address, because bit 7 of
            // the same byte holds CurrentlyActive.
            get { return BytePacker.GetMaskedData(this.data[this.offset + 0], 0x7F); }
            set { this.data[this.offset + 0] = BytePacker.SetMaskedData(this.data[this.offset + 0], (byte)value, 0x7F); }
        }

        public bool CurrentlyActive
        {
            get { return BytePacker.GetMaskedData(this.data[this.offset + 0], 0x80) != 0; }
            // The 0x80 mask limits this write to the top bit of byte 0, which shares the byte with
            // the address.
            set { this.data[this.offset + 0] = BytePacker.SetMaskedData(this.data[this.offset + 0], value ? (byte)1 : (byte)0, 0x80); }
        }

        public int CpuPort
        {
            get { return this.data[this.offset + 1]; }
            set { this.data[this.offset + 1] = (byte)value; }
        }

        /// <summary>
        /// Byte 2 is skipped; the summary state lives in byte 3.
        /// </summary>
        public SystemStates SummaryStatus
        {
            get { return (SystemStates)this.data[this.offset + 3]; }
            set { this.data[this.offset + 3] = (byte)value; }
        }

        public byte[] MasterCode
        {
            get
            {
                var result = new byte[3];
                // Returns a new three-byte array copied from the buffer, so changing the returned
                // array leaves the record untouched. The setter copies exactly three bytes back.
                System.Buffer.BlockCopy(this.data, this.offset + 4, result, 0, 3);
                return result;
            }

            set { System.Buffer.BlockCopy(value, 0, this.data, this.offset + 4, 3); }
        }

        public byte[] HighLevelId
        {
            get
            {
                // Without a high-level id the record ends at byte 6, so the getter returns null
                // instead of reading past it.
                if (this.containsHighLevelId)
                {
                    var result = new byte[9];
                    System.Buffer.BlockCopy(this.data, this.offset + 7, result, 0, 9);
                    return result;
                }
                else
                {
                    return null;
                }
            }

            set
            {
                // When the record has no high-level id, the assignment is ignored and the buffer
                // stays as it was.
                if (this.containsHighLevelId) System.Buffer.BlockCopy(value, 0, this.data, this.offset + 7, 9);
            }
        }
    }
}
