using System;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.ComponentState
{
    public static class ComponentStateTools
    {
        /// <summary>
        /// The difference in milliseconds between the component's clock and this one's: the
        /// component's time (read through sync) minus the local time half-way through the call.
        /// A failing call throws, which the callers take as the component being gone.
        /// </summary>
        public static int GetComponentTimeDelta(Func<DateTime> sync, BaseLogicalAddress component)
        {
            if (sync == null)
                throw new ArgumentNullException("sync", "No time source for " + component);

            var before = DateTime.UtcNow;
            var remote = sync();
            var after = DateTime.UtcNow;
            var local = before + TimeSpan.FromTicks((after - before).Ticks / 2);
            return (int)(remote - local).TotalMilliseconds;
        }
    }
}
