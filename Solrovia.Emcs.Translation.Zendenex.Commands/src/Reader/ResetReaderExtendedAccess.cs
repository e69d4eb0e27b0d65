/*
 * Builds the access-control command that resets extended access on one reader. It has the same
 * one-reader, zero-argument shape as EnableReaderExtendedAccess.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ResetReaderExtendedAccess : AccessControlCommand
    {
        ResetReaderExtendedAccess(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ResetReaderExtendedAccess(int readerNumber) : base(AccessControlCommandType.ResetReaderExtendedAccess, readerNumber, 0)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public ResetReaderExtendedAccess(byte[] data) : base(data)
        {
        }
    }
}
