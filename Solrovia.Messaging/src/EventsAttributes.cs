namespace Solrovia.Messaging
{
    using System;

    /// <summary>
    /// Indicates whether an event can affect child objects. 
    /// Events being restored are only affective if cleared on all (parent and child) objects is false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EventAffectChildrenAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventAffectChildrenAttribute"/> class.
        /// </summary>
        public EventAffectChildrenAttribute()
        {
        }
    }

    /// <summary>
    /// Indicates other Event types that will be cleared if this event is restored.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class EventAffectsAttribute : Attribute
    {
        /// <summary>
        /// May hold null, which stands for All; readers must treat null as "every event type".
        /// </summary>
        private readonly object eventType;   

        /// <summary>
        /// All Events are to be affected.
        /// </summary>
        public const object All = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventAffectsAttribute"/> class.
        /// </summary>
        /// <param name="eventType">
        /// Event type.
        /// </param>
        public EventAffectsAttribute(object eventType)
        {
            // Stored as given; null matches the All constant.
            this.eventType = eventType;
        }

        /// <summary>
        /// Gets Event Type to be restored.
        /// </summary>
        public object EventType 
        {
            get
            {
                // A null return means the attribute applies to all event types.
                return this.eventType;
            }
        }
    }

    /// <summary>
    /// Event Level.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EventLevelAttribute : Attribute
    {
        /// <summary>
        /// Event Level.
        /// </summary>
        private readonly Solrovia.Messaging.Enums.EventLevelType eventLevel;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventLevelAttribute"/> class.
        /// </summary>
        /// <param name="eventLevel">
        /// Event Level.
        /// </param>
        public EventLevelAttribute(Solrovia.Messaging.Enums.EventLevelType eventLevel)
        {
            // Stored unchanged, with no check on the value.
            this.eventLevel = eventLevel;
        }

        /// <summary>
        /// Gets Event Level.
        /// </summary>
        public Solrovia.Messaging.Enums.EventLevelType EventLevel
        {
            get
            {
                return this.eventLevel;
            }
        }
    }

    /// <summary>
    /// Status of the event.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EventStatusAttribute : Attribute
    {
        /// <summary>
        /// Status of the event.
        /// </summary>
        private readonly Solrovia.Messaging.Enums.EventStatusType eventStatus;

        /// <summary>
        /// Name of the Grouped State this event name refers to.
        /// </summary>
        private readonly string groupedStateName;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventStatusAttribute"/> class.
        /// </summary>
        public EventStatusAttribute() 
        {
            // Without an argument the status defaults to Restore and the grouped state name stays
            // null.
            this.eventStatus = Solrovia.Messaging.Enums.EventStatusType.Restore;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventStatusAttribute"/> class.
        /// </summary>
        /// <param name="eventStatus">
        /// The event Status.
        /// </param>
        public EventStatusAttribute(Solrovia.Messaging.Enums.EventStatusType eventStatus) 
        {
            // The grouped state name stays null with this overload, even if GroupedStateName is
            // the status given.
            this.eventStatus = eventStatus;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventStatusAttribute"/> class.
        /// The status is Grouped State and this gives its name.
        /// </summary>
        /// <param name="groupedStateName">
        /// The event Status.
        /// </param>
        public EventStatusAttribute(string groupedStateName) 
        {
            // A name always implies GroupedState, so these two fields stay consistent on this
            // path.
            this.eventStatus = Solrovia.Messaging.Enums.EventStatusType.GroupedState;
            // A null name passed here still sets GroupedState, so a null name does not prove a
            // non-grouped status.
            this.groupedStateName = groupedStateName;    
        }

        /// <summary>
        /// Gets Event Status.
        /// </summary>
        public Solrovia.Messaging.Enums.EventStatusType EventStatus
        {
            get
            {
                return this.eventStatus;
            }
        }

        /// <summary>
        /// Gets Grouped State Name.
        /// If not null then the status is Grouped State and this gives its name.
        /// </summary>
        public string GroupedStateName
        {
            get
            {
                // Null for the parameterless and enum constructors.
                return this.groupedStateName;
            }
        }
    }

    /// <summary>
    /// EventObjectType determines the format to describe the Event.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    public sealed class EventObjectTypeAttribute : Attribute
    {
        /// <summary>
        /// ObjectType.
        /// </summary>
        private readonly OpenAlveVikType objectType;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventObjectTypeAttribute"/> class.
        /// </summary>
        public EventObjectTypeAttribute()
        {
            // Without an argument the object type is Undefined.
            this.objectType = OpenAlveVikType.Undefined;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventObjectTypeAttribute"/> class.
        /// </summary>
        /// <param name="objectType">
        /// Event Level.
        /// </param>
        public EventObjectTypeAttribute(OpenAlveVikType objectType)
        {
            // Stored unchanged.
            this.objectType = objectType;
        }

        /// <summary>
        /// Gets Object Type.
        /// </summary>
        public OpenAlveVikType ObjectType
        {
            get
            {
                return this.objectType;
            }
        }
    }
}
