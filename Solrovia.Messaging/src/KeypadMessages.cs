namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Base class for commands that need to perform an operation on a device
    /// based on an 'Restore' tag.
    /// </summary>
    [Serializable]
    public abstract class KeypadCommand : CommandMessage
    {
        /// <summary>
        /// Restore tag.
        /// </summary>
        public const string RestoreTag = "Restore";

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadCommand"/> class.
        /// </summary>
        protected KeypadCommand()
            : base(OpenAlveVikType.Keypad)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected KeypadCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            OpenAlveVikType objectType,
            int objectId,
            bool restore,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, cause, format, payload)
        {
            // Unlike RestorableCommand, the flag is a plain auto-property here and is set after
            // the base constructor has run.
            this.Restore = restore;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to restore.
        /// </summary>
        /// <value><c>true</c> if restore; otherwise, <c>false</c>.</value>
        [PropertyPrivateImplementer(RestoreTag)]
        public bool Restore { get; set; }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        public override OpenSolroviaCommandType CommandType
        {
            // Subclasses may override this value for their own lookup.
            get
            {
                // This is the default for keypad commands that do not override it.
                return OpenSolroviaCommandType.Others;
            }
        }
    }

    /// <summary>
    /// Defines the KeypadIsolateCommand message.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse(PrimaryExternalApplications.Unison)]
    [ResultingEvent("KeypadEventType.Isolate")]
    public class KeypadIsolateCommand : BaseIsolateDeviceCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadIsolateCommand"/> class.
        /// </summary>
        public KeypadIsolateCommand()
            : base(OpenAlveVikType.Keypad)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="isolatedOptions">The isolated options.</param>
        public KeypadIsolateCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            EventSourceLatchOrIsolateType isolatedOptions)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolatedOptions, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="isolatedOptions">The isolated options.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        public KeypadIsolateCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            EventSourceLatchOrIsolateType isolatedOptions,
            bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, isolatedOptions, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        /// <param name="isolatedOptions">The isolated options.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public KeypadIsolateCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            bool restore,
            EventSourceLatchOrIsolateType isolatedOptions,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
           : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Keypad, objectId, restore, isolatedOptions, cause, format, payload)
        {
        }

        /// <summary>
        /// Gets the debug command type as defined for ConfigIt!
        /// Used by the KeypadIsolateCommand's message handler to determine the command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // The handler is looked up by this value.
            get
            {
                // Isolate and deisolate share this value; the command-type string distinguishes
                // them.
                return OpenSolroviaCommandType.Isolate;
            }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <returns>Additional details for the message.</returns>
        [DoNotLog]
        public override string DefaultDescription
        {
            // Example with Restore false, options None and id 1: "Command:
            // TransactionProvider_KeypadIsolateCommand  - Keypad 1 ".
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

                // The id is written between spaces, leaving a trailing space at the end.
                stringBuilder.AppendFormat(" {0} ", ObjectId);

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <returns>The command type string.</returns>
        [DoNotLog]
        public override string CommandTypeString
        {
            // Rebuilt on every read from the current Restore and IsolatedOptions values.
            get { return getCommandType(); }
        }

        /// <summary>
        /// The result is the command name, then a space, then the options name when the options are
        /// not None.
        /// </summary>
        private string getCommandType()
        {
            StringBuilder stringBuilder = new StringBuilder();

            // Only Restore equal to false selects isolate; any other value selects deisolate.
            string commandType = this.Restore == false ? "TransactionProvider_KeypadIsolateCommand" : "TransactionProvider_KeypadDeisolateCommand";

            stringBuilder.Append(commandType);

            // The space is always appended, so when the options are None the string ends in a
            // space.
            stringBuilder.Append(" ");

            // The options name is added only when it is not None.
            if (this.IsolatedOptions != EventSourceLatchOrIsolateType.None)
            {
                // The enum's text form is appended, the same text as the IODevice variant
                // produces.
                stringBuilder.Append(this.IsolatedOptions);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Forms the topic for this message.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base pairs are written first and this class adds its name pair after them.
            base.GetTopic(builder);
            // Subscribers filter on this exact class name.
            builder.Append("className=KeypadIsolateCommand");
            // The ';' ends the pair.
            builder.Append(';');
        }
    }

    /// <summary>
    /// Defines the KeypadLockoutCommand message.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse(PrimaryExternalApplications.Unison)]
    public class KeypadLockoutCommand : KeypadCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadLockoutCommand"/> class.
        /// </summary>
        public KeypadLockoutCommand()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadLockoutCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        public KeypadLockoutCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadLockoutCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        public KeypadLockoutCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Keypad, objectId, restore, CauseType.RemoteCommand, format, payload)
        {
        }

        /// <summary>
        /// Forms the topic for this message.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base pairs are written first and this class adds its name pair after them.
            base.GetTopic(builder);
            // Subscribers filter on this exact class name.
            builder.Append("className=KeypadLockoutCommand");
            // The ';' ends the pair.
            builder.Append(';');
        }

        /// <summary>
        /// Gets the debug command type as defined for ConfigIt!
        /// Used by the KeypadLockoutCommand's message handler to determine the command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // Lockout and lockout restore share this one lookup value.
            get
            {
                // Matches the KeypadCommand default, so both ways of reading this give the same
                // result.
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
            // Follows the current Restore value each time it is read.
            get { return getCommandType(); }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <returns>Additional details for the message.</returns>
        [DoNotLog]
        public override string DefaultDescription
        {
            // Example with Restore true and id 9: "Command: TransactionProvider_LockoutRestore -
            // Keypad 9 ".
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

                // The id is written between spaces, leaving a trailing space at the end.
                stringBuilder.AppendFormat(" {0} ", ObjectId);

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Unlike the isolate commands, no options text or trailing space is added here.
        /// </summary>
        private string getCommandType()
        {
            // Restore true selects LockoutRestore; false selects Lockout.
            return this.Restore ? "TransactionProvider_LockoutRestore" : "TransactionProvider_Lockout";
        }
    }
}
