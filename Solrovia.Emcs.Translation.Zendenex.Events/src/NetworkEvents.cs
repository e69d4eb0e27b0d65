/*
 * Network alarm events (set, reset and reminder) and a network status report, each stored as a
 * byte payload of three leading bytes followed by timestamp bytes. The abstract alarm base builds
 * that payload in one of two layouts. One holds a device type and a byte packing a device number
 * with a number; the other holds a network type and a line-number byte. Its getters read the same
 * three bytes back under either reading. The sealed subclasses only fix the function code, and the
 * status report repeats the network layout with a status type in the second byte.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    [Serializable]
    public abstract class NetworkAlarmMessage : ZendenexEvent
    {
        /// <summary>
        /// Names the three leading payload bytes in order; the first and third names follow the
        /// network layout, not the device layout.
        /// </summary>
        private static readonly string[] tags = new string[] { "networkType", "alarmType", "lineNumber" };

        protected override ReadOnlyCollection<string> FieldTags
        {
            // Wraps the shared static array in a new read-only view on each call, so callers
            // cannot change the tags through it.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        protected NetworkAlarmMessage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected NetworkAlarmMessage(byte[] messageData)
            : base(messageData)
        {
        }

        /// <summary>
        /// Device layout: byte 0 is the device type, byte 1 the alarm type, byte 2 the device
        /// number and number packed into nibbles, then the timestamp bytes.
        /// </summary>
        protected NetworkAlarmMessage(CpuCardPortDeviceType deviceType, NetworkAlarmType alarmType, int deviceNumber, int number, DateTime time)
            : base(
                BytePacker.ByteConcatenate(
                    new byte[] { (byte)deviceType, (byte)alarmType, packDeviceNumberByte(deviceNumber, number) },
                    new Timestamp(time, false).GetBytes()))
        {
        }

        protected NetworkAlarmMessage(SolroviaNetworkType networkType, NetworkAlarmType alarmType, int lineNumber, DateTime time)
            : base(
                BytePacker.ByteConcatenate(
                    new byte[] { (byte)networkType, (byte)alarmType, (lineNumber > 0) ? (byte)(lineNumber - 1) : (byte)0 },
                    new Timestamp(time, false).GetBytes()))
        {
        }

        /// <summary>
        /// Puts deviceNumber minus one in the low nibble and number minus one in the high nibble,
        /// so deviceNumber 3 and number 2 give 0x12. A value of zero or below leaves its nibble at
        /// 0, which reads back as 1.
        /// </summary>
        private static byte packDeviceNumberByte(int deviceNumber, int number)
        {
            byte result = 0;
            if (deviceNumber > 0) result = BytePacker.SetLowerNibble(0, (byte)(deviceNumber - 1));
            if (number > 0) result = BytePacker.SetUpperNibble(result, (byte)(number - 1));
            return result;
        }

        /// <summary>
        /// Byte 0 means a device type only for messages built with the device layout; NetworkType
        /// reads the same byte as a network type.
        /// </summary>
        [KeyProperty]
        public CpuCardPortDeviceType DeviceType
        {
            get { return (CpuCardPortDeviceType)GetMessageByte(0); }
        }

        public SolroviaNetworkType NetworkType
        {
            get { return (SolroviaNetworkType)GetMessageByte(0); }
        }

        /// <summary>
        /// Byte 1 holds the alarm type in both layouts.
        /// </summary>
        [KeyProperty]
        public NetworkAlarmType AlarmType
        {
            get { return (NetworkAlarmType)GetMessageByte(1); }
        }

        /// <summary>
        /// Adds back the one subtracted when packing; on a device-layout message this reads the
        /// whole packed byte, so 0x12 yields 19.
        /// </summary>
        public int LineNumber
        {
            get { return GetMessageByte(2) + 1; }
        }

        /// <summary>
        /// Reverses the low-nibble packing: 0x12 masked to 0x02 plus one gives device number 3.
        /// </summary>
        public int DeviceNumber
        {
            get { return (GetMessageByte(2) & 0x0f) + 1; }
        }

        /// <summary>
        /// Takes the high nibble: 0x12 masked to 0x10 and shifted down gives 1, plus one gives
        /// number 2.
        /// </summary>
        public int Number
        {
            get { return ((GetMessageByte(2) & 0xf0) >> 4) + 1; }
        }

        public override string ToDebugString()
        {
            // Reports the network reading of bytes 0 and 2 whichever layout built the message.
            var debugString = base.ToDebugString() + AlarmType + ", " + NetworkType + ", " + LineNumber;

            return debugString;
        }
    }

    /// <summary>
    /// Alarm-set event; like the reset and reminder events below, it adds only its function code to
    /// the shared layout.
    /// </summary>
    [Serializable]
    public sealed class NetworkAlarmSetEvent : NetworkAlarmMessage
    {
        /// <summary>
        /// Private because the class is sealed; the serialization runtime uses it to rebuild the
        /// event.
        /// </summary>
        private NetworkAlarmSetEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NetworkAlarmSetEvent(byte[] messageData)
            : base(messageData)
        {
        }

        public NetworkAlarmSetEvent(CpuCardPortDeviceType deviceType, NetworkAlarmType alarmType, int deviceNumber, int number, DateTime time)
            : base(deviceType, alarmType, deviceNumber, number, time)
        {
        }

        public NetworkAlarmSetEvent(SolroviaNetworkType networkType, NetworkAlarmType alarmType, int lineNumber, DateTime time)
            : base(networkType, alarmType, lineNumber, time)
        {
        }

        public override ZendenexFunctionCode FunctionCode => ZendenexFunctionCode.NetworkAlarmSet;
    }

    [Serializable]
    public sealed class NetworkAlarmResetEvent : NetworkAlarmMessage
    {
        private NetworkAlarmResetEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NetworkAlarmResetEvent(byte[] messageData)
            : base(messageData)
        {
        }

        public NetworkAlarmResetEvent(CpuCardPortDeviceType deviceType, NetworkAlarmType alarmType, int deviceNumber, int number, DateTime time)
            : base(deviceType, alarmType, deviceNumber, number, time)
        {
        }

        public NetworkAlarmResetEvent(SolroviaNetworkType networkType, NetworkAlarmType alarmType, int lineNumber, DateTime time)
            : base(networkType, alarmType, lineNumber, time)
        {
        }

        public override ZendenexFunctionCode FunctionCode => ZendenexFunctionCode.NetworkAlarmReset;
    }

    [Serializable]
    public sealed class NetworkAlarmReminderReportEvent : NetworkAlarmMessage
    {
        private NetworkAlarmReminderReportEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NetworkAlarmReminderReportEvent(byte[] messageData)
            : base(messageData)
        {
        }

        public NetworkAlarmReminderReportEvent(CpuCardPortDeviceType deviceType, NetworkAlarmType alarmType, int deviceNumber, int number, DateTime time)
            : base(deviceType, alarmType, deviceNumber, number, time)
        {
        }

        public NetworkAlarmReminderReportEvent(SolroviaNetworkType networkType, NetworkAlarmType alarmType, int lineNumber, DateTime time)
            : base(networkType, alarmType, lineNumber, time)
        {
        }

        public override ZendenexFunctionCode FunctionCode => ZendenexFunctionCode.NetworkAlarmReminderReport;
    }

    [Serializable]
    public sealed class NetworkStatusReportEvent : ZendenexEvent
    {
        /// <summary>
        /// Same tag pattern as the alarm base, with the status type as the second field.
        /// </summary>
        private static string[] tags = new string[] { "networkType", "statusType", "lineNumber" };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        private NetworkStatusReportEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NetworkStatusReportEvent(byte[] messageData)
            : base(messageData)
        {
        }

        /// <summary>
        /// Builds the network layout with the status type in byte 1; a null timestamp is passed on
        /// to ByteConcatenate as a null second part.
        /// </summary>
        private NetworkStatusReportEvent(SolroviaNetworkType networkType, NetworkStatusType statusType, int lineNumber, Timestamp time)
            : base(
                BytePacker.ByteConcatenate(
                    new byte[] { (byte)networkType, (byte)statusType, (lineNumber > 0) ? (byte)(lineNumber - 1) : (byte)0 },
                    time?.GetBytes())) { }

        /// <summary>
        /// Always supplies a non-null Timestamp, so this public path never reaches the null case
        /// above.
        /// </summary>
        public NetworkStatusReportEvent(SolroviaNetworkType networkType, NetworkStatusType statusType, int lineNumber, DateTime time)
            : this(networkType, statusType, lineNumber, new Timestamp(time, false)) { }

        public SolroviaNetworkType NetworkType
        {
            get { return (SolroviaNetworkType)GetMessageByte(0); }
        }

        [KeyProperty]
        public NetworkStatusType StatusType
        {
            // Byte 1 holds the status type, matching its position in the constructor's array.
            get { return (NetworkStatusType)GetMessageByte(1); }
        }

        public int LineNumber
        {
            get { return GetMessageByte(2) + 1; }
        }

        public override ZendenexFunctionCode FunctionCode => ZendenexFunctionCode.NetworkStatusReport;
    }
}
