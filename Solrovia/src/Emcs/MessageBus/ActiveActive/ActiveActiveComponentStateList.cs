/*
 * Holds the ordered component states for one active/active class and node type, and converts them
 * to and from text. A list is written as a header "class:nodeType" followed by one state per
 * "~"-separated segment, and several lists are joined with "#". Another constructor rebuilds a
 * list from a new priority list, reusing an existing state wherever the component matches.
 * TopPriorityComponent searches ComponentStates in array order, and Equals compares class, node
 * type and each state position by position.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Solrovia.Messaging;
using Solrovia.Server;

namespace Solrovia.Emcs.MessageBus.ActiveActive
{
    [DataContract]
    [Serializable]
    public class ActiveActiveComponentStateList
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="activeActiveClass">Class name</param>
        /// <param name="nodeType">Node Type</param>
        /// <param name="componentStates">Array of components state</param>
        public ActiveActiveComponentStateList(ActiveActiveClass activeActiveClass, NodeType nodeType, ActiveActiveComponentState[] componentStates)
        {
            Class = activeActiveClass;
            NodeType = nodeType;

            ComponentStates = componentStates;
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "COMPONENT")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SEPARATOR")]
        public const string COMPONENT_COMPONENT_SEPARATOR = "~";

        private const string ACTIVE_ACTIVE_LIST_SEPARATOR = "#";

        /// <summary>
        /// Segment 0 is the header and every later segment is one state. For "1:2~s1~s2" the class
        /// is 1 and the node type 2, and s1 and s2 are parsed by the ActiveActiveComponentState
        /// string constructor. Only the first character of each separator constant is used for
        /// splitting.
        /// </summary>
        public ActiveActiveComponentStateList(String config)
        {
            string[] nodesListConfigSplit = config.Split(new[] { COMPONENT_COMPONENT_SEPARATOR[0] });
            string[] headerSplit = nodesListConfigSplit[0].Split(new[] { ActiveActiveComponentState.SEPARATOR[0] });

            Class = (ActiveActiveClass) int.Parse(headerSplit[0]);
            NodeType = (NodeType) int.Parse(headerSplit[1]);
            
            IList<ActiveActiveComponentState> componentStates = new List<ActiveActiveComponentState>();
            for (int listNodeIndex = 1; listNodeIndex < nodesListConfigSplit.Length; listNodeIndex++)
                componentStates.Add(new ActiveActiveComponentState(nodesListConfigSplit[listNodeIndex]));

            ComponentStates = componentStates.ToArray();
        }

        /// <summary>
        /// The result follows the order of newPriorityList, and components that appear only in
        /// oldList are dropped.
        /// </summary>
        public ActiveActiveComponentStateList(ActiveActiveComponentStateList oldList, ActiveActivePriorityList newPriorityList)
        {
            IList<ActiveActiveComponentState> newComponentStates = new List<ActiveActiveComponentState>();

            foreach (KeyValuePair<ActiveActiveComponent, Int32> newListEntry in newPriorityList)
            {
                // FirstOrDefault returns the default state when nothing matches, and the IsEmpty
                // check below detects that case.
                ActiveActiveComponentState existingComponentState = oldList.ComponentStates
                    .FirstOrDefault(aacs => aacs.Component == newListEntry.Key);

                // Component does not already exist in the state list so add it new with the correct priority from the priority list
                if (existingComponentState.IsEmpty)
                {
                    // New components start with hash 0, both priorities set to the list value,
                    // NoHeartbeat status and validation true.
                    newComponentStates.Add(new ActiveActiveComponentState(newListEntry.Key, 0, 
                        newListEntry.Value, newListEntry.Value, 
                        FailoverServerStatus.NoHeartbeat, true));
                }
                // Update the original state with the new priority
                else
                {
                    // Only OriginalPriority takes the new value; the actual priority, hash, status
                    // and validation flag are kept.
                    newComponentStates.Add(new ActiveActiveComponentState(existingComponentState, newListEntry.Value));
                }
            }

            // Class and node type come from the priority list, not from oldList.
            Class = newPriorityList.Class;
            NodeType = newPriorityList.NodeType;
            ComponentStates = newComponentStates.ToArray();
        }

        public ActiveActiveComponentStateList(ActiveActiveComponentStateList other)
        {
            ComponentStates = Utilities.Utilities.SubArray(other.ComponentStates, 0, 0);
            Class = other.Class;
            NodeType = other.NodeType;
        }

        [DataMember]
        public ActiveActiveComponentState[] ComponentStates { get; private set; }

        [DataMember]
        public ActiveActiveClass Class { get; private set; }

        [DataMember]
        public NodeType NodeType { get; private set; }

        /// <summary>
        /// Produces the format the string constructor reads: the header holds the integer values of
        /// Class and NodeType, and each state contributes its ToString text.
        /// </summary>
        public string ToConfigurationString()
        {
            string header = ((int) Class) + ActiveActiveComponentState.SEPARATOR + ((int) NodeType);

            IList<String> allComponents = new List<String> { header };
            foreach (var component in ComponentStates) allComponents.Add(component.ToString());

            return string.Join(COMPONENT_COMPONENT_SEPARATOR, allComponents);
        }

        /// <summary>
        /// Joins each list's configuration string with "#", the same character
        /// StringToActiveActiveComponentStateLists splits on.
        /// </summary>
        public static string ActiveActiveComponentStateListsToString(ActiveActiveComponentStateList[] lists)
        {
            return String.Join(
                ACTIVE_ACTIVE_LIST_SEPARATOR,
                lists.Select(list => list.ToConfigurationString()));
        }

        public static ActiveActiveComponentStateList[] StringToActiveActiveComponentStateLists(String arg)
        {
            // An empty argument still yields one empty segment, and its header then fails in
            // int.Parse with a FormatException.
            string[] listsConfigSplit = arg.Split(new[] { ACTIVE_ACTIVE_LIST_SEPARATOR[0] });
            IList<ActiveActiveComponentStateList> lists = new List<ActiveActiveComponentStateList>();
            foreach (string listConfig in listsConfigSplit)
                lists.Add(new ActiveActiveComponentStateList(listConfig));

            return lists.ToArray();
        }

        /// <summary>
        /// Order matters: lists are compared index by index with Equals, and differing lengths
        /// return false at once.
        /// </summary>
        public static bool AreEqual(ActiveActiveComponentStateList[] priorityList1, ActiveActiveComponentStateList[] priorityList2)
        {
            if (priorityList1.Length != priorityList2.Length) return false;
            for (int i = 0; i < priorityList1.Length; ++i)
            {
                if (!priorityList1[i].Equals(priorityList2[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the first state whose IsActive is true, scanning in array order; if none is
        /// active, the default, empty state is returned.
        /// </summary>
        public ActiveActiveComponentState TopPriorityComponent()
        {
            return ComponentStates.FirstOrDefault(cs => cs.IsActive);
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            var other = (ActiveActiveComponentStateList) obj;
            if (!(
                Class == other.Class &&
                NodeType == other.NodeType)) return false;
            // States are compared by position, so the same states in a different order are
            // unequal.
            if (ComponentStates.Length != other.ComponentStates.Length) return false;
            for (int i = 0; i < ComponentStates.Length; ++i)
            {
                if (!ComponentStates[i].Equals(other.ComponentStates[i])) return false;
            }
            return true;
        }

        public override Int32 GetHashCode()
        {
            return Utilities.Utilities.AggregateHashCodeFor(new object[] { Class, NodeType, ComponentStates });
        }
    }
}
