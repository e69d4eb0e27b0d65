/*
 * Receives the fifteen zone, detector and relay callbacks of the _IIvBind2Events interface and
 * passes each one on to a matching public delegate field. Whoever holds the sink assigns the
 * delegates it cares about, and a callback whose delegate is still null is dropped without error.
 * The zone and detector callbacks mirror each other: the new, update, delete and prepopulate calls
 * carry the affected object, and the other three carry a string. The relay callback passes a
 * PinState by reference. Apart from the delegates, the only state is an integer cookie.
 */
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace talvaFen {
    /// <summary>
    /// FHidden marks the type as hidden in the type library. ClassInterfaceType.None stops COM from
    /// generating a class interface, so COM clients reach the sink only through _IIvBind2Events.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IIvBind2Events_SinkHelper : _IIvBind2Events {
        /// <summary>
        /// Holds an integer that the sink's owner may set; this class only sets it to zero in the
        /// constructor and never reads it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Each event has one public delegate field, so the owner can assign, combine or clear
        /// handlers directly. Invoking a combined delegate runs every handler in its list.
        /// </summary>
        public _IIvBind2Events_OnZoneNewEventHandler m_OnZoneNewDelegate;
        public _IIvBind2Events_OnZoneUpdateEventHandler m_OnZoneUpdateDelegate;
        public _IIvBind2Events_OnZoneDeleteEventHandler m_OnZoneDeleteDelegate;
        public _IIvBind2Events_OnZonePrepopulateEventHandler m_OnZonePrepopulateDelegate;
        public _IIvBind2Events_OnZonePrepopulateCompleteEventHandler m_OnZonePrepopulateCompleteDelegate;
        public _IIvBind2Events_OnZoneRequestCancelEventHandler m_OnZoneRequestCancelDelegate;
        public _IIvBind2Events_OnZoneServerDisconnectEventHandler m_OnZoneServerDisconnectDelegate;
        public _IIvBind2Events_OnDetectorNewEventHandler m_OnDetectorNewDelegate;
        public _IIvBind2Events_OnDetectorUpdateEventHandler m_OnDetectorUpdateDelegate;
        public _IIvBind2Events_OnDetectorDeleteEventHandler m_OnDetectorDeleteDelegate;
        public _IIvBind2Events_OnDetectorPrepopulateEventHandler m_OnDetectorPrepopulateDelegate;
        public _IIvBind2Events_OnDetectorPrepopulateCompleteEventHandler m_OnDetectorPrepopulateCompleteDelegate;
        public _IIvBind2Events_OnDetectorRequestCancelEventHandler m_OnDetectorRequestCancelDelegate;
        public _IIvBind2Events_OnDetectorServerDisconnectEventHandler m_OnDetectorServerDisconnectDelegate;
        public _IIvBind2Events_OnRelayStateChangeEventHandler m_OnRelayStateChangeDelegate;

        /// <summary>
        /// Each forwarding method checks its delegate for null before invoking it, because invoking
        /// a null delegate throws a NullReferenceException. An event with no handler is simply
        /// ignored; the else return adds no behaviour.
        /// </summary>
        public void OnZoneNew(zone a) {
            if (m_OnZoneNewDelegate != null)
                m_OnZoneNewDelegate(a);
            else
                return;
        }
        public void OnZoneUpdate(zone a) {
            if (m_OnZoneUpdateDelegate != null)
                m_OnZoneUpdateDelegate(a);
            else
                return;
        }
        public void OnZoneDelete(zone a) {
            if (m_OnZoneDeleteDelegate != null)
                m_OnZoneDeleteDelegate(a);
            else
                return;
        }
        public void OnZonePrepopulate(zone a) {
            if (m_OnZonePrepopulateDelegate != null)
                m_OnZonePrepopulateDelegate(a);
            else
                return;
        }
        /// <summary>
        /// The completion, cancel and disconnect callbacks forward a string as received, with no
        /// checks, so a null or empty value reaches the handler unchanged.
        /// </summary>
        public void OnZonePrepopulateComplete(string a) {
            if (m_OnZonePrepopulateCompleteDelegate != null)
                m_OnZonePrepopulateCompleteDelegate(a);
            else
                return;
        }
        public void OnZoneRequestCancel(string a) {
            if (m_OnZoneRequestCancelDelegate != null)
                m_OnZoneRequestCancelDelegate(a);
            else
                return;
        }
        public void OnZoneServerDisconnect(string a) {
            if (m_OnZoneServerDisconnectDelegate != null)
                m_OnZoneServerDisconnectDelegate(a);
            else
                return;
        }
        public void OnDetectorNew(detector a) {
            if (m_OnDetectorNewDelegate != null)
                m_OnDetectorNewDelegate(a);
            else
                return;
        }
        public void OnDetectorUpdate(detector a) {
            if (m_OnDetectorUpdateDelegate != null)
                m_OnDetectorUpdateDelegate(a);
            else
                return;
        }
        public void OnDetectorDelete(detector a) {
            if (m_OnDetectorDeleteDelegate != null)
                m_OnDetectorDeleteDelegate(a);
            else
                return;
        }
        public void OnDetectorPrepopulate(detector a) {
            if (m_OnDetectorPrepopulateDelegate != null)
                m_OnDetectorPrepopulateDelegate(a);
            else
                return;
        }
        public void OnDetectorPrepopulateComplete(string a) {
            if (m_OnDetectorPrepopulateCompleteDelegate != null)
                m_OnDetectorPrepopulateCompleteDelegate(a);
            else
                return;
        }
        public void OnDetectorRequestCancel(string a) {
            if (m_OnDetectorRequestCancelDelegate != null)
                m_OnDetectorRequestCancelDelegate(a);
            else
                return;
        }
        public void OnDetectorServerDisconnect(string a) {
            if (m_OnDetectorServerDisconnectDelegate != null)
                m_OnDetectorServerDisconnectDelegate(a);
            else
                return;
        }
        /// <summary>
        /// The PinState is forwarded by reference, so any change the handler makes to it is written
        /// back through this method's own ref parameter to the caller.
        /// </summary>
        public void OnRelayStateChange(ref PinState a) {
            if (m_OnRelayStateChangeDelegate != null)
                m_OnRelayStateChangeDelegate(ref a);
            else
                return;
        }
        /// <summary>
        /// Being internal, the sink can only be created inside this assembly. The explicit zero and
        /// null assignments match the defaults the runtime already gives these fields.
        /// </summary>
        internal _IIvBind2Events_SinkHelper() {
            m_dwCookie = 0;
            m_OnZoneNewDelegate = null;
            m_OnZoneUpdateDelegate = null;
            m_OnZoneDeleteDelegate = null;
            m_OnZonePrepopulateDelegate = null;
            m_OnZonePrepopulateCompleteDelegate = null;
            m_OnZoneRequestCancelDelegate = null;
            m_OnZoneServerDisconnectDelegate = null;
            m_OnDetectorNewDelegate = null;
            m_OnDetectorUpdateDelegate = null;
            m_OnDetectorDeleteDelegate = null;
            m_OnDetectorPrepopulateDelegate = null;
            m_OnDetectorPrepopulateCompleteDelegate = null;
            m_OnDetectorRequestCancelDelegate = null;
            m_OnDetectorServerDisconnectDelegate = null;
            m_OnRelayStateChangeDelegate = null;
        }
    }
}
