/*
 * Builds the access-control command that turns off one reader's invalid LED, passing 0 as the
 * remaining base argument. TurnOnReaderInvalidLedCommand is its timed counterpart.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class TurnOffReaderInvalidLedCommand : AccessControlCommand
    {
        TurnOffReaderInvalidLedCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public TurnOffReaderInvalidLedCommand(int readerNumber) : base(AccessControlCommandType.TurnOffReaderInvalidLed, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public TurnOffReaderInvalidLedCommand(byte[] messageData) : base(messageData)
        {
        }
    }
}
