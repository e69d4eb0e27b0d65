using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Helpers the site objects share: display names, area and IP address checks, the device
    /// addresses in use on a site, and the names of the controller configuration classes.
    /// </summary>
    public static class CommonUtilities
    {
        /// <summary>
        /// Hardware types of the configurable devices and the configuration class each is edited
        /// with (the object explorer names its entries after the class).
        /// </summary>
        private static readonly KeyValuePair<HardwareType, string>[] deviceClassNames =
        {
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia1064Cri, "Device1064DCConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia1064IO, "Device1064IOConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia1068, "Device1068Configuration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia1076Cri, "Device1076DCConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia1076IO, "Device1076IOConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia8003, "Device8003Configuration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia1062, "Device8003KeypadConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia8201, "Device8201ExpansionConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia8203O, "Device8203ExpansionConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia8204I, "Device8204ExpansionConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia8205, "Device8205ExpansionConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia8207, "Device8207ExpansionConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.SolroviaSart, "Device8208ExpansionConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia8209, "Device8209ExpansionConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia8303, "Device8303PowerSupplyConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia8501, "Device8501DCConfiguration"),
            new KeyValuePair<HardwareType, string>(HardwareType.Solrovia8502, "Device8502Configuration"),
        };

        /// <summary>
        /// "12 - Front door"; the number alone when the object has no name.
        /// </summary>
        public static string FormatObjectName(int logicalId, string objectName)
        {
            if (string.IsNullOrEmpty(objectName))
            {
                return logicalId.ToString(CultureInfo.CurrentCulture);
            }

            return string.Format(CultureInfo.CurrentCulture, "{0} - {1}", logicalId, objectName);
        }

        /// <summary>
        /// True when the comma separated area list names at least one area; "0" means none.
        /// </summary>
        public static bool CheckAreaSet(string areas)
        {
            if (string.IsNullOrEmpty(areas))
            {
                return false;
            }

            return areas.Split(',').Any(a => a.Trim().Length > 0 && a.Trim() != "0");
        }

        /// <summary>
        /// A dotted IPv4 address of four numbers.
        /// </summary>
        public static bool IsValidIPAddress(string address)
        {
            IPAddress parsed;
            return !string.IsNullOrEmpty(address)
                && address.Split('.').Length == 4
                && IPAddress.TryParse(address, out parsed)
                && parsed.AddressFamily == AddressFamily.InterNetwork;
        }

        public static OpenAlveVikType ConvertToAlveVikType(NodeCategory category)
        {
            // The two enums share numbers for the names they share.
            return (OpenAlveVikType)category;
        }

        public static string HardwareTypeToDeviceClassName(HardwareType hardwareType)
        {
            return deviceClassNames.Where(p => p.Key == hardwareType).Select(p => p.Value).FirstOrDefault() ?? hardwareType.ToString();
        }

        /// <summary>
        /// The hardware type an 8003 configuration class stands for, as AlveVikGeneric keeps it:
        /// the class name without "Configuration" is a Core.Contracts hardware type name (for
        /// example Device1064DCConfiguration gives Device1064DC, that is
        /// Solrovia1064DoorController); null for a class with no such name.
        /// </summary>
        public static Solrovia.Core.Contracts.HardwareType? ClassTypeToHardwareType(Type classType)
        {
            if (classType == null)
            {
                return null;
            }

            string name = classType.Name;
            if (name.EndsWith("Configuration", StringComparison.Ordinal))
            {
                name = name.Substring(0, name.Length - "Configuration".Length);
            }

            if (name == "Device8003Keypad")
            {
                return Solrovia.Core.Contracts.HardwareType.Solrovia8003Keypad;
            }

            Solrovia.Core.Contracts.HardwareType hardwareType;
            return Enum.TryParse(name, false, out hardwareType) ? hardwareType : (Solrovia.Core.Contracts.HardwareType?)null;
        }

        public static bool AddressUsedByDoorController(int address, IAlveVikController controller, long siteId, out string message)
        {
            return addressUsed(address, OpenAlveVikType.DoorController, "ObjectExplorerGeneral_DoorControllerCollection", controller, siteId, out message);
        }

        public static bool AddressUsedByIODevice(int address, IAlveVikController controller, long siteId, out string message)
        {
            return addressUsed(address, OpenAlveVikType.Device, "ObjectExplorerGeneral_DeviceCollection", controller, siteId, out message);
        }

        public static bool AddressUsedByKeypad(int address, IAlveVikController controller, long siteId, out string message)
        {
            return addressUsed(address, OpenAlveVikType.Keypad, "ObjectExplorerGeneral_KeypadCollection", controller, siteId, out message);
        }

        public static bool AddressUsedByVault(int address, IAlveVikController controller, long siteId, out string message)
        {
            return addressUsed(address, OpenAlveVikType.Vault, "ObjectExplorerGeneral_VaultCollection", controller, siteId, out message);
        }

        public static bool AddressUsedByPowerSupply(int address, IAlveVikController controller, long siteId, out string message)
        {
            return addressUsed(address, OpenAlveVikType.PowerSupply, "ObjectExplorerGeneral_PowerSupplyCollection", controller, siteId, out message);
        }

        /// <summary>
        /// The lowest address from 1 up that no door controller, IO device, keypad, vault or power
        /// supply of the site holds; 1 without a controller.
        /// </summary>
        public static int NextDeviceAddress(IAlveVikController controller, long siteId)
        {
            var used = new HashSet<int>();
            if (controller != null)
            {
                foreach (OpenAlveVikType type in new[] { OpenAlveVikType.DoorController, OpenAlveVikType.Device, OpenAlveVikType.Keypad, OpenAlveVikType.Vault, OpenAlveVikType.PowerSupply })
                {
                    DataTable table = siteObjects(controller, type, siteId);
                    if (table.Columns.Contains("Address"))
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            if (row["Address"] != DBNull.Value)
                            {
                                used.Add(Convert.ToInt32(row["Address"], CultureInfo.InvariantCulture));
                            }
                        }
                    }
                }
            }

            int address = 1;
            while (used.Contains(address))
            {
                address++;
            }

            return address;
        }

        private static bool addressUsed(int address, OpenAlveVikType type, string collectionKey, IAlveVikController controller, long siteId, out string message)
        {
            message = string.Empty;
            if (controller == null)
            {
                return false;
            }

            DataTable table = siteObjects(controller, type, siteId);
            if (!table.Columns.Contains("Address"))
            {
                return false;
            }

            DataRow[] rows = table.Select("Address = " + address.ToString(CultureInfo.InvariantCulture));
            if (rows.Length == 0)
            {
                return false;
            }

            string name = FormatObjectName(Convert.ToInt32(rows[0]["LogicalId"], CultureInfo.InvariantCulture), rows[0]["ObjectName"] as string);
            message = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Device_Error_AddressUsed"), name, ResourceManager.GetString(collectionKey));
            return true;
        }

        private static DataTable siteObjects(IAlveVikController controller, OpenAlveVikType type, long siteId)
        {
            object[] param = new object[] { type, siteId };
            byte[] buffer = controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(param));
            return SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(buffer) ?? new DataTable();
        }
    }
}
