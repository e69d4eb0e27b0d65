/*
 * Translates third-party application fire alarms in both directions. Inbound, only external alarm
 * set and reset frames become a ThirdPartyApplicationEventMessage, with the reset code marking a
 * restore. When the device is an application server, the event is addressed to the system node
 * named by its device number. Outbound, a controller address yields an internal input alarm keyed
 * by the event id. Any other address yields a network alarm set or reset frame, with the device
 * number, source element and port kept within byte ranges.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;

    using Solrovia.Emcs.ConfigurationContracts;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    internal class ThirdPartyApplicationEventTranslator : EventTranslatorBase
    {
        public ThirdPartyApplicationEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            var eventPayload = message.Payload as ZendenexEvent;
            if (eventPayload == null)
                return null;

            CauseType cause = 0;
            // Every inbound event is reported as Fire with cause zero; neither value changes
            // below.
            ThirdPartyApplicationEventType eventType = ThirdPartyApplicationEventType.Fire;
            bool restore = false;
            uint pointNumber = 0;
            // Carried into the event's PortNumber, which ToZendenex reads back as the frame port.
            var rtuNumber = message.CpuCardPort;
            // The event time is computed before the function code is checked, so it is also done
            // for frames that end up returning null.
            DateTime eventTimeUtc = GetDeviceEventTimeUtc(sourceAddress, eventPayload.Time, eventPayload.Date);

            LogicalAddress logicalEventAddress = null;
            ThirdPartyApplicationEventMessage newEvent = null;

            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.ExternalAlarmSet:
                case ZendenexFunctionCode.ExternalAlarmReset:
                    // Set and reset share one path: ExternalAlarmReset gives restore true,
                    // ExternalAlarmSet gives false.
                    restore = message.FunctionCode == ZendenexFunctionCode.ExternalAlarmReset;
                    var alarmFunction = eventPayload as NetworkAlarmMessage;
                    // If the payload is not a NetworkAlarmMessage, the event is still built, with
                    // a null event address and point number 0.
                    if (alarmFunction != null)
                    {
                        // The device number serves both as the point number and as the node id of
                        // the System address; for example, device 5 gives System node 5 under this
                        // SystemId.
                        pointNumber = (uint)alarmFunction.DeviceNumber;

                        switch (alarmFunction.DeviceType)
                        {
                            case CpuCardPortDeviceType.AppServer:
                                logicalEventAddress = new LogicalAddress(this.SystemId, NodeType.System, pointNumber);
                                break;
                            default:
                                // Devices other than an application server produce no event.
                                return null;
                        }
                    }

                    break;
                default:
                    return null;
            }

            if (newEvent == null)
            {
                newEvent = new ThirdPartyApplicationEventMessage(
                    logicalEventAddress,
                    sourceAddress,
                    eventTimeUtc,
                    pointNumber,
                    null,
                    null,
                    cause,
                    null,
                    eventType,
                    restore,
                    MessageFormat.ZendenexNative,
                    message.GetBytes()) { PortNumber = rtuNumber };
            }

            ICollection<Message> events = new List<Message>();
            events.Add(newEvent);

            return events;
        }

        public override ZendenexMessage ToZendenex(Message message)
        {
            // Anything that is not a third-party application event returns null.
            var openSolroviaEvent = message as ThirdPartyApplicationEventMessage;
            if (openSolroviaEvent == null)
                return null;

            // The panel expects local time, so the UTC timestamp is converted to the site's time
            // zone for a controller address and to this machine's time zone otherwise.
            var utcTime = GetDeviceLocalTime(openSolroviaEvent.EventAddress, message.UtcTimestamp);

            ZendenexEvent solroviaEvent;
            var deviceType = CpuCardPortDeviceType.AppServer;
            byte deviceNumber = 0;
            var isController = false;

            // Controller addresses take the internal alarm path, where the device number comes
            // from the event id instead.
            if (openSolroviaEvent.EventAddress.Type == NodeType.Controller)
            {
                isController = true;
            }
            else
            {
                var systemId = openSolroviaEvent.EventAddress.NodeId;
                // Other addresses send their node id as the device number, capped at 255: node 42
                // gives 42, node 300 gives 255.
                deviceNumber = systemId < Byte.MaxValue ? (byte)systemId : Byte.MaxValue;
            }

            var eventType = openSolroviaEvent.EventType;
            if (isController)
            {
                InternalAlarmType alarmFunction;
                switch (eventType)
                {
                    case ThirdPartyApplicationEventType.Fire:
                        alarmFunction = InternalAlarmType.Input;
                        // Only Fire is translated; the event id, cast to a byte, becomes the input
                        // number.
                        deviceNumber = (byte)openSolroviaEvent.Id;
                        break;
                    default:
                        return null;
                }

                solroviaEvent = EventTranslatorBase.CreateInternalAlarmEvent(openSolroviaEvent.Restore, null, SolroviaDeviceType.Input, alarmFunction, (int)deviceNumber, utcTime);

                // Internal alarms go out on port 0, with the RTU number determined from the event.
                return new ZendenexMessage(this.DetermineRtuNumber(openSolroviaEvent), 0, false, false, solroviaEvent);
            }

            NetworkAlarmType networkAlarmType;
            switch (eventType)
            {
                case ThirdPartyApplicationEventType.Fire:
                    networkAlarmType = NetworkAlarmType.Fire;
                    break;
                default:
                    return null;
            }

            // Restore chooses between the reset and the set frame; both carry the AppServer device
            // type and the capped device number.
            if (openSolroviaEvent.Restore)
                solroviaEvent = new NetworkAlarmResetEvent(deviceType, networkAlarmType, (int)deviceNumber, 0, utcTime);
            else
                solroviaEvent = new NetworkAlarmSetEvent(deviceType, networkAlarmType, (int)deviceNumber, 0, utcTime);

            var elementType = NetworkElementType.Rtu;
            byte elementNumber = 0;
            // The frame is attributed to an RTU with element 0 unless the source is a workstation,
            // whose node id then becomes the element number through ClampToByte with a bound of
            // 255.
            if (message.LogicalSourceAddress != null && message.LogicalSourceAddress.Type == NodeType.Workstation)
            {
                elementType = NetworkElementType.Workstation;
                elementNumber = BytePacker.ClampToByte((int)message.LogicalSourceAddress.NodeId, Byte.MaxValue);
            }

            // The stored port number passes through ClampToByte with an upper bound of 63 before
            // the frame is built.
            var portNumber = BytePacker.ClampToByte(openSolroviaEvent.PortNumber, 63);

            return new ZendenexMessage(elementType, (int)portNumber, (int)elementNumber, 0, false, false, solroviaEvent);
        }
    }
}
