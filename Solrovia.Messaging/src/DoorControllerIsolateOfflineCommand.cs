namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Use this command to isolate the offline input in a risk. Can be restored.
    /// </summary>
    /// <seealso cref="DoorControllerCommand" />
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ResultingEvent("DoorControllerEventType.Isolate")]
    public class DoorControllerIsolateOfflineCommand : DoorControllerCommand
    {
        /// <summary>Initializes a new instance of the <see cref="DoorControllerIsolateOfflineCommand"/> class.</summary>
        public DoorControllerIsolateOfflineCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerIsolateOfflineCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="deisolate">
        /// Set to <c>true</c> if you would like the <see cref="DoorControllerIsolateOfflineCommand"/> to restore. 
        /// This is the same as de-isolating.
        /// </param>
        public DoorControllerIsolateOfflineCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            bool deisolate)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, deisolate, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerIsolateOfflineCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">Set to <c>true</c> to de-isolate.</param>
        /// <param name="payload">The message payload.</param>
        public DoorControllerIsolateOfflineCommand(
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
            builder.Append("DoorControllerIsolateOfflineCommand");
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
        /// Gets Deisolate.
        /// </summary>
        [PropertyPrivateImplementer("deisolate")]
        [DescriptionFormatProperty(false)]
        public bool? Deisolate
        {
            get
            {
                // This is a read-only view of Restore under the name deisolate, so setting Restore
                // changes it as well.
                return Restore;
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
                // For example "Command: TransactionProvider_DoorControllerIsolateOffline_Isolate -
                // DoorController 7 ".
                descriptionText.AppendFormat(" {0} ", ObjectId);

                return descriptionText.ToString();
            }
        }

        private string getCommandType()
        {
            // A null Restore, as left by the parameterless constructor, is treated as isolate.
            return Restore.GetValueOrDefault() == true 
                ? "TransactionProvider_DoorControllerIsolateOffline_Deisolate" 
                : "TransactionProvider_DoorControllerIsolateOffline_Isolate";
        }
    }
}
