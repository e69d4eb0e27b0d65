using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.SSDWriter.G3
{
    /// <summary>
    /// Writes the image of G3 2.3 documents (SSD version 230). The image has the layout of the
    /// writer beside it, SSDWriterV6 (G3.V6 image); only the version stamp differs, so the checksum is
    /// computed again after the stamp.
    /// </summary>
    public class SSDWriterV7 : SSDWriterV6, ISSDWriter
    {
        public new bool WriteSSD(IDocument Doc, ControlUnit CU, bool ForDownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            bool result = base.WriteSSD(Doc, CU, ForDownload, theStringConverter, theConvention, fRenumberInterlockingId);
            PutVersion(global::BRARINIA.ZENRELIA.G3.SSDConstants.VersionV7);
            byte[] data = SSD.ToBytes();
            SetChecksum(ComputeChecksum(data, 0, data.Length - 2));
            return result;
        }
    }
}
