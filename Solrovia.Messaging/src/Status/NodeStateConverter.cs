using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Solrovia.Core.Contracts.Status;
using Solrovia.Events.EventsCommon.Status;

namespace Solrovia.Messaging.Status
{
    /// <summary>
    /// A helper class to convert node state classes to bit masks.
    /// </summary>
    public static class NodeStateConverter
    {
        /// <summary>
        /// For each state class, maps each event enum member to the getter of the property with the
        /// same name.
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<Enum, MethodInfo>> getterDictionary =
                    new Dictionary<Type, Dictionary<Enum, MethodInfo>>();

        /// <summary>
        /// These properties never map to status bits.
        /// </summary>
        private static readonly List<string> propertiesToIgnore = new List<string>() { "Address", "Id", "IsUndefined" };

        private static volatile bool initialized;

        /// <summary>
        /// Convert the node state to a bit mask.
        /// </summary>
        /// <param name="nodeState"></param>
        /// <returns></returns>
        public static ulong ConvertToMask(NodeStateBase nodeState)
        {
            initialize();
            ulong bitmask = 0x00;

            Dictionary<Enum, MethodInfo> members;
            // State types missing from the cache give an empty mask.
            if (getterDictionary.TryGetValue(nodeState.GetType(), out members))
            {
                foreach (var member in members)
                {
                    var memberValue = member.Value.Invoke(nodeState, null);
                    // Any nonzero value, including true, sets the event's bit. The property value
                    // must convert to Int32.
                    var intF = Convert.ToInt32(memberValue);
                    if (intF != 0)
                        bitmask |= EventTypeMapping.GetStatusBit(member.Key);
                }
            }

            return bitmask;
        }

        /// <summary>
        /// Initialize the global cache.
        /// </summary>
        private static void initialize()
        {
            if (!initialized)
            {
                lock (getterDictionary)
                {
                    if (getterDictionary.Count == 0)
                    {
                        // Add all derived nodestate class and get the getters for each property.
                        var classes =
                            typeof(InputEventState).Assembly.GetTypes()
                            .Where(t => !t.IsAbstract && typeof(NodeStateBase).IsAssignableFrom(t));

                        foreach (var t in classes)
                        {
                            addNewStateType(t);
                        }
                    }
                    initialized = true;
                }
            }
        }

        /// <summary>
        /// Add the new state class to the cache list.
        /// </summary>
        /// <param name="stateType"></param>
        private static void addNewStateType(Type stateType)
        {
            if (!getterDictionary.ContainsKey(stateType))
            {
                getterDictionary.Add(stateType, new Dictionary<Enum, MethodInfo>());
                var properties = stateType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty | BindingFlags.GetProperty )
                    .Where(p => !propertiesToIgnore.Contains(p.Name));

                foreach (var property in properties)
                {
                    var getter = property.GetGetMethod();

                    // Each state type needs a public parameterless constructor. The instance is
                    // only used to read its category or hardware type.
                    var nodeState = Activator.CreateInstance(stateType) as NodeStateBase;
                    if (nodeState != null)
                    {
                        var deviceStateDV = nodeState as DeviceEventState;
                        // Device states choose their event enum by hardware type, and all other
                        // states by category.
                        var alveVikType =
                                deviceStateDV == null
                                    ? NodeCategoryConverter.ConvertCategory(nodeState.Category)
                                    : NodeCategoryConverter.ConvertHardwareType(deviceStateDV.HardwareType);
                        var enumType = EventTypeEnumConverter.GetEventEnumType(alveVikType);

                        var propertyName = property.Name;

                        try
                        {
                            // Standard mapping is to take the same propert name in the state class
                            // and find the method with the same name in the relavant event message object class enum
                            // to which the state category maps to.

                            var evntState = Enum.Parse(enumType, propertyName) as Enum;

                            if (evntState != null)
                            {
                                getterDictionary[stateType].Add(evntState, getter);
                            }
                        }
                        catch (ArgumentException e)
                        {
                            Trace.WriteLine("Enum exception : " + e.Message);
                        }
                    }
                }
            }
        }
    }
}
