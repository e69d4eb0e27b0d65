using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// A PA-1000 Radio
    /// </summary>
    public sealed class WyrelessAccessSerial : SerialPortParameters
    {
        /// <summary>
        /// Gets the size of PA-1000 link block in bytes.
        /// </summary>
        public const int LinkBlockSize = 0x0B;

        /// <summary>
        /// Gets the size of serial information
        /// </summary>
        public const int SerialConfigData = 0x09;

        /// <summary>
        /// Gets the size of the configuration block in bytes.
        /// </summary>
        public const int BlockSize = 0x10;

        /// <summary>
        /// Initializes a new instance of the <see cref="WyrelessAccessSerial"/> class.
        /// </summary>
        public WyrelessAccessSerial()
            : this(new byte[BlockSize], true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WyrelessAccessSerial"/> class.
        /// </summary>
        /// <param name="configurationData">The initlization data.</param>
        /// <param name="initializeData">flag to initlize data.</param>
        public WyrelessAccessSerial(byte[] configurationData, bool initializeData)
            : base(ConfigurationType.WyrelessAccessSerial, configurationData, LinkBlockSize, LinkProtocol.RadioSerial, SerialConfigData, initializeData)
        {
            // The length must be exactly BlockSize (16 bytes).
            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
        }

        #region Accessing configuration data methods

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        #endregion
        /// <summary>
        /// Enum with the index for the property values.
        /// </summary>
        private enum FieldIndicies : int
        {
            /// <summary>
            /// Position in the array for the address range.
            /// </summary>
            AddressRange = 0x05,
            /// <summary>
            /// PollRate, ResponseTime and AddressRange each occupy one whole byte at offsets 5 to
            /// 7. Offset 8 (Spare) has no property.
            /// </summary>
            PollRate = 0x06,
            ResponseTime = 0x07,
            Spare = 0x08
        }

        public WyrelessAddressRange AddressRange
        {
            get { return (WyrelessAddressRange)getField(FieldIndicies.AddressRange); }
            // The enum is cast to byte with no range check.
            set { setField(FieldIndicies.AddressRange, (byte)value); }
        }

        public int PollRate
        {
            get { return getField(FieldIndicies.PollRate); }
            // The int is cast to byte, so values above 255 wrap.
            set { setField(FieldIndicies.PollRate, (byte)value); }
        }

        public int ResponseTime
        {
            get { return getField(FieldIndicies.ResponseTime); }
            set { setField(FieldIndicies.ResponseTime, (byte)value); }
        }
    }
}
