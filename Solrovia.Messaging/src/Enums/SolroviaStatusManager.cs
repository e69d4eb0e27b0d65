namespace Solrovia.Messaging.Enums
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;

    using Solrovia.Status;

    /// <summary>
    /// Status manager. This interface does not allow derivatives, 
    /// since static methods cannot be overridden by derivatives.
    /// C#5 cannot access static methods using Generics, as it does not 
    /// offer overriding static methods.
    /// </summary>
    public static class SolroviaStatusManager
    {
        /// <summary>
        /// The last connection in a password tamper attempt to controller.
        /// </summary>
        public const ulong LastConnectionMasterCode = 1152921504606846976;

        /// <summary>
        /// The last connection in a password tamper attempt to controller.
        /// </summary>
        public const ulong LastConnectionPassword = 2305843009213693952;

        /// <summary>
        /// The third master key failure event if restricted.
        /// </summary>
        public const ulong MasterKeyFail = 4611686018427387904;

        /// <summary>
        /// The parent offline is a secondary status, we need to clear it when parent comes alive.
        /// </summary>
        public const ulong ParentOffline = 9223372036854775808;

        /// <summary>
        /// The undefined.
        /// </summary>
        public const ulong Undefined = 576460752303423488;

        /// <summary>
        /// Dictionary of bits.
        /// </summary>
        private static readonly Dictionary<Enum, ulong> bits = new Dictionary<Enum, ulong>();

        /// <summary>
        /// The affected group state name.
        /// </summary>
        private static readonly Dictionary<Enum, string> affectedGroupState = new Dictionary<Enum, string>();

        /// <summary>
        /// The affected state.
        /// </summary>
        private static readonly Dictionary<Enum, IList<Enum>> affectedStates = new Dictionary<Enum, IList<Enum>>();

        /// <summary>
        /// The offline states.
        /// </summary>
        private static readonly Dictionary<OpenAlveVikType, ulong> offlineStates = new Dictionary<OpenAlveVikType, ulong>();

        /// <summary>
        /// Dictionary of group state names and a list of event types.
        /// </summary>
        private static readonly Dictionary<string, IList<Enum>> groupState = new Dictionary<string, IList<Enum>>();

        /// <summary>
        /// Dictionary containing fail level event types.
        /// </summary>
        private static readonly Dictionary<OpenAlveVikType, ulong> failLevel = new Dictionary<OpenAlveVikType, ulong>();

        /// <summary>
        /// Dictionary containing alarm level event types.
        /// </summary>
        private static readonly Dictionary<OpenAlveVikType, ulong> alarmLevel = new Dictionary<OpenAlveVikType, ulong>();

        /// <summary>
        /// Dictionary containing info level event types.
        /// </summary>
        private static readonly Dictionary<OpenAlveVikType, ulong> infoLevel = new Dictionary<OpenAlveVikType, ulong>();

        /// <summary>
        /// Dictionary containing warning level event types.
        /// </summary>
        private static readonly Dictionary<OpenAlveVikType, ulong> warningLevel = new Dictionary<OpenAlveVikType, ulong>();

        /// <summary>
        /// Dictionary of children's event types.
        /// State changes of these event types must also affect a parentControlComponent(S) children list.
        /// </summary>
        private static readonly Dictionary<OpenAlveVikType, ulong> affectChildren = new Dictionary<OpenAlveVikType, ulong>();

        /// <summary>
        /// The initialization indicator. Reduces overhead of calling init method per execution.
        /// </summary>
        private static bool init;

        /// <summary>
        /// Synchronization lock.
        /// </summary>
        private static readonly object initLock = new object();

        /// <summary>
        /// Gets the state bit mask for the given event type at the specified level.
        /// </summary>
        /// <param name="objectType">The solrovia object type.</param>
        /// <param name="level">The level.</param>
        /// <returns>Returns the bit representation of the event type.</returns>
        public static ulong GetEventLevelMask(OpenAlveVikType objectType, EventLevelType level)
        {
            // Checked without the lock so that calls after the first pay no locking cost;
            // initDictionary checks again under the lock, so concurrent first calls build the
            // tables once.
            if (!init)
            {
                initDictionary();
            }

            // An unknown object type or a level with no table yields 0, so callers can AND it with
            // a status without a null check.
            ulong mask = 0;

            Dictionary<OpenAlveVikType, ulong> alarmTypes = getAlarmLevel(level);

            // getAlarmLevel returns null for levels outside Fail, Alarm, Warning and Info, such as
            // None.
            if (alarmTypes != null && alarmTypes.ContainsKey(objectType))
            {
                mask = alarmTypes[objectType];
            }

            return mask;
        }

        /// <summary>
        /// Gets the bit value for the event.
        /// </summary>
        /// <param name="eventType">
        /// Enum representing a Solrovia event type.
        /// </param>
        /// <returns>
        /// Returns bit set for the event.
        /// </returns>
        public static ulong GetStatusBit(Enum eventType)
        {
            if (!init)
            {
                initDictionary();
            }

            // An unregistered event leaves bit at 0, so it never matches any status.
            bits.TryGetValue(eventType, out var bit);

            return bit;
        }

        /// <summary>
        /// Gets the event enum.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="bit">The bit.</param>
        /// <returns>
        /// Returns the event enum.
        /// </returns>
        public static Enum GetEventEnum(OpenAlveVikType objectType, ulong bit)
        {
            Enum enumEvent = null;

            if (!init)
            {
                initDictionary();
            }

            // Several enums share the same bit positions because each enum type numbers its bits
            // from 0, so the bit alone is ambiguous and the object type must also match.
            foreach (KeyValuePair<Enum, ulong> pair in bits)
            {
                if (pair.Value != bit)
                {
                    continue;
                }

                /*
                * MasterKeyFail bit values are conflicting is isolation and tamper.
                * So this needs to be verified before returning the desired value.
                */
                OpenAlveVikType type = getOpenAlveVikType(pair.Key);

                // Enums without an EventObjectTypeAttribute resolve to object type 0 and only
                // match when 0 is asked for.
                if (type != objectType)
                {
                    continue;
                }

                enumEvent = pair.Key;
                break;
            }

            // Null when no registered event of that object type has exactly this bit.
            return enumEvent;
        }

        /// <summary>
        /// This falls into two cases, the <code>state</code> is 0 and hence we need to return events that were set to <code>true</code>.
        /// The other case is that the <code>state</code> already has some events set to true, we need to return all the events that are 0 apart from the ones that are began as <code>true</code>.
        /// </summary>
        /// <param name="objectType">
        /// The object type.
        /// </param>
        /// <param name="state">
        /// The state.
        /// </param>
        /// <returns>
        /// A collection of enums representing one or more of possible states.
        /// </returns>
        public static IEnumerable<Enum> GetStateEnums(OpenAlveVikType objectType, ulong state)
        {
            var events = new List<Enum>();

            if (!init)
            {
                initDictionary();
            }

            foreach (KeyValuePair<Enum, ulong> pair in bits)
            {
                // Any overlap counts, so a state with several bits set returns every matching
                // event of the object type.
                if ((pair.Value & state) == 0)
                {
                    continue;
                }

                // The filter on object type keeps out events of other enums that reuse the same
                // bit positions.
                OpenAlveVikType type = getOpenAlveVikType(pair.Key);

                if (type != objectType)
                {
                    continue;
                }

                events.Add(pair.Key);
            }

            return events;
        }

        /// <summary>
        /// Gets a set of states that are reset.
        /// </summary>
        /// <param name="enumType">An enum for a specific event type.</param>
        /// <param name="state">
        /// The state.
        /// </param>
        /// <returns>
        /// A collection of enums representing one or more of possible states.
        /// </returns>
        public static IEnumerable<Enum> GetResetStates(Type enumType, ulong state)
        {
            if (!enumType.IsEnum)
            {
                throw new ArgumentException("Type was not an enum.", "enumType");
            }

            if (!init)
            {
                initDictionary();
            }
            
            // The test is on the exact enum type, so events of other enums with the same bits are
            // excluded; a state of 0 returns every registered event of the type.
            return bits.Where(kvp => kvp.Key.GetType() == enumType && (kvp.Value & state) == 0).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// Gets a set of states that are set.
        /// </summary>
        /// <param name="enumType">An enum for a specific event type.</param>
        /// <param name="state">
        /// The state.
        /// </param>
        /// <returns>
        /// A collection of enums representing one or more of possible states.
        /// </returns>
        public static IEnumerable<Enum> GetSetStates(Type enumType, ulong state)
        {
            if (!enumType.IsEnum)
            {
                throw new ArgumentException("Type was not an enum.", "enumType");
            }

            if (!init)
            {
                initDictionary();
            }

            // The list is built at once with ToList, so later changes to the shared dictionary do
            // not affect the result.
            return bits.Where(kvp => kvp.Key.GetType() == enumType && (kvp.Value & state) != 0).Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// Calculates a state bit using the list of states that are set (true).
        /// </summary>
        /// <param name="stateList">
        /// The state list.
        /// </param>
        /// <returns>
        /// A bit representing the state list.
        /// </returns>
        public static ulong SetSetStates(IEnumerable<Enum> stateList)
        {
            ulong bit = 0;

            if (!init)
            {
                initDictionary();
            }

            // Events that were never registered, such as enum members without
            // EventStatusAttribute, add nothing to the mask; repeated entries are harmless under
            // OR.
            foreach (Enum state in stateList)
            {
                if (bits.TryGetValue(state, out var eventBit))
                {
                    bit |= eventBit;
                }
            }

            return bit;
        }

        /// <summary>
        /// Determines whether state is grouped state.
        /// If <code>true</code>> check GetGroupStateId method. 
        /// </summary>
        /// <param name="state">Enum of event type</param>
        /// <returns>
        /// Returns <code>true</code> if the event type is part of a group; otherwise returns <code>false</code>.
        /// </returns>
        public static bool IsGroupState(Enum state)
        {
            if (!init)
            {
                initDictionary();
            }

            return affectedGroupState.ContainsKey(state);
        }

        /// <summary>
        /// Gets the group state id.
        /// Make sure to sent IsGroupState to TRUE before calling this method.
        /// </summary>
        /// <param name="state">
        /// Enum of event type.
        /// </param>
        /// <returns>
        /// Returns event group name which would be same as display name.
        /// </returns>
        public static string GetGroupStateId(Enum state)
        {
            // Returns an empty string rather than null when the event is not grouped.
            string stateId = string.Empty;

            if (!init)
            {
                initDictionary();
            }

            if (affectedGroupState.ContainsKey(state))
            {
                stateId = affectedGroupState[state];
            }

            return stateId;
        }

        /// <summary>
        /// Gets the event types as enums the belong to a status group.
        /// </summary>
        /// <param name="group">status group.</param>
        /// <returns>list of enum(s) belonging to the specified group display name.</returns>
        public static IList<Enum> GetGroupStateEventTypes(string group)
        {
            IList<Enum> events = null;

            if (!init)
            {
                initDictionary();
            }

            // A group with no registered events yields null, not an empty list. The list returned
            // is a copy, so callers cannot change the shared table.
            if (groupState.ContainsKey(group))
            {
                events = new List<Enum>();

                foreach (Enum e in groupState[group])
                {
                    events.Add(e);
                }
            }

            return events;
        }

        /// <summary>
        /// Get states affected by the given status.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>A list of states affected by the given state</returns>
        public static IList<Enum> GetAffectedStates(Enum state)
        {
            IList<Enum> affectedStatusStates = null;

            if (!init)
            {
                initDictionary();
            }

            if (affectedStates.ContainsKey(state))
            {
                // The list is copied so callers cannot change the shared table; null means the
                // event has no EventAffectsAttribute with a non-null EventType.
                affectedStatusStates = new List<Enum>(affectedStates[state]);
            }

            return affectedStatusStates;
        }

        /// <summary>
        /// If the object will affect its children.
        /// </summary>
        /// <param name="objectType">Solrovia object type.</param>
        /// <param name="status">The status of the object.</param>
        /// <returns>Returns <code>true</code> when the object with the given status affects its children; otherwise <code>false</code>.</returns>
        public static bool AreChildrenAffected(OpenAlveVikType objectType, ulong status)
        {
            bool isAffected = false;

            if (!init)
            {
                initDictionary();
            }

            // Any shared bit counts; a status of 0 is never affecting.
            if (affectChildren.ContainsKey(objectType) && ((affectChildren[objectType] & status) != 0))
            {
                isAffected = true;
            }

            return isAffected;
        }

        /// <summary>
        /// Gets whether the children would) change with the given previous state and the state.
        /// If the object does not exist in the container false would be returned.
        /// Also if the object does not have any children the method should return false.
        /// </summary>
        /// <param name="alveVikType">The solrovia object type.</param>
        /// <param name="previousStatus">The previous status.</param>
        /// <param name="status">The status.</param>
        /// <returns>A boolean representing if the change would be effective to the children.</returns>
        public static bool GetChangeAffectChildrenState(OpenAlveVikType alveVikType, ulong previousStatus, ulong status)
        {
            bool willChildrenChange = false;

            if (!init)
            {
                initDictionary();
            }

            // Bits that turned on. For example previous 0b0110 and status 0b0011 give set 0b0001
            // and reset 0b0100.
            ulong setStates = status & ~previousStatus;
            ulong resetStates = ~status & previousStatus;

            // Both directions matter: a child-affecting state being raised or cleared both change
            // the children.
            if (AreChildrenAffected(alveVikType, setStates)
                || AreChildrenAffected(alveVikType, resetStates))
            {
                willChildrenChange = true;
            }

            return willChildrenChange;
        }

        /// <summary>
        /// Check if the command/event consumer is offline. The check is made against the node type, 
        /// since the address have chance of not having the object type.
        /// </summary>
        /// <param name="address">The logical address.</param>
        /// <param name="status">The status to check.</param>
        /// <returns>Returns true if the consumer is offline; otherwise false.</returns>
        public static bool IsConsumerOffline(LogicalAddress address, ulong status)
        {
            bool isOffline = false;
            ulong bit = 0;

            // Other node types leave bit at 0, so they are never reported offline.
            switch (address.Type)
            {
                case NodeType.Controller:
                    bit = GetStatusBit(GmsEventType.Offline);
                    break;
                case NodeType.ThirdPartyDevice:
                    bit = GetStatusBit(ThirdPartyDeviceEventType.Offline);
                    break;
            }

            // GetStatusBit runs the lazy initialisation, so no separate init check is needed here.
            if ((status & bit) != 0)
            {
                isOffline = true;
            }

            return isOffline;
        }

        /// <summary>
        /// Check if the LA is offline. The check is made against the node type, 
        /// since the address have chance of not having the object type.
        /// </summary>
        /// <param name="address">The logical address.</param>
        /// <param name="status">The status to check.</param>
        /// <returns>Returns true if the address is offline; otherwise false.</returns>
        public static bool IsOffline(LogicalAddress address, ulong status)
        {
            bool isOffline = false;
            ulong bit = 0;

            switch (address.Type)
            {
                case NodeType.Controller:
                    bit = GetStatusBit(GmsEventType.Offline);
                    break;
                case NodeType.ThirdPartyDevice:
                    bit = GetStatusBit(ThirdPartyDeviceEventType.Offline);
                    break;
                case NodeType.GateMangementServer:
                case NodeType.RemoteServer:
                case NodeType.Server:
                    // On server nodes, ports have their own Offline bit; every other object type
                    // uses the server one.
                    switch (address.ObjectType)
                    {
                        case OpenAlveVikType.Port:
                            bit = GetStatusBit(PortEventType.Offline);
                            break;
                        default:
                            bit = GetStatusBit(ServerEventType.Offline);
                            break;
                    }
                    break;
                case NodeType.DigitalReceiver:
                    bit = GetStatusBit(DigitalReceiverEventType.Offline);
                    break;
            }

            if ((status & bit) != 0)
            {
                isOffline = true;
            }

            return isOffline;
        }
        
        /// <summary>
        /// Initializes all the dictionaries and prepares the container.
        /// </summary>
        private static void initDictionary()
        {
            lock (initLock)
            {
                // Second check under the lock: another thread may have finished initialisation
                // while this one waited.
                if (init)
                {
                    return;
                }

                // ControllerEventType must be registered first, so the MasterKeyFail entry below
                // can extend its Fail and child masks with |=.
                foreach (Enum eventType in Enum.GetValues(typeof(ControllerEventType)))
                {
                    addEnum(eventType);
                }

                // MasterKeyFail uses a fixed high bit, outside the 0 to 59 range calcBitValue
                // hands out. Dictionary.Add throws if addEnum already registered this member, so
                // it must carry no EventStatusAttribute.
                bits.Add(ControllerEventType.MasterKeyFail, MasterKeyFail);

                Dictionary<OpenAlveVikType, ulong> alarms = getAlarmLevel(EventLevelType.Fail);

                if (alarms != null)
                {
                    if (alarms.ContainsKey(OpenAlveVikType.Controller))
                    {
                        // Merged with OR so the controller's existing Fail bits are kept.
                        alarms[OpenAlveVikType.Controller] |= MasterKeyFail;
                    }
                    else
                    {
                        alarms.Add(OpenAlveVikType.Controller, MasterKeyFail);
                    }
                }

                // A master key failure is set to affect the controller's children.
                if (affectChildren.ContainsKey(OpenAlveVikType.Controller))
                {
                    affectChildren[OpenAlveVikType.Controller] |= MasterKeyFail;
                }
                else
                {
                    affectChildren.Add(OpenAlveVikType.Controller, MasterKeyFail);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(IODeviceEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(DeviceEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(InputEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(OutputEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(ThirdPartyDeviceEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(AreaEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(BaseStationEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(CameraEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(DoorEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(EgressEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(GmsEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(PowerSupplyEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(ReaderEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(DoorControllerEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(CounterEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(DigitalReceiverEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(KeypadEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(PortEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(ThirdPartyApplicationEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(TriggerEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(VaultEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(VaultControllerEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(SiteEventType)))
                {
                    addEnum(eventType);
                }

                foreach (Enum eventType in Enum.GetValues(typeof(ServerEventType)))
                {
                    addEnum(eventType);
                }

                // Set only after every table is filled. Readers that skip the lock on seeing true
                // then never see partly built tables.
                init = true;
            }
        }
        
        /// <summary>
        /// Adds the enum.
        /// </summary>
        /// <param name="en">The en.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Compare(System.String,System.String,System.StringComparison)")]
        private static void addEnum(Enum en)
        {
            EventLevelType level = EventLevelType.None;

            OpenAlveVikType objectType = getOpenAlveVikType(en);

            // Attributes live on the enum field, so the member is found by name through
            // reflection.
            FieldInfo fi = en.GetType().GetField(en.ToString());
            var eventStatusAttributes = (EventStatusAttribute)Attribute.GetCustomAttribute(fi, typeof(EventStatusAttribute));

            if (eventStatusAttributes == null)
            {
                // Members without EventStatusAttribute get no bit and appear in no table.
                return;
            }

            // Grouped events are indexed both ways: event to group name, and group name to events.
            if (!string.IsNullOrEmpty(eventStatusAttributes.GroupedStateName))
            {
                if (!affectedGroupState.ContainsKey(en))
                {
                    affectedGroupState.Add(en, eventStatusAttributes.GroupedStateName);

                    if (!groupState.ContainsKey(eventStatusAttributes.GroupedStateName))
                    {
                        groupState.Add(eventStatusAttributes.GroupedStateName, new List<Enum>());
                    }

                    if (!groupState[eventStatusAttributes.GroupedStateName].Contains(en))
                    {
                        groupState[eventStatusAttributes.GroupedStateName].Add(en);
                    }
                }
            }

            EventAffectsAttribute[] affectedBy = (EventAffectsAttribute[])Attribute.GetCustomAttributes(fi, typeof(EventAffectsAttribute));

            if (!affectedStates.ContainsKey(en))
            {
                var eventStates = new List<Enum>();
                foreach (EventAffectsAttribute affectedStatusState in affectedBy)
                {
                    if (affectedStatusState.EventType != null)
                    {
                        eventStates.Add(affectedStatusState.EventType as Enum);
                    }
                }

                // Events with no affected states get no entry, so GetAffectedStates returns null
                // for them.
                if (eventStates.Count > 0)
                {
                    affectedStates.Add(en, eventStates);
                }
            }

            var eventSpecs = (EventAffectChildrenAttribute)Attribute.GetCustomAttribute(fi, typeof(EventAffectChildrenAttribute));

            // Without EventLevelAttribute the level stays None, and the bit goes into no level
            // table.
            var alarmLevelAttribute = (EventLevelAttribute)Attribute.GetCustomAttribute(fi, typeof(EventLevelAttribute));

            if (alarmLevelAttribute != null)
            {
                level = alarmLevelAttribute.EventLevel;
            }

            ulong bit = calcBitValue(en);

            // Add throws on a duplicate key, so each enum member may be registered only once.
            bits.Add(en, bit);

            // Members are matched on the name "Offline" in any case, and the offline bits of each
            // object type are ORed together.
            if (string.Compare(en.ToString(), "offline", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                if (offlineStates.ContainsKey(objectType))
                {
                    offlineStates[objectType] = bit | offlineStates[objectType];
                }
                else
                {
                    offlineStates.Add(objectType, bit);
                }
            }

            Dictionary<OpenAlveVikType, ulong> alarms = getAlarmLevel(level);

            if (alarms != null)
            {
                if (alarms.ContainsKey(objectType))
                {
                    // Bits of all events at the same level for one object type are ORed into one
                    // mask.
                    alarms[objectType] = alarms[objectType] | bit;
                }
                else
                {
                    alarms.Add(objectType, bit);
                }
            }

            if (eventSpecs != null)
            {
                if (affectChildren.ContainsKey(objectType))
                {
                    affectChildren[objectType] = affectChildren[objectType] | bit;
                }
                else
                {
                    affectChildren.Add(objectType, bit);
                }
            }
        }

        /// <summary>
        /// Gets the alarm level.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <returns>Returns dictionary</returns>
        private static Dictionary<OpenAlveVikType, ulong> getAlarmLevel(EventLevelType level)
        {
            Dictionary<OpenAlveVikType, ulong> l = null;

            switch (level)
            {
                case EventLevelType.Fail:
                    l = failLevel;
                    break;
                case EventLevelType.Alarm:
                    l = alarmLevel;
                    break;
                case EventLevelType.Warning:
                    l = warningLevel;
                    break;
                case EventLevelType.Info:
                    l = infoLevel;
                    break;
            }

            return l;
        }

        /// <summary>
        /// Calculates the bit value. This also is the place where you would notice the restriction of 60 event types.
        /// </summary>
        /// <param name="eventType">
        /// Enum representing a Solrovia event type.
        /// </param>
        /// <returns>
        /// Returns bit value.
        /// </returns>
        private static ulong calcBitValue(Enum eventType)
        {
            // Bit positions come from order within the enum: each earlier member that has
            // EventStatusAttribute adds one. Reordering members or adding the attribute changes
            // stored bits.
            ulong bit = 0;
            int index = 0;
            Array enums = Enum.GetValues(eventType.GetType());

            foreach (Enum e in enums)
            {
                // CompareTo compares the underlying values, so members with the same value share a
                // bit position.
                if (e.CompareTo(eventType) == 0)
                {
                    break;
                }

                FieldInfo fi = eventType.GetType().GetField(e.ToString());

                var attributes = (EventStatusAttribute)Attribute.GetCustomAttribute(fi, typeof(EventStatusAttribute));

                if (attributes != null)
                {
                    index++;
                }
            }

            // For example, a member after three attributed members gets index 3 and bit 8. Indexes
            // of 60 or more throw. This keeps bits 59 to 63 clear for the fixed constants above.
            if (index < 60)
            {
                // The + binds tighter than <<, so this is 1 << index while bit is still 0.
                bit = bit + (ulong)1 << index;
            }
            else
            {
                throw new ArgumentException("The bit mask for status has over flowed.");
            }

            return bit;
        }

        /// <summary>
        /// Gets the open solrovia object type.
        /// </summary>
        /// <param name="eventType">
        /// Enum representing a Solrovia event type.
        /// </param>
        /// <returns>
        /// Returns the open solrovia object type.
        /// </returns>
        private static OpenAlveVikType getOpenAlveVikType(Enum eventType)
        {
            OpenAlveVikType objectType = 0;

            // The object type comes from an attribute on the enum type, not on the member, so all
            // members of an enum share it.
            object[] attributes = eventType.GetType().GetCustomAttributes(typeof(EventObjectTypeAttribute), false);

            if (attributes.Length != 0)
            {
                objectType = ((EventObjectTypeAttribute)attributes[0]).ObjectType;
            }

            return objectType;
        }
    }
}
