/*
 * Schedules set-time commands for base stations that come back after an Offline event. When a
 * station is restored it is scheduled 30 seconds ahead, and when it fails it is dropped from the
 * schedule. Each call checks minimumTime, the cached earliest due time. Once that time has passed,
 * every due station gets a BaseStationSetTimeCommand and is rescheduled 24 hours later, and
 * minimumTime is recomputed. The produced commands are returned, or null when none are due.
 */
using System;
using System.Collections.Generic;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.Rules
{
    internal class BaseStationTimeSetRule : IRule
    {
        private static readonly TimeSpan timeSetFrequency = new TimeSpan(24, 0, 0);

        private static readonly TimeSpan timeSetActiveDelay = new TimeSpan(0, 0, 30);

        private static readonly TimeSpan timeSetExpireTime = new TimeSpan(0, 0, 30);

        /// <summary>
        /// A property rather than a field, so each read gives a time 24 hours after now; it serves
        /// as the starting value and as the upper bound when minimumTime is recomputed.
        /// </summary>
        private static DateTime defaultMinimumTime
        {
            get { return DateTime.UtcNow + timeSetFrequency; }
        }

        private readonly Dictionary<LogicalAddress, DateTime> nextTimeSetLookup = new Dictionary<LogicalAddress, DateTime>();
        private readonly LogicalAddress localServiceAddress;

        /// <summary>
        /// Lets the dictionary be scanned only when some entry may be due; the first value is 24
        /// hours after construction.
        /// </summary>
        private DateTime minimumTime = defaultMinimumTime;

        public BaseStationTimeSetRule(LogicalAddress localServiceAddress)
        {
            this.localServiceAddress = localServiceAddress;
        }

        public ICollection<Message> ProcessMessage(Message message)
        {
            Dictionary<LogicalAddress, Message> processedMessage = null;

            BaseStationEventMessage bsMessage = message as BaseStationEventMessage;
            if (bsMessage != null)
            {
                if (bsMessage.EventType == BaseStationEventType.Offline)
                {
                    LogicalAddress address = bsMessage.EventAddress;

                    // If base station has failed
                    if (!bsMessage.Restore)
                    {
                        if (nextTimeSetLookup.ContainsKey(address))
                            nextTimeSetLookup.Remove(address);
                    }
                    else
                    {
                        // An Offline event with Restore set schedules or reschedules this station
                        // 30 seconds ahead and pulls minimumTime to that time. Example: a restore
                        // at 10:00:00 UTC sends a command with the first message processed after
                        // 10:00:30.
                        DateTime timeSetTime = DateTime.UtcNow + timeSetActiveDelay;

                        minimumTime = timeSetTime;
                        if (nextTimeSetLookup.ContainsKey(address))
                            nextTimeSetLookup[address] = timeSetTime;
                        else
                            nextTimeSetLookup.Add(address, timeSetTime);
                    }
                }
            }

            // This check runs for every message, including messages that are not base station
            // events, so due commands go out with whatever message comes next.
            if (minimumTime < DateTime.UtcNow)
            {
                foreach (KeyValuePair<LogicalAddress, DateTime> nextTime in nextTimeSetLookup)
                {
                    if (nextTime.Value < DateTime.UtcNow)
                    {
                        if (processedMessage == null)
                            processedMessage = new Dictionary<LogicalAddress, Message>();

                        // The command gets the station's NodeId cast to int, timeSetExpireTime of
                        // 30 seconds and DateTime.Now in local time, while all scheduling here
                        // uses UtcNow.
                        BaseStationSetTimeCommand command = new BaseStationSetTimeCommand(localServiceAddress, nextTime.Key, timeSetExpireTime, (int)nextTime.Key.NodeId, DateTime.Now);
                        processedMessage.Add(nextTime.Key, command);
                    }
                }

                // Rescheduling runs in a second loop because the dictionary cannot be changed
                // while the loop above is enumerating it.
                if (processedMessage != null)
                {
                    foreach (KeyValuePair<LogicalAddress, Message> pair in processedMessage)
                    {
                        nextTimeSetLookup[pair.Key] = DateTime.UtcNow + timeSetFrequency;
                    }
                }

                // minimumTime becomes the earliest entry, capped at 24 hours from now; with an
                // empty dictionary it stays 24 hours ahead.
                minimumTime = defaultMinimumTime;
                foreach (DateTime dt in nextTimeSetLookup.Values)
                {
                    if (dt < minimumTime)
                        minimumTime = dt;
                }
            }

            // Null, not an empty collection, means nothing was due.
            if (processedMessage == null)
                return null;
            return processedMessage.Values;
        }
    }
}
