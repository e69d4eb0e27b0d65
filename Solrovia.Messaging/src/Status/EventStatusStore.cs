/*
 * Keeps a bit-mask state for each node address in a NodeTreeStore and updates it from incoming
 * event messages. Depending on the message kind, ProcessEvent copies whole node states carried by
 * the event, turns site status node states into masks through NodeStateConverter, or applies the
 * set and reset masks that EventTypeMapping holds for a single event type. BuildStatusEvent later
 * reads the stored states under an address back out into a new status event.
 */
using System.Linq;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Contracts;
using Solrovia.Status;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Messaging.Status
{
    public class EventStatusStore : NodeTreeStatusStore, IEventStatusStore
    {
        private readonly LogicalAddress sourceAddress;
        /// <summary>
        /// Only Extended stores also record the message's property values on the node state.
        /// </summary>
        private readonly StatusStoreType storeType;
        /// <summary>
        /// Cast to ulong, this is the replacement mask for undefined states and for events whose
        /// reset mask covers every bit.
        /// </summary>
        private readonly DefaultState defaultState;

        public EventStatusStore(LogicalAddress sourceAddress, StatusStoreType storeType, DefaultState defaultState)
            :base(new NodeTreeStore())
        {
            this.sourceAddress = sourceAddress;
            this.storeType = storeType;
            this.defaultState = defaultState;
        }

        /// <summary>Process the given event and update the group state.</summary>
        /// <param name="eventMessage">Event message.</param>
        public void ProcessEvent(EventMessage eventMessage)
        {
            if (eventMessage is INodeStatusEventMessage)
            {
                // Fully initialising the tree with the states contained in the event.
                var eventState = (INodeStatusEventMessage)eventMessage;
                foreach (var nodeState in eventState.NodeStates)
                {
                    SetState(nodeState);
                }
            }

            else if (eventMessage is SiteStatusEvent)
            {
                var siteEvent = eventMessage as SiteStatusEvent;
                // A null NodeStates leaves the store unchanged. Each entry's address is the
                // event's system, node type and node id plus the entry's converted category and
                // its id cast to ushort.
                if (siteEvent.NodeStates != null)
                {
                    foreach (var nodeState in siteEvent.NodeStates)
                    {
                        var solroviaObjcetType = NodeCategoryConverter.ConvertCategory(nodeState.Category);
                        var address = new LogicalAddress(eventMessage.EventAddress.SystemId,
                        eventMessage.EventAddress.NodeType, eventMessage.EventAddress.NodeId, solroviaObjcetType, (ushort) nodeState.Id);

                        var mask = NodeStateConverter.ConvertToMask(nodeState);
                        var nodestate = new NodeState { Address = address.ToString(), State = mask };
                        SetState(nodestate);
                    }
                }
            }
            else
            {
                var id = eventMessage.EventAddressString;

                var nodeEventState = GetState(id);

                // If current state is Undefined reset it to default state.
                if (nodeEventState.State == 576460752303423488ul) nodeEventState.State = (ulong)defaultState;

                var eventDetails = EventTypeMapping.GetEventDetails(eventMessage.EventTypeEnum);
                // Event types without an entry in EventTypeMapping leave the bits untouched, so
                // only the undefined-state reset and the extended states apply.
                if (eventDetails != null)
                {
                    // The reset mask is cleared before the set mask is applied, so a bit in both
                    // masks ends up set, or cleared on a restore. For example, state 0b0111 with
                    // ResetMask 0b0110 and SetMask 0b0001 becomes 0b0001, stays 0b0001 when not a
                    // restore, and becomes 0 on a restore.
                    nodeEventState.State = nodeEventState.State & ~eventDetails.ResetMask;
                    // EventTypeMapping gives an all-ones reset mask when an EventAffects attribute
                    // names no event type, so such events restart from the default state.
                    if (eventDetails.ResetMask == ulong.MaxValue)
                        nodeEventState.State = (ulong)defaultState;

                    if (eventMessage.Restore)
                        nodeEventState.State &= ~eventDetails.SetMask;
                    else
                        nodeEventState.State |= eventDetails.SetMask;
                }

                if (storeType == StatusStoreType.Extended)
                {
                    var dictProperty = ObjectTypeMapping.GetProperties(eventMessage);
                    nodeEventState.SetExtendedStates(dictProperty);
                }

                SetState(nodeEventState);
            }
        }

        /// <summary>
        /// Build the StatusEvent object that combine the state and the event together.
        /// </summary>        
        /// <returns>StatusEvent object populated with event and current state.</returns>
        public T BuildStatusEvent<T, TEventType> (string address)
            where T:NodeStatusEvent<TEventType> where TEventType:struct, System.IConvertible
        {
            // T needs a public parameterless constructor here.
            var message = (T)System.Activator.CreateInstance(typeof(T));
            message.NodeStates = GetTreeState(address).ToArray();

            // With no stored states under the address the result is null, so callers get no
            // message.
            if (message.NodeStates.Length == 0)
                return default(T);

            message.LogicalSourceAddress = sourceAddress;
            message.EventAddress = new LogicalAddress(address);
            message.ObjectId = message.EventAddress.NodeId;
            message.UtcTimestamp = System.DateTime.UtcNow;
            return message;
        }
    }
}
