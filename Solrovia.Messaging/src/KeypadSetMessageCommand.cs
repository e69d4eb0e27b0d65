namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Commands.CommandsCommon;
    using Solrovia.Messaging.Enums;
    using Solrovia.Status;

    /// <summary>
    /// <see cref="KeypadSetMessageCommand" /> used to send messages to a remote keypad.
    /// <para>Sets a message to a keypad</para>
    /// </summary>
    /// <seealso cref="CommandMessage" />
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    public class KeypadSetMessageCommand : CommandMessage
    {
        #region Constants and Fields

        /// <summary>
        /// The keypad message tag.
        /// </summary>
        public const string KeypadMessageTag = "KeypadMessage";

        /// <summary>
        /// the keypad message
        /// </summary>
        private string keypadMessage;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadSetMessageCommand" /> class.
        /// </summary>
        public KeypadSetMessageCommand()
            : base(OpenAlveVikType.Terminal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadSetMessageCommand" /> class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        /// The logical source address.
        /// </param>
        /// <param name="logicalTargetAddress">
        /// The logical target address.
        /// </param>
        /// <param name="timeToLive">
        /// The time to live.
        /// </param>
        /// <param name="objectId">
        /// The target object Id.
        /// </param>
        /// <param name="keypadMessage">
        /// The keypad message.
        /// </param>
        public KeypadSetMessageCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, string keypadMessage)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, keypadMessage, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadSetMessageCommand" /> class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        /// The logical source address.
        /// </param>
        /// <param name="logicalTargetAddress">
        /// The logical target address.
        /// </param>
        /// <param name="timeToLive">
        /// The time to live.
        /// </param>
        /// <param name="objectId">
        /// The target object Id.
        /// </param>
        /// <param name="keypadMessage">
        /// The keypad message.
        /// </param>
        /// <param name="cause">
        /// The cause.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public KeypadSetMessageCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            string keypadMessage, 
            CauseType cause, 
            MessageFormat format, 
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Terminal, objectId, cause, format, payload)
        {
            // The constructor goes through the property setter, so the wrapped message lines are
            // filled here as well as the field.
            this.KeypadMessage = keypadMessage;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Type of the wrapped message.
        /// </summary>
        /// <returns>
        /// The type of the message.
        /// </returns>
        [DoNotLog]
        public override Type WrappedType
        {
            get
            {
                return typeof(SetMessageCommand);
            }
        }


        /// <summary>
        ///   Gets or sets KeypadMessage.
        /// </summary>
        [PropertyPrivateImplementer("KeypadMessage")]
        [DescriptionFormatProperty(false)]
        public string KeypadMessage
        {
            get
            {
                return this.keypadMessage;
            }

            set
            {
                // The raw text is kept untruncated; only the wrapped message gets the cut lines,
                // so KeypadMessage and the wrapped lines can differ.
                this.keypadMessage = value;

                
                // When MessageBase is not a SetMessageCommand, or the value is null, only the
                // field changes and the wrapped lines keep their old value.
                var setMessageCommand = MessageBase as SetMessageCommand;
                if (setMessageCommand != null && value != null)
                {
                    // Each line is cut to 16 characters because the keypad does not wrap long
                    // lines itself; longer text past that width is dropped, not carried to the
                    // next line.
                    var lineWidth = 16; //Keypads doesn't have UI for auto line breaks

                    // Only "\r\n" separates lines; a lone "\n" or "\r" stays inside a line and
                    // counts toward the 16 characters. Empty input gives one empty line.
                    var lines = value.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    // Split always returns at least one element, so this check always passes.
                    if (lines.Length > 0)
                    {
                        var outListOfLines = new System.Collections.Generic.List<string>();
                        foreach (var line in lines)
                        {
                            // For example "Please enter PIN now" (20 characters) becomes "Please
                            // enter PIN"; lines of 16 or fewer pass through unchanged.
                            outListOfLines.Add(line.Length > lineWidth ? line.Substring(0, lineWidth) : line);
                        }
                        // The whole array is replaced, so lines from an earlier, longer message do
                        // not survive.
                        setMessageCommand.Message = outListOfLines.ToArray();
                    }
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
                var descriptionText = new StringBuilder();


                descriptionText.Append("Command: ");
                descriptionText.Append(getCommandType());
                descriptionText.Append(" \"");
                // A null message appends nothing, giving an empty pair of quotes.
                descriptionText.Append(this.KeypadMessage);
                descriptionText.Append('"');
                // The object type section is added only when its name is not empty.
                if (ObjectType.ToString().Length > 0)
                {
                    descriptionText.Append(" - ");
                    descriptionText.Append(ObjectType.ToString());
                }
                // For example "Command: TransactionProvider_KeypadSetMessageCommand "Hi" -
                // Terminal 5 ", with a trailing space.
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
            // The class name is appended after the base topic fields so subscribers can route on
            // this exact type; renaming the class without changing this string leaves the topic
            // unchanged.
            builder.Append("KeypadSetMessageCommand");
            builder.Append(';');
        }

        #endregion

        private static string getCommandType()
        {
            return "TransactionProvider_KeypadSetMessageCommand";
        }
    }
}
