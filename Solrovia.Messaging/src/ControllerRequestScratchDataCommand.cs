/*
 * Command that asks a controller for its scratch data; it is typed as a RequestData command and
 * wraps GetControllerTagCommand. It has no data fields of its own: the constructors pass the
 * controller object type, an object id and the addressing to CommandMessage. The other members
 * supply a fixed key string, a description and a topic segment.
 */
using System;
using System.Text;

using Solrovia.Core;
using Solrovia.Core.Contracts;

using Solrovia.Attributes;

using Solrovia.Commands.CommandsCommon;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable, SimulateMessage]
    [FormatMessageDescriptionAttribute]
    public class ControllerRequestScratchDataCommand : CommandMessage
    {
        public ControllerRequestScratchDataCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Short form that defaults cause to RemoteCommand, format to None and payload to null.
        /// </summary>
        public ControllerRequestScratchDataCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive, UInt16 objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        public ControllerRequestScratchDataCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress,
                   TimeSpan timeToLive, UInt16 objectId, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, cause, format, payload)
        {
        }


        [RequiredForLookup, DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.RequestData; }
        }

        public override Type WrappedType { get => typeof(GetControllerTagCommand); }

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
                // advanceType is always empty. The description is "Command: " plus the key, then "
                // - " and the object type text when that text is non-empty, then the object id
                // with a space on each side. Example: type text Controller and id 12 give
                // "Command: TransactionProvider_ControllerRequestScratchDataCommand - Controller
                // 12 ".
                string advanceType = string.Empty;

                StringBuilder sb = new StringBuilder();
                sb.Append("Command: ");
                sb.Append(getCommandType());
                sb.Append(advanceType);

                if (this.ObjectType.ToString().Length > 0)
                {
                    sb.Append(" - ");
                    sb.Append(this.ObjectType.ToString());
                }

                sb.AppendFormat(" {0} ", this.ObjectId);

                return sb.ToString();
            }
        }


        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // Appended after the base segments, in the same key=value; form.
            builder.Append("className=ControllerRequestScratchDataCommand");
            builder.Append(';');
        }

        private static string getCommandType()
        {
            return "TransactionProvider_ControllerRequestScratchDataCommand";
        }
    }
}
