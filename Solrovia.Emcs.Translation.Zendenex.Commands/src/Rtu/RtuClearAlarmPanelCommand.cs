/*
 * RTU diagnostic command of type RtuClear. Its payload is the function code, a fixed 0x55 byte,
 * and a parameter byte chosen by one flag.
 */
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Rtu
{
    [Serializable]
    public sealed class RtuClearAlarmPanelCommand : RtuDiagnosticFunctionCommand
    {
        private static readonly string[] tags = { };

        #region SystemCommand Members
        /// <summary>
        /// Returns an empty read-only view because the tags array has no entries.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
        #endregion

        private RtuClearAlarmPanelCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a rtu clear command.
        /// </summary>
        public RtuClearAlarmPanelCommand(bool clearMacrosAndOutputLinkages) : 
            base(new byte[] {(byte)RtuDiagnosticFunctions.RtuClear, 0x55, MakeParam(clearMacrosAndOutputLinkages)})
        {
        }

        public RtuClearAlarmPanelCommand(byte[] data) : base(data)
        {

        }

        /// <summary>
        /// Returns 0x81 when macros and output linkages are to be cleared too, and 0xE1 otherwise.
        /// These are the only two parameter values the constructor ever sends.
        /// </summary>
        private static byte MakeParam(bool clearMacrosAndOutputLinkages)
        {
            if (clearMacrosAndOutputLinkages) return 0x81;
            else return 0xE1;
        }
    }
}
