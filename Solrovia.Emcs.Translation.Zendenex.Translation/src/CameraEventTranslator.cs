/*
 * Translates camera events between the Zendenex protocol and OpenSolrovia messages in both
 * directions. ToOpenSolrovia reads the payload's function code and subtype. It maps internal
 * alarms, point isolations and RTU status reports to a CameraEventType, a cause and a unique flag,
 * and yields a one-element list or null when anything is unmapped. ToZendenex does the reverse: it
 * turns the camera event type into one of several flags. That flag picks an internal alarm, a
 * point isolate or deisolate, or an RTU status report payload, which is wrapped in a
 * ZendenexMessage addressed by RTU number. Time conversion and addressing come from the
 * EventTranslatorBase helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    internal class CameraEventTranslator : EventTranslatorBase
    {
        public CameraEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // These defaults reach the built message on any path that does not overwrite them; for
            // example, alarm and RTU status events always keep cause RemoteToggle.
            var hasUnique = false;
            var eventType = CameraEventType.DetectorAlarmed;
            var cause = CauseType.RemoteToggle;
            ushort deviceNumber = 0;

            // Validate type
            var solroviaEvent = message.Payload as ZendenexEvent;
            // A payload that is not a ZendenexEvent yields null instead of an empty list.
            if (solroviaEvent == null)
            {
                return null;
            }

            // Device time and address are worked out before the function code is checked, so they
            // are computed even for events later rejected with null.
            var deviceTime = GetDeviceEventTimeUtc(sourceAddress, solroviaEvent.Time, solroviaEvent.Date);
            var address = DetermineEventAddress(message);

            // There is only going to be one message created
            var list = new List<Message>();
            // Only the isolate branch sets this; it records which point condition was isolated and
            // is passed in place of eventType for isolate messages.
            CameraEventType? eventIsolated = null;
            GenericEventMessage<CameraEventType> resultMessage;

            switch (solroviaEvent.FunctionCode)
            {
                case ZendenexFunctionCode.InternalAlarmReport:
                case ZendenexFunctionCode.InternalAlarm:
                    // The report variant is flagged unique and the plain alarm is not; the
                    // InfoFault case below can invert this.
                    hasUnique = solroviaEvent.FunctionCode == ZendenexFunctionCode.InternalAlarmReport;
                    var alarm = solroviaEvent as InternalAlarmEvent;
                    deviceNumber = (ushort)alarm.DeviceNumber;
                    switch (alarm.AlarmType)
                    {
                        case InternalAlarmType.LinkAlarm:
                            eventType = CameraEventType.DetectorAlarmed;
                            break;
                        case InternalAlarmType.LinkFault:
                            eventType = CameraEventType.DetectorFaulted;
                            break;
                        case InternalAlarmType.LinkClear:
                            eventType = CameraEventType.DetectorCleared;
                            break;
                        case InternalAlarmType.PointAlarm:
                            eventType = CameraEventType.DetectorActive;
                            break;
                        case InternalAlarmType.PointFault:
                            eventType = CameraEventType.DetectorFault;
                            break;
                        case InternalAlarmType.ActivationGenerated:
                            eventType = CameraEventType.DetectorAlarmed;
                            break;
                        case InternalAlarmType.InfoFault:
                            eventType = CameraEventType.DetectorTamperOrInformationalFault;
                            // InfoFault shares its event type with Tamper but flips the flag: an
                            // InternalAlarm (false) becomes true and an InternalAlarmReport (true)
                            // becomes false, so the two stay distinguishable.
                            hasUnique = !hasUnique;
                            break;
                        case InternalAlarmType.Tamper:
                            eventType = CameraEventType.DetectorTamperOrInformationalFault;
                            break;
                        case InternalAlarmType.TamperRestore:
                            eventType = CameraEventType.DetectorTamperOrInformationalFaultRestore;
                            break;
                        case InternalAlarmType.ActivationGeneratedNormal:
                            eventType = CameraEventType.DetectorAlarmed;
                            break;
                        default:
                            // Alarm types without a camera mapping produce no message at all.
                            return null;
                    }
                    break;
                case ZendenexFunctionCode.SiteAlarmTypes10To19:
                case ZendenexFunctionCode.InternalIsolate:
                    // Here the SiteAlarmTypes10To19 code sets the unique flag and InternalIsolate
                    // clears it.
                    hasUnique = solroviaEvent.FunctionCode == ZendenexFunctionCode.SiteAlarmTypes10To19;
                    var pointIsolate = solroviaEvent as InternalPointIsolate;
                    deviceNumber = (ushort)pointIsolate.DeviceNumber;
                    // This switch has no default, so an unlisted isolate type keeps the
                    // RemoteToggle cause instead of rejecting the event.
                    switch (pointIsolate.IsolateType)
                    {
                        case InternalIsolateEventType.LocalIsolate:
                            cause = CauseType.WalktestIsolate;
                            break;
                        case InternalIsolateEventType.DefaultIsolate:
                            cause = CauseType.CctvCameraEviction;
                            break;
                        case InternalIsolateEventType.RemoteIsolate:
                            cause = CauseType.RemoteIsolate;
                            break;
                        case InternalIsolateEventType.LatchedIsolate:
                            cause = CauseType.User2;
                            break;
                    }
                    eventType = CameraEventType.DetectorIsolated;
                    // Only isolated point alarms and point faults are accepted; any other alarm
                    // type returns null even though the cause was already set.
                    switch (pointIsolate.AlarmType)
                    {
                        case InternalAlarmType.PointAlarm:
                            eventIsolated = CameraEventType.DetectorActive;
                            break;
                        case InternalAlarmType.PointFault:
                            eventIsolated = CameraEventType.DetectorFault;
                            break;
                        default:
                            return null;
                    }
                    break;
                case ZendenexFunctionCode.RtuStatusReport:
                    // Unlike the other branches, this one checks the payload type before using it
                    // and returns null on a mismatch.
                    if (solroviaEvent is RtuStatusReportEvent)
                    {
                        var rtuStatusReportEvent = solroviaEvent as RtuStatusReportEvent;
                        deviceNumber = (ushort)rtuStatusReportEvent.DeviceNumber;
                        switch (rtuStatusReportEvent.StatusType)
                        {
                            case RtuStatusType.CloseDevice:
                                eventType = CameraEventType.DetectorOk;
                                break;
                            case RtuStatusType.ServerFault:
                                eventType = CameraEventType.DetectorServerFault;
                                break;
                            case RtuStatusType.ServerOk:
                                eventType = CameraEventType.DetectorServerFaultClear;
                                break;
                            default:
                                return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                    break;
                default:
                    return null;
            }

            // Isolations become CameraIsolateEvent carrying the isolated condition, and every
            // other mapped event becomes CameraEventMessage carrying eventType; both attach the
            // raw message bytes as text format.
            if (eventType == CameraEventType.DetectorIsolated)
            {
                resultMessage = new CameraIsolateEvent(address, sourceAddress, deviceTime, deviceNumber,
                    null, null, cause, null, eventIsolated, hasUnique, MessageFormat.Text, message.GetBytes());
            }
            else
            {
                resultMessage = new CameraEventMessage(address, sourceAddress, deviceTime, deviceNumber,
                    null, null, cause, null, eventType, hasUnique, MessageFormat.Text, message.GetBytes());
            }

            list.Add(resultMessage);
            return list;
        }

        /// <summary>
        /// Reverses ToOpenSolrovia and returns null for camera event types it does not list, such
        /// as those with no Zendenex equivalent.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // StolenAccessAlarm survives only for isolations whose EventIsolated is null or is
            // neither DetectorActive nor DetectorFault.
            var alarmType = InternalAlarmType.StolenAccessAlarm;
            var rtuStatusType = RtuStatusType.CloseDevice;
            DateTime date;

            var cameraEvent = message as CameraEventMessage;
            // Point addresses get the device's local time, while other address types pass the UTC
            // timestamp through unchanged.
            if (cameraEvent.EventAddress.Type == NodeType.Point)
                date = GetDeviceLocalTime(cameraEvent.EventAddress, message.UtcTimestamp);
            else
                date = message.UtcTimestamp;
            var deviceNumber = (int)cameraEvent.ObjectId;
            // Restore is read by two paths: the alarm path forwards it, and the isolate path uses
            // it to choose between deisolate and isolate.
            var restore = cameraEvent.Restore;
            var isAlarm = false;
            var isStatus = false;
            var isIsolate = false;
            var isFault = false;
            var deviceType = SolroviaDeviceType.Rtu;

            // Each case sets exactly one of the four flags, and that flag alone picks the payload
            // built below.
            switch ((CameraEventType)cameraEvent.EventType)
            {
                case CameraEventType.DetectorAlarmed:
                    alarmType = InternalAlarmType.LinkAlarm;
                    isAlarm = true;
                    break;
                case CameraEventType.DetectorFaulted:
                    alarmType = InternalAlarmType.LinkFault;
                    isAlarm = true;
                    break;
                case CameraEventType.DetectorCleared:
                    alarmType = InternalAlarmType.LinkClear;
                    isAlarm = true;
                    break;
                case CameraEventType.DetectorOk:
                    rtuStatusType = RtuStatusType.CloseDevice;
                    isStatus = true;
                    // Theres no alarm for Detector OK as its a device not a point...
                    break;
                case CameraEventType.DetectorActive:
                    alarmType = InternalAlarmType.PointAlarm;
                    isAlarm = true;
                    break;
                case CameraEventType.DetectorFault:
                    alarmType = InternalAlarmType.PointFault;
                    isAlarm = true;
                    break;
                case CameraEventType.DetectorTamperOrInformationalFault:
                    alarmType = InternalAlarmType.Tamper;
                    isAlarm = true;
                    break;
                case CameraEventType.DetectorTamperOrInformationalFaultRestore:
                    alarmType = InternalAlarmType.TamperRestore;
                    isAlarm = true;
                    break;
                case CameraEventType.DetectorIsolated:
                    // The isolated condition mirrors the inbound mapping: DetectorActive goes back
                    // to PointAlarm and DetectorFault goes back to PointFault.
                    var cameraEventIsolated = message as CameraIsolateEvent;
                    if (cameraEventIsolated != null && cameraEventIsolated.EventIsolated != null)
                    {
                        switch (cameraEventIsolated.EventIsolated.Value)
                        {
                            case CameraEventType.DetectorActive:
                                alarmType = InternalAlarmType.PointAlarm;
                                break;
                            case CameraEventType.DetectorFault:
                                alarmType = InternalAlarmType.PointFault;
                                break;
                        }
                    }
                    isIsolate = true;
                    break;
                case CameraEventType.DetectorServerFault:
                    isFault = true;
                    rtuStatusType = RtuStatusType.ServerFault;
                    // A server fault is reported against the Rtu device type, while its clear
                    // below uses Server.
                    deviceType = SolroviaDeviceType.Rtu;
                    break;
                case CameraEventType.DetectorServerFaultClear:
                    isFault = true;
                    rtuStatusType = RtuStatusType.ServerOk;
                    deviceType = SolroviaDeviceType.Server;
                    break;
                default:
                    return null;
            }

            IZendenexPayload payload = null;

            if (isFault)
            {
                // Server fault and clear reports use the caller-supplied deviceType, whereas
                // DetectorOk uses Element2 with a different third argument.
                payload = new RtuStatusReportEvent(deviceType, rtuStatusType, 1, date);
            }
            else if (isAlarm)
            {
                payload = CreateInternalAlarmEvent(restore, null, SolroviaDeviceType.Panel, alarmType, deviceNumber, date);
            }
            else if (isIsolate)
            {
                // The message's cause is converted back to a Zendenex isolate cause and shared by
                // both the isolate and deisolate payloads.
                var cause = ConvertIsolateCause(cameraEvent.Cause);
                if (restore)
                    payload = new InternalPointDeisolateEvent(SolroviaDeviceType.Panel, cause, alarmType, deviceNumber, date);
                else
                    payload = new InternalPointIsolateEvent(SolroviaDeviceType.Panel, cause, alarmType, deviceNumber, date);
            }
            else if (isStatus)
            {
                payload = new RtuStatusReportEvent(SolroviaDeviceType.Element2, rtuStatusType, 0, date);
            }

            if (payload == null)
                return null;

            // The payload is addressed by the RTU number derived from the camera event.
            return new ZendenexMessage(DetermineRtuNumber(cameraEvent), 0, false, false, payload);
        }
    }
}
