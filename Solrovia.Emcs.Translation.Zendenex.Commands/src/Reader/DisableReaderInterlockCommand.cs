/*
 * Builds the access-control command that turns off one reader's interlock, passing 0 as the
 * remaining base argument.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class DisableReaderInterlockCommand : AccessControlCommand
    {
        DisableReaderInterlockCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public DisableReaderInterlockCommand(int readerNumber) : base(AccessControlCommandType.DisableReaderInterlock, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public DisableReaderInterlockCommand(byte[] messageData) : base(messageData)
        {
        }
    }
}
