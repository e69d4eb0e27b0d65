// Stand-in for the IvBind2 COM server (the zone/detector event source whose interop part 019
// talvaFen holds). It is a plain managed object with one connection point for _IIvBind2Events:
// sinks advise and unadvise as with the COM server, and Raise calls an event on every sink.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using talvaFen;

namespace IvBind2
{
    public class IvBind2EventSource : IConnectionPointContainer, IConnectionPoint
    {
        private readonly Dictionary<int, _IIvBind2Events> _sinks = new Dictionary<int, _IIvBind2Events>();
        private int _lastCookie;

        /// <summary>
        /// Calls one event on every advised sink, in advise order.
        /// </summary>
        public void Raise(Action<_IIvBind2Events> aEvent)
        {
            List<_IIvBind2Events> sinks;
            lock (_sinks)
            {
                sinks = new List<_IIvBind2Events>(_sinks.Values);
            }
            foreach (_IIvBind2Events sink in sinks)
            {
                aEvent(sink);
            }
        }

        public int SinkCount
        {
            get { lock (_sinks) { return _sinks.Count; } }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IIvBind2Events).GUID)
            {
                // CONNECT_E_NOCONNECTION
                throw new System.Runtime.InteropServices.COMException("No connection point for this interface", unchecked((int)0x80040200));
            }
            ppCP = this;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_IIvBind2Events).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (_sinks)
            {
                pdwCookie = ++_lastCookie;
                _sinks[pdwCookie] = (_IIvBind2Events)pUnkSink;
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (_sinks)
            {
                _sinks.Remove(dwCookie);
            }
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// A zone object of the stand-in
    /// </summary>
    public class Zone : zone
    {
    }
}
