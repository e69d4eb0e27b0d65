/*
 * Keeps an in-memory record of every object's status bits and derived state, per site. It is
 * loaded from the database and then updated from incoming event messages. Loading through
 * LoadAllObjects, LoadSiteObjects and UpdateInsertAlveVik creates ShortStatus entries in
 * addAlveVik, which also records the parent link, the site's id list and a SiteStatus entry.
 * Events arriving through ProcessEventMessage are routed by message kind, and most paths end in
 * UpdateObjectState, which merges bits, derives the state and calls notifyChange. notifyChange
 * recomputes the folder and site state, raises StatusCacheUpdatedEvent and then calls handlers
 * registered for the changed bit. Object structures are guarded by objectLock, site states by
 * siteLock, and unknownObjects and the handler table by locks on themselves; the connection cache
 * has to be supplied through SetConnectionCache before controllers are loaded, deleted or updated.
 */
using Solrovia.ApplicationServer.DataAccess;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Cache.Eventing;
using Solrovia.Emcs.MessageBus;
using Solrovia.Events.EventsCommon.Status;
using Solrovia.Messaging;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Messaging.Status;
using Solrovia.Server;
using Solrovia.Server.Configuration;
using Solrovia.Server.DataAccess.SqlServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// Note if you change the interface of this class you must also change Solrovia.Emcs.ContractsLibrary.StatusCache.StatusServiceClient interface too.
    /// </summary>
    internal class SiteStatusCache : ISiteStatusCache, IObjectStatusCache, IDisposable
    {
        /// <summary>
        /// Shared by all instances. LoadAllObjects checks IsDebugEnabled to decide whether to time
        /// the database read, and UpdateObjectState and setChild write warnings through it.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// Bit marking that a parent of the object affects its children.
        /// </summary>
        private const ulong ChildrenAffectedMask = 0x8000000000000000UL;

        /// <summary>
        /// Dispose call flag.
        /// </summary>
        [NonSerialized]
        int disposed;
        /// <summary>
        /// Source of the DataTables and rows read by the load methods, UpdateInsertAlveVik and the
        /// IO device and port event handlers. Rows are read by column names such as Id, ParentId,
        /// LogicalId, ObjectType and HardwareType.
        /// </summary>
        [NonSerialized]
        private readonly IAlveVikDataAccess objectDataAccess;

        /// <summary>
        /// In the code shown this is assigned only by SetConnectionCache, never by the constructor.
        /// processRow, UpdateInsertAlveVik, removeAlveVik, the delete paths and controller updates
        /// dereference it, so it must be set before any of them run.
        /// </summary>
        [NonSerialized]
        private IConnectionCache connectionCache;
        /// <summary>
        /// Consulted once per controller row in processRow. It decides whether a freshly loaded
        /// controller starts in Error with the connection-error bit, or in Unknown with no bits.
        /// </summary>
        [NonSerialized]
        private readonly IDirectConnectionDeviceList directlyConnectedControllers;

        //Site lock
        [NonSerialized]
        private ReaderWriterLockSlim siteLock = new ReaderWriterLockSlim();
        //Object lock
        [NonSerialized]
        private ReaderWriterLockSlim objectLock = new ReaderWriterLockSlim();
        /// <summary>
        /// objectLock above guards objectsBySite, the relationship cache and ShortStatus updates,
        /// while siteLock guards siteStatus. When both are needed, as in deleteSite or in
        /// notifyChange running under objectLock, objectLock is taken first and siteLock inside it.
        /// This separate monitor serializes addAlveVik itself, because addAlveVik is reached both
        /// with objectLock held and, from the load methods, with only siteLock held.
        /// </summary>
        [NonSerialized]
        private readonly object objectAddLock = new object();


        /// <summary>
        /// Primary store of ShortStatus entries, looked up both by LogicalAddress and by database
        /// id. Every other structure in this class refers to objects by one of those two keys.
        /// </summary>
        [NonSerialized]
        private readonly ObjectStatusCache objectStatusCache = new ObjectStatusCache();

        /// <summary>
        /// Holds the list of database id in each site.
        /// </summary>
        [NonSerialized]
        private readonly Dictionary<int, List<long>> objectsBySite = new Dictionary<int, List<long>>();
        /// <summary>
        /// This holds the list of status in each site
        /// </summary>
        [NonSerialized]
        private readonly Dictionary<int, SiteStatus> siteStatus = new Dictionary<int, SiteStatus>();

        /// <summary>
        /// Statuses for addresses that events report but that the database load has not created.
        /// Entries are keyed by address and guarded by locking the dictionary itself. addAlveVik
        /// drops an entry once the real object is loaded, and GetSiteStatusList reports whatever
        /// remains.
        /// </summary>
        [NonSerialized]
        private readonly Dictionary<LogicalAddress, ShortStatus> unknownObjects = new Dictionary<LogicalAddress, ShortStatus>();

        /// <summary>
        /// Parent and child links between database ids. addAlveVik fills it and removeAlveVik
        /// empties it per object. It drives child marking, parent promotion and recursive removal.
        /// </summary>
        [NonSerialized]
        private readonly ObjectRelationshipCache relationshipCache = new ObjectRelationshipCache();

        /// <summary>
        /// Handlers keyed by buildNotificationKey, that is by object type and event bit. Access is
        /// serialized by locking the dictionary, and notifyChange copies a list before invoking it.
        /// </summary>
        [NonSerialized]
        private readonly Dictionary<long, IList<StatusCacheUpdatedEventHandler>> eventNotificationList = new Dictionary<long, IList<StatusCacheUpdatedEventHandler>>();



        /// <summary>
        /// Raised by notifyChange for every change, before the per-bit handlers, on the calling
        /// thread. On several paths, such as DeleteAlveVik, ClearStatusBit and setChild, that
        /// thread still holds objectLock's write lock. Handlers on those paths must not call back
        /// into methods here that enter objectLock.
        /// </summary>
        public event StatusCacheUpdatedEventHandler StatusCacheUpdatedEvent;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteStatusCache"/> class.
        /// </summary>
        /// <param name="objectDataAccess"></param>
        /// <param name="directlyConnectedControllers"></param>
        public SiteStatusCache(IAlveVikDataAccess objectDataAccess, IDirectConnectionDeviceList directlyConnectedControllers)
        {
            // Only the data access and the direct-connection list are injected. The caches and
            // locks come from the field initializers, and the connection cache is left unset.
            this.objectDataAccess = objectDataAccess;
            this.directlyConnectedControllers = directlyConnectedControllers;
        }
        /// <summary>
        /// Used during testing
        /// </summary>
        /// <param name="newConnectionCache"></param>
        internal void SetConnectionCache(IConnectionCache newConnectionCache)
        {
            // Replaces the connection cache outright. Connection states added for objects loaded
            // earlier remain only in the previous cache instance.
            connectionCache = newConnectionCache; ;
        }

        /// <summary>
        /// Looks up by address only. Objects known solely from events live in unknownObjects and
        /// are not returned here.
        /// </summary>
        public ShortStatus GetStatus(LogicalAddress address)
        {
            return objectStatusCache.GetStatus(address);
        }


        /// <summary>
        /// Same lookup as GetStatus. Internal callers such as setAffectChildrenState and
        /// resetControllerStatus use this name.
        /// </summary>
        public ShortStatus GetDeviceStatus(LogicalAddress address)
        {
            return GetStatus(address);
        }

        /// <summary>
        /// Filtering by site and type is done entirely inside ObjectStatusCache.
        /// </summary>
        public Dictionary<int, ShortStatus> GetDeviceStatusList(int nodeId, OpenAlveVikType objectType)
        {
            return objectStatusCache.GetDeviceStatusList(nodeId, objectType);
        }

        /// <summary>
        /// Builds a fresh dictionary of every object in the site whose Status is non-zero. Loaded
        /// objects listed in objectsBySite come first, then unknownObjects entries whose address
        /// node id equals nodeId.
        /// </summary>
        public Dictionary<LogicalAddress, ShortStatus> GetSiteStatusList(int nodeId)
        {
            Dictionary<LogicalAddress, ShortStatus> returnStates = new Dictionary<LogicalAddress, ShortStatus>();
            // Dispose sets objectLock to null, so after disposal the method returns an empty
            // dictionary instead of entering a disposed lock.
            if (objectLock != null)
            {
                objectLock.EnterReadLock();
                try
                {
                    if (objectsBySite.TryGetValue(nodeId, out List<long> tempObjectIds))
                    {
                        foreach (long databaseId in tempObjectIds)
                        {
                            ShortStatus shortStatus = objectStatusCache.GetStatus(databaseId);
                            // Ids with no cached status, or a status of zero, are skipped. If two
                            // ids share an address, the first one found wins.
                            if (shortStatus != null && !returnStates.ContainsKey(shortStatus.Address) && shortStatus.Status != 0)
                            {
                                returnStates.Add(shortStatus.Address, shortStatus);
                            }
                        }
                    }
                }
                finally
                {
                    objectLock.ExitReadLock();
                }
                // Known objects were added first, so an unknown entry at the same address as a
                // loaded object is ignored. The unknown list is scanned after objectLock is
                // released, under its own monitor.
                lock (unknownObjects)
                {
                    foreach (KeyValuePair<LogicalAddress, ShortStatus> unknownObject in unknownObjects)
                    {
                        if (unknownObject.Key.NodeId == nodeId)
                        {
                            if (!returnStates.ContainsKey(unknownObject.Key) && unknownObject.Value.Status !=0)
                            {
                                returnStates.Add(unknownObject.Key, unknownObject.Value);
                            }
                        }
                    }
                }
            }
            return returnStates;
        }

        /// <summary>
        /// Copies each site's CurrentState under the read lock. The caller gets a snapshot that
        /// later updateSiteState calls do not change.
        /// </summary>
        public Dictionary<int, AlveVikState> GetAllSitesSummary()
        {
            Dictionary<int, AlveVikState> returnStatus = new Dictionary<int, AlveVikState>();
            siteLock.EnterReadLock();
            try
            {
                foreach (KeyValuePair<int, SiteStatus> status in siteStatus)
                {
                    returnStatus.Add(status.Key, status.Value.CurrentState);
                }
            }
            finally
            {
                siteLock.ExitReadLock();
            }
            return returnStatus;
        }


        /// <summary>
        /// Delegates to ObjectStatusCache. Entries held only in unknownObjects are not part of the
        /// snapshot.
        /// </summary>
        public ICollection<ShortStatus> RequestSnapshot()
        {
            return objectStatusCache.GetAllStates();
        }


        /// <summary>
        /// Empties the status cache and the site states only. objectsBySite, the relationship cache
        /// and unknownObjects keep their contents. A disposed instance returns at once.
        /// </summary>
        public void Clear()
        {
            if (disposed != 0)
                return;

            objectStatusCache.Clear();

            siteLock.EnterWriteLock();
            try
            {
                siteStatus.Clear();
            }
            finally
            {
                siteLock.ExitWriteLock();
            }
        }


        /// <summary>
        /// Rebuilds the whole cache from the database. Site states and all object structures are
        /// cleared, then every row with a ParentId is added through processRow. objectCount
        /// receives the number of such rows. The returned list holds the addresses of controllers
        /// in directly connected sites, which processRow puts into Error with the connection-error
        /// bit.
        /// </summary>
        public ICollection<LogicalAddress> LoadAllObjects(out int objectCount)
        {
            IList<LogicalAddress> controllersAddress = new List<LogicalAddress>();
            Stopwatch sw = null;
            // The stopwatch exists only when debug logging is on. The log message is built lazily
            // by the lambda, so timing costs nothing otherwise.
            if (log.IsDebugEnabled)
                sw = Stopwatch.StartNew();
            // The query runs before any lock is taken, so readers of site states are not blocked
            // during the database round trip.
            DataTable alveViks = objectDataAccess.GetAllAlveViks();
            if (sw != null)
            {
                sw.Stop();
                log.Debug(() => $"Load Objects database took {sw.ElapsedMilliseconds} ms.");
            }
            objectCount = 0;
            try
            {
                siteLock.EnterWriteLock();
                // Clearing and refilling happen under one siteLock write lock, so
                // GetAllSitesSummary never sees a half-loaded site table. objectLock is not taken
                // on this path.
                siteStatus.Clear();
                removeAllAlveVik();

                foreach (DataRow row in alveViks.Rows)
                {
                    // SiteNumber is read as a 64-bit value and narrowed to int for the site key.
                    long siteId = Convert.ToInt64(row[nameof(AlveVik.SiteNumber)]);
                    // Rows whose ParentId is DBNull are neither added nor counted.
                    if (row[nameof(AlveVik.ParentId)] != DBNull.Value)
                    {
                        // Rows are processed in table order. addAlveVik sets the children-affected
                        // bit on a child only if its parent is already cached, so a child that
                        // precedes its parent in the table starts without that bit.
                        processRow(row, (int)siteId, controllersAddress);
                        objectCount++;
                    }
                }
            }
            finally
            {
                siteLock.ExitWriteLock();
            }
            
            return controllersAddress;
        }


        /// <summary>
        /// Resynchronizes one site against the database without touching other sites. Ids cached
        /// for the site but missing from the query result are removed, together with their
        /// descendants and connection states. Then each row with a ParentId goes through
        /// processRow. objectCount counts every such row, including rows already cached; for those,
        /// addAlveVik returns null, so processRow leaves them unchanged and adds no controller
        /// address.
        /// </summary>
        public ICollection<LogicalAddress> LoadSiteObjects(int siteNo, out int objectCount)
        {
            IList<LogicalAddress> controllersAddress = new List<LogicalAddress>();
            DataTable siteObjects = objectDataAccess.GetSiteAlveViks(siteNo);

            objectCount = 0;
            try
            {
                siteLock.EnterWriteLock();

                List<long> currentObjects = new List<long>();
                foreach (DataRow row in siteObjects.Rows)
                {
                    // Id is unboxed directly, so the column must hold a 64-bit integer; any other
                    // type throws InvalidCastException.
                    currentObjects.Add((long)row["Id"]);
                }

                if (objectsBySite.TryGetValue(siteNo, out List<long> tempObjectIds))
                {
                    // currentObjects.Contains is a linear scan, so this check grows with the
                    // number of cached ids times the number of loaded rows.
                    List<long> deletedIds = new List<long>(tempObjectIds);
                    foreach (long id in deletedIds)
                    {
                        if (!currentObjects.Contains(id))
                        {
                            // The status is fetched before removal, because its address is still
                            // needed afterwards to drop the connection state.
                            ShortStatus status = objectStatusCache.GetStatus(id);
                            removeAlveVik(id);
                            if (status != null)
                            {
                                connectionCache.RemoveConnectionState(status.Address);
                            }
                        }
                    }
                }
                // The table is enumerated a second time, now to add rows that are not yet cached.
                foreach (DataRow row in siteObjects.Rows)
                {
                    if (row[nameof(AlveVik.ParentId)] != DBNull.Value)
                    {
                        processRow(row, siteNo, controllersAddress);
                        objectCount++;
                    }
                }
            }
            finally
            {
                siteLock.ExitWriteLock();
            }
            return controllersAddress;
        }



        /// <summary>
        /// Deleting a site goes to deleteSite and always reports true. Any other type is looked up
        /// by database id, and false means it was not cached.
        /// </summary>
        public bool DeleteAlveVik(OpenAlveVikType objectType, long objectId, int siteNumber)
        {
            if (objectType == OpenAlveVikType.Site)
            {
                deleteSite(siteNumber);
                return true;
            }
            bool returnValue = false;
            // The status is read before removal, because removeAlveVik drops it from the
            // status cache. Its address and old state are still needed for the connection cache
            // and the notification.
            objectLock.EnterWriteLock();
            try
            {
                ShortStatus shortStatus = objectStatusCache.GetStatus(objectId);
                if (shortStatus != null)
                {
                    // The logical id comes from the cached address, while the siteNumber and
                    // objectType passed in are used as given in the notification.
                    int logicalId = shortStatus.Address.ObjectId;
                    removeAlveVik(objectId);
                    connectionCache.RemoveConnectionState(shortStatus.Address);
                    // The notification reports a move to Unknown with status 0. notifyChange then
                    // recomputes the site state without the removed object.
                    notifyChange(siteNumber, objectType, logicalId, shortStatus.DevicePort, shortStatus.ObjectState, AlveVikState.Unknown, shortStatus.Status, 0, DateTime.UtcNow);
                    returnValue = true;
                }
            }
            finally
            {
                objectLock.ExitWriteLock();
            }

            return returnValue;
        }

        /// <summary>
        /// Re-reads one object from the database and either refreshes its cached entry or inserts
        /// it. Returns the address of the ShortStatus found or created, or null when the database
        /// has no row. inserted is true only when a new entry was created, which is also the only
        /// branch that raises a notification.
        /// </summary>
        public LogicalAddress UpdateInsertAlveVik(OpenAlveVikType objectType, long objectId, int siteNumber, long logicalId, out bool inserted)
        {
            LogicalAddress logicalAddress  = null;
            inserted = false;
            DataRow row = objectDataAccess.GetAlveVik(objectId);
            if (row != null)
            {
                objectLock.EnterWriteLock();
                try
                {
                    // This is the parent id as the relationship cache currently knows it. A
                    // negative value skips the parent-changed test below.
                    long parentId = relationshipCache.GetParentId(objectId);
                    ShortStatus shortStatus = objectStatusCache.GetStatus(objectId);
                    if (shortStatus != null)
                    {
                        bool parentHasChanged = false;
                        if (parentId >= 0)
                        {
                            if (parentId != Convert.ToInt64(row[nameof(AlveVik.ParentId)]))
                                parentHasChanged = true;
                        }

                        // This is the address the object should have after the update. It uses the
                        // passed site number and logical id but keeps the cached object type.
                        LogicalAddress newAddress = new LogicalAddress(
                                                            SiteNumberToSystemId(siteNumber),
                                                            (uint)siteNumber,
                                                            shortStatus.Address.ObjectType,
                                                            (ushort)logicalId);											
                        // A changed parent or address is handled by removing the object with its
                        // whole subtree and adding everything back. That way objectsBySite, the
                        // relationship cache and the address index all pick up the new values. The
                        // re-added entry is a new ShortStatus with status 0 and state Unknown.
                        if (parentHasChanged || shortStatus.Address != newAddress)
                        {
                            // Every descendant is collected before removal, because
                            // removeAlveVik also removes descendants from the cache.
                            List<ShortStatus> children = new List<ShortStatus>();
                            addChildren(shortStatus, children);
                            removeAlveVik(objectId);
                            // ParentId is parsed from its string form, so the row must carry a
                            // ParentId here.
                            addAlveVik(objectId, siteNumber, objectType, (int)logicalId, long.Parse(row[nameof(CachedAlveVik.ParentId)].ToString()));
                            connectionCache.AddConnectionState(newAddress);

                            // Descendants are re-added in the pre-order addChildren produced, so
                            // each parent exists before its children. A child is restored only
                            // when the relationship cache still reports a parent id of zero or
                            // more for it. Every restored child is placed under the site number
                            // passed in.
                            foreach (ShortStatus child in children)
                            {
                                long parent = relationshipCache.GetParentId(child.DBId);
                                if (child.Address != null && parent >= 0)
                                {
                                    addAlveVik(child.DBId, siteNumber, child.Address.ObjectType, child.Address.ObjectId, parent);
                                    connectionCache.AddConnectionState(child.Address);
                                }
                            }
                            children.Clear();
                        }
                        // Controllers refresh their hardware type from the row. A port stores its
                        // IP address on the parent's RtuPointAddresses under the port's logical
                        // object id, replacing any earlier value.
                        if (objectType == OpenAlveVikType.Controller)
                        {
                            shortStatus.RtuType = parseControllerType(row[nameof(AlveVik.HardwareType)].ToString());
                        }
                        else if (objectType == OpenAlveVikType.Port)
                        {
                            ShortStatus status = objectStatusCache.GetStatus(parentId);
                            if (status != null && row[nameof(IPPort.IPAddress)] != DBNull.Value)
                            {
                                if (!status.RtuPointAddresses.ContainsKey(shortStatus.Address.ObjectId))
                                {
                                    status.RtuPointAddresses.Add(shortStatus.Address.ObjectId, row[nameof(IPPort.IPAddress)].ToString());
                                }
                                else
                                {
                                    status.RtuPointAddresses[shortStatus.Address.ObjectId] = row[nameof(IPPort.IPAddress)].ToString();
                                }
                            }


                        }
                        logicalAddress = shortStatus.Address;
                    }
                    else
                    {
                        // A new entry starts with status 0 and state Unknown, plus the
                        // children-affected bit when its cached parent affects its children.
                        shortStatus = addAlveVik(objectId, siteNumber, objectType, (int)logicalId, long.Parse(row[nameof(AlveVik.ParentId)].ToString()));
                        if (objectType == OpenAlveVikType.Controller)
                        {
                            // Only inserted controllers get a connection state here. The update
                            // branch adds one only when the address or the parent changed.
                            connectionCache.AddConnectionState(shortStatus.Address);
                            shortStatus.RtuType = parseControllerType(row[nameof(AlveVik.HardwareType)].ToString());
                        }
                        else if (objectType == OpenAlveVikType.Port)
                        {
                            ShortStatus status = objectStatusCache.GetStatus(parentId);
                            if (status != null && row[nameof(IPPort.IPAddress)] != DBNull.Value)
                            {
                                if (!status.RtuPointAddresses.ContainsKey(shortStatus.Address.ObjectId))
                                {
                                    status.RtuPointAddresses.Add(shortStatus.Address.ObjectId, row[nameof(IPPort.IPAddress)].ToString());
                                }
                                else
                                {
                                    status.RtuPointAddresses[shortStatus.Address.ObjectId] = row[nameof(IPPort.IPAddress)].ToString();
                                }
                            }


                        }
                        logicalAddress = shortStatus.Address;
                        inserted = true;
                        // Reported as a move from None to the new entry's state. The logical id is
                        // read from the row's LogicalId column, not from the logicalId argument.
                        notifyChange(siteNumber, objectType, Convert.ToInt32(row[nameof(AlveVik.LogicalId).ToString()]), shortStatus.DevicePort, AlveVikState.None, shortStatus.ObjectState, 0, shortStatus.Status, DateTime.UtcNow);
                    }
                }
                finally
                {
                    objectLock.ExitWriteLock();
                }
            }
            return logicalAddress;
        }

        /// <summary>
        /// Central update path for one object's status bits. The event is dropped when its publish
        /// time is earlier than the cached TimeStamp. Otherwise a partial update sets stateBit
        /// within the previous bits, or clears it with restore. A full-state update replaces the
        /// bits but keeps the children-affected bit. The derived state is stored, and notification
        /// plus propagation to children and parents run after the write lock is released.
        /// </summary>
        public ShortStatus UpdateObjectState(int siteId, int logicalId, OpenAlveVikType alveVikType, DateTime firstTimePublished, bool restore, ulong stateBit, int devicePort, bool fullState, uint protocolServiceId, CompoundId portGroupId)
        {
            AlveVikState newAlveVikState = AlveVikState.Unknown;
            AlveVikState previousAlveVikState = AlveVikState.Unknown;

            ulong previousStatus = 0;
            ShortStatus shortStatus = null;

            // Built the same way as in addAlveVik, so the lookup matches loaded objects. In an
            // unchecked context the ushort cast keeps only the low 16 bits of logicalId; for
            // example 65537 becomes 1.
            LogicalAddress address = new LogicalAddress(
                                                            SiteNumberToSystemId(siteId), 
                                                            (uint)siteId,
                                                            alveVikType,
                                                            (ushort)logicalId);
            objectLock.EnterWriteLock();
            try
            {
                shortStatus = objectStatusCache.GetStatus(address);
                // Addresses that were not loaded from the database are tracked in unknownObjects
                // instead. shortStatus stays null, so the method returns null.
                if (shortStatus == null)
                {
                    setUnknownAlveVik(siteId, alveVikType, logicalId, firstTimePublished, restore, stateBit, fullState);
                }
                else
                {
                    // Equal timestamps are accepted and only strictly older events are discarded,
                    // with no notification. The early return still releases the lock through
                    // finally.
                    if (firstTimePublished < shortStatus.TimeStamp)
                        return shortStatus;

                    previousStatus = shortStatus.Status;
                    previousAlveVikState = shortStatus.ObjectState;
                    // Worked example: previous bits 0b0110 with stateBit 0b0001 give 0b0111. With
                    // restore and stateBit 0b0100 they give 0b0010. With fullState, stateBit
                    // 0b0011 and a previous value that has ChildrenAffectedMask set give
                    // 0x8000000000000003.
                    if (!fullState)
                        stateBit = restore ? (previousStatus & ~stateBit) : (previousStatus | stateBit);
                    else
                    {
                        // Copy the cached child affected bit back into the new device status
                        stateBit |= (previousStatus & ChildrenAffectedMask);
                    }
                    // Only controllers report their port, protocol service and port group to the
                    // connection cache.
                    if (address.ObjectType == OpenAlveVikType.Controller)
                        connectionCache.UpdateConnectionState(address, devicePort, protocolServiceId, portGroupId);

                    shortStatus.Status = stateBit;
                    shortStatus.DevicePort = devicePort;
                    shortStatus.TimeStamp = firstTimePublished;
                    shortStatus.LastUpdated = DateTime.UtcNow;
                    // The state is derived from the merged bits by getAlveVikState; for example,
                    // any Fatal or Error level bit yields Error.
                    newAlveVikState = shortStatus.ObjectState = getAlveVikState(alveVikType, stateBit);
                }
            }
            finally
            {
                objectLock.ExitWriteLock();
            }
            // Runs outside objectLock. setChildren and checkAndSetParent below enter the write
            // lock themselves, and a ReaderWriterLockSlim made by the default constructor throws
            // LockRecursionException when the same thread enters it again.
            notifyChange(siteId, alveVikType, logicalId, devicePort, previousAlveVikState, newAlveVikState, previousStatus, stateBit, firstTimePublished);
            // Children are marked or unmarked only when the change of bits alters whether this
            // object affects its children.
            if (SolroviaStatusManager.GetChangeAffectChildrenState(alveVikType, previousStatus, stateBit))
            {
                setAffectChildrenState(siteId, alveVikType, logicalId, SolroviaStatusManager.AreChildrenAffected(alveVikType, stateBit));
            }
            // A move into Good from any other state promotes Unknown descendants to Good and may
            // promote an Unknown parent. An object that stays Good triggers neither, and objects
            // in unknownObjects never reach this branch because their new state here stays
            // Unknown.
            if (previousAlveVikState != AlveVikState.Good && newAlveVikState == AlveVikState.Good)
            {
                setChildren(siteId, alveVikType, logicalId);
                checkAndSetParent(siteId, alveVikType, logicalId, firstTimePublished);
            }
            if ( shortStatus != null && firstTimePublished < shortStatus.TimeStamp)
                log.Warn("EventMessage received out of sequence: " + address);

            return shortStatus;
        }

        /// <summary>
        /// Clears one bit with no timestamp check and leaves TimeStamp unchanged; the notification
        /// is stamped with the current time. Unlike UpdateObjectState, it does not propagate to
        /// children or parents, and it ignores unknownObjects.
        /// </summary>
        public void ClearStatusBit(int siteNumber, int logicalId, OpenAlveVikType alveVikType, ulong stateBit)
        {
            objectLock.EnterWriteLock();
            try
            {
                LogicalAddress address = new LogicalAddress(
                                                                SiteNumberToSystemId(siteNumber), 
                                                                (uint)siteNumber,
                                                                alveVikType,
                                                                (ushort)logicalId);
                ShortStatus shortStatus = objectStatusCache.GetStatus(address);
                if (shortStatus != null)
                {
                    ulong previousStatus = shortStatus.Status;
                    AlveVikState previousState = shortStatus.ObjectState;

                    //Clear the state bit
                    shortStatus.Status = shortStatus.Status & ~stateBit;
                    // The state is re-derived from the remaining bits, so clearing the only error
                    // bit can move the object straight to Good.
                    shortStatus.ObjectState = getAlveVikState(alveVikType, shortStatus.Status);

                    notifyChange(siteNumber, alveVikType, logicalId, shortStatus.DevicePort, previousState, shortStatus.ObjectState, previousStatus, shortStatus.Status, DateTime.UtcNow);
                }
            }
            finally
            {
                objectLock.ExitWriteLock();
            }
        }


        /// <summary>
        /// Loading the snapshot is left entirely to ObjectStatusCache, and the result is always
        /// true. Site states, objectsBySite and relationships are not updated here.
        /// </summary>
        public bool ProcessSnapshot(ICollection<ShortStatus> objects)
        {
            objectStatusCache.ProcessSnapshot(objects);
            return true;
        }


        /// <summary>
        /// The same handler may be added more than once and is then called once per registration.
        /// The key combines the object type with the event enum that statusBit maps to.
        /// </summary>
        public void RegisterForNotification(OpenAlveVikType alveVikType, ulong statusBit, StatusCacheUpdatedEventHandler eventHandler)
        {
            long key = buildNotificationKey(alveVikType, statusBit);
            lock (eventNotificationList)
            {
                if (!eventNotificationList.ContainsKey(key))
                {
                    eventNotificationList.Add(key, new List<StatusCacheUpdatedEventHandler>());
                }
                eventNotificationList[key].Add(eventHandler);
            }
        }

        /// <summary>
        /// Ignores siteNumber, so every address built in this class carries the system id of the
        /// current component, whatever the site.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "siteNumber")]
        public static ushort SiteNumberToSystemId(int siteNumber)
        {
            return ComponentIdentification.Current.SystemId;
        }

        /// <summary>
        /// Builds a controller address in the same shape as UpdateObjectState and addAlveVik, so
        /// lookups with it match loaded controllers.
        /// </summary>
        public static LogicalAddress GetControllerAddress(int siteId, int controllerId)
        {
            return new LogicalAddress (
                                                            SiteNumberToSystemId(siteId),
                                          (uint)siteId,
                                          OpenAlveVikType.Controller,
                                          (ushort)controllerId); 
        }

        /// <summary>
        /// Sets the state of the unknow solrovia object,
        /// If the object had not previously been set then create an object and add to unrecognised objects list..
        /// logicalId > 0 added for IO Deivce that have specified logical id as thios indicates the device is not in the database
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="alveVikType"></param>
        /// <param name="logicalId"></param>
        /// <param name="firstTimePublished"></param>
        /// <param name="restore"></param>
        /// <param name="stateBit"></param>
        /// <param name="fullState"></param>
        private void setUnknownAlveVik(int siteId, OpenAlveVikType alveVikType, int logicalId, DateTime firstTimePublished, bool restore, ulong stateBit, bool fullState)
        {
            // Events for unloaded addresses follow the same merge rules as known objects. They
            // live only in unknownObjects and never propagate to children or parents.
            ShortStatus shortStatus = null;
            lock (unknownObjects)
            {
                LogicalAddress address = new LogicalAddress(
                                                                SiteNumberToSystemId(siteId),
                                                                (uint)siteId,
                                                                alveVikType,
                                
                                                                (ushort)logicalId);
                // A new entry is created only for a positive logical id. For zero, an event can
                // only update an entry that already exists; otherwise the method returns with no
                // effect.
                if (!unknownObjects.ContainsKey(address) && logicalId > 0)
                {
                    unknownObjects.Add(address, new ShortStatus(0, address, DateTime.UtcNow, 0, AlveVikState.None));
                }
                // A new entry's TimeStamp is the current time, so the comparison below admits only
                // events published at or after the moment the entry was created.
                unknownObjects.TryGetValue(address, out shortStatus);
            }
            if (shortStatus == null)
                return;

            if (firstTimePublished < shortStatus.TimeStamp)
                return;

            // The merge is the same as in UpdateObjectState: partial updates set or clear
            // stateBit, and full updates replace the bits but keep the children-affected bit.
            ulong previousStatus = shortStatus.Status;
            AlveVikState previousAlveVikState = shortStatus.ObjectState;
            if (!fullState)
                stateBit = restore ? (previousStatus & ~stateBit) : (previousStatus | stateBit);
            else
            {
                // Copy the cached child affected bit back into the new device status
                stateBit |= (previousStatus & ChildrenAffectedMask);
            }
            shortStatus.Status = stateBit;
            shortStatus.TimeStamp = firstTimePublished;
            shortStatus.LastUpdated = DateTime.UtcNow;
            AlveVikState newAlveVikState = shortStatus.ObjectState = getAlveVikState(alveVikType, stateBit);
            notifyChange(siteId, alveVikType, logicalId, shortStatus.DevicePort, previousAlveVikState, newAlveVikState, previousStatus, stateBit, firstTimePublished);
        }


        /// <summary>
        /// Adds one database row through addAlveVik. Only when the row was newly added does it seed
        /// type-specific data: controllers get an initial state and a connection state, and ports
        /// contribute their IP address to the parent's RtuPointAddresses.
        /// </summary>
        private void processRow(DataRow row, int siteNo, IList<LogicalAddress> controllersAddress)
        {
            // ObjectType goes through Convert, but Id, LogicalId and ParentId are unboxed
            // directly, so those columns must hold long, int and long values.
            OpenAlveVikType objectType = (OpenAlveVikType)Convert.ToInt32(row[nameof(AlveVik.ObjectType)]);
            ShortStatus shortStatus = addAlveVik((long)row[nameof(AlveVik.Id)], siteNo, objectType, (int)row[nameof(AlveVik.LogicalId)], (long)row[nameof(AlveVik.ParentId)]);

            if (shortStatus != null)
            {
                if (objectType == OpenAlveVikType.Controller)
                {
                    // A controller in a directly connected site starts in Error with the
                    // connection-error bit, and its address is returned to the load caller.
                    // Otherwise it starts with no bits in Unknown, and the site's CurrentState is
                    // reset to Unknown.
                    bool isSiteConnected = directlyConnectedControllers.IsSiteConnectedDirectly(siteNo);
                    if (isSiteConnected)
                    {
                        shortStatus.Status |= SolroviaStatusManager.GetStatusBit(ControllerEventType.ConnectionError);
                        shortStatus.ObjectState = AlveVikState.Error;
                        controllersAddress.Add(shortStatus.Address);
                    }
                    else
                    {
                        shortStatus.Status = 0;
                        shortStatus.ObjectState = AlveVikState.Unknown;
                        // The site entry exists here because addAlveVik created it.
                        siteStatus[siteNo].CurrentState = AlveVikState.Unknown;
                    }
                    // The hardware type string is mapped by parseControllerType; an unrecognized
                    // value yields ControllerType.None.
                    shortStatus.RtuType = parseControllerType(row[nameof(AlveVik.HardwareType)].ToString());
                    connectionCache.AddConnectionState(shortStatus.Address);
                }
                else if (objectType == OpenAlveVikType.Port)//RTU Point Addresses to speeed up Enrolment processing
                {
                    // The parent is found through the relationship link that addAlveVik has just
                    // recorded.
                    long parentId = relationshipCache.GetParentId(shortStatus.DBId);
                    ShortStatus status = objectStatusCache.GetStatus(parentId);
                    // Unlike UpdateInsertAlveVik, loading keeps the first address recorded for a
                    // point and never overwrites it.
                    if (status != null && row[nameof(IPPort.IPAddress)] != DBNull.Value)
                    {
                        // Make sure the point address has not been added
                        if (!status.RtuPointAddresses.ContainsKey(shortStatus.Address.ObjectId))
                        {
                            status.RtuPointAddresses.Add(shortStatus.Address.ObjectId, row[nameof(IPPort.IPAddress)].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against four hardware-type strings. Null, empty or any other
        /// value falls to the default branch and maps to ControllerType.None.
        /// </summary>
        private static ControllerType parseControllerType(string controllerString)
        {
            ControllerType controllerType;
            switch (controllerString)
            {
                case "Solrovia1057":
                    controllerType = ControllerType.Solrovia1057;
                    break;
                case "Solrovia1058":
                    controllerType = ControllerType.Solrovia1058;
                    break;
                case "Solrovia8001":
                    controllerType = ControllerType.Solrovia8001;
                    break;
                case "Solrovia8003":
                    controllerType = ControllerType.Solrovia8003;
                    break;
                default:
                    controllerType = ControllerType.None;
                    break;
            }
            return controllerType;
        }
        /// <summary>
        /// Generic handler for point events: T is the message's event enum and U the status type
        /// carried by status messages. Isolate messages clear the isolated bit, or all bits when
        /// none is named, and then apply the isolate event's own bit. Status messages replace the
        /// object's bits. Any other event sets or clears the single bit of its event type.
        /// </summary>
        private void processEvent<T, U>(EventMessage message)
                            where T : struct
                            where U : IAlveVikStatus
        {
            ulong status = 0;
            // Get the site number from the Event Address node Id.This value will be used to do the status lookup later
            // and not use the Id attribute in EventMessage. For remote sites, the event address can be the address of the remote site
            // The updated lookup will use the address node Id which is most correct when processing site event messages
            // It should not have any effect on processing the directly sent status events to the site cache such as card events.
            // This bug was found for isolate event message processing.
            // Count Status on Blacklist event was not updating the status cache correctly.
            int siteNumber = (int)message.EventAddress.NodeId;
            switch (message.EventTypeString)
            {
                //Patch for bug 2315 : ControllerCommunication mode incorrectly restored
                case "TransactionProvider_Isolate":
                    {
                        // The message is read through IIsolateEventMessage<T>. A message of
                        // another shape, or one with no isolated event, falls through to clearing
                        // all bits.
                        IIsolateEventMessage<T> isolateControllerEventMessage = message as IIsolateEventMessage<T>;
                        Enum isolatedEvent = null;
                        if (isolateControllerEventMessage != null && isolateControllerEventMessage.EventIsolated != null && isolateControllerEventMessage.EventIsolated.HasValue)
                        {
                            isolatedEvent = isolateControllerEventMessage.EventIsolated.Value as Enum;
                        }

                        if (isolatedEvent != null)
                        {
                            // A zero bit means the isolated event has no status bit, so nothing is
                            // cleared.
                            ulong statusBit = SolroviaStatusManager.GetStatusBit(isolatedEvent);
                            if (statusBit != 0)
                            {
                                ClearStatusBit( siteNumber, (int)message.ObjectId, message.ObjectType, statusBit);
                            }
                        }
                        else //there is a special case in which the EventIsolated is not returned e.g. a failed ping re-establish package agreement, so clear all state
                        {
                            // clearAllStatus resets the bits to 0 and the state to Unknown, not to
                            // Good.
                            clearAllStatus((int)message.EventAddress.NodeId, (int)message.ObjectId, message.ObjectType);
                        }
                        status = SolroviaStatusManager.GetStatusBit(message.EventTypeEnum);
                        break;
                    }

                case "TransactionProvider_Status":
                    {
                        // A status message replaces the object's whole bit set with fullState
                        // true. status stays 0, so the single-bit step at the end is skipped.
                        IStatusEventMessage<U> controllerEventMessage = message as IStatusEventMessage<U>;
                        if (controllerEventMessage != null)
                        {
                            IAlveVikStatus controllerStatus = controllerEventMessage.Status;
                            // The logical id comes from the status payload rather than from
                            // message.ObjectId.
                            updateStatusCache(siteNumber, controllerStatus.LogicalId, message.ObjectType, message.FirstTimePublished, message.Restore, controllerStatus.State, 0, true);
                        }
                        break;
                    }
                default:
                    status = SolroviaStatusManager.GetStatusBit(message.EventTypeEnum);
                    break;
            }

            // Check and clear the affect state on related statuses i.e Enable/Disable-> clear Isolate,Blacklist states for controller
            if (status != 0)
            {
                // Related states are cleared before the event's own bit is applied. For example,
                // an enable or disable event first clears the bits the status manager lists as
                // affected by it.
                checkAndClearAffectedStates(message);
                updateStatusCache(siteNumber, (int)message.ObjectId, message.ObjectType, message.FirstTimePublished, message.Restore, status);
            }
        }

        /// <summary>
        /// Routes an event of a site to the handler of its message kind. Point events (door,
        /// input, output, reader, door controller, egress, area, keypad) update the status bit of
        /// their event type; other events are not cached per object.
        /// </summary>
        public void ProcessEventMessage(EventMessage message)
        {
            // The type tests run in this order and the first match wins. A message class deriving
            // from one tested earlier takes the earlier branch, and messages matching none are
            // ignored.
            if (message is ControllerEventMessage)
                processControllerEvent((ControllerEventMessage)message);
            else if (message is IODeviceEventMessage)
                processIODeviceEvent((IODeviceEventMessage)message);
            else if (message is PortEventMessage)
                processPortEvent((PortEventMessage)message);
            else if (message is SiteShortStatusEvent)
                processSiteShortStatus((SiteShortStatusEvent)message);
            else if (message is SiteStatusEvent)
                processNodeStatus((SiteStatusEvent)message);
            else if (message is DoorEventMessage)
                processEvent<DoorEventType, DoorStatus>(message);
            else if (message is InputEventMessage)
                processEvent<InputEventType, InputStatus>(message);
            else if (message is OutputEventMessage)
                processEvent<OutputEventType, OutputStatus>(message);
            else if (message is ReaderEventMessage)
                processEvent<ReaderEventType, ReaderStatus>(message);
            else if (message is DoorControllerEventMessage)
                processEvent<DoorControllerEventType, DoorControllerStatus>(message);
            else if (message is EgressEventMessage)
                processEvent<EgressEventType, EgressStatus>(message);
            else if (message is AreaEventMessage)
                processEvent<AreaEventType, AreaStatus>(message);
            else if (message is KeypadEventMessage)
                processEvent<KeypadEventType, KeypadStatus>(message);
        }

        /// <summary>
        /// IO device events come in two forms. OnlineStatus status events replace the device's bits
        /// and record its port. Other events carry a physical address in ObjectId, which must be
        /// turned into a logical id before the cache can be searched.
        /// </summary>
        private void processIODeviceEvent(IODeviceEventMessage message)
        {
            // An OnlineStatus message that is not an IODeviceStatusEvent returns here without
            // updating anything.
            if (message.EventType == IODeviceEventType.OnlineStatus) //this is a status event as oppsed to a minidevice tripped event
            {
                IODeviceStatusEvent statusEvent = message as IODeviceStatusEvent;
                if (statusEvent != null)
                {
                    updateStatusCache((int)message.EventAddress.NodeId, statusEvent.Status.LogicalId, OpenAlveVikType.IODevice,
                                                                     message.FirstTimePublished, message.Restore, statusEvent.Status.State, statusEvent.Status.Port, true);
                }
                return;
            }


            // Get the Site ID for the current event
            long siteId = objectDataAccess.GetAlveVikId("Site", message.EventAddress.NodeId, "None", 0);
            // Lookup the Minidevice logical Id, the EventMessage.ObjectId has the physical Id. The logical ID is used to look up Status in the cache
            DataRow[] rows = objectDataAccess.GetDevicesOfOneSite(siteId).Select("Address = " + message.ObjectId.ToString());
            // When a device row with that address exists, ObjectId on the message is overwritten
            // in place with its LogicalId, so later users of the same message object see the
            // logical id. With no match, the physical id is used unchanged. Each such event costs
            // two database reads.
            if (rows.Length != 0)
                message.ObjectId = (uint)(int)rows[0]["LogicalId"];

            // Update the status cache
            processEvent<IODeviceEventType, IODeviceStatus>(message);
        }

        /// <summary>
        /// Same translation for ports, matching the PhysicalId column of the site's ports before
        /// handing the message to processEvent.
        /// </summary>
        private void processPortEvent(PortEventMessage message)
        {
            long siteId = objectDataAccess.GetAlveVikId("Site", message.EventAddress.NodeId, "None", 0);
            DataRow[] rows = objectDataAccess.GetPortsOfOneSite(siteId).Select("PhysicalId = " + message.ObjectId.ToString());
            if (rows.Length != 0)
                message.ObjectId = (uint)(int)rows[0]["LogicalId"];
            processEvent<IODeviceEventType, IODeviceStatus>(message);
        }

        /// <summary>
        /// A controller event either touches the last-updated time and sets or clears one status
        /// bit, replaces the whole controller state, or is handed to the generic handler.
        /// CompleteStatus, RefreshStatus and OnlineStatus return early and skip the single-bit step
        /// at the end.
        /// </summary>
        private void processControllerEvent(ControllerEventMessage message)
        {

            // Connection status, connection error and ping events do not stamp LastUpdated. Every
            // other controller event stamps it before it is processed.
            if (message.EventType != ControllerEventType.ConnectionStatus
                && message.EventType != ControllerEventType.ConnectionError && message.EventType != ControllerEventType.ControllerPing)
            {
                setLastUpdateTimeNow(message.EventAddress);
            }
            ulong status = 0;
            switch (message.EventType)
            {
                case ControllerEventType.CentralConnectionStatus:
                    // The bit is applied only when the connection cache returns true for the
                    // event. Otherwise status stays 0 and nothing is updated.
                    if (connectionCache.ProcessControllerEvent(message as ControllerConnectedEvent))
                    {
                        status = SolroviaStatusManager.GetStatusBit(ControllerEventType.CentralConnectionStatus);
                    }
                    break;

                case ControllerEventType.CompleteStatus:
                    // If there is complete controller status, process those as well.
                    processControllerCompleteStatus(message as ControllerCompleteStatusEvent);
                    return;
                case ControllerEventType.RefreshStatus:
                    // With maintainConnectedStatus true, the controller keeps only its central
                    // connection bit while its direct children are reset.
                    resetControllerStatus((int)message.EventAddress.NodeId, (int)message.ObjectId, message.FirstTimePublished, true);
                    return;

                case ControllerEventType.Reserved_0:
                case ControllerEventType.OnlineStatus: //this is a status event as oppsed to a minidevice tripped event
                    ControllerStatusEvent controllerStatusEvent = message as ControllerStatusEvent;
                    if (controllerStatusEvent != null)
                    {
                        // The central connection bit is added to the reported state, so a
                        // controller that sends its full state is recorded with that bit set.
                        ulong statusBit = controllerStatusEvent.Status.State
                                | SolroviaStatusManager.GetStatusBit(ControllerEventType.CentralConnectionStatus);

                        updateStatusCache((int)message.EventAddress.NodeId, controllerStatusEvent.Status.LogicalId, OpenAlveVikType.Controller ,
                                                                            message.FirstTimePublished, message.Restore, statusBit, 0, true);
                    }
                    return;
                case ControllerEventType.ConnectionError:
                case ControllerEventType.ControllerPing:
                case ControllerEventType.EnableApplicationCommunication:
                case ControllerEventType.DisableApplicationCommunication:
                    // Each of these events maps to one bit, which is applied with the message's
                    // restore flag.
                    status = SolroviaStatusManager.GetStatusBit(message.EventType);
                    break;
                default:
                    // Remaining controller events take the generic path, which can also clear
                    // affected states and apply the event's bit.
                    processEvent<ControllerEventType, ControllerStatus>(message);
                    break;
            }

           // Check and clear the affect state on related statuses i.e Enable/Disable-> clear Isolate,Blacklist states for controller
            if (status != 0)
            {
                checkAndClearAffectedStates(message);
                updateStatusCache((int)message.EventAddress.NodeId, (int)message.ObjectId, OpenAlveVikType.Controller, message.FirstTimePublished,
                                                   message.Restore, status);
            }
        }

        /// <summary>
        /// Returns whether the address was cached. Entries in unknownObjects are not stamped.
        /// </summary>
        private bool setLastUpdateTimeNow(LogicalAddress address)
        {
            bool returnValue = false;
            ShortStatus tempShortStatus = objectStatusCache.GetStatus(address);
            if (tempShortStatus != null)
            {
                tempShortStatus.LastUpdated = DateTime.UtcNow;
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Applies each entry of a status list as a partial, non-restore update, so the reported
        /// bits are ORed into the cached bits instead of replacing them. Worked example: cached
        /// bits 0b0100 and a reported state 0b0001 give 0b0101. A null list is skipped.
        /// </summary>
        private void updateObjectsFromCompleteStatus<T, U>(EventMessage message, IList<T> states, OpenAlveVikType objectType)
                    where T : PointStatus<U>
                    where U : struct
        {
            if (states != null)
            {
                for (int i = 0; i < states.Count; i++)
                {
                    updateStatusCache((int)message.EventAddress.NodeId, states[i].LogicalId, objectType, message.FirstTimePublished, false, states[i].State);
                }
            }
        }

        /// <summary>
        /// In a complete status, controllers and IO devices replace their cached bits; controllers
        /// get the central connection bit added and IO devices record their port. All other point
        /// lists are merged through updateObjectsFromCompleteStatus. A null message, status or
        /// event address is ignored.
        /// </summary>
        private void processControllerCompleteStatus(ControllerCompleteStatusEvent message)
        {
            if (message != null)
            {
                if (message.Status != null && message.EventAddress != null)
                {
                    if (message.Status.Controllers != null)
                    {
                        for (int index = 0; index < message.Status.Controllers.Count; index++)
                        {
                            updateStatusCache((int)message.EventAddress.NodeId, message.Status.Controllers[index].LogicalId, OpenAlveVikType.Controller, message.FirstTimePublished,
                                                false, message.Status.Controllers[index].State | SolroviaStatusManager.GetStatusBit(ControllerEventType.CentralConnectionStatus), 0, true);
                        }
                    }
                    if (message.Status.IODevices != null)
                    {
                        for (int index = 0; index < message.Status.IODevices.Count; index++)
                        {
                            updateStatusCache((int)message.EventAddress.NodeId, message.Status.IODevices[index].LogicalId, OpenAlveVikType.IODevice, message.FirstTimePublished,
                                                    false, message.Status.IODevices[index].State, message.Status.IODevices[index].Port, true);
                        }
                    }

                    updateObjectsFromCompleteStatus<DoorStatus, DoorEventType>(message, message.Status.Doors, OpenAlveVikType.Door);
                    updateObjectsFromCompleteStatus<InputStatus, InputEventType>(message, message.Status.Inputs, OpenAlveVikType.Input);
                    updateObjectsFromCompleteStatus<OutputStatus, OutputEventType>(message, message.Status.Outputs, OpenAlveVikType.Output);
                    updateObjectsFromCompleteStatus<PortStatus, PortEventType>(message, message.Status.Ports, OpenAlveVikType.Port);
                    updateObjectsFromCompleteStatus<DoorControllerStatus, DoorControllerEventType>(message, message.Status.DoorControllers, OpenAlveVikType.DoorController);
                    updateObjectsFromCompleteStatus<ReaderStatus, ReaderEventType>(message, message.Status.Readers, OpenAlveVikType.Reader);
                    updateObjectsFromCompleteStatus<AreaStatus, AreaEventType>(message, message.Status.Areas, OpenAlveVikType.Area);
                    updateObjectsFromCompleteStatus<KeypadStatus, KeypadEventType>(message, message.Status.Keypads, OpenAlveVikType.Keypad);
                }
            }
        }

        /// <summary>
        /// Same as processControllerCompleteStatus but for the short form, except that IO device
        /// ports are recorded as 0.
        /// </summary>
        private void processSiteShortStatus(SiteShortStatusEvent message)
        {
            if (message != null)
            {
                if (message.Status != null && message.EventAddress != null)
                {
                    if (message.Status.Controllers != null)
                    {
                        foreach (ControllerShortStatus status in message.Status.Controllers)
                        {
                            updateStatusCache((int)message.EventAddress.NodeId, status.LogicalId, OpenAlveVikType.Controller, message.FirstTimePublished,
                                                false, status.State | SolroviaStatusManager.GetStatusBit(ControllerEventType.CentralConnectionStatus), 0, true);
                        }
                    }
                    if (message.Status.IODevices != null)
                    {
                        foreach (IODeviceShortStatus status in message.Status.IODevices)
                        {
                            updateStatusCache((int)message.EventAddress.NodeId, status.LogicalId, OpenAlveVikType.IODevice, message.FirstTimePublished,
                                                    false, status.State, 0, true);
                        }
                    }

                    updateObjectsFromCompleteStatus<DoorShortStatus, DoorEventType>(message, message.Status.Doors, OpenAlveVikType.Door);
                    updateObjectsFromCompleteStatus<InputShortStatus, InputEventType>(message, message.Status.Inputs, OpenAlveVikType.Input);
                    updateObjectsFromCompleteStatus<OutputShortStatus, OutputEventType>(message, message.Status.Outputs, OpenAlveVikType.Output);
                    updateObjectsFromCompleteStatus<PortShortStatus, PortEventType>(message, message.Status.Ports, OpenAlveVikType.Port);
                    updateObjectsFromCompleteStatus<DoorControllerShortStatus, DoorControllerEventType>(message, message.Status.DoorControllers, OpenAlveVikType.DoorController);
                    updateObjectsFromCompleteStatus<ReaderShortStatus, ReaderEventType>(message, message.Status.Readers, OpenAlveVikType.Reader);
                    updateObjectsFromCompleteStatus<AreaShortStatus, AreaEventType>(message, message.Status.Areas, OpenAlveVikType.Area);
                    updateObjectsFromCompleteStatus<KeypadShortStatus, KeypadEventType>(message, message.Status.Keypads, OpenAlveVikType.Keypad);
                }
            }
        }

        /// <summary>
        /// Converts each node state to a bit mask and an object type, then replaces that object's
        /// bits. SiteLegacyGmsStatusEvent messages are skipped entirely.
        /// </summary>
        private void processNodeStatus(SiteStatusEvent message)
        {
            if (message != null)
            {
                if (message.NodeStates != null && message.EventAddress != null && !(message is SiteLegacyGmsStatusEvent))
                {
                    foreach (Solrovia.Core.Contracts.Status.NodeStateBase state in message.NodeStates)
                    {
                        ulong status = NodeStateConverter.ConvertToMask(state);
                        OpenAlveVikType objectType = NodeCategoryConverter.ConvertCategory(state.Category);
                        // A mini device category is narrowed to the type given by its hardware
                        // type when the state is a DeviceEventState. Otherwise MiniDevice itself
                        // is used as the type.
                        if (objectType == OpenAlveVikType.MiniDevice)
                        {
                            DeviceEventState deviceEventState = state as DeviceEventState;
                            if (deviceEventState != null)
                            {
                                objectType = NodeCategoryConverter.ConvertHardwareType(deviceEventState.HardwareType);
                            }
                        }
                        // state.Id is used as the logical id, and the bits replace the cached ones
                        // with port 0.
                        updateStatusCache(
                            (int)message.EventAddress.NodeId, (int)state.Id, 
                            objectType, message.FirstTimePublished, false, status, 0, true);
                    }
                }
            }
        }

        /// <summary>
        /// Each affected state is cleared as a separate restore update through UpdateObjectState,
        /// so every cleared bit gets its own timestamp check and its own notification.
        /// </summary>
        private void checkAndClearAffectedStates(EventMessage message)
        {
            IList<Enum> affectedStates = SolroviaStatusManager.GetAffectedStates(message.EventTypeEnum);
            if (affectedStates != null)
            {
                ulong statusBit = 0;
                foreach (Enum state in affectedStates)
                {
                    statusBit = SolroviaStatusManager.GetStatusBit(state);
                    updateStatusCache((int)message.EventAddress.NodeId, (int)message.ObjectId, message.ObjectType, message.FirstTimePublished,
                       true, statusBit);
                }
            }
        }

        /// <summary>
        /// Partial-update form: port 0 and fullState false, so the bits are merged into the cached
        /// ones.
        /// </summary>
        private void updateStatusCache(int siteId, int logicalId, OpenAlveVikType alveVikType, DateTime firstTimePublished, bool restore, ulong s)
        {
            updateStatusCache(siteId, logicalId, alveVikType, firstTimePublished, restore, s, 0, false);
        }

        /// <summary>
        /// Event paths carry no protocol service or port group, so controllers pass 0 and a default
        /// CompoundId to the connection cache.
        /// </summary>
        private void updateStatusCache(int siteId, int logicalId, OpenAlveVikType alveVikType, DateTime firstTimePublished, bool restore, ulong s, int devicePort, bool fullState)
        {
            UpdateObjectState(siteId, logicalId, alveVikType, firstTimePublished, restore, s, devicePort, fullState, 0, new CompoundId());
        }

        /// <summary>
        /// Drops every bit and sets Unknown under the write lock, notifying with the current time.
        /// There is no timestamp check and no child propagation.
        /// </summary>
        private void clearAllStatus(int siteNumber, int logicalId, OpenAlveVikType alveVikType)
        {
            objectLock.EnterWriteLock();
            try
            {
                LogicalAddress address = new LogicalAddress(
                                                                SiteNumberToSystemId(siteNumber),
                                                                (uint)siteNumber,
                                                                alveVikType,
                                                                (ushort)logicalId);
                ShortStatus shortStatus = objectStatusCache.GetStatus(address);
                if (shortStatus != null)
                {
                    ulong previousStatus = shortStatus.Status;
                    AlveVikState previousState = shortStatus.ObjectState;
                    shortStatus.Status = 0;
                    shortStatus.ObjectState = AlveVikState.Unknown;

                    notifyChange(siteNumber, alveVikType, logicalId, shortStatus.DevicePort, previousState, shortStatus.ObjectState, previousStatus, shortStatus.Status, DateTime.UtcNow);
                }
            }
            finally
            {
                objectLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes every cached object of the site, with descendants and connection states, and
        /// then the site's state entry. No notifications are raised for the removed objects.
        /// objectLock is held throughout and siteLock is taken inside it, in the same order
        /// notifyChange uses.
        /// </summary>
        private void deleteSite(int siteNumber)
        {
            objectLock.EnterWriteLock(); //needs write lock as we are iterating list
            try
            {
                if (objectsBySite.TryGetValue(siteNumber, out List<long> tempObjectIds))
                {
                    // This copy is iterated because removeAlveVik edits the site's list in
                    // objectsBySite. Enumerating that list directly would throw
                    // InvalidOperationException.
                    List<long> deletedIds = new List<long>(tempObjectIds);
                    foreach (long id in deletedIds)
                    {
                        ShortStatus status = objectStatusCache.GetStatus(id);
                        removeAlveVik(id);
                        if (status != null)
                        {
                            connectionCache.RemoveConnectionState(status.Address);
                        }

                    }
                }
                siteLock.EnterWriteLock();
                try
                {
                    if (siteStatus.ContainsKey(siteNumber))
                    {
                        siteStatus.Remove(siteNumber);
                    }
                }
                finally
                {
                    siteLock.ExitWriteLock();
                }
            }
            finally
            {
                objectLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Wraps the whole recursive setChild walk in one write lock, so no other reader or writer
        /// of objectLock sees the subtree half updated.
        /// </summary>
        private void setChildren(int siteId, OpenAlveVikType alveVikType, int logicalId)
        {
            objectLock.EnterWriteLock();
            try
            {
                setChild(siteId, alveVikType, logicalId);
            }
            finally
            {
                objectLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Returns direct children only. Ids the relationship cache lists but the status cache no
        /// longer holds are skipped.
        /// </summary>
        private ICollection<ShortStatus> getChildStates(long objectId)
        {
            List<ShortStatus> childStates = new List<ShortStatus>();
            ICollection<long> childIds = relationshipCache.GetChildren(objectId);
            foreach (long childId in childIds)
            {
                ShortStatus tempDeviceStatus = objectStatusCache.GetStatus(childId);
                if (tempDeviceStatus != null)
                {
                    childStates.Add(tempDeviceStatus);
                }
            }
            return childStates;
        }

        /// <summary>
        /// Expects the caller to hold objectLock's write lock, as setChildren does. Each Unknown
        /// child is set to Good with its bits unchanged and a notification. The recursion continues
        /// into every child, promoted or not, so Unknown objects at any depth below are promoted.
        /// </summary>
        private void setChild(int siteId, OpenAlveVikType alveVikType, int logicalId) //the child object has been enabled
        {//thi was called from setChildren which has write lock
            LogicalAddress address = new LogicalAddress (
                                                                SiteNumberToSystemId(siteId),
                                                                (uint)siteId,
                                                                alveVikType,
                                                                (ushort)logicalId);
            ShortStatus shortStatus = objectStatusCache.GetStatus(address);
            if (shortStatus == null)
            {
                log.Warn("Cannot find status in setChild for : " + address);
                return;
            }
            ICollection<ShortStatus> tempChildStates = getChildStates(shortStatus.DBId);
            foreach (ShortStatus tempChildState in tempChildStates)
            {
                if (tempChildState.ObjectState == AlveVikState.Unknown)
                {
                    tempChildState.ObjectState = AlveVikState.Good;
                    notifyChange((int)tempChildState.Address.NodeId, tempChildState.Address.ObjectType, tempChildState.Address.ObjectId, tempChildState.DevicePort,
                                    AlveVikState.Unknown, AlveVikState.Good, tempChildState.Status, tempChildState.Status, DateTime.UtcNow);
                }
                setChild(siteId, tempChildState.Address.ObjectType, tempChildState.Address.ObjectId); //recursive - if the event caused  child to change from unknown to good, set the children of that child and so on
            }
        }

        /// <summary>
        /// Walks upward from an object that has just become Good, promoting an Unknown parent under
        /// the rule noted below. A notification is raised, and the walk continues one level higher,
        /// only when that parent is neither a Site nor None.
        /// </summary>
        private void checkAndSetParent(int siteId, OpenAlveVikType alveVikType, int logicalId, DateTime firstTimePublished)
        {

            bool isParentVisible = false;
            int parentObjectId = 0;
            OpenAlveVikType parentObjectType = OpenAlveVikType.None;
            objectLock.EnterWriteLock();
            try
            {
                LogicalAddress address = new LogicalAddress (
                                                                SiteNumberToSystemId(siteId),
                                                                (uint)siteId,
                                                                alveVikType,
                                                                (ushort)logicalId);
                ShortStatus shortStatus = objectStatusCache.GetStatus(address);
                if (shortStatus != null)
                {
                    long parentId = relationshipCache.GetParentId(shortStatus.DBId);
                    ShortStatus parentDeviceStatus = objectStatusCache.GetStatus(parentId);
                    // Only a parent still Unknown is promoted. It is promoted only when none of
                    // the children checked here is past Unknown; the > comparison relies on the
                    // declared order of AlveVikState.
                    if (parentDeviceStatus != null && parentDeviceStatus.ObjectState == AlveVikState.Unknown)
                    {
                        bool atLeastOneVisibleConnectedChild = false;
                        ICollection<ShortStatus> tempChildStates = getChildStates(shortStatus.DBId);
                        foreach (ShortStatus tempChildState in tempChildStates)
                        {
                            if (tempChildState.ObjectState > AlveVikState.Unknown)
                                atLeastOneVisibleConnectedChild = true;
                        }
                        if (!atLeastOneVisibleConnectedChild)
                        {
                            // Good is set even on a Site or None parent, which is then not
                            // notified and ends the walk.
                            parentDeviceStatus.ObjectState = AlveVikState.Good;
                            parentObjectType = parentDeviceStatus.Address.ObjectType;
                            if (parentObjectType != OpenAlveVikType.Site && parentObjectType != OpenAlveVikType.None)
                            {
                                parentObjectId = parentDeviceStatus.Address.ObjectId;

                                notifyChange(siteId, parentObjectType, parentObjectId, parentDeviceStatus.DevicePort,
                                                AlveVikState.Unknown, AlveVikState.Good, parentDeviceStatus.Status, parentDeviceStatus.Status, firstTimePublished);

                                isParentVisible = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                objectLock.ExitWriteLock();
            }
            // The recursive call is made after the lock is released because it enters the write
            // lock again, which the default ReaderWriterLockSlim does not allow on the same
            // thread.
            if (isParentVisible)
            {
                checkAndSetParent(siteId, parentObjectType, parentObjectId, firstTimePublished);
            }
        }

        /// <summary>
        /// Recomputes both values by scanning every cached object of the site, so each notification
        /// costs time in proportion to the site's object count. A site with no cached objects ends
        /// with state None. Worked example: if a door is Warning, an input is Error and Error is
        /// declared after Warning, a door update yields folder Warning and site Error.
        /// </summary>
        private void updateSiteState(int siteId, OpenAlveVikType alveVikType, out AlveVikState folderState, out AlveVikState siteState)
        {
            siteLock.EnterWriteLock();
            try
            {
                // A missing site entry is created here, so a notification for a site that was
                // never loaded still creates its SiteStatus.
                if (!siteStatus.ContainsKey(siteId))
                {
                    siteStatus.Add(siteId, new SiteStatus(siteId));
                }
                siteState = siteStatus[siteId].CurrentState;
                AlveVikState folderAlveVikState = AlveVikState.None;
                // The site state is the highest ObjectState of any cached object in the site. The
                // folder state is the highest among objects of the given type. Both rely on later
                // AlveVikState values ranking above earlier ones.
                AlveVikState maxAlveVikState = AlveVikState.None;
                if (objectsBySite.TryGetValue(siteId, out List<long> databaseIds))
                {
                    foreach (long id in databaseIds)
                    {
                        ShortStatus tempDeviceStatus = objectStatusCache.GetStatus(id);
                        if (tempDeviceStatus != null)
                        {
                            if (tempDeviceStatus.Address.ObjectType == alveVikType && tempDeviceStatus.ObjectState > folderAlveVikState)
                            {
                                folderAlveVikState = tempDeviceStatus.ObjectState;
                            }
                            if (tempDeviceStatus.ObjectState > maxAlveVikState)
                            {
                                maxAlveVikState = tempDeviceStatus.ObjectState;
                            }
                        }
                    }
                }
                // A folder with no object of the type above None is reported as Unknown.
                if (folderAlveVikState == AlveVikState.None)
                {
                    folderAlveVikState = AlveVikState.Unknown;
                }
                if (siteState == AlveVikState.None)
                {
                    siteState = AlveVikState.Unknown;
                }
                folderState = folderAlveVikState;
                siteState = siteStatus[siteId].CurrentState = maxAlveVikState;

            }
            finally
            {
                siteLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Creates the cached entry for one database object unless that id is already cached; in
        /// that case it returns null and touches only unknownObjects and siteStatus. A new entry
        /// starts Unknown with status 0 and is linked to its parent and site. It gets the
        /// children-affected bit if its parent is already cached and currently affects its
        /// children.
        /// </summary>
        private ShortStatus addAlveVik(long dbId, int nodeId, OpenAlveVikType objectType, int logicalId,  long parentDBId)
        {
            ShortStatus result = null;
            LogicalAddress address = new LogicalAddress (
                                                            SiteNumberToSystemId(nodeId),
                                                            (uint)nodeId,
                                                            objectType,
                                                            (ushort)logicalId);
            // A loaded object replaces any event-only entry at the same address, so
            // GetSiteStatusList does not report it twice and later events reach the real entry.
            lock (unknownObjects)
            {
                if (unknownObjects.ContainsKey(address))
                {
                    unknownObjects.Remove(address);
                }
            }
            // The duplicate check and the insertion run under one monitor, so two concurrent adds
            // of the same id create only one entry.
            lock (objectAddLock)
            {
                SiteStatus nodeStatus;
                if (!siteStatus.ContainsKey(nodeId))
                {
                    nodeStatus = new SiteStatus(nodeId);
                    siteStatus.Add(nodeId, nodeStatus);
                }
                else
                {
                    nodeStatus = siteStatus[nodeId];
                }
                if(objectStatusCache.GetStatus(dbId) == null)
                {
                    DateTime timeStamp = DateTime.UtcNow;
                    result = new ShortStatus(dbId, address, timeStamp, 0, AlveVikState.Unknown);
                    result.Site = nodeStatus;
                    relationshipCache.AddParent(dbId, parentDBId);
                    objectStatusCache.AddStatus(result);
                    // The site list key is the node id of the address just built, which is the
                    // nodeId passed in.
                    int id = (int)result.Address.NodeId;
                    if (!objectsBySite.ContainsKey(id))
                    {
                        objectsBySite.Add(id, new List<long>());
                    }
                    objectsBySite[id].Add(dbId);
                    // Get the parent status
                    ShortStatus parentStatus = objectStatusCache.GetStatus(parentDBId);
                    if (parentStatus != null)
                    {
                        // Worked example: under a parent whose bits make AreChildrenAffected true,
                        // the new child starts with status 0x8000000000000000 while its state
                        // stays Unknown.
                        if (SolroviaStatusManager.AreChildrenAffected(parentStatus.Address.ObjectType, parentStatus.Status))
                        {
                            result.Status |= ChildrenAffectedMask;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the object and, depth first, all its descendants. Each descendant's connection
        /// state is removed too, but the object's own is left to the caller. Callers that still
        /// need the address must read the status first, as DeleteAlveVik and deleteSite do.
        /// </summary>
        private void removeAlveVik(long dbId)
        {
            ShortStatus shortStatus = objectStatusCache.GetStatus(dbId);
            if (shortStatus != null)
            {
                ICollection<ShortStatus> tempShortStatus = getChildStates(shortStatus.DBId);
                foreach (ShortStatus temp in tempShortStatus)
                {
                    removeAlveVik(temp.DBId);
                    connectionCache.RemoveConnectionState(temp.Address);
                }
                relationshipCache.RemoveObject(dbId);
                // After this, a ShortStatus held elsewhere no longer refers to the site's
                // SiteStatus.
                shortStatus.Site = null;
                // A site whose last object is removed loses its objectsBySite entry, while its
                // SiteStatus remains.
                if (objectsBySite.ContainsKey((int)shortStatus.Address.NodeId))
                {
                    objectsBySite[(int)shortStatus.Address.NodeId].Remove(shortStatus.DBId);
                    if (objectsBySite[(int)shortStatus.Address.NodeId].Count == 0)
                    {
                        objectsBySite.Remove((int)shortStatus.Address.NodeId);
                    }
                }
                objectStatusCache.RemoveStatus(dbId);
            }
        }

        /// <summary>
        /// Clears object structures only. LoadAllObjects clears siteStatus itself, and
        /// unknownObjects is kept.
        /// </summary>
        private void removeAllAlveVik()
        {
            objectsBySite.Clear();
            objectStatusCache.Clear();
            relationshipCache.Clear();
        }

        /// <summary>
        /// Collects all descendants in pre-order, each parent before its own children, which is the
        /// order UpdateInsertAlveVik needs to re-add them.
        /// </summary>
        private void addChildren(ShortStatus shortStatus, List<ShortStatus> children)
        {
            ICollection<ShortStatus> tempChildren = getChildStates(shortStatus.DBId);
            foreach (ShortStatus temp in tempChildren)
            {
                children.Add(temp);
                addChildren(temp, children);
            }
        }

        /// <summary>
        /// Worked example: for a type whose numeric value is 3 and a bit that maps to an event
        /// value of 5, the key is 3 &lt;&lt; 32 | 5 = 12884901893. The event value has to fit in
        /// the low 32 bits to keep keys of different types apart.
        /// </summary>
        private static long buildNotificationKey(OpenAlveVikType alveVikType, ulong statusBit)
        {
            Enum eventEnum = SolroviaStatusManager.GetEventEnum(alveVikType, statusBit);
            return (long)alveVikType << 32 | Convert.ToInt64(eventEnum);
        }

        /// <summary>
        /// Recomputes the folder and site state first so the event arguments carry them. It then
        /// raises StatusCacheUpdatedEvent and calls the handlers registered under the key for the
        /// changed bits. Worked example: previous 0b0101 and new 0b0100 differ in 0b0001, so
        /// handlers registered for bit 0b0001 on this type run. When several bits change together,
        /// the key comes from whatever event GetEventEnum maps the combined difference to.
        /// </summary>
        private void notifyChange(int siteId, OpenAlveVikType alveVikType, int logicalId, int devicePort, AlveVikState previousState, AlveVikState alveVikState, ulong previousStatus, ulong status, DateTime timestamp)
        {
            AlveVikState folderState = AlveVikState.Unknown;
            AlveVikState siteState = AlveVikState.Unknown;
            updateSiteState(siteId, alveVikType, out folderState, out siteState);

            UpdateStatusEventArgs eventArgs = new UpdateStatusEventArgs(siteId, alveVikType, logicalId, devicePort, status, previousStatus, alveVikState, previousState,
                SolroviaStatusManager.GetChangeAffectChildrenState(alveVikType, previousStatus, status), timestamp, folderState, siteState);

            // The event is raised even when neither state nor bits changed, for example when
            // setParentBit sets a bit that was already set.
            if (StatusCacheUpdatedEvent != null)
            {
                StatusCacheUpdatedEvent(this, eventArgs);
            }
            ulong diffStatus = previousStatus ^ status;
            long key = buildNotificationKey(alveVikType, diffStatus);
            IList<StatusCacheUpdatedEventHandler> list = null;
            lock (eventNotificationList)
            {
                eventNotificationList.TryGetValue(key, out list);
                if (list != null)
                {
                    // The list is copied under the lock and invoked outside it, so a handler may
                    // register more handlers without disturbing this loop or holding the
                    // dictionary lock.
                    list = new List<StatusCacheUpdatedEventHandler>(list);
                }
            }
            if (list != null)
            {
                foreach (StatusCacheUpdatedEventHandler l in list)
                {
                    l(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Marks or unmarks the children-affected bit on the descendants of one object after its
        /// ability to affect children changed. When unmarking, nothing happens while the object
        /// itself still carries the bit or still affects its children, so marks inherited from
        /// higher ancestors survive.
        /// </summary>
        private void setAffectChildrenState(int siteNumber, OpenAlveVikType openAlveVikType, int logicalId, bool setParentSate)
        {
            LogicalAddress logicalAddress = new LogicalAddress(
                                                                    SiteNumberToSystemId(siteNumber),
                                                                    (uint)siteNumber,
                                                                    openAlveVikType,
                                                                    (ushort)logicalId);
            ShortStatus deviceStatus = GetDeviceStatus(logicalAddress);
            if (deviceStatus != null)
            {
                // If setParentSate is set to false, we should only update the status of the object if it doesnt have
                // any parent bit set
                if (!setParentSate)
                {
                    if (((deviceStatus.Status & ChildrenAffectedMask) > 0) || 
                        (SolroviaStatusManager.AreChildrenAffected(openAlveVikType, deviceStatus.Status)))
                        return;
                }

                ICollection<long> child = relationshipCache.GetChildren(deviceStatus.DBId);
                foreach (long childLongId in child)
                {
                    setChildrenState(childLongId, setParentSate);
                }
            }
        }

        /// <summary>
        /// Applies the mark to one descendant and recurses. When setting, every descendant is
        /// marked. When clearing, the walk stops below a descendant that affects its own children,
        /// leaving its subtree marked.
        /// </summary>
        private void setChildrenState(long dbiId, bool setParentSate)
        {
            ShortStatus deviceStatus = objectStatusCache.GetStatus(dbiId);
            if (deviceStatus != null)
            {
                setParentBit(deviceStatus, setParentSate);
                if (setParentSate || !SolroviaStatusManager.AreChildrenAffected(deviceStatus.Address.ObjectType, deviceStatus.Status))
                {
                    ICollection<long> child = relationshipCache.GetChildren(dbiId);
                    foreach (long childLongId in child)
                    {
                        setChildrenState(childLongId, setParentSate);
                    }
                }
            }
        }

        /// <summary>
        /// Changes only the top bit. ObjectState is passed as both the previous and the new state,
        /// so listeners see a change of bits without a change of state.
        /// </summary>
        private void setParentBit(ShortStatus deviceStatus, bool setParentSate)
        {
            if (deviceStatus != null)
            {
                AlveVikState previousState = deviceStatus.ObjectState;
                ulong previousStatus = deviceStatus.Status;
                if (setParentSate)
                {
                    deviceStatus.Status = deviceStatus.Status | ChildrenAffectedMask;
                }
                else
                {
                    deviceStatus.Status = deviceStatus.Status & ~ChildrenAffectedMask;
                }
                ulong newStatus = deviceStatus.Status;
                notifyChange(
                    (int)deviceStatus.Address.NodeId, 
                    deviceStatus.Address.ObjectType, 
                    deviceStatus.Address.ObjectId, deviceStatus.DevicePort, previousState, previousState, previousStatus, newStatus, DateTime.UtcNow);
            }
        }

        /// <summary>
        /// Checks from most to least severe and returns the first match: Blacklisted for
        /// controllers only, then Fatal or Error level bits as Error, then Warning, then
        /// Information, otherwise Good. A status of 0 yields Good, and bits that hit both the
        /// Warning and Information masks give Warning.
        /// </summary>
        private static AlveVikState getAlveVikState(OpenAlveVikType alveVikType, ulong s)
        {
            if (alveVikType == OpenAlveVikType.Controller)
            {
                if ((SolroviaStatusManager.GetStatusBit(ControllerEventType.Blacklisted) & s) != 0)
                {
                    return AlveVikState.Blacklisted;
                }
            }

            if ((SolroviaStatusManager.GetEventLevelMask(alveVikType, EventLevelType.Fatal) & s) != 0)
            {
                return AlveVikState.Error;
            }
            if ((SolroviaStatusManager.GetEventLevelMask(alveVikType, EventLevelType.Error) & s) != 0)
            {
                return AlveVikState.Error;
            }
            if ((SolroviaStatusManager.GetEventLevelMask(alveVikType, EventLevelType.Warning) & s) != 0)
            {
                return AlveVikState.Warning;
            }
            if ((SolroviaStatusManager.GetEventLevelMask(alveVikType, EventLevelType.Information) & s) != 0)
            {
                return AlveVikState.Information;
            }

            return AlveVikState.Good;
        }

        /// <summary>
        /// Resets a controller to Unknown and its direct children to Unknown with no bits; deeper
        /// descendants are not touched. Each reset raises a notification stamped with the event's
        /// publish time, and children are reported with the controller's DevicePort.
        /// </summary>
        private void resetControllerStatus(int siteNumber, int logicalId, DateTime firstTimePublished, bool maintainConnectedStatus)
        {
            ShortStatus controllerStatus = GetDeviceStatus(GetControllerAddress(siteNumber, logicalId));
            if (controllerStatus != null)
            {
                ulong previousStatus = controllerStatus.Status;
                AlveVikState previousState = controllerStatus.ObjectState;
                controllerStatus.ObjectState = AlveVikState.Unknown;
                // Worked example: with the central connection bit C set among other bits,
                // maintainConnectedStatus leaves exactly C; without C the result is 0.
                controllerStatus.Status = maintainConnectedStatus ? controllerStatus.Status & SolroviaStatusManager.GetStatusBit(ControllerEventType.CentralConnectionStatus) : 0;

                notifyChange(siteNumber, OpenAlveVikType.Controller, logicalId, controllerStatus.DevicePort, previousState, controllerStatus.ObjectState, previousStatus, controllerStatus.Status,
                                                    firstTimePublished);

                ICollection<ShortStatus> drivers = getChildStates(controllerStatus.DBId);
                foreach (ShortStatus driver in drivers)
                {
                    previousStatus = driver.Status;
                    previousState = driver.ObjectState;
                    driver.ObjectState = AlveVikState.Unknown;
                    driver.Status = 0;
                    notifyChange(siteNumber, driver.Address.ObjectType, driver.Address.ObjectId, controllerStatus.DevicePort, previousState, driver.ObjectState,
                          previousStatus, driver.Status, firstTimePublished);
                }
            }
        }
        #region IDisposable Members

        /// <summary>
        /// Runs the shared cleanup once and tells the garbage collector not to finalize this
        /// instance.
        /// </summary>
        public void Dispose()
        {

            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of unmanaged resources.
        /// </summary>
        /// <param name="disposing">Determine if we are called from Dispose or the Finalizer
        /// A false value indicates that we are called from the finalizer.</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes"
            )]
        private void Dispose(bool disposing)
        {
            // Interlocked.CompareExchange lets only the first call go on, even when Dispose runs
            // on several threads at once. Any exception during cleanup is logged and swallowed, so
            // Dispose does not throw.
            try
            {
                // Check disposed field.
                if (Interlocked.CompareExchange(ref disposed, 1, 0) == 1)
                {
                    return;
                }
                // Setting objectLock to null is what makes GetSiteStatusList return an empty
                // result after disposal.
                if (disposing == true)
                {
                    // Dispose of managed resources.
                    siteLock.Dispose();
                    //Set them to null to save memory and an extra time check operation
                    siteLock = null;

                    objectLock.Dispose();
                    //Set them to null to save memory and an extra time check operation
                    objectLock = null;

                    // The status cache is disposed here too, while the relationship cache,
                    // dictionaries and handler table are simply left for the garbage collector.
                    objectStatusCache.Dispose();
                }
            }
            catch (Exception ex)
            {
                log.Error("SiteStatusCache.Dispose exception : ", ex);
            }
        }
        #endregion
    }
}
