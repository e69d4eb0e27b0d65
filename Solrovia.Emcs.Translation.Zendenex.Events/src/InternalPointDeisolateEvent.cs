/*
 * Represents a point deisolate message built on InternalPointIsolate, which packs the isolate type
 * and the alarm type into one byte. This class only fixes the function code to
 * InternalPointDeisolate. Its constructors mirror those of InternalPointIsolateEvent, so the two
 * classes differ only in that code.
 */
using System;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{    
    [Serializable]
    public sealed class InternalPointDeisolateEvent : InternalPointIsolate
    {
        #region Constructors

        /// <summary>
        /// Private deserialization constructor, which the serialization runtime reaches through its
        /// signature.
        /// </summary>
        private InternalPointDeisolateEvent(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        public InternalPointDeisolateEvent(Byte[] messageData)
            : base(messageData) { }

        public InternalPointDeisolateEvent(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, DateTime time)
            : base(deviceType, isolateType, alarmType, deviceNumber, time) { }

        /// <summary>
        /// Shortened form for callers with no elevator or access point. It chains to the full
        /// overload with elevator address 0, point class NonAlarming, access point id 0,
        /// isOutReader false and access point type 0.
        /// </summary>
        public InternalPointDeisolateEvent(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Int32 deviceId, DateTime time, Boolean ignoreStatus)
            : this(deviceType, isolateType, alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, (Byte)0, PointClassType.NonAlarming, 0, false, 0, deviceId, time, ignoreStatus) { }

        public InternalPointDeisolateEvent(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, DateTime time)
            : base(deviceType, isolateType, alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, time) { }

        /// <summary>
        /// Full overload. Each other device-based constructor here either calls this one or a
        /// shorter base overload.
        /// </summary>
        public InternalPointDeisolateEvent(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Byte elevatorAddress, PointClassType pointClass, Int32 accessPointId, Boolean isOutReader, CardAccessPointType accessPointType, Int32 deviceId, DateTime time, Boolean ignoreStatus)
            : base(deviceType, isolateType, alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, elevatorAddress, pointClass, accessPointId, isOutReader, accessPointType, deviceId, time,ignoreStatus) { }
        #endregion

        #region Properties

        /// <summary>
        /// Fixed per class, while the payload layout is shared with the isolate event.
        /// </summary>
        public override ZendenexFunctionCode FunctionCode { get { return ZendenexFunctionCode.InternalPointDeisolate; } }
        #endregion
    }
}
