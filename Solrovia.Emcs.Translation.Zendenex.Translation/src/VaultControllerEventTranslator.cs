/*
 * Translates vault-controller events between native Zendenex messages and Solrovia event messages,
 * in both directions. ToOpenSolrovia uses the function code, and for status reports the status
 * type, to choose an event type, cause, device number and optional isolated type. From those it
 * builds one of three message classes, each carrying the raw message bytes. ToZendenex goes the
 * other way: the event type decides whether it builds an internal alarm, a status report, or an
 * isolate or de-isolate payload, and the payload is wrapped in a ZendenexMessage. Time conversion,
 * addressing and enum conversion come from helpers inherited from EventTranslatorBase.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;

    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;
    using Solrovia.Emcs.Translation.Zendenex.Streaming;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    internal class VaultControllerEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// All three arguments are passed unchanged to the base class, which holds the offset,
        /// system id and time-zone data that the inherited helpers use.
        /// </summary>
        public VaultControllerEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData) : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Returns null when the payload is not an ZendenexEvent, when the function code or status
        /// type is not handled, or when an isolation names an alarm type other than Fire or
        /// Sabotage. Otherwise it returns exactly one message.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // These defaults survive whenever a switch case below does not overwrite them. For
            // example, an internal alarm whose type is not Fire, Sabotage or TempLowWarning still
            // becomes a Firmware event with cause User.
            var isInternal = false;
            var cause = CauseType.User;
            var eventType = VaultControllerEventType.Firmware;
            ushort acContDevNo = 0;
            VaultControllerEventType? isolatedType = null;
            // Only the internal alarm path assigns deviceId, so status reports and isolations
            // reach the message with -1.
            int deviceId = -1;

            var rtuMessage = message.Payload as ZendenexEvent;

            if (rtuMessage == null)
                return null;

            // The timestamp and address are resolved before the function code is checked, so they
            // are also computed for messages that end up returning null.
            var deviceEventTimestamp = GetDeviceEventTimeUtc(sourceAddress, rtuMessage.Time, rtuMessage.Date);
            var eventAddress = DetermineEventAddress(message);

            // The state only reaches a message on the SoftwareDownload path. Every other path
            // leaves it Uninitialised and does not use it.
            SoftwareDownloadState state = SoftwareDownloadState.Uninitialised;

            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.RtuStatusReport:
                    var report = rtuMessage as IZendenexStatusReport;
                    // In the default unchecked context the cast keeps only the low 16 bits of the
                    // device number.
                    acContDevNo = (ushort)report.DeviceNumber;

                    switch (report.StatusType)
                    {
                        case RtuStatusType.FirmwareDownloadPercentComplete:
                        case RtuStatusType.FirmwareDownloadSuccessful:
                        case RtuStatusType.FirmwareDownloadFailed:
                            eventType = VaultControllerEventType.SoftwareDownload;
                            // All three firmware download statuses share one event type, and
                            // ConvertDownloadType keeps them apart through the download state.
                            state = ConvertDownloadType(report.StatusType);
                            break;
                        case RtuStatusType.Generic:
                            eventType = VaultControllerEventType.WatchDog;
                            break;
                        case RtuStatusType.Restart:
                            eventType = VaultControllerEventType.Restart;
                            break;
                        default:
                            return null;
                    }
                    break;

                case ZendenexFunctionCode.RtuStatusInternalAlarm:
                case ZendenexFunctionCode.RtuStatusInternalPointRestore:
                    // isInternal is true only for the restore code. For example, a point restore
                    // of a Sabotage alarm yields a Sabotage event with isInternal true, while the
                    // alarm code yields the same event with false.
                    isInternal = message.FunctionCode == ZendenexFunctionCode.RtuStatusInternalPointRestore;
                    var alarm = rtuMessage as InternalAlarmEvent;
                    acContDevNo = (ushort)alarm.DeviceNumber;
                    deviceId = alarm.DeviceId;
                    // This switch has no default, so any other alarm type keeps the initial
                    // Firmware event type.
                    switch (alarm.AlarmType)
                    {
                        case InternalAlarmType.Fire:
                            eventType = VaultControllerEventType.Firmware;
                            break;
                        case InternalAlarmType.Sabotage:
                            eventType = VaultControllerEventType.Sabotage;
                            break;
                        case InternalAlarmType.TempLowWarning:
                            eventType = VaultControllerEventType.Environmental;
                            break;
                    }

                    break;

                case ZendenexFunctionCode.RtuStatusInternalPointIsolate:
                case ZendenexFunctionCode.RtuStatusInternalPointDeisolate:
                    // For isolations, the de-isolate code sets isInternal to true. ToZendenex uses
                    // Restore to choose between the de-isolate and isolate payloads.
                    isInternal = message.FunctionCode == ZendenexFunctionCode.RtuStatusInternalPointDeisolate;
                    var isolate = rtuMessage as InternalPointIsolate;
                    acContDevNo = (ushort)((InternalAlarmEvent)isolate).DeviceNumber;
                    eventType = VaultControllerEventType.Isolate;
                    // The switch has no default, so any isolate type not listed leaves the cause
                    // at User.
                    switch (isolate.IsolateType)
                    {
                        case InternalIsolateEventType.Automatic:
                            cause = CauseType.Automation;
                            break;
                        case InternalIsolateEventType.Menu:
                            cause = CauseType.System;
                            break;
                        case InternalIsolateEventType.Test:
                            cause = CauseType.Test;
                            break;
                        case InternalIsolateEventType.Service:
                            cause = CauseType.Maintenance;
                            break;
                    }

                    eventType = VaultControllerEventType.Isolate;
                    // Fire maps to Firmware here, the same mapping the alarm path uses, so both
                    // directions agree on the isolated type.
                    switch (((InternalAlarmEvent)isolate).AlarmType)
                    {
                        case InternalAlarmType.Fire:
                            isolatedType = VaultControllerEventType.Firmware;
                            break;
                        case InternalAlarmType.Sabotage:
                            isolatedType = VaultControllerEventType.Sabotage;
                            break;
                        default:
                            return null;
                    }

                    break;

                default:
                    return null;
            }

            VaultControllerEventMessage eventMessage;
            // The message class depends only on the event type. The isolate message carries
            // isolatedType and isInternal, the download message carries the download state and no
            // isInternal flag, and the others carry the event type itself.
            switch (eventType)
            {
                case VaultControllerEventType.Isolate:
                    eventMessage = new VaultControllerIsolateEvent(
                        eventAddress,
                        sourceAddress,
                        deviceEventTimestamp,
                        acContDevNo,
                        null,
                        null,
                        cause,
                        null,
                        isolatedType,
                        isInternal,
                        MessageFormat.Zendenex,
                        message.GetBytes()) { DeviceId = deviceId };
                    break;
                case VaultControllerEventType.SoftwareDownload:
                    eventMessage = new VaultControllerSoftwareDownloadEvent(
                        eventAddress,
                        sourceAddress,
                        deviceEventTimestamp,
                        acContDevNo,
                        null,
                        null,
                        cause,
                        null,
                        state,
                        MessageFormat.Zendenex,
                        message.GetBytes()) { DeviceId = deviceId };
                    break;
                default:
                    eventMessage = new VaultControllerEventMessage(
                        eventAddress,
                        sourceAddress,
                        deviceEventTimestamp,
                        acContDevNo,
                        null,
                        null,
                        cause,
                        null,
                        eventType,
                        isInternal,
                        MessageFormat.Zendenex,
                        message.GetBytes()) { DeviceId = deviceId };
                    break;
            }

            // A message that passes every check always produces a list with exactly one element.
            return new List<Message> { eventMessage };
        }

        public override ZendenexMessage ToZendenex(Message message)
        {
            var eventMessage = message as VaultControllerEventMessage;
            DateTime localTime;
            // Device addresses get their timestamp converted to the device's local time. Any other
            // node type passes the UTC timestamp through unchanged.
            if (eventMessage.EventAddress.Type == NodeType.Device)
                localTime = GetDeviceLocalTime(eventMessage.EventAddress, message.UtcTimestamp);
            else
                localTime = message.UtcTimestamp;

            var internalType = InternalAlarmType.WarningToSetBell;
            // The cast keeps only the low 8 bits of ObjectId. For example, 300 becomes 44.
            var deviceNumber = (byte)eventMessage.ObjectId;
            // Each handled event type sets exactly one of these flags, and the flag decides which
            // payload branch below runs.
            var isAlarm = false;
            var isIsolate = false;
            var isDevice = false;
            var status = RtuStatusType.Generic;
            IZendenexPayload payload;

            switch (eventMessage.EventType)
            {
                case VaultControllerEventType.Firmware:
                    internalType = InternalAlarmType.Fire;
                    isAlarm = true;
                    break;
                case VaultControllerEventType.Sabotage:
                    internalType = InternalAlarmType.Sabotage;
                    isAlarm = true;
                    break;
                case VaultControllerEventType.Environmental:
                    internalType = InternalAlarmType.TempLowWarning;
                    isAlarm = true;
                    break;
                case VaultControllerEventType.Isolate:
                    // Fire is only a starting value for isolations, and the isolate branch
                    // replaces it from EventIsolated when that value is present.
                    internalType = InternalAlarmType.Fire;
                    isIsolate = true;
                    break;
                case VaultControllerEventType.WatchDog:
                    // WatchDog maps back to the Generic status, which mirrors the
                    // Generic-to-WatchDog mapping in ToOpenSolrovia. Restart has no case here, so
                    // a Restart event returns null.
                    status = RtuStatusType.Generic;
                    isDevice = true;
                    break;
                case VaultControllerEventType.SoftwareDownload:
                    // A SoftwareDownload event that is not a VaultControllerSoftwareDownloadEvent
                    // keeps the Generic status.
                    var downloadMessage = message as VaultControllerSoftwareDownloadEvent;
                    if (downloadMessage != null)
                        status = ConvertDownloadType(downloadMessage.StateValue);
                    isDevice = true;
                    break;
                default:
                    return null;
            }

            payload = null;
            if (isAlarm)
            {
                // Restore is passed through to the helper, in the same way that ToOpenSolrovia
                // turns the restore function code into isInternal.
                payload = CreateInternalAlarmEvent(
                    eventMessage.Restore,
                    null,
                    SolroviaDeviceType.StandardTBus,
                    internalType,
                    deviceNumber,
                    eventMessage.DeviceId,
                    localTime);
            }
            else if (isDevice)
            {
                // WatchDog and SoftwareDownload events share this report. They differ only by the
                // status chosen above, and the report carries no DeviceId.
                payload = new RtuStatusReportEvent(SolroviaDeviceType.StandardTBus, status, deviceNumber, localTime);
            }
            else if (isIsolate)
            {
                var isolateMessage = message as VaultControllerIsolateEvent;
                // If the message is not a VaultControllerIsolateEvent, or it has no isolated type,
                // or that type is neither Firmware nor Sabotage, the payload keeps Fire as its
                // alarm type.
                if (isolateMessage != null && isolateMessage.EventIsolated.HasValue)
                {
                    switch (isolateMessage.EventIsolated.Value)
                    {
                        case VaultControllerEventType.Firmware:
                            internalType = InternalAlarmType.Fire;
                            break;
                        case VaultControllerEventType.Sabotage:
                            internalType = InternalAlarmType.Sabotage;
                            break;
                    }
                }

                // The cause is mapped back to a native isolate type. For example, Maintenance
                // corresponds to Service in ToOpenSolrovia.
                var isolateType = ConvertIsolateCause(eventMessage.Cause);
                if (eventMessage.Restore)
                {
                    payload = new InternalPointDeisolateEvent(
                        SolroviaDeviceType.StandardTBus,
                        isolateType,
                        internalType,
                        deviceNumber,
                        0,
                        0,
                        0,
                        SystemStates.SetOperated,
                        eventMessage.DeviceId,
                        localTime,
                        true);
                }
                else
                {
                    payload = new InternalPointIsolateEvent(
                        SolroviaDeviceType.StandardTBus,
                        isolateType,
                        internalType,
                        deviceNumber,
                        0,
                        0,
                        0,
                        SystemStates.SetOperated,
                        eventMessage.DeviceId,
                        localTime,
                        true);
                }
            }

            // Returns null rather than wrapping a missing payload in a message.
            if (payload == null)
                return null;

            // The RTU number is derived from the event message itself, and the remaining header
            // values are fixed.
            return new ZendenexMessage(
                DetermineRtuNumber(eventMessage),
                0,
                false,
                false,
                payload);
        }
    }
}
