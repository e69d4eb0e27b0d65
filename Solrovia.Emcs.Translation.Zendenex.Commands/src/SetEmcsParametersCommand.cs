using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>This command downloads the EMCS parameters (systems 1-8) to an RTU</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class SetEmcsParametersCommand : DownloadCommunicationParametersCommand
    {
        /// <summary>The number of address entries in an EMCS configuration (one for each backup master)</summary>
        public const int NumberOfAddressEntries = 8;

        /// <summary>
        /// The size (in bytes) of an EMCS Parameters block
        /// </summary>
        private const int EmcsParametersBlockSize = 232;

        /// <summary>
        /// Initializes a new instance of the SetEmcsParametersCommand class
        /// </summary>
        public SetEmcsParametersCommand()
            : base((CommunicationsParameterBlock)InitialCommands.InitializeEmscParameters, new byte[EmcsParametersBlockSize])
        {
        }

        /// <summary>
        /// Initializes a new instance of the SetEmcsParametersCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public SetEmcsParametersCommand(byte[] data)
            : base(((data.Length == EmcsParametersBlockSize)
                    ? BytePacker.ByteConcatenate(new[] { new[] { (byte)InitialCommands.InitializeEmscParameters }, data }) : data))
        {
            if (data == null) throw new ArgumentNullException("data");
            // Accepts either the bare 232-byte parameter block, which the initializer prefixes
            // with the InitializeEmscParameters code, or a 233-byte message that already starts
            // with a code byte. Any other length is rejected.
            if (data.Length != EmcsParametersBlockSize && data.Length != (EmcsParametersBlockSize + 1)) throw new ArgumentOutOfRangeException("data", EmcsParametersBlockSize + " bytes are expected");
        }

        /// <summary>
        /// Initializes a new instance of the SetEmcsParametersCommand class
        /// </summary>
        /// <param name="protocolServiceAddressEntries">The protocol service address entries</param>
        /// <param name="openWaitTimer">The open waiting time</param>
        /// <param name="dtpIdleTimer">The DTP Idle Timer</param>
        /// <param name="eventIdleTimer">The event idle timer</param>
        /// <param name="commandIdleTimer">The command idle timer</param>
        /// <param name="messageResponseTime">The message response time</param>
        /// <param name="messageRetries">The message retries</param>
        /// <param name="systemId">Sets a 0 for a default system</param>
        /// <param name="enableEmcsOnlyInDisaster">true to enable this rtu to send its status to the master only when the master is a backup</param>
        public SetEmcsParametersCommand(ProtocolServiceAddressEntry[] protocolServiceAddressEntries, int openWaitTimer, int dtpIdleTimer, int eventIdleTimer, int commandIdleTimer, int messageResponseTime, int messageRetries, int systemId, bool enableEmcsOnlyInDisaster)
            : base((CommunicationsParameterBlock)InitialCommands.InitializeEmscParameters, new byte[EmcsParametersBlockSize])
        {
            // A null array becomes eight empty slots so that every address entry is still written.
            // A non-null array must hold at least NumberOfAddressEntries items or the loop throws
            // IndexOutOfRangeException. Items past the eighth are ignored, and null items are
            // written as a default ProtocolServiceAddressEntry.
            if (protocolServiceAddressEntries == null) protocolServiceAddressEntries = new ProtocolServiceAddressEntry[NumberOfAddressEntries];

            //Copy the addresses
            for (int i = 0; i < NumberOfAddressEntries; ++i)
                if (protocolServiceAddressEntries[i] != null) SetAddressEntry(i, protocolServiceAddressEntries[i]);
                else SetAddressEntry(i, new ProtocolServiceAddressEntry());

            //Copy the parameters
            OpenWaitTimer = openWaitTimer;
            // Each timer and count is stored in a single byte by its property setter, so only
            // values 0 to 255 round-trip. In an unchecked context 300 is stored as 44 and -1 as
            // 255.
            DtpIdleTimer = dtpIdleTimer;
            EventIdleTimer = eventIdleTimer;
            CommandIdleTimer = commandIdleTimer;
            MessageResponseTime = messageResponseTime;
            MessageRetries = messageRetries;
            SystemId = systemId;
            // Only bit 0 of the Flags byte is changed. The other bits keep the zero the fresh
            // block started with.
            EnableEmcsOnlyInDisaster = enableEmcsOnlyInDisaster;
        }
        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the SetEmcsParametersCommand class
        /// </summary>
        /// <param name="info">The info</param>
        /// <param name="context">The context</param>
        private SetEmcsParametersCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --
		#region -- Bit Parsing --

        /// <summary>Message fields</summary>
        private enum FieldIndicies
        {
            /// <summary>The protocol service addresses</summary>
            ProtocolServiceAddresses = 0x01,
            /// <summary>The flags</summary>
            Flags = 0xD1,
            /// <summary>The open wait timer</summary>
            OpenWaitTimer = 0xD2,
            /// <summary>The DTP Idle Timer</summary>
            DtpIdleTimer = 0xD3,
            /// <summary>The event idle timer</summary>
            EventIdleTimer = 0xD4,
            /// <summary>The command idle timer</summary>
            CommandIdleTimer = 0xD5,
            /// <summary>The message response time</summary>
            MessageResponseTime = 0xD6,
            /// <summary>The message retry counter</summary>
            MessageRetry = 0xD7,
            /// <summary>The EMCS system number</summary>
            SystemId = 0xD8,
            /// <summary>The spare byte</summary>
            Spare = 0xD9,
        }

        /// <summary>The masks used to get boolean values from bits in command fields</summary>
        private enum FieldMasks
        {
            /// <summary>The enable emcs only in disaster.</summary>
            EnableEmcsOnlyInDisaster = 0x01,
        }
		/// <summary>
        /// Get the value of a byte field.
        /// </summary>
        /// <param name="index">The type of field to get.</param>
        /// <returns>The msg byte field.</returns>
        private byte getField(FieldIndicies index)
        {
            // FieldIndicies values are used directly as message byte positions.
            return GetMessageByte((int)index);
        }

        /// <summary>
        /// Sets the value of a message byte field.
        /// </summary>
        /// <param name="index">The type of field to set.</param>
        /// <param name="value">The value of the field.</param>
        private void setField(FieldIndicies index, byte value)
        {
            SetMessageByte((int)index, value);
        }

        /// <summary>
        /// Sets the value of a message bit field.
        /// </summary>
        /// <param name="index">The type of field to set.</param>
        /// <param name="value">The value of the field.</param>
        /// <param name="mask">The bit mask.</param>
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            // This is a read-modify-write of one byte: only the bit selected by mask is set or
            // cleared, so other flags sharing the byte are kept. The FieldMasks value is cast
            // through uint to Bitmasks, so each mask must have the numeric value of the bit it
            // targets.
            SetMessageByte((int)index, BytePacker.ChangeBit(value, (Bitmasks)((uint)mask), GetMessageByte((int)index)));
        }

        /// <summary>
        /// Gets the value of a message bit field.
        /// </summary>
        /// <param name="index">The type of field to get.</param>
        /// <param name="mask">The bit mask.</param>
        /// <returns><c>true</c> if the specified bit is set.</returns>
        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            // True when the masked bit is set, whatever the other bits of the byte hold.
            return BytePacker.IsBitSet(GetMessageByte((int)index), (Bitmasks)((uint)mask));
        }
        #endregion -- Bit Parsing --

        #region -- Exposed Configuration Properties --

        /// <summary>
        /// Gets or sets the open wait timer in seconds.
        /// </summary>
        /// <value>The open wait timer in seconds.</value>
        public int OpenWaitTimer
        {
            get { return getField(FieldIndicies.OpenWaitTimer); }
            // The cast keeps only the low eight bits, and the getter returns 0 to 255, so a stored
            // 300 reads back as 44.
            set { setField(FieldIndicies.OpenWaitTimer, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the dtp idle timer in seconds.
        /// </summary>
        /// <value>The dtp idle timer in seconds.</value>
        public int DtpIdleTimer
        {
            get { return getField(FieldIndicies.DtpIdleTimer); }
            set { setField(FieldIndicies.DtpIdleTimer, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the event idle timer in seconds.
        /// </summary>
        /// <value>The event idle timer in seconds.</value>
        public int EventIdleTimer
        {
            get { return getField(FieldIndicies.EventIdleTimer); }
            set { setField(FieldIndicies.EventIdleTimer, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the command idle timer in seconds.
        /// </summary>
        /// <value>The command idle timer in seconds.</value>
        public int CommandIdleTimer
        {
            get { return getField(FieldIndicies.CommandIdleTimer); }
            set { setField(FieldIndicies.CommandIdleTimer, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the message response time in seconds.
        /// </summary>
        /// <value>The message response time in seconds.</value>
        public int MessageResponseTime
        {
            get { return getField(FieldIndicies.MessageResponseTime); }
            set { setField(FieldIndicies.MessageResponseTime, (byte)value); }
        }
        
        /// <summary>
        /// Gets or sets the maximum number of message retries.
        /// </summary>
        /// <value>The maximum number of message retries.</value>
        public int MessageRetries
        {
            get { return getField(FieldIndicies.MessageRetry); }
            set { setField(FieldIndicies.MessageRetry, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the EMCS system id.
        /// </summary>
        /// <value>The EMCS system ID.</value>
        public int SystemId
        {
            get { return getField(FieldIndicies.SystemId); }
            set { setField(FieldIndicies.SystemId, (byte)value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this RTU communicates with this EMCS host only when
        /// the host is a disaster host.
        /// </summary>
        /// <value>
        /// <c>true</c> if the RTU only communicates to this host when it is a master; otherwise, <c>false</c>.
        /// </value>
        public bool EnableEmcsOnlyInDisaster
        {
            // Stored as bit 0 (mask 0x01) of the Flags byte at offset 0xD1.
            get { return getBoolField(FieldIndicies.Flags, FieldMasks.EnableEmcsOnlyInDisaster); }
            set { setBoolField(FieldIndicies.Flags, value, FieldMasks.EnableEmcsOnlyInDisaster); }
        }
        #endregion -- Exposed Configuration Properties --

        #region -- Exposed Address Entry Methods --

        /// <summary>Gets an entry that indicates an EMMC protocol service.</summary>
        /// <param name="index">The entry to retrieve</param>
        /// <returns>The protocol entry</returns>
        public ProtocolServiceAddressEntry GetAddressEntry(int index)
        {
            // Valid indexes are 0 to 7, one per NumberOfAddressEntries. The literal 7 and the
            // entry size 26, here and in SetAddressEntry, must change together with that constant
            // and the FieldIndicies offsets.
            if (index < 0 || index > 7) throw new ArgumentOutOfRangeException("index");
            // The entry is built from a fresh 26-byte copy. Changes to the returned entry do not
            // reach this command until it is passed back to SetAddressEntry.
            byte[] newArray = new byte[26];
            // Entries sit back to back from offset 0x01, and entry n starts at 1 + n × 26. Entry 7
            // occupies bytes 183 to 208 (0xB7 to 0xD0), so the Flags byte at 0xD1 follows
            // directly.
            int sourcePosition = (int)FieldIndicies.ProtocolServiceAddresses + (index * 26);
            Buffer.BlockCopy(this.GetBinaryData(), sourcePosition, newArray, 0, 26);
            return new ProtocolServiceAddressEntry(newArray);
        }

        /// <summary>Sets an entry that indicates an EMMC protocol service.</summary>
        /// <param name="index">The entry to set</param>
        /// <param name="entry">The value of the entry</param>
        public void SetAddressEntry(int index, ProtocolServiceAddressEntry entry)
        {
            if (index < 0 || index > 7) throw new ArgumentOutOfRangeException("index");
            int targetPosition = (int)FieldIndicies.ProtocolServiceAddresses + (index * 26);
            // A null entry throws NullReferenceException here. A count of 26 is passed, so only
            // the first 26 bytes of the entry's binary data fill the slot.
            SetMessageBytes(targetPosition, entry.GetBinaryData(), 26);
        }
        #endregion -- Exposed Address Entry Methods --
    }
}
