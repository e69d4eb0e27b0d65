using System;
using System.Collections.Generic;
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
    public class ReaderAccessCommand : ReaderCommand
    {
        /// <summary>
        /// The tag of the has duration property.
        /// </summary>
        public const string HasDurationTag = "HasDuration";

        /// <summary>
        /// The tag of the duration property.
        /// </summary>
        public const string DurationTag = "Duration";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderAccessCommand" /> class.
        /// </summary>
        public ReaderAccessCommand()
        {

        }
       
        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderAccessCommand "/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the reader is cancelled.</param>
        /// <param name="accessTime">The time the door will remain unlocked for</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will force the remote device to de-activate the upload criteria.
        /// </remarks>
        public ReaderAccessCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, bool restore, TimeSpan? accessTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, accessTime, MessageFormat.None, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderAccessCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the reader is cancelled.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will force the remote device to de-activate the upload criteria.
        /// </remarks>
        public ReaderAccessCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, MessageFormat.None, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderAccessCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the reader is cancelled.</param>
        /// <param name="accessTime">The access time in milliseconds.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will force the remote device to de-activate the upload criteria.
        /// </remarks>
        public ReaderAccessCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            ushort objectId, 
            bool restore, 
            TimeSpan? accessTime,
            MessageFormat format,
            byte[] payload)
            :
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, CauseType.RemoteCommand, format, payload)
        {

            // HasDuration is set first. When accessTime is null, Duration is never touched, so the
            // duration in the wrapped command is left as it was.
            HasDuration = accessTime.HasValue;

            if (accessTime.HasValue)
                Duration = accessTime.Value;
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

            builder.Append("className=ReaderAccessCommand");

            builder.Append(';');
        }

        #region Properties

        /// <summary>
        /// Gets the type of the wrapped command type.
        /// </summary>
        /// <value>The type of the wrapped command.</value>
        [Solrovia.Attributes.DoNotLog]
        public sealed override Type WrappedType
        {
            // Sealed. The Duration setter below relies on MessageBase being an AccessCommand to
            // set DurationType.
            get { return typeof(Solrovia.Commands.CommandsCommon.AccessCommand); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has a duration.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has duration; otherwise, <c>false</c>.
        /// </value>
        [Solrovia.Attributes.PropertyPrivateImplementer(HasDurationTag)]
        [Solrovia.Attributes.DescriptionFormatProperty(false)]
        public bool HasDuration
        {
            // Stored here, not in the wrapped command. AccessTime reads it to decide whether
            // Duration counts.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration.</value>
        [Solrovia.Attributes.PropertyPrivateImplementer(DurationTag)]
        [Solrovia.Attributes.DescriptionFormatProperty(false)]
        public TimeSpan Duration
        {
            get
            {
                // The value lives in the wrapped command message. The cast throws
                // InvalidCastException if that message does not implement
                // ICommandContainsDuration.
                return ((Solrovia.Commands.CommandsCommon.ICommandContainsDuration)CommandMessageBase).Duration;
            }
            set
            {
                ((Solrovia.Commands.CommandsCommon.ICommandContainsDuration)CommandMessageBase).Duration = value;

                // MessageBase is checked with "as", not a cast. If it is not an AccessCommand, the
                // duration is still stored, but DurationType is not set.
                Solrovia.Commands.CommandsCommon.AccessCommand accessCommand = MessageBase as Solrovia.Commands.CommandsCommon.AccessCommand;

                // Only a positive duration makes the type Fixed. Zero or a negative value leaves
                // DurationType as it was. This setter never switches it back from Fixed.
                if (accessCommand != null && value > TimeSpan.Zero)
                {
                    accessCommand.DurationType = DurationType.Fixed;
                }
            }
        }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration.</value>
        [Solrovia.Attributes.DescriptionFormatProperty(false)]
        [Solrovia.Attributes.DoNotLog]
        [Asn1Ignore]
        public TimeSpan? AccessTime
        {
            get
            {
                // Returns null while HasDuration is false, even if Duration still holds an earlier
                // value.
                if (!HasDuration)
                    return null;

                return Duration;
            }
            set
            {
                // Null clears HasDuration and writes TimeSpan.Zero. Because zero is not positive,
                // DurationType is left unchanged.
                HasDuration = value.HasValue;
                Duration = value.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets the type of the command as string.
        /// </summary>
        /// <value>The type of the command as string.</value>
        [Solrovia.Attributes.DoNotLog]
        public override string CommandTypeString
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
                builder.Append(getCommandType());

                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType);
                }

                builder.AppendFormat(" {0} ", ObjectId);

                return builder.ToString();
            }
        }

        #endregion

        private string getCommandType()
        {
            // Restore gives the "Normal" key and otherwise the "Access" key, so a restore reads as
            // a return to normal access.
            return Restore ? "TransactionProvider_ReaderAccess_Normal" : "TransactionProvider_ReaderAccess_Access";
        }
    }
}
