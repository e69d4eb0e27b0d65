#define CODE_ANALYSIS

using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Attributes;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Base class containing common properties and methods.
    /// </summary>
    [Serializable]
    public abstract class CommandMessage : Message, ICommandMessage
    {
        #region Logical Addressing

        [PropertyPrivateImplementer("LogicalSourceAddressString")]
        public long CommandId
        {
            get
            {
                // Returns -1 when the wrapped message is not a command, and in that case the
                // setter does nothing.
                ICommandMessage command = this.MessageBase as ICommandMessage;
                return command != null ? command.CommandId : -1;
            }
            set
            {
                ICommandMessage command = this.MessageBase as ICommandMessage;
                if (command != null)
                    command.CommandId = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The time that the command shall be allowed to remain alive.
        /// </summary>
        [PropertyPrivateImplementer("timeToLive")]
        [DescriptionFormatProperty(false)]
        public TimeSpan TimeToLive { get; set; }

        /// <summary>
        /// true if the command has expired
        /// </summary>
        [DoNotLog]
        public bool Expired
        {
            get
            {
                // Infinite time to live?
                if (TimeToLive == TimeSpan.MaxValue || TimeToLive.Ticks < 0)
                    return false;
                // Has expired if UtcTimestamp + TimeToLive < UtcNow.
                return UtcTimestamp + TimeToLive < DateTime.UtcNow;

            }
        }

        /// <summary>
        /// true if the command is to be blocked.
        /// </summary>
        /// <remarks>
        /// Will always return true by default.
        /// </remarks>
        [DoNotLog]
        public virtual bool IsBlockable
        {
            get { return true; }
        }

        /// <summary>
        /// The object type of the object the command is intended for.
        /// </summary>
        [PropertyPrivateImplementer("objectType")]
        [DescriptionFormatProperty(false)]
        public OpenAlveVikType ObjectType
        {
            get
            {
                // Routing values are held in the wrapped message rather than in fields, so they
                // survive a swap of the base in SetNewCommandMessageBase.
                return NodeCategoryConverter.ConvertCategory(CommandMessageBase.Category);
            }
            set
            {
                CommandMessageBase.Category = NodeCategoryConverter.ConvertCategory(value);
                // Any property that appears in the topic clears the cached topic so the next
                // GetTopic rebuilds it.
                ClearCachedTopic();
            }
        }



        /// <summary>
        /// Id of the object the command is intended for.
        /// </summary>
        [PropertyPrivateImplementer("objectID")]
        [DescriptionFormatProperty(false)]
        public int ObjectId
        {
            get
            {
                return (int)CommandMessageBase.Id;
            }
            set
            {
                CommandMessageBase.Id = value;
                ClearCachedTopic();
            }
        }

        /// <summary>
        /// Cause of the error.
        /// </summary>
        [PropertyPrivateImplementer("cause")]
        [DescriptionFormatProperty(false)]
        public CauseType Cause { get; set; }

        /// <summary>
        /// If set to true the command shall be broadcast.
        /// </summary>
        [PropertyPrivateImplementer("broadcast")]
        [DescriptionFormatProperty(false)]
        public bool Broadcast
        {
            get { return broadcast; }
            set
            {
                broadcast = value;
                ClearCachedTopic();
            }
        }

        /// <summary>
        /// If set to true then the command does not requires a response.
        /// </summary>
        [PropertyPrivateImplementer("noAcknowledge")]
        [DescriptionFormatProperty(false)]
        [DoNotLog]
        public bool NoAcknowledgeRequired { get; set; }

        /// <summary>
        /// Logical target address of the intended recipient.
        /// </summary>
        [PropertyPrivateImplementer("logicalTargetAddress")]
        [DescriptionFormatProperty(true)]
        [DoNotLog]
        [Asn1Ignore]
        public sealed override LogicalAddress LogicalTargetAddress
        {
            get
            {
                // The string is the stored form; the parsed address is cached and rebuilt on
                // demand because the cache is not serialised.
                if (this.LogicalTargetAddressString == null)
                    return null;

                if (this.logicalTargetAddressCached == null)
                    this.logicalTargetAddressCached = LogicalAddress.Parse(this.LogicalTargetAddressString);
                return this.logicalTargetAddressCached;
            }
            set
            {
                LogicalTargetAddressString = value == null ? null : value.ToString();
                // Keeps the caller's instance as the cache so no parse is needed straight after
                // assignment.
                this.logicalTargetAddressCached = value;
                ClearCachedTopic();
            }
        }

        [PropertyPrivateImplementer("LogicalTargetAddressString")]
        [Asn1Ignore]
        public override string LogicalTargetAddressString 
        {
            get
            {
                return Address;
            }
            set
            {
                Address = value;
                this.logicalTargetAddressCached = null;
                ClearCachedTopic();
            }
        } 
 

        /// <summary>
        /// Routing address of the intended recipient.
        /// </summary>
        [PropertyPrivateImplementer("route")]
        public RoutingAddress Route
        {
            get { return route; }
            set
            {
                route = value;
                ClearCachedTopic();
            }
        }

        #endregion

        #region Overrideable Logging Properties

        [DoNotLog]
        public virtual string CommandTypeString
        {
            get { return string.Empty; }
        }

        [DoNotLog]
        public virtual string DefaultDescription
        {
            get { return string.Empty; }
        }

        [DoNotLog]
        public override MessageType Type
        {
            get { return MessageType.Command; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// Defaults time to live to 2 minutes.
        /// </summary>
        /// <remarks>
        /// Used for serialization and XML initialisation.
        /// </remarks>
        protected CommandMessage()
            : this(OpenAlveVikType.Hardware)
        {
        }

        /// <summary>
        /// Base constructor with limited fields
        /// </summary>
        /// <param name="objectType">Object Type</param>
        /// <remarks>
        /// Defaults time to live to 2 minutes.
        /// </remarks>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected CommandMessage(OpenAlveVikType objectType)
        {
            // The base must exist before ObjectType is set, since the setter writes into
            // CommandMessageBase.
            TimeToLive = new TimeSpan(0, 2, 0);
            SetNewCommandMessageBase();
            ObjectType = objectType;
        }

        /// <summary>
        /// Standard command
        /// </summary>
        /// <param name="logicalSourceAddress"></param>
        /// <param name="logicalTargetAddress"></param>
        /// <param name="timeToLive"></param>
        /// <param name="objectType"></param>
        /// <param name="objectId"></param>
        /// <param name="format"></param>
        /// <param name="payload"></param>
        /// <remarks>
        /// Defaults cause to <see cref="CauseType.RemoteCommand"/>.
        /// </remarks>
        protected CommandMessage(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress,
                                 TimeSpan timeToLive, OpenAlveVikType objectType, int objectId,
                                 MessageFormat format, byte[] payload)
                : this(logicalSourceAddress,  logicalTargetAddress, DateTime.UtcNow, timeToLive, objectType,
                       objectId, CauseType.RemoteCommand, false, false, format, payload)
        {

        }

        /// <summary>
        /// Constructor with cause
        /// </summary>
        /// <param name="logicalSourceAddress"></param>
        /// <param name="logicalTargetAddress"></param>
        /// <param name="timeToLive"></param>
        /// <param name="objectType"></param>
        /// <param name="objectId"></param>
        /// <param name="cause"></param>
        /// <param name="format"></param>
        /// <param name="payload"></param>
        protected CommandMessage(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress,
                                 TimeSpan timeToLive, OpenAlveVikType objectType, int objectId,
                                 CauseType cause, MessageFormat format, byte[] payload)
                : this(logicalSourceAddress,  logicalTargetAddress, DateTime.UtcNow, timeToLive, objectType,
                       objectId, cause, false, false, format, payload)
        {

        }

        /// <summary>
        /// Fully loaded constructor.
        /// </summary>
        /// <param name="logicalSourceAddress"></param>
        /// <param name="logicalTargetAddress"></param>
        /// <param name="utcTimestamp"></param>
        /// <param name="timeToLive"></param>
        /// <param name="objectType"></param>
        /// <param name="objectId"></param>
        /// <param name="cause"></param>
        /// <param name="broadcast"></param>
        /// <param name="format"></param>
        /// <param name="payload"></param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected CommandMessage(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress,
                                 DateTime utcTimestamp, TimeSpan timeToLive, OpenAlveVikType objectType, int objectId,
                                 CauseType cause, bool broadcast, bool noAcknowledgeRequired, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, utcTimestamp, format, payload)
        {
            // This must run first because ObjectType and ObjectId write into the wrapped command.
            SetNewCommandMessageBase();
            TimeToLive = timeToLive;
            ObjectType = objectType;
            ObjectId = objectId;
            Cause = cause;
            Broadcast = broadcast;
            NoAcknowledgeRequired = noAcknowledgeRequired;
        }

        /// <summary>
        /// Interface Wrapper
        /// </summary>
        /// <param name="commandMessage"></param>
        protected CommandMessage(ICommandMessage commandMessage)
        {
            // Ids of zero or less are treated as unset and replaced with this message's sequence
            // number.
            if (commandMessage.CommandId <= 0)
            {
                commandMessage.CommandId = this.SequenceNumber;
            }
            this.commandMessage = commandMessage;
            this.UtcTimestamp = DateTime.UtcNow;
        }

        #endregion Constructors

        #region Message Base

        [DoNotLog]
        public virtual Type WrappedType
        {
            get
            {
                return typeof(UndefinedCommand);
            }
        }

        protected sealed override IMessageBase MessageBase
        {
            get
            {
                // Creates an UndefinedCommand lazily if no wrapped command exists yet, for example
                // after deserialisation, since the field is not serialised.
                return commandMessage ?? (commandMessage = new UndefinedCommand());
            }
        }

        protected ICommandMessage CommandMessageBase
        {
            get { return commandMessage ?? (commandMessage = new UndefinedCommand()); }
        }

        /// <summary>
        /// Virtual and called from constructors, so overrides run before the derived constructor
        /// body.
        /// </summary>
        protected virtual void SetNewCommandMessageBase()
        {
            if (commandMessage == null)
            {
                commandMessage = Activator.CreateInstance(WrappedType) as ICommandMessage;
            }
            else
            {
                // When the existing base is of another type it is replaced by a WrappedType
                // instance, copying the addressing and identity fields across; if creation does
                // not give an ICommandMessage the old base is kept.
                if (commandMessage.GetType() != WrappedType)
                {
                    ICommandMessage newCommand = Activator.CreateInstance(WrappedType) as ICommandMessage;
                    if (newCommand != null)
                    {
                        newCommand.Address = commandMessage.Address;
                        newCommand.Category = commandMessage.Category;
                        newCommand.Id = commandMessage.Id;
                        newCommand.SourceAddress = commandMessage.SourceAddress;
                        newCommand.UtcTimestamp = commandMessage.UtcTimestamp;
                        newCommand.CommandId = commandMessage.CommandId;
                        commandMessage = newCommand;
                    }
                }
            }
        }

        private bool broadcast;

        private RoutingAddress route;
        [NonSerialized]
        private LogicalAddress logicalTargetAddressCached;
        [NonSerialized]
        private ICommandMessage commandMessage;


        /// <summary>
        /// Type of command.
        /// </summary>
        public abstract OpenSolroviaCommandType CommandType { get; }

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
            // The order of keys determines the topic string, so subscribers matching on it rely on
            // this sequence.
            base.GetTopic(builder);

            // Format: Key="value";
            builder.Append(LogicalTargetAddressTag);
            builder.Append('=');
            // A null address leaves the value empty, giving for example "route=;".
            if (LogicalTargetAddress != null)
            {
                builder.Append(LogicalTargetAddress);
            }
            builder.Append(';');

            // Format: Key="value";
            builder.Append(LogicalSourceAddressTag);
            builder.Append('=');
            if (LogicalSourceAddress != null)
            {
                builder.Append(LogicalSourceAddress);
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

            // Format: Key="true | false";
            builder.Append(BroadcastTag);
            builder.Append('=');
            builder.Append(Broadcast);
            builder.Append(';');

            // Format: Key="cabinetNumber.clusterNumber.addressInRoute";
            builder.Append(RouteTag);
            builder.Append('=');
            if (Route != null)
                builder.Append(Route);
            builder.Append(';');
        }

        #endregion

        #region [Utility Methods]
        public const string TimeToLiveTag = "timeToLive";
        public const string ObjectTypeTag = "objectType";
        public const string ObjectIdTag = "objectID";
        public const string CauseTag = "cause";
        public const string BroadcastTag = "broadcast";
        public const string NoAcknowledgeRequiredTag = "noAcknowledge";
        public const string RouteTag = "route";



        /// <summary>
        /// Deep copy made by an ASN.1 DER round trip, so only serialised members are carried over;
        /// cached addresses are rebuilt later.
        /// </summary>
        public CommandMessage Clone() 
        { 
            MemoryStream memoryStream = new MemoryStream();
            Asn1DerFormatter frm = new Asn1DerFormatter(this.GetType(), true, default(StreamingContext));
            frm.Serialize(memoryStream, this);
            memoryStream.Position = 0;
            object obj = frm.Deserialize(memoryStream);
            memoryStream.Close();
            return (CommandMessage)obj;
        }

        /// <summary>
        /// Gets the command destination cluster logical address
        /// </summary>
        /// <returns></returns>
        public override LogicalAddress GetPrimaryAddress()
        {
            return this.LogicalTargetAddress;
        }

        /// <summary>
        /// Retrieve if this command is to broadcast to all clusters
        /// </summary>
        public bool IsCommandToAllClusters
        {
            get
            {
                // A cabinet-type node address is taken to mean all clusters.
                return (this.LogicalTargetAddress != null && this.LogicalTargetAddress.NodeType == NodeType.Cabinet);
            }
        }
        #endregion
    }
}
