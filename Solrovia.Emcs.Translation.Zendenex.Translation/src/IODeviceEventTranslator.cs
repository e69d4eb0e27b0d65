/*
 * Converts I/O device events between ZENDENEX payloads and OpenSOLROVIA IODeviceEventMessage
 * types, in both directions. ToOpenSolrovia branches on the ZENDENEX function code. It reads
 * internal alarm, point isolate and RTU status report payloads into local variables: event type,
 * device number and id, cause, states and the restore flag. A second switch on the resulting event
 * type then picks which message class to build. ToZendenex works the other way round. It maps the
 * event type onto one of three payload families and wraps that payload in a ZendenexMessage
 * addressed by RTU number. Input that is not supported returns null in both directions.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;

    using Solrovia.Emcs.Configuration;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.Translation.Zendenex.Events;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Translates event based ZENDENEX messages to and from OpenSOLROVIA messages.
    /// </summary>
    internal class IODeviceEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceEventTranslator"/> class.
        /// </summary>
        /// <param name="controllerOffset">
        /// The offset to be applied to controller addresses.
        /// </param>
        /// <param name="systemId">
        /// The ID of the system this translator belongs to
        /// </param>
        /// <param name="timeZoneData">
        /// Timezone data for the site of this EMCS
        /// </param>
        public IODeviceEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Converts a ZENDENEX message to an OpenSOLROVIA message.
        /// </summary>
        /// <param name="message">
        /// The ZENDENEX message to convert
        /// </param>
        /// <param name="sourceAddress">
        /// Source address of the OpenSOLROVIA message
        /// </param>
        /// <param name="sequenceId">
        /// Sequence Id from the source device
        /// </param>
        /// <param name="sequenceIdReset">
        /// True if the sequence Id has been reset by the source device.
        /// </param>
        /// <returns>
        /// The OpenSOLROVIA message.
        /// </returns>
        public override System.Collections.Generic.ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Set only by the InternalAlarmRestore and InternalPointDeisolate codes, which then
            // jump into their non-restore case with goto. It becomes the Restore flag of the built
            // message and selects the restored state for battery and power fail messages.
            bool restore = false;
            // These start at their enum zero values. If the alarm or isolate payload fails its
            // type check, the case still breaks normally, so these defaults reach the message
            // unchanged.
            IODeviceEventType deviceEventType = 0;
            CauseType causeType = 0;
            ushort deviceNumber = 0;
            // Stays -1 for RTU status reports, which carry no device id, and for alarm or isolate
            // payloads that fail their type check.
            int deviceId = -1;

            // Only payloads derived from ZendenexEvent carry the time, date and function code used
            // below; any other payload yields null, not an empty list.
            var eventMessageBase = message.Payload as ZendenexEvent;

            if (eventMessageBase == null)
            {
                return null;
            }

            // The payload's own time and date fields are resolved for the source address. The
            // result is the timestamp of whichever message is built below.
            var localTime = this.GetDeviceEventTimeUtc(sourceAddress, eventMessageBase.Time, eventMessageBase.Date);

            // The event address comes from the whole ZENDENEX message. It is separate from
            // sourceAddress, which is passed through unchanged as the message source.
            LogicalAddress address = this.DetermineEventAddress(message);

            // Non-null only for isolate events, where it records which kind of alarm was isolated
            // or de-isolated.
            IODeviceEventType? eventIsolatedType = null;
            // These three states are read only by the software download, battery fail and power
            // fail branches of the second switch. The cases below overwrite them where the payload
            // says otherwise.
            SoftwareDownloadState softwareDownloadState = SoftwareDownloadState.ValidSoftwareDownloadEnded;
            BatteryFailState batteryFailState = BatteryFailState.BatteryFailure;
            PowerFailState powerFailState = PowerFailState.ACFailure;

            switch (eventMessageBase.FunctionCode)
            {
                // The restore variant shares all parsing with the alarm case. For example,
                // InternalAlarmRestore with AlarmType BatteryFail produces a battery fail message
                // with restore true.
                case ZendenexFunctionCode.InternalAlarmRestore:
                    restore = true;
                    goto case ZendenexFunctionCode.InternalAlarm;

                case ZendenexFunctionCode.InternalAlarm:
                    var internalEvent = message.Payload as InternalAlarmEvent;
                    if (internalEvent != null)
                    {
                        deviceNumber = (ushort)internalEvent.DeviceNumber;
                        deviceId = internalEvent.DeviceId;
                        // Only the seven listed alarm types translate. Any other type, including
                        // PoorBattery, returns null, even though PoorBattery is accepted by the
                        // isolate switch below.
                        switch (internalEvent.AlarmType)
                        {
                            case InternalAlarmType.DeviceTamper:
                                deviceEventType = IODeviceEventType.Tamper;
                                break;
                            case InternalAlarmType.DeviceFire:
                                deviceEventType = IODeviceEventType.Fire;
                                break;
                            case InternalAlarmType.Fire:
                                deviceEventType = IODeviceEventType.KeypadFire;
                                break;
                            case InternalAlarmType.Fire2:
                                deviceEventType = IODeviceEventType.KeypadFire2;
                                break;
                            case InternalAlarmType.PowerFail:
                                powerFailState = PowerFailState.ACFailure;
                                deviceEventType = IODeviceEventType.PowerFail;
                                break;
                            case InternalAlarmType.BatteryFail:
                                batteryFailState = BatteryFailState.BatteryFailure;
                                deviceEventType = IODeviceEventType.BatteryFail;
                                break;
                            // A low-battery test shares the BatteryFail event type and differs
                            // only in the LowBattery state that is passed on to
                            // IODeviceBatteryFailEvent.
                            case InternalAlarmType.TestLowBattery:
                                batteryFailState = BatteryFailState.LowBattery;
                                deviceEventType = IODeviceEventType.BatteryFail;
                                break;
                            default:
                                return null;
                        }
                    }

                    break;
                case ZendenexFunctionCode.InternalPointDeisolate:
                    restore = true;
                    goto case ZendenexFunctionCode.InternalPointIsolate;

                case ZendenexFunctionCode.InternalPointIsolate:
                    var isolateEvent = message.Payload as InternalPointIsolate;
                    if (isolateEvent != null)
                    {
                        deviceNumber = (ushort)isolateEvent.DeviceNumber;
                        deviceId = isolateEvent.DeviceId;
                        // Isolate types not listed here leave causeType at its zero default; the
                        // event is still built.
                        switch (isolateEvent.IsolateType)
                        {
                            case InternalIsolateEventType.AutomaticIsolate:
                                causeType = CauseType.ScheduleAutomatic;
                                break;
                            case InternalIsolateEventType.IsolateAfterManualIsolate:
                                causeType = CauseType.UserIsolate;
                                break;
                            case InternalIsolateEventType.AutomaticReset:
                                causeType = CauseType.AutomaticReset;
                                break;
                            case InternalIsolateEventType.ManualReset:
                                causeType = CauseType.SingleManualReset;
                                break;
                        }
                        // Every isolate payload becomes an Isolate event; what was isolated is
                        // carried separately in eventIsolatedType.
                        deviceEventType = IODeviceEventType.Isolate;
                        // Keypad Fire and Fire2 are not accepted here and return null.
                        // BatteryFail, TestLowBattery and PoorBattery all collapse to BatteryFail,
                        // so ToZendenex cannot recover which of the three was isolated.
                        switch (isolateEvent.AlarmType)
                        {
                            case InternalAlarmType.DeviceTamper:
                                eventIsolatedType = IODeviceEventType.Tamper;
                                break;
                            case InternalAlarmType.DeviceFire:
                                eventIsolatedType = IODeviceEventType.Fire;
                                break;
                            case InternalAlarmType.PowerFail:
                                eventIsolatedType = IODeviceEventType.PowerFail;
                                break;
                            case InternalAlarmType.BatteryFail:
                            case InternalAlarmType.TestLowBattery:
                            case InternalAlarmType.PoorBattery:
                                eventIsolatedType = IODeviceEventType.BatteryFail;
                                break;
                            default:
                                return null;
                        }
                    }

                    break;
                // Status reports have no restore code and no device id, so restore stays false and
                // deviceId stays -1.
                case ZendenexFunctionCode.RtuStatusReport:
                    var statusReportEvent = message.Payload as RtuStatusReportEvent;
                    if (statusReportEvent != null)
                    {
                        deviceNumber = (ushort)statusReportEvent.DeviceNumber;
                        switch (statusReportEvent.StatusType)
                        {
                            case RtuStatusType.DownloadFailRetrySuccess:
                                deviceEventType = IODeviceEventType.SoftwareDownloadRetry;
                                break;
                            case RtuStatusType.ConfigurationInvalid:
                                deviceEventType = IODeviceEventType.Configuration;
                                break;
                            case RtuStatusType.ConfigDownloadCompleted:
                                // A completed configuration download is reported as a software
                                // download that ended normally.
                                deviceEventType = IODeviceEventType.SoftwareDownload;
                                softwareDownloadState = SoftwareDownloadState.ValidSoftwareDownloadEnded;
                                break;
                            case RtuStatusType.ConfigDownloadCompletedWithoutData:
                            case RtuStatusType.ConfigDownloadCompletedWithoutClocks:
                            case RtuStatusType.ConfigDownloadCompletedWithoutApplication:
                                deviceEventType = IODeviceEventType.SoftwareDownload;
                                // Maps the three partial-completion statuses to a download state.
                                // ToZendenex calls ConvertDownloadType with a
                                // SoftwareDownloadState to go back the other way.
                                softwareDownloadState = ConvertDownloadType(statusReportEvent.StatusType);
                                break;
                            case RtuStatusType.APUPFailed:
                                deviceEventType = IODeviceEventType.ControllerReset;
                                break;
                            default:
                                return null;
                        }
                    }
                    else
                    {
                        // Unlike the alarm and isolate cases, a status report payload of the wrong
                        // type returns null instead of falling through with defaults.
                        return null;
                    }

                    break;
                default:
                    return null;
            }

            IODeviceEventMessage openSolroviaMessage;

            // Four event types get a specialised message class carrying extra state. Every other
            // value, including an untouched zero default, goes to the generic
            // IODeviceEventMessage.
            switch (deviceEventType)
            {
                case IODeviceEventType.Isolate:
                    // DeviceId is set through an object initializer rather than the constructor.
                    // The battery and power fail messages below are built without it.
                    openSolroviaMessage = new IODeviceIsolateEvent(address, sourceAddress, localTime, deviceNumber, null, null, causeType, null, eventIsolatedType, restore, MessageFormat.ControllerPrivateStandard, message.GetBytes())
                    {
                        DeviceId = deviceId
                    };
                    break;
                case IODeviceEventType.SoftwareDownload:
                    openSolroviaMessage = new IODeviceSoftwareDownloadEvent(address, sourceAddress, localTime, deviceNumber, null, null, causeType, null, softwareDownloadState, MessageFormat.ControllerPrivateStandard, message.GetBytes())
                    {
                        DeviceId = deviceId
                    };
                    break;
                case IODeviceEventType.BatteryFail:
                    // Cause is fixed at Unknown. The second state argument becomes
                    // SystemCheckBatteryOK when restore is set and otherwise repeats the parsed
                    // state. For example, a BatteryFail restore passes BatteryFailure and then
                    // SystemCheckBatteryOK.
                    openSolroviaMessage = new IODeviceBatteryFailEvent(address, sourceAddress, localTime, (int)deviceNumber, null, null, CauseType.Unknown, null, batteryFailState, restore ? BatteryFailState.SystemCheckBatteryOK : batteryFailState, restore, MessageFormat.ControllerPrivateStandard, message.GetBytes());
                    break;
                case IODeviceEventType.PowerFail:
                    // Follows the same pattern as battery fail: on restore the second state
                    // becomes PowerOn; otherwise both states are ACFailure.
                    openSolroviaMessage = new IODevicePowerFailEvent(address, sourceAddress, localTime, (int)deviceNumber, null, null, CauseType.Unknown, null, powerFailState, restore ? PowerFailState.PowerOn : powerFailState, restore, MessageFormat.ControllerPrivateStandard, message.GetBytes());
                    break;
                default:
                    // Reached by Tamper, Fire, KeypadFire, KeypadFire2, Configuration,
                    // SoftwareDownloadRetry and ControllerReset.
                    openSolroviaMessage = new IODeviceEventMessage(address, sourceAddress, localTime, deviceNumber, null, null, causeType, null, deviceEventType, restore, MessageFormat.ControllerPrivateStandard, message.GetBytes())
                    {
                        DeviceId = deviceId
                    };
                    break;
            }

            // A successful translation always yields exactly one message.
            return new List<Message> { openSolroviaMessage };
        }

        /// <summary>
        /// Converts an OpenSOLROVIA message to a ZENDENEX one.
        /// </summary>
        /// <param name="message">
        /// The OpenSOLROVIA message to convert
        /// </param>
        /// <returns>
        /// The ZENDENEX message.
        /// </returns>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // The defaults stay in place when no case overwrites them. For example, an Isolate
            // event whose EventIsolated is BatteryFail goes out with alarm type AnalogTest.
            InternalAlarmType alarmTypePc1000 = InternalAlarmType.AnalogTest;
            // Stays ConfigurationInvalid when a SoftwareDownload event is not an
            // IODeviceSoftwareDownloadEvent.
            RtuStatusType statusReportType = RtuStatusType.ConfigurationInvalid;

            var eventMessage = message as IODeviceEventMessage;

            // Any message that is not an IODeviceEventMessage cannot be translated here and yields
            // null.
            if (eventMessage == null)
            {
                return null;
            }

            DateTime deviceTime;

            // Only Pc1000 event addresses have the UTC timestamp converted to device local time;
            // all other node types receive the UTC value unchanged.
            if (eventMessage.EventAddress.Type == NodeType.Pc1000)
            {
                deviceTime = this.GetDeviceLocalTime(eventMessage.EventAddress, message.UtcTimestamp);
            }
            else
            {
                deviceTime = message.UtcTimestamp;
            }

            // The event's object id is the device number in the internal alarm and isolate
            // payloads; the status report payload ignores it.
            int deviceNumber = (int)eventMessage.ObjectId;
            bool restore = eventMessage.Restore;

            // The switch below sets at most one of these flags. Event types it does not list, such
            // as PowerFail, BatteryFail, SoftwareDownloadRetry and ControllerReset, return null
            // and do not translate back.
            bool useInternalAlarm = false;
            bool isPointIsolate = false;
            bool isRtuStatusReport = false;

            switch (eventMessage.EventType)
            {
                case IODeviceEventType.Tamper:
                    alarmTypePc1000 = InternalAlarmType.DeviceTamper;
                    useInternalAlarm = true;
                    break;
                case IODeviceEventType.Fire:
                    alarmTypePc1000 = InternalAlarmType.DeviceFire;
                    useInternalAlarm = true;
                    break;
                case IODeviceEventType.Isolate:
                    var isolateEvent = message as IODeviceIsolateEvent;
                    if (isolateEvent != null)
                    {
                        // A null EventIsolated leaves the alarm type at AnalogTest.
                        if (isolateEvent.EventIsolated.HasValue)
                        {
                            switch (isolateEvent.EventIsolated.Value)
                            {
                                case IODeviceEventType.Tamper:
                                    alarmTypePc1000 = InternalAlarmType.DeviceTamper;
                                    break;
                                case IODeviceEventType.Fire:
                                    alarmTypePc1000 = InternalAlarmType.DeviceFire;
                                    break;
                            }
                        }
                    }
                    // Set even when the cast above fails, so a plain Isolate event still produces
                    // an isolate payload with the default alarm type.
                    isPointIsolate = true;
                    break;
                case IODeviceEventType.KeypadFire:
                    alarmTypePc1000 = InternalAlarmType.Fire;
                    useInternalAlarm = true;
                    break;
                case IODeviceEventType.KeypadFire2:
                    alarmTypePc1000 = InternalAlarmType.Fire2;
                    useInternalAlarm = true;
                    break;
                case IODeviceEventType.Configuration:
                    statusReportType = RtuStatusType.ConfigurationInvalid;
                    isRtuStatusReport = true;
                    break;
                case IODeviceEventType.SoftwareDownload:
                    var downloadEvent = message as IODeviceSoftwareDownloadEvent;
                    if (downloadEvent != null)
                    {
                        // Reverses the inbound mapping from status type to download state.
                        statusReportType = ConvertDownloadType(downloadEvent.StateValue);
                    }

                    isRtuStatusReport = true;
                    break;
                default:
                    return null;
            }

            IZendenexPayload payload = null;

            if (useInternalAlarm)
            {
                // Restore is handed to the base helper here, whereas the isolate branch below
                // chooses between separate isolate and de-isolate payload types itself.
                payload = CreateInternalAlarmEvent(restore, eventMessage.Area, SolroviaDeviceType.RemoteTerminalUnit, alarmTypePc1000, deviceNumber, eventMessage.DeviceId, deviceTime);
            }
            else if (isPointIsolate)
            {
                // The OpenSOLROVIA cause is mapped back to an isolate cause, reversing the inbound
                // switch on IsolateType.
                var cause = ConvertIsolateCause(eventMessage.Cause);
                if (restore)
                {
                    // Without an area, the short constructor is used. With an area, the long form
                    // also passes the area, two zeros, Unarmed, the device id and true.
                    if (!eventMessage.Area.HasValue)
                    {
                        payload = new InternalPointDeisolateEvent(SolroviaDeviceType.RemoteTerminalUnit, cause, alarmTypePc1000, deviceNumber, deviceTime);
                    }
                    else
                    {
                        payload = new InternalPointDeisolateEvent(SolroviaDeviceType.RemoteTerminalUnit, cause, alarmTypePc1000, deviceNumber, eventMessage.Area.Value, 0, 0, SystemStates.Unarmed, eventMessage.DeviceId, deviceTime, true);
                    }
                }
                else
                {
                    // Uses the same area split as the de-isolate branch, but builds the isolate
                    // payload type.
                    if (!eventMessage.Area.HasValue)
                    {
                        payload = new InternalPointIsolateEvent(SolroviaDeviceType.RemoteTerminalUnit, cause, alarmTypePc1000, deviceNumber, deviceTime);
                    }
                    else
                    {
                        payload = new InternalPointIsolateEvent(SolroviaDeviceType.RemoteTerminalUnit, cause, alarmTypePc1000, deviceNumber, eventMessage.Area.Value, 0, 0, SystemStates.Unarmed, eventMessage.DeviceId, deviceTime, true);
                    }
                }
            }
            else if (isRtuStatusReport)
            {
                // The status report does not carry the device number or the restore flag, and is
                // built with a fixed argument of 1.
                payload = new RtuStatusReportEvent(SolroviaDeviceType.RemoteTerminalUnit, statusReportType, 1, deviceTime);
            }

            // Guards against every branch above leaving payload unset.
            if (payload == null)
            {
                return null;
            }

            // The message is addressed by RTU number with port 0, and both boolean flags are
            // false.
            return new ZendenexMessage(this.DetermineRtuNumber(eventMessage), 0, false, false, payload);
        }
    }
}
