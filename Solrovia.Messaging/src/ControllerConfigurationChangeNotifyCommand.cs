namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using System.ComponentModel.Composition;
    
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Command to inform the Controller that a node configuration has changed,
    /// so that it can send some commands to the BaseStation to update itself
    /// </summary>
    [Serializable()]
    [SimulateMessage()]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public sealed class ControllerConfigurationChangeNotifyCommand : Solrovia.Messaging.CommandMessage
    {
        /************************************************************************/
        /* CONSTRUCTORS                                                         */
        /************************************************************************/
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ControllerConfigurationChangeNotifyCommand()
            : base(OpenAlveVikType.Controller)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerConfigurationChangeNotifyCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The controller id.</param>
        /// <param name="notifyType">Type of notification.</param>
        /// <param name="identifier">Unique identifier. This depends on the type e.g. key name, card name.</param>
        public ControllerConfigurationChangeNotifyCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                ushort objectId,
                                                ConfigurationChangeType notifyType,
                                                string identifier):
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, notifyType, identifier, Solrovia.Messaging.Enums.CauseType.RemoteCommand, MessageFormat.None, null)
        { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerConfigurationChangeNotifyCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The controller id.</param>
        /// <param name="notifyType">Type of notification.</param>
        /// <param name="identifier">The unique identifier.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public ControllerConfigurationChangeNotifyCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                ushort objectId,
                                                ConfigurationChangeType notifyType,
                                                string identifier,
                                                Solrovia.Messaging.Enums.CauseType cause,
                                                MessageFormat format,
                                                byte[] payload)
            : base(logicalSourceAddress,
                    logicalTargetAddress,
                    timeToLive,
                    OpenAlveVikType.Controller,
                    objectId,
                    cause,
                    format,
                    payload)
        {
            // NotifyType is assigned before Identifier because its setter may replace
            // CommandMessageBase. Setting Identifier first would write it to an inner command that
            // could then be swapped out.
            NotifyType = notifyType;
            // Identifier is stored on the inner NodeConfigurationCommand, not on a field of this
            // class.
            Identifier = identifier;
        }
        #endregion

        /************************************************************************/
        /* METHODS                                                              */
        /*                                                                      */
        /************************************************************************/
        #region methods

        /// <summary>
        /// Gets the message type of the inner command message of a wrapper command. This helps in filtering.
        /// This is sometimes useful for wrapper commands, TransactionLog configuration for example can have include/exclude specified on the inner commands there.
        /// </summary>
        /// <returns>A message type value of the inner command if it is a wrapper command. Otherwise the same as MessageType property.</returns>
        [DoNotLog()]
        public override Type WrappedType
        {
            get
            {
                // NodeDelete maps to DeleteCommand, and every other notify type maps to
                // UpdateCommand. This mapping must match the swap condition in the NotifyType
                // setter.
                return NotifyType == ConfigurationChangeType.NodeDelete ? typeof(Solrovia.Commands.CommandsCommon.DeleteCommand) : typeof(Solrovia.Commands.CommandsCommon.UpdateCommand);
            }
        }
        #endregion

        /************************************************************************/
        /* PROPERTIES                                                           */
        /*                                                                      */
        /************************************************************************/
        #region Public Properties

        /// <summary>
        /// Command notify type tag
        /// </summary>
        public const string NotifyTypeTag = "NotifyType";

        /// <summary>
        /// Gets or sets the type of notification.
        /// </summary>
        /// <value>
        /// The type of notification.
        /// </value>
        private Solrovia.Messaging.Enums.ConfigurationChangeType notifyType;
        /// <summary>
        /// notifyType only caches the value; the real effect of this setter is keeping the inner
        /// command's type consistent with it.
        /// </summary>
        [PropertyPrivateImplementer(NotifyTypeTag)]
        [DescriptionFormatProperty(false)]
        public Solrovia.Messaging.Enums.ConfigurationChangeType NotifyType
        {
            get { return notifyType; }
            set 
            { 
                notifyType = value;

                // The inner command is replaced only when it no longer matches: an UpdateCommand
                // for NodeDelete, or a DeleteCommand for any other type. If the inner command is
                // neither of these, nothing is replaced. The && operators bind tighter than ||, so
                // the condition is read as two pairs.
                if (value == Solrovia.Messaging.Enums.ConfigurationChangeType.NodeDelete && CommandMessageBase is Solrovia.Commands.CommandsCommon.UpdateCommand || 
                    value != Solrovia.Messaging.Enums.ConfigurationChangeType.NodeDelete && CommandMessageBase is Solrovia.Commands.CommandsCommon.DeleteCommand)
                {
                    this.SetNewCommandMessageBase();
                }
            }
        }

        /// <summary>
        /// This override keeps the identifier across a change of the inner command, since the
        /// replacement would otherwise start without it.
        /// </summary>
        protected override void SetNewCommandMessageBase()
        {
            string savedIdentifier = null;

            // The identifier is read before the base call, because the base call replaces
            // CommandMessageBase.
            var config = CommandMessageBase as Solrovia.Commands.CommandsCommon.NodeConfigurationCommand;
            // If the current inner command is not a NodeConfigurationCommand, the identifier
            // carried over is null.
            if (config != null)
            {
                savedIdentifier = config.Identifier;
            }
            // After this call the cast on the next line assumes the new inner command is a
            // NodeConfigurationCommand; otherwise the cast throws InvalidCastException.
            base.SetNewCommandMessageBase();

            ((Solrovia.Commands.CommandsCommon.NodeConfigurationCommand)this.CommandMessageBase).Identifier = savedIdentifier;
        }

        /// <summary>
        /// Command identifier Tag
        /// </summary>
        public const string IdentifierTag = "Identifier";

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [PropertyPrivateImplementer(IdentifierTag)]
        [DescriptionFormatProperty(false)]
        public string Identifier
        {
            get
            {
                // This getter casts on every read, so it throws if CommandMessageBase is not a
                // NodeConfigurationCommand.
                return ((Solrovia.Commands.CommandsCommon.NodeConfigurationCommand)this.CommandMessageBase).Identifier;
            }

            // Writes go straight to the inner command, so a later swap of the inner command must
            // carry the value across, as SetNewCommandMessageBase does.
            set
            {
                ((Solrovia.Commands.CommandsCommon.NodeConfigurationCommand)this.CommandMessageBase).Identifier = value;
            }
        }

        /// <summary>
        /// Gets the OpenSolrovia command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override Solrovia.Messaging.Enums.OpenSolroviaCommandType CommandType
        {
            get
            {
                // Others does not identify this command; WrappedType and the topic identify it
                // instead.
                return Solrovia.Messaging.Enums.OpenSolroviaCommandType.Others;
            }
        }
        /************************************************************************/
        /* DoNotLog Properties                                                  */
        /************************************************************************/
        
        /// <summary>
        /// Command type string.
        /// Used to view a human readable text in Transaction Log. 
        /// Not to be used to identify type. Use <see cref="OpenSolroviaMessageType"/> 
        /// </summary>
        [DoNotLog()]
        public override string CommandTypeString
        {
            // This string is for display only and must not be used to identify the type.
            get { return getCommandType(); }
        }
        
        /// <summary>
        /// Default description that will be written into a string.
        /// Passed into <see cref="TransactionLog"/> if Description is not set.
        /// </summary>
        [DoNotLog()]
        public override string DefaultDescription
        {
            get
            {
                // Unlike its siblings, this description also includes the notify type and the
                // identifier.
                StringBuilder StrBuilder = new StringBuilder();

                StrBuilder.Append("Command: ");
                StrBuilder.Append(getCommandType());

                // The separator is written outside the if, so the text always contains " - " here.
                StrBuilder.Append(" - ");
                if (ObjectType.ToString().Length > 0)
                {
                    // An enum's ToString is never empty, so this always writes the type and id,
                    // for example "Controller 9 ".
                    StrBuilder.AppendFormat("{0} {1} ", ObjectType, ObjectId);
                }

                // This adds a second separator after the trailing space, giving "Controller 9  -
                // NodeDelete" with two spaces.
                StrBuilder.Append(" - " + this.NotifyType.ToString());

                // A null or empty identifier is left out entirely, so no empty quotes are written.
                if (!string.IsNullOrEmpty(Identifier))
                {
                    // For identifier "K1" the description ends with " - NodeDelete:'K1'".
                    StrBuilder.AppendFormat(":'{0}'", Identifier);
                }

                return StrBuilder.ToString();
            }
        }

        #endregion

        /************************************************************************/
        /* METHODS                                                              */
        /************************************************************************/


        #region methods

        /// <summary>
        /// Used to overwrite GetTopic() methods of the classes overwriting.
        /// Here the MEF names of the specific transaction provider should be added.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            //Calling base class version first
            base.GetTopic(builder);

            // The class name follows the base topic and ends with ';'.
            builder.Append("className=ControllerConfigurationChangeNotifyCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        private static string getCommandType()
        {
            // This key is used both for CommandTypeString and as the description prefix.
            return "TransactionProvider_ControllerConfigurationChangeNotifyCommand";
        }
        #endregion
    }
}
