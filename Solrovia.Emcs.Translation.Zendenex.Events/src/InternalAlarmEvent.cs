/*
 * Turns alarm messages into event objects, and builds them from typed values, using a shared byte
 * layout: byte 0 is the device type, byte 1 the alarm type, byte 2 the device number stored one
 * lower, and a timestamp follows. When a message is decoded, a factory is picked from its bytes to
 * parse the extra parameters. The typed constructors instead build those parameters directly, or
 * pass null. Most public properties read either the three header bytes or the extra parameters,
 * and fall back to zero, false or null when there are no extra parameters.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    [Serializable]
    public abstract class InternalAlarmEvent : ZendenexEventExtraParameters<InternalAlarmEventExtraParametersBase>
    {
        /// <summary>
        /// Tag names in the same order as the three header bytes: device type, alarm type and
        /// device number.
        /// </summary>
        private static readonly string[] tags = new string[] { "alarmDeviceType", "alarmType", "deviceNumber" };

        protected InternalAlarmEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected InternalAlarmEvent(Byte[] messageData)
            : base(messageData, getCreateMethod(messageData))
        {
        }
        /// <summary>
        /// Picks the extra-parameter parser from the raw message. A message longer than 12 bytes
        /// whose byte 1 is a door lock or door unlock alarm gets the elevator parser. Otherwise, a
        /// message longer than 6 bytes whose byte 6 is at or above the first card access point
        /// class gets the door parser. Everything else, including short messages, gets the generic
        /// parser.
        /// </summary>
        private static Func<Byte[], Int32, InternalAlarmEventExtraParametersBase> getCreateMethod(Byte[] messageData)
        {
            if (messageData.Length > 12 && (messageData[1] == (Byte)InternalAlarmType.DoorLockAlarm
                                            || messageData[1] == (Byte)InternalAlarmType.DoorUnlockAlarm))
                return InternalElevatorAlarmEventExtraParameters.Create;
            // The length check keeps the read of messageData[6] inside the array; a message of 6
            // bytes or fewer falls through to the generic parser.
            return (messageData.Length > 6 && messageData[6] >= (Byte)Solrovia.Emcs.Translation.Zendenex.CommonUse.PointClassType.FirstCardAccessPoint
                    ? InternalDoorAlarmEventExtraParameters.Create
                    : (Func<byte[], int, InternalAlarmEventExtraParametersBase>)InternalAlarmEventExtraParameters.Create);
        }
        
        
        /// <summary>
        /// The device number is stored 1-based-minus-one, clamped at zero. For example, 5 is stored
        /// as 4 and DeviceNumber reads it back as 5, while 0 is stored as 0 and reads back as 1.
        /// The physical address is likewise reduced by one, clamped at zero, before it goes into
        /// the extra parameters.
        /// </summary>
        protected InternalAlarmEvent(SolroviaDeviceType deviceType, Byte alarmType, Int32 deviceNumber, int area, Byte devicePhysicalAddress, Byte controllerNumber, DateTime time)
            : base(BytePacker.ByteConcatenate(new byte[] { (Byte)deviceType, alarmType, deviceNumber > 0 ? (Byte)(deviceNumber - 1) : (Byte)0 }, new Timestamp(time, true).GetBytes())
                , new InternalAlarmEventExtraParameters(area, devicePhysicalAddress > 0 ? (Byte)(devicePhysicalAddress - 1) : (Byte)0, controllerNumber), new DateStamp(time))
        {
        }

        /// <summary>
        /// Same header as the constructor above, but always attaches elevator extra parameters
        /// carrying the summary status, floor offset and floor masks.
        /// </summary>
        protected InternalAlarmEvent(SolroviaDeviceType deviceType, Byte alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Int32 floorOffset, Byte[] floorMasks, DateTime time)
            : base(BytePacker.ByteConcatenate(new byte[] { (Byte)deviceType, alarmType, deviceNumber > 0 ? (Byte)(deviceNumber - 1) : (Byte)0 }, new Timestamp(time, true).GetBytes())
                , new InternalElevatorAlarmEventExtraParameters(area, devicePhysicalAddress > 0 ? (Byte)(devicePhysicalAddress - 1) : (Byte)0, controllerNumber, summaryStatus, floorOffset, floorMasks), new DateStamp(time))
        {
        }

        /// <summary>
        /// The device type decides which kind of extra parameters is built, through
        /// createExtraParameters.
        /// </summary>
        protected InternalAlarmEvent(SolroviaDeviceType deviceType, Byte alarmType, Int32 deviceNumber, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Byte elevatorAddress, PointClassType pointClass, Int32 accessPointId, Boolean isOutReader, CardAccessPointType accessPointType, Int32 deviceId, DateTime time,Boolean ignoreStatus)
            : base(BytePacker.ByteConcatenate(new byte[] { (Byte)deviceType, alarmType, deviceNumber > 0 ? (Byte)(deviceNumber - 1) : (Byte)0 }, new Timestamp(time, true).GetBytes())
                , createExtraParameters(deviceType, area, devicePhysicalAddress > 0 ? (Byte)(devicePhysicalAddress - 1) : (Byte)0, controllerNumber, summaryStatus, elevatorAddress, pointClass, accessPointId, isOutReader, accessPointType, deviceId, ignoreStatus), new DateStamp(time))
        {
        }

        /// <summary>
        /// The card reader, station, door, reader, card elevator and Mifare out-reader types get
        /// door parameters with the full access-point details. Any other type gets generic
        /// parameters, which take only the area, address, controller, summary status and device id.
        /// </summary>
        private static InternalAlarmEventExtraParametersBase createExtraParameters(SolroviaDeviceType deviceType, Int32 area, Byte devicePhysicalAddress, Byte controllerNumber, SystemStates summaryStatus, Byte elevatorAddress, PointClassType pointClass, Int32 accessPointId, Boolean isOutReader, CardAccessPointType accessPointType, Int32 deviceId, Boolean ignoreStatus)
        {
            switch (deviceType)
            {
                case SolroviaDeviceType.CardReader:
                case SolroviaDeviceType.CardStation:
                case SolroviaDeviceType.DOOR:
                case SolroviaDeviceType.Station:
                case SolroviaDeviceType.Reader:
                case SolroviaDeviceType.CardElevator:
                case SolroviaDeviceType.MifareOutReader:
                    return new InternalDoorAlarmEventExtraParameters(area, devicePhysicalAddress, controllerNumber, summaryStatus, elevatorAddress, pointClass, accessPointId, isOutReader, accessPointType, deviceId, ignoreStatus);
                default:
                    return new InternalAlarmEventExtraParameters(area, devicePhysicalAddress, controllerNumber, summaryStatus, deviceId);
            }
        }

        /// <summary>
        /// These two constructors attach no extra parameters, so every property backed by them
        /// returns its default. They also pass false rather than true to Timestamp.
        /// </summary>
        protected InternalAlarmEvent(SolroviaDeviceType deviceType, InternalAlarmType alarmType, Int32 deviceNumber, DateTime time)
            : base(BytePacker.ByteConcatenate(new byte[] { (Byte)deviceType, (Byte)alarmType, deviceNumber > 0 ? (Byte)(deviceNumber - 1) : (Byte)0 }, new Timestamp(time, false).GetBytes()), null, new DateStamp(time))
        {
        }

        protected InternalAlarmEvent(SolroviaDeviceType deviceType, Byte alarmType, Int32 deviceNumber, DateTime time)
            : base(BytePacker.ByteConcatenate(new byte[] { (Byte)deviceType, alarmType, deviceNumber > 0 ? (Byte)(deviceNumber - 1) : (Byte)0 }, new Timestamp(time, false).GetBytes()), null, new DateStamp(time))
        {
        }
        
        [KeyProperty]
        public SolroviaDeviceType DeviceType
        {
            get
            {
                // Reads the raw byte, so a value outside the enum's named members comes back as an
                // unnamed enum value.
                return (SolroviaDeviceType)GetMessageByte(0);
            }
        }

        [KeyProperty]
        public virtual InternalAlarmType AlarmType
        {
            get
            {
                return (InternalAlarmType)GetMessageByte(1);
            }
        }

        public Int32 DeviceNumber
        {
            get
            {
                // Reverses the minus-one applied when the event was built. A stored byte of 255
                // yields 256.
                return GetMessageByte(2)+1;
            }
        }

        public Byte DevicePhysicalAddress
        {
            get
            {
                // Returns the stored address as is, so it is one less than the value given to the
                // typed constructors.
                return (Byte) (ExtraParameters != null ? ExtraParameters.DevicePhysicalAddress : 0);
            }
        }

        public Byte ControllerNumber
        {
            get
            {
                return (Byte)(ExtraParameters != null ? ExtraParameters.ControllerNumber : 0);
            }
        }

        public SystemStates SummaryStatus
        {
            get
            {
                return (ExtraParameters != null ? ExtraParameters.SummaryStatus : 0);
            }
        }

        public Byte ElevatorAddress
        {
            get
            {
                return (Byte)(ExtraParameters != null ? ExtraParameters.ElevatorAddress : 0);
            }
        }


        public PointClassType PointClass
        {
            get
            {
                return (ExtraParameters != null ? ExtraParameters.PointClass : 0);
            }
        }

        public Int32 AccessPointId
        {
            get
            {
                return ExtraParameters == null ? 0 : ExtraParameters.AccessPointId;
            }
        }

        public Int32 DeviceId
        {
            get
            {
                return ExtraParameters == null ? 0 : ExtraParameters.DeviceId;
            }
        }
        public CardAccessPointType AccessPointType
        {
            get
            {
                return ExtraParameters == null ? 0 : ExtraParameters.AccessPointType;
            }
        }

        public Boolean IsOutReader
        {
            get
            {
                return ExtraParameters != null && ExtraParameters.IsOutReader;
            }
        }

        /// <summary>
        /// The value is cast to Byte, so only its low 8 bits survive.
        /// </summary>
        public Byte FloorOffset
        {
            get
            {
                return (Byte)(ExtraParameters != null ? ExtraParameters.FloorOffset : 0);
            }
        }

        public Byte[] FloorMasks
        {
            get
            {
                // Returns whatever array the extra parameters hold, or null when there are none.
                return ExtraParameters != null ? ExtraParameters.FloorMasks : null;
            }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // Each call wraps the shared static array in a new read-only view, so callers
                // cannot change the tags.
                return new ReadOnlyCollection<string>(tags);
            }
        }

        public override string ToDebugString()
        {
            // The base string is followed directly by the device type with no separator, then the
            // alarm type and 1-based device number separated by commas.
            return base.ToDebugString() + this.DeviceType+ ", " +this.AlarmType+", " + this.DeviceNumber;
        }
    }
}
