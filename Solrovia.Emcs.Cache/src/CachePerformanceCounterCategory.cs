/*
 * Defines the cache's performance counter category: its name, four 32-bit item-count counters for
 * events received, objects cached, and snapshot requests and responses, and whether counters are
 * enabled according to the cache settings section. The base class receives the name and creation
 * data through the overridden properties.
 */
using System.Diagnostics;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.Cache
{
    public class CachePerformanceCounterCategory : PerfCounterCategoryBase
    {
        /// <summary>
        /// Public constants that name the counters created below.
        /// </summary>
        public const string PerformanceNumberEventsReceived = "#EventsReceived";
        public const string PerformanceNumberObjectsCached = "#ObjectsCached";
        public const string PerformanceNumberSnapshotRequests = "#SnapshotRequests";
        public const string PerformanceNumberSnapshotResponses = "#SnapshotResponses";

        private const string categoryName = "Solrovia.Emcs.Cache";
        private readonly CounterCreationData[] counterCreationData =
        {
            new CounterCreationData(PerformanceNumberEventsReceived,
                "Cumulative number of events received by Cache.",
                PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(PerformanceNumberObjectsCached,
                "Number of objects cached.",
                PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(PerformanceNumberSnapshotRequests,
                "Number of snapshot requests published.",
                PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(PerformanceNumberSnapshotResponses,
                "Number of snapshot responses received.",
                PerformanceCounterType.NumberOfItems32)
        };

        public override string CategoryName => categoryName;
        protected override CounterCreationData[] CounterCreationData => counterCreationData;

        /// <summary>
        /// Returns null when there is no settings section or it has no PerfCounterEnabled entry,
        /// leaving the setting unspecified; otherwise returns the section's configured value.
        /// </summary>
        protected override bool? GetEnabled()
        {
            var section = Configuration.CacheSettingsSection.Current;
            if (section == null || !section.Settings.ContainsKey("PerfCounterEnabled"))
                return null;
            return section.PerformanceCounterEnabled;
        }
    }
}
