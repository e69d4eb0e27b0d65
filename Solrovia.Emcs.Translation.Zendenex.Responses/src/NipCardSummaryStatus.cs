/*
 * Five-byte in-place view of a NIP card status entry in a caller's buffer at a given offset. Bytes
 * 0–1 encode the RTU number through RtuAddressConverterForCcu, not the group converter used by the
 * backup and PSTN records. Byte 2 is the summary state, byte 3 the communications state and byte 4
 * the line mask, and the setters overwrite the shared array directly.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System.ComponentModel.DataAnnotations;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;

    public sealed class NipCardSummaryStatus
    {
        public const int Size = 5;
        private readonly byte[] data;
        private readonly int offset;

        public NipCardSummaryStatus(byte[] data, int offset)
        {
            this.data = data;
            this.offset = offset;
        }

        [Range(1, 10000)]
        public int RtuNumber
        {
            // Both bytes are passed whole, without masking, so neither holds flag bits in this
            // record.
            get { return RtuAddressConverterForCcu.ConvertRtuAddress(this.data[this.offset + 0], this.data[this.offset + 1]); }
            set
            {
                this.data[this.offset + 0] = (byte)RtuAddressConverterForCcu.ConvertRtuNumberToAddress1(value);
                this.data[this.offset + 1] = (byte)RtuAddressConverterForCcu.ConvertRtuNumberToAddress2(value);
            }
        }

        public SystemStates SummaryStatus
        {
            get { return (SystemStates)this.data[this.offset + 2]; }
            set { this.data[this.offset + 2] = (byte)value; }
        }

        public CommunicationsStates CommunicationsStatus
        {
            get { return (CommunicationsStates)this.data[this.offset + 3]; }
            set { this.data[this.offset + 3] = (byte)value; }
        }

        public LineCardLineMasks LineMask
        {
            get { return (LineCardLineMasks)this.data[this.offset + 4]; }
            set { this.data[this.offset + 4] = (byte)value; }
        }
    }
}
