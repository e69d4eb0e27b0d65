/*
 * Converts port-level internal events between Zendenex payloads and OpenSolrovia port event
 * messages, in both directions. ToOpenSolrovia reads the payload's function code and maps raw
 * status reports, internal point isolates and de-isolates, and internal alarms and latched-state
 * changes onto a PortEventType, a cause and a raised flag. It wraps them in a PortIsolateEvent or
 * a PortEventMessage whose time is shifted from device time to server UTC. ToZendenex reverses
 * this: from the event type it picks a device type, an alarm type or status code, and a status
 * report, internal alarm or isolate payload, and turns the UTC timestamp back into port local
 * time. A battery charger number crosses between the two directions in the message's Priority.
 */
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using System;
using System.Collections.Generic;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Creates a translator for port Solrovia 1000 to OpenSolrovia events
    /// </summary>
    internal class PortEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Creates a translator for port Solrovia 1000 to OpenSolrovia events
        /// </summary>
        public PortEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Translate a Solrovia 1000 message to an OpenSolrovia message
        /// </summary>
        /// <param name="message">Message being translated to OpenSolrovia</param>
        /// <param name="sourceAddress">Source Address</param>
        /// <param name="sequenceId">Sequence identifier for divided messages. Use messageDivider.dividedSequenceId</param>
        /// <param name="sequenceIdReset">Indicates the sequence identifier has reset, A new sequence has started</param>
        /// <returns>Returns an OpenSolrovia message</returns>
        /// <remarks>
        /// Converted messages that require further messages to be generated should return a collection of messages in the correct transmission order; eg notify messages
        /// </remarks>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Only the isolate and internal alarm cases set this before falling through. Status
            // reports, de-isolates and latched-state changes leave it false.
            bool raisedAlarm = false;
            // Every path that reaches message construction overwrites eventType, so PortOffline is
            // only a starting value and is never emitted from here.
            var eventType = PortEventType.PortOffline;
            // Stays None for every non-isolate event, and for isolates whose isolate type is not
            // one of the four mapped transactions.
            var cause = CauseType.None;
            ushort deviceNumber = 0;
            // Set only for battery-or-voltage alarms from one of the two battery chargers. It is
            // copied to the outgoing message's Priority, so it stays null in every other case.
            int? alarmPriority = null;

            var originalEvent = message.Payload as ZendenexEvent;
            // A payload that is not an event yields null rather than an empty collection.
            if (originalEvent == null)
            {
                return null;
            }

            // The device's separate time and date fields are resolved against the source address.
            // ToZendenex does the reverse with GetDeviceLocalTime.
            var eventTime = GetDeviceEventTimeUtc(sourceAddress, originalEvent.Time, originalEvent.Date); // Convert the time on the port to time on the server

            LogicalAddress eventAddress = DetermineEventAddress(message);

            var messages = new List<Message>();

            // Filled only for point isolate events, with the kind of input that was isolated,
            // because eventType itself is then just PointIsolate.
            PortEventType? eventIsolated = null;

            switch (originalEvent.FunctionCode)
            {
                case ZendenexFunctionCode.RawStatusReport:
                    // The function code decides which event class the payload is read as, here and
                    // in the cases below.
                    var senderStatus = originalEvent as IZendenexStatusReport;
                    deviceNumber = (ushort)senderStatus.DeviceNumber; // 0 for a port
                    // Only the six internal power supply status types become events. Any other
                    // status type drops the message by returning null.
                    switch (senderStatus.StatusType)
                    {
                        case RtuStatusType.PowerSupplyInternalBatteryFan:
                            eventType = PortEventType.BatterySupplyFanDetail;
                            break;
                        case RtuStatusType.PowerSupplyInternalBattery:
                            eventType = PortEventType.BatterySupplyDetail;
                            break;
                        case RtuStatusType.PowerSupplyInternalAuxAFan:
                            eventType = PortEventType.AuxASupplyFanDetail;
                            break;
                        case RtuStatusType.PowerSupplyInternalAuxBFan:
                            eventType = PortEventType.AuxBSupplyFanDetail;
                            break;
                        case RtuStatusType.PowerSupplyInternalAuxA:
                            eventType = PortEventType.AuxASupplyDetail;
                            break;
                        case RtuStatusType.PowerSupplyInternalAuxB:
                            eventType = PortEventType.AuxBSupplyDetail;
                            break;
                        default:
                            return null;
                    }
                    break;

                case ZendenexFunctionCode.InternalPointIsolate:
                    // Isolate marks the event raised and then shares the de-isolate handling, so
                    // the two differ only in raisedAlarm. For example, an isolate of an ATR input
                    // yields PointIsolate with eventIsolated ATRInputChanged and raisedAlarm true;
                    // the matching de-isolate yields the same with false.
                    raisedAlarm = true;
                    goto case ZendenexFunctionCode.InternalPointDeIsolate;

                case ZendenexFunctionCode.InternalPointDeIsolate:
                    var isolate = originalEvent as InternalPointIsolate;
                    deviceNumber = (ushort)isolate.DeviceNumber;
                    eventType = PortEventType.PointIsolate;
                    // Only alarm and ATR inputs can be isolated. Any other alarm type returns null
                    // before the cause is looked at.
                    switch (isolate.AlarmType)
                    {
                        case InternalAlarmType.AlarmInput:
                            eventIsolated = PortEventType.AlarmInputChanged;
                            break;
                        case InternalAlarmType.ATRInput:
                            eventIsolated = PortEventType.ATRInputChanged;
                            break;
                        default:
                            return null;
                    }
                    // An unrecognised isolate type is not rejected: cause stays None and the event
                    // is still produced.
                    switch (isolate.IsolateType)
                    {
                        case InternalIsolateEventType.KeypadIsolateTransaction:
                            cause = CauseType.KeypadIsolate;
                            break;
                        case InternalIsolateEventType.SolroviaSoftwareTransaction:
                            cause = CauseType.SoftwareIsolate;
                            break;
                        case InternalIsolateEventType.MajorAlarmTransaction:
                            cause = CauseType.MajorAlarmIsolate;
                            break;
                        case InternalIsolateEventType.SyncTransaction:
                            cause = CauseType.SynchronizeIsolate;
                            break;
                        default:
                            break;
                    }

                    break;

                case ZendenexFunctionCode.InternalAlarm:
                    // Same pattern as isolate. A raised alarm sets the flag, while a latched-state
                    // change shares the mapping with the flag left false.
                    raisedAlarm = true;
                    goto case ZendenexFunctionCode.InternalLatchedStateChanged;

                case ZendenexFunctionCode.InternalLatchedStateChanged:
                    var internalAlarm = originalEvent as InternalAlarmEvent;

                    deviceNumber = (ushort)internalAlarm.DeviceNumber;
                    // Alarm types not listed here return null, so no event is produced for them.
                    switch (internalAlarm.AlarmType)
                    {
                        case InternalAlarmType.AlarmInput:
                            eventType = PortEventType.AlarmInputChanged;
                            break;
                        case InternalAlarmType.ATRInput:
                            eventType = PortEventType.ATRInputChanged;
                            break;
                        case InternalAlarmType.BatteryOrVoltageDetail:
                            eventType = PortEventType.BatteryOrVoltageChanged;
                            // Any other device type leaves alarmPriority null, and ToZendenex then
                            // keeps its default device type for this event.
                            switch (internalAlarm.DeviceType)
                            {
                                // The battery charger number travels in Priority because the event
                                // has no battery index field; ToZendenex reads 2 and 3 back into
                                // the same charger device types.
                                case SolroviaDeviceType.BatteryCharger1:
                                    alarmPriority = 2; // Used as the battery index / BG2ID
                                    break;
                                case SolroviaDeviceType.BatteryCharger2:
                                    alarmPriority = 3; // Used as the battery index / BG2ID
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case InternalAlarmType.BatteryChargerDetail:
                            eventType = PortEventType.BatteryChargingChanged;
                            break;
                        case InternalAlarmType.DCOutputDetail:
                            eventType = PortEventType.DCOutputChanged;
                            break;
                        case InternalAlarmType.ChargerFan:
                            eventType = PortEventType.ChargingFanChanged;
                            break;
                        case InternalAlarmType.TemperatureDetail:
                            eventType = PortEventType.TemperatureChanged;
                            break;
                        case InternalAlarmType.ACIPDetail:
                            // ACIP detail shares ATRInputChanged with ATR input, so ToZendenex
                            // turns both back into an ATR input alarm.
                            eventType = PortEventType.ATRInputChanged;
                            break;
                        default:
                            return null;
                    }
                    break;

                default:
                    return null;
            }

            PortEventMessage eventMessage;
            if (eventType == PortEventType.PointIsolate) // If it's an internal point isolate, you need the point type that has been isolated as well, so send that along
            {
                // The isolated input kind takes the event-type position of PortIsolateEvent,
                // whereas other events put eventType there. The device number is widened to uint
                // in both.
                eventMessage = new PortIsolateEvent(eventAddress, sourceAddress, eventTime, (uint)deviceNumber, null, null, cause, null, eventIsolated, raisedAlarm, MessageFormat.Zendenex, message.GetBytes());
            }
            else
            {
                eventMessage = new PortEventMessage(eventAddress, sourceAddress, eventTime, (uint)deviceNumber, null, null, cause, null, eventType, raisedAlarm, MessageFormat.Zendenex, message.GetBytes());
            }
            // Assigned after construction, on either message type.
            eventMessage.Priority = alarmPriority;

            messages.Add(eventMessage);

            // A successful translation always returns exactly one message.
            return messages;
        }

        /// <summary>
        /// Translate an OpenSolrovia message to a Solrovia 1000 message
        /// </summary>
        /// <param name="message">Message being translated to Solrovia 1000</param>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // Remains PGMIn for status reports, which never read it, and for point isolates with
            // no recognised isolated input kind, which do send it.
            InternalAlarmType internalAlarmType = InternalAlarmType.PGMIn;

            DateTime occuranceTime;

            var portEventMessage = message as PortEventMessage;

            // The UTC timestamp is converted to the port's local clock, mirroring
            // GetDeviceEventTimeUtc in ToOpenSolrovia.
            if (portEventMessage.EventAddress.Type == NodeType.Port)
            {
                occuranceTime = GetDeviceLocalTime(portEventMessage.EventAddress, message.UtcTimestamp);
            }
            else
            {
                occuranceTime = message.UtcTimestamp;
            }

            // Only port event addresses are translated; any other address type produces no
            // message.
            if (portEventMessage.EventAddress.Type != NodeType.Port)
            {
                return null;
            }

            // This default is kept for alarm inputs, alarm-input isolates, Aux A and Aux B supply
            // details, and battery-or-voltage events whose Priority is not 2 or 3.
            SolroviaDeviceType deviceType = SolroviaDeviceType.DContactGroup1; // 20
            var deviceNumber = (int)portEventMessage.ObjectId; // This is the rtu port number for port
            // Restore selects clear versus raise for alarm payloads, and de-isolate versus isolate
            // for point isolates.
            bool restore = portEventMessage.Restore;
            // Each handled case sets exactly one of raised, isolate or statusReport. That flag
            // selects which payload is built after the switch.
            bool raised = false;
            bool isolate = false;
            bool statusReport = false;
            // Read only when statusReport is set.
            RtuStatusType statusCode = 0;

            // Event types not listed here, including PortOffline, return null.
            switch (portEventMessage.EventType)
            {
                case PortEventType.AlarmInputChanged:
                    internalAlarmType = InternalAlarmType.AlarmInput;
                    raised = true;
                    break;

                case PortEventType.ATRInputChanged:
                    internalAlarmType = InternalAlarmType.ATRInput;
                    raised = true;
                    deviceType = SolroviaDeviceType.ATRInputAlarm1;
                    break;

                case PortEventType.BatteryOrVoltageChanged:
                    internalAlarmType = InternalAlarmType.BatteryOrVoltageDetail;
                    raised = true;
                    // Priority 2 or 3 selects the battery charger, matching the mapping in
                    // ToOpenSolrovia; any other value keeps the default device type.
                    switch (portEventMessage.Priority)
                    {
                        case 2:
                            deviceType = SolroviaDeviceType.BatteryCharger1;
                            break;

                        case 3:
                            deviceType = SolroviaDeviceType.BatteryCharger2;
                            break;

                        default:
                            break;
                    }
                    break;

                case PortEventType.BatteryChargingChanged:
                    internalAlarmType = InternalAlarmType.BatteryChargerDetail;
                    raised = true;
                    deviceType = SolroviaDeviceType.DContactGroup1;
                    break;

                case PortEventType.DCOutputChanged:
                    internalAlarmType = InternalAlarmType.DCOutputDetail;
                    raised = true;
                    deviceType = SolroviaDeviceType.ATRInputAlarm1;
                    break;

                case PortEventType.ChargingFanChanged:
                    internalAlarmType = InternalAlarmType.ChargerFan;
                    raised = true;
                    deviceType = SolroviaDeviceType.DContactGroup1;
                    break;

                case PortEventType.TemperatureChanged:
                    internalAlarmType = InternalAlarmType.TemperatureDetail;
                    raised = true;
                    deviceType = SolroviaDeviceType.ATRInputAlarm1;
                    break;

                case PortEventType.PointIsolate:
                    // The isolated input kind sets the alarm type, and for ATR inputs also the ATR
                    // device type. A PointIsolate message that is not a PortIsolateEvent keeps
                    // PGMIn and the default device type.
                    var portIsolateMessage = message as PortIsolateEvent;
                    if (portIsolateMessage != null)
                    {
                        if (portIsolateMessage.EventIsolated.HasValue)
                        {
                            switch (portIsolateMessage.EventIsolated.Value)
                            {
                                case PortEventType.AlarmInputChanged:
                                    internalAlarmType = InternalAlarmType.AlarmInput;
                                    break;

                                case PortEventType.ATRInputChanged:
                                    internalAlarmType = InternalAlarmType.ATRInput;
                                    deviceType = SolroviaDeviceType.ATRInputAlarm1;
                                    break;

                                default: break;
                            }
                        }
                    }
                    isolate = true;
                    break;

                case PortEventType.BatterySupplyFanDetail:
                    deviceType = SolroviaDeviceType.DContactGroup1;
                    statusCode = RtuStatusType.PowerSupplyInternalBatteryFan;
                    statusReport = true;
                    break;

                case PortEventType.BatterySupplyDetail:
                    deviceType = SolroviaDeviceType.DContactGroup1;
                    statusCode = RtuStatusType.PowerSupplyInternalBattery;
                    statusReport = true;
                    break;

                // Both Aux fan details use BatteryCharger1 as the device type, while the Aux
                // supply details below keep the default.
                case PortEventType.AuxASupplyFanDetail:
                    deviceType = SolroviaDeviceType.BatteryCharger1;
                    statusCode = RtuStatusType.PowerSupplyInternalAuxAFan;
                    statusReport = true;
                    break;

                case PortEventType.AuxBSupplyFanDetail:
                    deviceType = SolroviaDeviceType.BatteryCharger1;
                    statusCode = RtuStatusType.PowerSupplyInternalAuxBFan;
                    statusReport = true;
                    break;

                case PortEventType.AuxASupplyDetail:
                    statusCode = RtuStatusType.PowerSupplyInternalAuxA;
                    statusReport = true;
                    break;

                case PortEventType.AuxBSupplyDetail:
                    statusCode = RtuStatusType.PowerSupplyInternalAuxB;
                    statusReport = true;
                    break;

                default:
                    return null;
            }

            IZendenexPayload payload = null;
            if (statusReport)
            {
                // Status report payloads take only the device type, status code, device number and
                // local time; restore is not passed.
                payload = new RtuStatusReportEvent(deviceType, statusCode, deviceNumber, occuranceTime);
            }
            else if (raised)
            {
                payload = CreateInternalAlarmEvent(restore, null, deviceType, internalAlarmType, deviceNumber, occuranceTime);
            }
            else if (isolate)
            {
                // The OpenSolrovia cause is mapped through the base class converter. The isolated
                // input kind is read again here to set the alarm type carried by the isolate
                // payload.
                var isolateCause = EventTranslatorBase.ConvertIsolateCause(portEventMessage.Cause);
                var internalIsolateMessage = message as PortIsolateEvent;
                if (internalIsolateMessage != null)
                {
                    if (internalIsolateMessage.EventIsolated.HasValue)
                    {
                        switch (internalIsolateMessage.EventIsolated.Value)
                        {
                            case PortEventType.AlarmInputChanged:
                                internalAlarmType = InternalAlarmType.AlarmInput;
                                break;

                            case PortEventType.ATRInputChanged:
                                internalAlarmType = InternalAlarmType.ATRInput;
                                break;

                            default: break;
                        }
                    }
                }
                // Restore true builds a de-isolate and false an isolate, the counterpart of
                // ToOpenSolrovia marking isolates raised and de-isolates not.
                if (restore)
                {
                    payload = new InternalPointDeisolateEvent(deviceType, isolateCause, internalAlarmType, deviceNumber, occuranceTime);
                }
                else
                {
                    payload = new InternalPointIsolateEvent(deviceType, isolateCause, internalAlarmType, deviceNumber, occuranceTime);
                }
            }

            if (payload == null)
            {
                return null;
            }

            // The port argument is fixed at 0 here, whereas the command translators derive it from
            // the source address. The RTU comes from the event message.
            return new ZendenexMessage(DetermineRtuNumber(portEventMessage), 0, false, false, payload);
        }
    }
}
