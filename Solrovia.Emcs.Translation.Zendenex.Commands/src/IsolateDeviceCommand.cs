/*
 * Builds and reads the isolate-device command. Its payload is three bytes: device type, alarm type
 * limited to its low six bits, and a zero-based device number. DeisolateDeviceCommand inherits
 * this whole layout and changes only the function code.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public class IsolateDeviceCommand : ZendenexMessageBase
    {
        private static readonly string[] tags = 
            new string[] { "deviceType", "alarmType", "number" };

        /// <summary>
        /// Clears the top two bits of the alarm type byte, keeping 0x00–0x3F. For example, 0x45
        /// becomes 0x05.
        /// </summary>
        const byte alarmTypeMask = 0x3F;

        protected IsolateDeviceCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Device number 10 is stored as byte 9, and zero or negative numbers are stored as 0. Only
        /// this constructor applies the alarm mask. The byte-array constructor keeps the data
        /// exactly as given.
        /// </summary>
        public IsolateDeviceCommand(SolroviaDeviceType type,
            InternalAlarmType alarm, int deviceNumber)
            : base(new byte[] { (byte)type, 
                (byte)((byte)alarm & alarmTypeMask),
            deviceNumber > 0 ? (byte)(deviceNumber - 1) : (byte)(0) })
        {
        }

        public IsolateDeviceCommand(byte[] data)
            : base(data)
        {
        }

        public SolroviaDeviceType DeviceType
        {
            get { return ((SolroviaDeviceType)(GetMessageByte(0))); }
        }

        public InternalAlarmType AlarmType
        {
            get { return ((InternalAlarmType)(GetMessageByte(1))); }
        }

        /// <summary>
        /// Adds one to the stored byte, so a stored 0 reads as device 1 and a stored 255 as device
        /// 256.
        /// </summary>
        public int DeviceNumber
        {
            get { return GetMessageByte(2) + 1; }
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.IsolateDevice; }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
