/*
 * Translates third-party device events between panel messages and central event messages, in both
 * directions. ToOpenSolrovia reads the function code and the payload type and fills an event type,
 * hardware type, device number, area and a few flags. It then builds one of four message classes,
 * chosen by hardware type and event type, and returns it in a one-item list, or null when the
 * message is dropped. ToZendenex goes the other way: the event type picks one of six payload
 * families, hardware-specific cases adjust the panel device type, and the payload is wrapped in a
 * ZendenexMessage. The paired private lookup helpers are partly many-to-one, so a round trip also
 * depends on the Restore flag, the Reminder flag, the hardware type and the stored isolated kind
 * to get back the original code.
 */
using System;
using System.Collections.Generic;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
	/// <summary>
	/// Holds no fields of its own. Both directions and all lookup helpers work only on their
	/// arguments, on local variables and on base class helpers, so this class's own code carries
	/// nothing from one call to the next.
	/// </summary>
	internal class ThirdPartyDeviceEventTranslator : EventTranslatorBase
	{
		/// <summary>
		/// Passes all three values to the base class unchanged and does no other work. This class
		/// keeps no copy of them.
		/// </summary>
		public ThirdPartyDeviceEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData) 
            : base(controllerOffset, systemId, timeZoneData)
		{
		}

		/// <summary>
		/// Translates one panel message into a list holding exactly one central message. It returns
		/// null, not an empty list, when the payload is not an ZendenexEvent or when a function
		/// code, alarm type or mode has no mapping. The traceable flag carries usesLegacyPayload,
		/// which marks the reset, log-off or "normal" variant of each event so ToZendenex can
		/// rebuild the same function code.
		/// </summary>
		public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
		{
		    // The defaults below stand for whatever a branch does not assign. For example, an
		    // ExternalAlarmPoint whose payload is not an ExternalAlarmEvent goes out as
		    // InputFinalAlarm with USER hardware and device 0.
		    bool usesLegacyPayload = false;
		    // Only the isolate branch changes the cause. Every other event passes Unspecified into
		    // whichever of the four message constructors is chosen below.
		    var isolateCause = CauseType.Unspecified;
		    // InputFinalAlarm is also the kind the isolate branch stores for DeviceOpenning and
		    // the type the CheckGuardPoint override forces. It can therefore come out of this
		    // method as a default or as a mapped result.
		    var eventType = ThirdPartyDeviceEventType.InputFinalAlarm;
            // For ManAsignLogOn this holds the area. Every other branch puts the device or point
            // number here. The value is passed to every message constructor below.
            ushort deviceNumberOrArea = 0;
			ThirdPartyDeviceHardwareType hardwareType = ThirdPartyDeviceHardwareType.USER;
			
			var zendenexEvent = message.Payload as ZendenexEvent;
			if (zendenexEvent is null)
				return null;

		    // The event time and address are worked out before the function code is checked, so
		    // they are computed even for messages that end up dropped.
		    var eventTime = GetDeviceEventTimeUtc(sourceAddress, zendenexEvent.Time, zendenexEvent.Date);
		    // DetermineEventAddress is a base helper that receives the whole message, not just the
		    // payload. Its result goes into whichever message shape is built below.
		    var eventAddress = DetermineEventAddress(message);

		    // Created before the switch. A case that returns null leaves it unused, and the
		    // successful path adds exactly one message to it.
		    var returnList = new List<Message>();
		    // Holds two unrelated results: the converted log-on mode in the ManAsignLogOn branch
		    // and the isolated alarm kind in the isolate branch. Only the isolate shape passes it
		    // to a constructor. In the log-on branch it is read only for its null check and then
		    // copied into eventType.
		    ThirdPartyDeviceEventType? eventTypeConverted = null;
            // Set only by ManAsignLogOn and passed only to the area shape. Any other event that
            // ends up in the area shape carries 0.
            int manNo = 0;
            // Set only for an OutputScheduleOff status and read only by the schedule shape.
            int scheduleId = 0;
            // Stays 0 unless a branch reads an area. The positive check after the message is built
            // also keeps a negative area from being copied onto the message.
            int createdArea = 0;
            // True only for an Isolated alarm reminder. It is written onto every message built
            // here, so every other event carries false.
            bool reminder = false;

            // Each case fills the locals above. A null return from inside a case abandons the
            // message before any message object exists.
            switch (message.FunctionCode)
		    {
		        case ZendenexFunctionCode.ExternalAlarmPoint:
		        case ZendenexFunctionCode.ExternalAlarmPointReset:
		            // The set and reset codes share one mapping and differ only in the legacy
		            // flag. ToZendenex picks the set or reset event class from Restore.
		            if (message.FunctionCode == ZendenexFunctionCode.ExternalAlarmPointReset)
		                usesLegacyPayload = true;
		            // For an ExternalAlarmEvent, the narrowed point number, CKT hardware and area
		            // replace the defaults. The legacy flag was already set from the function code
		            // either way.
		            var extAlarmPoint = zendenexEvent as ExternalAlarmEvent;
		            if (extAlarmPoint != null)
		            {
		                // Only two alarm types pass. Example: an ExternalAlarmPointReset carrying
		                // InputFianl becomes InputFireAlarm2 with the flag true. ToZendenex turns
		                // that back into an ExternalAlarmResetEvent with InputFianl.
		                switch (extAlarmPoint.AlarmEventType)
		                {
		                    // Reversed by the InputFireAlarm2 case in ToZendenex, which selects
		                    // the external payload.
		                    case ExternalAlarmType.InputFianl:
		                        eventType = ThirdPartyDeviceEventType.InputFireAlarm2;
		                        break;
		                    // Reversed by the InputTroubleAlarm case in ToZendenex, which also
		                    // selects the external payload.
		                    case ExternalAlarmType.SupervisoryTroubleAlarm:
		                        eventType = ThirdPartyDeviceEventType.InputTroubleAlarm;
		                        break;
		                    // Any other alarm type, None included, drops the message.
		                    default:
		                        return null;
		                }
		                // The point number is narrowed to ushort, so values above 65535 wrap.
		                deviceNumberOrArea = (ushort) extAlarmPoint.PointNumber;
		                // CKT is not USER, so this event is built as the plain device shape, not
		                // as an area event.
		                hardwareType = ThirdPartyDeviceHardwareType.CKT;
		                // This gives an area only when the value is positive; see the check after
		                // the message is built.
		                createdArea = extAlarmPoint.Area;
		            }
		            break;

                // Entry and log-off share this one function code and differ only by IsEntry.
                case ZendenexFunctionCode.ManAsignLogOn:
                    // A payload of another type skips the block and keeps every default. The
                    // message then goes out as an area event of type InputFinalAlarm with man
                    // number 0 and the flag false.
                    var mNoEventMessage = zendenexEvent as ManNumberReportEvent;
                    if (mNoEventMessage != null)
                    {
                        // Here the area, narrowed to ushort, fills the device number slot.
                        // createdArea is not set, so the message's Area keeps its default.
                        deviceNumberOrArea = (ushort)mNoEventMessage.Area;
		                // Keeps the hardware at USER, which sends every log-on report to the area
		                // shape together with its man number.
		                hardwareType = ThirdPartyDeviceHardwareType.USER;
                        // Copied as received and passed only to the area shape below.
                        manNo = mNoEventMessage.ManNumber;
                        // A log-off (not an entry) is marked by the legacy flag. ToZendenex turns
                        // Restore back into isEntry = false.
                        if (!mNoEventMessage.IsEntry)
                            usesLegacyPayload = true;
                        // Calls the LogOnModeType overload, which returns null for unmapped modes.
                        // The other overload, which takes an event type, goes the opposite way and
                        // never returns null.
                        eventTypeConverted = convertManNoLogOnMode(mNoEventMessage.ModeType);
                        if (eventTypeConverted == null)
                            return null;

                        // From here on eventType is one of the 19 access event types. ToZendenex
                        // sends those back as a ManNumberReportEvent.
                        eventType = eventTypeConverted.Value;
                    }
                    break;

                case ZendenexFunctionCode.InternalAlarmRTU:
		            // The payload is cast with "as" and then used without a null check, so a
		            // payload of another type throws NullReferenceException here. The same holds
		            // for the reminder, internal alarm and isolate branches below.
		            var rtuEvent = zendenexEvent as IZendenexStatusReport;

		            // Example of the narrowing: a device number of 70000 becomes 70000 - 65536 =
		            // 4464.
		            deviceNumberOrArea = (ushort) rtuEvent.DeviceNumber ;
		            // AcOk, AcFailed, PointActive, PointNormal, OutputScheduleOff and NormalAlarm
		            // are handled inline, so their event types and flags are set here. Every other
		            // status goes through the RtuStatusType helper in the default case.
		            switch (rtuEvent.StatusType)
		            {
		                // AcOk and AcFailed both map to Restore and differ only in the legacy
		                // flag. ToZendenex chooses AcOk when Restore is set.
		                case RtuStatusType.AcOk:
		                    usesLegacyPayload = true;
		                    eventType = ThirdPartyDeviceEventType.Restore;
		                    break;
		                case RtuStatusType.AcFailed:
		                    eventType = ThirdPartyDeviceEventType.Restore;
		                    break;
		                // PointActive and PointNormal both map to Inactive, with the flag marking
		                // PointActive. ToZendenex maps Restore back to PointActive.
		                case RtuStatusType.PointActive:
		                    usesLegacyPayload = true;
		                    eventType = ThirdPartyDeviceEventType.Inactive;
		                    break;
		                case RtuStatusType.PointNormal:
		                    eventType = ThirdPartyDeviceEventType.Inactive;
		                    break;
		                case RtuStatusType.OutputScheduleOff:
		                    eventType = ThirdPartyDeviceEventType.OutputScheduleOff;
		                    // For a schedule report, the device number field carries the schedule
		                    // id. ToZendenex puts the schedule id back into the device number field
		                    // and puts ObjectId into the area.
		                    scheduleId = rtuEvent.DeviceNumber;

		                    // The area is read only when the report carries extra parameters and
		                    // is the concrete RtuStatusReportEvent type.
		                    if (rtuEvent.HasExtraParameters)
		                    {
		                        // HasExtraParameters alone does not guard the Area read. The
		                        // status report is only known through its interface, so the
		                        // concrete cast must also succeed.
		                        var rtuStatEvent = zendenexEvent as RtuStatusReportEvent;
		                        if (rtuStatEvent != null)
		                        {
		                            createdArea = rtuStatEvent.Area;
		                        }
		                    }
		                    break;
		                // Gives the same event type the helper returns for NormalAlarm and leaves
		                // the legacy flag false.
		                case RtuStatusType.NormalAlarm:
		                    eventType = ThirdPartyDeviceEventType.InputEventDetectedNormal;
		                    break;
		                default:
		                    // Any status without a mapping drops the whole message.
		                    ThirdPartyDeviceEventType? tpdType = convertRtuStatusType(rtuEvent.StatusType);
		                    if (tpdType == null)
		                        return null;

		                    eventType = tpdType.Value;
		                    break;
		            }

		            // The hardware type comes from the report's own device type, after the event
		            // kind has been chosen.
		            hardwareType = convertHardwareType(rtuEvent.DeviceType);
		            // Example: a CKT device gives PNT hardware and the plain device shape.
		            // OutputPoint gives USER, which sends a schedule report to the schedule shape
		            // with its schedule id.
		            break;

                case ZendenexFunctionCode.InternalPointAlarmReminder:
                    // Unlike the other internal branches, this one never reads an area, so the
                    // message keeps its default Area.
                    var reminderEvent = zendenexEvent as RtuAlarmReminderReportEvent;
                    deviceNumberOrArea = (ushort)reminderEvent.DeviceNumber;

                    // Only Isolated reminders are mapped. For any other alarm type the defaults
                    // stay in place (InputFinalAlarm, USER) and an area event is still produced
                    // with reminder false.
                    if (reminderEvent.AlarmType == InternalAlarmType.Isolated)
                    {
                        // PNT sends an Isolated reminder to the plain device shape. ToZendenex
                        // then finds InputDetected with Reminder set.
                        hardwareType = ThirdPartyDeviceHardwareType.PNT;
		                eventType = ThirdPartyDeviceEventType.InputDetected;
                        // Reminder tells ToZendenex to rebuild an RtuAlarmReminderReportEvent for
                        // POINT rather than an ordinary internal alarm.
                        reminder = true;
                    }
                    break;
                // Both codes share this branch. The reset code starts the flag at true before any
                // per-type toggle below.
                case ZendenexFunctionCode.InternalPointAlarm:
		        case ZendenexFunctionCode.InternalPointAlarmReset:
		            if (message.FunctionCode == ZendenexFunctionCode.InternalPointAlarmReset)
		                usesLegacyPayload = true;
		            var intAlarmEvent = zendenexEvent as InternalAlarmEvent;

		            deviceNumberOrArea = (ushort) intAlarmEvent.DeviceNumber;
                    // Read for every alarm type, but copied to the message only when positive.
                    createdArea = intAlarmEvent.Area;
                    // Isolated, ForceTamper, ExternalErrorNormal, Door2NotOpened and PowerFail are
                    // mapped inline, partly by device type. Every other alarm type uses the
                    // InternalAlarmType helper in the default case.
                    switch (intAlarmEvent.AlarmType)
		            {
		                // Example: Isolated on a POINT device becomes InputDetected with PNT
		                // hardware. ToZendenex turns that back into an Isolated internal alarm on
		                // a POINT device.
		                case InternalAlarmType.Isolated:
		                    // An isolated analogue device is reported as InputControlled.
		                    // ToZendenex maps InputControlled on ANALOGUE hardware back to
		                    // Isolated.
		                    if (intAlarmEvent.DeviceType == SolroviaDeviceType.ANALOGUE)
		                        eventType = ThirdPartyDeviceEventType.InputControlled;
		                    else
		                        eventType = ThirdPartyDeviceEventType.InputDetected;
		                    break;

		                case InternalAlarmType.ForceTamper:
		                    // ForceTamper on these listed device types becomes InputControlled.
		                    // Every other device type becomes InputAnalogFault. Both map back to
		                    // ForceTamper.
		                    switch (intAlarmEvent.DeviceType)
		                    {
		                        case SolroviaDeviceType.LocalInput:
		                        case SolroviaDeviceType.LocalOutput:
		                        case SolroviaDeviceType.ElectronicCard:
		                        case SolroviaDeviceType.JKT:
		                        case SolroviaDeviceType.DO:
		                        case SolroviaDeviceType.CKT:
		                        case SolroviaDeviceType.EIN:
		                        case SolroviaDeviceType.EOU:
		                        case SolroviaDeviceType.IPG:
		                            // On the way back, InputControlled keeps ForceTamper except on
		                            // LGR, ANALOGUE and SPE hardware, which ToZendenex gives other
		                            // alarm types. A CKT or ElectronicCard device converts to PNT
		                            // hardware and returns as CKT.
		                            eventType = ThirdPartyDeviceEventType.InputControlled;
		                            break;
		                        default:
		                            // Example: ForceTamper on a POINT device becomes
		                            // InputAnalogFault with PNT hardware. ToZendenex returns it as
		                            // ForceTamper on POINT.
		                            eventType = ThirdPartyDeviceEventType.InputAnalogFault;
		                            break;
		                    }
		                    break;

		                case InternalAlarmType.ExternalErrorNormal:
		                    eventType = ThirdPartyDeviceEventType.SecurityFalse;
                            // This toggles rather than sets the flag. A plain InternalPointAlarm
                            // gives true and an InternalPointAlarmReset gives false, the reverse
                            // of every other alarm type. ToZendenex applies the same toggle for
                            // SecurityFalse, so the round trip comes back to the original function
                            // code.
                            usesLegacyPayload = !usesLegacyPayload;
                            break;

		                // Both branches give InputDuress; the device type only decides whether the
		                // flag is toggled. Example: a plain InternalPointAlarm from a FIN device
		                // leaves this case with the flag true.
		                case InternalAlarmType.Door2NotOpened:
		                    if (intAlarmEvent.DeviceType == SolroviaDeviceType.ACU_TYPE2)
		                    {
		                        // On ACU_TYPE2 the flag stays as the function code set it.
		                        eventType = ThirdPartyDeviceEventType.InputDuress;
		                    }
		                    else
		                    {
		                        eventType = ThirdPartyDeviceEventType.InputDuress;
		                        // The same toggle as for ExternalErrorNormal, applied only when
		                        // the device is FIN or IP. On the way back, ToZendenex toggles
		                        // again for FIN and IP hardware when it maps InputDuress to
		                        // Door2NotOpened.
		                        if (intAlarmEvent.DeviceType == SolroviaDeviceType.FIN || intAlarmEvent.DeviceType == SolroviaDeviceType.IP)
		                            usesLegacyPayload = !usesLegacyPayload;
		                    }
		                    break;
		                case InternalAlarmType.PowerFail:
		                    // PowerFail splits by device type. ToZendenex maps both OutputFail and
		                    // HardwareProblem back to PowerFail, and HardwareProblem forces the
		                    // SPECIAL device type.
		                    if (intAlarmEvent.DeviceType == SolroviaDeviceType.LocalOutput)
		                        eventType = ThirdPartyDeviceEventType.OutputFail;
		                    else
		                        eventType = ThirdPartyDeviceEventType.HardwareProblem;
		                    break;

                        // Examples: Doorguard, Athorisationb and Glassbreak become
                        // InputControlled, and Cktrip becomes InputAnalogHeat.
                        default:
                            // Any other alarm type without a mapping drops the message.
                            ThirdPartyDeviceEventType? intAlarmType = convertInternalAlarmType(intAlarmEvent.AlarmType);
                            if (intAlarmType == null)
                                return null;

                            eventType = intAlarmType.Value;
		                    break;
		            }
		            // Converted after the alarm mapping. A CheckGuardPoint device converts to JKT
		            // hardware, so it gets the plain device shape.
		            hardwareType = convertHardwareType(intAlarmEvent.DeviceType);
                    // On a CheckGuardPoint device, every alarm except Athorisationb is reported as
                    // InputFinalAlarm. This overrides the mapping chosen above and runs after the
                    // hardware type is converted.
                    if (intAlarmEvent.DeviceType == SolroviaDeviceType.CheckGuardPoint)
                    {
                        // Example: DeviceOpenning on a CheckGuardPoint stays InputFinalAlarm, and
                        // Isolated becomes InputFinalAlarm. Athorisationb keeps the
                        // InputControlled result from the helper. Only the event type is replaced,
                        // so a toggled flag from ExternalErrorNormal or Door2NotOpened remains.
                        if (intAlarmEvent.AlarmType != InternalAlarmType.Athorisationb)
                        {
                            eventType = ThirdPartyDeviceEventType.InputFinalAlarm;
                        }
                    }
		            break;

                case ZendenexFunctionCode.InternalPointIsolate:
                case ZendenexFunctionCode.InternalPointDeisolate:
                    // In this branch the flag comes only from the deisolate code. ToZendenex turns
                    // Restore back into a deisolate payload.
                    if (message.FunctionCode == ZendenexFunctionCode.InternalPointDeisolate)
                        usesLegacyPayload = true;

		            var isolateEvent = zendenexEvent as InternalPointIsolate;
                    deviceNumberOrArea = (ushort) isolateEvent.DeviceNumber;

		            // An isolate type not listed here leaves the cause Unspecified.
		            switch (isolateEvent.IsolateType)
		            {
		                case InternalIsolateEventType.ExternalIsolate:
		                    // Each of the four listed isolate types maps to one cause. The cause
		                    // reaches whichever message shape is built, not only the isolate
		                    // shape.
		                    isolateCause = CauseType.InputIsolatedByApplication;
		                    break;
		                case InternalIsolateEventType.TestBeltIsolate:
		                    isolateCause = CauseType.MaintenanceTest;
		                    break;
		                case InternalIsolateEventType.TimedTestBeltIsolate:
		                    isolateCause = CauseType.TimedTest;
                            break;
                        case InternalIsolateEventType.SystemIsolate:
		                    isolateCause = CauseType.ByGroup;
		                    break; 
		            }
                    // The event type is always InputIsolate in this branch. The alarm that was
                    // isolated travels separately in eventTypeConverted, which the next switch
                    // sets.
                    eventType = ThirdPartyDeviceEventType.InputIsolate ;

		            // Only DeviceOpenning and Isolated can be isolated. Any other alarm type drops
		            // the message.
		            switch (isolateEvent.AlarmType)
		            {
		                // DeviceOpenning and Isolated are stored as InputFinalAlarm and
		                // InputDetected, the same pairs convertInternalAlarmType uses, so
		                // getIsolateType can reverse them.
		                case InternalAlarmType.DeviceOpenning:
		                    eventTypeConverted = ThirdPartyDeviceEventType.InputFinalAlarm;
		                    break;
		                case InternalAlarmType.Isolated:
		                    eventTypeConverted = ThirdPartyDeviceEventType.InputDetected;
		                    break;
		                default:
		                    // Supporting another isolated alarm kind needs a case here and a
		                    // matching case in getIsolateType, because the kind is stored in one
		                    // place and read back in the other.
		                    return null;
		            }

		            // If the device type converts to USER (OutputPoint), this InputIsolate event
		            // takes the area shape. The area shape's constructor is not given
		            // eventTypeConverted.
		            hardwareType = convertHardwareType(isolateEvent.DeviceType);
		            break;

                // Function codes other than the nine listed drop the message.
                default:
		            return null;
		    }

		    // Assigned on every path through the two switches below before it is read.
		    Message eventMessage;
		    // The USER hardware type picks the area and schedule message shapes, which carry a man
		    // number or a schedule id. Any other hardware type gets the device or isolate shapes.
		    // Hardware stays USER only when a branch never assigns it, or when the device type
		    // converts to USER (OutputPoint).
		    if (hardwareType == ThirdPartyDeviceHardwareType.USER)
		    {
		        // With USER hardware, only the event type chooses between the schedule and area
		        // shapes.
		        switch (eventType)
		        {
		            // OutputScheduleOff gets a schedule message only if hardware is USER. With
		            // other hardware it falls through to the plain device message and the
		            // scheduleId is lost.
		            case ThirdPartyDeviceEventType.OutputScheduleOff:
                        // The two nulls before the cause and the null after it are the same in all
                        // four constructors. Each constructor also receives the bytes from
                        // message.GetBytes(), marked MessageFormat.BINARY.
                        eventMessage = new ThirdPartyDeviceScheduleEvent(eventAddress, sourceAddress, eventTime, deviceNumberOrArea,
                            null, null, isolateCause, null, eventType, scheduleId, usesLegacyPayload,
                            MessageFormat.BINARY, message.GetBytes());
		                break;
		            default:
		                // Every USER-hardware event except OutputScheduleOff lands here. That
		                // includes log-on reports, non-Isolated reminders, external alarms whose
		                // payload was not an ExternalAlarmEvent, and isolate events on OutputPoint
		                // devices. manNo is 0 unless the event came from ManAsignLogOn.
		                eventMessage = new ThirdPartyDeviceAreaEvent(eventAddress, sourceAddress, eventTime, deviceNumberOrArea,
		                    null, null, isolateCause, null, eventType, manNo, usesLegacyPayload,
		                    MessageFormat.BINARY, message.GetBytes());

		                break;
		        }
		    }
            else
		    {
		        switch (eventType)
		        {
		            case ThirdPartyDeviceEventType.InputIsolate:
                        // eventTypeConverted here is the isolated alarm kind set in the isolate
                        // branch (InputFinalAlarm or InputDetected). getIsolateType reads it back
                        // in ToZendenex.
                        eventMessage = new ThirdPartyDeviceIsolateEvent(eventAddress, sourceAddress, eventTime, deviceNumberOrArea,
                            null, null, isolateCause, null, eventTypeConverted, usesLegacyPayload,
                            hardwareType, MessageFormat.BINARY, message.GetBytes());
		                break;
		            default:
                        // Every non-USER event except InputIsolate is built here with its hardware
                        // type. Examples are InputFireAlarm2 on CKT hardware and Restore from a
                        // non-OutputPoint RTU device.
                        eventMessage = new ThirdPartyDeviceEventMessage(eventAddress, sourceAddress, eventTime, deviceNumberOrArea,
		                    null, null, isolateCause, null, eventType, usesLegacyPayload,
		                    hardwareType, MessageFormat.BINARY, message.GetBytes());
		                break;
		        }
		    }

            // Every constructor above derives from ThirdPartyDeviceEventMessage, so this cast
            // cannot fail; Area and Reminder are set after construction rather than passed in.
            var thirdPartyEventMessage = (ThirdPartyDeviceEventMessage)eventMessage;
            // Area is copied only when positive, so a zero area from the panel leaves the
            // message's own default in place rather than overwriting it with 0.
            if (createdArea > 0)
	        {
	            thirdPartyEventMessage.Area = createdArea;
	        }
            
            // Written on every message, so Reminder can be true only for the reminder branch's
            // Isolated case.
            thirdPartyEventMessage.Reminder = reminder;

            returnList.Add(eventMessage);
            return returnList;
		}

		/// <summary>
		/// Builds one panel message from a central message. It returns null for event types it does
		/// not list. The message must be a ThirdPartyDeviceEventMessage; otherwise the "as" cast
		/// yields null and the first member access throws.
		/// </summary>
		public override ZendenexMessage ToZendenex(Message message)
		{
		    // Set by one of the two branches below and passed into every payload constructor.
		    DateTime eventTime;
            var eventMessage = message as ThirdPartyDeviceEventMessage;
		    // Only device addresses are shifted to the device's local time; other addresses keep
		    // the UTC timestamp.
		    if (eventMessage.EventAddress.Type == NodeType.Device)
		        eventTime = GetDeviceLocalTime(eventMessage.EventAddress, message.UtcTimestamp);
		    else
		        eventTime = message.UtcTimestamp;

            // Read only when usesManNoPayload is set, and every case that sets that flag also
            // overwrites this default.
            LogOnModeType manNoReportType = LogOnModeType.LogOnPc;
		    // The starting value for the internal alarm, reminder and isolate payloads. Every case
		    // that uses it assigns it, so DeviceOpenning remains only through getIsolateType's
		    // fallback or the InputFinalAlarm mapping.
		    InternalAlarmType intAlarmType = InternalAlarmType.DeviceOpenning;
		    // The device type starts as the direct conversion of the hardware type. Individual
		    // cases below override it where the panel expects a different device code.
		    SolroviaDeviceType solroviaDeviceType = convertDeviceType(eventMessage.HardwareType);
		    // Every case that sets usesRtuStatusPayload also assigns this, so PowerFailed never
		    // reaches a status report built by this method.
		    RtuStatusType solroviaSystemEventType = RtuStatusType.PowerFailed;
		    // Overwritten by InputFireAlarm2 and InputTroubleAlarm, the only cases that use the
		    // external payload.
		    ExternalAlarmType externalAlarmEventType = ExternalAlarmType.None;
            
            // Each listed case in the switch below sets exactly one of these six flags. The
            // if-else chain after the switch checks them in a fixed order and builds one payload.
            bool usesManNoPayload = false;
		    bool usesInternalAlarmPayload = false;
		    bool usesRtuStatusPayload = false;
		    bool usesInternalAlarmReminderPayload = false;
		    bool usesIsolationPayload = false;
		    bool usesExternalPayload = false;
		    // Restore selects the reset or log-off variant. Some cases toggle it to mirror the
		    // toggles in ToOpenSolrovia.
		    bool usesPointResetPayload = eventMessage.Restore;
		    // ObjectId is narrowed to int for the panel's device number field.
		    int createdDeviceNumber = (int)eventMessage.ObjectId;
		    // A null Area means the message has none. The status report and isolate builders then
		    // use their overloads without an area, the external payload gets 0, and
		    // CreateInternalAlarmEvent receives the null as it is.
		    int? createdArea = eventMessage.Area;
            
		    // The case groups decide the payload family. Event types not listed, such as
		    // InputAnalogHeat or UserIsoIncoming, reach the default and return null.
		    switch (eventMessage.EventType)
            {
                case ThirdPartyDeviceEventType.Access:
                case ThirdPartyDeviceEventType.AccessDeniedAccessMode:
                case ThirdPartyDeviceEventType.AccessDeniedAntiPassback:
                case ThirdPartyDeviceEventType.AccessDeniedArmingDisarmingWrongUser:
                case ThirdPartyDeviceEventType.AccessDeniedBadCredentialFormat:
                case ThirdPartyDeviceEventType.AccessDeniedDoorLocked:
                case ThirdPartyDeviceEventType.AccessDeniedIncorrectPin:
                case ThirdPartyDeviceEventType.AccessDeniedLostCard:
                case ThirdPartyDeviceEventType.AccessDeniedOutsideControlledArea:
                case ThirdPartyDeviceEventType.AccessDeniedPC:
                case ThirdPartyDeviceEventType.AccessDeniedUnknownCredential:
                case ThirdPartyDeviceEventType.AccessGranted:
                case ThirdPartyDeviceEventType.ClosedOk:
                case ThirdPartyDeviceEventType.AccessDeniedStolenCard:
                case ThirdPartyDeviceEventType.AccessDeniedTimeAndAttendance:
                case ThirdPartyDeviceEventType.DelayStart:
                case ThirdPartyDeviceEventType.Early:
                case ThirdPartyDeviceEventType.EgressGranted:
                case ThirdPartyDeviceEventType.AreaViolation:
		            // Example: AccessGranted becomes LogOnModeType.Granted in a
		            // ManNumberReportEvent. The 19 cases here are exactly the types
		            // convertManNoLogOnMode maps.
		            manNoReportType = convertManNoLogOnMode(eventMessage.EventType);
		            usesManNoPayload = true;
		            break;
                case ThirdPartyDeviceEventType.InputFinalAlarm:
                case ThirdPartyDeviceEventType.InputAnalogFault:
                case ThirdPartyDeviceEventType.InputMedicalAlarm:
                case ThirdPartyDeviceEventType.InputMemory:
                case ThirdPartyDeviceEventType.ForcedPointIsolate:
                case ThirdPartyDeviceEventType.InputMassNotification:
                case ThirdPartyDeviceEventType.SystemDialerFail:
                case ThirdPartyDeviceEventType.InputAnalogFire:
                case ThirdPartyDeviceEventType.OutputFail:
                case ThirdPartyDeviceEventType.InputProtectedPremises:
		            // Examples: InputFinalAlarm gives DeviceOpenning and OutputFail gives
		            // PowerFail. Both are sent with the device type converted straight from the
		            // hardware type.
		            intAlarmType = convertInternalAlarmType(eventMessage.EventType);
		            usesInternalAlarmPayload = true;
		            break;
                // InputDetected is split by the Reminder flag, which ToOpenSolrovia sets only for
                // Isolated alarm reminders.
                case ThirdPartyDeviceEventType.InputDetected:
                    // A reminder-flagged InputDetected becomes an alarm reminder for POINT, the
                    // reverse of the reminder branch in ToOpenSolrovia.
                    if (eventMessage.Reminder)
                    {
                        intAlarmType = InternalAlarmType.Isolated;
                        solroviaDeviceType = SolroviaDeviceType.POINT;
                        usesInternalAlarmReminderPayload = true;
                    }
                    else
                    {
                        // Without the reminder flag, InputDetected maps to Isolated like any other
                        // internal alarm, on the converted device type.
                        intAlarmType = convertInternalAlarmType(eventMessage.EventType);
                        usesInternalAlarmPayload = true;
                    }
                    break;
                case ThirdPartyDeviceEventType.HardwareProblem:
                case ThirdPartyDeviceEventType.SoftwareProblem:
		            intAlarmType = convertInternalAlarmType(eventMessage.EventType);
                    usesInternalAlarmPayload = true;
                    // SPECIAL replaces the converted device type. HardwareProblem therefore goes
                    // out as PowerFail, and SoftwareProblem as Watchdog, on a SPECIAL device
                    // whatever the hardware.
                    solroviaDeviceType = SolroviaDeviceType.SPECIAL;
		            break;

                case ThirdPartyDeviceEventType.SecurityTrue:
		            intAlarmType = convertInternalAlarmType(eventMessage.EventType);
                    usesInternalAlarmPayload = true;
                    // SecurityTrue uses CKT for every hardware type except IP, which keeps the
                    // converted type.
                    if (eventMessage.HardwareType != ThirdPartyDeviceHardwareType.IP)
                        solroviaDeviceType = SolroviaDeviceType.CKT;
                    break;
                case ThirdPartyDeviceEventType.SecurityFalse:
                    intAlarmType = convertInternalAlarmType(eventMessage.EventType);
                    usesInternalAlarmPayload = true;
                    solroviaDeviceType = SolroviaDeviceType.FIN;
                    // This toggle mirrors ExternalErrorNormal, so a non-restored SecurityFalse
                    // goes out as the reset form.
                    usesPointResetPayload = !usesPointResetPayload;
                    break;
                // InputControlled first takes ForceTamper from the helper. The hardware switch
                // below may replace the alarm type, the device type or both, and hardware it does
                // not list keeps both.
                case ThirdPartyDeviceEventType.InputControlled:
                    intAlarmType = convertInternalAlarmType(eventMessage.EventType);
                    usesInternalAlarmPayload = true;
                    // PNT becomes CKT instead of its POINT conversion. EIN is set explicitly
                    // because convertDeviceType has no EIN case and would give IO.
                    switch (eventMessage.HardwareType)
                    {
                        case ThirdPartyDeviceHardwareType.PNT:
                            solroviaDeviceType = SolroviaDeviceType.CKT;
                            break;
                        case ThirdPartyDeviceHardwareType.EIN:
                            solroviaDeviceType = SolroviaDeviceType.EIN;
                            break;
                        case ThirdPartyDeviceHardwareType.LGR:
                            // On LGR hardware, InputControlled changes only the alarm type; the
                            // device type stays as converted.
                            intAlarmType = InternalAlarmType.LongOpenning;
                            break;
                        // ANALOGUE sends Isolated, reversing ToOpenSolrovia's report of an
                        // isolated analogue device as InputControlled.
                        case ThirdPartyDeviceHardwareType.ANALOGUE:
                            intAlarmType = InternalAlarmType.Isolated;
                            break;
                        // SPE sends Athorisationb on a SPECIAL device. Athorisationb is one of the
                        // alarm types that ToOpenSolrovia's helper turns into InputControlled.
                        case ThirdPartyDeviceHardwareType.SPE:
                            intAlarmType = InternalAlarmType.Athorisationb;
                            solroviaDeviceType = SolroviaDeviceType.SPECIAL;
                            break;
                    }
                    break;
                case ThirdPartyDeviceEventType.InputDuress:
                    intAlarmType = convertInternalAlarmType(eventMessage.EventType);
                    usesInternalAlarmPayload = true;
                    // Only FIN and IP switch to Door2NotOpened and toggle the reset flag. Other
                    // hardware, ACU_TYPE2 included, keeps DuressAlarm with the flag unchanged.
                    switch (eventMessage.HardwareType)
                    {
                        case ThirdPartyDeviceHardwareType.FIN:
                            intAlarmType = InternalAlarmType.Door2NotOpened;
                            usesPointResetPayload = !usesPointResetPayload;
                            break;
                        case ThirdPartyDeviceHardwareType.IP:
                            intAlarmType = InternalAlarmType.Door2NotOpened;
                            usesPointResetPayload = !usesPointResetPayload;
                            break;
                    }
                    break;
                case ThirdPartyDeviceEventType.OutputActive:
                    // OutputActive sends Athorisationb. On JKT hardware the device becomes
                    // CheckGuardPoint, and other hardware keeps its converted type.
                    intAlarmType = convertInternalAlarmType(eventMessage.EventType);
                    usesInternalAlarmPayload = true;
                    if (eventMessage.HardwareType == ThirdPartyDeviceHardwareType.JKT)
                        solroviaDeviceType = SolroviaDeviceType.CheckGuardPoint;
                    break;
		        case ThirdPartyDeviceEventType.InputIsolate :
		            // getIsolateType reads the alarm kind stored on the isolate shape. The cause
		            // is converted separately when the payload is built.
		            intAlarmType = getIsolateType(eventMessage);
		            usesIsolationPayload = true;
		            break;
                case ThirdPartyDeviceEventType.InputActive:
                case ThirdPartyDeviceEventType.InputActiveNormal:
                case ThirdPartyDeviceEventType.InputEventDetected:
                case ThirdPartyDeviceEventType.SystemAlarm:
                case ThirdPartyDeviceEventType.InputLocked:
                case ThirdPartyDeviceEventType.SystemAlarmNormal:
                case ThirdPartyDeviceEventType.UserHasBeenIsolated:
                    // These keep the device type converted from the hardware type and take only
                    // the status from the helper. Example: SystemAlarm sends P1.
                    solroviaSystemEventType = convertRtuStatusType(eventMessage.EventType);
		            usesRtuStatusPayload = true;
		            break;
                case ThirdPartyDeviceEventType.InputFireAlarm:
                case ThirdPartyDeviceEventType.InputFireAlarm1:
                case ThirdPartyDeviceEventType.InputFireAlarm1Restore:
                case ThirdPartyDeviceEventType.InputFireAlarm2Restore:
                case ThirdPartyDeviceEventType.InputFireAlarmNormal:
                case ThirdPartyDeviceEventType.InputMedicalAlarmRestore:
                case ThirdPartyDeviceEventType.InputMedicalAlarm1:
                case ThirdPartyDeviceEventType.InputMedicalAlarm2Restore:
                case ThirdPartyDeviceEventType.InputMedicalAlarmNormal:
                case ThirdPartyDeviceEventType.InputPanicAlarm:
                case ThirdPartyDeviceEventType.InputPanicAlarm1:
                case ThirdPartyDeviceEventType.InputPanicAlarm1Restore:
                case ThirdPartyDeviceEventType.InputPanicAlarm2:
                case ThirdPartyDeviceEventType.InputEventDetectedNormal:
                case ThirdPartyDeviceEventType.ConnectionProblem:
                case ThirdPartyDeviceEventType.InputPanicAlarmNormal:
                    solroviaSystemEventType = convertRtuStatusType(eventMessage.EventType);
                    // POINT_GROUP replaces the converted device type for this whole group.
                    // Example: InputFireAlarm sends FireAlarm0 from a POINT_GROUP device.
                    solroviaDeviceType = SolroviaDeviceType.POINT_GROUP;
                    usesRtuStatusPayload = true;
		            break;
                case ThirdPartyDeviceEventType.InputMedicalAlarm1Restore:
                case ThirdPartyDeviceEventType.InputMedicalAlarm2:
                    solroviaSystemEventType = convertRtuStatusType(eventMessage.EventType);
                    // OUT replaces the converted device type. Example: InputMedicalAlarm2 sends
                    // MedicalAlarm1 from an OUT device.
                    solroviaDeviceType = SolroviaDeviceType.OUT;
                    usesRtuStatusPayload = true;
                    break;
                // InputToChangeAccessInProcess sends JktOpen and InputWarning sends
                // CktWarningUnderTemp. The RtuStatusType helper reverses both.
                case ThirdPartyDeviceEventType.InputToChangeAccessInProcess:
                case ThirdPartyDeviceEventType.InputWarning:
                    solroviaSystemEventType = convertRtuStatusType(eventMessage.EventType);
                    // JKT hardware becomes JKT_TYPE2, which convertHardwareType maps back to JKT.
                    // Other hardware keeps the converted type.
                    if (eventMessage.HardwareType == ThirdPartyDeviceHardwareType.JKT)
                        solroviaDeviceType = SolroviaDeviceType.JKT_TYPE2;
                    usesRtuStatusPayload = true;
                    break;
                case ThirdPartyDeviceEventType.InputPriorityExit:
                    // P122 is set directly; the helper has no case for InputPriorityExit.
                    solroviaSystemEventType = RtuStatusType.P122;
                    // LGR_TYPE2 maps back to LGR in convertHardwareType, so the hardware survives
                    // a round trip.
                    if (eventMessage.HardwareType == ThirdPartyDeviceHardwareType.LGR)
                        solroviaDeviceType = SolroviaDeviceType.LGR_TYPE2;
                    usesRtuStatusPayload = true;
                    break;
                case ThirdPartyDeviceEventType.InputAccessAuthorisation:
                    // P147 is set directly. IPG hardware becomes IPOA, which convertHardwareType
                    // also maps back to IPG.
                    solroviaSystemEventType = RtuStatusType.P147;
                    if (eventMessage.HardwareType == ThirdPartyDeviceHardwareType.IPG)
                        solroviaDeviceType = SolroviaDeviceType.IPOA;
		            usesRtuStatusPayload = true;
                    break;
                case ThirdPartyDeviceEventType.InputAccessAuthorisation1:
                    // IPI becomes IPOA3, the only device type convertHardwareType maps to IPI.
                    // convertDeviceType has no IPI case and would give IO.
                    solroviaSystemEventType = RtuStatusType.P148;
		            usesRtuStatusPayload = true;
                    if (eventMessage.HardwareType == ThirdPartyDeviceHardwareType.IPG)
                        solroviaDeviceType = SolroviaDeviceType.IPOA;
                    else if (eventMessage.HardwareType == ThirdPartyDeviceHardwareType.IPI)
                        solroviaDeviceType = SolroviaDeviceType.IPOA3;
                    break;
                // Both temperature types use the helper. IPI hardware becomes IPOA3 as in the
                // access case above, and other hardware keeps the converted type.
                case ThirdPartyDeviceEventType.SystemLowAmbientTemperature:
                case ThirdPartyDeviceEventType.SystemHighAmbientTemperature:
                    solroviaSystemEventType = convertRtuStatusType(eventMessage.EventType);
                    if (eventMessage.HardwareType == ThirdPartyDeviceHardwareType.IPI)
                        solroviaDeviceType = SolroviaDeviceType.IPOA3;
		            usesRtuStatusPayload = true;
                    break;
                case ThirdPartyDeviceEventType.SystemDualCommunicationFailure:
                    // P113 is set directly. PT hardware becomes DIALERMODEM, which
                    // convertHardwareType maps back to PT.
                    solroviaSystemEventType = RtuStatusType.P113;
                    if (eventMessage.HardwareType == ThirdPartyDeviceHardwareType.PT)
                        solroviaDeviceType = SolroviaDeviceType.DIALERMODEM;
                    usesRtuStatusPayload = true;
                    break;
                case ThirdPartyDeviceEventType.Restore:
                    // Repeats the conversion already made at the start, so the device type does
                    // not change here.
                    solroviaDeviceType = convertDeviceType(eventMessage.HardwareType);
                    if (eventMessage.Restore)
                        solroviaSystemEventType = RtuStatusType.AcOk;
                    else
                        solroviaSystemEventType = RtuStatusType.AcFailed;
                    usesRtuStatusPayload = true;
                    break;
                case ThirdPartyDeviceEventType.Inactive:
                    // POINT replaces the converted device type whatever the hardware.
                    solroviaDeviceType = SolroviaDeviceType.POINT;
                    if (eventMessage.Restore)
                        solroviaSystemEventType = RtuStatusType.PointActive;
                    else
                        solroviaSystemEventType = RtuStatusType.PointNormal;
                    usesRtuStatusPayload = true;
                    break;
                case ThirdPartyDeviceEventType.OutputScheduleOff:
                    solroviaSystemEventType = RtuStatusType.OutputScheduleOff;
                    // OutputPoint is the device type that convertHardwareType maps to USER, which
                    // is how ToOpenSolrovia chose the schedule shape.
                    solroviaDeviceType = SolroviaDeviceType.OutputPoint;
                    usesRtuStatusPayload = true;
                    
                    // Only the schedule shape has a ScheduleId. Any other shape keeps ObjectId as
                    // the device number.
                    var scheduleEvent = eventMessage as ThirdPartyDeviceScheduleEvent;
                    if (scheduleEvent != null)
                    {
                        // Example: a schedule event with ScheduleId 7 and ObjectId 3 is sent with
                        // device number 7 and area 3, using the status report overload that takes
                        // an area.
                        createdDeviceNumber = scheduleEvent.ScheduleId;
                    }

                    // For schedules, the area carries ObjectId and the device number carries the
                    // schedule id, the reverse of how ToOpenSolrovia read them.
                    createdArea = (int) eventMessage.ObjectId;
                    break;
                // Neither external case reads the hardware type, because the external payload
                // constructors take no device type.
                case ThirdPartyDeviceEventType.InputFireAlarm2:
                    usesExternalPayload = true;
                    externalAlarmEventType = ExternalAlarmType.InputFianl;
                    break;
                case ThirdPartyDeviceEventType.InputTroubleAlarm:
                    usesExternalPayload = true;
                    externalAlarmEventType = ExternalAlarmType.SupervisoryTroubleAlarm;
                    break;
                // Unlisted types return here before any payload is built.
                default:
                    return null;
            }

		    IZendenexPayload zendenexEvent = null;
		    if (usesExternalPayload)
		    {
		        // Restore picks the reset class. Both classes get the same fixed zeros and
		        // defaults, and a null area becomes 0 through GetValueOrDefault.
		        if (eventMessage.Restore)
		        {
		            zendenexEvent = new ExternalAlarmResetEvent(externalAlarmEventType, createdDeviceNumber, 0,
		                createdArea.GetValueOrDefault(), default(VocabularyList), 0, default(SystemStates),
		                default(PointClassType), 0, eventTime, true);
		        }
		        else
		        {
		            // Takes the same arguments as the reset form; only the class differs.
		            zendenexEvent = new ExternalAlarmSetEvent(externalAlarmEventType, createdDeviceNumber, 0,
		                createdArea.GetValueOrDefault(), default(VocabularyList), 0, default(SystemStates),
		                default(PointClassType), 0, eventTime, true);
                }
		    }
		    else if (usesManNoPayload)
		    {
		        // The panel's man number is the user id when positive, 256 for -1, and 255 for any
		        // other value (zero or other negatives). It stays 0 when the message is not an
		        // area event.
		        int newManNo = 0;
		        // Restore marks a log-off, so isEntry is its inverse. This matches ToOpenSolrovia
		        // setting the flag when IsEntry is false.
		        bool isEntry = !eventMessage.Restore;
		        var areaEvent = eventMessage as ThirdPartyDeviceAreaEvent;
		        if (areaEvent != null)
		        {
		            // Examples: UserId 42 gives 42, UserId -1 gives 256, and UserId 0 or -5 gives
		            // 255.
		            if (areaEvent.UserId > 0)
		                newManNo = areaEvent.UserId;
		            else if (areaEvent.UserId == -1)
		                newManNo = 256;
		            else
		                newManNo = 255;
		        }
		        // The four false flags and the two zeros after createdDeviceNumber are the same
		        // for every log-on report built here.
		        zendenexEvent = new ManNumberReportEvent(isEntry, false, false, false, false, manNoReportType, newManNo,
		            createdDeviceNumber, 0, 0, eventTime);
		    }
            else if (usesRtuStatusPayload)
            {
                // A null area selects the constructor overload without an area, so no area is
                // written.
                if (createdArea == null)
                    zendenexEvent = new RtuStatusReportEvent(solroviaDeviceType, solroviaSystemEventType, createdDeviceNumber, eventTime);
                else
                    zendenexEvent = new RtuStatusReportEvent(solroviaDeviceType, solroviaSystemEventType, createdDeviceNumber, createdArea.Value, eventTime);
            }
            else if (usesInternalAlarmPayload)
		    {
		        // CreateInternalAlarmEvent is a base helper. It receives the reset flag, possibly
		        // toggled above, and the nullable area, so it decides the set or reset form and
		        // any area.
		        zendenexEvent = CreateInternalAlarmEvent(usesPointResetPayload, createdArea, solroviaDeviceType, intAlarmType, createdDeviceNumber, eventTime);
            }
            else if (usesInternalAlarmReminderPayload)
            {
                // The reminder payload is given no area and no reset flag, so the message's Area
                // and Restore are not sent.
                zendenexEvent = new RtuAlarmReminderReportEvent(solroviaDeviceType, intAlarmType, createdDeviceNumber, eventTime);
            }
            else if (usesIsolationPayload)
		    {
		        // ConvertIsolateCause is a base helper. Its result is used by all four isolate
		        // constructors below.
		        var solroviaIsolateType = ConvertIsolateCause(eventMessage.Cause);
		        // Restore selects the deisolate classes, reversing the legacy flag set for
		        // InternalPointDeisolate. Each class has an overload without an area and one that
		        // takes the area plus fixed trailing values.
		        if (eventMessage.Restore)
		        {
		            // Example: a restored isolate event with Area 5 uses the long overload with
		            // area 5 followed by 0, 0, default SystemStates, -1 and true. With no area the
		            // short overload is used.
		            if (createdArea == null)
		                zendenexEvent = new InternalPointDeisolateEvent(solroviaDeviceType, solroviaIsolateType,
		                    intAlarmType, createdDeviceNumber, eventTime);
		            else
		                zendenexEvent = new InternalPointDeisolateEvent(solroviaDeviceType, solroviaIsolateType,
		                    intAlarmType, createdDeviceNumber, createdArea.Value, 0, 0, default(SystemStates), -1, eventTime, true);
		        }
		        else
		        {
		            // The same choice between overloads applies to the isolate form.
		            if (createdArea == null)
		                zendenexEvent = new InternalPointIsolateEvent(solroviaDeviceType, solroviaIsolateType, intAlarmType,
		                    createdDeviceNumber, eventTime);
		            else
		                zendenexEvent = new InternalPointIsolateEvent(solroviaDeviceType, solroviaIsolateType, intAlarmType,
		                    createdDeviceNumber, createdArea.Value, 0, 0, default(SystemStates), -1, eventTime, true);
		        }

		    }

		    // Every branch above creates its payload with new, except the internal alarm branch,
		    // which takes CreateInternalAlarmEvent's result. This check covers that result.
		    if (zendenexEvent == null)
		        return null;

		    // The first three constructor arguments are fixed at 0, false and false for every
		    // event this method builds.
		    uint rtu = DetermineRtuNumber(eventMessage);
            return new ZendenexMessage(rtu, 0, false, false, zendenexEvent);

		}
        
		/// <summary>
		/// Recovers the isolated alarm kind stored by ToOpenSolrovia. It falls back to
		/// DeviceOpenning when the message is not an isolate event or has no stored kind.
		/// </summary>
		private static InternalAlarmType getIsolateType(ThirdPartyDeviceEventMessage eventMessage)
		{
		    // The outer switch only lets InputIsolate through. Any other event type falls to the
		    // final return.
		    switch (eventMessage.EventType)
		    {
		        case ThirdPartyDeviceEventType.InputIsolate:
		            var isolateMessage = eventMessage as ThirdPartyDeviceIsolateEvent;
                    if (isolateMessage != null)
                    {
                        if (isolateMessage.EventIsolated != null)
                        {
                            // Matches the two kinds ToOpenSolrovia stores. Any other stored value
                            // also falls through to DeviceOpenning.
                            switch (isolateMessage.EventIsolated.Value)
                            {
                                case ThirdPartyDeviceEventType.InputFinalAlarm:
                                    return InternalAlarmType.DeviceOpenning;
                                case ThirdPartyDeviceEventType.InputDetected:
                                    return InternalAlarmType.Isolated;
                            }
                        }
                    }
                    break;
		    }

		    return InternalAlarmType.DeviceOpenning;
		}

		/// <summary>
		/// Types without a mapping return Undefined rather than null. Callers only pass the types
		/// listed in their own cases.
		/// </summary>
		private static RtuStatusType convertRtuStatusType(ThirdPartyDeviceEventType eventType)
		{
            // Reverses the RtuStatusType overload for the types ToZendenex sends through it. Where
            // that overload is many-to-one, this one picks a single status: SystemAlarm gives P1,
            // not P16, and InputEventDetected gives CommonAlarm, not P98.
            switch (eventType)
            {
                case ThirdPartyDeviceEventType.InputFireAlarm:
                    return RtuStatusType.FireAlarm0;
                case ThirdPartyDeviceEventType.InputFireAlarm1:
                    return RtuStatusType.FireAlarm1;
                case ThirdPartyDeviceEventType.InputFireAlarm1Restore:
                    return RtuStatusType.FireAlarmNormal1;
                case ThirdPartyDeviceEventType.InputFireAlarm2Restore:
                    return RtuStatusType.FireAlarmNormal2;
                case ThirdPartyDeviceEventType.InputFireAlarmNormal:
                    return RtuStatusType.FireAlarmNormal0;
                case ThirdPartyDeviceEventType.InputMedicalAlarmRestore:
                    return RtuStatusType.MedicalAlarmNormal;
                case ThirdPartyDeviceEventType.InputMedicalAlarm1:
                    return RtuStatusType.MedicalAlarm0;
                case ThirdPartyDeviceEventType.InputMedicalAlarm2Restore:
                    return RtuStatusType.MedicalAlarmNormal2;
                case ThirdPartyDeviceEventType.InputMedicalAlarmNormal:
                    return RtuStatusType.MedicalAlarmNormal0;
                case ThirdPartyDeviceEventType.InputPanicAlarm:
                    return RtuStatusType.GeneralAlarm;
                case ThirdPartyDeviceEventType.InputPanicAlarm1:
                    return RtuStatusType.GeneralAlaram1;
                case ThirdPartyDeviceEventType.InputPanicAlarm1Restore:
                    return RtuStatusType.NormalAlaram1;
                case ThirdPartyDeviceEventType.InputPanicAlarm2:
                    return RtuStatusType.GeneralAlarm2;
                case ThirdPartyDeviceEventType.InputEventDetectedNormal:
                    return RtuStatusType.NormalAlarm;
                case ThirdPartyDeviceEventType.InputEventDetected:
                    return RtuStatusType.CommonAlarm;
                case ThirdPartyDeviceEventType.SystemAlarm:
                    return RtuStatusType.P1;
                case ThirdPartyDeviceEventType.InputMedicalAlarm1Restore:
                    return RtuStatusType.MedicalAlarmNormal1;
                case ThirdPartyDeviceEventType.InputMedicalAlarm2:
                    return RtuStatusType.MedicalAlarm1;
                case ThirdPartyDeviceEventType.InputToChangeAccessInProcess:
                    return RtuStatusType.JktOpen;
                case ThirdPartyDeviceEventType.InputWarning :
                    return RtuStatusType.CktWarningUnderTemp;
                case ThirdPartyDeviceEventType.SystemLowAmbientTemperature:
                    return RtuStatusType.P57;
                case ThirdPartyDeviceEventType.SystemHighAmbientTemperature:
                    return RtuStatusType.P66;
                case ThirdPartyDeviceEventType.InputActive:
                    return RtuStatusType.RtuActive;
                case ThirdPartyDeviceEventType.InputActiveNormal:
                    return RtuStatusType.RtuActiveNormal;
                case ThirdPartyDeviceEventType.InputLocked:
                    return RtuStatusType.TopLockoutActive;
                case ThirdPartyDeviceEventType.SystemAlarmNormal:
                    return RtuStatusType.NormalRemoteAlarm;
                case ThirdPartyDeviceEventType.ConnectionProblem:
                    return RtuStatusType.P86;
                case ThirdPartyDeviceEventType.InputPanicAlarmNormal:
                    return RtuStatusType.NormalAlarm1;
                case ThirdPartyDeviceEventType.UserHasBeenIsolated:
                    return RtuStatusType.P150;
                default:
                    return RtuStatusType.Undefined;
            }
        }

        /// <summary>
        /// Returns null for any status without a mapping, which makes the caller drop the message.
        /// The mapping is many-to-one: P16 and P1 both give SystemAlarm, P98 and CommonAlarm both
        /// give InputEventDetected, and P83, P126 and PointTestMode give InputControlled.
        /// </summary>
        private static ThirdPartyDeviceEventType? convertRtuStatusType(RtuStatusType eventType)
		{
            // Called from the default case of the InternalAlarmRTU branch in ToOpenSolrovia.
            switch (eventType)
            {
                case RtuStatusType.TopLockoutActive:
                    return ThirdPartyDeviceEventType.InputLocked;
                // PointTestMode, P83 and P126 all become InputControlled. ToZendenex sends
                // InputControlled back as an internal alarm, not as a status report.
                case RtuStatusType.PointTestMode:
                    return ThirdPartyDeviceEventType.InputControlled;
                case RtuStatusType.CktWarningUnderTemp:
                    return ThirdPartyDeviceEventType.InputWarning;
                case RtuStatusType.P122:
                    return ThirdPartyDeviceEventType.InputPriorityExit;
                case RtuStatusType.P147:
                    return ThirdPartyDeviceEventType.InputAccessAuthorisation;
                case RtuStatusType.P148:
                    return ThirdPartyDeviceEventType.InputAccessAuthorisation1;
                case RtuStatusType.P57:
                    return ThirdPartyDeviceEventType.SystemLowAmbientTemperature;
                case RtuStatusType.P66:
                    return ThirdPartyDeviceEventType.SystemHighAmbientTemperature;
                case RtuStatusType.JktOpen:
                    return ThirdPartyDeviceEventType.InputToChangeAccessInProcess;
                case RtuStatusType.P83:
                case RtuStatusType.P126:
                    return ThirdPartyDeviceEventType.InputControlled;
                case RtuStatusType.FireAlarm0:
                    return ThirdPartyDeviceEventType.InputFireAlarm;
                case RtuStatusType.FireAlarm1:
                    return ThirdPartyDeviceEventType.InputFireAlarm1;
                case RtuStatusType.FireAlarmNormal1:
                    return ThirdPartyDeviceEventType.InputFireAlarm1Restore;
                case RtuStatusType.FireAlarmNormal2:
                    return ThirdPartyDeviceEventType.InputFireAlarm2Restore;
                case RtuStatusType.FireAlarmNormal0:
                    return ThirdPartyDeviceEventType.InputFireAlarmNormal;
                case RtuStatusType.MedicalAlarmNormal:
                    return ThirdPartyDeviceEventType.InputMedicalAlarmRestore;
                case RtuStatusType.MedicalAlarm0:
                    return ThirdPartyDeviceEventType.InputMedicalAlarm1;
                case RtuStatusType.MedicalAlarmNormal1:
                    return ThirdPartyDeviceEventType.InputMedicalAlarm1Restore;
                case RtuStatusType.MedicalAlarm1:
                    return ThirdPartyDeviceEventType.InputMedicalAlarm2;
                case RtuStatusType.MedicalAlarmNormal2:
                    return ThirdPartyDeviceEventType.InputMedicalAlarm2Restore;
                case RtuStatusType.MedicalAlarmNormal0:
                    return ThirdPartyDeviceEventType.InputMedicalAlarmNormal;
                case RtuStatusType.GeneralAlarm:
                    return ThirdPartyDeviceEventType.InputPanicAlarm;
                case RtuStatusType.GeneralAlaram1:
                    return ThirdPartyDeviceEventType.InputPanicAlarm1;
                case RtuStatusType.NormalAlaram1:
                    return ThirdPartyDeviceEventType.InputPanicAlarm1Restore;
                case RtuStatusType.GeneralAlarm2:
                    return ThirdPartyDeviceEventType.InputPanicAlarm2;
                case RtuStatusType.CommonAlarm:
                    return ThirdPartyDeviceEventType.InputEventDetected;
                case RtuStatusType.P16:
                    return ThirdPartyDeviceEventType.SystemAlarm;
                case RtuStatusType.RtuActive:
                    return ThirdPartyDeviceEventType.InputActive;
                case RtuStatusType.RtuActiveNormal:
                    return ThirdPartyDeviceEventType.InputActiveNormal;
                case RtuStatusType.P113:
                    return ThirdPartyDeviceEventType.SystemDualCommunicationFailure;
                case RtuStatusType.AcFailed:
                case RtuStatusType.AcOk:
                    return ThirdPartyDeviceEventType.Restore;
                case RtuStatusType.PointNormal:
                case RtuStatusType.PointActive:
                    return ThirdPartyDeviceEventType.Inactive;
                case RtuStatusType.OutputScheduleOff:
                    return ThirdPartyDeviceEventType.OutputScheduleOff;
                case RtuStatusType.NormalAlarm:
                    return ThirdPartyDeviceEventType.InputEventDetectedNormal;
                case RtuStatusType.NormalRemoteAlarm:
                    return ThirdPartyDeviceEventType.SystemAlarmNormal;
                case RtuStatusType.P98:
                    return ThirdPartyDeviceEventType.InputEventDetected;
                case RtuStatusType.P86:
                    return ThirdPartyDeviceEventType.ConnectionProblem;
                case RtuStatusType.NormalAlarm1:
                    return ThirdPartyDeviceEventType.InputPanicAlarmNormal;
                case RtuStatusType.P150:
                    return ThirdPartyDeviceEventType.UserHasBeenIsolated;
                case RtuStatusType.P22:
                    return ThirdPartyDeviceEventType.UserIsoIncoming;
                case RtuStatusType.P1:
                    return ThirdPartyDeviceEventType.SystemAlarm;
            }

			// A null here makes ToOpenSolrovia drop the report.
			return null;
		}

		/// <summary>
		/// Types without a mapping fall back to UserError. Callers reach this only through the
		/// access cases listed in ToZendenex.
		/// </summary>
		private static LogOnModeType convertManNoLogOnMode(ThirdPartyDeviceEventType eventType)
		{
		    // The 19 pairs here are exact inverses of those in the LogOnModeType overload, so an
		    // access event keeps its mode through a round trip.
		    switch (eventType)
		    {
		        case ThirdPartyDeviceEventType.Access:
		            return LogOnModeType.LogOnPc;
		        case ThirdPartyDeviceEventType.AccessDeniedAccessMode:
		            return LogOnModeType.AccessModes;
		        case ThirdPartyDeviceEventType.AccessDeniedAntiPassback:
		            return LogOnModeType.AntiPassback;
		        case ThirdPartyDeviceEventType.AccessDeniedArmingDisarmingWrongUser:
		            return LogOnModeType.ArmingWrong;
		        case ThirdPartyDeviceEventType.AccessDeniedBadCredentialFormat:
		            return LogOnModeType.BadFormat;
		        case ThirdPartyDeviceEventType.AccessDeniedDoorLocked:
		            return LogOnModeType.AccessClosed;
		        case ThirdPartyDeviceEventType.AccessDeniedIncorrectPin:
		            return LogOnModeType.IncorrectPin;
		        case ThirdPartyDeviceEventType.AccessDeniedLostCard:
		            return LogOnModeType.LostCard;
		        case ThirdPartyDeviceEventType.AccessDeniedOutsideControlledArea:
		            return LogOnModeType.TimeZone;
		        case ThirdPartyDeviceEventType.AccessDeniedPC:
		            return LogOnModeType.PcControlled;
                case ThirdPartyDeviceEventType.AccessDeniedUnknownCredential:
		            return LogOnModeType.NotOnFile;
		        case ThirdPartyDeviceEventType.AccessGranted:
		            return LogOnModeType.Granted;
                case ThirdPartyDeviceEventType.ClosedOk:
		            return LogOnModeType.ClosedOk;
		        case ThirdPartyDeviceEventType.AreaViolation:
		            return LogOnModeType.Unauthorized;
                case ThirdPartyDeviceEventType.AccessDeniedStolenCard:
		            return LogOnModeType.Stolen;
		        case ThirdPartyDeviceEventType.AccessDeniedTimeAndAttendance:
		            return LogOnModeType.NotLoggedIn;
                case ThirdPartyDeviceEventType.EgressGranted:
                    return LogOnModeType.Egress;
		        case ThirdPartyDeviceEventType.DelayStart:
		            return LogOnModeType.Timed;
		        case ThirdPartyDeviceEventType.Early:
		            return LogOnModeType.TimeSupervision;
			}

			return LogOnModeType.UserError;
		}

        /// <summary>
        /// Returns null for modes without a mapping, such as UserError, so those log-on reports are
        /// dropped.
        /// </summary>
        private static ThirdPartyDeviceEventType? convertManNoLogOnMode(LogOnModeType eventType)
        {
            // Used by ToOpenSolrovia for ManAsignLogOn. Any LogOnModeType outside these 19 returns
            // null.
            switch (eventType)
            {
                case LogOnModeType.LogOnPc:
                    return ThirdPartyDeviceEventType.Access;
                case LogOnModeType.AccessModes:
                    return ThirdPartyDeviceEventType.AccessDeniedAccessMode;
                case LogOnModeType.AntiPassback:
                    return ThirdPartyDeviceEventType.AccessDeniedAntiPassback;
                case LogOnModeType.ArmingWrong:
                    return ThirdPartyDeviceEventType.AccessDeniedArmingDisarmingWrongUser;
                case LogOnModeType.BadFormat:
                    return ThirdPartyDeviceEventType.AccessDeniedBadCredentialFormat;
                case LogOnModeType.AccessClosed:
                    return ThirdPartyDeviceEventType.AccessDeniedDoorLocked;
                case LogOnModeType.IncorrectPin:
                    return ThirdPartyDeviceEventType.AccessDeniedIncorrectPin;
                case LogOnModeType.LostCard:
                    return ThirdPartyDeviceEventType.AccessDeniedLostCard;
                case LogOnModeType.TimeZone:
                    return ThirdPartyDeviceEventType.AccessDeniedOutsideControlledArea;
                case LogOnModeType.PcControlled:
                    return ThirdPartyDeviceEventType.AccessDeniedPC;
                case LogOnModeType.NotOnFile:
                    return ThirdPartyDeviceEventType.AccessDeniedUnknownCredential;
                case LogOnModeType.Granted:
                    return ThirdPartyDeviceEventType.AccessGranted;
                case LogOnModeType.ClosedOk:
                    return ThirdPartyDeviceEventType.ClosedOk;
                case LogOnModeType.Stolen:
                    return ThirdPartyDeviceEventType.AccessDeniedStolenCard;
                case LogOnModeType.NotLoggedIn:
                    return ThirdPartyDeviceEventType.AccessDeniedTimeAndAttendance;
                case LogOnModeType.Timed:
                    return ThirdPartyDeviceEventType.DelayStart;
                case LogOnModeType.TimeSupervision:
                    return ThirdPartyDeviceEventType.Early;
                case LogOnModeType.Egress:
                    return ThirdPartyDeviceEventType.EgressGranted;
                case LogOnModeType.Unauthorized:
                    return ThirdPartyDeviceEventType.AreaViolation;
            }

            return null;
        }

		/// <summary>
		/// Anything without a mapping falls back to ForceTamper. Both InputAnalogFault and
		/// InputControlled also give ForceTamper.
		/// </summary>
		private static InternalAlarmType convertInternalAlarmType(ThirdPartyDeviceEventType eventType)
		{
			// Many-to-one: HardwareProblem and OutputFail both give PowerFail, and
			// InputAnalogFault and InputControlled both give ForceTamper. ToZendenex tells
			// HardwareProblem apart only by the SPECIAL device type it sets.
			switch (eventType)
			{
				case ThirdPartyDeviceEventType.InputMassNotification:
					return InternalAlarmType.External2;
				case ThirdPartyDeviceEventType.InputFinalAlarm:
					return InternalAlarmType.DeviceOpenning;
				case ThirdPartyDeviceEventType.InputDetected:
					return InternalAlarmType.Isolated;
                case ThirdPartyDeviceEventType.InputMemory:
                    return InternalAlarmType.Sealed;
                case ThirdPartyDeviceEventType.ForcedPointIsolate:
                    return InternalAlarmType.DeviceClosed;
                case ThirdPartyDeviceEventType.InputAnalogFire :
                    return InternalAlarmType.FireAlarm;
                case ThirdPartyDeviceEventType.InputMedicalAlarm:
                    return InternalAlarmType.MadAlarm;
                case ThirdPartyDeviceEventType.HardwareProblem:
                    return InternalAlarmType.PowerFail;
                case ThirdPartyDeviceEventType.SoftwareProblem:
                    return InternalAlarmType.Watchdog;
                case ThirdPartyDeviceEventType.SystemDialerFail:
                    return InternalAlarmType.DialerFail;
				case ThirdPartyDeviceEventType.SecurityTrue:
                    return InternalAlarmType.ExternalError;
                case ThirdPartyDeviceEventType.SecurityFalse:
                    return InternalAlarmType.ExternalErrorNormal;
                case ThirdPartyDeviceEventType.InputDuress:
                    return InternalAlarmType.DuressAlarm;
                case ThirdPartyDeviceEventType.InputAnalogFault :
                case ThirdPartyDeviceEventType.InputControlled:
                    return InternalAlarmType.ForceTamper;
                case ThirdPartyDeviceEventType.OutputFail:
                    return InternalAlarmType.PowerFail;
                case ThirdPartyDeviceEventType.InputProtectedPremises:
                    return InternalAlarmType.LongOpenning;
                case ThirdPartyDeviceEventType.OutputActive :
                    return InternalAlarmType.Athorisationb;
                default:
					return InternalAlarmType.ForceTamper;
			}
		}

		/// <summary>
		/// Returns null for alarm types without a mapping, which drops the message. Several types
		/// (ForceTamper, Doorguard, Athorisationb, Glassbreak) collapse to InputControlled.
		/// </summary>
		private static ThirdPartyDeviceEventType? convertInternalAlarmType(InternalAlarmType eventType)
		{
			// Called from the default case of the InternalPointAlarm branch. Example: DialerFail
			// gives SystemDialerFail, which ToZendenex maps back to DialerFail.
			switch (eventType)
			{
				case InternalAlarmType.PowerFail:
					return ThirdPartyDeviceEventType.OutputFail;
				case InternalAlarmType.External2:
					return ThirdPartyDeviceEventType.InputMassNotification;
				case InternalAlarmType.DeviceOpenning:
					return ThirdPartyDeviceEventType.InputFinalAlarm;
				case InternalAlarmType.Isolated:
					return ThirdPartyDeviceEventType.InputDetected;
				case InternalAlarmType.Sealed:
					return ThirdPartyDeviceEventType.InputMemory;
				case InternalAlarmType.DeviceClosed:
					return ThirdPartyDeviceEventType.ForcedPointIsolate;
				case InternalAlarmType.FireAlarm:
					return ThirdPartyDeviceEventType.InputAnalogFire;
				case InternalAlarmType.MadAlarm:
					return ThirdPartyDeviceEventType.InputMedicalAlarm;
				case InternalAlarmType.ForceTamper:
				case InternalAlarmType.Doorguard:
				case InternalAlarmType.Athorisationb:
				case InternalAlarmType.Glassbreak:
					return ThirdPartyDeviceEventType.InputControlled;
				case InternalAlarmType.Watchdog:
					return ThirdPartyDeviceEventType.SoftwareProblem;
				case InternalAlarmType.DuressAlarm:
					return ThirdPartyDeviceEventType.InputDuress;
				case InternalAlarmType.DialerFail:
					return ThirdPartyDeviceEventType.SystemDialerFail;
				case InternalAlarmType.ExternalError:
					return ThirdPartyDeviceEventType.SecurityTrue;
				case InternalAlarmType.ExternalErrorNormal:
					return ThirdPartyDeviceEventType.SecurityFalse;
				case InternalAlarmType.Door2NotOpened:
					return ThirdPartyDeviceEventType.InputDuress;
				case InternalAlarmType.LongOpenning:
					return ThirdPartyDeviceEventType.InputProtectedPremises;
				case InternalAlarmType.Cktrip:
					return ThirdPartyDeviceEventType.InputAnalogHeat;
			}

			return null;
		}

        /// <summary>
        /// Hardware types without a mapping (including USER, NONE, IPI, EIN and CIN variants not
        /// listed) become IO.
        /// </summary>
        private static SolroviaDeviceType convertDeviceType(ThirdPartyDeviceHardwareType hardwareType)
        {
            // Pairs with convertHardwareType, which is many-to-one: CKT, OUT and POINT_GROUP all
            // convert to PNT, and PNT converts back here to POINT. Those device types therefore
            // return as POINT unless a ToZendenex case overrides them.
            switch (hardwareType)
            {
                case ThirdPartyDeviceHardwareType.CIN:
                    return SolroviaDeviceType.CIN;
                case ThirdPartyDeviceHardwareType.IP:
                    return SolroviaDeviceType.IP;
                case ThirdPartyDeviceHardwareType.LGR:
                    return SolroviaDeviceType.LGR;
                case ThirdPartyDeviceHardwareType.ACC:
                    return SolroviaDeviceType.ACC;
                case ThirdPartyDeviceHardwareType.PNT:
                    return SolroviaDeviceType.POINT;
                case ThirdPartyDeviceHardwareType.PT:
                    return SolroviaDeviceType.PT;
                case ThirdPartyDeviceHardwareType.IPG:
                    return SolroviaDeviceType.IPG;
                case ThirdPartyDeviceHardwareType.ANALOGUE:
                    return SolroviaDeviceType.ANALOGUE;
                case ThirdPartyDeviceHardwareType.IO:
                    return SolroviaDeviceType.IO;
                case ThirdPartyDeviceHardwareType.ACU:
                    return SolroviaDeviceType.ACU;
                case ThirdPartyDeviceHardwareType.COM:
                    return SolroviaDeviceType.COM;
                case ThirdPartyDeviceHardwareType.SPE:
                    return SolroviaDeviceType.SPE;
                case ThirdPartyDeviceHardwareType.ACU_TYPE3:
                    return SolroviaDeviceType.ACU_TYPE3;
                case ThirdPartyDeviceHardwareType.FIN:
                    return SolroviaDeviceType.FIN;
                case ThirdPartyDeviceHardwareType.AUTO:
                    return SolroviaDeviceType.AUTO;
                case ThirdPartyDeviceHardwareType.LPA:
                    return SolroviaDeviceType.LPA;
                case ThirdPartyDeviceHardwareType.LIB:
                    return SolroviaDeviceType.LIB;
                case ThirdPartyDeviceHardwareType.DO:
                    return SolroviaDeviceType.DO;
                case ThirdPartyDeviceHardwareType.LOU:
                    return SolroviaDeviceType.LOU;
                case ThirdPartyDeviceHardwareType.JKT:
                    return SolroviaDeviceType.JKT;
                case ThirdPartyDeviceHardwareType.ACU_TYPE2:
                    return SolroviaDeviceType.ACU_TYPE2;
                default:
                    // USER falls here, so an area event sent back as an internal alarm goes out on
                    // an IO device. An example is the InputFinalAlarm of a non-Isolated reminder.
                    return SolroviaDeviceType.IO;
            }
        }

        /// <summary>
        /// Device types without a mapping become NONE. OutputPoint is the only device type that
        /// maps to USER, which in ToOpenSolrovia selects the area or schedule message shapes.
        /// </summary>
        private static ThirdPartyDeviceHardwareType convertHardwareType(SolroviaDeviceType hardwareType)
        {
            // Examples: JKT_TYPE2 and CheckGuardPoint both give JKT, IPOA and IPG both give IPG,
            // and IPOA3 gives IPI.
            switch (hardwareType)
            {
                case SolroviaDeviceType.CIN:
                    return ThirdPartyDeviceHardwareType.CIN;
                case SolroviaDeviceType.ACC:
                    return ThirdPartyDeviceHardwareType.ACC;
                case SolroviaDeviceType.POINT_GROUP:
                case SolroviaDeviceType.POINT:
                case SolroviaDeviceType.OUT:
                case SolroviaDeviceType.ElectronicCard:
                case SolroviaDeviceType.CKT:
                case SolroviaDeviceType.LOOP:
                case SolroviaDeviceType.EXTIN:
                case SolroviaDeviceType.EXTIN1:
                    return ThirdPartyDeviceHardwareType.PNT;
                case SolroviaDeviceType.ACU:
                    return ThirdPartyDeviceHardwareType.ACU;
                case SolroviaDeviceType.SYSTEM:
                case SolroviaDeviceType.URS:
                case SolroviaDeviceType.SPE:
                case SolroviaDeviceType.SPECIAL:
                    return ThirdPartyDeviceHardwareType.SPE;
                case SolroviaDeviceType.ACU_TYPE3:
                    return ThirdPartyDeviceHardwareType.ACU_TYPE3;
                case SolroviaDeviceType.AUTO:
                    return ThirdPartyDeviceHardwareType.AUTO;
                case SolroviaDeviceType.JKT:
                case SolroviaDeviceType.JKT_TYPE2:
                case SolroviaDeviceType.CheckGuardPoint:
                    return ThirdPartyDeviceHardwareType.JKT;
                case SolroviaDeviceType.COM:
                    return ThirdPartyDeviceHardwareType.COM;
                case SolroviaDeviceType.DO:
                    return ThirdPartyDeviceHardwareType.DO;
                case SolroviaDeviceType.LGR:
                case SolroviaDeviceType.LGR_TYPE2:
                case SolroviaDeviceType.LGR_TYPE3:
                    return ThirdPartyDeviceHardwareType.LGR;
                case SolroviaDeviceType.FIN:
                    return ThirdPartyDeviceHardwareType.FIN;
                case SolroviaDeviceType.EIN:
                    return ThirdPartyDeviceHardwareType.EIN;
                case SolroviaDeviceType.LIB:
                    return ThirdPartyDeviceHardwareType.LIB;
                case SolroviaDeviceType.ANALOGUE:
                    return ThirdPartyDeviceHardwareType.ANALOGUE;
                case SolroviaDeviceType.LPA:
                    return ThirdPartyDeviceHardwareType.LPA;
                case SolroviaDeviceType.IP:
                    return ThirdPartyDeviceHardwareType.IP;
                case SolroviaDeviceType.IPG:
                case SolroviaDeviceType.IPOA:
                    return ThirdPartyDeviceHardwareType.IPG;
                case SolroviaDeviceType.IPOA3:
                    return ThirdPartyDeviceHardwareType.IPI;
                case SolroviaDeviceType.DIALERMODEM:
                case SolroviaDeviceType.PT:
                    return ThirdPartyDeviceHardwareType.PT;
                case SolroviaDeviceType.LOU:
                    return ThirdPartyDeviceHardwareType.LOU;
                case SolroviaDeviceType.OutputPoint:
                    return ThirdPartyDeviceHardwareType.USER;
                case SolroviaDeviceType.ACU_TYPE2:
                    return ThirdPartyDeviceHardwareType.ACU_TYPE2;
                case SolroviaDeviceType.LocalInput:
                case SolroviaDeviceType.IOU:
                case SolroviaDeviceType.IO:
                case SolroviaDeviceType.EXTOUT:
                case SolroviaDeviceType.EXTOUT1:
                case SolroviaDeviceType.LCD:
                case SolroviaDeviceType.EOU:
                case SolroviaDeviceType.NODEVICE:
                    return ThirdPartyDeviceHardwareType.IO;
                default:
                    // NONE is not USER, so in ToOpenSolrovia an unknown device type still gets the
                    // device or isolate shape. On the way back convertDeviceType turns NONE into
                    // IO.
                    return ThirdPartyDeviceHardwareType.NONE;
            }
        }
    }
}
