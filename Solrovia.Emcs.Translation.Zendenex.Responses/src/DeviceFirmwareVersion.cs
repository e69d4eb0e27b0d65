using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Holds device version data for a given device.
    /// </summary>
    [SuppressMessage( "Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Equality is never checked on this struct." )]
    public struct DeviceVersionData
    {
        /// <summary>
        /// Gets the hardware assembly type.
        /// </summary>
        public DeviceHardwareAssemblyType HardwareAssemblyType { get; set; }
        /// <summary>
        /// Gets the physical address of the device if addressable, else 0.
        /// </summary>
        public Int32 PhysicalAddress { get; set; }
        /// <summary>
        /// Gets the physical port on the controller that the device is connected to.
        /// </summary>
        public Int32 PhysicalPort { get; set; }
        /// <summary>
        /// Boot loader major version number.
        /// </summary>
        public Int32 BootLoaderVersionMajor { get; set; }
        /// <summary>
        /// Boot loader minor version number.
        /// </summary>
        public Int32 BootLoaderVersionMinor { get; set; }
        /// <summary>
        /// Firmware major version number.
        /// </summary>
        public Int32 FirmwareVersionMajor { get; set; }
        /// <summary>
        /// Firmware minor version number.
        /// </summary>
        public Int32 FirmwareVersionMinor { get; set; }
    }

    /// <summary>
    /// Holds the device firmware data for a specified device type.
    /// </summary>
    [SuppressMessage( "Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Equality is never checked on this struct." )]
    public struct DeviceFirmwareData
    {
        /// <summary>
        /// Gets the requested (or actual) device type.
        /// </summary>
        public SolroviaDeviceType DeviceType { get; set; }
        /// <summary>
        /// Gets the number of device firmware versions for this block.
        /// </summary>
        public Int32 DeviceCount { get; set; }
        /// <summary>
        /// Gets the list holding all device versions.
        /// </summary>
        public ICollection<DeviceVersionData> DeviceVersionList { get; set; }
    }

    /// <summary>
    /// Provides Device Firmware Version bytes that will be returned to a 20/20 panel in response to a (controller) 
    /// Device Firmware Version status query in a 1000 backward compatible system.
    /// </summary>
    public sealed class DeviceFirmwareVersion : PointStatusBase
    {
        private readonly Int32 dataSize;
        /// <summary>
        /// Each device record is type, address, port, boot loader major and minor, and firmware
        /// major and minor, which is 7 bytes.
        /// </summary>
        private const Int32 DeviceVersionSize = 7;
        private readonly List<Int32> firmwareDataBlockOffsets = new List<Int32>();
        private Int32 numberOfDevices;

        /// <summary>
        /// In a block header byte, the low 7 bits hold the device category and the top bit marks
        /// the last block.
        /// </summary>
        private enum Header
        {
            DeviceCategoryMask  = 0x7F,
            LastBlockMask       = 0x80
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="data">The actual status messageData to initialize the message.</param>
        /// <param name="offset">Offset within the data to where the point data starts.</param>
        public DeviceFirmwareVersion( Byte[] data, Int32 offset ) :
            base( data, offset )
        {
            // At least one block is always read. The walk ends only at a header with the top bit
            // set, so data without one runs off the end of the array.
            Header header;
            do
            {
                // Block starts are stored relative to the offset, so they can be passed straight
                // to GetMessageByte.
                firmwareDataBlockOffsets.Add( dataSize );
                header = (Header) ( data[offset + dataSize] );
                // This is the device count for this block. The total over all blocks becomes
                // NumberOfPoints.
                var deviceCount = data[offset + dataSize + 1];
                numberOfDevices += deviceCount;

                // Move data offset by Header and DeviceCount bytes (2) and device versions (7 * deviceCount)
                dataSize += 7 * deviceCount + 2;

            } while( ( header & Header.LastBlockMask ) == 0 );
        }

        /// <summary>
        /// This is the sum of all blocks. For example, a single block of 2 devices is 2 + 7 * 2 =
        /// 16 bytes.
        /// </summary>
        public override Int32 DataSize
        {
            get
            {
                return dataSize;
            }
        }

        public override Int32 NumberOfPoints
        {
            get
            {
                return numberOfDevices;
            }
        }

        /// <summary>
        /// Builds the list of all the controller or device firmware versions on this controller.
        /// </summary>
        /// <returns>A list containing all the requested (or actuals) device data.</returns>
        public ICollection<DeviceFirmwareData> BuildFirmwareVersionDataList()
        {
            var result = new List<DeviceFirmwareData>();

            foreach( var blockOffset in firmwareDataBlockOffsets )
            {
                var dataOffset      = blockOffset;
                // The last-block flag is stripped so that only the category is cast to the device
                // type.
                var deviceType      = (SolroviaDeviceType) GetMessageByte( dataOffset++ ).GetMaskedData( (Byte) Header.DeviceCategoryMask );
                var deviceCount     = GetMessageByte( dataOffset++ );

                var versionDataList = new List<DeviceVersionData>();
                for( var loop = 0; loop < deviceCount; loop++ )
                {
                    var deviceVersionData = new DeviceVersionData
                    {
                        HardwareAssemblyType    = (DeviceHardwareAssemblyType) GetMessageByte( dataOffset ),
                        PhysicalAddress         = GetMessageByte( dataOffset + 1 ),
                        PhysicalPort            = GetMessageByte( dataOffset + 2 ),
                        BootLoaderVersionMajor  = GetMessageByte( dataOffset + 3 ),
                        BootLoaderVersionMinor  = GetMessageByte( dataOffset + 4 ),
                        FirmwareVersionMajor    = GetMessageByte( dataOffset + 5 ),
                        FirmwareVersionMinor    = GetMessageByte( dataOffset + 6 )
                    };
                    versionDataList.Add( deviceVersionData );
                    // This moves to the next 7-byte device record.
                    dataOffset += DeviceVersionSize;
                }

                var deviceFirmwareData = new DeviceFirmwareData
                {
                    DeviceType = deviceType,
                    DeviceCount = deviceCount,
                    DeviceVersionList = versionDataList
                };

                result.Add( deviceFirmwareData );
            }

            return result;
        }
    }
}
