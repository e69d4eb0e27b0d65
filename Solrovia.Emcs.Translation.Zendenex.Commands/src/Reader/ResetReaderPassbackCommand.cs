/*
 * ClearPassbackCondition command for one reader. It always passes 0 as its value byte and carries
 * no other parameters.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ResetReaderPassbackCommand : AccessControlCommand
    {
        private ResetReaderPassbackCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a reset reader passback command.
        /// </summary>
        public ResetReaderPassbackCommand(int readerNumber)
            : base(AccessControlCommandType.ClearPassbackCondition, readerNumber, 0)
        {
        }

        /// <summary>
        /// Rebuilds the command from received bytes. It adds nothing to the inherited members.
        /// </summary>
        public ResetReaderPassbackCommand(byte[] data) : base(data) { }
    }
}
