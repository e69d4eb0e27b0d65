using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// A PA-1000 UDP/IP over PPP configuration.
    /// </summary>
    public sealed class UdpIPProtocolOnPpp : NetworkIPParameters
    {
        /// <summary>
        /// Gets the size of PA-1000 link block in bytes.
        /// </summary>
        public const int LinkBlockSize = 0x3F;

        /// <summary>
        /// Gets the size of the <see cref="UserName"/> field, in bytes.
        /// </summary>
        public const int UserNameSize = 24;

        /// <summary>
        /// Gets the size of the <see cref="Password"/> field, in bytes.
        /// </summary>
        public const int PasswordSize = 24;

        /// <summary>
        /// Gets the size of the PA-1000 UDP/IP over PPP configuration block in bytes.
        /// </summary>
        public const int BlockSize = 0x79;

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpIPProtocolOnPpp"/> class.
        /// </summary>
        public UdpIPProtocolOnPpp()
            : this(new byte[BlockSize], true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpIPProtocolOnPpp"/> class.
        /// </summary>
        /// <param name="configurationData">The initlization data.</param>
        /// <param name="initializeData">flag to initlize data.</param>
        public UdpIPProtocolOnPpp(byte[] configurationData, bool initializeData)
            : base(ConfigurationType.UdpIPProtocolOnPpp, configurationData, LinkBlockSize, LinkProtocol.PPP, initializeData)
        {
            // Longer arrays are accepted; only a buffer too short for the fixed layout is
            // rejected.
            if (configurationData.Length < BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");

            // The value 2 in ModemStringDataSize matches the two modem string index bytes that
            // close the block.
            if (initializeData)
                setField(FieldIndicies.ModemStringDataSize, 2);
        }

        #region Field Indicies

        /// <summary>
        /// Byte offsets within configurationData. The first group lies inside the link block (0x00
        /// to 0x3E); the serial port group starts at LinkBlockSize.
        /// </summary>
        private enum FieldIndicies : int
        {
            /// <summary>
            ///  Position in the configurationData byte[] of this Link's specific information
            /// </summary>
            PreviousLink = 0x39,

            /// <summary>
            /// These six names share byte 0x3A. Each one is told apart only by its FieldMasks bit,
            /// so a write must go through a mask or it overwrites the sibling flags.
            /// </summary>
            EnableLinkControlProtocolEchoCommands = 0x3A, // <<< Masked field
            EnablePasswordAuthenticationProtocol = 0x3A,  // <<< Masked field
            EnableChallengeHandshake = 0x3A,              // <<< Masked field
            EnableAtPolling = 0x3A,                       // <<< Masked field
            IpAddressNegotiation = 0x3A,                  // <<< Masked field
            ModemStringToUse = 0x3A,                      // <<< Masked field

            Pings = 0x3B,

            Retry = 0x3C,

            TransmitMessageTime = 0x3D,

            SerialCommControllerResetTime = 0x3E,

            /// <summary>
            /// Serial Port Connection Baud Rate
            /// </summary>
            BaudRate = LinkBlockSize + 0x00,

            /// <summary>
            /// Port Data Bits
            /// </summary>
            Bits = LinkBlockSize + 0x01,

            /// <summary>
            /// Port Stop Bits
            /// </summary>
            Stops = LinkBlockSize + 0x02,

            /// <summary>
            /// These four names share byte LinkBlockSize + 3. Parity uses the low nibble and the
            /// auto-handshake flags use the upper bits.
            /// </summary>
            Parity = LinkBlockSize + 0x03, // <<< Masked field
            EnableAutoDataCarrierDetect = LinkBlockSize + 0x03, // <<< Masked field
            EnableAutoClearToSend = LinkBlockSize + 0x03, // <<< Masked field
            EnableAutoRequestToSend = LinkBlockSize + 0x03, // <<< Masked field

            TransmitBufferSize = LinkBlockSize + 0x04,

            MaximumIdleTime = LinkBlockSize + 0x05,

            /// <summary>
            /// The physical protocol
            /// </summary>
            PhysicalProtocol = LinkBlockSize + 0x06,

            /// <summary>
            /// UserName takes 24 bytes, 0x46 to 0x5D, and Password starts right after at 0x5E.
            /// Changing either size shifts every later field.
            /// </summary>
            UserName = LinkBlockSize + 0x07,

            Password = LinkBlockSize + 0x1F,

            /// <summary>
            /// The layout ends at 0x3F + 0x39 = 0x78, which makes BlockSize 0x79 (121) bytes.
            /// </summary>
            ModemStringDataSize = LinkBlockSize + 0x37,

            ModemString1Index = LinkBlockSize + 0x38,

            ModemString2Index = LinkBlockSize + 0x39
        }

        #endregion

        #region Field Masks

        /// <summary>
        /// Bit masks for the shared bytes. ModemStringToUse spans the top two bits (0xC0), so it
        /// holds a two-bit value rather than a flag.
        /// </summary>
        private enum FieldMasks : int
        {
            EnableLinkControlProtocolEchoCommands = 0x01,
            EnablePasswordAuthenticationProtocol = 0x02,
            EnableChallengeHandshake = 0x04,
            EnableAtPolling = 0x08,
            IpAddressNegotiation = 0x10,
            ModemStringToUse = 0xC0,

            /// <summary>
            /// The masks 0x0F, 0x20, 0x40 and 0x80 do not overlap, so parity and the three
            /// auto-handshake flags can be set independently.
            /// </summary>
            Parity = 0x0F,
            EnableAutoDataCarrierDetect = 0x20,
            EnableAutoClearToSend = 0x40,
            EnableAutoRequestToSend = 0x80
        }

        #endregion

        #region Accessing configuration data methods

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        private string getField(int offset, int textSize)
        {
            return GetString(offset, textSize);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        private void setField(int offset, string value, int textSize)
        {
            SetString(offset, value, textSize);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether [enable link control protocol echo commands].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable link control protocol echo commands]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableLinkControlProtocolEchoCommands
        {
            // Reads and writes both add AdjustLinkSize to the field offset.
            get { return getBoolField(FieldIndicies.EnableLinkControlProtocolEchoCommands + AdjustLinkSize, FieldMasks.EnableLinkControlProtocolEchoCommands); }
            set { setBoolField(FieldIndicies.EnableLinkControlProtocolEchoCommands + AdjustLinkSize, value, FieldMasks.EnableLinkControlProtocolEchoCommands); }
        }

        /// <summary>
        /// Gets a value indicating whether [enable password authentication protocol].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable password authentication protocol]; otherwise, <c>false</c>.
        /// </value>
        public bool EnablePasswordAuthenticationProtocol
        {
            get { return getBoolField(FieldIndicies.EnablePasswordAuthenticationProtocol + AdjustLinkSize, FieldMasks.EnablePasswordAuthenticationProtocol); }
            // FieldIndicies.EnableLinkControlProtocolEchoCommands has the same value (0x3A) as
            // this property's own index. Only the mask chooses the bit that is written.
            set { setBoolField(FieldIndicies.EnableLinkControlProtocolEchoCommands + AdjustLinkSize, value, FieldMasks.EnablePasswordAuthenticationProtocol); }
        }

        /// <summary>
        /// Gets a value indicating whether [enable challenge handshake].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable challenge handshake]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableChallengeHandshake
        {
            get { return getBoolField(FieldIndicies.EnableChallengeHandshake + AdjustLinkSize, FieldMasks.EnableChallengeHandshake); }
            set { setBoolField(FieldIndicies.EnableLinkControlProtocolEchoCommands + AdjustLinkSize, value, FieldMasks.EnableChallengeHandshake); }
        }

        /// <summary>
        /// Gets a value indicating whether [enable at polling].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable at polling]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableAtPolling
        {
            get { return getBoolField(FieldIndicies.EnableAtPolling + AdjustLinkSize, FieldMasks.EnableAtPolling); }
            set { setBoolField(FieldIndicies.EnableLinkControlProtocolEchoCommands + AdjustLinkSize, value, FieldMasks.EnableAtPolling); }
        }

        /// <summary>
        /// Gets a value indicating whether [IP address negotiation].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [IP address negotiation]; otherwise, <c>false</c>.
        /// </value>
        public bool IPAddressNegotiation
        {
            get { return getBoolField(FieldIndicies.IpAddressNegotiation + AdjustLinkSize, FieldMasks.IpAddressNegotiation); }
            set { setBoolField(FieldIndicies.EnableLinkControlProtocolEchoCommands + AdjustLinkSize, value, FieldMasks.IpAddressNegotiation); }
        }

        /// <summary>
        /// Gets or sets the modem string to use.
        /// </summary>
        /// <value>
        /// The modem string to use.
        /// </value>
        public ModemStringType ModemStringToUse
        {
            get { return (ModemStringType)getField(FieldIndicies.ModemStringToUse + AdjustLinkSize, FieldMasks.ModemStringToUse); }
            // The enum value is cast to byte and then limited by the 0xC0 mask.
            set { setField(FieldIndicies.EnableLinkControlProtocolEchoCommands + AdjustLinkSize, (byte)value, FieldMasks.ModemStringToUse); }
        }

        /// <summary>
        /// Gets or sets the pings.
        /// </summary>
        /// <value>
        /// The pings.
        /// </value>
        public int Pings
        {
            get { return getField(FieldIndicies.Pings + AdjustLinkSize); }
            // The int is cast to byte, so values outside 0 to 255 wrap, for example 256 becomes 0.
            // The same applies to every plain byte setter below.
            set { setField(FieldIndicies.Pings + AdjustLinkSize, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the retry attempts.
        /// </summary>
        /// <value>
        /// The retry attempts.
        /// </value>
        public int Retry
        {
            get { return getField(FieldIndicies.Retry + AdjustLinkSize); }
            set { setField(FieldIndicies.Retry + AdjustLinkSize, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the transmit message time.
        /// </summary>
        /// <value>
        /// The transmit message time.
        /// </value>
        public int TransmitMessageTime
        {
            get { return getField(FieldIndicies.TransmitMessageTime + AdjustLinkSize); }
            set { setField(FieldIndicies.TransmitMessageTime + AdjustLinkSize, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the serial communication controller reset time.
        /// </summary>
        /// <value>
        /// The serial communication controller reset time.
        /// </value>
        public int SerialCommunicationControllerResetTime
        {
            get { return getField(FieldIndicies.SerialCommControllerResetTime + AdjustLinkSize); }
            set { setField(FieldIndicies.SerialCommControllerResetTime + AdjustLinkSize, (byte)value); }
        }

        /// <summary>
        /// Sets/Gets the baud.  This is masked so that only the low nibble is used.
        /// </summary>
        public BaudRate BaudRate
        {
            get { return (BaudRate)getField(FieldIndicies.BaudRate + AdjustLinkSize); }
            set { setField(FieldIndicies.BaudRate + AdjustLinkSize, (byte)value); }
        }

        /// <summary>
        /// Sets/Gets the number of data bits for the external serial port.
        /// </summary>
        public int Bits
        {
            get { return getField(FieldIndicies.Bits + AdjustLinkSize); }
            set
            {
                // Only 5 to 8 data bits are accepted; anything else throws before the byte is
                // touched.
                if (value < 5 || value > 8)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                setField(FieldIndicies.Bits + AdjustLinkSize, (byte)value);
            }
        }

        /// <summary>
        /// Set/Gets the number of stop bits for the External serial port.
        /// </summary>
        public int Stops
        {
            get { return getField(FieldIndicies.Stops + AdjustLinkSize); }
            set
            {
                // Only 1 or 2 stop bits are accepted.
                if (value < 1 || value > 2)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                setField(FieldIndicies.Stops + AdjustLinkSize, (byte)value);
            }
        }

        /// <summary>
        /// Sets/Gets the parity for the Termal serial port.
        /// </summary>
        public Parity Parity
        {
            get { return (Parity)getField(FieldIndicies.Parity + AdjustLinkSize, FieldMasks.Parity); }
            set { setField(FieldIndicies.Parity + AdjustLinkSize, (byte)value, FieldMasks.Parity); }
        }

        /// <summary>
        /// Gets/Sets a value indicating whether [enable automatic data carrier detect].
        /// </summary>
        /// <value>
        /// <c>true</c> if [enable automatic data carrier detect]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableAutoDataCarrierDetect
        {
            get { return getBoolField(FieldIndicies.EnableAutoDataCarrierDetect + AdjustLinkSize, FieldMasks.EnableAutoDataCarrierDetect); }
            // Writes through the Parity offset, which is the same byte as this flag.
            set { setBoolField(FieldIndicies.Parity + AdjustLinkSize, value, FieldMasks.EnableAutoDataCarrierDetect); }
        }

        /// <summary>
        /// Gets/Sets a value indicating whether [enable automatic clear to send].
        /// </summary>
        /// <value>
        /// <c>true</c> if [enable automatic clear to send]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableAutoClearToSend
        {
            get { return getBoolField(FieldIndicies.EnableAutoClearToSend + AdjustLinkSize, FieldMasks.EnableAutoClearToSend); }
            set { setBoolField(FieldIndicies.Parity + AdjustLinkSize, value, FieldMasks.EnableAutoClearToSend); }
        }

        /// <summary>
        /// Gets/Sets a value indicating whether [enable automatic request to send].
        /// </summary>
        /// <value>
        /// <c>true</c> if [enable automatic request to send]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableAutoRequestToSend
        {
            get { return getBoolField(FieldIndicies.EnableAutoRequestToSend + AdjustLinkSize, FieldMasks.EnableAutoRequestToSend); }
            set { setBoolField(FieldIndicies.Parity + AdjustLinkSize, value, FieldMasks.EnableAutoRequestToSend); }
        }

        /// <summary>
        /// Gets/Sets the size of the transmit buffer.
        /// </summary>
        public int TransmitBufferSize
        {
            get { return getField(FieldIndicies.TransmitBufferSize + AdjustLinkSize); }
            set { setField(FieldIndicies.TransmitBufferSize + AdjustLinkSize, (byte)value); }
        }

        /// <summary>
        /// Gets/Sets the maximum idle time.  Used with Primary Port to ensure Secondary port has valid time.
        /// </summary>
        public int MaximumIdleTime
        {
            get { return getField(FieldIndicies.MaximumIdleTime + AdjustLinkSize); }
            set { setField(FieldIndicies.MaximumIdleTime + AdjustLinkSize, (byte)value); }
        }

        /// <summary>
        /// Gets/Sets the physical protocol of the External serial port.
        /// </summary>
        public PhysicalProtocol2 PhysicalProtocol
        {
            get { return (PhysicalProtocol2)getField(FieldIndicies.PhysicalProtocol + AdjustLinkSize); }
            set { setField(FieldIndicies.PhysicalProtocol + AdjustLinkSize, (byte)value); }
        }

        /// <summary>
        /// Gets/Sets the CHAP user name for the 1000-TCP (combined) port.  Also used only for incoming calls and Termal Port B.
        /// </summary>
        public string UserName
        {
            get { return getField(AdjustLinkSize + (int)FieldIndicies.UserName, UserNameSize); }
            // A null value is ignored and leaves the stored name unchanged. Text is written into a
            // fixed 24-byte field.
            set { if (value != null) setField(AdjustLinkSize + (int)FieldIndicies.UserName, value, UserNameSize); }
        }

        /// <summary>
        /// Gets/Sets the CHAP password for the 1000-TCP (combined) port.  Also used only for incoming calls and Termal Port B.
        /// </summary>
        public string Password
        {
            get { return getField(AdjustLinkSize + (int)FieldIndicies.Password, PasswordSize); }
            // A null value is ignored and leaves the stored password unchanged. Text is written
            // into a fixed 24-byte field.
            set { if (value != null) setField(AdjustLinkSize + (int)FieldIndicies.Password, value, PasswordSize); }
        }

        /// <summary>
        /// Gets or sets the index that defines a modem string.
        /// </summary>
        /// <value>
        /// The index that defines a modem string.
        /// </value>
        public int ModemString1Index
        {
            get { return getField(FieldIndicies.ModemString1Index + AdjustLinkSize); }
            set { setField(FieldIndicies.ModemString1Index + AdjustLinkSize, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the index that defines a modem string.
        /// </summary>
        /// <value>
        /// The index that defines a modem string.
        /// </value>
        public int ModemString2Index
        {
            get { return getField(FieldIndicies.ModemString2Index + AdjustLinkSize); }
            set { setField(FieldIndicies.ModemString2Index + AdjustLinkSize, (byte)value); }
        }

        #endregion
    }
}
