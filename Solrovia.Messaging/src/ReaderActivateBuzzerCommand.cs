using System;
using System.Text;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents a command that can be used to activate buzzer on a remote device
    /// </summary>
    [global::System.Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public class ReaderActivateBuzzerCommand : ReaderCommand
    {
        /// <summary>
        /// The tag of the activation time property.
        /// </summary>
        public const string ActivationTimeTag = "ActivationTime";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ReaderActivateBuzzerCommand
        /// </summary>
        public ReaderActivateBuzzerCommand()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderActivateBuzzerCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="activationTime">The activation time.</param>
        public ReaderActivateBuzzerCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, TimeSpan? activationTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, activationTime, MessageFormat.None, null)       
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderActivateBuzzerCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the Reader is restored.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will force the remote device to restore buzzers.
        /// </remarks>
        public ReaderActivateBuzzerCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, MessageFormat.None, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderActivateBuzzerCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the reader will was cancelled.</param>
        /// <param name="activationTime">The activation time.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will force the remote device to restore the buzzers.
        /// </remarks>
        public ReaderActivateBuzzerCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            ushort objectId, 
            bool restore, 
            TimeSpan? activationTime,
            MessageFormat format,
            byte[] payload)
            :
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, CauseType.RemoteCommand, format, payload)
        {
            // Null means no activation time was given. Only the constructor that takes
            // activationTime can pass a value; the restore-only constructor always passes null.
            ActivationTime = activationTime;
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

            builder.Append("className=ReaderActivateBuzzerCommand");

            builder.Append(';');
        }

        #region Properties

        /// <summary>
        /// Gets or sets the activation time.
        /// </summary>
        /// <value>The activation time.</value>
        [Solrovia.Attributes.PropertyPrivateImplementer(ActivationTimeTag)]
        [Solrovia.Attributes.DescriptionFormatProperty(false)]
        public TimeSpan? ActivationTime
        {
            get;
            // This is a plain auto-property. Unlike ReaderAccessCommand.Duration, it is not copied
            // into the wrapped command.
            set;
        }

        /// <summary>
        /// Gets the type of the command as string.
        /// </summary>
        /// <value>The type of the command as string.</value>
        [Solrovia.Attributes.DoNotLog]
        public override String CommandTypeString
        {
            get
            {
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
                // Shape: "Command: <type> - <ObjectType> <ObjectId> ", with the type chosen by
                // Restore.
                builder.Append(getCommandType());

                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }

                // The id is padded with a space on each side. For object 7 the text ends in " 7 ".
                builder.AppendFormat(" {0} ", ObjectId);

                return builder.ToString();
            }
        }

        #endregion

        private string getCommandType()
        {
            // Restore turns the activate key into the deactivate key. There is no separate restore
            // text.
            return Restore ? "TransactionProvider_DeactivateBuzzer" : "TransactionProvider_ActivateBuzzer";
        }
    }
}
