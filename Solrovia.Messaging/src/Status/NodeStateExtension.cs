using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Solrovia.Core.Contracts.Status;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging.Status
{
    /// <summary>
    /// Reads and writes event bits in NodeState.State through the masks in EventTypeMapping.
    /// </summary>
    public static class NodeStateExtension
    {
        /// <summary>
        /// Is a State bit set for this event message.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="eventType"></param>
        /// <returns></returns>
        public static bool IsStatusBitSet<T>(this NodeState state, T eventType)
        {
            // T must be an event enum, since the value is looked up as an Enum key.
            var enumClass = eventType as Enum;
            // Events without a bit give 0, so this returns false.
            return ((EventTypeMapping.GetStatusBit(enumClass) & state.State) != 0ul);
        }

        /// <summary>
        /// Change the status bit of a particular event type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="state"></param>
        /// <param name="eventType"></param>
        /// <param name="value"></param>
        public static void ChangeStatusBit<T>(this NodeState state, T eventType, bool value)
        {
            var enumClass = eventType as Enum;
            // Events without a bit leave State unchanged.
            if (value)
                state.State |= EventTypeMapping.GetStatusBit(enumClass);
            else
                state.State &= ~EventTypeMapping.GetStatusBit(enumClass);
        }

        /// <summary>
        /// Get all the states that are set of the given enum type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="state"></param>
        /// <returns></returns>
        public static IEnumerable<T> GetSetStates<T>(this NodeState state)
        {
            return state.GetStateList<T>();
        }

        /// <summary>
        /// Get all states that are set of the given enum type as a collection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="state"></param>
        /// <returns></returns>
        public static Collection<T> GetStateList<T>(this NodeState state)
        {
            // Order follows the lookup dictionary, not the enum declaration.
            var allStates = EventTypeMapping.GetSetStates(typeof(T), state.State);
            var returnCollection = new Collection<T>();
            foreach (var enumObject in allStates)
            {
                var tEnum = (T)Enum.ToObject(typeof(T), enumObject);
                returnCollection.Add(tEnum);
            }
            return returnCollection;
        }

        /// <summary>
        /// Set the status if applicable, based on the event type object collection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="state"></param>
        /// <param name="value"></param>
        public static void SetStateList<T>(this NodeState state, Collection<T> value)
        {
            // Replaces the whole State, so bits of other enum types are cleared too. Items that
            // are not enums are dropped.
            var enumList = value.OfType<Enum>().ToList();
            state.State = EventTypeMapping.SetSetStates(enumList);
        }

        /// <summary>
        /// Get all the reset states applicable to the event type with a given state. 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="state"></param>
        /// <returns></returns>
        public static IEnumerable<T> GetResetStates<T>(this NodeState state)
        {
            // Get all the exact event enum from the object enums. 
            var allStates = EventTypeMapping.GetResetStates(typeof(T), state.State);
            return allStates.Select(e => (T)Enum.ToObject(typeof(T), e)).ToList();
        }
    }
}
