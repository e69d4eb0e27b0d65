/*
 * Builds the access-control command that turns on passback for one reader. It is the counterpart
 * of DisableReaderPassbackCommand and has the same one-reader, zero-argument shape.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class EnableReaderPassbackCommand : AccessControlCommand
    {
        EnableReaderPassbackCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public EnableReaderPassbackCommand(int readerNumber) : base(AccessControlCommandType.EnableReaderPassback, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public EnableReaderPassbackCommand(byte[] data) : base(data)
        {
        }
    }
}
