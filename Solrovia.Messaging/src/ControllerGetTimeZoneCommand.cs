/*
 * Defines a command addressed to a controller that asks for its time zone, with no fields beyond
 * addressing, lifetime, object id, format and payload. Both constructors that take arguments
 * forward their values to the base with the object type fixed to Controller. The shorter one
 * passes format None and a null payload. A single fixed key serves CommandTypeString and
 * DefaultDescription, and GetTopic appends the class name to the base topic.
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
    public class ControllerGetTimeZoneCommand : CommandMessage
    {
        public override OpenSolroviaCommandType CommandType => OpenSolroviaCommandType.Others;

        [DoNotLog]
        public override string CommandTypeString => getCommandType();
        
        public ControllerGetTimeZoneCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Convenience form: format None and no payload.
        /// </summary>
        public ControllerGetTimeZoneCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, MessageFormat.None, null)
        {
        }

        public ControllerGetTimeZoneCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var tempStr = string.Empty;

                // For object 4 this yields "Command:
                // TransactionProvider_ControllerGetTimeZoneCommand - Controller 4 ", with a
                // trailing space.
                var defaultDescriptionBuilder = new StringBuilder();

                defaultDescriptionBuilder.Append("Command: ");
                defaultDescriptionBuilder.Append(getCommandType());
                defaultDescriptionBuilder.Append(tempStr);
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
        /// The base topic goes first, then "className=ControllerGetTimeZoneCommand;".
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className="); builder.Append("ControllerGetTimeZoneCommand"); builder.Append(';');
        }

        private static string getCommandType()
        {
            return "TransactionProvider_ControllerGetTimeZoneCommand";
        }
    }
}
