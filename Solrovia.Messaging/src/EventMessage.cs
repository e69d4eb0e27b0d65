/*
 * Wraps an IEventMessage so that event data can be read and set through typed properties, and
 * builds the topic string that tells events apart. The wrapped event is created on first use from
 * WrappedType through MessageBase, and ObjectType and ObjectId are stored in its Category and Id.
 * The event address is kept as the base Address string and parsed into a cached LogicalAddress
 * when read. Restore is forwarded to whichever state interface the wrapped event implements, with
 * a local field as fallback, and SetNewEventMessageBase lets derived classes swap the wrapped
 * event while copying its fields across.
 */
using System;
using System.Text;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Messages;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;
using Solrovia.Events.EventsCommon;
using System.ComponentModel;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    [Serializable]
    public abstract class EventMessage : Message, IEventMessage
    {
        #region Properties

        /// <summary>
        /// Parsed form of EventAddressString; it is marked NonSerialized, so after deserialization
        /// it is empty and rebuilt from the string on the next read.
        /// </summary>
        [NonSerialized]
        private LogicalAddress eventAddressCached;
        
        /// <summary>
        /// EventAddress lagical address
        /// </summary>
        [PropertyPrivateImplementer(EventAddressTag)]
        [DescriptionFormatProperty(true)]
        [DoNotLog]
        [Asn1Ignore]
        public LogicalAddress EventAddress
        {
            get 
            { 
                // A null string means no address; the cache is filled only when a string exists,
                // so each string value is parsed at most once.
                if (this.EventAddressString == null)
                    return null;

                if (this.eventAddressCached == null)
                    this.eventAddressCached = LogicalAddress.Parse(this.EventAddressString);
                return this.eventAddressCached; 
            }
            set 
            {
                // can null eventAddress in base class
                if (value == null)
                    this.EventAddressString = null;
                else
                    this.EventAddressString = value.ToString();
                // The string setter above has just cleared the cache, so the given object is
                // stored again afterwards rather than reparsing its own ToString output.
                this.eventAddressCached = value; 
                // Only properties that appear in GetTopic clear the cached topic; Cause, Reminder,
                // ObjectName and the other plain properties do not.
                ClearCachedTopic();
            }
        }

        /// <summary>
        /// ASN.1 Property for logical address string
        /// </summary>
        [PropertyPrivateImplementer("EventAddressString")]
        [Asn1Ignore]
        public string EventAddressString
        {
            get { return this.Address; }
            // Writing the string directly drops the cached parse, since it may no longer match,
            // and clears the cached topic, which includes the event address.
            set { this.Address = value; this.eventAddressCached = null; ClearCachedTopic(); }
        } 

        /// <summary>
        /// Logical target address.
        /// </summary>
        [PropertyPrivateImplementer("logicalTargetAddress")]
        [DescriptionFormatProperty(true)]
        [DoNotLog]
        [Asn1Ignore]
        public override LogicalAddress LogicalTargetAddress
        {
            // Events have no target: the getter always returns null and the setter discards the
            // value, matching the null target the full constructor passes to the base class.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Cause of the error.
        /// </summary>
        [PropertyPrivateImplementer("Cause")]
        [DescriptionFormatProperty(false)]
        [DefaultValue(CauseType.None)]
        public CauseType Cause { get; set; }

        /// <summary>
        /// True if reminder
        /// </summary>
        [PropertyPrivateImplementer("Reminder")]
        [DescriptionFormatProperty(false)]
        [DefaultValue(false)]
        public bool Reminder { get; set; }

        /// <summary>
        /// The object type.
        /// </summary>
        [PropertyPrivateImplementer("objectType")]
        [DescriptionFormatProperty(false)]
        public OpenAlveVikType ObjectType
        {
            get
            {
                // Access goes through MessageBase, so the first read or write creates the wrapped
                // event of WrappedType; the category is converted by numeric value.
                return NodeCategoryConverter.ConvertCategory(MessageBase.Category);
            }
            set
            {
                MessageBase.Category = NodeCategoryConverter.ConvertCategory(value);
                ClearCachedTopic();
            }
        }

        /// <summary>
        /// Id of the object intended for.
        /// </summary>
        [PropertyPrivateImplementer("objectID")]
        [DescriptionFormatProperty(false)]
        public uint ObjectId
        {
            get
            {
                // The wrapped Id is cast to uint for this property.
                return (uint) MessageBase.Id;
            }
            set
            {
                MessageBase.Id = value;
                ClearCachedTopic();
            }
        }

        /// <summary>
        /// Object Name.
        /// </summary>
        [PropertyPrivateImplementer("ObjectName")]
        [DescriptionFormatProperty(false)]
        [DefaultValue(null)]
        public string ObjectName { get; set; }

        /// <summary>
        /// Object Location.
        /// </summary>
        [PropertyPrivateImplementer("ObjectLocation")]
        [DescriptionFormatProperty(false)]
        [DefaultValue(null)]
        public string ObjectLocation { get; set; }

        /// <summary>
        /// Linked Events.
        /// </summary>
        [PropertyPrivateImplementer("LinkedEvents")]
        [DefaultValue(null)]
        public int[] LinkedEvents { get; set; }

        /// <summary>
        /// Restore
        /// </summary>
        [PropertyPrivateImplementer("restore")]
        public bool Restore 
        {
            get
            {
                // Checked in this order, and the first match wins: a restore event's flag, then a
                // flags event's Restore, then an enum state where value 0 counts as restore. Only
                // if none matches, which includes the case where no event is wrapped yet, is the
                // local field returned.
                IRestoreStateEvent restoreState = EventMessageBase as IRestoreStateEvent;
                if (restoreState != null)
                {
                    return restoreState.Restore;
                }
                IFlagsStateEvent flags = EventMessageBase as IFlagsStateEvent;
                if (flags != null)
                {
                    return flags.Restore;
                }
                IEnumStateEvent state = EventMessageBase as IEnumStateEvent;
                if (state != null)
                {
                    return state.Value == 0;
                }
                return restore;
            }
            set
            {
                // The field is updated first so the getter still has a value when the wrapped
                // event implements none of the state interfaces.
                restore = value;
                IRestoreStateEvent restoreState = EventMessageBase as IRestoreStateEvent;
                if (restoreState != null)
                {
                    restoreState.Restore = value;
                    return;
                }
                IFlagsStateEvent flags = EventMessageBase as IFlagsStateEvent;
                if (flags != null)
                {
                    flags.Restore = value;
                    return;
                }
                IEnumStateEvent state = EventMessageBase as IEnumStateEvent;
                if (state != null)
                {
                    // Inverse of the getter: true stores state 0 and false stores 1, so reading
                    // Restore back gives the value just set.
                    state.SetStateValue(value ? 0 : 1);
                    return;
                }
            }
        }

        private bool restore;

        #endregion

        #region Overrideable Logging Properties

        [DoNotLog]
        public string EventName
        {
            get { return eventMessage.EventName; }
        }

        [DoNotLog]
        public virtual string EventTypeString
        {
            get { return EventName; }
        }

        [DoNotLog]
        public virtual Enum EventTypeEnum
        {
            get { return null; }
        }


        [DoNotLog]
        public virtual string DefaultDescription
        {
            get { return string.Empty; }
        }

        [DoNotLog]
        public override MessageType Type
        {
            get { return MessageType.Event; }
        }

        [DoNotLog]
        public int Value
        {
            get { return eventMessage.Value; }
        }

        [DoNotLog]
        public int ProtocolServiceSource { get; set; }
        #endregion

        #region Constructors

        protected EventMessage()
            : this(OpenAlveVikType.Hardware)
        {
        }

        protected EventMessage(OpenAlveVikType objectType)
        {
            // Assigning ObjectType creates the wrapped event through MessageBase, which calls the
            // virtual WrappedType before any derived constructor body has run.
            ObjectType = objectType;
        }

        protected EventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
                               DateTime utcTimestamp, CauseType? cause, OpenAlveVikType objectType, uint objectId,
                               string objectName, string objectLocation, int[] linkedEvents, bool restore,
                               MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, null, utcTimestamp, format, payload)
        {
            EventAddress = eventAddress;
            // A null cause is stored as CauseType.None.
            Cause = cause ?? CauseType.None;
            ObjectType = objectType;
            ObjectId = objectId;
            ObjectName = objectName;
            ObjectLocation = objectLocation;
            LinkedEvents = linkedEvents;
            // Restore is set after ObjectType, whose assignment has already created the wrapped
            // event, so the value reaches the event's state interface as well as the local field.
            Restore = restore;
        }

        /// <summary>
        /// Interface Wrapper
        /// </summary>
        /// <param name="eventMessage"></param>
        protected EventMessage(IEventMessage eventMessage)
        {
            this.eventMessage = eventMessage;
            // Only an IRestoreStateEvent's flag is copied into the field; flags and enum events
            // are read live by the Restore getter, and any other event type leaves the field
            // false.
            IRestoreStateEvent restoreState = eventMessage as IRestoreStateEvent;
            if (restoreState != null)
            {
                this.restore = restoreState.Restore;
            }
        }

        #endregion Constructors

        #region Message Base

        [NonSerialized]
        private IEventMessage eventMessage;

        [DoNotLog]
        public virtual Type WrappedType
        {
            get
            {
                return typeof(UndefinedEvent);
            }
        }

        protected sealed override IMessageBase MessageBase
        {
            get
            {
                // Created on first access from WrappedType; the cast throws if that type does not
                // implement IEventMessage.
                return eventMessage ?? (eventMessage = (IEventMessage)Activator.CreateInstance(WrappedType));
            }
        }

        /// <summary>
        /// Allow derived classes to set the interface message base
        /// </summary>
        /// <param name="newEvent"></param>
        /// <param name="retainProperties"></param>
        protected void SetNewEventMessageBase(IEventMessage newEvent, bool retainProperties = false)
        {
            // The copy reads from the current wrapped event, so one must already exist when
            // retainProperties is true.
            if (retainProperties)
            {
                newEvent.Address = eventMessage.Address;
                newEvent.Category = eventMessage.Category;
                newEvent.HighPriority = eventMessage.HighPriority;
                newEvent.Id = eventMessage.Id;
                newEvent.SourceAddress = eventMessage.SourceAddress;
                newEvent.UtcTimestamp = eventMessage.UtcTimestamp;
                // this.Restore and this.Value still read the old event here, because eventMessage
                // is replaced only at the end; every state interface the new event implements is
                // filled in, not just the first.
                IRestoreStateEvent restoreState = newEvent as IRestoreStateEvent;
                if (restoreState != null)
                {
                    restoreState.Restore = this.Restore;
                }
                IFlagsStateEvent flags = newEvent as IFlagsStateEvent;
                if (flags != null)
                {
                    flags.Restore = this.Restore;
                    flags.SetStateValue(0, this.Value);
                }
                IEnumStateEvent state = newEvent as IEnumStateEvent;
                if (state != null)
                {
                    state.SetStateValue(this.Value);
                }
            }
            // Without retainProperties the new event replaces the old one as given, and none of
            // its fields are changed.
            eventMessage = newEvent;
        }

        protected IEventMessage EventMessageBase
        {
            get { return eventMessage; }
        }
        #endregion

        #region Generate Unique Identifier

        /// <summary>
        /// Computes a unique identifier for the message.
        /// A concatenation of key=value pairs
        /// separated by the ';' character.
        /// </summary>
        /// <param name="builder">
        /// The StringBuilder object to use.
        /// </param>
        protected override void GetTopic(StringBuilder builder)
        {
            // Base pairs come first, then source address, event address, object type and object
            // id, each written as key=value followed by ';'. A null address still writes its key
            // with an empty value, as in "eventAddress=;", and an ObjectId of 7 adds
            // "objectID=7;".
            base.GetTopic(builder);

            // Format: Key="value";
            builder.Append(LogicalSourceAddressTag);
            builder.Append('=');
            if (LogicalSourceAddress != null)
            {
                builder.Append(LogicalSourceAddress);
            }
            builder.Append(';');

            builder.Append(EventAddressTag);
            builder.Append('=');
            if (EventAddress != null)
            {
                builder.Append(EventAddress);
            }
            builder.Append(';');

            // Format: Key="type";
            builder.Append(ObjectTypeTag);
            builder.Append('=');
            builder.Append(ObjectType);
            builder.Append(';');

            // Format: Key="id";
            builder.Append(ObjectIdTag);
            builder.Append('=');
            builder.Append(ObjectId);
            builder.Append(';');
        }

        #endregion

        #region Asn1 Tags
        /// <summary>
        /// EventAddressTag, ObjectTypeTag and ObjectIdTag are the keys GetTopic writes;
        /// EventAddressTag also names the EventAddress property in its attribute.
        /// </summary>
        public const string EventAddressTag = "eventAddress";
        public const string CauseTag = "Cause";
        public const string ObjectTypeTag = "objectType";
        public const string ObjectIdTag = "objectID";
        public const string ObjectNameTag = "ObjectName";
        public const string ObjectLocationTag = "ObjectLocation";
        public const string LinkedEventsTag = "LinkedEvents";
        public const string RestoreTag = "restore";
        public const string ReminderTag = "Reminder";
        public const string ProtocolServiceSourceTag = "ProtocolServiceSource";
        public const string EventTypeTag = "eventType"; 
        #endregion

        #region Misc

        /// <summary>
        /// Gets the address of the event for the purpose of message routing in the message bus.
        /// </summary>
        /// <returns>
        /// The event address.
        /// </returns>
        public override LogicalAddress GetPrimaryAddress()
        {
            return this.EventAddress;
        }
        #endregion
    }
}
