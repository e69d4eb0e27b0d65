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
    [ResultingEventAttribute("VaultControllerEventType.Isolated")]
    public class VaultControllerIsolateCommand : IsolateAlarmCommand<VaultControllerEventType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VaultControllerIsolateCommand"/> class.
        /// </summary>
        public VaultControllerIsolateCommand() 
            : base(OpenAlveVikType.VaultController)
        {
        }

        /// /// <summary>
        /// Initializes a new instance of the <see cref="VaultControllerIsolateCommand"/> class.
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
        public VaultControllerIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, VaultControllerEventType alarmType)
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

        /// /// <summary>
        /// Initializes a new instance of the <see cref="VaultControllerIsolateCommand"/> class.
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
        public VaultControllerIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, VaultControllerEventType alarmType, bool restore)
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

        /// /// <summary>
        /// Initializes a new instance of the <see cref="VaultControllerIsolateCommand"/> class.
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
        public VaultControllerIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore, VaultControllerEventType alarmType, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.VaultController, objectId, restore, alarmType, cause, format, payload)
        {
        }

        /// <summary>
        /// Gets the Command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // Isolate and deisolate both report Isolate; the direction is carried only by Restore.
            get
            {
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
                // The prefix depends on Restore, so the same object id gives "Isolate" or
                // "Deisolate" text.
                var messageDescription = new StringBuilder();
                messageDescription.Append("Command: ");
                messageDescription.Append(this.getCommandType());

                // Enum ToString never yields an empty string, so this always appends.
                if (this.ObjectType.ToString().Length > 0)
                {
                    messageDescription.Append(" - ");
                    messageDescription.Append(this.ObjectType.ToString());
                }

                // The trailing space after the id is part of the description text.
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
                // Matches the description prefix because both call getCommandType.
                return getCommandType();
            }
        }

        private string getCommandType()
        {
            // Restore false means isolate and true means deisolate.
            return this.Restore == false ? "TransactionProvider_Isolate" : "TransactionProvider_Deisolate";
        }

        /// <summary>
        /// Builds the Topic The string representing the payload of the status.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic comes first, and this class appends only its name.
            base.GetTopic(builder);

            builder.Append("className=VaultControllerIsolateCommand");
            builder.Append(';');
        }
    }
}
