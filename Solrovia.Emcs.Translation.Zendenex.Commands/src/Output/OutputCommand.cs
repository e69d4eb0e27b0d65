/*
 * Shared base for output commands that decodes the two leading payload bytes. Byte 0 holds a
 * zero-based output index, which OutputNumber reports one-based. The upper nibble of byte 1 holds
 * the output type.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Output
{
    [Serializable]
    public abstract class OutputCommand : ZendenexMessageBase
    {
        protected OutputCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        protected OutputCommand(params byte[] commandData) : base(commandData)
        {
        }

        /// <summary>
        /// Joins the two arrays into one payload before handing it to the base.
        /// </summary>
        protected OutputCommand(byte[] commandData, byte[] extraData) : base(
            BytePacker.ByteConcatenate(commandData, extraData))
        {
        }

        public int OutputNumber => GetMessageByte(0) + 1;
        public OutputType PointType =>
            (OutputType) BytePacker.GetUpperNibble(GetMessageByte(1));
         }
}
