using System;
using System.Collections.Generic;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    /// <summary>
    /// A translator which doesn't convert Solrovia 1000 events to open solrovia events, 
    /// it just solrovia events to open solrovia event untranslated format
    /// </summary>
    /// <seealso cref="Solrovia.Emcs.Translation.Zendenex.Translation.EventTranslatorBase" />
    internal class UntranslatedEventTranslator : EventTranslatorBase
    {
        public UntranslatedEventTranslator(int controllerOffset, int systemId, ISiteTimeZones timeZoneData) 
            : base(controllerOffset, systemId, timeZoneData) { }

        /// <summary>
        /// Produces exactly one untranslated event that carries the raw panel bytes, so no event
        /// content is lost.
        /// </summary>
        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            //keep the message itself
            byte[] data = message.GetBytes();

            LogicalAddress evtAddress = null;

            DateTime eventTime;
            try
            {
                //the address that attached to event is the address of the event generator unit
                if (message.Category == ZendenexMessageCategory.ReplayedEvents)
                    evtAddress = DetermineEventAddress(message);
                else
                    evtAddress = sourceAddress;

                //the timestamp is in the six bytes starting at offset 5, extract it to calculate the time.
                byte[] timeBytes = new byte[6];
                // Needs at least 11 bytes of data; a shorter message throws ArgumentException
                // here, which the catch below turns into the gateway time.
                Array.Copy(data, 5, timeBytes, 0, 6);
                var timestamp = Events.ZendenexEvent.GetTimestamp(timeBytes);
                // The time zone lookup uses sourceAddress even when the event address was taken
                // from a replayed message.
                eventTime = GetDeviceEventTimeUtc(sourceAddress, timestamp, null);
            }
            catch (ArgumentException)
            {
                //if time zone can't be figured out, use the gateway's time
                eventTime = DateTime.UtcNow;
            }

            // The target address is the event address and the source is the connection address;
            // for live events the two are the same.
            Message evt = new UntranslatedEventMessage(
                            evtAddress //TargetAddress
                            , sourceAddress, //SourceAddress,
                            eventTime, //EventTime,
                            (int[])null,// RootCauses,
                            MessageFormat.Length, //MessageFormat,
                            data);//Value

            return new List<Message> { evt };
        }

        /// <summary>
        /// Untranslated events are not converted back, always returns null.
        /// </summary>
        public override ZendenexMessage ToZendenex(Message message)
        {
            return null;
        }
    }
}
