/*
 * Defines a controller command that requests block sizes and carries no fields of its own. Unlike
 * the Others-typed sibling commands, CommandType reports RequestData, and it is marked
 * RequiredForLookup. The four-argument constructor chains to the full one with
 * CauseType.RemoteCommand, MessageFormat.None and a null payload. IsBlockable always reports
 * false. Acknowledgement settings are left to the base class.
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
    public class ControllerRequestRtuBlockSizesCommand : CommandMessage
    {
        public ControllerRequestRtuBlockSizesCommand() : base(OpenAlveVikType.Controller) { }

        /// <summary>
        /// The object id is a UInt16, which limits it to 0 through 65535.
        /// </summary>
        public ControllerRequestRtuBlockSizesCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            UInt16 objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, CauseType.RemoteCommand, MessageFormat.None, null) { }

        /// <summary>
        /// The constructor body is empty; address, lifetime, object id, cause, format and payload
        /// are all handed to the base.
        /// </summary>
        public ControllerRequestRtuBlockSizesCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            UInt16 objectId,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                OpenAlveVikType.Controller,
                objectId,
                cause,
                format,
                payload
                ) { }

        /// <summary>
        /// Returns the command type thats being sent
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatPropertyAttribute()]
        public override OpenSolroviaCommandType CommandType
        {
            // This marks the message as a data request rather than an Others command.
            get { return OpenSolroviaCommandType.RequestData; }
        }

        [DoNotLog]
        public override string CommandTypeString { get { return GetCommandType(); } }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                string s = String.Empty;
                StringBuilder sb = new StringBuilder();
                sb.Append("Command: ");
                sb.Append(GetCommandType());
                sb.Append(s);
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
            base.GetTopic(builder);
            builder.Append("className=ControllerRequestRtuBlockSizesCommand");
            // The className entry comes after the base topic entries.
            builder.Append(';');
        }

        [DoNotLog]
        public override bool IsBlockable
        {
            get
            {
                // This is a constant false, regardless of the instance's state.
                return false;
            }
        }


        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        /// <returns></returns>
        private static String GetCommandType()
        {
            // Both CommandTypeString and DefaultDescription read this literal.
            return "TransactionProvider_ControllerRequestRtuBlockSizesCommand";
        }
    }
}
