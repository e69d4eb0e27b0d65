namespace Solrovia.Diagnostics
{
    /// <summary>
    /// No explicit values, so Thread is 0 and is what an unset field holds; reordering the members
    /// changes any stored number.
    /// </summary>
    public enum PerfCounterInstanceType
    {
        /// <summary>
        /// Each thread gets a dedicated performance counter instance
        /// </summary>
        Thread,

        /// <summary>
        /// One performance counter instance per process
        /// </summary>
        Process,

        /// <summary>
        /// Names for the one instance per process
        /// </summary>
        Global = Process,
        Total = Process,
        Base = Process,
        Single = Process,
        SingleInstance = Process,

        /// <summary>
        /// Names for an instance per thread
        /// </summary>
        MultiInstance = Thread,
        AggregateAndNamedInstance = Thread
    }
}
