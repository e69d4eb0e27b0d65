/*
 * Hands out one lazily created monitor for heartbeat-time configuration and answers heartbeat-time
 * requests from the inherited current data. Current builds the instance under a static lock.
 * DestroyInstance disposes the instance and clears the field, so a later Current call starts a new
 * one. GenerateNextHeartbeatTime reads the data under the read lock and falls back to two minutes
 * while none is loaded.
 */
using System;
using Solrovia.Emcs.ConfigurationContracts;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// This class monitors the EMCS heartbeat time database
    /// </summary>
    public class HeartbeatTimeMonitor : ConfigurationMonitor<IHeartbeatTimeConfiguration>, IHeartbeatTimeConfiguration
    {
        /// <summary>
        /// Held while Current checks and assigns instance, so threads calling Current at the same
        /// time receive the same object.
        /// </summary>
        private static readonly object singletonLock = new object();
        private static HeartbeatTimeMonitor instance;

        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public static HeartbeatTimeMonitor Current
        {
            get
            {
                HeartbeatTimeMonitor current = null;

                lock (HeartbeatTimeMonitor.singletonLock)
                {
                    if (HeartbeatTimeMonitor.instance == null)
                    {
                        HeartbeatTimeMonitor.instance = new HeartbeatTimeMonitor();
                    }

                    current = HeartbeatTimeMonitor.instance;
                }

                return current;
            }
        }

        /// <summary>
        /// Destroys the instance.
        /// </summary>
        public static void DestroyInstance()
        {
            if (HeartbeatTimeMonitor.instance != null)
            {
                HeartbeatTimeMonitor.instance.Dispose();
                // Clearing the field makes the next Current call construct a new monitor instead
                // of returning the disposed one.
                HeartbeatTimeMonitor.instance = null;
            }
        }       

        /// <summary>
        /// Initializes a new instance of the <see cref="HeartbeatTimeMonitor"/> class.
        /// </summary>
        private HeartbeatTimeMonitor()
            : base(EmcsConfigurationChangeTypes.Communication)
        {
        }

        /// <summary>
        /// Generates the next heartbeat time.
        /// </summary>
        /// <returns></returns>
        public TimeSpan GenerateNextHeartbeatTime(int heartbeatType)
        {
            // Two-minute fallback (0 h, 2 min, 0 s), returned unchanged whenever
            // CurrentConfigurationData is null.
            TimeSpan frequency = new TimeSpan(0, 2, 0);

            this.CurrentDataLock.EnterReadLock();
            try
            {
                if (this.CurrentConfigurationData != null)
                {
                    frequency = this.CurrentConfigurationData.GenerateNextHeartbeatTime(heartbeatType);
                }
            }
            finally
            {
                // Exit sits in finally, so an exception from the data's own
                // GenerateNextHeartbeatTime still releases the read lock.
                this.CurrentDataLock.ExitReadLock();
            }

            return frequency;
        }
    }
}
