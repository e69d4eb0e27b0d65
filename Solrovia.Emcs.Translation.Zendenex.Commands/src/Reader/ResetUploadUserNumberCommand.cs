/*
 * Builds the access-control command of type ResetUploadUserNumber. Unlike
 * SetUploadUserNumberCommand, it carries no card number, only a reader number and a 0 argument.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ResetUploadUserNumberCommand : AccessControlCommand
    {
        ResetUploadUserNumberCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ResetUploadUserNumberCommand(int readerNumber) : base(AccessControlCommandType.ResetUploadUserNumber, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public ResetUploadUserNumberCommand(byte[] data) : base(data)
        {
        }
    }
}
