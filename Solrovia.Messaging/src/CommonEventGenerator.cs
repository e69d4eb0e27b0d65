/*
 * Maps an event name and node category to a concrete event type and creates an instance of it. On
 * first use, Initialize scans the assembly that holds OfflineEvent, creates each concrete
 * IEventMessage type to read its Category and EventName, and fills two shared tables.
 * GenerateEvent then reads those tables without locking, checking the exception table first. When
 * nothing matches, it returns a default or UndefinedEvent instance carrying the requested name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Solrovia.Core;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Messaging
{
    public static class CommonEventGenerator
    {
        /// <summary>
        /// Primary table keyed by (category, event name); when two related types clash on a key, it
        /// holds the base type.
        /// </summary>
        static readonly Dictionary<KeyValuePair<NodeCategory, String>, Type> eventLookup = new Dictionary<KeyValuePair<NodeCategory, String>, Type>();
        /// <summary>
        /// Table for clashing keys, searched before the primary table; a later write for the same
        /// key replaces the earlier one.
        /// </summary>
        static readonly Dictionary<KeyValuePair<NodeCategory, String>, Type> exceptionLookup = new Dictionary<KeyValuePair<NodeCategory, String>, Type>();

        /// <summary>
        /// Volatile so that a thread reading true also sees the tables filled before the flag was
        /// set. It is checked again inside the lock so only one thread runs the scan.
        /// </summary>
        static volatile bool initialized;

        static void Initialize()
        {
            if (!initialized)
            {
                lock (eventLookup)
                {
                    if (!initialized)
                    {
                        Assembly asm = typeof(OfflineEvent).Assembly;
                        foreach (Type messageType in asm.GetTypes())
                        {
                            // UndefinedEvent is skipped, so it never claims a name. Every other
                            // concrete event type must have a parameterless constructor, or
                            // CreateInstance throws; types that are no event are passed over.
                            if (!messageType.IsAbstract && messageType.Name != "UndefinedEvent" && typeof(IEventMessage).IsAssignableFrom(messageType))
                            {
                                IEventMessage eventMessage = Activator.CreateInstance(messageType) as IEventMessage;
                                if (eventMessage != null)
                                {
                                    String evtName = eventMessage.EventName;
                                    NodeCategory cat = eventMessage.Category;
                                    KeyValuePair<NodeCategory, String> search = new KeyValuePair<NodeCategory, String>(cat, evtName);
                                    if (!eventLookup.ContainsKey(search))
                                    {
                                        eventLookup.Add(search, messageType);
                                    }
                                    else
                                    {
                                        // Example: base B and derived D share the key (Common,
                                        // "Foo"). If D is seen first, B arrives here and B is
                                        // assignable from D, so B takes the primary slot and D
                                        // moves to the exception table. If B is seen first, D goes
                                        // straight to the exception table. Either way, lookups
                                        // return D.
                                        if (messageType.IsAssignableFrom(eventLookup[search]))
                                        {
                                            exceptionLookup[search] = eventLookup[search];
                                            eventLookup[search] = messageType;
                                        }
                                        else
                                        {
                                            exceptionLookup[search] = messageType;
                                        }
                                    }
                                }
                            }
                        }
                        initialized = true;
                    }
                }
            }
        }

        /// <summary>
        /// In any one assembly, events must have unique enumeration names regardless of hardware type.
        /// For events with hardware specific names where seen as duplicates with same event names,
        /// we put these in a secondary pool.
        /// </summary>
        /// <param name="enumName"></param>
        /// <param name="category"></param>
        /// <param name="defaultType"></param>
        /// <returns></returns>
        public static IEventMessage GenerateEvent(String enumName, NodeCategory category, Type defaultType = null)
        {
            Initialize();

            // These categories are folded into Common, so their events resolve by the Common key.
            switch (category)
            {
                case NodeCategory.Inputs:
                case NodeCategory.Outputs:
                case NodeCategory.OutputGroup:
                case NodeCategory.IoGroups:
                case NodeCategory.SystemControl:
                case NodeCategory.AlarmGroup:
                    category = NodeCategory.Common;
                    break;
            }

            IEventMessage result = null;
            Type messageType;
            KeyValuePair<NodeCategory, String> search = new KeyValuePair<NodeCategory, String>(category, enumName);
            if (!exceptionLookup.TryGetValue(search, out messageType))
            {
                if (!eventLookup.TryGetValue(search, out messageType))
                {
                    // The last attempt uses category value 0 with the same name and searches only
                    // the primary table.
                    search = new KeyValuePair<NodeCategory, String>(0, enumName);
                    eventLookup.TryGetValue(search, out messageType);
                }
            }

            if (messageType != null)
                result = Activator.CreateInstance(messageType) as IEventMessage;

            // Reached when no type matched or the matched type is not an IEventMessage. A
            // defaultType that does not implement IEventMessage gives null here, and null is
            // returned.
            if (result == null)
            {
                if (defaultType == null)
                    defaultType = typeof(UndefinedEvent);
                result = Activator.CreateInstance(defaultType) as IEventMessage;

                IUndefinedEvent un = result as IUndefinedEvent;
                // Only undefined-style events receive the requested name, so the result still
                // carries the name that failed to resolve.
                if (un != null)
                    un.SetEventName(enumName);
            }

            return result;
        }
    }
}
