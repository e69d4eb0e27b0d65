/*
 * Bridges COM connection-point events to .NET delegates for three event interfaces. Each provider
 * wraps an object cast to IConnectionPointContainer. On the first handler added, it looks up one
 * connection point by a fixed interface id. Every add creates a new sink helper, advises it on
 * that connection point, stores the returned cookie and the delegate in the helper, and keeps the
 * helper in a shared list. Removal finds the first helper holding an equal delegate, unadvises it
 * by cookie, and releases the connection point once the provider's last helper is gone. All add
 * and remove calls are serialized by a lock on the provider instance.
 */
namespace TalvaNix {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    
    
    internal sealed partial class _IatLicensingEvents_EventProvider : _IatLicensingEvents_Event, System.IDisposable {
        
        /// <summary>
        /// The source object given to the constructor. Only Init reads it, and it is kept for the
        /// provider's lifetime so the connection point can be looked up again after a full release.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// The advised sink helpers, one per added handler, in the order they were added. It is
        /// null before the first add and again after the last removal; the remove methods treat
        /// null as nothing to do.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// The connection point shared by every subscription. Null means the next add must run Init
        /// first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the connection point for this event interface and starts an empty helper list. The
        /// id bytes are read in the byte order of the Guid(byte[]) constructor. If the lookup
        /// fails, interop throws before either field is assigned, so the next add tries again.
        /// </summary>
        private void Init() {
            IConnectionPoint pCP = null;
            System.Guid connectionPointGuid = new System.Guid(new byte[] {
                        (byte)99,
                        (byte)79,
                        (byte)218,
                        (byte)223,
                        (byte)164,
                        (byte)156,
                        (byte)202,
                        (byte)65,
                        (byte)171,
                        (byte)231,
                        (byte)138,
                        (byte)37,
                        (byte)17,
                        (byte)62,
                        (byte)28,
                        (byte)51});
            m_ConnectionPointContainer.FindConnectionPoint(ref connectionPointGuid, out pCP);
            m_ConnectionPoint = ((IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Runs Init lazily on the first subscription, then gives each handler its own sink helper
        /// and cookie. Adding the same delegate twice therefore creates two separate advisements.
        /// </summary>
        public void add_OnConnectionStatus(_IatLicensingEvents_OnConnectionStatusEventHandler eventSink) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IatLicensingEvents_SinkHelper sinkHelper = new _IatLicensingEvents_SinkHelper();
                int cookie = 0;
                // Advise must succeed before the helper is given its cookie and recorded. If it
                // throws, the list is unchanged and nothing needs undoing.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnConnectionStatusDelegate = eventSink;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Matches helpers by delegate equality, meaning the same target and method, and handles
        /// only the first match. An unknown or null sink, or a call before any add, changes
        /// nothing.
        /// </summary>
        public void remove_OnConnectionStatus(_IatLicensingEvents_OnConnectionStatusEventHandler eventSink) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    int eventCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventCount); index = (index + 1)) {
                        _IatLicensingEvents_SinkHelper sinkHelper = ((_IatLicensingEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnConnectionStatusDelegate != null) 
                                    && sinkHelper.m_OnConnectionStatusDelegate.Equals(eventSink))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // eventCount was read before RemoveAt, so a value of 1 means the list
                            // is now empty. Example: after two adds, the first removal sees 2 and
                            // keeps the connection. The second sees 1, releases the COM reference
                            // and nulls both fields, so a later add runs Init again.
                            if ((eventCount <= 1)) {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stopping after one match means a delegate added twice needs two
                            // remove calls. It also keeps the loop from indexing the shortened
                            // list with the old eventCount bound.
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when container does not implement
        /// IConnectionPointContainer. No COM call is made until the first add.
        /// </summary>
        public _IatLicensingEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            // Invokes Finalize on this instance through reflection. MethodInfo.Invoke dispatches
            // virtually, so a Finalize override on this type is the one that runs.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Runs after the explicit Finalize call so the garbage collector does not queue this
            // instance for finalization a second time.
            System.GC.SuppressFinalize(this);
        }
    }
    
    internal sealed partial class _IatInteractiveMessagingEvents_EventProvider : _IatInteractiveMessagingEvents_Event, System.IDisposable {
        
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One list holds helpers for all three events. A helper's event shows only in which of its
        /// delegate fields is non-null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same lookup as the other providers but with this interface's own id. Each run of Init
        /// replaces the helper list with an empty one.
        /// </summary>
        private void Init() {
            IConnectionPoint pCP = null;
            System.Guid connectionPointGuid = new System.Guid(new byte[] {
                        (byte)117,
                        (byte)87,
                        (byte)109,
                        (byte)161,
                        (byte)202,
                        (byte)225,
                        (byte)79,
                        (byte)76,
                        (byte)177,
                        (byte)151,
                        (byte)122,
                        (byte)181,
                        (byte)25,
                        (byte)129,
                        (byte)202,
                        (byte)227});
            m_ConnectionPointContainer.FindConnectionPoint(ref connectionPointGuid, out pCP);
            m_ConnectionPoint = ((IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Any of the three add methods may be the one that triggers Init; after that they all
        /// advise on the same connection point.
        /// </summary>
        public void add_OnConnectionStatus(_IatInteractiveMessagingEvents_OnConnectionStatusEventHandler eventSink) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IatInteractiveMessagingEvents_SinkHelper sinkHelper = new _IatInteractiveMessagingEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnConnectionStatusDelegate = eventSink;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_OnConnectionStatus(_IatInteractiveMessagingEvents_OnConnectionStatusEventHandler eventSink) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // The count covers helpers of all three events, not just OnConnectionStatus
                    // ones.
                    int eventCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventCount); index = (index + 1)) {
                        _IatInteractiveMessagingEvents_SinkHelper sinkHelper = ((_IatInteractiveMessagingEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnConnectionStatusDelegate != null) 
                                    && sinkHelper.m_OnConnectionStatusDelegate.Equals(eventSink))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Because the count spans every event, the connection point is
                            // released only when the provider's last handler of any kind goes.
                            // Removing the only OnConnectionStatus handler while an OnResponse
                            // handler remains keeps the connection open.
                            if ((eventCount <= 1)) {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Each subscription sets only its own delegate field on a new helper and leaves the other
        /// two null. That is why each remove method matches only helpers of its own event.
        /// </summary>
        public void add_OnResponse(_IatInteractiveMessagingEvents_OnResponseEventHandler eventSink) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IatInteractiveMessagingEvents_SinkHelper sinkHelper = new _IatInteractiveMessagingEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnResponseDelegate = eventSink;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_OnResponse(_IatInteractiveMessagingEvents_OnResponseEventHandler eventSink) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    int eventCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventCount); index = (index + 1)) {
                        _IatInteractiveMessagingEvents_SinkHelper sinkHelper = ((_IatInteractiveMessagingEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The null check skips helpers created for OnConnectionStatus or
                        // OnTransmissionStatus, whose OnResponse field was never set.
                        if (((sinkHelper.m_OnResponseDelegate != null) 
                                    && sinkHelper.m_OnResponseDelegate.Equals(eventSink))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with one OnResponse and one OnTransmissionStatus handler,
                            // removing the response handler sees a count of 2 and leaves the
                            // connection advised for the other.
                            if ((eventCount <= 1)) {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets only m_OnTransmissionStatusDelegate on the new helper, following the same
        /// one-field-per-helper pattern as the other add methods.
        /// </summary>
        public void add_OnTransmissionStatus(_IatInteractiveMessagingEvents_OnTransmissionStatusEventHandler eventSink) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IatInteractiveMessagingEvents_SinkHelper sinkHelper = new _IatInteractiveMessagingEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnTransmissionStatusDelegate = eventSink;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_OnTransmissionStatus(_IatInteractiveMessagingEvents_OnTransmissionStatusEventHandler eventSink) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    int eventCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventCount); index = (index + 1)) {
                        _IatInteractiveMessagingEvents_SinkHelper sinkHelper = ((_IatInteractiveMessagingEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // A delegate added to a different event of this provider never matches
                        // here, even if it is the same method, because only this field is
                        // compared.
                        if (((sinkHelper.m_OnTransmissionStatusDelegate != null) 
                                    && sinkHelper.m_OnTransmissionStatusDelegate.Equals(eventSink))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount <= 1)) {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Stores the container only; no lookup happens until a handler is added to any of the
        /// three events.
        /// </summary>
        public _IatInteractiveMessagingEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    internal sealed partial class _IatAlarm3Events_EventProvider : _IatAlarm3Events_Event, System.IDisposable {
        
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds helpers for both OnAlarm and OnConnectionStatus under one cookie list.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called from whichever add method subscribes first. Until then, m_aEventSinkHelpers stays
        /// null and both remove methods return without doing anything.
        /// </summary>
        private void Init() {
            IConnectionPoint pCP = null;
            System.Guid connectionPointGuid = new System.Guid(new byte[] {
                        (byte)191,
                        (byte)59,
                        (byte)114,
                        (byte)77,
                        (byte)160,
                        (byte)216,
                        (byte)58,
                        (byte)70,
                        (byte)180,
                        (byte)92,
                        (byte)165,
                        (byte)9,
                        (byte)109,
                        (byte)106,
                        (byte)15,
                        (byte)205});
            m_ConnectionPointContainer.FindConnectionPoint(ref connectionPointGuid, out pCP);
            m_ConnectionPoint = ((IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// OnAlarm and OnConnectionStatus subscriptions share one connection point and helper list,
        /// and each is advised under its own cookie.
        /// </summary>
        public void add_OnAlarm(_IatAlarm3Events_OnAlarmEventHandler eventSink) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IatAlarm3Events_SinkHelper sinkHelper = new _IatAlarm3Events_SinkHelper();
                int cookie = 0;
                // The cookie returned here is the only key Unadvise later accepts, so it is stored
                // on the helper before the helper joins the list.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnAlarmDelegate = eventSink;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_OnAlarm(_IatAlarm3Events_OnAlarmEventHandler eventSink) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    int eventCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventCount); index = (index + 1)) {
                        _IatAlarm3Events_SinkHelper sinkHelper = ((_IatAlarm3Events_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnAlarmDelegate != null) 
                                    && sinkHelper.m_OnAlarmDelegate.Equals(eventSink))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // With one OnAlarm and one OnConnectionStatus handler, removing the
                            // alarm handler sees a count of 2 and keeps the connection. Removing
                            // the status handler afterwards sees 1 and releases it.
                            if ((eventCount <= 1)) {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Mirrors add_OnAlarm but sets m_OnConnectionStatusDelegate, so remove_OnAlarm never
        /// matches helpers created here.
        /// </summary>
        public void add_OnConnectionStatus(_IatAlarm3Events_OnConnectionStatusEventHandler eventSink) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IatAlarm3Events_SinkHelper sinkHelper = new _IatAlarm3Events_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnConnectionStatusDelegate = eventSink;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_OnConnectionStatus(_IatAlarm3Events_OnConnectionStatusEventHandler eventSink) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    int eventCount = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventCount); index = (index + 1)) {
                        _IatAlarm3Events_SinkHelper sinkHelper = ((_IatAlarm3Events_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnConnectionStatusDelegate != null) 
                                    && sinkHelper.m_OnConnectionStatusDelegate.Equals(eventSink))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Releasing here also drops the list, so a remove that arrives
                            // afterwards finds m_aEventSinkHelpers null and returns without error.
                            if ((eventCount <= 1)) {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The cast fails immediately if the container lacks IConnectionPointContainer, rather than
        /// at the first add.
        /// </summary>
        public _IatAlarm3Events_EventProvider(object container) {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Uses the same reflection-based disposal as the other two providers.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
