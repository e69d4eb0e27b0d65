/*
 * EnableDoorContact command for one reader. Its value byte is always passed as 0 because the
 * command carries no time or option.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class EnableDoorContactCommand : AccessControlCommand
    {
        private EnableDoorContactCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a enable door contact command.
        /// </summary>
        public EnableDoorContactCommand(int readerNumber)
            : base(AccessControlCommandType.EnableDoorContact, readerNumber, 0)
        {
        }

        /// <summary>
        /// Rebuilds the command from received bytes. This type adds no getter of its own beyond
        /// those it inherits.
        /// </summary>
        public EnableDoorContactCommand(byte[] messageData) : base(messageData) { }
    }
}
