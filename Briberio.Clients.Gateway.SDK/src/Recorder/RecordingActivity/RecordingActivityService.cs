/*
 * Keeps a table of activity searches keyed by search id and creates recording activity channels
 * bound to this service and a profile id. The table is shared between callers and guarded by a
 * lock on the table itself. Add refuses null and duplicate ids rather than replacing them, and
 * lookups and removals return null or false when the id is absent.
 */
using System.Collections.Generic;
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.Common;
using Briberio.Clients.Gateway.SDK.Events;

namespace Briberio.Clients.Gateway.SDK.Recorder.RecordingActivity
{
    public class RecordingActivityService : BaseService
    {
        private Dictionary<string, ActivitySearchEventArgs> ActivitySearches { get; set; }

        internal RecordingActivityService(SessionContext aSessionContext) : base(aSessionContext)
        {
            ActivitySearches = new Dictionary<string, ActivitySearchEventArgs>();
        }

        public RecordingActivityChannel CreateRecordingActivityChannel(string aProfileId)
        {
            return new RecordingActivityChannel(this, aProfileId);
        }

        internal ActivitySearchEventArgs GetActivitySearch(string aSearchId)
        {
            lock (ActivitySearches)
            {
                return ActivitySearches.ContainsKey(aSearchId) ? ActivitySearches[aSearchId] : null;
            }
        }

        internal bool Add(ActivitySearchEventArgs aActivitySearch)
        {
            lock (ActivitySearches)
            {
                // A second search with an id already present returns false and leaves the first
                // entry in place.
                if (aActivitySearch != null && !ActivitySearches.ContainsKey(aActivitySearch.SearchId))
                {
                    ActivitySearches[aActivitySearch.SearchId] = aActivitySearch;
                    return true;
                }
                return false;
            }
        }

        internal bool Remove(ActivitySearchEventArgs aActivitySearch)
        {
            lock (ActivitySearches)
            {
                return aActivitySearch != null && ActivitySearches.Remove(aActivitySearch.SearchId);
            }
        }
    }
}
