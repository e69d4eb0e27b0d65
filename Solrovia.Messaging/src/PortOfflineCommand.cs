namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Commands.CommandsCommon;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization.Formatters.Asn1;
    
    /// <summary>
    /// <para>Defines a <see cref="PortOfflineCommand" /> type.</para>
    /// <para>The restore flag can be used to forcably force a port online before its timed offline with not incident has expired</para>
    /// <para>If the restore flag is false (default) the message will result in forcably offlining the port.
    /// If an <see cref="ExceptionType" /> state is to go with a command, then use the usual isolate commands as well as
    /// this command to both isolate the port and the select what state members should be in.</para>
    /// </summary>
    /// <seealso cref="RestorableCommand"/>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public sealed class PortOfflineCommand : RestorableCommand
    {
        /// <summary>
        /// The offline time tag.
        /// </summary>
        public const string OfflineTimeTag = "OfflineTime";

        /// <summary>
        /// The primary port tag.
        /// </summary>
        public const string PrimaryPortTag = "PrimaryPort";
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PortOfflineCommand" /> class.
        /// </summary>
        public PortOfflineCommand()
            : base(OpenAlveVikType.Port)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortOfflineCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">The restore.</param>
        /// <param name="offlineTime">The offline time.</param>
        public PortOfflineCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, int objectId, bool restore, TimeSpan? offlineTime)
            : this(logicalSourceAddress, logicalTargetAddress, default(TimeSpan), objectId, restore, true, offlineTime, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortOfflineCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">The restore.</param>
        /// <param name="primaryPort">
        ///   After the TTM the port will return to its previous state. 
        ///   If set to F, an instantReset will be requested.
        /// </param>
        /// <param name="offlineTime">The offline time.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public PortOfflineCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            bool restore, 
            bool primaryPort, 
            TimeSpan? offlineTime, 
            CauseType cause, 
            MessageFormat format, 
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Port, objectId, restore, cause, format, payload)
        {
            // These are set after the base constructor, so base code that runs during construction
            // sees the default false and null.
            PrimaryPort = primaryPort;
            OfflineTime = offlineTime;
        }

        #region Properties

        /// <summary>
        /// Gets Type of the wrapped message.
        /// </summary>
        /// <returns>The type of the message.</returns>
        [DoNotLog]
        public override Type WrappedType
        {
            get
            {
                return typeof(OfflineCommand);
            }
        }

        /// <summary>
        /// Gets or sets OfflineTime.
        /// </summary>
        [PropertyPrivateImplementer("OfflineTime")]
        [DescriptionFormatProperty(false)]
        public TimeSpan? OfflineTime { get; set; }

        /// <summary>
        /// Gets or sets PrimaryPort.
        /// </summary>
        [PropertyPrivateImplementer("PrimaryPort")]
        [DescriptionFormatProperty(false)]
        public bool PrimaryPort { get; set; }

        /// <summary>
        /// Gets or sets OfflineTimeInMinutes.
        /// </summary>
        [DoNotLog]
        [Asn1Ignore]
        public int? OfflineTimeInMinutes
        {
            get
            {
                if (OfflineTime != null)
                {
                    // The cast truncates toward zero, so 90 seconds reads as 1 minute and under a
                    // minute reads as 0.
                    return (int)OfflineTime.Value.TotalMinutes;
                }

                return null;
            }
            set
            {
                if (value != null)
                {
                    // Whole minutes only; for example 90 gives 1 hour 30 minutes. A negative value
                    // gives a negative span.
                    OfflineTime = new TimeSpan(0, value.Value, 0);
                }
                else
                {
                    // Null means no offline time is set.
                    OfflineTime = null;
                }
            }
        }

        /// <summary>
        /// Gets an OpenSolroviaCommandType for the Command.
        /// </summary>
        /// <returns>
        /// The <see cref="OpenSolroviaCommandType"/> type.
        /// </returns>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get
            {
                // Unlike PortIsolateCommand, this reports Others rather than Isolate.
                return OpenSolroviaCommandType.Others;
            }
        }

        /// <summary>
        /// Gets string version name for the command.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString
        {
            get
            {
                return getCommandType();
            }
        }


        /// <summary>
        ///   Gets the default description of the message. Should return a user-friendly description of the message.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                string extraArguments = string.Empty;

                var descriptionText = new StringBuilder();


                descriptionText.Append("Command: ");
                descriptionText.Append(getCommandType());
                descriptionText.Append(extraArguments);
                // For a primary port the object type and id are left out, so the description reads
                // only "Command: TransactionProvider_PortOffline".
                if (!PrimaryPort)
                {
                    if (ObjectType.ToString().Length > 0)
                    {
                        descriptionText.Append(" - ");
                        descriptionText.Append(ObjectType.ToString());
                    }
                    descriptionText.AppendFormat(" {0} ", ObjectId);
                }

                return descriptionText.ToString();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">
        /// The topic builder.
        /// </param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className=");
            builder.Append("PortOfflineCommand");
            builder.Append(';');
        }

        #endregion

        private string getCommandType()
        {
            // Restore true brings the port back online; false takes it offline.
            return Restore ? "TransactionProvider_PortOnline" : "TransactionProvider_PortOffline";
        }
    }
}
