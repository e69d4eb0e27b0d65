/*
 * Command that sends scratch data to a controller as a SendData command wrapping
 * SetControllerTagCommand. The data is not stored in this class: ScratchData converts between a
 * byte array and the Int64 Tag of CommandMessageBase. That object must therefore be a
 * SetControllerTagCommand before ScratchData is read or set; every constructor except the
 * parameterless one sets the value through it.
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
    public class ControllerSetScratchDataCommand : CommandMessage
    {
        public ControllerSetScratchDataCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        public ControllerSetScratchDataCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress,
                    TimeSpan timeToLive, UInt16 objectId, byte[] scratchData)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, scratchData, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// BitConverter turns the long into bytes, and the setter turns them back into the same
        /// long. The value is then written straight to Tag again when the base is a
        /// SetControllerTagCommand.
        /// </summary>
        public ControllerSetScratchDataCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress,
                    TimeSpan timeToLive, UInt16 objectId, Int64 scratchData)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, BitConverter.GetBytes(scratchData), CauseType.RemoteCommand, MessageFormat.None, null)
        {
            if (this.CommandMessageBase is SetControllerTagCommand)
            {
                ((SetControllerTagCommand)this.CommandMessageBase).Tag = scratchData;
            }
        }

        public ControllerSetScratchDataCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress,
                    TimeSpan timeToLive, UInt16 objectId, byte[] scratchData, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, cause, format, payload)
        {
            // Goes through the ScratchData setter, so a null array, or one shorter than 8 bytes,
            // throws here.
            this.ScratchData = scratchData;
        }

        public const string ScratchDataTag = "ScratchData";

        [PropertyPrivateImplementer(ScratchDataTag), DescriptionFormatProperty(false), DoNotLog]
        public byte[] ScratchData
        {
            // Always returns exactly 8 bytes in the machine's byte order, whatever length was set.
            get { return BitConverter.GetBytes(((SetControllerTagCommand)this.CommandMessageBase).Tag); }
            // Only the first 8 bytes are kept, so a 10-byte array reads back as its first 8 bytes.
            // Fewer than 8 bytes throws ArgumentException, and null throws ArgumentNullException.
            set { ((SetControllerTagCommand)this.CommandMessageBase).Tag = BitConverter.ToInt64(value, 0); }
        }


        [RequiredForLookup, DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.SendData; }
        }

        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        public override Type WrappedType { get => typeof(SetControllerTagCommand); }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Same layout as the request command: "Command: " and the key, the object type
                // text after " - " when non-empty, then the object id with a space on each side;
                // the scratch bytes never appear.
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
            builder.Append("className=ControllerSetScratchDataCommand");
            builder.Append(';');
        }

        private static string getCommandType()
        {
            return "TransactionProvider_ControllerSetScratchDataCommand";
        }
    }
}
