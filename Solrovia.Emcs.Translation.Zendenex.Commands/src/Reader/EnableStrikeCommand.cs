/*
 * EnableStrikeOuput command for one reader. It always sends 0 as the value byte and carries no
 * further parameters.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class EnableStrikeCommand : AccessControlCommand
    {
        private EnableStrikeCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a enable strike command
        /// </summary>
        public EnableStrikeCommand(int readerNumber)
            : base(AccessControlCommandType.EnableStrikeOuput, readerNumber, 0)
        {
        }

        /// <summary>
        /// Rebuilds from a received message. Only the inherited members decode it.
        /// </summary>
        public EnableStrikeCommand(byte[] messageData) : base(messageData) { }
    }
}
