/*
 * Viewer contract; the table is passed by ref, so the implementation may replace the caller's
 * DataTable reference, not just edit its rows.
 */
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    public interface IVaultInterlockViewer
    {
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        void DisplayVaultInterlocks(ref DataTable vaultInterlockData);
    }
}
