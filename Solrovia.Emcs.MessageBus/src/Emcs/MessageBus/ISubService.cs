using System;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// A service the server host runs beside the message bus (e.g. the rules engine): started once the
    /// bus runs and stopped before it stops.
    /// </summary>
    public interface ISubService : IDisposable
    {
        /// <summary>Gets the message bus the sub-service is attached to.</summary>
        IEventService Service { get; }

        void Start();

        void Stop();
    }
}
