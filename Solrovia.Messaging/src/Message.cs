using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Provides a base for all messages.
    /// </summary>
    [Serializable]
    public abstract class Message : IMessageBase, IMessage
    {
        /// <summary>
        /// Separates topic tag value pairs.
        /// </summary>
        protected const char TopicSeparator = ';';

        /// <summary>
        /// Sepaartes a topic values from its name.
        /// </summary>
        protected const char TopicEquals = '=';

        /// <summary>
        /// Tag representing a null value in the message topic.
        /// </summary>
        protected const string NullTag = "Null";

        /// <summary>
        /// Tag used to refer to the type of the message in the topic.
        /// </summary>
        public const string TypeTag = "messageType";

        /// <summary>
        /// Tag used to refer to the logical source address of the message in the topic.
        /// </summary>
        public const string LogicalSourceAddressTag = "logicalSourceAddress";

        /// <summary>
        /// Tag used to refer to the logical target address of the message in the topic.
        /// </summary>
        public const string LogicalTargetAddressTag = "logicalTargetAddress";

        /// <summary>
        /// Tag used to refer to the utc timestamp of the message in the topic.
        /// </summary>
        public const string TimestampTag = "UtcTimestamp";

        /// <summary>
        /// Tag used to refer to the logged time of the message in the topic.
        /// </summary>
        public const string LoggedTimeTag = "LoggedTime";

        /// <summary>
        /// Tag used to refer to the duplicates allowed property of the message in the topic.
        /// </summary>
        public const string DuplicatesAllowedTag = "DuplicatesAllowed";

        /// <summary>
        /// Tag used to refer to the payload property of the message in the topic.
        /// </summary>
        public const string PayloadTag = "Payload";

        /// <summary>
        /// Tag used to refer to the high priority property of the message in the topic.
        /// </summary>
        public const string HighPriorityTag = "HighPriority";

        /// <summary>
        /// Tag used to refer to the sequence number property of the message in the topic.
        /// </summary>
        public const string SequenceNumberTag = "SequenceNumber";

        /// <summary>
        /// Tag used to refer to the translation sequence number property of the message in the topic.
        /// </summary>
        public const string TranslationSequenceNumberTag = "TranslationSequenceNumber";

        /// <summary>
        /// Tag used to refer to the first time published property of the message in the topic.
        /// </summary>
        public const string FirstTimePublishedTag = "FirstTimePublished";

        /// <summary>
        /// Tag used to refer to the format property of the message in the topic.
        /// </summary>
        public const string FormatTag = "Format";

        /// <summary>
        /// Tag used to refer to the do not log property of the message in the topic.
        /// </summary>
        public const string DoNotLogTag = "DoNotLog";

        /// <summary>
        /// Tag used to refer to the messages queued count at runtime.
        /// </summary>
        public const string QueuedMessageCountTag = "QueuedMessageCount";

        /// <summary>
        /// Tag used to refer to the processing point data extension in the topic.
        /// </summary>
        public const string ProcessingPointDataTag = "ProcessingPointData";

        /// <summary>
        /// Tag used to spefics whether the message is a reflection of another message.
        /// </summary>
        public const string ReflectionTag = "IsReflection";

        /// <summary>
        /// Tag used to indicate a message is critical.
        /// </summary>
        public const string IsCriticalTag = "IsCritical";

        /// <summary>
        /// Backing value for SequenceNumber when the message base is not a command; for command
        /// bases the command id is used instead.
        /// </summary>
        private long sequenceNumber;

        /// <summary>
        /// Shared across all message types and threads; only ever advanced with
        /// Interlocked.Increment so each constructed message gets a distinct number within the
        /// process.
        /// </summary>
        private static long nextSequenceNumber;

        /// <summary>
        /// Separate counter feeding the unique id, so reassigning SequenceNumber later does not
        /// affect uniqueness of UniqueId.
        /// </summary>
        private static long nextId;

        /// <summary>
        /// Parsed form of LogicalSourceAddressString, rebuilt lazily after deserialization because
        /// it is not serialized.
        /// </summary>
        [NonSerialized]
        private LogicalAddress logicalSourceAddressCached;

        /// <summary>
        /// Lazily built topic string; every setter that changes a topic field must call
        /// ClearCachedTopic or routing will use a stale topic.
        /// </summary>
        [NonSerialized]
        private string topicCached;

        /// <summary>
        /// Process-wide origin stamped into every UniqueId; it should be set before messages are
        /// created, since only messages built after the call pick it up.
        /// </summary>
        [NonSerialized]
        private static BaseLogicalAddress currentComponentAddress;

        /// <summary>
        /// Gets the message base.
        /// </summary>
        /// <value>The message base.</value>
        protected abstract IMessageBase MessageBase { get; }

        /// <summary>
        /// Sets the identifier of the current component for inserting into message unique ids.
        /// </summary>
        /// <param name="address">The address.</param>
        public static void SetCurrentComponentAddress(BaseLogicalAddress address)
        {
            // Not synchronized; the value is read by every constructor, so it is meant to be set
            // once at component start.
            currentComponentAddress = address;
        }

        /// <summary>
        /// Gets or sets the logical target address.
        /// </summary>
        /// <value>The logical target address.</value>
        [PropertyPrivateImplementer("logicalTargetAddress")]
        [DescriptionFormatProperty(true)]
        [DoNotLog]
        [Asn1Ignore]
        public abstract LogicalAddress LogicalTargetAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Determines if the given message is an acknowledment from the data logger
        /// and the message should not be recorded.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// 	<c>true</c> if the given message is originated by the logger as an ack/nak, otherwise <c>false</c>.
        /// </returns>
        public static bool IsLoggerResponse(IMessage message)
        {
            // Only positive acknowledgements whose source type is the logging server count; a nak
            // from the logger, or a response with no source address, returns false.
            ResponseMessage responseMessage = message as ResponseMessage;
            if (responseMessage != null &&
                responseMessage.Ack &&
                responseMessage.LogicalSourceAddress != null &&
                responseMessage.LogicalSourceAddress.Type == NodeType.Logging3000Server)
            {
                return true;
            }

            return false;
        }

#pragma warning disable 1591
        /// <summary>
        /// The name Type clashes with GetType, which the analyzer flags; the suppression keeps
        /// existing callers compiling.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Used to many places to remove.")]
        [DoNotLog]
        public abstract MessageType Type
        {
            get;
        }
#pragma warning restore 1591

        /// <summary>
        /// Initializes a new instance of the <see cref="Message"/> class.
        /// </summary>
        protected Message()
            : this(MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Message"/> class.
        /// </summary>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload.</param>
        protected Message(MessageFormat format, byte[] payload)
            : this(null, null, DateTime.UtcNow, format, payload)
        {
        }

        /// <summary>
        /// Guards topicCached so concurrent readers and setters see either a complete topic or
        /// null. Being a field initializer, it runs before any constructor body; binary
        /// deserialization recreates it.
        /// </summary>
        [NonSerialized]
        object topicLock = new object();

        /// <summary>
        /// Recreates the topic lock, which is not serialized.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [OnDeserializing]
        private void RestoreTopicLock(StreamingContext context)
        {
            topicLock = new object();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Message"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="utcTimestamp">The UTC timestamp.</param>
        /// <param name="payload">The payload.</param>
        /// <param name="format">The format.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected Message(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, DateTime utcTimestamp, MessageFormat format, byte[] payload)
        {
            // These setters go through MessageBase, an abstract property that a derived class
            // supplies; derived fields are not yet constructor-assigned here, hence the CA2214
            // suppression.
            Payload = payload;
            Format = format;
            // A command base takes this number as its CommandId through the SequenceNumber setter.
            SequenceNumber = Interlocked.Increment(ref nextSequenceNumber);
            DuplicatesAllowed = true;

            LogicalSourceAddress = logicalSourceAddress;
            LogicalTargetAddress = logicalTargetAddress;

            // Unspecified kinds are relabelled as UTC without conversion, and sub-second precision
            // is dropped. For example, 10:15:30.750 becomes 10:15:30 UTC.
            if (utcTimestamp.Kind == DateTimeKind.Unspecified)
                UtcTimestamp = new DateTime(utcTimestamp.Year, utcTimestamp.Month, utcTimestamp.Day, utcTimestamp.Hour, utcTimestamp.Minute, utcTimestamp.Second, DateTimeKind.Utc);
            else
                UtcTimestamp = utcTimestamp;

            // Uses the current time rather than utcTimestamp, so the id reflects creation, not the
            // supplied message time.
            UniqueId = new MessageUniqueId(currentComponentAddress, DateTime.UtcNow, Interlocked.Increment(ref nextId)).ToString();
        }

        /// <summary>
        /// Gets the underlying message.
        /// </summary>
        /// <returns></returns>
        public IMessageBase GetUnderlyingMessage()
        {
            return MessageBase;
        }

        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        /// <value></value>
        [PropertyPrivateImplementer("SequenceNumber")]
        public long SequenceNumber
        {
            get
            {
                // For command messages the command id is the authoritative sequence number, so a
                // value changed directly on the command is seen here.
                ICommandMessage commandMessage = MessageBase as ICommandMessage;
                if (commandMessage != null)
                    return commandMessage.CommandId;

                return sequenceNumber;
            }
            set
            {
                // Stored locally as well, so the value survives if the base is not a command.
                sequenceNumber = value;

                ICommandMessage commandMessage = MessageBase as ICommandMessage;
                if (commandMessage != null)
                {
                    commandMessage.CommandId = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the tranmission sequence number.
        /// </summary>
        /// <value></value>
        [PropertyPrivateImplementer("TranslationSequenceNumber")]
        public int TranslationSequenceNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The id.
        /// </summary>
        public long Id
        {
            get { return MessageBase.Id; }
            set { MessageBase.Id = value; }
        }

        /// <summary>
        /// Gets or sets the category of node the message is for.
        /// </summary>
        public NodeCategory Category
        {
            get { return MessageBase.Category; }
            set { MessageBase.Category = value; }
        }

        /// <summary>
        /// The handle of the node
        /// </summary>
        public string Address
        {
            get { return MessageBase.Address; }
            set { MessageBase.Address = value; }
        }

        /// <summary>
        /// Gets or sets the source address.
        /// </summary>
        /// <value>The source address.</value>
        public string SourceAddress
        {
            get { return MessageBase.SourceAddress; }
            set { MessageBase.SourceAddress = value; logicalSourceAddressCached = null; ClearCachedTopic(); }
        }

        /// <summary>
        /// Gets or sets the utc timestamp.
        /// </summary>
        /// <value></value>
        [PropertyPrivateImplementer("UtcTimestamp")]
        public DateTime UtcTimestamp
        {
            get { return MessageBase.UtcTimestamp; }
            set { MessageBase.UtcTimestamp = value; }
        }

        /// <summary>
        /// Gets or sets the logical source address.
        /// </summary>
        /// <value>The logical source address.</value>
        [PropertyPrivateImplementer("logicalSourceAddress")]
        [DoNotLog]
        [Asn1Ignore]
        public LogicalAddress LogicalSourceAddress
        {
            get
            {
                // A null string always yields null and leaves any stale cached value untouched.
                if (LogicalSourceAddressString == null)
                    return null;

                // Parsed once and cached; every setter of the source address clears the cache
                // and the topic.
                if (logicalSourceAddressCached == null)
                    logicalSourceAddressCached = LogicalAddress.Parse(LogicalSourceAddressString);

                return logicalSourceAddressCached;
            }

            set
            {
                if (value == null)
                    LogicalSourceAddressString = null;
                else
                    LogicalSourceAddressString = value.ToString();

                // Caches the caller's instance directly instead of re-parsing the string.
                logicalSourceAddressCached = value;
                ClearCachedTopic();
            }
        }

        /// <summary>
        /// Gets or sets the logical source address string.
        /// </summary>
        /// <value>The logical source address string.</value>
        [PropertyPrivateImplementer("LogicalSourceAddressString")]
        [Asn1Ignore]
        public string LogicalSourceAddressString
        {
            // Shares storage with SourceAddress; both names reach the same field on the message
            // base.
            get { return MessageBase.SourceAddress; }
            set { MessageBase.SourceAddress = value; logicalSourceAddressCached = null; ClearCachedTopic(); }
        }

        /// <summary>
        /// Gets or sets the logical target address string.
        /// </summary>
        /// <value>The logical target address string.</value>
        /// <remarks>
        /// This is a temporary implementation to facilitate the use of filters on the logical target
        /// address.
        /// </remarks>
        [PropertyPrivateImplementer("LogicalTargetAddressString")]
        [System.ComponentModel.DefaultValue(null)]
        public virtual string LogicalTargetAddressString
        {
            // The base class has no target storage; ResponseMessage overrides this to persist the
            // value.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets or sets whether duplicates are allowed.
        /// </summary>
        /// <value>Whether duplicates are allowed.</value>
        [PropertyPrivateImplementer("DuplicatesAllowed")]
        [System.ComponentModel.DefaultValue(false)]
        [Asn1Ignore]
        public bool DuplicatesAllowed
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the payload.
        /// </summary>
        /// <value>The payload.</value>
        [PropertyPrivateImplementer("Payload")]
        [System.ComponentModel.DefaultValue(null)]
        public byte[] Payload
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the message is high priority.
        /// </summary>
        /// <value>Whether the message is high priority.</value>
        [PropertyPrivateImplementer("HighPriority")]
        [System.ComponentModel.DefaultValue(false)]
        public bool HighPriority
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the format of the payload.
        /// </summary>
        [PropertyPrivateImplementer("Format")]
        [System.ComponentModel.DefaultValue(MessageFormat.None)]
        public MessageFormat Format
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the queued message count.
        /// </summary>
        /// <value>The queued message count.</value>
        [DoNotLog]
        [PropertyPrivateImplementer("QueuedMessageCount")]
        public int QueuedMessageCount
        {
            get;
            set;
        }

        /// <summary>
        /// A unique identifier that can be used to uniquely identify
        /// a message.
        /// </summary>
        public string UniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the message should be explicity prevented from being
        /// recorded.
        /// </summary>
        /// <value>Whether the message should be explicity prevented from being
        /// recorded.</value>
        [DoNotLog]
        [PropertyPrivateImplementer("DoNotLog")]
        [System.ComponentModel.DefaultValue(false)]
        public bool DoNotLog
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the time the message was saved to log.
        /// </summary>
        /// <value>The time the message was saved to log.</value>
        [DoNotLog]
        public DateTime LoggedTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the primary logical address.
        /// </summary>
        [DoNotLog]
        public virtual LogicalAddress PrimaryLogicalAddress
        {
            get { return GetPrimaryAddress(); }
        }

        /// <summary>
        /// Gets or sets whether this message is a reflection of another message.
        /// </summary>
        /// <value>Whether this message is a reflection of another message.</value>
        [DoNotLog]
        [PropertyPrivateImplementer("IsReflection")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsReflection
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the FirstTimePublished.
        /// </summary>
        [PropertyPrivateImplementer("FirstTimePublished")]
        public DateTime FirstTimePublished
        {
            get;
            set;
        }

        /// <summary>
        /// Gets whether the message is critical.
        /// </summary>
        [PropertyPrivateImplementer("IsCritical")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsCritical
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies if the message was processed by a processing points.
        /// </summary>
        [PropertyPrivateImplementer("ProcessingPointData")]
        [System.ComponentModel.DefaultValue(null)]
        public string ProcessingPointData
        {
            get;
            set;
        }

        /// <summary>
        /// Performs an equility check on the message.
        /// </summary>
        /// <param name="obj">The opject to test.</param>
        /// <returns>Whether the object is an equal messege.</returns>
        public override bool Equals(object obj)
        {
            Message msg = obj as Message;

            if (msg == null)
            {
                return false;
            }

            // A message with no source address equals only another with no source address.
            // Equality matches GetHashCode, which uses SequenceNumber only.
            return SequenceNumber == msg.SequenceNumber && object.Equals(LogicalSourceAddress, msg.LogicalSourceAddress);
        }

        /// <summary>
        /// Takes a snapshot of the current message.
        /// </summary>
        /// <param name="description">The reason for the snapshot.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "description", Justification = "Code enabled with define.")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code enabled with define.")]
        public void MakeSnapshot(string description)
        {
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return SequenceNumber.GetHashCode();
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <value>The topic.</value>
        [DoNotLog]
        public string Topic
        {
            get
            {
                string result;

                // Building happens under the lock, so GetTopic overrides must not take locks that
                // a setter might hold while calling ClearCachedTopic.
                lock (topicLock)
                {
                    result = topicCached;
                    if (result == null)
                    {
                        StringBuilder builder = new StringBuilder();
                        GetTopic(builder);
                        result = builder.ToString();
                        topicCached = result;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Clears the cached topic.
        /// </summary>
        protected void ClearCachedTopic()
        {
            lock (topicLock)
            {
                topicCached = null;
            }
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected virtual void GetTopic(StringBuilder builder)
        {
            // Produces "messageType=<Type>;". Overrides append after this, so each field stays
            // terminated by the separator.
            builder.Append(TypeTag);
            builder.Append(TopicEquals);
            builder.Append(Type);
            builder.Append(TopicSeparator);
        }

        /// <summary>
        /// Gets the primary address.
        /// </summary>
        /// <returns></returns>
        public virtual LogicalAddress GetPrimaryAddress()
        {
            // By default a message has no primary address; subclasses decide.
            return null;
        }
    }
}
