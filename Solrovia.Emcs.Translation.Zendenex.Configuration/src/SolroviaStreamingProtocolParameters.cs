using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// This configuration section is used to configure the Solrovia Throughput Streaming Protocol which is used between
    /// Controllers to transfer large amounts of data over a serial link. This relates to V4.29 firmware only and is
    /// contained in Access Control.
    /// </summary>
    public sealed class SolroviaStreamingProtocolParameters : ObjectBase
    {
        /// <summary>
        /// The singular enumeration of the offset of each field for a Solrovia Streaming Protocol setting.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Each field is one byte at the offset given here, so the enum values double as byte
            /// positions into the seven-byte block.
            /// </summary>
            MultiplierA                     = 0,
            MultiplierB                     = 1,
            TimeMargin                      = 2,
            TransmitterMargin               = 3,
            MinimumTimeout                  = 4,
            ExtraTimeoutPerWindowBlock      = 5,
            /// <summary>
            /// Last field sits at offset 6, which is why both constructors require exactly seven
            /// bytes.
            /// </summary>
            MaximumRetries                  = 6
        } // FieldIndicies

        /// <summary>
        /// Initializes an instance of the SolroviaStreamingProtocolParameters class with the default values.
        /// </summary>
        public SolroviaStreamingProtocolParameters()
            : this(new byte[7])
        {
        } // SolroviaStreamingProtocolParameters

        /// <summary>
        /// Initializes an instance of the SolroviaStreamingProtocolParameters class with the supplied data.
        /// </summary>
        /// <param name="configurationData">
        /// The byte array containing the Solrovia Streaming Protocol parameters.
        /// </param>
        public SolroviaStreamingProtocolParameters(byte[] configurationData)
            : base(ConfigurationType.SolroviaStreamingProtocolParameters, 0, configurationData)
        {
            // Checked after the base constructor has already received the array, so a null here
            // fails only once base has run.
            if (configurationData == null)
                throw new ArgumentNullException(nameof(configurationData));

            // The layout is fixed at seven one-byte fields; any other length would leave fields
            // unreadable or extra bytes unaccounted for.
            if (configurationData.Length != 7)
                throw new ArgumentOutOfRangeException(nameof(configurationData), $"{7} bytes are expected");
        } // SolroviaStreamingProtocolParameters

        /// <summary>
        /// Gets the byte in the supplied field index.
        /// </summary>
        /// <param name="index">The zero-based index of the field containing the value.</param>
        /// <returns>The byte contained in the designated field.</returns>
        private byte GetField(FieldIndicies index)
        {
            // Casts the named field to its raw byte offset for the base accessor.
            return GetField((int)index);
        } // GetField

        /// <summary>
        /// Sets the designated field with the supplied byte.
        /// </summary>
        /// <param name="index">The zero-based index of the field containing the value.</param>
        /// <param name="value">The byte to be stored in the designated field.</param>
        private void SetField(FieldIndicies index, byte value)
        {
            // Casts the named field to its raw byte offset for the base accessor.
            SetField((int)index, value);

            return;
        } // SetField

        #region Public properties

        /// <summary>
        /// Solrovia Streaming Protocol constant '' which is used to alter the standard protocol timeout. The
        /// total timeout is the transmitter time duration (in microseconds) for the data being sent calculated
        /// as   ( ( (1 start + 8 data + 1 stop) / Baud) * 1000 * 1000) * A/100 + 2 seconds. Default value is 100
        /// (100% multiplier). If this value is set to zero, A=256.
        /// </summary>
        public int MultiplierA
        {
            get
            {
                return GetField(FieldIndicies.MultiplierA);
            }
            set
            {
                // Values above 255 are truncated by the byte cast, so 300 is stored as 44; zero is
                // a legal stored value with its own meaning to the controller.
                SetField(FieldIndicies.MultiplierA, (byte)value);
            }
        } // MultiplierA

        /// <summary>
        /// Solrovia Streaming Protocol constant '' which is used to alter the standard protocol timeout. 
        /// The total timeout is the transmitter time duration (in microseconds) for the data being sent calculated as
        /// ( ( (1 start + 8 data + 1 stop) / Baud) * 1000 * 1000) * A/100 + B Milliseconds.
        /// Default value is 100 (100% multiplier). If this value is set to zero, A=256.
        /// </summary>
        public int MultiplierB
        {
            get
            {
                return GetField(FieldIndicies.MultiplierB);
            }
            set
            {
                // Same single-byte truncation as MultiplierA; 256 would be stored as 0.
                SetField(FieldIndicies.MultiplierB, (byte)value);
            }
        } // MultiplierB

        /// <summary>
        /// Solrovia Streaming Protocol constant 'C' which is added to the standard protocol response time
        /// (in microseconds) to provide the wait time before the sender sends another block of data to the receiver
        /// controller. This value should take into account the processing delay at the intermediary (microprocessor)
        /// ports associated with protocols running on top of the PSP. Default value is 200 microseconds. If
        /// this value is set to zero, C = 256 * 200 microseconds.
        /// </summary>
        public int TimeMargin
        {
            get
            {
                return GetField(FieldIndicies.TimeMargin);
            }
            set
            {
                // Truncated to one byte; storing 0 is distinct from storing 200 even though both
                // are described in the summary.
                SetField(FieldIndicies.TimeMargin, (byte)value);
            }
        } // TimeMargin
        /// <summary>
        /// Solrovia Streaming Protocol constant 'D' which is used to alter the standard protocol timeout.
        /// The total timeout is the transmitter time duration (in microseconds) for the data being sent calculated
        /// as ( ( (1 start + 8 data + 1 stop) / Baud) * 1000 * 1000) * (A /100 +1) + B mSec + C uSec + D mSec. Default value
        /// is 0. If this value is set to zero,D =0.
        /// </summary>
        public int TransmitterMargin
        {
            get
            {
                return GetField(FieldIndicies.TransmitterMargin);
            }
            set
            {
                SetField(FieldIndicies.TransmitterMargin, (byte)value);
            }
        } // TransmitterMargin

        /// <summary>
        /// Solrovia Streaming Protocol minimum timeout for a response in tenths of a second. This should
        /// be considered to be the minimum cable propagation delay at 5 microseconds per Kilometer with the remaining
        /// availability being taken by the sender before sending another block. Default value is 20 or 2.0
        /// seconds. The minimum value is 2. The maximum value is 255.
        /// </summary>
        public int MinimumTimeout
        {
            get
            {
                return GetField(FieldIndicies.MinimumTimeout);
            }
            set
            {
                // No range check is made here, so values below the documented minimum of 2 are
                // written as given.
                SetField(FieldIndicies.MinimumTimeout, (byte)value);
            }
        } // MinimumTimeout
        /// <summary>
        /// Solrovia Streaming Protocol extra timeout in tenths of a second contributed by approximately
        /// 0.255 seconds sent by the sender while writing each window of data. Default value is 10 or 1.0 second. The
        /// minimum value is 2. The maximum value is 255.
        /// </summary>
        public int ExtraTimeoutPerWindowBlock
        {
            get
            {
                return GetField(FieldIndicies.ExtraTimeoutPerWindowBlock);
            }
            set
            {
                // No range check is made here; the documented minimum of 2 is not enforced.
                SetField(FieldIndicies.ExtraTimeoutPerWindowBlock, (byte)value);
            }
        } // ExtraTimeoutPerWindowBlock


        /// <summary>
        /// Solrovia Streaming Protocol maximum number of retries to send each packet.  
        /// Default value is 8. The minimum value is 2. The maximum value should be 15.
        /// A lower value is used when the charges are expensive or there are other time considerations that
        /// are more important.
        /// </summary>
        public int MaximumRetries
        {
            get
            {
                return GetField(FieldIndicies.MaximumRetries);
            }
            set
            {
                // The documented range of 2 to 15 is not enforced; any value is reduced to its low
                // byte.
                SetField(FieldIndicies.MaximumRetries, (byte)value);
            }
        } // MaximumRetries

        #endregion  //  Public properties
    } // SolroviaStreamingProtocolParameters
} // Solrovia.Emcs.Translation.Zendenex.Configuration
