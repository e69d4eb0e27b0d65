/*
 * Reads and writes a two-byte output point state record, a header byte then one status byte. The
 * low two bits of the status byte surface as the Active and Isolate booleans through IsBitSet and
 * SetBit at offset 1.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Events.Status
{
    [Serializable]
    public sealed class OutputPointState : PointState
    {
        [Flags]
        private enum OutputFlags
        {
            /// <summary>
            /// Active is mask 0x01 and Isolate is mask 0x02. Bits 2 to 7 of the status byte are not
            /// read here.
            /// </summary>
            Active = 1 << 0,
            Isolate = 1 << 1
        }

        private const int statusOffset = 1;
        private const int size = 1 + 1; // header + activity

        public OutputPointState()
            : base(new byte[size], 0, size)
        {
        }

        public OutputPointState(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public OutputPointState(byte[] data)
            : this(data, 0, data.Length)
        {
        }

        public OutputPointState(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        /// <summary>
        /// Fixed at two bytes, regardless of the buffer passed in.
        /// </summary>
        public override int StateSize => size;

        public bool Active
        {
            get { return IsBitSet(statusOffset, (Bitmasks)OutputFlags.Active); }
            set { SetBit(statusOffset, value, (Bitmasks)OutputFlags.Active); }
        }

        public bool Isolate
        {
            get { return IsBitSet(statusOffset, (Bitmasks)OutputFlags.Isolate); }
            set { SetBit(statusOffset, value, (Bitmasks)OutputFlags.Isolate); }
        }
    }
}
