/*
 * Reads and writes a four-byte backup card status record in place, starting at a given offset
 * inside a byte buffer the caller owns. Nothing is copied: each getter decodes bytes and each
 * setter overwrites them in the caller's array, so changes are visible to anyone holding that
 * buffer. Bytes 0–1 hold the RTU number, split into group and address by RtuGroupConverter; byte 2
 * is the summary state and byte 3 the communications state.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System.ComponentModel.DataAnnotations;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;

    public sealed class BackupCardSummaryStatus
    {
        /// <summary>
        /// Bytes the record spans from offset, so it covers indexes offset through offset + 3.
        /// </summary>
        public const int Size = 4;
        private readonly byte[] data;
        private readonly int offset;

        public BackupCardSummaryStatus(byte[] data, int offset)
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
                // The group goes in byte 0 and the address in byte 1, the same positions the
                // getter reads from.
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
