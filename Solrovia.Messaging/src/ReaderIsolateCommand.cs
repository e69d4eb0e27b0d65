using System;
using System.Text;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Command sent to a Reader to isolate the reader
    /// </summary>
    [global::System.Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    [ResultingEvent("ReaderEventType.Isolated")]
    public class ReaderIsolateCommand : ReaderCommand
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderIsolateCommand"/> class.
        /// </summary>
        public ReaderIsolateCommand()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the Reader is cancelled.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will cancel the Reader.
        /// </remarks>
        public ReaderIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore)

            : this(logicalSourceAddress,
            logicalTargetAddress,
            timeToLive,
            objectId,
            restore,
            MessageFormat.None,
            null)        
        {
           
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>        
        /// <param name="restore">If set to <c>true</c> the reader is cancelled.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will cancel the Reader.
        /// </remarks>
        public ReaderIsolateCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            bool restore,
            MessageFormat format,
            byte[] payload)
            :
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, CauseType.RemoteCommand, format, payload)
        {
 
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic entries go first, then this class's name entry ended by ';'.
            base.GetTopic(builder);

            builder.Append("className=ReaderIsolateCommand");

            builder.Append(';');
        }
        #endregion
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
                // The text is chosen from Restore on every read.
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
            // Restore selects the de-isolate key; false selects the isolate key.
            return Restore ? "TransactionProvider_DeisolateReader" : "TransactionProvider_IsolateReader";
        }
    }
}
