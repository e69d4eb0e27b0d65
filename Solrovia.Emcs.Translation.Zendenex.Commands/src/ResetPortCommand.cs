/*
 * SystemCommand of type ResetPortErrorStats. Its payload is a single port number byte.
 */
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class ResetPortCommand : SystemCommand
    {
        private static readonly string[] tags =
        {
            "portNumber"
        };

        #region SystemCommand Members
        /// <summary>
        /// Exposes the single portNumber name as a new read-only view over the shared static array.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
        #endregion

        private ResetPortCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a reset port command.
        /// </summary>
        public ResetPortCommand(byte portNumber) : base(SystemCommandType.ResetPortErrorStats, new byte[] {portNumber})
        {
        }

        public ResetPortCommand(byte[] data) : base(data)
        {

        }

        /// <summary>
        /// Returns message byte 1, where the getter expects the port number passed to the
        /// constructor. No one-based conversion is applied, unlike RebootPortDiagnosticCommand.
        /// </summary>
        public byte PortNumber
        {
            get { return base.GetMessageByte(1); }
        }
    }
}
