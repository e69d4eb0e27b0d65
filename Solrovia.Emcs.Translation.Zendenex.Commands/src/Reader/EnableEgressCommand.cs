/*
 * EnableEgressForLatchTime command for one reader. It passes a fixed 0 as its value byte, since
 * this command takes no duration of its own.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class EnableEgressCommand : AccessControlCommand
    {
        private EnableEgressCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a enable egress command.
        /// </summary>
        public EnableEgressCommand(int readerNumber)
            : base(AccessControlCommandType.EnableEgressForLatchTime, readerNumber, 0)
        {
        }

        /// <summary>
        /// Rebuilds from received bytes. There is no value getter because the constructor always
        /// writes 0.
        /// </summary>
        public EnableEgressCommand(byte[] messageData) : base(messageData) { }
    }
}
