namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>
    /// The result of verifying one control unit's SSD: the checksum the control unit reports
    /// against the checksum of the SSD written from the document, or that the control unit did
    /// not answer.
    /// </summary>
    public class SSDVerifyResultRecord
    {
        /// <summary>A control unit that did not answer (TimedOut true) or did.</summary>
        public SSDVerifyResultRecord(int theControlUnit, bool theTimedOut)
        {
            ControlUnit = theControlUnit;
            TimedOut = theTimedOut;
        }

        public SSDVerifyResultRecord(int theControlUnit, ushort theControlUnitSSDChecksum, ushort theDocumentSSDChecksum)
            : this(theControlUnit, false)
        {
            ControlUnitSSDChecksum = theControlUnitSSDChecksum;
            DocumentSSDChecksum = theDocumentSSDChecksum;
        }

        public int ControlUnit { get; }

        public bool TimedOut { get; }

        public ushort ControlUnitSSDChecksum { get; }

        public ushort DocumentSSDChecksum { get; }

        /// <summary>The control unit answered and holds the SSD of the document.</summary>
        public bool ChecksumOK => !TimedOut && ControlUnitSSDChecksum == DocumentSSDChecksum;
    }
}
