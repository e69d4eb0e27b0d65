/*
 * Translates Zendenex panel events into Solrovia elevator event messages, and translates those
 * messages back into panel payloads. ToOpenSolrovia reads the payload's function code and fills
 * shared locals in one switch: event code, cause, point, floor and card data. It then builds one
 * of three message types: a card event when card data survives, an isolate event for InputIsolate,
 * and otherwise a plain elevator event. ToZendenex reverses this by sorting the event type into
 * status report, internal alarm, isolate or card access, then building the matching payload. The
 * two private convertRtuStatus overloads and InternalAlarmConversions hold the code tables both
 * directions share, so a change to one table usually needs the matching change in its partner.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;
    using Solrovia.Emcs.Translation.Zendenex.Responses;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using Zendenex.Configuration;

    internal class ElevatorEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Holds no state of its own; all three arguments go unchanged to EventTranslatorBase.
        /// </summary>
        public ElevatorEventTranslator(int controllerOffset,
            int systemId,
            ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Returns a one-element list, or null in three cases: the payload is not a ZendenexEvent,
        /// the function code is not handled, or a status, card status or isolate alarm type has no
        /// mapping. Callers must handle null rather than an empty list. sequenceId and
        /// sequenceIdReset are not read here.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message,
                                                         LogicalAddress sourceAddress,
                                                         int sequenceId,
                                                         bool sequenceIdReset)
        {
            // Set only for the restore and deisolate function codes, which reach the alarm and
            // isolate branches through goto. It is passed as the flag argument of the isolate and
            // plain event constructors. The reverse direction picks restore and deisolate forms
            // from the message's Restore property.
            var isDoorAlarm = false;

            // These defaults survive when the status report, alarm or isolate branch fails its
            // payload cast. The result is then a plain event with IgnoredContactResolved, a
            // SystemEvent cause, point 0 and floor 0.
            var eventCode = ElevatorEventType.IgnoredContactResolved;

            var causeCode = CauseType.SystemEvent;
            ushort pointId = 0;
            var floor = 0;

            var zendenexEvent = message.Payload as ZendenexEvent;

            if (zendenexEvent == null)
            {
                return null;
            }

            // The panel's separate time and date fields become a UTC event time through the base
            // class, using the source address.
            var eventTime = GetDeviceEventTimeUtc(sourceAddress, zendenexEvent.Time, zendenexEvent.Date);
            var recipientAddress = DetermineEventAddress(message);
            var messages = new List<Message>();

            // isolateType is set only by the isolate branch, and area only by the card branch when
            // extra parameters are present. Both are otherwise passed as null.
            ElevatorEventType? isolateType = null;
            int? area = null;

            // cardData decides the message type below: whenever it is non-null the result is an
            // ElevatorCardEvent, whatever eventCode holds.
            SolroviaCardNumber cardData = null;
            byte[] rawCardData = null;
            var readerNumber = 0;
            var readerType = DoorReaderType.Unknown;

            switch (zendenexEvent.FunctionCode)
            {
                case ZendenexFunctionCode.RtuStatusReport:
                    {
                        // Only the two access-granted statuses are translated; every other status
                        // drops the event.
                        var statusReportEvent = zendenexEvent as RtuStatusReportEvent;
                        if (statusReportEvent != null)
                        {
                            // The point number is truncated to 16 bits here and in every branch
                            // below.
                            pointId = (ushort) statusReportEvent.DeviceNumber;

                            switch (statusReportEvent.StatusType)
                            {
                                case RtuStatusType.AccessGrantedForEnter:
                                    eventCode = ElevatorEventType.UnlockCardOnlyOpenContactResolved;
                                    break;
                                case RtuStatusType.AccessGrantedForExit:
                                    eventCode = ElevatorEventType.UnlockOversizeOpenContactResolved;
                                    break;
                                default:
                                    return null;
                            }

                            // This is the only branch that sets floor, so floor is 0 for every
                            // other function code.
                            floor = statusReportEvent.DevicePhysicalAddress;
                        }

                        break;
                    }
                // Restore shares the alarm branch; only the flag differs.
                case ZendenexFunctionCode.InternalPointRestore:
                    {
                        isDoorAlarm = true;
                        goto case ZendenexFunctionCode.InternalPointAlarm;
                    }
                case ZendenexFunctionCode.InternalPointAlarm:
                    {
                        // The conversion turns Unknown and unmapped alarm types into
                        // EmergencyCardUnPowered, so a successfully cast alarm payload is never
                        // dropped.
                        var internalAlarmEvent = zendenexEvent as InternalAlarmEvent;

                        if (internalAlarmEvent != null)
                        {
                            pointId = (ushort)internalAlarmEvent.DeviceNumber;
                            eventCode = InternalAlarmConversions.Convert(internalAlarmEvent.AlarmType);
                        }

                        break;
                    }
                case ZendenexFunctionCode.InternalPointDeisolate:
                    {
                        isDoorAlarm = true;
                        goto case ZendenexFunctionCode.InternalPointIsolate;
                    }
                // Isolate and deisolate share this branch. An isolate type not listed keeps the
                // SystemEvent cause, and eventCode is InputIsolate whatever the cause.
                case ZendenexFunctionCode.InternalPointIsolate:
                    {
                        var internalIsolateEvent = zendenexEvent as InternalPointIsolate;
                        if (internalIsolateEvent != null)
                        {
                            pointId = (ushort) internalIsolateEvent.DeviceNumber;
                            switch (internalIsolateEvent.IsolateType)
                            {
                                case InternalIsolateEventType.CardRejected:
                                    causeCode = CauseType.AutomatedScheduledOperation;
                                    break;
                                case InternalIsolateEventType.DailyDoorIsolate:
                                    causeCode = CauseType.UserCommand;
                                    break;
                                case InternalIsolateEventType.MessageAuthentication:
                                    causeCode = CauseType.MessageAuthentication;
                                    break;
                                case InternalIsolateEventType.IntraNodeLinkMessageAuthentication:
                                    causeCode = CauseType.NodeLinkMessageAuthentication;
                                    break;
                            }

                            eventCode = ElevatorEventType.InputIsolate;

                            // Only ProddedOpenConditionRestored is accepted, recorded as
                            // IgnoredContactResolved; any other alarm type drops the event.
                            // ToZendenex maps IgnoredContactResolved back to
                            // ProddedOpenConditionRestored, so the two stay paired.
                            switch (internalIsolateEvent.AlarmType)
                            {
                                case InternalAlarmType.ProddedOpenConditionRestored:
                                    isolateType = ElevatorEventType.IgnoredContactResolved;
                                    break;
                                default:
                                    return null;
                            }
                        }

                        break;
                    }
                case ZendenexFunctionCode.CardAccessAlarm:
                    {
                        // Unlike the other branches, a payload of the wrong type or an unmapped
                        // status drops the event rather than falling back to the defaults.
                        var cardAccessAlarmEvent = zendenexEvent as CardAccessAlarmEvent;
                        if (cardAccessAlarmEvent == null)
                            return null;

                        // The reader number serves as the point unless the extra parameters name a
                        // known access point below.
                        pointId = (ushort) cardAccessAlarmEvent.ReaderNumber;

                        var eventType = convertRtuStatus(cardAccessAlarmEvent.Status);
                        if (eventType.HasValue)
                            eventCode = eventType.Value;
                        else
                            return null;

                        // Without extra parameters cardData stays null, so the alarm becomes a
                        // plain ElevatorEventMessage with no card, area or reader details.
                        if (cardAccessAlarmEvent.HasExtraParameters)
                        {
                            area = cardAccessAlarmEvent.Area;
                            // Both a positive id and a known type are needed. Otherwise the point
                            // stays the reader number, readerNumber stays 0 and readerType stays
                            // Unknown. Example: access point 5 of a known type on out reader 2
                            // gives point 5, reader 2 and Out.
                            if (cardAccessAlarmEvent.AccessPointId > 0 &&
                                cardAccessAlarmEvent.AccessPointType != CardAccessPointType.Unknown)
                            {
                                pointId = (ushort)cardAccessAlarmEvent.AccessPointId;
                                readerNumber = cardAccessAlarmEvent.ReaderNumber;
                                readerType = cardAccessAlarmEvent.IsOutReader ? DoorReaderType.Out : DoorReaderType.In;
                            }

                            // Card data is taken as-is from the payload; the check below may still
                            // discard it.
                            cardData = cardAccessAlarmEvent.CardNumber;
                            rawCardData = cardAccessAlarmEvent.RawCardData;

                            // A zero 64-bit card number discards the card only for event types
                            // that do not expect one. Example: DuressAtClose maps to
                            // IgnoredContactResolved, so with card number 0 it becomes a plain
                            // event. CardAccepted with card number 0 still yields a card event.
                            if (!cardAccessAlarmEvent.HasExtraParameters ||
                                (cardData.CardNumber64 == 0 && !statusExpectsCardData(eventType.Value)))
                                cardData = null;
                        }

                        break;
                    }
                default:
                    return null;
            }

            Message aMessage;
            
            // The card event takes precedence over the isolate check. It passes a fixed false
            // where the other two constructors pass isDoorAlarm, and it carries area and reader
            // details but no floor.
            if (cardData != null)
            {
                aMessage = new ElevatorCardEvent(recipientAddress,
                    sourceAddress,
                    eventTime,
                    pointId,
                    null,
                    null,
                    causeCode,
                    null,
                    eventCode,
                    false,
                    (long) cardData.CardNumber,
                    cardData.Issue,
                    cardData.Facility,
                    rawCardData,
                    area,
                    readerNumber,
                    readerType,
                    MessageFormat.Emcs,
                    message.GetBytes());
            }
            else if (eventCode == ElevatorEventType.InputIsolate)
            {
                // The isolated event goes in isolateType rather than eventCode. Floor is always 0
                // here, since only the status report branch sets it and that branch never yields
                // InputIsolate.
                aMessage = new ElevatorIsolateEvent(recipientAddress,
                    sourceAddress,
                    eventTime,
                    pointId,
                    null,
                    null,
                    causeCode,
                    null,
                    isolateType,
                    isDoorAlarm,
                    MessageFormat.Emcs,
                    message.GetBytes()) { Floor = floor };
            }
            else
            {
                // Covers status reports, internal alarms, card alarms without a kept card, and the
                // defaults left by failed casts. Floor is non-zero only for status reports.
                aMessage = new ElevatorEventMessage(recipientAddress,
                    sourceAddress,
                    eventTime,
                    pointId,
                    null,
                    null,
                    causeCode,
                    null,
                    eventCode,
                    isDoorAlarm,
                    MessageFormat.Emcs,
                    message.GetBytes()) { Floor = floor };
            }

            // Exactly one message is ever added.
            messages.Add(aMessage);
            return messages;
        }

        /// <summary>
        /// Maps a panel card access status to an event type. Sixteen cases are the exact inverse of
        /// the overload below. DuressAtClose is the extra case: its IgnoredContactResolved is sent
        /// back by ToZendenex as an internal alarm, not a card access alarm. Unlisted statuses
        /// return null, which makes ToOpenSolrovia drop the event.
        /// </summary>
        private static ElevatorEventType? convertRtuStatus(CardAccessStatusType status)
        {
            switch (status)
            {
                case CardAccessStatusType.RxDataRejected:
                    return ElevatorEventType.UserDisabled;

                case CardAccessStatusType.RxDataAccepted:
                    return ElevatorEventType.DisarmSetContactResolved;

                case CardAccessStatusType.CardRejected:
                    return ElevatorEventType.WrongSchedule;

                case CardAccessStatusType.CardAccepted:
                    return ElevatorEventType.UnlockComboOpenContactResolved;

                case CardAccessStatusType.NoRequestToExit:
                    return ElevatorEventType.UnlockInterlockOpenContactResolved;

                case CardAccessStatusType.RequestToExitReceived:
                    return ElevatorEventType.UnlockOpenContactResolved;

                case CardAccessStatusType.ExtendDoorOpenTime:
                    return ElevatorEventType.UnlockHeldContactResolved;

                case CardAccessStatusType.AccessDelayed:
                    return ElevatorEventType.UnlockRelocRemainHeldOpenResolved;

                case CardAccessStatusType.AccessDenied:
                    return ElevatorEventType.UnlockRelocRemainHeldOpen;

                case CardAccessStatusType.Arming:
                    return ElevatorEventType.ArmingContactIssue;

                case CardAccessStatusType.AccessSentinel:
                    return ElevatorEventType.UnlockRelocHeldOpen;

                case CardAccessStatusType.Disarming:
                    return ElevatorEventType.DisarmContactResolved;

                case CardAccessStatusType.LatchingTimeExtended:
                    return ElevatorEventType.DisarmUnsetContactResolved;

                case CardAccessStatusType.DuressAtClose:
                    return ElevatorEventType.IgnoredContactResolved;

                case CardAccessStatusType.RexReceivedWhileDoorOpen:
                    return ElevatorEventType.KeypadForcedOpenContactResolved;

                case CardAccessStatusType.AccessMusteringPoint:
                    return ElevatorEventType.WindowForcedOpenContactResolved;

                case CardAccessStatusType.ForcedDoorAlarmInhibited:
                    return ElevatorEventType.UserDuress;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Decides whether a zero card number still warrants a card event. Only InputIsolate and
        /// IgnoredContactResolved say no, and of those only IgnoredContactResolved can come from
        /// the card branch.
        /// </summary>
        private static bool statusExpectsCardData(ElevatorEventType eventType)
        {
            switch (eventType)
            {
                case ElevatorEventType.InputIsolate:
                case ElevatorEventType.IgnoredContactResolved:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null in three cases: the message is not an ElevatorEventMessage or a subtype,
        /// its event type falls outside the four groups below, or a card access type arrives on a
        /// message that is not an ElevatorCardEvent.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // The isolate branch keeps TerminalFault unless the isolated event is
            // IgnoredContactResolved.
            var eventAlarmType = InternalAlarmType.TerminalFault;

            var eventMessage = message as ElevatorEventMessage;

            if (eventMessage == null)
                return null;

            // Site-level addresses get the device's local time from the base class; every other
            // address type passes the UTC timestamp through.
            var eventTime = eventMessage.EventAddress.Type == NodeType.Site ? GetDeviceLocalTime(eventMessage.EventAddress, message.UtcTimestamp) : message.UtcTimestamp;

            var pointId = (int) eventMessage.ObjectId;
            // floor matters only for status reports; restore selects the restore alarm form and
            // deisolate over isolate.
            var floor = eventMessage.Floor;
            var restore = eventMessage.Restore;

            var isStatusReport = false;
            var isInternalAlarm = false;
            var isInternalIsolate = false;
            var isCardAccess = false;

            var rtuStatus = RtuStatusType.Unknown;
            IZendenexPayload solroviaPayload;
            

            switch (eventMessage.EventType)
            {
                case ElevatorEventType.UnlockCardOnlyOpenContactResolved:
                    rtuStatus = RtuStatusType.AccessGrantedForEnter;
                    isStatusReport = true;
                    break;
                case ElevatorEventType.UnlockOversizeOpenContactResolved:
                    rtuStatus = RtuStatusType.AccessGrantedForExit;
                    isStatusReport = true;
                    break;
                // These seven cases are exactly the values of the internal alarm lookup table, so
                // the reverse conversion always finds a key. Example: FloorLockInputAlignLost
                // gives RemotePowerFailure.
                case ElevatorEventType.FloorLockInputAlignLost:
                case ElevatorEventType.EmergencyCardUnPowered:
                case ElevatorEventType.MultipleWrongAttemptLocked:
                case ElevatorEventType.KeyForcedOpenContactResolved:
                case ElevatorEventType.UserNoCardOnFileContactResolved:
                case ElevatorEventType.FloorLockInputAlignMissed:
                case ElevatorEventType.IgnoredContactResolved:
                    eventAlarmType = InternalAlarmConversions.Convert(eventMessage.EventType);
                    isInternalAlarm = true;
                    break;

                case ElevatorEventType.InputIsolate:
                {
                    // A plain ElevatorEventMessage carrying InputIsolate still yields an isolate
                    // payload, with alarm type TerminalFault.
                    var isolateMessage = message as ElevatorIsolateEvent;
                    if (isolateMessage != null)
                    {
                        if (isolateMessage.EventIsolated.HasValue)
                        {
                            switch (isolateMessage.EventIsolated.Value)
                            {
                                case ElevatorEventType.IgnoredContactResolved:
                                    eventAlarmType = InternalAlarmType.ProddedOpenConditionRestored;
                                    break;
                            }
                        }
                    }

                    isInternalIsolate = true;
                    break;
                }
                // These are exactly the sixteen types the event-type overload of convertRtuStatus
                // maps, so its default is never reached from here.
                case ElevatorEventType.UserDisabled:
                case ElevatorEventType.DisarmSetContactResolved:
                case ElevatorEventType.UnlockRelocHeldOpen:
                case ElevatorEventType.UserDuress:
                case ElevatorEventType.WrongSchedule:
                case ElevatorEventType.UnlockComboOpenContactResolved:
                case ElevatorEventType.UnlockInterlockOpenContactResolved:
                case ElevatorEventType.UnlockOpenContactResolved:
                case ElevatorEventType.UnlockHeldContactResolved:
                case ElevatorEventType.UnlockRelocRemainHeldOpenResolved:
                case ElevatorEventType.UnlockRelocRemainHeldOpen:
                case ElevatorEventType.ArmingContactIssue:
                case ElevatorEventType.DisarmContactResolved:
                case ElevatorEventType.WindowForcedOpenContactResolved:
                case ElevatorEventType.KeypadForcedOpenContactResolved:
                case ElevatorEventType.DisarmUnsetContactResolved:
                    isCardAccess = true;
                    break;
                default:
                    return null;
            }

            solroviaPayload = null;
            if (isStatusReport)
            {
                // A floor of 0 or less selects the shorter constructor, which has no floor
                // argument.
                if (floor > 0)
                {
                    solroviaPayload = new RtuStatusReportEvent(SolroviaDeviceType.EmcsGateway,
                        rtuStatus,
                        pointId,
                        0,
                        (byte) floor,
                        eventTime);
                }
                else
                {
                    solroviaPayload = new RtuStatusReportEvent(SolroviaDeviceType.EmcsGateway,
                        rtuStatus,
                        pointId,
                        eventTime);
                }
            }
            else if (isInternalAlarm)
            {
                solroviaPayload = CreateInternalAlarmEvent(restore,
                    null,
                    SolroviaDeviceType.EmcsGateway,
                    eventAlarmType,
                    pointId,
                    eventTime);
            }
            else if (isInternalIsolate)
            {
                // The base class turns the cause back into an isolate type. restore true yields a
                // deisolate payload, matching InternalPointDeisolate on the way in.
                var isolateType = ConvertIsolateCause(eventMessage.Cause);
                if (restore)
                    solroviaPayload = new InternalPointDeisolateEvent(SolroviaDeviceType.EmcsGateway,
                        isolateType,
                        eventAlarmType,
                        pointId,
                        eventTime);
                else
                    solroviaPayload = new InternalPointIsolateEvent(SolroviaDeviceType.EmcsGateway,
                        isolateType,
                        eventAlarmType,
                        pointId,
                        eventTime);
            }
            else if (isCardAccess)
            {
                // This yields null when the message is not an ElevatorCardEvent, and the check
                // below then returns null.
                solroviaPayload = CreateCardAccessAlarmEvent(eventMessage,
                    convertRtuStatus(eventMessage.EventType),
                    eventTime);
            }

            if (solroviaPayload == null)
                return null;

            return new ZendenexMessage(DetermineRtuNumber(eventMessage), 0, false, false, solroviaPayload);
        }

        /// <summary>
        /// Builds the card access payload from an ElevatorCardEvent's card, area and reader fields,
        /// using the extended constructor only when a reader id is present.
        /// </summary>
        private static ZendenexEvent CreateCardAccessAlarmEvent(ElevatorEventMessage eventMessage,
            CardAccessStatusType eventType,
            DateTime localEventTime)
        {
            var cardEvent = eventMessage as ElevatorCardEvent;

            if (cardEvent == null)
                return null;

            ZendenexEvent accessAlarmEvent;
            // Card number, facility and issue are narrowed to the widths the SolroviaCardNumber
            // constructor takes.
            var cardNumber = new SolroviaCardNumber((uint) cardEvent.CardNumber, (ushort) cardEvent.FacilityCode,
                (byte) cardEvent.IssueNumber);
            // A missing area becomes 1. The object id serves as both the reader number and the
            // access point id, narrowed to a byte.
            var area = (byte) cardEvent.Area.GetValueOrDefault(1);
            var readerNumber = (byte) eventMessage.ObjectId;
            var accessPointId = (byte) eventMessage.ObjectId;
            
            // In the extended form the reader id replaces the reader number. Out gives isOutReader
            // true and every other reader type false. The access point type is Auxiliary only for
            // a non-zero object id. On the way in, a type other than Unknown is what makes
            // ToOpenSolrovia use the access point id.
            if (cardEvent.ReaderId > 0)
            {
                readerNumber = (byte)cardEvent.ReaderId;
                var isOutReader = (cardEvent.ReaderType == DoorReaderType.Out);

                var accessPointType = CardAccessPointType.Unknown;
                if (eventMessage.ObjectId != 0)
                    accessPointType = CardAccessPointType.Auxiliary;

                accessAlarmEvent = new CardAccessAlarmEvent(eventType, cardNumber, area, readerNumber, 0, 0,
                    (int) accessPointId, isOutReader, accessPointType, localEventTime);
            }
            else
            {
                // Without a reader id, the short constructor carries no access point or reader
                // direction.
                accessAlarmEvent = new CardAccessAlarmEvent(eventType, cardNumber, area, readerNumber, localEventTime);
            }

            return accessAlarmEvent;
        }

        /// <summary>
        /// Event type to panel status; event types not listed hit the default.
        /// </summary>
        private static CardAccessStatusType convertRtuStatus(ElevatorEventType eventType)
        {
            // This is the inverse of the status-to-event overload above for all sixteen card
            // access types that ToZendenex accepts.
            switch (eventType)
            {
                case ElevatorEventType.UserDisabled:
                    return CardAccessStatusType.RxDataRejected;
                case ElevatorEventType.DisarmSetContactResolved:
                    return CardAccessStatusType.RxDataAccepted;
                case ElevatorEventType.WrongSchedule:
                    return CardAccessStatusType.CardRejected;
                case ElevatorEventType.UnlockComboOpenContactResolved:
                    return CardAccessStatusType.CardAccepted;
                case ElevatorEventType.UnlockInterlockOpenContactResolved:
                    return CardAccessStatusType.NoRequestToExit;
                case ElevatorEventType.UnlockOpenContactResolved:
                    return CardAccessStatusType.RequestToExitReceived;
                case ElevatorEventType.UnlockHeldContactResolved:
                    return CardAccessStatusType.ExtendDoorOpenTime;
                case ElevatorEventType.UnlockRelocRemainHeldOpenResolved:
                    return CardAccessStatusType.AccessDelayed;
                case ElevatorEventType.UnlockRelocRemainHeldOpen:
                    return CardAccessStatusType.AccessDenied;
                case ElevatorEventType.ArmingContactIssue:
                    return CardAccessStatusType.Arming;
                case ElevatorEventType.UnlockRelocHeldOpen:
                    return CardAccessStatusType.AccessSentinel;
                case ElevatorEventType.WindowForcedOpenContactResolved:
                    return CardAccessStatusType.AccessMusteringPoint;
                case ElevatorEventType.KeypadForcedOpenContactResolved:
                    return CardAccessStatusType.RexReceivedWhileDoorOpen;
                case ElevatorEventType.UserDuress:
                    return CardAccessStatusType.ForcedDoorAlarmInhibited;
                case ElevatorEventType.DisarmContactResolved:
                    return CardAccessStatusType.Disarming;
                case ElevatorEventType.DisarmUnsetContactResolved:
                    return CardAccessStatusType.LatchingTimeExtended;
                default:
                    return CardAccessStatusType.SiteLockDownAccessInhibited;
            }
        }
    }
}
