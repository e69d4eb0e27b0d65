/*
 * Caches which site numbers have a directly connected controller, loading them from the data
 * access layer the first time either query runs. Both the controller listing and the site check
 * call ReloadFromDatabase while nothing has loaded yet, then read the dictionary under a lock on
 * the dictionary itself. ReloadFromDatabase can also be called directly to refresh the set.
 */
using System.Data;
using System.Globalization;
using Solrovia.ApplicationServer.DataAccess;

namespace Solrovia.Emcs.Cache
{
    using Solrovia.Messaging;
    using Solrovia.Server;
    using System;
    using System.Collections.Generic;

    public class DirectlyConnectedControllerList : IDirectConnectionDeviceList
    {
        [NonSerialized]
        private readonly IAlveVikDataAccess objectDataAccess;
        [NonSerialized]
        private readonly Dictionary<long, LogicalAddress> directlyConnectedControllers = new Dictionary<long, LogicalAddress>();
        [NonSerialized]
        private bool loaded = false;

        public DirectlyConnectedControllerList(IAlveVikDataAccess objectDataAccess)
        {
            this.objectDataAccess = objectDataAccess;
        }

        public ICollection<LogicalAddress> DirectlyConnectedControllers
        {
            get
            {
                LogicalAddress[] result = null;

                //Load in the directlyConnectedControllers list if needed.
                if (!loaded) ReloadFromDatabase();

                lock (this.directlyConnectedControllers)
                {
                    // The values are copied into a new array under the lock, so the caller holds a
                    // snapshot that a later reload cannot change.
                    result = new LogicalAddress[this.directlyConnectedControllers.Values.Count];
                    this.directlyConnectedControllers.Values.CopyTo(result, 0);
                }

                return result;
            }
        }

        public void ReloadFromDatabase()
        {
            var clist = ((IDataAccessSpecific)objectDataAccess).GetDirectlyConnectedControllers();
            // A null table leaves the cached entries and the loaded flag as they were, so the next
            // query tries the load again.
            if (clist != null)
            {
                lock (this.directlyConnectedControllers)
                {
                    this.directlyConnectedControllers.Clear();
                    foreach (DataRow dr in clist.Rows)
                    {
                        // When several rows share a site number, only the first row is kept.
                        if (!this.directlyConnectedControllers.ContainsKey((long)dr["SiteNumber"]))
                        {
                            // For example, SiteNumber 17 with LogicalId 3 is stored under key 17
                            // as LogicalAddress(0, 17, MainLogic, 3). The parse throws if the site
                            // number does not fit a uint or the logical id does not fit a ushort.
                            this.directlyConnectedControllers.Add((long)dr["SiteNumber"], new LogicalAddress(0, uint.Parse(dr["SiteNumber"].ToString(), CultureInfo.InvariantCulture), OpenAlveVikType.MainLogic, ushort.Parse(dr["LogicalId"].ToString(), CultureInfo.InvariantCulture)));
                        }
                    }
                    this.loaded = true;
                }
            }
        }

        public bool IsSiteConnectedDirectly(long siteNumber)
        {
            bool result = false;

            if (!loaded) ReloadFromDatabase();

            lock (this.directlyConnectedControllers)
            {
                result = this.directlyConnectedControllers.ContainsKey(siteNumber);
            }

            return result;
        }
    }
}
