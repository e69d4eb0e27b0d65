using System;

namespace Solrovia.Threading.Processor
{
    /// <summary>
    /// Runs delegates one at a time on its own thread.
    /// </summary>
    public interface ISyncContextProcessor : IProcessor, IDisposable
    {
        /// <summary>Queues the action and returns at once.</summary>
        void Post(Action action);
    }
}
