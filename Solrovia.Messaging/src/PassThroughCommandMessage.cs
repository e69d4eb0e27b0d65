namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Defines a ttl-level-address wrapper for a pass-through command. This type is just a generic wrapper class. When propagating this message, the outer information is pulled out.
    /// <see cref="PassThroughCommandMessage" /> used as a wrapped for custom commands.
    ///</summary>
    /// <seealso cref="CommandMessage" />
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class PassThroughCommandMessage : CommandMessage
    {
        /// <summary>
        /// The pass through command type tag.
        /// </summary>
        public const string PassThroughCommandTypeTag = "PassThroughCommandType";

        /// <summary>
        /// The pass through command tag.
        /// </summary>
        public const string PassThroughCommandTag = "PassThroughCommand";

        /// <summary>
        ///  Initializes a new instance of the <see cref="PassThroughCommandMessage" /> class.
        /// </summary>
        public PassThroughCommandMessage()
            : base(OpenAlveVikType.NA)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PassThroughCommandMessage" /> class.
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
        /// <param name="passThroughCommandType">
        /// The command type for the message.
        /// </param>
        /// <param name="passThroughCommand">
        /// The command Xml fragment.
        /// </param>
        public PassThroughCommandMessage(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            ushort objectId, 
            string passThroughCommandType, 
            string passThroughCommand)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, passThroughCommandType, passThroughCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PassThroughCommandMessage" /> class.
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
        /// <param name="passThroughCommandType">
        /// The command type for the message.
        /// </param>
        /// <param name="passThroughCommand">
        /// The command Xml fragment.
        /// </param>
        /// <param name="format">The message format.</param>
        /// <param name="payload">The message payload.</param>
        public PassThroughCommandMessage(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            string passThroughCommandType, 
            string passThroughCommand,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.NA, objectId, format, payload)
        {
            // Both strings are stored as given; null and empty are kept without checks.
            this.PassThroughCommandType = passThroughCommandType;
            this.PassThroughCommand = passThroughCommand;
        }

        #region Public Properties

        /// <summary>
        ///   Gets or sets PassThroughCommandType.
        /// </summary>
        [PropertyPrivateImplementer("PassThroughCommandType")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public string PassThroughCommandType { get; set; }

        /// <summary>
        /// Gets or sets PassThroughCommand.
        /// </summary>
        [PropertyPrivateImplementer("PassThroughCommand")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public string PassThroughCommand { get; set; }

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
        ///   Gets the default description of the message. Should return a user-friendly description of the message.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // extraArguments is always empty, so it adds nothing to the description.
                string extraArguments = String.Empty;

                var descriptionText = new StringBuilder();


                descriptionText.Append("Command: ");
                descriptionText.Append(getCommandType());
                descriptionText.Append(extraArguments);
                if (ObjectType.ToString().Length > 0)
                {
                    descriptionText.Append(" - ");
                    descriptionText.Append(ObjectType.ToString());
                }
                // For example "Command: TransactionProvider_PassThroughCommandMessage - NA 3 ",
                // assuming the NA name is used.
                descriptionText.AppendFormat(" {0} ", ObjectId);

                return descriptionText.ToString();
            }
        }
        #endregion

        #region Methods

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
            // The topic names the wrapper class, not the wrapped PassThroughCommandType, so all
            // pass-through commands share one class segment.
            builder.Append("PassThroughCommandMessage");
            builder.Append(';');
        }

        #endregion

        private static string getCommandType()
        {
            return "TransactionProvider_PassThroughCommandMessage";
        }
    }    
}
