namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// This class allows the IODevice to be isolated (and restored).
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse(PrimaryExternalApplications.Unison)]
    [ResultingEvent("IODeviceEventType.Isolate")]
    public class IODeviceIsolateCommand : BaseIsolateDeviceCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceIsolateCommand"/> class.
        /// </summary>
        public IODeviceIsolateCommand()
            : base(OpenAlveVikType.IODeviceAny)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="isolatedOptions">The isolated Options.</param>
        public IODeviceIsolateCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            EventSourceLatchOrIsolateType isolatedOptions)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolatedOptions, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="isolatedOptions">The isolated Options.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        public IODeviceIsolateCommand(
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
        /// Initializes a new instance of the <see cref="IODeviceIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="restore">If set to false, isolate the input, otherwise restore the input.</param>
        /// <param name="isolatedOptions">The isolated Options.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public IODeviceIsolateCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            bool restore,
            EventSourceLatchOrIsolateType isolatedOptions,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.IODeviceAny, objectId, restore, isolatedOptions, cause, format, payload)
        {
        }

        /// <summary>
        /// Gets the debug command type as defined for ConfigIt!
        /// Used by the IODeviceIsolateCommand's message handler to determine the command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // The handler is looked up by this value.
            get
            {
                // Isolate and deisolate share this value; the difference is carried only by the
                // command-type string.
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
            // Example with Restore false, options None and id 2: "Command:
            // TransactionProvider_IODeviceIsolateCommand  - IODeviceAny 2 ", with two spaces
            // before the dash.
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
            // Rebuilt on every read, so it always reflects the current Restore and IsolatedOptions
            // values.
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
            string commandType = this.Restore == false ? "TransactionProvider_IODeviceIsolateCommand" : "TransactionProvider_IODeviceDeisolateCommand";

            stringBuilder.Append(commandType);

            // The space is always appended, so when the options are None the string ends in a
            // space.
            stringBuilder.Append(" ");

            // The options name is added only when it is not None; otherwise nothing follows the
            // space.
            if (this.IsolatedOptions != EventSourceLatchOrIsolateType.None)
            {
                // The enum's text name is appended, so renaming an enum member changes this
                // string.
                stringBuilder.Append(this.IsolatedOptions.ToString());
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
            builder.Append("className=IODeviceIsolateCommand");
            // The ';' ends the pair.
            builder.Append(';');
        }
    }
}
