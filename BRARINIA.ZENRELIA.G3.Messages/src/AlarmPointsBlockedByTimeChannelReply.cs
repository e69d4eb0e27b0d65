/*
 * Models the reply to a blocked-by-time-channel request for an alarm point, under message id 2102.
 * The requested zone and address go into the base message header, while the replying zone address,
 * a receiving control unit byte and a valid flag are kept here. The reader constructor and Put
 * handle these fields in the same order, so a written message reads back with the same values.
 * GetEventLogRecord returns null and IsLoggedByFireAlarm is false.
 */
using System;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class AlarmPointsBlockedByTimeChannelReply : AlarmPointMessage
    {
        private Byte _ReceivingControlUnit;
        private BRARINIA.ZENRELIA.Types.ZoneAddress _ZoneAddress;
        private Boolean _Valid;

        public AlarmPointsBlockedByTimeChannelReply() : base(2102, 0, 0)
        {
            _ZoneAddress = new BRARINIA.ZENRELIA.Types.ZoneAddress();

            _ReceivingControlUnit = 0;
            _Valid = false;
        }

        /// <summary>
        /// The requested address feeds the base header, with the zone narrowed to UInt16 and the
        /// address to Byte. The reply address is stored separately, so the two addresses can
        /// differ.
        /// </summary>
        public AlarmPointsBlockedByTimeChannelReply(Byte origin, DateTime dt, Boolean isSyncMessage, Byte receivingcontrolunit,
                                                    BRARINIA.ZENRELIA.Types.ZoneAddress requested, BRARINIA.ZENRELIA.Types.ZoneAddress reply, Boolean valid) : base(origin, dt, isSyncMessage, 2102, (UInt16)requested.Zone, (Byte)requested.Address)
        {
            _ReceivingControlUnit = receivingcontrolunit;
            _ZoneAddress          = reply;
            _Valid                = valid;
        }

        public AlarmPointsBlockedByTimeChannelReply(ByteArrayReader D) : base (D)
        {
            _ReceivingControlUnit = D.NextByte();

            _ZoneAddress = new BRARINIA.ZENRELIA.Types.ZoneAddress();
            _ZoneAddress.FromByteArrayReader(D);

            // Any nonzero byte reads as valid, while Put writes only 1 or 0.
            _Valid = D.NextByte() > 0;
        }

        protected override void Put (ExpandableByteArrayWriter B)
        {
            // After the base payload, the bytes are the receiving control unit, the zone address
            // and the valid flag. The reader constructor reads them in this order, so changing the
            // order on one side alone shifts every later field.
            base.Put (B);
            B.NextByte = _ReceivingControlUnit;
            _ZoneAddress.ToByteArrayWriter (B);
            B.NextByte = (Byte)(_Valid ? 1 : 0);
        }

        protected override String BuildString ()
        {
            string S = base.BuildString();

            BuildStringHelper.SetEvent(ref S, "FIRE TC REPLY");
            return S;
        }

        public override EventLogRecord GetEventLogRecord()
        {
            return null;
        }
        public override Boolean IsLoggedByFireAlarm { get { return false; }  }
    }
}
