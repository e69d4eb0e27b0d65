/*
 * DisableTimeZoneOverrideMode command for one reader. It pairs with OverrideReaderTimeZoneCommand
 * and also sends a fixed 0 value byte.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class RestoreOverrideReaderTimeZoneCommand : AccessControlCommand
    {
        private RestoreOverrideReaderTimeZoneCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a restore override reader time zone command.
        /// </summary>
        public RestoreOverrideReaderTimeZoneCommand(int readerNumber)
            : base(AccessControlCommandType.DisableTimeZoneOverrideMode, readerNumber, 0)
        {
        }

        /// <summary>
        /// Rebuilds from received bytes. Only the inherited members decode this command.
        /// </summary>
        public RestoreOverrideReaderTimeZoneCommand(byte[] data) : base(data) { }
    }
}
