/*
 * Builds and reads a device status event message: a header followed by a packed run of point state
 * records of one type. The packing constructor writes a nine-byte header whose first byte holds 8,
 * then appends each state's bytes in array order. The byte-array constructor wraps an incoming
 * message instead. Properties read single header bytes, and GetState uses the header size, record
 * size and status type to locate one record and wrap it in the matching state class.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events.Status;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    public class Solrovia8003StatusEvent : ZendenexMessageBase
    {
        #region Serialization & De-Serialization

        public Solrovia8003StatusEvent(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Every argument is cast to a byte, so values above 255 wrap. The record count comes from
        /// states.Length, while recordSize is taken as given and not checked against the states'
        /// byte lengths.
        /// </summary>
        public Solrovia8003StatusEvent(int sessionId, Status8003Flags flags, int packetIndex, StatusType statusType,
            int recordSize, SystemStates graphicStatus, CommunicationsStates communicationsStatus,
            PointState[] states)
            : base(BytePacker.ByteConcatenate(new[]
            {
                new[]
                {
                    (byte) 8, (byte) sessionId, (byte) flags,
                    (byte) packetIndex, (byte) statusType, (byte) recordSize, (byte) states.Length,
                    (byte) graphicStatus, (byte) communicationsStatus
                },
                buildStateData(states)
            }))
        {
        }

        private static byte[] buildStateData(PointState[] states)
        {
            // Because this starts from an empty array, an empty states array adds no record bytes
            // and the message is only the header.
            var data = new byte[0];

            return states.Aggregate(data, (current, state) => BytePacker.ByteConcatenate(current, state.GetBytes()));
        }

        public Solrovia8003StatusEvent(byte[] messageData)
            : base(messageData)
        {
        }

        #endregion

        #region ZendenexData Overrides

        /// <summary>
        /// One tag per header byte, in the order the packing constructor writes them.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(new[]
        {
            "HeaderSize",
            "SessionId",
            "Flags",
            "PacketIndex",
            " StatusType",
            "StatusRecordSize",
            "StatusRecordCount",
            "SystemStatus",
            "CommsStatus",
        });

        #endregion

        public override ZendenexFunctionCode FunctionCode => ZendenexFunctionCode.DeviceStatusEvent;

        public int HeaderByteSize => GetMessageByte(0);
        public int SessionId => GetMessageByte(1);

        public Status8003Flags Flags
        {
            get { return (Status8003Flags) GetMessageByte(2); }
            set { SetMessageByte(2, (byte) value); }
        }

        public int PacketIndex
        {
            get { return GetMessageByte(3); }
            set { SetMessageByte(3, (byte) value); }
        }

        public StatusType StatusType => (StatusType) GetMessageByte(4);
        public int RecordSize => GetMessageByte(5);
        public int RecordCount => GetMessageByte(6);
        public SystemStates GraphicStatus => (SystemStates) GetMessageByte(7);
        public CommunicationsStates CommunicationsStatus => (CommunicationsStates) GetMessageByte(8);

        public PointState GetState(int index)
        {
            // Records start right after the header: with header size 8 and record size 3, index 0
            // is at byte 9 and index 2 at byte 15; index is not checked against RecordCount.
            var offset = HeaderByteSize + 1 + index*RecordSize;

            switch (StatusType)
            {
                case StatusType.Area:
                    return new AreaPointState(GetBytes(), offset, RecordSize);
                case StatusType.Device:
                    return new DevicePointState(GetBytes(), offset, RecordSize);
                case StatusType.Input:
                    return new InputPointState(GetBytes(), offset, RecordSize);
                case StatusType.Output:
                    return new OutputPointState(GetBytes(), offset, RecordSize);
                case StatusType.Reader:
                    return new ReaderPointState(GetBytes(), offset, RecordSize);
                case StatusType.Door:
                    return new DoorPointState(GetBytes(), offset, RecordSize);
            }

            // A status type outside the six handled cases yields null rather than a record.
            return null;
        }
    }
}
