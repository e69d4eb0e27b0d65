/*
 * Inovonics command with no arguments. It uses the base fixed seven-byte payload that
 * GetInovonicsCommandType recognises by length 8 and byte 1 equal to 255.
 */
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class ResetReceiverProtocolCommand : InovonicsCommand
    {
        /// <summary>
        /// The only tag is the class name itself, because the fixed payload has no separate fields.
        /// </summary>
        private static readonly string[] tags =
        {
            "ResetReceiverProtocolCommand"
        };

        #region SystemCommand Members
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
        #endregion

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        private ResetReceiverProtocolCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Always produces the same bytes through the parameterless base constructor.
        /// </summary>
        public ResetReceiverProtocolCommand() : base() { }
        public ResetReceiverProtocolCommand(byte[] data) : base(data) { }
    }
}
