/*
 * Converts trigger output state-change reports between Zendenex events and TriggerEventMessage in
 * both directions. Inbound, the device time and date are turned into UTC through the base class.
 * The event's flags are then mapped to a cause, an event type and a restore flag, and the result
 * is returned as a one-item list. Outbound, the UTC timestamp is turned back into device local
 * time, cause and event type become flags on an OutputReportEvent, and the result is wrapped for
 * the controller's RTU. Unsupported function codes or event types produce null rather than an
 * empty result.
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
    ///  Handles EMC to open Solrovia event translations.
    /// </summary>
    internal class TriggerEventTranslator : EventTranslatorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerEventTranslator" /> class.
        /// </summary>
        /// <param name="controllerOffset">The controller indexing offset.</param>
        /// <param name="systemId">The system id.</param>
        /// <param name="timeZoneData">The time zone data.</param>
        public TriggerEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData)
            : base(controllerOffset, systemId, timeZoneData)
        {
        }

        /// <summary>
        /// Translates Zendenex messages to OpenSolrovia system messages.
        /// </summary>
        /// <param name="message">The message to translate.</param>
        /// <param name="sourceAddress">The source address of the message.</param>
        /// <param name="sequenceId">The sequence id of the message.</param>
        /// <param name="sequenceIdReset">Message is from start of a new sequence.</param>
        /// <returns>
        /// The translated messages.
        /// </returns>
        //Reference Provision "Generic Peripheral Controller (GPC)"
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            var solroviaEvent = message.Payload as ZendenexEvent;

            // The timestamp is resolved against the sourceAddress before the function code is
            // checked, so the payload must be a ZendenexEvent for every message passed in.
            var utcTimestamp = this.GetDeviceEventTimeUtc(sourceAddress, solroviaEvent.Time, solroviaEvent.Date);
            TriggerEventMessage eventMessage = null;
            CauseType cause = CauseType.Remote;
            bool restore = false;
            TriggerEventType eventType;
            // This default is replaced by the event's own output number in the only branch that
            // builds a message.
            ushort outputNumber = 1;

            switch (message.FunctionCode)
            {
                case ZendenexFunctionCode.TriggerInputStateChange:
                    OutputReportEvent inputReportEvent = solroviaEvent as OutputReportEvent;

                    // Time limit takes precedence over local, so an event flagged as both at time
                    // limit and local is reported as TimeRestricted.
                    if (inputReportEvent.IsAtTimeLimit)
                        cause = CauseType.TimeRestricted;
                    else if (inputReportEvent.IsLocal)
                        cause = CauseType.Local;
                    else
                        cause = CauseType.Remote;

                    // Four report kinds fold onto two trigger types plus a restore flag: for
                    // example, Restored becomes Activated with restore true, and Deisolated
                    // becomes Deactivated with restore true. Unrecognised values fall back to
                    // Activated without restore.
                    switch (inputReportEvent.Event)
                    {
                        case OutputReportEventType.Activated:
                            eventType = TriggerEventType.Activated;
                            break;
                        case OutputReportEventType.Restored:
                            eventType = TriggerEventType.Activated;
                            restore = true;
                            break;
                        case OutputReportEventType.Deactivated:
                            eventType = TriggerEventType.Deactivated;
                            break;
                        case OutputReportEventType.Deisolated:
                            eventType = TriggerEventType.Deactivated;
                            restore = true;
                            break;
                        default:
                            eventType = TriggerEventType.Activated;
                            break;
                    }
                    
                    outputNumber = (ushort)inputReportEvent.OutputNumber;

                    // The raw Zendenex bytes travel with the decoded fields, tagged as
                    // ZendenexInner, so the original frame stays available downstream.
                    eventMessage = new TriggerEventMessage(
                        this.DetermineEventAddress(message),
                        sourceAddress,
                        utcTimestamp,
                        outputNumber,
                        null,
                        null,
                        cause,
                        null,
                        eventType,
                        restore,
                        MessageFormat.ZendenexInner,
                        message.GetBytes());

                    break;
                // Any other function code yields null instead of an empty collection, so callers
                // must check for null.
                default:
                    return null;
            }

            if (eventMessage == null)
                return null;

            // A successful translation always yields exactly one message.
            var messages = new List<Message>();
            messages.Add(eventMessage);
            return messages;
        }

        /// <summary>
        /// Translates OpenSolrovia system messages to Zendenex messages.
        /// </summary>
        /// <param name="message">The message to translate.</param>
        /// <returns>
        /// The translated message.
        /// </returns>
        //Reference Provision "Standard Input Controller 128"
        public override ZendenexMessage ToZendenex(Message message)
        {
            TriggerEventMessage deviceEventMessage = message as TriggerEventMessage;

            DateTime localTime;
            // Only device addresses have a site time zone to convert into; for other node types,
            // the UTC value is used unchanged as the local time.
            if (deviceEventMessage.EventAddress.Type == NodeType.Device)
                localTime = this.GetDeviceLocalTime(deviceEventMessage.EventAddress, message.UtcTimestamp);
            else
                localTime = message.UtcTimestamp;


            // Output number stays 0 in the outgoing payload; the output is identified by
            // objectNumber taken from ObjectId.
            byte outputNumber = 0;
            bool sensorOn = false;
            bool isAtTimeLimit = false;
            bool isThirdActivate = false;
            bool isOutputEvent = false;

            int objectNumber = (int)deviceEventMessage.ObjectId;
            // This is the inverse of the inbound cause mapping: TimeRestricted sets the time-limit
            // flag and Local sets the third-activate flag. Remote and any other cause leave both
            // flags false.
            switch (deviceEventMessage.Cause)
            {
                case CauseType.TimeRestricted:
                    isAtTimeLimit = true;
                    break;
                case CauseType.Local:
                    isThirdActivate = true;
                    break;
            }

            // Deactivated is signalled by sensorOn being true, while Activated leaves it false.
            // Any other event type cannot be expressed as an output report, so nothing is sent.
            switch (deviceEventMessage.EventType)
            {
                case TriggerEventType.Deactivated:
                    sensorOn = true;
                    isOutputEvent = true;
                    break;
                case TriggerEventType.Activated:
                    isOutputEvent = true;
                    break;
                default:
                    //Unknown Event
                    return null;
            }

            IZendenexPayload eventPayload = null;

            if (isOutputEvent)
            {
                // Restore flips the activation bit, so Deactivated with Restore true goes out with
                // both sensorOn true and isActivation false, matching a Deisolated report inbound.
                bool isActivation = !deviceEventMessage.Restore;
                eventPayload = new OutputReportEvent(
                        OutputType.Trigger,
                        objectNumber,
                        outputNumber,
                        isActivation,
                        isThirdActivate,
                        sensorOn,
                        isAtTimeLimit,
                        localTime);
            }
            

            if (eventPayload == null)
                return null;

            uint rtuNumber = DetermineRtuNumber(deviceEventMessage);
            // Outgoing events always use port 0 and clear both message flags, and the RTU is
            // derived from the event message by the base class.
            return new ZendenexMessage(rtuNumber, 0, false, false, eventPayload);
        }
    }
}
