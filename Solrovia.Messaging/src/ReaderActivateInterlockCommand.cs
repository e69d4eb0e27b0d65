using System;
using System.Text;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents a command that is used to activate or de activate reader interlocks.
    /// </summary>
    /// <remarks>
    /// Reader interlocks are conditions where two or more readers cannot be access simutaneously. A typical example would
    /// be when enrolling a person. This would be the case when the door is unlocked and a person enrolls before gaining access through
    /// the dorr
    /// </remarks>
    [global::System.Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ReaderActivateInterlockCommand : ReaderCommand
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderActivateInterlockCommand"/> class.
        /// </summary>
        public ReaderActivateInterlockCommand()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderActivateInterlockCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        public ReaderActivateInterlockCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, MessageFormat.None, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderActivateInterlockCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the interlock is deactivated.</param>
        public ReaderActivateInterlockCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, MessageFormat.None, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderActivateInterlockCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the interlock is deactivated.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public ReaderActivateInterlockCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            ushort objectId, 
            bool restore,
            MessageFormat format,
            byte[] payload)
            :
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, CauseType.RemoteCommand, format, payload)
        {

        }

        #endregion

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic entries go first, then this class's name entry ended by ';'.
            base.GetTopic(builder);

            builder.Append("className=ReaderActivateInterlockCommand");

            builder.Append(';');
        }

        #region Properties

        /// <summary>
        /// Gets the type of the command as string.
        /// </summary>
        /// <value>The type of the command as string.</value>
        [Solrovia.Attributes.DoNotLog]
        public override string CommandTypeString
        {
            get
            {
                // The text depends only on Restore, since this command carries no other data.
                return getCommandType();
            }
        }

        /// <summary>
        /// Gets the default text description of the command.
        /// </summary>
        /// <value>The default text description.</value>
        [Solrovia.Attributes.DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder builder = new StringBuilder();


                builder.Append("Command: ");
                // Shape: "Command: <type> - <ObjectType> <ObjectId> ".
                builder.Append(getCommandType());

                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }

                // The id is padded with a space on each side.
                builder.AppendFormat(" {0} ", ObjectId);

                return builder.ToString();
            }
        }

        #endregion

        private string getCommandType()
        {
            // Restore selects the deactivate interlock key; false selects the activate key.
            return Restore ? "TransactionProvider_DeactivateInterlock" : "TransactionProvider_ActivateInterlock";
        }
    }
}
