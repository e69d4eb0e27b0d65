/*
 * Translates output events in both directions between Zendenex controller messages and Solrovia
 * output messages. Inbound, relay output reports become on/off or isolate messages. Internal
 * alarms from a system device or an internal output become on or off events, and isolations become
 * OutputIsolateEvent with the isolated event type. Inbound system-device events are marked with
 * SystemOutput hardware. ToZendenex uses that marker to return WhenOn and WhenIsolated as internal
 * alarm or isolate payloads, and sends all other messages as output reports. ToOpenSolrovia yields
 * a one-element list or null.
 */
using Solrovia.Core.Contracts;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using System;
using System.Collections.Generic;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    class OutputEventTranslator : EventTranslatorBase
    {
        public OutputEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData) : base(controllerOffset, systemId, timeZoneData)
        { }

        /// <summary>
        /// Unlike the keypad translator, this does not check that the payload is an ZendenexEvent. A
        /// non-event payload throws on the next line instead of returning null.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // The switch below uses the message's function code rather than the payload's, and
            // this cast is not checked for null.
            var solroviaEvent = message.Payload as ZendenexEvent;
            DateTime timestamp = GetDeviceEventTimeUtc(sourceAddress, solroviaEvent.Time, solroviaEvent.Date);

            OutputEventMessage translatedEvent = null;

            // Cause stays NoCause unless a branch sets it. On the system-device alarm path it is
            // never set.
            CauseType cause = CauseType.NoCause;
            bool isFull = false;
            OutputEventType eventType;
            ushort outputNumber;

            // Any function code not listed leaves translatedEvent null, and the method returns
            // null at the end.
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.OutputReport:
                    var outputEvt = solroviaEvent as OutputReportEvent;
                    if (outputEvt != null)
                    {
                        // Time limit takes precedence over local, and local over system. A report
                        // flagged both at time limit and local therefore gets CauseType.TimeLimit.
                        if (outputEvt.IsAtTimeLimit)
                            cause = CauseType.TimeLimit;
                        else if (outputEvt.IsLocal)
                            cause = CauseType.Local;
                        else
                            cause = CauseType.System;

                        switch (outputEvt.Event)
                        {
                            case OutputReportEventType.Off:
                                eventType = OutputEventType.WhenOff;
                                break;
                            case OutputReportEventType.OffFull:
                                eventType = OutputEventType.WhenOff;
                                isFull = true;
                                break;
                            case OutputReportEventType.On:
                                // An "On" report is deliberately mapped to WhenIsolated, not
                                // WhenOn. ToZendenex sends WhenIsolated on non-system hardware back
                                // as an output report marked full.
                                eventType = OutputEventType.WhenIsolated;
                                break;
                            case OutputReportEventType.OnFull:
                                eventType = OutputEventType.WhenIsolated;
                                isFull = true;
                                break;
                            default:
                                // Unrecognised report kinds are treated as WhenOff rather than
                                // dropped.
                                eventType = OutputEventType.WhenOff;
                                break;
                        }

                        outputNumber = (ushort)outputEvt.OutputNumber;

                        // Only relay outputs produce a message. Any other point type leaves
                        // translatedEvent null, so the method returns null.
                        if (outputEvt.PointType == OutputType.Relay)
                        {
                            if (eventType == OutputEventType.WhenIsolated)
                            {
                                translatedEvent = new OutputIsolateEvent(DetermineEventAddress(message), sourceAddress, timestamp, outputNumber, null, null, cause, null, null, isFull, false, AlarmCategoryType.None, MessageFormat.Zendenex, message.GetBytes());
                            }
                            else
                            {
                                translatedEvent = new OutputEventMessage(DetermineEventAddress(message), sourceAddress, timestamp, outputNumber, null, null, cause, null, eventType, isFull, false, AlarmCategoryType.None, MessageFormat.Zendenex, message.GetBytes());
                            }
                        }
                    }
                    break;
                case ZendenexFunctionCode.InternalAlarm:
                    // After setting the full flag, the goto reuses the Wp6112Event handling.
                    isFull = true;
                    goto case ZendenexFunctionCode.Wp6112Event;
                case ZendenexFunctionCode.Wp6112Event:
                    var internalAlarmEvent = solroviaEvent as InternalAlarmEvent;
                    if (internalAlarmEvent != null)
                    {
                        outputNumber = (ushort)internalAlarmEvent.DeviceNumber;
                        if (internalAlarmEvent.DeviceType == SolroviaDeviceType.System)
                        {
                            // For the system device, only OperatedValid is accepted and becomes
                            // WhenOn. Other alarm types drop the event.
                            switch (internalAlarmEvent.AlarmType)
                            {
                                case InternalAlarmType.OperatedValid:
                                    eventType = OutputEventType.WhenOn;
                                    break;
                                default:
                                    return null;
                            }
                            translatedEvent = new OutputEventMessage(DetermineEventAddress(message), sourceAddress, timestamp, outputNumber, null, null, cause, null, eventType, isFull, false, AlarmCategoryType.None, MessageFormat.Zendenex, message.GetBytes());
                            // This marks the output as system hardware, so ToZendenex sends it back
                            // as an internal alarm rather than an output report.
                            translatedEvent.OutputHardware = OutputHardwareType.SystemOutput;
                        }
                        else if (internalAlarmEvent.DeviceType == SolroviaDeviceType.InternalOutput)
                        {
                            // For an internal output, only OutputOff is accepted. It always yields
                            // a local, full WhenOff, whatever function code carried it. Device
                            // types other than these two produce no message.
                            switch (internalAlarmEvent.AlarmType)
                            {
                                case InternalAlarmType.OutputOff:
                                    eventType = OutputEventType.WhenOff;
                                    cause = CauseType.Local;
                                    isFull = true;
                                    break;
                                default:
                                    return null;
                            }
                            translatedEvent = new OutputEventMessage(DetermineEventAddress(message), sourceAddress, timestamp, outputNumber, null, null, cause, null, eventType, isFull, false, AlarmCategoryType.None, MessageFormat.Zendenex, message.GetBytes());
                        }
                    }
                    break;
                case ZendenexFunctionCode.InternalPointIsolate:
                    // After setting the full flag, the goto reuses the InternalOutputIsolate
                    // handling.
                    isFull = true;
                    goto case ZendenexFunctionCode.InternalOutputIsolate;
                case ZendenexFunctionCode.InternalOutputIsolate:
                    var internalIsolateAlarmEvent = solroviaEvent as InternalPointIsolate;
                    eventType = OutputEventType.WhenIsolated;
                    if (internalIsolateAlarmEvent != null)
                    {
                        outputNumber = (ushort)internalIsolateAlarmEvent.DeviceNumber;

                        OutputEventType? outputIsolate;
                        // Intruder isolation is carried as WhenPowerHasFailed. ToZendenex reverses
                        // this mapping.
                        switch (internalIsolateAlarmEvent.AlarmType)
                        {
                            case InternalAlarmType.OperatedValid:
                                outputIsolate = OutputEventType.WhenOn;
                                break;
                            case InternalAlarmType.OperatedIntruder:
                                outputIsolate = OutputEventType.WhenPowerHasFailed;
                                break;
                            default:
                                return null;
                        }
                        // There is no default here, so an unmatched isolate type keeps
                        // CauseType.NoCause.
                        switch (internalIsolateAlarmEvent.IsolateType)
                        {
                            case InternalIsolateEventType.Local:
                                cause = CauseType.Local;
                                break;
                            case InternalIsolateEventType.PerminentIsolate:
                                cause = CauseType.Permanent;
                                break;
                            case InternalIsolateEventType.AccessControl:
                                cause = CauseType.AccessControl;
                                break;
                            case InternalIsolateEventType.System:
                                cause = CauseType.System;
                                break;
                        }

                        // System-device isolations get the SystemOutput marker, so ToZendenex
                        // sends them back as isolate payloads. Internal-output isolations lack it
                        // and go back as full output reports. Other device types produce nothing.
                        if (internalIsolateAlarmEvent.DeviceType == SolroviaDeviceType.System)
                        {
                            translatedEvent = new OutputIsolateEvent(DetermineEventAddress(message), sourceAddress, timestamp, outputNumber, null, null, cause, null, outputIsolate, isFull, MessageFormat.Zendenex, message.GetBytes()) { OutputHardware = OutputHardwareType.SystemOutput };
                        }
                        else if (internalIsolateAlarmEvent.DeviceType == SolroviaDeviceType.InternalOutput)
                        {
                            translatedEvent = new OutputIsolateEvent(DetermineEventAddress(message), sourceAddress, timestamp, outputNumber, null, null, cause, null, outputIsolate, isFull, MessageFormat.Zendenex, message.GetBytes());
                        }
                    }
                    break;
            }

            // A null translatedEvent means the code, point type, device type or alarm type was not
            // mapped.
            if (translatedEvent == null)
                return null;

            List<Message> returnValues = new List<Message>();
            returnValues.Add(translatedEvent);

            return returnValues;
        }
        /// <summary>
        /// Maps an output message back to a Zendenex payload. The event type and the hardware
        /// marker choose an output report, an internal alarm, or an isolate or deisolate payload.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            var outputEvent = message as OutputEventMessage;
            DateTime timestamp;

            // Device-addressed events are sent in the device's local time. All other events keep
            // the UTC timestamp unchanged.
            if (outputEvent.EventAddress.Type == NodeType.Device)
                timestamp = GetDeviceLocalTime(outputEvent.EventAddress, message.UtcTimestamp);
            else
                timestamp = message.UtcTimestamp;

            // Every output report built here is sent as a relay with state 0.
            OutputType outputType = OutputType.Relay;
            byte outputState = 0;
            bool isFullEvent = false;
            bool isTimedOut = false;
            bool isLocal = false;
            bool outputEventMessage = false;
            bool isZendenexAlarm = false;
            bool isZendenexIsolate = false;
            InternalAlarmType alarmType = InternalAlarmType.OperatedValid;
            int deviceNumber = (int)outputEvent.ObjectId;

            // Only TimeLimit and Local set a flag. With neither flag set, the inbound translator
            // reads the report back as CauseType.System.
            switch (outputEvent.Cause)
            {
                case CauseType.TimeLimit:
                    isTimedOut = true;
                    break;
                case CauseType.Local:
                    isLocal = true;
                    break;
            }

            // Case order does not matter here. WhenPowerHasReturned returns null, and every
            // unlisted type, such as WhenOff, becomes an output report.
            switch (outputEvent.EventType)
            {
                case OutputEventType.WhenIsolated:
                    var isolateEvent = message as OutputIsolateEvent;
                    // If the message is not an OutputIsolateEvent or has no isolated type,
                    // alarmType keeps its OperatedValid default.
                    if(isolateEvent != null && isolateEvent.EventIsolated.HasValue)
                    {
                        switch(isolateEvent.EventIsolated)
                        {
                            case OutputEventType.WhenOn:
                                alarmType = InternalAlarmType.OperatedValid;
                                break;
                            case OutputEventType.WhenPowerHasFailed:
                                alarmType = InternalAlarmType.OperatedIntruder;
                                break;
                        }
                    }
                    // Isolations always go out flagged full, whether or not the inbound event was
                    // full.
                    isFullEvent = true;
                    if(outputEvent.OutputHardware == OutputHardwareType.SystemOutput)
                        isZendenexIsolate = true;
                    else
                        outputEventMessage = true;
                    break;
                case OutputEventType.WhenOn:
                    // System-hardware WhenOn returns as an internal alarm with the default
                    // OperatedValid, mirroring the inbound system-device mapping. Any other
                    // hardware sends an output report.
                    if (outputEvent.OutputHardware == OutputHardwareType.SystemOutput)
                        isZendenexAlarm = true;
                    else
                        outputEventMessage = true;
                    break;
                default:
                    outputEventMessage = true;
                    break;
                case OutputEventType.WhenPowerHasReturned:
                    return null;
            }

            IZendenexPayload zendenexEvent = null;

            if (outputEventMessage)
            {
                // A restore reports the output as inactive. When an area is present, the longer
                // overload is used and its extra fields are filled with false, Unknown and zeros.
                bool outputActive = !outputEvent.Restore;
                if(!outputEvent.Area.HasValue)
                    zendenexEvent = new OutputReportEvent(outputType, (int)outputEvent.ObjectId, outputState, outputActive, isLocal, isFullEvent, isTimedOut, timestamp);
                else
                    zendenexEvent = new OutputReportEvent(outputType, (int)outputEvent.ObjectId, outputState, outputActive, isLocal, isFullEvent, isTimedOut, outputEvent.Area.Value, false, false, OutputTriggerType.Unknown, 0, 0, 0, timestamp);
            }
            else if (isZendenexAlarm)
            {
                // System-output alarms are sent with the System device type and a device id of -1.
                zendenexEvent = CreateInternalAlarmEvent(outputEvent.Restore, outputEvent.Area,
                SolroviaDeviceType.System, alarmType, deviceNumber, -1, timestamp);
            }
            else if (isZendenexIsolate)
            {
                // The cause is converted back to a Zendenex isolate type. Restore selects
                // deisolate over isolate, and a present area selects the overload that includes
                // it.
                var cause = ConvertIsolateCause(outputEvent.Cause);
                if (outputEvent.Restore)
                {
                    if(!outputEvent.Area.HasValue)
                        zendenexEvent = new InternalPointDeisolateEvent(SolroviaDeviceType.System, cause, alarmType, deviceNumber, timestamp);
                    else
                        zendenexEvent = new InternalPointDeisolateEvent(SolroviaDeviceType.System, cause, alarmType, deviceNumber, outputEvent.Area.Value, 0, 0, timestamp);
                }
                else
                {
                    if (!outputEvent.Area.HasValue)
                        zendenexEvent = new InternalPointIsolateEvent(SolroviaDeviceType.System, cause, alarmType, deviceNumber, timestamp);
                    else
                        zendenexEvent = new InternalPointIsolateEvent(SolroviaDeviceType.System, cause, alarmType, deviceNumber, outputEvent.Area.Value, 0, 0, timestamp);
                }
            }

            // Every path that gets this far set a flag, so this check catches only a null from the
            // alarm helper.
            if (zendenexEvent == null)
                return null;

            // The message is addressed to the RTU number derived from the output event, with the
            // same fixed header arguments as the keypad translator.
            return new ZendenexMessage(DetermineRtuNumber(outputEvent), 0, false, false, zendenexEvent);
        }
    }
}
