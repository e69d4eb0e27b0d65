/*
 * Keeps a subsystem tag and its consumer addresses, each with a priority; reading Consumers sorts
 * that list in place, lowest priority first with ties broken by address, and returns the list
 * itself.
 */
using System;
using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.Emcs.RulesEngine.Rules
{
    class ConsumerGroup
    {
        public ConsumerGroup(string subSystemTag)
        {
            SubSystemTag = subSystemTag;
        }

        public List<ConsumerEntry> Consumers
        {
            get
            {
                // Sorting on each read puts entries added through an earlier returned reference
                // into order.
                consumers.Sort();
                return consumers;
            }
        }

        private readonly List<ConsumerEntry> consumers = new List<ConsumerEntry>();

        public string SubSystemTag { get; set; }

        public class ConsumerEntry : IComparable
        {
            public ConsumerEntry(LogicalAddress address, int priority)
            {
                Address = address;
                Priority = priority;
            }

            public LogicalAddress Address { get; set; }

            public int Priority { get; set; }

            public int CompareTo(object obj)
            {
                var other = obj as ConsumerEntry;

                // Equal priorities, such as two entries of priority 1, fall back to address order.
                if (Priority == other.Priority)
                {
                    return Address.CompareTo(other.Address);
                }
                return Priority.CompareTo(other.Priority);
            }
        }
    }
}
