/*
 * Converts Zendenex internal-alarm events about elevator floors into Solrovia floor event
 * messages, and converts such messages back into internal-alarm payloads. Going in, each byte of
 * the event's floor mask expands into eight FloorEventMessages, one per floor. Only the first of
 * these carries the raw Zendenex bytes. Going out, only messages that carry those raw bytes are
 * translated, so one expanded batch maps back to at most one Zendenex message. Timestamps pass
 * through the base class's device time-zone conversion in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Solrovia.Messaging;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Commands.DataTransfer;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Events;


namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// Gets the site time-zone data through the base constructor, which uses it to convert device
    /// local times to and from UTC.
    /// </summary>
    internal class FloorEventTranslator : EventTranslatorBase
    {
        public FloorEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Returns null for a payload that is not an event or for an unhandled function code. It
        /// returns an empty list when the function code matches but the alarm type does not.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Check payload type
            ZendenexEvent eventPayload = message.Payload as ZendenexEvent;
            // Any non-event payload stops here before the time conversion runs.
            if (eventPayload == null)
                return null;

            // This is the UTC event date and time
            DateTime eventTimeStamp = this.GetDeviceEventTimeUtc(sourceAddress, eventPayload.Time, eventPayload.Date);

            // This is the logical address of the associated element
            LogicalAddress eventAddress = DetermineEventAddress(message);

            var events = new List<Message>();
            
            // Controller-level malfunction and network events are handled identically; the alarm
            // type alone decides the floor event type.
            switch (eventPayload.FunctionCode)
            {
                case ZendenexFunctionCode.ControllerLevelMalfunction:
                case ZendenexFunctionCode.NetworkEvent:
                    // Check event type
                    var alarmPayload = eventPayload as InternalAlarmEvent;
                    if (alarmPayload != null)
                    {
                        switch (alarmPayload.AlarmType)
                        {
                            // A card-reader alarm reports floors as not accessible.
                            case InternalAlarmType.CardReader:
                                var floorNoAccessType = FloorEventType.FloorNotAccessable;
             
                                // Populate events with values from bitmap return IEnumerable<FloorEventMessage>
                                foreach (var newMessage in BuildMessagesFromFloorMask(message, sourceAddress,
                                    alarmPayload, eventAddress, eventTimeStamp, floorNoAccessType))
                                {
                                    events.Add(newMessage);
                                }

                                return events;

                            // A not-requested alarm reports floors as not requested, using the
                            // same expansion.
                            case InternalAlarmType.NotRequested:
                                var floorNotRequestedType = FloorEventType.FloorNotRequested;

                                // Populate events with values from bitmap return IEnumerable<FloorEventMessage>
                                foreach (var newMessage in BuildMessagesFromFloorMask(message, sourceAddress,
                                    alarmPayload, eventAddress, eventTimeStamp, floorNotRequestedType))
                                {
                                    events.Add(newMessage);
                                }

                                return events;

                        }
                    }

                    // A payload that is not an InternalAlarmEvent, or any other alarm type,
                    // reaches here and returns the still-empty list.
                    break;
                default:
                    return null;
            }
            return events;
        }

         /// <summary>
         /// Lazily yields eight messages per mask byte, covering every floor in the range, not just
         /// flagged ones. Restore is true for a floor whose bit is clear. For example, FloorOffset
         /// 1 with masks {0x02} covers floors 9 to 16: floor 10 has Restore false and the other
         /// seven have Restore true.
         /// </summary>
         static private IEnumerable<FloorEventMessage> BuildMessagesFromFloorMask(ZendenexMessage message, LogicalAddress sourceAddress,
             InternalAlarmEvent alarmPayload, LogicalAddress eventAddress, DateTime utcTime, FloorEventType eventType)
        {
            // Null masks yield nothing, so the caller returns an empty list.
            if (alarmPayload.FloorMasks != null)
            {
                var firstEvent = true;
                // The offset counts whole bytes of eight floors, and numbering is 1-based, so
                // offset 0 starts at floor 1.
                var floorOffset = (alarmPayload.FloorOffset*8) + 1;
                foreach (var floorBitmask in alarmPayload.FloorMasks)
                {
                    for (byte floorIndex = 0; floorIndex < 8; floorIndex++)
                    {
                        var floorNumber = (ushort) (floorOffset + floorIndex);
                        var mask = (byte)(1 << floorIndex);
                        var isFloorIncludedInMask = (mask & floorBitmask) != 0;
                        
                        var messageFormat = MessageFormat.NoPayloadFormat;
                        byte[] payload = null;

                        // Only the first yielded message gets the raw bytes and the
                        // AdditionalDetailsAvailable format; later ones use NoPayloadFormat with a
                        // null payload.
                        if (firstEvent)
                        {
                            messageFormat = MessageFormat.AdditionalDetailsAvailable;
                            payload = message.GetBytes();
                            firstEvent = false;
                        }

                        yield return new FloorEventMessage(eventAddress, sourceAddress, utcTime, floorNumber,
                            null, null, CauseType.Unknown, null,
                            eventType, !isFloorIncludedInMask, messageFormat, payload);
                        payload = null;
                    }
                    // Each further mask byte continues numbering eight floors higher.
                    floorOffset += 8;
                }
            }
        }

        /// <summary>
        /// Only FloorEventMessage is handled. Element addresses get their timestamp converted to
        /// device local time, while other address types keep the UTC value unchanged.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            // Try to cast message to FloorEventMessage
            FloorEventMessage floorEventMessage = message as FloorEventMessage;
            if (floorEventMessage == null)
                return null;

            // Local timestamp
            DateTime localTime =
                (floorEventMessage.EventAddress.Type == Solrovia.Messaging.NodeType.Element) ?
                    this.GetDeviceLocalTime(floorEventMessage.EventAddress, message.UtcTimestamp) :
                    message.UtcTimestamp;

            // No extra alarm data is sent; the floor number and the mask are not written back.
            int inaData = 0;
            bool restoreRequired = floorEventMessage.Restore;
            InternalAlarmType alarmType;
            switch (floorEventMessage.EventType)
            {
                case FloorEventType.FloorNotAccessable:
                    // Messages without raw details are skipped. From an expanded batch these are
                    // all but the first, so the batch collapses back to one Zendenex message.
                    if (message.Format == MessageFormat.NoPayloadFormat)
                        return null;

                    alarmType = InternalAlarmType.CardReader;
                    break;

                case FloorEventType.FloorNotRequested:
                    if (message.Format == MessageFormat.NoPayloadFormat)
                        return null;

                    alarmType = InternalAlarmType.NotRequested;
                    break;

                default:
                    return null;
            }

            // The payload is always typed as an elevator device, and the restore flag from the
            // message picks between an alarm and a restore. A null from the base helper returns
            // null.
            IZendenexPayload payload = CreateInternalAlarmEvent(restoreRequired, null,
                SolroviaDeviceType.Elevator, alarmType, inaData, localTime);
            
            if (payload == null)
                return null;

            // Port 0 is used here rather than a port lookup.
            return new ZendenexMessage(DetermineRtuNumber(floorEventMessage), 0, false, false, payload);
        }
    }
}
