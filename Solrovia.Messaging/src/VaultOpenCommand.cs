namespace Solrovia.Messaging
{
    using System;
    using System.Globalization;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Command to open a vault.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    [ResultingEventAttribute("VaultEventType.Opened")]
    public class VaultOpenCommand : CommandMessage
    {
        /// <summary>
        /// Constant for use in constructing the Topic.
        /// </summary>
        public const string OpenTypeTag = "OpenType";

        /// <summary>
        /// Initializes a new instance of the <see cref="VaultOpenCommand"/> class.
        /// </summary>
        public VaultOpenCommand() 
            : base(OpenAlveVikType.Vault)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VaultOpenCommand"/> class.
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
        /// <param name="openType">
        /// The open type.
        /// </param>
        public VaultOpenCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, VaultOpenType openType)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectId,
                openType,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VaultOpenCommand"/> class.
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
        /// <param name="openType">
        /// The open type.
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
        public VaultOpenCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, VaultOpenType openType, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Vault, objectId, cause, format, payload)
        {
            // The open type is stored after the base constructor, so base initialisation cannot
            // see it.
            this.OpenType = openType;
        }

        /// <summary>
        /// Gets or sets the open type.
        /// </summary>
        [PropertyPrivateImplementer(OpenTypeTag)]
        [DescriptionFormatProperty(false)]
        public VaultOpenType OpenType { get; set; }

        /// <summary>
        /// Gets the Command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get
            {
                // Opening a vault is reported as Others, not as a dedicated command type.
                return OpenSolroviaCommandType.Others;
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
                // Only Normal and Maintenance add text; any other open type leaves the fragment
                // empty.
                string openMessage = string.Empty;
                switch (this.OpenType)
                {
                    case VaultOpenType.Normal:
                    case VaultOpenType.Maintenance:
                        // For Normal the fragment is " in Normal ", inserted between the type key
                        // and the object type.
                        openMessage = string.Format(CultureInfo.CurrentCulture, " in {0} ", this.OpenType.ToString());
                        break;
                }

                // The result has the form "Command: <key> in <OpenType>  - Vault <id> ", with two
                // spaces before the dash when the fragment is present.
                var messageDescription = new StringBuilder();
                messageDescription.Append("Command: ");
                messageDescription.Append(getCommandType());
                messageDescription.Append(openMessage);

                // Enum ToString is never empty, so this always runs.
                if (this.ObjectType.ToString().Length > 0)
                {
                    messageDescription.Append(" - ");
                    messageDescription.Append(this.ObjectType.ToString());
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
            // The base topic comes first; the open type is not added to the topic here.
            base.GetTopic(builder);

            builder.Append("className=VaultOpenCommand");
            builder.Append(';');
        }

        private static string getCommandType()
        {
            // Single fixed key, regardless of the open type.
            return "TransactionProvider_VaultOpenCommand";
        }
    }
}
