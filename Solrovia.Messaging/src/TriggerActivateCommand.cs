namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Command to Activate a trigger.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    [ResultingEventAttribute("TriggerEventType.Active")]
    public class TriggerActivateCommand : ActivateCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerActivateCommand"/> class.
        /// </summary>
        public TriggerActivateCommand() : base(OpenAlveVikType.Trigger)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerActivateCommand"/> class.
        /// </summary>
        /// <param name="commandMessage">
        /// The command Message.
        /// </param>
        public TriggerActivateCommand(Solrovia.Commands.CommandsCommon.ActivateCommand commandMessage) : base(commandMessage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerActivateCommand"/> class.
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
        /// <param name="activationTime">
        /// The activation Time.
        /// </param>
        public TriggerActivateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, TimeSpan activationTime)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectId,
                false,
                activationTime,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerActivateCommand"/> class.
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
        /// <param name="restore">
        /// The restore.
        /// </param>
        public TriggerActivateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectId,
                restore,
                null,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerActivateCommand"/> class.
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
        /// <param name="restore">
        /// The restore.
        /// </param>
        /// <param name="activationTime">
        /// The activation Time.
        /// </param>
        /// <param name="format">
        /// Format of the message.
        /// </param>
        /// <param name="payload">
        /// Payload portion of a message.
        /// </param>
        /// <param name="cause">
        /// The cause.
        /// </param>
        public TriggerActivateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore, TimeSpan? activationTime, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Trigger, objectId, restore, activationTime, cause, format, payload)
        {
        }

        /// <summary>
        /// Builds the Topic The string representing the payload of the status.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        [SuppressMessage(
            "Microsoft.Globalization",
            "CA1305:SpecifyIFormatProvider",
            MessageId = "System.Enum.ToString",
            Justification = "This is properly invariant")]
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic is written first, and this class adds only its own name at the end.
            base.GetTopic(builder);

            // The literal identifies trigger activation in the topic and must be edited by hand if
            // the class is renamed.
            builder.Append("className=TriggerActivateCommand");
            builder.Append(';');
        }
    }
}
