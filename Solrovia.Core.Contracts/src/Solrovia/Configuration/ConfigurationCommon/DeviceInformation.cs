/*
 * Reported hardware details of a device: its type, firmware, hardware and bootloader versions,
 * serial number, MAC address, input/output/door limits, memory sizes, compliance level and card
 * database usage. SetDefaults, inherited from ConfigurationBase, applies the declared defaults,
 * leaving the three limits at -1.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;

namespace Solrovia.Configuration.ConfigurationCommon
{
    using Core.Contracts;

    public class DeviceInformation : ConfigurationBase
    {
        [DefaultValue(HardwareType.Undefined)]
        public HardwareType HardwareType { get; set; }
        /// <summary>
        /// Has no declared default, so SetDefaults leaves it unchanged; the same holds for the
        /// other version strings, the serial number and CurrentPortIdOnParent.
        /// </summary>
        public string CurrentFirmwareVersion { get; set;}
        [DefaultValue(null)]
        public string[] AvailableFirmwareVersions { get; set;}
        [DefaultValue(1)]
        public int ActiveFirmwareVersion { get; set; }
        public string HardwareVersion { get; set;}
        public string BootloaderVersion { get; set;}
        public string SerialNumber { get; set; }
        [DefaultValue(-1)]
        public int MaxInputs { get; set; }
        [DefaultValue(-1)]
        public int MaxOutputs { get; set; }
        [DefaultValue(-1)]
        public int MaxDoors { get; set; }
        [DefaultValue("00:00:00:00:00:00")]
        public string MacAddress { get; set; }
        public int CurrentPortIdOnParent { get; set; }
        [DefaultValue(0)]
        public long MemoryRAM { get; set; }
        [DefaultValue(0)]
        public long MemoryFlash { get; set; }
        [DefaultValue(0)]
        public long MemoryExpansion { get; set; }
        [DefaultValue(ComplianceLevel.Undefined)]
        public ComplianceLevel ComplianceLevel { get; set; }
        [DefaultValue(MemoryModelType.None)]
        public MemoryModelType MemoryModel { get; set; }
        [DefaultValue(0)]
        public int CardDatabaseCapacity { get; set; }
        [DefaultValue(0)]
        public int CardDatabaseCount { get; set; }

        public override string ToString()
        {
            // Summarises the device as its hardware type, current firmware version and serial
            // number.
            return $"{HardwareType} - v:{CurrentFirmwareVersion} ser:{SerialNumber}";
        }
    }
}
