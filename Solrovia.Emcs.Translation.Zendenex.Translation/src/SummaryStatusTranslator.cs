/*
 * Derives a legacy graphic summary-status event from Zendenex event frames that carry extra
 * parameters. ToOpenSolrovia uses the function code to choose a CauseType from the payload's
 * isolate, de-isolate or man-number field. It reads the raw summary state from a fixed frame byte:
 * byte 15 in most cases, byte 13 for two status reports. When a state is found, it is converted
 * through SummaryStatusConverter and emitted with the device event time; otherwise the method
 * returns null. There is no outbound translation.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;

    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    internal class SummaryStatusTranslator : EventTranslatorBase
    {
        public SummaryStatusTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Stays null unless a case below reads it, and it alone decides whether any event is
            // produced.
            SystemStates? summaryState = null;
            List<Message> result = null;
            // Zero is the cause wherever no mapping applies, for example for the alarm-display
            // group or an unlisted isolate type.
            CauseType cause = 0;
            ZendenexEvent eventPayload = message.Payload as ZendenexEvent;
            // Only the alarm interface ReadDateTime report sets this; every other frame gets its
            // time later from the payload's time and date.
            DateTime? timeStamp = null;

            // Requiring at least 16 bytes keeps the byte-15 and byte-13 reads inside the frame; a
            // shorter frame, a payload that is not a ZendenexEvent, or one without extra
            // parameters returns null.
            if (message.GetBytes().Length >= 16 && eventPayload != null && eventPayload.HasExtraParameters)
            {
                switch (message.FunctionCode)
                {
                    case ZendenexFunctionCode.Evt:
                    case ZendenexFunctionCode.EvtPriority:
                        var internalIsolateEvent = eventPayload as InternalPointIsolate;
                        // Isolate types without a case leave the cause at zero, but the summary
                        // state is still read.
                        switch (internalIsolateEvent.IsolateType)
                        {
                            case InternalIsolateEventType.Supervised:
                                cause = CauseType.TotalSystemFail;
                                break;
                            case InternalIsolateEventType.ExceededMaximumThreshold:
                                cause = CauseType.SystemRestarting;
                                break;
                            case InternalIsolateEventType.NotPresent:
                                cause = CauseType.SystemOutOfService;
                                break;
                            case InternalIsolateEventType.NotSupervised:
                                cause = CauseType.WarningGeneric;
                                break;
                        }

                        // The raw byte is used as the SystemStates value as it stands;
                        // SummaryStatusConverter interprets it when the event is built.
                        summaryState = (SystemStates?)message.GetBytes()[15];

                        break;
                    case ZendenexFunctionCode.ExternalEvent:
                        var isolateEvent = eventPayload as ExternalPointIsolateEvent;
                        // Each of the eight listed isolate causes maps to a different CauseType;
                        // any other cause leaves zero.
                        switch (isolateEvent.Cause)
                        {
                            case IsolateCauseType.ModuleFailure:
                                cause = CauseType.PeripheralFault;
                                break;
                            case IsolateCauseType.ExceededMaximumThreshold:
                                cause = CauseType.SystemFault;
                                break;
                            case IsolateCauseType.AlarmValueExceeded:
                                cause = CauseType.ZoneFault;
                                break;
                            case IsolateCauseType.NotPresent:
                                cause = CauseType.SystemOutOfService;
                                break;
                            case IsolateCauseType.NotAcceptedByController:
                                cause = CauseType.WarningGeneric;
                                break;
                            case IsolateCauseType.DefaultAlarmValueExceeded:
                                cause = CauseType.ZoneFaultBypass;
                                break;
                            case IsolateCauseType.ControllerPollingFault:
                                cause = CauseType.SystemRestarting;
                                break;
                            case IsolateCauseType.EvalGeneratedAlarm:
                                cause = CauseType.TotalSystemFail;
                                break;
                        }

                        summaryState = (SystemStates?)message.GetBytes()[15];

                        break;
                    case ZendenexFunctionCode.ExternalDeIsolateEvent:
                        var deIsolateEvent = eventPayload as ExternalPointDeisolateEvent;
                        switch (deIsolateEvent.Cause)
                        {
                            case DeisolateCauseType.ManuallyDeIsolated: // MANUAL_OVERRIDE
                                cause = CauseType.EntrySystemActive; // ENTRY_SYSTEM_ACTIVE
                                break;
                            case DeisolateCauseType.UsedInEval: // EVAL_USED_POINT
                                cause = CauseType.SystemRestarting; // SYSTEM_RESTARTING
                                break;
                            case DeisolateCauseType.UsedInEmergencyEval: // EVAL_EMERGENCY_USED_POINT
                                cause = CauseType.TotalSystemFail; // TOTAL_SYSTEM_FAIL
                                break;
                            // Invalid, like any unlisted cause, keeps cause zero, yet the frame
                            // still produces an event from byte 15.
                            case DeisolateCauseType.Invalid:
                                break;
                        }

                        summaryState = (SystemStates?)message.GetBytes()[15];

                        break;
                    case ZendenexFunctionCode.ManNumberReport:
                        var manNumber = eventPayload as ManNumberReportEvent;
                        // For example, a man number of 252 gives SystemRestarting, while 7 falls
                        // to the default and gives EntrySystemActive.
                        switch (manNumber.ManNumber)
                        {
                            case 255:
                                cause = CauseType.TotalSystemFail;
                                break;
                            case 252:
                                cause = CauseType.SystemRestarting;
                                break;
                            default:
                                cause = CauseType.EntrySystemActive;
                                break;
                        }

                        summaryState = (SystemStates?)message.GetBytes()[15];

                        break;
                    // These codes carry no cause mapping, so the event is emitted with cause zero
                    // and only the byte-15 state.
                    case ZendenexFunctionCode.UnexpectedAlarmDisplay:
                    case ZendenexFunctionCode.ValidAlarm:
                    case ZendenexFunctionCode.SequenceComplete:
                    case ZendenexFunctionCode.UnexpectedAlarmAcknowledgement:
                    case ZendenexFunctionCode.ExtSuppression:
                    case ZendenexFunctionCode.ExtResume:
                        summaryState = (SystemStates?)message.GetBytes()[15];
                        break;
                    case ZendenexFunctionCode.SolroviaStatusReport:
                        var summaryReport = eventPayload as IZendenexStatusReport;
                        // Semaphore state is accepted for any device type; the other three status
                        // types count only with their matching device type.
                        if ((summaryReport.DeviceType == SolroviaDeviceType.AlarmComputer && summaryReport.StatusType == RtuStatusType.SystemSummaryState) ||
                           (summaryReport.StatusType == RtuStatusType.SemaphoreState) ||
                           (summaryReport.DeviceType == SolroviaDeviceType.Battery && summaryReport.StatusType == RtuStatusType.BatteryState) ||
                           (summaryReport.DeviceType == SolroviaDeviceType.Power && summaryReport.StatusType == RtuStatusType.NumberOfPresentProcBoards))
                        {
                            // 0x6b for K6 & Net600 "System Summary State", 0x16 for Battery "Battery State", 0x0b for power, "Number of Present Proc Boards"
                            summaryState = (SystemStates?)message.GetBytes()[15];
                        }
                        else if ((int)summaryReport.StatusType == 0x82)
                        {
                            // This status type is matched by its raw value, for any device type
                            // not caught above, and keeps its state in byte 13 instead of 15.
                            summaryState = (SystemStates?)message.GetBytes()[13];
                        }
                        else if (summaryReport.DeviceType == SolroviaDeviceType.AlarmInterface)
                        {
                            // Alarm interface reports outside the listed status types leave
                            // summaryState null, so no event results.
                            switch (summaryReport.StatusType)
                            {
                                case RtuStatusType.ReadDateTime:
                                    // The clock time comes from the payload's Time field, while
                                    // the calendar date is replaced by the report's own Year,
                                    // Month and Day. The combined value then goes through
                                    // GetDeviceUtcTime for the source address and
                                    // CorrectLegacyUtcDateTime. Setting timeStamp here skips the
                                    // usual event-time lookup further down.
                                    DateTime timeStamp1 = EventTranslatorBase.ConvertTimestampToDateTime(eventPayload.Time, null);
                                    var auiMessage = eventPayload as RtuStatusRestartEvent;
                                    timeStamp1 = new DateTime(auiMessage.Year, auiMessage.Month, auiMessage.Day, timeStamp1.Hour, timeStamp1.Minute, timeStamp1.Second);
                                    timeStamp = EventTranslatorBase.CorrectLegacyUtcDateTime(GetDeviceUtcTime(sourceAddress, timeStamp1));
                                    summaryState = (SystemStates?)message.GetBytes()[15];
                                    break;
                                case RtuStatusType.AuiPsuStatus:
                                case RtuStatusType.Q68FitterStatus:
                                case RtuStatusType.VoiceBoardVersion:
                                    summaryState = (SystemStates?)message.GetBytes()[15];
                                    break;
                                case RtuStatusType.AuiModemStatus:
                                    // The modem status report keeps its state in byte 13 rather
                                    // than 15.
                                    summaryState = (SystemStates?)message.GetBytes()[13];
                                    break;
                            }
                        }

                        break;
                }
                // An event is produced only when some case read a state; otherwise result stays
                // null rather than an empty list.
                if (summaryState != null)
                {
                    result = new List<Message>();
                    if (!timeStamp.HasValue)
                        timeStamp = GetDeviceEventTimeUtc(sourceAddress, eventPayload.Time, eventPayload.Date);

                    // The event is addressed by DetermineEventAddress, reported against
                    // sourceAddress, and carries the chosen cause and the converted summary state.
                    result.Add(new ControllerLegacyGraphicStatusEvent(
                        DetermineEventAddress(message),
                        sourceAddress,
                        timeStamp.Value,
                        1,
                        null,
                        null,
                        cause,
                        null,
                        SummaryStatusConverter.Convert((SystemStates)summaryState),
                        MessageFormat.Native,
                        null)
                    {
                        DoNotLog = true // This message has been converted from existing log, do not need to log again.
                    });
                }
            }

            return result;
        }

        public override ZendenexMessage ToZendenex(Message message)
        {
            // No outbound message is translated to Zendenex here; the result is always null.
            return null;
        }
    }
}
