/*
 * Reply from a control unit signalling readiness for a software download, adding one memory-type
 * byte after the control-unit message fields.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class ReadyForSoftwareDownloadReply : ControlUnitMessage
    {
        #region Properties

        private eMemoryType _MemType;

        public eMemoryType MemType
        {
            get { return _MemType; }
            set { _MemType = value; }
        }

        #endregion

        #region Constructors

        public ReadyForSoftwareDownloadReply()
            : base((ushort)MessageIDs.ReadyForSoftwareDownloadReply)
        {
        }

        public ReadyForSoftwareDownloadReply(byte theControlUnit)
            : base((ushort)MessageIDs.ReadyForSoftwareDownloadReply, theControlUnit)
        {
        }

        public ReadyForSoftwareDownloadReply(ByteArrayReader D)
            : base(D)
        {
            // The byte is cast straight to eMemoryType, so values with no named member are kept as
            // they are. The constructors above leave it at the enum's zero value.
            _MemType = (eMemoryType)D.NextByte();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = (byte)_MemType;
        }

        #endregion

        #region Overrides

        public override string EventDescription
        {
            get
            {
                // Uses the EBL128 text set and fills the pattern's first placeholder with an empty
                // string.
                return string.Format(ControlUnitTexts.EBL128.Texts.SoftwareReadyForSoftwareDownloadEventPattern, "");
            }
        }

        #endregion

    }
}
