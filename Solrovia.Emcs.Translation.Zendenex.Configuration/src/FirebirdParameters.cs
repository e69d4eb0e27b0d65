/*
 * Wraps a fixed 232-byte configuration block tagged ConfigurationType.FirebirdParameters and maps
 * its bytes to typed properties. The first 208 bytes hold eight 26-byte
 * ProtocolServiceAddressEntry records, which are read and written by index through GetAddressEntry
 * and SetAddressEntry. One flag byte and several single-byte settings follow from offset 0xD0. The
 * private helpers only turn enum members into the int offsets and byte masks that the inherited
 * ObjectBase accessors take.
 */
using System;

using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public sealed class FirebirdParameters : ObjectBase
    {
        public const int NumberOfAddressEntries = 8;

        public const string Identifier = "RN31";

        /// <summary>
        /// Byte offsets into the block. ProtocolServiceAddresses marks the start of the entry
        /// table, and 8 entries × 26 bytes = 208 = 0xD0, which is why Flags starts at 0xD0. Spare
        /// begins at 0xD8 (216), and the block runs to byte 231.
        /// </summary>
        private enum FieldIndicies
        {
            ProtocolServiceAddresses = 0x00,

            Flags = 0xD0,
            OpenWaitTimer = 0xD1,
            DtpIdleTimer = 0xD2,
            EventIdleTimer = 0xD3,
            CommandIdleTimer = 0xD4,
            MessageResponseTime = 0xD5,
            MessageRetry = 0xD6,
            SystemId = 0xD7,
            Spare = 0xD8 
        }

        [Flags]
        private enum FieldMasks
        {
            /// <summary>
            /// Bit 0x01 of the Flags byte at offset 0xD0.
            /// </summary>
            EnableEmcsOnlyInDisaster = 0x01
        }

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private void setField(FieldIndicies index, byte value) 
        {
            SetField((int)index, value);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        #region constructors

        /// <summary>
        /// Starts from an all-zero block of the required 232 bytes.
        /// </summary>
        public FirebirdParameters()
            : this(new byte[232])
        {
        }

        public FirebirdParameters(byte[] configurationData)
            : base(ConfigurationType.FirebirdParameters, 0, configurationData)
        {
            // Only a block of exactly 232 bytes is accepted. Null raises ArgumentNullException,
            // and any other length raises ArgumentOutOfRangeException.
            if (configurationData == null)
                throw new ArgumentNullException(nameof(configurationData));

            if (configurationData.Length != 232)
                throw new ArgumentOutOfRangeException(nameof(configurationData), 232 + " bytes are expected");
        }

        #endregion

        #region public interface

        /// <summary>
        /// Each timer and counter here is one byte. The setter keeps only the low 8 bits of the
        /// int, so 300 is stored as 44, and the getter returns 0 to 255.
        /// </summary>
        public int OpenWaitTimer
        {
            get { return getField(FieldIndicies.OpenWaitTimer); }
            set { setField(FieldIndicies.OpenWaitTimer, (byte)value); }
        }
        public int DtpIdleTimer
        {
            get { return getField(FieldIndicies.DtpIdleTimer); }
            set { setField(FieldIndicies.DtpIdleTimer, (byte)value); }
        }

        public int EventIdleTimer
        { 
            get { return getField(FieldIndicies.EventIdleTimer); }
            set { setField(FieldIndicies.EventIdleTimer, (byte)value); } 
        }

        public int CommandIdleTimer
        { 
            get { return getField(FieldIndicies.CommandIdleTimer); }
            set { setField(FieldIndicies.CommandIdleTimer, (byte)value); }
        } 

        public int MessageResponseTime 
        { 
            get { return getField(FieldIndicies.MessageResponseTime); }
            set { setField(FieldIndicies.MessageResponseTime, (byte)value); }
        }

        public int MessageRetry 
        { 
            get { return getField(FieldIndicies.MessageRetry); }
            set { setField(FieldIndicies.MessageRetry, (byte)value); }
        }

        public int SystemId
        { 
            get { return getField(FieldIndicies.SystemId); }
            set { setField(FieldIndicies.SystemId, (byte)value); }
        }

        /// <summary>
        /// Reads and writes only bit 0x01 of the Flags byte at 0xD0.
        /// </summary>
        public bool EnableEmcsOnlyInDisaster
        {
            get { return getBoolField(FieldIndicies.Flags, FieldMasks.EnableEmcsOnlyInDisaster); }
            set { setBoolField(FieldIndicies.Flags, value, FieldMasks.EnableEmcsOnlyInDisaster); }
        }

        #endregion

        #region access to instance address entries

        /// <summary>
        /// Accepts indices 0 to 7, then copies that entry's 26 bytes into a fresh array. The
        /// returned entry is therefore detached: changing it has no effect on this block until it
        /// is passed back to SetAddressEntry. For example, index 3 copies bytes 78 to 103.
        /// </summary>
        public ProtocolServiceAddressEntry GetAddressEntry(int index)
        {
            if ((index < 0) || (index > NumberOfAddressEntries-1))
                throw new ArgumentOutOfRangeException(nameof(index));

            byte[] configuration = new byte[ProtocolServiceAddressEntry.ProtocolServiceAddressEntryBlockSize];
            int dataOffset = index * ProtocolServiceAddressEntry.ProtocolServiceAddressEntryBlockSize;
            Buffer.BlockCopy(GetBinaryData(), dataOffset, configuration, 0, ProtocolServiceAddressEntry.ProtocolServiceAddressEntryBlockSize);
            return new ProtocolServiceAddressEntry(configuration);
        }

        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Requires strong type checking.")]
        public void SetAddressEntry(int index, ProtocolServiceAddressEntry entry)
        {
            // Writes the entry's 26 bytes at index × 26. For example, index 7 fills bytes 182 to
            // 207, which ends just before the Flags byte at 0xD0. A null entry fails with
            // NullReferenceException at GetBinaryData, after the index check has passed.
            if ((index < 0) || (index > NumberOfAddressEntries - 1))
                throw new ArgumentOutOfRangeException(nameof(index));

            int dataOffset = index * ProtocolServiceAddressEntry.ProtocolServiceAddressEntryBlockSize;
            SetMessageBytes(dataOffset, entry.GetBinaryData(), ProtocolServiceAddressEntry.ProtocolServiceAddressEntryBlockSize);
        }

        #endregion


    }
}
