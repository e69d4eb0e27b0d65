/*
 * Translates keypad events in both directions between Zendenex controller messages and Solrovia
 * messages. ToOpenSolrovia reads the event payload's function code and maps status reports,
 * internal alarms and isolations to a KeypadEventType, together with a cause, an isolated event
 * type or a download state. It then picks one of three keypad message classes by that type and
 * attaches the raw message bytes. ToZendenex reverses the mapping: it builds a status report, an
 * internal alarm, or an isolate or deisolate payload, and addresses it with DetermineRtuNumber.
 * The error statuses survive a round trip only through the two ConvertDownloadType conversions.
 */
using Solrovia.Core.Contracts;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using System;
using System.Collections.Generic;
using IZendenexStatusReport = Solrovia.Emcs.Translation.Zendenex.Events.IZendenexStatusReport;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    class KeypadEventTranslator : EventTranslatorBase
    {
        public KeypadEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData) : base(controllerOffset, systemId, timeZoneData)
        { }

        /// <summary>
        /// Returns a list holding exactly one translated message, or null when the payload is not
        /// an ZendenexEvent or its codes have no keypad mapping. The sequence arguments are not used
        /// here.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Only the InternalAlarm and InternalPointIsolate codes set this to true. Wp6112Event
            // and InternalOutputIsolate share the same handling but leave it false.
            bool full = false;
            // Every path that reaches message construction overwrites eventType. eventCause
            // changes only on the isolate path, and deviceId stays -1 for status reports.
            KeypadEventType eventType = KeypadEventType.WhenRemoved;
            CauseType eventCause = CauseType.NoCause;
            ushort deviceNumber = 0;
            int deviceId = -1;
            var pmgEvent = message.Payload as ZendenexEvent;
            if (pmgEvent == null) return null;
            // The time is converted before the function code is checked, so an unsupported event
            // is still time-converted before null is returned.
            DateTime timestamp = GetDeviceEventTimeUtc(sourceAddress, pmgEvent.Time, pmgEvent.Date);
            var eventAddress = DetermineEventAddress(message);

            List<Message> returnValues = new List<Message>();

            // eventIsolateType is set only on the isolate path. downloadState is read only when a
            // WhenError message is built.
            KeypadEventType? eventIsolateType = null;
            SoftwareDownloadState downloadState = SoftwareDownloadState.ReadyForReset;

            switch (pmgEvent.FunctionCode)
            {
                case ZendenexFunctionCode.RtuStatus:
                    // The cast is unchecked for null. A RtuStatus payload that does not implement
                    // IZendenexStatusReport would throw a NullReferenceException on the next line.
                    var statusReport = pmgEvent as IZendenexStatusReport;
                    deviceNumber = (ushort)statusReport.DeviceNumber;
                    switch (statusReport.StatusType)
                    {
                        case RtuStatusType.Removed:
                            eventType = KeypadEventType.WhenRemoved;
                            break;
                        case RtuStatusType.UnderRestriction:
                            eventType = KeypadEventType.WhenCommunicationsRestricted;
                            break;
                        case RtuStatusType.RestrictionRemoved:
                            eventType = KeypadEventType.WhenCommunicationsRestrictionRemoved;
                            break;
                        case RtuStatusType.StartSoftwareDownload:
                            eventType = KeypadEventType.WhenSoftwareDownloadRestricted;
                            break;
                        case RtuStatusType.RtuInService:
                            eventType = KeypadEventType.WhenInService;
                            break;
                        case RtuStatusType.RtuMajorError:
                        // Major error, minor error and out-of-service all become WhenError. The
                        // specific status survives only through the download state, and ToZendenex
                        // uses that state to recover it.
                        case RtuStatusType.RtuMinorError:
                        case RtuStatusType.OutOfService:
                            eventType = KeypadEventType.WhenError;
                            downloadState = ConvertDownloadType(statusReport.StatusType);
                            break;
                        default:
                            return null;
                    }
                    break;
                case ZendenexFunctionCode.InternalAlarm:
                    // After setting the full flag, the goto reuses the Wp6112Event alarm mapping.
                    full = true;
                    goto case ZendenexFunctionCode.Wp6112Event;
                case ZendenexFunctionCode.Wp6112Event:
                    var alarmEvent = pmgEvent as InternalAlarmEvent;
                    deviceNumber = (ushort)alarmEvent.DeviceNumber;
                    deviceId = alarmEvent.DeviceId;

                    switch (alarmEvent.AlarmType)
                    {
                        case InternalAlarmType.OperatedValid:
                            eventType = KeypadEventType.WhenInputOperated;
                            break;
                        case InternalAlarmType.OperatedIntruder:
                            eventType = KeypadEventType.WhenIntruder;
                            break;
                        case InternalAlarmType.OperatedCancelled:
                            eventType = KeypadEventType.WhenInputOperatedCancelled;
                            break;
                        case InternalAlarmType.OperatedDuress:
                            eventType = KeypadEventType.WhenDuress;
                            break;
                        case InternalAlarmType.OperatedPreIntruder:
                            eventType = KeypadEventType.WhenPreIntruder;
                            break;
                        default:
                            return null;
                    }
                    break;
                case ZendenexFunctionCode.InternalPointIsolate:
                    // After setting the full flag, the goto reuses the InternalOutputIsolate
                    // mapping.
                    full = true;
                    goto case ZendenexFunctionCode.InternalOutputIsolate;
                case ZendenexFunctionCode.InternalOutputIsolate:
                    var isolateEvent = pmgEvent as InternalPointIsolate;
                    deviceNumber = (ushort)isolateEvent.DeviceNumber;
                    deviceId = isolateEvent.DeviceId;

                    // This switch has no default, so an isolate type outside these four keeps
                    // CauseType.NoCause.
                    switch (isolateEvent.IsolateType)
                    {
                        case InternalIsolateEventType.System:
                            eventCause = CauseType.System;
                            break;
                        case InternalIsolateEventType.Local:
                            eventCause = CauseType.Local;
                            break;
                        case InternalIsolateEventType.PerminentIsolate:
                            eventCause = CauseType.Permanent;
                            break;
                        case InternalIsolateEventType.AccessControl:
                            eventCause = CauseType.AccessControl;
                            break;
                    }

                    eventType = KeypadEventType.WhenHardwareIsolated;

                    // Only valid and intruder isolations are translated. Any other alarm type
                    // drops the whole event, even though the cause was already set.
                    switch(isolateEvent.AlarmType)
                    {
                        case InternalAlarmType.OperatedValid:
                            eventIsolateType = KeypadEventType.WhenInputOperated;
                            break;
                        case InternalAlarmType.OperatedIntruder:
                            eventIsolateType = KeypadEventType.WhenIntruder;
                            break;
                        default:
                            return null;
                    }
                    
                    break;
                default:
                    return null;
            }

            KeypadEventMessage translatedEvent = null;
            // The event type chooses the class. WhenHardwareIsolated carries the isolated event
            // type and the full flag. WhenError carries the download state, and the full flag is
            // not passed to it. Example: RtuMinorError becomes WhenError with downloadState =
            // ConvertDownloadType(RtuMinorError), which yields a KeypadSoftwareDownloadEvent.
            switch (eventType)
            {
                case KeypadEventType.WhenHardwareIsolated:
                    translatedEvent = new KeypadIsolateEvent(eventAddress, sourceAddress, timestamp, deviceNumber, null, null, eventCause, null, eventIsolateType, full, MessageFormat.Zendenex, message.GetBytes()) { DeviceId = deviceId };
                    break;
                case KeypadEventType.WhenError:
                    translatedEvent = new KeypadSoftwareDownloadEvent(eventAddress, sourceAddress, timestamp, deviceNumber, null, null, eventCause, null, downloadState, MessageFormat.Zendenex, message.GetBytes()) { DeviceId = deviceId };
                    break;
                default:
                    translatedEvent = new KeypadEventMessage(eventAddress, sourceAddress, timestamp, deviceNumber, null, null, eventCause, null, eventType, full, MessageFormat.Zendenex, message.GetBytes()) { DeviceId = deviceId };
                    break;
            }

            // Reaching this point always produces exactly one message. Every unmapped case
            // returned null earlier.
            returnValues.Add(translatedEvent);

            return returnValues;
        }

        /// <summary>
        /// Maps a keypad message back to a Zendenex payload. It returns null for non-keypad
        /// messages and for event types with no outbound mapping.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // This default stays in the payload only when an isolation carries no matching
            // isolated event type. Status reports never read it.
            InternalAlarmType alarmType = InternalAlarmType.ICSTKeypadPower;

            var keypadEvent = message as KeypadEventMessage;
            if (keypadEvent == null) return null;

            DateTime timestamp;

            // Device-addressed events are sent in the device's local time. All other events keep
            // the UTC timestamp unchanged.
            if (keypadEvent.EventAddress.Type == NodeType.Device)
                timestamp = GetDeviceLocalTime(keypadEvent.EventAddress, message.UtcTimestamp);
            else
                timestamp = message.UtcTimestamp;

            // The object id, cast to int, becomes the device number in every payload built here.
            int deviceNumber = (int)keypadEvent.ObjectId;
            // Restore chooses between deisolate and isolate payloads and is passed to the alarm
            // helper. Status reports ignore it.
            bool restore = keypadEvent.Restore;
            bool isZendenexAlarm = false;
            bool isZendenexIsolate = false;
            bool isZendenexStatus = false;
            RtuStatusType statusType = RtuStatusType.RtuInService;
            // The area is forwarded only on the internal-alarm path.
            int? eventArea = keypadEvent.Area;

            // Each matched case sets exactly one payload flag. WhenRemoved and
            // WhenSoftwareDownloadRestricted fall to the default and return null, so they are
            // translated only inbound.
            switch (keypadEvent.EventType)
            {
                case KeypadEventType.WhenInputOperated:
                    alarmType = InternalAlarmType.OperatedValid;
                    isZendenexAlarm = true;
                    break;
                case KeypadEventType.WhenIntruder:
                    alarmType = InternalAlarmType.OperatedIntruder;
                    isZendenexAlarm = true;
                    break;
                case KeypadEventType.WhenHardwareIsolated:
                    // If the message is not a KeypadIsolateEvent, or its isolated type is neither
                    // of the two handled here, alarmType keeps ICSTKeypadPower.
                    var isolateEvent = message as KeypadIsolateEvent;
                    if(isolateEvent != null)
                    {
                        if(isolateEvent.EventIsolated.HasValue)
                        {
                            switch(isolateEvent.EventIsolated.Value)
                            {
                                case KeypadEventType.WhenInputOperated:
                                    alarmType = InternalAlarmType.OperatedValid;
                                    break;
                                case KeypadEventType.WhenIntruder:
                                    alarmType = InternalAlarmType.OperatedIntruder;
                                    break;
                            }
                        }

                    }
                    isZendenexIsolate = true;
                    break;
                case KeypadEventType.WhenInputOperatedCancelled:
                    alarmType = InternalAlarmType.OperatedCancelled;
                    isZendenexAlarm = true;
                    break;
                case KeypadEventType.WhenDuress:
                    alarmType = InternalAlarmType.OperatedDuress;
                    isZendenexAlarm = true;
                    break;
                case KeypadEventType.WhenPreIntruder:
                    alarmType = InternalAlarmType.OperatedPreIntruder;
                    isZendenexAlarm = true;
                    break;
                case KeypadEventType.WhenCommunicationsRestricted:
                    isZendenexStatus = true;
                    statusType = RtuStatusType.UnderRestriction;
                    break;
                case KeypadEventType.WhenCommunicationsRestrictionRemoved:
                    isZendenexStatus = true;
                    statusType = RtuStatusType.RestrictionRemoved;
                    break;
                case KeypadEventType.WhenInService:
                    isZendenexStatus = true;
                    statusType = RtuStatusType.RtuInService;
                    break;
                case KeypadEventType.WhenError:
                    var sedEvent = keypadEvent as KeypadSoftwareDownloadEvent;
                    // A WhenError message that is not a KeypadSoftwareDownloadEvent keeps
                    // RtuInService as its status. Otherwise the stored download state is converted
                    // back; for example, the state built from RtuMajorError is converted back to a
                    // major-error status.
                    if (sedEvent != null)
                        statusType = ConvertDownloadType(sedEvent.StateValue);
                    isZendenexStatus = true;
                    break;
                default:
                    return null;
            }

            IZendenexPayload zendenexEvent = null;

            // At most one flag is true here, so the order of these checks does not change the
            // outcome.
            if (isZendenexStatus)
            {
                zendenexEvent = new RtuStatusReportEvent(SolroviaDeviceType.Keypad, statusType, deviceNumber, timestamp);
            }
            else if (isZendenexAlarm)
            {
                zendenexEvent = CreateInternalAlarmEvent(restore, eventArea, SolroviaDeviceType.Keypad, alarmType, deviceNumber, keypadEvent.DeviceId, timestamp);
            }
            else if (isZendenexIsolate)
            {
                // The keypad cause is converted back into the Zendenex isolate type, the inverse
                // of the inbound isolate-type switch.
                InternalIsolateEventType isolateType = ConvertIsolateCause(keypadEvent.Cause);
                if (restore)
                    zendenexEvent = new InternalPointDeisolateEvent(SolroviaDeviceType.Keypad, isolateType, alarmType, deviceNumber, timestamp);
                else
                    zendenexEvent = new InternalPointIsolateEvent(SolroviaDeviceType.Keypad, isolateType, alarmType, deviceNumber, timestamp);
            }

            // Every case that gets this far set a flag, so this check catches only a null from the
            // alarm helper.
            if (zendenexEvent == null)
                return null;

            // The message is addressed to the RTU number derived from the keypad event, with the
            // fixed remaining header arguments shown.
            return new ZendenexMessage(DetermineRtuNumber(keypadEvent), 0, false, false, zendenexEvent);
        }
    }
}
