using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.AlveVikAPI;
using Solrovia.Exceptions;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Encoding/decoding a payload related to the ElevatorConfiguration of a 105X controller.
    /// </summary>
    public sealed class ElevatorConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;
        private IList<long> timeSchedulesCached;
        private IList<LegacyReader> listOfReadersCached;
        private long currentSiteNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X.ElevatorConfigurationTranslator" /> class.
        /// </summary>
        public ElevatorConfigurationTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        #region Implementation of IConfigurationTranslator

        /// <summary>
        /// Uses the specified site objects.
        /// </summary>
        /// <param name="configuration"> The configuration. </param>
        /// <param name="objectCache">   The output. </param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;
            var elevConfig = (ElevatorConfiguration)configuration;

            // Unused payloads are skipped before anything is created, so an empty slot never
            // produces an elevator.
            if (!CommonUtilities.IsUsed(elevConfig.GetBinaryData())) return;

            // Check if there's already an elevator object with same Id.
            // If so, this elevator object should be used, else a new one will be created.
            var elevator = objectCache.GetAlveVik(elevConfig.Id, OpenAlveVikType.Elevator) as Elevator;
            if (elevator == null)
            {
                // Create new object and add to the local cache.
                elevator = new Elevator();
                elevator.IsTranslatedObject = true;
                elevator.LogicalId = elevConfig.Id;
                objectCache.StoreAlveVik(elevator);
            }

            // Set again here because an elevator already in the cache may not yet be marked as
            // translated.
            elevator.IsTranslatedObject = true;
            // The parent is the controller addressed by the cache's remote address; if that lookup
            // is not a Controller this throws.
            elevator.ParentId = controller.LogicalId;
            elevator.DisableHighLevelInterfaceOperation = elevConfig.DisableHighLevelInterfaceOperation;
            elevator.ReportSecureFloorsOnly = elevConfig.ReportSecureFloorsOnly;
            elevator.DisableFloorChosenReporting = elevConfig.DisableFloorChosenStatusMessages;
            elevator.DisableElevatorFloorReporting = elevConfig.DisableElevatorFloorReporting;
            elevator.Areas = elevConfig.Area.ToString(CultureInfo.InvariantCulture);
            // A row is appended on every call, so translating the same elevator twice adds the
            // area twice to this table.
            elevator.AlveVikAreaInfo.Rows.Add(elevConfig.Area, OpenAlveVikType.Area);
            elevator.TimeZone = elevConfig.TimeZone;
            elevator.FloorMonitorAddress = elevConfig.FloorMonitorAddress;
            // Address 0 means no floor monitor is configured, so no device is looked up or
            // created.
            if (elevConfig.FloorMonitorAddress > 0)
            {
                setupFloorMonitoringDevice(elevConfig.FloorMonitorAddress, objectCache);
            }

            // The out value from each setup call is not needed here; one variable absorbs them
            // all.
            int id;
            // Each of the eight floor banks has its own controller device; a bank with address 0
            // is left without a device. Devices are matched by address, so two banks sharing an
            // address reuse one device and the later bank's level wins.
            if (elevConfig.ControllerDeviceAddressFloor1To16 > 0)
            {
                setupDevice(elevConfig.Id, elevConfig.ControllerDeviceAddressFloor1To16, ElevatorLevelServiceType.Floor1To16, objectCache, out id);
            }

            if (elevConfig.ControllerDeviceAddressFloor17To32 > 0)
            {
                setupDevice(elevConfig.Id, elevConfig.ControllerDeviceAddressFloor17To32, ElevatorLevelServiceType.Floor17To32, objectCache, out id);
            }

            if (elevConfig.ControllerDeviceAddressFloor33To48 > 0)
            {
                setupDevice(elevConfig.Id, elevConfig.ControllerDeviceAddressFloor33To48, ElevatorLevelServiceType.Floor33To48, objectCache, out id);
            }

            if (elevConfig.ControllerDeviceAddressFloor49To64 > 0)
            {
                setupDevice(elevConfig.Id, elevConfig.ControllerDeviceAddressFloor49To64, ElevatorLevelServiceType.Floor49To64, objectCache, out id);
            }

            if (elevConfig.ControllerDeviceAddressFloor65To80 > 0)
            {
                setupDevice(elevConfig.Id, elevConfig.ControllerDeviceAddressFloor65To80, ElevatorLevelServiceType.Floor65To80, objectCache, out id);
            }

            if (elevConfig.ControllerDeviceAddressFloor81To96 > 0)
            {
                setupDevice(elevConfig.Id, elevConfig.ControllerDeviceAddressFloor81To96, ElevatorLevelServiceType.Floor81To96, objectCache, out id);
            }

            if (elevConfig.ControllerDeviceAddressFloor97To112 > 0)
            {
                setupDevice(elevConfig.Id, elevConfig.ControllerDeviceAddressFloor97To112, ElevatorLevelServiceType.Floor97To112, objectCache, out id);
            }

            if (elevConfig.ControllerDeviceAddressFloor113To128 > 0)
            {
                setupDevice(elevConfig.Id, elevConfig.ControllerDeviceAddressFloor113To128, ElevatorLevelServiceType.Floor113To128, objectCache, out id);
            }

            // The floor map is rendered over 128 floors, matching the eight banks of 16.
            elevator.ElevatorLevels = CommonUtilities.ConvertToStringFormat(elevConfig.Floors, 128);
            // FloorAccessTime is in seconds.
            elevator.LevelAccessTime = new TimeSpan(0, 0, elevConfig.FloorAccessTime);
        }

        /// <summary>
        /// Converts to 105x.
        /// </summary>
        /// <param name="configuration"> The openpacom configuration. </param>
        /// <returns> 105x configuration. </returns>
        /// <exception cref="ArgumentNullException"> configuration </exception>
        /// <exception cref="SolroviaException"> configurationReader is null </exception>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var elevator = configuration as Elevator;

            // Any non-elevator object is reported as a null argument.
            if (elevator == null) throw new ArgumentNullException("configuration");
            if (configurationReader == null) throw new SolroviaException("configurationReader is null");

            // Site number, reader list and schedule list are read once and reused for every later
            // call on this instance, so the translator must not be shared across sites.
            if (currentSiteNumber == 0)
            {
                var site = (Site)configurationReader.ReadConfigurationData(elevator.SiteId);
                currentSiteNumber = site.SiteNumber;
            }

            if (listOfReadersCached == null) listOfReadersCached = CommonUtilities.ListOfReaders(configurationReader, currentSiteNumber);

            if (timeSchedulesCached == null) timeSchedulesCached = CommonUtilities.TimeSchedulesUsedByReaders(currentSiteNumber, configurationReader, listOfReadersCached);

            var elevConfig = new ElevatorConfiguration(elevator.LogicalId);

            elevConfig.DisableHighLevelInterfaceOperation = elevator.DisableHighLevelInterfaceOperation;
            elevConfig.ReportSecureFloorsOnly = elevator.ReportSecureFloorsOnly;
            elevConfig.DisableFloorChosenStatusMessages = elevator.DisableFloorChosenReporting;
            elevConfig.DisableElevatorFloorReporting = elevator.DisableElevatorFloorReporting;
            // Areas must hold a single integer; a comma-separated list throws a FormatException.
            elevConfig.Area = Convert.ToInt32(elevator.Areas, CultureInfo.InvariantCulture);
            // TimeZone on the controller is a 1-based position in the cached schedule list; a
            // schedule not in the list gives IndexOf -1, so 0 is written.
            elevConfig.TimeZone = timeSchedulesCached.IndexOf(elevator.TimeZone) + 1;

            // Only 1064 and 1065 floor monitor hardware yields an address; any other type leaves
            // the address at its default.
            if (elevator.FloorMonitorAddress > 0)
            {
                var floorMonitorDevice = (Device)configurationReader.ReadConfigurationData(elevator.FloorMonitorAddress);
                switch (floorMonitorDevice.HardwareType)
                {
                    case HardwareType.Solrovia1064Efm:
                        var hardware1064 = floorMonitorDevice.DeviceHardware as DeviceSolrovia1064Efm;
                        if (hardware1064 != null) elevConfig.FloorMonitorAddress = hardware1064.Address;
                        break;
                    case HardwareType.Solrovia1065Efm:
                        var hardware1065 = floorMonitorDevice.DeviceHardware as DeviceSolrovia1065Efm;
                        if (hardware1065 != null) elevConfig.FloorMonitorAddress = hardware1065.Address;
                        break;
                }
            }

            var devices = configurationReader.GetDeviceElevatorLevelsOfOneSite(elevator.SiteId, elevator.Id);
            foreach (DataRow row in devices.Rows)
            {
                // Each row names a device id and its floor bank by the enum member name; an
                // unknown name throws from Enum.Parse, and every device here must carry elevator
                // controller hardware or the cast throws.
                var device = (Device)configurationReader.ReadConfigurationData((long)row["Id"]);
                var hardware = (DeviceSolrovia1065EC)device.DeviceHardware;
                switch ((ElevatorLevelServiceType)Enum.Parse(typeof(ElevatorLevelServiceType), (string)row["ElevatorLevel"]))
                {
                    case ElevatorLevelServiceType.Floor1To16:
                        elevConfig.ControllerDeviceAddressFloor1To16 = hardware.Address;
                        break;
                    case ElevatorLevelServiceType.Floor17To32:
                        elevConfig.ControllerDeviceAddressFloor17To32 = hardware.Address;
                        break;
                    case ElevatorLevelServiceType.Floor33To48:
                        elevConfig.ControllerDeviceAddressFloor33To48 = hardware.Address;
                        break;
                    case ElevatorLevelServiceType.Floor49To64:
                        elevConfig.ControllerDeviceAddressFloor49To64 = hardware.Address;
                        break;
                    case ElevatorLevelServiceType.Floor65To80:
                        elevConfig.ControllerDeviceAddressFloor65To80 = hardware.Address;
                        break;
                    case ElevatorLevelServiceType.Floor81To96:
                        elevConfig.ControllerDeviceAddressFloor81To96 = hardware.Address;
                        break;
                    case ElevatorLevelServiceType.Floor97To112:
                        elevConfig.ControllerDeviceAddressFloor97To112 = hardware.Address;
                        break;
                    case ElevatorLevelServiceType.Floor113To128:
                        elevConfig.ControllerDeviceAddressFloor113To128 = hardware.Address;
                        break;
                }
            }

            // Null or empty levels leave every floor bit clear.
            if (!String.IsNullOrEmpty(elevator.ElevatorLevels))
            {
                string[] floors = elevator.ElevatorLevels.Split(',');
                var floorMap = new System.Collections.BitArray(128);
                // Each entry is a 1-based floor number; bit index is floor minus one, so "1,5"
                // sets bits 0 and 4. A value outside 1 to 128 throws from BitArray.Set.
                foreach (string floor in floors) floorMap.Set(Convert.ToInt32(floor, CultureInfo.InvariantCulture) - 1, true);
                elevConfig.SetFloors(floorMap);
            }

            // Fractional seconds are truncated, the reverse of the seconds-based TimeSpan built on
            // the way in.
            elevConfig.FloorAccessTime = (int)elevator.LevelAccessTime.TotalSeconds;
            var result = new List<ObjectBase>();
            result.Add(elevConfig);
            // Always exactly one record per elevator.
            return result.AsReadOnly();

        }
        #endregion

        /// <summary>
        /// Obtains a device from the cache.
        /// If no device is found the next logical id is provided to the caller, which can be used to create a new device.
        /// </summary>
        /// <param name="address">The elevator controller address.</param>
        /// <param name="objectCache">The object cache.</param>
        /// <param name="nextLogicalId">The next logical identifier - used for creating a new device.</param>
        /// <returns>Returns the Device in the cache, or returns null if the device does not exist as an open solrovia object and nextLogicalId is the next logical ID that can be used for a new device.</returns>
        private static Device getDeviceFromCache(int address, IObjectCache objectCache, out int nextLogicalId)
        {
            Device device = null;
            // Logical ids start at 1 when the cache holds no devices.
            nextLogicalId = 1;

            var lookup = objectCache.GetAlveVikLookup(OpenAlveVikType.Device);
            foreach (var kvp in lookup)
            {
                var foundDevice = kvp.Value as Device;
                if (foundDevice == null)
                {
                    continue;
                }

                // The next logical id is tracked over every device seen before the match is found,
                // so it is only guaranteed to exceed all ids when no match exists, which is the
                // only case where the caller uses it.
                if (foundDevice.LogicalId >= nextLogicalId)
                {
                    nextLogicalId = foundDevice.LogicalId + 1;
                }

                // Only elevator controller hardware is matched by address; other device types
                // still contribute to the next logical id above.
                if (foundDevice.HardwareType != HardwareType.Solrovia1065EC)
                {
                    continue;
                }

                var deviceHardware = (DeviceSolrovia1065EC)foundDevice.DeviceHardware;
                if (deviceHardware.Address == address)
                {
                    device = foundDevice;
                    break;
                }
            }

            return device;
        }

        /// <summary>
        /// Creates the elevator controller device.
        /// </summary>
        /// <param name="elevatorId">The elevator object identifier.</param>
        /// <param name="address">The elevator controller address.</param>
        /// <returns>A device with the applicable device hardware.</returns>
        private static Device createDevice(long elevatorId, int address)
        {
            var device = new Device();
            device.HardwareType = HardwareType.Solrovia1065EC;
            var devHw = (DeviceSolrovia1065EC)device.DeviceHardware;
            devHw.ElevatorId = elevatorId;
            devHw.Address = address;
            return device;
        }

        /// <summary>
        /// Setups the device if it exists in the cache, or creates it..
        /// </summary>
        /// <param name="elevatorId">The elevator object identifier.</param>
        /// <param name="controllerAdddress">The controller adddress.</param>
        /// <param name="level">The level.</param>
        /// <param name="objectCache">The object cache.</param>
        /// <param name="nextLogicalId">The next logical identifier.</param>
        private static void setupDevice(long elevatorId, int controllerAdddress, ElevatorLevelServiceType level, IObjectCache objectCache, out int nextLogicalId)
        {
            // Lookup is by address alone, so an existing controller device at this address is
            // reassigned to this elevator and bank.
            Device device = getDeviceFromCache(controllerAdddress, objectCache, out nextLogicalId);
            if (device == null)
            {
                device = createDevice(elevatorId, controllerAdddress);
                device.IsTranslatedObject = true;
                // A new device takes one more than the highest logical id seen, so it does not
                // collide with devices already cached.
                device.LogicalId = nextLogicalId;
                objectCache.StoreAlveVik(device);
            }

            device.IsTranslatedObject = true;
            var hardware = (DeviceSolrovia1065EC)device.DeviceHardware;
            // Written again for devices found in the cache so they are moved to this elevator even
            // if created for another.
            hardware.ElevatorId = elevatorId;
            hardware.ElevatorLevelService = level;
        }

        /// <summary>
        /// Obtains a floor monitoring device from the cache, if exists.
        /// A floor monitoring device may either be a Solrovia1064Efm, or a Solrovia1065Efm device.
        /// </summary>
        /// <param name="address">The encoded floor monitoring device hardware address.</param>
        /// <param name="objectCache">The object cache.</param>
        /// <param name="nextLogicalId">The next logical identifier to use if a new device needs to be created.</param>
        /// <returns>The appropriate device, or null of the device does not exist in the cache.</returns>
        private static Device getFloorMonitoringDeviceFromCache(int address, IObjectCache objectCache, out int nextLogicalId)
        {
            Device result = null;
            nextLogicalId = 1;

            // Only objects whose exact runtime type is Device are considered; subclasses of Device
            // are skipped both for matching and for the next logical id.
            foreach (var device in objectCache.GetAlveVikLookup(OpenAlveVikType.Device).Values.Where(d => d.GetType() == typeof(Device)).Cast<Device>())
            {
                if (device.LogicalId >= nextLogicalId)
                {
                    nextLogicalId = device.LogicalId + 1;
                }

                // A floor monitor may be either 1064 or 1065 hardware; both are matched by
                // address, and other hardware types never match.
                switch (device.HardwareType)
                {
                    case HardwareType.Solrovia1064Efm:
                        var device1064 = (DeviceSolrovia1064Efm)device.DeviceHardware;
                        if (device1064.Address == address)
                            result = device;
                        break;
                    case HardwareType.Solrovia1065Efm:
                        var device1065 = (DeviceSolrovia1065Efm)device.DeviceHardware;
                        if (device1065.Address == address)
                            result = device;
                        break;
                }

                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the floor monitoring device.
        /// </summary>
        /// <param name="address">The hardware address.</param>
        /// <returns>The device with hardware populated.</returns>
        private static Device createFloorMonitoringDevice(int address)
        {
            var device = new Device();
            // Newly created floor monitors are always 1065 hardware; existing 1064 devices are
            // only ever found, never created.
            device.HardwareType = HardwareType.Solrovia1065Efm;
            var devHw1065 = (DeviceSolrovia1065Efm)device.DeviceHardware;
            devHw1065.Address = address;

            return device;
        }

        /// <summary>
        /// Setups the floor monitoring device if it already exists, or else instantiate the new device.
        /// </summary>
        /// <param name="address">The hardware device address.</param>
        /// <param name="objectCache">The object cache.</param>
        private static void setupFloorMonitoringDevice(int address, IObjectCache objectCache)
        {
            int nextLogicalId;
            var device = getFloorMonitoringDeviceFromCache(address, objectCache, out nextLogicalId);
            if (device == null)
            {
                device = createFloorMonitoringDevice(address);
                device.LogicalId = nextLogicalId;
                objectCache.StoreAlveVik(device);
            }

            // Marked for both found and new devices; unlike controller devices, nothing else on a
            // found monitor is updated.
            device.IsTranslatedObject = true;
        }
    }
}
