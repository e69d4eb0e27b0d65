namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Commands.CommandsCommon;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// <see cref="PortRestartCommand" /> used to restart a port in a control unit
    /// </summary>
    /// <seealso cref="CommandMessage" />
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class PortRestartCommand : CommandMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PortRestartCommand" /> class.
        /// </summary>
        public PortRestartCommand()
            : base(OpenAlveVikType.Port)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortRestartCommand" /> class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        /// The logical source address.
        /// </param>
        /// <param name="logicalTargetAddress">
        /// The logical target address.
        /// </param>
        /// <param name="objectId">
        /// The target object Id.
        /// </param>
        public PortRestartCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, ushort objectId)
            : this(logicalSourceAddress, logicalTargetAddress, default(TimeSpan), objectId, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortRestartCommand" /> class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        /// The logical source address.
        /// </param>
        /// <param name="logicalTargetAddress">
        /// The logical target address.
        /// </param>
        /// <param name="timeToLive">
        /// The time to live.
        /// </param>
        /// <param name="objectId">
        /// The target object Id.
        /// </param>
        /// <param name="cause">
        /// The cause.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public PortRestartCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            ushort objectId, 
            CauseType cause, 
            MessageFormat format, 
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Port, objectId, cause, format, payload)
        {
        }

        /// <summary>
        /// Gets Type of the wrapped message.
        /// </summary>
        /// <returns>The type of the message.</returns>
        [DoNotLog]
        public override Type WrappedType
        {
            get
            {
                return typeof(RestartCommand);
            }
        }

        /// <summary>
        /// Gets an OpenSolroviaCommandType for the Command.
        /// </summary>
        /// <returns>
        /// The <see cref="OpenSolroviaCommandType"/> type.
        /// </returns>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get
            {
                return OpenSolroviaCommandType.Restart;
            }
        }

        /// <summary>
        /// Gets string version name for the command.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString
        {
            get
            {
                return getCommandType();
            }
        }


        /// <summary>
        ///   Gets the default description of the message. Should return a user-friendly description of the message.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                string extraArguments = string.Empty;

                var descriptionText = new StringBuilder();


                descriptionText.Append("Command: ");
                descriptionText.Append(getCommandType());
                descriptionText.Append(extraArguments);
                if (ObjectType.ToString().Length > 0)
                {
                    descriptionText.Append(" - ");
                    // ObjectType is appended directly here; the other commands append
                    // ObjectType.ToString(), which gives the same text.
                    descriptionText.Append(ObjectType);
                }
                // For example "Command: TransactionProvider_PortRestartCommand - Port 4 ".
                descriptionText.AppendFormat(" {0} ", ObjectId);

                return descriptionText.ToString();
            }
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">
        /// The topic builder.
        /// </param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className=");
            builder.Append("PortRestartCommand");
            builder.Append(';');
        }

        /// <summary>
        /// The name is fixed because a restart has no restore direction.
        /// </summary>
        private static string getCommandType()
        {
            return "TransactionProvider_PortRestartCommand";
        }
    }    
}
