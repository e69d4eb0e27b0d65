namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Core;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;

    /// <summary>
    /// OPC Controller Command - Set Panel Type.
    /// </summary>
    [Serializable,
        SimulateMessage,
        FormatMessageDescription]
    public class ControllerSetPanelTypeCommand : CommandMessage
    {
        /// <summary>
        /// For serialization.
        /// </summary>
        public const string PanelTypeTag = "PanelType";

        /// <summary>
        /// For serialization.
        /// </summary>
        public const string NumberOfUsersTag = "NumberOfUsers";

        /// <summary>
        /// For serialization.
        /// </summary>
        public const string LanguageTag = "Language";

        /// <summary>
        /// For serialization.
        /// </summary>
        public const string DefaultTypeTag = "DefaultType";

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetPanelTypeCommand"/> class.
        /// </summary>
        /// <remarks>
        /// To be used when serializing.
        /// </remarks>
        public ControllerSetPanelTypeCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetPanelTypeCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="panelType">Panel type.</param>
        /// <param name="numberOfUsers">Number of users.</param>
        /// <param name="language">Language.</param>
        /// <param name="defaultType">Default type.</param>
        public ControllerSetPanelTypeCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            ControllerPanelType panelType,
            PanelUsersType numberOfUsers,
            PanelLanguageType language,
            CustomCodeType defaultType)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, panelType, numberOfUsers, language, defaultType, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSetPanelTypeCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="logicalTargetAddress">Logical target address.</param>
        /// <param name="timeToLive">Time to live.</param>
        /// <param name="objectId">Object identifier.</param>
        /// <param name="panelType">Panel type.</param>
        /// <param name="numberOfUsers">Number of users.</param>
        /// <param name="language">Language.</param>
        /// <param name="defaultType">Default type.</param>
        /// <param name="format">Message format.</param>
        /// <param name="payload">Command payload.</param>
        public ControllerSetPanelTypeCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            ControllerPanelType panelType,
            PanelUsersType numberOfUsers,
            PanelLanguageType language,
            CustomCodeType defaultType,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
            // All four values are enums, stored without range checks, so an integer cast to the
            // enum type that names no defined member is also accepted.
            this.PanelType = panelType;
            this.NumberOfUsers = numberOfUsers;
            this.Language = language;
            this.DefaultType = defaultType;
        }

        /// <summary>
        /// Gets or sets the panel type.
        /// </summary>
        /// <value>The panel type.</value>
        [DescriptionFormatProperty(false)]
        public ControllerPanelType PanelType { get; set; }

        /// <summary>
        /// Gets or sets the number of users.
        /// </summary>
        /// <value>The number of users.</value>
        [DescriptionFormatProperty(false)]
        public PanelUsersType NumberOfUsers { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        [DescriptionFormatProperty(false)]
        public PanelLanguageType Language { get; set; }

        /// <summary>
        /// Gets or sets the default type.
        /// </summary>
        /// <value>The default type.</value>
        [DescriptionFormatProperty(false)]
        public CustomCodeType DefaultType { get; set; }

        /// <summary>
        /// Gets the command type string.
        /// </summary>
        /// <value>The command type string.</value>
        [DoNotLog]
        public override string CommandTypeString
        {
            // This string is also the first part of DefaultDescription.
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
                // The description variable is always empty, so appending it has no effect.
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

                // The object id is padded with a space on both sides.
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
            builder.Append(@"className=ControllerSetPanelTypeCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Like most of the controller commands here, this reports Others, but it carries no
        /// RequiredForLookup or DescriptionFormatProperty attribute.
        /// </summary>
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }    
        }
        
        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <returns>The command type.</returns>
        private static string getCommandType()
        {
            // This value feeds both CommandTypeString and DefaultDescription.
            return "TransactionProvider_ControllerSetPanelTypeCommand";   
        }
    }
}
