using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace talvaFen
{
    /// <summary>
    /// Rest of the event provider: the events of _IIvBind2Events_Event, each joined to its
    /// add_/remove_ method, and the finalizer that Dispose runs.
    /// </summary>
    internal sealed partial class _IIvBind2Events_EventProvider
    {
        event _IIvBind2Events_OnZoneNewEventHandler _IIvBind2Events_Event.OnZoneNew
        {
            add { add_OnZoneNew(value); }
            remove { remove_OnZoneNew(value); }
        }

        event _IIvBind2Events_OnZoneUpdateEventHandler _IIvBind2Events_Event.OnZoneUpdate
        {
            add { add_OnZoneUpdate(value); }
            remove { remove_OnZoneUpdate(value); }
        }

        event _IIvBind2Events_OnZoneDeleteEventHandler _IIvBind2Events_Event.OnZoneDelete
        {
            add { add_OnZoneDelete(value); }
            remove { remove_OnZoneDelete(value); }
        }

        event _IIvBind2Events_OnZonePrepopulateEventHandler _IIvBind2Events_Event.OnZonePrepopulate
        {
            add { add_OnZonePrepopulate(value); }
            remove { remove_OnZonePrepopulate(value); }
        }

        event _IIvBind2Events_OnZonePrepopulateCompleteEventHandler _IIvBind2Events_Event.OnZonePrepopulateComplete
        {
            add { add_OnZonePrepopulateComplete(value); }
            remove { remove_OnZonePrepopulateComplete(value); }
        }

        event _IIvBind2Events_OnZoneRequestCancelEventHandler _IIvBind2Events_Event.OnZoneRequestCancel
        {
            add { add_OnZoneRequestCancel(value); }
            remove { remove_OnZoneRequestCancel(value); }
        }

        event _IIvBind2Events_OnZoneServerDisconnectEventHandler _IIvBind2Events_Event.OnZoneServerDisconnect
        {
            add { add_OnZoneServerDisconnect(value); }
            remove { remove_OnZoneServerDisconnect(value); }
        }

        event _IIvBind2Events_OnDetectorNewEventHandler _IIvBind2Events_Event.OnDetectorNew
        {
            add { add_OnDetectorNew(value); }
            remove { remove_OnDetectorNew(value); }
        }

        event _IIvBind2Events_OnDetectorUpdateEventHandler _IIvBind2Events_Event.OnDetectorUpdate
        {
            add { add_OnDetectorUpdate(value); }
            remove { remove_OnDetectorUpdate(value); }
        }

        event _IIvBind2Events_OnDetectorDeleteEventHandler _IIvBind2Events_Event.OnDetectorDelete
        {
            add { add_OnDetectorDelete(value); }
            remove { remove_OnDetectorDelete(value); }
        }

        event _IIvBind2Events_OnDetectorPrepopulateEventHandler _IIvBind2Events_Event.OnDetectorPrepopulate
        {
            add { add_OnDetectorPrepopulate(value); }
            remove { remove_OnDetectorPrepopulate(value); }
        }

        event _IIvBind2Events_OnDetectorPrepopulateCompleteEventHandler _IIvBind2Events_Event.OnDetectorPrepopulateComplete
        {
            add { add_OnDetectorPrepopulateComplete(value); }
            remove { remove_OnDetectorPrepopulateComplete(value); }
        }

        event _IIvBind2Events_OnDetectorRequestCancelEventHandler _IIvBind2Events_Event.OnDetectorRequestCancel
        {
            add { add_OnDetectorRequestCancel(value); }
            remove { remove_OnDetectorRequestCancel(value); }
        }

        event _IIvBind2Events_OnDetectorServerDisconnectEventHandler _IIvBind2Events_Event.OnDetectorServerDisconnect
        {
            add { add_OnDetectorServerDisconnect(value); }
            remove { remove_OnDetectorServerDisconnect(value); }
        }

        event _IIvBind2Events_OnRelayStateChangeEventHandler _IIvBind2Events_Event.OnRelayStateChange
        {
            add { add_OnRelayStateChange(value); }
            remove { remove_OnRelayStateChange(value); }
        }

        /// <summary>
        /// Ends every advise still held and releases the connection point; run by Dispose or
        /// the garbage collector. Errors are dropped, as the COM object may already be gone.
        /// </summary>
        ~_IIvBind2Events_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IIvBind2Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
