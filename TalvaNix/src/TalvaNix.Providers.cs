using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace TalvaNix
{
    // Rest of the event providers: the finalizer that Dispose runs (it ends every advise still
    // held and releases the connection point; errors are dropped, as the COM object may be gone),
    // and for the providers written with add_/remove_ methods, the events they serve.

    internal sealed partial class _IatMessaging2Events_EventProvider
    {
        ~_IatMessaging2Events_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IatMessaging2Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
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

    internal sealed partial class _IatPagingSubscriptionEvents_EventProvider
    {
        ~_IatPagingSubscriptionEvents_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IatPagingSubscriptionEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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

    internal sealed partial class _IatMobileData2Events_EventProvider
    {
        ~_IatMobileData2Events_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IatMobileData2Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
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

    internal sealed partial class _IatAvailabilityEvents_EventProvider
    {
        ~_IatAvailabilityEvents_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IatAvailabilityEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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

    internal sealed partial class _IatSystemStatusEvents_EventProvider
    {
        ~_IatSystemStatusEvents_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IatSystemStatusEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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

    internal sealed partial class _IatLicensingEvents_EventProvider
    {
        event _IatLicensingEvents_OnConnectionStatusEventHandler _IatLicensingEvents_Event.OnConnectionStatus
        {
            add { add_OnConnectionStatus(value); }
            remove { remove_OnConnectionStatus(value); }
        }

        ~_IatLicensingEvents_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IatLicensingEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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

    internal sealed partial class _IatInteractiveMessagingEvents_EventProvider
    {
        event _IatInteractiveMessagingEvents_OnConnectionStatusEventHandler _IatInteractiveMessagingEvents_Event.OnConnectionStatus
        {
            add { add_OnConnectionStatus(value); }
            remove { remove_OnConnectionStatus(value); }
        }

        event _IatInteractiveMessagingEvents_OnResponseEventHandler _IatInteractiveMessagingEvents_Event.OnResponse
        {
            add { add_OnResponse(value); }
            remove { remove_OnResponse(value); }
        }

        event _IatInteractiveMessagingEvents_OnTransmissionStatusEventHandler _IatInteractiveMessagingEvents_Event.OnTransmissionStatus
        {
            add { add_OnTransmissionStatus(value); }
            remove { remove_OnTransmissionStatus(value); }
        }

        ~_IatInteractiveMessagingEvents_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IatInteractiveMessagingEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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

    internal sealed partial class _IatAlarm3Events_EventProvider
    {
        event _IatAlarm3Events_OnAlarmEventHandler _IatAlarm3Events_Event.OnAlarm
        {
            add { add_OnAlarm(value); }
            remove { remove_OnAlarm(value); }
        }

        event _IatAlarm3Events_OnConnectionStatusEventHandler _IatAlarm3Events_Event.OnConnectionStatus
        {
            add { add_OnConnectionStatus(value); }
            remove { remove_OnConnectionStatus(value); }
        }

        ~_IatAlarm3Events_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IatAlarm3Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
