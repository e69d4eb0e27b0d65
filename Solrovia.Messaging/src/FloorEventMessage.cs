/*
 * Represents an event on a floor object, and both building constructors fix the object type to
 * Floor. It turns two floor event types into fixed text strings and leaves every other type as its
 * enum name. DefaultDescription builds a one-line summary from that string. GetTopic adds a
 * className entry after the base topic.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Events;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;
    using Solrovia.Utilities;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class FloorEventMessage : GenericEventMessage<FloorEventType>
    {
        #region Constructors
        public FloorEventMessage()
        : base(OpenAlveVikType.Floor)
        {
        }

        public FloorEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, FloorEventType eventType, bool restore, MessageFormat format, byte[] payload)
        : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.Floor, linkedEvents, eventType, restore, format, payload)
        {
        }

        /// <summary>
        /// Object type and other values come from eventMessage through the base class; this
        /// constructor adds nothing.
        /// </summary>
        public FloorEventMessage(IEventMessage eventMessage)
        : base(eventMessage)
        {
        }
        #endregion

        #region Public Properties
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // LevelOverride picks between two strings according to Restore, and Unlock has a
                // single string. Every other type falls back to its enum member name.
                switch (this.EventType)
                {
                    case FloorEventType.LevelOverride:
                        return this.Restore ? "TransactionProvider_LevelOverrideReset" : "TransactionProvider_LevelOverride";
                    case FloorEventType.Unlock:
                        return "TransactionProvider_FloorUnlocked";
                    default:
                        return this.EventType.ToString();
                }
            }
        }

        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get { return this.EventType; }
        }

        /// <summary>
        /// For ObjectId 3, ObjectName "Lobby" and a zero Cause, the text after EventTypeString is
        /// ":Floor 3  - Lobby".
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var builder = new StringBuilder();

                builder.Append(this.EventTypeString);
                builder.Append(":");
                builder.Append(this.ObjectType);
                builder.AppendFormat(" {0} ", this.ObjectId);

                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    builder.Append(" - ");
                    builder.Append(this.ObjectName);
                }

                // The cause is added only when its numeric value is nonzero.
                if ((int)this.Cause != 0)
                {
                    builder.Append(';');
                    builder.Append(this.Cause);
                }

                return builder.ToString();
            }
        }
        #endregion

        #region Protected Methods

        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic is written first, and the className entry is appended after it.
            base.GetTopic(builder);

            builder.Append("className=");
            // This is a literal, so any subclass that calls this method also reports
            // FloorEventMessage.
            builder.Append("FloorEventMessage");
            builder.Append(';');
        }
        #endregion
    }
}
