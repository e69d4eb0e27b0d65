using System;
using System.Collections.Generic;
using System.Threading;

using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.Cache.Interfaces;
using Solrovia.Emcs.Configuration;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// Cache for system events that occur - i.e. node offline etc. 
    /// </summary>
    public class SystemStatusCache : ISystemStatusCache
    {
        /// <summary>
        /// Status value used when no status is known for an address
        /// </summary>
        private const ulong UnknownStatus = 0x0800000000000000;

        /// <summary>
        /// Status value of a known address without any status bit set
        /// </summary>
        private const ulong NoStatus = 0;

        /// <summary>
        /// Event for system component offline
        /// </summary>
        public event EventHandler<SystemComponentOfflineEventArgs> SystemComponentOffline;

        /// <summary>
        /// Guards systemStatus; readers can overlap, while ProcessEventMessage and SetSystemState
        /// take the writer lock to change it.
        /// </summary>
        [NonSerialized] private readonly ReaderWriterLock systemStatusLock = new ReaderWriterLock();

        /// <summary>
        /// System status - System profile level
        /// </summary>
        [NonSerialized] private readonly Dictionary<LogicalAddress, ulong> systemStatus = new Dictionary<LogicalAddress, ulong>();

        #region ISystemStatusCache Members

        /// <summary>
        /// Returns true if the address (assumed to be protocol service address) is unreachable due to the any system status issues (i.e. node offline)
        /// </summary>
        /// <param name="protocolServiceAddress"></param>
        /// <returns>null if not available</returns>
        public bool? IsProtocolServiceOffline(LogicalAddress protocolServiceAddress)
        {
            // Only the service's own node entry is checked here; port entries are keyed separately
            // and checked by IsProtocolServicePortOffline.
            return IsOffline(protocolServiceAddress);
        }

        /// <summary>
        /// Returns true if the address (assumed to be protocol service address)
        /// and port is unreachable due to the any system status issues (i.e. node offline)
        /// </summary>
        /// <param name="protocolServiceAddress"></param>
        /// <param name="portId"></param>
        /// <returns></returns>
        public bool? IsProtocolServicePortOffline(LogicalAddress protocolServiceAddress, ushort portId)
        {
            // The service-level answer takes priority; if the service is offline or unknown, that
            // answer is returned as it is.
            var result = IsProtocolServiceOffline(protocolServiceAddress);
            // "?? true" treats unknown as offline, so the port is only checked when the service is
            // known to be online.
            if (!(result ?? true))
            {
                // The port key must match the key buildSystemEventAddress makes for Port events:
                // same system and node, with the ObjectType set to Port and the ObjectId set to
                // the port.
                result = IsOffline(new LogicalAddress(protocolServiceAddress.SystemId, NodeType.ProtocolService, protocolServiceAddress.NodeId,
                                                    OpenAlveVikType.Port, portId));
            }
            // Null when the port has no cached entry, even though its service is known to be
            // online.
            return result;
        }

        /// <summary>
        /// Returns true if the address is unreachable due to the any system status issues (i.e. node offline)
        /// </summary>
        /// <param name="address"></param>
        /// <returns>null if not available</returns>
        public bool? IsOffline(LogicalAddress address)
        {
            if (address == null) throw new ArgumentNullException("address");

            bool? result = null;

            // Client addresses are never tracked, so they always give null (unknown).
            if (address.Type != NodeType.Client)
            {
                ulong status = GetSystemStatus(address);
                // UnknownStatus marks a missing entry; it is not a bit mask to test, so it must
                // not be passed to IsOffline.
                if (status != UnknownStatus)
                {
                    result = SolroviaStatusManager.IsOffline(address, status);
                }
            }

            return result;
        }

        /// <summary>
        /// get system status
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public ulong GetSystemStatus(LogicalAddress address)
        {
            // Stays UnknownStatus when the address has no entry; a known address with no bits set
            // gives NoStatus instead.
            ulong status = UnknownStatus;

            systemStatusLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                // The lookup must happen while the reader lock is held, because writers can add
                // keys at the same time.
                if (systemStatus.ContainsKey(address)) { status = systemStatus[address]; }
            }
            finally
            {
                systemStatusLock.ReleaseReaderLock();
            }

            return status;
        }

        /// <summary>
        /// return true if system considered active
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public bool IsActive(LogicalAddress address)
        {
            // Null addresses and node types not listed below count as active; an unknown address
            // also counts as active, since UnknownStatus has no matching bit tested here.
            var isActive = true;

            if (address != null)
            {
                switch (address.Type)
                {
                    case NodeType.RemoteServer:
                    case NodeType.Server:
                        
                        ulong status = GetSystemStatus(address);

                        // Each node type has its own system-status event bit; only that bit
                        // decides whether the node is active.
                        if ((status & SolroviaStatusManager.GetStatusBit(BaseStationEventType.SystemStatus)) != 0)
                        {
                            isActive = false;
                        }
                        break;

                    case NodeType.ImaxControlStation:

                        status = GetSystemStatus(address);

                        if ((status & SolroviaStatusManager.GetStatusBit(GmsEventType.SystemStatusChanged)) != 0)
                        {
                            isActive = false;
                        } 
                        break;

                    case NodeType.DigitalReceiver:
                        status = GetSystemStatus(address);

                        if ((status & SolroviaStatusManager.GetStatusBit(DigitalReceiverEventType.SystemStatus)) != 0)
                        {
                            isActive = false;
                        } 
                        break;
                }
            }

            return isActive;
        }

        /// <summary>
        /// Process a event message and update the cached state
        /// </summary>
        /// <param name="eventMessage"></param>
        public void ProcessEventMessage(EventMessage eventMessage)
        {
            // Events for any object other than a port are folded onto their node address, so they
            // share one status entry.
            var eventAddress = buildSystemEventAddress(eventMessage);

            // filter out server events that are not internal components
            if (((eventMessage is ServerEventMessage) && (!eventAddress.IsInternalEmcsComponent) && 
                (eventAddress.NodeType != NodeType.ProtocolService))) return;

            // get original state, status (before changing it)
            var bOriginalStateOffline = IsOffline(eventAddress);

            // update cache
            try
            {
                // The lock is taken inside the try block, so the finally block also releases it if
                // the acquire call throws.
                systemStatusLock.AcquireWriterLock(Timeout.Infinite);

                // A new entry starts at NoStatus, so the first set or clear acts on an empty mask.
                if (!systemStatus.ContainsKey(eventAddress)) { systemStatus.Add(eventAddress, NoStatus); }

                // Each event type maps to one bit, so several separate conditions can be held in
                // one address entry.
                var statusBit = SolroviaStatusManager.GetStatusBit(eventMessage.EventTypeEnum);

                if (eventMessage.Restore)
                {
                    // A restore clears only this event's bit; other conditions that are still set
                    // keep the node offline.
                    systemStatus[eventAddress] &= ~statusBit; // clear state
                }
                else
                {
                    systemStatus[eventAddress] |= statusBit; // set state
                }
            }
            finally
            {
                // The event is raised only after the lock is released, so handlers can call back
                // into this cache without deadlock.
                systemStatusLock.ReleaseWriterLock();
            }

            // get changed state, status
            var bChangedStateOffline = IsOffline(eventAddress);

            // event adaptor for state change only
            if (bOriginalStateOffline != bChangedStateOffline && bChangedStateOffline != null)
            {
                // The handler is read twice; a subscriber that leaves between the check and the
                // call can make the call fail.
                if (SystemComponentOffline != null)
                {
                    SystemComponentOffline(this, new SystemComponentOfflineEventArgs(eventAddress, bChangedStateOffline.Value));
                }
            }
        }

        #endregion

        /// <summary>
        /// Build out a logical system event address for caching of system status, firstly
        /// remove flag ReportViaSite so we aggregate into one value in cache, also remove the ObjectId/ObjectType as we are interested in the port level it occurred in
        /// for status cache purposes
        /// </summary>
        /// <param name="eventMessage"></param>
        /// <returns></returns>
        private static LogicalAddress buildSystemEventAddress(EventMessage eventMessage)
        {
            // For any object that is not a port, ObjectType falls back to NotSPecified and
            // ObjectId to 0, so all such events share the node entry.
            var objectType = OpenAlveVikType.NotSPecified;
            ushort objectId = 0;

            switch (eventMessage.ObjectType)
            {
                case OpenAlveVikType.Port:
                    objectType = eventMessage.ObjectType;
                    // The ObjectId is narrowed to ushort; values above 65535 wrap around.
                    objectId = (ushort)eventMessage.ObjectId;
                    break;
            }

            var result = new LogicalAddress(
                    eventMessage.EventAddress.SystemId,
                    eventMessage.EventAddress.Type,
                    eventMessage.EventAddress.NodeId,
                    objectType,
                    objectId);
            return result;
        }

        /// <summary>
        /// Replaces the whole status mask for the address instead of setting a single bit, and
        /// raises the same offline event as ProcessEventMessage.
        /// </summary>
        internal void SetSystemState(LogicalAddress eventAddress, ulong state)
        {
            var bOriginalStateOffline = IsOffline(eventAddress);

            // update cache
            try
            {
                systemStatusLock.AcquireWriterLock(Timeout.Infinite);

                if (!systemStatus.ContainsKey(eventAddress)) systemStatus.Add(eventAddress, state);
                else systemStatus[eventAddress] = state;
            }
            finally
            {
                systemStatusLock.ReleaseWriterLock();
            }

            // get changed state, status
            var bChangedStateOffline = IsOffline(eventAddress);

            // event adaptor for state change only
            if (bOriginalStateOffline != bChangedStateOffline && bChangedStateOffline != null)
            {
                if (SystemComponentOffline != null)
                {
                    SystemComponentOffline(this, new SystemComponentOfflineEventArgs(eventAddress, bChangedStateOffline.Value));
                }
            }
        }
    }

}
