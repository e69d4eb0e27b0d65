/*
 * Represents an internal alarm reset message. It adds no data of its own: every constructor passes
 * its arguments to InternalAlarmEvent, and the class only fixes the function code to
 * InternalAlarmReset. An instance can be built from a raw message byte array, from serialization
 * data, or from device and alarm details supplied by the caller.
 */
using System;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{    
    [Serializable]
    public sealed class InternalAlarmResetEvent : InternalAlarmEvent
    {
        #region Constructors

        /// <summary>
        /// Private deserialization constructor for the sealed class; the serialization runtime
        /// finds it by its signature.
        /// </summary>
        private InternalAlarmResetEvent(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        public InternalAlarmResetEvent(Byte[] messageData)
            : base(messageData) { }

        /// <summary>
        /// Chains to the full constructor and fills the newer parameters with defaults:
        /// accessPointId 0, isOutReader false, access point type 0, deviceId -1 and ignoreStatus
        /// false.
        /// </summary>
        [Obsolete("Don't use this constructor, because sending a summaryStatus to GMS will cause status issues. Use the constructor with the 'ignoreStatus' parameter.")]
        internal InternalAlarmResetEvent(SolroviaDeviceType deviceType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Byte elevatorAddress, PointClassType pointClass, DateTime time)
            : this(deviceType, alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, elevatorAddress, pointClass, 0, false, 0, -1, time, false) { }

        /// <summary>
        /// Narrows the alarm type enum to a Byte here, unlike the four-argument overload, which
        /// hands the enum to the base unchanged.
        /// </summary>
        public InternalAlarmResetEvent(SolroviaDeviceType deviceType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Byte elevatorAddress, PointClassType pointClass, Int32 accessPointId, Boolean isOutReader, CardAccessPointType accessPointType, Int32 deviceId, DateTime time, Boolean ignoreStatus)
            : base(deviceType, (Byte)alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, elevatorAddress, pointClass, accessPointId, isOutReader, accessPointType, deviceId, time, ignoreStatus) { }

        public InternalAlarmResetEvent(SolroviaDeviceType deviceType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, DateTime time)
            : base(deviceType, (Byte)alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, time) { }
        
        public InternalAlarmResetEvent(SolroviaDeviceType deviceType, InternalAlarmType alarmType, Int32 deviceNumber, DateTime time)
            : base(deviceType, alarmType, deviceNumber, time) { }
        #endregion

        #region Properties

        /// <summary>
        /// Fixed per subclass, and the only member this class overrides.
        /// </summary>
        public override ZendenexFunctionCode FunctionCode { get { return ZendenexFunctionCode.InternalAlarmReset; } }
        #endregion
    }
}
