/*
 * Keeps a table of event subscriptions keyed by the registration id that the event manager service
 * returns, and runs a self-renewing asynchronous poll that fetches recent events and hands each
 * receiver the events of its registrations. RegisterForEvents adds an entry and starts a poll when
 * none is outstanding. UnregisterFromEvents removes entries and clears the polling flag once the
 * table is empty, so the next poll completion ends the loop instead of renewing it.
 * OnPollingResult ends the request, groups the returned packages per receiver under the listeners
 * lock, calls receivers after releasing it, then begins the next request while polling is still
 * set. Subclasses supply the begin/end pair of the poll call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;
using Ixdalin.Vms.SDK.Internal.Helpers;

namespace Ixdalin.Vms.SDK.Internal.ManagerHelpers
{
    /// <summary>
    /// Pairs a receiver with the event-type and device filters of one registration; a null or empty
    /// filter matches everything.
    /// </summary>
    internal class EventReceiverDescriptor
    {
        private readonly string[] eventTypes;
        private readonly BigId[] deviceIds;

        public EventReceiverDescriptor(EventReceiver receiver, string[] eventTypes, BigId[] deviceIds)
        {
            EventReceiver = receiver;

            this.eventTypes = eventTypes;
            this.deviceIds = deviceIds;
        }

        public EventReceiver EventReceiver { get; }

        /// <summary>
        /// An event matches only when both filters pass; for example eventTypes null and deviceIds
        /// {A} accepts any event type from device A but nothing from device B.
        /// </summary>
        public bool IsSubscribed(DeviceEvent deviceEvent)
        {
            bool subscribedForEventType = eventTypes == null ||
                                          eventTypes.Length == 0 ||
                                          eventTypes.Contains(deviceEvent.EventType);
            bool subscribedForDeviceId = deviceIds == null ||
                                         deviceIds.Length == 0 ||
                                         deviceIds.Contains(deviceEvent.DeviceId);

            return subscribedForEventType &&
                   subscribedForDeviceId;
        }
    }

    internal abstract class EventDispatcherBase : IEventDispatcher
    {
        protected abstract IAsyncResult BeginGetRecentEvents(AsyncCallback asyncCallback, object asyncState);
        protected abstract EventsResult EndGetRecentEvents(IAsyncResult asyncResult);

        /// <summary>
        /// Set while subscriptions want polling to continue; OnPollingResult reads it to decide
        /// whether to renew, and clearing it lets the outstanding request finish without a
        /// follow-up.
        /// </summary>
        private volatile bool polling;
        /// <summary>
        /// True while a poll request is outstanding; written under the listeners lock.
        /// </summary>
        private bool pollPending;
        /// <summary>
        /// Maps the registration id returned by the event manager service to the receiver and
        /// filters of that registration; also serves as the lock object for the dispatcher's state.
        /// </summary>
        private readonly Dictionary<long, EventReceiverDescriptor> listeners = new Dictionary<long, EventReceiverDescriptor>();
        private readonly IEventManagerSdkService eventManagerSdkService;
        private readonly ISdkLogger sdkLogger;

        protected EventDispatcherBase(IEventManagerSdkService eventManagerSdkService, ISdkLogger sdkLogger)
        {
            this.eventManagerSdkService = eventManagerSdkService;
            this.sdkLogger = sdkLogger;
        }

        /// <summary>
        /// Returns false without registering when deviceIds is given but holds no non-empty id, so
        /// an empty or all-empty device list does not become a subscription for every device; a
        /// null deviceIds stays null and matches all devices.
        /// </summary>
        public bool RegisterForEvents(EventReceiver eventReceiver, string[] eventTypes, BigId[] deviceIds)
        {
            if (eventReceiver == null)
                throw new SdkException("Parameter 'eventReceiver' can not be null.");
            if (eventTypes != null && eventTypes.Any(string.IsNullOrEmpty))
                throw new SdkException("Items of parameter 'eventTypes' can not be null or empty.");
            var nonEmptyDeviceIds = deviceIds?.Where(id => !id.IsEmpty).ToArray();
            if (nonEmptyDeviceIds != null && !nonEmptyDeviceIds.Any())
                return false;

            lock (listeners)
            {
                // Checked before the add, so polling starts on the transition from zero
                // subscribers to one, or again when no poll request is outstanding.
                bool isFirstSubscriber = !listeners.Any();
                // The service registration runs inside the lock, and its returned id becomes the
                // key; Dictionary.Add throws if that id is already present.
                long resposeId = eventManagerSdkService.RegisterForEvents(eventTypes, nonEmptyDeviceIds);
                listeners.Add(resposeId, new EventReceiverDescriptor(eventReceiver, eventTypes, nonEmptyDeviceIds));

                if (isFirstSubscriber || !pollPending)
                    StartEventPolling();
            }

            return true;
        }

        /// <summary>
        /// Returns true even when the receiver had no registrations. Each matching registration is
        /// removed from the table, the polling flag is cleared as soon as the table empties, and
        /// the id is then unregistered from the service while the lock is held.
        /// </summary>
        public bool UnregisterFromEvents(EventReceiver eventReceiver)
        {
            if (eventReceiver == null)
                throw new SdkException("Parameter 'eventReceiver' can not be null.");

            lock (listeners)
            {
                if (!listeners.Values.Any(s => s.EventReceiver.Equals(eventReceiver)))
                    return true;

                List<long> subscriptionKeys =
                    listeners.Where(kvp => ReferenceEquals(kvp.Value.EventReceiver, eventReceiver)).Select(kvp => kvp.Key).ToList();
                foreach (long subscriptionKey in subscriptionKeys)
                {
                    listeners.Remove(subscriptionKey);
                    if (!listeners.Any())
                        StopPolling();

                    eventManagerSdkService.UnregisterFromEvents(subscriptionKey);
                }
            }
            return true;
        }

        /// <summary>
        /// Snapshots the receivers under the lock and unregisters them one by one after releasing
        /// it; each call takes the lock again, and a receiver with several registrations appears
        /// several times in the snapshot, where the later calls find nothing left and return.
        /// </summary>
        public void UnregisterAllReceivers()
        {
            List<EventReceiver> allReceivers;
            lock (listeners)
            {
                allReceivers = listeners.Select(l => l.Value.EventReceiver).ToList();
            }

            foreach (EventReceiver receiver in allReceivers)
            {
                UnregisterFromEvents(receiver);
            }
        }

        /// <summary>
        /// Matches events against each registration's own filters rather than by registration id,
        /// merging results per receiver, so a receiver with two matching registrations gets a
        /// matching event once per registration. Receivers are called only after the lock is
        /// released.
        /// </summary>
        public void DispatchEvents(IEnumerable<DeviceEvent> events)
        {
            List<DeviceEvent> eventList = events.ToList();
            var dispatchingEvents = new Dictionary<EventReceiver, List<DeviceEvent>>();

            lock (listeners)
            {
                foreach (EventReceiverDescriptor listener in listeners.Values)
                {
                    List<DeviceEvent> deviceEventsForListener = eventList.Where(e => listener.IsSubscribed(e)).ToList();
                    if (deviceEventsForListener.Any())
                    {
                        List<DeviceEvent> existingEvents;
                        if (dispatchingEvents.TryGetValue(listener.EventReceiver, out existingEvents))
                            existingEvents.AddRange(deviceEventsForListener);
                        else
                            dispatchingEvents.Add(listener.EventReceiver, deviceEventsForListener);
                    }
                }
            }

            DispatchEventsInternal(dispatchingEvents);
        }

        /// <summary>
        /// Invokes OnEvent once per event per receiver, each wrapped in Call with clearing
        /// disabled, so an exception that IsCatchRequired accepts is logged and the remaining
        /// events are still delivered.
        /// </summary>
        private void DispatchEventsInternal(Dictionary<EventReceiver, List<DeviceEvent>> dispatchingEvents)
        {
            foreach (KeyValuePair<EventReceiver, List<DeviceEvent>> deviceEventsForListener in dispatchingEvents)
            {
                foreach (DeviceEvent deviceEvent in deviceEventsForListener.Value)
                {
                    Call(() => deviceEventsForListener.Key.OnEvent(deviceEvent.ToEventData()), false);
                }
            }
        }

        /// <summary>
        /// Runs under the listeners lock when called from RegisterForEvents. Sets polling, then
        /// begins a request only if none is outstanding; if the begin call throws, pollPending is
        /// reset before rethrowing so a later registration can try again.
        /// </summary>
        private void StartEventPolling()
        {
            polling = true;
            if (pollPending)
                return;
            pollPending = true;
            try
            {
                BeginGetRecentEvents(OnPollingResult, null);
            }
            catch
            {
                pollPending = false;
                throw;
            }
        }

        /// <summary>
        /// Completion callback of each poll request. A failed end call leaves eventsResult null
        /// and, for a faulted service, clears listeners and polling, so the check below then ends
        /// the loop with pollPending reset.
        /// </summary>
        private void OnPollingResult(IAsyncResult asyncResult)
        {
            EventsResult eventsResult = null;
            Call(() => eventsResult = EndGetRecentEvents(asyncResult), true);

            lock (listeners)
            {
                if (!polling)
                {
                    pollPending = false;
                    return;
                }
            }

            var dispatchingEvents = new Dictionary<EventReceiver, List<DeviceEvent>>();

            lock (listeners)
            {
                // Only packages whose registration ids are still in the table are delivered; an id
                // removed after the request began is skipped.
                if (eventsResult != null)
                {
                    foreach (EventPackage eventPackage in eventsResult.EventPackages)
                    {
                        foreach (long registrationId in eventPackage.RegistrationIds)
                        {
                            EventReceiverDescriptor listener;
                            if (listeners.TryGetValue(registrationId, out listener))
                            {
                                // 1 event can now be sent to multiple event receivers for multiple registrations
                                // => consolidate following the various listener
                                List<DeviceEvent> existingEvents;
                                if (dispatchingEvents.TryGetValue(listener.EventReceiver, out existingEvents))
                                {
                                    existingEvents.AddRange(eventPackage.Events);
                                }
                                else
                                {
                                    // Copies the package's events into a new list, so later
                                    // AddRange calls for other packages extend this copy and not
                                    // the package's own collection.
                                    dispatchingEvents.Add(listener.EventReceiver, eventPackage.Events.ToList());
                                }
                            }
                        }
                    }
                }
            }
            DispatchEventsInternal(dispatchingEvents);

            // Renewal is decided under the lock; when polling was cleared meanwhile, pollPending
            // drops so the next StartEventPolling can begin a request.
            bool renew;
            lock (listeners)
            {
                renew = polling;
                if (!renew)
                    pollPending = false;
            }
            if (renew)
            {
                bool started = false;
                // If beginning the next request fails, pollPending is reset so a later
                // RegisterForEvents starts polling again.
                Call(() => { BeginGetRecentEvents(OnPollingResult, null); started = true; }, true);
                if (!started)
                {
                    lock (listeners)
                    {
                        pollPending = false;
                    }
                }
            }
        }

        /// <summary>
        /// Calls given method, catches and logs known exceptions.
        /// 
        /// Exception can be thrown when Server Service was closed / NULL was returned / event subscriber throws exception.
        /// </summary>
        /// <param name="action">Method to call.</param>
        /// <param name="clearListenersOnException">Do we need to clear listeners (and thus stop polling) if error occured during call.</param>
        private void Call(System.Action action, bool clearListenersOnException)
        {
            try
            {
                action();
            }
            catch (Exception exception) when (exception.IsCatchRequired(true))
            {
                sdkLogger?.WriteLog("Internal exception in EventManager", exception);

                if (clearListenersOnException)
                {
                    // Only a communication exception that marks the service as faulted wipes the
                    // registrations and stops polling; other caught exceptions are just logged.
                    SdkCommunicationException communicationException = exception as SdkCommunicationException;
                    if (communicationException != null && communicationException.IsSdkServiceFaulted)
                    {
                        lock (listeners)
                        {
                            listeners.Clear();
                            polling = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only clears the flag; an outstanding request still completes, and its callback resets
        /// pollPending instead of renewing.
        /// </summary>
        private void StopPolling()
        {
            polling = false;
        }

    }
}
