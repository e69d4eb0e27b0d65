using System.Runtime.InteropServices;

namespace talvaFen
{
    // Interop declarations of the IvBind2 type library that the event sink and event provider use.
    // Only the event interface IID is known (the provider builds it from bytes); the other GUIDs
    // and the DispIds (in event order) are assigned here, and zone, detector and PinState carry no
    // members because nothing in this assembly reads them.

    /// <summary>
    /// Outgoing (source) dispinterface of IvBind2: zone, detector and relay notifications.
    /// </summary>
    [ComImport]
    [Guid("75532ED0-76B3-4ED8-BD12-956A2BB745C4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IIvBind2Events
    {
        [DispId(1)]
        void OnZoneNew(zone a);
        [DispId(2)]
        void OnZoneUpdate(zone a);
        [DispId(3)]
        void OnZoneDelete(zone a);
        [DispId(4)]
        void OnZonePrepopulate(zone a);
        [DispId(5)]
        void OnZonePrepopulateComplete([MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(6)]
        void OnZoneRequestCancel([MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(7)]
        void OnZoneServerDisconnect([MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(8)]
        void OnDetectorNew(detector a);
        [DispId(9)]
        void OnDetectorUpdate(detector a);
        [DispId(10)]
        void OnDetectorDelete(detector a);
        [DispId(11)]
        void OnDetectorPrepopulate(detector a);
        [DispId(12)]
        void OnDetectorPrepopulateComplete([MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(13)]
        void OnDetectorRequestCancel([MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(14)]
        void OnDetectorServerDisconnect([MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(15)]
        void OnRelayStateChange(ref PinState a);
    }

    /// <summary>
    /// The events of IvBind2 as .NET events; the runtime serves them through the event provider.
    /// </summary>
    [ComEventInterface(typeof(_IIvBind2Events), typeof(_IIvBind2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IIvBind2Events_Event
    {
        event _IIvBind2Events_OnZoneNewEventHandler OnZoneNew;
        event _IIvBind2Events_OnZoneUpdateEventHandler OnZoneUpdate;
        event _IIvBind2Events_OnZoneDeleteEventHandler OnZoneDelete;
        event _IIvBind2Events_OnZonePrepopulateEventHandler OnZonePrepopulate;
        event _IIvBind2Events_OnZonePrepopulateCompleteEventHandler OnZonePrepopulateComplete;
        event _IIvBind2Events_OnZoneRequestCancelEventHandler OnZoneRequestCancel;
        event _IIvBind2Events_OnZoneServerDisconnectEventHandler OnZoneServerDisconnect;
        event _IIvBind2Events_OnDetectorNewEventHandler OnDetectorNew;
        event _IIvBind2Events_OnDetectorUpdateEventHandler OnDetectorUpdate;
        event _IIvBind2Events_OnDetectorDeleteEventHandler OnDetectorDelete;
        event _IIvBind2Events_OnDetectorPrepopulateEventHandler OnDetectorPrepopulate;
        event _IIvBind2Events_OnDetectorPrepopulateCompleteEventHandler OnDetectorPrepopulateComplete;
        event _IIvBind2Events_OnDetectorRequestCancelEventHandler OnDetectorRequestCancel;
        event _IIvBind2Events_OnDetectorServerDisconnectEventHandler OnDetectorServerDisconnect;
        event _IIvBind2Events_OnRelayStateChangeEventHandler OnRelayStateChange;
    }

    public delegate void _IIvBind2Events_OnZoneNewEventHandler(zone a);

    public delegate void _IIvBind2Events_OnZoneUpdateEventHandler(zone a);

    public delegate void _IIvBind2Events_OnZoneDeleteEventHandler(zone a);

    public delegate void _IIvBind2Events_OnZonePrepopulateEventHandler(zone a);

    public delegate void _IIvBind2Events_OnZonePrepopulateCompleteEventHandler([MarshalAs(UnmanagedType.BStr)] string a);

    public delegate void _IIvBind2Events_OnZoneRequestCancelEventHandler([MarshalAs(UnmanagedType.BStr)] string a);

    public delegate void _IIvBind2Events_OnZoneServerDisconnectEventHandler([MarshalAs(UnmanagedType.BStr)] string a);

    public delegate void _IIvBind2Events_OnDetectorNewEventHandler(detector a);

    public delegate void _IIvBind2Events_OnDetectorUpdateEventHandler(detector a);

    public delegate void _IIvBind2Events_OnDetectorDeleteEventHandler(detector a);

    public delegate void _IIvBind2Events_OnDetectorPrepopulateEventHandler(detector a);

    public delegate void _IIvBind2Events_OnDetectorPrepopulateCompleteEventHandler([MarshalAs(UnmanagedType.BStr)] string a);

    public delegate void _IIvBind2Events_OnDetectorRequestCancelEventHandler([MarshalAs(UnmanagedType.BStr)] string a);

    public delegate void _IIvBind2Events_OnDetectorServerDisconnectEventHandler([MarshalAs(UnmanagedType.BStr)] string a);

    public delegate void _IIvBind2Events_OnRelayStateChangeEventHandler(ref PinState a);

    /// <summary>
    /// A zone of the event source
    /// </summary>
    [ComImport]
    [Guid("3C0C8E0B-6A11-4B5E-9E7D-2F4B1D6A0C01")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface zone
    {
    }

    /// <summary>
    /// A detector of the event source
    /// </summary>
    [ComImport]
    [Guid("3C0C8E0B-6A11-4B5E-9E7D-2F4B1D6A0C02")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface detector
    {
    }

    /// <summary>
    /// State of a relay pin, passed by reference with OnRelayStateChange
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct PinState
    {
    }
}
