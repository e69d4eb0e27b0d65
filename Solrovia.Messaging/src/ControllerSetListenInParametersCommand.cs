namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Core;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;

    /// <summary>
    /// OPC Controller Command - Set ListenIn Parameters.
    /// </summary>
    [Serializable,
        SimulateMessage,
        FormatMessageDescription]
    public class ControllerSetListenInParametersCommand : CommandMessage
    {
        /// <summary>
        /// The retry tag.
        /// </summary>
        public const string RetryTag = "Retry";

        /// <summary>
        /// The time to stay tag.
        /// </summary>
        public const string TimeToStayTag = "TimeToStay";

        /// <summary>
        /// The telephone number tag.
        /// </summary>
        public const string TelephoneNumberTag = "TelephoneNumber";
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetListenInParametersCommand"/> class.
        /// </summary>
        /// <remarks>
        /// To be used when serializing.
        /// </remarks>
        public ControllerSetListenInParametersCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetListenInParametersCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="numberOfRetry">Number of retry.</param>
        /// <param name="timeToStay">Time to stay.</param>
        /// <param name="telephoneNumber">telephone number</param>
        public ControllerSetListenInParametersCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            ushort numberOfRetry,
            ushort timeToStay,
            string telephoneNumber)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, numberOfRetry, timeToStay, telephoneNumber, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetListenInParametersCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="retry">Number of retries.</param>
        /// <param name="timeToStay">Time to stay.</param>
        /// <param name="telephoneNumber">Telephone number.</param>
        /// <param name="format">Message format.</param>
        /// <param name="payload">Command payload.</param>
        public ControllerSetListenInParametersCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            ushort retry,
            ushort timeToStay,
            string telephoneNumber,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
            // The numberOfRetry argument of the shorter constructor arrives here as retry; both
            // the retry count and TimeToStay are ushort, so each is limited to 0 through 65535.
            this.Retry = retry;
            this.TimeToStay = timeToStay;
            // The telephone number is stored as given, without validation, so null and empty
            // strings pass through.
            this.TelephoneNumber = telephoneNumber;
        }

        /// <summary>
        /// Gets or sets the number of retry.
        /// </summary>
        /// <value>The number of retry.</value>
        [PropertyPrivateImplementer("Retry"),
            DescriptionFormatProperty(false)]
        public ushort Retry { get; set; }

        /// <summary>
        /// Gets or sets the time to stay.
        /// </summary>
        /// <value>The number of time to stay.</value>
        [PropertyPrivateImplementer("TimeToStay"), 
            DescriptionFormatProperty(false)]
        public ushort TimeToStay { get; set; }

        /// <summary>
        /// Gets or sets the telephone number 
        /// </summary>
        /// <value>The telephone number</value>
        [PropertyPrivateImplementer("TelephoneNumber"), 
            DescriptionFormatProperty(false)]
        public string TelephoneNumber { get; set; }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        public override OpenSolroviaCommandType CommandType
        {
            // This property has no RequiredForLookup attribute, unlike the same property on
            // ControllerSetIdCommand.
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <value>The command type string.</value>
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
                
                // The object id is padded with a space on both sides, so the text ends in a space.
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

            // The class name is appended after the base topics as a key=value pair ending in ';'.
            builder.Append(@"className=ControllerSetListenInParametersCommand");
            builder.Append(';');
        }


        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <returns>The command type.</returns>
        private static string getCommandType()
        {
            // This value feeds both CommandTypeString and DefaultDescription.
            return "TransactionProvider_ControllerSetListenInParametersCommand";
        }

    }

}
