using System;
using Solrovia.Attributes;
using Enums = Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Used for requesting the details of the account on an RTU on a Base Station
    /// </summary>
    /// <remarks>
    /// This command is used by a Alarm Monitoring Provider. The Alarm Monitoring Provider sends the
    /// command embedded within an ExtendedOpenSolroviaMessage object. Each Active Virtual Route
    /// command has a common header and this tupe of command has the common header along with
    /// fields that are specific to this type of command embedded in it. The Alarm Monitoring Provider
    /// itself does not have direct access to a route object.
    /// </remarks>
    [Serializable, SimulateMessage, FormatMessageDescription]
    public sealed class BaseStationRtuRequestAccountDetailsCommand : BaseStationRtuCommand
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuRequestAccountDetailsCommand"/> class.
        /// </summary>
        public BaseStationRtuRequestAccountDetailsCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuRequestAccountDetailsCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>        
        public BaseStationRtuRequestAccountDetailsCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, 0, 0, Enums.CauseType.RemoteCommand, Enums.MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuRequestAccountDetailsCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The id of the interface</param>
        /// <param name="rtuNumber">The id of the destination RTU</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed payload</param>
        public BaseStationRtuRequestAccountDetailsCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive,            
            int objectId, int rtuNumber,
            Enums.CauseType cause, Enums.MessageFormat format, byte[] payload)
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
            // Reports Others, like the other base station RTU commands.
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
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("Command: ");
                builder.Append(getCommandType());
                // With the short constructor both ids are 0, giving "Command:
                // TransactionProvider_BaseStationRtuRequestAccountDetailsCommand - BaseStation 0
                // ".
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
            // Base entries first, then this class name as one more semicolon-ended pair.
            base.GetTopic(builder);
            builder.Append("className=BaseStationRtuRequestAccountDetailsCommand");
            builder.Append(';');
        }

        static string getCommandType()
        {
            return "TransactionProvider_BaseStationRtuRequestAccountDetailsCommand";
        }
    }
}
