using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Base response message.
    /// </summary>
    [Serializable()]
    public class ResponseMessage : Message, IResponseMessage
    {
        /// <summary>
        /// Tag used to refer to the response to type property of the message in the topic.
        /// </summary>
        public const string ResponseToTypeTag = "responseToType";

        /// <summary>
        /// Tag used to refer to the ack property of the message in the topic.
        /// </summary>
        public const string AckTag = "ack";

        /// <summary>
        /// Tag used to refer to the nak reason property of the message in the topic.
        /// </summary>
        public const string NakReasonTag = "nakReason";

        /// <summary>
        /// Tag used to refer to the response sequence number property of the message in the topic.
        /// </summary>
        public const string ResponseSequenceNumberTag = "responseSequenceNumber";

        /// <summary>
        /// Tag used to refer to the response to broadcast property of the message in the topic.
        /// </summary>
        public const string ResponseToBroadcastTag = "broadcast";

        /// <summary>
        /// Tag used to refer to the protocol service destination of the message in the topic.
        /// </summary>
        public const string ProtocolServiceDestinationTag = "psDest";

        /// <summary>
        /// Tag used to refer to the primary logical address of the message in the topic.
        /// </summary>
        public const string PrimaryAddressTag = "priAddr";

        /// <summary>
        /// Tag used to refer to the failed target logical address of the message in the topic.
        /// </summary>
        public const string FailedTargetAddressTag = "failedTargetAddress";

        /// <summary>
        /// Tag used to refer to the failed routing address of the message in the topic.
        /// </summary>
        public const string FailedRouteTag = "failedRoute";

        /// <summary>
        /// Tag used to refer to the failed command type property of the failed command message in the topic.
        /// </summary>
        public const string FailedCommandTypeStringTag = "failedCommandTypeString";

        /// <summary>
        /// Parsed target address, rebuilt from LogicalTargetAddressString after deserialization.
        /// </summary>
        [NonSerialized]
        private LogicalAddress logicalTargetAddressCached;
        /// <summary>
        /// Null means no reason is given, and the topic shows it as the Null tag; ReasonType.None
        /// is a separate, explicit value.
        /// </summary>
        private ReasonType? nakReason;
        private MessageType responseToType;
        private bool responseToBroadcast;
        private int protocolServiceDestination;
        /// <summary>
        /// Not serialized, and created lazily as an Acknowledgement by MessageBase; IsSuccess reads
        /// it through MessageBase, so it is created on first use.
        /// </summary>
        [NonSerialized]
        private IResponseMessage responseMessage;

        /// <summary>
        /// Initializes the response message.
        /// </summary>
        public ResponseMessage()
        {
        }

        /// <summary>
        /// Initializes the response message.
        /// </summary>
        /// <param name="responseToType">Type of response to.</param>
        public ResponseMessage(MessageType responseToType)
        {
            ResponseToType = responseToType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseMessage"/> class.
        /// </summary>
        /// <param name="responseMessage">The new response message.</param>
        public ResponseMessage(IResponseMessage responseMessage)
        {
            // The wrapped response supplies id, addresses and success; the timestamp is
            // overwritten with now.
            this.responseMessage = responseMessage;
            this.UtcTimestamp = DateTime.UtcNow;
        }

        /// <summary>
        /// Gets the message base.
        /// </summary>
        /// <value>The message base.</value>
        protected sealed override IMessageBase MessageBase
        {
            // Lazy creation lets the base constructor call setters before any field initializers
            // in this class could supply a base.
            get { return responseMessage ?? (responseMessage = new Acknowledgement()); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="responseSequenceNumber">The response sequence number.</param>
        public ResponseMessage(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, long responseSequenceNumber)
            : this(logicalSourceAddress, logicalTargetAddress, responseSequenceNumber, MessageType.Command, ReasonType.None, string.Empty)
        {
            // Repeats the assignment already made by the chained constructor.
            ResponseSequenceNumber = responseSequenceNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Response"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="responseSequenceNumber">The response sequence number.</param>
        /// <param name="responseToType">Command type the message is responding to.</param>
        /// <param name="nakReason">The nak reason.</param>
        /// <param name="responseUniqueId">The unique id of the response.</param>
        public ResponseMessage(
            LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, long responseSequenceNumber,
            MessageType responseToType, ReasonType? nakReason, string responseUniqueId)
            : base(logicalSourceAddress, logicalTargetAddress, DateTime.UtcNow, MessageFormat.None, null)
        {
            ResponseToType = responseToType;
            NakReason = nakReason;
            ResponseSequenceNumber = responseSequenceNumber;
            ResponseUniqueId = responseUniqueId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="ack">if set to <c>true</c> [ack].</param>
        /// <param name="responseToBroadcast">if set to <c>true</c> [response to broadcast].</param>
        /// <param name="responseToType">Command type the message is responding to.</param>
        /// <param name="nakReason">The nak reason.</param>
        /// <param name="responseUniqueId">The unique id of the response.</param>
        public ResponseMessage(
            LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, 
            bool ack, bool responseToBroadcast, MessageType responseToType, ReasonType? nakReason, string responseUniqueId)
            : this(
                logicalSourceAddress, logicalTargetAddress, ack, responseToBroadcast,
                responseToType, nakReason, DateTime.UtcNow, MessageFormat.None, null)
        {
            ResponseUniqueId = responseUniqueId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseMessage"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="ack">if set to <c>true</c> [ack].</param>
        /// <param name="nakReason">The nak reason.</param>
        public ResponseMessage(Message message, LogicalAddress logicalSourceAddress)
            : this(message, logicalSourceAddress, true, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseMessage"/> class.
        /// </summary>
        public ResponseMessage(Message message, LogicalAddress logicalSourceAddress, bool ack, ReasonType? nakReason)
            : base(logicalSourceAddress, message.LogicalSourceAddress, DateTime.UtcNow, MessageFormat.None, null)
        {
            // Ack is written through MessageBase, which exists by now because the base constructor
            // already used it.
            Ack = ack;
            NakReason = nakReason;
            ResponseSequenceNumber = message.SequenceNumber;
            ResponseUniqueId = message.UniqueId;
            ResponseToType = message.Type;
            

            // Failure details are copied only when the response is a nak to a command, so an ack
            // never carries a failed route or target.
            if(message is CommandMessage)
            {
                var commandMessage = message as CommandMessage;
                if (commandMessage.Broadcast)
                    ResponseToBroadcast = true;

                if (!ack) // store failure variables.
                {
                    FailedCommandTypeString = commandMessage.CommandTypeString;
                    FailedTargetAddress = commandMessage.LogicalTargetAddress;
                    FailedRoute = commandMessage.Route;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Response"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="ack">if set to <c>true</c> [ack].</param>
        /// <param name="responseToBroadcast">if set to <c>true</c> [response to broadcast].</param>
        /// <param name="responseToType">Command type the message is responding to.</param>
        /// <param name="nakReason">The nak reason.</param>
        /// <param name="time">The time.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public ResponseMessage(
            LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, 
            bool ack, bool responseToBroadcast, MessageType responseToType, ReasonType? nakReason, 
            DateTime time, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, time, format, payload)
        {
            Ack = ack;
            ResponseToBroadcast = responseToBroadcast;
            ResponseToType = responseToType;
            NakReason = nakReason;
        }

        /// <summary>
        /// Gets the is the response a succes? Uses nak reason if nak.
        /// </summary>
        [DoNotLog]
        [Asn1Ignore]
        public bool IsSuccess
        {
            // Reads through MessageBase, so the base is created on first use.
            get { return ((IResponseMessage)MessageBase).IsSuccess; }
            set
            {
                ((IResponseMessage)MessageBase).IsSuccess = value;
                // Ack is part of the topic.
                ClearCachedTopic();
            }
        }

        /// <summary>
        /// Gets the ack.
        /// </summary>
        [PropertyPrivateImplementer("ack")]
        public bool Ack
        {
            get { return IsSuccess; }
            set { IsSuccess = value; }
        }

        /// <summary>
        /// Gets or sets the logical target address.
        /// </summary>
        /// <value>The logical target address.</value>
        [PropertyPrivateImplementer("logicalTargetAddress")]
        [DescriptionFormatProperty(true)]
        [DoNotLog]
        [Asn1Ignore]
        public override LogicalAddress LogicalTargetAddress
        {
            get
            {
                if (LogicalTargetAddressString == null)
                    return null;

                // Same lazy-parse pattern as the source address; writing the string directly
                // resets this cache.
                if (logicalTargetAddressCached == null)
                    logicalTargetAddressCached = LogicalAddress.Parse(LogicalTargetAddressString);

                return logicalTargetAddressCached;
            }

            set
            {
                if (value == null)
                    LogicalTargetAddressString = null;
                else
                    LogicalTargetAddressString = value.ToString();

                logicalTargetAddressCached = value;
                ClearCachedTopic();
            }
        }

        /// <summary>
        /// Gets or sets the logical target address.
        /// </summary>
        /// <value>The logical target address.</value>
        [PropertyPrivateImplementer("LogicalTargetAddressString")]
        [Asn1Ignore]
        public override string LogicalTargetAddressString
        {
            // Stored in the base's Address field, so the response target survives round trips
            // through the message base.
            get { return Address; }
            set { Address = value; logicalTargetAddressCached = null; ClearCachedTopic(); }
        }

        /// <summary>
        /// Gets the nak reason.
        /// </summary>
        [PropertyPrivateImplementer("nakReason")]
        public ReasonType? NakReason
        {
            get { return nakReason; }
            set
            {
                nakReason = value;
                ClearCachedTopic();
            }
        }

        /// <summary>
        /// Gets the type the response is a response to.
        /// </summary>
        [PropertyPrivateImplementer("responseToType")]
        public MessageType ResponseToType
        {
            get { return responseToType; }
            set { responseToType = value; ClearCachedTopic(); }
        }

        /// <summary>
        /// Gets whether the response is to a broadcast.
        /// </summary>
        [PropertyPrivateImplementer("broadcast")]
        public bool ResponseToBroadcast
        {
            get { return responseToBroadcast; }
            set { responseToBroadcast = value; ClearCachedTopic(); }
        }

        /// <summary>
        /// Gets the response to sequence number.
        /// </summary>
        [PropertyPrivateImplementer("responseSequenceNumber")]
        public long ResponseSequenceNumber
        {
            // Not part of the topic, so changing it needs no cache reset.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the unique id of the response.
        /// </summary>
        public string ResponseUniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// Failed route address if the route is why it failed.
        /// </summary>
        [PropertyPrivateImplementer("failedRoute")]
        public RoutingAddress FailedRoute
        {
            get;
            set;
        }

        /// <summary>
        /// Address that was being sent to when it failed.
        /// </summary>
        [PropertyPrivateImplementer("failedTargetAddress")]
        [DoNotLog]
        public LogicalAddress FailedTargetAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the failed target address string.
        /// </summary>
        [Asn1Ignore]
        public string FailedTargetAddressString
        {
            get
            {
                // Null when no failure target was recorded.
                if (FailedTargetAddress == null)
                    return null;
                else
                    return FailedTargetAddress.ToString();
            }
            set
            {
                // Null clears the failure target.
                FailedTargetAddress = value == null ? null : new LogicalAddress(value);
            }
        }

        /// <summary>
        /// Type of command the data messages attempted to send.
        /// </summary>
        [PropertyPrivateImplementer("failedCommandTypeString")]
        public string FailedCommandTypeString
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the protocol service destination.
        /// </summary>
        /// <value>The protocol service destination.</value>
        [DoNotLog]
        public int ProtocolServiceDestination
        {
            get { return protocolServiceDestination; }
            set { protocolServiceDestination = value; ClearCachedTopic(); }
        }

        /// <summary>
        /// Gets the type wrapped by this response.
        /// </summary>
        [DoNotLog]
        public virtual Type WrappedType
        {
            get { return typeof(Acknowledgement); }
        }

        /// <summary>
        /// Gets a coded string representing the type of response.
        /// </summary>
        [DoNotLog]
        public virtual string ResponseTypeString
        {
            get
            {
                // Any ack reports okay regardless of NakReason.
                if (Ack)
                    return "TransactionProvider_ResponseOkay";

                switch (NakReason)
                {
                    // None and null fall through to the Invalid string at the end, as do unlisted
                    // reasons.
                    case ReasonType.None:
                        break;
                    case ReasonType.DataLost:
                        return "TransactionProvider_ResponseDataLost";
                    case ReasonType.Inactive:
                        return "TransactionProvider_ResponseInactive";
                    case ReasonType.Invalid:
                        return "TransactionProvider_ResponseInvalid";
                    case ReasonType.NotSupported:
                        return "TransactionProvider_ResponseNotSupported";
                    case ReasonType.CommandRejected:
                        return "TransactionProvider_ResponseCommandRejected";
                    case ReasonType.DeviceBusy:
                        return "TransactionProvider_ResponseDeviceBusy";
                    case ReasonType.MessageTooBig:
                        return "TransactionProvider_ResponseMessageTooBig";
                    case ReasonType.DataLostMessageTooBig:
                        return "TransactionProvider_ResponseDataLostMessageTooBig";
                    case ReasonType.CpuInBackupMode:
                        return "TransactionProvider_ResponseCpuInBackupMode";
                    case ReasonType.NoDataAvailable:
                        return "TransactionProvider_ResponseNoDataAvailable";
                    case ReasonType.ConfigurationConflict:
                        return "TransactionProvider_ResponseConfigurationConflict";
                    case ReasonType.LicensedFeatureNotEnabled:
                        return "TransactionProvider_ResponseLicensedFeatureNotEnabled";
                    case ReasonType.Timeout:
                        return "TransactionProvider_ResponseTimeout";
                    case ReasonType.CommandFailed:
                        return "TransactionProvider_ResponseCommandFailed";
                }

                return "TransactionProvider_ResponseInvalid";
            }
        }

        /// <summary>
        /// Gets the default description string.
        /// </summary>
        [DoNotLog]
        public virtual string DefaultDescription
        {
            get
            {
                StringBuilder builder = new StringBuilder();

                builder.Append(ResponseTypeString);

                // Object type 0 is treated as no object, so no suffix is added.
                if (this.LogicalSourceAddress != null && this.LogicalSourceAddress.ObjectType != 0)
                {
                    if (this.LogicalSourceAddress.ObjectType.ToString().Length > 0)
                    {
                        builder.Append(" - ");
                        builder.Append(this.LogicalSourceAddress.ObjectType.ToString());
                        builder.AppendFormat(" {0} ", this.LogicalSourceAddress.ObjectId);
                    }
                }

                // Detail is added only when a failed command type was recorded, which happens only
                // for naks to commands.
                if (this.FailedCommandTypeString != null)
                {
                    if (FailedTargetAddress != null)
                    {
                        if (FailedRoute != null)
                        {
                            builder.AppendFormat(" ({0} -> {1} - PS {2})", FailedCommandTypeString, FailedTargetAddress, FailedRoute);
                        }
                        else
                        {
                            builder.AppendFormat(" ({0} -> {1})", FailedCommandTypeString, FailedTargetAddress);
                        }
                    }
                    else
                    {
                        builder.AppendFormat(" ({0})", FailedCommandTypeString);
                    }
                }

                return builder.ToString();
            }
        }

#pragma warning disable 1570,1587
        /// <summary>
        /// Gets the <see cref="T:MessageType"/>.
        /// </summary>
        [DoNotLog]
        public override MessageType Type
        {
            get { return MessageType.Response; }
        }
#pragma warning restore 1570,1587

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The topic carries the address, ack, reason, broadcast, destination and primary
            // address fields in a fixed order, so filters matching on the topic depend on this
            // layout.
            base.GetTopic(builder);

            builder.Append(LogicalTargetAddressTag);
            builder.Append(TopicEquals);
            // A null address leaves an empty value, as in "logicalTargetAddress=;".
            if (this.LogicalTargetAddress != null) builder.Append(this.LogicalTargetAddress);
            builder.Append(TopicSeparator);
            builder.Append(LogicalSourceAddressTag);
            builder.Append(TopicEquals);
            if (this.LogicalSourceAddress != null) builder.Append(this.LogicalSourceAddress);
            builder.Append(TopicSeparator);

            builder.Append(AckTag);
            builder.Append(TopicEquals);
            builder.Append(this.Ack);
            builder.Append(TopicSeparator);
            builder.Append(ResponseToTypeTag);
            builder.Append(TopicEquals);
            builder.Append(this.ResponseToType);
            builder.Append(TopicSeparator);
            builder.Append(NakReasonTag);
            builder.Append(TopicEquals);
            if (NakReason != null)
                builder.Append(this.NakReason);
            else
                builder.Append(NullTag);
            builder.Append(TopicSeparator);
            builder.Append(ResponseToBroadcastTag);
            builder.Append(TopicEquals);
            builder.Append(this.ResponseToBroadcast);
            builder.Append(TopicSeparator);

            builder.Append(ProtocolServiceDestinationTag);
            builder.Append(TopicEquals);
            builder.Append(ProtocolServiceDestination);
            builder.Append(TopicSeparator);
            builder.Append(PrimaryAddressTag);
            builder.Append(TopicEquals);
            // A null primary address appends nothing. Unlike NakReason, it gets no Null tag.
            builder.Append(PrimaryLogicalAddress);
            builder.Append(TopicSeparator);
            builder.Append("className=ResponseMessage");
            builder.Append(TopicSeparator);
        }

        /// <summary>
        /// Gets the primary address.
        /// </summary>
        /// <returns></returns>
        public override LogicalAddress GetPrimaryAddress()
        {
            // Falls back to the source address for acks, and for naks that were not to commands.
            if (FailedTargetAddress != null) // prefer the failed address if it exists - as we want this message to get back to where it started.
                return FailedTargetAddress;

            return LogicalSourceAddress;
        }
    }
}
