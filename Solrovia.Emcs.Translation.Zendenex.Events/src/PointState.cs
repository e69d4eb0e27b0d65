/*
 * Decodes and encodes fixed-layout point status records that sit inside a larger status message.
 * PointState holds the shared rule that byte 0 stores the point Id minus one. InputPointState and
 * ReaderPointState are three-byte records that add byte 1 as area minus one and byte 2 as a bit
 * field of status flags. Each flag property tests or sets one bit of byte 2 through the base
 * helpers, so reads and writes go straight to the underlying record rather than to separate
 * fields.
 */
using System.Collections.ObjectModel;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Only byte 0 is defined here; derived records declare their own fields and size after it.
    /// </summary>
    public abstract class PointState : ZendenexData
    {
        protected PointState(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        protected PointState(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(new[] {"Id",});

        /// <summary>
        /// Ids are one-based on the API and zero-based in the byte: Id 1 stores 0x00 and Id 256
        /// stores 0xFF, while outside that range the cast wraps, so Id 257 stores 0x00 and reads
        /// back as 1, and Id 0 reads back as 256.
        /// </summary>
        public int Id
        {
            get
            {
                return GetMessageByte(0) + 1;
            }
            set
            {
                SetMessageByte(0, (byte)(value - 1));
            }
        }

        public abstract int StateSize { get; }
    }

    public class InputPointState : PointState
    {
        /// <summary>
        /// Each value is one bit of the status byte, and bit 0x80 has no flag here; a status byte
        /// of 0x0A reads as Isolate (0x02) and ShortCircuit (0x08), with all other flags false.
        /// </summary>
        private enum InputFlags
        {
            Active = 0x01,
            Isolate = 0x02,
            OpenCircuit = 0x04,
            ShortCircuit = 0x08,
            Trouble = 0x10,
            Mask = 0x20,
            RangeReduction = 0x40
        }

        private const int statusOffset = 2;
        private const int size = 3;

        /// <summary>
        /// Starts from a zeroed three-byte record, so Id and Area read as 1 and every flag reads
        /// false until set.
        /// </summary>
        public InputPointState()
            : base(new byte[size], 0, size)
        {
        }

        public InputPointState(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Treats the whole array as one record starting at index 0.
        /// </summary>
        public InputPointState(byte[] data)
            : this(data, 0, data.Length)
        {
        }

        public InputPointState(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        /// <summary>
        /// Reports the fixed three-byte layout, not the length given to the constructor.
        /// </summary>
        public override int StateSize
        {
            get { return size; }
        }

        /// <summary>
        /// Uses the same off-by-one encoding as Id: area 4 is stored as byte 3.
        /// </summary>
        public int Area
        {
            get
            {
                return GetMessageByte(1) + 1;
            }
            set
            {
                SetMessageByte(1, (byte)(value - 1));
            }
        }

        public bool Active
        {
            // The private flag is cast to the shared Bitmasks type so the base bit helpers can
            // test it within the byte at statusOffset.
            get { return IsBitSet(statusOffset, (Bitmasks) InputFlags.Active); }
            set { SetBit(statusOffset, value, (Bitmasks) InputFlags.Active); }
        }

        public bool Isolate
        {
            get { return IsBitSet(statusOffset, (Bitmasks) InputFlags.Isolate); }
            set { SetBit(statusOffset, value, (Bitmasks) InputFlags.Isolate); }
        }

        public bool OpenCircuit
        {
            get { return IsBitSet(statusOffset, (Bitmasks) InputFlags.OpenCircuit); }
            set { SetBit(statusOffset, value, (Bitmasks) InputFlags.OpenCircuit); }
        }

        public bool ShortCircuit
        {
            get { return IsBitSet(statusOffset, (Bitmasks) InputFlags.ShortCircuit); }
            set { SetBit(statusOffset, value, (Bitmasks) InputFlags.ShortCircuit); }
        }

        public bool Trouble
        {
            get { return IsBitSet(statusOffset, (Bitmasks) InputFlags.Trouble); }
            set { SetBit(statusOffset, value, (Bitmasks) InputFlags.Trouble); }
        }

        public bool Mask
        {
            get { return IsBitSet(statusOffset, (Bitmasks) InputFlags.Mask); }
            set { SetBit(statusOffset, value, (Bitmasks) InputFlags.Mask); }
        }

        public bool RangeReduction
        {
            get { return IsBitSet(statusOffset, (Bitmasks) InputFlags.RangeReduction); }
            set { SetBit(statusOffset, value, (Bitmasks) InputFlags.RangeReduction); }
        }
    }

    public sealed class ReaderPointState : PointState
    {
        /// <summary>
        /// Follows the same one-bit-per-flag scheme as the input flags, with different meanings: a
        /// status byte of 0x60 reads as Tamper (0x20) and Offline (0x40).
        /// </summary>
        private enum ReaderFlags
        {
            Unlock = 0x01,
            Block = 0x02,
            CardOperation = 0x04,
            CardAndPinOperation = 0x08,
            Isolate = 0x10,
            Tamper = 0x20,
            Offline = 0x40
        }

        private const int statusOffset = 2;
        private const int size = 3;

        /// <summary>
        /// Starts zeroed, so a new reader state is Id 1, area 1, with no flags set.
        /// </summary>
        public ReaderPointState()
            : base(new byte[size], 0, size)
        {
        }

        public ReaderPointState(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public ReaderPointState(byte[] data)
            : this(data, 0, data.Length)
        {
        }

        public ReaderPointState(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        /// <summary>
        /// Fixed at three bytes, like the input record.
        /// </summary>
        public override int StateSize
        {
            get { return size; }
        }

        public int Area
        {
            get
            {
                return GetMessageByte(1) + 1;
            }
            set
            {
                SetMessageByte(1, (byte)(value - 1));
            }
        }
        public bool Unlock
        {
            get { return IsBitSet(statusOffset, (Bitmasks) ReaderFlags.Unlock); }
            set { SetBit(statusOffset, value, (Bitmasks) ReaderFlags.Unlock); }
        }

        public bool Block
        {
            get { return IsBitSet(statusOffset, (Bitmasks) ReaderFlags.Block); }
            set { SetBit(statusOffset, value, (Bitmasks) ReaderFlags.Block); }
        }

        public bool CardOperation
        {
            get { return IsBitSet(statusOffset, (Bitmasks) ReaderFlags.CardOperation); }
            set { SetBit(statusOffset, value, (Bitmasks) ReaderFlags.CardOperation); }
        }

        public bool CardAndPinOperation
        {
            get { return IsBitSet(statusOffset, (Bitmasks) ReaderFlags.CardAndPinOperation); }
            set { SetBit(statusOffset, value, (Bitmasks) ReaderFlags.CardAndPinOperation); }
        }

        public bool Isolate
        {
            get { return IsBitSet(statusOffset, (Bitmasks) ReaderFlags.Isolate); }
            set { SetBit(statusOffset, value, (Bitmasks) ReaderFlags.Isolate); }
        }

        public bool Tamper
        {
            get { return IsBitSet(statusOffset, (Bitmasks) ReaderFlags.Tamper); }
            set { SetBit(statusOffset, value, (Bitmasks) ReaderFlags.Tamper); }
        }

        public bool Offline
        {
            get { return IsBitSet(statusOffset, (Bitmasks) ReaderFlags.Offline); }
            set { SetBit(statusOffset, value, (Bitmasks) ReaderFlags.Offline); }
        }
    }
}
