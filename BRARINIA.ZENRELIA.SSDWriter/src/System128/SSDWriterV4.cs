using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.SSDWriter.System128
{
    /// <summary>
    /// Writes the image of System 128 (G3 2.1.0) documents (SSD version 210). The image has the layout of the
    /// writer beside it, SSDWriterV6 (System128.V6 image); only the version stamp differs, so the checksum is
    /// computed again after the stamp.
    /// </summary>
    public class SSDWriterV4 : SSDWriterV6, ISSDWriter
    {
        public new bool WriteSSD(IDocument Doc, ControlUnit CU, bool ForDownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            bool result = base.WriteSSD(Doc, CU, ForDownload, theStringConverter, theConvention, fRenumberInterlockingId);
            PutVersion(global::BRARINIA.ZENRELIA.G3.SSDConstants.Version128V4);
            byte[] data = SSD.ToBytes();
            SetChecksum(ComputeChecksum(data, 0, data.Length - 2));
            return result;
        }
    }
}
