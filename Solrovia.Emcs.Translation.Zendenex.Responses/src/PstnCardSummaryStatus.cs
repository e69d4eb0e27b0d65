/*
 * Four-byte in-place view of a PSTN card status entry in a caller's buffer, laid out like the
 * backup card record. Bytes 0–1 are the RTU number, split into group and address by
 * RtuGroupConverter; byte 2 is the summary state and byte 3 the communications state. Getters
 * decode and setters overwrite the array directly, with no copy.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System.ComponentModel.DataAnnotations;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;

    public sealed class PstnCardSummaryStatus
    {
        public const int Size = 4;
        private readonly byte[] data;
        private readonly int offset;

        public PstnCardSummaryStatus(byte[] data, int offset)
        {
            this.data = data;
            this.offset = offset;
        }

        [Range(1, 10000)]
        public int RtuNumber
        {
            get { return RtuGroupConverter.ConvertRtuAddress(this.data[this.offset + 0], this.data[this.offset + 1]); }
            set
            {
                // Group and address are each computed from the same number and stored as one byte
                // apiece.
                this.data[this.offset + 0] = (byte)RtuGroupConverter.ConvertRtuNumberToGroup(value);
                this.data[this.offset + 1] = (byte)RtuGroupConverter.ConvertRtuNumberToAddress(value);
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
    }
}
