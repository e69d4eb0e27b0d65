/*
 * Builds a request addressed to a controller that carries a configuration change kind and a
 * configuration identifier, and renders it as log text and a topic string. The full constructor
 * wraps a new RequestCommand as the inner command and copies addressing, lifetime, object id,
 * cause, format and payload onto the message. It then sets NotifyType and Identifier. The shorter
 * constructors fill in cause RemoteCommand, format None and a null payload. NotifyType is stored
 * on this object, while Identifier is read and written through the inner command, so
 * SetNewCommandMessageBase carries it over whenever that inner command is replaced.
 */
using Solrovia.Commands.CommandsCommon;
using Solrovia.Messaging.Enums;
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Messaging
{
    /// <summary>
    /// The <see cref="ControllerConfigurationUploadCommand"/> class defines the format of the 
    /// Controller configuration upload command.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public sealed class ControllerConfigurationUploadCommand : CommandMessage
    {
        /// <summary>
        /// Held on this object itself, unlike Identifier, so replacing the inner command does not
        /// touch it.
        /// </summary>
        [PropertyPrivateImplementer(NotifyTypeTag)]
        [DescriptionFormatProperty(false)]
        public ConfigurationChangeType NotifyType { get; set; }

        /// <summary>
        /// Configuration identifier.
        /// </summary>
        [PropertyPrivateImplementer(IdentifierTag)]
        [DescriptionFormatProperty(false)]
        public string Identifier
        {
            // Both accessors cast the inner command directly to NodeConfigurationCommand, so
            // either one throws InvalidCastException if the inner command is of any other type.
            get => ((NodeConfigurationCommand)CommandMessageBase).Identifier;
            set => ((NodeConfigurationCommand)CommandMessageBase).Identifier = value;
        }

        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType => OpenSolroviaCommandType.Others;
        
        [DoNotLog]
        public override string CommandTypeString => getCommandType();

        /// <summary>
        /// Here to resolve item type.
        /// </summary>
        [DoNotLog]
        public override Type WrappedType => typeof(RequestCommand);

        /// <summary>
        /// These are constants rather than static fields because they are used as attribute
        /// arguments, which must be compile-time constants.
        /// </summary>
        public const string NotifyTypeTag = "NotifyType";
        public const string IdentifierTag = "Identifier";

        public ControllerConfigurationUploadCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Shortest form: cause RemoteCommand, format None, no payload, and conversions not
        /// prevented.
        /// </summary>
        public ControllerConfigurationUploadCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort objectId, ConfigurationChangeType notifyType, string identifier)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, notifyType, identifier, CauseType.RemoteCommand, MessageFormat.None, null, false)
        {
        }

        public ControllerConfigurationUploadCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            ConfigurationChangeType notifyType,
            string identifier,
            bool preventConversions)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, notifyType, identifier, CauseType.RemoteCommand, MessageFormat.None, null, preventConversions)
        {
        }

        /// <summary>
        /// The base receives a fresh RequestCommand before this body runs, so the Identifier setter
        /// at the end already has an inner command to write into.
        /// </summary>
        public ControllerConfigurationUploadCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            ConfigurationChangeType notifyType,
            string identifier,
            CauseType cause,
            MessageFormat format,
            byte[] payload,
            bool preventConversions)
            : base(new RequestCommand())
        {
            LogicalSourceAddress = logicalSourceAddress;
            LogicalTargetAddress = logicalTargetAddress;
            TimeToLive = timeToLive;
            ObjectId = objectId;
            ObjectType = OpenAlveVikType.Controller;
            Cause = cause;
            Format = format;
            Payload = payload;

            PreventConversions = preventConversions;

            NotifyType = notifyType;
            Identifier = identifier;
        }

        /// <summary>
        /// Reads the identifier from the current inner command, lets the base install a new one,
        /// then writes the saved value into it. If the current inner command is null or not a
        /// NodeConfigurationCommand, null is written, so the identifier is cleared rather than
        /// kept. The write-back uses a direct cast, so the new inner command must be a
        /// NodeConfigurationCommand.
        /// </summary>
        protected override void SetNewCommandMessageBase()
        {
            var oldBase = CommandMessageBase as NodeConfigurationCommand;
            string oldIdentifier = null;
            if (oldBase != null)
            {
                oldIdentifier = oldBase.Identifier;
            }

            base.SetNewCommandMessageBase();
            ((NodeConfigurationCommand)CommandMessageBase).Identifier = oldIdentifier;
        }
        
        /// <summary>
        /// Assigned only by the constructors that take it; the parameterless constructor leaves it
        /// false.
        /// </summary>
        public bool PreventConversions { get; private set; }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // For object 5 with identifier "abc", the result is "Command:
                // TransactionProvider_ControllerConfigurationUploadCommand Controller 5  - "
                // followed by NotifyType and ":'abc'"; the double space comes from the trailing
                // space after the id plus the space before the dash.
                var defaultDescriptionBuilder = new StringBuilder();
                defaultDescriptionBuilder.Append("Command: ");                
                defaultDescriptionBuilder.Append(getCommandType());
                defaultDescriptionBuilder.Append(" ");
                if (ObjectType.ToString().Length > 0)
                {
                    defaultDescriptionBuilder.AppendFormat("{0} {1} ", ObjectType, ObjectId);
                }
                defaultDescriptionBuilder.Append(" - " + NotifyType);
                // A null or empty identifier drops the quoted suffix entirely, so the text ends at
                // NotifyType.
                if (!string.IsNullOrEmpty(Identifier))
                {
                    defaultDescriptionBuilder.AppendFormat(":'{0}'", Identifier);
                }
                return defaultDescriptionBuilder.ToString();
            }
        }

        /// <summary>
        /// The class is sealed and the base writes first, so
        /// "className=ControllerConfigurationUploadCommand;" is the last thing in the topic.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className="); builder.Append("ControllerConfigurationUploadCommand"); builder.Append(';');
        }

        /// <summary>
        /// This key does not depend on instance state; CommandTypeString and DefaultDescription
        /// both use it, so the two stay identical.
        /// </summary>
        private static string getCommandType()
        {
            return "TransactionProvider_ControllerConfigurationUploadCommand";
        }
    }
}
