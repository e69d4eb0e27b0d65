namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Use this command to isolate the tamper input in a risk. Can be restored.
    /// </summary>
    /// <seealso cref="DoorControllerCommand" />
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ResultingEvent("DoorControllerEventType.Isolate")]
    public class DoorControllerIsolateTamperCommand : DoorControllerCommand
    {
        /// <summary>Initializes a new instance of the <see cref="DoorControllerIsolateTamperCommand"/> class.</summary>
        public DoorControllerIsolateTamperCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerIsolateTamperCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">
        /// Set to <c>true</c> if you would like the <see cref="DoorControllerIsolateTamperCommand"/> to restore. 
        /// This is the same as de-isolating.
        /// </param>
        public DoorControllerIsolateTamperCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            bool restore)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerIsolateTamperCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">Set to <c>true</c> to de-isolate.</param>
        /// <param name="payload">The message payload.</param>
        public DoorControllerIsolateTamperCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            bool restore,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, MessageFormat.None, payload)
        {
        }

        /// <summary>The get topic.</summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className=");
            builder.Append("DoorControllerIsolateTamperCommand");
            builder.Append(';');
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
                return OpenSolroviaCommandType.Others;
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
        /// Gets default description of the command.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var descriptionText = new StringBuilder();

                descriptionText.Append("Command: ");
                descriptionText.Append(getCommandType());
                if (ObjectType.ToString().Length > 0)
                {
                    descriptionText.Append(" - ");
                    descriptionText.Append(ObjectType.ToString());
                }
                // For example "Command: TransactionProvider_DoorControllerIsolateTamper_Deisolate
                // - DoorController 7 ".
                descriptionText.AppendFormat(" {0} ", ObjectId);

                return descriptionText.ToString();
            }
        }

        private string getCommandType()
        {
            // A null Restore counts as false, so the command isolates the tamper input.
            return Restore.GetValueOrDefault() == true
                ? "TransactionProvider_DoorControllerIsolateTamper_Deisolate"
                : "TransactionProvider_DoorControllerIsolateTamper_Isolate";
        }
    }
}
