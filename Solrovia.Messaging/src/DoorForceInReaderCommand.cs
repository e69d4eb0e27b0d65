namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Represents a door force in reader command.
    /// </summary>
    [SimulateMessage]
    [FormatMessageDescription]
    [Serializable]
    [ExternalApplicationUse("Unison.P2")]
    [ResultingEvent("ReaderEventType.LevelOverride")]
    public class DoorForceInReaderCommand : ForceCommand<AccessPointLevel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoorForceInReaderCommand" /> class.
        /// </summary>
        public DoorForceInReaderCommand()
            : base(OpenAlveVikType.AccessPoint)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorForceInReaderCommand" /> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="forceLevel">The force level.</param>
        /// <param name="forceTime">The force time.</param>
        public DoorForceInReaderCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, AccessPointLevel forceLevel, TimeSpan? forceTime)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.AccessPoint, objectId, false, forceLevel, forceTime, MessageFormat.None, null)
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
            builder.Append("className=DoorForceInReaderCommand");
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
                // This fixed key names the description for this command; the force level does not
                // change it.
                return "TransactionProvider_DoorForceInReaderCommand";
            }
        }
    }
}
