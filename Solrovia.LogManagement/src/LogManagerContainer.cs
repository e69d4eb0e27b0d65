using System;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.LogManagement
{
    /// <summary>
    /// Ties a component's logging to the message bus: the component's address, the address it consumes
    /// as, the bus and the bus's log service, held for the component's lifetime.
    /// </summary>
    public sealed class LogManagerContainer : IDisposable
    {
        public LogManagerContainer(LogicalAddress componentAddress, LogicalAddress consumerAddress, IEventService eventService, ILogManagementServer logService)
        {
            ComponentAddress = componentAddress;
            ConsumerAddress = consumerAddress;
            EventService = eventService;
            LogService = logService;
        }

        public LogicalAddress ComponentAddress { get; private set; }

        public LogicalAddress ConsumerAddress { get; private set; }

        public IEventService EventService { get; private set; }

        public ILogManagementServer LogService { get; private set; }

        public void Dispose()
        {
            EventService = null;
            LogService = null;
        }
    }
}
