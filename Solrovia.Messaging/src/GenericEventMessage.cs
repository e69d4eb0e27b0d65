/*
 * Base for typed event messages that keeps a strongly typed enum event type in step with the
 * string EventName held by EventMessageBase. The detailed constructor builds that underlying event
 * from the enum name and the object category, then copies the common fields. The other
 * constructors either start from the enum's zero value or wrap an existing message. UserId and
 * OriginUserType keep a local copy and also forward to MessageBase when it supports them.
 * DefaultDescription and GetTopic build text from these values.
 */
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using System;
using System.Text;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Defines general properties of an event message.
    /// </summary>
    /// <typeparam name="TEventType">The event type for this event.</typeparam>
	[Serializable]
    public abstract class GenericEventMessage<TEventType> : EventMessage
        where TEventType : struct, IConvertible
    {
        #region Tags

        public const string UserIdTag = "UserId";
        public const string OriginUserTypeTag = "OriginUserType";

        #endregion

        /// <summary>
        /// Lazily parsed copy of EventMessageBase.EventName. A null value means the name has not
        /// been parsed yet, as after wrapping an existing message.
        /// </summary>
        private TEventType? cachedEnum;
        private int userId;
        private OriginatingUserType originUserType;

		protected GenericEventMessage(OpenAlveVikType objectType)
            : base(objectType)
        {
            // Goes through the EventType setter, so the underlying event is regenerated when its
            // name differs from the zero value's name.
            EventType = (TEventType)Enum.ToObject(typeof(TEventType), 0);
        }

        protected GenericEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            OpenAlveVikType objectType,
            int[] linkedEvents,
            TEventType eventType,
            bool restore,
            MessageFormat format,
            byte[] payload) :
            base(CommonEventGenerator.GenerateEvent(eventType.ToString(),
                NodeCategoryConverter.ConvertCategory(objectType), null))
        {
            EventAddress = eventAddress;
            LogicalSourceAddress = logicalSourceAddress;
            UtcTimestamp = utcTimestamp;
            Cause = cause;
            ObjectType = objectType;
            ObjectId = objectId;
            ObjectName = objectName;
            ObjectLocation = objectLocation;
            LinkedEvents = linkedEvents;
            Restore = restore;
            Format = format;
            Payload = payload;
        }

		protected GenericEventMessage(IEventMessage eventMessage) 
            :base(eventMessage) { }

        [PropertyPrivateImplementer("eventType")] // The event name is used as the tag name in a property list.
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public virtual TEventType EventType
        {
            // Enum.Parse throws if the stored event name is not a member name of TEventType. A
            // successful parse is cached, so later reads skip the parse.
            get
            {
                // The cachedEnum variable contains the converted value of the EventMessageBase.EventName which is a string.
                if (cachedEnum == null)
                    cachedEnum = (TEventType)Enum.Parse(typeof(TEventType), EventMessageBase.EventName);

                return cachedEnum.Value;
            }
            set
            {
                // Each Event property needs to implement this logic to keep the EventMessageBase.EventName in sync with the property.

                // Save new value
                cachedEnum = value;

                // Setting the same name as before keeps the current EventMessageBase. A different
                // name replaces it with a newly generated event that keeps the same Category and
                // WrappedType.
                var name = value.ToString();
                if (EventMessageBase.EventName != name)
                {
                    var eventMessage = CommonEventGenerator.GenerateEvent(name, Category, WrappedType);
                    SetNewEventMessageBase(eventMessage, true);
                }
            }
        }

        /// <summary>
        /// Gets the description of the event.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append(EventTypeString);
                sb.Append(":");
                sb.Append(ObjectType);
                // Egress objects show their event address's NodeId instead of ObjectId, and show
                // no id when that address is null. Example: with event type string X, object
                // Input, id 12, name Door and cause None, the result is 'X:Input 12  - Door', with
                // two spaces before the dash.
                if (ObjectType != OpenAlveVikType.Egress)
                {
                    sb.AppendFormat(" {0} ", ObjectId);
                }
                // For egress only
                else if (EventAddress != null)
                {
                    sb.AppendFormat(" {0} ", EventAddress.NodeId);
                }

                if (!string.IsNullOrEmpty(ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(ObjectName);
                }

                if (Cause != CauseType.None)
                {
                    sb.Append(';');
                    sb.Append(Cause);
                }

                return sb.ToString();
            }
        }
        /// <summary>
        ///  The User ID of the user that caused this event to be created.
        /// </summary>
        [PropertyPrivateImplementer(UserIdTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int UserId
        {
            get
            {
                // The value held by MessageBase wins whenever it implements IEventContainsUser;
                // the local field is returned only otherwise.
                if (MessageBase is IEventContainsUser)
                {
                    return ((IEventContainsUser)MessageBase).UserId;

                }
                else
                    return userId;
            }
            set
            {
                // The field is always updated, so the value is kept even when MessageBase cannot
                // hold it.
                userId = value;
                if (MessageBase is IEventContainsUser)
                {
                    ((IEventContainsUser)MessageBase).UserId = value;

                }
            }
        }

        [PropertyPrivateImplementer(OriginUserTypeTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public OriginatingUserType OriginUserType
        {
            get
            {
                // Same rule as UserId, but keyed on MessageBase being an EventMessageBase.
                if (MessageBase is EventMessageBase)
                {
                    return ((EventMessageBase)MessageBase).OriginUserType;

                }
                else
                    return originUserType;
            }
            set
            {
                originUserType = value;
                if (MessageBase is EventMessageBase)
                {
                    ((EventMessageBase)MessageBase).OriginUserType = value;

                }
            }
        }

        /// <summary>
        /// Extends the base topic with the event type pair: EventTypeTag, '=', the enum member
        /// name, then ';'.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append(EventTypeTag);
            builder.Append('=');
            builder.Append(EventType);
            builder.Append(';');
        }
    }
}
