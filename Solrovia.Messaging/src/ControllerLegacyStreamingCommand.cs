/*
 * Defines a controller command that carries no fields beyond the base address, lifetime and object
 * id. Every constructor sets NoAcknowledgeRequired. IsBlockable reports false, so the command
 * declares itself not blockable to any code that checks that property. The four-argument
 * constructor chains to the full one, supplying CauseType.RemoteCommand, MessageFormat.None and a
 * null payload. GetHashCode only defers to the base class, so equal-hash behaviour is exactly that
 * of CommandMessage.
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
    public class ControllerLegacyStreamingCommand : CommandMessage
    {
        public ControllerLegacyStreamingCommand()
            : base(OpenAlveVikType.Controller)
        {
            // This constructor passes only the object type, so addresses, lifetime and object id
            // come from the base defaults.
            NoAcknowledgeRequired = true;
        }


        /// <summary>
        /// Callers that do not state a cause get RemoteCommand here.
        /// </summary>
        public ControllerLegacyStreamingCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// The cause is forwarded to the base constructor overload that accepts a cause.
        /// </summary>
        public ControllerLegacyStreamingCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            CauseType cause,   // Source of the event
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
                )
        {
            NoAcknowledgeRequired = true;
        }

        /// <summary>
        /// Returns the base hash unchanged, so hashing matches CommandMessage exactly.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns the command type thats being sent
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatPropertyAttribute()]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }
        }


        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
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
                // The " - type" part is added only when ObjectType has non-empty text; ObjectId is
                // always appended, followed by a trailing space.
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
            // The base entries come first, followed by
            // "className=ControllerLegacyStreamingCommand;".
            builder.Append("className=ControllerLegacyStreamingCommand");
            builder.Append(';');
        }

        public override bool IsBlockable
        {
            get
            {
                // This is fixed and does not depend on any state of the instance.
                return false;
            }
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        /// <returns></returns>
        private static String GetCommandType()
        {
            return "TransactionProvider_ControllerLegacyStreamingCommand";
        }
    }
}
