/*
 * Builds the access-control command that turns on one reader's interlock. It is the counterpart of
 * DisableReaderInterlockCommand, with the same shape and a different command type.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class EnableReaderInterlockCommand : AccessControlCommand
    {
        EnableReaderInterlockCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public EnableReaderInterlockCommand(int readerNumber) : base(AccessControlCommandType.EnableReaderInterlock, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public EnableReaderInterlockCommand(byte[] messageData) : base(messageData)
        {
        }
    }
}
