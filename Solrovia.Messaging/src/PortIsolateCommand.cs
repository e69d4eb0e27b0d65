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
    /// Defines a <see cref="PortIsolateCommand" /> type.
    /// <para>The restore flag can be used to forcably restore a port from a isolated state</para>
    /// <para>If the restore flag is false (default) the message will result in forcably isolating the port. If an exception state is to go with a command, then use the usual isolate commands as well as this command to both isolate the port and the select what state members should be in.</para>
    /// </summary>
    /// <seealso cref="RestorableCommand" />
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public sealed class PortIsolateCommand : RestorableCommand
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PortIsolateCommand"/> class.
        /// </summary>
        public PortIsolateCommand()
            : base(OpenAlveVikType.Port)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">The restore.</param>
        /// <param name="cause">The cause.</param>
        public PortIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore, CauseType cause)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, cause, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The target object Id.</param>
        /// <param name="restore">The restore.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public PortIsolateCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            bool restore, 
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Port, objectId, restore, cause, format, payload)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Type of the wrapped message.
        /// </summary>
        /// <returns>The type of the message.</returns>
        [DoNotLog]
        public override Type WrappedType
        {
            get
            {
                // The wrapped type is IsolateCommand whether the port is isolated or restored; the
                // Restore flag carries the direction.
                return typeof(IsolateCommand);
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
                // Isolate is reported for both directions; the command type string differs by
                // Restore.
                return OpenSolroviaCommandType.Isolate;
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
                if (ObjectType.ToString().Length > 0)
                {
                    descriptionText.Append(" - ");
                    descriptionText.Append(ObjectType.ToString());
                }
                // For example "Command: TransactionProvider_PortDeisolateCommand - Port 2 " when
                // Restore is true.
                descriptionText.AppendFormat(" {0} ", ObjectId);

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
            builder.Append("PortIsolateCommand");
            builder.Append(';');
        }

        #endregion

        private string getCommandType()
        {
            // Restore false, the default, isolates the port; true deisolates it.
            return !Restore 
                ? "TransactionProvider_PortIsolateCommand"
                : "TransactionProvider_PortDeisolateCommand";
        }
    }
}
