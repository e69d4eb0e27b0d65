using System;
using Solrovia.Attributes;
using Enums = Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Used to stipulate that the Base Station keep the connection to an RTU until the time expires
    /// </summary>
    /// <remarks>
    /// This command is used by a Alarm Monitoring Provider. The Alarm Monitoring Provider sends the
    /// command embedded within an ExtendedOpenSolroviaMessage object. Each Active Virtual Route
    /// command has a common header and this type of command has the common header along with
    /// fields that are specific to this type of command embedded in it. The Alarm Monitoring Provider
    /// itself does not have direct access to a route object.
    /// </remarks>
    [Serializable, SimulateMessage, FormatMessageDescription]
    public sealed class BaseStationRtuDialStayOnlineCommand : BaseStationRtuCommand
    {
        /// <summary>
        /// The <see cref="StayOnlineTime"/> tag.
        /// </summary>
        public const string StayOnlineTimeTag = "StayOnlineTime";        

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuDialStayOnlineCommand"/> class.
        /// </summary>
        public BaseStationRtuDialStayOnlineCommand()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuDialStayOnlineCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address of this message.</param>
        /// <param name="logicalTargetAddress">The logical target address of this message, this is usually 
        /// the address of the Base Station.</param>
        /// <param name="timeToLive">The time the message is allowed to move through the system.</param>
        /// <param name="objectId">The id of the Base Station</param>
        /// <param name="rtuNumber">The number of the RTU that the base station should stay online with.</param>
        /// <param name="stayOnlineTime">The duration of the stay online timer. If zero is specified then a default
        /// time as configured in SysAdmin will be used.</param>
        public BaseStationRtuDialStayOnlineCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive,            
            int objectId, int rtuNumber, TimeSpan stayOnlineTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, rtuNumber, stayOnlineTime,Enums.CauseType.RemoteCommand, Enums.MessageFormat.None, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuDialStayOnlineCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address of this message.</param>
        /// <param name="logicalTargetAddress">The logical target address of this message, this is usually 
        /// the address of the Base Station.</param>
        /// <param name="timeToLive">The time the message is allowed to move through the system.</param>
        /// <param name="objectId">The id of the Base Station</param>
        /// <param name="rtuNumber">The number of the RTU that the base station should stay online with.</param>
        /// <param name="stayOnlineTime">The duration of the stay online timer. If zero is specified then a default
        /// time as configured in SysAdmin will be used.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed payload</param>
        public BaseStationRtuDialStayOnlineCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive,            
            int objectId, int rtuNumber, TimeSpan stayOnlineTime,
            Enums.CauseType cause, Enums.MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, rtuNumber, cause, format, payload)
        {
            // Stored exactly as given; a zero time is passed on as zero and no default is filled
            // in here.
            StayOnlineTime = stayOnlineTime;
        }

        #endregion

        /// <summary>
        /// Gets or sets the time the RTU connection should remain online                
        /// <para/>
        /// Duration of the stay online timer. If zero is specified then a default
        /// time as configured in SysAdmin will be used.
        /// </summary>
        /// <value>The stay online time.</value>
        [PropertyPrivateImplementer(StayOnlineTimeTag)]
        [DescriptionFormatProperty(false)]
        public TimeSpan StayOnlineTime { get; set; }

        /// <summary>
        /// Gets an <see cref="Messaging.Enums.OpenSolroviaCommandType"/> associated with this instance.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override Enums.OpenSolroviaCommandType CommandType
        {
            // Reports Others, so only the command type string marks this as a stay online request.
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
                // The stay online time is not part of the description, which reads like "Command:
                // TransactionProvider_BaseStationRtuDialStayOnlineCommand - BaseStation 4 ".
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
            // The base topic is written first, then this class name ended by a semicolon.
            base.GetTopic(builder);
            builder.Append("className=BaseStationRtuDialStayOnlineCommand");
            builder.Append(';');
        }

        static string getCommandType()
        {
            return "TransactionProvider_BaseStationRtuDialStayOnlineCommand";
        }
    }
}
