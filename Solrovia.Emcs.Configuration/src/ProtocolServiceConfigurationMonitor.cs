/*
 * Serves protocol-service settings from one lazily created monitor whose inherited current
 * configuration data may be absent. Current builds the instance under a static lock.
 * DestroyInstance disposes the instance and clears the field under that same lock, so a later
 * Current call starts a new monitor. Each settings getter takes the inherited read lock, copies
 * one value from the current data if any is loaded, and otherwise returns a fixed fallback.
 * QueueConfiguration combines four of those getters into a QueueSettings value, so its fields come
 * from separate lock acquisitions rather than from one.
 */
using System;
using Solrovia.Emcs.ConfigurationContracts;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// This class monitors the EMCS ProtocolService configuration database
    /// </summary>
    public class ProtocolServiceConfigurationMonitor : ConfigurationMonitor<IProtocolServiceConfiguration>, 
                                                       IProtocolServiceConfiguration
    {
        /// <summary>
        /// Shared by Current and DestroyInstance, so creating the instance and tearing it down
        /// cannot interleave on the instance field.
        /// </summary>
        private static readonly object singletonLock = new object();
        private static ProtocolServiceConfigurationMonitor instance;

        /// <summary>
        /// Gets the active instance
        /// </summary>
        /// <value>The current.</value>
        public static ProtocolServiceConfigurationMonitor Current
        {
            get
            {
                ProtocolServiceConfigurationMonitor current = null;

                // The check and the assignment both happen inside the lock, so two threads calling
                // Current at once cannot each construct a monitor.
                lock (singletonLock)
                {
                    if (ProtocolServiceConfigurationMonitor.instance == null)
                    {
                        ProtocolServiceConfigurationMonitor.instance = new ProtocolServiceConfigurationMonitor();
                    }

                    // Copied to a local inside the lock, so the caller gets the reference seen
                    // there even if DestroyInstance clears the field right afterwards.
                    current = ProtocolServiceConfigurationMonitor.instance;
                }

                return current;
            }
        }

        /// <summary>
        /// Destroys the instance.
        /// </summary>
        public static void DestroyInstance()
        {
            lock (singletonLock)
            {
                if (ProtocolServiceConfigurationMonitor.instance != null)
                {
                    // Dispose runs before the field is cleared, and both run while singletonLock
                    // is held, so no Current call can pick up the instance between the two steps.
                    ProtocolServiceConfigurationMonitor.instance.Dispose();
                    ProtocolServiceConfigurationMonitor.instance = null;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolServiceConfigurationMonitor"/> class.
        /// </summary>
        private ProtocolServiceConfigurationMonitor()
            : base(EmcsConfigurationChangeTypes.ProtocolService)
        {
        }

        /// <summary>
        /// Gets the queue configuration.
        /// </summary>
        public QueueSettings QueueConfiguration
        {
            get
            {
                // Builds a new struct on every read, with SubsystemTag set to empty. With no
                // configuration loaded this gives Normal, size 50000 and both thresholds 50000,
                // while QueueSettings.Default uses 20000 upper and 5000 lower.
                return new QueueSettings
                {
                    CriticalityLevel = this.CriticalLevel,
                    LowerQueueThreshold = this.MessageQueueLowerThreshold,
                    UpperQueueThreshold = this.MessageQueueUpperThreshold,
                    QueueSize = this.MessageQueueSize,
                    SubsystemTag = string.Empty
                };
            }
        }

        #region IProtocolServiceConfiguration Interface Members

        /// <summary>
        /// Gets a value indicating whether [allow unknown device connection].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [allow unknown device connection]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowUnknownDeviceConnection
        {
            get
            {
                // Fallback of true, returned when CurrentConfigurationData is null.
                bool property = true;

                // The read lock is taken before the null check, so a holder of the write lock
                // cannot replace the data between the check and the copy.
                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.AllowUnknownDeviceConnection;
                    }
                }
                finally
                {
                    // Exit sits in finally, so a throwing property on the data object still
                    // releases the lock. Every getter below repeats this pattern.
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets the disconnect time.
        /// </summary>
        public TimeSpan DisconnectTime
        {
            get
            {
                // Two-minute fallback (0 h, 2 min, 0 s) when no configuration data is loaded.
                TimeSpan property = new TimeSpan(0, 2, 0);

                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.DisconnectTime;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [log broadcast responses].
        /// </summary>
        /// <value><c>true</c> if [log broadcast responses]; otherwise, <c>false</c>.</value>
        public bool LogBroadcastResponses
        {
            get
            {
                // Fallback is false when no data is loaded.
                bool property = false;

                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.LogBroadcastResponses;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets the max device connections.
        /// </summary>
        public int MaxDeviceConnections
        {
            get
            {
                // Fallback of 200 when no configuration data is loaded.
                int property = 200;

                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.MaxDeviceConnections;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [performance counter enabled].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [performance counter enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool PerformanceCounterEnabled
        {
            get
            {
                // Fallback of true when no data is loaded, matching AllowUnknownDeviceConnection.
                bool property = true;

                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.PerformanceCounterEnabled;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets the system id.
        /// </summary>
        public int SystemId
        {
            get
            {
                // Fallback of 0 when no data is loaded. From the value alone, callers cannot tell
                // this apart from a configured id of 0.
                int property = 0;

                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.SystemId;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets the base station time set frequency.
        /// </summary>
        public TimeSpan BaseStationTimeSetFrequency
        {
            get
            {
                // 24-hour fallback (24 h, 0 min, 0 s) when no data is loaded.
                TimeSpan property = new TimeSpan(24, 0, 0);

                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.BaseStationTimeSetFrequency;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets the status update frequency.
        /// </summary>
        /// <value>The status update frequency.</value>
        public TimeSpan StatusUpdateFrequency
        {
            get
            {
                // Five-minute fallback (0 h, 5 min, 0 s) when no data is loaded.
                TimeSpan property = new TimeSpan(0, 5, 0);

                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.StatusUpdateFrequency;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets the line cards information.
        /// </summary>
        /// <value>The line cards information.</value>
        public string LineCardsInformation
        {
            get
            {
                // The fallback is an empty string rather than null. If the data object itself
                // returns null, that null is still passed through.
                string property = string.Empty;

                this.CurrentDataLock.EnterReadLock();

                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.LineCardsInformation;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets the criticality level.
        /// </summary>
        /// <value>The criticality level.</value>
        public Messaging.CriticalLevel CriticalLevel
        {
            get
            {
                // Normal is the fallback criticality, the same level QueueSettings.Default uses.
                Messaging.CriticalLevel property = Messaging.CriticalLevel.Normal;

                this.CurrentDataLock.EnterReadLock();

                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.CriticalLevel;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets the size of the message queue.
        /// </summary>
        /// <value>The size of the message queue.</value>
        public int MessageQueueSize
        {
            get
            {
                // Fallback size of 50000, equal to QueueSettings.Default.QueueSize.
                int property = 50000;

                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.MessageQueueSize;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets the message queue upper threshold.
        /// </summary>
        /// <value>The message queue upper threshold.</value>
        public int MessageQueueUpperThreshold
        {
            get
            {
                // Fallback of 50000 equals the fallback queue size, so with no data the upper
                // threshold sits at the full size (50000 of 50000).
                int property = 50000;

                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.MessageQueueUpperThreshold;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }

        /// <summary>
        /// Gets the message queue lower threshold.
        /// </summary>
        /// <value>The message queue lower threshold.</value>
        public int MessageQueueLowerThreshold
        {
            get
            {
                // Also 50000, so with no data the lower and upper thresholds are equal, unlike the
                // 5000 and 20000 pair in QueueSettings.Default.
                int property = 50000;

                this.CurrentDataLock.EnterReadLock();
                try
                {
                    if (this.CurrentConfigurationData != null)
                    {
                        property = this.CurrentConfigurationData.MessageQueueLowerThreshold;
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                return property;
            }
        }
        #endregion
    }
}
