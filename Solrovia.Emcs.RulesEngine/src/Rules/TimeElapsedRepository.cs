/*
 * Throttles by key. HasTimeElapsed returns true for a key never seen before, or once strictly more
 * than the given duration has passed since that key's last true answer, and it records the current
 * time only when it returns true. For example, with 10 seconds, calls at 0, 5 and 11 seconds
 * return true, false and true.
 */
using System;
using System.Collections.Generic;

namespace Solrovia.Emcs.RulesEngine.Rules
{
    public sealed class TimeElapsedRepository<TAddress> where TAddress : IComparable
    {
        private readonly Dictionary<TAddress, DateTime> timeStore = new Dictionary<TAddress, DateTime>();

        public bool HasTimeElapsed(TAddress address, TimeSpan duration)
        {
            bool result = true;
            DateTime timeRetrieved;
            DateTime currentTime = DateTime.UtcNow;

            if (timeStore.TryGetValue(address, out timeRetrieved))
            {
                TimeSpan timeElapsed = currentTime - timeRetrieved;
                result = timeElapsed > duration;
            }

            if (result)
            {

                timeStore[address] = currentTime;
            }

            return result;
        }
    }
}
