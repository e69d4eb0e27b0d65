/*
 * Builds the access-control command that turns off one reader's buzzer, passing 0 as the remaining
 * base argument.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class TurnOffReaderBuzzerCommand : AccessControlCommand
    {
        TurnOffReaderBuzzerCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public TurnOffReaderBuzzerCommand(int readerNumber) : base(AccessControlCommandType.TurnOffReaderBuzzer, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public TurnOffReaderBuzzerCommand(byte[] messageData) : base(messageData)
        {
        }
    }
}
