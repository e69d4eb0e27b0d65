/*
 * Builds the access-control command that turns off one reader's valid LED, passing 0 as the
 * remaining base argument. TurnOnReaderValidLedCommand is its timed counterpart.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class TurnOffReaderValidLedCommand : AccessControlCommand
    {
        TurnOffReaderValidLedCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public TurnOffReaderValidLedCommand(int readerNumber) : base(AccessControlCommandType.TurnOffReaderValidLed, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public TurnOffReaderValidLedCommand(byte[] messageData) : base(messageData)
        {
        }
    }
}
