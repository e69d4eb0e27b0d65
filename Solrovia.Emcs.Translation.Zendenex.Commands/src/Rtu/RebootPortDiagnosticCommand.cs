/*
 * RTU diagnostic command of type RewritePortFirmware. It takes a one-based port number stored
 * zero-based, or 255 in place of a port index.
 */
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Rtu
{
    [Serializable]
    public sealed class RebootPortDiagnosticCommand : RtuDiagnosticFunctionCommand
    {
        private static readonly string[] tags = { };

        #region SystemCommand Members
        /// <summary>
        /// Returns an empty read-only collection because the tags array has no entries.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
        #endregion

        private RebootPortDiagnosticCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a reboot port diagnostic command.
        /// </summary>
        public RebootPortDiagnosticCommand(int portNumber) : 
            base(new byte[] {(byte)RtuDiagnosticFunctions.RewritePortFirmware, (byte)(portNumber > 1 ? portNumber - 1 : 0)})
        {
        }

        /// <summary>
        /// Stores 255 in place of a port index. PortNumber then reads 256, since the int sum is not
        /// cast back to byte.
        /// </summary>
        public RebootPortDiagnosticCommand() :
            base(new byte[] { (byte)RtuDiagnosticFunctions.RewritePortFirmware, 255 }) 
        {
        }

        public RebootPortDiagnosticCommand(byte[] data) : base(data)
        {

        }

        /// <summary>
        /// Adds one to message byte 1: port 4 is stored as 3 and reads as 4. Ports 0 and 1 are both
        /// stored as 0 and read as 1.
        /// </summary>
        public int PortNumber
        {
            get { return this.GetMessageByte(1) + 1; }
        }
    }
}
