using System;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// The sites MinSite to MaxSite (both included) of one site group that a communication hardware serves.
    /// </summary>
    [Serializable]
    public class BaseStationSiteRange
    {
        public BaseStationSiteRange(int siteGroupId, int minSite, int maxSite)
        {
            SiteGroupId = siteGroupId;
            MinSite = minSite;
            MaxSite = maxSite;
        }

        public int SiteGroupId { get; private set; }

        public int MinSite { get; private set; }

        public int MaxSite { get; private set; }
    }
}
