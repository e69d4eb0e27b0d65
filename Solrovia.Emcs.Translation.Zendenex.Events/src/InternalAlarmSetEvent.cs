/*
 * Represents an internal alarm set message, the counterpart of the reset event. Every constructor
 * forwards to InternalAlarmEvent, and the class only fixes the function code to InternalAlarmSet.
 * Besides the raw-bytes and serialization paths, it offers the same device-based overloads as the
 * reset event. It also has an internal overload that carries a floor offset and floor masks.
 */
using System;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{    
    [Serializable]
    public sealed class InternalAlarmSetEvent : InternalAlarmEvent
    {
        #region Constructors

        private InternalAlarmSetEvent(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        public InternalAlarmSetEvent(Byte[] messageData)
            : base(messageData) { }

        /// <summary>
        /// Fills the newer parameters with defaults: accessPointId 0, isOutReader false, access
        /// point type 0, deviceId -1 and ignoreStatus false.
        /// </summary>
        [Obsolete("Don't use this constructor, because sending a summaryStatus to GMS will cause status issues. Use the constructor with the 'ignoreStatus' parameter.")]
        internal InternalAlarmSetEvent(SolroviaDeviceType deviceType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Byte elevatorAddress, PointClassType pointClass, DateTime time)
            : this(deviceType, alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, elevatorAddress, pointClass, 0, false, 0, -1, time, false) { }

        public InternalAlarmSetEvent(SolroviaDeviceType deviceType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, DateTime time)
            : base(deviceType, (Byte)alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, time) { }

        /// <summary>
        /// The only overload here that takes floorOffset and floorMasks. It has no elevator address
        /// or point class and passes the masks array on to the base as given.
        /// </summary>
        internal InternalAlarmSetEvent(SolroviaDeviceType deviceType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Int32 floorOffset, Byte[] floorMasks, DateTime time)
            : base(deviceType, (Byte)alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, floorOffset, floorMasks, time) { }

        public InternalAlarmSetEvent(SolroviaDeviceType deviceType, InternalAlarmType alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Byte elevatorAddress, PointClassType pointClass, Int32 accessPointId, Boolean isOutReader, CardAccessPointType accessPointType, Int32 deviceId, DateTime time, Boolean ignoreStatus)
            : base(deviceType, (Byte)alarmType, deviceNumber, area, devicePhysicalAddress, controllerNumber, summaryStatus, elevatorAddress, pointClass, accessPointId, isOutReader, accessPointType, deviceId, time, ignoreStatus) { }

        /// <summary>
        /// Passes the InternalAlarmType enum itself rather than a Byte, which selects a different
        /// base overload from the other constructors.
        /// </summary>
        public InternalAlarmSetEvent(SolroviaDeviceType deviceType, InternalAlarmType alarmType, Int32 deviceNumber, DateTime time)
            : base(deviceType, alarmType, deviceNumber, time) { }
        #endregion

        #region Properties

        /// <summary>
        /// Distinguishes this event from InternalAlarmResetEvent, which shares the same base class
        /// and constructor shapes.
        /// </summary>
        public override ZendenexFunctionCode FunctionCode { get { return ZendenexFunctionCode.InternalAlarmSet; } }
        #endregion

    }
}
