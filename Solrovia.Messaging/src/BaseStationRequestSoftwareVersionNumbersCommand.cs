using System;
using Solrovia.Attributes;
using Enums = Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Used for requesting a Base Station to give the software version numbers
    /// for the BSC2000 and PCC2000 files.
    /// </summary>
    /// <remarks>
    /// This command is used by a Alarm Monitoring Provider. The Alarm Monitoring Provider sends the
    /// command embedded within an ExtendedOpenSolroviaMessage object. Each Active Virtual Route
    /// command has a common header and this type of command has the common header along with
    /// fields that are specific to this type of command embedded in it.
    /// </remarks>
    [Serializable, SimulateMessage, FormatMessageDescription]
    public class BaseStationRequestSoftwareVersionNumbersCommand : CommandMessage
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRequestSoftwareVersionNumbersCommand"/> class.
        /// </summary>
        public BaseStationRequestSoftwareVersionNumbersCommand()
            : base(OpenAlveVikType.BaseStation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRequestSoftwareVersionNumbersCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The id of the interface</param>
        public BaseStationRequestSoftwareVersionNumbersCommand(LogicalAddress logicalSourceAddress,
                                                      LogicalAddress logicalTargetAddress, TimeSpan timeToLive,
                                                      int objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, Enums.CauseType.RemoteCommand, Enums.MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRequestSoftwareVersionNumbersCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The id of the interface</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed payload</param>
        public BaseStationRequestSoftwareVersionNumbersCommand(LogicalAddress logicalSourceAddress,
                                                      LogicalAddress logicalTargetAddress, TimeSpan timeToLive,
                                                      int objectId,
                                                      Enums.CauseType cause, Enums.MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.BaseStation, objectId, cause, format, payload)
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
            // Reports Others, so only the command type string separates it from other base station
            // commands.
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
                string description = String.Empty;

                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("Command: ");
                builder.Append(getCommandType());
                builder.Append(description);
                // The object type is fixed as BaseStation by every constructor, giving text like
                // "Command: TransactionProvider_BaseStationRequestSoftwareVersionNumbersCommand -
                // BaseStation 2 ".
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
            // The base topic is appended first, then this class name as a semicolon-ended pair.
            base.GetTopic(builder);
            builder.Append("className=BaseStationRequestSoftwareVersionNumbersCommand");
            builder.Append(';');
        }

        static string getCommandType()
        {
            return "TransactionProvider_BaseStationRequestSoftwareVersionNumbersCommand";
        }
    }
}
