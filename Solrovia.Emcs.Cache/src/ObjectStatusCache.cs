/*
 * Keeps an in-memory cache of object statuses, indexed three ways: by database id, by logical
 * address (mapped to the database id), and by a combined node-and-object-type key (mapped to a
 * list of database ids). Every read and write goes through a single ReaderWriterLockSlim, so the
 * three indexes change together under one write lock and readers see them in a consistent state.
 * AddStatus and RemoveStatus keep all three indexes in step. ProcessSnapshot only refreshes
 * entries that are already cached. The lookups either return cached instances or build a new
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Cache
{
  /// <summary>
  /// Class used to cache object statuses.
  /// </summary>
  internal class ObjectStatusCache : IObjectStatusCache, IDisposable
  {
    #region Protected Fields

    /// <summary>
    /// Primary index, keyed by database id; the other two indexes hold database ids that point back
    /// into this one.
    /// </summary>
    [NonSerialized]
    private readonly Dictionary<long, ShortStatus> objectsByDBId = new Dictionary<long, ShortStatus>();
    /// <summary>
    /// Reverse index from logical address to database id, used by GetStatus(LogicalAddress).
    /// </summary>
    [NonSerialized]
    private readonly Dictionary<LogicalAddress, long> objectDbIdLookup = new Dictionary<LogicalAddress, long>();
    /// <summary>
    /// Groups database ids under the key from buildObjectsByTypeKey; a list is removed once it
    /// becomes empty.
    /// </summary>
    [NonSerialized]
    private readonly Dictionary<long, List<long>> objectsByType = new Dictionary<long, List<long>>();

    [NonSerialized]
    private readonly ReaderWriterLockSlim objectLock = new ReaderWriterLockSlim();

    #endregion

    #region IObjectStatusCache Members

    /// <summary>
    /// Adds a poco status object to the cache.
    /// </summary>
    /// <param name="status">The status to be added to the cache.</param>
    public void AddStatus(ShortStatus status)
    {
      objectLock.EnterWriteLock();
      try
      {
        // Adding an existing database id replaces the stored instance instead of throwing.
        if (objectsByDBId.ContainsKey(status.DBId))
          objectsByDBId[status.DBId] = status;
        else
          objectsByDBId.Add(status.DBId, status);

        if (objectDbIdLookup.ContainsKey(status.Address))
          objectDbIdLookup[status.Address] = status.DBId;
        else
          objectDbIdLookup.Add(status.Address, status.DBId);

        var typeKey = buildObjectsByTypeKey(status.Address.NodeId, status.Address.ObjectType);
        if (!objectsByType.ContainsKey(typeKey))
        {
          objectsByType.Add(typeKey, new List<long>());
        }

        // Contains check keeps a database id from appearing twice in its group when the same
        // status is added again.
        if (!objectsByType[typeKey].Contains(status.DBId))
          objectsByType[typeKey].Add(status.DBId);
      }
      finally
      {
        objectLock.ExitWriteLock();
      }
    }

    /// <summary>
    /// Removes a status from the cache.
    /// </summary>
    /// <param name="objectDbId">The database identifier to be removed.</param>
    public void RemoveStatus(long objectDbId)
    {
      objectLock.EnterWriteLock();
      try
      {
        ShortStatus status;
        // The stored status supplies the address and type key, so the caller passes only the id;
        // an unknown id does nothing.
        if (objectsByDBId.TryGetValue(objectDbId, out status))
        {
          objectsByDBId.Remove(objectDbId);
          if (objectDbIdLookup.ContainsKey(status.Address))
            objectDbIdLookup.Remove(status.Address);

          var typeKey = buildObjectsByTypeKey(status.Address.NodeId, status.Address.ObjectType);
          if (objectsByType.ContainsKey(typeKey))
          {
            objectsByType[typeKey].Remove(status.DBId);
            if (objectsByType[typeKey].Count == 0)
            {
              objectsByType.Remove(typeKey);
            }
          }
        }
      }
      finally
      {
        objectLock.ExitWriteLock();
      }
    }

    /// <summary>
    /// Gets the status.
    /// </summary>
    /// <param name="objectDbId">The database identifier.</param>
    public ShortStatus GetStatus(long objectDbId)
    {
      ShortStatus status;
      objectLock.EnterReadLock();
      try
      {
        // When the id is missing, the out value is left as default, so null is returned.
        objectsByDBId.TryGetValue(objectDbId, out status);
      }
      finally
      {
        objectLock.ExitReadLock();
      }
      return status;
    }

    /// <summary>
    /// Gets the status.
    /// </summary>
    /// <param name="objectAddress">The objct address.</param>
    public ShortStatus GetStatus(LogicalAddress objectAddress)
    {
      ShortStatus status = null;
      objectLock.EnterReadLock();
      try
      {
        long objectDbId;

        // Two-step lookup: address to database id, then id to status; null if either step misses.
        if (objectDbIdLookup.TryGetValue(objectAddress, out objectDbId))
        {
          objectsByDBId.TryGetValue(objectDbId, out status);
        }

      }
      finally
      {
        objectLock.ExitReadLock();
      }

      return status;
    }

    /// <summary>
    /// Gets all states.
    /// </summary>
    public ICollection<ShortStatus> GetAllStates()
    {
      List<ShortStatus> collection;
      objectLock.EnterReadLock();
      try
      {
        // Copies the values while the read lock is held, so callers can enumerate the result after
        // the lock is released.
        collection = new List<ShortStatus>(objectsByDBId.Values);
      }
      finally
      {
        objectLock.ExitReadLock();
      }
      return collection;
    }

    /// <summary>
    /// Clears the state.
    /// </summary>
    public void Clear()
    {
      objectLock.EnterWriteLock();
      try
      {
        objectsByDBId.Clear();
        objectDbIdLookup.Clear();
        objectsByType.Clear();
      }
      finally
      {
        objectLock.ExitWriteLock();
      }
    }

    /// <summary>
    /// Processes the snapshot. This will not ad any new statuses
    /// only update current ones.
    /// </summary>
    /// <param name="objects">The objects.</param>
    public void ProcessSnapshot(ICollection<ShortStatus> objects)
    {
      if (objects != null && objects.Count > 0)
      {
        objectLock.EnterWriteLock();
        try
        {
          foreach (var status in objects)
          {
            // Statuses that are not already cached are skipped, so a snapshot never adds entries.
            if (objectsByDBId.ContainsKey(status.DBId))
            {
              var cachedStatus = objectsByDBId[status.DBId];
              // Updates the cached instance in place, so anyone holding a reference from an
              // earlier GetStatus sees the new values.
              cachedStatus.Status = status.Status;
              cachedStatus.TimeStamp = status.TimeStamp;
              cachedStatus.LastUpdated = status.LastUpdated;
            }
          }
        }
        finally
        {
          objectLock.ExitWriteLock();
        }
      }
    }

    public Dictionary<int, ShortStatus> GetDeviceStatusList(int nodeId, OpenAlveVikType objectType)
    {
      var statusDictionary = new Dictionary<int, ShortStatus>();
      // The int node id is cast to uint before building the key, to match the key built from
      // status.Address.NodeId in AddStatus.
      var nodeTypeKey = buildObjectsByTypeKey((uint) nodeId, objectType);

      objectLock.EnterReadLock();
      try
      {
        List<long> objectIds;

        if (objectsByType.TryGetValue(nodeTypeKey, out objectIds))
        {
          foreach (var objectId in objectIds)
          {
            ShortStatus status;

            if (objectsByDBId.TryGetValue(objectId, out status))
            {
              // Keyed by object id cast to int; if two statuses share an object id, the later one
              // in the list wins.
              statusDictionary[(int) status.Address.ObjectId] = status;
            }

          }
        }
      }
      finally
      {
        objectLock.ExitReadLock();
      }

      return statusDictionary;
    }

    private static long buildObjectsByTypeKey(uint nodeId, OpenAlveVikType objectType)
    {
      // Node id fills the low 32 bits and the type the upper bits; for example, node 5 and type
      // value 3 give (3 << 32) + 5 = 12884901893.
      return nodeId + ((long)objectType << 32);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Taking and releasing the write lock waits until in-flight readers and writers finish
        // before the lock is disposed.
        objectLock.EnterWriteLock();
        objectLock.ExitWriteLock();
        objectLock.Dispose();
      }
    }

    #endregion
  }
}
