using System;
using System.Text;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Commands the service to delete all messages in queues added for subscribers
    /// belonging to an external connection or subscriber.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ManagementClearSubscriptionQueuesCommand :  CommandMessage
    {
        /// <summary>
        /// The field names are what the PropertyPrivateImplementer attributes refer to, so renaming
        /// a field means updating its attribute string too.
        /// </summary>
        private CompoundId externalConnectionId;
        private ExternalConnectionType externalConnectionType ;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagementClearSubscriptionQueuesCommand"/> class.
        /// </summary>
        public ManagementClearSubscriptionQueuesCommand()
            : base(OpenAlveVikType.Management)
        {
        }

        /// <summary>
        /// The object id is always 0; the target connection is carried in ExternalConnectionId
        /// instead. No cause or payload is passed.
        /// </summary>
        public ManagementClearSubscriptionQueuesCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, CompoundId  externalConnectionId, ExternalConnectionType externalConnectionType)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Management, 0, MessageFormat.None, null)
        {
            this.externalConnectionId = externalConnectionId;
            this.externalConnectionType = externalConnectionType;
        }

        /// <summary>
        /// Must equal the backing field's name exactly.
        /// </summary>
        [PropertyPrivateImplementer("externalConnectionId")]
        [DescriptionFormatProperty(false)]
        public CompoundId ExternalConnectionId
        {
            get
            {
                return externalConnectionId;
            }
            set
            {
                this.externalConnectionId = value;
            }
        }

        /// <summary>
        /// Must equal the backing field's name exactly.
        /// </summary>
        [PropertyPrivateImplementer("externalConnectionType")]
        [DescriptionFormatProperty(false)]
        public ExternalConnectionType ExternalConnectionType
        {
            get
            {
                return externalConnectionType;
            }
            set
            {
                this.externalConnectionType = value;
            }
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup] 
        [DescriptionFormatProperty]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// Shares the fixed name used in the description prefix.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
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
                StringBuilder returnStr = new StringBuilder();
                returnStr.Append("Command: " + getCommandType());

                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    returnStr.Append(ObjectType);
                }

                // For commands built with the full constructor the description ends in " 0 ",
                // because ObjectId is fixed at 0.
                returnStr.AppendFormat(" {0} ", ObjectId);
                return returnStr.ToString();
            }
        }

        /// <summary>
        /// Retrieves the Wire topic to send on
        /// </summary>
        /// <param name="builder">Builder to add topics to</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // Topic filters match this exact class name.
            builder.Append("className=ManagementClearSubscriptionQueuesCommand");
            builder.Append(';');
        }

        //The same as the RTN it's replaced for
        private static string getCommandType()
        {
            return "TransactionProvider_ManagementClearSubscriptionQueuesCommand";
        }
    }
}
