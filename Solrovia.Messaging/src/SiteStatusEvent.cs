/*
 * Represents a site event fixed to SiteEventType.Status that carries an array of node states. The
 * class keeps no node-state field of its own. NodeStates reads and writes straight through to
 * MessageBase when that object is a NodeStateEvent, the type WrappedType reports. A value
 * therefore survives only when such an event is already wrapped.
 */
namespace Solrovia.Messaging
{
	using System;
	using Solrovia.Attributes;
	using Solrovia.Core.Contracts;
	using Solrovia.Core.Contracts.Status;
	using Solrovia.Diagnostics;
	using Solrovia.Messaging.Enums;

    /// <summary>
    /// A message for Site status events
    /// </summary>
	[Serializable]
	[SimulateMessage]
	[FormatMessageDescription]
	public class SiteStatusEvent : SiteEventMessage
	{
        #region constants

        public const string NodeStatesTag = "NodeStates";

        #endregion

        #region constructors
        /// <summary>
		/// Initializes a new instance of the <see cref="SiteStatusEvent" /> class.
		/// </summary>
		public SiteStatusEvent()
            : base(
                null, 
                null,
                DateTime.UtcNow,
                0,
                null,
                null,
                CauseType.None, 
                null, 
                SiteEventType.Status,
                false,
                MessageFormat.None,
                null)
		{
		}

        /// <summary>
        /// Forwards every argument to the base, except that the event type is always Status and the
        /// flag is always false.
        /// </summary>
        public SiteStatusEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string objectName,
            string objectLocation,
            CauseType cause, 
            int[] linkedEvents,
            NodeStateBase[] nodeStates,
            MessageFormat format,
            byte[] payload) : 
            base(
                eventAddress, 
                logicalSourceAddress,
                utcTimestamp,
                objectId,
                objectName,
                objectLocation,
                cause,
                linkedEvents,
                SiteEventType.Status,
                false,
                format,
                payload)
        {
            // This goes through the NodeStates setter, so it keeps the array only if MessageBase
            // is already a NodeStateEvent once the base constructor has run.
            this.NodeStates = nodeStates;
            // Set after the base constructor, so this value replaces anything the base assigned.
            this.DoNotLog = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteStatusEvent" /> class from a wrapped event message.
        /// </summary>
        /// <param name="eventMessage">The event message to wrap.</param>
        public SiteStatusEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }
		#endregion

        #region properties
        [DoNotLog]
        public override Type WrappedType
        {
            // This is the type the NodeStates accessors cast MessageBase to.
            get { return typeof(Solrovia.Events.EventsCommon.NodeStateEvent); }
        }

        [PropertyPrivateImplementer("NodeStates"), RequiredForLookup, DescriptionFormatProperty(false)]
        public NodeStateBase[] NodeStates
        {
            get
            {
                var nodeStatesEvent = this.MessageBase as Solrovia.Events.EventsCommon.NodeStateEvent;
                if (nodeStatesEvent != null)
                {
                    return nodeStatesEvent.NodeStates;
                }

                // This returns null both when nothing suitable is wrapped and when the wrapped
                // event holds null states.
                return null;
            }

            set
            {
                var nodeStatesEvent = this.MessageBase as Solrovia.Events.EventsCommon.NodeStateEvent;
                // Any other MessageBase makes the set a no-op, so a later get returns null.
                if (nodeStatesEvent != null)
                {
                    nodeStatesEvent.NodeStates = value;
                }
            }
        }

        #endregion properties
    }
}
