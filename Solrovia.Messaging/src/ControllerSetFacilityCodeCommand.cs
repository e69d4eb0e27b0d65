namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;
    using Attributes;

    /// <summary>
    /// A command used to set the RTU's facility code.
    /// </summary>
    [Serializable, 
        SimulateMessage,
        FormatMessageDescription]
    public class ControllerSetFacilityCodeCommand : CommandMessage
    {
        /// <summary>
        /// For serialization.
        /// </summary>
        public const string FacilityCodeTag = "NumOfRetry";

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetFacilityCodeCommand"/> class.
        /// </summary>
        public ControllerSetFacilityCodeCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetFacilityCodeCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="facilityCode">The facility code.</param>
        public ControllerSetFacilityCodeCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, ushort facilityCode)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, facilityCode, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetFacilityCodeCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="facilityCode">The facility code.</param>
        /// <param name="format">Message format.</param>
        /// <param name="payload">Command payload.</param>
        public ControllerSetFacilityCodeCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, ushort facilityCode, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
            // The facility code is a ushort, so it is limited to 0 through 65535.
            this.FacilityCode = facilityCode;
        }

        /// <summary>
        /// Gets or sets the facility code.
        /// </summary>
        /// <value>RTU facility code.</value>
        [PropertyPrivateImplementer("NumOfRetry"), 
            DescriptionFormatProperty(false)]
        public ushort FacilityCode { get; set; }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        public override OpenSolroviaCommandType CommandType
        {
            // This property has no RequiredForLookup attribute, unlike the same property on
            // ControllerSetIdCommand and ControllerSetTimeCommand.
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <returns>The command type.</returns>
        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <returns>The description.</returns>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // The description variable stays empty, so appending it adds nothing to the
                // output.
                var description = string.Empty;

                var builder = new StringBuilder();

                builder.Append("Command: ");
                builder.Append(getCommandType());
                builder.Append(description);

                // The separator and the object type are appended only when ObjectType.ToString()
                // returns a non-empty string.
                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }

                // The object id is padded with a space on both sides, so the text always ends in a
                // space.
                builder.AppendFormat(" {0} ", ObjectId);

                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The string builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // Add the base class topics.
            base.GetTopic(builder);

            // The class name is appended as a key=value pair ending in ';' after the base topics.
            builder.Append(@"className=ControllerSetFacilityCodeCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <returns>The command type.</returns>
        private static string getCommandType()
        {
            // This value feeds both CommandTypeString and DefaultDescription.
            return "TransactionProvider_ControllerSetFacilityCodeCommand";
        }
    }
}
