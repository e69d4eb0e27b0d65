namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Serialization;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// A command used to set the RTU's time.
    /// </summary>
    [Serializable, 
        SimulateMessage,
        FormatMessageDescription]
    public class ControllerSetTimeCommand : CommandMessage
    {
        /// <summary>
        /// For serialization.
        /// </summary>
        public const string TimeTag = "Time";

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetTimeCommand"/> class.
        /// </summary>
        public ControllerSetTimeCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetTimeCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="time">The time to set.</param>
        public ControllerSetTimeCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, DateTime time)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, time, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetTimeCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="time">The time to set.</param>
        /// <param name="format">Message format.</param>
        /// <param name="payload">Command payload.</param>
        /// <param name="cause">The cause of the command being sent.</param>
        public ControllerSetTimeCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, DateTime time, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, cause, format, payload)
        {            
            // The DateTime is stored as given, keeping whatever Kind it carries; nothing here
            // converts it to local time or UTC.
            this.Time = time;
        }

        /// <summary>
        /// Gets or sets the RTU time.
        /// </summary>
        /// <value>RTU time.</value>
        [DescriptionFormatProperty(false), PropertyPrivateImplementer("Time")]
        public DateTime Time { get; set; }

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
                // The description variable stays empty, so appending it adds nothing to the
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
            builder.Append(@"className=ControllerSetTimeCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <returns>The command type.</returns>
        private static string getCommandType()
        {
            // This value feeds both CommandTypeString and DefaultDescription.
            return "TransactionProvider_ControllerSetTimeCommand";
        }
    }
}
