using System;

namespace Solrovia.ApplicationServer.Common.EventFiltering
{
    /// <summary>
    /// An event filter of the transaction search, as the search screens hand it on.
    /// </summary>
    [Serializable]
    public class Filter
    {
    }

    /// <summary>
    /// The filter settings a screen layout keeps with it.
    /// </summary>
    [Serializable]
    public class FilterData
    {
    }
}
