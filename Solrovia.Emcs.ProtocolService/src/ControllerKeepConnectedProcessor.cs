/*
 * Keeps a set of controllers connected. Each monitored controller address maps to a physical
 * address. On each run, controllers that already have a device connection are flagged permanent.
 * Those without one are sent a version request routed to their physical address. A run is
 * triggered by the 20-second WaitTimeout or by disconnectEvent, which is set when a monitored
 * controller's connection is removed from the device list. monitorSites is shared between these
 * callers and the run, so every access takes its lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Server.Configuration;
using Solrovia.Messaging;
using Solrovia.Threading;

namespace Solrovia.Emcs.ProtocolService
{
    internal class ControllerKeepConnectedProcessor : ProcessorBase, IDisposable
    {
        private readonly DeviceList deviceList;
        private readonly IMessageSender sender;
        private readonly AutoResetEvent disconnectEvent = new AutoResetEvent(false);
        private readonly Dictionary<LogicalAddress, string> monitorSites = new Dictionary<LogicalAddress, string>();

        public ControllerKeepConnectedProcessor(DeviceList deviceList, IMessageSender sender)
        {
            this.deviceList = deviceList;
            this.sender = sender;
            this.deviceList.OnDeviceRemoved += deviceList_OnDeviceRemoved;
        }

        public void AddSite(LogicalAddress controllerAddress, string physicalAddress)
        {
            lock (monitorSites)
            {
                // A site is skipped if either its controller address or its physical address is
                // already monitored, so neither can appear twice; ContainsValue scans every entry.
                if (!monitorSites.ContainsValue(physicalAddress) && !monitorSites.ContainsKey(controllerAddress))
                    monitorSites.Add(controllerAddress, physicalAddress);
            }
        }

        public void ClearSites()
        {
            lock (monitorSites)
            {
                monitorSites.Clear();
            }
        }

        private void connectControllers()
        {
            Dictionary<LogicalAddress, string> monitorSitesClone;

            lock (monitorSites)
            {
                // The sites are copied under the lock so that the device list walk and the sends
                // run without holding it; sites added meanwhile wait for the next run.
                monitorSitesClone = new Dictionary<LogicalAddress, string>(monitorSites);
            }

            //remove existing controllers from the list of controllers to monitor.
            ICollection<DeviceConnection> connections = deviceList.CreateClone();
            foreach (var connection in connections)
            {
                if (monitorSitesClone.ContainsKey(connection.LogicalDeviceAddress))
                {
                    // Removing matched addresses leaves only controllers with no current
                    // connection in the copy.
                    monitorSitesClone.Remove(connection.LogicalDeviceAddress);

                    // Make the connection permanent
                    if (!connection.Permanent)
                    {
                        // Only a ControllerDeviceConnection can be flagged; another connection
                        // type at a monitored address is left as it is but still counts as
                        // connected.
                        var controllerDeviceConnection = connection as ControllerDeviceConnection;
                        if (controllerDeviceConnection != null)
                        {
                            controllerDeviceConnection.FlagPermanent();
                        }
                    }
                }
            }
            
            //send version requests to connect all the controllers for which there are not active connections
            foreach (var controller in monitorSitesClone)
            {
                var address = controller.Key;
                // Each unconnected controller gets a version request from the server address, and
                // the Route carries the stored physical address as the target.
                var command = new ControllerRequestVersionCommand(new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.EmcsServer, 2), address,new TimeSpan(0, 1, 0), 1);

                var message = new OutgoingMessage(command);
                message.Route = new RoutingAddress(2, new CompoundId(0, 1), controller.Value);
                sender.Send(message, false);
            }
        }

        private void deviceList_OnDeviceRemoved(object callbackSender, DeviceListChangedEventArgs e)
        {
            bool isReconnect = false;
            lock (monitorSites)
            {
                // Only removals of monitored controllers trigger an early run; the lock covers
                // just the lookup, and the event is set outside it.
                if (monitorSites.ContainsKey(e.Connection.LogicalDeviceAddress))
                    isReconnect = true;
            }

            if (isReconnect)
                disconnectEvent.Set();
        }

        protected override int WaitTimeout { get { return 20000; } }

        protected override ICollection<WaitHandle> BuildWaitHandles()
        {
            return new List<WaitHandle> { disconnectEvent };
        }

        /// <summary>
        /// Every trigger leads to the same full pass; the index is not used.
        /// </summary>
        protected override void Process(int triggerIndex) { connectControllers(); }
    }
}
