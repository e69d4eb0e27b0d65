/*
 * Builds the access-control command that enables extended access on one reader, passing 0 as the
 * remaining base argument.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class EnableReaderExtendedAccess : AccessControlCommand
    {
        EnableReaderExtendedAccess(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Only the reader number varies; the trailing 0 is the same for every instance built this
        /// way.
        /// </summary>
        public EnableReaderExtendedAccess(int readerNumber) : base(AccessControlCommandType.EnableReaderExtenedAccess, readerNumber, 0)
        {
        }

        public EnableReaderExtendedAccess(byte[] data) : base(data)
        {
        }
    }
}
