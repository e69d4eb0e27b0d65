/*
 * Builds the command that resets latched alarms in one area. It carries the area number in the
 * slot the base uses for reader numbers, with 0 as the remaining argument.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ResetAreaLatchedAlarmsCommand : AccessControlCommand
    {
        ResetAreaLatchedAlarmsCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ResetAreaLatchedAlarmsCommand(int areaNumber) : base(AccessControlCommandType.ResetAreaLatchedAlarms, areaNumber, 0)
        {
        }

        public ResetAreaLatchedAlarmsCommand(byte[] data) : base(data)
        {
        }

        /// <summary>
        /// Reads that same slot back, so it shares ReaderNumber's encoding.
        /// </summary>
        public int AreaNumber => ReaderNumber;
    }
}
