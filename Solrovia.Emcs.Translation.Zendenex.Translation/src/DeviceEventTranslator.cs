/*
 * Translates device events between the Zendenex panel protocol and OpenSolrovia messages, in both
 * directions. ToOpenSolrovia reads the event payload of an incoming ZendenexMessage and picks an
 * event type, a restore flag and per-kind state from the function code and the alarm or status
 * code, then wraps them in one DeviceEventMessage subtype. ToZendenex starts from such a message
 * and builds a panel report event inside a new ZendenexMessage. Several panel codes collapse into
 * one event type, so the detail that tells them apart is kept in the HardwareType, the restore
 * flag or the state change, and ToZendenex reads it back to choose the code. Both methods return
 * null for input they do not translate, and each static private helper serves one direction only.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;

    using Solrovia.Core.Contracts;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    using InternalAlarmType = Solrovia.Emcs.Translation.Zendenex.CommonUse.InternalAlarmType;

    /// <summary>
    /// Holds no state of its own. The constructor passes the controller offset, system id and site
    /// time zones to EventTranslatorBase, and both translation methods call that base class's time,
    /// address and RTU-number helpers.
    /// </summary>
    internal class DeviceEventTranslator : EventTranslatorBase
    {
        /// <inheritdoc />
        public DeviceEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <inheritdoc />
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Defaults for the values the function-code branches fill in. The zero casts give each
            // enum its zero value, and a branch that does not set a value leaves that value in
            // place.
            bool restore = false;
            DeviceEventType eventType = 0;
            CauseType causeType = 0;
            int deviceNumber = 0;
            HardwareType hardwareType = 0;

            // Any payload that is not an ZendenexEvent yields null, meaning the message is not a
            // device event.
            var content = message.Payload as ZendenexEvent;
            if (content == null)
            {
                return null;
            }

            // Computed before the function code is checked. The time comes from the payload's Time
            // and Date fields and the address is derived from the whole message, both through the
            // base class.
            DateTime eventTime = GetDeviceEventTimeUtc(sourceAddress, content.Time, content.Date);
            LogicalAddress eventAddress = DetermineEventAddress(message);

            // Per-kind state. The isolate value matters only for DeviceForce, the battery and
            // power states only for their fail events, and the signal state only for
            // DeviceSignalFail. The signal state starts at Failed, while the other two start at
            // Normal.
            EventSourceLatchOrIsolateType? isolate = null;
            BatteryFailState batFailState = BatteryFailState.Normal;
            PowerFailState powFailState = PowerFailState.Normal;
            SignalFailState sigFailState = SignalFailState.Failed;

            // Three function-code families are translated: internal alarm, internal point isolate
            // and RTU status report, the first two together with their restore codes. Any other
            // function code returns null.
            switch (content.FunctionCode)
            {
                case ZendenexFunctionCode.InternalAlarmRestore:
                case ZendenexFunctionCode.InternalAlarm:
                    {
                        // The restore flag comes from the function code alone, not from the alarm
                        // type. Later it picks the Unknown or None state change and is passed to
                        // the outgoing message.
                        restore = content.FunctionCode == ZendenexFunctionCode.InternalAlarmRestore;
                        var details = content as InternalAlarmEvent;
                        if (details != null)
                        {
                            // A positive DeviceId takes precedence over DeviceNumber. For example,
                            // DeviceId 0 with DeviceNumber 12 gives device 12, while DeviceId 5
                            // with DeviceNumber 12 gives device 5.
                            deviceNumber = details.DeviceId > 0 ? details.DeviceId : details.DeviceNumber;
                            hardwareType = convertDeviceType(details.DeviceType);

                            // Each alarm type selects the event type. The power, battery and
                            // signal codes also set the state that the matching fail event
                            // carries, so codes that share an event type differ only in that
                            // state.
                            switch (details.AlarmType)
                            {
                                case InternalAlarmType.AlarmCleared:
                                    eventType = DeviceEventType.DeviceRestore;
                                    break;
                                case InternalAlarmType.InAlarm:
                                    eventType = DeviceEventType.DeviceAlarm;
                                    break;
                                case InternalAlarmType.AlarmReminder:
                                    eventType = DeviceEventType.DeviceAlarmReminder;
                                    break;
                                // PowerFail, PowerRestored and Power all become DevicePowerFail,
                                // with states PowerFailed, Restored and Normal. ToZendenex turns a
                                // PowerFailed or Restored change back into the same code and any
                                // other change into Power.
                                case InternalAlarmType.PowerFail:
                                    powFailState = PowerFailState.PowerFailed;
                                    eventType = DeviceEventType.DevicePowerFail;
                                    break;
                                case InternalAlarmType.PowerRestored:
                                    powFailState = PowerFailState.Restored;
                                    eventType = DeviceEventType.DevicePowerFail;
                                    break;
                                case InternalAlarmType.Power:
                                    powFailState = PowerFailState.Normal;
                                    eventType = DeviceEventType.DevicePowerFail;
                                    break;
                                case InternalAlarmType.BatteryFailed:
                                    batFailState = BatteryFailState.BatteryFailed;
                                    eventType = DeviceEventType.DeviceBatteryFail;
                                    break;
                                case InternalAlarmType.BatteryRestored:
                                    batFailState = BatteryFailState.Restored;
                                    eventType = DeviceEventType.DeviceBatteryFail;
                                    break;
                                case InternalAlarmType.BatteryNormal:
                                    batFailState = BatteryFailState.Normal;
                                    eventType = DeviceEventType.DeviceBatteryFail;
                                    break;
                                // BatteryLowAlarm carries the same Normal state as BatteryNormal,
                                // so the two cannot be told apart once translated, and ToZendenex
                                // sends BatteryLowAlarm for both.
                                case InternalAlarmType.BatteryLowAlarm:
                                    batFailState = BatteryFailState.Normal;
                                    eventType = DeviceEventType.DeviceBatteryFail;
                                    break;
                                case InternalAlarmType.RtcAlarm:
                                    eventType = DeviceEventType.DeviceClockAlarm;
                                    break;
                                // SignalFailed sets the hardware type to StaticIcPump, replacing
                                // whatever the payload's device type gave.
                                case InternalAlarmType.SignalFailed:
                                    sigFailState = SignalFailState.Failed;
                                    eventType = DeviceEventType.DeviceSignalFail;
                                    hardwareType = HardwareType.StaticIcPump;
                                    break;
                                case InternalAlarmType.InValidConfig:
                                case InternalAlarmType.InvalidConfiguration:
                                    // Both invalid-configuration codes become a signal-fail event
                                    // with Restored state; the hardware type keeps which code
                                    // arrived, and ToZendenex reads it back to choose the code.
                                    sigFailState = SignalFailState.Restored;
                                    eventType = DeviceEventType.DeviceSignalFail;
                                    hardwareType = details.AlarmType == InternalAlarmType.InValidConfig ? HardwareType.StaticIcPump : HardwareType.DynamicIcPump;
                                    break;
                                case InternalAlarmType.SpecifiedOrOverrideValue:
                                    // SpecifiedOrOverrideValue and EqpIsolated carry no extra
                                    // state and end up as plain device event messages.
                                    eventType = DeviceEventType.DeviceSpecifiedOrOverrideValueApplied;
                                    break;
                                case InternalAlarmType.EqpIsolated:
                                    eventType = DeviceEventType.DeviceIsolateOrQualifyAlarm;
                                    break;
                                // Any other alarm type returns null, so no message is produced for
                                // it.
                                default:
                                    return null;
                            }
                        }

                        break;
                    }

                // Point isolate events become a DeviceForce event. The isolate value records the
                // alarm type, and the cause records whether the point was isolated.
                case ZendenexFunctionCode.InternalPointIsolateRestore:
                case ZendenexFunctionCode.InternalPointIsolate:
                    {
                        restore = content.FunctionCode == ZendenexFunctionCode.InternalPointIsolateRestore;
                        var point = content as InternalPointIsolate;
                        if (point != null)
                        {
                            deviceNumber = point.DeviceNumber;
                            // Only the Isolated kind sets a cause (ControlRoom); any other kind
                            // keeps the zero cause.
                            switch (point.IsolateType)
                            {
                                case InternalIsolateEventType.Isolated:
                                    causeType = CauseType.ControlRoom;
                                    break;
                            }

                            eventType = DeviceEventType.DeviceForce;
                            hardwareType = convertDeviceType(point.DeviceType);
                            // InAlarm, AlarmReminder and the two invalid-configuration codes map
                            // to Alarm, Normal and Test, and getIsolateType maps the same values
                            // back. Any other alarm type returns null.
                            switch (point.AlarmType)
                            {
                                case InternalAlarmType.InAlarm:
                                    isolate = EventSourceLatchOrIsolateType.Alarm;
                                    break;
                                case InternalAlarmType.AlarmReminder:
                                    isolate = EventSourceLatchOrIsolateType.Normal;
                                    break;
                                case InternalAlarmType.InValidConfig:
                                case InternalAlarmType.InvalidConfiguration:
                                    isolate = EventSourceLatchOrIsolateType.Test;
                                    // As in the internal-alarm branch, the hardware type records
                                    // which invalid-configuration code arrived, replacing the
                                    // value converted from the payload's device type.
                                    hardwareType = point.AlarmType == InternalAlarmType.InValidConfig ? HardwareType.StaticIcPump : HardwareType.DynamicIcPump;
                                    break;
                                default:
                                    return null;
                            }
                        }

                        break;
                    }

                case ZendenexFunctionCode.RtuStatusReport:
                    {
                        // Re-reads the payload as the status-report subtype. A payload that has
                        // this function code but a different type returns null.
                        var statusReport = message.Payload as RtuStatusReportEvent;
                        if (statusReport == null)
                        {
                            return null;
                        }

                        // The device number and hardware type come straight from the report.
                        deviceNumber = statusReport.DeviceNumber;
                        hardwareType = convertDeviceType(statusReport.DeviceType);
                        // Only three status types are translated; any other status type returns
                        // null.
                        switch (statusReport.StatusType)
                        {
                            case RtuStatusType.CalibrationDone:
                                // A calibration-done report maps to DeviceUnconfiguredClearRtu,
                                // and ToZendenex maps that event type back to CalibrationDone.
                                eventType = DeviceEventType.DeviceUnconfiguredClearRtu;
                                break;
                            case RtuStatusType.LowProtocolMessageReminder:
                                eventType = DeviceEventType.DeviceLowProtocolMessageReminder;
                                break;
                            // RtuUp becomes DeviceCommunicationRestore, which convertRtuStatusType
                            // maps back to RtuUp.
                            case RtuStatusType.RtuUp:
                                eventType = DeviceEventType.DeviceCommunicationRestore;
                                break;
                            default:
                                return null;
                        }

                        break;
                    }

                default:
                    return null;
            }

            DeviceEventMessage messageOut;
            // The event type picks the message class. DeviceForce and the battery, power and
            // signal fail events get subtypes that carry their extra state, and every other type
            // uses the plain DeviceEventMessage. Each message is built with the Zendenex format
            // and the incoming message's bytes.
            switch (eventType)
            {
                case DeviceEventType.DeviceForce:
                    // The cause type reaches only this isolate message and the plain message
                    // below; the fail-event subtypes are built with a zero cause.
                    messageOut = new DeviceEventIsolateMessage(eventAddress, sourceAddress, eventTime, deviceNumber, null, null, causeType, null, isolate, restore, MessageFormat.Zendenex, message.GetBytes());
                    break;
                case DeviceEventType.DeviceBatteryFail:
                    // The first state is the current one; the second is the state change, which is
                    // Unknown on a restore. ToZendenex reads the change, so a restore comes back as
                    // BatteryLowAlarm.
                    messageOut = new DeviceBatteryFailEvent(eventAddress, sourceAddress, eventTime, deviceNumber, null, null, 0, null, batFailState, restore ? BatteryFailState.Unknown : batFailState, restore, MessageFormat.Zendenex, message.GetBytes());
                    break;
                case DeviceEventType.DevicePowerFail:
                    messageOut = new DevicePowerFailEvent(eventAddress, sourceAddress, eventTime, deviceNumber, null, null, 0, null, powFailState, restore ? PowerFailState.Unknown : powFailState, restore, MessageFormat.Zendenex, message.GetBytes());
                    break;
                case DeviceEventType.DeviceSignalFail:
                    // On a restore the signal state change becomes None, so ToZendenex emits an
                    // invalid-configuration code instead of SignalFailed.
                    messageOut = new DeviceSignalFailEvent(eventAddress, sourceAddress, eventTime, deviceNumber, null, null, 0, null, sigFailState, restore ? SignalFailState.None : sigFailState, restore, MessageFormat.Zendenex, message.GetBytes());
                    break;
                default:
                    // Every other event type uses the plain message, including alarms, reminders,
                    // status reports and the state-free alarm codes.
                    messageOut = new DeviceEventMessage(eventAddress, sourceAddress, eventTime, deviceNumber, null, null, causeType, null, eventType, restore, MessageFormat.Zendenex, message.GetBytes());
                    break;
            }

            // Set on whichever message was built. ToZendenex relies on it to pick device types and
            // invalid-configuration codes.
            messageOut.HardwareType = hardwareType;
            // A translated event always yields a one-element list.
            return new List<Message>
                       {
                           messageOut
                       };
        }

        /// <inheritdoc />
        public override ZendenexMessage ToZendenex(Message message)
        {
            // Only DeviceEventMessage and its subtypes are translated; anything else returns null.
            var evtMessage = message as DeviceEventMessage;
            if (evtMessage == null)
            {
                return null;
            }

            // Events whose address is a UnivarRtu node are sent in that device's local time; any
            // other address sends the UTC timestamp unchanged.
            DateTime eventTime = evtMessage.EventAddress.Type == NodeType.UnivarRtu ? GetDeviceLocalTime(evtMessage.EventAddress, message.UtcTimestamp) : message.UtcTimestamp;

            // Each event-type case sets at most one of the four family flags (RTU status,
            // communications alarm, internal alarm, log-on), and the chain after the switch builds
            // the report from that flag. DeviceForce also sets the isolate flag, and the
            // controller reminder case builds its report directly.
            ZendenexEvent reportMessage = null;
            bool hasCommAlarm = false;
            bool hasInternalAlarm = false;
            bool hasRtuStatus = false;
            bool hasLogonMode = false;
            bool hasIsolate = false;
            // A message with no known hardware type is reported as the checkpoint controller. Some
            // cases below override this device type.
            SolroviaDeviceType deviceType = evtMessage.HardwareType == HardwareType.UnknownType ? SolroviaDeviceType.CheckpointController : HardwareTypeConverter.ConvertToSolroviaDeviceType(evtMessage.HardwareType);
            // The object id becomes the device number through a plain cast to int.
            int deviceNumber = (int)evtMessage.ObjectId;
            int? area = evtMessage.Area;
            CommunicationAlarmType ccAlarmValue = 0;
            // These defaults are what a case sends when its subtype cast fails or its state change
            // has no specific mapping.
            InternalAlarmType internalAlarmValue = InternalAlarmType.InAlarm;
            RtuStatusType rtuStatusValue = RtuStatusType.RtuRestart;
            SolroviaNetworkType networkType = SolroviaNetworkType.NoNetworkMode;
            LogOnModeType logOnMode = 0;

            switch (evtMessage.EventType)
            {
                // Reminders split three ways. A controller-class device with Reminder set builds
                // an alarm-reminder report at once and skips the flag chain. A controller-class
                // device without it becomes a network-failure communications alarm, and any other
                // device becomes an internal AlarmReminder.
                case DeviceEventType.DeviceAlarmReminder:
                    if (isController(evtMessage.HardwareType))
                    {
                        if (evtMessage.Reminder)
                        {
                            // Sent with the checkpoint controller type and a fixed zero, whatever
                            // the message's own device type and number.
                            reportMessage = new RtuAlarmReminderReportEvent(SolroviaDeviceType.CheckpointController, InternalAlarmType.AlarmReminder, 0, eventTime);
                        }
                        else
                        {
                            ccAlarmValue = CommunicationAlarmType.InAlarm;
                            hasCommAlarm = true;
                            networkType = SolroviaNetworkType.NetworkFailure;
                        }
                    }
                    else
                    {
                        internalAlarmValue = InternalAlarmType.AlarmReminder;
                        hasInternalAlarm = true;
                    }

                    break;
                // Each of these event types has an entry in convertInternalAlarmType, which
                // supplies the code sent in an internal alarm report.
                case DeviceEventType.DeviceAlarm:
                case DeviceEventType.DeviceBatteryLowAlarmOrNearlyFlat:
                case DeviceEventType.DeviceRestore:
                case DeviceEventType.DeviceTest:
                case DeviceEventType.DeviceLowFuel:
                case DeviceEventType.DeviceStatus:
                case DeviceEventType.DeviceAlarmCorrection:
                case DeviceEventType.DevicePowerFailed:
                case DeviceEventType.DevicePowerRestored:
                case DeviceEventType.DeviceBatteryRestored:
                case DeviceEventType.DeviceUnsuccessfulReprogram:
                case DeviceEventType.DeviceSpecifiedOrOverrideValueApplied:
                case DeviceEventType.DeviceBatteryNormal:
                case DeviceEventType.DeviceClockAlarm:
                case DeviceEventType.DeviceIsolateOrQualifyAlarm:
                    InternalAlarmType? internalAlarmType = convertInternalAlarmType(evtMessage.EventType);
                    if (internalAlarmType == null)
                    {
                        return null;
                    }

                    internalAlarmValue = internalAlarmType.Value;
                    hasInternalAlarm = true;
                    // Correction and isolate-or-qualify alarms are always reported against an I/O
                    // module, whatever the hardware type.
                    switch (evtMessage.EventType)
                    {
                        case DeviceEventType.DeviceAlarmCorrection:
                        case DeviceEventType.DeviceIsolateOrQualifyAlarm:
                            deviceType = SolroviaDeviceType.IoModule;
                            break;
                    }

                    break;
                // An isolate is sent as an internal isolate report. Its alarm code comes from the
                // isolate value, read back by getIsolateType.
                case DeviceEventType.DeviceForce:
                    internalAlarmValue = getIsolateType(evtMessage, evtMessage.HardwareType);
                    hasInternalAlarm = true;
                    hasIsolate = true;
                    break;
                // These event types go through convertRtuStatusType. DeviceRestart and
                // DeviceConfigurationChange get dedicated reports after the switch, and the rest
                // get a plain status report.
                case DeviceEventType.DeviceRestart:
                case DeviceEventType.DeviceConfigurationChange:
                case DeviceEventType.DeviceConfigurationInvalid:
                case DeviceEventType.DeviceConfigurationValid:
                case DeviceEventType.DeviceStatusQuo:
                case DeviceEventType.DeviceDownloadFailRestart:
                case DeviceEventType.DeviceUnconfigured:
                case DeviceEventType.DeviceCommunicationRestore:
                case DeviceEventType.DeviceNoDevice:
                    rtuStatusValue = convertRtuStatusType(evtMessage.EventType);
                    hasRtuStatus = true;
                    break;
                // Defaults to the serial failure code. Only a DeviceCommunicationTestFailEvent
                // whose port is not Serial switches to the TCP/IP code; the successful test below
                // follows the same rule.
                case DeviceEventType.DeviceCommunicationTestFail:
                    rtuStatusValue = RtuStatusType.CommunicationFailed;
                    var commTestFail = evtMessage as DeviceCommunicationTestFailEvent;
                    if (commTestFail != null)
                    {
                        if (commTestFail.PortType != PortType.Serial)
                        {
                            rtuStatusValue = RtuStatusType.TcpIpCommunicationFailed;
                        }
                    }

                    hasRtuStatus = true;
                    break;
                case DeviceEventType.DeviceCommunicationTestSuccessful:
                    rtuStatusValue = RtuStatusType.CommunicationOk;
                    var commTestPassed = evtMessage as DeviceCommunicationTestSuccessEvent;
                    if (commTestPassed != null)
                    {
                        if (commTestPassed.PortType != PortType.Serial)
                        {
                            rtuStatusValue = RtuStatusType.TcpIpCommunicationOk;
                        }
                    }

                    hasRtuStatus = true;
                    break;
                // The restore flag chooses between the clear code and the report code.
                case DeviceEventType.DeviceUnconfiguredReportRtu:
                    if (evtMessage.Restore)
                    {
                        rtuStatusValue = RtuStatusType.UnconfigureClear;
                    }
                    else
                    {
                        rtuStatusValue = RtuStatusType.UnconfigurePas;
                    }

                    hasRtuStatus = true;
                    break;
                // Only the non-restore form is sent, as CalibrationDone, which reverses how
                // ToOpenSolrovia turns a CalibrationDone report into this event type. A restore
                // returns null.
                case DeviceEventType.DeviceUnconfiguredClearRtu:
                    if (!evtMessage.Restore)
                    {
                        rtuStatusValue = convertRtuStatusType(evtMessage.EventType);
                        hasRtuStatus = true;
                    }
                    else
                    {
                        return null;
                    }

                    break;
                // Without the download subtype, the status is CalibrationReminder and the device
                // is the checkpoint controller. With it, the base class maps the download state,
                // and a DownloadRestart state also reports against the checkpoint controller.
                case DeviceEventType.DeviceSoftwareDownload:
                    rtuStatusValue = RtuStatusType.CalibrationReminder;
                    var memoryAlarm = evtMessage as DeviceSoftwareDownloadEvent;
                    if (memoryAlarm != null)
                    {
                        rtuStatusValue = ConvertDownloadType(memoryAlarm.StateValue);
                        if (memoryAlarm.StateValue == SoftwareDownloadState.DownloadRestart)
                        {
                            deviceType = SolroviaDeviceType.CheckpointController;
                        }
                    }
                    else
                    {
                        deviceType = SolroviaDeviceType.CheckpointController;
                    }

                    hasRtuStatus = true;
                    break;
                // Restores of this reminder are not sent.
                case DeviceEventType.DeviceLowProtocolMessageReminder:
                    if (evtMessage.Restore)
                    {
                        return null;
                    }

                    rtuStatusValue = convertRtuStatusType(evtMessage.EventType);
                    hasRtuStatus = true;
                    break;
                // Reads the state change, not the current state. For example, an incoming
                // PowerRestored arriving as an alarm restore gets an Unknown change and returns as
                // Power, while a non-restore PowerRestored returns as PowerRestored.
                case DeviceEventType.DevicePowerFail:
                    internalAlarmValue = InternalAlarmType.Power;
                    hasInternalAlarm = true;
                    var powerFailEvt = evtMessage as DevicePowerFailEvent;
                    if (powerFailEvt != null)
                    {
                        switch (powerFailEvt.StateValueChange)
                        {
                            case PowerFailState.PowerFailed:
                                internalAlarmValue = InternalAlarmType.PowerFail;
                                break;
                            case PowerFailState.Restored:
                                internalAlarmValue = InternalAlarmType.PowerRestored;
                                break;
                        }
                    }

                    break;
                // Same pattern as power: BatteryFailed and Restored changes map back directly, and
                // a Normal or Unknown change gives BatteryLowAlarm.
                case DeviceEventType.DeviceBatteryFail:
                    internalAlarmValue = InternalAlarmType.BatteryLowAlarm;
                    hasInternalAlarm = true;
                    var batteryFailEvt = evtMessage as DeviceBatteryFailEvent;
                    if (batteryFailEvt != null)
                    {
                        switch (batteryFailEvt.StateValueChange)
                        {
                            case BatteryFailState.BatteryFailed:
                                internalAlarmValue = InternalAlarmType.BatteryFailed;
                                break;
                            case BatteryFailState.Restored:
                                internalAlarmValue = InternalAlarmType.BatteryRestored;
                                break;
                        }
                    }

                    break;
                // The hardware type chooses the invalid-configuration code, and only a Failed
                // state change replaces it with SignalFailed. For example, a SignalFailed restore
                // arrives with StaticIcPump and a None change, so it returns as InValidConfig.
                case DeviceEventType.DeviceSignalFail:
                    internalAlarmValue = evtMessage.HardwareType == HardwareType.StaticIcPump ? InternalAlarmType.InValidConfig : InternalAlarmType.InvalidConfiguration;
                    hasInternalAlarm = true;
                    var signalFailEvt = evtMessage as DeviceSignalFailEvent;
                    if (signalFailEvt != null)
                    {
                        switch (signalFailEvt.StateValueChange)
                        {
                            case SignalFailState.Failed:
                                internalAlarmValue = InternalAlarmType.SignalFailed;
                                break;
                        }
                    }

                    break;
                // Log-on events go out as a man-number report that carries the log-on mode.
                case DeviceEventType.DeviceLogOnSuccess:
                    logOnMode = LogOnModeType.UserCodeOk;
                    hasLogonMode = true;
                    break;
                case DeviceEventType.DeviceLogOnBadUserCode:
                    logOnMode = LogOnModeType.BadUserCode;
                    hasLogonMode = true;
                    break;
                default:
                    return null;
            }

            if (hasRtuStatus)
            {
                switch (rtuStatusValue)
                {
                    case RtuStatusType.RtuRestart:
                        // A restart is sent as a restart event with the fixed value 1 and without
                        // the device number.
                        reportMessage = new RtuStatusRestartEvent(deviceType, 1, eventTime);
                        break;

                    // A configuration-change report is built only for DeviceConfigurationChange.
                    // Reaching this status from any other event type leaves the report null, and
                    // the method returns null.
                    case RtuStatusType.TripConfigurationMessage:
                        if (evtMessage.EventType == DeviceEventType.DeviceConfigurationChange)
                        {
                            // The identifier of the underlying ConfigurationChangeEvent is parsed
                            // into block type, block id and task id. With no such event, an
                            // Unspecified block type or a negative id, a bare download report is
                            // sent instead.
                            var configEvt = evtMessage.GetUnderlyingMessage() as ConfigurationChangeEvent;
                            if (configEvt != null)
                            {
                                var blockType = ConfigurationChangeReportEvent.GetBlockTypeFromConfigurationBlockName(configEvt.Identifier);
                                var blockId = ConfigurationChangeReportEvent.GetBlockIdFromConfigurationBlockName(configEvt.Identifier);
                                if (blockType == BlockType.Unspecified || blockId < 0)
                                {
                                    reportMessage = new ConfigurationChangeReportEvent(RtuConfigurationChangeType.CDownload, eventTime);
                                }
                                else
                                {
                                    var taskId = ConfigurationChangeReportEvent.GetTaskIdFromConfigurationBlockName(configEvt.Identifier);
                                    // A positive task id is added to the report; a zero or
                                    // negative one uses the overload without it.
                                    if (taskId > 0)
                                    {
                                        reportMessage = new ConfigurationChangeReportEvent(
                                            RtuConfigurationChangeType.CDownload,
                                            ChangeSourceType.Manual,
                                            blockType,
                                            blockId,
                                            ErrorConditions.None,
                                            (uint)taskId,
                                            eventTime);
                                    }
                                    else
                                    {
                                        reportMessage = new ConfigurationChangeReportEvent(
                                            RtuConfigurationChangeType.CDownload,
                                            ChangeSourceType.Manual,
                                            blockType,
                                            blockId,
                                            eventTime);
                                    }
                                }
                            }
                            else
                            {
                                reportMessage = new ConfigurationChangeReportEvent(RtuConfigurationChangeType.CDownload, eventTime);
                            }
                        }

                        break;
                    default:
                        // Every other status code goes out as a plain status report that carries
                        // the device type and number.
                        reportMessage = new RtuStatusReportEvent(deviceType, rtuStatusValue, deviceNumber, eventTime);
                        break;
                }
            }
            else if (hasCommAlarm)
            {
                // Restore chooses the reset event over the set event. Both carry NetworkFailure
                // and InAlarm, the only values the reminder case sets.
                if (evtMessage.Restore)
                {
                    reportMessage = new CommunicationsAlarmResetEvent(networkType, ccAlarmValue, eventTime);
                }
                else
                {
                    reportMessage = new CommunicationsAlarmSetEvent(networkType, ccAlarmValue, eventTime);
                }
            }
            else if (hasInternalAlarm)
            {
                // Both base-class helpers receive the restore flag, area, device type, alarm code,
                // device number and time; the isolate helper also gets the message's cause.
                if (hasIsolate)
                {
                    reportMessage = CreateInternalIsolateEvent(evtMessage.Restore, area, evtMessage.Cause, deviceType, internalAlarmValue, deviceNumber, eventTime);
                }
                else
                {
                    reportMessage = CreateInternalAlarmEvent(evtMessage.Restore, area, deviceType, internalAlarmValue, deviceNumber, eventTime);
                }
            }
            else if (hasLogonMode)
            {
                // Without a DeviceUserEvent, user code 0xFF and password level 0 are sent. With
                // one, its UserId becomes the user code, and its Area, when present, becomes the
                // password level.
                int userCode = 0xFF;
                int passwordLevel = 0;
                if (evtMessage is DeviceUserEvent)
                {
                    var userEvent = (DeviceUserEvent)evtMessage;
                    userCode = userEvent.UserId;
                    if (userEvent.Area.HasValue)
                    {
                        passwordLevel = userEvent.Area.Value;
                    }
                }

                // The first flag is the inverse of Restore; the remaining flags and numbers are
                // fixed.
                reportMessage = new ManNumberReportEvent(!evtMessage.Restore, false, false, false, false, logOnMode, userCode, passwordLevel, 0, 0, eventTime);
            }

            // Any path that built no report returns null instead of an empty panel message.
            if (reportMessage == null)
            {
                return null;
            }

            // The RTU number comes from the base class, and the report is wrapped with fixed
            // values for the message's other fields.
            uint rtuNumber = DetermineRtuNumber(evtMessage);
            return new ZendenexMessage(rtuNumber, 0, false, false, reportMessage);
        }

        /// <summary>
        /// Controller, Satellite, MotorOperator and Contractor count as controller-class hardware;
        /// only ToZendenex's alarm-reminder case asks.
        /// </summary>
        private static bool isController(HardwareType hwType)
        {
            if (hwType == HardwareType.Controller
                || hwType == HardwareType.Satellite
                || hwType == HardwareType.MotorOperator
                || hwType == HardwareType.Contractor)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Event types with no entry map to InternalAlarmType.None rather than to null.
        /// </summary>
        private static InternalAlarmType? convertInternalAlarmType(DeviceEventType eventType)
        {
            switch (eventType)
            {
                case DeviceEventType.DeviceAlarm:
                    return InternalAlarmType.InAlarm;
                // The low-battery-or-nearly-flat event sends BatteryFailed, not BatteryLowAlarm.
                case DeviceEventType.DeviceBatteryLowAlarmOrNearlyFlat:
                    return InternalAlarmType.BatteryFailed;
                case DeviceEventType.DeviceRestore:
                    return InternalAlarmType.AlarmCleared;
                case DeviceEventType.DevicePowerFail:
                    return InternalAlarmType.Power;
                case DeviceEventType.DeviceLowFuel:
                    return InternalAlarmType.LowFuelAlarm;
                case DeviceEventType.DeviceTest:
                    return InternalAlarmType.DeviceTested;
                case DeviceEventType.DeviceSignalFail:
                    return InternalAlarmType.InValidConfig;
                // DeviceStatus and DeviceBatteryNormal both send BatteryNormal.
                case DeviceEventType.DeviceStatus:
                    return InternalAlarmType.BatteryNormal;
                case DeviceEventType.DeviceAlarmCorrection:
                    return InternalAlarmType.CalibrationFailure;
                case DeviceEventType.DeviceSignalFailAlarm:
                    return InternalAlarmType.SignalFailed;
                case DeviceEventType.DeviceBatteryRestored:
                    return InternalAlarmType.BatteryRestored;
                case DeviceEventType.DeviceBatteryFail:
                    return InternalAlarmType.BatteryLowAlarm;
                case DeviceEventType.DevicePowerFailed:
                    return InternalAlarmType.PowerFail;
                case DeviceEventType.DevicePowerRestored:
                    return InternalAlarmType.PowerRestored;
                case DeviceEventType.DeviceUnsuccessfulReprogram:
                    return InternalAlarmType.ModuleRestarted;
                case DeviceEventType.DeviceSpecifiedOrOverrideValueApplied:
                    return InternalAlarmType.SpecifiedOrOverrideValue;
                case DeviceEventType.DeviceBatteryNormal:
                    return InternalAlarmType.BatteryNormal;
                case DeviceEventType.DeviceClockAlarm:
                    return InternalAlarmType.RtcAlarm;
                case DeviceEventType.DeviceIsolateOrQualifyAlarm:
                    return InternalAlarmType.EqpIsolated;
                default:
                    return InternalAlarmType.None;
            }
        }

        /// <summary>
        /// Convert the OpenSolrovia DeviceEventType into a Solrovia RtuStatusType.
        /// </summary>
        /// <param name="eventType">The DeviceEventType.</param>
        /// <returns>The RtuStatusType</returns>
        private static RtuStatusType convertRtuStatusType(DeviceEventType eventType)
        {
            // Event types without a status code fall through to Unknown; the cases grouped with
            // the default only name some of them.
            switch (eventType)
            {
                case DeviceEventType.DeviceRestart:
                    return RtuStatusType.RtuRestart;
                case DeviceEventType.DeviceDownloadFailRestart:
                    return RtuStatusType.CountersReset;
                case DeviceEventType.DeviceConfigurationChange:
                    return RtuStatusType.TripConfigurationMessage;
                case DeviceEventType.DeviceConfigurationInvalid:
                    return RtuStatusType.ConfigurationInvalid;
                // DeviceConfigurationValid shares UnconfigureClear with a restored
                // DeviceUnconfiguredReportRtu.
                case DeviceEventType.DeviceConfigurationValid:
                    return RtuStatusType.UnconfigureClear;
                case DeviceEventType.DeviceStatusQuo:
                    return RtuStatusType.StatusQuo;
                case DeviceEventType.DeviceSoftwareDownload:
                    return RtuStatusType.SoftwareDownload;
                // CalibrationDone reverses the ToOpenSolrovia status-report mapping for this event
                // type.
                case DeviceEventType.DeviceUnconfiguredClearRtu:
                    return RtuStatusType.CalibrationDone;
                case DeviceEventType.DeviceUnconfigured:
                    return RtuStatusType.UnconfigurePas;
                case DeviceEventType.DeviceCommunicationRestore:
                    return RtuStatusType.RtuUp;
                case DeviceEventType.DeviceNoDevice:
                    return RtuStatusType.NoDevice;
                case DeviceEventType.DeviceLowProtocolMessageReminder:
                    return RtuStatusType.LowProtocolMessageReminder;
                case DeviceEventType.DeviceTest:
                case DeviceEventType.DeviceLowFuel:
                case DeviceEventType.DeviceSpecifiedOrOverrideValueApplied:
                case DeviceEventType.DeviceUnconfiguredReportRtu:
                case DeviceEventType.DeviceBatteryNormal:
                case DeviceEventType.DeviceClockAlarm:
                default:
                    return RtuStatusType.Unknown;
            }
        }

        /// <summary>
        /// Convert SolroviaDeviceType to OpenSolrovia device types.
        /// </summary>
        /// <param name="deviceType">The device type.</param>
        /// <returns>The OpenSolrovia DeviceTypes</returns>
        private static HardwareType convertDeviceType(SolroviaDeviceType deviceType)
        {
            // Panel device types not listed come back as UnknownType, which ToZendenex sends as the
            // checkpoint controller.
            switch (deviceType)
            {
                // Six panel device types have a counterpart. ToOpenSolrovia applies this to each
                // payload device type before some alarm codes overwrite the result.
                case SolroviaDeviceType.CheckpointController:
                    return HardwareType.Controller;
                // StaticIcPump is also the value the invalid-configuration paths write to mark
                // InValidConfig.
                case SolroviaDeviceType.StaticHazardAlarm:
                    return HardwareType.StaticIcPump;
                case SolroviaDeviceType.GasAlarm:
                    return HardwareType.GasAlarm;
                case SolroviaDeviceType.ManualAndMonitoringModule:
                    return HardwareType.MmmModule;
                case SolroviaDeviceType.PointsModule:
                    return HardwareType.Pm2000Module;
                case SolroviaDeviceType.Unconfigured:
                    return HardwareType.IoModuleConfigReplacement;
            }

            return HardwareType.UnknownType;
        }

        /// <summary>
        /// Reverses the isolate mapping of ToOpenSolrovia; an unknown, null or non-isolate message
        /// defaults to InAlarm.
        /// </summary>
        private static InternalAlarmType getIsolateType(DeviceEventMessage eventMessage, HardwareType hardwareType)
        {
            // Only a DeviceForce message that is a DeviceEventIsolateMessage with a non-null
            // isolate value reaches the mapping.
            switch (eventMessage.EventType)
            {
                case DeviceEventType.DeviceForce:
                    var isolateMessage = eventMessage as DeviceEventIsolateMessage;
                    if (isolateMessage != null)
                    {
                        if (isolateMessage.EventIsolated != null)
                        {
                            switch (isolateMessage.EventIsolated)
                            {
                                // Alarm, Normal and Test are the values ToOpenSolrovia in this
                                // class writes; the other cases map isolate kinds it does not
                                // write to internal alarm codes.
                                case EventSourceLatchOrIsolateType.Alarm:
                                    return InternalAlarmType.InAlarm;
                                case EventSourceLatchOrIsolateType.Normal:
                                    return InternalAlarmType.AlarmReminder;
                                case EventSourceLatchOrIsolateType.FaultNO:
                                    return InternalAlarmType.Power;
                                case EventSourceLatchOrIsolateType.LowBattery:
                                    return InternalAlarmType.BatteryFailed;
                                case EventSourceLatchOrIsolateType.SprayNO:
                                    return InternalAlarmType.BatteryNormal;
                                case EventSourceLatchOrIsolateType.FaultNC:
                                    return InternalAlarmType.LowFuelAlarm;
                                case EventSourceLatchOrIsolateType.Gas:
                                    return InternalAlarmType.ModuleRestarted;
                                case EventSourceLatchOrIsolateType.Fire:
                                    return InternalAlarmType.AlarmCleared;
                                case EventSourceLatchOrIsolateType.Strobe:
                                    return InternalAlarmType.DeviceTested;
                                case EventSourceLatchOrIsolateType.Test:
                                    // Restores the invalid-configuration code that ToOpenSolrovia
                                    // recorded in the hardware type.
                                    return hardwareType == HardwareType.StaticIcPump ? InternalAlarmType.InValidConfig : InternalAlarmType.InvalidConfiguration;
                            }
                        }
                    }

                    break;
            }

            // Also the result for any isolate value that has no case above.
            return InternalAlarmType.InAlarm;
        }
    }
}
