using System;
using System.Text;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents a command that is used to issue an access command. 
    /// </summary>
    /// <remarks>
    /// The reader, upon receiving this command, will attempt to access the reader and issue the default access events.
    /// </remarks>
    [global::System.Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ReaderExtendedAccessCommand : ReaderCommand
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderExtendedAccessCommand" /> class.
        /// </summary>
        public ReaderExtendedAccessCommand()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderExtendedAccessCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        public ReaderExtendedAccessCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderExtendedAccessCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public ReaderExtendedAccessCommand
            (
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            ushort objectId, 
            MessageFormat format,
            byte[] payload
            )
            :
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, CauseType.RemoteCommand, format, payload)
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

            builder.Append("className=ReaderExtendedAccessCommand");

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
                // The text is fixed. Restore is always false for this command, since the
                // constructor passes false.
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
                // Shape: "Command: TransactionProvider_ReaderExtendedAccess - <ObjectType>
                // <ObjectId> ".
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

        private static string getCommandType()
        {
            // Static because no instance state is read.
            return "TransactionProvider_ReaderExtendedAccess";
        }
    }
}
