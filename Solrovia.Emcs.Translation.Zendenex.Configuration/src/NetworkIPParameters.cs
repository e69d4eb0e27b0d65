using System;
using System.Globalization;
using System.Text;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// This configuration section is used to setup networking connections for all IP communications.
    /// Since the protocol is different for both Access Control and Management Station interfaces, the protocols
    /// are provided in the driver settings rather than being set here.
    /// </summary>
    public abstract class NetworkIPParameters : ObjectBase
    {
        #region Private enumerations

        /// <summary>
        /// The offset values for the fields.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Priority and NewFormat share byte 0; they are separated by the masks below.
            /// </summary>
            Priority                    = 0,
            NewFormat                   = 0,
            ApplicationProtocol         = 1,
            SessionProtocol             = 2,
            LinkProtocol                = 3,
            ApplicationSize             = 4,
            ContactTime                 = 5,
            /// <summary>
            /// ContactTime and EnableLeadedLine share byte 5, split by masks.
            /// </summary>
            EnableLeadedLine            = 5,
            Flags                       = 6,
            RetryTimer                  = 7,
            RetrySleepTimer             = 8,
            RetryCount                  = 9,
            Spare                       = 10,       // 8 spare bytes for future parameters
            /// <summary>
            /// Checksum ends the default 14-byte Application block that begins at offset 5.
            /// </summary>
            Checksum                    = 18,
            /// <summary>
            /// Offsets from here on assume the default Application size; reads add
            /// AdjustSessionSize to follow the actual size.
            /// </summary>
            SessionSize                 = 19,       // Setup the Session Protocol information.
            /// <summary>
            /// Two bytes, low byte first: port 1400 is stored as 0x78 then 0x05.
            /// </summary>
            TcpUdpPort                  = 20,       // This is little endian. Least Significant byte is in the lower memory address.
            TimeToLive                  = 22,
            ControllerIPAddress         = 23,
            ControllerIPMask            = 27,
            RouterIPAddress1            = 31,
            RouterIPAddress2            = 35,
            MessageResponseTime         = 39,
            MessageRetry                = 40,
            PingTime                    = 41,
            PingResponseTime            = 42,
            PingRetry                   = 43,
            RouterPingTime              = 44,
            RouterPingResponseTime      = 45,
            RouterPingRetry             = 46,
            /// <summary>
            /// Byte 46 is shared by RouterPingRetry and three flags, each with its own mask.
            /// </summary>
            DisableSnmp                 = 46,
            EnableDhcp                  = 46,
            EnableWebServer             = 46,
            TcpRetries                  = 47,
            TcpConnectionAttempts       = 48,
            TcpKeepAlive                = 49,
            TcpRetryTimeout             = 51,
            TcpInitialRetryTimeout      = 52,
            TcpSynchronizedRetryTimeout = 53,
            TcpTypeOfService            = 54,
            TcpTimeout                  = 55,
            /// <summary>
            /// Offsets from here on assume default Application and Session sizes.
            /// </summary>
            LinkSize                    = 57        // MUST use AdjustLinkSize when using this property.
        } // FieldIndicies

        /// <summary>
        /// The bit masks associated with the binary data fields.
        /// </summary>
        private enum FieldMasks
        {
            /// <summary>
            /// Priority and ContactTime use the low seven bits; the top bit is a separate flag.
            /// </summary>
            Priority                    = 0x7F,
            NewFormat                   = 0x80,
            ContactTime                 = 0x7F,     // 1 spare bit
            EnableLeadedLine            = 0x80,
            /// <summary>
            /// RouterPingRetry uses the low four bits, so it holds at most 15.
            /// </summary>
            RouterPingRetry             = 0x0F,
            DisableSnmp                 = 0x10,
            EnableDhcp                  = 0x20,
            EnableWebServer             = 0x40,
        }

        #endregion

        /// <summary>
        /// The definition of the size, in bytes, of each field in the Application Protocol section.
        /// </summary>
        public const int ApplicationBlockSize = 
            1 +                     // ContactTime Field
            1 +                     // Flags Field
            1 +                     // RetryTimer Field
            1 +                     // RetrySleepTimer Field
            1 +                     // RetryCount Field
            8 +                     // Spare Field - 8 spare bytes for future parameters
            1;                      // Checksum Field

        /// <summary>
        /// The definition of the size, in bytes, of each field in the Session Protocol section.
        /// </summary>
        public const int SessionBlockSize =
            2 +                     // TcpUdpPort Field
            1 +                     // TimeToLive Field
            4 +                     // ControllerIPAddress Field
            4 +                     // ControllerIPMask Field
            4 +                     // RouterIPAddress1 Field
            4 +                     // RouterIPAddress2 Field
            1 +                     // MessageResponseTime Field
            1 +                     // MessageRetry Field
            1 +                     // PingTime Field
            1 +                     // PingResponseTime Field
            1 +                     // PingRetry Field
            1 +                     // RouterPingTime Field
            1 +                     // RouterPingResponseTime Field
            1 +                     // RouterPingRetry, DisableSnmp, EnableDhcp, EnableWebServer Field
            1 +                     // TcpRetries Field
            1 +                     // TcpConnectionAttempts Field
            2 +                     // TcpKeepAlive Field
            1 +                     // TcpRetryTimeout Field
            1 +                     // TcpInitialRetryTimeout Field
            1 +                     // TcpSynchronizedRetryTimeout Field
            1 +                     // TcpTypeOfService Field
            2;                      // TcpTimeout Field

        /// <summary>
        /// Allocates a zeroed block of the requested size and defers to the array constructor.
        /// </summary>
        protected NetworkIPParameters(ConfigurationType type, int blockSize, int linkSize, LinkProtocol linkProtocol, bool initializeData)
            : this(type, new byte[blockSize], linkSize, linkProtocol, initializeData)
        {
        }

        /// <summary>
        /// The base class receives the array before the null check runs.
        /// </summary>
        protected NetworkIPParameters(ConfigurationType type, byte[] configurationData, int linkSize, LinkProtocol linkProtocol, bool initializeData)
            : base(type, 0, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException(nameof(configurationData));

            // Header bytes are written only for a new block; existing data is kept as received.
            if (initializeData)
            {
                // Priority defaults to False (Low), NewFormat is always True.
                setBoolField(FieldIndicies.Priority, true, FieldMasks.NewFormat);

                setField(FieldIndicies.ApplicationProtocol, 0xA4);
                setField(FieldIndicies.SessionProtocol, 0x52);
                setField(FieldIndicies.LinkProtocol, (byte)linkProtocol);

                // Records the 14-byte default so AdjustSessionSize is zero for freshly built data.
                setField(FieldIndicies.ApplicationSize, ApplicationBlockSize);

                // Now setup the session protocol information.
                // Session Protocol needs to have updated length.  All relative (to the start of the Session Protocol block)
                // size parameters are based on Session Block Size fields, with the fixed size fields defined at the block
                // size.
                setField(FieldIndicies.SessionSize, SessionBlockSize);

                // And now the Link Protocol fields...
                setField(FieldIndicies.LinkSize, (byte)linkSize);
            }
            // End if
        } // NetworkIPParameters

        #region Private functions

        /// <summary>
        /// Retrieves the byte stored in the designated memory space.
        /// </summary>
        /// <param name="index">The memory location (offset from the beginning of the configuration data) to retrieve.</param>
        /// <returns>The value store in the designated memory space.</returns>
        private byte getField(FieldIndicies index)
        {
            // Casts the named field to its raw byte offset for the base accessor.
            return GetField((int)index);
        } // getField

        /// <summary>
        /// Retrieves the byte stored in the designated memory space.
        /// </summary>
        /// <param name="index">The memory location (offset from the beginning of the configuration data) to retrieve.</param>
        /// <param name="mask">The binary mask to apply to the value to extract multiple single bit values.</param>
        /// <returns>The value store in the designated memory space.</returns>
        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            // Returns the masked bits of the byte at the given offset; how the base handles
            // shifting is not shown here.
            return GetField((int)index, (byte)mask);
        } // getField

        /// <summary>
        /// Retrieves the boolean value(s) stored in the designated memory space.
        /// </summary>
        /// <param name="index">The memory location (offset from the beginning of the configuration data) to retrieve.</param>
        /// <param name="mask">The binary mask to apply to the value to extract multiple single bit values.</param>
        /// <returns>The value store in the designated memory space.</returns>
        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            // Delegates to the base to test the masked bits of the byte at the given offset.
            return GetBooleanField((int)index, (byte)mask);
        } // getBoolField

        /// <summary>
        /// Retrieves an IP address stored in the designated memory space.
        /// </summary>
        /// <param name="offset">The memory location (offset from the beginning of the configuration data) to begin retrieving the IP address.</param>
        /// <returns>The TCP/IP address in dot notation.</returns>
        private string getIP(FieldIndicies offset)
        {
            StringBuilder builder = new StringBuilder();

            // Invariant culture keeps digits free of locale formatting.
            builder.Append(getField(offset) .ToString(CultureInfo.InvariantCulture));
            builder.Append('.');
            builder.Append(getField(offset + 1).ToString(CultureInfo.InvariantCulture));
            builder.Append('.');
            builder.Append(getField(offset + 2).ToString(CultureInfo.InvariantCulture));
            builder.Append('.');
            builder.Append(getField(offset + 3).ToString(CultureInfo.InvariantCulture));

            return builder.ToString();
        } // getIPAddress

        /// <summary>
        /// Stores the supplied value in the designated memory space.
        /// </summary>
        /// <param name="index">The memory location (offset from beginning of the configuration data) where the value will be stored.</param>
        /// <param name="value">The byte to be stored at the designated location.</param>
        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        } // setField

        /// <summary>
        /// Stores the supplied value in the designated memory space.
        /// </summary>
        /// <param name="index">The memory location (offset from beginning of the configuration data) where the value will be stored.</param>
        /// <param name="value">The byte to be stored at the designated location.</param>
        /// <param name="mask">The binary mask that identifies the bit position to store multiple single bit values.</param>
        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        } // setField
        
        /// <summary>
        /// Stores the supplied value in the designated memory space.
        /// </summary>
        /// <param name="index">The memory location (offset from beginning of the configuration data) where the value will be stored.</param>
        /// <param name="value">The byte to be stored at the designated location.</param>
        /// <param name="mask">The binary mask that identifies the bit position to store multiple single bit values.</param>
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        } // setField


        /// <summary>
        /// Converts the IP address in "." notation to bytes and sets them in the configuration data buffer.
        /// </summary>
        /// <param name="offset">The index of the byte to start converting.</param>
        /// <param name="value">The IP address must be in .NET IPv4 format.</param>
        private void setIP(FieldIndicies offset, string value)
        {
            // A null value throws here before any byte is written.
            string[] split = value.Split('.');
            
            // 4 bytes are required
            if (split.Length == 4)
            {
                // Each part must parse as 0 to 255 or Convert throws; a failure on a later part
                // leaves earlier bytes already written.
                setField(offset, Convert.ToByte(split[0], CultureInfo.InvariantCulture));
                setField(offset + 1, Convert.ToByte(split[1], CultureInfo.InvariantCulture));
                setField(offset + 2, Convert.ToByte(split[2], CultureInfo.InvariantCulture));
                setField(offset + 3, Convert.ToByte(split[3], CultureInfo.InvariantCulture));
            }
        } // setIP

        #endregion  //  Private functions

        #region Base properties

        #region Application Protocol Properties

        /// <summary>
        /// This is the Port Priority where a low priority is used for logging and printing. And a high priority is used for link failure,
        /// large setup and download changes, and critical alarms. And the default value is low. The Priority Bit is the highest 
        /// bit of the Port Priority Byte.
        /// </summary>
        public PortPriority Priority
        {
            get
            {
                return (PortPriority)getField(FieldIndicies.Priority, FieldMasks.Priority);
            }
            set
            {
                // Masked write keeps the NewFormat bit in the same byte untouched.
                setField(FieldIndicies.Priority, (byte)value, FieldMasks.Priority);
            }
        } // Priority

        /// <summary>
        /// The Port New Format Bit which references a new configuration setting "this" configuration
        /// section, is the highest bit of the Port Priority Byte. This configuration field is always 128 decimal or
        /// 080 hex because it is a new format. Until the TCP/IP feature applies to a parameter not applicable to
        /// this format, 080 hex should be used.
        /// </summary>
        public bool NewFormat
        {
            get
            {
                // Has no setter, because the constructor always sets this bit for new data.
                return getBoolField(FieldIndicies.Priority, FieldMasks.NewFormat);
            }
        } // NewFormat

        /// <summary>
        /// This is the application protocol which may be a null implementation or the BACnet server for
        /// Ethernet communications. See the digest protocols section to see what this value should be set to.
        /// </summary>
        public ApplicationProtocol ApplicationProtocol
        {
            get
            {
                return (ApplicationProtocol)getField(FieldIndicies.ApplicationProtocol);
            }
        } // ApplicationProtocol

        /// <summary>
        /// This is the session protocol which may be a BACnet session, digest or null session as appropriate
        /// to the application. See the digest protocols section to see what this value should be set to.
        /// </summary>
        public SessionProtocol SessionProtocol
        {
            get
            {
                return (SessionProtocol)getField(FieldIndicies.SessionProtocol);
            }
        } // SessionProtocol

        /// <summary>
        /// This is the link protocol which ranges from TCP/IP BACnet Link, UDP/IP BACnet Link,
        /// Generic, X.25 (currently not supported) and Solrovia Communication Protocol. See the digest protocols
        /// section to see what this value should be set to.
        /// </summary>
        public LinkProtocol LinkProtocol
        {
            get
            {
                return (LinkProtocol)getField(FieldIndicies.LinkProtocol);
            }
        } // LinkProtocol

        /// <summary>
        /// The application size is specifically setup to inform the configuration parsers the size of the
        /// application protocol storage requirements. In this configuration, the application size is 14.
        /// </summary>
        public int ApplicationSize
        {
            get
            {
                return getField(FieldIndicies.ApplicationSize);
            }

        } // ApplicationSize

        /// <summary>
        /// This is the Caller Contact Time in one minute increments and the default value is 5 minutes.
        /// The Caller should set this value to tell the system that the other side of the circuit was there for X
        /// amount of minutes. This means that if the whole system were to reboot, the caller would call out at only X number
        /// of minutes since he talked to this system. This field has a minimum value of 2.
        /// </summary>
        public int ContactTime
        {
            get
            {
                // Uses the Priority mask because both masks are 0x7F, keeping the EnableLeadedLine
                // bit out of the value.
                return getField(FieldIndicies.ContactTime, FieldMasks.Priority);
            }
            set
            {
                setField(FieldIndicies.ContactTime, (byte)value, FieldMasks.Priority);
            }
        } // ContactTime

        /// <summary>
        /// This indicates leased or dialup bit.  If this value is set to zero, the connection is dialup
        /// only and will actively drop when not being used. If this value is set to one, the leased line option is
        /// selected and the connection should not drop regardless how long it is "idle".   This field is no longer needed.
        /// </summary>
        public bool EnableLeadedLine
        {
            get
            {
                // Reads the top bit of byte 5 via the NewFormat mask, which has the same value
                // 0x80 as the EnableLeadedLine mask.
                return getBoolField(FieldIndicies.ContactTime, FieldMasks.NewFormat);
            }
            set
            {
                setBoolField(FieldIndicies.ContactTime, value, FieldMasks.NewFormat);
            }
        } // EnableLeadedLine

        /// <summary>
        /// This argument is the Retry Timer and its value is a multiplier in seconds of each iteration 
        /// of the retry count. The default value is 20 seconds.
        /// </summary>
        public int RetryTimer
        {
            get
            {
                return getField(FieldIndicies.RetryTimer);
            }
            set
            {
                setField(FieldIndicies.RetryTimer, (byte)value);
            }
        } // RetryTimer

        /// <summary>
        /// This argument is the Retry Sleep Timer and its value is a multiplier in minutes after the retry
        /// count is exceeded. The default value is 60 minutes.
        /// </summary>
        public int RetrySleepTimer
        {
            get
            {
                return getField(FieldIndicies.RetrySleepTimer);
            }
            set
            {
                setField(FieldIndicies.RetrySleepTimer, (byte)value);
            }
        } // RetrySleepTimer

        /// <summary>
        /// This argument is the Retry Count and its value is how many times the outbound TCP/IP
        /// connections will retry the connection before entering the sleep timer state. And the default value is 3
        /// iterations.
        /// </summary>
        public int RetryCount
        {
            get
            {
                return getField(FieldIndicies.RetryCount);
            }
            set
            {
                setField(FieldIndicies.RetryCount, (byte)value);
            }
        } // RetryCount

        /// <summary>
        /// The application checksum is the one byte value that is computed for the NetworkIPParameters class data.
        /// It is driver dependent and is meant as a "quick-reference" check. This value is computed only when
        /// saved or when updated “on-the-fly” and not when referenced or when first initialized or "installed".
        /// </summary>
        public int Checksum
        {
            get
            {
                return getField(FieldIndicies.Checksum);
            }
            set
            {
                setField(FieldIndicies.Checksum, (byte)value);
            }
        } // Checksum

        #endregion  //  Application Protocol Properties

        #region Session Protocol Properties

        /// <summary>
        /// The session size is specifically setup to inform the configuration parsers the size of the
        /// session protocol storage requirements. This is used in conjunction with the Application Size.
        /// </summary>
        public int SessionSize
        {
            get
            {
                // Follows a non-default Application size, so if ApplicationSize is 16 this reads
                // byte 21 instead of 19.
                return getField(FieldIndicies.SessionSize + AdjustSessionSize);
            }
        } // SessionSize

        /// <summary>
        /// The port number is typically the reference to the TCP port to use.  If the driver is UDP/IP, this
        /// would be the UDP port.  And the default value is 1400. The specifics of this value will depend on the
        /// protocols driver. The value is very generic to encompass any and every protocol definition.
        /// </summary>
        public int TcpUdpPort
        {
            get
            {
                int value = 0;

                // Read as little-endian: bytes 0x78, 0x05 give 0x0578 = 1400.
                value = getField(FieldIndicies.TcpUdpPort + AdjustSessionSize);
                value += getField(FieldIndicies.TcpUdpPort + AdjustSessionSize + 1) << 8;

                return value;
            }
            set
            {
                // Writes add AdjustSessionSize, so they use the same offset as reads.
                setField(FieldIndicies.TcpUdpPort + AdjustSessionSize, (byte)(value & 0x00ff));
                // Only the low 16 bits are kept; higher bits of value are dropped.
                setField(FieldIndicies.TcpUdpPort + AdjustSessionSize + 1, (byte)(value >> 8));

                return;
            }
        } // TcpUdpPort

        /// <summary>
        /// The TCP/IP BACnet protocol does not provide a way of doing a time-to-live (TTL) value, however, to provide
        /// similar functionality the driver can use this argument, which is the number of one minute intervals
        /// that a Controller TCP/IP connection will remain idle before disconnecting. Setting this value to zero
        /// defaults to “no timeout” and an appropriate number would be sixty (60) minutes otherwise.
        /// </summary>
        public int TimeToLive
        {
            get
            {
                return getField(FieldIndicies.TimeToLive + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.TimeToLive + AdjustSessionSize, (byte)value);
            }
        } // TimeToLive

        /// <summary>
        /// The Controller's TCP/IP address, and defaults to Private Internet address of 192.168.2.10 which would
        /// be typical for private network blocks. The value must be assigned by local network administrator
        /// before applying to network.
        /// </summary>
        public string ControllerIPAddress
        {
            get
            {
                return getIP(FieldIndicies.ControllerIPAddress + AdjustSessionSize);
            }
            set
            {
                setIP(FieldIndicies.ControllerIPAddress + AdjustSessionSize, value);
            }
        } // ControllerIPAddress

        /// <summary>
        /// The Controller's TCP/IP subnet mask, and typically reflects Class "C" private subnet. The value
        /// must be assigned by local network administrator before applying to network.
        /// </summary>
        public string ControllerIPMask
        {
            get
            {
                return getIP(FieldIndicies.ControllerIPMask + AdjustSessionSize);
            }
            set
            {
                setIP(FieldIndicies.ControllerIPMask + AdjustSessionSize, value);
            }
        } // ControllerIPMask

        /// <summary>
        /// The IP address of the initial router used to access (typically those outside of local sub-net) this
        /// Controller.  May be the same as local network address router is located on depending on location of
        /// Controller on the net.   The value defaults to 0.0.0.0 (See note below.)
        /// </summary>
        public string RouterIPAddress1
        {
            get
            {
                return getIP(FieldIndicies.RouterIPAddress1 + AdjustSessionSize);
            }
            set
            {
                setIP(FieldIndicies.RouterIPAddress1 + AdjustSessionSize, value);
            }
        } // RouterIPAddress1

        /// <summary>
        /// The IP address of the secondary router used to access (typically those outside of local sub-net)
        /// this Controller.  May be the same as local network address router is located on depending on location
        /// of controller on the net.  The value defaults to 0.0.0.0 (See note below.)
        /// </summary>
        public string RouterIPAddress2
        {
            get
            {
                return getIP(FieldIndicies.RouterIPAddress2 + AdjustSessionSize);
            }
            set
            {
                setIP(FieldIndicies.RouterIPAddress2 + AdjustSessionSize, value);
            }
        } // RouterIPAddress2

        /// <summary>
        /// The Solrovia Communication Protocol message response time which is used for larger packets, 
        /// typically Text, Card Database information, Download Audits and Log Events. This is to provide
        /// additional time for intermediate systems such as comm servers or switching devices. Default value is 20 tens of seconds.
        /// </summary>
        public int MessageResponseTime
        {
            get
            {
                return getField(FieldIndicies.MessageResponseTime + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.MessageResponseTime + AdjustSessionSize, (byte)value);
            }
        } // MessageResponseTime

        /// <summary>
        /// The Solrovia Communication Protocol Maximum Number of Re-tries determines how many packets
        /// 	      are sent without a response before transmitting a message containing "lost communications to controller".
        /// 	      This value has a minimum of 2.
        /// 	      The argument is the number of packets and defaults to 3.
        /// </summary>
        public int MessageRetry
        {
            get
            {
                return getField(FieldIndicies.MessageRetry + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.MessageRetry + AdjustSessionSize, (byte)value);
            }
        } // MessageRetry

        /// <summary>
        /// The time between pings sent to the controller.
        /// </summary>
        public int PingTime
        {
            get
            {
                return getField(FieldIndicies.PingTime + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.PingTime + AdjustSessionSize, (byte)value);
            }
        } // PingTime

        /// <summary>
        /// The time to wait for a response to a ping.
        /// </summary>
        public int PingResponseTime
        {
            get
            {
                return getField(FieldIndicies.PingResponseTime + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.PingResponseTime + AdjustSessionSize, (byte)value);
            }
        } // PingResponseTime

        /// <summary>
        /// The number of times a ping is retried.
        /// </summary>
        public int PingRetry
        {
            get
            {
                return getField(FieldIndicies.PingRetry + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.PingRetry + AdjustSessionSize, (byte)value);
            }
        } // PingRetry

        /// <summary>
        /// This argument is the Route Ping Time and its value is an indication to the initial or
        /// secondary routers that this "device" is still active. This time is in seconds that an idle connection
        /// should be pinged in order to keep an idle connection “alive”. This is to make sure that routers and
        /// other third party firewall and/or dial on demand products do not disconnect the remote sites while they
        /// are not being actively used. The default value is 0.
        /// </summary>
        public int RouterPingTime
        {
            get
            {
                return getField(FieldIndicies.RouterPingTime + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.RouterPingTime + AdjustSessionSize, (byte)value);
            }
        } // RouterPingTime

        /// <summary>
        /// The time to wait for a response to a router ping.
        /// </summary>
        public int RouterPingResponseTime
        {
            get
            {
                return getField(FieldIndicies.RouterPingResponseTime + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.RouterPingResponseTime + AdjustSessionSize, (byte)value);
            }
        } // RouterPingResponseTime

        /// <summary>
        /// The number of times a router ping is retried, held in the lower four bits of the field.
        /// </summary>
        public int RouterPingRetry
        {
            get
            {
                // Masked read returns only the low four bits of byte 46 plus adjustment.
                return getField(FieldIndicies.RouterPingRetry + AdjustSessionSize, FieldMasks.RouterPingRetry);
            }
            set
            {
                // Masked write leaves the three flag bits in the same byte untouched.
                setField(FieldIndicies.RouterPingRetry + AdjustSessionSize, (byte)value, FieldMasks.RouterPingRetry);
            }
        } // RouterPingRetry

        /// <summary>
        /// When this flag is set (e.g. non zero), the SNMP server is disabled.
        /// Typically, the driver
        /// would disable the SNMP if remote configuration via SNMP otherwise was not going to be used.
        /// </summary>
        public bool DisableSnmp
        {
            get
            {
                return getBoolField(FieldIndicies.DisableSnmp + AdjustSessionSize, FieldMasks.DisableSnmp);
            }
            set
            {
                // Writes the shared byte through the RouterPingRetry index, which has the same offset as
                // DisableSnmp.
                setBoolField(FieldIndicies.RouterPingRetry + AdjustSessionSize, value, FieldMasks.DisableSnmp);
            }
        } // DisableSnmp

        /// <summary>
        /// When using this argument, IP address of the controller is assigned
        /// by the network, network gateway, and subnet mask and the other parameters
        /// in this section are not used. When the BACnet PIC is in use, the IP address
        /// is broadcast and the SNMP feature is not compatible with the use of the DHCP
        /// protocol given that there is no standard method of perpetual assignment of
        /// PIC IP addresses.
        /// </summary>
        public bool EnableDhcp
        {
            get
            {
                return getBoolField(FieldIndicies.EnableDhcp + AdjustSessionSize, FieldMasks.EnableDhcp);
            }
            set
            {
                setBoolField(FieldIndicies.RouterPingRetry + AdjustSessionSize, value, FieldMasks.EnableDhcp);
            }
        } // EnableDhcp

        /// <summary>
        /// When using this argument, the web server is enabled containing the most recent web page.
        /// The other parameters are of interest to the web server while the BACnet driver is present
        /// in the NetworkIpParameters structure. Please see the NetworkIpParameters structure for more
        /// information on client settings. Enabling the web server DOES require that the SNMP provide
        /// for perpetual IP addressing since the web browser cannot automatically handle IP address
        /// changes.
        /// </summary>
        public bool EnableWebServer
        {
            get
            {
                return getBoolField(FieldIndicies.EnableWebServer + AdjustSessionSize, FieldMasks.EnableWebServer);
            }
            set
            {
                setBoolField(FieldIndicies.RouterPingRetry + AdjustSessionSize, value, FieldMasks.EnableWebServer);
            }
        } // EnableWebServer

        /// <summary>
        /// TCP Retries specifies the number of times the TCP portion of the system attempts to retry packets. The default value of 8.
        /// </summary>
        public int TcpRetries
        {
            get
            {
                return getField(FieldIndicies.TcpRetries + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.TcpRetries + AdjustSessionSize, (byte)value);
            }
        } // TcpRetries

        /// <summary>
        /// This value is a maximum value specific to the RS200 PIC design. To produce optimal performance, this parameter
        /// should be the same as the "Maximum Number of Retries" parameter in the NetworkIpParameters structure. The default value is 8 and the maximum value should be 16.
        /// </summary>
        public int TcpConnectionAttempts
        {
            get
            {
                return getField(FieldIndicies.TcpConnectionAttempts + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.TcpConnectionAttempts + AdjustSessionSize, (byte)value);
            }
        } // TcpConnectionAttempts

        /// <summary>
        /// TCP Keep Alive is a 16-bit number that specifies the interval in milliseconds between keep alive packets. The default value is "one" for 1 second. This value is the interval between keep alive packets that are not acknowledged. This means that when a keep alive packet is sent, the acknowledgement of the keep alive is the end of the one second period it does not change the period. 
        /// </summary>
        public int TcpKeepAlive
        {
            get
            {
                int value = 0;

                value = getField(FieldIndicies.TcpKeepAlive + AdjustSessionSize);
                // Little-endian 16-bit value: bytes 0xE8, 0x03 give 1000.
                value += getField(FieldIndicies.TcpKeepAlive + AdjustSessionSize + 1) << 8;
                
                return value;
            }
            set
            {
                setField(FieldIndicies.TcpKeepAlive + AdjustSessionSize, (byte)(value & 0x00ff));
                setField(FieldIndicies.TcpKeepAlive + AdjustSessionSize + 1, (byte)(value >> 8));

                return;
            }
        } // TcpKeepAlive

        /// <summary>
        /// The “retransmit timer” is the most important parameter. This should depend on the speed at which the interfaces on the network are running. For example, over modem links, this parameter may be set to 200 for 20 seconds. The default value is 17 and the tens are ignored.
        /// </summary>
        public int TcpRetryTimeout
        {
            get
            {
                return getField(FieldIndicies.TcpRetryTimeout + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.TcpRetryTimeout + AdjustSessionSize, (byte)value);
            }
        } // TcpRetryTimeout

        /// <summary>
        /// The argument is very similar to the "Retransmit Timer" for sending SYNC requests. This is a closed loop and therefore much shorter with the default and OEM value being 2.
        /// </summary>
        public int TcpInitialRetryTimeout
        {
            get
            {
                return getField(FieldIndicies.TcpInitialRetryTimeout + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.TcpInitialRetryTimeout + AdjustSessionSize, (byte)value);
            }
        } // TcpInitialRetryTimeout

        /// <summary>
        /// The RS200-PIC is a “high availability site”. Therefore, this should be set to a lesser value than the “Initial Retry Timeout” since not all RS200 PICS will be online much of the time at any site.
        /// </summary>
        public int TcpSynchronizedRetryTimeout
        {
            get
            {
                return getField(FieldIndicies.TcpSynchronizedRetryTimeout + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.TcpSynchronizedRetryTimeout + AdjustSessionSize, (byte)value);
            }
        } // TcpSynchronizedRetryTimeout

        /// <summary>
        /// This parameter is dependent upon the ISP’s network. This parameter is a configuration parameter that is “passed” from the TCP stack to the interface drivers for additional access to the IP packets. The default value is 8 and the OEM setting is “low delay” since response time is important at these remote locations. These values should be kept in sync with the TCP/IP drivers on the system.
        /// </summary>
        public int TcpTypeOfService
        {
            get
            {
                return getField(FieldIndicies.TcpTypeOfService + AdjustSessionSize);
            }
            set
            {
                setField(FieldIndicies.TcpTypeOfService + AdjustSessionSize, (byte)value);
            }
        } // TcpTypeOfService

        /// <summary>
        /// The TCP Timeout parameter is a 16-bit number that specifies the total amount of time in 10 millisecond increments before timing out the connection and retrying or closing the connection. The minimum value is 10000. The default setting is 500 or 5 seconds.
        /// </summary>
        public int TcpTimeout
        {
            get
            {
                int value = 0;

                value = getField(FieldIndicies.TcpTimeout + AdjustSessionSize);
                // Little-endian 16-bit value: bytes 0xF4, 0x01 give 500.
                value += getField(FieldIndicies.TcpTimeout + AdjustSessionSize + 1) << 8;

                return value;
            }
            set
            {
                setField(FieldIndicies.TcpTimeout + AdjustSessionSize, (byte)(value & 0x00ff));
                setField(FieldIndicies.TcpTimeout + AdjustSessionSize + 1, (byte)(value >> 8));

                return;
            }
        } // TcpTimeout

        #endregion

        /// <summary>
        /// The adjusted session size value is to be used to determine where the Link protocol starts in this file.
        /// This is dependent upon the Session Protocol fields' sizes.
        /// </summary>
        public int AdjustLinkSize
        {
            get
            {
                // Offset of LinkSize beyond its default 57: the session block ends at SessionSize
                // position plus its length. With SessionSize 37 and no Application shift, 19 + 37
                // + 1 - 57 = 0.
                return (int)FieldIndicies.SessionSize + SessionSize + 1 - (int)FieldIndicies.LinkSize + AdjustSessionSize;
            } // AdjustLinkSize
        } // AdjustLinkSize

        /// <summary>
        /// The Link size is specifically setup to inform the configuration parsers the size of the
        /// Link protocol storage requirements. This is used in conjunction with the Session Size and Application Size.
        /// </summary>
        public int LinkSize
        {
            get
            {
                // Depends on both SessionSize and ApplicationSize, so both header bytes must be
                // correct before this reads the right byte.
                return getField(FieldIndicies.LinkSize + AdjustLinkSize);
            }
        } // LinkSize

        /// <summary>
        /// The Session Protocol section starts after the variable length Application Protocol section. The
        /// AdjustSessionSize property gives the difference between the actual start of the Session Protocol
        /// section and its default position, so that the session fields can be read at the correct offset.
        /// </summary>
        private int AdjustSessionSize
        {
            get
            {
                // Shift of the Session block caused by a non-default Application size: 4 + 14 + 1
                // - 19 = 0 by default, and 2 when ApplicationSize is 16.
                return (int)FieldIndicies.ApplicationSize + ApplicationSize + 1 - (int)FieldIndicies.SessionSize;
            }
        } // AdjustSessionSize

        #endregion  //  Properties
    } // NetworkIPParameters
} // Solrovia.Emcs.Translation.Zendenex.Configuration
