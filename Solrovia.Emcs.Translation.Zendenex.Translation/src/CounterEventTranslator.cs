/*
 * Translates counter-adaptor events between Zendenex messages and Solrovia messages in both
 * directions, using the time, address and RTU-number helpers of EventTranslatorBase.
 * ToOpenSolrovia reads the function code of an incoming ZendenexEvent and maps its status, alarm
 * or isolate details to a CounterEventType, a cause and a retained flag. It wraps the result in a
 * single CounterEventMessage or CounterIsolateEvent. ToZendenex runs the mapping the other way,
 * building a status report, an internal alarm or a point isolate/deisolate payload from the event
 * type and the Restore flag. The class has no fields, so the two methods share only what the base
 * constructor stores.
 */
using System;
using System.Collections.Generic;

using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using CounterEventType = Solrovia.Messaging.Enums.CounterEventType;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    class CounterEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// controllerOffset, systemId and timeZoneData are only forwarded to EventTranslatorBase.
        /// </summary>
        public CounterEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Returns null, not an empty list, when the payload is not a ZendenexEvent or when its
        /// function code, status type or alarm type has no counter mapping; otherwise the list
        /// holds exactly one message.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // retained stays false for the raising events (Alarm, PointIsolate) and becomes true
            // for their clearing counterparts (AlarmCleared, PointDeisolate); it is passed to the
            // message constructor as the retained argument.
            bool retained = false;
            // Later compared with StatusTypePointControlActionFault to choose the message class,
            // so each branch of the switch that does not return must set it.
            CounterEventType eventType = 0;
            // Stays at enum zero for status and alarm events, and also for an isolate whose
            // IsolateType matches none of the four cases below.
            CauseType cause = 0;
            ushort deviceNumber = 0;
            ZendenexEvent eventData = message.Payload as ZendenexEvent;
            if (eventData == null)
            {
                return null;
            }

            // Event time and event address are worked out before the function code is inspected,
            // so they are computed even for events that are later rejected with null.
            DateTime eventTime = this.GetDeviceEventTimeUtc(sourceAddress, eventData.Time, eventData.Date);
            LogicalAddress sourceEventAddress = this.DetermineEventAddress(message);
            List<Message> messages = new List<Message>();

            // Holds the alarm level of an isolate/deisolate event separately from eventType, which
            // for those events is always StatusTypePointControlActionFault.
            CounterEventType? isolate = null;

            switch (eventData.FunctionCode)
            {
                // Only the ServerReset status type is translated; every other RTU status type
                // yields null.
                case ZendenexFunctionCode.RtuStatus:
                    var rtustatus = eventData as IZendenexStatusReport;
                    deviceNumber = (ushort)rtustatus.DeviceNumber;
                    switch (rtustatus.StatusType)
                    {
                        case RtuStatusType.ServerReset:
                            eventType = CounterEventType.StatusTypeCounterReset;
                            break;

                        default:
                            return null;
                    }
                    break;

                case ZendenexFunctionCode.Alarm:
                case ZendenexFunctionCode.AlarmCleared:
                    {
                        // Example: an AlarmCleared event with AlarmType Warning gives retained =
                        // true and eventType AlarmTypeCounterWarning, which produces a plain
                        // CounterEventMessage.
                        if (eventData.FunctionCode == ZendenexFunctionCode.AlarmCleared)
                            retained = true;

                        var internalAlarm = eventData as InternalAlarmEvent;
                        deviceNumber = (ushort)internalAlarm.DeviceNumber;
                        switch (internalAlarm.AlarmType)
                        {
                            case InternalAlarmType.Warning:
                                eventType = CounterEventType.AlarmTypeCounterWarning;
                                break;
                            case InternalAlarmType.Alarm:
                                eventType = CounterEventType.AlarmTypeCounterAlarm;
                                break;
                            default:
                                return null;
                        }
                        break;
                    }

                case ZendenexFunctionCode.PointDeisolate:
                case ZendenexFunctionCode.PointIsolate:
                    {
                        if (eventData.FunctionCode == ZendenexFunctionCode.PointDeisolate)
                            retained = true;

                        var pointIsolate = eventData as InternalPointIsolate;
                        deviceNumber = (ushort)pointIsolate.DeviceNumber;
                        // The isolate type only selects the cause; with no default branch, an
                        // unlisted type keeps cause at zero instead of rejecting the event.
                        switch (pointIsolate.IsolateType)
                        {
                            case InternalIsolateEventType.Faulty:
                                cause = CauseType.FaultyIsolateDevice;
                                break;
                            case InternalIsolateEventType.Maintenance:
                                cause = CauseType.TechnicianIsolateDevice;
                                break;
                            case InternalIsolateEventType.MalfunctionAlarm:
                                cause = CauseType.MalFunctionAlarmIsolateDevice;
                                break;
                            case InternalIsolateEventType.Test:
                                cause = CauseType.TestIsolateDevice;
                                break;
                        }
                        // Every isolate/deisolate event gets this event type; its alarm level goes
                        // into isolate, and an alarm type other than Warning or Alarm rejects the
                        // event.
                        eventType = CounterEventType.StatusTypePointControlActionFault;
                        switch (pointIsolate.AlarmType)
                        {
                            case InternalAlarmType.Warning:
                                isolate = CounterEventType.AlarmTypeCounterWarning;    // Isolate/Deisolate isVector
                                break;
                            case InternalAlarmType.Alarm:
                                isolate = CounterEventType.AlarmTypeCounterAlarm;
                                break;
                            default:
                                return null;
                        }

                        break;
                    }
                default:
                    return null;

            }

            CounterEventMessage eventMessage;
            // Example: PointDeisolate with Maintenance and Warning arrives here with retained
            // true, cause TechnicianIsolateDevice and isolate AlarmTypeCounterWarning, so a
            // CounterIsolateEvent is built with isolate in the argument position that eventType
            // takes below.
            if (eventType == CounterEventType.StatusTypePointControlActionFault)
            {
                // The isolate/deisolate event is known to be a vector event, so it is assumed that the open message contains the necessary isolated event data.
                eventMessage = new CounterIsolateEvent(sourceEventAddress, sourceAddress, eventTime,
                    deviceNumber, null, null, cause, null, isolate,
                    retained, MessageFormat.Vector, message.GetBytes());
            }
            else
            {
                // Status and alarm events; both message kinds use MessageFormat.Vector and embed
                // the raw Zendenex bytes from message.GetBytes().
                eventMessage = new CounterEventMessage(sourceEventAddress, sourceAddress, eventTime,
                    deviceNumber, null, null, cause, null, eventType,
                    retained, MessageFormat.Vector, message.GetBytes());
            }
            messages.Add(eventMessage);

            return messages;
        }

        /// <summary>
        /// Rebuilds a Zendenex payload from a CounterEventMessage and returns null for event types
        /// without a counter mapping.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            InternalAlarmType alarmType = InternalAlarmType.NoAlarmCleared;
            DateTime localTime;
            var eventMessage = message as CounterEventMessage;
            // Only node addresses are converted to device local time; for any other address type
            // the UTC timestamp is used unchanged as the local time.
            if (eventMessage.EventAddress.Type == NodeType.Node)
            {
                localTime = GetDeviceLocalTime(eventMessage.EventAddress, message.UtcTimestamp);
            }
            else
            {
                localTime = message.UtcTimestamp;
            }

            int deviceNumber = (int)eventMessage.ObjectId;
            // Restore is handed to CreateInternalAlarmEvent for alarms, and for isolate events it
            // chooses the deisolate payload over the isolate one.
            bool restore = eventMessage.Restore;

            // The switch sets at most one of matched, isStatus and isIsolated, so the order of the
            // if/else chain below does not change the result.
            bool matched = false;
            bool isIsolated = false;
            bool isStatus = false;
            RtuStatusType statusType = 0;

            switch (eventMessage.EventType)
            {
                case CounterEventType.AlarmTypeCounterAlarm:
                    alarmType = InternalAlarmType.Alarm;
                    matched = true;
                    break;
                case CounterEventType.AlarmTypeCounterWarning:
                    alarmType = InternalAlarmType.Warning;
                    matched = true;
                    break;

                case CounterEventType.StatusTypeCounterReset:
                    statusType = RtuStatusType.ServerReset;
                    isStatus = true;
                    break;

                case CounterEventType.StatusTypePointControlActionFault:
                    // alarmType stays NoAlarmCleared when the message is not a
                    // CounterIsolateEvent, when EventIsolated is empty, or when it holds a value
                    // other than alarm or warning; the isolate payload is still built in those
                    // cases.
                    var isolateEvent = message as CounterIsolateEvent;
                    if (isolateEvent != null)
                    {
                        // Isolate/Deisolate isVector
                        if (isolateEvent.EventIsolated.HasValue)
                        {
                            switch (isolateEvent.EventIsolated.Value)
                            {
                                case CounterEventType.AlarmTypeCounterAlarm:
                                    alarmType = InternalAlarmType.Alarm;
                                    break;
                                case CounterEventType.AlarmTypeCounterWarning:
                                    alarmType = InternalAlarmType.Warning;
                                    break;
                            }
                        }
                    }

                    isIsolated = true;
                    break;

                default:
                    return null;
            }

            IZendenexPayload payload = null;
            if (isStatus)
            {
                payload = new RtuStatusReportEvent(SolroviaDeviceType.RtuTypeFMSAdaptorCounters, statusType, deviceNumber, localTime);
            }
            else if (matched)
            {
                payload = CreateInternalAlarmEvent(restore, null, SolroviaDeviceType.RtuTypeFMSAdaptorCounters, alarmType, deviceNumber, localTime);
            }
            else if (isIsolated)
            {
                // Example: a CounterIsolateEvent with EventIsolated AlarmTypeCounterWarning and
                // Restore true yields alarmType Warning and an InternalPointDeisolateEvent whose
                // cause is converted back by ConvertIsolateCause.
                InternalIsolateEventType causeIsolation = ConvertIsolateCause(eventMessage.Cause);

                if (restore)
                    payload = new InternalPointDeisolateEvent(SolroviaDeviceType.RtuTypeFMSAdaptorCounters,
                        causeIsolation, alarmType, deviceNumber, time: localTime);
                else
                    payload = new InternalPointIsolateEvent(SolroviaDeviceType.RtuTypeFMSAdaptorCounters,
                        causeIsolation, alarmType, deviceNumber, time: localTime);
            }

            // Each case that reaches here sets one of the three flags, so payload can be null here
            // only if CreateInternalAlarmEvent returns null.
            if (payload == null)
                return null;

            // The RTU number comes from DetermineRtuNumber on the event message; the port is
            // always 0, and the message is marked neither internal nor streaming.
            return new ZendenexMessage(this.DetermineRtuNumber(eventMessage), portNumber: 0, internalMessage: false, streamingMessage: false, newMessage: payload);
        }
    }
}
