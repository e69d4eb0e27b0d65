/*
 * Two-byte view over a caller's buffer at a given offset. Byte 0 is the group's summary state and
 * byte 1 its communications state, and reads and writes go straight to the shared array.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using Solrovia.Emcs.Translation.Zendenex.Events;

    public sealed class GroupSummaryStatus
    {
        public const int Size = 2;
        private readonly byte[] data;
        private readonly int offset;

        public GroupSummaryStatus(byte[] data, int offset)
        {
            this.data = data;
            this.offset = offset;
        }

        public SystemStates SummaryStatus
        {
            get { return (SystemStates)this.data[this.offset]; }
            set { this.data[this.offset] = (byte)value; }
        }

        public CommunicationsStates CommunicationsStatus
        {
            get { return (CommunicationsStates)this.data[this.offset + 1]; }
            set { this.data[this.offset + 1] = (byte)value; }
        }
    }
}
