/*
 * Builds the access-control command that turns off one reader's spare output. The reader number is
 * the only input, and 0 is passed as the remaining base argument.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class DeactivateReaderSpareOutputCommand : AccessControlCommand
    {
        DeactivateReaderSpareOutputCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public DeactivateReaderSpareOutputCommand(int readerNumber) : base(AccessControlCommandType.DeactivateReaderSpareOutput, readerNumber, 0)
        {
        }

        public DeactivateReaderSpareOutputCommand(byte[] messageData) : base(messageData)
        {
        }
    }
}
