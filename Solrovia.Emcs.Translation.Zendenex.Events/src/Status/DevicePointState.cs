/*
 * Maps a five-byte device point state record: a header byte, a hardware type byte at offset 1, a
 * device type byte at offset 2, then two flag bytes. Byte 3 carries eight device flags and byte 4
 * carries four power and signal flags, and each flag is surfaced as a boolean property. Most
 * byte-3 flags go through BytePacker on the raw byte value. OperatorLockout and the byte-4 flags
 * instead use the IsBitSet and SetBit helpers with a byte offset.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events.Status
{
    [Serializable]
    public sealed class DevicePointState : PointState
    {
        /// <summary>
        /// These flags use all eight bits of byte 3, so this byte has no spare bit for another
        /// flag.
        /// </summary>
        [Flags]
        private enum DeviceFlags
        {
            Offline = 1 << 0,
            Tamper = 1 << 1,
            Isolate = 1 << 2,
            BatteryLow = 1 << 3,
            PowerFail = 1 << 4,
            InternalBatteryFail = 1 << 5,
            ReportingFail = 1 << 6,
            OperatorLockout = 1 << 7
        }

        /// <summary>
        /// Only the low four bits of byte 4 are defined, and this class does not read masks 0x10 to
        /// 0x80.
        /// </summary>
        [Flags]
        private enum DeviceFlags2
        {
            PowerHigh = 1 << 0,
            PowerLow = 1 << 1,
            SignalFail = 1 << 2,
            SignalLow = 1 << 3
        }

        /// <summary>
        /// Byte 3 is the first flag byte because offsets 1 and 2 hold the hardware and device
        /// types. A size of 5 covers those three bytes plus the two flag bytes.
        /// </summary>
        private const int statusOffset = 3;
        private const int size = 3 + 2; // header + activity

        /// <summary>
        /// Initializes a new instance of the <see cref="DevicePointState"/> class.
        /// </summary>
        public DevicePointState()
            : base(new byte[size], 0, size)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DevicePointState"/> class.
        /// </summary>
        public DevicePointState(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DevicePointState"/> class.
        /// </summary>
        public DevicePointState(byte[] data)
            : this(data, 0, data.Length)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DevicePointState"/> class.
        /// </summary>
        public DevicePointState(byte[] data, int offset, int length)
            : base(data, offset, length)
        {
        }

        // hardware type 1
        public LegacyHardwareType HardwareType
        {
            // The raw byte is cast straight to the enum with no range check, so an unlisted code
            // comes back as an unnamed enum value rather than failing.
            get { return (LegacyHardwareType)GetMessageByte(1); }
            set { SetMessageByte(1, (byte)value); }
        }

        // device type 2
        public SolroviaDeviceType DeviceType
        {
            get { return (SolroviaDeviceType)GetMessageByte(2); }
            set { SetMessageByte(2, (byte)value); }
        }

        // flags 3
        public bool Offline
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DeviceFlags.Offline); }
            // The setter passes the current byte and the new value to BytePacker.ChangeBit and
            // writes the returned byte back, so the result is built from the byte's current value
            // rather than from zero.
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DeviceFlags.Offline, GetMessageByte(statusOffset))); }
        }

        public bool Tamper
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DeviceFlags.Tamper); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DeviceFlags.Tamper, GetMessageByte(statusOffset))); }
        }

        public bool Isolate
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DeviceFlags.Isolate); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DeviceFlags.Isolate, GetMessageByte(statusOffset))); }
        }

        public bool BatteryLow
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DeviceFlags.BatteryLow); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DeviceFlags.BatteryLow, GetMessageByte(statusOffset))); }
        }

        public bool PowerFail
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DeviceFlags.PowerFail); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DeviceFlags.PowerFail, GetMessageByte(statusOffset))); }
        }

        public bool InternalBatteryFail
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DeviceFlags.InternalBatteryFail); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DeviceFlags.InternalBatteryFail, GetMessageByte(statusOffset))); }
        }

        public bool ReportingFail
        {
            get { return BytePacker.IsBitSet(GetMessageByte(statusOffset), (Bitmasks)DeviceFlags.ReportingFail); }
            set { SetMessageByte(statusOffset, BytePacker.ChangeBit(value, (Bitmasks)DeviceFlags.ReportingFail, GetMessageByte(statusOffset))); }
        }

        public bool OperatorLockout
        {
            // Bit 7 (mask 0x80), the top bit of byte 3, is handled through IsBitSet and SetBit
            // with the offset rather than through BytePacker on the byte value.
            get { return IsBitSet(statusOffset, (Bitmasks)DeviceFlags.OperatorLockout); }
            set { SetBit(statusOffset, value, (Bitmasks)DeviceFlags.OperatorLockout); }
        }

        // flags 4
        public bool PowerHigh
        {
            // Byte-4 flags are addressed as statusOffset + 1, which is offset 4. For example,
            // SignalLow tests mask 0x08 there.
            get { return IsBitSet(statusOffset + 1, (Bitmasks)DeviceFlags2.PowerHigh); }
            set { SetBit(statusOffset + 1, value, (Bitmasks)DeviceFlags2.PowerHigh); }
        }

        public bool PowerLow
        {
            get { return IsBitSet(statusOffset + 1, (Bitmasks)DeviceFlags2.PowerLow); }
            set { SetBit(statusOffset + 1, value, (Bitmasks)DeviceFlags2.PowerLow); }
        }

        public bool SignalFail
        {
            get { return IsBitSet(statusOffset + 1, (Bitmasks)DeviceFlags2.SignalFail); }
            set { SetBit(statusOffset + 1, value, (Bitmasks)DeviceFlags2.SignalFail); }
        }

        public bool SignalLow
        {
            get { return IsBitSet(statusOffset + 1, (Bitmasks)DeviceFlags2.SignalLow); }
            set { SetBit(statusOffset + 1, value, (Bitmasks)DeviceFlags2.SignalLow); }
        }

        /// <summary>
        /// Gets the state size of the object.
        /// </summary>
        public override int StateSize => size;
    }
}
