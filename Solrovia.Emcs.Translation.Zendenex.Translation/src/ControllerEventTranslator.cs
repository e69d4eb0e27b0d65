/*
 * Converts controller events between the panel message format and the controller event model, in
 * both directions. ToOpenSolrovia takes one ZendenexMessage and switches on its function code,
 * then on the status, alarm or card type. Each branch fills local variables such as the event
 * type, restore and reminder flags, cause, area and device id, and then one ControllerEventMessage
 * is built from them. ToZendenex works the other way: it switches on the controller event type,
 * either builds a payload directly or raises one of four kind flags, and then wraps the payload
 * with the RTU number. The private static converters map enum values between the two models, and
 * several mappings in one direction are read back by the other.
 */
using System;
using System.Collections.Generic;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Events.EventsCommon;
using Solrovia.Events.EventsCommon.Enums;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Holds no fields of its own. Both directions rely on the base class for time conversion
    /// (GetDeviceEventTimeUtc, GetDeviceUtcTime, GetDeviceLocalTime, CorrectLegacyUtcDateTime), for
    /// addressing (DetermineEventAddress, DetermineRtuNumber) and for the shared helpers
    /// ConvertDownloadType, ConvertIsolateCause and CreateInternalAlarmEvent.
    /// </summary>
    internal class ControllerEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// All three arguments are handed to the base constructor unchanged. What the offset,
        /// system id and time-zone data control is decided there, for example how local panel times
        /// are turned into UTC.
        /// </summary>
        public ControllerEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        { }

        /// <summary>
        /// This converts one panel message into controller events. It returns null when the payload
        /// is not an ZendenexEvent or when the function code, status or alarm type is not
        /// translated. It throws ArgumentException when the function code promises a payload type
        /// that the message does not carry. Otherwise the returned list always holds exactly one
        /// event.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // This is the typed view that every later branch narrows further. The card and
            // reminder branches recast message.Payload directly, which is the same object.
            var messagePayload = message.Payload as ZendenexEvent;

            if (messagePayload == null)
                return null;

            // The cause stays NotSet unless the forced alarm/restore branch maps an isolate type
            // onto it. Isolate types that are not listed there also leave it NotSet.
            var cause = CauseType.NotSet;

            // Left unassigned on purpose. Every branch of the function-code switch either assigns
            // it or returns, and the compiler's definite-assignment check enforces this before the
            // final switch reads it.
            ControllerEventType eventType;
            // Set by the *Restore function codes before they jump to the shared case bodies, and
            // also forced or inverted by a few alarm types. The base ControllerEventMessage and
            // the expansion-slot, isolate and listen-in events carry it forward.
            var restore = false;
            // Only the RtuReport branch sets this. It is copied onto every built message at the
            // end, so every other result goes out with Reminder false.
            var reminder = false;

            // True only after entering through LocalSystemForcedAlarm or LocalSystemForcedRestore.
            // The shared internal-alarm body reads it to choose between a PointIsolate event and a
            // plain alarm for the same alarm type.
            var extraPointParamsPresent = false;

            // Computed once from the panel's Time and Date fields relative to the source address's
            // site. Only the DeviceRestart branch with extra parameters replaces it, and each
            // builder that takes a time uses this value.
            var deviceTime = GetDeviceEventTimeUtc(sourceAddress, messagePayload.Time, messagePayload.Date);

            var eventAddress = DetermineEventAddress(message);

            // Stays null unless a branch needs a specialised message with extra fields. In that
            // case the branch builds the message itself and the final builder switch is skipped.
            ControllerEventMessage eventMessage = null;

            // Null means the event has no area. It is filled from payloads that have extra
            // parameters, or always for card events, and is passed to the default and card events.
            // On expansion-slot events it is set through the Area property only when it is
            // non-null.
            int? area = null;
            var deviceId = 0;

            // The event type being isolated or de-isolated, passed to the isolate events. It stays
            // null for device types that the isolate branches do not list.
            ControllerEventType? point = null;

            // Only the ConfigurationChange event reads these two values. A report without extra
            // parameters falls back to the change type's name with no errors.
            var configurationName = "";
            var configurationError = ConfigurationErrors.None;

            // Only SoftwareUpload reads this, and that branch always overwrites it through
            // ConvertDownloadType.
            var downloadType = SoftwareDownloadState.UploadToRTU;

            // Only LicenseGracePeriod reads it, and each of the three licence status cases sets
            // its own state, so Normal is never emitted from here.
            var graceState = GracePeriodState.Normal;

            // Both values go into ControllerCommunicationPathEvent. CommunicationPathOpened sets
            // priority but leaves type Unknown, while the two trigger cases set type Trigger and
            // leave priority Na. ToZendenex relies on exactly this split.
            var priority = CommunicationPathPriority.Na;
            var type = ControllerConnectionType.Unknown;

            switch (message.FunctionCode)
            {
                // Local system status reports
                case ZendenexFunctionCode.LocalSystemStatus:
                    {
                        // A LocalSystemStatus code whose payload lacks the status-report interface
                        // counts as a caller error and throws. This differs from the plain null
                        // return used when the payload is not a ZendenexEvent at all.
                        var payload = messagePayload as IZendenexStatusReport;

                        if (payload == null)
                        {
                            throw new ArgumentException("Can't convert payload to IZendenexStatusReport.", "message");
                        }

                        // Dispatches on the kind of local status report. Cases without an explicit
                        // mapping fall to the lookup table in convertRtuStatusType, and a null
                        // from that table drops the message.
                        switch (payload.StatusType)
                        {
                            // System status
                            case RtuStatusType.SystemStatus:
                                {
                                    var systemStatusEvent = payload as RtuSystemStatusEvent;

                                    if (systemStatusEvent == null)
                                    {
                                        throw new ArgumentException("Can't convert payload to RtuSystemStatusEvent.", "message");
                                    }

                                    // A SystemStatus report has four sub-kinds: summary flags,
                                    // graphic status, communications status and configuration
                                    // status. Any other sub-kind is dropped.
                                    switch (systemStatusEvent.StatusReportType)
                                    {
                                        case RtuStatusReportType.SystemStatus:
                                            // The five summary message types map one-to-one to the
                                            // Any* event types. ToZendenex rebuilds an
                                            // RtuSystemStatusEvent with the same message type from
                                            // them.
                                            switch (systemStatusEvent.SystemStatusMessageType)
                                            {
                                                case RtuSystemStatusMessageEventType.FaultsActive:
                                                    eventType = ControllerEventType.AnyFault;
                                                    break;
                                                case RtuSystemStatusMessageEventType.PointsInAlarm:
                                                    eventType = ControllerEventType.AnyPointAlarm;
                                                    break;
                                                case RtuSystemStatusMessageEventType.PointsIsolated:
                                                    eventType = ControllerEventType.AnyPointIsolate;
                                                    break;
                                                case RtuSystemStatusMessageEventType.TestingActive:
                                                    eventType = ControllerEventType.AnyTest;
                                                    break;
                                                case RtuSystemStatusMessageEventType.AnyActive:
                                                    eventType = ControllerEventType.AnyActive;
                                                    break;
                                                default:
                                                    return null;
                                            }
                                            break;
                                        case RtuStatusReportType.GraphicStatus:
                                            eventType = ControllerEventType.LegacyGraphicStatus;
                                            // Built here because it needs the graphic state
                                            // converted by SummaryStatusConverter. The event type
                                            // is still assigned so the compiler's assignment check
                                            // holds, and the non-null eventMessage skips the final
                                            // switch.
                                            eventMessage = new ControllerLegacyGraphicStatusEvent(eventAddress, sourceAddress, deviceTime, 1, null, null, cause, null, SummaryStatusConverter.Convert(systemStatusEvent.GraphicStatus), MessageFormat.Solrovia, message.GetBytes());
                                            break;
                                        case RtuStatusReportType.CommunicationStatus:
                                            eventType = ControllerEventType.LegacyCommunicationsStatus;
                                            // Same pattern as the graphic status, but it carries
                                            // the converted communications state. ToZendenex turns
                                            // the event's individual communication flags back into
                                            // a SystemStatus report.
                                            eventMessage = new ControllerLegacyCommunicationsStatusEvent(eventAddress, sourceAddress, deviceTime, 1, null, null, cause, null, SummaryStatusConverter.Convert(systemStatusEvent.CommunicationsState), MessageFormat.Solrovia, message.GetBytes());
                                            break;
                                        case RtuStatusReportType.ConfigurationStatus:
                                            // The block name is built only when the report has
                                            // extra parameters and really is a
                                            // ConfigurationChangeReportEvent. Otherwise the check
                                            // after this block names the event after the change
                                            // type.
                                            if (systemStatusEvent.HasExtraParameters)
                                            {
                                                var configurationEvent = systemStatusEvent as ConfigurationChangeReportEvent;

                                                if (configurationEvent != null)
                                                {
                                                    // Builds a readable name from the block type and
                                                    // block id. An empty result falls back to the change
                                                    // type's enum name, which ToString never returns
                                                    // empty.
                                                    configurationName = ConfigurationChangeReportEvent.GetConfigurationBlockName(configurationEvent.BlockType, configurationEvent.BlockId);

                                                    if (string.IsNullOrEmpty(configurationName))
                                                    {
                                                        configurationName = systemStatusEvent.ConfigurationChangeType.ToString();
                                                    }
                                                    // Configuration reports of at least 14 bytes carry a
                                                    // task id, which is appended after a '#'. For
                                                    // example, a block name "X" with task 7 becomes
                                                    // "X#7". ToZendenex reads the block and task back
                                                    // from this name, so the two formats have to stay in
                                                    // step.
                                                    if (configurationEvent.ByteSize >= 14)
                                                    {
                                                        configurationName += "#";
                                                        configurationName += configurationEvent.TaskId.ToString();
                                                    }

                                                    // Unknown error flags become GeneralError. Sending
                                                    // that back through the reverse converter yields
                                                    // Reserved, which this overload again turns into
                                                    // GeneralError.
                                                    configurationError = convert(configurationEvent.Errors);
                                                }
                                            }

                                            // Covers reports without extra parameters and payloads
                                            // of another subtype, so the configuration event is
                                            // never sent with an empty name.
                                            if (string.IsNullOrEmpty(configurationName))
                                            {
                                                configurationName = systemStatusEvent.ConfigurationChangeType.ToString();
                                            }

                                            eventType = ControllerEventType.ConfigurationChange;
                                            break;
                                        default:
                                            return null;
                                    }
                                    break;
                                }
                            // Device Restart
                            case RtuStatusType.DeviceRestart:
                                {
                                    // Only restarts of the local system itself become Reboot.
                                    // Restarts reported for any other device type are dropped.
                                    if (payload.DeviceType == SolroviaDeviceType.LocalSystems)
                                    {
                                        // This is the same object as payload, viewed as the
                                        // restart subtype that carries the calendar date.
                                        var restartReportEvent = messagePayload as RtuStatusRestartEvent;

                                        if (restartReportEvent != null && restartReportEvent.HasExtraParameters)
                                        {
                                            // Takes only hour, minute and second from the panel's
                                            // time field and combines them with the restart
                                            // payload's own year, month and day. The result is
                                            // then converted to UTC for the site and passed
                                            // through the legacy correction. For example, 14:05:30
                                            // with year Y, month M and day D becomes local Y-M-D
                                            // 14:05:30 before conversion. A month or day outside
                                            // the calendar range makes the DateTime constructor
                                            // throw ArgumentOutOfRangeException.
                                            var dt = ConvertTimestampToDateTime(messagePayload.Time, null);
                                            dt = new DateTime(restartReportEvent.Year, (int)restartReportEvent.Month, (int)restartReportEvent.Day, dt.Hour, dt.Minute, dt.Second);
                                            deviceTime = GetDeviceUtcTime(sourceAddress, dt);
                                            deviceTime = CorrectLegacyUtcDateTime(deviceTime);
                                        }

                                        // Reached with or without extra parameters. Without them,
                                        // the time computed at the start of the method is kept.
                                        eventType = ControllerEventType.Reboot;
                                    }
                                    else
                                    {
                                        return null;
                                    }

                                    break;
                                }
                            // Communications Comms
                            case RtuStatusType.TriggerCommsReboot:
                                eventType = ControllerEventType.OpenCommunicationPath;
                                // A trigger reboot and a communication path opening share the
                                // OpenCommunicationPath event type. Only the connection type tells
                                // them apart, and ToZendenex uses that to choose
                                // TriggerCommsReboot.
                                type = ControllerConnectionType.Trigger;
                                break;
                            // Comms Timer
                            case RtuStatusType.TriggerCommsTimer:
                                // The comms timer has its own event type, but it still needs type
                                // Trigger. ToZendenex returns null for
                                // OpenCommunicationPathCommtimer unless its PathType is Trigger.
                                eventType = ControllerEventType.OpenCommunicationPathCommtimer;
                                type = ControllerConnectionType.Trigger;
                                break;
                            // Report Internal Diagnostics
                            case RtuStatusType.TestInternal:
                                // ExpansionIO gets its own ExpansionIOTest type, which ToZendenex
                                // sends back as TestInternal for ExpansionIO. The local-system and
                                // communications-path device types all become Test, which
                                // ToZendenex sends back as TestInternal with the default
                                // LocalSystems device type.
                                switch (payload.DeviceType)
                                {
                                    case SolroviaDeviceType.ExpansionIO:
                                        eventType = ControllerEventType.ExpansionIOTest;
                                        break;
                                    case SolroviaDeviceType.LocalSystems:
                                    case SolroviaDeviceType.CommunicationsPath:
                                    case SolroviaDeviceType.CommunicationsPathSlot1:
                                    case SolroviaDeviceType.CommunicationsPathSlot2:
                                    case SolroviaDeviceType.CommunicationsPathSlot4:
                                    case SolroviaDeviceType.ExpansionIO2:
                                        eventType = ControllerEventType.Test;
                                        break;
                                    default:
                                        return null;
                                }
                                break;
                            // Report special action
                            case RtuStatusType.SpecialActive:
                                // Each communications slot gets its own Active event type, and
                                // ToZendenex restores the matching slot device type for
                                // SpecialActive. LocalSystems maps to Reboot, which goes back as
                                // DeviceRestart rather than SpecialActive.
                                switch (payload.DeviceType)
                                {
                                    case SolroviaDeviceType.CommunicationsPathSlot1:
                                        eventType = ControllerEventType.CommunicationPathSlot1Active;
                                        break;
                                    case SolroviaDeviceType.CommunicationsPathSlot2:
                                        eventType = ControllerEventType.CommunicationPathSlot2Active;
                                        break;
                                    case SolroviaDeviceType.CommunicationsPathSlot4:
                                        eventType = ControllerEventType.CommunicationPathSlot4Active;
                                        break;
                                    case SolroviaDeviceType.LocalSystems:
                                        eventType = ControllerEventType.Reboot;
                                        break;
                                    default:
                                        return null;
                                }
                                break;
                            // Software download and upload
                            case RtuStatusType.SoftwareDownloadStarted:
                            // All five download and upload states collapse into one SoftwareUpload
                            // event type. The state itself is kept in downloadType through the
                            // base ConvertDownloadType, which ToZendenex reverses with the other
                            // overload.
                            case RtuStatusType.SoftwareDownloadCompleted:
                            case RtuStatusType.SoftwareDownloadFailed:
                            case RtuStatusType.SoftwareUploadStarted:
                            case RtuStatusType.SoftwareUploadCompleted:
                                eventType = ControllerEventType.SoftwareUpload;
                                downloadType = ConvertDownloadType(payload.StatusType);
                                deviceId = payload.DeviceNumber;
                                break;
                            // Communication path opened
                            case RtuStatusType.CommunicationPathOpened:
                                eventType = ControllerEventType.OpenCommunicationPath;
                                // The device type picks the path priority. CommunicationsPath and
                                // every unlisted device type become Primary, so this event never
                                // carries the Na priority used by the trigger cases.
                                switch (payload.DeviceType)
                                {
                                    case SolroviaDeviceType.CommunicationsPathSlot1:
                                        priority = CommunicationPathPriority.Slot1;
                                        break;
                                    case SolroviaDeviceType.CommunicationsPathSlot2:
                                        priority = CommunicationPathPriority.Slot2;
                                        break;
                                    case SolroviaDeviceType.CommunicationsPathSlot4:
                                        priority = CommunicationPathPriority.Slot4;
                                        break;
                                    case SolroviaDeviceType.CommunicationsPath:
                                    default:
                                        priority = CommunicationPathPriority.Primary;
                                        break;
                                }
                                break;
                            // Grace Period Events of Boolean type (Indirect Licence control)
                            case RtuStatusType.LicenceSetExpired:
                                {
                                    // The three licence status types share one event type and
                                    // differ only in graceState. The LicenseGracePeriod case in
                                    // ToZendenex maps each state back to its own status type.
                                    eventType = ControllerEventType.LicenseGracePeriod;
                                    graceState = GracePeriodState.GraceExpired;
                                    break;
                                }
                            case RtuStatusType.LicencePrepareExpire:
                                {
                                    eventType = ControllerEventType.LicenseGracePeriod;
                                    graceState = GracePeriodState.GraceExpiring;
                                    break;
                                }
                            case RtuStatusType.LicenceEnter:
                                {
                                    eventType = ControllerEventType.LicenseGracePeriod;
                                    graceState = GracePeriodState.GraceActive;
                                    break;
                                }
                            // Physical input at the local system has been checked and is in an alarm state.
                            case RtuStatusType.InputInAlarm:
                                eventType = ControllerEventType.PhysicalPointState;
                                // InputInAlarm sets restore to true and InputNotInAlarm leaves it
                                // false. ToZendenex maps PhysicalPointState back using the same
                                // inverted sense, so the two directions must change together.
                                restore = true;
                                break;
                            // Physical input at the local system has been checked and is not in an alarm state.
                            case RtuStatusType.InputNotInAlarm:
                                // Restore stays false here, which under the inverted sense
                                // described above means "not in alarm".
                                eventType = ControllerEventType.PhysicalPointState;
                                break;
                            // Any others
                            default:
                                // Status types without an explicit case are looked up in the
                                // table, for example SpecialConnectOk becomes ConnectionOk. A type
                                // the table does not know returns null, so the message is dropped.
                                var statusType = convertRtuStatusType(payload.StatusType);
                                if (!statusType.HasValue)
                                    return null;
                                eventType = statusType.Value;
                                break;
                        }
                    }
                    break;

                // These two function codes are recognised but always produce no event.
                case ZendenexFunctionCode.Local2SystemBatAndMainsFailure:
                case ZendenexFunctionCode.Local2SystemMainsFailure:
                    return null;

                // C# has no fall-through between switch sections, so goto case shares the failure
                // body. Restore must be set before the jump because the target never resets it.
                case ZendenexFunctionCode.CommFailureRestore:
                    restore = true;
                    goto case ZendenexFunctionCode.CommFailure;
                case ZendenexFunctionCode.CommFailure:
                    {
                        // Both failure codes must carry a CommunicationsAlarmEvent, otherwise the
                        // method throws. The restore flag then tells a raised failure from its
                        // restore.
                        var payload = messagePayload as CommunicationsAlarmEvent;

                        if (payload == null)
                        {
                            throw new ArgumentException("Can't convert payload to CommunicationsAlarmEvent.", "message");
                        }

                        switch (payload.AlarmType)
                        {
                            case CommunicationAlarmType.PingUnreachable:
                                // Built here because ControllerConnectedEvent needs
                                // connection-specific arguments. Restore is passed through.
                                // ToZendenex sends Connected back only when the event reports a
                                // dial-up connection, and then as PingUnreachable.
                                eventType = ControllerEventType.Connected;
                                eventMessage = new ControllerConnectedEvent(eventAddress, sourceAddress, deviceTime, 1, null, null, cause, null, restore, null, new CompoundId(0, 0), ControllerAuthenticationMode.Rtu, 0, ControllerType.Unknown, "", ControllerAuthenticationMode.Rtu, "", 0, true, ControllerProtocolType.SystemConnectorGateway, null, MessageFormat.Solrovia, message.GetBytes());
                                break;
                            case CommunicationAlarmType.BenignCommsFailure:
                                // Emitted with Reminder false. ToZendenex maps a non-reminder
                                // LocalSystemReminded back to a BenignCommsFailure comms alarm on
                                // the dial-up slot.
                                eventType = ControllerEventType.LocalSystemReminded;
                                break;
                            case CommunicationAlarmType.SeriousCommsFailure:
                                // ToZendenex maps ConnectionFailure back to SeriousCommsFailure on
                                // the network module slot.
                                eventType = ControllerEventType.ConnectionFailure;
                                break;
                            case CommunicationAlarmType.AccountLockedOut:
                                // Locked-out accounts are reported as PhysicalPointInAlarm, and
                                // ToZendenex maps a non-reminder PhysicalPointInAlarm back to
                                // AccountLockedOut.
                                eventType = ControllerEventType.PhysicalPointInAlarm;
                                break;
                            case CommunicationAlarmType.AccountFailure:
                                // These six mappings mirror convertCommsAlarmType, so each one
                                // goes back as the same comms alarm type. The restore flag chooses
                                // between the reset and set payloads.
                                eventType = ControllerEventType.CommunicationsFailed;
                                break;
                            case CommunicationAlarmType.LineFailure:
                                eventType = ControllerEventType.CommunicationsLineFailed;
                                break;
                            case CommunicationAlarmType.SystemTampered:
                                eventType = ControllerEventType.CommunicationsTampered;
                                break;
                            case CommunicationAlarmType.ReportingFailure:
                                // ReportingFailed is handled in its own ToZendenex case, which
                                // sends it back as ReportingFailure on the dial-up slot.
                                eventType = ControllerEventType.ReportingFailed;
                                break;
                            case CommunicationAlarmType.MainsSupplyFailure:
                                eventType = ControllerEventType.CommsDevicePowerFailure;
                                break;
                            case CommunicationAlarmType.RestorePowerFailure:
                                eventType = ControllerEventType.CommsDevicePowerRestore;
                                break;
                            case CommunicationAlarmType.RestoreBatteryFailure:
                                eventType = ControllerEventType.CommsDeviceBatteryRestore;
                                break;
                            default:
                                return null;
                        }
                    }
                    break;

                // Sets restore and then joins the forced-alarm body, which in turn jumps into the
                // shared internal-alarm body.
                case ZendenexFunctionCode.LocalSystemForcedRestore:
                    restore = true;
                    goto case ZendenexFunctionCode.LocalSystemForcedAlarm;
                case ZendenexFunctionCode.LocalSystemForcedAlarm:
                    {
                        // Marks the event as a point isolate for the shared body. The flag is only
                        // read after the jump to LocalSystemInternalAlarm.
                        extraPointParamsPresent = true;

                        // The payload must be an InternalPointIsolate here. The shared body then
                        // recasts it as InternalAlarmEvent and throws its own ArgumentException if
                        // that cast fails.
                        var isolateEvent = messagePayload as InternalPointIsolate;

                        if (isolateEvent == null)
                        {
                            throw new ArgumentException("Can't convert InternalPointIsolate payload.", "message");
                        }

                        // Isolate types that are not listed leave the cause NotSet. ToZendenex
                        // turns the cause back into an isolate type through the base
                        // ConvertIsolateCause.
                        switch (isolateEvent.IsolateType)
                        {
                            case InternalIsolateEventType.Keyswitch:
                                cause = CauseType.Operator;
                                break;
                            case InternalIsolateEventType.Timezone:
                                cause = CauseType.TimeZone;
                                break;
                            case InternalIsolateEventType.Daytime:
                                cause = CauseType.Daytime;
                                break;
                            case InternalIsolateEventType.Shuntdoor:
                                cause = CauseType.ShuntDoor;
                                break;
                        }

                        // This default isolated point survives when the shared InputInAlarm branch
                        // meets a device type other than Tamper1 or ExpansionSlot. Those two
                        // device types overwrite it.
                        if (isolateEvent.AlarmType == InternalAlarmType.InputInAlarm)
                        {
                            point = ControllerEventType.PhysicalPointInAlarm;
                        }

                        // Continues into the shared body with extraPointParamsPresent, cause and
                        // possibly point already set. The target body does not reset any of them.
                        goto case ZendenexFunctionCode.LocalSystemInternalAlarm;
                    }

                // Sets restore so the shared body reports the clearing of the alarm instead of the
                // alarm itself.
                case ZendenexFunctionCode.LocalSystemInternalAlarmRestore:
                    restore = true;
                    goto case ZendenexFunctionCode.LocalSystemInternalAlarm;
                case ZendenexFunctionCode.LocalSystemInternalAlarm:
                    {
                        // In the forced path this is the same object that was already checked as
                        // InternalPointIsolate. In the plain path it is the first typed check.
                        var payload = messagePayload as InternalAlarmEvent;

                        if (payload == null)
                        {
                            throw new ArgumentException("Can't convert payload to InternalAlarmEvent.", "message");
                        }

                        // Most alarm types check extraPointParamsPresent. Forced entries become
                        // PointIsolate with the alarmed type in point, and plain entries become
                        // the alarm event itself.
                        switch (payload.AlarmType)
                        {
                            // Generic System alarm Input
                            case InternalAlarmType.ErrorGenericFault:
                                // A forced entry isolates SystemInAlarm, which ToZendenex maps
                                // back to ErrorGenericFault. A plain Tamper1 fault becomes
                                // AnyEnclosureTamper, which ToZendenex sends back as
                                // ErrorGenericFault for Tamper1.
                                if (extraPointParamsPresent)
                                {
                                    eventType = ControllerEventType.PointIsolate;
                                    point = ControllerEventType.SystemInAlarm;
                                }
                                else if (payload.DeviceType == SolroviaDeviceType.Tamper1)
                                {
                                    eventType = ControllerEventType.AnyEnclosureTamper;
                                }
                                else
                                {
                                    eventType = ControllerEventType.SystemInAlarm;
                                }
                                break;
                            // Engineering Signal
                            case InternalAlarmType.GenServiceComplete:
                                // Forced entries are dropped. Controller and LocalSystems become
                                // LocalSystemAlarm, and Slot1 becomes Slot1Alarm; ToZendenex sends
                                // both back as GenServiceComplete for Controller and Slot1. Slot2
                                // becomes CommunicationsFailed, which ToZendenex sends back as an
                                // AccountFailure comms alarm.
                                if (!extraPointParamsPresent)
                                {
                                    switch (payload.DeviceType)
                                    {
                                        case SolroviaDeviceType.Controller:
                                        case SolroviaDeviceType.LocalSystems:
                                            eventType = ControllerEventType.LocalSystemAlarm;
                                            break;
                                        case SolroviaDeviceType.Slot1:
                                            eventType = ControllerEventType.Slot1Alarm;
                                            break;
                                        case SolroviaDeviceType.Slot2:
                                            eventType = ControllerEventType.CommunicationsFailed;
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
                            case InternalAlarmType.IpAddressChangeError:
                                // Forced entries are dropped. The local system gives
                                // IPStaticAddressFailure. An expansion slot gives IPModuleFailure
                                // carrying the slot number, which ToZendenex reads back as
                                // ExpansionSlotId.
                                if (extraPointParamsPresent)
                                {
                                    return null;
                                }

                                if (payload.DeviceType == SolroviaDeviceType.LocalSystems)
                                {
                                    eventType = ControllerEventType.IPStaticAddressFailure;
                                }
                                else if (payload.DeviceType == SolroviaDeviceType.ExpansionSlot)
                                {
                                    eventType = ControllerEventType.IPModuleFailure;
                                    if (payload.HasExtraParameters)
                                        area = payload.Area;
                                    deviceId = payload.DeviceNumber;
                                }
                                else
                                {
                                    return null;
                                }

                                break;
                            case InternalAlarmType.InputInAlarm:
                                // For plain alarms the device type chooses the event. An expansion
                                // slot keeps its slot number in deviceId, and unlisted devices are
                                // dropped. ToZendenex sends SlotAlarm back as InputInAlarm on that
                                // expansion slot.
                                if (!extraPointParamsPresent)
                                {
                                    switch (payload.DeviceType)
                                    {
                                        case SolroviaDeviceType.ExpansionSlot:
                                            eventType = ControllerEventType.SlotAlarm;
                                            if (payload.HasExtraParameters)
                                                area = payload.Area;
                                            deviceId = payload.DeviceNumber;
                                            break;
                                        case SolroviaDeviceType.Controller:
                                        case SolroviaDeviceType.LocalSystems:
                                            eventType = ControllerEventType.PhysicalPointInAlarm;
                                            break;
                                        case SolroviaDeviceType.Slot1:
                                        case SolroviaDeviceType.Slot1Module:
                                            eventType = ControllerEventType.Slot1Alarm;
                                            break;
                                        case SolroviaDeviceType.ExpansionIO:
                                        case SolroviaDeviceType.ExpansionIO2:
                                            eventType = ControllerEventType.ExpansionIOTest;
                                            // Inverts the alarm sense for expansion I/O. A plain
                                            // LocalSystemInternalAlarm, where restore is false,
                                            // becomes an ExpansionIOTest with restore true. A
                                            // LocalSystemInternalAlarmRestore becomes one with
                                            // restore false.
                                            restore = !restore;
                                            break;
                                        default:
                                            return null;
                                    }
                                }
                                else
                                {
                                    // Only Tamper1 and ExpansionSlot replace point here. Any other
                                    // device keeps what the forced branch set, which is
                                    // PhysicalPointInAlarm for an isolated InputInAlarm.
                                    eventType = ControllerEventType.PointIsolate;
                                    switch (payload.DeviceType)
                                    {
                                        case SolroviaDeviceType.Tamper1:
                                            point = ControllerEventType.AnyEnclosureTamper;
                                            break;
                                        case SolroviaDeviceType.ExpansionSlot:
                                            point = ControllerEventType.SlotAlarm;
                                            deviceId = payload.DeviceNumber;
                                            break;
                                    }
                                }
                                break;
                            case InternalAlarmType.ErrorSystemDatabase:
                                // Restore is forced to true whatever the function code was, so
                                // this always matches the restore sense that the expansion I/O
                                // InputInAlarm case gives a plain alarm.
                                eventType = ControllerEventType.ExpansionIOTest;
                                restore = true;
                                break;
                            case InternalAlarmType.GenServiceRequired:
                                // There is no forced-entry check here, so an isolate of this type
                                // is also reported as a plain event. Non-audio devices give
                                // LocalSystemReminded, which ToZendenex sends back as a benign
                                // comms alarm unless the event is a reminder.
                                if (payload.DeviceType == SolroviaDeviceType.AudioModule)
                                {
                                    eventType = ControllerEventType.ListenInAudioRequest;
                                }
                                else
                                {
                                    eventType = ControllerEventType.LocalSystemReminded;
                                }
                                break;
                            case InternalAlarmType.TestAudioListenIn:
                                // Only the audio module is accepted. The module number is stored
                                // in deviceId and comes back in ToZendenex as AudioId.
                                if (payload.DeviceType == SolroviaDeviceType.AudioModule)
                                {
                                    eventType = ControllerEventType.ListenInAudioConnect;
                                    deviceId = payload.DeviceNumber;
                                }
                                else
                                {
                                    return null;
                                }
                                break;
                            case InternalAlarmType.ErrorPowerLow:
                                // The helper builds the power event. eventType is then taken from
                                // it, so the final switch is skipped and the type stays consistent
                                // with the built message. This case does not check
                                // extraPointParamsPresent.
                                eventMessage = createPowerFailEvent(eventAddress, sourceAddress, deviceTime, PowerFailState.PowerLow, restore, message.GetBytes());
                                eventType = eventMessage.EventType;
                                break;
                            case InternalAlarmType.ErrorPowerRestore:
                                eventMessage = createPowerFailEvent(eventAddress, sourceAddress, deviceTime, PowerFailState.PowerRestored, restore, message.GetBytes());
                                eventType = eventMessage.EventType;
                                break;
                            case InternalAlarmType.ErrorPowerFailure:
                                // A forced entry isolates PowerFailure. A plain entry builds a
                                // power event in the PowerFailed state, with the restore handling
                                // described in the helper's summary.
                                if (extraPointParamsPresent)
                                {
                                    eventType = ControllerEventType.PointIsolate;
                                    point = ControllerEventType.PowerFailure;
                                }
                                else
                                {
                                    eventMessage = createPowerFailEvent(eventAddress, sourceAddress, deviceTime, PowerFailState.PowerFailed, restore, message.GetBytes());
                                    eventType = eventMessage.EventType;
                                }
                                break;
                            case InternalAlarmType.ErrorBatteryLow:
                                // A forced battery-low entry isolates the same BatteryFailure
                                // point as a forced battery failure, so the two cannot be told
                                // apart after an isolate.
                                if (extraPointParamsPresent)
                                {
                                    eventType = ControllerEventType.PointIsolate;
                                    point = ControllerEventType.BatteryFailure;
                                }
                                else
                                {
                                    eventMessage = createBatteryFailEvent(eventAddress, sourceAddress, deviceTime, BatteryFailState.BatteryLow, restore, message.GetBytes());
                                    eventType = eventMessage.EventType;
                                }
                                break;
                            case InternalAlarmType.ErrorBatteryRestore:
                                // A battery restore is built in the BatteryRestored state.
                                // ToZendenex maps that state back to ErrorBatteryRestore.
                                eventMessage = createBatteryFailEvent(eventAddress, sourceAddress, deviceTime, BatteryFailState.BatteryRestored, restore, message.GetBytes());
                                eventType = eventMessage.EventType;
                                break;
                            case InternalAlarmType.ErrorBatteryFailure:
                                if (extraPointParamsPresent)
                                {
                                    eventType = ControllerEventType.PointIsolate;
                                    point = ControllerEventType.BatteryFailure;
                                }
                                else
                                {
                                    eventMessage = createBatteryFailEvent(eventAddress, sourceAddress, deviceTime, BatteryFailState.BatteryFailed, restore, message.GetBytes());
                                    eventType = eventMessage.EventType;
                                }
                                break;
                            case InternalAlarmType.AnalogInputInAlarm:
                                // Without forcing, this is AnalogInputInAlarm. ToZendenex has no
                                // case for that event type and returns null, while the reminder
                                // report uses PhysicalAnalogInputInAlarm instead.
                                if (extraPointParamsPresent)
                                {
                                    eventType = ControllerEventType.PointIsolate;
                                    point = ControllerEventType.AnalogInputInAlarm;
                                }
                                else
                                {
                                    eventType = ControllerEventType.AnalogInputInAlarm;
                                }
                                break;
                            default:
                                // Other alarm types are accepted only when they are not forced and
                                // come from the local system. For example, ErrorWatchdog from
                                // LocalSystems becomes LocalSystemAlarm, while the same alarm from
                                // Slot1, or a type missing from the table, is dropped.
                                var alarmType = convertInternalAlarmType(payload.AlarmType);
                                if (alarmType.HasValue && !extraPointParamsPresent && payload.DeviceType == SolroviaDeviceType.LocalSystems)
                                    eventType = alarmType.Value;
                                else
                                    return null;
                                break;
                        }

                        // Runs for every alarm branch that did not return. When the payload
                        // carries extra parameters, it sets the area used by the default,
                        // expansion-slot and isolate builders.
                        if (payload.HasExtraParameters)
                        {
                            area = payload.Area;
                        }
                    }
                    break;

                case ZendenexFunctionCode.CardReadWithNoAccessLevel:
                    // Reads message.Payload directly and throws if this code comes with a
                    // different payload type. The area is always taken from the card event.
                    var cardEvent = message.Payload as CardAccessAlarmEvent;

                    if (cardEvent == null)
                        throw new ArgumentException("Can't convert CardAccessAlarmEvent payload.", "message");

                    var card = cardEvent.CardNumber;

                    var cardNumber = card.CardNumber;
                    var cardIssue = card.Issue;
                    var cardFacility = card.Facility;

                    area = cardEvent.Area;
                    // Statuses that are not listed, including the plain no-access-rights denial,
                    // all fall to NoAccessRights. ToZendenex maps that type back to
                    // DenialofAccessNoAccessRights.
                    if (cardEvent.Status == CardAccessStatusType.DenialofAccessNoAccessRightsPin)
                        eventType = ControllerEventType.NoPINCode;
                    else if (cardEvent.Status == CardAccessStatusType.Passback)
                        eventType = ControllerEventType.Passback;
                    else if (cardEvent.Status == CardAccessStatusType.Antipassback)
                        eventType = ControllerEventType.AntiPassback;
                    else if (cardEvent.Status == CardAccessStatusType.ExpiredCard)
                        eventType = ControllerEventType.ExpiredCard;
                    else
                        eventType = ControllerEventType.NoAccessRights;

                    // The card number, issue and facility travel in the event.
                    // createCardAccessAlarmEvent reads them back with missing values replaced by
                    // zero.
                    eventMessage = new ControllerCardEvent(eventAddress, sourceAddress, deviceTime, 1, null, null, cause, null, eventType, false,
                                                           cardNumber, cardIssue, cardFacility, area, MessageFormat.Solrovia, message.GetBytes());
                    break;

                // Analog input at the local system has been checked, in the alarm and not isolated.
                case ZendenexFunctionCode.RtuReport:
                    var reminderEvent = message.Payload as RtuAlarmReminderReportEvent;

                    if (reminderEvent == null)
                        throw new ArgumentException("Can't convert RtuAlarmReminderReportEvent payload.", "message");

                    // The reminder report is read through its InternalAlarmEvent view. Only
                    // local-system reminders of the three listed alarm types are forwarded, and
                    // each one is flagged as a reminder so ToZendenex can rebuild a reminder
                    // report.
                    if (((InternalAlarmEvent)reminderEvent).DeviceType == SolroviaDeviceType.LocalSystems)
                    {
                        switch (((InternalAlarmEvent)reminderEvent).AlarmType)
                        {
                            case InternalAlarmType.InputInAlarm:
                                eventType = ControllerEventType.PhysicalPointInAlarm;
                                reminder = true;
                                break;
                            case InternalAlarmType.GenServiceRequired:
                                eventType = ControllerEventType.LocalSystemReminded;
                                reminder = true;
                                break;
                            case InternalAlarmType.AnalogInputInAlarm:
                                eventType = ControllerEventType.PhysicalAnalogInputInAlarm;
                                reminder = true;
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
                // Function codes not handled above produce no event.
                default:
                    {
                        return null;
                    }
            }

            // The list is created only after every early return has been passed, so callers get
            // either null or this list.
            var messages = new List<Message>();

            // Branches that already built a specialised message skip this switch. The rest get a
            // builder chosen by event type, and the default case covers the many plain mappings.
            if (eventMessage == null)
            {
                switch (eventType)
                {
                    case ControllerEventType.LicenseGracePeriod:
                        {
                            eventMessage = new ControllerLicenseGracePeriodEvent(eventAddress, sourceAddress, deviceTime, 1,
                                null, null, cause, null, graceState,
                                MessageFormat.Solrovia, message.GetBytes());
                            break;
                        }
                    // PointIsolate only arises in the internal-alarm body, so the payload is an
                    // InternalAlarmEvent here. An expansion-slot device gets the slot isolate
                    // event with its slot number, and every other device gets the plain isolate
                    // event.
                    case ControllerEventType.PointIsolate:
                        var internalAlarmEvent = messagePayload as InternalAlarmEvent;
                        if (internalAlarmEvent != null && internalAlarmEvent.DeviceType == SolroviaDeviceType.ExpansionSlot)
                        {
                            eventMessage = new ControllerExpansionSlotIsolateEvent(eventAddress, sourceAddress, deviceTime,
                                1, null, null, cause, null, point, restore, deviceId,
                                MessageFormat.Solrovia, message.GetBytes());
                        }
                        else
                        {
                            eventMessage = new ControllerIsolateEvent(eventAddress, sourceAddress, deviceTime,
                                1, null, null, cause, null, point, restore,
                                MessageFormat.Solrovia, message.GetBytes());
                        }
                        break;
                    case ControllerEventType.ConfigurationChange:
                        // The name and error code come from the configuration branch. ToZendenex
                        // parses the block type, block id and task id back out of this name.
                        eventMessage = new ControllerConfigurationChangeEvent(eventAddress, sourceAddress, deviceTime, 1, configurationName, configurationError, null, null, cause, null, MessageFormat.Solrovia, message.GetBytes());
                        break;
                    case ControllerEventType.SoftwareUpload:
                        eventMessage = new ControllerSoftwareDownloadEvent(eventAddress, sourceAddress, deviceTime, 1, null, null, cause, null, downloadType, deviceId, MessageFormat.Solrovia, message.GetBytes());
                        break;
                    case ControllerEventType.OpenCommunicationPathCommtimer:
                    case ControllerEventType.OpenCommunicationPath:
                        // One builder serves both path event types. The priority and connection
                        // type set in the status branches let ToZendenex tell an opened path, a
                        // trigger reboot and a comms timer apart.
                        eventMessage = new ControllerCommunicationPathEvent(eventAddress, sourceAddress, deviceTime, 1, null, null, cause, null, eventType, priority, type, false, MessageFormat.Solrovia, message.GetBytes());
                        break;
                    case ControllerEventType.SlotAlarm:
                    case ControllerEventType.IPModuleFailure:
                        // The area is set through the property after construction, and only when
                        // one was found, so an absent area leaves the event's own default in
                        // place.
                        eventMessage = new ControllerExpansionSlotEvent(eventAddress, sourceAddress, deviceTime, 1, null, null, cause, null, eventType, restore, deviceId, MessageFormat.Solrovia, message.GetBytes());
                        if (area != null)
                            eventMessage.Area = area;
                        break;
                    case ControllerEventType.ListenInAudioConnect:
                        eventMessage = new ControllerListenInAudioConnectEvent(eventAddress, sourceAddress, deviceTime, 1, null, null, cause, null, eventType, restore, deviceId, MessageFormat.Solrovia, message.GetBytes());

                        break;
                    default:
                        // Carries restore and area for every plain event type, for example the
                        // comms alarms, Slot1Alarm, Reboot and the table-mapped status types.
                        eventMessage = new ControllerEventMessage(eventAddress, sourceAddress, deviceTime, 1, null, null, cause, null, eventType, restore, area, MessageFormat.Solrovia, message.GetBytes());
                        break;
                }
            }
            // Applied to specialised messages too, which is why Reminder is false for every result
            // except those of the RtuReport branch.
            eventMessage.Reminder = reminder;
            messages.Add(eventMessage);
            return messages;
        }

        /// <summary>
        /// Builds the panel message for one controller event. It throws ArgumentException when the
        /// message is not a ControllerEventMessage. It returns null for event types without a
        /// mapping, or when a branch cannot build a payload.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            var controllerMessage = message as ControllerEventMessage;
            if (controllerMessage == null)
                throw new ArgumentException("Can't convert to ControllerEventMessage.", "message");

            // Only events addressed to a Dcp node have their UTC timestamp converted to the
            // device's local time through the site time zone. Every other address type keeps the
            // UTC value as the payload time.
            var eventTime = controllerMessage.EventAddress.Type == NodeType.Dcp
                ? GetDeviceLocalTime(controllerMessage.EventAddress, message.UtcTimestamp)
                : message.UtcTimestamp;

            // Some branches set the payload directly: the Any* summaries and the three reminder
            // reports. All other branches raise a kind flag, and the payload is built after the
            // switch.
            ZendenexEvent payload = null;

            // Each branch raises at most one of these flags. They are checked in the order
            // rtuStatus, commsAlarm, internalAlarm, cardAccess, and if none is raised the payload
            // stays as the switch left it.
            var commsAlarm = false;
            var internalAlarm = false;
            var rtuStatus = false;
            var isolate = false;
            var cardAccess = false;

            // Nullable. A value selects the internal alarm and isolate payload overloads that take
            // an area, and the card payload uses it or zero.
            var area = controllerMessage.Area;

            // These defaults apply whenever a branch does not override them. For example, a
            // SoftwareUpload message that is not a ControllerSoftwareDownloadEvent keeps
            // DeviceRestart and becomes a restart payload for LocalSystems.
            var deviceType = SolroviaDeviceType.LocalSystems;
            var deviceId = 0;

            var commsEvent = CommunicationAlarmType.AccountLockedOut;

            var status = InternalAlarmType.ErrorGenericFault;

            var rtuEvent = RtuStatusType.DeviceRestart;

            var networkType = SolroviaNetworkType.NetworkModuleSlot1;

            var cardEventType = CardAccessStatusType.Passback;

            switch (controllerMessage.EventType)
            {
                case ControllerEventType.Connected:
                    // Only dial-up connections produce a payload, as PingUnreachable. Any other
                    // Connected event, or one of another subtype, returns null.
                    var connectedEvent = controllerMessage as ControllerConnectedEvent;
                    if (connectedEvent != null && connectedEvent.IsDialupType)
                    {
                        commsAlarm = true;
                        commsEvent = CommunicationAlarmType.PingUnreachable;
                        networkType = SolroviaNetworkType.DialupModuleSlot1;
                    }
                    else
                        return null;
                    break;
                case ControllerEventType.ConnectionFailure:
                    commsEvent = CommunicationAlarmType.SeriousCommsFailure;
                    commsAlarm = true;
                    networkType = SolroviaNetworkType.NetworkModuleSlot1;
                    break;
                case ControllerEventType.LocalSystemReminded:
                    // A reminder goes out as a reminder report rather than a comms alarm, which
                    // mirrors the RtuReport case in ToOpenSolrovia.
                    if (controllerMessage.Reminder)
                    {
                        payload = new RtuAlarmReminderReportEvent(SolroviaDeviceType.LocalSystems, InternalAlarmType.GenServiceRequired, 0, eventTime);
                    }
                    else
                    {
                        commsEvent = CommunicationAlarmType.BenignCommsFailure;
                        commsAlarm = true;
                        networkType = SolroviaNetworkType.DialupModuleSlot1;
                    }
                    break;
                case ControllerEventType.PhysicalPointInAlarm:
                    // A reminder goes out as an InputInAlarm reminder report. Otherwise the event
                    // is sent as an AccountLockedOut comms alarm with no network type.
                    if (controllerMessage.Reminder)
                    {
                        payload = new RtuAlarmReminderReportEvent(SolroviaDeviceType.LocalSystems, InternalAlarmType.InputInAlarm, 0, eventTime);
                    }
                    else
                    {
                        commsEvent = CommunicationAlarmType.AccountLockedOut;
                        commsAlarm = true;
                        networkType = SolroviaNetworkType.Na;
                    }
                    break;
                case ControllerEventType.CommunicationsTampered:
                case ControllerEventType.CommunicationsFailed:
                case ControllerEventType.CommunicationsLineFailed:
                case ControllerEventType.CommsDevicePowerFailure:
                case ControllerEventType.CommsDevicePowerRestore:
                case ControllerEventType.CommsDeviceBatteryRestore:
                    // Every event type listed above has an entry in convertCommsAlarmType, so the
                    // null check only matters if that list and the table drift apart.
                    var alarmType = convertCommsAlarmType(controllerMessage.EventType);
                    if (!alarmType.HasValue)
                        return null;
                    commsEvent = alarmType.Value;
                    commsAlarm = true;
                    networkType = SolroviaNetworkType.Na;
                    break;
                case ControllerEventType.ReportingFailed:
                    commsEvent = CommunicationAlarmType.ReportingFailure;
                    commsAlarm = true;
                    networkType = SolroviaNetworkType.DialupModuleSlot1;
                    break;
                case ControllerEventType.SystemInAlarm:
                case ControllerEventType.NotInitialised:
                case ControllerEventType.IoPresence:
                case ControllerEventType.IPStaticAddressFailure:
                case ControllerEventType.ModuleStateChange:
                case ControllerEventType.BatteryLow:
                case ControllerEventType.PointActive:
                case ControllerEventType.BatteryFault:
                    // The table maps each listed type to its alarm type, for example BatteryLow to
                    // ErrorBatteryLow and SystemInAlarm to ErrorGenericFault. The device type
                    // stays LocalSystems and the restore flag decides set or clear.
                    var internalAlarmType = convertInternalAlarmType(controllerMessage.EventType);
                    if (!internalAlarmType.HasValue)
                        return null;
                    status = internalAlarmType.Value;
                    internalAlarm = true;
                    break;
                case ControllerEventType.Slot1Alarm:
                    // Mirrors the GenServiceComplete branch of ToOpenSolrovia, where Slot1 gave
                    // Slot1Alarm.
                    status = InternalAlarmType.GenServiceComplete;
                    deviceType = SolroviaDeviceType.Slot1;
                    internalAlarm = true;
                    break;
                case ControllerEventType.LocalSystemAlarm:
                    status = InternalAlarmType.GenServiceComplete;
                    // Goes back as the Controller device even when the incoming alarm came from
                    // LocalSystems, since both device types gave LocalSystemAlarm.
                    deviceType = SolroviaDeviceType.Controller;
                    internalAlarm = true;
                    break;
                case ControllerEventType.ListenInAudioRequest:
                    status = InternalAlarmType.GenServiceRequired;
                    deviceType = SolroviaDeviceType.AudioModule;
                    internalAlarm = true;
                    break;
                case ControllerEventType.ListenInAudioConnect:
                    status = InternalAlarmType.TestAudioListenIn;
                    deviceType = SolroviaDeviceType.AudioModule;
                    internalAlarm = true;
                    // A message of another subtype still produces a listen-in payload, with device
                    // id 0.
                    var audioEvent = controllerMessage as ControllerListenInAudioConnectEvent;
                    if (audioEvent != null)
                        deviceId = audioEvent.AudioId;
                    break;
                case ControllerEventType.PhysicalAnalogInputInAlarm:
                    // A reminder becomes a reminder report. Otherwise the event goes back as a
                    // plain AnalogInputInAlarm internal alarm for the local system.
                    if (controllerMessage.Reminder)
                    {
                        payload = new RtuAlarmReminderReportEvent(SolroviaDeviceType.LocalSystems, InternalAlarmType.AnalogInputInAlarm, 0, eventTime);
                    }
                    else
                    {
                        deviceType = SolroviaDeviceType.LocalSystems;
                        status = InternalAlarmType.AnalogInputInAlarm;
                        internalAlarm = true;
                    }
                    break;
                case ControllerEventType.BatteryFailure:
                    // Starts from ErrorBatteryFailure and refines it from StateValueChange.
                    // BatteryRestored and BatteryLow pick their own alarm types, and any other
                    // state keeps the failure type. Set or clear is still decided by the restore
                    // flag.
                    deviceType = SolroviaDeviceType.LocalSystems;
                    status = InternalAlarmType.ErrorBatteryFailure;
                    internalAlarm = true;
                    var batteryEvent = controllerMessage as ControllerBatteryFailEvent;
                    if (batteryEvent != null)
                    {
                        switch (batteryEvent.StateValueChange)
                        {
                            case BatteryFailState.BatteryRestored:
                                status = InternalAlarmType.ErrorBatteryRestore;
                                break;
                            case BatteryFailState.BatteryLow:
                                status = InternalAlarmType.ErrorBatteryLow;
                                break;
                        }
                    }
                    break;
                case ControllerEventType.PowerFailure:
                    // Starts from ErrorPowerFailure and refines it from StateValueChange.
                    // PowerActive, which the helper writes on restore, is not listed and keeps the
                    // failure type.
                    var powerEvent = controllerMessage as ControllerPowerFailEvent;
                    status = InternalAlarmType.ErrorPowerFailure;
                    internalAlarm = true;
                    if (powerEvent != null)
                    {
                        switch (powerEvent.StateValueChange)
                        {
                            case PowerFailState.PowerLow:
                                status = InternalAlarmType.ErrorPowerLow;
                                break;
                            case PowerFailState.PowerRestored:
                                status = InternalAlarmType.ErrorPowerRestore;
                                break;
                        }
                    }
                    break;
                case ControllerEventType.SlotAlarm:
                    var slotAlarmEvent = controllerMessage as ControllerExpansionSlotEvent;
                    // Uses the event's slot id. When the message is not a
                    // ControllerExpansionSlotEvent, slot 1 is used.
                    deviceId = slotAlarmEvent != null ? slotAlarmEvent.ExpansionSlotId : 1;
                    status = InternalAlarmType.InputInAlarm;
                    deviceType = SolroviaDeviceType.ExpansionSlot;
                    internalAlarm = true;
                    break;
                case ControllerEventType.IPModuleFailure:
                    var moduleFailureEvent = controllerMessage as ControllerExpansionSlotEvent;
                    deviceId = moduleFailureEvent != null ? moduleFailureEvent.ExpansionSlotId : 1;
                    status = InternalAlarmType.IpAddressChangeError;
                    deviceType = SolroviaDeviceType.ExpansionSlot;
                    internalAlarm = true;
                    break;
                case ControllerEventType.AnyEnclosureTamper:
                    // Mirrors the Tamper1 handling of ErrorGenericFault in ToOpenSolrovia.
                    status = InternalAlarmType.ErrorGenericFault;
                    deviceType = SolroviaDeviceType.Tamper1;
                    internalAlarm = true;
                    break;
                case ControllerEventType.AnyFault:
                    // The Any* types build their summary payload right here. No flag is raised, so
                    // the post-switch builders are skipped and this payload is returned.
                    payload = new RtuSystemStatusEvent(RtuSystemStatusMessageEventType.FaultsActive, eventTime);
                    break;
                case ControllerEventType.AnyPointAlarm:
                    payload = new RtuSystemStatusEvent(RtuSystemStatusMessageEventType.PointsInAlarm, eventTime);
                    break;
                case ControllerEventType.AnyPointIsolate:
                    payload = new RtuSystemStatusEvent(RtuSystemStatusMessageEventType.PointsIsolated, eventTime);
                    break;
                case ControllerEventType.AnyTest:
                    payload = new RtuSystemStatusEvent(RtuSystemStatusMessageEventType.TestingActive, eventTime);
                    break;
                case ControllerEventType.AnyActive:
                    payload = new RtuSystemStatusEvent(RtuSystemStatusMessageEventType.AnyActive, eventTime);
                    break;

                case ControllerEventType.PointIsolate:
                    // For a plain isolate event, the isolated type picks the alarm type:
                    // SystemInAlarm gives ErrorGenericFault, PhysicalPointInAlarm gives
                    // InputInAlarm, and any other value keeps the ErrorGenericFault default.
                    var dataEvent = message as ControllerIsolateEvent;

                    if (dataEvent != null)
                    {
                        if (dataEvent.EventIsolated.HasValue)
                        {
                            switch (dataEvent.EventIsolated.Value)
                            {
                                case ControllerEventType.SystemInAlarm:
                                    status = InternalAlarmType.ErrorGenericFault;
                                    break;
                                case ControllerEventType.PhysicalPointInAlarm:
                                    status = InternalAlarmType.InputInAlarm;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Checked only when the message is not a ControllerIsolateEvent. Here the
                        // expansion slot and its id are restored, and an isolated SlotAlarm gives
                        // InputInAlarm.
                        var slotOrModuleEvent = message as ControllerExpansionSlotIsolateEvent;

                        if (slotOrModuleEvent != null)
                        {

                            if (slotOrModuleEvent.EventIsolated.HasValue)
                            {
                                if (slotOrModuleEvent.EventIsolated.Value == ControllerEventType.SlotAlarm)
                                    status = InternalAlarmType.InputInAlarm;
                            }
                            deviceType = SolroviaDeviceType.ExpansionSlot;
                            deviceId = slotOrModuleEvent.ExpansionSlotId;
                        }
                    }

                    // Raising both flags sends the isolate through the isolate and de-isolate
                    // builders instead of CreateInternalAlarmEvent.
                    internalAlarm = true;
                    isolate = true;
                    break;
                case ControllerEventType.NoAccessRights:
                    // Each card event type maps back to the denial status it came from in
                    // ToOpenSolrovia. NoAccessRights is the fallback there, so it maps to the
                    // plain denial.
                    cardAccess = true;
                    cardEventType = CardAccessStatusType.DenialofAccessNoAccessRights;
                    break;
                case ControllerEventType.NoPINCode:
                    cardAccess = true;
                    cardEventType = CardAccessStatusType.DenialofAccessNoAccessRightsPin;
                    break;
                case ControllerEventType.Passback:
                    cardAccess = true;
                    cardEventType = CardAccessStatusType.Passback;
                    break;
                case ControllerEventType.AntiPassback:
                    cardAccess = true;
                    cardEventType = CardAccessStatusType.Antipassback;
                    break;
                case ControllerEventType.ExpiredCard:
                    cardAccess = true;
                    cardEventType = CardAccessStatusType.ExpiredCard;
                    break;
                case ControllerEventType.ConnectionOk:
                case ControllerEventType.Reboot:
                case ControllerEventType.LegacyGraphicStatus:
                case ControllerEventType.LegacyCommunicationsStatus:
                case ControllerEventType.ConfigurationChange:
                case ControllerEventType.ControllerNoConnect:
                case ControllerEventType.ConnectionFailed:
                case ControllerEventType.ChangeDisconnectOk:
                case ControllerEventType.SpareNote4:
                case ControllerEventType.Supervised:
                case ControllerEventType.Okay:
                case ControllerEventType.Open:
                case ControllerEventType.AuthValid:
                case ControllerEventType.DoorInUse:
                case ControllerEventType.IPConfiguration:
                case ControllerEventType.DiallerExtensionVersion:
                case ControllerEventType.OpenDuress:
                case ControllerEventType.Close:
                case ControllerEventType.CommsViewerDownload:
                case ControllerEventType.AuthInvalid:
                case ControllerEventType.AuthTampered:
                case ControllerEventType.Fw755Slot1SwitchOffline:
                case ControllerEventType.Fw755Slot2SwitchOffline:
                case ControllerEventType.Slot1NotHealthy:
                case ControllerEventType.FirmwareUpload:
                case ControllerEventType.CommsViewerUpload:
                case ControllerEventType.LicenseGraceEntered:
                case ControllerEventType.LicenseGraceExpiring:
                case ControllerEventType.LicenseGraceExpired:
                case ControllerEventType.NotStandard:
                case ControllerEventType.InputNotInAlarm:
                case ControllerEventType.InputInAlarm:
                case ControllerEventType.Test:
                case ControllerEventType.Slot2NotHealthy:
                case ControllerEventType.UpdateAlsSoftware:
                case ControllerEventType.LicenseCheck:
                    // These types go through the reverse status table. Reboot gives DeviceRestart;
                    // the legacy status and configuration types give SystemStatus; types the table
                    // lacks, such as LicenseCheck, give Na and produce a status report of that
                    // type.
                    rtuEvent = convertRtuStatusType(controllerMessage.EventType);
                    rtuStatus = true;
                    break;
                case ControllerEventType.PhysicalPointState:
                    // The restore flag carries the alarm sense here, with true meaning in alarm.
                    // This is the inverse of the usual meaning and matches ToOpenSolrovia.
                    rtuEvent = controllerMessage.Restore ? RtuStatusType.InputInAlarm : RtuStatusType.InputNotInAlarm;
                    rtuStatus = true;
                    break;
                // Grace Period Events of Boolean type (Indirect licence control)
                case ControllerEventType.LicenseGracePeriod:
                    // The direct cast throws InvalidCastException if the message is another
                    // subtype. A GracePeriod value that is not listed, such as Normal, keeps the
                    // DeviceRestart default and builds a restart payload.
                    var graceMessage = (ControllerLicenseGracePeriodEvent)controllerMessage;
                    switch (graceMessage.GracePeriod)
                    {
                        case GracePeriodState.GraceExpired:
                            rtuEvent = RtuStatusType.LicenceSetExpired;
                            break;
                        case GracePeriodState.GraceExpiring:
                            rtuEvent = RtuStatusType.LicencePrepareExpire;
                            break;
                        case GracePeriodState.GraceActive:
                            rtuEvent = RtuStatusType.LicenceEnter;
                            break;
                    }
                    rtuStatus = true;
                    break;
                case ControllerEventType.IPModuleRestart:
                    // Handled here rather than through the table so that the IpModule device type
                    // can be set.
                    rtuEvent = RtuStatusType.IpModuleRestart;
                    deviceType = SolroviaDeviceType.IpModule;
                    rtuStatus = true;
                    break;
                case ControllerEventType.IPModuleSlot3Offline:
                case ControllerEventType.IPModuleSlot4Offline:
                    // The table gives the slot 3 or slot 4 offline status, and the expansion-slot
                    // device type is added here.
                    rtuEvent = convertRtuStatusType(controllerMessage.EventType);
                    deviceType = SolroviaDeviceType.ExpansionSlot;
                    rtuStatus = true;
                    break;
                case ControllerEventType.SoftwareUpload:
                    var controllerSoftwareDownloadEvent = controllerMessage as ControllerSoftwareDownloadEvent;
                    if (controllerSoftwareDownloadEvent != null)
                    {
                        // The reverse ConvertDownloadType restores which of the five download or
                        // upload status types the event came from.
                        rtuEvent = ConvertDownloadType(controllerSoftwareDownloadEvent.StateValue);
                    }
                    rtuStatus = true;
                    break;
                case ControllerEventType.ExpansionIOVersionOffline:
                    // Mirrors the forward table, where Slot1IoBoardDownload gave
                    // ExpansionIOVersionOffline.
                    rtuEvent = RtuStatusType.Slot1IoBoardDownload;
                    rtuStatus = true;
                    break;
                case ControllerEventType.ExpansionIOTest:
                    // Matches the forward TestInternal branch for ExpansionIO.
                    rtuEvent = RtuStatusType.TestInternal;
                    deviceType = SolroviaDeviceType.ExpansionIO;
                    rtuStatus = true;
                    break;
                case ControllerEventType.CommunicationPathSlot1Active:
                    // Each slot's Active type returns as SpecialActive with its slot device type,
                    // reversing the forward SpecialActive branch.
                    rtuEvent = RtuStatusType.SpecialActive;
                    deviceType = SolroviaDeviceType.CommunicationsPathSlot1;
                    rtuStatus = true;
                    break;
                case ControllerEventType.CommunicationPathSlot2Active:
                    rtuEvent = RtuStatusType.SpecialActive;
                    deviceType = SolroviaDeviceType.CommunicationsPathSlot2;
                    rtuStatus = true;
                    break;
                case ControllerEventType.CommunicationPathSlot4Active:
                    rtuEvent = RtuStatusType.SpecialActive;
                    deviceType = SolroviaDeviceType.CommunicationsPathSlot4;
                    rtuStatus = true;
                    break;
                case ControllerEventType.ListenInAudioDisconnect:
                    // Mirrors the forward table, where AudioListenInDisconnect gave
                    // ListenInAudioDisconnect.
                    rtuEvent = RtuStatusType.AudioListenInDisconnect;
                    deviceType = SolroviaDeviceType.AudioModule;
                    rtuStatus = true;
                    break;
                case ControllerEventType.OpenCommunicationPath:
                    // Priority chooses the device type, and Na keeps LocalSystems. A Trigger path
                    // type switches the status to TriggerCommsReboot, so a forward trigger reboot,
                    // with priority Na and type Trigger, goes back as TriggerCommsReboot for
                    // LocalSystems.
                    rtuEvent = RtuStatusType.CommunicationPathOpened;
                    rtuStatus = true;
                    var pathEvent = controllerMessage as ControllerCommunicationPathEvent;
                    if (pathEvent != null)
                    {
                        switch (pathEvent.PathPriority)
                        {
                            case CommunicationPathPriority.Slot1:
                                deviceType = SolroviaDeviceType.CommunicationsPathSlot1;
                                break;
                            case CommunicationPathPriority.Slot2:
                                deviceType = SolroviaDeviceType.CommunicationsPathSlot2;
                                break;
                            case CommunicationPathPriority.Slot4:
                                deviceType = SolroviaDeviceType.CommunicationsPathSlot4;
                                break;
                            case CommunicationPathPriority.Primary:
                                deviceType = SolroviaDeviceType.CommunicationsPath;
                                break;
                        }
                        if (pathEvent.PathType == ControllerConnectionType.Trigger)
                            rtuEvent = RtuStatusType.TriggerCommsReboot;
                    }
                    break;
                case ControllerEventType.OpenCommunicationPathCommtimer:
                    // Only trigger paths are accepted. A non-trigger path returns null at once,
                    // and a message of another subtype raises no flag, so the null payload makes
                    // the method return null.
                    var pathEventTimer = controllerMessage as ControllerCommunicationPathEvent;
                    if (pathEventTimer != null)
                    {
                        if (pathEventTimer.PathType == ControllerConnectionType.Trigger)
                        {
                            rtuEvent = RtuStatusType.TriggerCommsTimer;
                            rtuStatus = true;
                        }
                        else
                            return null;
                    }
                    break;
                default:
                    return null;
            }

            // SystemStatus needs the event's subtype to choose the payload, DeviceRestart has its
            // own payload class, and every other status type becomes a plain status report.
            if (rtuStatus)
            {
                switch (rtuEvent)
                {
                    case RtuStatusType.DeviceRestart:
                        payload = new RtuStatusRestartEvent(deviceType, 1, eventTime);
                        break;
                    case RtuStatusType.SystemStatus:
                        // If the graphic, communications or configuration event is of the wrong
                        // subtype for its cast, the payload stays null and the method returns
                        // null. A configuration event is the exception: it falls back to a plain
                        // DataUploaded report.
                        switch (controllerMessage.EventType)
                        {
                            case ControllerEventType.LegacyGraphicStatus:
                                var graphicEvent = controllerMessage as ControllerLegacyGraphicStatusEvent;
                                if (graphicEvent != null)
                                {
                                    // Copies the event's individual graphic flags into the status
                                    // event. Note that the network alarm flag follows the event
                                    // time in this constructor's argument order.
                                    payload = new RtuSystemStatusEvent(graphicEvent.LastEntryDuress, graphicEvent.PowerAlarm,
                                        graphicEvent.TestMode, graphicEvent.PartialSeal, graphicEvent.SomePointsIsolated,
                                        graphicEvent.SomePointsInAlarm, graphicEvent.NightMode, eventTime, graphicEvent.NetworkAlarm);
                                }
                                break;
                            case ControllerEventType.LegacyCommunicationsStatus:
                                var commsEventLegacy = controllerMessage as ControllerLegacyCommunicationsStatusEvent;
                                if (commsEventLegacy != null)
                                {
                                    // Copies the event's individual communication flags into the
                                    // status event, with the event time last.
                                    payload = new RtuSystemStatusEvent(commsEventLegacy.AccountActivated, commsEventLegacy.CommunicationsFailed,
                                        commsEventLegacy.DataLineCommunicationsFailed, commsEventLegacy.DialupActive, commsEventLegacy.LineCardFailed,
                                        commsEventLegacy.ReportingCutOut, commsEventLegacy.ActiveOnBackupCard, commsEventLegacy.ConnectedDialup, eventTime);
                                }
                                break;
                            case ControllerEventType.ConfigurationChange:
                                var configEvent = controllerMessage as ControllerConfigurationChangeEvent;
                                if (configEvent != null)
                                {
                                    // Parses the name that ToOpenSolrovia built. An unknown block
                                    // type or a negative block id makes it send a DataUploaded
                                    // report without block details.
                                    var blockType = ConfigurationChangeReportEvent.GetBlockTypeFromConfigurationBlockName(configEvent.ConfigurationName);
                                    var blockId = ConfigurationChangeReportEvent.GetBlockIdFromConfigurationBlockName(configEvent.ConfigurationName);
                                    if (blockType == BlockType.None || blockId < 0)
                                        payload = new ConfigurationChangeReportEvent(RtuConfigurationChangeType.DataUploaded, eventTime);
                                    else
                                    {
                                        // The task id read from the '#' suffix is included only
                                        // when it is above zero. Zero or a negative value uses the
                                        // constructor without a task, and the error code is
                                        // translated with the second convert overload.
                                        var taskId = ConfigurationChangeReportEvent.GetTaskIdFromConfigurationBlockName(configEvent.ConfigurationName);

                                        // Suppress task id if its value is negative or zero
                                        if (taskId > 0)
                                            payload = new ConfigurationChangeReportEvent(RtuConfigurationChangeType.DataUploaded, ChangeSourceType.UplinkManager,
                                                                                         blockType, blockId, convert(configEvent.Errors), (uint) taskId,
                                                                                         eventTime);
                                        else
                                            payload = new ConfigurationChangeReportEvent(RtuConfigurationChangeType.DataUploaded, ChangeSourceType.UplinkManager,
                                                                                         blockType, blockId, eventTime);
                                    }
                                }
                                else
                                    payload = new ConfigurationChangeReportEvent(RtuConfigurationChangeType.DataUploaded, eventTime);
                                break;
                        }
                        break;
                    default:
                        // The status report carries the device type chosen by the branch, which
                        // defaults to LocalSystems.
                        payload = new RtuStatusReportEvent(deviceType, rtuEvent, 1, eventTime);
                        break;
                }

            }
            else if (commsAlarm)
            {
                // Restore chooses between the reset and set payloads. Both take the network type
                // and alarm type chosen by the branch.
                if (controllerMessage.Restore)
                    payload = new CommunicationsAlarmResetEvent(networkType, commsEvent, eventTime);
                else
                    payload = new CommunicationsAlarmSetEvent(networkType, commsEvent, eventTime);
            }
            else if (internalAlarm)
            {
                if (isolate)
                {
                    // The cause set on the way in, such as Operator or TimeZone, is mapped back to
                    // an isolate type by the base class.
                    var internalIsolateEvent = ConvertIsolateCause(controllerMessage.Cause);

                    if (controllerMessage.Restore)
                    {
                        // With an area present, the longer overload is used. It takes the area
                        // together with fixed values for the remaining fields.
                        if (area.HasValue)
                            payload = new InternalPointDeisolateEvent(deviceType, internalIsolateEvent, status, deviceId,
                                                                      area.Value, 0, 0, SystemStates.None,
                                                                      -1, eventTime, true);
                        else
                            payload = new InternalPointDeisolateEvent(deviceType, internalIsolateEvent, status, deviceId, eventTime);
                    }
                    else
                    {
                        if (area.HasValue)
                            payload = new InternalPointIsolateEvent(deviceType, internalIsolateEvent, status, deviceId, area.Value, 0, 0, SystemStates.None, -1, eventTime, true);
                        else
                            payload = new InternalPointIsolateEvent(deviceType, internalIsolateEvent, status, deviceId, eventTime);
                    }
                }
                else
                {
                    // The base helper chooses the set or restore payload from the restore flag and
                    // carries the area when present.
                    payload = CreateInternalAlarmEvent(controllerMessage.Restore, area, deviceType, status, deviceId, eventTime);
                }
            }
            else if (cardAccess)
            {
                payload = createCardAccessAlarmEvent(controllerMessage, cardEventType, eventTime);
            }


            // Covers branches that raised no flag and built no payload, and SystemStatus events
            // whose subtype cast failed.
            if (payload == null)
                return null;
            // The RTU number is taken from the controller message. The remaining arguments are the
            // same for every event.
            return new ZendenexMessage(DetermineRtuNumber(controllerMessage), 0, false, false, payload);
        }

        /// <summary>
        /// Forward lookup used by the default status branch of ToOpenSolrovia. Both
        /// supervised-close status types map to Supervised, while the reverse table returns only
        /// SpecialCloseSupervised. Unlisted types give null, which drops the message.
        /// </summary>
        private static ControllerEventType? convertRtuStatusType(RtuStatusType statusType)
        {
            switch (statusType)
            {
                case RtuStatusType.SpecialConnectOk:
                    return ControllerEventType.ConnectionOk;
                case RtuStatusType.SpecialConnectFail:
                    return ControllerEventType.ConnectionFailed;
                case RtuStatusType.SpecialDisconnectOk:
                    return ControllerEventType.ChangeDisconnectOk;
                case RtuStatusType.Note4Restore:
                    return ControllerEventType.SpareNote4;
                case RtuStatusType.LastEntryTakenDuress:
                    return ControllerEventType.OpenDuress;
                case RtuStatusType.SpecialClose:
                    return ControllerEventType.Close;
                case RtuStatusType.SpecialCloseSupervisedLocal:
                case RtuStatusType.SpecialCloseSupervised:
                    return ControllerEventType.Supervised;
                case RtuStatusType.EntryTakenOk:
                    return ControllerEventType.Okay;
                case RtuStatusType.SpecialOpen:
                    return ControllerEventType.Open;
                case RtuStatusType.OpenAuthSequenceOk:
                    return ControllerEventType.AuthValid;
                case RtuStatusType.OpenRejectedDoorInUse:
                    return ControllerEventType.DoorInUse;
                case RtuStatusType.IpAddressChange:
                    return ControllerEventType.IPConfiguration;
                case RtuStatusType.Comms1SlotConfifFileReceived:
                    return ControllerEventType.DiallerExtensionVersion;
                case RtuStatusType.Slot1IoBoardDownload:
                    return ControllerEventType.ExpansionIOVersionOffline;
                case RtuStatusType.LocalCommsViewerDownChange:
                    return ControllerEventType.CommsViewerDownload;
                case RtuStatusType.AnActive:
                    return ControllerEventType.NotStandard;
                case RtuStatusType.TestHostAuthReject:
                    return ControllerEventType.AuthInvalid;
                case RtuStatusType.TestHostAuthBad:
                    return ControllerEventType.AuthTampered;
                case RtuStatusType.ConfigurationStatus:
                    return ControllerEventType.ConfigurationChange;
                case RtuStatusType.ConnectionSlot1Offline:
                    return ControllerEventType.Fw755Slot1SwitchOffline;
                case RtuStatusType.ConnectionSlot2Offline:
                    return ControllerEventType.Fw755Slot2SwitchOffline;
                case RtuStatusType.MobileNotHealthyReset:
                    return ControllerEventType.Slot1NotHealthy;
                case RtuStatusType.MobileSignalStrengthLow:
                    return ControllerEventType.Slot2NotHealthy;
                case RtuStatusType.FirmwareVersionSoftwareUpload:
                    return ControllerEventType.FirmwareUpload;
                case RtuStatusType.LocalCommsViewerUploadChange:
                    return ControllerEventType.CommsViewerUpload;
                case RtuStatusType.LicenceEnter: // Grace Period Events of Boolean type (Indirect licence control)
                case RtuStatusType.LicencePrepareExpire:
                case RtuStatusType.LicenceSetExpired:
                    return ControllerEventType.LicenseGracePeriod;
                case RtuStatusType.NetUploadOnOff:
                    return ControllerEventType.UpdateAlsSoftware;
                case RtuStatusType.IpModuleRestart:
                    return ControllerEventType.IPModuleRestart;
                case RtuStatusType.Slot3IpModuleOffline:
                    return ControllerEventType.IPModuleSlot3Offline;
                case RtuStatusType.Slot4IpModuleOffline:
                    return ControllerEventType.IPModuleSlot4Offline;
                case RtuStatusType.NoConnect:
                    return ControllerEventType.ControllerNoConnect;
                case RtuStatusType.SystemRestart:
                    return ControllerEventType.Reboot;
                case RtuStatusType.AudioListenInDisconnect:
                    return ControllerEventType.ListenInAudioDisconnect;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reverse lookup. Its result decides the payload shape: SystemStatus for the legacy status
        /// and configuration types, DeviceRestart for Reboot, and Na for unlisted types, which then
        /// go out as a status report with that value.
        /// </summary>
        private static RtuStatusType convertRtuStatusType(ControllerEventType eventType)
        {
            switch (eventType)
            {
                case ControllerEventType.LegacyGraphicStatus:
                case ControllerEventType.LegacyCommunicationsStatus:
                    return RtuStatusType.SystemStatus;
                case ControllerEventType.Reboot:
                    return RtuStatusType.DeviceRestart;
                case ControllerEventType.ControllerNoConnect:
                    return RtuStatusType.NoConnect;
                case ControllerEventType.ConnectionOk:
                    return RtuStatusType.SpecialConnectOk;
                case ControllerEventType.ConnectionFailed:
                    return RtuStatusType.SpecialConnectFail;
                case ControllerEventType.ChangeDisconnectOk:
                    return RtuStatusType.SpecialDisconnectOk;
                case ControllerEventType.SpareNote4:
                    return RtuStatusType.Note4Restore;
                case ControllerEventType.OpenDuress:
                    return RtuStatusType.LastEntryTakenDuress;
                case ControllerEventType.Close:
                    return RtuStatusType.SpecialClose;
                case ControllerEventType.Supervised:
                    return RtuStatusType.SpecialCloseSupervised;
                case ControllerEventType.Okay:
                    return RtuStatusType.EntryTakenOk;
                case ControllerEventType.ConfigurationChange:
                    return RtuStatusType.SystemStatus;
                case ControllerEventType.Open:
                    return RtuStatusType.SpecialOpen;
                case ControllerEventType.AuthValid:
                    return RtuStatusType.OpenAuthSequenceOk;
                case ControllerEventType.DoorInUse:
                    return RtuStatusType.OpenRejectedDoorInUse;
                case ControllerEventType.IPConfiguration:
                    return RtuStatusType.IpAddressChange;
                case ControllerEventType.DiallerExtensionVersion:
                    return RtuStatusType.Comms1SlotConfifFileReceived;
                case ControllerEventType.CommsViewerDownload:
                    return RtuStatusType.LocalCommsViewerDownChange;
                case ControllerEventType.NotStandard:
                    return RtuStatusType.AnActive;
                case ControllerEventType.AuthInvalid:
                    return RtuStatusType.TestHostAuthReject;
                case ControllerEventType.AuthTampered:
                    return RtuStatusType.TestHostAuthBad;
                case ControllerEventType.Fw755Slot2SwitchOffline:
                    return RtuStatusType.ConnectionSlot2Offline;
                case ControllerEventType.Slot2NotHealthy:
                    return RtuStatusType.MobileSignalStrengthLow;
                case ControllerEventType.Test:
                    return RtuStatusType.TestInternal;
                case ControllerEventType.FirmwareUpload:
                    return RtuStatusType.FirmwareVersionSoftwareUpload;
                case ControllerEventType.InputNotInAlarm:
                    return RtuStatusType.InputNotInAlarm;
                case ControllerEventType.InputInAlarm:
                    return RtuStatusType.InputInAlarm;
                case ControllerEventType.CommsViewerUpload:
                    return RtuStatusType.LocalCommsViewerUploadChange;
                case ControllerEventType.LicenseGraceEntered: // Grace Period Events of Boolean type (Indirect licence control)
                    return RtuStatusType.LicenceEnter;
                case ControllerEventType.LicenseGraceExpiring:
                    return RtuStatusType.LicencePrepareExpire;
                case ControllerEventType.LicenseGraceExpired:
                    return RtuStatusType.LicenceSetExpired;
                case ControllerEventType.UpdateAlsSoftware:
                    return RtuStatusType.NetUploadOnOff;
                case ControllerEventType.IPModuleRestart:
                    return RtuStatusType.IpModuleRestart;
                case ControllerEventType.Fw755Slot1SwitchOffline:
                    return RtuStatusType.ConnectionSlot1Offline;
                case ControllerEventType.Slot1NotHealthy:
                    return RtuStatusType.MobileNotHealthyReset;
                case ControllerEventType.IPModuleSlot3Offline:
                    return RtuStatusType.Slot3IpModuleOffline;
                case ControllerEventType.IPModuleSlot4Offline:
                    return RtuStatusType.Slot4IpModuleOffline;
                default:
                    return RtuStatusType.Na;
            }
        }

        /// <summary>
        /// Maps the panel's configuration error code onto the event model, with each named value
        /// matched one-to-one. Any other value, including Reserved, becomes GeneralError.
        /// </summary>
        private static ConfigurationErrors convert(ErrorConditions errors)
        {
            switch (errors)
            {
                case ErrorConditions.None:
                    return ConfigurationErrors.None;
                case ErrorConditions.ConfigurationFault:
                    return ConfigurationErrors.ConfigurationFault;
                case ErrorConditions.NoConfigurationBlocks:
                    return ConfigurationErrors.NoConfigurationBlocks;
                case ErrorConditions.MissingConfigurationBlocks:
                    return ConfigurationErrors.MissingConfigurationBlocks;
                case ErrorConditions.SpareConfigurationBlocks:
                    return ConfigurationErrors.SpareConfigurationBlocks;
                case ErrorConditions.MissingOutputConfigurationBlocks:
                    return ConfigurationErrors.MissingOutputConfigurationBlocks;
                case ErrorConditions.OutOfRangeDataConfigurationBlocks:
                    return ConfigurationErrors.OutOfRangeDataConfigurationBlocks;
                case ErrorConditions.CapacityLicenseViolationErrors:
                    return ConfigurationErrors.CapacityLicenseViolation;
                case ErrorConditions.InvalidSchemaVersion:
                    return ConfigurationErrors.InvalidSchemaVersion;
                default:
                    return ConfigurationErrors.GeneralError;
            }
        }

        /// <summary>
        /// Inverse of the overload above. GeneralError and any other value not listed become
        /// Reserved, which maps back to GeneralError.
        /// </summary>
        private static ErrorConditions convert(ConfigurationErrors errors)
        {
            switch (errors)
            {
                case ConfigurationErrors.None:
                    return ErrorConditions.None;
                case ConfigurationErrors.ConfigurationFault:
                    return ErrorConditions.ConfigurationFault;
                case ConfigurationErrors.NoConfigurationBlocks:
                    return ErrorConditions.NoConfigurationBlocks;
                case ConfigurationErrors.MissingConfigurationBlocks:
                    return ErrorConditions.MissingConfigurationBlocks;
                case ConfigurationErrors.SpareConfigurationBlocks:
                    return ErrorConditions.SpareConfigurationBlocks;
                case ConfigurationErrors.MissingOutputConfigurationBlocks:
                    return ErrorConditions.MissingOutputConfigurationBlocks;
                case ConfigurationErrors.OutOfRangeDataConfigurationBlocks:
                    return ErrorConditions.OutOfRangeDataConfigurationBlocks;
                case ConfigurationErrors.CapacityLicenseViolation:
                    return ErrorConditions.CapacityLicenseViolationErrors;
                case ConfigurationErrors.InvalidSchemaVersion:
                    return ErrorConditions.InvalidSchemaVersion;
                default:
                    return ErrorConditions.Reserved;
            }
        }


        /// <summary>
        /// Lookup for the default internal-alarm branch. Many distinct faults, such as fuse,
        /// checksum, watchdog, clock and both tampers, collapse into LocalSystemAlarm and cannot be
        /// told apart afterwards. Unlisted types give null and the message is dropped.
        /// </summary>
        private static ControllerEventType? convertInternalAlarmType(InternalAlarmType eventType)
        {
            switch (eventType)
            {
                case InternalAlarmType.GenServiceRequired:
                    return ControllerEventType.LocalSystemReminded;
                case InternalAlarmType.IoBoardPresence:
                    return ControllerEventType.IoPresence;
                case InternalAlarmType.ModuleStateChange:
                    return ControllerEventType.ModuleStateChange;
                case InternalAlarmType.ErrorPowerFailure:
                    return ControllerEventType.PowerFailure;
                case InternalAlarmType.ErrorBatteryLow:
                    return ControllerEventType.BatteryLow;
                case InternalAlarmType.AnalogInputInAlarm:
                    return ControllerEventType.PhysicalAnalogInputInAlarm;
                case InternalAlarmType.ErrorBatteryFailure:
                    return ControllerEventType.BatteryFault;
                case InternalAlarmType.ErrorSystemNotInitialised:
                    return ControllerEventType.NotInitialised;
                case InternalAlarmType.PointInAlarmState:
                    return ControllerEventType.PointActive;
                case InternalAlarmType.ErrorGenericFault2:
                case InternalAlarmType.ErrorGenericFault3:
                case InternalAlarmType.ErrorGenericFault4:
                case InternalAlarmType.ErrorTamper1:
                case InternalAlarmType.ErrorTamper2:
                case InternalAlarmType.ErrorFuseFailure:
                case InternalAlarmType.ErrorChecksum:
                case InternalAlarmType.ErrorWatchdog:
                case InternalAlarmType.ErrorClock:
                case InternalAlarmType.DownloadToRtu:
                case InternalAlarmType.DownloadFromRtu:
                    return ControllerEventType.LocalSystemAlarm;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Every unlisted event type maps to GenServiceComplete and never to null, so the HasValue
        /// check in ToZendenex never fails.
        /// </summary>
        private static InternalAlarmType? convertInternalAlarmType(ControllerEventType eventType)
        {
            switch (eventType)
            {
                case ControllerEventType.SystemInAlarm:
                    return InternalAlarmType.ErrorGenericFault;
                case ControllerEventType.PhysicalAnalogInputInAlarm:
                    return InternalAlarmType.AnalogInputInAlarm;
                case ControllerEventType.BatteryLow:
                    return InternalAlarmType.ErrorBatteryLow;
                case ControllerEventType.IPStaticAddressFailure:
                    return InternalAlarmType.IpAddressChangeError;
                case ControllerEventType.PowerFailure:
                    return InternalAlarmType.ErrorPowerFailure;
                case ControllerEventType.ModuleStateChange:
                    return InternalAlarmType.ModuleStateChange;
                case ControllerEventType.BatteryFault:
                    return InternalAlarmType.ErrorBatteryFailure;
                case ControllerEventType.IoPresence:
                    return InternalAlarmType.IoBoardPresence;
                case ControllerEventType.NotInitialised:
                    return InternalAlarmType.ErrorSystemNotInitialised;
                case ControllerEventType.PointActive:
                    return InternalAlarmType.PointInAlarmState;
                default:
                    return InternalAlarmType.GenServiceComplete;
            }
        }


        /// <summary>
        /// Covers exactly the six comms event types listed in the corresponding ToZendenex case.
        /// Any other type gives null.
        /// </summary>
        private static CommunicationAlarmType? convertCommsAlarmType(ControllerEventType eventType)
        {
            switch (eventType)
            {
                case ControllerEventType.CommunicationsTampered:
                    return CommunicationAlarmType.SystemTampered;
                case ControllerEventType.CommunicationsFailed:
                    return CommunicationAlarmType.AccountFailure;
                case ControllerEventType.CommunicationsLineFailed:
                    return CommunicationAlarmType.LineFailure;
                case ControllerEventType.CommsDevicePowerFailure:
                    return CommunicationAlarmType.MainsSupplyFailure;
                case ControllerEventType.CommsDeviceBatteryRestore:
                    return CommunicationAlarmType.RestoreBatteryFailure;
                case ControllerEventType.CommsDevicePowerRestore:
                    return CommunicationAlarmType.RestorePowerFailure;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Missing card fields become zero through GetValueOrDefault, and a message that is not a
        /// card event gets an all-zero card.
        /// </summary>
        private static ZendenexEvent createCardAccessAlarmEvent(ControllerEventMessage eventMessage, CardAccessStatusType eventType, DateTime localEventTime)
        {
            SolroviaCardNumber card;
            var cee = eventMessage as ControllerCardEvent;
            if (cee != null)
            {
                card = new SolroviaCardNumber(cee.CardNumber.GetValueOrDefault(), cee.FacilityCode.GetValueOrDefault(), (byte)cee.IssueNumber.GetValueOrDefault());
            }
            else
            {
                card = new SolroviaCardNumber(0, 0, 0);
            }

            // The casts keep only the low byte in an unchecked context, so an area of 300 is sent
            // as 44. A missing area is sent as 0.
            var area = (byte)eventMessage.Area.GetValueOrDefault();
            var controllerOrOutputObjectId = (byte)eventMessage.ObjectId;

            return new CardAccessAlarmEvent(eventType, card, area, controllerOrOutputObjectId, localEventTime);
        }

        /// <summary>
        /// On restore the value-change field becomes PowerActive while the state keeps the reported
        /// state. ToZendenex reads StateValueChange, so a restored event maps back as a plain power
        /// failure.
        /// </summary>
        private static ControllerEventMessage createPowerFailEvent(LogicalAddress eventAddress, LogicalAddress sourceAddress, DateTime utcTime, PowerFailState state, bool restore, byte[] payload)
        {
            // The cause is always NotSet, and the reported state is stored as the event's state.
            return new ControllerPowerFailEvent(eventAddress, sourceAddress, utcTime, 1,
                null, null, CauseType.NotSet, null, state,
                restore ? PowerFailState.PowerActive : state, restore,
                MessageFormat.Solrovia, payload);
        }

        private static ControllerEventMessage createBatteryFailEvent(LogicalAddress eventAddress, LogicalAddress sourceAddress, DateTime utcTime, BatteryFailState state, bool restore, byte[] payload)
        {
            // Same pattern as the power helper, with BatteryActive on restore. ToZendenex's
            // BatteryFailure case lists only BatteryRestored and BatteryLow, so a restored low or
            // failed battery returns as ErrorBatteryFailure with the restore flag set.
            return new ControllerBatteryFailEvent(eventAddress, sourceAddress, utcTime, 1,
                null, null, CauseType.NotSet, null, state,
                restore ? BatteryFailState.BatteryActive : state, restore,
                MessageFormat.Solrovia, payload);
        }
    }
}
