/*
 * Builds an access-control command of type ExtendedAccessReader for one reader, passing 0 as the
 * remaining base argument. It adds no getters beyond those of the base.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ExtendedAccessReaderCommand : AccessControlCommand
    {
        ExtendedAccessReaderCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ExtendedAccessReaderCommand(int readerNumber) : base(AccessControlCommandType.ExtendedAccessReader, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public ExtendedAccessReaderCommand(byte[] messageData) : base(messageData)
        {
        }
    }
}
