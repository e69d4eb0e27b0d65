/*
 * Translates elevator-adaptor events between Zendenex and Solrovia messages in both directions,
 * following the counter translator's pattern with two additions: a device id and power-fail
 * events. ToOpenSolrovia maps RTU status, alarm and isolate function codes to an
 * ElevatorControllerEventType. It then builds an isolate, power-fail or plain
 * ElevatorControllerEventMessage and stamps the device id on it. ToZendenex reverses the mapping,
 * turning PowerFail back into a PointMissingFromSorter alarm and passing the device id into alarm
 * and isolate payloads. The class has no fields, and both methods rely on EventTranslatorBase
 * helpers for time, address and RTU-number conversion.
 */
using System;
using System.Collections.Generic;

using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    class ElevatorControllerEventTranslator : EventTranslatorBase
    {
        public ElevatorControllerEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Returns null when the payload is not a ZendenexEvent or has no elevator mapping;
        /// otherwise it returns a new list holding one message.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            bool retained = false;
            // No initializer is needed: every switch branch that breaks assigns eventType and
            // every other path returns, which satisfies definite assignment for its use after the
            // switch.
            ElevatorControllerEventType eventType;
            CauseType cause = 0;
            ushort deviceNumber = 0;
            // Stays -1 unless the event is an alarm or a cleared alarm, and is written to every
            // outgoing message at the end.
            int deviceId = -1;
            ZendenexEvent eventData = message.Payload as ZendenexEvent;
            if (eventData == null)
            {
                return null;
            }

            DateTime eventTime = this.GetDeviceEventTimeUtc(sourceAddress, eventData.Time, eventData.Date);
            LogicalAddress sourceEventAddress = this.DetermineEventAddress(message);
            ElevatorControllerEventType? isolate = null;

            switch (eventData.FunctionCode)
            {
                case ZendenexFunctionCode.RtuStatus:
                    var rtuStatus = eventData as IZendenexStatusReport;
                    deviceNumber = (ushort) rtuStatus.DeviceNumber;
                    switch (rtuStatus.StatusType)
                    {
                        // Only the elevator adaptor reset report is translated, as
                        // ServerStatusChange; other status types yield null.
                        case RtuStatusType.ElevatorAdaptorResetReport:
                            eventType = ElevatorControllerEventType.ServerStatusChange;
                            break;

                        default:
                            return null;
                    }
                    break;

                case ZendenexFunctionCode.Alarm:
                case ZendenexFunctionCode.AlarmCleared:
                    {
                        if (eventData.FunctionCode == ZendenexFunctionCode.AlarmCleared)
                            retained = true;
                        var internalAlarm = eventData as InternalAlarmEvent;
                        deviceNumber = (ushort) internalAlarm.DeviceNumber;
                        deviceId = internalAlarm.DeviceId;
                        switch (internalAlarm.AlarmType)
                        {
                            case InternalAlarmType.Warning:
                                eventType = ElevatorControllerEventType.AlarmTypeWarning;
                                break;
                            case InternalAlarmType.Alarm:
                                eventType = ElevatorControllerEventType.AlarmTypeAlarm;
                                break;
                            // PointMissingFromSorter is carried as PowerFail, and ToZendenex maps
                            // PowerFail back to this alarm type.
                            case InternalAlarmType.PointMissingFromSorter:
                                eventType = ElevatorControllerEventType.PowerFail;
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
                    // With no default branch, an isolate type outside these four leaves cause at
                    // zero instead of rejecting the event.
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
                    // Every isolate/deisolate event is typed IsolationStatus, with its alarm level
                    // kept separately in isolate; Warning and Alarm are the only accepted levels.
                    eventType = ElevatorControllerEventType.IsolationStatus;
                    switch (pointIsolate.AlarmType)
                    {
                        case InternalAlarmType.Warning:
                            isolate = ElevatorControllerEventType.AlarmTypeWarning;    // Isolate/Deisolate isVector
                            break;
                        case InternalAlarmType.Alarm:
                            isolate = ElevatorControllerEventType.AlarmTypeAlarm;
                            break;
                        default:
                            return null;
                    }

                    break;
                }
                default:
                    return null;
            }

            ElevatorControllerEventMessage eventMessage;
            switch (eventType)
            {
                case ElevatorControllerEventType.IsolationStatus:
                    // The isolate/deisolate event is known to be a vector event, so it is assumed that the open message is a vector message and contains the necessary isolated event data.
                    eventMessage = new ElevatorControllerIsolateEvent(sourceEventAddress, sourceAddress, eventTime,
                        deviceNumber, null, null, cause, null, isolate,
                        retained, MessageFormat.Vector, message.GetBytes());
                    break;
                // The first power-fail state argument is always PowerDown, and the second is
                // PowerUp when retained and PowerDown otherwise. Example: PointMissingFromSorter
                // arriving as AlarmCleared gives PowerDown, then PowerUp, with retained true.
                case ElevatorControllerEventType.PowerFail:
                    eventMessage = new ElevatorControllerPowerFailEvent(sourceEventAddress, sourceAddress, eventTime,
                        deviceNumber, null, null, cause, null, PowerFailState.PowerDown, retained ? PowerFailState.PowerUp : PowerFailState.PowerDown,
                        retained, MessageFormat.Vector, message.GetBytes());
                    break;
                default:
                    // Alarm warnings, alarms and the reset status use the plain message class with
                    // eventType as mapped.
                    eventMessage = new ElevatorControllerEventMessage(sourceEventAddress, sourceAddress, eventTime,
                        deviceNumber, null, null, cause, null, eventType,
                        retained, MessageFormat.Vector, message.GetBytes());
                    break;
            }
            // Set after construction so that it applies to whichever of the three message classes
            // was chosen; it is -1 for status and isolate events.
            eventMessage.DeviceId = deviceId;

            return new List<Message>() { eventMessage };
        }

        /// <summary>
        /// Rebuilds a payload tagged as an elevator adaptor from an ElevatorControllerEventMessage;
        /// event types without a mapping return null.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            InternalAlarmType alarmType = InternalAlarmType.NoAlarmCleared;
            DateTime localTime;
            // Local time is derived from the message's logical source address, not its event
            // address, and only node addresses are converted; otherwise the UTC timestamp is used
            // as is.
            if (message.LogicalSourceAddress.Type == NodeType.Node)
            {
                localTime = GetDeviceLocalTime(message.LogicalSourceAddress, message.UtcTimestamp);
            }
            else
            {
                localTime = message.UtcTimestamp;
            }

            ElevatorControllerEventMessage eventMessage = message as ElevatorControllerEventMessage;
            int deviceNumber = (int)eventMessage.ObjectId;
            bool restore = eventMessage.Restore;

            bool matched = false;
            bool isIsolated = false;
            bool isStatus = false;
            // Initialized to the only status type this translator produces, so the
            // ServerStatusChange case assigns the same value again.
            RtuStatusType statusType = RtuStatusType.ElevatorAdaptorResetReport;

            switch (eventMessage.EventType)
            {
                case ElevatorControllerEventType.AlarmTypeAlarm:
                    alarmType = InternalAlarmType.Alarm;
                    matched = true;
                    break;
                case ElevatorControllerEventType.AlarmTypeWarning:
                    alarmType = InternalAlarmType.Warning;
                    matched = true;
                    break;
                case ElevatorControllerEventType.PowerFail:
                    // PowerFail is sent as an internal alarm of type PointMissingFromSorter, with
                    // Restore passed along as for any other alarm.
                    alarmType = InternalAlarmType.PointMissingFromSorter;
                    matched = true;
                    break;
                case ElevatorControllerEventType.ServerStatusChange:
                    statusType = RtuStatusType.ElevatorAdaptorResetReport;
                    isStatus = true;
                    break;

                case ElevatorControllerEventType.IsolationStatus:
                    // alarmType stays NoAlarmCleared when the message is not an
                    // ElevatorControllerIsolateEvent, when EventIsolated is empty, or when it
                    // holds another value; the isolate payload is still built.
                    var isolateEvent = message as ElevatorControllerIsolateEvent;
                    if (isolateEvent != null)
                    {
                        // Isolate/Deisolate isVector
                        if (isolateEvent.EventIsolated.HasValue)
                        {
                            switch (isolateEvent.EventIsolated.Value)
                            {
                                case ElevatorControllerEventType.AlarmTypeAlarm:
                                    alarmType = InternalAlarmType.Alarm;
                                    break;
                                case ElevatorControllerEventType.AlarmTypeWarning:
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
            // The switch sets exactly one flag, so the branch order here does not affect which
            // payload is built; unlike the counter translator, alarms carry the message's
            // DeviceId.
            if (matched)
            {
                payload = CreateInternalAlarmEvent(restore, null, SolroviaDeviceType.RtuTypeElevatorAdaptor, alarmType, deviceNumber, eventMessage.DeviceId, localTime);
            }
            else if (isStatus)
            {
                payload = new RtuStatusReportEvent(SolroviaDeviceType.RtuTypeElevatorAdaptor, statusType, deviceNumber, localTime);
            }
            else if (isIsolated)
            {
                InternalIsolateEventType causeIsolation = ConvertIsolateCause(eventMessage.Cause);

                // Isolate payloads get zeros for the four positional values after deviceNumber,
                // then the message DeviceId and ignoreStatus true. Example: IsolationStatus with
                // EventIsolated AlarmTypeAlarm and Restore false becomes an
                // InternalPointIsolateEvent with alarmType Alarm.
                if (restore)
                    payload = new InternalPointDeisolateEvent(SolroviaDeviceType.RtuTypeElevatorAdaptor, 
                        causeIsolation, alarmType, deviceNumber, 0, 0, 0, 0, eventMessage.DeviceId, localTime, ignoreStatus: true);
                else
                    payload = new InternalPointIsolateEvent(SolroviaDeviceType.RtuTypeElevatorAdaptor, 
                        causeIsolation, alarmType, deviceNumber, 0, 0, 0, 0, eventMessage.DeviceId, localTime, ignoreStatus: true);
            }

            // Each case that reaches here sets a flag, so payload can be null here only if
            // CreateInternalAlarmEvent returns null.
            if (payload == null)
                return null;

            // The RTU number comes from DetermineRtuNumber on the event message; the port is 0,
            // and the message is marked neither internal nor streaming.
            return new ZendenexMessage(this.DetermineRtuNumber(eventMessage), portNumber: 0, internalMessage: false, streamingMessage: false, newMessage: payload);
        }
    }
}
