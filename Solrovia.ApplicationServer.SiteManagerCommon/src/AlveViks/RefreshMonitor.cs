/*
 * Answers whether more than the given interval has passed since the last granted refresh, and
 * resets the clock to now whenever it answers yes.
 */
using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public sealed class RefreshMonitor
    {
	    private readonly TimeSpan refreshTime;
	    /// <summary>
	    /// Far in the past, so the first call returns true.
	    /// </summary>
	    private DateTime lastDatabaseRefresh = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public RefreshMonitor(TimeSpan refreshTime)
	    {
		    this.refreshTime = refreshTime;
	    }

	    public bool ShouldRefresh()
	    {
		    TimeSpan timeSinceRefresh = DateTime.UtcNow - lastDatabaseRefresh;

		    if (timeSinceRefresh > refreshTime)
		    {
			    lastDatabaseRefresh = DateTime.UtcNow;
			    return true;
		    }

		    return false;
	    }
    }
}
