namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// The CommandMessage.
    /// Instances of wrappedType will use this for translation to the relevant specific command type.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class UntranslatedCommandMessage : CommandMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UntranslatedCommandMessage"/> class.
        /// </summary>
        public UntranslatedCommandMessage() : base(OpenAlveVikType.Undefined)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UntranslatedCommandMessage"/> class.
        /// </summary>
        /// <param name="commandMessage">
        /// The command Message.
        /// </param>
        public UntranslatedCommandMessage(ICommandMessage commandMessage) : base(commandMessage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UntranslatedCommandMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        /// The logical Source Address.
        /// </param>
        /// <param name="logicalTargetAddress">
        /// The logical Target Address.
        /// </param>
        /// <param name="timeToLive">
        /// The time to Live.
        /// </param>
        /// <param name="broadcast">
        /// The broadcast.
        /// </param>
        /// <param name="noAcknowledgeRequired">
        /// The no Acknowledge Required.
        /// </param>
        /// <param name="format">
        /// Format of the message.
        /// </param>
        /// <param name="payload">
        /// Payload portion of a message.
        /// </param>
        public UntranslatedCommandMessage(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, bool broadcast, bool noAcknowledgeRequired, MessageFormat format, byte[] payload)
            : base(
                logicalSourceAddress, 
                logicalTargetAddress, 
                DateTime.UtcNow, 
                timeToLive, 
                OpenAlveVikType.Undefined, 
                0, CauseType.RemoteCommand, 
                broadcast, 
                noAcknowledgeRequired, 
                format,
                payload)
        {
        }

        /// <summary>
        /// Gets the Command type. 
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // Untranslated commands always report Others, since their real type is not known here.
            get
            {
                // Lookups keyed on CommandType see every untranslated command as the same kind.
                return OpenSolroviaCommandType.Others;
            }
        }

        /// <summary>
        /// Gets the Command type display string.
        /// TypeString maybe used in conjunction with <see cref="CommandMessageCollection.GetResponses"/>.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString
        {
            get
            {
                // Returns one fixed key for all untranslated commands, whatever they wrap.
                return getCommandType();
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Unlike the other commands, the description leaves out object type and id, which
                // are Undefined and 0 for this class.
                var messageDescription = new StringBuilder();
                messageDescription.Append("Command: ");
                messageDescription.Append(getCommandType());

                return messageDescription.ToString();
            }
        }

        /// <summary>
        /// Builds the Topic The string representing the payload of the status.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic fields come first, then this class's name.
            base.GetTopic(builder);

            builder.Append("className=UntranslatedCommandMessage");
            builder.Append(';');
        }

        private static string getCommandType()
        {
            // Single fixed key shared by the type string and description.
            return "TransactionProvider_UntranslatedCommandMessage";
        }
    }
}
