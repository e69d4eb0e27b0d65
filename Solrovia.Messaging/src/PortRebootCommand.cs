namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Commands.CommandsCommon;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Programmatically restarts an OpenPort.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse(SecondaryExternalApplications.Unison)]
    public class PortRebootCommand : CommandMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PortRebootCommand"/> class.
        /// </summary>
        public PortRebootCommand()
            : base(OpenAlveVikType.Port)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortRebootCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="block">The block.</param>
        /// <param name="priorityType">Type of the priority.</param>
        /// <param name="portProtocolType">Type of the Port Protocol.</param>
        public PortRebootCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            ushort block,
            PriorityType priorityType,
            PortProtocolType portProtocolType)
            : this(logicalSourceAddress, 
            logicalTargetAddress, 
            timeToLive, 
            objectId, 
            block, 
            priorityType, 
            portProtocolType, 
            MessageFormat.None, 
            null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortRebootCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="block">The block.</param>
        /// <param name="priorityType">Type of the priority.</param>
        /// <param name="portProtocolType">Type of the Port Protocol.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public PortRebootCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            ushort block,
            PriorityType priorityType,
            PortProtocolType portProtocolType,
            MessageFormat format,
            byte[] payload)
            : base(
            logicalSourceAddress, 
            logicalTargetAddress, 
            timeToLive, 
            OpenAlveVikType.Port, 
            objectId, 
            format, 
            payload)
        {
            // The three fields are set only after the base constructor has run; the shorter
            // overload leaves the format at None and the payload null.
            Block = block;
            PriorityType = priorityType;
            PortProtocolType = portProtocolType;
        }

        /// <summary>
        /// Gets the type of the wrapped message.
        /// </summary>
        /// <value>The type of the wrapped message.</value>
        [DoNotLog]
        public override Type WrappedType
        {
            // Reports the command type this message stands for, so code handling the wrapped type
            // sees a restart command.
            get
            {
                // Changing this type changes what the message is treated as downstream.
                return typeof(RestartCommand);
            }
        }

        /// <summary>
        /// Gets or sets the block.
        /// </summary>
        /// <value>The block.</value>
        [PropertyPrivateImplementer("Block")]
        [DescriptionFormatProperty(false)]
        public ushort Block { get; set; }

        /// <summary>
        /// Gets or sets the type of the priority.
        /// </summary>
        /// <value>The priority type.</value>
        [PropertyPrivateImplementer("portPriorityParameters")]
        [DescriptionFormatProperty(false)]
        public PriorityType PriorityType { get; set; }

        /// <summary>
        /// Gets or sets the type of the Port Protocol.
        /// </summary>
        /// <value>The Port Protocol type.</value>
        [PropertyPrivateImplementer("linkProtocolParameters")]
        [DescriptionFormatProperty(false)]
        public PortProtocolType PortProtocolType { get; set; }

        /// <summary>
        /// Gets the debug command type as defined for ConfigIt!
        /// Used by the PortRebootCommand's message handler to determine the command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // Lookup relies on this value, so it must stay in step with the handler registration.
            get
            {
                // A port reboot is classed under the general Others value rather than a type of
                // its own.
                return OpenSolroviaCommandType.Others;
            }
        }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <returns>The command type string.</returns>
        [DoNotLog]
        public override string CommandTypeString
        {
            // Shares the helper with DefaultDescription so both always report the same name.
            get { return getCommandType(); }
        }

        /// <summary>
        /// Overridden to display a default description of the message.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            // Example: "Command: TransactionProvider_PortRebootCommand - Port 3 " for object id 3;
            // Block, priority and protocol do not appear in the text.
            get
            {
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.Append("Command: ");
                stringBuilder.Append(getCommandType());

                // The type segment is skipped when the type's text is empty.
                if (ObjectType.ToString().Length > 0)
                {
                    stringBuilder.Append(" - ");
                    stringBuilder.Append(ObjectType.ToString());
                }

                // The id is padded with spaces on both sides, leaving a trailing space at the end.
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
            // The base pairs are written first; this class only adds its own class-name pair at
            // the end.
            base.GetTopic(builder);
            // Subscribers match on this exact text, so renaming the class does not change the
            // topic unless this string changes too.
            builder.Append("className=PortRebootCommand");
            // The ';' closes the pair so later pairs can be appended.
            builder.Append(';');
        }

        /// <summary>
        /// The name is constant and does not depend on Block, priority or protocol.
        /// </summary>
        private static string getCommandType()
        {
            return "TransactionProvider_PortRebootCommand";
        }
    }
}
