using System;
using System.Text;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Resets the errors on a port.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public class PortResetErrorsCommand : CommandMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PortResetErrorsCommand"/> class for using during deserialization.
        /// </summary>
        public PortResetErrorsCommand()
            : base(OpenAlveVikType.Port)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortResetErrorsCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="portNumber">The port number.</param>
        public PortResetErrorsCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, UInt16 portNumber)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, portNumber, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// The port number is kept apart from the int object id and is limited to 0 to 65535.
        /// </summary>
        public PortResetErrorsCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, UInt16 portNumber, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Port, objectId, format, payload)
        {
            PortNumber = portNumber;
        }
        /// <summary>
        /// The port number.
        /// </summary>
        [PropertyPrivateImplementer("transmitterOption")]
        [DescriptionFormatProperty(false)]
        public UInt16 PortNumber { get; set; }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty]
        public override OpenSolroviaCommandType CommandType
        {
            // Reported as Reset in lookups.
            get { return OpenSolroviaCommandType.Reset; }
        }

        //The same as the RTN it's replaced for
        [DoNotLog]
        public override string CommandTypeString
        {
            // Shares one fixed name with the description prefix.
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
                // The port number is not included in the description.
                StringBuilder returnStr = new StringBuilder();
                returnStr.Append("Command: " + getCommandType());

                // The separator and ObjectType text are skipped when ObjectType renders as an
                // empty string.
                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    returnStr.Append(ObjectType);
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
            // Topic filters match this exact class name.
            builder.Append("className=PortResetErrorsCommand");
            builder.Append(';');
        }

        private static string getCommandType()
        {
            return "TransactionProvider_PortResetErrorsCommand";
        }
    }
}
