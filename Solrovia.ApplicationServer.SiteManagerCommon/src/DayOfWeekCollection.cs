/*
 * A serializable Collection<DayOfWeek> with no members of its own, which fits the converter's
 * TCollection constraints.
 */
using System.Collections.ObjectModel;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    [System.Serializable]
    public class DayOfWeekCollection : Collection<System.DayOfWeek>
    {
    }
}
