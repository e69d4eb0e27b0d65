/*
 * Translates reader events in both directions between Zendenex controller messages and
 * OpenSolrovia messages. ToOpenSolrovia picks a branch by function code, casts the payload to the
 * matching event class, and maps its alarm or status code to a ReaderEventType. It fills a set of
 * shared locals along the way, then builds one of three reader message classes from them.
 * ToZendenex goes the other way: it turns a ReaderEventMessage, timed in device local time, into
 * an internal alarm, RTU status, card access alarm or point isolate event, and wraps it for the
 * RTU found from the message. The two directions share only the static mapping helpers and the
 * base class helpers.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Holds no state of its own; the constructor forwards the controller offset, system id and
    /// site time zones to EventTranslatorBase, whose helpers both directions use for addresses,
    /// times and RTU numbers.
    /// </summary>
    internal class ReaderEventTranslator
        : EventTranslatorBase
    {
        public ReaderEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }
        /// <summary>
        /// Maps the controller's access point kind onto the messaging enum one to one; any other
        /// value becomes None, which the decode branches take as a reason to leave AccessPointId at
        /// 0.
        /// </summary>
        private static Messaging.Enums.AccessPointType convertAccessPointType(CardAccessPointType pointType)
        {
            switch (pointType)
            {
                case CardAccessPointType.Keypad: return Messaging.Enums.AccessPointType.Keypad;
                case CardAccessPointType.Door: return Messaging.Enums.AccessPointType.Door;
                case CardAccessPointType.Lift: return Messaging.Enums.AccessPointType.Lift;
                case CardAccessPointType.Room: return Messaging.Enums.AccessPointType.Room;
                default: return Messaging.Enums.AccessPointType.None;
            }
        }
        /// <summary>
        /// This returns null when the payload is not an ZendenexEvent, for unhandled function codes,
        /// and for alarm or status values without a reader mapping. Otherwise it returns a list
        /// holding exactly one message.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId
            , bool sequenceIdReset)
        {
            // Pre-allocate some variables in case they are used.
            bool isRestore = false;
            // Cause stays None except on the isolate branches, and only for the four known isolate
            // types.
            CauseType cause = CauseType.None;

            // These two have no default: every branch that reaches the message builder assigns
            // both, and every other path returns first.
            ReaderEventType eventType;
            ushort deviceNumber;
            // Card fields stay 0 and rawCardData null unless the CardAccessAlarm branch fills
            // them; only a ReaderCardEvent carries them.
            uint cardId = 0;
            ushort issueNumber = 0;
            ushort facilityCode = 0;
            byte[] rawCardData = null;
            int areaId = 0;
            // Set only on the isolate branches, and only when the isolated alarm has a reader
            // mapping.
            ReaderEventType? isolated = null;
            int accessPointId = 0;
            AccessPointType accessPointType = AccessPointType.None;
            DoorReaderType readerType = DoorReaderType.None;

            ZendenexEvent encodedEvent = message.Payload as ZendenexEvent;

            if (encodedEvent == null) return null;
		    switch (message.FunctionCode)
		    {
			    // A restore shares the alarm decoding and differs only in isRestore; for example,
			    // a restored RtuTamper alarm becomes a DoorTamper ReaderEventMessage with Restore
			    // true.
			    case ZendenexFunctionCode.InternalAlarmRestore:
			    {
				    isRestore = true;
                    goto case ZendenexFunctionCode.InternalAlarm;
			    }

                case ZendenexFunctionCode.InternalAlarm:
                {
                    // This is a direct cast, so a payload of another ZendenexEvent type throws
                    // InvalidCastException instead of returning null.
                    InternalAlarmEvent alarmEvent = (InternalAlarmEvent)encodedEvent;
                    // An alarm type without a reader mapping drops the message; this includes
                    // ReaderOnline and ReaderOffline, which ToZendenex itself emits.
                    ReaderEventType? alarmType = convertInternalAlarm(alarmEvent.AlarmType);

                    if (alarmType == null)
                        return null;

                    eventType = alarmType.Value;
                    deviceNumber = (ushort)alarmEvent.DeviceNumber;
                    if (alarmEvent.HasExtraParameters)
                    {
                        areaId = alarmEvent.Area;

                        // Access point details count only for a positive id.
                        if (alarmEvent.AccessPointId > 0)
                        {
                            accessPointType = convertAccessPointType(alarmEvent.AccessPointType);
                            // The id is kept only when the type maps to something other than None.
                            if (accessPointType != AccessPointType.None)
                                accessPointId = alarmEvent.AccessPointId;
                            // The in/out side is set even when the type did not map, so an
                            // unmapped type gives AccessPointId 0 with ReaderType still In or Out.
                            readerType = alarmEvent.IsOutReader ? DoorReaderType.Out : DoorReaderType.In;
                        }
                    }
                    break;
                }
                
			    case ZendenexFunctionCode.CardAccessAlarm:
                {
                    // A direct cast, like the alarm branch, so a payload of another event class
                    // throws instead of returning null.
                    CardAccessAlarmEvent cardAccessEvent = (CardAccessAlarmEvent)encodedEvent;
                    deviceNumber = (ushort)cardAccessEvent.ReaderNumber;
                    // The card number is split into number, issue and facility, which reach the
                    // output only if a ReaderCardEvent is built.
                    SolroviaCardNumber cardNumber = cardAccessEvent.CardNumber;
                    cardId = cardNumber.CardNumber;
                    issueNumber = cardNumber.Issue;
                    facilityCode = cardNumber.Facility;
                    rawCardData = cardAccessEvent.RawCardData;
                    if (cardAccessEvent.HasExtraParameters)
                    {
                        areaId = cardAccessEvent.Area;

                        if (cardAccessEvent.AccessPointId > 0)
                        {
                            accessPointType = convertAccessPointType(cardAccessEvent.AccessPointType);
                            if (accessPointType != AccessPointType.None)
								accessPointId = cardAccessEvent.AccessPointId;
                            readerType = cardAccessEvent.IsOutReader ? DoorReaderType.Out : DoorReaderType.In;
                        }
                    }
                    // The status is mapped after the card and area fields are read, and an
                    // unmapped status still discards the whole message. AccessDoorTamper maps to
                    // DoorTamper, which is built as a ReaderEventMessage, so the card fields read
                    // above are not carried.
                    ReaderEventType? statusType = convertRtuStatus(cardAccessEvent.Status);

                    if (statusType == null)
                        return null;

                    eventType = statusType.Value;
                    break;
                }

                // De-isolation shares the isolate decoding and differs only in isRestore.
                case ZendenexFunctionCode.InternalDeIsolate:
                    isRestore = true;
                    goto case ZendenexFunctionCode.InternalIsolate;

                case ZendenexFunctionCode.InternalIsolate:
				{
                    // Unlike the alarm and card branches, this uses an as-cast, so a payload of
                    // the wrong class returns null rather than throwing.
                    InternalPointIsolate isolateEvent = encodedEvent as InternalPointIsolate;

                    if (isolateEvent == null) return null;
                    deviceNumber = (ushort)isolateEvent.DeviceNumber;

                    // Turns the isolate reason into a cause; any other isolate type leaves cause
                    // as None.
                    switch (isolateEvent.IsolateType)
                    {
                        case InternalIsolateEventType.Logical:
                            {
                                cause = CauseType.IsolateLogical;
                                break;
                            }
                        case InternalIsolateEventType.Protection:
                            {
                                cause = CauseType.IsolateProtection;
                                break;
                            }
						case InternalIsolateEventType.Soak:
                            {
                                cause = CauseType.IsolateSoak;
                                break;
                            }
                        case InternalIsolateEventType.Manual:
                            {
                                cause = CauseType.IsolateManual;
                                break;
                            }
                        default:
                            break;
                    }

                    eventType = ReaderEventType.IsolateEvent;

                    // The isolated alarm code goes through the same map as InternalAlarm. When it
                    // has no mapping, isolated stays null and the message still decodes.
                    ReaderEventType? eventIsolated = convertInternalAlarm(isolateEvent.AlarmType);

                    if (eventIsolated != null)
                        isolated = eventIsolated;

                    break;
                }

				case ZendenexFunctionCode.RtuStatusReport:
				{
					// An as-cast again; a payload of another class returns null from the else
					// branch below.
					RtuStatusReportEvent readerAlarmEvent = encodedEvent as RtuStatusReportEvent;

					if (readerAlarmEvent != null)
					{
                        deviceNumber = (ushort)readerAlarmEvent.DeviceNumber;
                        // Only these seven status types decode, and any other returns null. That
                        // includes RdrFault, which ToZendenex produces for ReaderFault.
                        switch (readerAlarmEvent.StatusType)
						{
							case RtuStatusType.RdrLongOpen:
							{
								eventType = ReaderEventType.LongOpen;
								break;
							}
							case RtuStatusType.RdrTampered:
							{
								eventType = ReaderEventType.RTU_Tamper;
								break;
							}
							case RtuStatusType.RdrForcedOpen:
							{
								eventType = ReaderEventType.ForcedOpen;
								break;
							}
							case RtuStatusType.RdrTempIsolate:
							{
								eventType = ReaderEventType.TempIsolate;
								break;
							}
							case RtuStatusType.RdrPermIsolate:
							{
								eventType = ReaderEventType.PermIsolate;
								break;
							}
							case RtuStatusType.RdrRequestToExit:
							{
								eventType = ReaderEventType.RequestToExit;
								break;
							}
							case RtuStatusType.RdrDoorOpen:
							{
								eventType = ReaderEventType.DoorOpen;
								break;
							}
							default:
								return null;
						}
                        // Same extra-parameter handling as the other branches: area always, access
                        // point only for a positive id.
                        if (readerAlarmEvent.HasExtraParameters)
                        {
                            areaId = readerAlarmEvent.Area;
                            if (readerAlarmEvent.AccessPointId > 0)
                            {
                                accessPointType = convertAccessPointType(readerAlarmEvent.AccessPointType);
                                if (accessPointType != AccessPointType.None)
                                    accessPointId = readerAlarmEvent.AccessPointId;
                                readerType = readerAlarmEvent.IsOutReader ? DoorReaderType.Out : DoorReaderType.In;
                            }
                        }
					}
					else
					{
						return null;
					}
					break;
				}
				default:
					return null;
            }
            LogicalAddress eventAddress = DetermineEventAddress(message);
            // The UTC event time comes from the controller's own time and date fields together
            // with the source address, not from the local clock.
            DateTime eventTime = GetDeviceEventTimeUtc(sourceAddress, encodedEvent.Time, encodedEvent.Date);
            ReaderEventMessage eventObject;
            // Picks the message class from eventType. The isolate message carries cause and the
            // isolated type but no areaId; the isolate branches never set areaId anyway.
            switch (eventType)
            {
                case ReaderEventType.IsolateEvent:
                    eventObject = new ReaderIsolateEvent(eventAddress, sourceAddress, eventTime, deviceNumber
                        , null, null, cause, null, isolated, isRestore
                        , MessageFormat.Binary, message.GetBytes())
                    { AccessPointType = accessPointType, AccessPointId = accessPointId, ReaderType = readerType };
                    break;
                // Alarm and status types that carry an area but no card data.
                case ReaderEventType.ForcedOpen:
                case ReaderEventType.LongOpen:
                case ReaderEventType.RTU_Tamper:
                case ReaderEventType.DoorTamper:
                case ReaderEventType.TempIsolate:
                case ReaderEventType.PermIsolate:
                case ReaderEventType.RequestToExit:
                case ReaderEventType.DoorContact:
                case ReaderEventType.APBOutTimeIsolate:
                case ReaderEventType.APBPermanentIsolate:
                case ReaderEventType.DoorStackIsolate:
                    eventObject = new ReaderEventMessage(eventAddress, sourceAddress, eventTime, deviceNumber,
                        null, null, cause, null, eventType, isRestore, areaId
                        , MessageFormat.Binary, message.GetBytes())
                    { AccessPointType = accessPointType, AccessPointId = accessPointId, ReaderType = readerType };
                    break;
                // Everything else becomes a ReaderCardEvent. That covers the card statuses
                // NoCardGrant, AccessShortOpen, DoorLedTransition and LessCashPending, plus
                // DoorOpen from a status report. For DoorOpen the card id, issue and facility are
                // still 0 and RawCardData is null.
                default:
                    eventObject = new ReaderCardEvent(eventAddress, sourceAddress, eventTime, deviceNumber,
                        null, null, cause, null, eventType, isRestore, cardId, issueNumber
                        , facilityCode, areaId, MessageFormat.Binary, message.GetBytes())
                    { AccessPointType = accessPointType, AccessPointId = accessPointId, ReaderType = readerType, RawCardData = rawCardData};
                    break;
            }

            // Each decoded Zendenex message yields exactly one OpenSolrovia message.
            return new List<Message>() {eventObject};
        }

        /// <summary>
        /// Returns null for anything that is not a ReaderEventMessage, for unlisted event types,
        /// and for restores of DoorForcedOpen and TamperAlarm. Otherwise it returns one
        /// ZendenexMessage around the encoded event.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            ReaderEventMessage readerEvent = message as ReaderEventMessage;

            if (readerEvent == null) return null;

            // Device-addressed events are converted from UTC to that device's local time; for any
            // other node type the UTC timestamp is used unchanged as the local time.
            DateTime localEventTime = readerEvent.EventAddress.Type == NodeType.Device
                ? GetDeviceLocalTime(readerEvent.EventAddress, message.UtcTimestamp)
                : message.UtcTimestamp;
            ZendenexEvent encodedEvent = null;
            bool isIsolate = false;
            // ObjectId is taken as the reader number by every encoder below.
            int deviceNumber = (int)readerEvent.ObjectId;

            switch (readerEvent.EventType)
            {
                // A restored offline event is encoded as a ReaderOnline alarm with the flag true,
                // exactly like a restored ReaderOnline event.
                case ReaderEventType.ReaderOffline:
                    if (readerEvent.Restore)
                        encodedEvent = CreateInternalAlarmEvent(true, readerEvent.Area, SolroviaDeviceType.Reader
                            , InternalAlarmType.ReaderOnline, deviceNumber, localEventTime);
                    else
                        encodedEvent = CreateInternalAlarmEvent(false, readerEvent.Area, SolroviaDeviceType.Reader
                            , InternalAlarmType.ReaderOffline, deviceNumber, localEventTime);
                    break;
                // Both branches pass true as the first argument; Restore only chooses between the
                // ReaderOnline and ReaderOffline alarm codes.
                case ReaderEventType.ReaderOnline:
                    if (readerEvent.Restore)
                        encodedEvent = CreateInternalAlarmEvent(true, readerEvent.Area, SolroviaDeviceType.Reader
                            , InternalAlarmType.ReaderOnline, deviceNumber, localEventTime);
                    else
                        encodedEvent = CreateInternalAlarmEvent(true, readerEvent.Area, SolroviaDeviceType.Reader
                            , InternalAlarmType.ReaderOffline, deviceNumber, localEventTime);
                    break;
                // Restores are dropped here, while ForcedOpen below encodes to the same
                // RdrForcedOpen status without looking at Restore.
                case ReaderEventType.DoorForcedOpen:
                    if (readerEvent.Restore)
                        return null;
                    encodedEvent = createRtuStatusEvent(readerEvent, RtuStatusType.RdrForcedOpen, localEventTime);
                    break;
                // Same rule as DoorForcedOpen: restores are dropped, although RTU_Tamper below
                // sends the same RdrTampered status for restores too.
                case ReaderEventType.TamperAlarm:
                    if (readerEvent.Restore)
                        return null;
                    encodedEvent = createRtuStatusEvent(readerEvent, RtuStatusType.RdrTampered, localEventTime);
                    break;
                // Door tamper and door contact use the overload that also takes the door id, and
                // pass no area.
                case ReaderEventType.DoorTamper:
                    encodedEvent = CreateInternalAlarmEvent(readerEvent.Restore, null, SolroviaDeviceType.Reader
                        , InternalAlarmType.DoorTamper, deviceNumber, readerEvent.DoorId, localEventTime);
                    break;
                case ReaderEventType.DoorContact:
                    encodedEvent = CreateInternalAlarmEvent(readerEvent.Restore, null, SolroviaDeviceType.Reader
                        , InternalAlarmType.DoorContact, deviceNumber, readerEvent.DoorId, localEventTime);
                    break;
                // The anti-passback and door stack isolations pass no area and no door id, and
                // forward the Restore flag.
                case ReaderEventType.APBPermanentIsolate:
                    encodedEvent = CreateInternalAlarmEvent(readerEvent.Restore, null, SolroviaDeviceType.Reader
                        , InternalAlarmType.ApbPermanentIsolate, deviceNumber, localEventTime);
                    break;
                case ReaderEventType.APBOutTimeIsolate:
                    encodedEvent = CreateInternalAlarmEvent(readerEvent.Restore, null, SolroviaDeviceType.Reader
                        , InternalAlarmType.ApbOutTimeIsolate, deviceNumber, localEventTime);
                    break;
                case ReaderEventType.DoorStackIsolate:
                    encodedEvent = CreateInternalAlarmEvent(readerEvent.Restore, null, SolroviaDeviceType.Reader
                        , InternalAlarmType.DoorStackIsolate, deviceNumber, localEventTime);
                    break;
                // Isolate encoding needs the ReaderIsolateEvent subtype and the cause, so it is
                // done after the switch.
                case ReaderEventType.IsolateEvent:
                    isIsolate = true;
                    break;
                // The RTU status encoder ignores Restore, so, for example, a restored LongOpen
                // encodes exactly like the alarm.
                case ReaderEventType.RequestToExit:
                    encodedEvent = createRtuStatusEvent(readerEvent, RtuStatusType.RdrRequestToExit, localEventTime);
                    break;
                case ReaderEventType.LongOpen:
                    encodedEvent = createRtuStatusEvent(readerEvent, RtuStatusType.RdrLongOpen, localEventTime);
                    break;
                case ReaderEventType.RTU_Tamper:
                    encodedEvent = createRtuStatusEvent(readerEvent, RtuStatusType.RdrTampered, localEventTime);
                    break;
                case ReaderEventType.ForcedOpen:
                    encodedEvent = createRtuStatusEvent(readerEvent, RtuStatusType.RdrForcedOpen, localEventTime);
                    break;
                case ReaderEventType.TempIsolate:
                    encodedEvent = createRtuStatusEvent(readerEvent, RtuStatusType.RdrTempIsolate, localEventTime);
                    break;
                case ReaderEventType.PermIsolate:
                    encodedEvent = createRtuStatusEvent(readerEvent, RtuStatusType.RdrPermIsolate, localEventTime);
                    break;
                case ReaderEventType.DoorOpen:
                    encodedEvent = createRtuStatusEvent(readerEvent, RtuStatusType.RdrDoorOpen, localEventTime);
                    break;
                case ReaderEventType.ReaderFault:
                    encodedEvent = createRtuStatusEvent(readerEvent, RtuStatusType.RdrFault, localEventTime);
                    break;
                // These fourteen card outcomes are exactly the types listed in the ReaderEventType
                // overload of convertRtuStatus.
                case ReaderEventType.NoCardGrant:
                case ReaderEventType.AccessGranted:
                case ReaderEventType.AntiPassbackViolation:
                case ReaderEventType.DoorLedTransition:
                case ReaderEventType.AccessShortOpen:
                case ReaderEventType.DuressAccess:
                case ReaderEventType.OutOfSchedule:
                case ReaderEventType.WrongArea:
                case ReaderEventType.CardSuspended:
                case ReaderEventType.CardLost:
                case ReaderEventType.InvalidCard:
                case ReaderEventType.CardExpired:
                case ReaderEventType.InvalidPin:
                case ReaderEventType.LessCashPending:
                    encodedEvent = createCardAccessAlarmEvent(readerEvent, localEventTime);
                    break;
                default:
                    return null;
            }

            if (isIsolate)
            {
                // The isolate reason is recovered from the cause through the base class.
                InternalIsolateEventType isolateType = ConvertIsolateCause(readerEvent.Cause);
                InternalAlarmType alarmType = InternalAlarmType.Reader;
                ReaderIsolateEvent isolateEvent = message as ReaderIsolateEvent;

                // Only a DoorTamper or DoorContact isolated type is carried through. Any other
                // EventIsolated value, or a plain ReaderEventMessage typed IsolateEvent, keeps the
                // Reader alarm code. For example, an isolate decoded from an APB permanent isolate
                // alarm is encoded back as a Reader isolate.
                if (isolateEvent != null && isolateEvent.EventIsolated.HasValue)
                {
                    switch (isolateEvent.EventIsolated.Value)
                    {
                        case ReaderEventType.DoorTamper:
                            alarmType = InternalAlarmType.DoorTamper;
                            break;
                        case ReaderEventType.DoorContact:
                            alarmType = InternalAlarmType.DoorContact;
                            break;
                    }
                }

                // Restore chooses the de-isolate event over the isolate event; both take the same
                // arguments.
                if (readerEvent.Restore)
                    encodedEvent = new InternalPointDeisolateEvent(SolroviaDeviceType.Reader, isolateType, alarmType
                        , deviceNumber, localEventTime);
                else
                    encodedEvent = new InternalPointIsolateEvent(SolroviaDeviceType.Reader, isolateType, alarmType
                        , deviceNumber, localEventTime);
            }

            // Covers the case where an encoder helper gave back no event.
            if (encodedEvent == null)
                return null;

            // The RTU number is derived from the reader event through the base class.
            return new ZendenexMessage(DetermineRtuNumber(readerEvent), 0, false, false, encodedEvent);
        }

        /// <summary>
        /// Decoding map shared by the alarm and isolate branches. RtuTamper and DoorTamper both
        /// become DoorTamper, so encoding such an event afterwards always yields the DoorTamper
        /// alarm code, never RtuTamper.
        /// </summary>
        private static ReaderEventType? convertInternalAlarm(InternalAlarmType alarmType)
        {
            switch (alarmType)
            {
                case InternalAlarmType.DoorTamper:
                case InternalAlarmType.RtuTamper:
                    return ReaderEventType.DoorTamper;

                case InternalAlarmType.DoorContact:
                    return ReaderEventType.DoorContact;
						
                case InternalAlarmType.ApbPermanentIsolate:
                    return ReaderEventType.APBPermanentIsolate;

                case InternalAlarmType.ApbOutTimeIsolate:
                    return ReaderEventType.APBOutTimeIsolate;

                case InternalAlarmType.DoorStackIsolate:
                    return ReaderEventType.DoorStackIsolate;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps only five card access statuses. Every other status, such as AccessGranted or
        /// InvalidCard, returns null and makes ToOpenSolrovia drop the message.
        /// </summary>
        private static ReaderEventType? convertRtuStatus(CardAccessStatusType status)
        {
            switch (status)
            {
                case CardAccessStatusType.NoCardGrant:
                    return ReaderEventType.NoCardGrant;

                case CardAccessStatusType.AccessDoorTamper:
                    return ReaderEventType.DoorTamper;

                case CardAccessStatusType.AccessShortOpen:
                    return ReaderEventType.AccessShortOpen;

                case CardAccessStatusType.DoorLedTransition:
                    return ReaderEventType.DoorLedTransition;

                case CardAccessStatusType.LessCashPending:
                    return ReaderEventType.LessCashPending;
            }

            return null;
        }

        /// <summary>
        /// Encoding map for the opposite direction: fourteen event types map one to one, and
        /// anything else falls back to DoorLedTransition. With the calls in this class the fallback
        /// is not reached, since ToZendenex sends only these fourteen types here.
        /// </summary>
        private static CardAccessStatusType convertRtuStatus(ReaderEventType eventType)
        {
            switch (eventType)
            {
                case ReaderEventType.DoorLedTransition: return CardAccessStatusType.DoorLedTransition;
                case ReaderEventType.OutOfSchedule: return CardAccessStatusType.OutOfSchedule;
                case ReaderEventType.WrongArea: return CardAccessStatusType.WrongArea;
                case ReaderEventType.AntiPassbackViolation: return CardAccessStatusType.ApbViolation;
                case ReaderEventType.InvalidCard: return CardAccessStatusType.InvalidCard;
                case ReaderEventType.CardSuspended: return CardAccessStatusType.CardSuspended;
                case ReaderEventType.DuressAccess: return CardAccessStatusType.DuressAccess;
                case ReaderEventType.CardLost: return CardAccessStatusType.CardLost;
                case ReaderEventType.AccessGranted: return CardAccessStatusType.AccessGranted;
                case ReaderEventType.NoCardGrant: return CardAccessStatusType.NoCardGrant;
                case ReaderEventType.CardExpired: return CardAccessStatusType.CardExpired;
                case ReaderEventType.InvalidPin: return CardAccessStatusType.InvalidPin;
                case ReaderEventType.AccessShortOpen: return CardAccessStatusType.AccessShortOpen;
                case ReaderEventType.LessCashPending: return CardAccessStatusType.LessCashPending;
            }
            return CardAccessStatusType.DoorLedTransition;
        }

        /// <summary>
        /// The reader number comes from ObjectId and a null area becomes 0. The event's Restore
        /// flag is not passed on, so an alarm and its restore encode alike.
        /// </summary>
        private static ZendenexEvent createRtuStatusEvent(ReaderEventMessage readerEvent, RtuStatusType statusType
            , DateTime localEventTime)
        {
            int deviceNumber = (int)readerEvent.ObjectId;
            int area = readerEvent.Area ?? 0;
            // Create reader event.
            return CreateRtuStatusEvent(SolroviaDeviceType.Reader, deviceNumber, statusType, area
                , localEventTime: localEventTime);
        }

        /// <summary>
        /// Builds the card access alarm from the event type, the card number when there is one, the
        /// area and the reader number.
        /// </summary>
        private static ZendenexEvent createCardAccessAlarmEvent(ReaderEventMessage eventMessage, DateTime localEventTime)
        {
            // Create reader event.
            if (eventMessage == null)
                return null;

            // The status comes from the ReaderEventType overload, so every type routed here from
            // ToZendenex has a direct match.
            CardAccessStatusType status = convertRtuStatus(((ReaderEventMessage)eventMessage).EventType);
            ReaderCardEvent cardEvent = eventMessage as ReaderCardEvent;

            SolroviaCardNumber card;
            if (cardEvent != null)
            {
                // The casts narrow the values; in an unchecked context an issue number of 300
                // becomes 44, and facility codes above 65535 wrap the same way.
                card = new SolroviaCardNumber((uint)cardEvent.CardNumber, (ushort)cardEvent.FacilityCode,
                    (byte)cardEvent.IssueNumber);
            }
            else
            {
                // A reader event that is not a card event is sent with an all-zero card number.
                card = new SolroviaCardNumber(0, 0, 0);
            }
			
            // A null area becomes 1 here, unlike 0 in createRtuStatusEvent. Area and reader number
            // are cut to a byte, so, for example, reader 260 is sent as 4.
            byte area = (byte)(eventMessage.Area ?? 1);
            byte readerNumber = (byte)eventMessage.ObjectId;

            // Only status, card, area, reader and local time are encoded; RawCardData from a
            // ReaderCardEvent is not carried.
            CardAccessAlarmEvent readerAlarmEvent = new CardAccessAlarmEvent(status, card, area,
                (byte)readerNumber, time: localEventTime);

            return readerAlarmEvent;
        }
    }
}
