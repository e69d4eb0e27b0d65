/*
 * Keeps per-controller connection details (protocol service id and port group) in a dictionary
 * keyed by logical address, guarded by a reader-writer lock, and combines them with device status
 * read from the site status cache. Entries are created only for controller addresses, through
 * AddConnectionState or UpdateConnectionState, and ProcessControllerEvent later marks connects or
 * disconnects on entries that already exist. The route lookups return an address only when the
 * site cache reports the Connected status bit and a stored entry exists.
 * MarkProtocolServiceOffline turns the entries of directly connected controllers using one
 * protocol service into synthetic ControllerConnectedEvent messages. Dispose disposes the lock and
 * sets it to null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.Utilities;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.Configuration;

namespace Solrovia.Emcs.Cache
{
  internal class SiteConnectionCache : IConnectionCache, IDisposable
  {
    /// <summary>
    /// Set from 0 to 1 exactly once by Dispose through Interlocked; Clear checks it before touching
    /// the lock.
    /// </summary>
    [NonSerialized]
    private int disposed;
    [NonSerialized]
    private readonly ISiteStatusCache siteCache;
    [NonSerialized]
    private readonly IDirectConnectionDeviceList directlyConnectedControllers;
    /// <summary>
    /// Reads share the lock and writes to the dictionary take it exclusively; it is not readonly
    /// because Dispose sets it to null.
    /// </summary>
    [NonSerialized]
    private ReaderWriterLockSlim objectLock = new ReaderWriterLockSlim();
    [NonSerialized]
    private readonly Dictionary<LogicalAddress, ConnectionStatus> connectionStateByLogicalId =
      new Dictionary<LogicalAddress, ConnectionStatus>();
    /// <summary>
    /// Used as the second address of every synthetic event built by buildControllerDisconnectEvent.
    /// </summary>
    private readonly LogicalAddress consumerAddress = new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.Solrovia);
    private static readonly Solrovia.Diagnostics.SolroviaLogger log =
        Solrovia.Diagnostics.SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().
            DeclaringType, null);

    public SiteConnectionCache(ISiteStatusCache siteCache, IDirectConnectionDeviceList directlyConnectedControllers)
    {
      this.siteCache = siteCache;
      this.directlyConnectedControllers = directlyConnectedControllers;
    }

    /// <summary>
    /// Gets the last known source connection address for a controller address.
    /// </summary>
    /// <param name="systemId">System Id.</param>
    /// <param name="siteNumber">Site number.</param>
    /// <param name="controllerId">Controller Id.</param>
    internal RoutingAddress GetControllerConnectionAddress(ushort systemId, int siteNumber, int controllerId)
    {
      // Stays null unless the site cache has a status for the controller, a connection entry
      // exists and the status carries the Connected bit.
      RoutingAddress retVal = null;
      var controllerAddress = buildControllerAddress(systemId, siteNumber, controllerId);
      var controllerShortStatus = siteCache.GetDeviceStatus(controllerAddress);
      var connectionState = GetConnectionStatus(controllerAddress);

      // A connection entry on its own is not enough; the site cache must also report the
      // controller as connected.
      if (controllerShortStatus != null && connectionState != null && 
          ((controllerShortStatus.Status & SolroviaStatusManager.GetStatusBit(ControllerEventType.Connected)) != 0))
      {
        retVal = new RoutingAddress(connectionState.ConnectionProtocolServiceId, connectionState.ConnectionPortGroupId);
      }

      return retVal;
    }

    public bool ProcessControllerEvent(ControllerConnectedEvent connectedEvent)
    {
      var messageProcessed = false;

      // A null event or null address is reported as processed, so the caller treats it as handled
      // with nothing to change.
      if ((connectedEvent != null) && (connectedEvent.EventAddress != null))
      {
        // if a site connect event was triggered
        if (!connectedEvent.Restore)
        {
          var stayConnectionIndefinitely = false;

          if (connectedEvent.ProtocolType == ControllerProtocolType.Connection)
          {
            // A null NextConnection becomes a zero TimeSpan, which is not below zero, so it does
            // not count as indefinite; a value of -1 second does.
            if (connectedEvent.NextConnection.GetValueOrDefault().TotalSeconds < 0)
              stayConnectionIndefinitely = true;
          }

          // Connect events always count as processed, even when no entry exists for the address
          // and nothing is marked.
          markConnection(connectedEvent.EventAddress, connectedEvent.ProtocolType, stayConnectionIndefinitely);
          messageProcessed = true;
        }
        else
        {
          // get the connection status that indicated the connection
          ushort systemid = connectedEvent.EventAddress.SystemId;
          // The lookup address is rebuilt from the event's system id, NodeId and ObjectId as a
          // controller address, while markDisconnect below is keyed by EventAddress itself.
          int siteNumber = (int)connectedEvent.EventAddress.NodeId;
          int deviceId = (int)connectedEvent.ObjectId;
          var controllerAddress = buildControllerAddress(systemid, siteNumber, deviceId);
          var connectionStatus = GetConnectionStatus(controllerAddress);

          if (connectionStatus != null)
          {
            // if the protocol service is different and they both have it set
            // we have nothing to process
            if ((connectedEvent.ProtocolServiceSource > 0) && (connectionStatus.ConnectionProtocolServiceId > 0) &&
              (connectedEvent.ProtocolServiceSource != connectionStatus.ConnectionProtocolServiceId))
              return false;

            // if the port group is different and they both have it set
            // we have nothing to process
            if (!connectedEvent.PortGroupId.IsEmpty &&
              !connectionStatus.ConnectionPortGroupId.IsEmpty &&
              connectedEvent.PortGroupId != connectionStatus.ConnectionPortGroupId)
              return false;
          }

          // The result is inverted: a restore event counts as processed only when markDisconnect
          // returns false, which includes the case of no stored entry.
          if (!markDisconnect(connectedEvent.EventAddress, connectedEvent.ProtocolType))
          {
            messageProcessed = true;
          }
        }
      }
      else
      {
        messageProcessed = true;
      }

      return messageProcessed;
    }

    public ConnectionStatus GetConnectionStatus(LogicalAddress address)
    {
      ConnectionStatus connectionStatus;
      objectLock.EnterReadLock();
      try
      {
        // A missing address leaves connectionStatus null. Otherwise the stored instance comes
        // back, so changes made by UpdateConnectionState land in the cached entry.
        connectionStateByLogicalId.TryGetValue(address, out connectionStatus);
      }
      finally
      {
        objectLock.ExitReadLock();
      }
      return connectionStatus;
    }

    public void Clear()
    {
      // Skips the work after disposal, because Dispose sets objectLock to null.
      if (disposed != 0) return;
      objectLock.EnterWriteLock();
      try
      {
        connectionStateByLogicalId.Clear();
      }
      finally
      {
        objectLock.ExitWriteLock();
      }
    }

    public IEnumerable<IMessage> MarkProtocolServiceOffline(int protocolServiceId)
    {
      var disconnectEvents = new List<IMessage>();
      ulong controllerEventMask =
          SolroviaStatusManager.GetStatusBit(ControllerEventType.Connected);

      // The read lock is held for the whole loop, so the site cache calls below also run while it
      // is held.
      objectLock.EnterReadLock();
      try
      {
        foreach (var address in directlyConnectedControllers.DirectlyConnectedControllers)
        {
          var status = siteCache.GetDeviceStatus(address);
          ConnectionStatus connectionStatus;

          // if the address was stored in our list
          if (status != null && connectionStateByLogicalId.TryGetValue(address, out connectionStatus))
          {
            // An event is added only for a controller that is in the direct-connection list, has a
            // stored entry, carries the Connected bit and uses the given service id; if none
            // match, the list comes back empty rather than null.
            if ((status.Status & controllerEventMask) != 0 &&
                connectionStatus.ConnectionProtocolServiceId == protocolServiceId)
            {
              disconnectEvents.Add(buildControllerDisconnectEvent(connectionStatus.Address,
                  connectionStatus.StayConnectedIndefinitely));
            }
          }
        }
      }
      finally
      {
        objectLock.ExitReadLock();
      }
      return disconnectEvents;
    }

    public RoutingInfo GetKnownSiteRoute(int siteNumber)
    {
      RoutingInfo retVal = null;
      // Controllers are checked in the order this collection yields them.
      var controllers = siteCache.GetDeviceStatusList(siteNumber, OpenAlveVikType.Controller);

      if (controllers != null)
      {
        foreach (var controller in controllers)
        {
          if (controller.Value != null)
          {
            if ((controller.Value.Status &
                SolroviaStatusManager.GetStatusBit(ControllerEventType.Connected)) != 0)
            {
              var connection = GetConnectionStatus(controller.Value.Address);

              if (connection != null)
              {
                // if we have a protocol service and port group, we can get to it
                if (connection.ConnectionProtocolServiceId > 0 &&
                  !connection.ConnectionPortGroupId.IsEmpty)
                {
                  var routingAddress = new RoutingAddress(
                    connection.ConnectionProtocolServiceId,
                    connection.ConnectionPortGroupId);

                  retVal = new RoutingInfo()
                  {
                    ControllerId = controller.Key,
                    RoutingAddress = routingAddress
                  };
                }
              }

              // once we find a connection, we are done
              // no matter if the connection info was populated or not
              break;
            }
          }
        }
      }

      return retVal;
    }


    public ConnectionStatus AddConnectionState(LogicalAddress address)
    {
      // Addresses that are not controllers are never stored, and callers get null.
      if (address.ObjectType != OpenAlveVikType.Controller) return null;

      ConnectionStatus connection;
      objectLock.EnterWriteLock();

      try
      {
        // A fresh entry replaces any existing one, so a known service id and port group for that
        // address are discarded.
        connection = new ConnectionStatus(address);

        if (connectionStateByLogicalId.ContainsKey(address))
        {
          connectionStateByLogicalId[address] = connection;
        }
        else
        {
          connectionStateByLogicalId.Add(address, connection);
        }
      }
      finally
      {
        objectLock.ExitWriteLock();
      }

      return connection;
    }

    public void RemoveConnectionState(LogicalAddress address)
    {
      objectLock.EnterWriteLock();
      try
      {
        // Removing an unknown address does nothing.
        if (connectionStateByLogicalId.ContainsKey(address))
        {
          connectionStateByLogicalId.Remove(address);
        }
      }
      finally
      {
        objectLock.ExitWriteLock();
      }
    }

    public ConnectionStatus UpdateConnectionState(LogicalAddress address, int devicePort,
      uint protocolServiceId, CompoundId portGroupId)
    {
      if (address.ObjectType != OpenAlveVikType.Controller) return null;

      // The lookup and the add take the lock separately, and the add replaces any entry stored in
      // between.
      var connection = GetConnectionStatus(address);
      if (connection == null)
        connection = AddConnectionState(address);

      // Both values are written only together; a zero service id or an empty port group leaves the
      // previous pair in place.
      if (protocolServiceId > 0 && !portGroupId.IsEmpty)
      {
        connection.ConnectionProtocolServiceId = protocolServiceId;
        connection.ConnectionPortGroupId = portGroupId;
      }

      return connection;
    }

    /// <summary>
    /// Builds a logical address.
    /// </summary>
    /// <param name="systemId">System Id.</param>
    /// <param name="siteId">Site Id.</param>
    /// <param name="controllerId">Controller Id.</param>
    /// <returns>Returns built logical address.</returns>
    private static LogicalAddress buildControllerAddress(ushort systemId, int siteId, int controllerId)
    {
      // The casts wrap out-of-range values; for example, a controllerId of 70000 becomes 4464 as a
      // ushort.
      return new LogicalAddress(systemId,
          (uint)siteId, OpenAlveVikType.Controller, (ushort)controllerId);
    }

    /// <summary>
    /// Builds a fake controller disconnect event. This will be used when the director
    /// process is restarted and the connection processes have an in-memory state for
    /// a directly connected controller, where the device information have been invalidated.
    /// </summary>
    private ControllerConnectedEvent buildControllerDisconnectEvent(
      LogicalAddress eventAddress, bool stayOnlineIndefinitely)
    {
      // Without the flag the event has no next-connection time; with it, the time is -1 second,
      // the negative value that ProcessControllerEvent reads as "stay connected indefinitely" for
      // connection-type events.
      TimeSpan? nextConnection = new TimeSpan?();
      if (stayOnlineIndefinitely)
        nextConnection = new TimeSpan(0, 0, -1);

      // Only the two addresses, the current UTC time, the object id, the next-connection time and
      // a CompoundId built from the system id carry data; the other arguments are empty, null,
      // zero, false or None.
      return new ControllerConnectedEvent(eventAddress, consumerAddress,
        DateTime.UtcNow, (uint)eventAddress.ObjectId, string.Empty, string.Empty, CauseType.Unknown,
        null, true, nextConnection, new CompoundId((int)eventAddress.SystemId),
        ControllerAuthenticationMode.None, 0, ControllerType.Unknown, null, ControllerAuthenticationMode.None, null,
        0, false, ControllerProtocolType.None, null, MessageFormat.None, null);
    }

    private void markConnection(LogicalAddress controllerAddress, ControllerProtocolType connectionType,
        bool stayConnectedIndefinitely)
    {
      try
      {
        objectLock.EnterWriteLock();

        ConnectionStatus connectionStatus;
        // if the address was stored in our list
        if (connectionStateByLogicalId.TryGetValue(controllerAddress, out connectionStatus))
        {
          // Unknown addresses are ignored, so an entry must already exist from AddConnectionState
          // or UpdateConnectionState for a connect to be recorded.
          connectionStatus.MarkConnection(connectionType, stayConnectedIndefinitely);
        }
      }
      finally
      {
        objectLock.ExitWriteLock();
      }
    }

    private bool markDisconnect(LogicalAddress controllerAddress, ControllerProtocolType connectionType)
    {
      try
      {
        objectLock.EnterWriteLock();

        ConnectionStatus connectionStatus;
        // if the address was stored in our list
        if (connectionStateByLogicalId.TryGetValue(controllerAddress, out connectionStatus))
        {
          // Passes on ConnectionStatus.MarkDisconnect's result; an unknown address yields false.
          return connectionStatus.MarkDisconnect(connectionType);
        }
      }
      finally
      {
        objectLock.ExitWriteLock();
      }

      return false;
    }


    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    private void Dispose(bool disposing)
    {
      try
      {
        // Only the first caller moves disposed from 0 to 1; any later or concurrent call returns
        // here and does nothing.
        if (Interlocked.CompareExchange(ref disposed, 1, 0) == 1)
          return;
        if (disposing)
        {
          objectLock.Dispose();
          // Later calls that reach the lock without checking disposed would find it null.
          objectLock = null;
        }
      }
      catch (Exception ex)
      {
        // Exceptions raised during disposal are logged and swallowed, so Dispose does not throw to
        // its caller.
        log.Error("SiteConnectionCache.Dispose exception : ", ex);
      }
    }
  }
}
