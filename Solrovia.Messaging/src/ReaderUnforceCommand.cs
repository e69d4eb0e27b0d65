namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Initializes a new instance of the <see cref="ReaderUnforceCommand"/> class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ReaderUnforceCommand : ReaderCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderUnforceCommand"/> class.
        /// </summary>
        public ReaderUnforceCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderUnforceCommand"/> class.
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
        /// <param name="objectId">
        /// The object Id.
        /// </param>
        public ReaderUnforceCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderUnforceCommand"/> class.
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
        /// <param name="objectId">
        /// The object Id.
        /// </param>
        /// <param name="format">
        /// Format of the message.
        /// </param>
        /// <param name="payload">
        /// Payload portion of a message.
        /// </param>
        public ReaderUnforceCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress, 
                logicalTargetAddress, 
                timeToLive, 
                objectId, 
                false, 
                CauseType.RemoteCommand,
                format,
                payload)
        {
        }

        /// <summary>
        /// Gets the type of the wrapped.
        /// </summary>
        /// <value>
        /// The type of the wrapped.
        /// </value>
        [DoNotLog]
        public override sealed Type WrappedType
        {
            get
            {
                // Unforce always wraps the common UnforceCommand, whatever the restore flag passed
                // to the base.
                return typeof(Solrovia.Commands.CommandsCommon.UnforceCommand);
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
                // The type string does not depend on any instance state, so every unforce command
                // reports the same value.
                return getCommandType();
            }
        }

        /// <summary>
        /// Gets the description of the status.
        /// </summary>
        /// <returns>
        /// The description of the alarm.
        /// </returns>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // The description has the form "Command: <type> - <ObjectType> <ObjectId> ".
                var messageDescription = new StringBuilder();
                messageDescription.Append("Command: ");
                messageDescription.Append(getCommandType());

                // Enum ToString never yields an empty string, so this branch effectively always
                // runs.
                if (this.ObjectType.ToString().Length > 0)
                {
                    messageDescription.Append(" - ");
                    messageDescription.Append(this.ObjectType);
                }

                // The trailing space is part of the text; callers comparing descriptions must
                // allow for it.
                messageDescription.AppendFormat(" {0} ", this.ObjectId);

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
            // The base writes its topic fields first; the class name follows so the topic ends
            // with this class's tag.
            base.GetTopic(builder);

            // This literal must match what subscribers filter on; it does not follow a rename of
            // the class.
            builder.Append("className=ReaderUnforceCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the command type.
        /// </summary>
        /// <returns> The command type. </returns>
        private static string getCommandType()
        {
            // Single fixed key shared by CommandTypeString and DefaultDescription.
            return "TransactionProvider_ReaderUnforceCommand";
        }
    }
}
