namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Command message used to tell the Inovonics transaction provider to register/deregister an input transmitter.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class IODeviceInovonicsRegisterTransmitterCommand : CommandMessage
    {
        /// <summary>
        /// Name of the tag.
        /// </summary>
        public const string InputNumberTag = "InputNumber";

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceInovonicsRegisterTransmitterCommand"/> class.
        /// </summary>
        public IODeviceInovonicsRegisterTransmitterCommand()
            : base(OpenAlveVikType.IODeviceAny)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceInovonicsRegisterTransmitterCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="inputNumber">The input number.</param>
        public IODeviceInovonicsRegisterTransmitterCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            ushort inputNumber)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, inputNumber, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceInovonicsRegisterTransmitterCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectId">The object Id.</param>
        /// <param name="inputNumber">The input number.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public IODeviceInovonicsRegisterTransmitterCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            int objectId,
            ushort inputNumber,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.IODeviceAny, objectId, format, payload)
        {
            // Stored after the base constructor has run, so the value is in place before any later
            // read of the message.
            InputNumber = inputNumber;
        }

        /// <summary>
        /// Gets or sets the input number.
        /// </summary>
        /// <value>
        /// The input number.
        /// </value>
        [PropertyPrivateImplementer(InputNumberTag)]
        [DescriptionFormatProperty(false)]
        public ushort InputNumber { get; set; }

        /// <summary>
        /// Gets the debug command type as defined for ConfigIt!
        /// Used by the IODeviceInovonicsRegisterTransmitterCommand's message handler to determine the command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // The handler uses this value for lookup, so changing it changes which handler matches
            // this message.
            get
            {
                // Register and deregister share this one value; the handler tells them apart by
                // the message type, not by this value.
                return OpenSolroviaCommandType.Others;
            }
        }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <returns>The command type string.</returns>
        [DoNotLog]
        public override string CommandTypeString
        {
            // Comes from the same helper as the description, so the logged command name and the
            // reported type string always agree.
            get { return getCommandType(); }
        }

        /// <summary>
        /// Overridden to display a default description of the message.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            // Builds text such as "Command:
            // TransactionProvider_IODeviceInovonicsRegisterTransmitterCommand - IODeviceAny 12 "
            // for object id 12, with a trailing space.
            get
            {
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.Append("Command: ");
                stringBuilder.Append(getCommandType());

                // The object-type segment and its " - " separator are added only when the type's
                // text is non-empty.
                if (ObjectType.ToString().Length > 0)
                {
                    stringBuilder.Append(" - ");
                    stringBuilder.Append(ObjectType.ToString());
                }

                // The id is padded with a space on both sides, so the result always ends in a
                // space.
                stringBuilder.AppendFormat(" {0} ", ObjectId);

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Forms the topic for this message.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic is written first and the class name is appended after it, so the base
            // fields keep their leading position.
            base.GetTopic(builder);
            // The topic is a run of "key=value;" pairs, and subscribers filtering on this exact
            // class name depend on this text.
            builder.Append("className=IODeviceInovonicsRegisterTransmitterCommand");
            // Each pair ends with ';' so further pairs can follow without any other separator.
            builder.Append(';');
        }

        /// <summary>
        /// The name is a fixed constant and does not depend on InputNumber or any other state, so
        /// the method can be static.
        /// </summary>
        private static string getCommandType()
        {
            return "TransactionProvider_IODeviceInovonicsRegisterTransmitterCommand";
        }
    }
}
