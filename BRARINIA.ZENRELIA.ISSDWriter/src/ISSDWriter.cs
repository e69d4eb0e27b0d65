/*
 * Defines the operator kinds a control-expression record can carry, with None as the default. Also
 * declares the writer contract, which adds a checksum over a byte range, a checksum read from
 * data, and a backup-download flag to SSD writing.
 */
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA
{
    public enum eControlExpressionOperator
    {
        None,

        And,

        Or,

        Not
    }

    public interface ISSDWriter
    {
        ISSD SSD { get; }

        bool DownloadSSDBackup { get; set; }

        ushort ComputeChecksum(byte[] D, int StartIndex, int Length);

        ushort GetChecksumFromData();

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
