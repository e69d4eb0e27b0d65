/*
 * A list of component-to-priority pairs for one active/active class and node type, kept in
 * insertion order. It can be filled from a state list, using each state's OriginalPriority, or
 * parsed from a configuration string of "~"-separated entries whose fields are separated by ":".
 * ToConfigurationString writes entries back in that shape. ToHeaderConfigurationString builds a
 * separate header key from CONFIG_NAME, the class and the node type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus.ActiveActive
{
    [DataContract]
    [Serializable]
    public class ActiveActivePriorityList : List<KeyValuePair<ActiveActiveComponent, Int32>>
    {
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "COMPONENT")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SEPARATOR")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
        public const string COMPONENT_COMPONENT_SEPARATOR = "~";

        private const string COMPONENT_SEPARATOR = ":";

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CONFIG")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NAME")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
        public const string CONFIG_NAME = "ActiveActivePriorityList";

        public ActiveActivePriorityList(ActiveActiveClass activeActiveClass, NodeType nodeType)
        {
            Class = activeActiveClass;
            NodeType = nodeType;
        }

        /// <summary>
        /// Entries keep the order of ComponentStates, and actual priorities are not carried over.
        /// </summary>
        public ActiveActivePriorityList(ActiveActiveComponentStateList componentStateList)
            : this(componentStateList.Class, componentStateList.NodeType)
        {
            foreach (var state in componentStateList.ComponentStates)
                Add(new KeyValuePair<ActiveActiveComponent, int>(state.Component, state.OriginalPriority));
        }

        /// <summary>
        /// Reads an Active/Active configuration string and creates an Active/Active Priority List.
        /// </summary>
        public static ActiveActivePriorityList CreateFromDynamicConfigurationString(string configString,
            ActiveActiveClass activeActiveClass, NodeType nodeType)
        {
            try
            {
                // Empty entries are removed, so an empty string gives an empty list and repeated
                // separators are skipped.
                string[] nodesInList = configString.Split(new [] { COMPONENT_COMPONENT_SEPARATOR },
                    StringSplitOptions.RemoveEmptyEntries);

                ActiveActivePriorityList activeActivePriorityList = new ActiveActivePriorityList(
                    activeActiveClass, nodeType);

                foreach (string node in nodesInList)
                {
                    // Each entry needs at least three fields: the two values passed to
                    // ActiveActiveComponent and the priority; any further fields are ignored. For
                    // "nodeA:5:2" the component is (nodeA, 5) with priority 2.
                    string[] NodeFields = node.Split(new [] { COMPONENT_SEPARATOR },
                        StringSplitOptions.RemoveEmptyEntries);

                    ActiveActiveComponent component = new ActiveActiveComponent(NodeFields[0],
                        int.Parse(NodeFields[1]));
                    int originalPriority = int.Parse(NodeFields[2]);

                    activeActivePriorityList.Add(new KeyValuePair<ActiveActiveComponent, int>(component, originalPriority));
                }

                return activeActivePriorityList;
            }
            catch (Exception)
            {
                // Any failure, such as a missing field or a non-numeric value, surfaces as this
                // ArgumentException, without the original exception attached.
                throw new ArgumentException("Failed to parse Active Active configuration string");
            }
        }

        [DataMember]
        public ActiveActiveClass Class { get; private set; }

        [DataMember]
        public NodeType NodeType { get; private set; }

        public static string ToHeaderConfigurationString(ActiveActiveClass activeActiveClass, NodeType nodeType)
        {
            // For class 1 and node type 2 the result is "ActiveActivePriorityList:1:2".
            return string.Format("{0}{1}{2}{3}{4}", CONFIG_NAME, COMPONENT_SEPARATOR, (Int32)activeActiveClass, COMPONENT_SEPARATOR, (Int32)nodeType);
        }

        public string ToConfigurationString()
        {
            // Each entry is written as the component's own string form, then ":" and the priority,
            // and the entries are joined with "~".
            return string.Join(COMPONENT_COMPONENT_SEPARATOR, this.Select(it => it.Key + COMPONENT_SEPARATOR + it.Value));
        }
    }
}
