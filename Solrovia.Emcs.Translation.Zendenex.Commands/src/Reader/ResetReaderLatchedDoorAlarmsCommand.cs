/*
 * ClearLatchForDoorAlarm command for one reader. It always sends 0 as its value byte.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ResetReaderLatchedDoorAlarmsCommand : AccessControlCommand
    {
        private ResetReaderLatchedDoorAlarmsCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a reset reader latched door alarms command.
        /// </summary>
        public ResetReaderLatchedDoorAlarmsCommand(int readerNumber)
            : base(AccessControlCommandType.ClearLatchForDoorAlarm, readerNumber, 0)
        {
        }

        /// <summary>
        /// Rebuilds from received bytes. There is no getter of its own because the value byte is
        /// fixed at 0.
        /// </summary>
        public ResetReaderLatchedDoorAlarmsCommand(byte[] data) : base(data) { }
    }
}
