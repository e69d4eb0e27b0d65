/*
 * Handles a three-byte door point state record: a header byte, an area number at offset 1 and a
 * byte of seven door flags at offset 2. The Area property converts between the stored zero-based
 * byte and a one-based number, and each flag property maps to one bit of the status byte. Force
 * and Ajar read through IsBitSet but write through BytePacker.ChangeBit, while the remaining flags
 * use BytePacker for both reading and writing.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Events.Status
{
    [Serializable]
    public sealed class DoorPointState : PointState
    {
        /// <summary>
        /// Seven flags fill bits 0 to 6 of byte 2, and this class does not use mask 0x80.
        /// </summary>
        [Flags]
        private enum DoorFlags
        {
            Force = 1 << 0,
            Ajar = 1 << 1,
            Isolate = 1 << 2,
            ContactTrouble = 1 << 3,
            EgressTrouble = 1 << 4,
            SpareTrouble = 1 << 5,
            StrikeTrouble = 1 << 6
        }

        private const int statusOffset = 2;
        private const int size = 2 + 1; // header + activity

        public DoorPointState()
            : base(new byte[size], 0, size)
        {
        }

        public DoorPointState(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public DoorPointState(byte[] data)
            : this(data, 0, data.Length)
        {
        }

        public DoorPointState(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        // 0 based area above indexes, like access does, matching howo the access system thinks of an area
        public int Area
        {
            // A stored byte of 0 reads as area 1 and 255 reads as 256, so the getter ranges from 1
            // to 256. Setting Area to 5 stores 4.
            get { return GetMessageByte(1) + 1; }
            // In the default unchecked context the byte cast wraps values outside 1 to 256, so
            // setting 0 stores 255, which reads back as 256.
            set { SetMessageByte(1, (byte) (value - 1)); }
        }

        public bool Force
        {
            get { return IsBitSet(statusOffset, (Bitmasks)DoorFlags.Force); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DoorFlags.Force, GetMessageByte(statusOffset))); }
        }

        public bool Ajar
        {
            get { return IsBitSet(statusOffset, (Bitmasks)DoorFlags.Ajar); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DoorFlags.Ajar, GetMessageByte(statusOffset))); }
        }

        public bool Isolate
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DoorFlags.Isolate); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DoorFlags.Isolate, GetMessageByte(statusOffset))); }
        }

        public bool ContactTrouble
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DoorFlags.ContactTrouble); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DoorFlags.ContactTrouble, GetMessageByte(statusOffset))); }
        }

        public bool EgressTrouble
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DoorFlags.EgressTrouble); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DoorFlags.EgressTrouble, GetMessageByte(statusOffset))); }
        }

        public bool SpareTrouble
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DoorFlags.SpareTrouble); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DoorFlags.SpareTrouble, GetMessageByte(statusOffset))); }
        }

        public bool StrikeTrouble
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DoorFlags.StrikeTrouble); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DoorFlags.StrikeTrouble, GetMessageByte(statusOffset))); }
        }

        /// <summary>
        /// Fixed at three bytes: the header, the area byte and the flag byte.
        /// </summary>
        public override int StateSize => size;
    }
}
