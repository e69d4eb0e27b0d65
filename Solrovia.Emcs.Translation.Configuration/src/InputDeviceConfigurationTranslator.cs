/*
 * Links each input to the loop device it is wired to, translating between the binary
 * InputDeviceConfiguration block and the cached Input plus its parent device or keypad.
 * ToOpenSolrovia finds the parent in the cache or creates it, then creates or updates the Input
 * and points it at that parent. This must happen before InputConfigurationTranslator fills in the
 * input's settings, because that translator ignores inputs not flagged here. ToPelnoZo goes the
 * other way and emits a block only when the site's controller uses enhanced input memory and the
 * parent device qualifies. The two private type tables convert between loop device types and
 * device types.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;

using Device = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Device;
using AlveVik = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik;
using Input = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input;
using Keypad = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Keypad;
using Site = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Site;
using Controller = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Controller;
using DoorController = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DoorController;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class InputDeviceConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;

        public InputDeviceConfigurationTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var binaryBlock = (InputDeviceConfiguration)configuration;

            // Blocks whose binary data is not in use create no device, keypad or input.
            if (!CommonUtilities.IsUsed(binaryBlock.GetBinaryData())) return;

            // Both keypad loop types are kept with the keypads and all other loop types go to the
            // general device list, because the two are looked up in different cache collections.
            switch (binaryBlock.DeviceLoopDeviceType)
            {
                case ZendenexDeviceLoopDeviceType.DualKeypad:
                case ZendenexDeviceLoopDeviceType.Keypad:
                    setKeypad(binaryBlock, objectCache);
                    break;
                default:
                    setDevice(binaryBlock, objectCache);
                    break;
            }
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var input = configuration as Input;
            if (input == null) return null;

            // Goes from the input to its site, then to the controllers listed for that site
            // number.
            var site = (Site)configurationReader.ReadConfigurationData(input.SiteId);
            var tables = configurationReader.GetAlveVikCollectionNodeContentDetail(
                site.SiteNumber, OpenAlveVikType.Controller);
            // Takes the first controller row only, so the site must list at least one controller
            // or indexing the rows throws.
            var controller = (Controller)configurationReader.ReadConfigurationData((long)tables.Rows[0]["Id"]);
            // A null result means no device block is written for this input.
            if (!controller.UseInputEnhancedMemoryManagement) return null;

            var device = configurationReader.ReadConfigurationData(input.ParentId);
            // Compares exact runtime types, so a subclass of Device does not count as a Device
            // here and goes through the branches below.
            if (device.GetType() != typeof(Device))
            {
                if (device.GetType() == typeof(Keypad))
                {
                    device = DeviceConfigurationTranslator.ConvertKeypadToDevice((Keypad)device);
                }
                else if (device.GetType() == typeof(DoorController))
                {
                    var doorController = (DoorController)device;
                    // A door controller is converted only if it has hardware and is not the
                    // Above48Input type; otherwise it is passed on unchanged to the check below.
                    if (doorController.DeviceHardware != null &&
                        doorController.HardwareType != Solrovia.ApplicationServer.SiteManagerCommon.HardwareType.Above48Input)
                        device = DeviceConfigurationTranslator.ConvertDoorControllerToDevice(doorController);
                }
                else
                {
                    // Parents of any other type produce no block.
                    return null;
                }
            }
            if (!DeviceConfigurationTranslator.DeviceAllowedToUseInputEnhancedMemory(device)) return null;

            var src = new InputDeviceConfiguration(input.LogicalId);
            // The hardware type is turned into a legacy device type, then into a loop type through
            // getDeviceLoopType; an unmapped type becomes None.
            src.DeviceLoopDeviceType = getDeviceLoopType(
                DeviceConfigurationTranslator.GetLegacyDeviceType(
                ((Device)device).HardwareType, OpenAlveVikType.Input));
            // The device number is the device's legacy physical address, which is worked out with
            // the help of the configuration reader.
            src.DeviceNumber = DeviceConfigurationTranslator.GetLegacyPhysicalAddress((Device)device, configurationReader);
            src.PhysicalId = input.PhysicalId;

            var result = new List<ObjectBase>
            {
                src
            };

            return new ReadOnlyCollection<ObjectBase>(result);
        }


        /// <summary>
        /// Maps each of the twelve listed loop types to its device type and returns None for any
        /// other value; getDeviceLoopType holds the same twelve pairs the other way round.
        /// </summary>
        private static ZendenexDeviceType getDeviceType(ZendenexDeviceLoopDeviceType deviceLoopType)
        {
            var deviceType = ZendenexDeviceType.None;

            switch (deviceLoopType)
            {
                case ZendenexDeviceLoopDeviceType.Input:
                    deviceType = ZendenexDeviceType.Input;
                    break;
                case ZendenexDeviceLoopDeviceType.Input16Bit:
                    deviceType = ZendenexDeviceType.Input16Bit;
                    break;
                case ZendenexDeviceLoopDeviceType.Reader:
                    deviceType = ZendenexDeviceType.Reader;
                    break;
                case ZendenexDeviceLoopDeviceType.Keypad:
                    deviceType = ZendenexDeviceType.Keypad;
                    break;
                case ZendenexDeviceLoopDeviceType.EightOutput:
                    deviceType = ZendenexDeviceType.Output8Bit;
                    break;
                case ZendenexDeviceLoopDeviceType.FourInput:
                    deviceType = ZendenexDeviceType.FourInput;
                    break;
                case ZendenexDeviceLoopDeviceType.Exit:
                    deviceType = ZendenexDeviceType.Exit;
                    break;
                case ZendenexDeviceLoopDeviceType.DualKeypad:
                    deviceType = ZendenexDeviceType.DoubleKeypad;
                    break;
                case ZendenexDeviceLoopDeviceType._16X7SegmentDisplay:
                    deviceType = ZendenexDeviceType.SevenSegmentDisplay;
                    break;
                case ZendenexDeviceLoopDeviceType.DoorController:
                    deviceType = ZendenexDeviceType.DoorController;
                    break;
                case ZendenexDeviceLoopDeviceType.VideoController:
                    deviceType = ZendenexDeviceType.VideoController;
                    break;
                case ZendenexDeviceLoopDeviceType.RelayOutput:
                    deviceType = ZendenexDeviceType.FourRelay;
                    break;
            }

            return deviceType;
        }

        /// <summary>
        /// Reverse of getDeviceType; any device type not listed maps to None.
        /// </summary>
        private static ZendenexDeviceLoopDeviceType getDeviceLoopType(ZendenexDeviceType deviceType)
        {
            var deviceLoopType = ZendenexDeviceLoopDeviceType.None;

            switch (deviceType)
            {
                case ZendenexDeviceType.Input:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.Input;
                    break;
                case ZendenexDeviceType.Input16Bit:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.Input16Bit;
                    break;
                case ZendenexDeviceType.Reader:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.Reader;
                    break;
                case ZendenexDeviceType.Keypad:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.Keypad;
                    break;
                case ZendenexDeviceType.Output8Bit:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.EightOutput;
                    break;
                case ZendenexDeviceType.FourInput:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.FourInput;
                    break;
                case ZendenexDeviceType.Exit:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.Exit;
                    break;
                case ZendenexDeviceType.DoubleKeypad:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.DualKeypad;
                    break;
                case ZendenexDeviceType.SevenSegmentDisplay:
                    deviceLoopType = ZendenexDeviceLoopDeviceType._16X7SegmentDisplay;
                    break;
                case ZendenexDeviceType.DoorController:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.DoorController;
                    break;
                case ZendenexDeviceType.VideoController:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.VideoController;
                    break;
                case ZendenexDeviceType.FourRelay:
                    deviceLoopType = ZendenexDeviceLoopDeviceType.RelayOutput;
                    break;
            }

            return deviceLoopType;
        }

        private static void setDevice(
            InputDeviceConfiguration binaryBlock, IObjectCache objectCache)
        {
            var allDevices = objectCache.GetAlveVikLookup(OpenAlveVikType.Device);
            // The controller is the one named by the cache's remote address, so devices are
            // matched and created under the controller being translated.
            var controller = objectCache.GetAlveVik(
                objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;
            var deviceType = getDeviceType(binaryBlock.DeviceLoopDeviceType);
            var device = DeviceConfigurationTranslator.FindDevice(
                allDevices, deviceType, binaryBlock.DeviceNumber, controller, objectCache, null);

            if (device == null)
            {
                 // A new device gets the next logical id after the highest Device already in the
                 // lookup: ids 3 and 7 give 8, and an empty lookup gives 1.
                 device = DeviceConfigurationTranslator.CreateDevice(
                    deviceType, binaryBlock.DeviceNumber, controller, null, 0);

                var allDevicesIncludeCreatedDevice = allDevices.Values.OfType<Device>();
                if (allDevicesIncludeCreatedDevice.Count() > 0)
                    device.LogicalId = allDevicesIncludeCreatedDevice.Max(d => d.LogicalId) + 1;
                else device.LogicalId = 1;
                objectCache.StoreAlveVik(device);
            }
            // Flagging the device as translated happens whether it was found or newly created.
            device.IsTranslatedObject = true;

            createInput(binaryBlock, device, objectCache);
        }

        private static void setKeypad(InputDeviceConfiguration binaryBlock, IObjectCache objectCache)
        {
            var allKeypads = objectCache.GetAlveVikLookup(OpenAlveVikType.Keypad);
            var deviceType = getDeviceType(binaryBlock.DeviceLoopDeviceType);
            var keypad = (Keypad)DeviceConfigurationTranslator.FindDevice(
                allKeypads, deviceType, binaryBlock.DeviceNumber, null, objectCache, null);

            if (keypad == null)
            {
                keypad = DeviceConfigurationTranslator.CreateKeypad(deviceType, binaryBlock.DeviceNumber);
                // A new keypad takes the block's own Id as its logical id, which is also the id
                // its input will get, instead of the next free id used for devices.
                keypad.LogicalId = binaryBlock.Id;
                objectCache.StoreAlveVik(keypad);
            }
            keypad.IsTranslatedObject = true;
            // Turns on IO for every keypad that carries an input, whether it was found or created.
            keypad.EnableIO = true;

            createInput(binaryBlock, keypad, objectCache);
        }

        private static void createInput(InputDeviceConfiguration binaryBlock,
            AlveVik device, IObjectCache objectCache)
        {
            // The Input is keyed by the block Id, the same key InputConfigurationTranslator uses
            // later to find it.
            var input = objectCache.GetAlveVik(
                binaryBlock.Id, OpenAlveVikType.Input) as Input;
            if (input == null)
            {
                input = new Input();
                input.LogicalId = binaryBlock.Id;
                objectCache.StoreAlveVik(input);
            }
            // This flag is what lets InputConfigurationTranslator fill in the input's settings
            // afterwards.
            input.IsTranslatedObject = true;
            // The parent's logical id, type and hardware type are copied so ToPelnoZo can read the
            // parent back through ParentId.
            input.ParentId = device.LogicalId;
            input.ParentType = device.AlveVikType;
            input.HardwareType = DeviceConfigurationTranslator.GetDeviceHardwareType(device);
            input.PhysicalId = binaryBlock.PhysicalId;
        }
    }
}
