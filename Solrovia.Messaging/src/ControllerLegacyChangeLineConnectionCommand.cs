namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;

    /// <summary>
    /// The command is to tell legacy ATM/EXIT controller or Redblue reader to change physical line connection.
    /// This message is for any change between FSK and 232 connection.
    /// </summary>
    [Serializable,
        SimulateMessage,
        FormatMessageDescription]
    public class ControllerLegacyChangeLineConnectionCommand : CommandMessage
    {
        /// <summary>
        /// For serialization.
        /// </summary>
        public const string ConnectionTypeTag = "ConnectionType";
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerLegacyChangeLineConnectionCommand"/> class.
        /// </summary>
        public ControllerLegacyChangeLineConnectionCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerLegacyChangeLineConnectionCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="connectionType">The connection type.</param>
        /// <param name="format">Message format.</param>
        /// <param name="payload">Command payload.</param>
        public ControllerLegacyChangeLineConnectionCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, ControllerLegacyLineConnectionType connectionType,MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
            // This class has only the full constructor, so callers must pass the format and
            // payload themselves.
            this.ConnectionType = connectionType;
        }

        /// <summary>
        /// Gets or sets the line connection Type.
        /// </summary>
        /// <value>The line connection type</value>
        [PropertyPrivateImplementer("ConnectionType"),
            DescriptionFormatProperty(false)]
        public ControllerLegacyLineConnectionType ConnectionType { get; set; }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // This property is marked RequiredForLookup, so changing the returned value changes
            // how the command is looked up.
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <returns>The command type.</returns>
        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <returns>The description.</returns>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Unlike the sibling commands, this one never builds an empty description
                // variable, but the output is the same.
                var builder = new StringBuilder();

                builder.Append("Command: ");
                builder.Append(getCommandType());

                // The separator and the object type are appended only when ObjectType.ToString()
                // returns a non-empty string.
                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }

                // The object id is padded with a space on both sides.
                builder.AppendFormat(" {0} ", ObjectId);

                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The string builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // Add the base class topics.
            base.GetTopic(builder);

            // The class name is appended after the base topics as a key=value pair ending in ';'.
            builder.Append(@"className=ControllerLegacyChangeLineConnectionCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <returns>The command type.</returns>
        private static string getCommandType()
        {
            // This value feeds both CommandTypeString and DefaultDescription.
            return "TransactionProvider_ControllerLegacyChangeLineConnectionCommand";
        }
    }
}
