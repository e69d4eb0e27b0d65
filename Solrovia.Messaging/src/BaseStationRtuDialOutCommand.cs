using System;
using Solrovia.Attributes;
using Solrovia.Serialization.Formatters.Asn1;
using Enums = Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Used to stipulate that the Base Station dial a different
    /// number and keep the connection to an RTU until the time expires
    /// </summary>
    /// <remarks>
    /// This command is used by a Alarm Monitoring Provider. The Alarm Monitoring Provider sends the
    /// command embedded within an ExtendedOpenSolroviaMessage object. Each Active Virtual Route
    /// command has a common header and this tupe of command has the common header along with
    /// fields that are specific to this type of command embedded in it. The Alarm Monitoring Provider
    /// itself does not have direct access to a route object.
    /// </remarks>
    [Serializable, SimulateMessage, FormatMessageDescription]
    public sealed class BaseStationRtuDialOutCommand : BaseStationRtuCommand
    {
        #region Constructors

        /// <summary>
        /// The <see cref="DialGroup"/> tag.
        /// </summary>
        public const string DialGroupTag = "DialGroup";

        /// <summary>
        /// The DialGroupIsNull tag.
        /// </summary>
        public const string DialGroupIsNullTag = "DialGroupIsNull";

        /// <summary>
        /// The <see cref="PhoneNumber"/> tag.
        /// </summary>
        public const string PhoneNumberTag = "PhoneNumber";

        /// <summary>
        /// The PhoneNumberIsNull tag.
        /// </summary>
        public const string PhoneNumberIsNullTag = "PhoneNumberIsNull";

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuDialOutCommand"/> class.
        /// </summary>
        public BaseStationRtuDialOutCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuDialOutCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address of this message.</param>
        /// <param name="logicalTargetAddress">The logical target address of this message, this is usually 
        /// the address of the Base Station.</param>
        /// <param name="timeToLive">The time the message is allowed to move through the system.</param>
        /// <param name="objectId">The id of the Base Station</param>
        /// <param name="rtuNumber">The number of the RTU that the base station should stay online with.</param>
        /// <param name="stayOnlineTime">The duration of the timer. If zero is specified then a default
        /// time as configured in SysAdmin will be used.</param>
        /// <param name="dialGroup">An optional dial group that should be used for dialing. If this is a null the default dial group is used.</param>
        /// <param name="phoneNumber">An optional phone number that should be used for dialing. If this is a null, the default phone
        /// number for the hot spare is used.</param>
        public BaseStationRtuDialOutCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive,            
            int objectId, int rtuNumber, TimeSpan stayOnlineTime, int? dialGroup, string phoneNumber)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, rtuNumber, stayOnlineTime, dialGroup, phoneNumber, Enums.CauseType.RemoteCommand, Enums.MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuDialOutCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address of this message.</param>
        /// <param name="logicalTargetAddress">The logical target address of this message, this is usually 
        /// the address of the Base Station.</param>
        /// <param name="timeToLive">The time the message is allowed to move through the system.</param>
        /// <param name="objectId">The id of the Base Station</param>
        /// <param name="rtuNumber">The number of the RTU that the base station should stay online with.</param>
        /// <param name="stayOnlineTime">The duration of the timer. If zero is specified then a default
        /// time as configured in SysAdmin will be used.</param>
        /// <param name="dialGroup">An optional dial group that should be used for dialing. If this is a null the default dial group is used.</param>
        /// <param name="phoneNumber">An optional phone number that should be used for dialing. If this is a null, the default phone
        /// number for the hot spare is used.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed payload</param>
        public BaseStationRtuDialOutCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive,            
            int objectId, int rtuNumber, TimeSpan stayOnlineTime,
            int? dialGroup, string phoneNumber,
            Enums.CauseType cause, Enums.MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, rtuNumber, cause, format, payload)
        {
            // A zero time is stored as given; choosing a default for zero is left to the receiver.
            StayOnlineTime = stayOnlineTime;
            // Null dial group and null phone number are kept as null to mark them as not given.
            DialGroup = dialGroup;
            PhoneNumber = phoneNumber;            
        }

        #endregion

        /// <summary>
        /// Gets or sets the time the RTU connection should remain online                
        /// <para/>
        /// Duration of the timer. If zero the is specified then a default
        /// time as configured in SysAdmin will be used.
        /// </summary>
        /// <value>The stay online time.</value>
        [DescriptionFormatProperty(false)]
        public TimeSpan StayOnlineTime { get; set; }

        

        /// <summary>
        /// Gets or sets the stay online time in minutes.
        /// </summary>
        /// <value>The stay online time in minutes.</value>
        [DoNotLog]
        [Asn1Ignore]
        public int StayOnlineTimeInMinutes
        {
            get
            {
                // The cast truncates toward zero, so 90 seconds reads as 1 minute and 59 seconds
                // as 0; whole minutes beyond int range overflow.
                return (int)StayOnlineTime.TotalMinutes;
            }
            set
            {
                // Only whole minutes are stored, for example 5 becomes 00:05:00; any seconds set
                // earlier are lost.
                StayOnlineTime = new TimeSpan(0, (int)value, 0);
            }
        }  

        /// <summary>
        /// Gets or sets the optional dial group that should be used for dialing.
        /// </summary>
        /// <value>The dial group.</value>
        [PropertyPrivateImplementer(DialGroupTag)]
        [DescriptionFormatProperty(false)]
        public int? DialGroup { get; set; }

        /// <summary>
        /// Gets or sets the optional phone number that should be used for dialing.
        /// </summary>
        /// <value>The phone number.</value>
        [PropertyPrivateImplementer(PhoneNumberTag)]
        [DescriptionFormatProperty(false)]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Gets an <see cref="Messaging.Enums.OpenSolroviaCommandType"/> associated with this instance.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override Enums.OpenSolroviaCommandType CommandType
        {
            // Reports Others, so the command type string identifies the dial out request.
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
                // The description holds only the type, object type and object id; dial group,
                // phone number and online time are not shown.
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
            // Base topic entries first, then this class name as a semicolon-ended pair.
            base.GetTopic(builder);
            builder.Append("className=BaseStationRtuDialOutCommand");
            builder.Append(';');
        }

        static string getCommandType()
        {
            return "TransactionProvider_BaseStationRtuDialOutCommand";
        }
    }
}
