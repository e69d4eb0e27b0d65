/*
 * Interprets a two-byte point state record, a header byte then one status byte, and exposes three
 * bits of the status byte as the Arm, Duress and Test booleans, each read and written at offset 1
 * through IsBitSet and SetBit. The parameterless constructor gives the base a fresh zero-filled
 * two-byte buffer.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Events.Status
{
    [Serializable]
    public sealed class AreaPointState : PointState
    {
        [Flags]
        private enum AreaFlags
        {
            Arm = 1 << 0,
            Duress = 1 << 1,
            Test = 1 << 2
        }

        private const int statusOffset = 1;
        private const int size = 1 + 1; // header + activity

        public AreaPointState()
            : base(new byte[size], 0, size)
        {
        }

        public AreaPointState(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The constructor reads data.Length before the base is called, so a null array fails here.
        /// </summary>
        public AreaPointState(byte[] data)
            : this(data, 0, data.Length)
        {
        }

        public AreaPointState(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        /// <summary>
        /// Fixed at two bytes, whatever length a caller passes in.
        /// </summary>
        public override int StateSize => size;

        public bool Arm
        {
            get => IsBitSet(statusOffset, (Bitmasks)AreaFlags.Arm);
            set => SetBit(statusOffset, value, (Bitmasks)AreaFlags.Arm);
        }

        public bool Duress
        {
            get => IsBitSet(statusOffset, (Bitmasks)AreaFlags.Duress);
            set => SetBit(statusOffset, value, (Bitmasks)AreaFlags.Duress);
        }

        public bool Test
        {
            get => IsBitSet(statusOffset, (Bitmasks)AreaFlags.Test);
            set => SetBit(statusOffset, value, (Bitmasks)AreaFlags.Test);
        }
    }
}
