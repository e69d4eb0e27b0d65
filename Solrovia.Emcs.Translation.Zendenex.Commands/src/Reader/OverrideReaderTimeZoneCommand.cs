/*
 * EnableTimeZoneOverrideMode command for one reader. It sends a fixed 0 value byte, and
 * RestoreOverrideReaderTimeZoneCommand turns the mode off again.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class OverrideReaderTimeZoneCommand : AccessControlCommand
    {
        private OverrideReaderTimeZoneCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Create a override reader time zone command.
        /// </summary>
        public OverrideReaderTimeZoneCommand(int readerNumber)
            : base(AccessControlCommandType.EnableTimeZoneOverrideMode, readerNumber, 0)
        {
        }

        /// <summary>
        /// Rebuilds from received bytes. It exposes no getter beyond the inherited reader data.
        /// </summary>
        public OverrideReaderTimeZoneCommand(byte[] data) : base(data) { }
    }
}
