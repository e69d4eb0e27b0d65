namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;

    /// <summary>
    /// A command used to set the RTU's id.
    /// </summary>
    [Serializable,
        SimulateMessage,
        FormatMessageDescription,
        ExternalApplicationUse("Unison.P2")]
    public class ControllerSetIdCommand : CommandMessage
    {                       
        /// <summary>
        /// For serialization.
        /// </summary>
        public const string NewControllerIdTag = "NewControllerId";

        /// <summary>
        /// Controller's new id.
        /// </summary>
        private int newControllerId;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetIdCommand"/> class.
        /// </summary>
        public ControllerSetIdCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetIdCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="newControllerId">The controller's new id.</param>
        public ControllerSetIdCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, int newControllerId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, newControllerId, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetIdCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="newControllerId">The controller's new id.</param>
        /// <param name="format">Message format.</param>
        /// <param name="payload">Command payload.</param>
        public ControllerSetIdCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, int newControllerId, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
            // The new id is stored through the backing field named in PropertyPrivateImplementer,
            // so NewControllerId and the field always hold the same value.
            this.newControllerId = newControllerId;
        }

        /// <summary>
        /// Gets or sets the new controller id.
        /// </summary>
        /// <value>The new controller id.</value>
        [DescriptionFormatProperty(false),
            PropertyPrivateImplementer("newControllerId")]
        public int NewControllerId
        {
            get
            {
                return this.newControllerId;
            }

            set
            {
                // Any int is accepted here, including zero and negative values; no range check is
                // made.
                this.newControllerId = value;
            }
        }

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
                // The description variable is always empty, so appending it has no effect on the
                // output.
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

                // The object id is padded with a space on both sides, so the description always
                // ends in a space.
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
            builder.Append(@"className=ControllerSetIdCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <returns>The command type.</returns>
        private static string getCommandType()
        {
            // This value is used by both CommandTypeString and DefaultDescription.
            return "TransactionProvider_ControllerSetIdCommand";
        }
    }
}
