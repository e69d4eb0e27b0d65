/*
 * RestoreReader command for one reader. It passes a fixed 0 as its value byte.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class RestoreReaderCommand : AccessControlCommand
    {
        private RestoreReaderCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a restore reader command
        /// </summary>
        public RestoreReaderCommand(int readerNumber)
            : base(AccessControlCommandType.RestoreReader, readerNumber, 0)
        {
        }

        /// <summary>
        /// Rebuilds from a received message. It exposes nothing beyond the base members.
        /// </summary>
        public RestoreReaderCommand(byte[] messageData) : base(messageData) { }
    }
}
