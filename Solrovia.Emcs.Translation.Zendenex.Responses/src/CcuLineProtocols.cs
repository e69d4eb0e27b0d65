/*
 * Views four consecutive bytes of a caller-owned buffer, starting at offset, as a CCU line's
 * protocol settings. The first byte is a raw default application code, and the next three are the
 * application, session and link protocols, each cast to its enum. Getters and setters work
 * directly on the shared array, so no copy is kept and every write lands in that buffer.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    public sealed class CcuLineProtocols
    {
        public const int Size = 4;
        private readonly byte[] data;
        private readonly int offset;

        public CcuLineProtocols(byte[] data, int offset)
        {
            this.data = data;
            this.offset = offset;
        }

        public byte DefaultApplicationCode
        {
            get { return this.data[this.offset + 0]; }
            set { this.data[this.offset + 0] = value; }
        }

        public ApplicationProtocol ApplicationProtocol
        {
            get { return (ApplicationProtocol)this.data[this.offset + 1]; }
            set { this.data[this.offset + 1] = (byte)value; }
        }

        public SessionProtocol SessionProtocol
        {
            get { return (SessionProtocol)this.data[this.offset + 2]; }
            set { this.data[this.offset + 2] = (byte)value; }
        }

        public LinkProtocol LinkProtocol
        {
            get { return (LinkProtocol)this.data[this.offset + 3]; }
            set { this.data[this.offset + 3] = (byte)value; }
        }
    }
}
