/*
 * Declares a writer contract that builds SSD content for a control unit of a document and exposes
 * the resulting ISSD.
 */
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA
{
    public interface IDUSSDWriter
    {
        ISSD SSD { get; }

        bool WriteSSD(
            IDocument Doc,
            ControlUnit CU,
            bool ForDownload,
            StringConverter theStringConverter,
            Convention theConvention,
            bool fRenumberInterlockingId
        );
    }
}
