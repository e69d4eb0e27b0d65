/*
 * Viewer contract; timeScheduleId is passed by ref, so the implementation can write a new id back
 * into the caller's variable.
 */
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    public interface ITimeScheduleSelectorViewer
    {
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        void DisplayTimeScheduleSelector(ref int timeScheduleId, long siteDatabaseId);
    }
}
