/*
 * Represents a point isolate message. Like the deisolate event, it relies on InternalPointIsolate
 * to pack the isolate and alarm types, and it sets only the function code, here
 * InternalPointIsolate.
 */
using System;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{    
    [Serializable]
    public sealed class InternalPointIsolateEvent : InternalPointIsolate
    {
        #region Constructors

        /// <summary>
        /// Private deserialization constructor for the sealed class.
        /// </summary>
        private InternalPointIsolateEvent(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// Wraps an already received message; the base properties then read the isolate and alarm
        /// types from its bytes.
        /// </summary>
        public InternalPointIsolateEvent(Byte[] messageData)
            : base(messageData) { }

        public InternalPointIsolateEvent(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, DateTime time)
            : base(deviceType, isolateType, alarmType, deviceNumber, time) { }

        public InternalPointIsolateEvent(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, DateTime time)
            : base(deviceType, isolateType, alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, time) { }

        /// <summary>
        /// Chains to the full overload with elevator address 0, point class NonAlarming, access
        /// point id 0, isOutReader false and access point type 0. It keeps summaryStatus, deviceId
        /// and ignoreStatus from the caller.
        /// </summary>
        public InternalPointIsolateEvent(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Int32 deviceId, DateTime time, Boolean ignoreStatus)
            : this(deviceType, isolateType, alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, (Byte)0, PointClassType.NonAlarming, 0, false, 0, deviceId, time, ignoreStatus) { }

        public InternalPointIsolateEvent(SolroviaDeviceType deviceType, InternalIsolateEventType isolateType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Byte elevatorAddress, PointClassType pointClass, Int32 accessPointId, Boolean isOutReader, CardAccessPointType accessPointType, Int32 deviceId, DateTime time, Boolean ignoreStatus)
            : base(deviceType, isolateType, alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, elevatorAddress, pointClass, accessPointId, isOutReader, accessPointType, deviceId, time, ignoreStatus) {}
        #endregion

        #region Properties

        /// <summary>
        /// This code is the only thing that separates an isolate event from a deisolate event built
        /// from the same arguments.
        /// </summary>
        public override ZendenexFunctionCode FunctionCode { get { return ZendenexFunctionCode.InternalPointIsolate; } }
        #endregion
    }
}
