using System;
using System.Text;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Input restore command.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    public class InputRestoreCommand : CommandMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputRestoreCommand"/> class for use during deserialization.
        /// </summary>
        public InputRestoreCommand()
            : base(OpenAlveVikType.Input)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputRestoreCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        public InputRestoreCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, UInt16 objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, CauseType.RemoteCommand, MessageFormat.None, null)
        { }
        /// <summary>
        /// The object id is a UInt16, so only inputs 0 to 65535 fit; the cause defaults to
        /// RemoteCommand through the shorter constructor.
        /// </summary>
        public InputRestoreCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, UInt16 objectId, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Input, objectId, cause, format, payload)
        {
        }

        /// <summary>
        /// Gets the wrapped command type.
        /// </summary>
        /// <value>The wrapped command type.</value>
        [DoNotLog]
        public sealed override Type WrappedType
        {
            // Sealed, so subclasses cannot change the wrapped type away from RestoreCommand.
            get { return typeof(RestoreCommand); }
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty]
        public override OpenSolroviaCommandType CommandType
        {
            // Reported as Restore in lookups, although the transaction name below is the reset
            // one.
            get { return OpenSolroviaCommandType.Restore; }
        }

        //The same as the RTN it's replaced for
        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <value>The default description.</value>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder returnStr = new StringBuilder();
                returnStr.Append("Command: " + getCommandType());

                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    // Appends the same ObjectType text that the length check above tested.
                    returnStr.Append(ObjectType);
                }

                returnStr.AppendFormat(" {0} ", ObjectId);
                return returnStr.ToString();
            }
        }

        /// <summary>
        /// Retrieves the Wire topic to send on
        /// </summary>
        /// <param name="builder">Builder to add topics to</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // Receivers match this exact class name in the topic.
            builder.Append("className=InputRestoreCommand");
            builder.Append(';');
        }
        /// <summary>
        /// Returns the reset transaction name rather than one derived from the class name; both
        /// CommandTypeString and the description show it.
        /// </summary>
        private static string getCommandType()
        {
            return "TransactionProvider_Reset";
        }
    }
}
