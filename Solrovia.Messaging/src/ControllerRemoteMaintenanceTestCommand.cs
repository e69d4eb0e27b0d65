/*
 * Defines a controller command with no fields of its own. Its content is just the base address,
 * lifetime and object id. The four-argument constructor chains to the full one with
 * MessageFormat.None and a null payload, and the full constructor only forwards to the base. No
 * constructor sets NoAcknowledgeRequired or passes a cause. The type string, description and topic
 * all name the class, and CommandType reports Others.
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
    [ExternalApplicationUseAttribute("Unison.P1")]
    public class ControllerRemoteMaintenanceTestCommand : CommandMessage
    {
        /// <summary>
        /// This constructor supplies only the object type; the remaining base state keeps its
        /// defaults.
        /// </summary>
        public ControllerRemoteMaintenanceTestCommand() : base(OpenAlveVikType.Controller) { }

        public ControllerRemoteMaintenanceTestCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, MessageFormat.None, null) { }

        /// <summary>
        /// The constructor body is empty; all state is set by the base constructor.
        /// </summary>
        public ControllerRemoteMaintenanceTestCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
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
        }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // The base entries come first, then
            // "className=ControllerRemoteMaintenanceTestCommand;".
            builder.Append("className=ControllerRemoteMaintenanceTestCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Returns the command type thats being sent
        /// </summary>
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
                // The " - " and type text are added only when ObjectType's text is non-empty;
                // ObjectId and a trailing space are always appended.
                if (ObjectType.ToString().Length > 0)
                {
                    sb.Append(" - ");
                    sb.Append(ObjectType.ToString());
                }
                sb.AppendFormat(" {0} ", ObjectId);
                return sb.ToString();
            }
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        /// <returns></returns>
        private static String GetCommandType()
        {
            // CommandTypeString and DefaultDescription both read this literal.
            return "TransactionProvider_ControllerRemoteMaintenanceTestCommand";
        }

        /// <summary>
        /// Returns the command type thats being sent
        /// </summary>
        public override OpenSolroviaCommandType CommandType { get { return OpenSolroviaCommandType.Others; } }
    }
}
