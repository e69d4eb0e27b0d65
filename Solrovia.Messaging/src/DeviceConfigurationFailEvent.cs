/*
 * Wraps a configuration-fail event as a device event message that carries which configuration
 * identifier failed and the name of the failing property. The IEventMessage constructor reads
 * Identifier and PropertyName from a ConfigurationFailEvent, while the explicit-value constructor
 * passes DeviceEventType.ConfigurationFail to the base and assigns both values through their
 * properties. Each setter mirrors its value into MessageBase when that is a
 * ConfigurationFailEvent. DefaultDescription reuses the base description and appends the
 * identifier.
 */
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using System;
using System.Text;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Device configuration fail event
    /// </summary>
    [FormatMessageDescription]
    [SimulateMessage]
    [Serializable]
    public class DeviceConfigurationFailEvent : DeviceEventMessage
    {
        /// <summary>
        /// Identifier tag
        /// </summary>
        public const string IdentifierTag = "Identifier";

        /// <summary>
        /// Failed property tag
        /// </summary>
        public const string FailedPropertyTag = "FailedProperty";

        /// <summary>
        /// Backing fields for Identifier and FailedProperty; either may be null, and the
        /// description only checks Identifier for that.
        /// </summary>
        private string identifier;
        private string failedProperty;

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceConfigurationFailEvent()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventMessage">Event message</param>
        public DeviceConfigurationFailEvent(Solrovia.Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
            // For any other message type both strings stay null.
            if (eventMessage is Solrovia.Events.EventsCommon.ConfigurationFailEvent configurationFailEvent)
            {
                this.identifier = configurationFailEvent.Identifier;
                // The wrapped event names this value PropertyName; locally it is stored as
                // failedProperty.
                this.failedProperty = configurationFailEvent.PropertyName;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAddress">Event logical address</param>
        /// <param name="logicalSourceAddress">Logical source address</param>
        /// <param name="utcTimestamp">Timestamp</param>
        /// <param name="objectId">Object identifier</param>
        /// <param name="objectName">Object name</param>
        /// <param name="objectLocation">Object location</param>
        /// <param name="cause">Event cause</param>
        /// <param name="linkedEvents">Linked events</param>
        /// <param name="identifier">Configuration identifier</param>
        /// <param name="failedProperty">Failed property</param>
        /// <param name="restore">Restore event</param>
        /// <param name="format">Message format</param>
        /// <param name="payload">Payload data</param>
        public DeviceConfigurationFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, string identifier, string failedProperty, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DeviceEventType.ConfigurationFail, restore, format, payload)
        {
            // Set through the properties so that a ConfigurationFailEvent in MessageBase also
            // receives both values.
            this.Identifier = identifier;
            this.FailedProperty = failedProperty;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Wrapped type
        /// </summary>
        [DoNotLog]
        public override Type WrappedType
        {
            // Same type the constructor and both setters test MessageBase against.
            get { return typeof(Solrovia.Events.EventsCommon.ConfigurationFailEvent); }
        }

        #endregion

        #region Public Properites

        /// <summary>
        /// Configuration identifier that failed at the controller
        /// </summary>
        [DescriptionFormatProperty(false)]
        [PropertyPrivateImplementer("Identifier")]
        public string Identifier
        {
            get { return identifier; }
            set
            {
                identifier = value;
                // When MessageBase is null or another type the pattern test fails and only the
                // field is set.
                if (this.MessageBase is Solrovia.Events.EventsCommon.ConfigurationFailEvent configurationFailEvent)
                {
                    configurationFailEvent.Identifier = value;
                }
            }
        }

        /// <summary>
        /// The property that failed at the controller
        /// </summary>
        [DescriptionFormatProperty(false)]
        [PropertyPrivateImplementer("FailedProperty")]
        public string FailedProperty
        {
            get { return failedProperty; }
            set
            {
                failedProperty = value;
                if (this.MessageBase is Solrovia.Events.EventsCommon.ConfigurationFailEvent configurationFailEvent)
                {
                    // FailedProperty maps to PropertyName on the wrapped event, not to a member of
                    // the same name.
                    configurationFailEvent.PropertyName = value;
                }
            }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder messageBuilder = new StringBuilder();

                // Starts from the base class's description instead of building the text here, so
                // the layout of the object and type fields is whatever DeviceEventMessage
                // produces.
                messageBuilder.Append(base.DefaultDescription);

                // The identifier is appended after a semicolon only when non-null and non-empty;
                // FailedProperty never appears. With Identifier cfg1 the text is the base
                // description followed by ;cfg1.
                if (!String.IsNullOrEmpty(this.Identifier))
                {
                    messageBuilder.Append(';');
                    messageBuilder.Append(this.Identifier);
                }

                return messageBuilder.ToString();
            }
        }

        #endregion
    }
}
