using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// This configuration section is used to configure the Solrovia Communication Protocol Serial and should only
    /// be used at unsupervised serial ports.
    /// </summary>
    public sealed class SolroviaCommunicationProtocolSerial : SerialPortParameters
    {
        /// <summary>
        /// The singular enumeration of the offset of each field.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Offsets start at 5, after the fields owned by the serial port base class.
            /// </summary>
            OfflinePollTime             = 5,
            TransitionPollTime          = 6,
            OnlinePollTime              = 7,
            MessageResponseTime         = 8,
            ReceiveTimeout              = 9,
            MaximumNoResponses          = 10,
            MaximumInvalidResponses     = 11,
            MaximumNak                  = 12,
            MaximumRetransmissions      = 13,
            EchoTime                    = 14,
            OfflinePolls                = 15,
            /// <summary>
            /// The last field is at offset 16; bytes 17 to 23 of the 24-byte block are not mapped
            /// here.
            /// </summary>
            SerialCommControllerResetTime = 16
        } // FieldIndicies

        /// <summary>
        /// The size, in bytes, of the Solrovia Communication Protocol link section.
        /// </summary>
        public const int LinkBlockSize = 19;
        
        /// <summary>
        /// Sums to 17 bytes: 4 + 1 + 1 + 1 + 8 + 2.
        /// </summary>
        public const int SerialConfigData =
            4 +             //Baud Rate Field
            1 +             //Parity Field
            1 +             //Bits Per Character Field
            1 +             //Stop Field
            8 +             //Timeout Field
            2;              //Time After Field

        /// <summary>
        /// The total size of the Solrovia Communication Protocol section.
        /// </summary>
        public const int BlockSize = 24;

        /// <summary>
        /// Creates a zeroed 24-byte block and asks the base class to fill in its defaults.
        /// </summary>
        public SolroviaCommunicationProtocolSerial()
            : this(new byte[BlockSize], true)
        {
        }

        public SolroviaCommunicationProtocolSerial(byte[] configurationData, bool initializeData)
            : base(ConfigurationType.SolroviaCommunicationProtocolSerial, configurationData, LinkBlockSize, LinkProtocol.SolroviaCommunicationProtocol, SerialConfigData, initializeData)
        {
            // Validated after the base constructor runs, so the base class sees a wrongly sized
            // array before this check rejects it; a null array fails on Length here.
            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException(nameof(configurationData), $"{BlockSize} bytes are expected");
        } // SolroviaCommunicationProtocolSerial

        /// <summary>
        /// Gets the byte in the supplied field index.
        /// </summary>
        /// <param name="index">The zero-based index of the field containing the value.</param>
        /// <returns>The byte contained in the designated field.</returns>
        private byte GetField(FieldIndicies index)
        {
            // Casts the named field to its raw byte offset for the base accessor.
            return GetField((int)index);
        }

        /// <summary>
        /// Sets the designated field with the supplied byte.
        /// </summary>
        /// <param name="index">The zero-based index of the field containing the value.</param>
        /// <param name="value">The byte to be stored in the designated field.</param>
        private void SetField(FieldIndicies index, byte value)
        {
            // Casts the named field to its raw byte offset for the base accessor.
            SetField((int)index, value);
        }

        /// <summary>
        /// The Solrovia Communication Protocol offline poll time which determines how often the Solrovia
        /// Communication Protocol protocol will poll a Controller that has been configured and has not
        /// responded. This is in addition to the polling that is set at the master port level and is to establish a
        /// response in a reasonable time after a Controller is commissioned and only relates to controllers set
        /// with the tri-state protocol. Default value is 12 tenths of a second. This value should be less than or
        /// equal to the Transition Poll Time.
        /// </summary>
        public int OfflinePollTime
        {
            get
            {
                return GetField(FieldIndicies.OfflinePollTime);
            }
            set
            {
                // Stored as one byte, so values above 255 wrap; the ordering against
                // TransitionPollTime is not checked.
                SetField(FieldIndicies.OfflinePollTime, (byte)value);
            }
        } // OfflinePollTime

        /// <summary>
        /// The Solrovia Communication Protocol transition poll time which determines how often the
        /// Solrovia Communication Protocol protocol will switch between different configuration settings to try get
        /// a response from a firmware version that was not supplied with the configuration parameters. The value
        /// is in seconds and only relates to controllers set with the tri-state protocol. Default value is 30 seconds.
        /// </summary>
        public int TransitionPollTime
        {
            get
            {
                return GetField(FieldIndicies.TransitionPollTime);
            }
            set
            {
                SetField(FieldIndicies.TransitionPollTime, (byte)value);
            }
        } // TransitionPollTime

        /// <summary>
        /// The Solrovia Communication Protocol online poll time which will give the maximum wait time
        /// before a missing message response is sent to the management station. The value is in tens of seconds. 
        /// and the default value is 0. If this value is set to zero, the verification message is disabled. If the value is zero, the 
        /// verification is a null, 
        ///		The application protocol tx size is 7, 
        ///		The session protocol tx size is 7, 
        ///		The application protocol rx size is 1, and 
        ///		The session protocol rx size is 1.
        /// </summary>
        public int OnlinePollTime
        {
            get
            {
                return GetField(FieldIndicies.OnlinePollTime);
            }
            set
            {
                // Zero is a meaningful value here and is stored as is.
                SetField(FieldIndicies.OnlinePollTime, (byte)value);
            }
        } // OnlinePollTime

        /// <summary>
        /// The Solrovia Communication Protocol message response time which is used for large packets, 
        /// generally, of Text, Card Database information, Download Audits and Log Events. This is to provide
        /// additional time when larger message transmissions are expected. The value is in tenths of seconds and
        /// the default value is 20. This value has a minimum of 15 (1.5 seconds).
        /// </summary>
        public int MessageResponseTime
        {
            get
            {
                return GetField(FieldIndicies.MessageResponseTime);
            }
            set
            {
                // The documented minimum of 15 is not enforced; smaller values are written
                // unchanged.
                SetField(FieldIndicies.MessageResponseTime, (byte)value);
            }
        } // MessageResponseTime

        /// <summary>
        /// The Solrovia Communication Protocol receive timeout which determines how long, the
        /// relevant driver will wait for a character to show up in the communication channel that requires to
        /// establish a Standard Response Frame (SRF). The SRF is based on the Application Protocol - Session Protocol -
        /// Link Protocol - Physical Communication channel which is different for each iteration.
        /// Example: (BP = Binary Protocol)
        /// BP  -   BP  -   BP  -   Ethernet
        /// BP  -   BP  -   BP  -   Modem Tx 2400
        /// BP  -   BP  -   BP  -   Modem Rx 2400
        /// BP  -   BP  -   BP  -   Satellite TV "x" Uplink
        /// The time is in tens of seconds and the default value is 10 or 1 second for the 4 bytes of data. For
        /// each additional byte, this value is increased accordingly. There is no maximum for this value.
        /// </summary>
        public int ReceiveTimeout
        {
            get
            {
                return GetField(FieldIndicies.ReceiveTimeout);
            }
            set
            {
                // Although the summary says there is no maximum, the field is one byte and values
                // above 255 are truncated.
                SetField(FieldIndicies.ReceiveTimeout, (byte)value);
            }
        } // ReceiveTimeout

        /// <summary>
        /// The Solrovia Communication Protocol maximum number of no responses which determines how
        /// many packets the protocol will send out without a response before reporting a "Device Offline". The
        /// value is the number of packets and the default value is 3. This value has a minimum of 2 and a
        /// maximum of 254.
        /// </summary>
        public int MaximumNoResponses
        {
            get
            {
                return GetField(FieldIndicies.MaximumNoResponses);
            }
            set
            {
                // The documented range of 2 to 254 is not enforced here.
                SetField(FieldIndicies.MaximumNoResponses, (byte)value);
            }
        } // MaximumNoResponses

        /// <summary>
        /// The Solrovia Communication Protocol maximum number of invalid responses which determines how many packets a station controller is told to send to the Host without a response. This value is the number of packets and must be 2. The manufacturer suggests that you choose a much higher value for this argument because this string is sent while polling all I/O devices since the protocol cannot determine which station is sending back the badge information.
        /// </summary>
        public int MaximumInvalidResponses
        {
            get
            {
                return GetField(FieldIndicies.MaximumInvalidResponses);
            }
            set
            {
                SetField(FieldIndicies.MaximumInvalidResponses, (byte)value);
            }
        } // MaximumInvalidResponses

        /// <summary>
        /// The Solrovia Communication Protocol maximum number of NAK responses which determines how many packets will be retransmitted after receiving a NAK (negative acknowledgement.) The value of this argument is the number of packets and the default value should be 3. This value has a minimum of 2.
        /// </summary>
        public int MaximumNak
        {
            get
            {
                return GetField(FieldIndicies.MaximumNak);
            }
            set
            {
                SetField(FieldIndicies.MaximumNak, (byte)value);
            }
        } // MaximumNak

        /// <summary>
        /// The Solrovia Communication Protocol maximum number of retransmissions which determines how many packets, of a particular message, will be retransmitted when full or partial responses are expected. The value of this argument should be greater than 3 (see polling sequence below). The value of this argument is the number of packets and the default value should be 8. This value has a minimum of 3.
        /// </summary>
        public int MaximumRetransmissions
        {
            get
            {
                return GetField(FieldIndicies.MaximumRetransmissions);
            }
            set
            {
                // The documented minimum of 3 is not enforced here.
                SetField(FieldIndicies.MaximumRetransmissions, (byte)value);
            }
        } // MaximumRetransmissions

        /// <summary>
        /// The Solrovia Communication Protocol echo time determines how long the protocol will wait for an echo when it checks the transmitter's collision detection circuitry. The time is in microseconds and the default value is 3. This value has a minimum of 2 and a maximum of 254. This is for normal operation. When performing echo tests, this value should be set to 21.
        /// </summary>
        public int EchoTime
        {
            get
            {
                return GetField(FieldIndicies.EchoTime);
            }
            set
            {
                // Stored as one byte; the documented range of 2 to 254 is not enforced.
                SetField(FieldIndicies.EchoTime, (byte)value);
            }
        } // EchoTime

        /// <summary>
        /// The Solrovia Communication Protocol offline polls (This is close to the ‘Port Timeout’ parameter) determines how many times the Solrovia Communication Protocol will poll a Controller that has been configured and has not responded in the Application Protocol Setting. This value relates to controllers set with the Solrovia Communication Protocol and the value is the number of packets to be sent before establishing the "device" as offline. The default value is 8 polls. This value has a minimum of 2.
        /// </summary>
        public int OfflinePolls
        {
            get
            {
                return GetField(FieldIndicies.OfflinePolls);
            }
            set
            {
                SetField(FieldIndicies.OfflinePolls, (byte)value);
            }
        } // OfflinePolls

        /// <summary>
        /// The Serial Communication Controller Reset Time determines how many minutes should elapse without any communications with this controller before the Serial Communication Controller (if applicable) is re-initialized. The value of this argument is the number of minutes between resets of the SCC, and the default value is 11 minutes. To disable this feature, this field is set to zero.
        /// </summary>
        public int SerialCommunicationControllerResetTime
        {
            get
            {
                return GetField(FieldIndicies.SerialCommControllerResetTime);
            }
            set
            {
                // Zero disables the reset per the summary, so it is a valid stored value.
                SetField(FieldIndicies.SerialCommControllerResetTime, (byte)value);
            }
        } // SerialCommControllerResetTime
    } // SolroviaCommunicationProtocolSerial : SerialPortParameters
} // Solrovia.Emcs.Translation.Zendenex.Configuration
