/*
 * Connects the COM connection point of a wrapped container to .NET event subscription. Each add_
 * method finds the connection point on first use, creates one sink helper per handler, registers
 * it with Advise and keeps it, with its cookie, in one shared list. Each remove_ method looks in
 * that list for the first helper whose delegate for its event equals the handler, unadvises it,
 * and releases the connection point if that helper was the only one left. All event pairs share
 * the same list, the same connection point and the same lock on this instance, so the connection
 * point stays alive while any handler of any event is subscribed.
 */
namespace talvaFen
{
    internal sealed partial class _IIvBind2Events_EventProvider : talvaFen._IIvBind2Events_Event, global::System.IDisposable
    {
        /// <summary>
        /// Source of the connection point, set once by the constructor. Init queries it again every
        /// time a handler is added after the connection point has been released.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
            m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscribed handler, across all events, in subscription order.
        /// It is null before the first add and null again after the last remove, so every remove
        /// method tests it for null first.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface. Null means it has not been found yet or was
        /// released by a remove, and the add methods take that null as the signal to call Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Finds the connection point and starts a new empty helper list. Only the add methods call
        /// it, while holding the lock and only when m_ConnectionPoint is null. If
        /// FindConnectionPoint throws, the exception leaves the add method, m_ConnectionPoint stays
        /// null and the next add tries again.
        /// </summary>
        private void Init()
        {
            // Set by FindConnectionPoint below; it stays null only if that call throws.
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // These 16 bytes form the interface ID of the event source that the container is asked
            // for. The value is passed by ref because the FindConnectionPoint signature requires
            // it.
            System.Guid eventsGuid = new System.Guid(new byte[] {
                208, 46, 83, 117, 179, 118, 216, 78, 189, 18, 149, 106, 43, 183, 69, 196 });
            // A failing HRESULT from the container comes back as an exception, so the two
            // assignments below run only after a successful lookup.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out pCP);
            // pCP already has the IConnectionPoint type, so this line only stores it in the field.
            m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // Replacing the list here loses no subscriptions. Init runs only while
            // m_ConnectionPoint is null, and in this code that happens only before the first add
            // or right after a remove has set the list to null as well.
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes a handler to OnZoneNew. It makes sure the connection point exists, advises a
        /// new sink helper and records that helper so remove_OnZoneNew can find it by handler.
        /// Adding the same handler twice creates two helpers, two cookies and two registrations.
        /// </summary>
        public void add_OnZoneNew(talvaFen._IIvBind2Events_OnZoneNewEventHandler
                handler)
        {
            // Every add and remove locks this same instance, so the helper list and the connection
            // point always change together. Any outside code that also locks this instance will
            // contend with these methods.
            global::System.Threading.Monitor.Enter((object)this);
            // The finally releases the lock even when Init, Advise or the list insert throws.
            try
            {
                // After the last handler of any event has been removed, this field is null again,
                // so the next subscription of any event runs Init a second time.
                if ((m_ConnectionPoint == null))
                {
                    // Init also replaces m_aEventSinkHelpers, which is still null here after a
                    // full release.
                    this.Init();
                }
                // Each handler gets its own helper with its own cookie, so each subscription can
                // be unadvised on its own without disturbing the others.
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                // Advise overwrites this starting value with the cookie for the new registration.
                int cookie = 0;
                // Registers the helper as a sink on the connection point. If this throws, the
                // helper is never stored, so a later remove finds nothing to unadvise.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is kept on the helper because Unadvise later needs exactly this value
                // to end this one registration.
                sinkHelper.m_dwCookie = cookie;
                // Only the OnZoneNew field is set on this helper. The remove methods for other
                // events skip any helper whose field for their event is null.
                sinkHelper.m_OnZoneNewDelegate = handler;
                // The helper is added only after Advise succeeds, so every entry in the list has a
                // cookie the connection point issued.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // This runs on every path out of the try, including exceptions.
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Unsubscribes a handler from OnZoneNew. Calling it before any add, or with a handler that
        /// was never added, changes nothing. If the handler was added twice, each call removes only
        /// the earliest matching helper.
        /// </summary>
        public void remove_OnZoneNew(talvaFen._IIvBind2Events_OnZoneNewEventHandler
            handler)
        {
            // Takes the same lock as the add methods, so a remove never sees a helper that is only
            // half registered.
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                // The list is null when nothing has been added yet or after the last helper was
                // removed; in both cases there is nothing to unadvise.
                if ((m_aEventSinkHelpers != null))
                {
                    // This count covers helpers for every event, not only OnZoneNew, so the
                    // release below depends on all subscriptions.
                    int count = m_aEventSinkHelpers.Count;
                    // Together with the loop below, this scans from the front, so the earliest
                    // subscription of a duplicated handler is removed first.
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        // Every entry in the list is an _IIvBind2Events_SinkHelper added by one of
                        // the add methods, so this cast matches what is stored.
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // Delegate.Equals compares target and method, so a newly built delegate
                        // for the same method on the same object still matches. The null test
                        // skips helpers that were created for other events.
                        if (((sinkHelper.m_OnZoneNewDelegate != null)
                                    && (sinkHelper.m_OnZoneNewDelegate.Equals(
                                        handler) == true)))
                        {
                            // The helper leaves the list before Unadvise runs. If Unadvise throws,
                            // the entry is already gone, and the lock is still released by the
                            // finally.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise with the cookie saved at subscription ends only this
                            // helper's registration.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with helpers [A, B], removing A sees a count of 2,
                            // unadvises A and breaks, keeping the connection point for B. Removing
                            // B later sees a count of 1 and goes on to the release.
                            if ((count > 1))
                            {
                                // The loop stops right after RemoveAt, so it never reads past the
                                // shortened list with the old count.
                                break;
                            }
                            // Reached only when the removed helper was the last one in the list.
                            // The runtime wrapper's reference to the connection point is released
                            // before the field is cleared.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            // Clearing this field is what makes the next add call Init again.
                            m_ConnectionPoint = null;
                            // Setting the list to null together with the connection point keeps
                            // the rule that the two are either both null or both set.
                            m_aEventSinkHelpers = null;
                            // The match was found and handled, so the scan ends.
                            break;
                        }
                    }
                }
            }
            finally
            {
                // The lock is released whether or not a helper matched.
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnZoneUpdate. It follows the same find-or-create, advise and
        /// record steps as every other add method here, and shares their list and connection point.
        /// </summary>
        public void add_OnZoneUpdate(talvaFen._IIvBind2Events_OnZoneUpdateEventHandler
                handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                // The connection point may already exist because of a subscription to a different
                // event; in that case it is reused.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // Each Advise call here gets a cookie distinct from those of helpers already
                // registered on this connection point.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the OnZoneUpdate delegate is set, so this helper can be found only by
                // remove_OnZoneUpdate.
                sinkHelper.m_OnZoneUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Removes the earliest helper whose OnZoneUpdate delegate equals the handler and unadvises
        /// it. An OnZoneNew helper built from the same delegate object is left alone, because its
        /// OnZoneUpdate field is null.
        /// </summary>
        public void remove_OnZoneUpdate(talvaFen._IIvBind2Events_OnZoneUpdateEventHandler
            handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    // Example: with one OnZoneNew helper and one OnZoneUpdate helper, the count is
                    // 2, so removing the OnZoneUpdate handler keeps the connection point alive for
                    // OnZoneNew.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // Matches on this event's field only. A null handler never matches,
                        // because a helper's field is non-null when this test reaches Equals.
                        if (((sinkHelper.m_OnZoneUpdateDelegate != null)
                                    && (sinkHelper.m_OnZoneUpdateDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The test uses the count taken before RemoveAt, so a value of 1 means
                            // the list is now empty.
                            if ((count > 1))
                            {
                                break;
                            }
                            // Releasing here, while the lock is still held, means no add can use
                            // the connection point between its release and the null assignment
                            // below.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnZoneDelete through its own sink helper and cookie, added to
        /// the shared list.
        /// </summary>
        public void add_OnZoneDelete(talvaFen._IIvBind2Events_OnZoneDeleteEventHandler
                handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                // Every add method checks this field rather than the list, and the two become null
                // at the same moment in the remove methods.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // If the connection point was released by another thread's remove, that remove
                // finished under the same lock, so this line sees the new connection point from
                // Init.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The helper now carries both the cookie and the OnZoneDelete handler that the
                // remove method compares against.
                sinkHelper.m_OnZoneDeleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Unsubscribes one OnZoneDelete registration, matching on the delegate rather than on the
        /// cookie, which callers never see.
        /// </summary>
        public void remove_OnZoneDelete(talvaFen._IIvBind2Events_OnZoneDeleteEventHandler
            handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                // If the list is null, a handler that was never added produces no error.
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // Helpers for other events have a null OnZoneDelete field and are skipped,
                        // so only OnZoneDelete subscriptions are candidates.
                        if (((sinkHelper.m_OnZoneDeleteDelegate != null)
                                    && (sinkHelper.m_OnZoneDeleteDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie came from Advise in add_OnZoneDelete, on this same
                            // connection point.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnZonePrepopulate. The first subscription of any event on a new
        /// or released provider triggers Init here.
        /// </summary>
        public void add_OnZonePrepopulate(talvaFen._IIvBind2Events_OnZonePrepopulateEventHandler
                handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // Advise runs under the lock, so the cookie and the list entry are recorded before
                // any other add or remove can run.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the OnZonePrepopulate field is set, which ties this helper to
                // remove_OnZonePrepopulate.
                sinkHelper.m_OnZonePrepopulateDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Unsubscribes the earliest OnZonePrepopulate registration that matches the handler; later
        /// duplicates stay registered.
        /// </summary>
        public void remove_OnZonePrepopulate(talvaFen._IIvBind2Events_OnZonePrepopulateEventHandler
            handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    // Example: three helpers in the list give a count of 3, so a match only
                    // unadvises and breaks, leaving two registrations and the connection point in
                    // place.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // The lookup is linear in the number of helpers across all events.
                        if (((sinkHelper.m_OnZonePrepopulateDelegate != null)
                                    && (sinkHelper.m_OnZonePrepopulateDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // With a count of 1 the list is now empty, so the code goes on to
                            // release the connection point.
                            if ((count > 1))
                            {
                                break;
                            }
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnZonePrepopulateComplete, sharing the list and connection point
        /// with every other event.
        /// </summary>
        public void add_OnZonePrepopulateComplete(
            talvaFen._IIvBind2Events_OnZonePrepopulateCompleteEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // The out cookie is what later allows this single registration to be unadvised.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the OnZonePrepopulateComplete field is set on this helper.
                sinkHelper.m_OnZonePrepopulateCompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Unadvises and drops the first helper whose OnZonePrepopulateComplete delegate equals the
        /// handler.
        /// </summary>
        public void remove_OnZonePrepopulateComplete(
            talvaFen._IIvBind2Events_OnZonePrepopulateCompleteEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // The field is tested for null before Equals is called on it, so a helper
                        // for another event cannot cause a null dereference.
                        if (((sinkHelper.m_OnZonePrepopulateCompleteDelegate != null)
                                    && (sinkHelper.m_OnZonePrepopulateCompleteDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // Only the last remaining subscription of any event reaches this
                            // release.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnZoneRequestCancel with a new helper, cookie and list entry.
        /// </summary>
        public void add_OnZoneRequestCancel(
            talvaFen._IIvBind2Events_OnZoneRequestCancelEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // If the connection point rejects the sink, the exception passes through after the
                // finally releases the lock, and the list is unchanged.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The OnZoneRequestCancel field is the only one this helper carries.
                sinkHelper.m_OnZoneRequestCancelDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Removes one OnZoneRequestCancel subscription, the first in subscription order that
        /// matches.
        /// </summary>
        public void remove_OnZoneRequestCancel(
            talvaFen._IIvBind2Events_OnZoneRequestCancelEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    // The count includes helpers for zone, detector and relay events alike.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // A different delegate instance for the same target and method still
                        // matches, because Equals compares those rather than references.
                        if (((sinkHelper.m_OnZoneRequestCancelDelegate != null)
                                    && (sinkHelper.m_OnZoneRequestCancelDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // After this release, a later add of any event gets a new connection
                            // point through Init.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnZoneServerDisconnect using the same shared list and connection
        /// point.
        /// </summary>
        public void add_OnZoneServerDisconnect(
            talvaFen._IIvBind2Events_OnZoneServerDisconnectEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // This registration is independent of any other helper; it gets its own cookie
                // even for a handler already subscribed to another event.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // This helper can be matched only by remove_OnZoneServerDisconnect.
                sinkHelper.m_OnZoneServerDisconnectDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Unsubscribes one matching OnZoneServerDisconnect handler and releases the connection
        /// point if that was the last helper of any event.
        /// </summary>
        public void remove_OnZoneServerDisconnect(
            talvaFen._IIvBind2Events_OnZoneServerDisconnectEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // Only helpers whose OnZoneServerDisconnect field is set can match.
                        if (((sinkHelper.m_OnZoneServerDisconnectDelegate != null)
                                    && (sinkHelper.m_OnZoneServerDisconnectDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: a single helper gives a count of 1, so after RemoveAt and
                            // Unadvise the code falls through to the release below.
                            if ((count > 1))
                            {
                                break;
                            }
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnDetectorNew. Detector events use the same connection point as
        /// the zone events.
        /// </summary>
        public void add_OnDetectorNew(talvaFen._IIvBind2Events_OnDetectorNewEventHandler
                handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // The helper is registered with the same connection point whether or not zone
                // handlers already exist.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the OnDetectorNew field is set on this helper.
                sinkHelper.m_OnDetectorNewDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Removes the earliest helper whose OnDetectorNew delegate equals the handler; zone and
        /// relay helpers are passed over.
        /// </summary>
        public void remove_OnDetectorNew(
            talvaFen._IIvBind2Events_OnDetectorNewEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // A helper is picked on this event's field alone, so one handler
                        // subscribed to both OnZoneNew and OnDetectorNew is removed from each
                        // event separately.
                        if (((sinkHelper.m_OnDetectorNewDelegate != null)
                                    && (sinkHelper.m_OnDetectorNewDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // More than one helper before removal means others remain, so the
                            // connection point is kept.
                            if ((count > 1))
                            {
                                break;
                            }
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnDetectorUpdate with a new helper and cookie.
        /// </summary>
        public void add_OnDetectorUpdate(
            talvaFen._IIvBind2Events_OnDetectorUpdateEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // A failure here leaves any connection point found by Init in place, with no
                // helper stored for this handler.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The OnDetectorUpdate field identifies this helper to the matching remove method.
                sinkHelper.m_OnDetectorUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Unsubscribes one OnDetectorUpdate registration; a handler that was never added changes
        /// nothing.
        /// </summary>
        public void remove_OnDetectorUpdate(
            talvaFen._IIvBind2Events_OnDetectorUpdateEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // The null test and Equals together ensure that only OnDetectorUpdate
                        // helpers equal to this handler are removed.
                        if (((sinkHelper.m_OnDetectorUpdateDelegate != null)
                                    && (sinkHelper.m_OnDetectorUpdateDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // This release leaves the list and the connection point null until the
                            // next add.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnDetectorDelete through its own sink helper.
        /// </summary>
        public void add_OnDetectorDelete(
            talvaFen._IIvBind2Events_OnDetectorDeleteEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // The cookie returned here is kept on the helper for the Unadvise in
                // remove_OnDetectorDelete.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only OnDetectorDelete is set on this helper.
                sinkHelper.m_OnDetectorDeleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Removes the first matching OnDetectorDelete helper and unadvises it.
        /// </summary>
        public void remove_OnDetectorDelete(
            talvaFen._IIvBind2Events_OnDetectorDeleteEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // Each call checks helpers in the order they were added.
                        if (((sinkHelper.m_OnDetectorDeleteDelegate != null)
                                    && (sinkHelper.m_OnDetectorDeleteDelegate.Equals(
                                        handler) == true)))
                        {
                            // RemoveAt shifts the later entries down, which is harmless because
                            // the loop ends right after.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnDetectorPrepopulate, running Init first if no connection point
        /// is held.
        /// </summary>
        public void add_OnDetectorPrepopulate(
            talvaFen._IIvBind2Events_OnDetectorPrepopulateEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // Advise is called on the connection point shared by all events.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // This helper is tied to OnDetectorPrepopulate alone.
                sinkHelper.m_OnDetectorPrepopulateDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Unsubscribes the earliest matching OnDetectorPrepopulate handler.
        /// </summary>
        public void remove_OnDetectorPrepopulate(
            talvaFen._IIvBind2Events_OnDetectorPrepopulateEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // Helpers for other events leave this field null and are skipped.
                        if (((sinkHelper.m_OnDetectorPrepopulateDelegate != null)
                                    && (sinkHelper.m_OnDetectorPrepopulateDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // The connection point is released only after the final helper has
                            // been unadvised.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnDetectorPrepopulateComplete with its own helper and cookie.
        /// </summary>
        public void add_OnDetectorPrepopulateComplete(
            talvaFen._IIvBind2Events_OnDetectorPrepopulateCompleteEventHandler
                handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // A new registration is made for every call, even if an equal handler is already
                // subscribed.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the OnDetectorPrepopulateComplete field is set.
                sinkHelper.m_OnDetectorPrepopulateCompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Removes one OnDetectorPrepopulateComplete subscription that matches the handler.
        /// </summary>
        public void remove_OnDetectorPrepopulateComplete(
            talvaFen._IIvBind2Events_OnDetectorPrepopulateCompleteEventHandler
                handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // A match requires a non-null field for this event that equals the
                        // handler.
                        if (((sinkHelper.m_OnDetectorPrepopulateCompleteDelegate
                                    != null)
                                    && (sinkHelper.m_OnDetectorPrepopulateCompleteDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // Reached only when this event's helper was the only entry left in the
                            // list.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnDetectorRequestCancel through the shared connection point.
        /// </summary>
        public void add_OnDetectorRequestCancel(
            talvaFen._IIvBind2Events_OnDetectorRequestCancelEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // The registration is made under the lock, so its cookie is recorded before
                // another thread can remove anything.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // This helper carries only the OnDetectorRequestCancel handler.
                sinkHelper.m_OnDetectorRequestCancelDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Unsubscribes the first OnDetectorRequestCancel helper whose delegate equals the handler.
        /// </summary>
        public void remove_OnDetectorRequestCancel(
            talvaFen._IIvBind2Events_OnDetectorRequestCancelEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // Other events' helpers have a null field here and never match.
                        if (((sinkHelper.m_OnDetectorRequestCancelDelegate != null)
                                    && (sinkHelper.m_OnDetectorRequestCancelDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // Releasing here ends the provider's hold on the connection point
                            // until the next add.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnDetectorServerDisconnect with a new sink helper and cookie.
        /// </summary>
        public void add_OnDetectorServerDisconnect(
            talvaFen._IIvBind2Events_OnDetectorServerDisconnectEventHandler
                handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // A new cookie is issued for this helper alone.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only OnDetectorServerDisconnect is set on the helper.
                sinkHelper.m_OnDetectorServerDisconnectDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Removes the earliest matching OnDetectorServerDisconnect subscription and unadvises it.
        /// </summary>
        public void remove_OnDetectorServerDisconnect(
            talvaFen._IIvBind2Events_OnDetectorServerDisconnectEventHandler
                handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // Only a helper with this event's delegate set and equal to the handler is
                        // removed.
                        if (((sinkHelper.m_OnDetectorServerDisconnectDelegate != null)
                                    && (sinkHelper.m_OnDetectorServerDisconnectDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // Runs only when no other helper of any event remains.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Subscribes a handler to OnRelayStateChange, the one relay event, through the same list
        /// and connection point as the zone and detector events.
        /// </summary>
        public void add_OnRelayStateChange(
            talvaFen._IIvBind2Events_OnRelayStateChangeEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                    new talvaFen._IIvBind2Events_SinkHelper();
                int cookie = 0;
                // Relay handlers are advised on the same connection point as all other events.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the OnRelayStateChange field is set on this helper.
                sinkHelper.m_OnRelayStateChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Unsubscribes the first OnRelayStateChange helper that matches the handler, and releases
        /// the connection point when it was the last helper.
        /// </summary>
        public void remove_OnRelayStateChange(
            talvaFen._IIvBind2Events_OnRelayStateChangeEventHandler handler)
        {
            global::System.Threading.Monitor.Enter((object)this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        talvaFen._IIvBind2Events_SinkHelper sinkHelper =
                            ((talvaFen._IIvBind2Events_SinkHelper)(m_aEventSinkHelpers[
                                index]));
                        // A helper made for any zone or detector event has this field null and is
                        // skipped.
                        if (((sinkHelper.m_OnRelayStateChangeDelegate != null)
                                    && (sinkHelper.m_OnRelayStateChangeDelegate.Equals(
                                        handler) == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // Releasing here, like every other release in this class, leaves both
                            // fields null so the next add starts over through Init.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }
        /// <summary>
        /// Casts the container to IConnectionPointContainer, so an object that does not support
        /// that interface makes the constructor throw InvalidCastException. No connection point is
        /// looked up until the first add.
        /// </summary>
        public _IIvBind2Events_EventProvider(object container)
        {
            m_ConnectionPointContainer =
                ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Looks up Finalize on object through reflection and invokes it on this instance, then
        /// suppresses finalization. Dispose itself touches neither the helper list nor the
        /// connection point.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // After this call the garbage collector does not run this instance's finalizer.
            global::System.GC.SuppressFinalize((object)this);
        }
    }
}
