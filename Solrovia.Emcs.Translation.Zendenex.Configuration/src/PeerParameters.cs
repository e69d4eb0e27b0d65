using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Peer Parameters Configuration for the Zendenex system controller
    /// </summary>
    public sealed class PeerParameters : ObjectBase
    {

        #region Definitions

        /// <summary>
        /// File name size
        /// </summary>
        public const int FileNameSize = 8;

        /// <summary>
        /// File extension size
        /// </summary>
        public const int FileExtensionSize = 3;

        /// <summary>
        /// File community size
        /// </summary>
        public const int CommunitySize = 8;

        /// <summary>
        /// Maximum controller ports available
        /// </summary>
        public const int MaxPorts = 12;

        #endregion Definitions

        #region Constructors

        /// <summary>
        /// Builds default peer parameter object
        /// </summary>
        public PeerParameters() : this(new byte[74])
        {
        }

        /// <summary>
        /// Builds peer parameter object form toke data buffer
        /// </summary>
        /// <param name="configurationData">buffer data</param>
        public PeerParameters(byte[] configurationData) : base(ConfigurationType.PeerParameters, 0, configurationData)
        {
            // The base constructor runs before this body, so it receives the buffer before these
            // checks; they reject a null or wrongly sized buffer only once the base has already
            // seen it.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            // The record has a fixed length of 74 bytes. Every offset below, up to the destination
            // port's second byte at 38 and the local port at 39, assumes that length.
            if (configurationData.Length != 74)
                throw new ArgumentOutOfRangeException("configurationData", 74.ToString() + " bytes are expected");
        }

        #endregion Constructors

        #region Field definitions

        /// <summary>
        /// Indices into this objects data arrays
        /// </summary>
        private enum FieldIndicies
        {
            // Word 0 Byte 0
            FilterPeerToPeerExternalAlarms = 0,
            /// <summary>
            /// Bit fields that share a byte deliberately share an index. C# allows duplicate enum
            /// values, and the FieldMasks entry with the same name picks out the bits.
            /// </summary>
            FilterPeerToPeerInternalAlarms = 0,
            FilterPeerToPeerStatusAlarms = 0,
            FilterPeerToPeerModeAlarms = 0,
            FilterPeerToPeerAccessAlarms = 0,
            FilterPeerToPeerOutputAlarms = 0,
            FilterPeerToPeerOtherAlarms = 0,

            // Word 0 Byte 1
            ControllerPortToUse = 1,
            /// <summary>
            /// Byte 1 packs the zero-based port number into its low six bits and two flags into
            /// bits 0x40 and 0x80.
            /// </summary>
            SendAlarmsToAllPorts = 1,
            EnableTranSender = 1,

            // Word 1
            IPAddress = 2,

            // Word 3 Byte 0
            FilterHostExternalAlarms = 6,
            /// <summary>
            /// Byte 6 uses the same seven filter bits as byte 0, but for the monitoring host.
            /// </summary>
            FilterHostInternalAlarms = 6,
            FilterHostStatusAlarms = 6,
            FilterHostModeAlarms = 6,
            FilterHostAccessAlarms = 6,
            FilterHostOutputAlarms = 6,
            FilterHostOtherAlarms = 6,

            // Word 3 Byte 1
            SecurityLevel = 7,
            /// <summary>
            /// Byte 7 holds the two-bit security level and three flags. Bytes 8 to 10 are not read
            /// or written by any accessor in this class.
            /// </summary>
            CompressAlarmMessages = 7,
            EnableEncryption = 7,
            AppendCarriageReturnLinefeed = 7,

            // Word 5 Byte 0
            FilterTrivialFtpExternalAlarms = 11,
            /// <summary>
            /// Byte 11 uses the same seven filter bits as bytes 0 and 6, but for the file-transfer
            /// host.
            /// </summary>
            FilterTrivialFtpInternalAlarms = 11,
            FilterTrivialFtpStatusAlarms = 11,
            FilterTrivialFtpModeAlarms = 11,
            FilterTrivialFtpAccessAlarms = 11,
            FilterTrivialFtpOutputAlarms = 11,
            FilterTrivialFtpOtherAlarms = 11,

            // Word 5 Byte 1
            TrivialFtpFileSize = 12,
            /// <summary>
            /// Byte 12 shares the file size in its low seven bits with the midnight flag in bit
            /// 0x80.
            /// </summary>
            TrivialFtpSendAtMidnight = 12,

            // Word 6 Byte 0
            TrivialFtpFileUpdatePeriod = 13,

            // Word 7 (& 8)
            TrivialFtpIPAddress = 14,

            /// <summary>
            /// The file name occupies bytes 18 to 25, which is FileNameSize characters.
            /// </summary>
            TrivialFtpFileName = 18,

            /// <summary>
            /// The extension occupies bytes 26 to 28, which is FileExtensionSize characters.
            /// </summary>
            TrivialFtpFileExtension = 26,

            /// <summary>
            /// The community string occupies bytes 29 to 36, which is CommunitySize characters.
            /// </summary>
            Community = 29,

            /// <summary>
            /// The destination port is two bytes, 37 and 38, high byte first.
            /// </summary>
            TrivialFtpDestinationPort = 37,

            /// <summary>
            /// The local port is the single byte 39. Bytes 40 to 73 are not mapped by any accessor
            /// here.
            /// </summary>
            TrivialFtpLocalPort = 39

        };

        /// <summary>
        /// Masks for the fields in the object (often bits withnin bytes)
        /// </summary>
        private enum FieldMasks
        {
            // Word 0 Byte 0
            FilterPeerToPeerExternalAlarms = 0x01,
            /// <summary>
            /// Filter masks are single bits from 0x01 to 0x40, so bit 0x80 of each filter byte is
            /// never touched.
            /// </summary>
            FilterPeerToPeerInternalAlarms = 0x02,
            FilterPeerToPeerStatusAlarms = 0x04,
            FilterPeerToPeerModeAlarms = 0x08,
            FilterPeerToPeerAccessAlarms = 0x10,
            FilterPeerToPeerOutputAlarms = 0x20,
            FilterPeerToPeerOtherAlarms = 0x40,

            // Word 0 Byte 1
            ControllerPortToUse = 0x3F,
            SendAlarmsToAllPorts = 0x40,
            EnableTranSender = 0x80,

            // Word 3 Byte 0
            FilterHostExternalAlarms = 0x01,
            FilterHostInternalAlarms = 0x02,
            FilterHostStatusAlarms = 0x04,
            FilterHostModeAlarms = 0x08,
            FilterHostAccessAlarms = 0x10,
            FilterHostOutputAlarms = 0x20,
            FilterHostOtherAlarms = 0x40,

            // Word 3 Byte 1
            SecurityLevel = 0x03,
            /// <summary>
            /// These three flag masks sit just above the two-bit SecurityLevel field, so they never
            /// overlap it.
            /// </summary>
            CompressAlarmMessages = 0x04,
            EnableEncryption = 0x08,
            AppendCarriageReturnLinefeed = 0x10,

            // Word 5 Byte 0
            FilterTrivialFtpExternalAlarms = 0x01,
            FilterTrivialFtpInternalAlarms = 0x02,
            FilterTrivialFtpStatusAlarms = 0x04,
            FilterTrivialFtpModeAlarms = 0x08,
            FilterTrivialFtpAccessAlarms = 0x10,
            FilterTrivialFtpOutputAlarms = 0x20,
            FilterTrivialFtpOtherAlarms = 0x40,

            // Word 5 Byte 1
            TrivialFtpFileSize = 0x7F,
            TrivialFtpSendAtMidnight = 0x80
        };

        #endregion Field definitions

        #region Byte reads

        /// <summary>
        /// Gets the Field as an unsigned Byte by the index
        /// </summary>
        /// <param name="index">The index of the field in the Object</param>
        /// <returns>Returns the unsigned Byte for that field</returns>
        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        /// <summary>
        /// Gets the Field as an unsigned Byte masked by the index
        /// </summary>
        /// <param name="index">The index of the field in the Object</param>
        /// <param name="mask">The mask for the field in the word</param>
        /// <returns>Returns the unsigned Byte for that field, masked by the mask</returns>
        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        /// <summary>
        /// Gets the field as Ascii readable text, from a full byte field
        /// </summary>
        /// <param name="offset">The start of the field</param>
        /// <param name="textSize">The number of text characters</param>
        /// <returns>The text of the field</returns>
        private string getField(int offset, int textSize)
        {
            return GetString(offset, textSize);
        }

        /// <summary>
        /// Gets the Field as a Boolean Flag, masked by the mask in the word
        /// </summary>
        /// <param name="index">Word index number</param>
        /// <param name="mask">Mask for that word</param>
        /// <returns>Returns the Boolean Flag</returns>
        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        /// <summary>
        /// Gets the ip field from memory
        /// </summary>
        /// <param name="offset">The offset into memory</param>
        /// <returns>An IP as a string</returns>
        private string getIP(FieldIndicies offset)
        {
            System.Text.StringBuilder strIP = new System.Text.StringBuilder();

            strIP.Append(getField(offset).ToString(System.Globalization.CultureInfo.InvariantCulture));
            strIP.Append('.');
            strIP.Append(getField(offset + 1).ToString(System.Globalization.CultureInfo.InvariantCulture));
            strIP.Append('.');
            strIP.Append(getField(offset + 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
            strIP.Append('.');
            strIP.Append(getField(offset + 3).ToString(System.Globalization.CultureInfo.InvariantCulture));

            return strIP.ToString();
        }

        #endregion Byte reads

        #region Byte writes

        /// <summary>
        /// Sets an field in the Object, by the index
        /// </summary>
        /// <param name="index">Index of the field in the Object</param>
        /// <param name="value">Value of the Byte</param>
        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        /// <summary>
        /// Sets a field in the Object, by the index and with a mask
        /// </summary>
        /// <param name="index">Index of the field</param>
        /// <param name="value">Value of the byte</param>
        /// <param name="mask">Indicates which bytes are accessible</param>
        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Sets the byte field with normal Ascii Text
        /// </summary>
        /// <param name="offset">Which Byte it lives at</param>
        /// <param name="value">The string to set in the Object</param>
        /// <param name="textSize">The number of text characters we expect</param>
        private void setField(int offset, string value, int textSize)
        {
            SetString(offset, value, textSize);
        }

        /// <summary>
        /// Sets the Boolean flag in the word
        /// </summary>
        /// <param name="index">Index into the Word</param>
        /// <param name="value">New Boolean flag</param>
        /// <param name="mask">Mask indiciting where the Boolean flag is in the Word</param>
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Sets an IP address, used by IPAddress and TrivialFtpIPAddress
        /// </summary>
        /// <param name="offset">Offset to place it at</param>
        /// <param name="value">The IP to write to memory</param>
        private void setIP(FieldIndicies offset, string value)
        {
            // Change x.x.x.x into seperate numbers
            string[] ip = value.Split('.');

            // Carry on with a valid IP
            if (ip.Length == 4)
            {
                // Octets are written one at a time, in order. If a later octet fails
                // Convert.ToByte, with a FormatException for non-numeric text or an
                // OverflowException for values above 255, the earlier octets have already been
                // stored. Input that does not split into exactly four parts is ignored without any
                // change. A null value fails at Split before anything is written.
                setField(offset, System.Convert.ToByte(ip[0], System.Globalization.CultureInfo.InvariantCulture));
                setField(offset + 1, System.Convert.ToByte(ip[1], System.Globalization.CultureInfo.InvariantCulture));
                setField(offset + 2, System.Convert.ToByte(ip[2], System.Globalization.CultureInfo.InvariantCulture));
                setField(offset + 3, System.Convert.ToByte(ip[3], System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        #endregion Byte writes

        #region Field accessors

        #region Filter PeerToPeer

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls alarm events from being transmitted to other controllers that are configured as peer controllers
        /// </summary>
        public bool FilterPeerToPeerExternalAlarms
        {
            get { return getBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, FieldMasks.FilterPeerToPeerExternalAlarms); }
            set { setBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, value, FieldMasks.FilterPeerToPeerExternalAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls internal alarm events from being transmitted to other controllers that are configured as peer controllers
        /// </summary>
        public bool FilterPeerToPeerInternalAlarms
        {
            // These accessors index by the External field name. That is the same byte 0 as their
            // own names, because all the peer filter indices share one value.
            get { return getBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, FieldMasks.FilterPeerToPeerInternalAlarms); }
            set { setBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, value, FieldMasks.FilterPeerToPeerInternalAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls status alarm events from being transmitted to other controllers that are configured as peer controllers
        /// </summary>
        public bool FilterPeerToPeerStatusAlarms
        {
            get { return getBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, FieldMasks.FilterPeerToPeerStatusAlarms); }
            set { setBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, value, FieldMasks.FilterPeerToPeerStatusAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls mode alarm events from being transmitted to other controllers that are configured as peer
        ///  controllers
        /// </summary>
        public bool FilterPeerToPeerModeAlarms
        {
            get { return getBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, FieldMasks.FilterPeerToPeerModeAlarms); }
            set { setBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, value, FieldMasks.FilterPeerToPeerModeAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls access alarm events from being transmitted to other controllers that are configured as peer
        ///  controllers
        /// </summary>
        public bool FilterPeerToPeerAccessAlarms
        {
            get { return getBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, FieldMasks.FilterPeerToPeerAccessAlarms); }
            set { setBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, value, FieldMasks.FilterPeerToPeerAccessAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls output alarm events from being transmitted to other controllers that are configured as peer
        ///  controllers
        /// </summary>
        public bool FilterPeerToPeerOutputAlarms
        {
            get { return getBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, FieldMasks.FilterPeerToPeerOutputAlarms); }
            set { setBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, value, FieldMasks.FilterPeerToPeerOutputAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls other alarm events from being transmitted to other controllers that are configured as peer
        ///  controllers
        /// </summary>
        public bool FilterPeerToPeerOtherAlarms
        {
            get { return getBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, FieldMasks.FilterPeerToPeerOtherAlarms); }
            set { setBoolField(FieldIndicies.FilterPeerToPeerExternalAlarms, value, FieldMasks.FilterPeerToPeerOtherAlarms); }
        }

        #endregion Filter Peer

        #region Peer Controller

        /// <summary>
        ///  <para>
        ///  <b><u>Default is '1'</u></b>
        ///  </para>
        ///  Defines the PCBs that will be used for communication between peer controllers
        ///  (range from 1 to 12)
        ///  <para>
        ///  These only apply to PCBs otherwise  configured either as Dual Port RS-232 or RS-485 Port, regardless if Dual
        ///  or Full Port. These are independent  of the Peer Controller Configuration
        ///  </para>
        /// </summary>
        public int ControllerPortToUse
        {
            // The port is stored zero-based and shown one-based. An all-zero buffer therefore
            // reads as port 1, and setting port 12 stores 11 (0x0B) in the low six bits.
            get { return (int)getField(FieldIndicies.ControllerPortToUse, FieldMasks.ControllerPortToUse) + 1; }
            set
            {
                // Only 1 to MaxPorts is accepted, so the stored value always fits the six-bit
                // mask.
                if (value < 1 || value > MaxPorts)
                    throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");
                setField(FieldIndicies.ControllerPortToUse, (byte)(value - 1), FieldMasks.ControllerPortToUse);
            }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  If this flag is set form the GUI then all alarms are sent to all Controller Ports that have a peer controller
        ///  configured.
        ///  <para>
        ///  <b>If false all activated alarms always transmit on the Net1  interface</b>
        ///  </para>
        /// </summary>
        public bool SendAlarmsToAllPorts
        {
            // The FilterPeerToPeerOtherAlarms mask is used here because it has the same value,
            // 0x40, as SendAlarmsToAllPorts, the bit just above the port field.
            get { return getBoolField(FieldIndicies.ControllerPortToUse, FieldMasks.FilterPeerToPeerOtherAlarms); }
            set { setBoolField(FieldIndicies.ControllerPortToUse, value, FieldMasks.FilterPeerToPeerOtherAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls TranSender. Sets the tftp flag to enable TranSender, rather than peer-to-peer communications
        /// </summary>
        public bool EnableTranSender
        {
            // Bit 0x80 is the top bit of byte 1 and lies outside the six-bit port field.
            get { return getBoolField(FieldIndicies.ControllerPortToUse, FieldMasks.EnableTranSender); }
            set { setBoolField(FieldIndicies.ControllerPortToUse, value, FieldMasks.EnableTranSender); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is '255.255.255.0'</u></b>
        ///  </para>
        ///  IP Address of the peer controller
        /// </summary>
        public string IPAddress
        {
            get { return getIP(FieldIndicies.IPAddress); }
            set { setIP(FieldIndicies.IPAddress, value); }
        }

        #endregion Peer Controller

        #region Filter Host

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls alarm events from being transmitted to a remote monitoring computer
        /// </summary>
        public bool FilterHostExternalAlarms
        {
            // The peer filter masks are reused here because the host filter bits have identical
            // values in byte 6.
            get { return getBoolField(FieldIndicies.FilterHostExternalAlarms, FieldMasks.FilterPeerToPeerExternalAlarms); }
            set { setBoolField(FieldIndicies.FilterHostExternalAlarms, value, FieldMasks.FilterPeerToPeerExternalAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls internal alarm events from being transmitted to a remote monitoring computer
        /// </summary>
        public bool FilterHostInternalAlarms
        {
            get { return getBoolField(FieldIndicies.FilterHostExternalAlarms, FieldMasks.FilterPeerToPeerInternalAlarms); }
            set { setBoolField(FieldIndicies.FilterHostExternalAlarms, value, FieldMasks.FilterPeerToPeerInternalAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls status alarm events from being transmitted to a remote monitoring computer
        /// </summary>
        public bool FilterHostStatusAlarms
        {
            get { return getBoolField(FieldIndicies.FilterHostExternalAlarms, FieldMasks.FilterPeerToPeerStatusAlarms); }
            set { setBoolField(FieldIndicies.FilterHostExternalAlarms, value, FieldMasks.FilterPeerToPeerStatusAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls mode alarm events from being transmitted to a remote monitoring computer
        /// </summary>
        public bool FilterHostModeAlarms
        {
            get { return getBoolField(FieldIndicies.FilterHostExternalAlarms, FieldMasks.FilterPeerToPeerModeAlarms); }
            set { setBoolField(FieldIndicies.FilterHostExternalAlarms, value, FieldMasks.FilterPeerToPeerModeAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls access alarm events from being transmitted to a remote monitoring computer
        /// </summary>
        public bool FilterHostAccessAlarms
        {
            get { return getBoolField(FieldIndicies.FilterHostExternalAlarms, FieldMasks.FilterPeerToPeerAccessAlarms); }
            set { setBoolField(FieldIndicies.FilterHostExternalAlarms, value, FieldMasks.FilterPeerToPeerAccessAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls output alarm events from being transmitted to a remote monitoring computer
        /// </summary>
        public bool FilterHostOutputAlarms
        {
            get { return getBoolField(FieldIndicies.FilterHostExternalAlarms, FieldMasks.FilterPeerToPeerOutputAlarms); }
            set { setBoolField(FieldIndicies.FilterHostExternalAlarms, value, FieldMasks.FilterPeerToPeerOutputAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls other alarm events from being transmitted to a remote monitoring computer
        /// </summary>
        public bool FilterHostOtherAlarms
        {
            get { return getBoolField(FieldIndicies.FilterHostExternalAlarms, FieldMasks.FilterPeerToPeerOtherAlarms); }
            set { setBoolField(FieldIndicies.FilterHostExternalAlarms, value, FieldMasks.FilterPeerToPeerOtherAlarms); }
        }

        #endregion Filter Host

        #region Security

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'Low'</u></b>
        ///  </para>
        ///  Controls the security level between this controller and the peer controller or a monitoring PC.
        /// </summary>
        public SecurityLevel SecurityLevel
        {
            // Only the low two bits are read, so the result is 0 to 3 whatever the other bits of
            // byte 7 hold.
            get { return (SecurityLevel)getField(FieldIndicies.SecurityLevel, FieldMasks.SecurityLevel); }
            // The enum value is cast to a byte and limited by the 0x03 mask, so only its low two
            // bits reach the record.
            set { setField(FieldIndicies.SecurityLevel, (byte)value, FieldMasks.SecurityLevel); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Indicates whether alarm messages to the peer controller or a monitoring PC are syntax-compressed prior to
        ///  them being transmitted between controllers/PC.
        ///  <para>
        ///  If TranSender is being used, a syntax-compressed message are not understood by TranSender and is ignored.
        ///  </para>
        /// </summary>
        public bool CompressAlarmMessages
        {
            // The status-filter mask is used because it equals CompressAlarmMessages, 0x04, in
            // byte 7.
            get { return getBoolField(FieldIndicies.SecurityLevel, FieldMasks.FilterPeerToPeerStatusAlarms); }
            set { setBoolField(FieldIndicies.SecurityLevel, value, FieldMasks.FilterPeerToPeerStatusAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Indicates whether data transmitted between peer controllers or a monitoring PC are encrypted or not.
        /// </summary>
        public bool EnableEncryption
        {
            // The mode-filter mask is used because it equals EnableEncryption, 0x08.
            get { return getBoolField(FieldIndicies.SecurityLevel, FieldMasks.FilterPeerToPeerModeAlarms); }
            set { setBoolField(FieldIndicies.SecurityLevel, value, FieldMasks.FilterPeerToPeerModeAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Appends a carriage return and linefeed character to the end of each Peer-to-Peer alarm.
        ///  <para>
        ///  Many Printers/Terminals configured to print alarms from this controller require that the carriage return/
        ///  linefeed characters be appended to the end of each alarm message.
        ///  </para>
        /// </summary>
        public bool AppendCarriageReturnLinefeed
        {
            // The access-filter mask is used because it equals AppendCarriageReturnLinefeed, 0x10.
            get { return getBoolField(FieldIndicies.SecurityLevel, FieldMasks.FilterPeerToPeerAccessAlarms); }
            set { setBoolField(FieldIndicies.SecurityLevel, value, FieldMasks.FilterPeerToPeerAccessAlarms); }
        }

        #endregion Security

        #region Filter Trivial FTP

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls alarm events from being transmitted to the Tran Sender Database host.
        /// </summary>
        public bool FilterTrivialFtpExternalAlarms
        {
            // The peer filter masks are reused because the file-transfer filter bits have
            // identical values in byte 11.
            get { return getBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, FieldMasks.FilterPeerToPeerExternalAlarms); }
            set { setBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, value, FieldMasks.FilterPeerToPeerExternalAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls internal alarm events from being transmitted to the Tran Sender Database host.
        /// </summary>
        public bool FilterTrivialFtpInternalAlarms
        {
            get { return getBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, FieldMasks.FilterPeerToPeerInternalAlarms); }
            set { setBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, value, FieldMasks.FilterPeerToPeerInternalAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls status alarm events from being transmitted to the Tran Sender Database host.
        /// </summary>
        public bool FilterTrivialFtpStatusAlarms
        {
            get { return getBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, FieldMasks.FilterPeerToPeerStatusAlarms); }
            set { setBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, value, FieldMasks.FilterPeerToPeerStatusAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls mode alarm events from being transmitted to the Tran Sender Database host.
        /// </summary>
        public bool FilterTrivialFtpModeAlarms
        {
            get { return getBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, FieldMasks.FilterPeerToPeerModeAlarms); }
            set { setBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, value, FieldMasks.FilterPeerToPeerModeAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls access alarm events from being transmitted to the Tran Sender Database host.
        /// </summary>
        public bool FilterTrivialFtpAccessAlarms
        {
            get { return getBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, FieldMasks.FilterPeerToPeerAccessAlarms); }
            set { setBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, value, FieldMasks.FilterPeerToPeerAccessAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls output alarm events from being transmitted to the Tran Sender Database host.
        /// </summary>
        public bool FilterTrivialFtpOutputAlarms
        {
            get { return getBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, FieldMasks.FilterPeerToPeerOutputAlarms); }
            set { setBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, value, FieldMasks.FilterPeerToPeerOutputAlarms); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls other alarm events from being transmitted to the Tran Sender Database host.
        /// </summary>
        public bool FilterTrivialFtpOtherAlarms
        {
            get { return getBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, FieldMasks.FilterPeerToPeerOtherAlarms); }
            set { setBoolField(FieldIndicies.FilterTrivialFtpExternalAlarms, value, FieldMasks.FilterPeerToPeerOtherAlarms); }
        }

        #endregion Filter Trivial FTP

        #region Trivial FTP

        /// <summary>
        ///  <para>
        ///  <b><u>Default is '0' KB</u></b>
        ///  </para>
        ///  Determines peer controller periodic file update size.  When the alarm counter reaches this number,
        ///  a Trivial FTP file write command is issued to overwrite a file.  If the number is set to 0, the controller
        ///  sends the file every time the timer expires.
        /// </summary>
        public int TrivialFtpFileSize
        {
            get { return getField(FieldIndicies.TrivialFtpFileSize, FieldMasks.TrivialFtpFileSize); }
            // The cast to byte keeps only the low eight bits, and the 0x7F mask then limits the
            // stored size to 0 to 127.
            set { setField(FieldIndicies.TrivialFtpFileSize, (byte)value, FieldMasks.TrivialFtpFileSize); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'false'</u></b>
        ///  </para>
        ///  Controls whether Trivial FTP  file updates are to happen at midnight.
        /// </summary>
        public bool TrivialFtpSendAtMidnight
        {
            // The EnableTranSender mask is used because its value, 0x80, is the midnight bit of
            // byte 12.
            get { return getBoolField(FieldIndicies.TrivialFtpFileSize, FieldMasks.EnableTranSender); }
            set { setBoolField(FieldIndicies.TrivialFtpFileSize, value, FieldMasks.EnableTranSender); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is '10' Min</u></b>
        ///  </para>
        ///  Determines peer controller periodic file update timing.
        /// </summary>
        public int TrivialFtpFileUpdatePeriod
        {
            get { return getField(FieldIndicies.TrivialFtpFileUpdatePeriod); }
            // The whole of byte 13 holds the period, so the range is 0 to 255. The cast keeps only
            // the low eight bits; for example, 300 is stored as 44.
            set { setField(FieldIndicies.TrivialFtpFileUpdatePeriod, (byte)value); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is '255.255.255.0'</u></b>
        ///  </para>
        ///  Defines the IPv4 address of a Transender computer that is permitted to read peer controller  alarm messages,
        ///  and is to receive the Trivial FTP file updates. (not used for TFTP file name that does NOT start with a /)
        /// </summary>
        public string TrivialFtpIPAddress
        {
            get { return getIP(FieldIndicies.TrivialFtpIPAddress); }
            set { setIP(FieldIndicies.TrivialFtpIPAddress, value); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'File Name'</u></b>
        ///  </para>
        ///  The name of the file that is to be opened or created by the peer controller for logging each alarm message
        ///  in the file that is transferred via Trivial FTP, up to 8 characters without the extension
        /// </summary>
        public string TrivialFtpFileName
        {
            // The text is read and written through the base string helpers, limited to the fixed
            // width of the field.
            get { return getField((int)FieldIndicies.TrivialFtpFileName, FileNameSize); }
            set { setField((int)FieldIndicies.TrivialFtpFileName, value, FileNameSize); }
        }

        /// <summary>
        /// The file extension, up to 3 characters
        /// </summary>
        public string TrivialFtpFileExtension
        {
            get { return getField((int)FieldIndicies.TrivialFtpFileExtension, FileExtensionSize); }
            set { setField((int)FieldIndicies.TrivialFtpFileExtension, value, FileExtensionSize); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is 'Community'</u></b>
        ///  </para>
        ///  Defines the SNMP community string that is required for Trivial FTP writes  to occur at the host computer.
        /// </summary>
        public string Community
        {
            get { return getField((int)FieldIndicies.Community, CommunitySize); }
            set { setField((int)FieldIndicies.Community, value, CommunitySize); }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is '69'</u></b>
        ///  </para>
        ///  Defines the Destination Port Number used with the Trivial FTP.  Window Trivial FTP applications typically
        ///  only accept the default value but UNIX application tends to accept only 4000 or greater. Could be any
        ///  value between 0 and 65535 (max bits in two bytes).
        /// </summary>
        public int TrivialFtpDestinationPort
        {
            get
            {
                int port = 0;
                // The value is big-endian: byte 38 is the low byte and byte 37 the high byte. For
                // example, 69 is stored as 0x00 0x45, and 4000 as 0x0F 0xA0.
                port = getField(FieldIndicies.TrivialFtpDestinationPort + 1);
                port += ((int)getField(FieldIndicies.TrivialFtpDestinationPort)) << 8;
                return port;
            }
            set
            {
                // Only the low sixteen bits count. The low byte is masked here, and the high byte
                // is the value shifted right by eight and then cast, which keeps just its low
                // eight bits.
                setField(FieldIndicies.TrivialFtpDestinationPort + 1, (byte)(value & 0xff));
                setField(FieldIndicies.TrivialFtpDestinationPort, (byte)(value >> 8));
            }
        }

        /// <summary>
        ///  <para>
        ///  <b><u>Default is '0'</u></b>
        ///  </para>
        ///  Defines the SNMP port number of the board used for Trivial FTP communications. Typically left at default.
        /// </summary>
        public int TrivialFtpLocalPort
        {
            get { return getField(FieldIndicies.TrivialFtpLocalPort); }
            // Only a single byte is stored here, so the cast keeps just the low eight bits of the
            // value.
            set { setField(FieldIndicies.TrivialFtpLocalPort, (byte)value); }
        }

        #endregion Trivial FTP


        #endregion Field accessors

    }
}
