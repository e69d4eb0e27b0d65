using System;
using System.Text;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Elevator Unforce command.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public class ElevatorUnforceCommand : ElevatorCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElevatorUnforceCommand"/> class for using during deserialization.
        /// </summary>
        public ElevatorUnforceCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElevatorUnforceCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        public ElevatorUnforceCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, MessageFormat.None, null)
        { }

        /// <summary>
        /// Every unforce passes false for the base flag and CauseType.None. The object type comes
        /// from ElevatorCommand rather than being passed here.
        /// </summary>
        public ElevatorUnforceCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, CauseType.None, format, payload)
        {
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }
        }

        //The same as the RTN it's replaced for
        [DoNotLog]
        public override string CommandTypeString
        {
            // CommandTypeString and the description prefix share one fixed name.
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

                // The separator and ObjectType text appear only when ObjectType renders as
                // non-empty.
                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    returnStr.Append(ObjectType.ToString());
                }

                // The object id closes the description, followed by a trailing space.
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
            // Receivers match this class name in the topic, so it must follow any rename of the
            // class.
            builder.Append("className=ElevatorUnforceCommand");
            builder.Append(';');
        }

        private static string getCommandType()
        {
            return "TransactionProvider_ElevatorUnforceCommand";
        }
    }
}
