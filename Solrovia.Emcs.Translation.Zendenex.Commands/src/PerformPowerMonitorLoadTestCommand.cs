using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a perform a power monitor load test command
    /// </summary>
    [Serializable]
    public sealed class PerformPowerMonitorLoadTestCommand : SystemCommand
    {
        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private PerformPowerMonitorLoadTestCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="PerformPowerMonitorLoadTestCommand"/> class
        /// </summary>
        /// <param name="device">The device for this command</param>
		public PerformPowerMonitorLoadTestCommand(int device)
			: base(SystemCommandType.PerformPowerMonitorLoadTest, new byte[] { (device > 0) ? (byte)(device - 1) : (byte)0 })
		{
		}

        /// <summary>
        /// Constructs a new instance of the <see cref="PerformPowerMonitorLoadTestCommand"/> class
        /// </summary>
        /// <param name="asDevice">Send the device ID as the device number</param>
        /// <param name="deviceId">The device ID for this command</param>
        public PerformPowerMonitorLoadTestCommand(bool asDevice, int deviceId)
            : base(SystemCommandType.PerformPowerMonitorLoadTest,  BytePacker.ByteConcatenate(new byte[] { asDevice ? (byte)255 : (deviceId > 0) ? (byte)(deviceId - 1) : (byte)0 }, BytePacker.GetLittleEndianBytes((ushort)deviceId)))
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="PerformPowerMonitorLoadTestCommand"/> class based on the origianl message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public PerformPowerMonitorLoadTestCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The device for this command
        /// </summary>
        public int Device { get { return GetMessageByte(SystemCommandData.FirstDataOffset) + 1; } }

        /// <summary>
        /// The device ID for this command
        /// </summary>
        public int DeviceId { get { return BytePacker.ToUInt16FromLittleEndian(GetBytes(), SystemCommandData.FirstDataOffset + 1); } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// The single-device constructor sends one byte, device minus one. The asDevice form
        /// appends the device ID as two little-endian bytes, and its first byte is 255 when
        /// asDevice is set. For example, deviceId 300 without asDevice gives 43 (299 cut to eight
        /// bits), then 0x2C and 0x01. IDs above 65535 lose their high bits in the ushort cast.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "deviceNumber" };
    }
}
