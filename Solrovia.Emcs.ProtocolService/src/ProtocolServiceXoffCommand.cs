/*
 * Defines a serializable command that carries a flow control state and reports its type as
 * ProtocolServiceXoffCommand. XoffRule creates it with Xon or Xoff, and CommandTaskManager puts it
 * on its internal queue instead of returning it for sending.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService
{
    [Serializable]
    public class ProtocolServiceXoffCommand : CommandMessage
    {
        public const string StateTag = "state";

        /// <summary>
        /// Set once in the constructor; the State property has no setter.
        /// </summary>
        private readonly FlowControlState state;

        public ProtocolServiceXoffCommand(FlowControlState state)
        {
            this.state = state;
        }

        public FlowControlState State
        {
            get { return state; }
        }

        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.ProtocolServiceXoffCommand; }
        }

        [DoNotLog]
        public override string CommandTypeString
        {
            get { return "InternalProtocolServiceXoffCommand"; }
        }
    }
}
