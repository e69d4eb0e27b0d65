namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Command to run a seismic test on a vault.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    [ResultingEventAttribute("VaultEventType.SeismicTestOk")]
    public class VaultSeismicTestCommand : CommandMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VaultSeismicTestCommand"/> class.
        /// </summary>
        public VaultSeismicTestCommand() 
            : base(OpenAlveVikType.Vault)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VaultSeismicTestCommand"/> class.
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
        public VaultSeismicTestCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                0,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
            // This overload targets object 0 and marks the test as covering all vaults; the other
            // overloads leave the flag false.
            this.TestAllVaults = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VaultSeismicTestCommand"/> class.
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
        public VaultSeismicTestCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectId,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VaultSeismicTestCommand"/> class.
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
        /// <param name="cause">
        /// The cause.
        /// </param>
        /// <param name="format">
        /// Format of the message.
        /// </param>
        /// <param name="payload">
        /// Payload portion of a message.
        /// </param>
        public VaultSeismicTestCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Vault, objectId, cause, format, payload)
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
                // A seismic test is reported as Others.
                return OpenSolroviaCommandType.Others;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Test all vaults setting.
        /// </summary>
        [DescriptionFormatProperty(false)]
        public bool TestAllVaults { get; set; }

        /// <summary>
        /// Gets the Command type display string.
        /// TypeString maybe used in conjunction with <see cref="CommandMessageCollection.GetResponses"/>.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString
        {
            get
            {
                // Fixed key shared with the description prefix.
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
                // Always empty, so appending it adds nothing to the description.
                string openMessage = string.Empty;

                var messageDescription = new StringBuilder();
                messageDescription.Append("Command: ");
                messageDescription.Append(getCommandType());
                messageDescription.Append(openMessage);

                // Enum ToString is never empty, so the object type is always written.
                if (this.ObjectType.ToString().Length > 0)
                {
                    messageDescription.Append(" - ");
                    messageDescription.Append(this.ObjectType.ToString());
                }

                // For the all-vaults form the id shown is 0.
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
            // The base topic comes first; TestAllVaults is not written into the topic.
            base.GetTopic(builder);

            builder.Append("className=VaultSeismicTestCommand");
            builder.Append(';');
        }

        private static string getCommandType()
        {
            // One key for both single-vault and all-vaults tests.
            return "TransactionProvider_VaultSeismicTestCommand";
        }
    }
}
