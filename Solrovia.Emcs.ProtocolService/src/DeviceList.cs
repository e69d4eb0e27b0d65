/*
 * Keeps the live device connections in two maps guarded by one reader-writer lock: sendLookup maps
 * each connection ID to its connection, and addressLookup maps a logical address to the IDs of
 * every connection for that address. Add writes to both maps and Remove undoes both, so lookups by
 * address can resolve each ID through sendLookup. Readers take the shared lock and return either a
 * single connection or a new list, never the maps themselves. Remove raises OnDeviceRemoved only
 * after the lock is released, handing the removed connection to handlers through
 * DeviceListChangedEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using Solrovia.ComponentState;
using Solrovia.Diagnostics;
using Solrovia.Emcs;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Ports;
using Solrovia.Messaging.Enums;
using System.Threading;

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    /// Event data for OnDeviceRemoved; it carries the connection object that was passed to Remove.
    /// </summary>
    internal class DeviceListChangedEventArgs : EventArgs
    {
        private readonly DeviceConnection connection;

        public DeviceListChangedEventArgs(DeviceConnection connection)
        {
            this.connection = connection;
        }

        public DeviceConnection Connection
        {
            get { return this.connection; }
        }
    }

    /// <summary>
    /// Maintains an ID-indexed list of device connections.
    /// </summary>
    /// <remarks>
    /// Thread-safe object for adding, removing and finding devices. Provides a read-only
    /// clone collection of all stored device connections.
    /// </remarks>
    internal sealed class DeviceList
        : IDisposable
    {
        /// <summary>
        /// Primary store keyed by ConnectionId; Count, CreateClone and the port-group searches read
        /// only this map.
        /// </summary>
        private readonly IDictionary<long, DeviceConnection> sendLookup = new Dictionary<long, DeviceConnection>();
        /// <summary>
        /// Secondary index: one logical address can have several connections at once, so each key
        /// holds a list of connection IDs.
        /// </summary>
        private readonly Dictionary<LogicalAddress, List<long>> addressLookup = new Dictionary<LogicalAddress, List<long>>();

        /// <summary>
        /// One lock covers both dictionaries, so they are always changed together under the write
        /// lock.
        /// </summary>
        private readonly ReaderWriterLockSlim transientLock = new ReaderWriterLockSlim();

        // For logging
        static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        
        public DeviceList()
        {
        }

        /// <summary>
        /// Gets the number of items in the list.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;

                try
                {
                    this.transientLock.EnterReadLock();
                    // The count is read under the read lock, so it is a snapshot that may change
                    // as soon as the lock is released.
                    count = sendLookup.Count;
                }
                finally
                {
                    this.transientLock.ExitReadLock();
                }
                return count;
            }
        }

        /// <summary>
        /// Adds a device connection object to the list.
        /// </summary>
        /// <param name="connection">The connection object.</param>
        public void Add(DeviceConnection connection)
        {
            try
            {
                this.transientLock.EnterWriteLock();
                // Dictionary.Add throws on a duplicate ConnectionId; because this comes before the
                // address index is touched, a failed add leaves both maps unchanged, and the
                // finally block still releases the lock.
                sendLookup.Add(connection.ConnectionId, connection);

                List<long> daList = null;
                // The ID list for an address is created the first time a connection with that
                // address is added.
                if (!this.addressLookup.TryGetValue(connection.LogicalDeviceAddress, out daList))
                {
                    daList = new List<long>();
                    this.addressLookup.Add(connection.LogicalDeviceAddress, daList);
                }
                // Keeps each ID at most once in an address list.
                if (!daList.Contains(connection.ConnectionId))
                    daList.Add(connection.ConnectionId);
            }
            finally
            {
                this.transientLock.ExitWriteLock();
            }
        }

        public event EventHandler<DeviceListChangedEventArgs> OnDeviceRemoved;

        /// <summary>
        /// Removes a device connection from the list.
        /// </summary>
        /// <param name="removeConnection">The connection object.</param>
        /// <returns>The same connection object removed.</returns>
        public DeviceConnection Remove(DeviceConnection removeConnection)
        {
            DeviceConnection existingConnection = null;
            bool wasRemoved = false;
            try
            {
                this.transientLock.EnterWriteLock();
                // The lookup is by ID, so a different instance that holds the same ID counts as
                // found here and wasRemoved becomes true.
                if (sendLookup.TryGetValue(removeConnection.ConnectionId, out existingConnection))
                {
                    wasRemoved = true;

                    // avoid the case where a devices in the dictionary is recreated - if 
                    // we dispose an old one, don't remove the new one
                    if (existingConnection == removeConnection)
                        sendLookup.Remove(removeConnection.ConnectionId);

                    List<long> daList = null;
                    // The address index is only changed when the stored instance is the one being
                    // removed.
                    if (existingConnection == removeConnection
                        && this.addressLookup.TryGetValue(removeConnection.LogicalDeviceAddress, out daList))
                    {
                        // When the list holds one ID or none, the whole address entry is dropped;
                        // otherwise only this ID is taken out of the list.
                        if (daList.Count <= 1)
                        {
                            this.addressLookup.Remove(removeConnection.LogicalDeviceAddress);
                        }
                        else
                        {
                            if (daList.Contains(removeConnection.ConnectionId))
                                daList.Remove(removeConnection.ConnectionId);
                        }
                    }
                }
                else
                {
                    log.Error("No connection to remove : " + removeConnection.LogicalDeviceAddress?.ToString());
                }
            }
            finally
            {
                this.transientLock.ExitWriteLock();
            }

            // Only call the delegate if the connection was removed
            if (wasRemoved && OnDeviceRemoved != null)
            {
                OnDeviceRemoved(this, new DeviceListChangedEventArgs(removeConnection));
            }

            // Returns the argument, not the instance that was stored under the ID.
            return removeConnection;
        }

        /// <summary>
        /// Creates a clone list of all the stored device connections.
        /// </summary>
        /// <returns>The clone connection list.</returns>
        public ICollection<DeviceConnection> CreateClone()
        {
            IList<DeviceConnection> clone = new List<DeviceConnection>();
            try
            {
                this.transientLock.EnterReadLock();
                // Copies the values into a new list, so callers can iterate it while other threads
                // add or remove connections; the connection objects themselves are the same ones
                // held by the list.
                clone = new List<DeviceConnection>(sendLookup.Values);
            }
            finally
            {
                this.transientLock.ExitReadLock();
            }
            return clone;
        }

        /// <summary>
        /// Gets the (first) connection for a specific controller address
        /// </summary>
        /// <param name="deviceAddress">The id of the device.</param>
        /// <returns>The connected object.</returns>
        public DeviceConnection GetSendConnection(LogicalAddress deviceAddress)
        {
            DeviceConnection found = null;

            transientLock.EnterReadLock();
            try
            {
                List<long> daList = null;
                if (this.addressLookup.TryGetValue(deviceAddress, out daList))
                {
                    foreach (long id in daList)
                    {
                        // Relies on every ID in addressLookup also being a key in sendLookup; a
                        // missing ID would throw KeyNotFoundException while the read lock is held.
                        DeviceConnection existing = this.sendLookup[id];
                        // We only want connections that are still alive
                        if (existing.ConnectionStatus != ConnectionState.Disconnected
                            && existing.ConnectionStatus != ConnectionState.Rejected)
                        {
                            if (found == null)
                            {
                                found = existing;
                            }
                            else
                            {
                                // Ranking among live connections: an active-publisher lower
                                // connection beats one that is not; when that is equal, a
                                // connection that has sent a command wins; when that is also
                                // equal, the shorter ConnectionTime wins. Example: A is not an
                                // active publisher and has sent a command, B is an active
                                // publisher and has not, so B is chosen because the publisher
                                // check comes first.
                                if (found.IsLowerConnectionActivePublisher == existing.IsLowerConnectionActivePublisher)
                                {
                                    if (existing.HasSentCommand && !found.HasSentCommand)
                                    {
                                        found = existing;
                                    }
                                    else if (existing.HasSentCommand == found.HasSentCommand)
                                    {
                                        // A strict less-than means that when all three values tie,
                                        // the earlier ID in the address list stays selected.
                                        if (existing.ConnectionTime < found.ConnectionTime)
                                        {
                                            found = existing;
                                        }
                                    }
                                }
                                else if (existing.IsLowerConnectionActivePublisher)
                                {
                                    found = existing;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                transientLock.ExitReadLock();
            }
            // Null when the address is unknown or every connection for it is Disconnected or
            // Rejected.
            return found;
        }

        /// <summary>
        /// Gets the connection for a specific ID.
        /// </summary>
        /// <param name="connectionId"></param>
        /// <returns></returns>
        public DeviceConnection GetSendConnection(long connectionId)
        {
            DeviceConnection connection = null;
            transientLock.EnterReadLock();
            try
            {
                // TryGetValue leaves connection null when the ID is not present, so the caller
                // gets null rather than an exception.
                this.sendLookup.TryGetValue(connectionId, out connection );
            }
            finally
            {
                transientLock.ExitReadLock();
            }
            return connection;
        }

        /// <summary>
        /// Gets all the connections for a specific port.
        /// </summary>
        /// <param name="portGroupId">The group id of the port.</param>
        /// <returns></returns>
        public ICollection<DeviceConnection> GetPortGroupConnections(CompoundId portGroupId)
        {
            List<DeviceConnection> toReturn = new List<DeviceConnection>();
            transientLock.EnterReadLock();
            try
            {
                foreach (DeviceConnection connection in sendLookup.Values)
                {
                    // Scans every stored connection, so the cost grows with the total number of
                    // connections, not with the size of the group.
                    if (connection.PortGroupId == portGroupId)
                        toReturn.Add(connection);
                }
            }
            finally
            {
                transientLock.ExitReadLock();
            }
            return toReturn;
        }

        public DeviceConnection GetActiveBasestationConnection(CompoundId portGroupId)
        {
            DeviceConnection toReturn = null;
            try
            {
                transientLock.EnterReadLock();
                // First pass: finds a base-station connection in this port group that is a
                // ReceiverDeviceConnection and is both primary and an active publisher.
                foreach (DeviceConnection connection in sendLookup.Values)
                    if (connection.LogicalDeviceAddress.IsBaseStationDevice && connection.PortGroupId == portGroupId)
                    {
                        ReceiverDeviceConnection rdc = connection as ReceiverDeviceConnection;
                        if (rdc != null && rdc.IsPrimary && rdc.IsActivePublisher)
                        {
                            toReturn = connection;
                            break;
                        }
                    }

                // Second pass, run only when the first finds nothing: accepts any primary
                // base-station receiver in the group. If several match, the first one in
                // dictionary enumeration order is returned; if none match, the result is null.
                if (toReturn == null)
                    foreach (DeviceConnection connection in sendLookup.Values)
                        if (connection.LogicalDeviceAddress.IsBaseStationDevice && connection.PortGroupId == portGroupId)
                        {
                            ReceiverDeviceConnection rdc = connection as ReceiverDeviceConnection;
                            if (rdc != null && rdc.IsPrimary)
                            {
                                toReturn = connection;
                                break;
                            }
                        }

            }
            finally
            {
                this.transientLock.ExitReadLock();
            }
            return toReturn;
        }

        #region IDisposable Members

        private void Dispose(bool disposing)
        {
            if ( disposing )
            {
                try
                {
                    transientLock.EnterWriteLock();
                    // Only the ID map is cleared here; the lock is disposed in the finally block
                    // even if clearing fails.
                    sendLookup.Clear();
                }
                finally
                {
                    transientLock.ExitWriteLock();
                    transientLock.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose( true );
            // Suppresses the finalizer once the lock has been disposed explicitly.
            GC.SuppressFinalize( this );
        }

        ~DeviceList()
        {
            // Dispose(false) changes no state, so the finalizer does not touch the dictionaries or
            // the lock.
            Dispose( false );
            DebuggingAsserter<DeviceList>.DisplayAlertIfDebuggee( this );
        }
        #endregion
    }
}
