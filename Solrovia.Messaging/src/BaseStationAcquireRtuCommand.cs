using System;
using Solrovia.Attributes;
using Enums = Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Used to specify that the base station should attempt to acquire the RTU.  The base station will
    /// create a connection with the RTU if it doesn't already exist.
    /// </summary>
    /// <remarks>
    /// This command is used by a Alarm Monitoring Provider. The Alarm Monitoring Provider sends the
    /// command embedded within an ExtendedOpenSolroviaMessage object.
    /// </remarks>
    [Serializable, SimulateMessage, FormatMessageDescription]
    public sealed class BaseStationAcquireRtuCommand : BaseStationRtuCommand
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationAcquireRtuCommand"/> class.
        /// </summary>
        public BaseStationAcquireRtuCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationAcquireRtuCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address of this message.</param>
        /// <param name="logicalTargetAddress">The logical target address of this message, this is usually 
        /// the address of the Base Station.</param>
        /// <param name="timeToLive">The time the message is allowed to move through the system.</param>
        /// <param name="objectId">The id of the Base Station</param>
        /// <param name="rtuNumber">The number of the RTU that the base station should attempt to acquire.</param>
        public BaseStationAcquireRtuCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive,            
            int objectId, int rtuNumber) : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, rtuNumber, Enums.CauseType.RemoteCommand, Enums.MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationAcquireRtuCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address of this message.</param>
        /// <param name="logicalTargetAddress">The logical target address of this message, this is usually 
        /// the address of the Base Station.</param>
        /// <param name="timeToLive">The time the message is allowed to move through the system.</param>
        /// <param name="objectId">The id of the Base Station</param>
        /// <param name="rtuNumber">The number of the RTU that the base station should attempt to acquire.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed payload</param>
        public BaseStationAcquireRtuCommand(LogicalAddress logicalSourceAddress,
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
            // All base station commands shown report Others, so the string type below is what
            // tells them apart.
            get { return Enums.OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// Gets the command type.
        /// </summary>
        /// <value>The command type.</value>
        [DoNotLog]
        public override string CommandTypeString
        {
            // Kept identical to the text in the default description and the class-specific string,
            // so both stay in step through one static method.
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
                // Always empty, so appending it adds nothing to the description.
                string description = String.Empty;

                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("Command: ");
                builder.Append(getCommandType());
                builder.Append(description);
                // ObjectType is always named here, for example "Command:
                // TransactionProvider_BaseStationAcquireRtuCommand - BaseStation 3 ", with a
                // trailing space after the id.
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
            // The base topic goes first and this class adds its own key=value pair ended by a
            // semicolon, so entries stay semicolon separated.
            base.GetTopic(builder);
            builder.Append("className=BaseStationAcquireRtuCommand");
            builder.Append(';');
        }

        static string getCommandType()
        {
            return "TransactionProvider_BaseStationAcquireRtuCommand";
        }
    }
}
