/*
 * Translates area-related events in both directions between the controller's wire messages and the
 * messaging library's area event types. ToOpenSolrovia picks a branch from the message's function
 * code and casts the payload to the event class that branch expects. It then fills a few locals
 * (event type, cause, object address, direction flag, capture id, user type), and a final switch
 * turns them into one AreaIsolateEvent, AreaSecurityLevelMessage or AreaEventMessage. ToZendenex
 * maps the AreaEventType back to a log-on mode, alarm type or status type, sets a flag that
 * chooses one of four payload shapes, and wraps the payload in a ZendenexMessage. The two private
 * converters hold the reverse tables for the alarm and status groups, and the timestamp, address
 * and RTU helpers come from the base class.
 */
using System;
using System.Collections.Generic;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using AreaMessages = Solrovia.Messaging.Events.Area;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// The class keeps no state of its own; the constructor only passes the controller offset,
    /// system id and time zone source to the base class, whose helpers both translation methods
    /// call.
    /// </summary>
    internal class AreaEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AreaEventTranslator" /> class.
        /// </summary>
        /// <param name="controllerOffset">The controller offset.</param>
        /// <param name="systemId">The system id.</param>
        /// <param name="timeZoneData">The time zone information layer.</param>
        public AreaEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Translates the specified SOLROVIA 1000 message to the <see cref="Message" /> implementation type.
        /// </summary>
        /// <param name="message">The SOLROVIA 1000 message.</param>
        /// <param name="sourceAddress">The logical address of the source of the message.</param>
        /// <param name="sequenceId">The sequence id.  This is used to group events that relate to a single action.</param>
        /// <param name="sequenceIdReset">
        /// if set to <c>true</c> then the sequence id is reset.
        /// </param>
        /// <returns> An <see cref="ICollection{Message}" /> representing the translated Open SOLROVIA message. </returns>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Every output field lives in these locals so each function-code branch sets only what
            // it knows; anything a branch leaves alone keeps the value given here, so an unmatched
            // subtype still yields a message with Unknown type, no cause, address 0, capture id 0
            // and user type User.
            CauseType eventCause = CauseType.None;
            AreaEventType eventType = AreaEventType.Unknown;
            bool isIn = false;
            uint objectAdd = 0;
            int CaptureId = 0;
            AreaUserType userType = AreaUserType.User;
            ZendenexEvent event_ = message.Payload as ZendenexEvent;
            // Returning null, not an empty list, marks a message that is not translated; every
            // rejecting branch below returns the same null, so callers must check for it.
            if (event_ == null)
            {
                return null;
            }

            // The timestamp comes from the time and date fields carried in the event itself, not
            // from when the message arrived; the base helper receives them together with the
            // source address and returns the UTC value used for the output message.
            DateTime timeStamp = GetDeviceEventTimeUtc(sourceAddress, event_.Time, event_.Date);

            // The base class works out the recipient address from the whole message, and it
            // becomes the first constructor argument of whichever message is built at the end.
            LogicalAddress recipientAddress = DetermineEventAddress(message);

            // Exactly one message is ever added, so a successful call returns a list of one
            // element.
            List<Message> messages = new List<Message>();

            // Function codes not listed here reach the default case and return null; AreaIsolate
            // and Ack1 reuse the AreaPoint and Ack3 handling through goto case.
            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.RtuStatus: 
                    {
                        RtuStatusReportEvent event1000 = event_ as RtuStatusReportEvent;
                        // RtuStatus is the only branch that rejects a payload of the wrong class;
                        // the other branches skip their body and continue with the defaults.
                        if (event1000 == null)
                        {
                            return null;
                        }
                        // Each listed status type maps to one area event type; an unlisted one
                        // leaves eventType as Unknown and still produces an AreaEventMessage.
                        // SecurityLevelChange is the only status that later selects
                        // AreaSecurityLevelMessage.
                        switch (event1000.StatusType)
                        {
                            case RtuStatusType.ActiveGroupChanged:
                                eventType = AreaEventType.AreaGroupChange;
                                break;
                            case RtuStatusType.Config1Change:
                                eventType = AreaEventType.AreaConfigBlock1Change;
                                break;
                            case RtuStatusType.ConfigAnyChange:
                                eventType = AreaEventType.AreaAnyConfigBlockChange;
                                break;
                            case RtuStatusType.DeviceOmitted:
                                eventType = AreaEventType.AreaDeviceOmit;
                                break;
                            case RtuStatusType.RtuPulses:
                                eventType = AreaEventType.AreaRtuPulsed;
                                break;
                            case RtuStatusType.SecurityLevelChange:
                                eventType = AreaEventType.AreaSecurityLevelChange;
                                break;
                            default:
                                break;
                        }
                        // With extra parameters the event carries its area and a capture id, so
                        // the area becomes the object address; without them the device number is
                        // used and the capture id stays 0.
                        if (event1000.HasExtraParameters)
                        {
                            objectAdd = (uint)event1000.Area;
                            CaptureId = event1000.CaptureId;
                        }
                        else
                        {
                            objectAdd = (uint)event1000.DeviceNumber;
                        }
                        break;
                    }
                case ZendenexFunctionCode.LogOnMode:
                    {
                        ManNumberReportEvent event1000 = event_ as ManNumberReportEvent;
                        // A payload that is not a ManNumberReportEvent skips the whole block, and
                        // a message built from the defaults set at the top is still returned.
                        if (event1000 != null)
                        {
                            // The object address follows the same rule as the other branches: the
                            // area when extra parameters are present, otherwise the man number
                            // itself.
                            if (event1000.HasExtraParameters)
                            {
                                objectAdd = (uint)event1000.Area;
                            }
                            else
                            {
                                // Without extra parameters the man number is the object address,
                                // and for anonymous or unlisted categories it is also the capture
                                // id, so one value can fill both fields.
                                objectAdd = (uint)event1000.ManNumber;
                            }
                            // The category of the man number sets the user type and decides
                            // whether the number is also kept as capture id. Invalid and unknown
                            // numbers become System and keep it only with extra parameters; device
                            // and system numbers never keep it; anonymous and any other category
                            // always do.
                            switch (event1000.ManType)
                            {
                                case ManNumberType.InvalidUserNumber:
                                case ManNumberType.UnknownUserNumber:
                                    userType = AreaUserType.System;
                                    if (event1000.HasExtraParameters)
                                    {
                                        // For these categories the number becomes capture id only
                                        // when the area holds the object address; otherwise the
                                        // number is already the object address.
                                        CaptureId = event1000.ManNumber;
                                    }
                                    break;
                                case ManNumberType.DeviceNumber:
                                    userType = AreaUserType.Device;
                                    break;
                                case ManNumberType.SystemNumber:
                                    userType = AreaUserType.User;
                                    break;
                                // Anonymous numbers and any category not listed keep the default
                                // User user type.
                                case ManNumberType.AnonymousUserNumber:
                                default:
                                    CaptureId = event1000.ManNumber;
                                    break;
                            }
                            // A report that is not an entry becomes a restore (isIn true).
                            // ToZendenex reverses this with isEntry = !Restore.
                            if (!event1000.IsEntry)
                            {
                                isIn = true;
                            }
                            // Each log-on mode has its own area event type. Invalid maps to
                            // Unknown and still produces a message, whereas a mode value outside
                            // this list returns null.
                            switch (event1000.ModeType)
                            {
                                case LogOnModeType.Invalid:
                                    eventType = AreaEventType.Unknown;
                                    break;
                                case LogOnModeType.FacilityLimitsExceeded:
                                    eventType = AreaEventType.LimitsExceeded;
                                    break;
                                case LogOnModeType.FacilityLimitsIgnored:
                                    eventType = AreaEventType.LimitsIgnored;
                                    break;
                                case LogOnModeType.LogOnFacility:
                                    eventType = AreaEventType.LogOnFacility;
                                    break;
                                case LogOnModeType.LogOnHolidayFacility:
                                    eventType = AreaEventType.LogOnHolidayFacility;
                                    break;
                                case LogOnModeType.ModeChange:
                                    eventType = AreaEventType.ModeChange;
                                    break;
                                case LogOnModeType.GroupChange:
                                    eventType = AreaEventType.GroupChange;
                                    break;
                                case LogOnModeType.SellerLogOn:
                                    eventType = AreaEventType.SellerLogOn;
                                    break;
                                case LogOnModeType.EnhancedSellerLogOn:
                                    eventType = AreaEventType.EnhancedSellerLogOn;
                                    break;
                                case LogOnModeType.GroupSellerLogOn:
                                    eventType = AreaEventType.GroupSellerLogOn;
                                    break;
                                // FailToSetMode and FailToSet both become FailToSet, so the
                                // reverse direction can only send LogOnModeType.FailToSet.
                                case LogOnModeType.FailToSetMode:
                                    eventType = AreaEventType.FailToSet;
                                    break;
                                case LogOnModeType.FailToSetOnFacility:
                                    eventType = AreaEventType.FailToSetOnFacility;
                                    break;
                                case LogOnModeType.FailToSetExitFacility:
                                    eventType = AreaEventType.FailToSetExitFacility;
                                    break;
                                case LogOnModeType.PartSetFacility:
                                    eventType = AreaEventType.PartSetFacility;
                                    break;
                                case LogOnModeType.EngineerFacility:
                                    eventType = AreaEventType.EngineerFacility;
                                    break;
                                case LogOnModeType.MainLogOn:
                                    // The duress flag switches a main log-on to its duress event
                                    // type and overwrites the user type chosen above with
                                    // SimpleDuress.
                                    if (event1000.IsDuress)
                                    {
                                        eventType = AreaEventType.MainDuressLogOn;
                                        userType = AreaUserType.SimpleDuress;
                                    }
                                    else
                                    {
                                        eventType = AreaEventType.MainLogOn;
                                    }
                                    break;
                                case LogOnModeType.LogOnExitAreaMode:
                                    // For this mode the entry flag chooses log-on or log-off, the
                                    // user becomes VirtualEntry, and isIn is reset to false, so
                                    // the value derived from IsEntry above never reaches the
                                    // message for this mode.
                                    if (event1000.IsEntry)
                                    {
                                        eventType = AreaEventType.MainLogOn;
                                    }
                                    else
                                    {
                                        eventType = AreaEventType.MainLogOff;
                                    }
                                    userType = AreaUserType.VirtualEntry;
                                    isIn = false;
                                    break;
                                case LogOnModeType.LogOnModeChangeMode:
                                    eventType = AreaEventType.Set;
                                    break;
                                case LogOnModeType.LogOnModeChangeOffMode:
                                    eventType = AreaEventType.Unset;
                                    break;
                                case LogOnModeType.Issue2ChangeMode:
                                    eventType = AreaEventType.ChangeMode;
                                    break;
                                case LogOnModeType.Dual:
                                    eventType = AreaEventType.Dual1Log;
                                    break;
                                case LogOnModeType.LogOnAccess:
                                    // Without duress this mode yields MainLogOff, the same event
                                    // type that the exit-area mode gives for a non-entry;
                                    // ToZendenex tells the two apart only by user type.
                                    if (event1000.IsDuress)
                                    {
                                        eventType = AreaEventType.AccessDuressLogon;
                                        userType = AreaUserType.SimpleDuress;
                                    }
                                    else
                                    {
                                        eventType = AreaEventType.MainLogOff;
                                    }
                                    break;
                                case LogOnModeType.FacilityLimitsLongOpen:
                                    eventType = AreaEventType.FacilityLimitsLongOpen;
                                    break;
                                case LogOnModeType.FacilityLimitsLongClose:
                                    eventType = AreaEventType.FacilityLimitsLongClose;
                                    break;
                                case LogOnModeType.AccessedOnly:
                                    eventType = AreaEventType.Access;
                                    break;
                                case LogOnModeType.FailToSet:
                                    eventType = AreaEventType.FailToSet;
                                    break;
                                case LogOnModeType.LogOnExitAccessMode:
                                    eventType = AreaEventType.AccessLogon;
                                    break;
                                case LogOnModeType.AccessedOnlyExit:
                                    eventType = AreaEventType.AccessExit;
                                    break;
                                // A mode value not listed above rejects the whole message.
                                default:
                                    return null;
                            }
                        }
                        break;
                    }
                case ZendenexFunctionCode.AreaIsolate:
                    {
                        // AreaIsolate differs from AreaPoint only in setting isIn before it jumps
                        // to the shared handling.
                        isIn = true;
                        goto case ZendenexFunctionCode.AreaPoint;
                    }
                case ZendenexFunctionCode.AreaPoint:
                    {
                        InternalPointIsolate event1000IsoPoint = event_ as InternalPointIsolate;
                        // A payload that is not an InternalPointIsolate skips the block and leaves
                        // the defaults in place.
                        if (event1000IsoPoint != null)
                        {
                            // The isolate reason becomes the event cause; an unlisted reason
                            // leaves CauseType.None.
                            switch (event1000IsoPoint.IsolateType)
                            {
                                case InternalIsolateEventType.PointInputFail:
                                    eventCause = CauseType.PointInputFail;
                                    break;
                                case InternalIsolateEventType.UserSoftware:
                                    eventCause = CauseType.UserSoftware;
                                    break;
                                case InternalIsolateEventType.FacilityOverride:
                                    eventCause = CauseType.FacilityOverride;
                                    break;
                                case InternalIsolateEventType.OperationalBypass:
                                    eventCause = CauseType.OperationalBypass;
                                    break;
                                default:
                                    break;
                            }
                            // Only the DualAreaWarning alarm type counts as an area isolation, and
                            // any other alarm type rejects the message; the resulting AreaIsolated
                            // type is what makes the final switch build an AreaIsolateEvent.
                            switch (event1000IsoPoint.AlarmType)
                            {
                                case InternalAlarmType.DualAreaWarning :
                                    eventType = AreaEventType.AreaIsolated;
                                    break;
                                default:
                                    return null;
                            }
                            if (event1000IsoPoint.HasExtraParameters)
                            {
                                objectAdd = (uint)event1000IsoPoint.Area;
                            }
                            else
                            {
                                objectAdd = (uint)event1000IsoPoint.DeviceNumber;
                            }
                        }
                        break;
                    }
                case ZendenexFunctionCode.Ack1:
                    {
                        // Ack1 sets isIn and then shares the Ack3 handling, so Ack1 and Ack3
                        // events with the same content differ only in that flag.
                        isIn = true;
                        goto case ZendenexFunctionCode.Ack3;
                    }
                case ZendenexFunctionCode.Ack3:
                    {
                        InternalAlarmEvent event1000 = event_ as InternalAlarmEvent;
                        // A payload that is not an InternalAlarmEvent skips the block, leaving the
                        // defaults.
                        if (event1000 != null)
                        {
                            if (event1000.HasExtraParameters)
                            {
                                objectAdd = (uint)event1000.Area;
                            }
                            else
                            {
                                objectAdd = (uint)event1000.DeviceNumber;
                            }
                            // SystemAcknowledgementAlarm and Ack2 both become
                            // SystemAlarmAcknowledgement, so the reverse mapping can only send
                            // SystemAcknowledgementAlarm; any alarm type not listed returns null.
                            switch (event1000.AlarmType)
                            {
                                case InternalAlarmType.AlarmAcknowledgement:
                                    eventType = AreaEventType.AlarmAcknowledgement;
                                    break;
                                case InternalAlarmType.SystemAcknowledgementAlarm:
                                case InternalAlarmType.Ack2 :
                                    eventType = AreaEventType.SystemAlarmAcknowledgement;
                                    break;
                                case InternalAlarmType.CannotOmitAreas:
                                    eventType = AreaEventType.AreaCannotOmit;
                                    break;
                                case InternalAlarmType.NonVerifiedAcknowledge:
                                    eventType = AreaEventType.NonVerifiedAlarmAcknowledge;
                                    break;
                                default:
                                    return null;
                            }
                        }

                        break;
                    }
                default:
                    return null;
            }
            Message newMessage;
            // The output class depends only on the event type. An isolation builds
            // AreaIsolateEvent, which takes the cause and direction but no event type, capture id
            // or user type. A security level change builds AreaSecurityLevelMessage, and every
            // other type, Unknown included, builds a plain AreaEventMessage; each one receives the
            // raw bytes of the source message.
            switch (eventType)
            {
                case AreaEventType.AreaIsolated :
                    newMessage = new AreaIsolateEvent(recipientAddress, sourceAddress, timeStamp, objectAdd, null, null, eventCause, null, isIn, MessageFormat.Factory, message.GetBytes());
                    break;
                case AreaEventType.AreaSecurityLevelChange:
                    newMessage = new AreaMessages.AreaSecurityLevelMessage(recipientAddress, sourceAddress, timeStamp, objectAdd, null, null, eventCause, null, eventType, isIn, CaptureId,
                        userType, MessageFormat.Factory, message.GetBytes());
                    break;
                default:
                    newMessage = new AreaEventMessage(recipientAddress, sourceAddress, timeStamp, objectAdd, null, null, eventCause, null, eventType, isIn, CaptureId,
                        userType, MessageFormat.Factory, message.GetBytes());
                    break;
            }
            messages.Add(newMessage);
            return messages;
        }

        /// <summary>
        /// Convert a SOLROVIA message to a SOLROVIA 1000 message.
        /// </summary>
        /// <param name="message">The consume message to be converted to a SOLROVIA 1000 message.</param>
        /// <returns>A single SOLROVIA 1000 message.</returns>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // ToZendenex accepts only AreaEventMessage instances; any other message, or an event
            // type with no mapping below, returns null.
            DateTime dateTime;
            AreaEventMessage newMessage = message as AreaEventMessage;
            if (newMessage == null)
            {
                return null;
            }

            // Network devices need the event stream timestamps converted to local time.
            if (newMessage.EventAddress.Type == NodeType.Network)
            {
                dateTime = GetDeviceLocalTime(newMessage.EventAddress, message.UtcTimestamp);
            }
            else
            {
                // Any event address other than a network node keeps the UTC timestamp unchanged.
                dateTime = message.UtcTimestamp;
            }

            // ObjectId is sent as the object number of the outgoing payload; in the exit-area
            // cases below only its low byte is also used as the man number, so an id of 300
            // becomes 44.
            int manNum = (int)newMessage.ObjectId;
            // This is typed as object because, depending on the branch, it holds a LogOnModeType,
            // an InternalAlarmType or an RtuStatusType, and it is cast back when the payload is
            // built; the flag set beside it must match the enum stored, since unboxing to a
            // different enum type throws.
            object eventType = LogOnModeType.Invalid;
            int newManNum;
            // The man number placed in a ManNumberReportEvent comes from user type and id: Device
            // gives 254 and System gives 256; otherwise a positive UserId is used as is, -1 gives
            // 256 and any other value gives 255. For example UserId 12 gives 12 and UserId 0 gives
            // 255.
            switch (newMessage.UserType)
            {
                case AreaUserType.Device:
                    newManNum = 254;
                    break;
                case AreaUserType.System:
                    newManNum = 256;
                    break;
                default:
                    if (newMessage.UserId > 0)
                    {
                        newManNum = newMessage.UserId;
                    }
                    else if (newMessage.UserId == -1)
                    {
                        newManNum = 256;
                    }
                    else
                    {
                        newManNum = 255;
                    }
                    break;
            }

            // Only the ManNumberReportEvent payload uses isEntry; the isolate and alarm payloads
            // read Restore directly.
            bool isEntry = !newMessage.Restore;
            bool isDuress = false;
            bool isIsolate = false;
            bool isSystemStatus = false;
            bool isInternalAlarm = false;
            // Each area event type sets the enum to send and, outside the log-on group, one flag
            // that picks the payload shape; AreaSecurityLevelChange and any type not listed reach
            // the default case and return null.
            switch (newMessage.EventType)
            {
                case AreaEventType.Unknown :
                    eventType = LogOnModeType.Invalid;
                    break;
                case AreaEventType.LimitsExceeded :
                    eventType = LogOnModeType.FacilityLimitsExceeded;
                    break;
                case AreaEventType.LimitsIgnored :
                    eventType = LogOnModeType.FacilityLimitsIgnored;
                    break;
                case AreaEventType.LogOnFacility :
                    eventType = LogOnModeType.LogOnFacility;
                    break;
                case AreaEventType.LogOnHolidayFacility :
                    eventType = LogOnModeType.LogOnHolidayFacility;
                    break;
                case AreaEventType.ModeChange :
                    eventType = LogOnModeType.ModeChange;
                    break;
                case AreaEventType.GroupChange :
                    eventType = LogOnModeType.GroupChange;
                    break;
                case AreaEventType.SellerLogOn :
                    eventType = LogOnModeType.SellerLogOn;
                    break;
                case AreaEventType.EnhancedSellerLogOn :
                    eventType = LogOnModeType.EnhancedSellerLogOn;
                    break;
                case AreaEventType.GroupSellerLogOn :
                    eventType = LogOnModeType.GroupSellerLogOn;
                    break;
                case AreaEventType.FailToSet :
                    eventType = LogOnModeType.FailToSet;
                    break;
                case AreaEventType.AccessExit :
                    eventType = LogOnModeType.AccessedOnlyExit;
                    break;
                case AreaEventType.FailToSetOnFacility :
                    eventType = LogOnModeType.FailToSetOnFacility;
                    break;
                case AreaEventType.FailToSetExitFacility :
                    eventType = LogOnModeType.FailToSetExitFacility;
                    break;
                case AreaEventType.PartSetFacility :
                    eventType = LogOnModeType.PartSetFacility;
                    break;
                case AreaEventType.EngineerFacility :
                    eventType = LogOnModeType.EngineerFacility;
                    break;
                case AreaEventType.MainLogOn :
                    // Ordinary user types are sent as a main log-on; any other type, such as the
                    // VirtualEntry set by ToOpenSolrovia, goes out as the exit-area mode with the
                    // object id's low byte in place of the man number derived from user type.
                    if ((newMessage.UserType == AreaUserType.Initial) || (newMessage.UserType == AreaUserType.User) ||
                        (newMessage.UserType == AreaUserType.Duress) || (newMessage.UserType == AreaUserType.Remote) ||
                        (newMessage.UserType == AreaUserType.PowerFail) || (newMessage.UserType == AreaUserType.System) ||
                        (newMessage.UserType == AreaUserType.Device))
                    {
                        eventType = LogOnModeType.MainLogOn;
                    }
                    else
                    {
                        eventType = LogOnModeType.LogOnExitAreaMode;
                        newManNum = (byte)manNum;
                    }
                    break;
                case AreaEventType.MainLogOff :
                    // For ordinary user types the entry flag is forced true and Restore picks the
                    // mode: true sends MainLogOn, false sends LogOnAccess, which ToOpenSolrovia
                    // reads back as MainLogOff when no duress flag is set.
                    if ((newMessage.UserType == AreaUserType.Initial) || (newMessage.UserType == AreaUserType.User) ||
                    (newMessage.UserType == AreaUserType.Duress) || (newMessage.UserType == AreaUserType.Remote) ||
                    (newMessage.UserType == AreaUserType.PowerFail) || (newMessage.UserType == AreaUserType.System) ||
                    (newMessage.UserType == AreaUserType.Device))
                    {
                        isEntry = true;
                        eventType = newMessage.Restore ? LogOnModeType.MainLogOn : LogOnModeType.LogOnAccess;
                    }
                    else
                    {
                        eventType = LogOnModeType.LogOnExitAreaMode;
                        // Same byte truncation as the log-on branch. isEntry is forced false here
                        // because the log-off direction of LogOnExitAreaMode is shown by IsEntry
                        // being false, matching how ToOpenSolrovia reads it back.
                        newManNum = (byte)manNum;
                        isEntry = false;
                    }
                    break;
                case AreaEventType.Set :
                    eventType = LogOnModeType.LogOnModeChangeMode;
                    break;
                case AreaEventType.Unset :
                    eventType = LogOnModeType.LogOnModeChangeOffMode;
                    break;
                case AreaEventType.ChangeMode :
                    eventType = LogOnModeType.Issue2ChangeMode;
                    break;
                case AreaEventType.FacilityLimitsLongOpen :
                    eventType = LogOnModeType.FacilityLimitsLongOpen;
                    break;
                case AreaEventType.FacilityLimitsLongClose :
                    eventType = LogOnModeType.FacilityLimitsLongClose;
                    break;
                case AreaEventType.Dual1Log :
                    eventType = LogOnModeType.Dual;
                    break;
                // Both duress types reuse the plain mode and carry duress only through the flag
                // passed to the payload constructor.
                case AreaEventType.AccessDuressLogon :
                    eventType = LogOnModeType.LogOnAccess;
                    isDuress = true;
                    break;
                case AreaEventType.MainDuressLogOn :
                    eventType = LogOnModeType.MainLogOn;
                    isDuress = true;
                    break;
                case AreaEventType.Access :
                    eventType = LogOnModeType.AccessedOnly;
                    break;
                case AreaEventType.AccessLogon :
                    eventType = LogOnModeType.LogOnExitAccessMode;
                    break;
                case AreaEventType.AreaIsolated :
                    // Isolation needs no log-on mode; only the flag is set and the Invalid value
                    // in eventType goes unused.
                    isIsolate = true;
                    break;
                case AreaEventType.AlarmAcknowledgement :
                case AreaEventType.SystemAlarmAcknowledgement :
                case AreaEventType.AreaCannotOmit :
                case AreaEventType.NonVerifiedAlarmAcknowledge :
                    // Only these four acknowledgement types are ever passed to
                    // convertInternalAlarm.
                    eventType = convertInternalAlarm(newMessage.EventType);
                    isInternalAlarm = true;
                    break;
                case AreaEventType.AreaAnyConfigBlockChange :
                case AreaEventType.AreaConfigBlock1Change :
                case AreaEventType.AreaGroupChange :
                case AreaEventType.AreaDeviceOmit :
                case AreaEventType.AreaRtuPulsed:
                    // Only these five status types are passed to convertStatus;
                    // AreaSecurityLevelChange is not among them.
                    eventType = convertStatus(newMessage.EventType);
                    isSystemStatus = true;
                    break;
                default:
                    return null;
            }

            IZendenexPayload payload;

            // Create the correct message
            if (isIsolate)
            {
                // The base class converts the cause, and Restore chooses between the deisolate and
                // isolate payload classes, which take the same arguments with the object id in the
                // same slot.
                InternalIsolateEventType cause = ConvertIsolateCause(newMessage.Cause);
                if (newMessage.Restore)
                {
                    payload = new InternalPointDeisolateEvent(
                        SolroviaDeviceType.InputPoint,
                        cause,
                        InternalAlarmType.DualAreaWarning,
                        0,
                        manNum,
                        0,
                        0,
                        dateTime);
                }
                else
                {
                    payload = new InternalPointIsolateEvent(
                        SolroviaDeviceType.InputPoint,
                        cause,
                        InternalAlarmType.DualAreaWarning,
                        0,
                        manNum,
                        0,
                        0,
                        dateTime);
                }
            }
            else if (isInternalAlarm)
            {
                // Alarm and status payloads come from base class factory methods with the object
                // id passed through; for alarms Restore is passed as the first argument.
                payload = CreateInternalAlarmEvent(newMessage.Restore, manNum, SolroviaDeviceType.Area, (InternalAlarmType)eventType, 1, -1, dateTime);
            }
            else if (isSystemStatus)
            {
                payload = CreateRtuStatusEvent(SolroviaDeviceType.Area, 1, (RtuStatusType)eventType, manNum, dateTime);
            }
            else
            {
                // The log-on payload carries both numbers: newManNum from the user-type rules or
                // the exit-area low byte, then the full object id.
                payload = new ManNumberReportEvent(
                    isEntry,
                    isDuress,
                    false,
                    false,
                    false,
                    (LogOnModeType)eventType,
                    newManNum,
                    manNum,
                    0,
                    0,
                    dateTime);
            }

            // A null payload from a helper gives a null result instead of a message; otherwise the
            // base class derives the RTU number from the area message.
            return payload != null ? new ZendenexMessage(DetermineRtuNumber(newMessage), 0, false, false, payload) : null;
        }

        /// <summary>
        /// Reverse of the RtuStatus mapping in ToOpenSolrovia. Types not listed become Unknown.
        /// </summary>
        private static RtuStatusType convertStatus(AreaEventType eventType)
        {
            // Each of the five event types that ToZendenex sends here has its own case, so that
            // caller never reaches the fallback; AreaSecurityLevelChange, the sixth status mapping
            // in ToOpenSolrovia, has no case here.
            switch (eventType)
            {
                case AreaEventType.AreaConfigBlock1Change:
                    return RtuStatusType.Config1Change;
                case AreaEventType.AreaGroupChange:
                    return RtuStatusType.ActiveGroupChanged;
                case AreaEventType.AreaAnyConfigBlockChange:
                    return RtuStatusType.ConfigAnyChange;
                case AreaEventType.AreaDeviceOmit:
                    return RtuStatusType.DeviceOmitted;
                case AreaEventType.AreaRtuPulsed:
                    return RtuStatusType.RtuPulses;
                default :
                    return RtuStatusType.Unknown;
                }
        }

        /// <summary>
        /// Reverse of the acknowledgement mapping in ToOpenSolrovia. Types not listed fall back to
        /// WalkTestFailure.
        /// </summary>
        private static InternalAlarmType convertInternalAlarm(AreaEventType eventType)
        {
            // Each of the four acknowledgement types ToZendenex sends has a case;
            // SystemAlarmAcknowledgement always returns SystemAcknowledgementAlarm and never Ack2,
            // even when the event arrived as Ack2.
            switch (eventType)
            {
                case AreaEventType.AlarmAcknowledgement :
                    return InternalAlarmType.AlarmAcknowledgement;
                case AreaEventType.SystemAlarmAcknowledgement :
                    return InternalAlarmType.SystemAcknowledgementAlarm;
                case AreaEventType.AreaCannotOmit :
                    return InternalAlarmType.CannotOmitAreas;
                case AreaEventType.NonVerifiedAlarmAcknowledge :
                    return InternalAlarmType.NonVerifiedAcknowledge;
                default :
                    return InternalAlarmType.WalkTestFailure;
            }
        }
    }
}
