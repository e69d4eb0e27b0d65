/*
 * Alarm event whose only behaviour of its own is reporting the RtuAlarmReminderReport function
 * code; every constructor forwards its arguments unchanged to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using CommonUse;

    [Serializable]
    public sealed class RtuAlarmReminderReportEvent
        : InternalAlarmEvent
    {
        /// <summary>
        /// Deserialization constructor called by the runtime serializer; private access suffices
        /// because the class is sealed.
        /// </summary>
        private RtuAlarmReminderReportEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Builds the event from raw message bytes, which go to the base class as is.
        /// </summary>
        public RtuAlarmReminderReportEvent(byte[] messageData)
            : base(messageData)
        {
        }

        public RtuAlarmReminderReportEvent(
            SolroviaDeviceType deviceType,
            InternalAlarmType alarmType,
            int deviceNumber,
            DateTime time)
            : base(deviceType, alarmType, deviceNumber, time)
        {
        }

        public override ZendenexFunctionCode FunctionCode 
            => ZendenexFunctionCode.RtuAlarmReminderReport;
    }
}
