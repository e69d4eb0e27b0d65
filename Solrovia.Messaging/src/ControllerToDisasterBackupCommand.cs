namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;

    /// <summary>
    /// A command used to tell the controller to back up to, or restore from, a disaster backup line.
    /// </summary>
    [Serializable,
        SimulateMessage,
        FormatMessageDescription]
    public class ControllerToDisasterBackupCommand : CommandMessage
    {       
        /// <summary>
        /// For serialization.
        /// </summary>
        public const string LineNumberTag = "LineNumber";

        /// <summary>
        /// For serialization.
        /// </summary>
        public const string RestoreTag = "Restore";

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerToDisasterBackupCommand"/> class.
        /// </summary>
        public ControllerToDisasterBackupCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerToDisasterBackupCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="restore">If this is a backup restore command.</param>
        /// <param name="lineNumber">Which line to backup to.</param>
        public ControllerToDisasterBackupCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore, int lineNumber)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, lineNumber, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerToDisasterBackupCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="restore">If this is a backup restore command.</param>
        /// <param name="lineNumber">Which line to backup to.</param>
        /// <param name="format">Message format.</param>
        /// <param name="payload">Command payload.</param>
        public ControllerToDisasterBackupCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore, int lineNumber, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
            // Restore is set before anything reads the command type string, because that string
            // depends on Restore.
            this.Restore = restore;
            // The line number is stored without a range check, so zero and negative values pass
            // through.
            this.LineNumber = lineNumber;
        }

        /// <summary>
        /// Gets or sets the line number.
        /// </summary>
        /// <value>The line number.</value>
        [PropertyPrivateImplementer("LineNumber"), 
            DescriptionFormatProperty(false)]
        public int LineNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is a backup restore command.
        /// </summary>
        /// <value><c>true</c> if restore; otherwise, <c>false</c>.</value>
        [PropertyPrivateImplementer("Restore")]
        public bool Restore { get; set; }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <returns>The command type.</returns>
        [DoNotLog]
        public override string CommandTypeString
        {
            // Unlike the sibling commands, this calls an instance method, because the returned
            // string depends on Restore.
            get { return this.getCommandType(); }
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
                builder.Append(this.getCommandType());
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
            builder.Append(@"className=ControllerToDisasterBackupCommand");
            builder.Append(';');
        }

        /// <summary>
        /// This property reports Others, but it carries no RequiredForLookup attribute.
        /// </summary>
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; } 
        }
        
        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <returns>The command type.</returns>
        private string getCommandType()
        {
            // The returned type string depends on Restore: a restore command gets the "Reset"
            // suffix, so changing Restore after construction also changes CommandTypeString and
            // DefaultDescription.
            return (this.Restore ? "TransactionProvider_ControllerToDisasterBackupCommandReset" : "TransactionProvider_ControllerToDisasterBackupCommand");
        }
    }
}
