/*
 * Abstract base for node status events keyed by an enum-like event type. It builds a
 * GenericEventMessage with no name, location, cause or linked events. It adds a NodeStates array
 * that callers fill after construction.
 */
namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Core.Contracts.Status;
    using Solrovia.Core.Helpers;
    using Solrovia.Messaging.Contracts;
    using Solrovia.Messaging.Enums;

    [Serializable]
    public abstract class NodeStatusEvent<TEventType> : GenericEventMessage<TEventType>, INodeStatusEventMessage where TEventType : struct, IConvertible
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeStatusEvent&lt;TEventType&gt;" /> class.
        /// </summary>
        protected NodeStatusEvent(OpenAlveVikType objectType, TEventType eventType)
            : base(objectType)
        {
            this.EventType = eventType;
        }

        /// <summary>
        /// Takes the object type from eventAddress, casts objectId from int to uint, and always
        /// passes restore as false.
        /// </summary>
        protected NodeStatusEvent(
            LogicalAddress eventAddress,
            LogicalAddress sourceAddress,
            DateTime utcTimestamp,
            Int32 objectId,
            TEventType eventType,
            MessageFormat format,
            byte[] payload)
            : base(
                eventAddress,
                sourceAddress,
                utcTimestamp,
                (UInt32)objectId,
                null,
                null,
                CauseType.None,
                eventAddress.ObjectType,
                null,
                eventType,
                false,
                format,
                payload)
        {
        }
        #region INodeStatusEvent Members

        /// <summary>
        /// Plain auto-property with no copy or validation; it stays null until a caller sets it.
        /// </summary>
        public NodeState[] NodeStates { get; set; }

        #endregion
    }
}
