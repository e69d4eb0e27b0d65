namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;

    /// <summary>
    /// A command used to control the RS485/FSK port on the controller to communicate with another controller
    /// </summary>
    [Serializable,
        SimulateMessage,
        FormatMessageDescription]
    public class ControllerToControllerCommand : CommandMessage
    {
        /// <summary>
        /// For serialization.
        /// </summary>
        public const string CommandDataTag = "CommandData";

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerToControllerCommand"/> class.
        /// </summary>
        public ControllerToControllerCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerToControllerCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="commandData">The command data to send to the controller.</param>
        public ControllerToControllerCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, byte[] commandData)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, commandData, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerToControllerCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="commandData">The command data to send to the controller.</param>
        /// <param name="format">Message format.</param>
        /// <param name="payload">Command payload.</param>
        public ControllerToControllerCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, byte[] commandData, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
            // The byte array is stored by reference and not copied, so changes the caller makes to
            // it afterwards are carried in this command; a null array is accepted.
            this.CommandData = commandData;
        }

        /// <summary>
        /// Gets or sets the command data.
        /// </summary>
        /// <value>The command data.</value>
        [DescriptionFormatProperty(false), PropertyPrivateImplementer("CommandData")]
        public byte[] CommandData { get; set; }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <returns>The command type.</returns>
        [DoNotLog]
        public override string CommandTypeString
        {
            // This string is also the first part of DefaultDescription.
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
                // The description variable is always empty, so appending it has no effect.
                var description = string.Empty;

                var builder = new StringBuilder();

                builder.Append("Command: ");
                builder.Append(getCommandType());
                builder.Append(description);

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
            builder.Append(@"className=ControllerToControllerCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        public override OpenSolroviaCommandType CommandType
        {
            // This property has no RequiredForLookup attribute, unlike the same property on
            // several sibling commands.
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <returns>The command type.</returns>
        private static string getCommandType()
        {
            // This value feeds both CommandTypeString and DefaultDescription.
            return "TransactionProvider_ControllerToControllerCommand";
        }       
    }
}
