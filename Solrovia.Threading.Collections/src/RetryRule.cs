using System;

namespace Solrovia.Threading.Collections
{
    /// <summary>
    /// How failed items are retried: this many immediate retries, then one every interval.
    /// </summary>
    public class RetryRule
    {
        public RetryRule(TimeSpan retryIntervals, int maxRetryAttempts)
        {
            RetryIntervals = retryIntervals;
            MaxRetryAttempts = maxRetryAttempts;
        }

        public TimeSpan RetryIntervals { get; private set; }

        public int MaxRetryAttempts { get; private set; }
    }
}
