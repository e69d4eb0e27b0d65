using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using System;
using System.Globalization;
using System.Text;
using Solrovia.Commands.CommandsCommon;

namespace Solrovia.Messaging
{
    /// <summary>
    ///     Represents a <see cref="CommandMessage"/> requesting the version information of a controller.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescriptionAttribute]
    [ExternalApplicationUse("Unison.P2")]
    public class ControllerRequestVersionCommand : CommandMessage
    {
        /// <summary>
        ///     Initializes a new instance of the ControllerRequestVersionCommand class.
        /// </summary>
        public ControllerRequestVersionCommand()
            : base(OpenAlveVikType.GenericController)
        {
            // Only a RequestCommand underneath gets the device-information identifier. Any other
            // wrapped message is left as the base built it.
            var command = this.GetUnderlyingMessage() as RequestCommand;

            if (command != null)
            {
                // This path selects which data the controller returns. Keep it the same as in the
                // addressed constructor so both creation routes send the same request.
                command.Identifier = "/DeviceInformation/";
            }
        }


        /// <summary>
        ///     Initializes a new instance of the ControllerRequestVersionCommand class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        ///     The <see cref="LogicalAddress"/> of the Sender.
        /// </param>
        /// <param name="logicalTargetAddress">
        ///     The <see cref="LogicalAddress"/> of the Target.
        /// </param>
        /// <param name="timeToLive">
        ///     A <see cref="TimeSpan"/> representing the time to live that
        ///     is used to provide a timeout or a past indication.
        /// </param>
        /// <param name="objectId">
        ///     The id of the object to query.
        /// </param>
        public ControllerRequestVersionCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectId,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the ControllerRequestVersionCommand class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        ///     The <see cref="LogicalAddress"/> of the Sender.
        /// </param>
        /// <param name="logicalTargetAddress">
        ///     The <see cref="LogicalAddress"/> of the Target.
        /// </param>
        /// <param name="timeToLive">
        ///     A <see cref="TimeSpan"/> representing the time to live that
        ///     is used to provide a timeout or a past indication.
        /// </param>
        /// <param name="objectId">
        ///     The id of the object to query.
        /// </param>
        /// <param name="cause">
        ///     The <see cref="CauseType"/> indicating why this message is being sent.
        /// </param>
        /// <param name="format">
        ///     The <see cref="MessageFormat"/> of the Message.
        /// </param>
        /// <param name="payload">
        ///     The payload containing the actually MessageContent.
        /// </param>
        public ControllerRequestVersionCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                OpenAlveVikType.GenericController,
                objectId,
                cause,
                format,
                payload)
        {
            // This repeats the parameterless constructor's step because the base call here does
            // not set the identifier. The base must finish building the underlying message first,
            // or the cast yields null and nothing is set.
            var command = this.GetUnderlyingMessage() as RequestCommand;

            if (command != null)
            {
                command.Identifier = "/DeviceInformation/";
            }
        }

        [DoNotLog]
        public override Type WrappedType
        {
            // Must match the type set up in the constructors. Otherwise the cast in the
            // constructors fails and the identifier is never written.
            get { return typeof(RequestCommand); }
        }

        /// <summary>
        /// This is marked for lookup, so changing the value changes how the message is matched, not
        /// just how it is shown.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.RequestData; }
        }

        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // This is always empty, so appending it adds nothing to the text.
                var vehicleInfo = string.Empty;
                var displayText = new StringBuilder();

                displayText.Append("Command: ");
                displayText.Append(getCommandType());
                displayText.Append(vehicleInfo);
                // An enum's ToString never returns an empty string, so this branch always runs.
                // The text then reads like "Command:
                // TransactionProvider_ControllerRequestVersionCommand - GenericController 12 ".
                if (ObjectType.ToString().Length > 0)
                {
                    displayText.Append(" - ");
                    displayText.Append(ObjectType);
                }

                // The id is wrapped in spaces, so the description ends with a trailing space.
                displayText.AppendFormat(CultureInfo.CurrentCulture, " {0} ", ObjectId);

                return displayText.ToString();
            }
        }

        #region Overrides
        /// <summary>
        /// This appends to the base topic rather than replacing it. The class name and the ';'
        /// separator let topic filters tell this command apart from other controller commands.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);

            builder.Append("className=ControllerRequestVersionCommand");
            builder.Append(';');
        }
        #endregion Overrides

        private static string getCommandType()
        {
            // This key is shared by CommandTypeString and the description, so both always show the
            // same text.
            return "TransactionProvider_ControllerRequestVersionCommand";

        }
    }
}
