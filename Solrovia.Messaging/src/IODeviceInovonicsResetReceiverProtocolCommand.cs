namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Command message used to tell the Inovonics transaction provider to reset the receiver protocol.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class IODeviceInovonicsResetReceiverProtocolCommand : CommandMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceInovonicsResetReceiverProtocolCommand"/> class.
        /// </summary>
        public IODeviceInovonicsResetReceiverProtocolCommand()
            : base(OpenAlveVikType.IODeviceAny)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceInovonicsResetReceiverProtocolCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="cause">The cause.</param>
        public IODeviceInovonicsResetReceiverProtocolCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            CauseType cause)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, MessageFormat.None, null)
        {
            // This assignment runs after the whole chained constructor has finished.
            this.Cause = cause;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceInovonicsResetReceiverProtocolCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public IODeviceInovonicsResetReceiverProtocolCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.IODeviceAny, objectId, format, payload)
        {
        }

        /// <summary>
        /// Gets the debug command type as defined for ConfigIt!
        /// Used by the IODeviceInovonicsResetReceiverProtocolCommand's message handler to determine the command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // The handler is looked up by this value.
            get
            {
                // Unlike the register command, this one reports Reset rather than Others.
                return OpenSolroviaCommandType.Reset;
            }
        }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <returns>The command type string.</returns>
        [DoNotLog]
        public override string CommandTypeString
        {
            // Shares the helper with the description so the two stay identical.
            get { return getCommandType(); }
        }

        /// <summary>
        /// Overridden to display a default description of the message.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            // Output example: "Command:
            // TransactionProvider_IODeviceInovonicsResetReceiverProtocolCommand - IODeviceAny 4 "
            // for object id 4.
            get
            {
                string description = string.Empty;

                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.Append("Command: ");
                stringBuilder.Append(getCommandType());
                stringBuilder.Append(description);

                // The type segment is added only when the type's text is non-empty.
                if (ObjectType.ToString().Length > 0)
                {
                    stringBuilder.Append(" - ");
                    stringBuilder.Append(ObjectType.ToString());
                }

                // The id is written between two spaces, leaving a trailing space at the end.
                stringBuilder.AppendFormat(" {0} ", ObjectId);

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Forms the topic for this message.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic comes first and this class adds only its name pair.
            base.GetTopic(builder);
            // Topic filters match this exact class-name text.
            builder.Append("className=IODeviceInovonicsResetReceiverProtocolCommand");
            // The ';' ends the key=value pair.
            builder.Append(';');
        }

        private static string getCommandType()
        {
            // The name is fixed and does not vary with Cause.
            return "TransactionProvider_IODeviceInovonicsResetReceiverProtocolCommand";
        }
    }
}
