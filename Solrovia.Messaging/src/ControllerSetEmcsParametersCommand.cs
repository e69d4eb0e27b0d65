namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Core;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;

    /// <summary>
    /// OPC Controller Command - Set EMCS Parameters.
    /// </summary>
    [Serializable,
        SimulateMessage,
        FormatMessageDescription]
    public class ControllerSetEmcsParametersCommand : CommandMessage
    {
        /// <summary>
        /// The size of the protocol service address entries.
        /// </summary>
        private const int protocolServiceAddressEntriesSize = 8;

        /// <summary>
        /// The OpenSOLROVIA protocol service address entries.
        /// </summary>
        private ControllerProtocolServiceAddressEntry[] protocolServiceAddressEntries;

        /// <summary>
        /// The protocol service address entries tag.
        /// </summary>
        public const string ProtocolServiceAddressEntriesTag = "ProtocolServiceAddressEntries";

        /// <summary>
        /// The open wait timer tag.
        /// </summary>
        public const string OpenWaitTimerTag = "OpenWaitTimer";

        /// <summary>
        /// The dtp idle timer tag.
        /// </summary>
        public const string DtpIdleTimerTag = "DtpIdleTimer";

        /// <summary>
        /// The event idle timer tag.
        /// </summary>
        public const string EventIdleTimerTag = "EventIdleTimer";

        /// <summary>
        /// The command idle timer tag.
        /// </summary>
        public const string CommandIdleTimerTag = "CommandIdleTimer";

        /// <summary>
        /// The message response time tag.
        /// </summary>
        public const string MessageResponseTimeTag = "MessageResponseTime";

        /// <summary>
        /// The message retries tag.
        /// </summary>
        public const string MessageRetriesTag = "MessageRetries";

        /// <summary>
        /// The system id tag.
        /// </summary>
        public const string SystemIdTag = "SystemId";

        /// <summary>
        /// The enable EMCS only in disaster tag.
        /// </summary>
        public const string EnableEmcsOnlyInDisasterTag = "EnableEmcsOnlyInDisaster";

        /// <summary>
        /// Creates the default.
        /// </summary>
        /// <returns>The default command.</returns>
        /// <param name="sourceAddress">The source address.</param>
        /// <param name="targetAddress">The target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="rtuType">The RTU type.</param>
        /// <param name="ipAddress">The ip address.</param>
        /// <param name="port">The port number.</param>
        public static ControllerSetEmcsParametersCommand CreateDefault(
            LogicalAddress sourceAddress, LogicalAddress targetAddress, TimeSpan timeToLive, ControllerType rtuType, string ipAddress, int port)
        {
            // Create the protocol service address entries.
            var controllerProtocolServiceAddressEntries = new ControllerProtocolServiceAddressEntry[protocolServiceAddressEntriesSize];
            // Only the first of the eight entries is filled in below; the constant 1 is a
            // one-based address, so every index into the array subtracts one and the entry lands
            // at index 0.
            const int address = 1;
            int controllerPhysicalPort;
            // The physical port depends on the controller model: the two listed models get port 0
            // and every other ControllerType, including values added to the enum later, falls
            // through to port 10.
            switch (rtuType)
            {
                case ControllerType.Solrovia1057:
                case ControllerType.Solrovia1058:
                    controllerPhysicalPort = 0;
                    break;
                default:
                    controllerPhysicalPort = 10;
                    break;
            }

            // Each property below is set on the same array slot, so the entry must be created here
            // first or the first assignment throws a NullReferenceException.
            controllerProtocolServiceAddressEntries[address - 1] = new ControllerProtocolServiceAddressEntry();
            controllerProtocolServiceAddressEntries[address - 1].AddressFieldValid = true; 
            controllerProtocolServiceAddressEntries[address - 1].ControllerHeartbeatType = 0;
            controllerProtocolServiceAddressEntries[address - 1].ControllerPhysicalPort = controllerPhysicalPort;
            controllerProtocolServiceAddressEntries[address - 1].EnableDtpTransfers = true;
            controllerProtocolServiceAddressEntries[address - 1].EnableEventReporting = true;
            controllerProtocolServiceAddressEntries[address - 1].EnableFullDataEncryption = false;
            controllerProtocolServiceAddressEntries[address - 1].EncryptionMacType = ControllerAuthenticationType.Hmac;
            // The high level address is left empty because this default entry is addressed by IP
            // address and port instead.
            controllerProtocolServiceAddressEntries[address - 1].HighLevelAddress = string.Empty;
            // The ipAddress and port arguments are copied as given with no validation, so a null
            // or malformed address reaches the controller unchanged.
            controllerProtocolServiceAddressEntries[address - 1].IPAddress = ipAddress;
            controllerProtocolServiceAddressEntries[address - 1].LowPriorityConnection = true;
            controllerProtocolServiceAddressEntries[address - 1].IPDestinationPort = port;
            controllerProtocolServiceAddressEntries[address - 1].NonImportantCount = 0;
            controllerProtocolServiceAddressEntries[address - 1].OperateInDisasterMode = false;
            controllerProtocolServiceAddressEntries[address - 1].ProtocolServiceAddress = 0;
            // This default entry speaks the OpenSolrovia protocol over TCP, with reporting and DTP
            // transfers enabled but full data encryption off.
            controllerProtocolServiceAddressEntries[address - 1].ProtocolType = MessageFormat.OpenSolrovia;
            controllerProtocolServiceAddressEntries[address - 1].UseTcp = true;
            // The loop starts at 1 because slot 0 already holds the configured entry. The
            // remaining seven slots get default-constructed entries instead of staying null, so
            // GetProtocolServiceAddressEntry can call Clone on any index without a null check.
            for (var i = 1; i < protocolServiceAddressEntriesSize; i++)
            {
                controllerProtocolServiceAddressEntries[i] = new ControllerProtocolServiceAddressEntry();
            }

            // Return the default command
            var command = new ControllerSetEmcsParametersCommand(
                sourceAddress, targetAddress, timeToLive, 1, controllerProtocolServiceAddressEntries, 10, 10, 10, 10, 10, 3, 0, false);
            // The command is built with object id 1, four timers of 10, a message response time of
            // 10, 3 retries, system id 0 and EMCS not limited to disaster mode.
            return command;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetEmcsParametersCommand"/> class.
        /// </summary>
        /// <remarks>
        /// To be used when serializing.
        /// </remarks>
        public ControllerSetEmcsParametersCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetEmcsParametersCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="protocolServiceAddressEntries">Protocol service address entries.</param>
        /// <param name="openWaitTimer">Open wait timer.</param>
        /// <param name="dtpIdleTimer">Dtp idle timer.</param>
        /// <param name="eventIdleTimer">Event idle timer.</param>
        /// <param name="commandIdleTimer">Command idle timer.</param>
        /// <param name="messageResponseTime">Message response time.</param>
        /// <param name="messageRetries">Message retries.</param>
        /// <param name="systemId">System identifier.</param>
        /// <param name="enableEmcsOnlyInDisaster">Enable emcs only in disaster.</param>
        public ControllerSetEmcsParametersCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            ControllerProtocolServiceAddressEntry[] protocolServiceAddressEntries,
            int openWaitTimer,
            int dtpIdleTimer,
            int eventIdleTimer,
            int commandIdleTimer,
            int messageResponseTime,
            int messageRetries,
            int systemId,
            bool enableEmcsOnlyInDisaster)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectId,
                protocolServiceAddressEntries,
                openWaitTimer,
                dtpIdleTimer,
                eventIdleTimer,
                commandIdleTimer,
                messageResponseTime,
                messageRetries,
                systemId,
                enableEmcsOnlyInDisaster,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetEmcsParametersCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="protocolServiceAddressEntries">Protocol service address entries.</param>
        /// <param name="openWaitTimer">Open wait timer.</param>
        /// <param name="dtpIdleTimer">Dtp idle timer.</param>
        /// <param name="eventIdleTimer">Event idle timer.</param>
        /// <param name="commandIdleTimer">Command idle timer.</param>
        /// <param name="messageResponseTime">Message response time.</param>
        /// <param name="messageRetries">Message retries.</param>
        /// <param name="systemId">System identifier.</param>
        /// <param name="enableEmcsOnlyInDisaster">Enable emcs only in disaster.</param>
        /// <param name="cause">Command cause.</param>
        /// <param name="format">Message format.</param>
        /// <param name="payload">Command payload.</param>
        public ControllerSetEmcsParametersCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            ControllerProtocolServiceAddressEntry[] protocolServiceAddressEntries,
            int openWaitTimer,
            int dtpIdleTimer,
            int eventIdleTimer,
            int commandIdleTimer,
            int messageResponseTime,
            int messageRetries,
            int systemId,
            bool enableEmcsOnlyInDisaster,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, cause, format, payload)
        {
            // The caller's array is stored by reference and not copied, so changing it later also
            // changes this command. The array may be null or have any length; the accessors below
            // check against its actual Length, not against eight.
            this.protocolServiceAddressEntries = protocolServiceAddressEntries; 
            this.OpenWaitTimer = openWaitTimer;
            this.DtpIdleTimer = dtpIdleTimer;
            this.EventIdleTimer = eventIdleTimer;
            this.CommandIdleTimer = commandIdleTimer;
            this.MessageResponseTime = messageResponseTime;
            this.MessageRetries = messageRetries;
            this.SystemId = systemId;
            this.EnableEmcsOnlyInDisaster = enableEmcsOnlyInDisaster;
        }

        /// <summary>
        /// Gets or sets the open wait timer.
        /// </summary>
        /// <value>The open wait timer.</value>
        [PropertyPrivateImplementer("openWaitTimer")]
        [DescriptionFormatProperty(false)]
        public int OpenWaitTimer { get; set; }

        /// <summary>
        /// Gets or sets the DTP idle timer.
        /// </summary>
        /// <value>The dtp idle timer.</value>
        [PropertyPrivateImplementer("dtpIdleTimer")]
        [DescriptionFormatProperty(false)]
        public int DtpIdleTimer { get; set; }

        /// <summary>
        /// Gets or sets the event idle timer.
        /// </summary>
        /// <value>The event idle timer.</value>
        [PropertyPrivateImplementer("eventIdleTimer")]
        [DescriptionFormatProperty(false)]
        public int EventIdleTimer { get; set; }

        /// <summary>
        /// Gets or sets the command idle timer.
        /// </summary>
        /// <value>The command idle timer.</value>
        [PropertyPrivateImplementer("commandIdleTimer")]
        [DescriptionFormatProperty(false)]
        public int CommandIdleTimer { get; set; }

        /// <summary>
        /// Gets or sets the message response time.
        /// </summary>
        /// <value>The message response time.</value>
        [PropertyPrivateImplementer("messageResponseTime")]
        [DescriptionFormatProperty(false)]
        public int MessageResponseTime { get; set; }

        /// <summary>
        /// Gets or sets the message retries.
        /// </summary>
        /// <value>The message retries.</value>
        [PropertyPrivateImplementer("messageRetries")]
        [DescriptionFormatProperty(false)]
        public int MessageRetries { get; set; }

        /// <summary>
        /// Gets or sets the system identifier.
        /// </summary>
        /// <value>The system identifier.</value>
        [PropertyPrivateImplementer("systemId")]
        [DescriptionFormatProperty(false)]
        public int SystemId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance enable EMCS only in disaster.
        /// </summary>
        /// <value><c>true</c> if enable EMCS only in disaster; otherwise, <c>false</c>.</value>
        [PropertyPrivateImplementer("enableEMCSOnlyInDisaster")]
        [DescriptionFormatProperty(false)]
        public bool EnableEmcsOnlyInDisaster { get; set; }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // Like the sibling controller commands, this command reports Others; because the
            // property is marked RequiredForLookup, changing the value changes how the command is
            // looked up.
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
                var builder = new StringBuilder();

                builder.Append("Command: ");
                builder.Append(getCommandType());

                // This check only guards the separator: the enum name is appended after " - " only
                // when ObjectType.ToString() returns a non-empty string.
                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType);
                }

                // The object id is padded with a space on both sides, e.g. "Command:
                // TransactionProvider_ControllerSetEmcsParametersCommand - Controller 1 ".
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

            // The class name is added after the base topics and ends with ';', so the topic is
            // built as a list of key=value pairs separated by semicolons.
            builder.Append(@"className=ControllerSetEmcsParametersCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Get a copy of a protocol service address entry
        /// </summary>
        /// <param name="index">Entry index from 0 to 7</param>
        public ControllerProtocolServiceAddressEntry GetProtocolServiceAddressEntry(int index)
        {
            // An out-of-range index returns null instead of throwing. This check dereferences the
            // array without a null test, so a command whose entries were never set throws here; a
            // null slot would also throw at Clone.
            if (index < 0 || index >= protocolServiceAddressEntries.Length)
                return null;

            // A clone is returned so that callers cannot change the stored entry through the
            // returned object.
            return protocolServiceAddressEntries[index].Clone();
        }

        /// <summary>
        /// Set a copy of a protocol service address entry
        /// </summary>
        /// <param name="index">Entry index from 0 to 7</param>
        public void SetProtocolServiceAddressEntry(int index, ControllerProtocolServiceAddressEntry protocolServiceAddressEntry)
        {
            // When no entries exist yet, an eight-slot array is created on demand, the same size
            // CreateDefault uses, so an entry can be set on a command built with the parameterless
            // constructor.
            if (protocolServiceAddressEntries == null)
                protocolServiceAddressEntries = new ControllerProtocolServiceAddressEntry[8];

            // Out-of-range indices and null entries are ignored silently, so the caller gets no
            // signal that nothing was stored.
            if (index < 0 || index >= protocolServiceAddressEntries.Length || protocolServiceAddressEntry == null)
                return;

            // A clone is stored so that later changes to the caller's object do not reach this
            // command.
            protocolServiceAddressEntries[index] = protocolServiceAddressEntry.Clone();
        }

        /// <summary>
        /// OPC protocol service address entries.
        /// </summary>
        /// <value>The protocol service address entries.</value>
        public ControllerProtocolServiceAddressEntry[] ProtocolServiceAddressEntries
        {
            // Unlike the per-entry accessors, this property hands out the live array and accepts
            // any array, including null, without copying it.
            get { return protocolServiceAddressEntries; }
            set { protocolServiceAddressEntries = value; }
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <returns>The command type.</returns>
        private static string getCommandType()
        {
            // This string is returned both by CommandTypeString and as the first part of
            // DefaultDescription.
            return "TransactionProvider_ControllerSetEmcsParametersCommand";
        }
    }
}
