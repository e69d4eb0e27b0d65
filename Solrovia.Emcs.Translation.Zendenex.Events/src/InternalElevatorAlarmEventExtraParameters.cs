/*
 * Builds and reads the extra-parameter payload of an elevator alarm event. The payload is a
 * five-byte header (area, device physical address, controller number, summary status, floor
 * offset) followed by any number of floor mask bytes. The value constructor packs these with
 * packData and passes the buffer to the byte-array constructor. Create instead reads a leading
 * length byte from a larger message and wraps the bytes after it. FloorOffset and FloorMasks read
 * the payload back, and the other overrides return constants.
 */
using System;
using System.Collections.ObjectModel;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    [Serializable]
    public sealed class InternalElevatorAlarmEventExtraParameters : InternalAlarmEventExtraParametersBase
    {
        #region Static Serialization & Creation

        private static readonly string[] tags = new[]
        {
            "area",
            "devicePhysicalAddress",
            "controllerNumber",
            "summaryStatus",
            "floorOffset",
            "floorMasks"
        };

        #region De-Serialization

        private InternalElevatorAlarmEventExtraParameters(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Serialization

        public InternalElevatorAlarmEventExtraParameters(byte[] messageData, int offset, int length)
            : base(messageData, offset, length)
        {
        }

        /// <summary>
        /// Length is the 5 header bytes plus the masks, so three masks give an 8-byte payload;
        /// floorOffset is cast to a byte, so 300 is stored as 44.
        /// </summary>
        public InternalElevatorAlarmEventExtraParameters(int area, byte devicePhysicalAddress, byte controllerNumber,
            SystemStates summaryStatus, int floorOffset, byte[] floorMasks)
            : this(
                packData(area, devicePhysicalAddress, controllerNumber, summaryStatus, (byte) floorOffset, floorMasks),
                0, 5 + floorMasks.Length)
        {
        }

        private static byte[] packData(int area, byte devicePhysicalAddress, byte controllerNumber,
            SystemStates summaryStatus, byte floorOffset, byte[] floorMasks)
        {
            // Area is stored one lower than given: area 3 becomes byte 2, while area 1, 0 or any
            // negative value all become 0.
            var data = new[]
            {
                area > 0 ? (byte) (area - 1) : (byte) 0,
                devicePhysicalAddress,
                controllerNumber,
                (byte) summaryStatus,
                floorOffset
            };
            return BytePacker.ByteConcatenate(data, floorMasks);
        }

        public static InternalElevatorAlarmEventExtraParameters Create(byte[] messageData, int offset)
        {
            // The byte at offset gives the payload length and is not counted in it; with offset 10
            // and a length byte of 7, the payload is bytes 11 through 17.
            var length = messageData[offset];

            // move passed the length byte
            var start = offset;
            if (start < messageData.Length) start++;

            return new InternalElevatorAlarmEventExtraParameters(messageData, start, length);
        }

        #endregion

        #endregion

        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);

        public override byte FloorOffset => GetMessageByte(4);

        public override byte[] FloorMasks
        {
            get
            {
                var bytes = GetBytes();
                // Everything past the five-byte header is a mask, so an 8-byte payload yields
                // three masks.
                var floorMasks = new byte[bytes.Length - 5];
                Buffer.BlockCopy(bytes, 5, floorMasks, 0, floorMasks.Length);
                return floorMasks;
            }
        }

        /// <summary>
        /// None of these is read from the payload; each returns a fixed value.
        /// </summary>
        public override byte ElevatorAddress => 0x00;
        public override PointClassType PointClass => PointClassType.Unknown;
        public override int AccessPointId => 0;
        public override CardAccessPointType AccessPointType => CardAccessPointType.Unknown;
        public override bool IsOutReader => false;
        public override int DeviceId => 0;

        public static int BaseSize => tags.Length;
        public override int ByteSize => DataLength;
    }
}
