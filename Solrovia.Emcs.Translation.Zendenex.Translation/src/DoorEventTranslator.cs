/*
 * Translates door and access-control events in both directions between panel messages and
 * monitoring messages. ToOpenSolrovia checks the payload type against the function code and picks
 * a DoorEventType. It gathers controller, area, reader and card details into locals, then builds
 * one card, isolate or plain door message from them. ToZendenex goes the other way: it picks an
 * internal alarm, card-access, status or isolate event from the DoorEventType and wraps it in a
 * panel message addressed by DetermineRtuNumber. The two convertRtuStatus overloads and the power
 * and isolation switches are paired tables, so a change on one side usually needs the matching
 * change on the other.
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

    /// <summary>
    /// Class which translates door events between ZENDENEX and SOLROVIA.
    /// </summary>
    internal class DoorEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Holds no state of its own; the controller offset, system id and site time zones go
        /// straight to the base class constructor.
        /// </summary>
        public DoorEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData) : base(controllerOffset, systemId, timeZoneData) { }

        /// <summary>
        /// Builds a single monitoring message from one panel event. Null is returned, not an empty
        /// list, when the payload is not an ZendenexEvent, the payload type does not match the
        /// function code, or the status or alarm has no mapping. A successful result always holds
        /// exactly one message.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // isIsolated is only set by the InternalRestore and InputStatus cases, and
            // isolateCause only by the isolation branch. Every other path hands false and
            // CauseType.None to the message constructors.
            bool isIsolated = false;
            CauseType isolateCause = CauseType.None;

            // The switch below fills these locals, and they are read once at the end. A branch
            // that leaves one unset puts its starting value in the built message: eventType
            // Door_Forced, controllerId 0, area null, readerType 0 and DoorReaderType.None.
            DoorEventType eventType = DoorEventType.Door_Forced;
            ushort controllerId = 0;
            int? area = null;
            DoorEventType? isolatedEvent = null;
            SolroviaCardNumber cardNumber = null;
            byte[] cardData = null;
            int readerType = 0;
            DoorReaderType doorReaderType = DoorReaderType.None;

            // A payload that is not a ZendenexEvent, a null payload included, ends the translation
            // before any time or address work is done.
            ZendenexEvent zendenexEvent = message.Payload as ZendenexEvent;

            if (zendenexEvent == null)
            {
                return null;
            }

            // The payload's device time and date fields are turned into UTC by the base class,
            // keyed by the source address. The one result is used for whichever message is built
            // below.
            DateTime utcEventTime = GetDeviceEventTimeUtc(sourceAddress, zendenexEvent.Time, zendenexEvent.Date);

            LogicalAddress eventSource = DetermineEventAddress(message);

            List<Message> messages = new List<Message>();

            // The function code decides which payload subtype is expected. A function code with no
            // case here returns null from the default case.
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.AccessActivity:
                {
                    // Card reads and access decisions arrive as CardAccessAlarmEvent; a payload of
                    // any other type returns null.
                    CardAccessAlarmEvent cardAccessAlarmEvent = zendenexEvent as CardAccessAlarmEvent;

                    if (cardAccessAlarmEvent == null)
                    {
                        return null;
                    }

                    // The reader number is the controller id unless the extended fields name an
                    // access point. Example: ReaderNumber 3 with AccessPointId 12, a non-None
                    // point type and IsOutReader true ends with controllerId 12, readerType 3 and
                    // doorReaderType Exit.
                    controllerId = (ushort)cardAccessAlarmEvent.ReaderNumber;

                    // An access status that convertRtuStatus cannot map drops the whole event.
                    DoorEventType? eventTypeFromRtuStatus = convertRtuStatus(cardAccessAlarmEvent.Status);

                    if (!eventTypeFromRtuStatus.HasValue)
                    {
                        return null;
                    }

                    eventType = eventTypeFromRtuStatus.Value;
                    
                    // Area, access point and card details are only read when the panel sent the
                    // extended form. Without it, cardNumber stays null and the event becomes a
                    // plain door message with no area.
                    if (cardAccessAlarmEvent.HasExtraParameters)
                    {
                        area = cardAccessAlarmEvent.Area;

                        if (cardAccessAlarmEvent.AccessPointId > 0 && 
                            cardAccessAlarmEvent.AccessPointType != CardAccessPointType.None)
                        {
                            controllerId = (ushort)cardAccessAlarmEvent.AccessPointId;
                            readerType = cardAccessAlarmEvent.ReaderNumber;
                            doorReaderType = cardAccessAlarmEvent.IsOutReader ? DoorReaderType.Exit : 
                                                                                DoorReaderType.Entry;
                        }

                        // cardData is kept even when cardNumber is cleared below, but it can only
                        // reach a message through the card-event branch, which needs cardNumber.
                        cardNumber = cardAccessAlarmEvent.CardNumber;
                        cardData = cardAccessAlarmEvent.RawCardData;

                        // If event has extra parameters but no card data (e.g. door forced) don't include the array.

                        if (!cardAccessAlarmEvent.HasExtraParameters || 
                            (cardNumber.CardNumber64 == 0 && !statusExpectsCardData(eventTypeFromRtuStatus.Value)))
                        {
                            // Reached for a zero 64-bit card number whose event type is listed in
                            // statusExpectsCardData. Example: status AccessDenied maps to
                            // Access_Denied, which is listed, so a zero card gives a plain
                            // DoorEventMessage. AccessGranted maps to Card, which is not listed,
                            // so a zero card still gives a DoorCardEvent.
                            cardNumber = null;
                        }
                    }

                    break;
                }
 
                // A restore enters the alarm branch with isIsolated set. DoorForced and
                // DoorOpenTooLong turn the flag back off and choose their stats type instead. For
                // every other alarm type it stays true and is passed to DoorEventMessage in the
                // isIsolated position.
                case ZendenexFunctionCode.InternalRestore:
                    isIsolated = true; // Represent an isolation by including the original event as an isolated event.
                    goto case ZendenexFunctionCode.InternalAlarm;

                case ZendenexFunctionCode.InternalAlarm:
                {
                    InternalAlarmEvent internalEvent = zendenexEvent as InternalAlarmEvent;

                    if (internalEvent == null)
                    {
                        return null;
                    }

                    // Same pattern as the access branch: DeviceNumber is the controller id until
                    // an access point is named, and then it moves into readerType.
                    controllerId = (ushort)internalEvent.DeviceNumber;

                    if (internalEvent.HasExtraParameters)
                    {
                        area = internalEvent.Area;

                        if (internalEvent.AccessPointId > 0 && 
                            internalEvent.AccessPointType != CardAccessPointType.None)
                        {
                            controllerId = (ushort)internalEvent.AccessPointId;
                            readerType = internalEvent.DeviceNumber;
                            doorReaderType = internalEvent.IsOutReader ? DoorReaderType.Exit : 
                                                                         DoorReaderType.Entry;
                        }
                    }

                    // Each alarm type picks its event from the device type, the point class or the
                    // reader side. An alarm type without a case here returns null.
                    switch (internalEvent.AlarmType)
                    {
                        case InternalAlarmType.DoorForced:
                            // isIsolated can only be true here when the function code was
                            // InternalRestore.
                            if (isIsolated)
                            {
                                isIsolated = false; // Represent a restore by setting the event to be restore.
                                eventType = DoorEventType.Door_Forcedstats;
                            }
                            else
                            {
                                eventType = DoorEventType.Door_Forced;
                            }
                            break;

                        case InternalAlarmType.DoorOpenTooLong:
                            if (isIsolated)
                            {
                                isIsolated = false; // Represent a restore by setting the event to be restore.
                                eventType = DoorEventType.Door_Openstats;
                            }
                            else
                            {
                                eventType = DoorEventType.Door_Open;
                            }
                            break;

                        case InternalAlarmType.TamperAlarm:
                            // Only RTUI and RTUR are handled. Any other device type leaves
                            // eventType at the Door_Forced value it was given at the top.
                            switch (internalEvent.DeviceType)
                            {
                                case SolroviaDeviceType.RTUI:
                                    eventType = DoorEventType.DoorController_Tamper;
                                    break;
                                case SolroviaDeviceType.RTUR:
                                    eventType = DoorEventType.Reader_Tamper;
                                    break;
                            }
                            break;

                        case InternalAlarmType.MainsFailureAlarm:
                            // The same mains failure is split by point class. Latched points give
                            // the Access_ type and any other class gives the PowerSupply_ type.
                            // ToZendenex reverses this by sending Latched for the Access_ types.
                            eventType = internalEvent.PointClass == PointClassType.Latched ? 
                                DoorEventType.Access_Supplyfail : 
                                DoorEventType.PowerSupply_Mainsfail;
                            break;

                        case InternalAlarmType.MainsRestoredAlarm:
                            // Restored mains uses the same point-class split as the failure case.
                            // ToZendenex sends Access_Supply back as Latched and PowerSupply_Mains
                            // as None.
                            eventType = internalEvent.PointClass == PointClassType.Latched ? 
                                DoorEventType.Access_Supply : 
                                DoorEventType.PowerSupply_Mains;
                            break;

                        case InternalAlarmType.MainsAlarm:
                            switch (internalEvent.DeviceType)
                            {
                                case SolroviaDeviceType.RTUD:
                                    // For RTUD, the exit variant needs both the extended fields
                                    // and IsOutReader, so a short-form event always gets the input
                                    // variant.
                                    eventType = internalEvent.HasExtraParameters && internalEvent.IsOutReader ?
                                        DoorEventType.ExitDbattState : 
                                        DoorEventType.InputDbattState;
                                    break;
                                case SolroviaDeviceType.RTUR:
                                    eventType = DoorEventType.Reader_Lowbattery;
                                    break;
                                case SolroviaDeviceType.ZM1:
                                    eventType = DoorEventType.ZM1_MainsPower;
                                    break;
                                default:
                                    // Device types without their own case are split by point
                                    // class: Latched gives Access_Power, and anything else gives
                                    // DCU_Power. This matches the Latched and None classes that
                                    // ToZendenex sends for these two types.
                                    eventType = internalEvent.PointClass == PointClassType.Latched ? 
                                        DoorEventType.Access_Power : 
                                        DoorEventType.DCU_Power;
                                    break;
                            }
                            break;

                        case InternalAlarmType.BatteryRestoredAlarm:
                            // As with MainsAlarm, RTUD takes exit or input from IsOutReader only
                            // in the extended form. For RTUR and RTUI the Latched split also needs
                            // the extended form, so a short-form event gets Reader_Restored or
                            // PowerSupply_Mainsfail whatever its point class. Any other device
                            // type leaves eventType at Door_Forced.
                            switch (internalEvent.DeviceType)
                            {
                                case SolroviaDeviceType.RTUD:
                                    eventType = internalEvent.HasExtraParameters && internalEvent.IsOutReader ?
                                        DoorEventType.ExitBattStateRestored :
                                        DoorEventType.InputBattStateRestored;
                                    break;
                                case SolroviaDeviceType.RTUR:
                                    if (internalEvent.HasExtraParameters && 
                                        internalEvent.PointClass == PointClassType.Latched)
                                    {
                                        eventType = DoorEventType.RemoteAccess_Stat;
                                    }
                                    else
                                    {
                                        eventType = DoorEventType.Reader_Restored;
                                    }
                                    break;
                                case SolroviaDeviceType.RTUI:
                                    if (internalEvent.HasExtraParameters && 
                                        internalEvent.PointClass == PointClassType.Latched)
                                    {
                                        eventType = DoorEventType.Access_Supplyfail;
                                    }
                                    else
                                    {
                                        eventType = DoorEventType.PowerSupply_Mainsfail;
                                    }
                                    break;
                            }
                            break;

                        case InternalAlarmType.GeneralAlarm:
                            // An RTUR general alarm becomes Reader_Lowbattery; every other device
                            // type, RTUI included, gives General_Error.
                            switch (internalEvent.DeviceType)
                            {
                                case SolroviaDeviceType.RTUR:
                                    eventType = DoorEventType.Reader_Lowbattery;
                                    break;
                                case SolroviaDeviceType.RTUI:
                                default:
                                    eventType = DoorEventType.General_Error;
                                    break;
                            }
                            break;

                        case InternalAlarmType.InternalConfigurationFailure:
                            eventType = DoorEventType.Driver_Problem;
                            break;

                        case InternalAlarmType.DoorLocked:
                            // doorReaderType is only Entry when the extended fields named an
                            // access point and the reader is not the out reader. In every other
                            // case the exit lock type is chosen, including the short form, where
                            // doorReaderType stays None.
                            eventType = doorReaderType == DoorReaderType.Entry
                                ? DoorEventType.Reader_LockClosed
                                : DoorEventType.ExitReader_LockClosed;

                            break;

                        case InternalAlarmType.WatchDog:
                            eventType = DoorEventType.WatchdogResetState;
                            break;

                        case InternalAlarmType.FirmwareUpdate:
                            eventType = DoorEventType.MemoryUpdate;
                            break;

                        default:
                            return null;
                    }

                    break;
                }

                case ZendenexFunctionCode.InputStatus:
                    isIsolated = true; // This event is an isolate, set it to include the original event as an isolated event.
                    goto case ZendenexFunctionCode.IsolationStatus;

                case ZendenexFunctionCode.IsolationStatus:
                {
                    // A payload that is not an InternalPointIsolate skips all of the mapping
                    // below, so the message is then built from the starting values set at the top.
                    InternalPointIsolate pointEvent = zendenexEvent as InternalPointIsolate;

                    if (pointEvent != null)
                    {
                        controllerId = (ushort)pointEvent.DeviceNumber;

                        // An isolate type outside these four leaves isolateCause at
                        // CauseType.None.
                        switch (pointEvent.IsolateType)
                        {
                            case InternalIsolateEventType.Isolated:
                                isolateCause = CauseType.Isolated;
                                break;
                            case InternalIsolateEventType.Deisolated:
                                isolateCause = CauseType.Final;
                                break;
                            case InternalIsolateEventType.Ignored:
                                isolateCause = CauseType.Ignored;
                                break;
                            case InternalIsolateEventType.Deignored:
                                isolateCause = CauseType.Deignored;
                                break;
                        }

                        // Every recognised point isolate becomes General_Isolation, which selects
                        // the DoorIsolateEvent branch at the end. isolatedEvent records which
                        // alarm the isolation covered.
                        eventType = DoorEventType.General_Isolation;

                        // This is the reverse of the EventIsolated mapping in ToZendenex, and the
                        // two lists must be kept in step. Any alarm type outside these five drops
                        // the whole event.
                        switch (pointEvent.AlarmType)
                        {
                            case InternalAlarmType.GeneralAlarm:
                                isolatedEvent = DoorEventType.General_Error;
                                break;
                            case InternalAlarmType.MainsFailureAlarm:
                                isolatedEvent = DoorEventType.PowerSupply_Mainsfail;
                                break;
                            case InternalAlarmType.MainsAlarm:
                                isolatedEvent = DoorEventType.DCU_Power;
                                break;
                            // BatteryRestoredAlarm pairs with Door_Openstats here, and the reverse
                            // switch in ToZendenex maps Door_Openstats back to
                            // BatteryRestoredAlarm, so the pair survives a round trip.
                            case InternalAlarmType.BatteryRestoredAlarm:
                                isolatedEvent = DoorEventType.Door_Openstats;
                                break;
                            case InternalAlarmType.Unknown: // Device isolation events have no attached event.
                                isolatedEvent = null;
                                break;
                            default:
                                return null;
                        }
                    }

                    break;
                }

                case ZendenexFunctionCode.RtuStatus:
                {
                    // Payloads that do not implement IZendenexStatusReport skip the block, and the
                    // message is built from the starting values.
                    IZendenexStatusReport statusReport = zendenexEvent as IZendenexStatusReport;

                    if (statusReport != null)
                    {
                        controllerId = (ushort)statusReport.DeviceNumber;

                        // Only the online status is forwarded; any other status produces no
                        // message. ZM1 devices get their own online event type.
                        if (statusReport.StatusType != RtuStatusType.Online)
                        {
                            return null;
                        }

                        eventType = statusReport.DeviceType == SolroviaDeviceType.ZM1
                            ? DoorEventType.ZM1_Online
                            : DoorEventType.DeviceOnLine;
                    }

                    break;
                }

                default:
                    return null;
            }

            // The message type is chosen in priority order. A card number, which only the access
            // branch can set, gives a card event. General_Isolation, which only the isolation
            // branch sets, gives an isolate event. Everything else becomes a plain door event.
            // Each branch asks for JSON format and attaches the raw panel bytes from
            // message.GetBytes().
            if (cardNumber != null)
            {
                // The card event passes a literal false in the isIsolated position; the access
                // branch never sets that flag. The card number is widened to long for the
                // constructor.
                DoorCardEvent cardEvent = new DoorCardEvent(eventSource,
                                                            sourceAddress,
                                                            utcEventTime,
                                                            controllerId,
                                                            null,
                                                            null,
                                                            isolateCause,
                                                            null,
                                                            eventType,
                                                            false,
                                                            (long)cardNumber.CardNumber,
                                                            cardNumber.Issue,
                                                            cardNumber.Facility,
                                                            cardData,
                                                            area,
                                                            readerType,
                                                            doorReaderType,
                                                            MessageFormat.Json,
                                                            message.GetBytes());

                messages.Add(cardEvent);
            }
            else if (eventType == DoorEventType.General_Isolation)
            {
                // The isolate event carries isolatedEvent where other events carry the door event
                // type, and it takes no area or reader arguments.
                messages.Add(new DoorIsolateEvent(eventSource,
                                                  sourceAddress,
                                                  utcEventTime,
                                                  controllerId,
                                                  null,
                                                  null,
                                                  isolateCause,
                                                  null,
                                                  isolatedEvent,
                                                  isIsolated,
                                                  MessageFormat.Json,
                                                  message.GetBytes()));
            }
            else
            {
                // The plain door event carries area and reader details when the access or alarm
                // branch found them. Otherwise it carries the null area, zero readerType and
                // DoorReaderType.None set at the top.
                messages.Add(new DoorEventMessage(eventSource,
                                                  sourceAddress,
                                                  utcEventTime,
                                                  controllerId,
                                                  null,
                                                  null,
                                                  isolateCause,
                                                  null,
                                                  eventType,
                                                  isIsolated,
                                                  area,
                                                  readerType,
                                                  doorReaderType,
                                                  MessageFormat.Json,
                                                  message.GetBytes()));
            }

            return messages;
        }

        /// <summary>
        /// Converts one monitoring door message into one panel message. It returns null when the
        /// message is not a DoorEventMessage, when the event type has no case, or when a case drops
        /// a restore. Several cases change doorEvent.Restore for the length of one call, so the
        /// caller's message object is modified while this runs.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            DateTime localDateTime;

            DoorEventMessage doorEvent = message as DoorEventMessage;

            if (doorEvent == null)
            {
                return null;
            }

            // Only events addressed to a device node are shifted to that device's local time. For
            // other node types, the UTC timestamp is used unchanged as the event time.
            if (doorEvent.EventAddress.Type == NodeType.Device)
            {
                localDateTime = GetDeviceLocalTime(doorEvent.EventAddress, message.UtcTimestamp);
            }
            else
            {
                localDateTime = message.UtcTimestamp;
            }

            ZendenexEvent newEvent = null;
            bool convertIsolate = false;

            // area may be null. The alarm and isolate builders pass it on as it is, the status
            // events turn null into 0, and the card builder reads the message's area itself and
            // turns null into 1.
            int? area = doorEvent.Area;

            switch (doorEvent.EventType)
            {
                case DoorEventType.Door_Forced:
                    // A Door_Forced restore produces nothing here. The panel restore for this
                    // alarm comes from Door_Forcedstats below, which is the type ToOpenSolrovia
                    // gives a DoorForced restore.
                    if (doorEvent.Restore)
                    {
                        return null;
                    }
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.DoorForced, SolroviaDeviceType.DCU, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.Door_Forcedstats:
                    // We assume an unrestore isn't sent; send the alarm as a restore, then put the message back.
                    if (doorEvent.Restore)
                    {
                        return null;
                    }
                    // The order matters: Restore must be true while createInternalAlarmEvent runs,
                    // because that is where the panel event reads it. It is set back to false only
                    // after the event is built.
                    doorEvent.Restore = true;
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.DoorForced, SolroviaDeviceType.DCU, area, PointClassType.None, localDateTime);
                    doorEvent.Restore = false;
                    break;
                case DoorEventType.Door_Open:
                    // Door_Open passes the message's own Restore flag through, so this one type
                    // covers both the alarm and its restore.
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.DoorOpenTooLong, SolroviaDeviceType.DCU, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.Door_HeldOpenstats:
                case DoorEventType.ExitDoor_Openstats:
                    // Both held-open types become a DoorOpenTooLong restore by the same set, call
                    // and clear steps as Door_Forcedstats. A message already flagged as a restore
                    // gives nothing.
                    if (doorEvent.Restore)
                    {
                        return null;
                    }
                    doorEvent.Restore = true;
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.DoorOpenTooLong, SolroviaDeviceType.DCU, area, PointClassType.None, localDateTime);
                    doorEvent.Restore = false;
                    break;
                case DoorEventType.Door_Openstats:
                    // Unlike the stats cases above, a message already flagged as a restore is not
                    // dropped; it is still sent as a DoorOpenTooLong restore. After the call
                    // Restore is false, whatever value it held before.
                    doorEvent.Restore = true;
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.DoorOpenTooLong, SolroviaDeviceType.DCU, area, PointClassType.None, localDateTime);
                    doorEvent.Restore = false;
                    break;
                case DoorEventType.DoorController_Tamper:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.TamperAlarm, SolroviaDeviceType.RTUI, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.Reader_Tamper:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.TamperAlarm, SolroviaDeviceType.RTUR, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.RemoteAccess:
                    // A remote unlock goes out as a card-access event with the RemoteUnlock
                    // status, which convertRtuStatus maps back to RemoteAccess on the way in.
                    newEvent = createCardAccessAlarmEvent(doorEvent, CardAccessStatusType.RemoteUnlock, localDateTime);
                    break;

                // The PowerSupply_, DCU_ and Access_ types share three alarm types and differ only
                // in point class. The first two groups use None and the Access_ group uses
                // Latched, which matches the split ToOpenSolrovia makes for MainsFailureAlarm,
                // MainsRestoredAlarm and MainsAlarm.
                case DoorEventType.PowerSupply_Mainsfail:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.MainsFailureAlarm, SolroviaDeviceType.RTUI, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.PowerSupply_Mains:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.MainsRestoredAlarm, SolroviaDeviceType.RTUI, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.DCU_Power:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.MainsAlarm, SolroviaDeviceType.RTUI, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.Reader_Restored:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.BatteryRestoredAlarm, SolroviaDeviceType.RTUR, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.Access_Supplyfail:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.MainsFailureAlarm, SolroviaDeviceType.RTUI, area, PointClassType.Latched, localDateTime);
                    break;
                case DoorEventType.Access_Supply:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.MainsRestoredAlarm, SolroviaDeviceType.RTUI, area, PointClassType.Latched, localDateTime);
                    break;
                case DoorEventType.Access_Power:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.MainsAlarm, SolroviaDeviceType.RTUI, area, PointClassType.Latched, localDateTime);
                    break;
                case DoorEventType.General_Error:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.GeneralAlarm, SolroviaDeviceType.RTUI, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.Reader_Lowbattery:
                    // Reader_Lowbattery goes out as an RTUR MainsAlarm, which ToOpenSolrovia maps
                    // back to Reader_Lowbattery.
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.MainsAlarm, SolroviaDeviceType.RTUR, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.InputBattStateRestored:
                    // Only the input-side battery types have cases. ExitBattStateRestored and
                    // ExitDbattState, which ToOpenSolrovia can produce, reach the default and
                    // return null.
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.BatteryRestoredAlarm, SolroviaDeviceType.RTUD, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.InputDbattState:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.MainsAlarm, SolroviaDeviceType.RTUD, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.Reader_LockClosed:
                case DoorEventType.ExitReader_LockClosed:
                    // Entry and exit lock types both become DoorLocked. With the None point class
                    // used here, the short overload is taken and the reader side is not passed to
                    // the panel event.
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.DoorLocked, SolroviaDeviceType.RTUI, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.WatchdogResetState:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.WatchDog, SolroviaDeviceType.RTUI, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.MemoryUpdate:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.FirmwareUpdate, SolroviaDeviceType.RTUI, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.General_Isolation:
                    // No event is built yet. The isolate is built after the switch, where the
                    // isolated alarm can be read from a DoorIsolateEvent.
                    convertIsolate = true;
                    break;

                case DoorEventType.DeviceOnLine:
                    // The object id is cast to int and used as the device number, and a null area
                    // becomes 0.
                    newEvent = EventTranslatorBase.CreateRtuStatusEvent(SolroviaDeviceType.RTUI, (int)doorEvent.ObjectId, RtuStatusType.Online, area.GetValueOrDefault(), localDateTime);
                    break;
                case DoorEventType.ZM1_Online:
                    newEvent = EventTranslatorBase.CreateRtuStatusEvent(SolroviaDeviceType.ZM1, (int)doorEvent.ObjectId, RtuStatusType.Online, area.GetValueOrDefault(), localDateTime);
                    break;

                case DoorEventType.Driver_Problem:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.InternalConfigurationFailure, SolroviaDeviceType.RTUI, area, PointClassType.None, localDateTime);
                    break;
                case DoorEventType.ZM1_MainsPower:
                    newEvent = createInternalAlarmEvent(doorEvent, InternalAlarmType.MainsAlarm, SolroviaDeviceType.ZM1, area, PointClassType.None, localDateTime);
                    break;

                // All Access Control types can theoretically be sent back as an AccessActivity event.
                case DoorEventType.Lift_Egress:
                case DoorEventType.TimezoneFault:
                case DoorEventType.IllegalCode:
                case DoorEventType.Card_Disabled:
                case DoorEventType.GeneralRemoteGenericUnknownEventcode:
                case DoorEventType.AccessGrantedManual:
                case DoorEventType.Out_of_Range_Access_Denied:
                case DoorEventType.ASRNotFound:
                case DoorEventType.AccessUnknown:
                case DoorEventType.Card_Timezone_Restricted:
                case DoorEventType.Card_Antipass_Restricted:
                case DoorEventType.Card_ACL_Restricted:
                case DoorEventType.Reader_Occupancy:
                case DoorEventType.TwoPersonRule:
                case DoorEventType.Card_PIN_Required:
                case DoorEventType.Card:
                case DoorEventType.PINTimeout:
                case DoorEventType.Card_Wrong_Code:
                case DoorEventType.Reader_Lockdown:
                case DoorEventType.Card_Disarmed_Restricted:
                case DoorEventType.Card_PortDisabled:
                case DoorEventType.Card_Duress:
                case DoorEventType.Door_Open_On_Access_Denied:
                case DoorEventType.Card_Not_Held:
                case DoorEventType.WrongTimeZone:
                case DoorEventType.InvalidOperationTimeZone:
                case DoorEventType.Card_Expired:
                case DoorEventType.WrongATS:
                case DoorEventType.WrongCardFormatHSY:
                case DoorEventType.ASRTimeZoneNotValidForCard:
                case DoorEventType.DifferentCardOnReader:
                case DoorEventType.Reader_PINChange:
                case DoorEventType.ExitReader_PINChange:
                case DoorEventType.DifferentCardOnTimeOut:
                case DoorEventType.ExitReader_TimezoneFault:
                case DoorEventType.ExitReader_PortDisabled:
                case DoorEventType.Access_Denied:
                case DoorEventType.Reader_Alternate:
                case DoorEventType.ExitReader_DoorOpenOnAccessDenied:
                case DoorEventType.ExitReader_ACL_Restricted:
                case DoorEventType.ExitReader_Occupancy:
                case DoorEventType.ExitReader_PINTimeout:
                case DoorEventType.ExitReader_DifferentCardOnTimeOut:
                case DoorEventType.ExitReader_Timezone_Restricted:
                    // All access-control types share one builder, taking their status from
                    // convertRtuStatus(DoorEventType). Exit-reader types map to the same status as
                    // their entry forms.
                    newEvent = createCardAccessAlarmEvent(doorEvent, convertRtuStatus(doorEvent.EventType), localDateTime);
                    break;

                default:
                    // Types with no case here, such as Peripheral_Failure or RemoteAccess_Stat,
                    // have no panel form and return null.
                    return null;
            }

            if (convertIsolate)
            {
                // Unknown is kept when the message is not a DoorIsolateEvent, has no EventIsolated
                // value, or names a type outside the four below.
                InternalAlarmType isolatedAlarmType = InternalAlarmType.Unknown;

                // Attempt to determine the event isolated, to make validating the isolate possible.

                DoorIsolateEvent isolateEvent = message as DoorIsolateEvent;

                if (isolateEvent != null)
                {
                    if (isolateEvent.EventIsolated.HasValue)
                    {
                        // This must stay the inverse of the isolated-event mapping in
                        // ToOpenSolrovia.
                        switch (isolateEvent.EventIsolated.Value)
                        {
                            // Each of these four cases must stay the exact reverse of one
                            // isolated-event case in ToOpenSolrovia, or a round-tripped isolate
                            // changes which alarm it covers.
                            case DoorEventType.General_Error:
                                isolatedAlarmType = InternalAlarmType.GeneralAlarm;
                                break;

                            case DoorEventType.Door_Openstats:
                                isolatedAlarmType = InternalAlarmType.BatteryRestoredAlarm;
                                break;

                            case DoorEventType.PowerSupply_Mainsfail:
                                isolatedAlarmType = InternalAlarmType.MainsFailureAlarm;
                                break;

                            case DoorEventType.DCU_Power:
                                isolatedAlarmType = InternalAlarmType.MainsAlarm;
                                break;
                        }
                    }
                    else
                    {
                        // Device deisolate events in SOLROVIA don't have an attached event. Leave the event type as unknown so
                        // that it's treated as isolating everything.
                    }
                }

                // The base class converts the cause. The message's Restore flag then chooses a
                // deisolate or an isolate event inside createInternalIsolateEvent.
                newEvent = createInternalIsolateEvent(doorEvent,
                                                      EventTranslatorBase.ConvertIsolateCause(doorEvent.Cause),
                                                      isolatedAlarmType,
                                                      area,
                                                      localDateTime);
            }

            // The panel message is addressed by the RTU number the base class derives from the
            // door event. The other constructor arguments are fixed for every door event.
            return newEvent == null ? null : new ZendenexMessage(DetermineRtuNumber(doorEvent), 0, false, false, newEvent);
        }
        
        /// <summary>
        /// Builds a panel point isolate or deisolate event, choosing between them by the message's
        /// Restore flag. When area is null, only the short constructors are used, so the reader and
        /// access-point values worked out first are not sent.
        /// </summary>
        private static ZendenexEvent createInternalIsolateEvent(DoorEventMessage eventMessage,
                                                                 InternalIsolateEventType eventType,
                                                                 InternalAlarmType alarmType, 
                                                                 int? area, 
                                                                 DateTime localEventTime)
        {
            // The point id is the object id unless a reader id is set. In that case the reader id
            // becomes the point and the object id moves to devicePointId. The byte casts keep the
            // low eight bits, so an ObjectId of 300 gives point 44.
            byte pointId = (byte)eventMessage.ObjectId;
            int devicePointId = 0;
            bool isOutReader = false;
            CardAccessPointType accessPointType = CardAccessPointType.None;

            if (eventMessage.ReaderId > 0)
            {
                pointId = (byte)eventMessage.ReaderId;
                devicePointId = (int)eventMessage.ObjectId;
                isOutReader = eventMessage.ReaderType == DoorReaderType.Exit;

                // The Door access point type is only set when there is a nonzero object id to name
                // the door; an ObjectId of 0 keeps None.
                if (eventMessage.ObjectId != 0)
                {
                    accessPointType = CardAccessPointType.Door;
                }
            }

            ZendenexEvent solroviaEvent;

            if (area != null)
            {
                // Restore selects the deisolate event and otherwise the isolate event. Both
                // extended forms take the same argument list, including area and the reader
                // fields.
                if (eventMessage.Restore)
                {
                    solroviaEvent = new InternalPointDeisolateEvent(SolroviaDeviceType.RTUI,
                                                                 eventType,
                                                                 alarmType,
                                                                 pointId,
                                                                 area.GetValueOrDefault(),
                                                                 0,
                                                                 0,
                                                                 SystemStates.SystemOk,
                                                                 0,
                                                                 PointClassType.None,
                                                                 devicePointId,
                                                                 isOutReader,
                                                                 accessPointType, -1,
                                                                 localEventTime,
                                                                 ignoreStatus: true);
                }
                else
                {
                    solroviaEvent = new InternalPointIsolateEvent(SolroviaDeviceType.RTUI,
                                                               eventType,
                                                               alarmType,
                                                               pointId,
                                                               area.GetValueOrDefault(),
                                                               0,
                                                               0,
                                                               SystemStates.SystemOk,
                                                               0,
                                                               PointClassType.None,
                                                               devicePointId,
                                                               isOutReader,
                                                               accessPointType, -1,
                                                               localEventTime,
                                                               ignoreStatus: true);
                }
            }
            else
            {
                // Without an area, only the device type, isolate type, alarm type, point id and
                // time are sent.
                if (eventMessage.Restore)
                {
                    solroviaEvent = new InternalPointDeisolateEvent(SolroviaDeviceType.RTUI, eventType, alarmType, pointId, localEventTime);
                }
                else
                {
                    solroviaEvent = new InternalPointIsolateEvent(SolroviaDeviceType.RTUI, eventType, alarmType, pointId, localEventTime);
                }
            }

            return solroviaEvent;
        }

        /// <summary>
        /// Builds a panel internal alarm through one of two base-class overloads. The None point
        /// class uses the short overload, which takes only the point id. Any other class uses the
        /// extended overload, which also carries the point class, device point, reader side and
        /// access point type. Only the Access_ cases in ToZendenex pass Latched, so they are the
        /// only callers that reach the extended one.
        /// </summary>
        private static ZendenexEvent createInternalAlarmEvent(DoorEventMessage eventMessage,
                                                               InternalAlarmType eventType,
                                                               SolroviaDeviceType deviceType,
                                                               int? area,
                                                               PointClassType pointClass,
                                                               DateTime localEventTime)
        {
            // Point, device point and reader side are worked out exactly as in
            // createInternalIsolateEvent. They only matter when the extended overload is taken.
            byte pointId = (byte)eventMessage.ObjectId;
            int devicePointId = 0;
            bool isOutReader = false;
            CardAccessPointType accessPointType = CardAccessPointType.None;

            if (eventMessage.ReaderId > 0)
            {
                pointId = (byte)eventMessage.ReaderId;
                devicePointId = (int)eventMessage.ObjectId;
                isOutReader = eventMessage.ReaderType == DoorReaderType.Exit;

                if (eventMessage.ObjectId != 0)
                {
                    accessPointType = CardAccessPointType.Door;
                }
            }

            if (pointClass == PointClassType.None)
            {
                // Restore is read from the message here, which is why ToZendenex sets it around
                // some calls.
                return EventTranslatorBase.CreateInternalAlarmEvent(eventMessage.Restore,
                                                                    area,
                                                                    deviceType,
                                                                    eventType,
                                                                    pointId, 
                                                                    localEventTime);
            }

            return EventTranslatorBase.CreateInternalAlarmEvent(eventMessage.Restore,
                                                        area,
                                                        deviceType,
                                                        eventType,
                                                        pointId,
                                                        pointClass,
                                                        devicePointId, 
                                                        isOutReader,
                                                        accessPointType, -1,
                                                        localEventTime, true);
        }

        /// <summary>
        /// Builds a panel card-access event with the given status. Card details come from a
        /// DoorCardEvent; any other door message is sent with card number 0, facility 0 and issue
        /// 0.
        /// </summary>
        private static ZendenexEvent createCardAccessAlarmEvent(DoorEventMessage eventMessage,
                                                                 CardAccessStatusType eventType,
                                                                 DateTime localEventTime)
        {
            DoorCardEvent cardEvent = eventMessage as DoorCardEvent;

            SolroviaCardNumber cardNumber;

            if (cardEvent != null)
            {
                // The card number is narrowed from long to uint, the facility to ushort and the
                // issue to byte, so values beyond those ranges lose their high bits.
                cardNumber = new SolroviaCardNumber((uint)cardEvent.CardNumber, (ushort)cardEvent.FacilityCode, (byte)cardEvent.IssueNumber);
            }
            else
            {
                cardNumber = new SolroviaCardNumber(0, 0, 0);
            }

            ZendenexEvent solroviaEvent;

            // A null area becomes 1 here, while the status events in ToZendenex use 0. The byte
            // cast keeps the low eight bits.
            byte area = (byte)eventMessage.Area.GetValueOrDefault(1);
            byte pointId = (byte)eventMessage.ObjectId;
            byte doorId = (byte)eventMessage.ObjectId;

            // With a reader id, the reader becomes the point and the object id is sent as the door
            // id, together with the reader side. Example: ObjectId 7, ReaderId 2 and an Exit
            // reader give point 2, door 7 and isOutReader true. Without a reader id, the short
            // constructor sends the object id as the point.
            if (eventMessage.ReaderId > 0)
            {
                pointId = (byte)eventMessage.ReaderId;
                bool isOutReader = eventMessage.ReaderType == DoorReaderType.Exit;

                CardAccessPointType accessPointType = CardAccessPointType.None;

                if (eventMessage.ObjectId != 0)
                {
                    accessPointType = CardAccessPointType.Door;
                }

                solroviaEvent = new CardAccessAlarmEvent(eventType,
                                                      cardNumber,
                                                      area,
                                                      pointId,
                                                      0,
                                                      0,
                                                      (int)doorId,
                                                      isOutReader,
                                                      accessPointType,
                                                      localEventTime);
            }
            else
            {
                solroviaEvent = new CardAccessAlarmEvent(eventType, cardNumber, area, pointId, localEventTime);
            }
            
            return solroviaEvent;
        }

        /// <summary>
        /// Lists the event types for which ToOpenSolrovia drops a zero card number: these return
        /// false and every other type returns true. Of the listed types,
        /// convertRtuStatus(CardAccessStatusType) can only return General_Error and Access_Denied,
        /// so in practice those two decide the card check.
        /// </summary>
        private static bool statusExpectsCardData(DoorEventType eventType)
        {
            switch (eventType)
            {
                case DoorEventType.Peripheral_Failure:
                case DoorEventType.Peripheral_FailureStat:
                case DoorEventType.Door_Forced:
                case DoorEventType.Door_Open:
                case DoorEventType.Door_Forcedstats:
                case DoorEventType.Door_Openstats:
                case DoorEventType.DoorController_Tamper:
                case DoorEventType.Reader_Tamper:
                case DoorEventType.MemoryUpdate:
                case DoorEventType.PowerSupply_Mainsfail:
                case DoorEventType.PowerSupply_Mains:
                case DoorEventType.DCU_Power:
                case DoorEventType.Access_Supply:
                case DoorEventType.Access_Supplyfail:
                case DoorEventType.Access_Power:
                case DoorEventType.General_Error:
                case DoorEventType.General_Isolation:
                case DoorEventType.Reader_Restored:
                case DoorEventType.Lift_Egress:
                case DoorEventType.Driver_Problem:
                case DoorEventType.ZM1_MainsPower:
                case DoorEventType.Access_Denied:
                    return false;
            }

            return true;
        }
        
        /// <summary>
        /// Maps a panel card-access status to a door event type. It returns null for a status
        /// without a mapping, and ToOpenSolrovia then drops the event. None of the types returned
        /// here are exit-reader variants; the reader side travels separately in doorReaderType.
        /// </summary>
        private static DoorEventType? convertRtuStatus(CardAccessStatusType status)
        {
            switch (status)
            {
                case CardAccessStatusType.AccessDeniedNoCard:
                    return DoorEventType.TimezoneFault;
                case CardAccessStatusType.AccessDeniedIllegalCode:
                    return DoorEventType.IllegalCode;
                case CardAccessStatusType.AccessDeniedTimeZone:
                    return DoorEventType.Card_Timezone_Restricted;
                case CardAccessStatusType.AccessDeniedAntipass:
                    return DoorEventType.Card_Antipass_Restricted;
                case CardAccessStatusType.AccessDeniedNotDue:
                    return DoorEventType.Card_ACL_Restricted;
                case CardAccessStatusType.AccessDeniedNoEgress:
                    return DoorEventType.Reader_Occupancy;
                case CardAccessStatusType.AccessDeniedDoubleTrap:
                    return DoorEventType.TwoPersonRule;
                case CardAccessStatusType.AccessDeniedNeedInput:
                    return DoorEventType.Card_PIN_Required;
                case CardAccessStatusType.AccessGranted:
                    return DoorEventType.Card;
                case CardAccessStatusType.AccessDeniedPINTimeout:
                    return DoorEventType.PINTimeout;
                case CardAccessStatusType.AccessDeniedDuressMisMatch:
                    return DoorEventType.Card_Duress;
                case CardAccessStatusType.AccessDeniedInvalidPIN:
                    return DoorEventType.Card_Wrong_Code;
                case CardAccessStatusType.AccessDeniedSoftwareLCD:
                    return DoorEventType.Reader_Lockdown;
                case CardAccessStatusType.AccessDeniedAreasDisarmed:
                    return DoorEventType.Card_Disarmed_Restricted;
                case CardAccessStatusType.AccessDeniedForcedEntry:
                    return DoorEventType.Door_Open_On_Access_Denied;
                case CardAccessStatusType.AccessDeniedCardNotInDb:
                    return DoorEventType.Card_Not_Held;
                case CardAccessStatusType.AccessDeniedDisabled:
                    return DoorEventType.Card_Disabled;
                case CardAccessStatusType.AccessDeniedActivate:
                    return DoorEventType.WrongTimeZone;
                // A low-battery status maps to the generic unknown event code rather than to a
                // battery type, and the reverse overload maps that code back to RTULowBattery.
                case CardAccessStatusType.RTULowBattery:
                    return DoorEventType.GeneralRemoteGenericUnknownEventcode;
                case CardAccessStatusType.AccessOk:
                    return DoorEventType.AccessGrantedManual;
                case CardAccessStatusType.AccessDeniedHighLow:
                    return DoorEventType.Out_of_Range_Access_Denied;
                case CardAccessStatusType.AccessDeniedDisarm:
                    return DoorEventType.InvalidOperationTimeZone;
                case CardAccessStatusType.AccessDeniedExpired:
                    return DoorEventType.Card_Expired;
                case CardAccessStatusType.AccessDeniedFloor:
                    return DoorEventType.ASRNotFound;
                case CardAccessStatusType.AccessDeniedSiteDenied:
                    return DoorEventType.WrongATS;
                case CardAccessStatusType.AccessDeniedNoSite:
                    return DoorEventType.WrongCardFormatHSY;
                case CardAccessStatusType.AccessDeniedSiteActivate:
                    return DoorEventType.ASRTimeZoneNotValidForCard;
                case CardAccessStatusType.AccessDeniedDifferentCardOnReader:
                    return DoorEventType.DifferentCardOnReader;
                case CardAccessStatusType.AccessDeniedDifferentCardOnPortTimeOut:
                    return DoorEventType.DifferentCardOnTimeOut;
                // RTUGeneralAlarm comes in as General_Error, but ToZendenex sends General_Error
                // out as an internal GeneralAlarm, not as a card status.
                case CardAccessStatusType.RTUGeneralAlarm:
                    return DoorEventType.General_Error;
                case CardAccessStatusType.ExitPINChanged:
                    return DoorEventType.ExitReader_PINChange;
                case CardAccessStatusType.PINChanged:
                    return DoorEventType.Reader_PINChange;
                case CardAccessStatusType.AccessUnknown:
                    return DoorEventType.AccessUnknown;
                case CardAccessStatusType.AccessDenied:
                    return DoorEventType.Access_Denied;
                case CardAccessStatusType.RemoteUnlock:
                    return DoorEventType.RemoteAccess;
                case CardAccessStatusType.AccessDeniedPortDisabled:
                    return DoorEventType.Card_PortDisabled;
                case CardAccessStatusType.AlternateAccess:
                    return DoorEventType.Reader_Alternate;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps a door event type back to a card-access status for ToZendenex. Unlike the other
        /// overload it never returns null. Exit-reader types share their entry type's status:
        /// ExitReader_Occupancy goes out as AccessDeniedNoEgress and comes back in as
        /// Reader_Occupancy.
        /// </summary>
        private static CardAccessStatusType convertRtuStatus(DoorEventType eventType)
        {
            switch (eventType)
            {
                // Lift_Egress has no status of its own; it is sent as a plain AccessDenied, which
                // comes back in as Access_Denied.
                case DoorEventType.Lift_Egress:
                case DoorEventType.Access_Denied:
                    return CardAccessStatusType.AccessDenied;

                case DoorEventType.TimezoneFault:
                    return CardAccessStatusType.AccessDeniedNoCard;
                case DoorEventType.IllegalCode:
                    return CardAccessStatusType.AccessDeniedIllegalCode;
                case DoorEventType.Card_Timezone_Restricted:
                    return CardAccessStatusType.AccessDeniedTimeZone;
                case DoorEventType.Card_Antipass_Restricted:
                    return CardAccessStatusType.AccessDeniedAntipass;

                case DoorEventType.Card_ACL_Restricted:
                case DoorEventType.ExitReader_ACL_Restricted:
                    return CardAccessStatusType.AccessDeniedNotDue;

                case DoorEventType.Reader_Occupancy:
                case DoorEventType.ExitReader_Occupancy:
                    return CardAccessStatusType.AccessDeniedNoEgress;

                case DoorEventType.Card_PortDisabled:
                case DoorEventType.ExitReader_PortDisabled:
                    return CardAccessStatusType.AccessDeniedPortDisabled;

                case DoorEventType.TwoPersonRule:
                    return CardAccessStatusType.AccessDeniedDoubleTrap;
                case DoorEventType.Card_PIN_Required:
                    return CardAccessStatusType.AccessDeniedNeedInput;
                // The exit time-zone restriction shares AccessDeniedTimeZone with
                // Card_Timezone_Restricted, so it comes back in as the entry form.
                case DoorEventType.ExitReader_Timezone_Restricted:
                    return CardAccessStatusType.AccessDeniedTimeZone;
                case DoorEventType.Card:
                    return CardAccessStatusType.AccessGranted;

                case DoorEventType.PINTimeout:
                case DoorEventType.ExitReader_PINTimeout:
                    return CardAccessStatusType.AccessDeniedPINTimeout;

                case DoorEventType.Card_Duress:
                    return CardAccessStatusType.AccessDeniedDuressMisMatch;
                case DoorEventType.Card_Wrong_Code:
                    return CardAccessStatusType.AccessDeniedInvalidPIN;
                case DoorEventType.Reader_Lockdown:
                    return CardAccessStatusType.AccessDeniedSoftwareLCD;
                case DoorEventType.Card_Disarmed_Restricted:
                    return CardAccessStatusType.AccessDeniedAreasDisarmed;

                case DoorEventType.Door_Open_On_Access_Denied:
                case DoorEventType.ExitReader_DoorOpenOnAccessDenied:
                    return CardAccessStatusType.AccessDeniedForcedEntry;

                case DoorEventType.Card_Not_Held:
                    return CardAccessStatusType.AccessDeniedCardNotInDb;
                case DoorEventType.Card_Disabled:
                    return CardAccessStatusType.AccessDeniedDisabled;
                case DoorEventType.WrongTimeZone:
                    return CardAccessStatusType.AccessDeniedActivate;
                case DoorEventType.Reader_PINChange:
                    return CardAccessStatusType.PINChanged;
                case DoorEventType.ExitReader_PINChange:
                    return CardAccessStatusType.ExitPINChanged;
                case DoorEventType.GeneralRemoteGenericUnknownEventcode:
                    return CardAccessStatusType.RTULowBattery;
                case DoorEventType.AccessGrantedManual:
                    return CardAccessStatusType.AccessOk;
                case DoorEventType.Out_of_Range_Access_Denied:
                    return CardAccessStatusType.AccessDeniedHighLow;
                case DoorEventType.AccessUnknown:
                    return CardAccessStatusType.AccessUnknown;
                case DoorEventType.InvalidOperationTimeZone:
                    return CardAccessStatusType.AccessDeniedDisarm;
                case DoorEventType.Card_Expired:
                    return CardAccessStatusType.AccessDeniedExpired;
                case DoorEventType.ASRNotFound:
                    return CardAccessStatusType.AccessDeniedFloor;
                case DoorEventType.WrongATS:
                    return CardAccessStatusType.AccessDeniedSiteDenied;
                case DoorEventType.WrongCardFormatHSY:
                    return CardAccessStatusType.AccessDeniedNoSite;
                case DoorEventType.ASRTimeZoneNotValidForCard:
                    return CardAccessStatusType.AccessDeniedSiteActivate;
                case DoorEventType.DifferentCardOnReader:
                    return CardAccessStatusType.AccessDeniedDifferentCardOnReader;

                case DoorEventType.DifferentCardOnTimeOut:
                case DoorEventType.ExitReader_DifferentCardOnTimeOut:
                    return CardAccessStatusType.AccessDeniedDifferentCardOnPortTimeOut;

                // ExitReader_TimezoneFault shares AccessDeniedNoCard with TimezoneFault, which is
                // what comes back in.
                case DoorEventType.ExitReader_TimezoneFault:
                    return CardAccessStatusType.AccessDeniedNoCard;
                case DoorEventType.Reader_Alternate:
                    return CardAccessStatusType.AlternateAccess;

                default:
                    // The default also catches any type that ToZendenex routes here without a case
                    // of its own. Such a type goes out as AccessDenied and comes back in as
                    // Access_Denied.
                    return CardAccessStatusType.AccessDenied;
            }
        }
    }
}
