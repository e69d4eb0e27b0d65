/*
 * Four-byte in-place view of an active RTU entry in a caller's buffer. The RTU number is built by
 * RtuGroupConverter from a group in byte 0 and an address in the low seven bits of byte 1, whose
 * top bit is the active flag. Byte 2 is the summary state and byte 3 a mask of active lines.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System.ComponentModel.DataAnnotations;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;

    public sealed class NipActiveRtus
    {
        public const int Size = 4;
        private readonly byte[] data;
        private readonly int offset;

        public NipActiveRtus(byte[] data, int offset)
        {
            this.data = data;
            this.offset = offset;
        }

        [Range(1, 10000)]
        public int RtuNumber
        {
            get
            {
                // The address byte is masked to seven bits before conversion, so the active flag
                // in bit 7 does not leak into the RTU number.
                return RtuGroupConverter.ConvertRtuAddress(
                    this.data[this.offset + 0],
                    BytePacker.GetMaskedData(this.data[this.offset + 1], 0x7F));
            }

            set
            {
                this.data[this.offset + 0] = (byte)RtuGroupConverter.ConvertRtuNumberToGroup(value);
                // The 0x7F mask means only the address bits of byte 1 are written, so setting
                // RtuNumber is meant to leave CurrentlyActive in bit 7 as it was.
                this.data[this.offset + 1] = BytePacker.SetMaskedData(
                    this.data[this.offset + 1],
                    (byte)RtuGroupConverter.ConvertRtuNumberToAddress(value),
                    0x7F);
            }
        }

        public bool CurrentlyActive
        {
            // Reads bit 7 of the same byte that holds the address; any nonzero masked result
            // counts as active.
            get { return BytePacker.GetMaskedData(this.data[this.offset + 1], 0x80) != 0; }
            set { this.data[this.offset + 1] = BytePacker.SetMaskedData(this.data[this.offset + 1], value ? (byte)1 : (byte)0, 0x80); }
        }

        public SystemStates SummaryStatus
        {
            get { return (SystemStates)this.data[this.offset + 2]; }
            set { this.data[this.offset + 2] = (byte)value; }
        }

        public LineCardLineMasks LineActiveMask
        {
            get { return (LineCardLineMasks)this.data[this.offset + 3]; }
            set { this.data[this.offset + 3] = (byte)value; }
        }
    }
}
