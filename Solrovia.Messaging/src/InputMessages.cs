namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// This class has been renamed. Please change to using <see cref="InputIsolateCommand"/>.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse(PrimaryExternalApplications.Unison)]
    [Obsolete("This class has been renamed. Please change to using 'InputIsolateCommand'.")]
    public class InputIsolateCommandMessage : InputIsolateCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputIsolateCommandMessage"/> class.
        /// </summary>
        public InputIsolateCommandMessage()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputIsolateCommandMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="isolateTime">The isolate time.</param>
        public InputIsolateCommandMessage(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId,
            System.TimeSpan isolateTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolateTime, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputIsolateCommandMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        public InputIsolateCommandMessage(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId,
            bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputIsolateCommandMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        /// <param name="isolateTime">The isolate time.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        public InputIsolateCommandMessage(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId,
            bool restore,
            System.TimeSpan? isolateTime,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, isolateTime, cause, format, payload)
        {
        }
    }

    /// <summary>
    /// This message has been replaced by <see cref="InputRestoreCommand"/>
    /// which provides the same functionality.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse(PrimaryExternalApplications.Unison)]
    [Obsolete("This class has been renamed. Please change to using 'InputRestoreCommand'.")]
    public class InputResetCommandMessage : InputRestoreCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputResetCommandMessage"/> class.
        /// </summary>
        public InputResetCommandMessage()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputResetCommandMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        public InputResetCommandMessage(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputResetCommandMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        public InputResetCommandMessage(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, cause, format, payload)
        {
        }
    }

    /// <summary>
    /// This message forces a "soak", for the specified input.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse(PrimaryExternalApplications.Unison)]
    [ResultingEvent("InputEventType.Soak")]
    public class InputSoakCommand : CommandMessage
    {
        /// <summary>
        /// Name of the tag.
        /// </summary>
        public const string RestoreTag = "Restore";

        /// <summary>
        /// Name of the tag.
        /// </summary>
        public const string SoakTimeTag = "SoakTime";

        /// <summary>
        /// Initializes a new instance of the <see cref="InputSoakCommand"/> class.
        /// </summary>
        public InputSoakCommand()
            : base(OpenAlveVikType.Input)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputSoakCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="isolateTime">The isolate time.</param>
        public InputSoakCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId,
            System.TimeSpan isolateTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolateTime, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputSoakCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="restore">If set to false, Soak the input, otherwise restore the input.</param>
        public InputSoakCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId,
            bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputSoakCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        /// <param name="soakTime">The soak time.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public InputSoakCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId,
            bool restore,
            System.TimeSpan? soakTime,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Input, objectId, cause, format, payload)
        {
            // Restore is nullable here, but the constructors always pass a definite true or false.
            this.Restore = restore;
            // SoakTime may be null; the restore-only overload always passes null here.
            this.SoakTime = soakTime;
        }

        /// <summary>
        /// Gets or sets whether or not to restore the input.
        /// </summary>
        /// <value>
        /// <see langword="null"/> if neither isolating or restoring, TRUE if restoring, FALSE if isolating.
        /// </value>
        public bool? Restore { get; set; }

        /// <summary>
        /// Gets or sets the soak time.
        /// </summary>
        [PropertyPrivateImplementer(SoakTimeTag)]
        [DescriptionFormatProperty(false)]
        public System.TimeSpan? SoakTime { get; set; }

        /// <summary>
        /// Gets the debug command type as defined for ConfigIt!
        /// Used by the InputSoakCommandMessage's message handler to determine the command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // Lookup for the handler depends on this value.
            get
            {
                // Soak and soak-reset share this one value; only CommandTypeString tells them
                // apart.
                return OpenSolroviaCommandType.Soak;
            }
        }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <returns>The command type string.</returns>
        [DoNotLog]
        public override string CommandTypeString
        {
            // Follows the current Restore value each time it is read, so setting Restore after
            // construction changes the reported name.
            get { return getCommandType(); }
        }

        /// <summary>
        /// Overridden to display a default description of the message.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            // Example with Restore false and object id 7: "Command: TransactionProvider_Soak -
            // Input 7 ". Soak time does not appear in the text.
            get
            {
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.Append("Command: ");
                stringBuilder.Append(getCommandType());

                // The type segment is added only when the type's text is non-empty.
                if (ObjectType.ToString().Length > 0)
                {
                    stringBuilder.Append(" - ");
                    stringBuilder.Append(ObjectType.ToString());
                }

                // The id is written between spaces, so the result ends with a space.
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
            // The base pairs are written first, followed by this class's name pair.
            base.GetTopic(builder);
            // This text is fixed, so a subclass such as InputSoakCommandMessage still publishes
            // under "className=InputSoakCommand" unless it overrides the topic.
            builder.Append("className=InputSoakCommand");
            // The ';' ends the pair.
            builder.Append(';');
        }

        /// <summary>
        /// This is an instance method because the result depends on Restore.
        /// </summary>
        private string getCommandType()
        {
            // Only an explicit true selects SoakReset; both null and false produce
            // "TransactionProvider_Soak", because a nullable compared with true is false when
            // empty.
            return this.Restore == true ? "TransactionProvider_SoakReset" : "TransactionProvider_Soak";
        }
    }

    /// <summary>
    /// This message has been renamed to InputSoakCommand.
    /// Please update any references using this message type to InputSoakCommand.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse(PrimaryExternalApplications.Unison)]
    [Obsolete("This class has been renamed. Please change to using 'InputIsolateCommand'.")]
    public class InputSoakCommandMessage : InputSoakCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputSoakCommandMessage"/> class.
        /// </summary>
        public InputSoakCommandMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputSoakCommandMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="isolateTime">The isolate time.</param>
        public InputSoakCommandMessage(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId,
            System.TimeSpan isolateTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolateTime, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputSoakCommandMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="restore">If set to false, Soak the input, otherwise restore the input.</param>
        public InputSoakCommandMessage(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId,
            bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputSoakCommandMessage"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        /// <param name="soakTime">The soak time.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        public InputSoakCommandMessage(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            ushort objectId,
            bool restore,
            System.TimeSpan? soakTime,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, soakTime, cause, format, payload)
        {
        }
    }
}
