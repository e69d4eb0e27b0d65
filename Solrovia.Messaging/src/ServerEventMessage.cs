using System;
using System.Globalization;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Server event message class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ServerEventMessage : GenericEventMessage<ServerEventType>
    {
        /// <summary>
        /// Accessible address tag
        /// </summary>
        public const string AccessibleAddressTag = "AccessibleAddress";

        /// <summary>
        /// Machine name tag
        /// </summary>
        public const string MachineNameTag = "MachineName";

        /// <summary>
        /// Port tag
        /// </summary>
        public const string PortTag = "Port";

        /// <summary>
        /// Service description tag
        /// </summary>
        public const string ServiceDescriptionTag = "ServiceDescription";

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerEventMessage"/> class.
        /// </summary>
        public ServerEventMessage() : base(OpenAlveVikType.Server)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerEventMessage"/> class.
        /// </summary>
        /// <param name="eventAddress">Event address.</param>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="utcTimestamp">UTC timestamp.</param>
        /// <param name="cause">Cause.</param>
        /// <param name="objectName">Object name.</param>
        /// <param name="objectLocation">Object location.</param>
        /// <param name="linkedEvents">Linked events.</param>
        /// <param name="eventType">Event type.</param>
        /// <param name="restore">Restore flag.</param>
        /// <param name="format">Format.</param>
        /// <param name="payload">Payload.</param>
        public ServerEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            CauseType cause,
            string objectName,
            string objectLocation,
            int[] linkedEvents,
            ServerEventType eventType,
            bool restore,
            MessageFormat format,
            byte[] payload) : base(
               eventAddress,
               logicalSourceAddress,
               utcTimestamp,
               0u,
               objectName,
               objectLocation,
               cause,
               OpenAlveVikType.Server,
               linkedEvents,
               eventType,
               restore,
               format,
               payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerEventMessage"/> class.
        /// </summary>
        /// <param name="eventAddress">Event address.</param>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="utcTimestamp">UTC timestamp.</param>
        /// <param name="objectName">Object name.</param>
        /// <param name="objectLocation">Object location.</param>
        /// <param name="cause">Cause.</param>
        /// <param name="linkedEvents">Linked events.</param>
        /// <param name="eventType">Event type.</param>
        /// <param name="restore">Restore flag.</param>
        /// <param name="accessibleAddress">Accessible address.</param>
        /// <param name="machineName">Machine name.</param>
        /// <param name="port">Port.</param>
        /// <param name="serviceDescription">Service description.</param>
        /// <param name="format">Format.</param>
        /// <param name="payload">Payload.</param>
        public ServerEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ServerEventType eventType,
            bool restore,
            string accessibleAddress,
            string machineName,
            int port,
            string serviceDescription,
            MessageFormat format,
            byte[] payload) : this(
                eventAddress,
                logicalSourceAddress,
                utcTimestamp,
                cause,
                objectName,
                objectLocation,
                linkedEvents,
                eventType,
                restore,
                format,
                payload)
        {
            // The address is stored upper-cased with the invariant culture so the same address
            // compares equal whatever the host culture; null or empty leaves the property unset
            // (null).
            if (!string.IsNullOrEmpty(accessibleAddress))
            {
                AccessibleAddress = accessibleAddress.ToUpper(CultureInfo.InvariantCulture);
            }

            // These are copied as given, with no trimming, case change or range check, unlike the
            // accessible address.
            MachineName = machineName;
            Port = port;
            ServiceDescription = serviceDescription;
        }

        /// <summary>
        /// Gets or sets the accessible address.
        /// </summary>
        /// <value>The accessible address.</value>
        [PropertyPrivateImplementer(ServerEventMessage.AccessibleAddressTag)]
        [DescriptionFormatProperty(true)]
        public string AccessibleAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <value>The default description.</value>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Built as "<event type>: <accessible address>", with " - <service description>"
                // added only when that description is non-empty, e.g.
                // "TransactionProvider_ServerEvent_Offline: HOST1 - Gateway".
                StringBuilder description = new StringBuilder();

                description.Append(this.getEventType());
                description.Append(":");
                // A null address still leaves the leading space, so the text then ends in ": ".
                description.AppendFormat(" {0}", this.AccessibleAddress);
                if (!string.IsNullOrEmpty(this.ServiceDescription))
                {
                    description.Append(" - ");
                    description.Append(this.ServiceDescription);
                }

                return description.ToString();
            }
        }

        /// <summary>
        /// Gets the event type as a string.
        /// </summary>
        /// <value>The type of the event.</value>
        [DoNotLog]
        [DescriptionFormatProperty(true)]
        public override string EventTypeString
        {
            get
            {
                // Shares the same mapping as the description so both always show the same text for
                // one event.
                return getEventType();
            }
        }

        /// <summary>
        /// Gets the event type as an enum.
        /// </summary>
        /// <value>The type of the event.</value>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get
            {
                return this.EventType;
            }
        }

        /// <summary>
        /// Gets or sets the name of the machine.
        /// </summary>
        /// <value>The name of the machine.</value>
        [PropertyPrivateImplementer(ServerEventMessage.MachineNameTag)]
        [DescriptionFormatProperty(true)]
        public string MachineName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        [PropertyPrivateImplementer(ServerEventMessage.PortTag)]
        [DescriptionFormatProperty(true)]
        public int Port
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the service description.
        /// </summary>
        /// <value>The service description.</value>
        [PropertyPrivateImplementer(ServerEventMessage.ServiceDescriptionTag)]
        [DescriptionFormatProperty(true)]
        public string ServiceDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">Builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base segments come first and the class name is appended after them, so topic
            // matching depends on this order.
            base.GetTopic(builder);

            // Each segment ends in ';' so that further segments appended by subclasses stay
            // separable.
            builder.Append("className=ServerEventMessage");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the event.
        /// </summary>
        /// <returns>The event type.</returns>
        private string getEventType()
        {
            // Each known type maps to a resource key whose name flips with Restore; for Offline a
            // restore reads as Online and for Primary as Standby, not as a "Reset" key.
            string eventType = string.Empty;

            switch (this.EventType)
            {
                case ServerEventType.Offline:
                    if (Restore)
                    {
                        eventType = "TransactionProvider_ServerEvent_Online";
                    }
                    else
                    {
                        eventType = "TransactionProvider_ServerEvent_Offline";
                    }

                    break;
                case ServerEventType.Restart:
                    if (Restore)
                    {
                        eventType = "TransactionProvider_ServerEvent_RestartReset";
                    }
                    else
                    {
                        eventType = "TransactionProvider_ServerEvent_Restart";
                    }

                    break;
                case ServerEventType.Primary:
                    if (Restore)
                    {
                        eventType = "TransactionProvider_ServerEvent_Standby";
                    }
                    else
                    {
                        eventType = "TransactionProvider_ServerEvent_Primary";
                    }

                    break;
                case ServerEventType.Xoff:
                    if (Restore)
                    {
                        eventType = "TransactionProvider_ServerEvent_XoffReset";
                    }
                    else
                    {
                        eventType = "TransactionProvider_ServerEvent_Xoff";
                    }

                    break;
                case ServerEventType.QueueFull:
                    if (Restore)
                    {
                        eventType = "TransactionProvider_ServerEvent_QueueFullReset";
                    }
                    else
                    {
                        eventType = "TransactionProvider_ServerEvent_QueueFull";
                    }

                    break;
                default:
                    // Types with no key fall back to the enum member name, so the result is never
                    // empty.
                    eventType = this.EventType.ToString();
                    break;
            }

            return eventType;
        }
    }
}
