/*
 * Builds the access-control command that turns off passback for one reader, passing 0 as the
 * remaining base argument.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class DisableReaderPassbackCommand : AccessControlCommand
    {
        /// <summary>
        /// Deserialization constructor; the class declares no fields, so the base restores all
        /// state.
        /// </summary>
        DisableReaderPassbackCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public DisableReaderPassbackCommand(int readerNumber) : base(AccessControlCommandType.DisableReaderPassback, readerNumber, 0)
        {
        }

        public DisableReaderPassbackCommand(byte[] data) : base(data)
        {
        }
    }
}
