/*
 * Defines a controller-targeted command that carries an opaque byte array of command data and
 * never asks for an acknowledgement. The parameterless and the full constructor both set
 * NoAcknowledgeRequired. The shorter addressed constructor delegates to the full one with
 * MessageFormat.None and a null payload. The type string and the default description both take
 * their text from the one private GetCommandType method. GetTopic appends a className entry after
 * the entries written by the base class.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescriptionAttribute()]
    public class ControllerLegacyDownloadGmsDataCommand : CommandMessage
    {
        public ControllerLegacyDownloadGmsDataCommand() : base(OpenAlveVikType.Controller)
        {
            // This constructor leaves CommandData null; it is filled later through the CommandData
            // setter.
            NoAcknowledgeRequired = true;
        }

        public ControllerLegacyDownloadGmsDataCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            byte[] commandData)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, commandData, MessageFormat.None, null)
        {
        }

        public ControllerLegacyDownloadGmsDataCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            byte[] commandData,
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                OpenAlveVikType.Controller,
                objectId,
                format,
                payload
                )
        {
            // The array reference is stored as passed, so later changes the caller makes to that
            // array show through CommandData.
            CommandData = commandData;
            NoAcknowledgeRequired = true;
        }
        /// <summary>
        /// This key is passed to PropertyPrivateImplementer on CommandData and matches the property
        /// name.
        /// </summary>
        public const string CommandDataTag = "CommandData";

        [PropertyPrivateImplementer(CommandDataTag)]
        [DescriptionFormatPropertyAttribute()]
        public byte[] CommandData { get; set; }

        [DoNotLog]
        public override string CommandTypeString { get { return GetCommandType(); } }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Command: ");
                sb.Append(GetCommandType());
                // For example, if ObjectType prints as Controller and ObjectId is 12, the result
                // is "Command: TransactionProvider_ControllerLegacyDownloadGmsDataCommand -
                // Controller 12 ", with a trailing space.
                if (ObjectType.ToString().Length > 0)
                {
                    sb.Append(" - ");
                    sb.Append(ObjectType.ToString());
                }
                sb.AppendFormat(" {0} ", ObjectId);
                return sb.ToString();
            }
        }

        protected override void GetTopic(StringBuilder builder)
        {
            // The base entries are written first, so the ";"-terminated className pair always
            // follows them in the topic.
            base.GetTopic(builder);
            builder.Append("className=ControllerLegacyDownloadGmsDataCommand");
            builder.Append(';');
        }
        /// <summary>
        /// Returns the command type thats being sent
        /// </summary>
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        /// <returns></returns>
        private static String GetCommandType()
        {
            return "TransactionProvider_ControllerLegacyDownloadGmsDataCommand";
        }
    }
}
