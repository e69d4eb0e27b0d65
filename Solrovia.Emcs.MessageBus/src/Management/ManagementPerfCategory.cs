namespace Solrovia.Management
{
    using System.Diagnostics;
    using System.Resources;

    using Solrovia.Diagnostics;
    using Solrovia.Emcs.MessageBus.Configuration;
    using Solrovia.Messaging;

    /// <summary>
    /// Do not garbage collect.
    /// </summary>
    internal sealed class ManagementPerfCategory : PerfCounterCategoryBase
    {
        #region Public Constants

        /// <summary>
        /// Performance monitor counter for number of local monitors.
        /// </summary>
        public const string LocalMonitorsCounterName = "#LocalMonitors";

        #endregion

        #region Private Constants

        /// <summary>
        /// The performance monitoring category name.
        /// </summary>
        private const string categoryName = "Solrovia.Management.Server";
        
        #endregion

        #region Private Fields

        /// <summary>
        /// Define the performance counter definitions for this category.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData =
            new[]
                {
                    new CounterCreationData(LocalMonitorsCounterName, "Number of registered local monitors", 
                                            PerformanceCounterType.NumberOfItems32)
                };

        #endregion

        #region Protected Property

        /// <summary>
        /// Gets the name of the category.
        /// </summary>
        /// <value></value>
        public override string CategoryName
        {
            // DebuggerStepThrough keeps the debugger from stopping in these one-line accessors
            // while stepping through the base class.
            [DebuggerStepThrough]
            get { return categoryName; }
        }

        /// <summary>
        /// Gets the counter creation data.
        /// </summary>
        /// <value>
        /// The counter creation data.
        /// </value>
        protected override CounterCreationData[] CounterCreationData
        {
            // The base class is expected to register this category from these definitions, so
            // adding or renaming a counter changes the category it creates.
            [DebuggerStepThrough]
            get { return counterCreationData; }
        }
        #endregion

        #region Protected Method

        /// <summary>
        /// Returns whether performance counters are enabled.
        /// </summary>
        /// <returns>
        /// <c>true</c> if performance counters are to be used.
        /// </returns>
        protected override bool? GetEnabled()
        {
            // The value is nullable and comes straight from configuration, so an unset setting
            // reaches the base class as null rather than false.
            return MessageBusSection.Current.PerformanceCounterEnabled;
        }
        #endregion
    }
}
