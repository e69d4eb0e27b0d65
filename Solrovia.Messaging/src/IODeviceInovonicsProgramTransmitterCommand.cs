using System;
using System.Text;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Program transmitter command.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class IODeviceInovonicsProgramTransmitterCommand : CommandMessage
    {
        /// <summary>
        /// Tag names for the XML elements. They must stay equal to the names given to
        /// PropertyPrivateImplementer on the two properties below, or the values no longer map.
        /// </summary>
        public const string TransmitterOptionTag = "TransmitterOption";
        public const string TransmitterAddressTag = "TransmitterAddress";

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceInovonicsProgramTransmitterCommand"/> class for using during deserialization.
        /// </summary>
        public IODeviceInovonicsProgramTransmitterCommand()
            : base(OpenAlveVikType.IODevice)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceInovonicsProgramTransmitterCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="transmitterOption">The transmitter option.</param>
        /// <param name="transmitterAddress">The transmitter address.</param>
        public IODeviceInovonicsProgramTransmitterCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, UInt16 transmitterOption, UInt16 transmitterAddress)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, transmitterOption, transmitterAddress, MessageFormat.None, null)
        {}

        /// <summary>
        /// Option and address are both 16-bit unsigned (0 to 65535). They are stored after the base
        /// has taken the object id, format and payload.
        /// </summary>
        public IODeviceInovonicsProgramTransmitterCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, UInt16 transmitterOption, UInt16 transmitterAddress, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.IODevice, objectId, format, payload)
        {
            TransmitterOption = transmitterOption;
            TransmitterAddress = transmitterAddress;
        }

        /// <summary>
        /// The attribute name must match TransmitterOptionTag.
        /// </summary>
        [PropertyPrivateImplementer("TransmitterOption")]
        [DescriptionFormatProperty(false)]
        public UInt16 TransmitterOption { get; set; }
        /// <summary>
        /// The attribute name must match TransmitterAddressTag.
        /// </summary>
        [PropertyPrivateImplementer("TransmitterAddress")]
        [DescriptionFormatProperty(false)]
        public UInt16 TransmitterAddress { get; set; }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty]
        public override OpenSolroviaCommandType CommandType
        {
            // Reported as Others in lookups.
            get { return OpenSolroviaCommandType.Others; }
        }

        //The same as the RTN it's replaced for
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
            // Neither the transmitter option nor the address appears in the description; only the
            // command name, ObjectType and object id do.
            get
            {
                StringBuilder returnStr = new StringBuilder();
                returnStr.Append("Command: " + getCommandType());

                // The separator and ObjectType text are skipped when ObjectType renders as an
                // empty string.
                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    returnStr.Append(ObjectType.ToString());
                }

                returnStr.AppendFormat(" {0} ", ObjectId);
                return returnStr.ToString();
            }
        }

        /// <summary>
        /// Retrieves the Wire topic to send on
        /// </summary>
        /// <param name="builder">Builder to add topics to</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // Topic filters match this exact class name.
            builder.Append("className=IODeviceInovonicsProgramTransmitterCommand");
            builder.Append(';');
        }

        private static string getCommandType()
        {
            return "TransactionProvider_IODeviceInovonicsProgramTransmitterCommand";
        }
    }
}
