namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Represents a door unforce in reader command.
    /// </summary>
    [SimulateMessage]
    [FormatMessageDescription]
    [Serializable]
    [ExternalApplicationUse("Unison.P2")]
    public sealed class DoorUnforceInReaderCommand : DoorCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoorUnforceInReaderCommand" /> class.
        /// </summary>
        public DoorUnforceInReaderCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorUnforceInReaderCommand" /> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        public DoorUnforceInReaderCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, true, CauseType.None, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Gets the topic to save the event to.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic comes first, then this class name, ending with ';' like the other
            // segments.
            base.GetTopic(builder);
            builder.Append("className=DoorUnforceInReaderCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the default message topic to use for this type of message.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString
        {
            get
            {
                // This fixed key names the description for this command.
                return "TransactionProvider_DoorUnforceInReaderCommand";
            }
        }
    }
}
