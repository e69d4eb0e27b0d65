/*
 * Defines a command addressed to a controller that asks for a new master code, with no fields
 * beyond addressing, lifetime, object id, format and payload. The constructor that takes arguments
 * forwards all of them to the base with the object type fixed to Controller; there is no shorter
 * form with default format. A fixed key from getCommandType feeds CommandTypeString and
 * DefaultDescription, and GetTopic tags the base topic with the class name.
 */
using Solrovia.Messaging.Enums;
using System;
using System.Text;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerLegacyCreateNewMasterCodeCommand : CommandMessage
    {
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType => OpenSolroviaCommandType.Others;
        
        [DoNotLog]
        public override string CommandTypeString => getCommandType();


        public ControllerLegacyCreateNewMasterCodeCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Format and payload are required here; callers without a payload pass null explicitly.
        /// </summary>
        public ControllerLegacyCreateNewMasterCodeCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // For object 1 this yields "Command:
                // TransactionProvider_ControllerLegacyCreateNewMasterCodeCommand - Controller 1 ",
                // with a trailing space.
                var defaultDescriptionBuilder = new StringBuilder();
                defaultDescriptionBuilder.Append("Command: ");
                defaultDescriptionBuilder.Append(getCommandType());
                if (ObjectType.ToString().Length > 0)
                {
                    defaultDescriptionBuilder.Append(" - ");
                    defaultDescriptionBuilder.Append(ObjectType.ToString());
                }
                defaultDescriptionBuilder.AppendFormat(" {0} ", ObjectId);

                return defaultDescriptionBuilder.ToString();
            }
        }

        /// <summary>
        /// The base topic comes first, then
        /// "className=ControllerLegacyCreateNewMasterCodeCommand;".
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className="); builder.Append("ControllerLegacyCreateNewMasterCodeCommand"); builder.Append(';');
        }

        private static string getCommandType()
        {
            return "TransactionProvider_ControllerLegacyCreateNewMasterCodeCommand";
        }
    }
}
