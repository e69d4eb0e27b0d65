/*
 * ResetAreaCount command that reuses the reader number slot for the first area. The last area is
 * stored minus one, so 5 becomes 4 and 0 wraps to 255.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ResetAreaCountCommand : AccessControlCommand
    {
        private ResetAreaCountCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Create a reset area count command.
        /// </summary>
        public ResetAreaCountCommand(byte fromArea, byte toArea)
            : base(AccessControlCommandType.ResetAreaCount, (int)fromArea, (byte)(toArea - 1))
        {
        }

        public ResetAreaCountCommand(byte[] data) : base(data) { }

        /// <summary>
        /// Casts the inherited ReaderNumber to byte, which is the slot the constructor filled with
        /// fromArea.
        /// </summary>
        public byte FromArea { get { return (byte)(ReaderNumber); } }

        /// <summary>
        /// Returns message byte 3 as stored, which holds the value the constructor wrote as toArea
        /// minus one.
        /// </summary>
        public byte ToArea { get { return this.GetMessageByte(3); } }
    }
}
