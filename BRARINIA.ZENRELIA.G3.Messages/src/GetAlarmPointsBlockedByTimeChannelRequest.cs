/*
 * Request for the alarm points blocked by a time channel, built from a zone address; after the
 * alarm-point fields it carries a forward-search flag and a target control unit, read and written
 * in that order.
 */
using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.G3.Messages.V1_1;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class GetAlarmPointsBlockedByTimeChannelRequest : AlarmPointMessage
    {

        #region Properties
        private bool _ForwardSearch;
        private byte _TargetControlUnit;
        #endregion

        #region Constructors

        /// <summary>
        /// Sets neither the search flag nor the target, so Put writes 0 for both.
        /// </summary>
        public GetAlarmPointsBlockedByTimeChannelRequest(ZoneAddress zoneaddress)
            : base((ushort)MessageIDs.GetAlarmPointsBlockedByTimeChannelRequest, (ushort)zoneaddress.Zone ,(byte)zoneaddress.Address)
        {
        }

        public GetAlarmPointsBlockedByTimeChannelRequest(ByteArrayReader D)
            : base(D)
        {
            // Any nonzero byte counts as a forward search; Put writes it back as 1 or 0.
            _ForwardSearch = D.NextByte() > 0;
            _TargetControlUnit = D.NextByte();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = (byte) (_ForwardSearch ? 1:0);
            B.NextByte = _TargetControlUnit;
        }

        #endregion Constructors

        #region Build string

        protected override string BuildString()
        {
            string txt = base.BuildString();
            BuildStringHelper.SetControlUnit(ref txt, _TargetControlUnit);
            BuildStringHelper.SetGeneralCode(ref txt, _ForwardSearch ? 1 : 0);
            BuildStringHelper.SetEvent(ref txt, "FIRE TC GET");
            return txt;
        }
        /// <summary>
        /// Returns null: this request produces no event log record.
        /// </summary>
        public override EventLogRecord GetEventLogRecord()
        {
            return null;
        }
        #endregion
    }
}
