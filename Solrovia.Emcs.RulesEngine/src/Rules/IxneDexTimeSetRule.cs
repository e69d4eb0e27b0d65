/*
 * Schedules periodic time-set commands for digital receivers that are seen publishing
 * binary-format messages. Each message from a DigitalReceiver source registers any new binary
 * publisher, which first becomes due after a short delay. The same message also drives the
 * schedule check, so commands go out only when some message arrives after a due time. A shared
 * earliest-due time lets most messages skip the scan over all publishers. A publisher that fires
 * is rescheduled one frequency period later. The frequency and first delay are static, so every
 * instance shares them.
 */
using System;
using System.Collections.Generic;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.RulesEngine.Rules
{
    public class IxneDexTimeSetRule : IRule
    {
        private readonly LogicalAddress localServiceAddress;
        private static readonly TimeSpan timeSetExpireTime = new TimeSpan(0, 0, 30); //30 seconds.
        /// <summary>
        /// Next due time for each publisher. Entries are added once and never removed, so a
        /// publisher keeps receiving time sets for the life of the rule.
        /// </summary>
        private readonly Dictionary<LogicalAddress, DateTime> nextTimeSetLookup = new Dictionary<LogicalAddress, DateTime>();

        /// <summary>
        /// Evaluated afresh on each read as the current time plus the current frequency; it serves
        /// as the "nothing due sooner" value for minimumTime.
        /// </summary>
        private static DateTime defaultMinimumTime { get { return DateTime.UtcNow + timeSetFrequency; } }
        /// <summary>
        /// The earliest due time across publishers; scanning waits until it has passed. It starts a
        /// full period ahead, so no scan happens until a registered publisher lowers it.
        /// </summary>
        private DateTime minimumTime = defaultMinimumTime;

        private static TimeSpan timeSetFrequency = new TimeSpan(24, 0, 0);
        private static TimeSpan timeSetFirstDelay = new TimeSpan(0, 0, 30);

        /// <summary>
        /// Setting these static values changes the period for every instance but affects only times
        /// computed afterwards; due times already stored are kept.
        /// </summary>
        internal static TimeSpan TimeSetFrequency { get { return timeSetFrequency; } set { timeSetFrequency = value; } }
        internal static TimeSpan TimeSetFirstDelay { get { return timeSetFirstDelay; } set { timeSetFirstDelay = value; } }

        public IxneDexTimeSetRule(LogicalAddress localServiceAddress)
        {
            this.localServiceAddress = localServiceAddress;
        }

        public string SubscriptionRegex
        {
            get { return @"logicalSourceAddress=\d+,DigitalReceiver,"; }
        }

        public string Identifier
        {
            get { return "IxneDexTimeSetRule"; }
        }

        public bool HighPriority
        {
            get { return false; }
        }

        public event EventHandler OnRegexUpdated;
        public event EventHandler<RuleTimeoutEventArgs> OnTimeout;

        public ICollection<IMessage> ProcessMessage(IMessage message)
        {
            Dictionary<LogicalAddress, IMessage> itemsToFire = new Dictionary<LogicalAddress, IMessage>();

            Message rawMessage = message as Message;
            if (rawMessage != null)
            {
                // The lock makes registration, the scan and rescheduling a single step for callers
                // on different threads.
                lock (nextTimeSetLookup)
                {
                    if (rawMessage.Format == MessageFormat.Binary)
                    {
                        //If it's not in the list already, we need to monitor it for TimeSets, but only if it's binary.
                        LogicalAddress publisherAddress = rawMessage.LogicalSourceAddress;
                        // For example, with the default 30-second first delay, a receiver first
                        // seen at time T becomes due at T plus 30 seconds, and minimumTime drops
                        // to that time if it was later.
                        if (!nextTimeSetLookup.ContainsKey(publisherAddress))
                        {
                            DateTime initialSetTime = DateTime.UtcNow + timeSetFirstDelay;
                            nextTimeSetLookup.Add(publisherAddress, initialSetTime);
                            if (minimumTime > initialSetTime) minimumTime = initialSetTime;
                        }
                    }

                    // Non-binary messages from known receivers also reach this check, so any
                    // message can trigger overdue time sets.
                    if (minimumTime < DateTime.UtcNow)
                    {
                        //Time to do some time sets.
                        minimumTime = defaultMinimumTime;
                        // minimumTime was just reset to a full period ahead, so this loop can
                        // lower it to the earliest entry that is not yet due. Entries being fired
                        // are left out because they are rescheduled below.
                        foreach (KeyValuePair<LogicalAddress, DateTime> currentItem in nextTimeSetLookup)
                        {
                            if (currentItem.Value < DateTime.UtcNow)
                            {
                                //Time to fire.
                                DigitalReceiverSetTimeCommand cmd = new DigitalReceiverSetTimeCommand(localServiceAddress, currentItem.Key, timeSetExpireTime, (int)currentItem.Key.NodeId);
                                // Keyed by address, so each publisher yields at most one command
                                // per call.
                                itemsToFire.Add(currentItem.Key, cmd);
                            }
                            else
                            {
                                //Not yet time to fire.
                                if (minimumTime > currentItem.Value) minimumTime = currentItem.Value;
                            }
                        }

                        //Now after the loop, since I'm already referring to the nextTimeSetLookup dictionary, I can't also modify it.
                        //Iterate again and update times.
                        foreach (KeyValuePair<LogicalAddress, IMessage> currentItem in itemsToFire)
                            nextTimeSetLookup[currentItem.Key] = DateTime.UtcNow + timeSetFrequency;
                    }
                }
            }

            // Returns null rather than an empty collection when nothing is due; otherwise the
            // caller gets the dictionary's value collection.
            return (itemsToFire.Count == 0) ? null : itemsToFire.Values;
        }
    }
}
