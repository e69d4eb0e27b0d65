/*
 * Converts power supply events both ways between Zendenex device messages and Solrovia messages.
 * ToOpenSolrovia reads a ZendenexEvent payload and uses its function code and sub-type to pick a
 * PowerSupplyEventType and any extras: cause, isolated alarm, download phase, battery state or
 * power-fail state. It then builds one message of the matching subclass. ToZendenex maps a
 * message's event type back to an internal alarm type or an RTU status type, then wraps it as an
 * RTU status report, an isolate or deisolate event, or an internal alarm. Both directions return
 * null for anything they do not map.
 */
using System;
using System.Collections.Generic;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Events.EventsCommon;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Event translator for Power Supply events.
    /// </summary>
    internal class PowerSupplyEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Passes the controller offset, system id and site time zone data straight to
        /// EventTranslatorBase; this class adds no fields of its own.
        /// </summary>
        public PowerSupplyEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Returns a list holding exactly one message, or null in any of these cases: the payload
        /// is not a ZendenexEvent, the function code is not one of the five handled, the payload is
        /// not the type that code expects, or the sub-type has no mapping. sequenceId and
        /// sequenceIdReset are not read.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // clearDownload is true only for the RTU local power loss status and the INTERNALALARM
            // and INTERNALPOINTISOLATE codes, and false for their _UNISOLATE counterparts. It goes
            // to every message below except the download event, and it also chooses the second
            // battery or power-fail state.
            var clearDownload = false;
            // eventType and deviceNumber start unassigned; every branch of the function-code
            // switch that does not return assigns both, which the compiler requires before the
            // second switch reads them.
            PowerSupplyEventType eventType;
            var causeType = default(CauseType);
            ushort deviceNumber;
            // Stays -1 on the RtuStatus path, because only the internal alarm and isolate payloads
            // supply a DeviceId.
            var deviceId = -1;

            var payload = message.Payload as ZendenexEvent;
            if (payload == null)
                return null;

            DateTime eventTime = GetDeviceEventTimeUtc(sourceAddress, payload.Time, payload.Date);

            var logicalAddress = DetermineEventAddress(message);

            var messageList = new List<Message>();
            PowerSupplyEventType? alarmType = null;

            // Defaults kept when a sub-type sets no state. The download path always overwrites
            // state through ConvertDownloadType. BATTERYFAULT keeps Charge, and ACFAIL keeps
            // Coming.
            SoftwareDownloadState state = SoftwareDownloadState.Completed;
            BatteryFailState state1 = BatteryFailState.Charge;
            PowerFailState state2 = PowerFailState.Coming;

            switch (payload.FunctionCode)
            {
                case ZendenexFunctionCode.RtuStatus:
                {
                    var rtuStatus = payload as IZendenexStatusReport;
                    if (rtuStatus == null)
                        return null;

                    deviceNumber = (ushort)rtuStatus.DeviceNumber;
                    switch (rtuStatus.StatusType)
                    {
                        // Loss and return share one event type and differ only by clearDownload,
                        // which is true for loss. ToZendenex reverses this through Restore: true
                        // gives LocalPowerLoss, false gives LocalPowerReturn.
                        case RtuStatusType.LocalPowerLoss:
                            eventType = PowerSupplyEventType.PowerSupplyLocalPowerLoss;
                            clearDownload = true;
                            break;
                        case RtuStatusType.LocalPowerReturn:
                            eventType = PowerSupplyEventType.PowerSupplyLocalPowerLoss;
                            break;
                        case RtuStatusType.AuxPowerPPresent:
                            eventType = PowerSupplyEventType.PowerSupplyAuxPowerPresent;
                            break;
                        case RtuStatusType.AuxPowerNPresent:
                            eventType = PowerSupplyEventType.PowerSupplyAuxPowerNPresent;
                            break;
                        // The RTU power status is reported as input voltage low, and ToZendenex
                        // maps that type back to PowerSupplyRtuPower.
                        case RtuStatusType.PowerSupplyRtuPower:
                            eventType = PowerSupplyEventType.PowerSupplyInputVoltageLow;
                            break;
                        case RtuStatusType.PowerSupplyRestarted:
                            eventType = PowerSupplyEventType.PowerSupplyRestarted;
                            break;
                        // All three download phases become one event type, and the phase travels
                        // in state. ToZendenex calls ConvertDownloadType on the event's StateValue
                        // to recover the status type.
                        case RtuStatusType.PpDownloadStarting:
                        case RtuStatusType.PpDownloadComplete:
                        case RtuStatusType.PpDownloadFailed:
                            eventType = PowerSupplyEventType.PowerSupplySoftwareDownload;
                            state = ConvertDownloadType(rtuStatus.StatusType);
                            break;
                        // Any status type not listed, including ones such as controller core unit,
                        // produces no message.
                        default:
                            return null;
                    }
                }
                break;

                // The set code marks clearDownload and then jumps to the unisolate case to share
                // its parsing. C# has no implicit fall-through between non-empty cases, so goto
                // case is needed.
                case ZendenexFunctionCode.INTERNALALARM:
                    clearDownload = true;
                    goto case ZendenexFunctionCode.INTERNALALARM_UNISOLATE;

                // intentional fall through.
                case ZendenexFunctionCode.INTERNALALARM_UNISOLATE:
                {
                    // Under either code, a payload that is not an InternalAlarmEvent gives null
                    // rather than a partly filled message.
                    var internalAlarm = payload as InternalAlarmEvent;
                    if (internalAlarm == null)
                        return null;
                    deviceNumber = (ushort)internalAlarm.DeviceNumber;
                    deviceId = internalAlarm.DeviceId;
                    switch (internalAlarm.AlarmType)
                    {
                        case InternalAlarmType.COREEMERGENTRY:
                            eventType = PowerSupplyEventType.PowerSupplyCoreFail;
                            break;

                        case InternalAlarmType.ACMAINSFAIL:
                            eventType = PowerSupplyEventType.PowerSupplyMainsFail;
                            break;

                        case InternalAlarmType.EXTINPUT:
                            eventType = PowerSupplyEventType.PowerSupplyExternalFail;
                            break;

                        case InternalAlarmType.BATTERYTEST:
                            eventType = PowerSupplyEventType.PowerSupplyBatteryTestFailed;
                            break;

                        case InternalAlarmType.LIDTAMPERFAIL:
                            eventType = PowerSupplyEventType.PowerSupplyLidTamperFailed;
                            break;

                        case InternalAlarmType.LIDTAMPER:
                            eventType = PowerSupplyEventType.PowerSupplyLidTamper;
                            break;

                        case InternalAlarmType.MAGNETICLOCKOPEN:
                            eventType = PowerSupplyEventType.PowerSupplyCabinetDoor;
                            break;

                        // PPPOWERLOSS and SUPERVISORYPOWERLOSS both become PowerSupplyPowerFail
                        // and are told apart only by state2, which is Failed or RestoredToNormal.
                        // ACFAIL shares the type but keeps the default Coming.
                        case InternalAlarmType.PPPOWERLOSS:
                            eventType = PowerSupplyEventType.PowerSupplyPowerFail;
                            state2 = PowerFailState.Failed;
                            break;

                        case InternalAlarmType.SUPERVISORYPOWERLOSS:
                            eventType = PowerSupplyEventType.PowerSupplyPowerFail;
                            state2 = PowerFailState.RestoredToNormal;
                            break;

                        case InternalAlarmType.ACFAIL:
                            eventType = PowerSupplyEventType.PowerSupplyPowerFail;
                            break;

                        // BATTERYFAIL and BATTERYFAILRESTORE share PowerSupplyBatteryFail and
                        // differ by state1. BATTERYFAULT keeps the default Charge, which
                        // ToZendenex does not single out.
                        case InternalAlarmType.BATTERYFAIL:
                            eventType = PowerSupplyEventType.PowerSupplyBatteryFail;
                            state1 = BatteryFailState.BatteryFail;
                            break;

                        case InternalAlarmType.BATTERYFAILRESTORE:
                            eventType = PowerSupplyEventType.PowerSupplyBatteryFail;
                            state1 = BatteryFailState.RestoreToNormal;
                            break;

                        case InternalAlarmType.BATTERYFAULT:
                            eventType = PowerSupplyEventType.PowerSupplyBatteryFail;
                            break;

                        case InternalAlarmType.PPCONFIGBLOCK:
                            eventType = PowerSupplyEventType.PowerSupplyConfigBlocked;
                            break;

                        // Alarm types not listed, such as USERDEFINED5, drop the whole event.
                        default:
                            return null;
                    }

                    break;
                }

                // Same pattern as the alarm pair: the isolate code sets clearDownload, then shares
                // the unisolate parsing below.
                case ZendenexFunctionCode.INTERNALPOINTISOLATE:
                    clearDownload = true;
                    goto case ZendenexFunctionCode.INTERNALPOINTISOLATE_UNISOLATE;

                case ZendenexFunctionCode.INTERNALPOINTISOLATE_UNISOLATE:
                {
                    var internalPointIsolateEvent = payload as InternalPointIsolate;
                    if (internalPointIsolateEvent == null)
                        return null;
                    deviceNumber = (ushort)internalPointIsolateEvent.DeviceNumber;
                    deviceId = internalPointIsolateEvent.DeviceId;
                    // This switch has no default, so an unlisted isolate type leaves causeType at
                    // default(CauseType) and still produces a message. The alarm-type switch after
                    // it behaves differently: it returns null.
                    switch (internalPointIsolateEvent.IsolateType)
                    {
                        case InternalIsolateEventType.Disabled:
                            causeType = CauseType.DisabledInternally;
                            break;

                        case InternalIsolateEventType.Forced:
                            causeType = CauseType.Forced;
                            break;

                        case InternalIsolateEventType.Removed:
                            causeType = CauseType.FieldDeviceRemoved;
                            break;

                        case InternalIsolateEventType.Isolated:
                            causeType = CauseType.DisabledByServer;
                            break;
                    }
                    // Only core fail, mains fail, battery fail and battery fault can be isolated.
                    // BATTERYFAIL and BATTERYFAULT both become PowerSupplyBatteryFail in
                    // alarmType, and any other alarm type drops the event.
                    eventType = PowerSupplyEventType.Isolate;
                    // Make Isolate
                    switch (internalPointIsolateEvent.AlarmType)
                    {
                        case InternalAlarmType.COREEMERGENTRY:
                            alarmType = PowerSupplyEventType.PowerSupplyCoreFail;
                            break;

                        case InternalAlarmType.ACMAINSFAIL:
                            alarmType = PowerSupplyEventType.PowerSupplyMainsFail;
                            break;

                        case InternalAlarmType.BATTERYFAIL:
                        case InternalAlarmType.BATTERYFAULT:
                            alarmType = PowerSupplyEventType.PowerSupplyBatteryFail;
                            break;

                        default:
                            return null;
                    }
                    break;
                }

                default:
                    return null;
            }

            // Process Event
            switch (eventType)
            {
                // The isolated alarm type travels in alarmType. ToZendenex maps it back only for
                // core and mains fail, so an isolated battery fail returns with the USERDEFINED5
                // default.
                case PowerSupplyEventType.Isolate:
                {
                    var powerSupplyIsolateEvent = new PowerSupplyIsolateEvent(logicalAddress, sourceAddress, eventTime, (uint)deviceNumber, null, null, causeType, null, alarmType, clearDownload, MessageFormat.Open, message.GetBytes()) { DeviceId = deviceId };
                    messageList.Add(powerSupplyIsolateEvent);
                    break;
                }

                case PowerSupplyEventType.PowerSupplySoftwareDownload:
                {
                    // The download event takes the phase in state and does not take clearDownload.
                    // causeType is the default here because only the isolate path sets it, and
                    // deviceId is -1 because downloads come only from RtuStatus.
                    var powerSupplySoftwareDownloadEvent = new PowerSupplySoftwareDownloadEvent(logicalAddress, sourceAddress, eventTime, (uint)deviceNumber, null, null, causeType, null, state, MessageFormat.Open, message.GetBytes()) { DeviceId = deviceId };
                    messageList.Add(powerSupplySoftwareDownloadEvent);
                    break;
                }

                case PowerSupplyEventType.PowerSupplyBatteryFail:
                {
                    // The second state is the change value read back by ToZendenex. It is None on
                    // the set variant, so translating back falls through to BATTERYFAULT.
                    var powerSupplyBatteryFailEvent = new PowerSupplyBatteryFailEvent(logicalAddress, sourceAddress, eventTime, deviceNumber, null, null, CauseType.None, null, state1, clearDownload ? BatteryFailState.None : state1, clearDownload, MessageFormat.Open, message.GetBytes()) { DeviceId = deviceId };
                    messageList.Add(powerSupplyBatteryFailEvent);
                    break;
                }

                case PowerSupplyEventType.PowerSupplyPowerFail:
                {
                    // Power fail mirrors the battery case. For example, SUPERVISORYPOWERLOSS under
                    // INTERNALALARM_UNISOLATE sends RestoredToNormal twice, so ToZendenex returns
                    // SUPERVISORYPOWERLOSS. Under INTERNALALARM the second state is None, so
                    // ToZendenex falls back to ACFAIL.
                    var powerSupplyBatteryFailEvent = new PowerSupplyPowerFailEvent(logicalAddress, sourceAddress, eventTime, deviceNumber, null, null, CauseType.None, null, state2, clearDownload ? PowerFailState.None : state2, clearDownload, MessageFormat.Open, message.GetBytes()) { DeviceId = deviceId };
                    messageList.Add(powerSupplyBatteryFailEvent);
                    break;
                }

                default:
                {
                    // Every other type uses the generic message carrying eventType. That covers
                    // the remaining RtuStatus types and the internal alarms such as core, mains,
                    // external, lid tamper, cabinet door and config blocked. causeType is the
                    // default on all these paths.
                    var powerSupplyEventMessage = new PowerSupplyEventMessage(logicalAddress, sourceAddress, eventTime, (uint)deviceNumber, null, null, causeType, null, eventType, clearDownload, MessageFormat.Open, message.GetBytes()) { DeviceId = deviceId };
                    messageList.Add(powerSupplyEventMessage);
                    break;
                }
            }
            return messageList;
        }

        /// <summary>
        /// Returns null when the message is not a PowerSupplyEventMessage or its event type has no
        /// case, for example the two aux power types. Otherwise it builds one of three payload
        /// kinds, chosen by flags set in the switch.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // Fallback alarm type kept when no case sets one, for example an isolate whose
            // isolated type is neither core nor mains fail. The RTU status cases never read it.
            var alarmType = InternalAlarmType.USERDEFINED5;
            DateTime payloadEventTime;
            var powerSupplyEventMessage = message as PowerSupplyEventMessage;
            if (powerSupplyEventMessage == null)
                return null;
            // Only controller addresses are converted to device local time; any other address
            // keeps the UTC timestamp unchanged.
            if (powerSupplyEventMessage.EventAddress.Type == NodeType.Controller)
            {
                payloadEventTime = GetDeviceLocalTime(powerSupplyEventMessage.EventAddress, message.UtcTimestamp);
            }
            else
            {
                payloadEventTime = message.UtcTimestamp;
            }
            var objectId = (int)powerSupplyEventMessage.ObjectId;
            bool isRestore = powerSupplyEventMessage.Restore;
            // isLidTamper and isIsolateOrForcedChange choose the payload after the switch.
            // isLidTamper is set only by the four RTU status types, not by PowerSupplyLidTamper,
            // which goes out as an internal alarm.
            var isLidTamper = false;
            var isIsolateOrForcedChange = false;
            // Read only for RTU status payloads. It stays ControllerCoreUnit if a download-typed
            // message is not a PowerSupplySoftwareDownloadEvent.
            var deviceType = RtuStatusType.ControllerCoreUnit;
            int? area = powerSupplyEventMessage.Area;
            IZendenexPayload eventPayload;

            // We need to specifically cater for isolate and unisolate here, based on Cause.
            switch (powerSupplyEventMessage.EventType)
            {
                case PowerSupplyEventType.PowerSupplyCoreFail:
                    alarmType = InternalAlarmType.COREEMERGENTRY;
                    break;

                case PowerSupplyEventType.PowerSupplyMainsFail:
                    alarmType = InternalAlarmType.ACMAINSFAIL;
                    break;

                // The subtype's change state refines ACFAIL: Failed gives PPPOWERLOSS and
                // RestoredToNormal gives SUPERVISORYPOWERLOSS. Any other state, or a message that
                // is not a PowerSupplyPowerFailEvent, keeps ACFAIL.
                case PowerSupplyEventType.PowerSupplyPowerFail:
                    alarmType = InternalAlarmType.ACFAIL;
                    var powerFail = message as PowerSupplyPowerFailEvent;
                    if (powerFail != null)
                    {
                        switch (powerFail.StateValueChange)
                        {
                            case PowerFailState.Failed:
                                    alarmType = InternalAlarmType.PPPOWERLOSS;
                                    break;

                            case PowerFailState.RestoredToNormal:
                                alarmType = InternalAlarmType.SUPERVISORYPOWERLOSS;
                                break;
                        }
                    }
                    break;

                case PowerSupplyEventType.PowerSupplyCabinetDoor:
                    alarmType = InternalAlarmType.MAGNETICLOCKOPEN;
                    break;

                case PowerSupplyEventType.PowerSupplyConfigBlocked:
                    alarmType = InternalAlarmType.PPCONFIGBLOCK;
                    break;

                // BatteryFail in the change state gives BATTERYFAIL and RestoreToNormal gives
                // BATTERYFAILRESTORE. Any other state, including the None sent on the set variant,
                // or a message that is not a PowerSupplyBatteryFailEvent, keeps BATTERYFAULT.
                case PowerSupplyEventType.PowerSupplyBatteryFail:
                    alarmType = InternalAlarmType.BATTERYFAULT;
                    var batteryFail = message as PowerSupplyBatteryFailEvent;
                    if (batteryFail != null)
                    {
                        switch (batteryFail.StateValueChange)
                        {
                            case BatteryFailState.BatteryFail:
                                    alarmType = InternalAlarmType.BATTERYFAIL;
                                    break;

                            case BatteryFailState.RestoreToNormal:
                                alarmType = InternalAlarmType.BATTERYFAILRESTORE;
                                break;
                        }
                    }
                    break;

                case PowerSupplyEventType.PowerSupplyBatteryTestFailed:
                    alarmType = InternalAlarmType.BATTERYTEST;
                    break;

                case PowerSupplyEventType.PowerSupplyExternalFail:
                    alarmType = InternalAlarmType.EXTINPUT;
                    break;

                case PowerSupplyEventType.PowerSupplyLidTamperFailed:
                    alarmType = InternalAlarmType.LIDTAMPERFAIL;
                    break;

                case PowerSupplyEventType.PowerSupplyLidTamper:
                    alarmType = InternalAlarmType.LIDTAMPER;
                    break;

                // This case only picks the alarm type. The cause and the Restore flag are applied
                // when the payload is built below.
                case PowerSupplyEventType.Isolate:
                    var powerSupplyIsolateEvent = message as PowerSupplyIsolateEvent;
                    if (powerSupplyIsolateEvent != null)
                    {
                        if (powerSupplyIsolateEvent.EventIsolated.HasValue)
                        {
                            switch (powerSupplyIsolateEvent.EventIsolated)
                            {
                                case PowerSupplyEventType.PowerSupplyCoreFail:
                                    alarmType = InternalAlarmType.COREEMERGENTRY;
                                    break;

                                case PowerSupplyEventType.PowerSupplyMainsFail:
                                    alarmType = InternalAlarmType.ACMAINSFAIL;
                                    break;
                            }
                        }
                    }

                    isIsolateOrForcedChange = true;
                    break;

                case PowerSupplyEventType.PowerSupplyInputVoltageLow:
                    deviceType = RtuStatusType.PowerSupplyRtuPower;
                    isLidTamper = true;
                    break;

                case PowerSupplyEventType.PowerSupplyRestarted:
                    deviceType = RtuStatusType.PowerSupplyRestarted;
                    isLidTamper = true;
                    break;

                case PowerSupplyEventType.PowerSupplySoftwareDownload:
                    var dl = message as PowerSupplySoftwareDownloadEvent;
                    if (dl != null)
                        deviceType = ConvertDownloadType(dl.StateValue);

                    isLidTamper = true;
                    break;

                case PowerSupplyEventType.PowerSupplyLocalPowerLoss:
                    deviceType = powerSupplyEventMessage.Restore ? RtuStatusType.LocalPowerLoss : RtuStatusType.LocalPowerReturn;
                    isLidTamper = true;
                    break;

                default:
                    return null;
            }

            // Handle RTU specific events
            if (isLidTamper)
            {
                // The status report carries the status type, object id and time. Restore matters
                // here only through the local power deviceType chosen above, and area and
                // alarmType are not used.
                eventPayload = new RtuStatusReportEvent(SolroviaDeviceType.PowerSupply, deviceType, objectId, payloadEventTime);
            }
            else if (isIsolateOrForcedChange)
            {
                // Restore chooses a deisolate payload over an isolate one, and the message's Cause
                // is converted by ConvertIsolateCause.
                var cause = ConvertIsolateCause(powerSupplyEventMessage.Cause);
                if (isRestore)
                {
                    eventPayload = new InternalPointDeisolateEvent(SolroviaDeviceType.PowerSupply, cause, alarmType, objectId, payloadEventTime);
                }
                else
                {
                    eventPayload = new InternalPointIsolateEvent(SolroviaDeviceType.PowerSupply, cause, alarmType, objectId, payloadEventTime);
                }
            }
            else
            {
                // Every remaining type becomes an internal alarm set or restore, with area passed
                // through. A null from CreateInternalAlarmEvent becomes a null result below.
                eventPayload = CreateInternalAlarmEvent(isRestore, area, SolroviaDeviceType.PowerSupply, alarmType, objectId, payloadEventTime);
            }

            // Create Solrovia 1000 internal alarm event.
            return eventPayload == null ? null : new ZendenexMessage(DetermineRtuNumber(powerSupplyEventMessage), 0, false, false, eventPayload);
        }
    }
}
