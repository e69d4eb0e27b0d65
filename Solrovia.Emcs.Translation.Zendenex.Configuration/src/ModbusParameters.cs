using System;
using System.Linq;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
    /// <para>
    /// This configuration block instructs the processor how to communicate with all remote Modbus peripherals from either the analogue or digital ports. 
    /// Each peripheral has it's own corrisponding reading/writing port, therefore, the processor will only manage incoming and outgoing communications from one specific peripheral. For example, the reader on port 1 will never be used to control peripheral lock on Port 2. This is set in the digital section of the configuration.
    /// </para>
    /// <para>If two identical peripherals are required to be connected to one processor (using the same port numbers), only one can be used if the same port number is considered. There are over 240 addresses available in Modbus for communication with peripherals, therefore a unique address must be allocated for each remote peripheral. Adding the other identical peripheral with this address will allow both peripherals to work from the one port. However, if two different types of peripherals are being used e.g. CardAccess and Shadow Guard, then they can be allocated the same port since they are different data types, e.g. Credentials and Alarms. Addressing follows the same rules as above.</para>
    /// <para>If you connect a number of peripherals over the onboard digital inputs and outputs, please note that the inputs only allow a maximum of eight devices whereas the outputs allow a maximum of 32.</para>
    /// </summary>
    public sealed class ModbusParameters : ObjectBase
    {
        /// <summary>Maximum number of digital inputs.</summary>
        public const int MaxDigitalInputs = 32;

        /// <summary>Maximum number of analogue inputs.</summary>
        public const int MaxAnalogueInputs = 16;

        /// <summary>Maximum number of digital outputs.</summary>
        public const int MaxDigitalOutputs = 16;

        /// <summary>Maximum number of devices which can be on one port.</summary>
        public const int MaxDevices = 247;

        /// <summary>Length of the configuration in bytes.</summary>
        public const int ConfigSize = 4;

        /// <summary>The offset for the main analogue input block.</summary>
        public const int AnalogueInputOffset = 128;

        /// <summary>The offset for the main digital output block.</summary>
        public const int DigitalOutputOffset = 192;

        /// <summary>Block size for standard config.</summary>
        public const int BlockSize = 0x100;

        /// <summary>The lower limit for the extra digital inputs.</summary>
        public const int MinDigitalInputsExtended = 33;

        /// <summary>The upper limit for the extra digital inputs.</summary>
        public const int MaxDigitalInputsExtended = 256;

        /// <summary>The lower limit for the extra digital outputs.</summary>
        public const int MinDigitalOutputsExtended = 17;

        /// <summary>The upper limit for the extra digital outputs.</summary>
        public const int MaxDigitalOutputsExtended = 64;

        /// <summary>The offset for the extra digital input block.</summary>
        public const int DigitalInputExtendedOffset = 0x100;

        /// <summary>The offset for the extra digital output block.</summary>
        public const int DigitalOutputExtendedOffset = 0x480;

        /// <summary>Block size including the extra inputs/outputs.</summary>
        public const int BlockSizeExtended = 0x540;

        /// <summary>Identifier is "BM3".</summary>
        public const string Identifier = "BM3";

        /// <summary>
        /// Create default Modbus parameters.
        /// </summary>
        /// <param name="extended">Create extended settings.</param>
        public ModbusParameters(bool extended)
            : this(new byte[(extended) ? BlockSizeExtended : BlockSize], extended)
        {
        }

        /// <summary>
        /// Create Modbus parameters and initialise with provided settings.
        /// </summary>
        /// <param name="configurationData">The Modbus configuration data.</param>
        /// <param name="extended">Use extended setting or not.</param>
        public ModbusParameters(byte[] configurationData, bool extended)
            : base(ConfigurationType.ModbusParameters, 0, configurationData)
        {
            // This check runs only after the base constructor has already received the array, so a
            // null array reaches the base class before this line can reject it.
            if (configurationData == null) throw new ArgumentNullException("configurationData");
            // A standard block must be exactly 256 bytes. An extended block is rejected only when
            // it is longer than 0x540 bytes.
            if ((!extended && configurationData.Length != BlockSize)
                ||
                (extended && configurationData.Length > BlockSizeExtended))
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
        }

		#region Fields

        /// <summary>
        /// Each entry is four bytes: port, device type, address, data type. These names cover only
        /// offsets 0 to 3. The accessors add a computed base to them and cast the sum back to this
        /// type, which C# permits for any integer.
        /// </summary>
        private enum FieldIndicies
        {
            PortNumber = 0 ,
            DeviceType,
            DeviceAddress,
            DataType
        }

        /// <summary>
        /// Reads one raw byte at an absolute offset in the block. The enum is only a typed wrapper
        /// around the byte index.
        /// </summary>
        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        /// <summary>
        /// Writes one raw byte at an absolute offset. Range checks are done by the public setters
        /// before they call this.
        /// </summary>
        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        #endregion

        #region Settings

        #region Common

        /// <summary>
        /// Set the port to be used for a digital input one must be between one and 32.
        /// </summary>
        /// <param name="input">Digital input one must be between one and 32</param>
        /// <param name="portNumber">Port to be used for a digital input.</param>
        public void SetDigitalInputPortNumber(int input, int portNumber)
        {
            // Digital inputs 1 to 32 occupy bytes 0 to 127, four bytes each. For example, input 3
            // starts at byte (3 - 1) * 4 = 8.
            if (input < 1 || input > MaxDigitalInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = (input - 1) * ConfigSize;
            // The port is stored unchecked, so only its low 8 bits are kept. For example, port 257
            // is stored and read back as 1. The port is not range checked.
            setField((FieldIndicies)(baseField + 0), unchecked((byte)portNumber));
        }
        /// <summary>
        /// Get the port to be used for a digital input one must be between one and 32.
        /// </summary>
        /// <param name="input">Digital input one must be between one and 32</param>
        /// <returns>Port to be used for a digital input.</returns>
        public int GetDigitalInputPortNumber(int input)
        {
            if (input < 1 || input > MaxDigitalInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = (input - 1) * ConfigSize;
            // The port is returned exactly as stored, with no offset. A zero-filled default block
            // therefore reads back port 0.
            return (int)getField((FieldIndicies)(baseField + 0));
        }

        /// <summary>
        /// Set the device type to be used for a digital input one must be between one and 32.
        /// </summary>
        /// <param name="input">Digital input one must be between one and 32</param>
        /// <param name="deviceType">Type of device to be used for a digital input.</param>
        public void SetDigitalInputDeviceType(int input, ModbusDevice deviceType)
        {
            if (input < 1 || input > MaxDigitalInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = (input - 1) * ConfigSize;
            // Byte 1 of the entry holds the ModbusDevice value cast straight to a byte.
            setField((FieldIndicies)(baseField + 1), (byte)deviceType);
        }
        /// <summary>
        /// Get the device type to be used for a digital input one must be between one and 32.
        /// </summary>
        /// <param name="input">Digital input one must be between one and 32</param>
        /// <returns>Type of device to be used for a digital input.</returns>
        public ModbusDevice GetDigitalInputDeviceType(int input)
        {
            if (input < 1 || input > MaxDigitalInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = (input - 1) * ConfigSize;
            return (ModbusDevice)getField((FieldIndicies)(baseField + 1));
        }

        /// <summary>
        /// Set the device address to be used for a digital input. Input must be between one and 32 and device address between 1 and 247.
        /// </summary>
        /// <param name="input">Digital input must be between one and 32.</param>
        /// <param name="deviceAddress">Type of device address to be used for a digital input.</param>
        public void SetDigitalInputDeviceAddress(int input, int deviceAddress)
        {
            if (input < 1 || input > MaxDigitalInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            // Addresses run from 1 to 247 and are stored one lower, as 0 to 246. Input 1 with
            // address 247 therefore stores 246 at byte 2.
            if (deviceAddress < 1 || deviceAddress > MaxDevices) throw new ArgumentOutOfRangeException("deviceAddress", deviceAddress + " is not a valid value.");
            int baseField = (input - 1) * ConfigSize;
            setField((FieldIndicies)(baseField + 2), (byte)(deviceAddress - 1));
        }
        /// <summary>
        /// Get the device address to be used for a digital input. Input must be between one and 32.
        /// </summary>
        /// <param name="input">Digital input must be between one and 32.</param>
        /// <returns>Type of device address to be used for a digital input.</returns>
        public int GetDigitalInputDeviceAddress(int input)
        {
            if (input < 1 || input > MaxDigitalInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = (input - 1) * ConfigSize;
            // The stored value gets 1 added back. A zero-filled default block therefore reads back
            // address 1, not 0.
            return getField((FieldIndicies)(baseField + 2)) + 1;
        }

        /// <summary>
        /// Set the data type to be used for a digital input. 
        /// </summary>
        /// <param name="input">Digital input one must be between one and 32.</param>
        /// <param name="dataType">Type of data to be used for a digital input.</param>
        public void SetDigitalInputDataType(int input, int dataType)
        {
            if (input < 1 || input > MaxDigitalInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            // Data types are 1-based and stored one lower in byte 3. Only the lower bound is
            // checked here.
            if (dataType < 1) throw new ArgumentOutOfRangeException("dataType", dataType + " is not a valid value.");
            int baseField = (input - 1) * ConfigSize;
            setField((FieldIndicies)(baseField + 3), (byte)(dataType - 1));
        }

        /// <summary>
        /// Get the data type to be used for a digital input. One must be between one and 32.
        /// </summary>
        /// <param name="input">Digital input one must be between one and 32.</param>
        /// <returns>Type of data to be used for a digital input.</returns>
        public int GetDigitalInputDataType(int input)
        {
            if (input < 1 || input > MaxDigitalInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = (input - 1) * ConfigSize;
            // The stored value gets 1 added back, so an untouched entry reads as data type 1.
            return getField((FieldIndicies)(baseField + 3)) + 1;
        }

        /// <summary>
        /// Set the port to be used for a analogue input one must be between one and 16.
        /// </summary>
        /// <param name="input">Analogue input one must be between one and 16</param>
        /// <param name="portNumber">Port to be used for a digital input.</param>
        public void SetAnalogueInputPortNumber(int input, int portNumber)
        {
            if (input < 1 || input > MaxAnalogueInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            // Analogue inputs 1 to 16 occupy bytes 128 to 191, just after the 32 digital-input
            // entries (32 * 4 = 128). For example, input 16 starts at 128 + 15 * 4 = 188.
            int baseField = AnalogueInputOffset + (input - 1) * ConfigSize;
            // Stored unchecked like the digital input port, keeping only the low 8 bits.
            setField((FieldIndicies)(baseField + 0), unchecked((byte)portNumber));
        }
        /// <summary>
        /// Get the port to be used for a analogue input one must be between one and 16.
        /// </summary>
        /// <param name="input">Analogue input one must be between one and 16</param>
        /// <returns>Port to be used for a digital input.</returns>
        public int GetAnalogueInputPortNumber(int input)
        {
            if (input < 1 || input > MaxAnalogueInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = AnalogueInputOffset + (input - 1) * ConfigSize;
            return (int)getField((FieldIndicies)(baseField + 0));
        }

        /// <summary>
        /// Set the device type to be used for a analogue input one must be between one and 16.
        /// </summary>
        /// <param name="input">Analogue input one must be between one and 16</param>
        /// <param name="deviceType">Type of device to be used for a digital input.</param>
        public void SetAnalogueInputDeviceType(int input, ModbusDevice deviceType)
        {
            if (input < 1 || input > MaxAnalogueInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = AnalogueInputOffset + (input - 1) * ConfigSize;
            setField((FieldIndicies)(baseField + 1), (byte)deviceType);
        }
        /// <summary>
        /// Get the device type to be used for a analogue input one must be between one and 16.
        /// </summary>
        /// <param name="input">Analogue input one must be between one and 16</param>
        /// <returns>Type of device to be used for a digital input.</returns>
        public ModbusDevice GetAnalogueInputDeviceType(int input)
        {
            if (input < 1 || input > MaxAnalogueInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = AnalogueInputOffset + (input - 1) * ConfigSize;
            return (ModbusDevice)getField((FieldIndicies)(baseField + 1));
        }

        /// <summary>
        /// Set the device address to be used for a analogue input. Input must be between one and 16 and device address between 1 and 247.
        /// </summary>
        /// <param name="input">Analogue input must be between one and 16.</param>
        /// <param name="deviceAddress">Type of device address to be used for a digital input.</param>
        public void SetAnalogueInputDeviceAddress(int input, int deviceAddress)
        {
            if (input < 1 || input > MaxAnalogueInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            if (deviceAddress < 1 || deviceAddress > MaxDevices) throw new ArgumentOutOfRangeException("deviceAddress", deviceAddress + " is not a valid value.");
            int baseField = AnalogueInputOffset + (input - 1) * ConfigSize;
            // Stored one lower, the same as the digital input address: 1 to 247 becomes 0 to 246.
            setField((FieldIndicies)(baseField + 2), (byte)(deviceAddress - 1));
        }
        /// <summary>
        /// Get the device address to be used for a analogue input. Input must be between one and 16.
        /// </summary>
        /// <param name="input">Analogue input must be between one and 16.</param>
        /// <returns>Type of device address to be used for a digital input.</returns>
        public int GetAnalogueInputDeviceAddress(int input)
        {
            if (input < 1 || input > MaxAnalogueInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = AnalogueInputOffset + (input - 1) * ConfigSize;
            return getField((FieldIndicies)(baseField + 2)) + 1;
        }

        /// <summary>
        /// Set the data type to be used for a analogue input. 
        /// </summary>
        /// <param name="input">Analogue input one must be between one and 16.</param>
        /// <param name="dataType">Type of data to be used for a digital input.</param>
        public void SetAnalogueInputDataType(int input, int dataType)
        {
            if (input < 1 || input > MaxAnalogueInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            if (dataType < 1) throw new ArgumentOutOfRangeException("dataType", dataType + " is not a valid value.");
            // Byte 3 of the analogue entry holds the data type minus one.
            int baseField = AnalogueInputOffset + (input - 1) * ConfigSize;
            setField((FieldIndicies)(baseField + 3), (byte)(dataType - 1));
        }

        /// <summary>
        /// Get the data type to be used for a analogue input. Input must be between one and 16.
        /// </summary>
        /// <param name="input">Analogue input one must be between one and 16.</param>
        /// <returns>Type of data to be used for a digital input.</returns>
        public int GetAnalogueInputDataType(int input)
        {
            if (input < 1 || input > MaxAnalogueInputs) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = AnalogueInputOffset + (input - 1) * ConfigSize;
            return getField((FieldIndicies)(baseField + 3)) + 1;
        }

        #endregion

        #region Digital Outputs

        /// <summary>
        /// Set a port number for a GSU (programmable output device) in the range 0 - 31 
        /// </summary>
        /// <param name="output">Digital output one must be between one and 16</param>
        /// <param name="portNumber">Port number for the output device one must be between one and 32</param>
        public void SetDigitalOutputPortNumber(int output, int portNumber)
        {
            if (output < 1 || output > MaxDigitalOutputs) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            // Digital outputs 1 to 16 occupy bytes 192 to 255, following the analogue block (128 +
            // 16 * 4 = 192). Output 16 ends at byte 255, which fills the 256-byte standard block
            // exactly.
            int baseField = DigitalOutputOffset + (output - 1) * ConfigSize;
            // Only the low 8 bits of the port are kept. No range is enforced here.
            setField((FieldIndicies)(baseField + 0), unchecked((byte)portNumber));
        }
        /// <summary>
        /// Get a port number for a GSU (programmable output device) in the range 0 - 31 
        /// </summary>
        /// <param name="output">Digital output one must be between one and 16</param>
        /// <returns>Port number for the output device</returns>
        public int GetDigitalOutputPortNumber(int output)
        {
            if (output < 1 || output > MaxDigitalOutputs) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputOffset + (output - 1) * ConfigSize;
            return (int)getField((FieldIndicies)(baseField + 0));
        }

        /// <summary>
        /// Set a device type for a GSU (programmable output device) 
        /// </summary>
        /// <param name="output">Digital output one must be between one and 16</param>
        /// <param name="deviceType">Set the device types to be used when multiple devices are connected over one Modbus.</param>
        public void SetDigitalOutputDeviceType(int output, ModbusDevice deviceType)
        {
            if (output < 1 || output > MaxDigitalOutputs) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputOffset + (output - 1) * ConfigSize;
            setField((FieldIndicies)(baseField + 1), (byte)deviceType);
        }
        /// <summary>
        /// Get a device type for a GSU (programmable output device) 
        /// </summary>
        /// <param name="output">Digital output one must be between one and 16</param>
        /// <returns>Device type</returns>
        public ModbusDevice GetDigitalOutputDeviceType(int output)
        {
            if (output < 1 || output > MaxDigitalOutputs) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputOffset + (output - 1) * ConfigSize;
            return (ModbusDevice)getField((FieldIndicies)(baseField + 1));
        }

        /// <summary>
        /// Set a device address for a GSU (programmable output device) in the range 1 - 247.
        /// </summary>
        /// <param name="output">Digital output one must be between one and 16</param>
        /// <param name="deviceAddress">Device address for the device one must be between 1 and 247.</param>
        public void SetDigitalOutputDeviceAddress(int output, int deviceAddress)
        {
            if (output < 1 || output > MaxDigitalOutputs) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputOffset + (output - 1) * ConfigSize;
            // The address is checked after the offset is computed. This order has no effect
            // because nothing is written before the check.
            if (deviceAddress < 1 || deviceAddress > MaxDevices) throw new ArgumentOutOfRangeException("deviceAddress", deviceAddress + " is not a valid value.");
            // Stored one lower, so addresses 1 to 247 occupy 0 to 246.
            setField((FieldIndicies)(baseField + 2), (byte)(deviceAddress - 1));
        }
        /// <summary>
        /// Get a device address for a GSU (programmable output device) in the range 1 - 247.
        /// </summary>
        /// <param name="output">Digital output one must be between one and 16</param>
        /// <returns>Device address for the device.</returns>
        public int GetDigitalOutputDeviceAddress(int output)
        {
            if (output < 1 || output > MaxDigitalOutputs) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputOffset + (output - 1) * ConfigSize;
            return getField((FieldIndicies)(baseField + 2)) + 1;
        }

        /// <summary>
        /// Set a data type for a GSU (programmable output device) 
        /// </summary>
        /// <param name="output">Digital output one must be between one and 16</param>
        /// <param name="dataType">Data type</param>
        public void SetDigitalOutputDataType(int output, int dataType)
        {
            if (output < 1 || output > MaxDigitalOutputs) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            if (dataType < 1) throw new ArgumentOutOfRangeException("dataType", dataType + " is not a valid value.");
            int baseField = DigitalOutputOffset + (output - 1) * ConfigSize;
            // The data type is 1-based on the API and 0-based in byte 3.
            setField((FieldIndicies)(baseField + 3), (byte)(dataType - 1));
        }
        /// <summary>
        /// Get a data type for a GSU (programmable output device).
        /// </summary>
        /// <param name="output">Digital output one must be between one and 16</param>
        /// <returns>Data type</returns>
        public int GetDigitalOutputDataType(int output)
        {
            if (output < 1 || output > MaxDigitalOutputs) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputOffset + (output - 1) * ConfigSize;
            return getField((FieldIndicies)(baseField + 3)) + 1;
        }

        #endregion

        #region Digital Inputs - Extended

        /// <summary>
        /// Set the port to be used for a digital input which must be between 33 and 256.
        /// </summary>
        /// <param name="input">Digital input must be between 33 and 256</param>
        /// <param name="portNumber">Port to be used for a digital input.</param>
        public void SetDigitalInputPortNumberExtended(int input, int portNumber)
        {
            if (input < MinDigitalInputsExtended || input > MaxDigitalInputsExtended) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            // Extended inputs 33 to 256 start at byte 0x100, directly after the standard block.
            // Input 33 maps to 0x100, and input 256 maps to 0x100 + 223 * 4 = 0x47C, which ends at
            // 0x47F.
            int baseField = DigitalInputExtendedOffset + (input - MinDigitalInputsExtended) * ConfigSize;
            // Port stored unchecked, keeping only the low 8 bits.
            setField((FieldIndicies)(baseField + 0), unchecked((byte)portNumber));
        }
        /// <summary>
        /// Get the port to be used for a digital input which must be between 33 and 256.
        /// </summary>
        /// <param name="input">Digital input must be between 33 and 256</param>
        /// <returns>Port to be used for a digital input.</returns>
        public int GetDigitalInputPortNumberExtended(int input)
        {
            if (input < MinDigitalInputsExtended || input > MaxDigitalInputsExtended) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = DigitalInputExtendedOffset + (input - MinDigitalInputsExtended) * ConfigSize;
            return (int)getField((FieldIndicies)(baseField + 0));
        }

        /// <summary>
        /// Set the device type to be used for a digital input which must be between 33 and 256.
        /// </summary>
        /// <param name="input">Digital input must be between 33 and 256</param>
        /// <param name="deviceType">Type of device to be used for a digital input.</param>
        public void SetDigitalInputDeviceTypeExtended(int input, ModbusDevice deviceType)
        {
            if (input < MinDigitalInputsExtended || input > MaxDigitalInputsExtended) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = DigitalInputExtendedOffset + (input - MinDigitalInputsExtended) * ConfigSize;
            setField((FieldIndicies)(baseField + 1), (byte)deviceType);
        }
        /// <summary>
        /// Get the device type to be used for a digital input which must be between 33 and 256.
        /// </summary>
        /// <param name="input">Digital input must be between 33 and 256</param>
        /// <returns>Type of device to be used for a digital input.</returns>
        public ModbusDevice GetDigitalInputDeviceTypeExtended(int input)
        {
            if (input < MinDigitalInputsExtended || input > MaxDigitalInputsExtended) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = DigitalInputExtendedOffset + (input - MinDigitalInputsExtended) * ConfigSize;
            return (ModbusDevice)getField((FieldIndicies)(baseField + 1));
        }

        /// <summary>
        /// Set the device address to be used for a digital input. Input must be between 33 and 256 and device address between 1 and 247.
        /// </summary>
        /// <param name="input">Digital input must be between 33 and 256.</param>
        /// <param name="deviceAddress">Type of device address to be used for a digital input.</param>
        public void SetDigitalInputDeviceAddressExtended(int input, int deviceAddress)
        {
            if (input < MinDigitalInputsExtended || input > MaxDigitalInputsExtended) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            if (deviceAddress < 1 || deviceAddress > MaxDevices) throw new ArgumentOutOfRangeException("deviceAddress", deviceAddress + " is not a valid value.");
            int baseField = DigitalInputExtendedOffset + (input - MinDigitalInputsExtended) * ConfigSize;
            // Stored one lower: 1 to 247 becomes 0 to 246.
            setField((FieldIndicies)(baseField + 2), (byte)(deviceAddress - 1));
        }
        /// <summary>
        /// Get the device address to be used for a digital input. Input must be between 33 and 256.
        /// </summary>
        /// <param name="input">Digital input must be between 33 and 256.</param>
        /// <returns>Type of device address to be used for a digital input.</returns>
        public int GetDigitalInputDeviceAddressExtended(int input)
        {
            if (input < MinDigitalInputsExtended || input > MaxDigitalInputsExtended) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = DigitalInputExtendedOffset + (input - MinDigitalInputsExtended) * ConfigSize;
            return getField((FieldIndicies)(baseField + 2)) + 1;
        }

        /// <summary>
        /// Set the data type to be used for a digital input. 
        /// </summary>
        /// <param name="input">Digital input must be between 33 and 256.</param>
        /// <param name="dataType">Type of data to be used for a digital input.</param>
        public void SetDigitalInputDataTypeExtended(int input, int dataType)
        {
            if (input < MinDigitalInputsExtended || input > MaxDigitalInputsExtended) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            if (dataType < 1) throw new ArgumentOutOfRangeException("dataType", dataType + " is not a valid value.");
            int baseField = DigitalInputExtendedOffset + (input - MinDigitalInputsExtended) * ConfigSize;
            // The data type minus one is written to byte 3 of the extended entry.
            setField((FieldIndicies)(baseField + 3), (byte)(dataType - 1));
        }

        /// <summary>
        /// Get the data type to be used for a digital input. Input must be between 33 and 256.
        /// </summary>
        /// <param name="input">Digital input must be between 33 and 256.</param>
        /// <returns>Type of data to be used for a digital input.</returns>
        public int GetDigitalInputDataTypeExtended(int input)
        {
            if (input < MinDigitalInputsExtended || input > MaxDigitalInputsExtended) throw new ArgumentOutOfRangeException("input", input + " is not a valid value.");
            int baseField = DigitalInputExtendedOffset + (input - MinDigitalInputsExtended) * ConfigSize;
            return getField((FieldIndicies)(baseField + 3)) + 1;
        }

        #endregion

        #region Digital Outputs - Extended

        /// <summary>
        /// Set a port number for a GSU (programmable output device) in the range 0 - 31 
        /// </summary>
        /// <param name="output">Digital output must be between 17 and 64</param>
        /// <param name="portNumber">Port number for the output device one must be between one and 32</param>
        public void SetDigitalOutputPortNumberExtended(int output, int portNumber)
        {
            if (output < MinDigitalOutputsExtended || output > MaxDigitalOutputsExtended) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            // Extended outputs 17 to 64 start at 0x480, right after the extended inputs. Output 64
            // maps to 0x480 + 47 * 4 = 0x53C, ending at 0x53F, just under the 0x540 extended block
            // size.
            int baseField = DigitalOutputExtendedOffset + (output - MinDigitalOutputsExtended) * ConfigSize;
            // Port stored unchecked, keeping only the low 8 bits.
            setField((FieldIndicies)(baseField + 0), unchecked((byte)portNumber));
        }
        /// <summary>
        /// Get a port number for a GSU (programmable output device) in the range 0 - 31 
        /// </summary>
        /// <param name="output">Digital output must be between 17 and 64</param>
        /// <returns>Port number for the output device</returns>
        public int GetDigitalOutputPortNumberExtended(int output)
        {
            if (output < MinDigitalOutputsExtended || output > MaxDigitalOutputsExtended) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputExtendedOffset + (output - MinDigitalOutputsExtended) * ConfigSize;
            return (int)getField((FieldIndicies)(baseField + 0));
        }

        /// <summary>
        /// Set a device type for a GSU (programmable output device) 
        /// </summary>
        /// <param name="output">Digital output must be between 17 and 64</param>
        /// <param name="deviceType">Set the device types to be used when multiple devices are connected over one Modbus.</param>
        public void SetDigitalOutputDeviceTypeExtended(int output, ModbusDevice deviceType)
        {
            if (output < MinDigitalOutputsExtended || output > MaxDigitalOutputsExtended) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputExtendedOffset + (output - MinDigitalOutputsExtended) * ConfigSize;
            setField((FieldIndicies)(baseField + 1), (byte)deviceType);
        }
        /// <summary>
        /// Get a device type for a GSU (programmable output device) 
        /// </summary>
        /// <param name="output">Digital output must be between 17 and 64</param>
        /// <returns>Device type</returns>
        public ModbusDevice GetDigitalOutputDeviceTypeExtended(int output)
        {
            if (output < MinDigitalOutputsExtended || output > MaxDigitalOutputsExtended) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputExtendedOffset + (output - MinDigitalOutputsExtended) * ConfigSize;
            return (ModbusDevice)getField((FieldIndicies)(baseField + 1));
        }

        /// <summary>
        /// Set a device address for a GSU (programmable output device) in the range 1 - 247.
        /// </summary>
        /// <param name="output">Digital output must be between 17 and 64</param>
        /// <param name="deviceAddress">Device address for the device one must be between 1 and 247.</param>
        public void SetDigitalOutputDeviceAddressExtended(int output, int deviceAddress)
        {
            if (output < MinDigitalOutputsExtended || output > MaxDigitalOutputsExtended) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputExtendedOffset + (output - MinDigitalOutputsExtended) * ConfigSize;
            // The address is checked after the offset is computed, but before anything is written.
            if (deviceAddress < 1 || deviceAddress > MaxDevices) throw new ArgumentOutOfRangeException("deviceAddress", deviceAddress + " is not a valid value.");
            // Stored one lower: 1 to 247 becomes 0 to 246.
            setField((FieldIndicies)(baseField + 2), (byte)(deviceAddress - 1));
        }
        /// <summary>
        /// Get a device address for a GSU (programmable output device) in the range 1 - 247.
        /// </summary>
        /// <param name="output">Digital output must be between 17 and 64</param>
        /// <returns>Device address for the device.</returns>
        public int GetDigitalOutputDeviceAddressExtended(int output)
        {
            if (output < MinDigitalOutputsExtended || output > MaxDigitalOutputsExtended) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputExtendedOffset + (output - MinDigitalOutputsExtended) * ConfigSize;
            return getField((FieldIndicies)(baseField + 2)) + 1;
        }

        /// <summary>
        /// Set a data type for a GSU (programmable output device) 
        /// </summary>
        /// <param name="output">Digital output must be between 17 and 64</param>
        /// <param name="dataType">Data type</param>
        public void SetDigitalOutputDataTypeExtended(int output, int dataType)
        {
            if (output < MinDigitalOutputsExtended || output > MaxDigitalOutputsExtended) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            if (dataType < 1) throw new ArgumentOutOfRangeException("dataType", dataType + " is not a valid value.");
            int baseField = DigitalOutputExtendedOffset + (output - MinDigitalOutputsExtended) * ConfigSize;
            // The 1-based data type is written as a 0-based byte.
            setField((FieldIndicies)(baseField + 3), (byte)(dataType - 1));
        }
        /// <summary>
        /// Get a data type for a GSU (programmable output device).
        /// </summary>
        /// <param name="output">Digital output must be between 17 and 64</param>
        /// <returns>Data type</returns>
        public int GetDigitalOutputDataTypeExtended(int output)
        {
            if (output < MinDigitalOutputsExtended || output > MaxDigitalOutputsExtended) throw new ArgumentOutOfRangeException("output", output + " is not a valid value.");
            int baseField = DigitalOutputExtendedOffset + (output - MinDigitalOutputsExtended) * ConfigSize;
            return getField((FieldIndicies)(baseField + 3)) + 1;
        }

        #endregion

        #endregion
    }
}
