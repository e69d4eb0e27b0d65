namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Commands.CommandsCommon;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization.Formatters.Asn1;

    /// <summary>
    /// RequestReaderCommand command.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ReaderUnlockCommand : ReaderCommand
    {
        /// <summary>
        /// Constant for use in constructing the Topic.
        /// </summary>
        public const string HasDurationTag = "HasDuration";

        /// <summary>
        /// Constant for use in constructing the Topic.
        /// </summary>
        public const string DurationTag = "Duration";

        /// <summary>
        /// Constant for use in constructing the Topic.
        /// </summary>
        public const string UnlockTimeTag = "UnlockTime";

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderUnlockCommand"/> class.
        /// </summary>
        public ReaderUnlockCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderUnlockCommand"/> class.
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
        /// Specifies whether the state is to be restored.
        /// </param>
        /// <param name="unlockTime">
        /// Time in minutes to unlock.
        /// </param>
        public ReaderUnlockCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            bool restore, 
            TimeSpan? unlockTime)
            : this(
                logicalSourceAddress, 
                logicalTargetAddress, 
                timeToLive, 
                objectId, 
                restore, 
                unlockTime,
                MessageFormat.None, 
                null)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderUnlockCommand"/> class.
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
        /// Specifies whether the state is to be restored.
        /// </param>
        public ReaderUnlockCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            bool restore)
            : this(
                logicalSourceAddress, 
                logicalTargetAddress, 
                timeToLive, 
                objectId, 
                restore, 
                null,
                MessageFormat.None, 
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderUnlockCommand"/> class.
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
        /// Specifies whether the state is to be restored.
        /// </param>
        /// <param name="unlockTime">
        /// Time to unlock as a TimeSpan.
        /// </param>
        /// <param name="format">
        /// Format of the message.
        /// </param>
        /// <param name="payload">
        /// Payload portion of a message.
        /// </param>
        public ReaderUnlockCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            bool restore,
            TimeSpan? unlockTime,
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress, 
                logicalTargetAddress, 
                timeToLive, 
                objectId, 
                restore, 
                CauseType.RemoteCommand,
                format,
                payload)
        {
            // HasDuration is set before Duration so that a missing unlock time leaves the wrapped
            // duration untouched.
            this.HasDuration = unlockTime.HasValue;
            // With no unlock time, Duration keeps whatever the wrapped command already holds and
            // is ignored because HasDuration is false.
            if (unlockTime.HasValue)
            {
                this.Duration = unlockTime.Value;
            }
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
                // Restore chooses the wrapped type: true wraps BlockCommand (lock), false wraps
                // UnlockCommand.
                return this.Restore ? typeof(BlockCommand) : typeof(UnlockCommand);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a Time in Minutes is set.
        /// </summary>
        [PropertyPrivateImplementer(HasDurationTag)]
        [DescriptionFormatProperty(false)]
        public bool HasDuration { get; set; }

        /// <summary>
        /// Gets or sets Duration to unlock the Door.
        /// </summary>
        [PropertyPrivateImplementer(DurationTag)]
        [DescriptionFormatProperty(false)]
        public TimeSpan Duration
        {
            get
            {
                // Duration is stored on the wrapped command, so the wrapped type must implement
                // ICommandContainsDuration or this cast throws InvalidCastException.
                return ((Solrovia.Commands.CommandsCommon.ICommandContainsDuration)this.CommandMessageBase).Duration;
            }

            // Writing Duration passes straight to the wrapped command; this class keeps no copy of
            // its own.
            set
            {
                ((Solrovia.Commands.CommandsCommon.ICommandContainsDuration)this.CommandMessageBase).Duration = value;
            }
        }

        /// <summary>
        /// Gets or sets Time to unlock as a TimeSpan.
        /// </summary>
        [PropertyPrivateImplementer(UnlockTimeTag)]
        [DescriptionFormatProperty(false)]
        public TimeSpan? UnlockTime
        {
            get
            {
                // Null whenever HasDuration is false, even if the wrapped command holds a non-zero
                // duration.
                return this.HasDuration ? this.Duration : (TimeSpan?)null;
            }

            set
            {
                // Setting null clears HasDuration and writes TimeSpan.Zero to the wrapped command.
                this.HasDuration = value.HasValue;
                this.Duration = value.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets or sets Time in Minutes to unlock. NULL if not applicable.
        /// </summary>
        [DoNotLog]
        [Asn1Ignore]
        public int? UnlockTimeInMinutes
        {
            get
            {
                // TotalMinutes is a double and the cast truncates; 90 seconds reads back as 1
                // minute.
                return this.HasDuration ? (int?)this.Duration.TotalMinutes : null;
            }

            set
            {
                this.HasDuration = value.HasValue;
                // Null clears HasDuration and stores zero minutes; 5 stores a TimeSpan of
                // 00:05:00.
                this.Duration = new TimeSpan(0, value.GetValueOrDefault(), 0);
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
                // The text differs by Restore, so lock and unlock report different type strings.
                return this.getCommandType();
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
                // Description follows the same shape as the other reader commands, with the lock
                // or unlock key as prefix.
                var messageDescription = new StringBuilder();
                messageDescription.Append("Command: ");
                messageDescription.Append(this.getCommandType());

                // Enum ToString is never empty, so the object type is always added.
                if (this.ObjectType.ToString().Length > 0)
                {
                    messageDescription.Append(" - ");
                    messageDescription.Append(this.ObjectType);
                }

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
            // The topic carries the class name only; lock and unlock share the same topic and
            // differ only by Restore.
            base.GetTopic(builder);

            builder.Append("className=ReaderUnlockCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Restore true maps to the Lock key and false to the Unlock key, matching the wrapped type
        /// choice above.
        /// </summary>
        private string getCommandType()
        {
            return this.Restore ? "TransactionProvider_ReaderUnlockCommand_Lock" : "TransactionProvider_ReaderUnlockCommand_Unlock";
        }
    }
}
