using System;
using System.Text;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents a command that can be used to activate/deactivate denied LED on a remote device
    /// </summary>
    [global::System.Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public class ReaderActivateDeniedLedCommand : ReaderCommand
    {
        /// <summary>
        /// The tag of the activation time property.
        /// </summary>
        public const string ActivationTimeTag = "ActivationTime";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ReaderActivateDeniedLedCommand
        /// </summary>
        public ReaderActivateDeniedLedCommand()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderActivateDeniedLedCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="activationTime">The activation time.</param>
        public ReaderActivateDeniedLedCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, TimeSpan? activationTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, activationTime, MessageFormat.None, null)       
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderActivateDeniedLedCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the Reader is restored.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will force the remote device to restore the denied LED.
        /// </remarks>
        public ReaderActivateDeniedLedCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, MessageFormat.None, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderActivateDeniedLedCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the Reader was cancelled.</param>
        /// <param name="activationTime">The activation time.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will force the remote device to restore the denied LED.
        /// </remarks>
        public ReaderActivateDeniedLedCommand(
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
            // Null means no activation time was given. The restore-only constructor always passes
            // null.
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

            builder.Append("className=ReaderActivateDeniedLedCommand");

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
            // This is a plain auto-property. Nothing else in this class reads or checks it.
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
            // Restore selects the deactivate key; otherwise the activate key is used.
            return Restore ? "TransactionProvider_DeactivateDeniedLed" : "TransactionProvider_ActivateDeniedLed";
        }
    }
}
