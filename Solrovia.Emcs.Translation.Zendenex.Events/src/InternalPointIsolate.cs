/*
 * Shared base for point isolate and deisolate events, storing two values in the single alarm-type
 * byte of the message: the isolate type in the top two bits and the alarm type in the low six.
 * Each constructor packs that byte with BytePacker before handing it to InternalAlarmEvent. The
 * two properties read the same byte back through the matching masks, so packing and reading must
 * use the same mask pair.
 */
using System;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{    
    [Serializable]
    public abstract class InternalPointIsolate : InternalAlarmEvent
    {
        #region Enumerations

        /// <summary>
        /// Bit masks for the shared byte: 0x3F keeps bits 0 to 5 and 0xC0 keeps bits 6 and 7, so
        /// the two masks never overlap.
        /// </summary>
        private enum AlarmTypeMask
        {
            AlarmTypeMask = 0x3F,
            IsolateTypeMask = 0xC0,
        }
        #endregion
        
        #region Constructors

        protected InternalPointIsolate(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        protected InternalPointIsolate(Byte[] messageData)
            : base(messageData) { }

        /// <summary>
        /// Shifts the isolate type left by six so it lands in bits 6 and 7. After the Byte cast,
        /// only isolate values 0 to 3 keep their bits; for example, 1 becomes 0x40 and 3 becomes
        /// 0xC0. The alarm type must fit in 0 to 63 to stay within 0x3F.
        /// </summary>
        protected InternalPointIsolate(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, DateTime time)
            : base(deviceType, BytePacker.SetMaskedData((Byte)((Byte)isolateType << 6), (Byte)((Byte)alarmType), (Byte)AlarmTypeMask.AlarmTypeMask, (Byte)AlarmTypeMask.IsolateTypeMask), deviceNumber, time) { }

        protected InternalPointIsolate(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, DateTime time)
            : base(deviceType, BytePacker.SetMaskedData((Byte)((Byte)isolateType << 6), (Byte)((Byte)alarmType), (Byte)AlarmTypeMask.AlarmTypeMask, (Byte)AlarmTypeMask.IsolateTypeMask), deviceNumber, area, devicePhysicalAddress, controllerNumber, time) { }

        protected InternalPointIsolate(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Byte elevatorAddress, PointClassType pointClass, Int32 accessPointId, Boolean isOutReader, CardAccessPointType accessPointType, Int32 deviceId, DateTime time, Boolean ignoreStatus)
            : base(deviceType, BytePacker.SetMaskedData((Byte)((Byte)isolateType << 6), (Byte)((Byte)alarmType), (Byte)AlarmTypeMask.AlarmTypeMask, (Byte)AlarmTypeMask.IsolateTypeMask), deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, elevatorAddress, pointClass, accessPointId, isOutReader, accessPointType, deviceId, time,ignoreStatus) { }
        #endregion

        #region Properties

        /// <summary>
        /// Reads the byte at the AlarmType field offset and masks it with 0xC0, the bits the
        /// constructors fill from the isolate type.
        /// </summary>
        public InternalIsolateEventType IsolateType                                     { get { return (InternalIsolateEventType)BytePacker.GetMaskedData(GetMessageByte((Int32)ZendenexEventFieldOffset.AlarmType), (Byte)AlarmTypeMask.IsolateTypeMask); } }
        /// <summary>
        /// Overrides the base alarm type so that the isolate bits are masked off and only bits 0 to
        /// 5 are returned.
        /// </summary>
        [KeyProperty]
        public override InternalAlarmType AlarmType                                     { get { return (InternalAlarmType)BytePacker.GetMaskedData(GetMessageByte((Int32)ZendenexEventFieldOffset.AlarmType), (Byte)AlarmTypeMask.AlarmTypeMask); } }
        #endregion
    }
}
