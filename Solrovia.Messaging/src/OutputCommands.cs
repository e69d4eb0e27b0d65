namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Commands.CommandsCommon;
    using Solrovia.Messaging.Enums;
    using Solrovia.Status;

    /// <summary>
    /// Generic Activate command.
    /// <para>This command will turn on the physical output</para>
    /// </summary>
    /// <seealso cref="ActivateCommand" />
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    [ResultingEvent("OutputEventType.Active")]
    public class OutputActivateCommand : ActivateCommand
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputActivateCommand"/> class.
        /// </summary>
        public OutputActivateCommand()
            : base(OpenAlveVikType.Output)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputActivateCommand"/> class.
        /// </summary>
        /// <param name="commandMessage">The command message.</param>
        public OutputActivateCommand(Solrovia.Commands.CommandsCommon.ActivateCommand commandMessage) 
            : base(commandMessage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputActivateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="activationTime">The activation time.</param>
        public OutputActivateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, TimeSpan activationTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, activationTime, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputActivateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">if set to <c>true</c> we should restore the message.</param>
        public OutputActivateCommand(
            LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputActivateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">if set to <c>true</c> we should restore the message.</param>
        /// <param name="activationTime">The activation time.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public OutputActivateCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            bool restore, 
            TimeSpan? activationTime, 
            CauseType cause, 
            MessageFormat format, 
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Output, objectId, restore, activationTime, cause, format, payload)
        {
        }

        #endregion

        #region Methods

        /// <summary>The get topic.</summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic comes first and the class name segment after it, ending with ';' like
            // every other segment.
            base.GetTopic(builder);
            builder.Append("className=");
            // This literal must match what subscribers filter on, not just the class name.
            builder.Append("OutputActivateCommand");
            builder.Append(';');
        }

        #endregion
    }

    /// <summary>
    /// <see cref="OutputIsolateCommand"/> used to isolate or deisolate a remote output.
    /// </summary>
    /// <seealso cref="IsolateTimedCommand" />
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    [ResultingEvent("OutputEventType.Isolated")]
    public class OutputIsolateCommand : IsolateTimedCommand
    {
        /// <summary>Initializes a new instance of the <see cref="OutputIsolateCommand"/> class.</summary>
        public OutputIsolateCommand()
            : base(OpenAlveVikType.Output)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="OutputIsolateCommand"/> class.</summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object unique identifier.</param>
        /// <param name="isolateTime">The isolate time.</param>
        public OutputIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, TimeSpan isolateTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolateTime, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="OutputIsolateCommand"/> class.</summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object unique identifier.</param>
        /// <param name="restore">The restore.</param>
        public OutputIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="OutputIsolateCommand"/> class.</summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object unique identifier.</param>
        /// <param name="restore">The restore.</param>
        /// <param name="isolateTime">The isolate time.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public OutputIsolateCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            ushort objectId, 
            bool restore, 
            TimeSpan? isolateTime, 
            CauseType cause, 
            MessageFormat format, 
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Output, objectId, restore, isolateTime, cause, format, payload)
        {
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
        /// Gets default description of the command.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var descriptionText = new StringBuilder();

                descriptionText.Append("Command: ");
                descriptionText.Append(getCommandType());
                // The section " - Output" is skipped only when the object type name is empty.
                if (ObjectType.ToString().Length > 0)
                {
                    descriptionText.Append(" - ");
                    descriptionText.Append(ObjectType.ToString());
                }
                // For example an isolate of output 12 reads "Command: TransactionProvider_Isolate
                // - Output 12 ".
                descriptionText.AppendFormat(" {0} ", ObjectId);

                return descriptionText.ToString();
            }
        }

        /// <summary>The get topic.</summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className=");
            // Subclasses that do not override GetTopic, such as OutputIsolateCommandMessage,
            // publish under this same class name.
            builder.Append("OutputIsolateCommand");
            builder.Append(';');
        }

        /// <summary>
        /// The lookup type is Isolate for both isolating and deisolating; only the command type
        /// string tells them apart.
        /// </summary>
        [RequiredForLookup]
        public override OpenSolroviaCommandType CommandType
        {
            get
            {
                return OpenSolroviaCommandType.Isolate;
            }
        }

        private string getCommandType()
        {
            // Restore true means deisolate; false, the default, isolates.
            return this.Restore ? "TransactionProvider_Deisolate" : "TransactionProvider_Isolate";
        }
    }

    /// <summary>
    /// <see cref="OutputIsolateCommandMessage"/> used to isolate or deisolate a remote output.
    /// </summary>
    /// <seealso cref="OutputIsolateCommand" />
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    [Obsolete("This class has been renamed. Please change to using 'OutputIsolateCommand'.")]
    public class OutputIsolateCommandMessage : OutputIsolateCommand
    {
        /// <summary>Initializes a new instance of the <see cref="OutputIsolateCommandMessage"/> class.</summary>
        public OutputIsolateCommandMessage()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="OutputIsolateCommandMessage"/> class.</summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object unique identifier.</param>
        /// <param name="isolateTime">The isolate time.</param>
        public OutputIsolateCommandMessage(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, TimeSpan isolateTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolateTime, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="OutputIsolateCommandMessage"/> class.</summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object unique identifier.</param>
        /// <param name="restore">The restore.</param>
        public OutputIsolateCommandMessage(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="OutputIsolateCommandMessage"/> class.</summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object unique identifier.</param>
        /// <param name="restore">The restore.</param>
        /// <param name="isolateTime">The isolate time.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public OutputIsolateCommandMessage(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            ushort objectId, 
            bool restore, 
            TimeSpan? isolateTime,
            CauseType cause,
            MessageFormat format, 
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, isolateTime, cause, format, payload)
        {
        }
    }
}
