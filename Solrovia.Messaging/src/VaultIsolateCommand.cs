namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Command to Isolate or deisolate alarm.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    [ResultingEventAttribute("VaultEventType.Isolated")]
    public class VaultIsolateCommand : IsolateAlarmCommand<VaultEventType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VaultIsolateCommand"/> class.
        /// </summary>
        public VaultIsolateCommand() 
            : base(OpenAlveVikType.Vault)
        {
        }

        /// /// <summary>
        /// Initializes a new instance of the <see cref="VaultIsolateCommand"/> class.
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
        /// <param name="alarmType">
        /// The alarm Type.
        /// </param>
        public VaultIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, VaultEventType alarmType)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectId,
                false,
                alarmType,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VaultIsolateCommand"/> class.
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
        /// <param name="alarmType">
        /// The alarm Type.
        /// </param>
        /// <param name="restore">
        /// The restore.
        /// </param>
        public VaultIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, VaultEventType alarmType, bool restore)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectId,
                restore,
                alarmType,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VaultIsolateCommand"/> class.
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
        /// <param name="alarmType">
        /// The alarm Type.
        /// </param>
        /// <param name="cause">
        /// The cause.
        /// </param>
        /// <param name="format">
        /// Format of the message.
        /// </param>
        /// <param name="payload">
        /// Payload portion of a message.
        /// </param>
        public VaultIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore, VaultEventType alarmType, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Vault, objectId, restore, alarmType, cause, format, payload)
        {
        }

        /// <summary>
        /// Gets the Command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get
            {
                // Both directions report Isolate; Restore alone tells isolate from deisolate.
                return OpenSolroviaCommandType.Isolate;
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
                // The prefix changes with Restore, giving the vault isolate or deisolate key.
                var messageDescription = new StringBuilder();
                messageDescription.Append("Command: ");
                messageDescription.Append(getCommandType());

                // Enum ToString is never empty, so the object type is always written.
                if (this.ObjectType.ToString().Length > 0)
                {
                    messageDescription.Append(" - ");
                    messageDescription.Append(this.ObjectType.ToString());
                }

                // The id is padded with spaces on both sides.
                messageDescription.AppendFormat(" {0} ", this.ObjectId);
                return messageDescription.ToString();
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
                // Shares getCommandType with the description so the two never disagree.
                return getCommandType();
            }
        }

        private string getCommandType()
        {
                // Restore false yields the isolate key and true the deisolate key.
                return this.Restore == false ? "TransactionProvider_VaultIsolateCommand" : "TransactionProvider_VaultDeisolateCommand";
        }

        /// <summary>
        /// Builds the Topic The string representing the payload of the status.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic is written first, and the class name is appended last.
            base.GetTopic(builder);

            builder.Append("className=VaultIsolateCommand");
            builder.Append(';');
        }
    }
}
