using System;
using lannoVex2;
using TalvaNix;
using Xunit;

namespace Video.Tests
{
    // 031: the status of a message sent through the lannoVex2 stand-in reaches the handler
    // through TalvaNix's event provider and sink.
    public class Messaging2EventTests
    {
        [Fact]
        public void MessageStatusReachesSinkAndDisposeUnadvises()
        {
            var server = new Messaging2Server();
            var events = ComEvents.Provider<_IatMessaging2Events_Event>(server);
            int messageId = 0;
            enumMsgStatus status = 0;
            events.OnMessageStatus += (id, s, absent, diverted) => { messageId = id; status = s; };

            server.SendEx(7, "2201", "Fire alarm zone 3", enumAlertType.enumAlertType_1, enumPriority.enumPriority_1);
            Assert.Equal(7, messageId);
            Assert.Equal(enumMsgStatus.enumMsgStatus_Accepted, status);

            ((IDisposable)events).Dispose();
            Assert.Equal(0, server.SinkCount);
        }
    }
}
