/*
 * Declares a single operation that writes a report for a document to a given file path.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.Data
{
    public interface IReportGenerator
    {
        void CreateReport(IDocument Document, string FilePath);
    }
}
