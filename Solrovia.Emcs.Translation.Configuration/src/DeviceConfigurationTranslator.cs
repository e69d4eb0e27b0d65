/*
 * Converts device configuration between management-server objects and the panel's binary
 * DeviceConfiguration blocks, in both directions. Outbound, ToPelnoZo gathers a device's points of
 * each kind through the configuration reader and sorts them by physical id. addDevicesToList then
 * cuts each run of consecutive addresses and logical ids into one block built by
 * createSingleDeviceBlock, and a vault adds one settings block of its own. Inbound, ToOpenSolrovia
 * routes each block by device type to setVaults, setKeypads or setDevices, which find or create
 * the owner with FindDevice or CreateDevice and then reconcile its points in the object cache.
 * Per-port point counters for third-party serial devices are kept in caches and advanced by every
 * translated block, so their values depend on what was translated earlier.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using DevicePointType = Solrovia.Emcs.Translation.Zendenex.Configuration.DevicePointType;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Translates device configuration in both directions: ToPelnoZo splits a management-server
    /// device into the panel's binary device blocks, and ToOpenSolrovia rebuilds devices, keypads,
    /// vaults and their points in the object cache from one received block.
    /// </summary>
    public sealed class DeviceConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Supplies the site, controller and point data for the outbound path, and its Cache holds
        /// the per-port counters that addDevicesToList advances for third-party serial devices.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;
        /// <summary>
        /// Passed unchanged into the constructor of every block this instance builds; no other
        /// logic in the translator reads it.
        /// </summary>
        private readonly bool enhancedMode;

        /// <summary>
        /// Reserved port numbers for third-party devices that have no real port object behind them.
        /// getPortNumber writes them into outbound blocks, and FindDevice and CreateDevice
        /// recognise them inbound, so all three must agree on the values.
        /// </summary>
        private const int BACnetInternalPort = 14;
        private const int HostInternalPort = 15;

        /// <summary>
        /// Nothing is validated here; the reader is used on every ToPelnoZo call and by
        /// getPortNumber.
        /// </summary>
        public DeviceConfigurationTranslator(IConfigurationDataReader configurationReader, bool enhancedMode)
        {
            this.configurationReader = configurationReader;
            this.enhancedMode = enhancedMode;
        }

        /// <summary>
        /// Handles exactly one received block per call. A device whose points span several blocks
        /// is rebuilt by repeated calls, and FindDevice locates the same object again each time so
        /// that the points accumulate on it. A configuration that is not a DeviceConfiguration
        /// makes the cast below throw InvalidCastException.
        /// </summary>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var binaryBlock = (DeviceConfiguration)configuration;

            switch (binaryBlock.DeviceType)
            {
                // Vault blocks carry vault settings rather than a point range, so they bypass
                // device lookup entirely.
                case ZendenexDeviceType.VaultDevice:
                    setVaults(binaryBlock, objectCache);
                    break;
                case ZendenexDeviceType.DigitalKeypad:
                case ZendenexDeviceType.KeypadIO:
                    setKeypads(binaryBlock, objectCache);
                    break;
                // Every other panel device type, including any type with no case in FindDevice,
                // ends up in setDevices.
                default:
                    setDevices(binaryBlock, objectCache);
                    break;
            }
        }

        /// <summary>
        /// Builds the block list for one device in a fixed order: inputs, analogue inputs, outputs,
        /// cameras, counters, and finally the vault block. Every point kind is fetched for the
        /// whole site on each call and filtered down to this device, and a null address collection
        /// for a kind simply skips that kind. The result is wrapped read-only.
        /// </summary>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var configurationList = new List<ObjectBase>();

            // Only the input section depends on the controller's memory mode, which is why the
            // site and controller are read inside this branch alone.
            var remoteAddressIds = configurationReader.GetItemAddresses(OpenAlveVikType.Input);

            if (remoteAddressIds != null)
            {
                var blockAllocation = true;
                // The controller is taken from the first row of the site's controller table. An
                // empty table makes Rows[0] throw, and a non-long Id column makes the unboxing
                // cast throw.
                var site = (Site)(configurationReader.ReadConfigurationData(configuration.SiteId));
                DataTable controller =
                    configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber,
                                                                                  OpenAlveVikType.Controller);
                var controllerHardware =
                    (Controller)(configurationReader.ReadConfigurationData(
                        (long)controller.Rows[0]["Id"]));

                // With enhanced input memory on the controller and eligible hardware, no input
                // blocks are produced at all. The other point kinds below are unaffected and still
                // get blocks.
                if (controllerHardware.UseInputEnhancedMemoryManagement && DeviceAllowedToUseInputEnhancedMemory(configuration))
                {
                    blockAllocation = false;
                }

                if (blockAllocation)
                {
                    // Inputs are tied to their owner through the ParentId column; the inbound
                    // createInputs writes the same field, so both directions agree.
                    var devicePointList = getSortedListOfDevicePoints(configuration, remoteAddressIds, "ParentId");

                    if (devicePointList != null)
                        addDevicesToList(configurationList, devicePointList, configuration);
                }
            }

            // Analogue inputs, outputs and cameras follow the same pattern as inputs, matched on
            // ParentId, but without the enhanced-memory check.
            var inputAddressIds = configurationReader.GetItemAddresses(OpenAlveVikType.AnalogueInput);

            if (inputAddressIds != null)
            {
                var analoguePointList = getSortedListOfDevicePoints(configuration, inputAddressIds, "ParentId");

                if (analoguePointList != null)
                    addDevicesToList(configurationList, analoguePointList, configuration);
            }

            var outputAddressIds = configurationReader.GetItemAddresses(OpenAlveVikType.Output);

            if (outputAddressIds != null)
            {
                var outputPointList = getSortedListOfDevicePoints(configuration, outputAddressIds, "ParentId");

                if (outputPointList != null)
                    addDevicesToList(configurationList, outputPointList, configuration);
            }

            var cameraAddressIds = configurationReader.GetItemAddresses(OpenAlveVikType.Camera);

            if (cameraAddressIds != null)
            {
                var cameraPointList = getSortedListOfDevicePoints(configuration, cameraAddressIds, "ParentId");

                if (cameraPointList != null)
                    addDevicesToList(configurationList, cameraPointList, configuration);
            }

            // Counters are fetched like the other kinds but matched on a different owner column.
            var counterAddressIds = configurationReader.GetItemAddresses(OpenAlveVikType.Counter);

            if (counterAddressIds != null)
            {
                // Counters record their owner in DeviceId rather than ParentId;
                // createPulseCounters sets DeviceId inbound, so this column name must stay in step
                // with it.
                var counterPointList = getSortedListOfDevicePoints(configuration, counterAddressIds, "DeviceId");

                if (counterPointList != null)
                    addDevicesToList(configurationList, counterPointList, configuration);
            }

            // The type test is exact, so only an object whose runtime type is Vault gets the
            // settings block, and it is added after any point blocks.
            if (configuration.GetType() == typeof(Vault))
            {
                DeviceConfiguration binaryBlock = createSingleDeviceBlock((Vault)configuration, enhancedMode);
                configurationList.Add(binaryBlock);
            }

            return new ReadOnlyCollection<ObjectBase>(configurationList);
        }

        /// <summary>
        /// Wraps a keypad in a Device so the block-building code, which works only on Device, can
        /// handle keypad points. Hardware type, logical id and parent id are copied, and the
        /// hardware details object is assigned rather than copied, so both objects refer to the
        /// same details.
        /// </summary>
        public static Device ConvertKeypadToDevice(Keypad keypad)
        {
            var device = new Device(keypad.HardwareType, keypad.LogicalId, keypad.ParentId);
            device.DeviceHardware = keypad.DeviceHardware;
            return device;
        }

        /// <summary>
        /// Same wrapping as for keypads, used by addDevicesToList only after it has checked that
        /// the door controller has hardware details and a known hardware type.
        /// </summary>
        public static Device ConvertDoorControllerToDevice(DoorController doorController)
        {
            var device = new Device(doorController.HardwareType, doorController.LogicalId, doorController.ParentId);
            device.DeviceHardware = doorController.DeviceHardware;
            return device;
        }

        /// <summary>
        /// Filters the site's points down to those owned by this device and orders them by physical
        /// id. The owner is read through the given column name and compared with the device's
        /// database Id, not its LogicalId. Example: points with owner 7 and physical ids 3, 1 and 2
        /// give keys 1, 2 and 3 for device Id 7, in ascending order, which is what the run
        /// detection in addDevicesToList depends on.
        /// </summary>
        private SortedList<int, LogicalAddress> getSortedListOfDevicePoints(AlveVik device,
                                                                            ICollection<LogicalAddress>
                                                                                sitePointList, string deviceIdentifier)
        {
            var devicePointList = new SortedList<int, LogicalAddress>();

            foreach (LogicalAddress solroviaPoint in sitePointList)
            {
                object data = configurationReader.ReadBasicData(solroviaPoint, deviceIdentifier);
                // The type test is exact, so an owner value boxed as anything other than long,
                // including int, is skipped silently instead of being converted.
                if (data == null || data.GetType() != typeof(long))
                    continue;
                var deviceId = (long)data;
                if (deviceId != device.Id)
                    continue;
                data = configurationReader.ReadBasicData(solroviaPoint, "PhysicalId");
                // Points whose physical id is missing or is not a boxed int are dropped and
                // produce no block.
                if (data == null || data.GetType() != typeof(int))
                    continue;
                var key = (int)data;
                // When two points share a physical id, the first one met is kept and the later
                // ones get no block.
                if (!devicePointList.ContainsKey(key))
                    devicePointList.Add(key, solroviaPoint);
            }

            return devicePointList;
        }

        /// <summary>
        /// Groups sorted points into blocks of consecutive chassis addresses and consecutive
        /// logical ids, one block per run. Example: physical ids 1, 2, 3, 5 with logical ids 10,
        /// 11, 12, 13 give a block for logical 10 with 3 points starting at address 1, and a block
        /// for logical 13 with 1 point at address 5.
        /// </summary>
        private void addDevicesToList(ICollection<ObjectBase> configurationList,
            SortedList<int, LogicalAddress> devicePointList, AlveVik configuration)
        {
            var lastAddress = -1;
            var lastLogicalId = -1;
            var consecutivePoints = 0;
            var deviceStartAddress = 0;
            var logicalId = 0;
            // Keypads and usable door controllers are wrapped as Device objects. Any other
            // configuration type returns without adding blocks.
            var device = configuration as Device;

            if (device == null)
            {
                if (configuration.GetType() == typeof(Keypad))
                {
                    device = ConvertKeypadToDevice((Keypad)configuration);
                }
                else
                {
                    if (configuration.GetType() == typeof(DoorController))
                    {
                        var dc = (DoorController)configuration;
                        // A door controller with no hardware details or an Unknown hardware type
                        // contributes no point blocks.
                        if (dc.DeviceHardware != null && dc.HardwareType != HardwareType.Unknown)
                            device = ConvertDoorControllerToDevice(dc);
                        else
                            return;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            // Stays 0 for hardware other than third-party serial devices, and the counters below
            // are only touched for that hardware.
            long portUsed = 0;

            // Third-party serial devices are renumbered from 1 upward on their controller port
            // instead of using physical ids. Each counter is created at 0 only if it is missing,
            // so numbering continues across calls and across devices on the same port. Example:
            // after three inputs on port 3 have been numbered 1 to 3, the next device on port 3
            // starts its inputs at 4.
            if (device != null && device.HardwareType == HardwareType.SolroviaMPC)
            {
                var solroviaMpc = device.DeviceHardware as DeviceThirdParty;
                if (solroviaMpc != null)
                {
                    portUsed = solroviaMpc.ControllerPortUsed;
                    if (!configurationReader.Cache.DeviceInputCounter.ContainsKey(portUsed))
                        configurationReader.Cache.DeviceInputCounter.Add(solroviaMpc.ControllerPortUsed, 0);
                    if (!configurationReader.Cache.DeviceOutputCounter.ContainsKey(portUsed))
                        configurationReader.Cache.DeviceOutputCounter.Add(solroviaMpc.ControllerPortUsed, 0);
                    if (!configurationReader.Cache.DeviceCameraCounter.ContainsKey(portUsed))
                        configurationReader.Cache.DeviceCameraCounter.Add(solroviaMpc.ControllerPortUsed, 0);
                    if (!configurationReader.Cache.DevicePulseCounter.ContainsKey(portUsed))
                        configurationReader.Cache.DevicePulseCounter.Add(solroviaMpc.ControllerPortUsed, 0);
                }
            }

            var newChassisAddress = 0;
            var pointType = OpenAlveVikType.Unknown;

            foreach (LogicalAddress point in devicePointList.Values)
            {
                // Finds the point's position in the sorted list so that its key, the physical id,
                // can be read by index. This is a linear search for each point.
                var originalAddress = devicePointList.IndexOfValue(point);

                // The unboxing cast throws if the LogicalId value is missing or is not a boxed
                // int; the point filter does not check this column.
                var originalLogicalAddress = (int)(configurationReader.ReadBasicData(point, "LogicalId"));

                // Each list holds a single kind of point, so the type of the last point seen is
                // also correct for the final block flushed after the loop.
                pointType = point.ObjectType;

                if (device.HardwareType == HardwareType.SolroviaMPC)
                {
                    if (pointType == OpenAlveVikType.Input)
                    {
                        configurationReader.Cache.DeviceInputCounter[portUsed]++;
                        newChassisAddress = configurationReader.Cache.DeviceInputCounter[portUsed];
                    }
                    else if (pointType == OpenAlveVikType.Output)
                    {
                        configurationReader.Cache.DeviceOutputCounter[portUsed]++;
                        newChassisAddress = configurationReader.Cache.DeviceOutputCounter[portUsed];
                    }
                    else if (pointType == OpenAlveVikType.Camera)
                    {
                        configurationReader.Cache.DeviceCameraCounter[portUsed]++;
                        newChassisAddress = configurationReader.Cache.DeviceCameraCounter[portUsed];
                    }
                    else if (pointType == OpenAlveVikType.Counter)
                    {
                        configurationReader.Cache.DevicePulseCounter[portUsed]++;
                        newChassisAddress = configurationReader.Cache.DevicePulseCounter[portUsed];
                    }
                }
                else
                {
                    // For hardware other than third-party serial devices, the physical id itself
                    // is the chassis address.
                    newChassisAddress = devicePointList.Keys[originalAddress];
                }

                // A new run starts whenever either the chassis address or the logical id fails to
                // follow on from the previous point. Example: addresses 1 and 2 with logical ids
                // 10 and 20 give two one-point blocks. On the first point the -1 sentinels force a
                // new run, except when both values are 0, where the 0 defaults already describe
                // that run correctly.
                if (newChassisAddress != lastAddress + 1 || originalLogicalAddress != lastLogicalId + 1)
                {
                    // A lastAddress of -1 means no run is open yet, so there is nothing to emit
                    // for the very first point.
                    if (lastAddress != -1)
                    {
                        var binaryBlock = createSingleDeviceBlock(pointType, logicalId, consecutivePoints,
                                                                  deviceStartAddress, device);
                        configurationList.Add(binaryBlock);
                    }

                    deviceStartAddress = newChassisAddress;
                    logicalId = originalLogicalAddress;
                    // The count is reset to 0 and raised to 1 by the increment below, so a new run
                    // starts with this point already counted.
                    consecutivePoints = 0;
                }

                consecutivePoints++;
                lastLogicalId = originalLogicalAddress;
                lastAddress = newChassisAddress;
            }

            // Emits the last open run. An empty point list leaves lastAddress at -1 and adds
            // nothing.
            if (lastAddress != -1)
            {
                var binaryBlock = createSingleDeviceBlock(pointType, logicalId, consecutivePoints, deviceStartAddress,
                                                          device);
                configurationList.Add(binaryBlock);
            }
        }

        /// <summary>
        /// Builds one point-range block. The panel device type comes from the hardware type and
        /// point kind, and the address comes from either the port number or the hardware details.
        /// The block's start point is the run's first logical id.
        /// </summary>
        private DeviceConfiguration createSingleDeviceBlock(OpenAlveVikType objectType, int startPoint,
                                                            int consecutivePoints,
                                                            int deviceStartAddress, Device device)
        {
            var binaryBlock = new DeviceConfiguration(startPoint, new byte[5], enhancedMode);

            binaryBlock.DeviceType = GetLegacyDeviceType(device.HardwareType, objectType);

            // Third-party serial devices are addressed by controller port number; all other
            // hardware goes through GetLegacyPhysicalAddress.
            if (device.HardwareType == HardwareType.SolroviaMPC)
            {
                binaryBlock.PhysicalAddress = getPortNumber(device);
            }
            else
            {
                binaryBlock.PhysicalAddress = GetLegacyPhysicalAddress(device, configurationReader);
            }

            binaryBlock.PointType = getLegacyPointType(device.HardwareType, objectType);
            binaryBlock.StartPoint = startPoint;
            binaryBlock.ConsecutivePoints = consecutivePoints;

            // For Inovonics the device start address carries the transmitter number instead of the
            // chassis address, because inbound FindDevice matches on it and CreateDevice stores it
            // back as TransmitterNumber. If the details are not Inovonics details, no start
            // address is set at all.
            if (device.HardwareType == HardwareType.SolroviaInovonic)
            {
                var deviceSolroviaInovonic = device.DeviceHardware as DeviceSolroviaInovonic;
                if (deviceSolroviaInovonic != null)
                    binaryBlock.DeviceStartAddress = deviceSolroviaInovonic.TransmitterNumber;
            }
            else
            {
                binaryBlock.DeviceStartAddress = deviceStartAddress;
            }

            return binaryBlock;
        }

        /// <summary>
        /// Builds the single settings block for a vault from its hardware address, physical id,
        /// timing values and area. No point data is involved.
        /// </summary>
        private static DeviceConfiguration createSingleDeviceBlock(Vault vault, bool enhancedMode)
        {
            var binaryBlock = new DeviceConfiguration(vault.LogicalId, new byte[5], enhancedMode);
            binaryBlock.DeviceType = ZendenexDeviceType.VaultDevice;
            binaryBlock.Solrovia1076VCDevicePhysicalAddress = vault.DeviceHardware.Address;
            binaryBlock.Solrovia1076VCLogicalVaultControllerNumber = vault.PhysicalId;
            binaryBlock.Solrovia1076VCWaitingTime = vault.WaitTimeBeforeOpeningVault;

            // Permanent access is encoded as a duration of 0, and setVaults decodes 0 as
            // permanent. As a result, a non-permanent vault with a configured duration of 0 comes
            // back as permanent.
            if (vault.PermanentAccess)
            {
                binaryBlock.Solrovia1076VCDurationTime = 0;
            }
            else
            {
                binaryBlock.Solrovia1076VCDurationTime = vault.VaultAccessDuration;
            }

            // Areas holds one area number as text. A non-numeric value makes Convert.ToInt32 throw
            // FormatException, and a null string converts to 0.
            binaryBlock.Solrovia1076VCAssociatedArea = Convert.ToInt32(vault.Areas, CultureInfo.InvariantCulture);

            return binaryBlock;
        }

        /// <summary>
        /// Maps management hardware to the panel device type. Hardware that is not listed,
        /// including Unknown, falls back to Solrovia1350NetworkPc. FindDevice and CreateDevice undo
        /// this mapping, so a change here must be made there as well.
        /// </summary>
        public static ZendenexDeviceType GetLegacyDeviceType(HardwareType hardwareType,
                                                              OpenAlveVikType objectType)
        {
            // Any hardware type without a case keeps this initial value, as Unknown does
            // explicitly.
            var deviceType = ZendenexDeviceType.Solrovia1350NetworkPc;

            switch (hardwareType)
            {
                case HardwareType.Unknown:
                    deviceType = ZendenexDeviceType.Solrovia1350NetworkPc;
                    break;
                // Two hardware families share each chassis type, so the reverse mapping needs the
                // controller type to decide which one to rebuild.
                case HardwareType.Solrovia1050O:
                case HardwareType.Solrovia8203O:
                    deviceType = ZendenexDeviceType.SolroviaMasterChassis;
                    break;
                case HardwareType.Solrovia1050I:
                case HardwareType.Solrovia8204I:
                    deviceType = ZendenexDeviceType.SolroviaInputExtensionChassis;
                    break;
                case HardwareType.Solrovia1061:
                    deviceType = ZendenexDeviceType.DigitalKeypad;
                    break;
                case HardwareType.Solrovia1062:
                    deviceType = ZendenexDeviceType.KeypadIO;
                    break;
                case HardwareType.Solrovia1064Cri:
                    deviceType = ZendenexDeviceType.DiCryptDescrambler;
                    break;
                case HardwareType.Solrovia1064IO:
                    deviceType = ZendenexDeviceType.DiCryptIndigoInterface;
                    break;
                case HardwareType.Solrovia1065:
                    deviceType = ZendenexDeviceType.KeypadAlarmInputOutput;
                    break;
                // Both biometric hardware types collapse to one panel type. Inbound, FindDevice
                // accepts either one, but CreateDevice always rebuilds a Solrovia1076Cri.
                case HardwareType.Solrovia1067:
                case HardwareType.Solrovia1076Cri:
                    deviceType = ZendenexDeviceType.BiometricInterfaceDegton;
                    break;
                case HardwareType.Solrovia1068:
                    deviceType = ZendenexDeviceType.SupervisoryInput;
                    break;
                case HardwareType.Solrovia1076VC:
                    deviceType = ZendenexDeviceType.VaultDevice;
                    break;
                case HardwareType.Solrovia1076IO:
                    deviceType = ZendenexDeviceType.SarCrypt8SupervisedInputInterface;
                    break;
                case HardwareType.Solrovia8100:
                    // A Solrovia8100 shows up as one of two chassis types depending on the point
                    // type. Inputs go to the input extension chassis and everything else goes to
                    // the master chassis.
                    if (objectType == OpenAlveVikType.Input)
                        deviceType = ZendenexDeviceType.SolroviaInputExtensionChassis;
                    else
                        deviceType = ZendenexDeviceType.SolroviaMasterChassis;
                    break;
                case HardwareType.SolroviaInovonic:
                    deviceType = ZendenexDeviceType.InovonicsPs;
                    break;
                // The port itself is not encoded in the device type; createSingleDeviceBlock
                // places the port number in the physical address instead.
                case HardwareType.SolroviaMPC:
                    deviceType = ZendenexDeviceType.Solrovia3rdPartySerialDevice;
                    break;
                case HardwareType.SolroviaIris:
                    deviceType = ZendenexDeviceType.IrisBiometricInterface;
                    break;
                case HardwareType.Solrovia8501:
                    deviceType = ZendenexDeviceType.SmartCardReaderModule;
                    break;
                case HardwareType.SolroviaSart:
                    deviceType = ZendenexDeviceType.ScramblerAccessRestControl;
                    break;
                case HardwareType.SolroviaOnSafe:
                    deviceType = ZendenexDeviceType.ClosedTVonSafe;
                    break;
                case HardwareType.SolroviaSpiderLock:
                    deviceType = ZendenexDeviceType.AlarmedLockAndKeySafeControl;
                    break;
                case HardwareType.Solrovia8601Cri:
                    deviceType = ZendenexDeviceType.CryptSmallDevice;
                    break;
            }

            return deviceType;
        }

        /// <summary>
        /// Chassis hardware fixes the point type regardless of the point kind; for example, a
        /// Solrovia1050O always yields UnsupervisedBinaryOutput. Other hardware derives the point
        /// type from the kind of point. setDevices dispatches on this value inbound, so each value
        /// produced here must have a matching case there.
        /// </summary>
        private static DevicePointType getLegacyPointType(HardwareType hardwareType,
                                                          OpenAlveVikType objectType)
        {
            var pointType = DevicePointType.SupervisedInput;

            switch (hardwareType)
            {
                case HardwareType.Solrovia1050O:
                case HardwareType.Solrovia8203O:
                    pointType = DevicePointType.UnsupervisedBinaryOutput;
                    break;
                case HardwareType.Solrovia1050I:
                case HardwareType.Solrovia8204I:
                    pointType = DevicePointType.SupervisedInput;
                    break;
                default:
                    // Cameras map to ClosedTVCyrrus, which inbound leads to createCameras. Inputs
                    // and any unlisted kind fall through to SupervisedInput.
                    if (objectType == OpenAlveVikType.Output)
                        pointType = DevicePointType.UnsupervisedBinaryOutput;
                    else if (objectType == OpenAlveVikType.AnalogueInput)
                        pointType = DevicePointType.AnalogueInput;
                    else if (objectType == OpenAlveVikType.Camera)
                        pointType = DevicePointType.ClosedTVCyrrus;
                    else if (objectType == OpenAlveVikType.Counter)
                        pointType = DevicePointType.PulseCounter;
                    else
                        pointType = DevicePointType.SupervisedInput;
                    break;
            }

            return pointType;
        }

        /// <summary>
        /// Reads the panel address from the hardware details that match the device's type, starting
        /// from 1. That default is kept when the details are missing, of another class, or the type
        /// has no case. Iris devices use the physical id of their port, and OnSafe and SpiderLock
        /// devices use the logical id of their Gpip, so FindDevice compares those numbers inbound.
        /// </summary>
        public static int GetLegacyPhysicalAddress(Device device, IConfigurationDataReader configurationReader)
        {
            var address = 1;

            switch (device.HardwareType)
            {
                case HardwareType.Solrovia1050O:
                    // Behind a Solrovia8100 RTU a chassis always answers at address 2. Behind an
                    // Xnet RTU the address comes from the 8203O or 8204I hardware details instead
                    // of the 1050 details.
                    if (device.RtuType == HardwareType.Solrovia8100)
                    {
                        address = 2;
                    }
                    else if (device.RtuType == HardwareType.SolroviaXnetGen2 ||
                             device.RtuType == HardwareType.SolroviaXnetGen1)
                    {
                        var xNetOutputDevice = device.DeviceHardware as DeviceSolrovia8203O;
                        if (xNetOutputDevice != null)
                            address = xNetOutputDevice.Address;
                    }
                    else
                    {
                        var outputDevice = device.DeviceHardware as DeviceSolrovia1050O;
                        if (outputDevice != null)
                            address = outputDevice.Address;
                    }
                    break;

                // Input chassis follow the same three-way split by RTU type as output chassis,
                // reading the 8204I details behind an Xnet RTU.
                case HardwareType.Solrovia1050I:
                    if (device.RtuType == HardwareType.Solrovia8100)
                    {
                        address = 2;
                    }
                    else if (device.RtuType == HardwareType.SolroviaXnetGen2 ||
                             device.RtuType == HardwareType.SolroviaXnetGen1)
                    {
                        var deviceSolrovia8204I = device.DeviceHardware as DeviceSolrovia8204I;
                        if (deviceSolrovia8204I != null)
                            address = deviceSolrovia8204I.Address;
                    }
                    else
                    {
                        var deviceSolrovia1050I = device.DeviceHardware as DeviceSolrovia1050I;
                        if (deviceSolrovia1050I != null)
                            address = deviceSolrovia1050I.Address;
                    }
                    break;

                case HardwareType.Solrovia1061:
                    var deviceSolrovia1061 = device.DeviceHardware as DeviceSolrovia1061;
                    if (deviceSolrovia1061 != null)
                        address = deviceSolrovia1061.Address;
                    break;

                case HardwareType.Solrovia1062:
                    var deviceSolrovia1062 = device.DeviceHardware as DeviceSolrovia1062;
                    if (deviceSolrovia1062 != null)
                        address = deviceSolrovia1062.Address;
                    break;

                case HardwareType.Solrovia1064Cri:
                    var deviceSolrovia1064Cri = device.DeviceHardware as DeviceSolrovia1064Cri;
                    if (deviceSolrovia1064Cri != null)
                        address = deviceSolrovia1064Cri.Address;
                    break;

                case HardwareType.Solrovia1064IO:
                    var deviceSolrovia1064IO = device.DeviceHardware as DeviceSolrovia1064IO;
                    if (deviceSolrovia1064IO != null)
                        address = deviceSolrovia1064IO.Address;
                    break;

                case HardwareType.Solrovia1065:
                    var deviceSolrovia1065 = device.DeviceHardware as DeviceSolrovia1065;
                    if (deviceSolrovia1065 != null)
                        address = deviceSolrovia1065.Address;
                    break;

                case HardwareType.Solrovia1067:
                    var deviceSolrovia1067 = device.DeviceHardware as DeviceSolrovia1067;
                    if (deviceSolrovia1067 != null)
                        address = deviceSolrovia1067.Address;
                    break;

                case HardwareType.Solrovia1068:
                    var deviceSolrovia1068 = device.DeviceHardware as DeviceSolrovia1068;
                    if (deviceSolrovia1068 != null)
                        address = deviceSolrovia1068.Address;
                    break;

                case HardwareType.Solrovia1076VC:
                    var deviceSolrovia1076VC = device.DeviceHardware as DeviceSolrovia1076VC;
                    if (deviceSolrovia1076VC != null)
                        address = deviceSolrovia1076VC.Address;
                    break;

                case HardwareType.Solrovia1076Cri:
                    var deviceSolrovia1076Cri = device.DeviceHardware as DeviceSolrovia1076Cri;
                    if (deviceSolrovia1076Cri != null)
                        address = deviceSolrovia1076Cri.Address;
                    break;

                case HardwareType.Solrovia1076IO:
                    var deviceSolrovia1076IO = device.DeviceHardware as DeviceSolrovia1076IO;
                    if (deviceSolrovia1076IO != null)
                        address = deviceSolrovia1076IO.Address;
                    break;

                // Keeps the default of 1, which inbound FindDevice and CreateDevice treat as the
                // built-in chassis of a Solrovia8100 controller.
                case HardwareType.Solrovia8100:
                    //Do nothing.
                    break;

                case HardwareType.SolroviaInovonic:
                    var deviceSolroviaInovonic = device.DeviceHardware as DeviceSolroviaInovonic;
                    if (deviceSolroviaInovonic != null)
                        address = deviceSolroviaInovonic.Address;
                    break;

                case HardwareType.Solrovia8204I:
                    var deviceSolrovia8204Imem = device.DeviceHardware as DeviceSolrovia8204I;
                    if (deviceSolrovia8204Imem != null)
                        address = deviceSolrovia8204Imem.Address;
                    break;

                case HardwareType.Solrovia8203O:
                    var deviceSolrovia8203M = device.DeviceHardware as DeviceSolrovia8203O;
                    if (deviceSolrovia8203M != null)
                        address = deviceSolrovia8203M.Address;
                    break;

                case HardwareType.Solrovia8501:
                    var deviceSolrovia8501 = device.DeviceHardware as DeviceSolrovia8501;
                    if (deviceSolrovia8501 != null)
                        address = deviceSolrovia8501.Address;
                    break;

                case HardwareType.SolroviaSart:
                    var deviceSolroviaSart = device.DeviceHardware as DeviceSolroviaSart;
                    if (deviceSolroviaSart != null)
                        address = deviceSolroviaSart.Address;
                    break;

                case HardwareType.SolroviaIris:
                    var deviceSolroviaIris = device.DeviceHardware as DeviceSolroviaIris;
                    if (deviceSolroviaIris != null)
                    {
                        // ControllerPortUsed is read as an object id here and resolved through the
                        // reader. A missing object or one that is not a SolroviaPort leaves the
                        // address at 1.
                        var deviceSolroviaIrisPort =
                            configurationReader.ReadConfigurationData(deviceSolroviaIris.ControllerPortUsed) as
                            SolroviaPort;
                        if (deviceSolroviaIrisPort != null)
                            address = deviceSolroviaIrisPort.PhysicalId;
                    }
                    break;

                case HardwareType.SolroviaOnSafe:
                    var deviceOnSafe = device.DeviceHardware as DeviceOnSafe;
                    if (deviceOnSafe != null)
                    {
                        // The stored Gpip reference is resolved to a Gpip object; its logical id
                        // becomes the address, which FindDevice's ClosedTVonSafe case compares
                        // against.
                        var deviceOnSafeGpipUsed = configurationReader.ReadConfigurationData(deviceOnSafe.GpipUsedByOnSafe) as Gpip;
                        if (deviceOnSafeGpipUsed != null)
                            address = deviceOnSafeGpipUsed.LogicalId;
                    }
                    break;

                case HardwareType.SolroviaSpiderLock:
                    var deviceSpiderLock = device.DeviceHardware as DeviceSpiderLock;
                    if (deviceSpiderLock != null)
                    {
                        var deviceSpiderLockGpip =
                            configurationReader.ReadConfigurationData(deviceSpiderLock.GpipUsedBySpiderLock) as Gpip;
                        if (deviceSpiderLockGpip != null)
                            address = deviceSpiderLockGpip.LogicalId;
                    }
                    break;

                case HardwareType.Solrovia8601Cri:
                    var deviceSolrovia8601Cri = device.DeviceHardware as DeviceSolrovia8601Cri;
                    if (deviceSolrovia8601Cri != null)
                        address = deviceSolrovia8601Cri.Address;
                    break;
            }

            return address;
        }

        /// <summary>
        /// Resolves the port number for a third-party device. Host devices get HostInternalPort
        /// without any port lookup. Missing details, a port id below 1, or an unresolved port give
        /// 0. A software-emulated pad on a BACnet port gets BACnetInternalPort, and everything else
        /// gets the port's physical id. The direct cast throws if the object read is not a
        /// SolroviaPort.
        /// </summary>
        private int getPortNumber(Device device)
        {
            var deviceSolroviaThirdParty = device.DeviceHardware as DeviceThirdParty;

            if (deviceSolroviaThirdParty == null)
                return 0;

            if (deviceSolroviaThirdParty.ThirdPartyDeviceType == ThirdPartyDeviceType.Host)
            {
                return HostInternalPort;
            }

            if (deviceSolroviaThirdParty.ControllerPortUsed < 1)
                return 0;

            var port = (SolroviaPort)(configurationReader.ReadConfigurationData(deviceSolroviaThirdParty.ControllerPortUsed));

            if (port == null)
                return 0;

            if (deviceSolroviaThirdParty.ThirdPartyDeviceType == ThirdPartyDeviceType.SoftwareEmulatedPad &&
                port.PortType == SolroviaPortType.BacNet)
                return BACnetInternalPort;

            return port.PhysicalId;
        }

        /// <summary>
        /// Decides which hardware may skip input block allocation under enhanced memory. Only
        /// Device, Keypad and DoorController carry a hardware type; any other object is treated as
        /// Unknown and is not eligible.
        /// </summary>
        public static bool DeviceAllowedToUseInputEnhancedMemory(AlveVik device)
        {
            var deviceIsEligibleEnhanced = false;
            var deviceHardwareType = HardwareType.Unknown;

            if (device is Device)
            {
                deviceHardwareType = ((Device)device).HardwareType;
            }
            else if (device is Keypad)
            {
                deviceHardwareType = ((Keypad)device).HardwareType;
            }
            else if (device is DoorController)
            {
                deviceHardwareType = ((DoorController)device).HardwareType;
            }

            switch (deviceHardwareType)
            {
                case HardwareType.Solrovia8100:
                case HardwareType.Solrovia1050I:
                case HardwareType.Solrovia1061:
                case HardwareType.Solrovia1062:
                case HardwareType.Solrovia1064Cri:
                case HardwareType.Solrovia1064IO:
                case HardwareType.Solrovia1065:
                case HardwareType.Solrovia1067:
                case HardwareType.Solrovia1068:
                case HardwareType.Solrovia1076Cri:
                case HardwareType.Solrovia1076IO:
                case HardwareType.Solrovia8204I:
                case HardwareType.Solrovia8501:
                case HardwareType.SolroviaSart:
                case HardwareType.Solrovia8601Cri:
                case HardwareType.Solrovia1067Enh:
                    deviceIsEligibleEnhanced = true;
                    break;
                // Output-only chassis, Xnet RTUs, vault controllers, Inovonics and third-party
                // devices are explicitly not eligible, with the same result as the default case.
                case HardwareType.SolroviaXnetGen2:
                case HardwareType.SolroviaXnetGen1:
                case HardwareType.Solrovia1050O:
                case HardwareType.Solrovia1076VC:
                case HardwareType.SolroviaInovonic:
                case HardwareType.SolroviaMPC:
                case HardwareType.Solrovia8203O:
                    break;
                case HardwareType.Unknown:
                default:
                    break;
            }
            return deviceIsEligibleEnhanced;
        }

        /// <summary>
        /// Scans the lookup for the first object whose hardware details match the block's device
        /// type and address, and stops at the first match. For third-party, Iris, OnSafe and
        /// SpiderLock devices a match also rewrites a stored object id into the panel number on the
        /// matched object. Only the chassis cases read controller, so callers may pass null for
        /// other types; startDeviceAddress matters only for Inovonics.
        /// </summary>
        public static AlveVik FindDevice(IDictionary<int, AlveVik> deviceLookup, ZendenexDeviceType type, int address,
            Controller controller, IObjectCache objectCache, int? startDeviceAddress)
        {
            AlveVik alveVik = null;

            foreach(AlveVik device in deviceLookup.Values)
            {
                HardwareType hwType;
                DeviceHardware basicHardware = getDeviceHardware(device, out hwType);

                switch(type)
                {
                    // The address is ignored, so the first object in lookup order whose hardware
                    // type resolves to Unknown is returned.
                    case ZendenexDeviceType.Solrovia1350NetworkPc:
                        if(hwType == HardwareType.Unknown)
                            alveVik = device;
                        break;

                    case ZendenexDeviceType.SolroviaMasterChassis:
                        // Address 1 on a Solrovia8100 controller refers to the built-in 1058
                        // chassis. Other addresses, and other controllers, are matched against the
                        // Xnet or 1050 chassis details, the same way CreateDevice splits them.
                        if(controller.HardwareType == HardwareType.Solrovia8100 && address == 1)
                        {
                            var inputDevice = basicHardware as DeviceSolrovia1058;
                            if(inputDevice != null)
                                if(inputDevice.Address == address)
                                    alveVik = device;
                        }
                        else if(controller.HardwareType == HardwareType.SolroviaXnetGen2 ||
                                controller.HardwareType == HardwareType.SolroviaXnetGen1)
                        {
                            // Behind an Xnet controller the master chassis is found through its
                            // 8203O details.
                            var xNetInputDevice = basicHardware as DeviceSolrovia8203O;
                            if(xNetInputDevice != null)
                                if(xNetInputDevice.Address == address)
                                    alveVik = device;
                        }
                        else
                        {
                            var outputDevice = basicHardware as DeviceSolrovia1050O;
                            if(outputDevice != null)
                                if(outputDevice.Address == address)
                                    alveVik = device;
                        }
                        break;

                    case ZendenexDeviceType.SolroviaInputExtensionChassis:
                        if(controller.HardwareType == HardwareType.Solrovia8100 && address == 1)
                        {
                            var inputDevice = basicHardware as DeviceSolrovia1058;
                            if(inputDevice != null)
                                if(inputDevice.Address == address)
                                    alveVik = device;
                        }
                        else if(controller.HardwareType == HardwareType.SolroviaXnetGen2 ||
                                controller.HardwareType == HardwareType.SolroviaXnetGen1)
                        {
                            // Behind an Xnet controller the input extension chassis is found
                            // through its 8204I details.
                            var xNetInputDevice = basicHardware as DeviceSolrovia8204I;
                            if(xNetInputDevice != null)
                                if(xNetInputDevice.Address == address)
                                    alveVik = device;
                        }
                        else
                        {
                            var inputDevice = basicHardware as DeviceSolrovia1050I;
                            if(inputDevice != null)
                                if(inputDevice.Address == address)
                                    alveVik = device;
                        }
                        break;

                    case ZendenexDeviceType.DigitalKeypad:
                        var deviceSolrovia1061 = basicHardware as DeviceSolrovia1061;
                        if(deviceSolrovia1061 != null)
                            if(deviceSolrovia1061.Address == address)
                                alveVik = device;
                        break;

                    case ZendenexDeviceType.KeypadIO:
                        var deviceSolrovia1062 = basicHardware as DeviceSolrovia1062;
                        if(deviceSolrovia1062 != null)
                            if(deviceSolrovia1062.Address == address)
                                alveVik = device;
                        break;

                    case ZendenexDeviceType.DiCryptDescrambler:
                        var deviceSolrovia1064Cri = basicHardware as DeviceSolrovia1064Cri;
                        if(deviceSolrovia1064Cri != null)
                            if(deviceSolrovia1064Cri.Address == address)
                                alveVik = device;
                        break;

                    case ZendenexDeviceType.DiCryptIndigoInterface:
                        var deviceSolrovia1064IO = basicHardware as DeviceSolrovia1064IO;
                        if(deviceSolrovia1064IO != null)
                            if(deviceSolrovia1064IO.Address == address)
                                alveVik = device;
                        break;

                    case ZendenexDeviceType.KeypadAlarmInputOutput:
                        var deviceSolrovia1065 = basicHardware as DeviceSolrovia1065;
                        if(deviceSolrovia1065 != null)
                            if(deviceSolrovia1065.Address == address)
                                alveVik = device;
                        break;

                    case ZendenexDeviceType.BiometricInterfaceDegton:
                        // Accepts either biometric hardware family, because GetLegacyDeviceType
                        // maps both to this panel type.
                        var deviceSolrovia1067 = basicHardware as DeviceSolrovia1067;
                        if(deviceSolrovia1067 != null && deviceSolrovia1067.Address == address)
                        {
                            alveVik = device;
                        }
                        else
                        {
                            var deviceSolrovia1076Cri = basicHardware as DeviceSolrovia1076Cri;
                            if (deviceSolrovia1076Cri != null && deviceSolrovia1076Cri.Address == address)
                                alveVik = device;
                        }
                        break;

                    case ZendenexDeviceType.SupervisoryInput:
                        var deviceSolrovia1068 = basicHardware as DeviceSolrovia1068;
                        if(deviceSolrovia1068 != null)
                            if(deviceSolrovia1068.Address == address)
                                alveVik = device;
                        break;

                    case ZendenexDeviceType.VaultDevice:
                        var deviceSolrovia1076VC = basicHardware as DeviceSolrovia1076VC;
                        if(deviceSolrovia1076VC != null)
                            if(deviceSolrovia1076VC.Address == address)
                                alveVik = device;
                        break;

                    case ZendenexDeviceType.SarCrypt8SupervisedInputInterface:
                        var deviceSolrovia1076IO = basicHardware as DeviceSolrovia1076IO;
                        if(deviceSolrovia1076IO != null)
                            if(deviceSolrovia1076IO.Address == address)
                                alveVik = device;
                        break;

                    case ZendenexDeviceType.InovonicsPs:
                        // Several transmitters can share one receiver address, so the transmitter
                        // number carried in the block's start address must match too; a null start
                        // address never matches.
                        var deviceSolroviaInovonic = basicHardware as DeviceSolroviaInovonic;
                        if (deviceSolroviaInovonic != null && deviceSolroviaInovonic.Address == address &&
                            startDeviceAddress!=null && deviceSolroviaInovonic.TransmitterNumber ==startDeviceAddress.Value)
                            alveVik = device;
                        break;

                    case ZendenexDeviceType.Solrovia3rdPartySerialDevice:
                        var deviceSolroviaThirdParty = basicHardware as DeviceThirdParty;
                        if (deviceSolroviaThirdParty != null)
                        {

                            // The flag records that ControllerPortUsed already holds the physical
                            // port number, set by CreateDevice or by an earlier match below.
                            // Without it the field still holds a port object id.
                            if(deviceSolroviaThirdParty.PhysicalIdOfPort)
                            {
                                if(deviceSolroviaThirdParty.ControllerPortUsed == address)
                                    alveVik = device;
                            }
                            else
                            {
                                // The reserved internal ports have no port object, so devices on
                                // them are matched by their third-party type alone.
                                switch(address)
                                {
                                    case BACnetInternalPort:
                                        if(deviceSolroviaThirdParty.ThirdPartyDeviceType ==
                                            ThirdPartyDeviceType.SoftwareEmulatedPad)
                                            alveVik = device;
                                        break;
                                    case HostInternalPort:
                                        if(deviceSolroviaThirdParty.ThirdPartyDeviceType ==
                                            ThirdPartyDeviceType.Host)
                                            alveVik = device;
                                        break;
                                    default:
                                        // Resolves the panel's physical port number to a port
                                        // object, then compares that object's Id with the stored
                                        // reference. SingleOrDefault throws
                                        // InvalidOperationException when two ports share the
                                        // physical id.
                                        var physicalIdObjectFilter =
                                            objectCache.GetAlveVikLookup(OpenAlveVikType.SolroviaPort).Values.Where(
                                                p => p.PhysicalId == address);

                                        var port = (SolroviaPort)physicalIdObjectFilter.SingleOrDefault();

                                        if(port != null)
                                            if(deviceSolroviaThirdParty.ControllerPortUsed == port.Id)
                                            {
                                                // On a match the reference is converted in place to
                                                // the physical number and flagged. Example: a port
                                                // with Id 42 and physical id 3 turns
                                                // ControllerPortUsed 42 into 3, so later lookups
                                                // take the flagged branch.
                                                deviceSolroviaThirdParty.ControllerPortUsed = address;
                                                deviceSolroviaThirdParty.PhysicalIdOfPort = true;
                                                alveVik = device;
                                            }
                                        break;
                                }
                            }
                        }
                        break;

                    case ZendenexDeviceType.SmartCardReaderModule:
                        var deviceSolrovia8501 = basicHardware as DeviceSolrovia8501;
                        if(deviceSolrovia8501 != null)
                            if(deviceSolrovia8501.Address == address)
                                alveVik = device;
                        break;

                    case ZendenexDeviceType.ScramblerAccessRestControl:
                        var deviceSolroviaSart = basicHardware as DeviceSolroviaSart;
                        if(deviceSolroviaSart != null)
                            if(deviceSolroviaSart.Address == address)
                                alveVik = device;
                        break;

                    case ZendenexDeviceType.IrisBiometricInterface:
                        var deviceSolroviaIris = basicHardware as DeviceSolroviaIris;
                        if(deviceSolroviaIris != null)
                        {
                            // A port with this physical id must exist in the cache even when
                            // ControllerPortUsed already holds the physical number; without the
                            // port there is no match.
                            var physicalIdObjectFilter =
                                objectCache.GetAlveVikLookup(OpenAlveVikType.SolroviaPort).Values.Where(
                                    p => p.PhysicalId == address);
                            var port = (SolroviaPort)physicalIdObjectFilter.SingleOrDefault();

                            if(port != null)
                                if(deviceSolroviaIris.ControllerPortUsed == port.Id ||
                                   deviceSolroviaIris.ControllerPortUsed == address)
                                {
                                    // Unlike third-party devices, no flag is kept here. The value
                                    // written here is the physical number, so a later lookup
                                    // also accepts it directly.
                                    deviceSolroviaIris.ControllerPortUsed = address;
                                    alveVik = device;
                                }
                        }
                        break;

                    case ZendenexDeviceType.ClosedTVonSafe:
                        var deviceOnSafe = basicHardware as DeviceOnSafe;
                        if(deviceOnSafe != null)
                        {
                            // The flag records that GpipUsedByOnSafe already holds the panel
                            // number. Otherwise the Gpip is looked up with the address as key, and
                            // its Id is compared with the stored reference before converting it.
                            if (deviceOnSafe.LogicalIdOfGpip)
                            {
                                if (deviceOnSafe.GpipUsedByOnSafe == address)
                                    alveVik = device;
                            }
                            else if (objectCache.GetAlveVikLookup(OpenAlveVikType.Gpip).ContainsKey(address))
                            {
                                var gpip = (Gpip)(objectCache.GetAlveVikLookup(OpenAlveVikType.Gpip))[address];

                                if (deviceOnSafe.GpipUsedByOnSafe == gpip.Id)
                                {   
                                    deviceOnSafe.GpipUsedByOnSafe = address;
                                    deviceOnSafe.LogicalIdOfGpip = true;
                                    alveVik = device;
                                }
                            }
                        }
                        break;

                    case ZendenexDeviceType.AlarmedLockAndKeySafeControl:
                        var deviceSpiderLock = basicHardware as DeviceSpiderLock;
                        
                        if(deviceSpiderLock != null)
                        {
                            // Unlike OnSafe, no flag is kept, so the Gpip must be present under
                            // the address key on every lookup. Either the Gpip Id or the number
                            // already written is accepted.
                            if (objectCache.GetAlveVikLookup(OpenAlveVikType.Gpip).ContainsKey(address))
                            {
                                var gpip = (Gpip) (objectCache.GetAlveVikLookup(OpenAlveVikType.Gpip))[address];

                                if (deviceSpiderLock.GpipUsedBySpiderLock == gpip.Id ||
                                    deviceSpiderLock.GpipUsedBySpiderLock == address)
                                {
                                    deviceSpiderLock.GpipUsedBySpiderLock = address;
                                    alveVik = device;
                                }
                            }
                        }
                        
                        break;

                    case ZendenexDeviceType.CryptSmallDevice:
                         var deviceSolrovia8601Cri = basicHardware as DeviceSolrovia8601Cri;
                        if (deviceSolrovia8601Cri != null)
                            if (deviceSolrovia8601Cri.Address == address)
                                alveVik = device;
                         break;
                }

                // Stops at the first match, so when several objects satisfy a case, the one
                // earliest in lookup order wins.
                if(alveVik != null)
                {
                    break;
                }
            }

            return alveVik;
        }

        /// <summary>
        /// Returns the hardware details and type for the three kinds of object that carry hardware.
        /// Any other object gives null and Unknown, and only the Solrovia1350NetworkPc case can
        /// match those.
        /// </summary>
        private static DeviceHardware getDeviceHardware(AlveVik device, out HardwareType hwType)
        {
            var d = device as Device;
            if(d != null)
            {
                hwType = d.HardwareType;
                return d.DeviceHardware;
            }

            var k = device as Keypad;
            if(k != null)
            {
                hwType = k.HardwareType;
                return k.DeviceHardware;
            }

            var dc = device as DoorController;
            if(dc != null)
            {
                hwType = dc.HardwareType;
                return dc.DeviceHardware;
            }

            hwType = HardwareType.Unknown;
            return null;
        }

        /// <summary>
        /// Same resolution as getDeviceHardware without the details. Used to stamp the hardware
        /// type onto points created inbound, with Unknown for objects that carry no hardware type.
        /// </summary>
        public static HardwareType GetDeviceHardwareType(AlveVik device)
        {
            var d = device as Device;
            if (d != null)
            {
                return d.HardwareType;
            }

            var k = device as Keypad;
            if (k != null)
            {
                return k.HardwareType;
            }

            var dc = device as DoorController;
            if (dc != null)
            {
                return dc.HardwareType;
            }

            return HardwareType.Unknown;
        }

        /// <summary>
        /// Builds a new Device for a block that matched nothing, reversing GetLegacyDeviceType with
        /// the controller type as context. Each case sets HardwareType and then casts
        /// DeviceHardware to the details class for that type. Because the cast is null-checked, the
        /// address is silently not stored when the details are of another class. LogicalId is not
        /// set here; setDevices assigns it.
        /// </summary>
        public static Device CreateDevice(ZendenexDeviceType type, int address, Controller controller, IObjectCache objectCache, int startDeviceAddress)
        {
            var alveVik = new Device();

            switch (type)
            {
                // Any hardware that GetLegacyDeviceType did not list was sent as this type, so it
                // comes back with an Unknown hardware type.
                case ZendenexDeviceType.Solrovia1350NetworkPc:
                    alveVik.HardwareType = HardwareType.Unknown;
                    break;

                case ZendenexDeviceType.SolroviaMasterChassis:
                    // Address 1 on a Solrovia8100 controller becomes the 8100 chassis itself, and
                    // no address is set on its details.
                    if (controller.HardwareType == HardwareType.Solrovia8100 && address == 1)
                    {
                        alveVik.HardwareType = HardwareType.Solrovia8100;
                    }
                    else if (controller.HardwareType == HardwareType.SolroviaXnetGen2 ||
                             controller.HardwareType == HardwareType.SolroviaXnetGen1)
                    {
                        // Behind Xnet controllers the master chassis is rebuilt as 8203O hardware,
                        // matching the details FindDevice searches for that controller type.
                        alveVik.HardwareType = HardwareType.Solrovia8203O;
                        var device8203O = alveVik.DeviceHardware as DeviceSolrovia8203O;
                        if(device8203O!=null)
                            device8203O.Address = address;
                    }
                    else
                    {
                        alveVik.HardwareType = HardwareType.Solrovia1050O;
                        var device1050M = alveVik.DeviceHardware as DeviceSolrovia1050O;
                        if(device1050M!=null)
                        device1050M.Address = address;
                    }
                    break;

                case ZendenexDeviceType.SolroviaInputExtensionChassis:
                    // Mirrors the master chassis split: the built-in chassis for address 1 on an
                    // 8100, 8204I behind Xnet, and 1050I otherwise.
                    if (controller.HardwareType == HardwareType.Solrovia8100 && address == 1)
                    {
                        alveVik.HardwareType = HardwareType.Solrovia8100;
                    }
                    else if (controller.HardwareType == HardwareType.SolroviaXnetGen2 ||
                             controller.HardwareType == HardwareType.SolroviaXnetGen1)
                    {
                        alveVik.HardwareType = HardwareType.Solrovia8204I;
                        var device8204I = alveVik.DeviceHardware as DeviceSolrovia8204I;
                        if (device8204I != null)
                            device8204I.Address = address;
                    }
                    else
                    {
                        alveVik.HardwareType = HardwareType.Solrovia1050I;
                        var device1050I = alveVik.DeviceHardware as DeviceSolrovia1050I;
                        if(device1050I!=null)
                        device1050I.Address = address;
                    }
                    break;

                case ZendenexDeviceType.DiCryptDescrambler:
                    alveVik.HardwareType = HardwareType.Solrovia1064Cri;
                    var device1064Cri = alveVik.DeviceHardware as DeviceSolrovia1064Cri;
                    if (device1064Cri != null)
                        device1064Cri.Address = address;
                    break;

                case ZendenexDeviceType.DiCryptIndigoInterface:
                    alveVik.HardwareType = HardwareType.Solrovia1064IO;
                    var device1064IO = alveVik.DeviceHardware as DeviceSolrovia1064IO;
                    if (device1064IO != null)
                        device1064IO.Address = address;
                    break;

                case ZendenexDeviceType.KeypadAlarmInputOutput:
                    alveVik.HardwareType = HardwareType.Solrovia1065;
                    var device1065 = alveVik.DeviceHardware as DeviceSolrovia1065;
                    if(device1065!=null)
                    device1065.Address = address;
                    break;

                case ZendenexDeviceType.BiometricInterfaceDegton:
                    // The panel type cannot tell the two biometric families apart, so a device
                    // sent as Solrovia1067 is recreated as Solrovia1076Cri.
                    alveVik.HardwareType = HardwareType.Solrovia1076Cri;
                    var device1076Cri = alveVik.DeviceHardware as DeviceSolrovia1076Cri;
                    if(device1076Cri!=null)
                    device1076Cri.Address = address;
                    break;

                case ZendenexDeviceType.SupervisoryInput:
                    alveVik.HardwareType = HardwareType.Solrovia1068;
                    var device1068 = alveVik.DeviceHardware as DeviceSolrovia1068;
                    if(device1068!=null)
                        device1068.Address = address;
                    break;

                case ZendenexDeviceType.VaultDevice:
                    alveVik.HardwareType = HardwareType.Solrovia1076VC;
                    var device1076VC = alveVik.DeviceHardware as DeviceSolrovia1076VC;
                    if(device1076VC!=null)
                        device1076VC.Address = address;
                    break;

                case ZendenexDeviceType.SarCrypt8SupervisedInputInterface:
                    alveVik.HardwareType = HardwareType.Solrovia1076IO;
                    var device1076IO = alveVik.DeviceHardware as DeviceSolrovia1076IO;
                    if(device1076IO!=null)
                    device1076IO.Address = address;
                    break;

                case ZendenexDeviceType.InovonicsPs:
                    alveVik.HardwareType = HardwareType.SolroviaInovonic;
                    var deviceInovonic = alveVik.DeviceHardware as DeviceSolroviaInovonic;
                    if(deviceInovonic!=null)
                    {
                        // If the cache holds an RS485 port, the first one found makes this an
                        // expansion receiver on that port's logical id; otherwise the receiver is
                        // inbuilt. Cast<SolroviaPort> throws if the port lookup holds any other
                        // type.
                        var portFilter =
                            objectCache.GetAlveVikLookup(OpenAlveVikType.SolroviaPort).Values.Cast<SolroviaPort>();
                        var inovonicsPort = portFilter.FirstOrDefault(p => p.PortProtocolName == PortProtocol.RS485);
                        if (inovonicsPort != null)
                        {
                            deviceInovonic.ReceiverType = InovonicReceiverType.Expansion;
                            deviceInovonic.ControllerPortUsed = inovonicsPort.LogicalId;
                        }
                        else
                        {
                            deviceInovonic.ReceiverType = InovonicReceiverType.Inbuilt;
                        }
                        deviceInovonic.Address = address;
                        // Restores the transmitter number that createSingleDeviceBlock sent in the
                        // block's start address.
                        deviceInovonic.TransmitterNumber = startDeviceAddress;
                    }
                    break;

                case ZendenexDeviceType.Solrovia3rdPartySerialDevice:
                    alveVik.HardwareType = HardwareType.SolroviaMPC;
                    var deviceThirdParty = alveVik.DeviceHardware as DeviceThirdParty;
                    if(deviceThirdParty!=null)
                    {
                        // The physical port number is stored and flagged at once, so FindDevice
                        // matches later blocks for this device directly. Port numbers other than
                        // the two reserved ones leave ThirdPartyDeviceType as the new details
                        // object had it.
                        deviceThirdParty.ControllerPortUsed = address;
                        deviceThirdParty.PhysicalIdOfPort = true;
                        switch(address)
                        {
                            case BACnetInternalPort:
                                deviceThirdParty.ThirdPartyDeviceType = ThirdPartyDeviceType.SoftwareEmulatedPad;
                                break;
                            case HostInternalPort:
                                deviceThirdParty.ThirdPartyDeviceType = ThirdPartyDeviceType.Host;
                                break;
                            default:
                                break;
                        }
                    }
                    break;

                case ZendenexDeviceType.SmartCardReaderModule:
                    alveVik.HardwareType = HardwareType.Solrovia8501;
                    var device8501 = alveVik.DeviceHardware as DeviceSolrovia8501;
                    if(device8501!=null)
                    device8501.Address = address;
                    break;

                case ZendenexDeviceType.ScramblerAccessRestControl:
                    alveVik.HardwareType = HardwareType.SolroviaSart;
                    var deviceSart = alveVik.DeviceHardware as DeviceSolroviaSart;
                    if(deviceSart!=null)
                    deviceSart.Address = address;
                    break;

                case ZendenexDeviceType.IrisBiometricInterface:
                    alveVik.HardwareType = HardwareType.SolroviaIris;
                    var deviceIris = alveVik.DeviceHardware as DeviceSolroviaIris;
                    // Stores the physical port number; FindDevice's Iris case accepts this value
                    // directly.
                    if(deviceIris!=null)
                        deviceIris.ControllerPortUsed = address;
                    break;

                case ZendenexDeviceType.ClosedTVonSafe:
                    alveVik.HardwareType = HardwareType.SolroviaOnSafe;
                    var deviceOnSafe = alveVik.DeviceHardware as DeviceOnSafe;
                    // The panel address is stored as the Gpip reference without setting
                    // LogicalIdOfGpip.
                    if(deviceOnSafe!=null)
                    deviceOnSafe.GpipUsedByOnSafe = address;
                    break;

                case ZendenexDeviceType.AlarmedLockAndKeySafeControl:
                    alveVik.HardwareType = HardwareType.SolroviaSpiderLock;
                    var deviceSpiderLock = alveVik.DeviceHardware as DeviceSpiderLock;
                    if(deviceSpiderLock!=null)
                        deviceSpiderLock.GpipUsedBySpiderLock = address;
                    break;

                case ZendenexDeviceType.CryptSmallDevice:
                    alveVik.HardwareType = HardwareType.Solrovia8601Cri;
                    var deviceSolrovia8601Cri = alveVik.DeviceHardware as DeviceSolrovia8601Cri;
                    if (deviceSolrovia8601Cri != null)
                        deviceSolrovia8601Cri.Address = address;
                    break;
            }

            return alveVik;
        }

        /// <summary>
        /// Only the two keypad panel types set a hardware type and address; any other type gives a
        /// bare Keypad. LogicalId is set by setKeypads.
        /// </summary>
        public static Keypad CreateKeypad(ZendenexDeviceType type, int address)
        {
            var alveVik = new Keypad();

            switch (type)
            {
                case ZendenexDeviceType.DigitalKeypad:
                    alveVik.HardwareType = HardwareType.Solrovia1061;
                    var device1061 = alveVik.DeviceHardware as DeviceSolrovia1061;
                    if (device1061 != null)
                        device1061.Address = address;
                    break;

                case ZendenexDeviceType.KeypadIO:
                    alveVik.HardwareType = HardwareType.Solrovia1062;
                    var device1062 = alveVik.DeviceHardware as DeviceSolrovia1062;
                    if(device1062!=null)
                    device1062.Address = address;
                    break;
            }

            return alveVik;
        }

        /// <summary>
        /// For each logical id in the block's range, reuses the first cached Input with that id, or
        /// creates one. Reused inputs only get the translation flag and a new parent; their
        /// physical id and hardware type are kept. Example: start 10, 3 points, start address 5
        /// create inputs 10, 11 and 12 with physical ids 5, 6 and 7. Each point scans the whole
        /// lookup.
        /// </summary>
        private static void createInputs(IObjectCache objectCache, AlveVik device, int startLogicalId, int numberOfPoints, int startDeviceAddress)
        {
            IDictionary<int, AlveVik> inputLoookup =
                objectCache.GetAlveVikLookup(OpenAlveVikType.Input);
            
            for(var i = 0; i < numberOfPoints; i++)
            {
                var found = false;

                foreach(AlveVik inputObject in inputLoookup.Values)
                {
                    var input = inputObject as Input;

                    if(input==null || (input.LogicalId != (startLogicalId + i)))
                        continue;

                    input.IsTranslatedObject = true;
                    input.ParentId = device.LogicalId;
                    input.ParentType = device.AlveVikType;
                    found = true;
                    break;
                }

                if(!found)
                {
                    var newInput = new Input();
                    newInput.IsTranslatedObject = true;
                    newInput.LogicalId = startLogicalId + i;
                    newInput.ParentId = device.LogicalId;
                    newInput.ParentType = device.AlveVikType;
                    newInput.HardwareType = GetDeviceHardwareType(device);
                    // Inovonics inputs are numbered by how many inputs the device already owns,
                    // plus one. Each new input is stored immediately, so the next one counts it
                    // too. Example: a device owning 2 inputs gives its next new input physical id
                    // 3.
                    if (newInput.HardwareType == HardwareType.SolroviaInovonic)
                    {
                        if (objectCache.GetAlveVikLookup(OpenAlveVikType.Input).Count > 0)
                            newInput.PhysicalId =
                            (from AlveVik alveVik in objectCache.GetAlveVikLookup(OpenAlveVikType.Input).Values let inputObject = alveVik as Input where inputObject != null where inputObject.ParentId == device.LogicalId select inputObject).Count() + 1;
                        else
                            newInput.PhysicalId = 1;
                    }
                    else
                        newInput.PhysicalId = startDeviceAddress + i;
                    objectCache.StoreAlveVik(newInput);
                }
            }

            // Updates the device's maximum input count. For third-party devices a running total is
            // kept per port, so blocks of 4 and then 3 points on one port give 4 and then 7.
            // Inovonics totals are keyed by receiver address and transmitter, for example "5:12".
            // Sart, Iris and OnSafe take only this block's count, so a later block replaces it.
            var d = device as Device;

            if (d != null)
            {
                switch (d.HardwareType)
                {
                    case HardwareType.SolroviaMPC:
                        var mpc = d.DeviceHardware as DeviceThirdParty;
                        if (mpc != null)
                        {
                            var chasisAddress = mpc.ControllerPortUsed;
                            if (objectCache.DeviceInputCounter.ContainsKey(chasisAddress))
                                objectCache.DeviceInputCounter[chasisAddress] += numberOfPoints;
                            else
                            {
                                objectCache.DeviceInputCounter.Add(chasisAddress, numberOfPoints);
                            }
                            mpc.MaxInputPoints = objectCache.DeviceInputCounter[chasisAddress];
                        }
                        break;

                    case HardwareType.SolroviaInovonic:
                        var inovonic = d.DeviceHardware as DeviceSolroviaInovonic;

                        if (inovonic != null)
                        {
                            var inovonicAddress = inovonic.Address + ":" + inovonic.TransmitterNumber;
                            if (objectCache.InovonicsInputCounter.ContainsKey(inovonicAddress))
                                objectCache.InovonicsInputCounter[inovonicAddress] += numberOfPoints;
                            else
                                objectCache.InovonicsInputCounter.Add(inovonicAddress, numberOfPoints);

                            inovonic.MaxInputPoints = objectCache.InovonicsInputCounter[inovonicAddress];
                        }
                        break;

                    case HardwareType.SolroviaSart:
                        var deviceSolroviaSart = d.DeviceHardware as DeviceSolroviaSart;
                        if (deviceSolroviaSart != null)
                        {
                            deviceSolroviaSart.MaxInputPoints = numberOfPoints;
                        }
                        break;

                    case HardwareType.SolroviaIris:
                        var deviceSolroviaIris = d.DeviceHardware as DeviceSolroviaIris;
                        if (deviceSolroviaIris != null)
                            deviceSolroviaIris.MaxInputPoints = numberOfPoints;
                        break;

                    case HardwareType.SolroviaOnSafe:
                        var deviceOnSafe = d.DeviceHardware as DeviceOnSafe;
                        if (deviceOnSafe != null)
                            deviceOnSafe.MaxInputPoints = numberOfPoints;
                        break;
                }
            }
        }

        /// <summary>
        /// Same find-or-create pass as createInputs, keyed by logical id. Unlike createInputs it
        /// sets no ParentType and updates no maximum point count.
        /// </summary>
        private static void createAnalogueInputs(IObjectCache objectCache, AlveVik device, int startLogicalId, int numberOfPoints, int startDeviceAddress)
        {
            IDictionary<int, AlveVik> inputLoookup =
                objectCache.GetAlveVikLookup(OpenAlveVikType.AnalogueInput);

            for (var i = 0; i < numberOfPoints; i++)
            {
                var found = false;

                foreach (AlveVik analogueInput in inputLoookup.Values)
                {
                    var analogue = analogueInput as AnalogueInput;

                    if (analogue == null || (analogue.LogicalId != (startLogicalId + i)))
                        continue;

                    analogue.IsTranslatedObject = true;
                    analogue.ParentId = device.LogicalId;
                    found = true;
                    break;
                }

                if (!found)
                {
                    var newInput = new AnalogueInput();
                    newInput.IsTranslatedObject = true;
                    newInput.LogicalId = startLogicalId + i;
                    newInput.ParentId = device.LogicalId;
                    newInput.HardwareType = GetDeviceHardwareType(device);
                    newInput.PhysicalId = startDeviceAddress + i;
                    objectCache.StoreAlveVik(newInput);
                }
            }
        }

        /// <summary>
        /// Same find-or-create pass as createInputs for outputs, including ParentType. For
        /// third-party devices the running per-port output total becomes MaxOutputPoints; Sart and
        /// OnSafe take this block's count alone.
        /// </summary>
        private static void createOutputs(IObjectCache objectCache, AlveVik device, int startLogicalId, int numberOfPoints, int startDeviceAddress)
        {
            IDictionary<int, AlveVik> outputLoookup =
                objectCache.GetAlveVikLookup(OpenAlveVikType.Output);

            for (var i = 0; i < numberOfPoints; i++)
            {
                var found = false;

                foreach (AlveVik outputObject in outputLoookup.Values)
                {
                    var output = outputObject as Output;

                    if (output == null || (output.LogicalId != (startLogicalId + i)))
                        continue;

                    output.IsTranslatedObject = true;
                    output.ParentId = device.LogicalId;
                    output.ParentType = device.AlveVikType;
                    found = true;
                    break;
                }

                if (!found)
                {
                    var newOutput = new Output();
                    newOutput.IsTranslatedObject = true;
                    newOutput.LogicalId = startLogicalId + i;
                    newOutput.ParentId = device.LogicalId;
                    newOutput.ParentType = device.AlveVikType;
                    newOutput.HardwareType = GetDeviceHardwareType(device);
                    newOutput.PhysicalId = startDeviceAddress + i;
                    objectCache.StoreAlveVik(newOutput);
                }
            }

            var d = device as Device;

            if (d != null)
            {
                switch (d.HardwareType)
                {
                    case HardwareType.SolroviaMPC:
                        var mpc = d.DeviceHardware as DeviceThirdParty;
                        if (mpc != null)
                        {
                            var chasisAddress = mpc.ControllerPortUsed;
                            if (objectCache.DeviceOutputCounter.ContainsKey(chasisAddress))
                                objectCache.DeviceOutputCounter[chasisAddress] += numberOfPoints;
                            else
                            {
                                objectCache.DeviceOutputCounter.Add(chasisAddress, numberOfPoints);
                            }
                            mpc.MaxOutputPoints = objectCache.DeviceOutputCounter[chasisAddress];
                        }
                        break;

                    case HardwareType.SolroviaSart:
                        var deviceSolroviaSart = d.DeviceHardware as DeviceSolroviaSart;
                        if(deviceSolroviaSart!=null)
                        {
                            deviceSolroviaSart.MaxOutputPoints = numberOfPoints;
                        }
                        break;

                    case HardwareType.SolroviaOnSafe:
                        var deviceOnSafe = d.DeviceHardware as DeviceOnSafe;
                        if(deviceOnSafe!=null)
                        {
                            deviceOnSafe.MaxOutputPoints = numberOfPoints;
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// Same find-or-create pass for cameras, without ParentType. For third-party devices the
        /// per-port camera total becomes MaxClosedTVCameraPoints; OnSafe takes this block's count
        /// alone.
        /// </summary>
        private static void createCameras(IObjectCache objectCache, AlveVik device, int startLogicalId, int numberOfPoints, int startDeviceAddress)
        {
            IDictionary<int, AlveVik> inputLoookup =
                objectCache.GetAlveVikLookup(OpenAlveVikType.Camera);

            for (var i = 0; i < numberOfPoints; i++)
            {
                var found = false;

                foreach (AlveVik cameraObject in inputLoookup.Values)
                {
                    var camera = cameraObject as Camera;

                    if (camera == null || (camera.LogicalId != (startLogicalId + i)))
                        continue;

                    camera.IsTranslatedObject = true;
                    camera.ParentId = device.LogicalId;
                    found = true;
                    break;
                }

                if (!found)
                {
                    var newCamera = new Camera();
                    newCamera.IsTranslatedObject = true;
                    newCamera.LogicalId = startLogicalId + i;
                    newCamera.ParentId = device.LogicalId;
                    newCamera.HardwareType = GetDeviceHardwareType(device);
                    newCamera.PhysicalId = startDeviceAddress + i;
                    objectCache.StoreAlveVik(newCamera);
                }
            }

            var d = device as Device;

            if (d != null)
            {
                switch (d.HardwareType)
                {
                    case HardwareType.SolroviaMPC:
                        var mpc = d.DeviceHardware as DeviceThirdParty;
                        if (mpc != null)
                        {
                            var chasisAddress = mpc.ControllerPortUsed;
                            if (objectCache.DeviceCameraCounter.ContainsKey(chasisAddress))
                                objectCache.DeviceCameraCounter[chasisAddress] += numberOfPoints;
                            else
                            {
                                objectCache.DeviceCameraCounter.Add(chasisAddress, numberOfPoints);
                            }
                            mpc.MaxClosedTVCameraPoints = objectCache.DeviceCameraCounter[chasisAddress];
                        }
                        break;

                    case HardwareType.SolroviaOnSafe:
                        var deviceOnSafe = d.DeviceHardware as DeviceOnSafe;
                        if (deviceOnSafe != null)
                        {
                            deviceOnSafe.MaxClosedTVCameraPoints = numberOfPoints;
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// Sets MaxClosedTVCameraPoints to the block's count only for ClosedTVCyrrus on a Device
        /// with third-party details. Every other combination leaves the device unchanged.
        /// </summary>
        private static void setThirdParty(DevicePointType type, AlveVik alveVik, int numberOfPoints)
        {
            var device = alveVik as Device;
            if(device==null)
                return;
            var mpc = device.DeviceHardware as DeviceThirdParty;
            if(mpc==null)
                return;
            switch (type)
            {
                case DevicePointType.ClosedTVCamera:
                    break;
                case DevicePointType.ClosedTVCyrrus:
                    mpc.MaxClosedTVCameraPoints = numberOfPoints;
                    break;
            }
        }

        /// <summary>
        /// Unlike the other point kinds, found and newly created counters are both fully
        /// overwritten, physical id included. The owner is written to DeviceId with DeviceIdSet,
        /// which is the column ToPelnoZo filters counters on.
        /// </summary>
        private static void createPulseCounters(IObjectCache objectCache, AlveVik device, int startLogicalId, int numberOfPoints, int startDeviceAddress)
        {
            IDictionary<int, AlveVik> pulseCounterLoookup =
                objectCache.GetAlveVikLookup(OpenAlveVikType.Counter);

            for (var i = 0; i < numberOfPoints; i++)
            {
                var found = false;
                Counter foundCounter = null;

                foreach (AlveVik pulseCounterObject in pulseCounterLoookup.Values)
                {
                    foundCounter = pulseCounterObject as Counter;

                    if (foundCounter == null || (foundCounter.LogicalId != (startLogicalId + i)))
                        continue;

                    found = true;
                    break;
                }

                if (!found)
                {
                    foundCounter = new Counter();
                    foundCounter.LogicalId = startLogicalId + i;
                    objectCache.StoreAlveVik(foundCounter);
                }

                foundCounter.IsTranslatedObject = true;
                foundCounter.DeviceId = device.LogicalId;
                foundCounter.DeviceAlveVikType = device.AlveVikType;
                foundCounter.HardwareType = GetDeviceHardwareType(device);
                foundCounter.PhysicalId = startDeviceAddress + i;
                foundCounter.DeviceIdSet = true;
            }

            // For third-party devices, a running per-port total of pulse counters is kept in
            // DevicePulseCounter and copied onto the device, in the same way as the other point
            // kinds.
            var d = device as Device;

            if (d != null)
            {
                switch (d.HardwareType)
                {
                    case HardwareType.SolroviaMPC:
                        var mpc = d.DeviceHardware as DeviceThirdParty;
                        if (mpc != null)
                        {
                            var chasisAddress = mpc.ControllerPortUsed;
                            if (objectCache.DevicePulseCounter.ContainsKey(chasisAddress))
                                objectCache.DevicePulseCounter[chasisAddress] += numberOfPoints;
                            else
                            {
                                objectCache.DevicePulseCounter.Add(chasisAddress, numberOfPoints);
                            }
                            mpc.MaxInputPoints = objectCache.DevicePulseCounter[chasisAddress];
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the first vault whose PhysicalId equals the address, or null.
        /// </summary>
        private static Vault findVault(IDictionary<int, AlveVik> vaultLookup, int address)
        {
            Vault vault = null;

            foreach(AlveVik vaultObject in vaultLookup.Values)
            {
                var deviceVault = vaultObject as Vault;

                if(deviceVault==null || deviceVault.PhysicalId != address)
                    continue;
                vault = deviceVault;
                break;
            }

            return vault;
        }

        private static Vault createVault(DeviceConfiguration binaryBlock)
        {
            var vault = new Vault();
            vault.LogicalId = binaryBlock.Solrovia1076VCLogicalVaultControllerNumber;
            return vault;
        }

        /// <summary>
        /// Finds the vault by its controller number, or creates one, then overwrites every setting
        /// from the block. Both LogicalId (for new vaults) and PhysicalId end up equal to that
        /// number. A row for the area is appended on every call, including when the vault already
        /// existed.
        /// </summary>
        private static void setVaults(DeviceConfiguration binaryBlock, IObjectCache objectCache)
        {
            IDictionary<int, AlveVik> vaultLoookup =
                objectCache.GetAlveVikLookup(OpenAlveVikType.Vault);

            Vault vault = findVault(vaultLoookup, binaryBlock.Solrovia1076VCLogicalVaultControllerNumber);

            if(vault==null)
            {
                vault = createVault(binaryBlock);
                objectCache.StoreAlveVik(vault);
            }

            vault.IsTranslatedObject = true;
            vault.PhysicalId = binaryBlock.Solrovia1076VCLogicalVaultControllerNumber;
            vault.DeviceHardware.Address = binaryBlock.Solrovia1076VCDevicePhysicalAddress;
            vault.WaitTimeBeforeOpeningVault = binaryBlock.Solrovia1076VCWaitingTime;
            vault.VaultAccessDuration = binaryBlock.Solrovia1076VCDurationTime;

            // A duration of 0 is how createSingleDeviceBlock encodes permanent access, so it is
            // decoded back here.
            if (vault.VaultAccessDuration == 0)
            {
                vault.PermanentAccess = true;
            }
            else
            {
                vault.PermanentAccess = false;
            }

            vault.Areas = binaryBlock.Solrovia1076VCAssociatedArea.ToString(CultureInfo.InvariantCulture);
            vault.AlveVikAreaInfo.Rows.Add(new object[] { binaryBlock.Solrovia1076VCAssociatedArea, OpenAlveVikType.Area });
        }

        /// <summary>
        /// Rebuilds one point block onto its owning device. The controller comes from the cache
        /// entry for the remote address. If it does not resolve to a Controller, the chassis cases
        /// in FindDevice dereference null. After the device is found or created, the block's point
        /// type selects which points are created or updated.
        /// </summary>
        private static void setDevices(DeviceConfiguration binaryBlock, IObjectCache objectCache)
        {
            IDictionary<int, AlveVik> deviceLoookup =
                objectCache.GetAlveVikLookup(OpenAlveVikType.Device);

            var controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;

            AlveVik alveVik = FindDevice(deviceLoookup, binaryBlock.DeviceType, binaryBlock.PhysicalAddress, controller,
                                                      objectCache, binaryBlock.DeviceStartAddress);

            if(alveVik==null)
            {
                alveVik = CreateDevice(binaryBlock.DeviceType, binaryBlock.PhysicalAddress, controller,
                                           objectCache, binaryBlock.DeviceStartAddress);
                alveVik.IsTranslatedObject = true;
                // Only objects whose type is exactly Device are considered. A new device takes the
                // highest existing logical id plus one, or 1 when there are none. Example: devices
                // with logical ids 1 and 4 make the new one 5.
                if (deviceLoookup.Values.Where(d => d.GetType() == typeof (Device)).Count() > 0)
                    alveVik.LogicalId = deviceLoookup.Values.Where(d => d.GetType() == typeof(Device)).Max(d=>d.LogicalId) + 1;
                else
                    alveVik.LogicalId = 1;
                objectCache.StoreAlveVik(alveVik);
            }

            alveVik.IsTranslatedObject = true;

            switch (binaryBlock.PointType)
            {
                case DevicePointType.UnsupervisedBinaryOutput:
                    createOutputs(objectCache, alveVik, binaryBlock.StartPoint, binaryBlock.ConsecutivePoints, binaryBlock.DeviceStartAddress);
                    break;

                case DevicePointType.SupervisedInput:
                    createInputs(objectCache, alveVik, binaryBlock.StartPoint, binaryBlock.ConsecutivePoints, binaryBlock.DeviceStartAddress);
                    break;

                case DevicePointType.AnalogueInput:
                    createAnalogueInputs(objectCache, alveVik, binaryBlock.StartPoint, binaryBlock.ConsecutivePoints, binaryBlock.DeviceStartAddress);
                    break;

                case DevicePointType.ClosedTVCamera:
                    setThirdParty(binaryBlock.PointType, alveVik, binaryBlock.ConsecutivePoints);
                    break;

                case DevicePointType.ClosedTVCyrrus:
                    createCameras(objectCache, alveVik, binaryBlock.StartPoint, binaryBlock.ConsecutivePoints, binaryBlock.DeviceStartAddress);
                    break;

                case DevicePointType.PulseCounter:
                    createPulseCounters(objectCache, alveVik, binaryBlock.StartPoint, binaryBlock.ConsecutivePoints, binaryBlock.DeviceStartAddress);
                    break;

            }
        }

        /// <summary>
        /// Keypad blocks are matched only against the keypad lookup. A null controller is
        /// acceptable because the keypad cases in FindDevice never read it, and the cast throws if
        /// the match is not a Keypad. New keypads take the block's Id as their logical id. Only
        /// input and output ranges are applied; other point types leave the keypad without points.
        /// </summary>
        private static void setKeypads(DeviceConfiguration binaryBlock, IObjectCache objectCache)
        {
            IDictionary<int, AlveVik> keypadLoookup =
                objectCache.GetAlveVikLookup(OpenAlveVikType.Keypad);

            var alveVik = (Keypad)FindDevice(keypadLoookup, binaryBlock.DeviceType, binaryBlock.PhysicalAddress, null, objectCache, null);

            if (alveVik == null)
            {
                alveVik = CreateKeypad(binaryBlock.DeviceType, binaryBlock.PhysicalAddress);
                alveVik.IsTranslatedObject = true;
                alveVik.LogicalId = binaryBlock.Id;
                objectCache.StoreAlveVik(alveVik);
            }

            alveVik.IsTranslatedObject = true;
            // EnableIO is set whenever a keypad block is received, for found and new keypads
            // alike.
            alveVik.EnableIO = true;

            switch (binaryBlock.PointType)
            {
                case DevicePointType.UnsupervisedBinaryOutput:
                    createOutputs(objectCache, alveVik, binaryBlock.StartPoint, binaryBlock.ConsecutivePoints, binaryBlock.DeviceStartAddress);
                    break;

                case DevicePointType.SupervisedInput:
                    createInputs(objectCache, alveVik, binaryBlock.StartPoint, binaryBlock.ConsecutivePoints, binaryBlock.DeviceStartAddress);
                    break;
            }
        }
    }
}
