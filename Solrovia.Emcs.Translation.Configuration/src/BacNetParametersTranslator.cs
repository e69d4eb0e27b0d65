/*
 * Converts BACnet settings both ways between a fixed-layout binary parameter block and a site's
 * BMS device, input and action objects. ToOpenSolrovia reads a BacNetParameters block and, when
 * its device record is in use, finds or creates the one BAC BmsDevice in the object cache. It then
 * does the same for BACnet inputs in slots 1 to 32 and actions in slots 1 to 64, matching each by
 * an InternalId equal to its slot and parenting it to the device's LogicalId. ToPelnoZo goes the
 * other way: it reads a Site's device, inputs and actions through the configuration reader and
 * fills a new block, using each object's InternalId as its slot. Paired private mappers convert
 * each enum between the two models, and each falls back to its first listed member for an
 * unmatched value.
 */
using Solrovia.ApplicationServer.AlveVik;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Configuration.PelnoZo.Translation105X;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class BacNetParametersTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;

        public BacNetParametersTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        #region IConfigurationTranslator<ObjectBase> Members

        /// <summary>
        /// Changes the cache in place and returns nothing. When the device record is empty,
        /// setBmsDevice returns null and no input or action slot is read, even if those slots hold
        /// data.
        /// </summary>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // A direct cast, so an argument that is not a BacNetParameters raises
            // InvalidCastException rather than being ignored.
            var binaryBlock = (BacNetParameters)configuration;

            var device = setBmsDevice(binaryBlock, objectCache);
            
            if (device != null)
            {
                setBmsInput(device, binaryBlock, objectCache);
                setBmsAction(device, binaryBlock, objectCache);
            }
        }

        /// <summary>
        /// Builds exactly one block per call from the reader's current data for the site's number.
        /// Each get* helper fills its own part and skips entries it cannot map, which leaves the
        /// block's initial values in those places.
        /// </summary>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            // Any argument that is not a Site, null included, ends in the ArgumentNullException
            // below.
            var site = configuration as Site;
            if (site == null)
                throw new ArgumentNullException("configuration");

            // The reader is only needed in this direction. ToOpenSolrovia works from the cache
            // alone, so a null reader is caught here rather than in the constructor.
            if (configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            var BacNetParameters = new BacNetParameters();

            //GetDevice
            getBmsDevice(site.SiteNumber, BacNetParameters);

            //GetInput
            getBmsInput(site.SiteNumber, BacNetParameters);

            //GetAction
            getBmsAction(site.SiteNumber, BacNetParameters);

            // The single block is wrapped read-only, so callers cannot add entries to or remove
            // them from the returned collection.
            var list = new List<ObjectBase> { BacNetParameters };

            return new ReadOnlyCollection<ObjectBase>(list);
        }

        /// <summary>
        /// Copies the site's one BAC device onto the block header. If there is no such device, or
        /// its hardware is not DeviceBACnet, the block is left untouched, Version included.
        /// </summary>
        private void getBmsDevice(long siteNumber, BacNetParameters binaryBlock)
        {
            var solroviaObjs = this.configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber,
                                                                        OpenAlveVikType.Bmsdevice);

            // SingleOrDefault yields null when there is no BAC device and throws
            // InvalidOperationException when the site has two or more. Cast throws if the reader
            // returns anything that is not a BmsDevice.
            var device = solroviaObjs.Cast<BmsDevice>().Where(d => d.BmsType == BmsType.BAC).SingleOrDefault();

            if (device != null)
            {
                var BacNet = device.DeviceHardware as DeviceBACnet;

                if (BacNet == null)
                    return;

                // Version is set to 0 only on this path, when a BAC device with BACnet hardware
                // was found.
                binaryBlock.Version = 0;

                binaryBlock.Address = BacNet.DeviceInstance;



                // Only the two listed link layers are copied; any other protocol leaves the
                // block's LinkLayer as it was.
                switch (BacNet.Protocol)
                {
                    case BACnetProtocol.ISO8802_3:
                        binaryBlock.LinkLayer = BacNetLinkLayer.ISO8802_3;
                        break;
                    case BACnetProtocol.UDP:
                        binaryBlock.LinkLayer = BacNetLinkLayer.UDP;
                        break;
                    default:
                        break;
                }
                binaryBlock.Retries = BacNet.Retries;

                binaryBlock.Timeout = BacNet.Timeout;

                binaryBlock.SegmentTimeout = BacNet.SegmentTimeout;

                binaryBlock.TransferSize = BacNet.TransferWindowSize;

                binaryBlock.ReceiveSize = BacNet.ReceiveWindowSize;

                // The cast truncates to whole minutes, so an enrollment time of 2 min 59 s is
                // stored as 2. setBmsDevice rebuilds the value from whole minutes, so seconds do
                // not survive a round trip.
                binaryBlock.AlarmEnrollmentTime = (int)BacNet.EnrollmentTime.TotalMinutes;

                // The device's PortNumber refers to a SolroviaPort object, and the block receives
                // that port's PhysicalId. A value of 0 or less skips the lookup and leaves the
                // block's port number unchanged. A reference that resolves to another type throws
                // on the cast.
                if (BacNet.PortNumber > 0)
                {
                    var solroviaPort = (SolroviaPort)this.configurationReader.ReadConfigurationData(BacNet.PortNumber);

                    binaryBlock.PortNumber = solroviaPort.PhysicalId;
                }

                binaryBlock.UdpPortNumber = BacNet.UdpPort;

                binaryBlock.IPAddress = BacNet.IPAddress;

                binaryBlock.Network = BacNet.NetworkNumber;
            }
        }

        /// <summary>
        /// Fills one input slot per BACnet BmsInput, using the input's InternalId as the slot
        /// index, so two inputs with the same InternalId overwrite each other in enumeration order.
        /// Inputs whose Settings are not BACnetInput are skipped.
        /// </summary>
        private void getBmsInput(long siteNumber, BacNetParameters binaryBlock)
        {
            var solroviaObjs = this.configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber,
                                                                        OpenAlveVikType.BMSInput);
            foreach (var input in solroviaObjs.Cast<BmsInput>().Where(i => i.InputType == BmsInputType.BacNet))
            {
                var BacNetInput = input.Settings as BACnetInput;

                if (BacNetInput != null)
                {
                    binaryBlock.SetNotifyType(input.InternalId, getNotificationType(BacNetInput.Notification));

                    binaryBlock.SetInputObjectType(input.InternalId, getObjectType(BacNetInput.ObjectType));

                    binaryBlock.SetEventType(input.InternalId, getEventType(BacNetInput.EventType));

                    binaryBlock.SetPointType(input.InternalId, getPointType(BacNetInput.PointType));

                    // A point number above zero is resolved through the reader to an Input, and
                    // that Input's PhysicalId is written. Otherwise the slot's point number is not
                    // set.
                    if (BacNetInput.PointNumber > 0)
                    {
                        var emcsInput = (Input)this.configurationReader.ReadConfigurationData(BacNetInput.PointNumber);

                        binaryBlock.SetInputPointNumber(input.InternalId, emcsInput.PhysicalId);
                    }
                    binaryBlock.SetDeviceNumber(input.InternalId, BacNetInput.Device);

                    binaryBlock.SetNotificationClass(input.InternalId, BacNetInput.NotificationClass);

                    binaryBlock.SetObjectInstance(input.InternalId, BacNetInput.ObjectInstance);




                }
            }
        }

        /// <summary>
        /// Enumerates every BMSAction object with no ActionType filter and skips those whose
        /// Settings are not BACnetAction. The foreach cast throws if an element is not a BmsAction.
        /// </summary>
        private void getBmsAction(long siteNumber, BacNetParameters binaryBlock)
        {
            var solroviaObjs = this.configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber,
                                                                        OpenAlveVikType.BMSAction);

            foreach (BmsAction action in solroviaObjs)
            {
                var BacNetAction = action.Settings as BACnetAction;

                if (BacNetAction != null)
                {
                    binaryBlock.SetServiceRequestType(action.InternalId, getRequestType(BacNetAction.RequestType));

                    binaryBlock.SetActionObjectType(action.InternalId, getObjectType(BacNetAction.ObjectType));

                    binaryBlock.SetNewPresentValue(action.InternalId, BacNetAction.PresentValue);

                    // The referenced Output's LogicalId goes into the slot. A number of zero or
                    // less leaves the slot's output number unset.
                    if (BacNetAction.OutputNumber > 0)
                    {
                        var emcsOutput = (Output)this.configurationReader.ReadConfigurationData(BacNetAction.OutputNumber);

                        binaryBlock.SetOutputPointNumber(action.InternalId, emcsOutput.LogicalId);
                    }


                    binaryBlock.SetActionDeviceNumber(action.InternalId, BacNetAction.Device);

                    binaryBlock.SetActionObjectInstance(action.InternalId, BacNetAction.ObjectInstance);


                }
            }
        }

        /// <summary>
        /// The helpers from here to the end of the region map the object model's enums to the
        /// block's, and the overloads after IsUsed map them back. An unmatched value returns the
        /// initial default, which here is None.
        /// </summary>
        private static BacNetInputNotification getNotificationType(BACnetNotificationType type)
        {
            var value = BacNetInputNotification.None;

            switch (type)
            {
                case BACnetNotificationType.None:
                    value = BacNetInputNotification.None;
                    break;
                case BACnetNotificationType.Alarm:
                    value = BacNetInputNotification.Alarm;
                    break;
                case BACnetNotificationType.Event:
                    value = BacNetInputNotification.Event;
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Unmatched object types come back as AnalogInput, so after translation they cannot be
        /// told apart from a real analog input.
        /// </summary>
        private static BacNetObject getObjectType(BACnetObjectType type)
        {
            var value = BacNetObject.AnalogInput;

            switch (type)
            {
                case BACnetObjectType.AnalogInput:
                    value = BacNetObject.AnalogInput;
                    break;
                case BACnetObjectType.AnalogOUtput:
                    value = BacNetObject.AnalogOUtput;
                    break;
                case BACnetObjectType.AnalogValue:
                    value = BacNetObject.AnalogValue;
                    break;
                case BACnetObjectType.BinaryIntput:
                    value = BacNetObject.BinaryIntput;
                    break;
                case BACnetObjectType.BinaryOutput:
                    value = BacNetObject.BinaryOutput;
                    break;
                case BACnetObjectType.BinaryValue:
                    value = BacNetObject.BinaryValue;
                    break;
                case BACnetObjectType.MultiStateInput:
                    value = BacNetObject.MultiStateInput;
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Falls back to NewStatus for any unmatched event type.
        /// </summary>
        private static BacNetEvent getEventType(BACnetEventType type)
        {
            var value = BacNetEvent.NewStatus;

            switch (type)
            {
                case BACnetEventType.NewStatus:
                    value = BacNetEvent.NewStatus;
                    break;
                case BACnetEventType.StatusGood:
                    value = BacNetEvent.StatusGood;
                    break;
                case BACnetEventType.StatusNormal:
                    value = BacNetEvent.StatusNormal;
                    break;
                case BACnetEventType.StatusFault:
                    value = BacNetEvent.StatusFault;
                    break;
                case BACnetEventType.StatusAlarm:
                    value = BacNetEvent.StatusAlarm;
                    break;
                case BACnetEventType.NoFirealarm:
                    value = BacNetEvent.NoFirealarm;
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Falls back to IoPoint for any unmatched point type.
        /// </summary>
        private static BacNetPoint getPointType(BACnetPointType type)
        {
            var value = BacNetPoint.IoPoint;

            switch (type)
            {
                case BACnetPointType.IoPoint:
                    value = BacNetPoint.IoPoint;
                    break;
                case BACnetPointType.Virtual:
                    value = BacNetPoint.Virtual;
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Falls back to ReadPresentValue, so an unmatched request type becomes a read.
        /// </summary>
        private static BacNetServiceRequestType getRequestType(BACnetRequestType type)
        {
            var value = BacNetServiceRequestType.ReadPresentValue;

            switch (type)
            {
                case BACnetRequestType.ReadPresentValue:
                    value = BacNetServiceRequestType.ReadPresentValue;
                    break;
                case BACnetRequestType.WriteOn:
                    value = BacNetServiceRequestType.WriteOn;
                    break;
                case BACnetRequestType.WriteOff:
                    value = BacNetServiceRequestType.WriteOff;
                    break;
                case BACnetRequestType.WriteDouble:
                    value = BacNetServiceRequestType.WriteDouble;
                    break;
                case BACnetRequestType.WriteFloat:
                    value = BacNetServiceRequestType.WriteFloat;
                    break;
                default:
                    break;
            }

            return value;
        }
        #endregion

        /// <summary>
        /// Finds or creates the one BAC device in the cache and overwrites its BACnet hardware
        /// settings from the block header. Returns null only when the header record is unused. A
        /// found or created device is returned even when its hardware is not DeviceBACnet and
        /// nothing was copied.
        /// </summary>
        private static BmsDevice setBmsDevice(BacNetParameters binaryBlock, IObjectCache objectCache)
        {
            //Check if something was set in the external configuration file. If nothing was found we return null.
            if (IsUsed(binaryBlock, 1, 0x4, 36) == false)
                return null;

            var solroviaObjs = objectCache.GetAlveVikLookup(OpenAlveVikType.Bmsdevice).Values;

            var device = solroviaObjs.Cast<BmsDevice>().Where(d => d.BmsType == BmsType.BAC).SingleOrDefault();

            if (device == null)
            {
                device = new BmsDevice();

                // A new device takes one more than the highest LogicalId in the lookup: 7 when the
                // existing ids are 2 and 6, or 1 when the lookup is empty.
                if (solroviaObjs.Count() > 0)
                    device.LogicalId = solroviaObjs.Max(d => d.LogicalId) + 1;
                else
                    device.LogicalId = 1;

                device.BmsType = BmsType.BAC;

                // Only a newly created device is passed to StoreAlveVik; a device already in the
                // cache is changed through the reference the lookup returned.
                objectCache.StoreAlveVik(device); //BMS device object
            }

            device.IsTranslatedObject = true;
            // The device's parent is the remote node the cache belongs to, converted to long.
            device.ParentId = (long)objectCache.RemoteAddress.NodeId;

            // When DeviceHardware is not DeviceBACnet, the device is still marked translated and
            // returned, but none of the block's values reach it.
            var BacNet = device.DeviceHardware as DeviceBACnet;

            if (BacNet != null)
            {
                BacNet.DeviceInstance = binaryBlock.Address;

                switch (binaryBlock.LinkLayer)
                {
                    case BacNetLinkLayer.ISO8802_3:
                        BacNet.Protocol = BACnetProtocol.ISO8802_3;
                        break;
                    case BacNetLinkLayer.UDP:
                        BacNet.Protocol = BACnetProtocol.UDP;
                        break;
                    default:
                        break;
                }
                BacNet.Retries = binaryBlock.Retries;

                BacNet.Timeout = binaryBlock.Timeout;

                BacNet.SegmentTimeout = binaryBlock.SegmentTimeout;

                BacNet.TransferWindowSize = binaryBlock.TransferSize;

                BacNet.ReceiveWindowSize = binaryBlock.ReceiveSize;

                // Whole minutes only, the inverse of the truncating conversion in getBmsDevice.
                BacNet.EnrollmentTime = new TimeSpan(0, binaryBlock.AlarmEnrollmentTime, 0);

                // Copied as is; no port lookup is made in this direction.
                BacNet.PortNumber = binaryBlock.PortNumber;               

                BacNet.UdpPort = binaryBlock.UdpPortNumber;

                BacNet.IPAddress = binaryBlock.IPAddress;

                BacNet.NetworkNumber = binaryBlock.Network;
            }
            return device;
        }

        /// <summary>
        /// Walks the 32 input slots of 20 bytes each, starting at offset 0x28. Slot 1 starts at 40,
        /// slot 2 at 60, and slot 32 at 40 + 20 × 31 = 660, ending at 679, just before the action
        /// area at 680. Unused slots are skipped, so any cache objects for them are left as they
        /// were.
        /// </summary>
        private static void setBmsInput(BmsDevice device, BacNetParameters binaryBlock, IObjectCache objectCache)
        {
            for (var i = 1; (i <= 32); i++)
            {
                //Check if something was set in the external configuration file. If nothing was found we skip this record.
                if (IsUsed(binaryBlock, i, 0x28, 20) == false)
                    continue;

                // The lookup is read again on every pass, after any StoreAlveVik call made in the
                // previous pass.
                var solroviaObjs = objectCache.GetAlveVikLookup(OpenAlveVikType.BMSInput).Values;

                // Matched on both input type and slot number, so a second BACnet input with the
                // same InternalId makes SingleOrDefault throw.
                var input = solroviaObjs.Cast<BmsInput>().Where(n => n.InputType == BmsInputType.BacNet && n.InternalId == i).SingleOrDefault();

                if (input == null)
                {
                    input = new BmsInput();

                    // A new id is one past the highest LogicalId among all BMSInput objects,
                    // BACnet or not.
                    if (solroviaObjs.Count() > 0)
                        input.LogicalId = solroviaObjs.Max(c => c.LogicalId) + 1;
                    else
                        input.LogicalId = 1;

                    input.InputType = BmsInputType.BacNet;

                    input.InternalId = i; //fixed value to read it from the binary block

                    objectCache.StoreAlveVik(input);
                }

                input.IsTranslatedObject = true;
                // Inputs and actions are attached to the device's LogicalId, so the device must be
                // resolved or created first. ToOpenSolrovia follows this order.
                input.ParentId = device.LogicalId;

                var BacNetInput = input.Settings as BACnetInput;

                if (BacNetInput != null)
                {
                    // getNotificationtType is the block-to-model mapper; the similarly named
                    // getNotificationType goes the other way. Unmatched notify types become None.
                    BacNetInput.Notification = getNotificationtType(binaryBlock.GetNotifyType(i));

                    BacNetInput.ObjectType = getObjectType(binaryBlock.GetInputObjectType(i));

                    BacNetInput.EventType = getEventType(binaryBlock.GetEventType(i));

                    BacNetInput.PointType = getPointType(binaryBlock.GetPointType(i));

                    // The raw point number from the block is stored without the reader lookup that
                    // getBmsInput makes.
                    BacNetInput.PointNumber = binaryBlock.GetInputPointNumber(i);

                    BacNetInput.Device = binaryBlock.GetDeviceNumber(i);

                    BacNetInput.NotificationClass = binaryBlock.GetNotificationClass(i);

                    BacNetInput.ObjectInstance = binaryBlock.GetObjectInstance(i);
                }
            }
        }

        /// <summary>
        /// Same pattern as setBmsInput over 64 action slots of 16 bytes from offset 680. Slot 1
        /// starts at 680 and slot 64 at 680 + 16 × 63 = 1688, ending at 1703, so the block data
        /// must be at least 1704 bytes or Array.Copy in IsUsed throws.
        /// </summary>
        private static void setBmsAction(BmsDevice device, BacNetParameters binaryBlock, IObjectCache objectCache)
        {
            for (var i = 1; (i <= 64); i++)
            {
                //Check if something was set in the external configuration file. If nothing was found we skip this record.
                if (IsUsed(binaryBlock, i, 680, 16) == false)
                    continue;

                var solroviaObjs = objectCache.GetAlveVikLookup(OpenAlveVikType.BMSAction).Values;

                // Matched on BacnetAction type and slot number; a duplicate makes SingleOrDefault
                // throw.
                var action = solroviaObjs.Cast<BmsAction>().Where(a => a.ActionType == BmsActionType.BacnetAction && a.InternalId == i).SingleOrDefault();

                if (action == null)
                {
                    action = new BmsAction();

                    if (solroviaObjs.Count() > 0)
                        action.LogicalId = solroviaObjs.Max(c => c.LogicalId) + 1;
                    else
                        action.LogicalId = 1;

                    action.ActionType = BmsActionType.BacnetAction;

                    action.InternalId = i;  //fixed value to read it from the binary block

                    objectCache.StoreAlveVik(action);
                }

                action.IsTranslatedObject = true;
                action.ParentId = device.LogicalId;

                var BacNetAction = action.Settings as BACnetAction;

                if (BacNetAction != null)
                {
                    BacNetAction.RequestType = getRequestType(binaryBlock.GetServiceRequestType(i));

                    BacNetAction.ObjectType = getObjectType(binaryBlock.GetActionObjectType(i));

                    BacNetAction.PresentValue = binaryBlock.GetNewPresentValue(i);

                    BacNetAction.OutputNumber = binaryBlock.GetOutputPointNumber(i);

                    BacNetAction.Device = binaryBlock.GetActionDeviceNumber(i);

                    BacNetAction.ObjectInstance = binaryBlock.GetActionObjectInstance(i);


                }
            }
        }

        /// <summary>
        /// Reports whether record id (counted from 1) of recordSize bytes at offset holds data, by
        /// copying that slice and passing it to CommonUtilities.IsUsed. The slice starts at offset
        /// + recordSize × (id − 1); for input slot 3 that is 40 + 20 × 2 = 80. A slice reaching
        /// past the end of the data makes Array.Copy throw.
        /// </summary>
        private static bool IsUsed(BacNetParameters binaryBlock, int id, int offset, int recordSize)
        {
            // We work with a copy of the array so that the original does not get changed

            var block = new byte[recordSize];

            Array.Copy(binaryBlock.GetBinaryData(), offset + recordSize * (id - 1), block, 0, recordSize);

            return CommonUtilities.IsUsed(block);
        }

        /// <summary>
        /// The block-to-object mappers start here. Each mirrors one of the mappers above and
        /// returns its initial value for anything unmatched.
        /// </summary>
        private static BACnetNotificationType getNotificationtType(BacNetInputNotification type)
        {
            var value = BACnetNotificationType.None;

            switch (type)
            {
                case BacNetInputNotification.None:
                    value = BACnetNotificationType.None;
                    break;
                case BacNetInputNotification.Alarm:
                    value = BACnetNotificationType.Alarm;
                    break;
                case BacNetInputNotification.Event:
                    value = BACnetNotificationType.Event;
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Unmatched values fall back to AnalogInput.
        /// </summary>
        private static BACnetObjectType getObjectType(BacNetObject type)
        {
            var value = BACnetObjectType.AnalogInput;

            switch (type)
            {
                case BacNetObject.AnalogInput:
                    value = BACnetObjectType.AnalogInput;
                    break;
                case BacNetObject.AnalogOUtput:
                    value = BACnetObjectType.AnalogOUtput;
                    break;
                case BacNetObject.AnalogValue:
                    value = BACnetObjectType.AnalogValue;
                    break;
                case BacNetObject.BinaryIntput:
                    value = BACnetObjectType.BinaryIntput;
                    break;
                case BacNetObject.BinaryOutput:
                    value = BACnetObjectType.BinaryOutput;
                    break;
                case BacNetObject.BinaryValue:
                    value = BACnetObjectType.BinaryValue;
                    break;
                case BacNetObject.MultiStateInput:
                    value = BACnetObjectType.MultiStateInput;
                    break;
                default:
                    break;
            }

            return value;
        }

        private static BACnetEventType getEventType(BacNetEvent type)
        {
            var value = BACnetEventType.NewStatus;

            switch (type)
            {
                case BacNetEvent.NewStatus:
                    value = BACnetEventType.NewStatus;
                    break;
                case BacNetEvent.StatusGood:
                    value = BACnetEventType.StatusGood;
                    break;
                case BacNetEvent.StatusNormal:
                    value = BACnetEventType.StatusNormal;
                    break;
                case BacNetEvent.StatusFault:
                    value = BACnetEventType.StatusFault;
                    break;
                case BacNetEvent.StatusAlarm:
                    value = BACnetEventType.StatusAlarm;
                    break;
                case BacNetEvent.NoFirealarm:
                    value = BACnetEventType.NoFirealarm;
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Virtual is listed first here, but the default for unmatched values stays IoPoint.
        /// </summary>
        private static BACnetPointType getPointType(BacNetPoint type)
        {
            var value = BACnetPointType.IoPoint;

            switch (type)
            {
                case BacNetPoint.Virtual:
                    value = BACnetPointType.Virtual;
                    break;
                case BacNetPoint.IoPoint:
                    value = BACnetPointType.IoPoint;
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Unmatched request types become ReadPresentValue.
        /// </summary>
        private static BACnetRequestType getRequestType(BacNetServiceRequestType type)
        {
            var value = BACnetRequestType.ReadPresentValue;

            switch (type)
            {
                case BacNetServiceRequestType.ReadPresentValue:
                    value = BACnetRequestType.ReadPresentValue;
                    break;
                case BacNetServiceRequestType.WriteOn:
                    value = BACnetRequestType.WriteOn;
                    break;
                case BacNetServiceRequestType.WriteOff:
                    value = BACnetRequestType.WriteOff;
                    break;
                case BacNetServiceRequestType.WriteDouble:
                    value = BACnetRequestType.WriteDouble;
                    break;
                case BacNetServiceRequestType.WriteFloat:
                    value = BACnetRequestType.WriteFloat;
                    break;
                default:
                    break;
            }

            return value;
        }
	}
}
