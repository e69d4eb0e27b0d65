using System;
using System.Collections.Generic;
using Solrovia.Emcs.RulesEngine.Rules;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.RulesEngine.Rules
{
    /// <summary>
    /// Will trigger the base station to sent out a time set every 24 hours
    /// </summary>
    public class BaseStationTimeSetRule : IRule
    {
        private readonly LogicalAddress localServiceAddress;

        /// <summary>
        /// Evaluated on each read, so it always lies one full frequency after the current moment
        /// and caps the next check when the lookup is empty.
        /// </summary>
        private static DateTime defaultMinimumTime { get { return DateTime.UtcNow + timeSetFrequency; } } 

        private static TimeSpan timeSetFrequency = new TimeSpan(24, 00, 00);

        internal static TimeSpan TimeSetFrequency { get { return timeSetFrequency; } set { timeSetFrequency = value; } }

        private static TimeSpan timeSetActiveDelay = new TimeSpan(00, 00, 30);

        internal static TimeSpan TimeSetActiveDelay { get { return timeSetActiveDelay; } set { timeSetActiveDelay = value; } }

        private static readonly TimeSpan timeSetExpireTime = new TimeSpan(00, 00, 30);

        private readonly Dictionary<LogicalAddress, DateTime> nextTimeSetLookup = new Dictionary<LogicalAddress, DateTime>();
        /// <summary>
        /// Earliest scheduled time of any station; the due scan is skipped until it passes, so most
        /// messages cost only one comparison.
        /// </summary>
        private DateTime minimumTime = defaultMinimumTime;

        public BaseStationTimeSetRule(LogicalAddress localServiceAddress)
        {
            this.localServiceAddress = localServiceAddress;
        }

        #region Implementation of IRule

        /// <summary>
        /// Gets the message subscription.
        /// </summary>
        public string SubscriptionRegex
        {
            get
            {
                return @"logicalSourceAddress=\d+,BaseStation,|className=BaseStationEventMessage";
            }
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public string Identifier
        {
            get { return "BaseStationTimeSetRule"; }
        }

        public bool HighPriority
        {
            get { return false; }
        }

        /// <summary>
        /// Notify the the rules engine that the regex should be updated.
        /// </summary>
        public event EventHandler OnRegexUpdated;

        /// <summary>
        /// Notify the the rules engine that the rule has timed out
        /// </summary>
        public event EventHandler<RuleTimeoutEventArgs> OnTimeout;

        /// <summary>
        /// Processes the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>The time set commands that are due, or null if there are none.</returns>
        public ICollection<IMessage> ProcessMessage(IMessage message)
        {
            Dictionary<LogicalAddress, IMessage> timeSetMessages = null;

            // manage nextTimeSetLookups
            if (message is BaseStationEventMessage)
            {
                var baseStationEvent = (BaseStationEventMessage)message;

                if (baseStationEvent.EventType == BaseStationEventType.Offline)
                {
                    var eventAddress = baseStationEvent.EventAddress;

                    // A disconnected station is dropped, so no commands go to it until it connects
                    // again.
                    if (!baseStationEvent.Restore) // Base Station Disconnection, remove from the look up table
                    {
                        if (nextTimeSetLookup.ContainsKey(eventAddress))
                            nextTimeSetLookup.Remove(eventAddress);
                    }
                    else // Base Station Connection, add in time set delay to wait for the base station events to build
                    {
                        // With a 30 second delay, a connection at 10:00:00 makes the station due
                        // at 10:00:30, sent with the first message processed after that.
                        var nextTimeSetTime = DateTime.UtcNow + timeSetActiveDelay;
                        // Assigned directly rather than compared, because a newly connected
                        // station is the soonest due and an older earlier entry gets picked up by
                        // the recompute after the next scan.
                        minimumTime = nextTimeSetTime;

                        if (nextTimeSetLookup.ContainsKey(eventAddress))
                            nextTimeSetLookup[eventAddress] = nextTimeSetTime;
                        else
                            nextTimeSetLookup.Add(eventAddress, nextTimeSetTime);
                    }
                }
            }

            // Trigger time set if due
            if (minimumTime < DateTime.UtcNow)
            {
                // A station's time is due once its entry is in the past; due stations get one
                // command each and their next time is pushed a full frequency ahead.
                foreach (var pair in nextTimeSetLookup)
                {
                    if (pair.Value < DateTime.UtcNow)
                    {
                        if (timeSetMessages == null)
                            timeSetMessages = new Dictionary<LogicalAddress, IMessage>();

                        // The command carries local time, while every schedule in this rule uses
                        // UTC.
                        var newMessage = new BaseStationSetTimeCommand(localServiceAddress, pair.Key,
                                                                       timeSetExpireTime, (int)pair.Key.NodeId,
                                                                       DateTime.Now);
                        timeSetMessages.Add(pair.Key, newMessage);
                    }
                }

                if (timeSetMessages != null)
                {
                    // Reschedule after the scan, not inside it, because assigning to a dictionary
                    // entry while enumerating it throws.
                    foreach (var pair in timeSetMessages)
                    {
                        // set next time set
                        nextTimeSetLookup[pair.Key] = DateTime.UtcNow + timeSetFrequency;
                    }
                }

                // update minimum time
                minimumTime = defaultMinimumTime;
                foreach (var dateTime in nextTimeSetLookup.Values)
                {
                    if (dateTime < minimumTime)
                        minimumTime = dateTime;
                }
            }

            // Returns null rather than an empty collection when nothing is due.
            if (timeSetMessages == null)
                return null;

            return timeSetMessages.Values;
        }

        #endregion
    }

}
