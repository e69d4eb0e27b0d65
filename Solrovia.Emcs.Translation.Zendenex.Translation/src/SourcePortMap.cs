using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
  public sealed class SourcePortMap : IDisposable
  {
    private readonly SortedDictionary<LogicalAddress, AddressStorage> sourceLookup =
      new SortedDictionary<LogicalAddress, AddressStorage>();

    private readonly SortedDictionary<int, AddressStorage> portLookup =
      new SortedDictionary<int, AddressStorage>();

    private readonly ReaderWriterLockSlim sourcePortMappingLock = new ReaderWriterLockSlim();

    private const int MaxPortNumber = 64;
    
    private const int StartPort = 2;

    private const int UndefinedPort = 63;

    private const int StartFreePorts = 53;

    private static readonly SolroviaLogger log =
      SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

    private class AddressStorage
    {
      public AddressStorage(LogicalAddress source, int port)
      {
        Source = source;
        Port = port;
        UpdateUseTime();
      }

      public LogicalAddress Source { get; private set; }
      public int Port { get; private set; }

      public DateTime LastUseTime { get; private set;} 

      public void UpdateUseTime()
      {
        LastUseTime = DateTime.UtcNow;
      }
    }

    private int addPort(LogicalAddress sourceAddress)
    {
      AddressStorage storage =null;
      //temporary policy for Port numbers
      //from Port Number can be find from SolroviaNodeId using formula:SolroviaNodeId % 51 + StartPort
      //on a conflict a free port from StartFreePorts up to UndefinedPort is used, or the least recently used one is replaced
      sourcePortMappingLock.EnterWriteLock();
      try
      {
        // The natural port is NodeId % 51 + StartPort, so it is always 2..52 for a non-negative
        // NodeId. For example, NodeId 100 gives 100 % 51 = 49, plus 2, which is port 51.
        var port = (int) sourceAddress.NodeId%51 + StartPort;
        if (portLookup.ContainsKey(port))
        {

          //log information
          log.Warn(string.Format("Zendenex port assign conflict: {0} conflicts with {1}",sourceAddress,portLookup[port].Source));
          
          // This far-future sentinel makes the first occupied port the initial eviction candidate,
          // so portmin is valid once all ten spare ports are taken.
          var dtmin = new DateTime(2200,1,1);
          var portmin = 0;

          // Spare ports are 53..62, and 63 is never handed out. The first free one wins. Otherwise
          // the loop remembers the least recently used entry.
          for (int i = StartFreePorts; i < UndefinedPort; i++)
          {
            if (!portLookup.ContainsKey(i))
            {
              storage = new AddressStorage(sourceAddress, i);
              break;
            }

            if(portLookup[i].LastUseTime<dtmin)
            {
              dtmin = portLookup[i].LastUseTime;
              portmin = i;
            }
            
          }

          if (storage == null)
          {
            var oldest = portLookup[portmin];
            log.Warn(string.Format("Can't find free port for : {0}. Deleting the oldest one : {1}", sourceAddress,oldest.Source));
            // The entry is removed from both maps so that they stay mirrors of each other.
            portLookup.Remove(oldest.Port);
            sourceLookup.Remove(oldest.Source);
            storage = new AddressStorage(sourceAddress, portmin);
          }
        }
        else
        {
          storage = new AddressStorage(sourceAddress, port);
        }
        // Add throws on a duplicate key. Both keys are free here because of the checks and
        // eviction above.
        portLookup.Add(storage.Port, storage);
        sourceLookup.Add(storage.Source, storage);
      }
      finally
      {
        sourcePortMappingLock.ExitWriteLock();  
      }
      

      return storage.Port;
    }


    //gets the port number for a source address, adding if not already existing
    public int GetPortNumber(LogicalAddress source)
    {
      int port;
      //optimistic lock is better in most scenarios, we generally don't update this map very often
      try
      {
        // Only one thread can hold the upgradeable read lock, so no other thread can add this
        // source between the lookup and addPort taking the write lock.
        sourcePortMappingLock.EnterUpgradeableReadLock();
        AddressStorage storage;
        if (sourceLookup.TryGetValue(source, out storage))
        {  
          port = storage.Port;
          storage.UpdateUseTime();
        }
        else
        {
          port = addPort(source);
        }
      }
      finally
      {
        sourcePortMappingLock.ExitUpgradeableReadLock();
      }
      
      
      return port;
    }

    //gets the source address for a port number.
    public LogicalAddress GetSourceAddress(int port)
    {
      LogicalAddress addr = null;
      try
      {
        sourcePortMappingLock.EnterReadLock();
        // A port outside 1..63 returns null without a lookup.
        if (port > 0 && port < MaxPortNumber)
        {
          AddressStorage address;
          if (portLookup.TryGetValue(port, out address))
          {
            addr = address.Source;
            address.UpdateUseTime();
          }
        }
      }
      finally
      {
        sourcePortMappingLock.ExitReadLock();
      }

      return addr;
    }

    #region Standard Dispose Stuff

    /// <summary>
    /// With disposing false, nothing is touched, because managed objects may already be finalized.
    /// </summary>
    private void Dispose(Boolean disposing)
    {
      try
      {
        if (disposing)
        {
          try
          {
            sourcePortMappingLock.EnterWriteLock();

            portLookup.Clear();
            sourceLookup.Clear();
          }
          finally
          {
            sourcePortMappingLock.ExitWriteLock();
          }

          sourcePortMappingLock.Dispose();
        }
      }
      catch (Exception e)
      {
        log.Error("SourcePortMap.Dispose error : " + e.Message);
      }
    }

    public void Dispose()
    {
      Dispose(true);

      // Use SupressFinalize in case a subclass
      // of this type implements a finalizer.
      GC.SuppressFinalize(this);
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    ~SourcePortMap()
    {
      // Do not re-create Dispose clean-up code here.
      // Calling Dispose(false) is optimal in terms of
      // readability and maintainability.
      Dispose(false);

      DebuggingAsserter<SourcePortMap>.DisplayAlertIfDebuggee(this);
    }

    #endregion
  }
}
