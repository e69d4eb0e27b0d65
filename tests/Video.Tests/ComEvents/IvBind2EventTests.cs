using System;
using IvBind2;
using talvaFen;
using Xunit;

namespace Video.Tests
{
    // 019: events of the IvBind2 stand-in reach handlers through talvaFen's event provider and sink.
    public class IvBind2EventTests
    {
        [Fact]
        public void ZoneEventReachesSink()
        {
            var source = new IvBind2EventSource();
            zone received = null;
            ComEvents.Provider<_IIvBind2Events_Event>(source).OnZoneNew += z => received = z;
            var zone = new Zone();

            source.Raise(sink => sink.OnZoneNew(zone));

            Assert.Same(zone, received);
        }

        [Fact]
        public void RemovingOneHandlerKeepsTheOtherAndDisposeUnadvisesAll()
        {
            var source = new IvBind2EventSource();
            var events = ComEvents.Provider<_IIvBind2Events_Event>(source);
            string first = null, second = null;
            _IIvBind2Events_OnZoneServerDisconnectEventHandler firstHandler = s => first = s;
            events.OnZoneServerDisconnect += firstHandler;
            events.OnZoneServerDisconnect += s => second = s;

            events.OnZoneServerDisconnect -= firstHandler;
            source.Raise(sink => sink.OnZoneServerDisconnect("server1"));
            Assert.Null(first);
            Assert.Equal("server1", second);

            ((IDisposable)events).Dispose();
            Assert.Equal(0, source.SinkCount);
        }
    }
}
