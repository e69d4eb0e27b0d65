namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Command to set the PinOperation of a <see cref="Reader"/>.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    public class ReaderSetPinOperationCommand : ReaderCommand
    {
        /// <summary>
        /// Constant for use in constructing the Topic.
        /// </summary>
        public const string OverrideTypeTag = "OverrideType";

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderSetPinOperationCommand"/> class.
        /// </summary>
        public ReaderSetPinOperationCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderSetPinOperationCommand"/> class.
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
        /// <param name="overrideType">
        /// The Override Type.
        /// </param>
        /// <param name="allowCardOrPinOutsideTimes">
        /// Indicates whether override outside times for card and/or pin.
        /// </param>
        public ReaderSetPinOperationCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            ReaderPinOverrideType overrideType,
            bool allowCardOrPinOutsideTimes) : this(
            logicalSourceAddress, 
            logicalTargetAddress, 
            timeToLive, 
            objectId, 
            overrideType, 
            allowCardOrPinOutsideTimes, 
            MessageFormat.None, 
            null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderSetPinOperationCommand"/> class.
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
        /// <param name="overrideType">
        /// The Override Type.
        /// </param>
        /// <param name="allowCardOrPinOutsideTimes">
        /// Indicates whether override outside times for card and/or pin.
        /// </param>
        /// <param name="format">
        /// Format of the message.
        /// </param>
        /// <param name="payload">
        /// Payload portion of a message.
        /// </param>
        public ReaderSetPinOperationCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            ReaderPinOverrideType overrideType,
            bool allowCardOrPinOutsideTimes,
            MessageFormat format,
            byte[] payload) : base(
                logicalSourceAddress, 
                logicalTargetAddress, 
                timeToLive, 
                objectId, 
                false, 
                CauseType.RemoteCommand,
                format,
                payload)
        {
            // The override type is kept as set here; nothing in this class checks it against the
            // reader's configuration.
            this.OverrideType = overrideType;
            // Both values are plain auto-properties, so they survive the parameterless constructor
            // path only if the deserializer sets them.
            this.AllowCardOrPinOutsideTimes = allowCardOrPinOutsideTimes;
        }

        /// <summary>
        /// Gets or sets the Override Type.
        /// </summary>
        [PropertyPrivateImplementer(OverrideTypeTag)]
        [DescriptionFormatProperty(false)]
        public ReaderPinOverrideType OverrideType { get; set; }

        /// <summary>
        /// Gets or sets whether Override outside times for Card and/or Pin.
        /// </summary>
        [DescriptionFormatProperty(false)]
        public bool AllowCardOrPinOutsideTimes { get; set; }

        /// <summary>
        /// Gets the Command type display string.
        /// TypeString maybe used in conjunction with <see cref="CommandMessageCollection.GetResponses"/>.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString
        {
            // Returns the same fixed string as the description prefix, so both stay in step while
            // they share getCommandType.
            get
            {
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
                // Built fresh on every read, so the description always reflects the current
                // ObjectType and ObjectId.
                var messageDescription = new StringBuilder();
                messageDescription.Append("Command: ");
                messageDescription.Append(getCommandType());

                // An enum's ToString is never empty, so in practice the " - ObjectType" segment is
                // always appended.
                if (this.ObjectType.ToString().Length > 0)
                {
                    messageDescription.Append(" - ");
                    messageDescription.Append(this.ObjectType.ToString());
                }

                // ObjectId is padded with a space on both sides; for id 12 the text ends " 12 ".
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
            // The base part of the topic is written first, and this class's name is appended after
            // it, ending with ';'.
            base.GetTopic(builder);

            // The class name is a literal, so renaming the class leaves the topic unchanged unless
            // this string is edited too.
            builder.Append("className=ReaderSetPinOperationCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the command type.
        /// </summary>
        /// <returns> The command type. </returns>
        private static string getCommandType()
        {
            // This fixed key is used both for CommandTypeString and for the description prefix.
            return "TransactionProvider_ReaderSetPinOperationCommand";
        }
    }
}
