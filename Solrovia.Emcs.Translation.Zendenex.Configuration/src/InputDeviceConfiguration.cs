using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Input device configuration class
    /// </summary>
    public sealed class InputDeviceConfiguration : ObjectBase
    {
        /// <summary>
        /// Field indicies enumeration
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Device type
            /// </summary>
            DeviceType = 0x0,
            /// <summary>
            /// Device number
            /// </summary>
            DeviceNumber,
            /// <summary>
            /// Physical id
            /// </summary>
            PhysicalId,
        }

        /// <summary>
        /// Max inputs
        /// </summary>
        public const int MaxInputs = 0x100;

        /// <summary>
        /// Block size
        /// </summary>
        public const int BlockSize = 0x03;

        /// <summary>
        /// Max device address
        /// </summary>
        public const int MaxDeviceAddress = 0x100;

        /// <summary>
        /// Max device physical address
        /// </summary>
        public const int MaxDevicePhysicalAddress = 0x80;

        /// <summary>
        /// Identifier
        /// </summary>
        public const string Identifier = "RA25";

        /// <summary>
        /// Identifier enhanced mode
        /// </summary>
        public const string IdentifierEnhancedMode = "RA125";

        /// <summary>
        /// Initializes a new instance of the Zendenex.Configuration.InputDeviceConfiguration class
        /// </summary>
        /// <param name="logicalId">Logical id</param>
        public InputDeviceConfiguration(int logicalId)
            : this(logicalId, new byte[InputDeviceConfiguration.BlockSize])
        {
        }

        /// <summary>
        /// Initializes a new instance of the Zendenex.Configuration.InputDeviceConfiguration class
        /// </summary>
        /// <param name="logicalId">Logical id</param>
        /// <param name="configurationData">Configuration data</param>
        /// <exception cref="System.ArgumentNullException">configurationData is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">configurationData is the wrong size</exception>
        public InputDeviceConfiguration(int logicalId, byte[] configurationData)
            : base(ConfigurationType.Input, logicalId, configurationData)
        {
            // These checks run after the base constructor has already received the array and
            // logicalId.
            if (configurationData == null)
            {
                throw new ArgumentNullException("configurationData");
            }
            if (configurationData.Length != InputDeviceConfiguration.BlockSize)
            {
                throw new ArgumentOutOfRangeException("configurationData", InputDeviceConfiguration.BlockSize.ToString() + " bytes are expected");
            }
            // The valid logical ids are 1 to 256 (MaxInputs), but the exception names
            // configurationData rather than logicalId.
            if ((logicalId < 0x01) || (logicalId > 0x100))
            {
                throw new ArgumentOutOfRangeException("configurationData", logicalId.ToString() + " is not a valid value.");
            }
        }

        /// <summary>
        /// Gets field
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Field</returns>
        private byte getField(FieldIndicies index)
        {
            return base.GetField((int)index);
        }

        /// <summary>
        /// Sets field
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="value">Value</param>
        private void setField(FieldIndicies index, byte value)
        {
            base.SetField((int)index, value);
        }

        /// <summary>
        /// Gets or sets device type control byte
        /// </summary>
        public ZendenexDeviceLoopDeviceType DeviceLoopDeviceType
        {
            get
            {
                // The raw byte is cast to the enum directly, so values outside the defined members
                // pass through unchecked.
                return (ZendenexDeviceLoopDeviceType)this.getField(FieldIndicies.DeviceType);
            }
            set
            {
                this.setField(FieldIndicies.DeviceType, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets unique device address
        /// </summary>
        public int DeviceNumber
        {
            get
            {
                // The stored byte is zero-based, so the value returned is 1 to 256; a zero-filled
                // block reads as device 1.
                return this.getField(FieldIndicies.DeviceNumber) + 0x01;
            }
            set
            {
                // Because 256 - 1 = 255 still fits in a byte, the upper bound is MaxDeviceAddress.
                if ((value < 0x01) || (value > 0x100))
                {
                    throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");
                }
                // Stored as value minus one; device 256 becomes 0xFF.
                this.setField(FieldIndicies.DeviceNumber, (byte)(value - 0x01));
            }
        }

        /// <summary>
        /// Gets or sets physical id of the device
        /// </summary>
        public int PhysicalId
        {
            get
            {
                // The stored value is zero-based; a raw value of 0x7F reads back as 128.
                return this.getField(FieldIndicies.PhysicalId) + 0x01;
            }
            set
            {
                // Physical ids range from 1 to 128, narrower than the 1 to 256 allowed for device
                // numbers.
                if ((value < 0x01) || (value > MaxDevicePhysicalAddress))
                {
                    throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");
                }
                this.setField(FieldIndicies.PhysicalId, (byte)(value - 0x01));
            }
        }
    }
}
