using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Threading.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Solrovia.Emcs.Utilities
{
    /// <summary>
    /// Carries one status change for one controller; Offline false means the controller came back
    /// online.
    /// </summary>
    public class RtuHeartbeatEventArgs : EventArgs
    {
        public RtuHeartbeatEventArgs(LogicalAddress address, bool offline)
        {
            RtuAddress = address;
            Offline = offline;
            // This overload is used for every status except a connected event coming online, so
            // Dialup stays false there.
            Dialup = false;
        }

        public RtuHeartbeatEventArgs(LogicalAddress address, bool offline, bool dialup)
        {
            RtuAddress = address;
            Offline = offline;
            Dialup = dialup;
        }

        public LogicalAddress RtuAddress { get; set; }

        public bool Offline { get; set; }

        public bool Dialup { get; set; }
    }

    /// <summary>
    /// This class monitors RTU status based on events the RTU's generates.
    /// 
    /// Events of the following type will bring controllers online
    /// Controller provisioned online
    /// Comms connected
    /// Controller reset
    /// Status change
    /// Generic
    /// 
    /// When the OfflineStatusChanged event triggers the application on the UI should remove the offline status 
    /// of the controller as it can bring controllers online with a wide range of events. (Alarms come from SAM Alarmdisplay app)
    /// </summary>
    public sealed class ControllerHeartbeatMonitor : IDisposable
    {
        private static readonly SolroviaLogger log =
          SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly object syncLock = new object();
        private Dictionary<LogicalAddress, ControllerHeartbeatDetail> rtus = new Dictionary<LogicalAddress, ControllerHeartbeatDetail>();
        private TimeSpan defaultTimeout;
        private readonly int minuteVariant;
        private Scheduler<LogicalAddress> controllerOfflineMonitor = new Scheduler<LogicalAddress>();
        private readonly Queue<RtuHeartbeatEventArgs> offlineQueue = new Queue<RtuHeartbeatEventArgs>();
        /// <summary>
        /// Seeded from the clock so that separate instances do not draw the same offsets.
        /// </summary>
        private Random rnd = new Random((int)DateTime.Now.Ticks);


        public ControllerHeartbeatMonitor(IList<LogicalAddress> rtus, TimeSpan defaultTimeout, int minuteVariant)
        {
            this.defaultTimeout = defaultTimeout;
            this.minuteVariant = minuteVariant;
            // Each site gets its own extra whole minutes, from 0 to minuteVariant - 1, so timeouts
            // do not all fire together. For example, a 30 minute default with a variant of 5 gives
            // 30 to 34 minutes.
            var m = rnd.Next(0,this.minuteVariant);

            //If the list of sites changes need to check if we have all the site addresses included
            lock (syncLock)
            {
                foreach (var rtu in rtus)
                {
                    if (!this.rtus.ContainsKey(rtu))
                    {
                        //initialize each device with a slight variant on heartbeat time.
                        this.rtus.Add(rtu, new ControllerHeartbeatDetail(rtu, DateTime.UtcNow, defaultTimeout.Add(new TimeSpan(0, m, 0)), true, false));
                    }

                    // A fresh offset is drawn for each address, including ones skipped as
                    // duplicates.
                    m = rnd.Next(0, minuteVariant);
                }
            }

            controllerOfflineMonitor.OnItemTimeout += controllerOfflineMonitor_OnItemTimeout;
        }

        public event EventHandler<RtuHeartbeatEventArgs> OfflineStatusChanged;

        public void Start()
        {
            lock (syncLock)
            {
                // Dispose sets the scheduler to null, so Start after Dispose does nothing.
                if (controllerOfflineMonitor != null)
                {
                    foreach (var rtuStatus in rtus)
                    {
                        // Only unmonitored entries are queued, so calling Start again does not
                        // queue a site twice. Sites added by AddSite are already queued.
                        if (!rtuStatus.Value.IsMonitored)
                        {
                            controllerOfflineMonitor.Enqueue(rtuStatus.Key, rtuStatus.Value.HeartbeatTime);
                            rtuStatus.Value.IsMonitored = true;
                        }
                    }

                    if (!controllerOfflineMonitor.IsStarted) controllerOfflineMonitor.Start();
                }
            }
        }

        public void Stop()
        {
            controllerOfflineMonitor.Stop();
        }

        public void RemoveAll()
        {
            lock (syncLock)
            {
                rtus.Clear();
                // Clears both the map and the scheduler so that no timeout fires for an address
                // that has no entry.
                controllerOfflineMonitor.RemoveAll();
            }
        }

        public void AddSite(LogicalAddress rtu)
        {
            // Uses the same random spread as the constructor.
            var m = rnd.Next(0, minuteVariant);
            AddSite(rtu, defaultTimeout.Add(new TimeSpan(0, m, 0)));
        }

        public void AddSite(LogicalAddress rtu, TimeSpan timeout)
        {
            lock (syncLock)
            {
                if (!rtus.ContainsKey(rtu))
                {
                    // Unlike the constructor, this queues the site at once, even before Start, and
                    // marks it as monitored.
                    rtus.Add(rtu, new ControllerHeartbeatDetail(rtu, DateTime.UtcNow, timeout, true, true));
                    controllerOfflineMonitor.Enqueue(rtu, timeout);
                }
            }
        }

        public void UpdateSiteList(IList<LogicalAddress> newSiteList)
        {
            // RemoveSite and AddSite take syncLock again. The lock is reentrant, so nesting them
            // here does not block.
            lock (syncLock)
            {
                //Find sites that are in both the old and the new list
                var commonSites = from newAddress in newSiteList
                                  join address in rtus.Keys on newAddress equals address
                                  select address;

                //Remove RTU addresses that aren't in the new list
                (from address in rtus.Keys
                 where !commonSites.Contains(address)
                 select address).ToList().ForEach(RemoveSite);

                //Add any new RTU addresses
                (from newAddress in newSiteList
                 where !commonSites.Contains(newAddress)
                 select newAddress).ToList().ForEach(AddSite);
            }
        }

        public void RemoveSite(LogicalAddress rtu)
        {
            lock (syncLock)
            {
                if (rtus.ContainsKey(rtu))
                {
                    controllerOfflineMonitor.Remove(rtu);
                    rtus.Remove(rtu);
                }
            }
        }

        /// <summary>
        /// Use when trying to process status. In general if something interesting is happening with a RTU we know it must be online 
        /// so record the offline status as offline = false.
        /// </summary>
        /// <param name="siteEvent"></param>
        /// 
        public void ProcessEvent(EventMessage siteEvent)
        {
            RtuHeartbeatEventArgs offlineStatus = null;
            var connected = siteEvent as ControllerConnectedEvent;

            if (connected != null)
            {
                //Ensure we get a heartbeat timeout from the next connection time in event. Events don't always have nextconection times
                if (connected.NextConnection != null)
                {
                    var heartbeatTimeout = connected.NextConnection.Value;

                    // A zero or negative next connection means no schedule is known. A restore
                    // gets a 2 minute check. Anything else gets an infinite timeout, which stops
                    // monitoring the site.
                    if (heartbeatTimeout.TotalSeconds <= 0)
                    {
                        heartbeatTimeout = ((connected.Restore) ? new TimeSpan(0, 2, 0) : Timeout.InfiniteTimeSpan);
                    }

                    // Adds an unknown address first, so that resetHeartbeatTime finds an entry to
                    // update.
                    AddSite(connected.EventAddress);
                    resetHeartbeatTime(connected.EventAddress, heartbeatTimeout);
                }
            }

            // A message that is not a ControllerEventMessage reaches the check as null, which
            // counts as bringing the controller online.
            if (shouldEventBringControllerOnline(siteEvent as ControllerEventMessage))
            {
                var rtuAddress = getControllerAddress(siteEvent);

                lock (syncLock)
                {
                    //Bring device online in monitor
                    if (rtuAddress != null && rtus.ContainsKey(rtuAddress))
                    {
                        // Refreshing LastEvent is what lets a pending timeout requeue the site
                        // instead of marking it offline.
                        rtus[rtuAddress].LastEvent = DateTime.UtcNow;
                        //if controller is offline we need to push online status otherwise don't push anything
                        if (rtus[rtuAddress].Offline)
                        {
                            rtus[rtuAddress].Offline = false;
                            if (connected != null)
                                offlineStatus = new RtuHeartbeatEventArgs(rtuAddress, false, connected.IsDialupType);
                            else
                                offlineStatus = new RtuHeartbeatEventArgs(rtuAddress, false);
                        }
                    }

                    if (offlineStatus != null)
                    {
                        lock (offlineQueue)
                        {
                            offlineQueue.Enqueue(offlineStatus);
                        }
                    }
                }

                // Listeners run after syncLock is released. They still run under the offlineQueue
                // lock, in the order the changes were queued.
                triggerQueuedOfflineStatuses();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public IDictionary<LogicalAddress, DateTime> ListQueueItems()
        {
            return controllerOfflineMonitor.ListQueueItems();
        }

        void controllerOfflineMonitor_OnItemTimeout(object sender, Scheduler<LogicalAddress>.ItemTimedOutEventArgs e)
        {
            RtuHeartbeatEventArgs offlineStatus = null;

            try
            {
                lock (syncLock)
                {
                    //Find the device and mark it offline
                    if (rtus.ContainsKey(e.Item))
                    {
                        //Check whether any recent events came through to update this rtu. The monitor isn't global, it can't see Rtu events generated by other instances of this application.
                        //If lastevent + heartbeatTime > now then a recent event was seen and we should simply requeue it and check next time.
                        if (rtus[e.Item].LastEvent.Add(rtus[e.Item].HeartbeatTime) > DateTime.UtcNow)
                        {
                            scheduleOfflineMonitor(e.Item, rtus[e.Item].HeartbeatTime);
                        }
                        else
                        {
                            rtus[e.Item].Offline = true;
                            // Clearing IsMonitored lets Start or a later connected event queue the
                            // site again.
                            rtus[e.Item].IsMonitored = false;
                            offlineStatus = new RtuHeartbeatEventArgs(e.Item, true);
                        }
                    }

                    if (offlineStatus != null)
                    {
                        lock (offlineQueue)
                        {
                            offlineQueue.Enqueue(offlineStatus);
                        }
                    }
                }

                triggerQueuedOfflineStatuses();
            }
            catch (Exception ex)
            {
                // An exception is logged here so it does not leave the scheduler's callback.
                if (log != null && log.IsErrorEnabled)
                    log.Error("Status Cache failed to mark a controller offline.", ex);
            }
        }

        private void triggerQueuedOfflineStatuses()
        {
            // With no subscribers the queue is kept, and it is delivered the next time a listener
            // is attached and a status is raised.
            if (OfflineStatusChanged != null)
            {
                lock (offlineQueue)
                {
                    while (offlineQueue.Count > 0)
                    {
                        OfflineStatusChanged(this, offlineQueue.Dequeue());
                    }
                }
            }
        }

        private void scheduleOfflineMonitor(LogicalAddress rtuAddress, TimeSpan heartbeatTime)
        {
            //We've seen no events within the heartbeat setting. This might indicate the RTU is offline

            //Reschedule item using last event + heartbeat time + 1 extra second as margin for error
            //delay is less than a minute, scheduler will hopefully marginally get it right.
            controllerOfflineMonitor.Replace(rtuAddress, (rtus[rtuAddress].LastEvent.Add(heartbeatTime + new TimeSpan(0, 0, 1))) - DateTime.UtcNow, true);
        }

        private static bool shouldEventBringControllerOnline(ControllerEventMessage controllerEvent)
        {
            var bringOnline = true;

            if (controllerEvent != null)
            {
                //Ignore alarm events. We process RTU status outside of snapshot data either coming from the SAM port
                //through the emcs.events services or through the Alarm Display application
                if (controllerEvent.LogicalSourceAddress.NodeType == NodeType.AlarmPort)
                {
                    bringOnline = false;
                }

                //Ignore comms disconnected events and slave RCU bypass events coming from comms router
                if (controllerEvent.EventType == ControllerEventType.CommsDisconnected ||
                    controllerEvent.EventType == ControllerEventType.SlaveRCUBypassed)
                {
                    bringOnline = false;
                }
                else if (controllerEvent.EventType == ControllerEventType.ProvisionedOnline)
                {
                    // A ProvisionedOnline event with Restore set is treated as provisioned
                    // offline.
                    if (controllerEvent.Restore) //Restore is provisioned offline
                    {
                        bringOnline = false;
                    }
                }
            }
            return bringOnline;
        }

        private static LogicalAddress getControllerAddress(EventMessage siteEvent)
        {
            // EmcsEvents only handles controller connected events and this event contains the logical address for the device (from FieldControllType) as the first parameter.
            //For all other events we can assume that the source address of the event is the device we're interested in.
            LogicalAddress controllerAddress;

            if (!(siteEvent is ControllerConnectedEvent))
            {
                controllerAddress = siteEvent.LogicalSourceAddress;
            }
            else
            {
                controllerAddress = (siteEvent).EventAddress;
            }

            // Controller addresses are rebuilt with object type Controller and instance 1, so that
            // they match the keys held in rtus.
            if (controllerAddress.NodeType == NodeType.Controller)
            {
                controllerAddress = new LogicalAddress(controllerAddress.SystemId, controllerAddress.NodeType, controllerAddress.NodeId, OpenAlveVikType.Controller, 1);
            }
            return controllerAddress;
        }

        private void resetHeartbeatTime(LogicalAddress rtuAddress, TimeSpan nextConnection)
        {
            if (rtuAddress == null) return;

            lock (syncLock)
            {
                if (rtus.ContainsKey(rtuAddress))
                {
                    var newTimeout = nextConnection;
                    var currentTimeout = rtus[rtuAddress].HeartbeatTime;

                    // An infinite timeout removes the site from the scheduler but keeps its entry,
                    // so later events can still bring it online.
                    if (newTimeout == Timeout.InfiniteTimeSpan)
                    {
                        controllerOfflineMonitor.Remove(rtuAddress);
                        rtus[rtuAddress].IsMonitored = false;
                    }
                    else
                    {
                        if (!rtus[rtuAddress].IsMonitored)
                        {
                            controllerOfflineMonitor.Enqueue(rtuAddress, newTimeout);
                            rtus[rtuAddress].IsMonitored = true;
                        }
                        //else check that new timeout is after old timeout - else we can ignore the change since it makes no difference 
                        //and might screw up the offline logic if using timeout values under a minute
                        else if (newTimeout < rtus[rtuAddress].HeartbeatTime || currentTimeout == Timeout.InfiniteTimeSpan)
                        {
                            // The delay is measured from the previous LastEvent, which is updated
                            // below.
                            controllerOfflineMonitor.Replace(rtuAddress, (rtus[rtuAddress].LastEvent.Add(newTimeout + new TimeSpan(0, 0, 1))) - DateTime.UtcNow, true);
                        }
                    }

                    // These are stored in every case, so a later timeout uses the new heartbeat
                    // and counts this call as the latest event.
                    rtus[rtuAddress].HeartbeatTime = newTimeout;
                    rtus[rtuAddress].LastEvent = DateTime.UtcNow;
                }
            }
        }

        public void Dispose()
        {
            lock (syncLock)
            {
                if (controllerOfflineMonitor != null)
                {
                    controllerOfflineMonitor.Dispose();
                    // Setting this to null stops Start from using a disposed scheduler.
                    controllerOfflineMonitor = null;
                }
            }
        }

        #region Nested type: ControllerHeartbeatDetail

        /// <summary>
        /// State for one site. Offline and IsMonitored change only while syncLock is held.
        /// </summary>
        private class ControllerHeartbeatDetail
        {
            public ControllerHeartbeatDetail(LogicalAddress address, DateTime lastEvent, TimeSpan heartbeatTime,
                                             bool offline, bool isMonitored)
            {
                Address = address;
                LastEvent = lastEvent;
                HeartbeatTime = heartbeatTime;
                Offline = offline;
                IsMonitored = isMonitored;
            }

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public LogicalAddress Address { get; set; }

            public DateTime LastEvent { get; set; }

            public TimeSpan HeartbeatTime { get; set; }

            public bool Offline { get; set; }

            public bool IsMonitored { get; set; }
        }

        #endregion
    }
}
