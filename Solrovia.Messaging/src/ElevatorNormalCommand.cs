using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Elevator Normal command.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ElevatorNormalCommand : CommandMessage
    {
        /// <summary>
        /// WARNING: This property has been renamed from FloorNumber to ElevatorFloorLevels.
        /// The Xml tag has been kept the same as FloorNumber for backward compatibility. As before,
        /// partners can leave the tag out and allow the default value to be used.
        /// </summary>
        [PropertyPrivateImplementer("FloorNumber")]
        public string ElevatorFloorLevels { get; set; }
        /// <summary>
        /// The value stays "FloorNumber" although the property was renamed. Changing it would stop
        /// existing XML that uses the old tag from mapping onto ElevatorFloorLevels.
        /// </summary>
        public const string ElevatorFloorLevelsTag = "FloorNumber"; //name kept the same for backwrd compat

        /// <summary>
        /// 16-bit unsigned, so only 0 to 65535 can be sent.
        /// </summary>
        public ushort Time { get; set; }
        public const string TimeTag = "Time";

        /// <summary>
        /// Initializes a new instance of the <see cref="ElevatorNormalCommand"/> class.
        /// </summary>
        public ElevatorNormalCommand()
            : base(OpenAlveVikType.Elevator)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElevatorNormalCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="time">The time.</param>
        /// <param name="elevatorFloorLevels">Optional list of floors to allow access to.</param>
        public ElevatorNormalCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, ushort time, string elevatorFloorLevels)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, time, elevatorFloorLevels, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Unlike most commands here, no cause is passed. Time and floor levels are set after the
        /// base has taken the format and payload.
        /// </summary>
        public ElevatorNormalCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, ushort time, string elevatorFloorLevels, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Elevator, objectId, format, payload)
        {
            Time = time;
            ElevatorFloorLevels = elevatorFloorLevels;
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty]
        public override OpenSolroviaCommandType CommandType
        {
            // Reported as Others; lookups rely on this value together with the class name.
            get { return OpenSolroviaCommandType.Others; }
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
                // A null ElevatorFloorLevels yields empty brackets, for example "Command:
                // TransactionProvider_ElevatorNormalCommand ()".
                returnStr.Append(" (" + ElevatorFloorLevels + ")");

                // The separator and ObjectType text are skipped when ObjectType renders as an
                // empty string.
                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    returnStr.Append(ObjectType.ToString());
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
            // Topic filters match this exact class name, so it must change together with the
            // class.
            builder.Append("className=ElevatorNormalCommand");
            builder.Append(';');
        }

        private static string getCommandType()
        {
            return "TransactionProvider_ElevatorNormalCommand";
        }
    }
}
