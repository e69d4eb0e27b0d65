/*
 * Translates vault events both ways between Zendenex event payloads and Solrovia VaultEventMessage
 * objects. ToOpenSolrovia reads the function code and its alarm, status or isolate sub-type, takes
 * the timestamp and event address from the base class, and builds one VaultEventMessage, or a
 * VaultIsolateEvent for isolate codes, carrying the raw Zendenex bytes. ToZendenex reverses the
 * mapping into one of three payload kinds, an RTU status report, an internal alarm event or a
 * point isolate or deisolate event, and wraps it in a message for the RTU number the base class
 * derives. Several mappings are many-to-one, so a round trip can return a different code.
 */
using System;
using System.Collections.Generic;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Holds no state of its own; the offset, system id and site time zones go to
    /// EventTranslatorBase, whose helpers this class calls for timestamps, event addresses and RTU
    /// numbers in both directions.
    /// </summary>
    class VaultEventTranslator : EventTranslatorBase
    {
        public VaultEventTranslator(int controllerOffset, int systemId, Solrovia.Emcs.ConfigurationContracts.ISiteTimeZones timeZoneData) : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Returns null whenever the payload is not an ZendenexEvent or its function code, status
        /// type or alarm type has no mapping here, so callers must treat null as "nothing to
        /// publish". Otherwise the list always holds exactly one message.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Only the two remote function codes set restore, and only a matched isolate type
            // moves deviceCause off Unknown. Every branch that reaches the message build assigns
            // eventType, so its initial IntruderAlarm is never published.
            bool restore = false;
            Solrovia.Messaging.Enums.VaultEventType eventType = Messaging.Enums.VaultEventType.IntruderAlarm;
            CauseType deviceCause = CauseType.Unknown;
            ushort objectNumber = 0;

            // The as-cast yields null for any other payload class, which ends translation with
            // nothing to publish.
            ZendenexEvent pEvent = message.Payload as ZendenexEvent;
            if (pEvent == null)
                return null;

            // Built from the payload's separate time and date fields before any mapping, so it is
            // worked out even for events that a default branch later drops.
            DateTime timestamp = this.GetDeviceEventTimeUtc(sourceAddress, pEvent.Time, pEvent.Date);
            // The event address is derived from the whole message, while sourceAddress is passed
            // through unchanged as the second address of the published message.
            var eventAddress = this.DetermineEventAddress(message);

            List<Message> newMessages = new List<Message>();
            // Set only on the isolate path, where it names the kind of alarm being isolated; only
            // VaultIsolateEvent receives it.
            VaultEventType? isolatedEventType = null;
            switch (pEvent.FunctionCode)
            {
                case ZendenexFunctionCode.StatusReportEvent:
                    var statusReport = pEvent as IZendenexStatusReport;
                    // For an integer device number the unchecked ushort cast keeps the low 16
                    // bits, so a device number of 65537 would become object number 1.
                    objectNumber = (ushort)statusReport.DeviceNumber;
                    // Only these six status types are published; any other status type reaches the
                    // default and returns null.
                    switch (statusReport.StatusType)
                    {
                        // BatteryOk maps to the generic TroubleOk rather than a battery-specific
                        // type. ToZendenex turns TroubleOk into an alarm event, so BatteryOk does
                        // not survive a round trip as a status report.
                        case RtuStatusType.BatteryFailed:
                            eventType = Messaging.Enums.VaultEventType.BatteryFail;
                            break;
                        case RtuStatusType.BatteryOk:
                            eventType = Messaging.Enums.VaultEventType.TroubleOk;
                            break;
                        case RtuStatusType.BatteryTroubleOk:
                            eventType = Messaging.Enums.VaultEventType.BatteryTroubleOk;
                            break;
                        case RtuStatusType.BatteryTroubleFailed:
                            eventType = Messaging.Enums.VaultEventType.BatteryTroubleFail;
                            break;
                        case RtuStatusType.MainsOffOk:
                            eventType = Messaging.Enums.VaultEventType.ControllerMainsFailureRestored;
                            break;
                        case RtuStatusType.PowerFailed:
                            eventType = Messaging.Enums.VaultEventType.ControllerMainsFailed;
                            break;
                        default:
                            return null;
                    }
                    break;
                // The remote form shares the alarm-type mapping below through goto case and
                // differs only in publishing with Restore set.
                case ZendenexFunctionCode.RemoteInternalAlarmEvent:
                    restore = true;
                    goto case ZendenexFunctionCode.InternalAlarmEvent;
                case ZendenexFunctionCode.InternalAlarmEvent:
                    // The mapping is many-to-one: the PCB and cover tamper pairs share CoverOpened
                    // and CoverClosedPoint, and RtuIsChecking, the Operation codes other than
                    // OperationLockedResetted and both battery-removed codes all become TroubleOk,
                    // so ToZendenex cannot recover which one arrived.
                    InternalAlarmEvent alarm = pEvent as InternalAlarmEvent;
                    objectNumber = (ushort)alarm.DeviceNumber;
                    switch (alarm.AlarmType)
                    {
                        case InternalAlarmType.InputAlarmActivated:
                            eventType = Messaging.Enums.VaultEventType.ControllerInputAlarmActivated;
                            break;
                        case InternalAlarmType.InputAlarmDeleted:
                            eventType = Messaging.Enums.VaultEventType.ControllerInputAlarmDeleted;
                            break;
                        case InternalAlarmType.AlarmActivated:
                            eventType = Messaging.Enums.VaultEventType.IntruderAlarm;
                            break;
                        // AlarmDeleted is published as Trouble, and ToZendenex sends Trouble back
                        // as AlarmDeleted, so this pair survives a round trip.
                        case InternalAlarmType.AlarmDeleted:
                            eventType = Messaging.Enums.VaultEventType.Trouble;
                            break;
                        // ParameterChanged and StreamingData both become InformationalEvent, which
                        // ToZendenex always sends back as StreamingData.
                        case InternalAlarmType.ParameterChanged:
                            eventType = Messaging.Enums.VaultEventType.InformationalEvent;
                            break;
                        case InternalAlarmType.StreamingData:
                            eventType = Messaging.Enums.VaultEventType.InformationalEvent;
                            break;
                        case InternalAlarmType.RtuIsChecking:
                            eventType = Messaging.Enums.VaultEventType.TroubleOk;
                            break;
                        case InternalAlarmType.OperationLocked:
                            eventType = Messaging.Enums.VaultEventType.TroubleOk;
                            break;
                        // The reset of a locked operation is published as a controller input alarm
                        // deletion, which ToZendenex returns as InputAlarmDeleted rather than
                        // OperationLockedResetted.
                        case InternalAlarmType.OperationLockedResetted:
                            eventType = Messaging.Enums.VaultEventType.ControllerInputAlarmDeleted;
                            break;
                        case InternalAlarmType.OperationCanceled:
                            eventType = Messaging.Enums.VaultEventType.TroubleOk;
                            break;
                        case InternalAlarmType.OperationTimedOut:
                            eventType = Messaging.Enums.VaultEventType.TroubleOk;
                            break;
                        case InternalAlarmType.OperationFinished:
                            eventType = Messaging.Enums.VaultEventType.TroubleOk;
                            break;
                        case InternalAlarmType.OperationPending:
                            eventType = Messaging.Enums.VaultEventType.TroubleOk;
                            break;
                        case InternalAlarmType.AccessNotAllowedGroup:
                            eventType = Messaging.Enums.VaultEventType.NotAllowed;
                            break;
                        case InternalAlarmType.TamperPCBOpenActivated:
                            eventType = Messaging.Enums.VaultEventType.CoverOpened;
                            break;
                        case InternalAlarmType.TamperPCBOpenDeleted:
                            eventType = Messaging.Enums.VaultEventType.CoverClosedPoint;
                            break;
                        case InternalAlarmType.TamperCoverOpenActivated:
                            eventType = Messaging.Enums.VaultEventType.CoverOpened;
                            break;
                        case InternalAlarmType.TamperCoverOpenDeleted:
                            eventType = Messaging.Enums.VaultEventType.CoverClosedPoint;
                            break;
                        case InternalAlarmType.ControllerPowerFailed:
                            eventType = Messaging.Enums.VaultEventType.ControllerMainsFailed;
                            break;
                        case InternalAlarmType.ControllerPowerOk:
                            eventType = Messaging.Enums.VaultEventType.ControllerMainsOk;
                            break;
                        case InternalAlarmType.ControllerBatteryFailed:
                            eventType = Messaging.Enums.VaultEventType.ControllerBatteryFail;
                            break;
                        case InternalAlarmType.ControllerBatteryOk:
                            eventType = Messaging.Enums.VaultEventType.ControllerBatteryOk;
                            break;
                        case InternalAlarmType.ControllerBatteryRemovedActivated:
                            eventType = Messaging.Enums.VaultEventType.TroubleOk;
                            break;
                        case InternalAlarmType.ControllerBatteryRemovedDeleted:
                            eventType = Messaging.Enums.VaultEventType.TroubleOk;
                            break;
                        case InternalAlarmType.MemoryWarning:
                            eventType = Messaging.Enums.VaultEventType.ControllerMemoryWarnings;
                            break;
                        case InternalAlarmType.MemoryFault:
                            eventType = Messaging.Enums.VaultEventType.ControllerMemoryFault;
                            break;
                        case InternalAlarmType.RadioNoMsgIncomming:
                            eventType = Messaging.Enums.VaultEventType.ControllerNoMSGFromAttached;
                            break;
                        case InternalAlarmType.ModuleError:
                            eventType = Messaging.Enums.VaultEventType.ModuleError;
                            break;
                        // CommError surfaces as TroubleFail; the reverse mapping sends TroubleFail
                        // back as CommError on an RTU device.
                        case InternalAlarmType.CommError:
                            eventType = Messaging.Enums.VaultEventType.TroubleFail;
                            break;
                        case InternalAlarmType.PointAlarmArmed:
                            eventType = Messaging.Enums.VaultEventType.Armed;
                            break;
                        case InternalAlarmType.PointAlarmDisarmed:
                            eventType = Messaging.Enums.VaultEventType.Disarmed;
                            break;
                        case InternalAlarmType.PointAlarmSetFailed:
                            eventType = Messaging.Enums.VaultEventType.ArmingFault;
                            break;
                        case InternalAlarmType.PointIsolated:
                            eventType = Messaging.Enums.VaultEventType.Isolated;
                            break;
                        // Camera motion is published as PersonalAlarm, and ToZendenex maps
                        // PersonalAlarm back to CameraMotionDetected.
                        case InternalAlarmType.CameraMotionDetected:
                            eventType = Messaging.Enums.VaultEventType.PersonalAlarm;
                            break;
                        // Any alarm type not listed drops the whole event.
                        default:
                            return null;
                    }
                    break;
                case ZendenexFunctionCode.RemoteInternalPointIsolateEvent:
                    // The remote isolate code is the de-isolate (restore) form. ToZendenex mirrors
                    // this by choosing InternalPointDeisolateEvent when Restore is set.
                    restore = true;
                    goto case ZendenexFunctionCode.InternalPointIsolateEvent;
                case ZendenexFunctionCode.InternalPointIsolateEvent:
                    // Both isolate forms share this handling; the object number uses the same
                    // ushort cast as the other branches.
                    InternalPointIsolate isolate = pEvent as InternalPointIsolate;
                    objectNumber = (ushort)isolate.DeviceNumber;
                    // Unlike the other switches this one has no default, so an unlisted isolate
                    // type still publishes, with deviceCause left Unknown.
                    switch (isolate.IsolateType)
                    {
                        case InternalIsolateEventType.ByRtu:
                            deviceCause = CauseType.GuardNo;
                            break;
                        case InternalIsolateEventType.ByLocalUser:
                            deviceCause = CauseType.LocalOperator;
                            break;
                        case InternalIsolateEventType.ByHost:
                            deviceCause = CauseType.RemoteOperator;
                            break;
                        case InternalIsolateEventType.ByExpander:
                            deviceCause = CauseType.Expander;
                            break;
                    }
                    // This value is both the published event type and the flag that selects
                    // VaultIsolateEvent when the message is built below.
                    eventType = Messaging.Enums.VaultEventType.AlarmIsolateIndication;
                    // Only intruder alarms and troubles can be reported as isolated; any other
                    // alarm type drops the whole isolate event even though its cause was already
                    // mapped.
                    switch (isolate.AlarmType)
                    {
                        case InternalAlarmType.AlarmActivated:
                            isolatedEventType = Messaging.Enums.VaultEventType.IntruderAlarm;
                            break;
                        case InternalAlarmType.AlarmDeleted:
                            isolatedEventType = Messaging.Enums.VaultEventType.Trouble;
                            break;
                        default:
                            return null;
                    }
                    break;
                // Function codes outside the status report, internal alarm and point isolate
                // families return null.
                default:
                    return null;
            }
            VaultEventMessage vMessage;
            // Isolate events carry isolatedEventType where plain events carry eventType; both
            // kinds keep the restore flag, the Dp12 format and the original Zendenex bytes from
            // GetBytes.
            if (eventType == Messaging.Enums.VaultEventType.AlarmIsolateIndication)
                vMessage = new VaultIsolateEvent(eventAddress, sourceAddress, timestamp, objectNumber, null, null, deviceCause, null, isolatedEventType, restore, MessageFormat.Dp12, message.GetBytes());
            else
                vMessage = new VaultEventMessage(eventAddress, sourceAddress, timestamp, objectNumber, null, null, deviceCause, null, eventType, restore, MessageFormat.Dp12, message.GetBytes());
            newMessages.Add(vMessage);
            return newMessages;
        }

        /// <summary>
        /// Three flags record which payload kind the chosen branch needs, a status report, an alarm
        /// event or an isolate event, and each mapped branch sets exactly one of them; unmapped
        /// event types return null.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // Status payloads ignore this value and alarm branches overwrite it, so only the
            // isolate branch can leave it in place.
            InternalAlarmType eventType = InternalAlarmType.RtuIsChecking;
            DateTime dateTime;
            VaultEventMessage vaultMessage = message as VaultEventMessage;
            // Hardware event addresses get the UTC timestamp turned into device local time through
            // the base class; any other node type sends the UTC time unchanged.
            if (vaultMessage.EventAddress.Type == NodeType.Hardware)
                dateTime = this.GetDeviceLocalTime(vaultMessage.EventAddress, message.UtcTimestamp);
            else
                dateTime = message.UtcTimestamp;
            // ObjectId is cast to int for the payload's device number, the reverse of the ushort
            // object number set in ToOpenSolrovia.
            int deviceNumber = (int)vaultMessage.ObjectId;
            // Restore reaches alarm events as it is and, for isolate events, chooses the deisolate
            // form.
            bool restore = vaultMessage.Restore;
            bool isEventPayload = false;
            bool isIsolatePayload = false;
            // Branches that set no device type, such as IntruderAlarm, Trouble, Armed, Disarmed,
            // ArmingFault, TroubleOk and InformationalEvent, send the device number as an
            // EmcsPoint.
            SolroviaDeviceType deviceNumberType = SolroviaDeviceType.EmcsPoint;
            bool isStatusPayload = false;
            // Undefined is never sent: every branch that sets isStatusPayload also sets a concrete
            // status.
            RtuStatusType reportedStatus = RtuStatusType.Undefined;
            switch (vaultMessage.EventType)
            {
                case Messaging.Enums.VaultEventType.IntruderAlarm:
                    eventType = InternalAlarmType.AlarmActivated;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.Trouble:
                    eventType = InternalAlarmType.AlarmDeleted;
                    isEventPayload = true;
                    break;
                // Cover events go to the controller as PCB tamper codes, so a cover tamper read by
                // ToOpenSolrovia returns as a PCB tamper.
                case Messaging.Enums.VaultEventType.CoverClosedPoint:
                    eventType = InternalAlarmType.TamperPCBOpenDeleted;
                    deviceNumberType = SolroviaDeviceType.Controller;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.CoverOpened:
                    eventType = InternalAlarmType.TamperPCBOpenActivated;
                    deviceNumberType = SolroviaDeviceType.Controller;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.Armed:
                    eventType = InternalAlarmType.PointAlarmArmed;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ArmingFault:
                    eventType = InternalAlarmType.PointAlarmSetFailed;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.Disarmed:
                    eventType = InternalAlarmType.PointAlarmDisarmed;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.PersonalAlarm:
                    eventType = InternalAlarmType.CameraMotionDetected;
                    deviceNumberType = SolroviaDeviceType.EmcsPoint;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.Isolated:
                    eventType = InternalAlarmType.PointIsolated;
                    deviceNumberType = SolroviaDeviceType.EmcsPoint;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.AlarmIsolateIndication:
                    // A plain VaultEventMessage carrying this event type, or an isolate event with
                    // no isolated type, keeps RtuIsChecking as the isolate's alarm type.
                    VaultIsolateEvent isolate = message as VaultIsolateEvent;
                    if ((isolate != null) && isolate.EventIsolated.HasValue)
                    {
                        // Only IntruderAlarm and Trouble are mapped, the same two alarm types
                        // ToOpenSolrovia accepts for isolate events; any other value leaves the
                        // default in place.
                        switch (isolate.EventIsolated.Value)
                        {
                            case Messaging.Enums.VaultEventType.IntruderAlarm:
                                eventType = InternalAlarmType.AlarmActivated;
                                break;
                            case Messaging.Enums.VaultEventType.Trouble:
                                eventType = InternalAlarmType.AlarmDeleted;
                                break;
                        }
                    }
                    // Isolate payloads always name the device as an EmcsPoint, whatever the device
                    // type of the original event.
                    deviceNumberType = SolroviaDeviceType.EmcsPoint;
                    isIsolatePayload = true;
                    break;
                // Battery and mains-restore statuses go back as RTU status reports, while the
                // controller mains and battery alarms below go as internal alarm events. This
                // matches which function code each came from in ToOpenSolrovia.
                case Messaging.Enums.VaultEventType.BatteryFail:
                    deviceNumberType = SolroviaDeviceType.RTU;
                    reportedStatus = RtuStatusType.BatteryFailed;
                    isStatusPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.BatteryTroubleFail:
                    deviceNumberType = SolroviaDeviceType.RTU;
                    reportedStatus = RtuStatusType.BatteryTroubleFailed;
                    isStatusPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ControllerMainsFailureRestored:
                    deviceNumberType = SolroviaDeviceType.RTU;
                    reportedStatus = RtuStatusType.MainsOffOk;
                    isStatusPayload = true;
                    break;
                // From here through NotAllowed, every controller alarm names the device as an RTU
                // and carries Restore from the message.
                case Messaging.Enums.VaultEventType.ControllerMainsFailed:
                    eventType = InternalAlarmType.ControllerPowerFailed;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ControllerMainsOk:
                    eventType = InternalAlarmType.ControllerPowerOk;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ControllerBatteryFail:
                    eventType = InternalAlarmType.ControllerBatteryFailed;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ControllerBatteryOk:
                    eventType = InternalAlarmType.ControllerBatteryOk;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ControllerInputAlarmActivated:
                    eventType = InternalAlarmType.InputAlarmActivated;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ControllerInputAlarmDeleted:
                    eventType = InternalAlarmType.InputAlarmDeleted;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ControllerMemoryFault:
                    eventType = InternalAlarmType.MemoryFault; ;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ControllerMemoryWarnings:
                    eventType = InternalAlarmType.MemoryWarning; ;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ControllerNoMSGFromAttached:
                    eventType = InternalAlarmType.RadioNoMsgIncomming;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.TroubleFail:
                    eventType = InternalAlarmType.CommError; ;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.ModuleError:
                    eventType = InternalAlarmType.ModuleError; ;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                // NotAllowed returns as an access-not-allowed-group alarm, the reverse of the
                // mapping in ToOpenSolrovia.
                case Messaging.Enums.VaultEventType.NotAllowed:
                    eventType = InternalAlarmType.AccessNotAllowedGroup;
                    deviceNumberType = SolroviaDeviceType.RTU;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.BatteryTroubleOk:
                    deviceNumberType = SolroviaDeviceType.RTU;
                    reportedStatus = RtuStatusType.BatteryTroubleOk;
                    isStatusPayload = true;
                    break;
                // TroubleOk gathers many alarm types and the BatteryOk status in ToOpenSolrovia
                // but always goes back as a battery-removed-deleted alarm on an EmcsPoint, since
                // this branch sets no device type.
                case Messaging.Enums.VaultEventType.TroubleOk:
                    eventType = InternalAlarmType.ControllerBatteryRemovedDeleted;
                    isEventPayload = true;
                    break;
                case Messaging.Enums.VaultEventType.InformationalEvent:
                    eventType = InternalAlarmType.StreamingData;
                    isEventPayload = true;
                    break;
                // Event types without a reverse mapping produce no Zendenex message.
                default:
                    return null;
            }
            // Because the flags exclude each other, a status report built here is never
            // overwritten by the alarm or isolate branches that follow.
            ZendenexMessageBase payload = null;
            if (isStatusPayload)
            {
                payload = new RtuStatusReportEvent(deviceNumberType, reportedStatus, deviceNumber, dateTime);
            }
            if (isEventPayload)
            {
                payload = EventTranslatorBase.CreateInternalAlarmEvent(restore, null, deviceNumberType, eventType, deviceNumber, dateTime);
            }
            else if (isIsolatePayload)
            {
                // The isolate cause is mapped back from the message's Cause field, the reverse of
                // the isolate-type switch in ToOpenSolrovia.
                InternalIsolateEventType isolateType = EventTranslatorBase.ConvertIsolateCause(vaultMessage.Cause);
                // The two isolate payload classes take identical arguments, so restore is the only
                // thing that decides between them.
                if (restore)
                    payload = new InternalPointDeisolateEvent(deviceNumberType, isolateType, eventType, deviceNumber, dateTime);
                else
                    payload = new InternalPointIsolateEvent(deviceNumberType, isolateType, eventType, deviceNumber, dateTime);
            }
            // Payload stays null only when no flag was set.
            if (payload == null)
                return null;
            // The RTU number is derived from the vault message by the base class, and the
            // remaining header arguments are the same for every translated event.
            return new ZendenexMessage(this.DetermineRtuNumber(vaultMessage), 0, false, false, payload);
        }
    }
}
