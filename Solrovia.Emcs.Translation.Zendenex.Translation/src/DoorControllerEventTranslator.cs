/*
 * Translates door-controller event reports in both directions between Zendenex legacy events and
 * Solrovia door-controller event messages. ToOpenSolrovia sorts the function code and payload into
 * a door event type plus side data: device address and id, isolate cause, which alarm was
 * isolated, and download state. It then builds one of three message classes and returns it in a
 * single-element list. Unsupported codes, alarm types or status types yield null. ToZendenex works
 * the other way, mapping the event type onto a status report, internal alarm or internal isolate
 * payload. It converts the timestamp to device local time for device-node addresses and wraps the
 * payload for the event's RTU number on port 0.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System.Collections.Generic;
    using Solrovia.Messaging;
    using Solrovia.Emcs.Translation.Zendenex;
    using Solrovia.Emcs.Translation.Zendenex.Events;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Messaging.Enums;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Core.Contracts;
    using Solrovia.Events.EventsCommon;

    internal class DoorControllerEventTranslator : EventTranslatorBase
    {
        public DoorControllerEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData) : base(controllerOffset, systemId, timeZoneData) { }

        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Set to true only by the operator-originated function codes; the internal codes and
            // fault events leave it false.
            bool success = false;

            CauseType isolateCause = CauseType.Unknown;
            

            // These defaults survive when a case's payload cast fails. For example,
            // InternalAlarmReport with a payload that is not an InternalAlarmEvent still yields a
            // Masked event with device address 0 and device id -1.
            DoorControllerEventType eventType = DoorControllerEventType.Masked;

            var deviceAddress = (ushort)0;
            int deviceId = -1;

            // A payload that is not a ZendenexEvent is dropped before any time or address work is
            // done.
            var solroviaPayload = message.Payload as ZendenexEvent;

            if (solroviaPayload == null)
                return null;


            // The event time is built from the payload's separate Time and Date fields, relative
            // to the source address.
            var eventTime = GetDeviceEventTimeUtc(sourceAddress, solroviaPayload.Time, solroviaPayload.Date);
            var siteAddress = DetermineEventAddress(message);
            DoorControllerEventType? eventIsolatedType = null;
            SoftwareDownloadState softwareDownloadState = SoftwareDownloadState.Complete;

            switch ((ZendenexFunctionCode)(message.FunctionCode))
            {
                case ZendenexFunctionCode.OperatorAlarmReport:
                    success = true;
                    // Jumps into the internal case so that both codes share one parser; the only
                    // difference between them is the success flag.
                    goto case ZendenexFunctionCode.InternalAlarmReport;

                case ZendenexFunctionCode.InternalAlarmReport:
                    var internalAlarmEvent = solroviaPayload as InternalAlarmEvent;
                    if (internalAlarmEvent != null)
                    {
                        // Internal Alarm Address
                        deviceAddress = (ushort)internalAlarmEvent.DeviceNumber;
                        deviceId = internalAlarmEvent.DeviceId;

                        // Tamper maps to Masked. Any alarm type outside these three discards the
                        // whole event.
                        switch (internalAlarmEvent.AlarmType)
                        {
                            case InternalAlarmType.Tamper:
                                // Door Tamper
                                eventType = DoorControllerEventType.Masked;
                                break;

                            case InternalAlarmType.Offline:
                                // Door Offline
                                eventType = DoorControllerEventType.Offline;
                                break;

                            case InternalAlarmType.AuxiliaryTamper:
                                // Terminal Tamper
                                eventType = DoorControllerEventType.TerminalTamper;
                                break;

                            default:
                                return null;
                        }
                    }
                    break;

                case ZendenexFunctionCode.OperatorAlarmIsolateReport:
                    success = true;
                    goto case ZendenexFunctionCode.InternalAlarmIsolateReport;

                case ZendenexFunctionCode.InternalAlarmIsolateReport:
                    var internalPointIsolateEvent = solroviaPayload as InternalPointIsolate;
                    if (internalPointIsolateEvent != null)
                    {
                        // Internal Alarm Address
                        deviceAddress = (ushort)internalPointIsolateEvent.DeviceNumber;
                        deviceId = internalPointIsolateEvent.DeviceId;
                        // Isolate types not listed here leave the cause as Unknown.
                        switch (internalPointIsolateEvent.IsolateType)
                        {
                            case InternalIsolateEventType.Deisolated:
                                isolateCause = CauseType.DoorDeisolate;
                                break;
                            case InternalIsolateEventType.Isolated:
                                isolateCause = CauseType.DoorIsolate;
                                break;
                            case InternalIsolateEventType.RtuIsolated:
                                isolateCause = CauseType.DoorIsolateRtu;
                                break;
                            case InternalIsolateEventType.RtuDeisolated:
                                isolateCause = CauseType.DoorDeisolateRtu;
                                break;
                        }

                        // Set the event type variable to flag it as an isolated device
                        eventType = DoorControllerEventType.Isolated;
                        
                        // Figure out what type of isolation event was performed
                        switch (internalPointIsolateEvent.AlarmType)
                        {
                            case InternalAlarmType.Tamper:
                                // Door Tamper
                                eventIsolatedType = DoorControllerEventType.Masked;
                                break;

                            case InternalAlarmType.Offline:
                                // Door Offline
                                eventIsolatedType = DoorControllerEventType.Offline;
                                break;

                            case InternalAlarmType.AuxiliaryTamper:
                                // Terminal Tamper
                                eventIsolatedType = DoorControllerEventType.TerminalTamper;
                                break;

                            default:
                                return null;
                        }
                    }
                    break;

                case ZendenexFunctionCode.FaultEvent:
                    // Fault events never set deviceId, so it stays -1, and success stays false.
                    var statusReportEvent = solroviaPayload as IZendenexStatusReport;
                    if (statusReportEvent != null)
                    {
                        deviceAddress = (ushort)statusReportEvent.DeviceNumber;

                        switch (statusReportEvent.StatusType)
                        {
                            case RtuStatusType.DoorHatch:
                                eventType = DoorControllerEventType.Hatch;
                                break;
                            case RtuStatusType.EcsConsoleDisconnect:
                                eventType = DoorControllerEventType.EcsConsoleDisconnect;
                                break;
                            case RtuStatusType.DownloadDataReceived:
                            case RtuStatusType.DownloadCheckFailed:
                            case RtuStatusType.DownloadAborted:
                                eventType = DoorControllerEventType.Download;
                                // Only the Download path uses softwareDownloadState; the other
                                // event types ignore it.
                                softwareDownloadState = ConvertDownloadType(statusReportEvent.StatusType);

                                break;

                            case RtuStatusType.TcpIpCommunicationFailed:
                                eventType = DoorControllerEventType.CommunicationFailure;
                                break;

                            case RtuStatusType.RtuDateLocked:
                                eventType = DoorControllerEventType.RtuDateLocked;
                                break;

                            default:
                                // Status types outside this list produce no event.
                                return null;
                        }
                    }
                    break;

                default:
                    return null;
            }

            DoorControllerEventMessage msg;

            // Only Isolated and Download need dedicated subclasses. All other event types, such as
            // Masked, Offline, Hatch or CommunicationFailure, use the base message with eventType.
            switch (eventType)
            {
                case DoorControllerEventType.Isolated:
                    // Passes eventIsolatedType and the isolate cause; the generic eventType is not
                    // passed.
                    msg = new DoorControllerIsolateEvent(
                        siteAddress,
                        sourceAddress,
                        eventTime,
                        deviceAddress,
                        null,
                        null,
                        isolateCause,
                        null,
                        eventIsolatedType,
                        success,
                        MessageFormat.NonPersistent,
                        message.GetBytes())
                    {
                        DeviceId = deviceId
                    };
                    break;

                case DoorControllerEventType.Download:
                    // isolateCause is always Unknown here, because only the isolate report codes
                    // set it.
                    msg = new DoorControllerSoftwareDownloadEvent(
                        siteAddress,
                        sourceAddress,
                        eventTime,
                        deviceAddress,
                        null,
                        null,
                        isolateCause,
                        null,
                        softwareDownloadState,
                        MessageFormat.NonPersistent,
                        message.GetBytes())
                    {
                        DeviceId = deviceId
                    };
                    break;

                default:
                    msg = new DoorControllerEventMessage(
                        siteAddress,
                        sourceAddress,
                        eventTime,
                        deviceAddress,
                        null,
                        null,
                        isolateCause,
                        null,
                        eventType,
                        success,
                        MessageFormat.NonPersistent,
                        message.GetBytes())
                    {
                        DeviceId = deviceId
                    };

                    break;
            }

            // A successful translation always yields exactly one message.
            return new List<Message> { msg };
        }

        public override ZendenexMessage ToZendenex(Message message)
        {
            var eventMessage = message as DoorControllerEventMessage;
            // Messages that are not door-controller events cannot be translated and give null.
            if (eventMessage == null) return null;

            System.DateTime time;
            // Only device-node addresses are converted to device local time; other addresses keep
            // the UTC timestamp unchanged.
            if (eventMessage.EventAddress.Type == NodeType.Device)
                time = GetDeviceLocalTime(eventMessage.EventAddress, message.UtcTimestamp);
            else
                time = message.UtcTimestamp;

            var alarmType = InternalAlarmType.Unknown;
            // The object id is narrowed to a byte, so 300 becomes 44.
            var channel = (byte)eventMessage.ObjectId;
            // The switch sets at most one of these three flags, and that flag decides which
            // payload is built below.
            var createInternalAlarmEvent = false;
            var createInternalIsolateEvent = false;
            var createStatusReportEvent = false;
            var statusType = RtuStatusType.Unknown;
            var deviceType = SolroviaDeviceType.DoorSensor;
            var area = eventMessage.Area;

            switch (eventMessage.EventType)
            {
                case DoorControllerEventType.Masked:
                    alarmType = InternalAlarmType.Tamper;
                    createInternalAlarmEvent = true;
                    break;

                case DoorControllerEventType.Offline:
                    alarmType = InternalAlarmType.Offline;
                    createInternalAlarmEvent = true;
                    break;

                case DoorControllerEventType.TerminalTamper:
                    alarmType = InternalAlarmType.AuxiliaryTamper;
                    createInternalAlarmEvent = true;
                    break;

                // alarmType stays Unknown if the message is not a DoorControllerIsolateEvent,
                // EventIsolated is null, or it holds another value. An isolate payload is still
                // created in each of those cases.
                case DoorControllerEventType.Isolated:
                    var isolateEvent = message as DoorControllerIsolateEvent;

                    if (isolateEvent != null)
                    {
                        if (isolateEvent.EventIsolated.HasValue)
                        {
                            switch (isolateEvent.EventIsolated.Value)
                            {
                                // Figure out what type of isolation event was performed
                                case DoorControllerEventType.Masked:
                                    // Door Tamper
                                    alarmType = InternalAlarmType.Tamper;
                                    break;

                                case DoorControllerEventType.Offline:
                                    // Door Offline
                                    alarmType = InternalAlarmType.Offline;
                                    break;

                                case DoorControllerEventType.TerminalTamper:
                                    // Terminal Tamper
                                    alarmType = InternalAlarmType.AuxiliaryTamper;
                                    break;                               
                            }
                        }
                    }

                    createInternalIsolateEvent = true;
                    break;

                // Hatch and Download report against ConsoleHatchSwitch, while EcsConsoleDisconnect
                // uses DoorSensor.
                case DoorControllerEventType.Hatch:
                    deviceType = SolroviaDeviceType.ConsoleHatchSwitch;
                    statusType = RtuStatusType.DoorHatch;
                    createStatusReportEvent = true;
                    break;

                case DoorControllerEventType.EcsConsoleDisconnect:
                    deviceType = SolroviaDeviceType.DoorSensor;
                    statusType = RtuStatusType.EcsConsoleDisconnect;
                    createStatusReportEvent = true;
                    break;

                case DoorControllerEventType.Download:
                    var downloadEvent = eventMessage as DoorControllerSoftwareDownloadEvent;
                    if (downloadEvent != null)
                        statusType = ConvertDownloadType(downloadEvent.StateValue);
                    deviceType = SolroviaDeviceType.ConsoleHatchSwitch;
                    createStatusReportEvent = true;
                    break;

                default:
                    // Event types not handled here give null, including CommunicationFailure and
                    // RtuDateLocked, which ToOpenSolrovia can produce.
                    return null;
            }

            ZendenexEvent payload = null;
            if (createStatusReportEvent)
            {
                // Status reports use the possibly local time and the truncated channel, but no
                // area.
                payload = new RtuStatusReportEvent(
                    deviceType,
                    statusType,
                    channel,
                    time);
            }
            else if (createInternalAlarmEvent)
            {
                // Alarm events pass the restore flag and the nullable area through to the base
                // helper.
                payload = CreateInternalAlarmEvent(
                    eventMessage.Restore,
                    area,
                    SolroviaDeviceType.DoorSensor,
                    alarmType,
                    channel,
                    time);
            }
            else if (createInternalIsolateEvent)
            {
                // The Solrovia cause is mapped back to a legacy isolate cause via the base helper.
                var isolateCause = ConvertIsolateCause(eventMessage.Cause);
                   
                // When an area is present, the constructor overload that takes the area value and
                // two extra zero arguments is used; otherwise the shorter overload is used.
                if (area.HasValue)
                {
                    var areaVal = area.Value;

                    // Restore chooses the de-isolate payload, and its absence chooses the isolate
                    // payload.
                    if (eventMessage.Restore)
                        payload = new InternalPointDeisolateEvent(
                            SolroviaDeviceType.DoorSensor,
                            isolateCause,
                            alarmType,
                            channel,
                            areaVal,
                            0,
                            0,
                            time);
                    else
                        payload = new InternalPointIsolateEvent(
                            SolroviaDeviceType.DoorSensor,
                            isolateCause,
                            alarmType,
                            channel,
                            areaVal,
                            0,
                            0,
                            time);
                }
                else
                {
                    if (eventMessage.Restore)
                    {
                        payload = new InternalPointDeisolateEvent(
                        SolroviaDeviceType.DoorSensor,
                        isolateCause,
                        alarmType,
                        channel,
                        time);
                    }
                    else
                    {
                        payload = new InternalPointIsolateEvent(
                            SolroviaDeviceType.DoorSensor,
                            isolateCause,
                            alarmType,
                            channel,
                            time);
                    }
                }
            }

            // Null is returned when no payload was built. Otherwise the message goes to the
            // event's RTU number on port 0, with both flags false.
            return payload == null ? null : new ZendenexMessage(DetermineRtuNumber(eventMessage), 0, false, false, payload);
        }
    }
}
