using Solrovia.Messaging;

namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// A structure to store the queue configuration settings
    /// </summary>
    public struct QueueSettings
    {
        /// <summary>
        /// Gets or sets the criticality level.
        /// </summary>
        /// <value>The criticality level.</value>
        public CriticalLevel CriticalityLevel { get; set; }

        /// <summary>
        /// Gets or sets the subsystem tag.
        /// </summary>
        /// <value>The subsystem tag.</value>
        public string SubsystemTag { get; set; }

        /// <summary>
        /// Gets or sets the size of the queue.
        /// </summary>
        /// <value>The size of the queue.</value>
        public int QueueSize { get; set; }

        /// <summary>
        /// Gets or sets the upper queue threshold.
        /// </summary>
        /// <value>The upper queue threshold.</value>
        public int UpperQueueThreshold { get; set; }

        /// <summary>
        /// Gets or sets the lower queue threshold.
        /// </summary>
        /// <value>The lower queue threshold.</value>
        public int LowerQueueThreshold { get; set; }

        /// <summary>
        /// Gets the default queue settings.
        /// </summary>
        /// <value>The default settings.</value>
        public static QueueSettings Default
        {
            // A new struct is built on every call, so changing the returned value never alters
            // these defaults.
            get
            {
                return new QueueSettings
                {
                    CriticalityLevel = CriticalLevel.Normal,
                    SubsystemTag = string.Empty,
                    QueueSize = 50000,
                    UpperQueueThreshold = 20000,
                    LowerQueueThreshold = 5000
                };
            }
        }
    }
}
