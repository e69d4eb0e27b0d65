using System;
using Solrovia.Attributes;
using Enums = Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Used to deactivate an RTU account on the base station
    /// </summary>
    /// <remarks>
    /// This command is used by a Alarm Monitoring Provider. The Alarm Monitoring Provider sends the
    /// command embedded within an ExtendedOpenSolroviaMessage object. Each Active Virtual Route
    /// command has a common header and this tupe of command has the common header along with
    /// fields that are specific to this type of command embedded in it. The Alarm Monitoring Provider
    /// itself does not have direct access to a route object.
    /// </remarks> 
    [Serializable, SimulateMessage, FormatMessageDescription]
    public sealed class BaseStationDeactivateRtuAccountCommand : BaseStationRtuCommand
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationDeactivateRtuAccountCommand"/> class.
        /// </summary>
        public BaseStationDeactivateRtuAccountCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationDeactivateRtuAccountCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address of this message.</param>
        /// <param name="logicalTargetAddress">The logical target address of this message, this is usually 
        /// the address of the Base Station.</param>
        /// <param name="timeToLive">The time the message is allowed to move through the system.</param>
        /// <param name="objectId">The id of the Base Station</param>
        /// <param name="rtuNumber">The number of the RTU that the base station should deactivate the account for.</param>
        public BaseStationDeactivateRtuAccountCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive,            
            int objectId, int rtuNumber)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, rtuNumber, Enums.CauseType.RemoteCommand, Enums.MessageFormat.None, null)
        {            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationDeactivateRtuAccountCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address of this message.</param>
        /// <param name="logicalTargetAddress">The logical target address of this message, this is usually 
        /// the address of the Base Station.</param>
        /// <param name="timeToLive">The time the message is allowed to move through the system.</param>
        /// <param name="objectId">The id of the Base Station</param>
        /// <param name="rtuNumber">The number of the RTU that the base station should deactivate the account for.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed payload</param>
        public BaseStationDeactivateRtuAccountCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive,            
            int objectId, int rtuNumber, Enums.CauseType cause, Enums.MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, rtuNumber, cause, format, payload)
        {
        }
        #endregion
      
        /// <summary>
        /// Gets an <see cref="Messaging.Enums.OpenSolroviaCommandType"/> associated with this instance.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override Enums.OpenSolroviaCommandType CommandType
        {
            // Reports Others like the other base station commands, so the string type is needed to
            // tell it apart.
            get { return Enums.OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// Gets the command type.
        /// </summary>
        /// <value>The command type.</value>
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
                // Always empty, so it adds no text to the description.
                string description = String.Empty;

                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("Command: ");
                builder.Append(getCommandType());
                builder.Append(description);
                // Produces text such as "Command:
                // TransactionProvider_BaseStationDeactivateRtuAccountCommand - BaseStation 3 "
                // with a trailing space.
                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }
                builder.AppendFormat(" {0} ", ObjectId);
                return builder.ToString();
            }
        }

        /// <summary>
        /// Requests that a subclass implementation should be placed on the topic, that 
        /// is separated by a semi colon.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(System.Text.StringBuilder builder)
        {
            // The base entries are written first and this class adds its own semicolon-ended name
            // pair after them.
            base.GetTopic(builder);
            builder.Append("className=BaseStationDeactivateRtuAccountCommand");
            builder.Append(';');
        }

        static string getCommandType()
        {
            return "TransactionProvider_BaseStationDeactivateRtuAccountCommand";
        }
    }
}
