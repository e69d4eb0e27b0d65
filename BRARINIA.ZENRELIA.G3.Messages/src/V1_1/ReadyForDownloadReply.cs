/*
 * The control unit's reply (id 1217) that it is ready for an SSD download of a given memory. It
 * carries nothing beyond the SSDMessage fields, and its text line only adds the "SSD READY" label.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class ReadyForDownloadReply : SSDMessage
    {
        public ReadyForDownloadReply() : base(1217, 0, Types.eMemoryType.MaxMemoryType) { }
        public ReadyForDownloadReply(byte theControlUnit, Types.eMemoryType theSSDMemory)
            : base(1217, theControlUnit, theSSDMemory) { }
        public ReadyForDownloadReply(Common.Tools.ByteArrayReader theData) : base(theData) { }

        protected override void Put(Common.Tools.ExpandableByteArrayWriter B)
        {
            // Delegates entirely to SSDMessage, so the binary form is control unit fields plus the
            // memory byte.
            base.Put(B);
        }

        public override string EventDescription
        {
            get
            {
                // The pattern receives an empty string rather than the control unit.
                return string.Format(ControlUnitTexts.EBL128.Texts.ReadyForDownloadEventPattern, string.Empty);
            }
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            ZENRELIA.Messages.BuildStringHelper.SetEvent(ref m, "SSD READY");

            return m;
        }
    }
}
