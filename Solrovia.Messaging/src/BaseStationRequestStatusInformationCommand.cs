using System;
using Solrovia.Attributes;
using Enums = Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Used for requesting a Base Station to give the status information.
    /// </summary>
    /// <remarks>
    /// This command is used by a Alarm Monitoring Provider. The Alarm Monitoring Provider sends the
    /// command embedded within an ExtendedOpenSolroviaMessage object. Each Active Virtual Route
    /// command has a common header and this type of command has the common header along with
    /// fields that are specific to this type of command embedded in it.
    /// </remarks>
    [Serializable, SimulateMessage, FormatMessageDescription]
    public class BaseStationRequestStatusInformationCommand : CommandMessage
    {
        /// <summary>
        /// The <see cref="RequestType"/> tag.
        /// </summary>
        public const string RequestTypeTag = "RequestType";

        /// <summary>
        /// The <see cref="CpuPort"/> tag.
        /// </summary>
        public const string CpuPortTag = "CpuPort";

        /// <summary>
        /// The CpuPortIsNull tag.
        /// </summary>
        public const string CpuPortIsNullTag = "CpuPortIsNull";
		
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRequestStatusInformationCommand"/> class.
        /// </summary>
        public BaseStationRequestStatusInformationCommand()
            : base(OpenAlveVikType.BaseStation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRequestStatusInformationCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="requestType">The information to request about the base station status.</param>
        /// <param name="cpuPort">The CPU port for which to retrieve status information.</param>
        public BaseStationRequestStatusInformationCommand(LogicalAddress logicalSourceAddress,
                                                  LogicalAddress logicalTargetAddress, TimeSpan timeToLive,
                                                  Enums.BaseStationRequestStatusInformationCommandType requestType,
                                                  int? cpuPort)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, 0, requestType, cpuPort, Enums.CauseType.RemoteCommand, Enums.MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRequestStatusInformationCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The id of the base station</param>
        /// <param name="requestType">The information to request about the base station status.</param>
        /// <param name="cpuPort">The CPU port for which to retrieve status information.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed payload</param>
        public BaseStationRequestStatusInformationCommand(LogicalAddress logicalSourceAddress,
                                                  LogicalAddress logicalTargetAddress, TimeSpan timeToLive,
                                                  int objectId,
                                                  Enums.BaseStationRequestStatusInformationCommandType requestType,
                                                  int? cpuPort,
                                                  Enums.CauseType cause, Enums.MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.BaseStation, objectId, cause, format, payload)
        {
            // Set after the base constructor so the request type and port are part of the message
            // built by the base.
            RequestType = requestType;
            // Null means no particular CPU port was given; the shorter constructor passes it
            // through unchanged and uses object id 0.
            CpuPort = cpuPort;
        }

        #endregion

        /// <summary>
        /// The type of status information to request about the base station
        /// </summary>
        /// <value>The type of the request.</value>
        [PropertyPrivateImplementer(RequestTypeTag)]
        [DescriptionFormatProperty(false)]
        public Enums.BaseStationRequestStatusInformationCommandType RequestType { get; set; }

        /// <summary>
        /// The CPU port for which to retrieve status information
        /// </summary>
        /// <value>The CPU port.</value>
        [PropertyPrivateImplementer(CpuPortTag)]
        [DescriptionFormatProperty(false)]
        public int? CpuPort { get; set; }

        /// <summary>
        /// Gets an <see cref="Messaging.Enums.OpenSolroviaCommandType"/> associated with this instance.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override Enums.OpenSolroviaCommandType CommandType
        {
            // Reports Others, so the command type string is what identifies this request.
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
                // Object type is always BaseStation here, so this yields text like "Command:
                // TransactionProvider_BaseStationRequestStatusInformationCommand - BaseStation 0
                // ". The request type and port are left out of it.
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
            // Base topic entries first, then this class name as one more semicolon-ended pair.
            base.GetTopic(builder);
            builder.Append("className=BaseStationRequestStatusInformationCommand");
            builder.Append(';');
        }

        static string getCommandType()
        {
            return "TransactionProvider_BaseStationRequestStatusInformationCommand";
        }
    }
}
