using System;
using System.Collections.Generic;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// This class monitors the port configuration database
    /// </summary>
    public class PortConfigurationListMonitor : ConfigurationMonitor<PortConfigurationList>, IPortConfigurationList
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// Initializes a new instance of the <see cref="PortConfigurationListMonitor"/> class.
        /// </summary>
        public PortConfigurationListMonitor()
            : base (EmcsConfigurationChangeTypes.Communication)
        {
        }

        /// <summary>
        /// Sets the remote ports configuration.
        /// </summary>
        /// <param name="remoteList">A collection of all remote ports, not inlcuding its own standard ports.</param>
        public void SetRemoteConfiguration(SerializableDictionary<long, SerializableDictionary<int, ConfigurationDictionary>> remoteList)
        {
            // Does nothing until a configuration has been applied; remote settings passed in
            // before that are dropped.
            if (this.CurrentConfigurationData != null)
            {
                // The remote list is rebuilt wholesale, so servers missing from remoteList are
                // removed. This runs under the CurrentDataLock write lock.
                this.CurrentDataLock.EnterWriteLock();
                try
                {
                    this.CurrentConfigurationData.RemoteConfigurationList.Clear();

                    foreach (KeyValuePair<long, SerializableDictionary<int, ConfigurationDictionary>> entry in remoteList)
                    {
                        // Each server gets a new inner dictionary, but the ConfigurationDictionary
                        // values are added by reference. A repeated inner port key throws from Add.
                        this.CurrentConfigurationData.RemoteConfigurationList.Add(entry.Key, new SerializableDictionary<int, ConfigurationDictionary>());

                        foreach (KeyValuePair<int, ConfigurationDictionary> innerEntry in entry.Value)
                        {
                            this.CurrentConfigurationData.RemoteConfigurationList[entry.Key].Add(innerEntry.Key, innerEntry.Value);
                        }
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Applies the configuration read from the database.
        /// </summary>
        public override void ApplyPendingConfiguration()
        {
            // The parameterless override always raises port-updated and subscription-check events.
            this.ApplyPendingConfiguration(true);
        }

        /// <summary>
        /// Applies the configuration read from the database.
        /// </summary>
        /// <param name="triggerUpdatedEvent">if set to <c>true</c> [trigger port updated event].</param>
        public void ApplyPendingConfiguration(bool triggerUpdatedEvent)
        {
            // Pending and current data are read under separate locks, and neither lock is held
            // while base.ApplyPendingConfiguration runs or while events fire.
            ICollection<int> changedPortIdsList = null;
            SerializableDictionary<int, ConfigurationDictionary> pendingConfigList = null;

            this.PendingDataLock.EnterReadLock();
            try
            {
                if (this.PendingConfigurationData != null)
                {
                    // Only the reference is taken here; the changed-ports list is computed
                    // afterwards under the current-data lock.
                    pendingConfigList = this.PendingConfigurationData.ConfigurationList;
                }
            }
            finally
            {
                this.PendingDataLock.ExitReadLock();
            }

            bool isInitializationUpdate = false;

            // With no pending data nothing is applied and no events are raised.
            if (pendingConfigList != null)
            {
                this.CurrentDataLock.EnterReadLock();
                try
                {
                    // Save off a list of those ports that have been changed, so we can trigger port updates for them
                    if (this.CurrentConfigurationData != null)
                        changedPortIdsList = this.CurrentConfigurationData.BuildChangedPortsList(pendingConfigList);
                    else
                    {
                        // Obviously this is the first time it should be updated and that the entire list should be updated.
                        isInitializationUpdate = true;
                        // With no current data every pending port counts as changed. For example,
                        // pending keys {3, 7} give two events, each flagged as initialization.
                        changedPortIdsList = new List<int>(pendingConfigList.Keys);
                    }
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }

                // The changed list is computed before this call because afterwards the current
                // data is the pending data and no difference could be found.
                base.ApplyPendingConfiguration();

                if (triggerUpdatedEvent)
                {
                    // One event per changed port, raised only after the new configuration is live
                    // so handlers read the updated values.
                    foreach (int portNumber in changedPortIdsList)
                    {
                        this.triggerDataUpdatedEvent(portNumber, isInitializationUpdate);
                    }

                    // Check for subscription on interface after configuration is complete.
                    if (!isInitializationUpdate)
                        this.triggerCheckSubscriptionEvent();
                }
            }
        }

        /// <summary>
        /// Gets the port configuration.
        /// </summary>
        /// <param name="portId">The port id.</param>
        /// <returns></returns>
        public ConfigurationDictionary GetPortConfiguration(int portId)
        {
            ConfigurationDictionary portConfiguration = null;

            // Null when no configuration is applied. The null test happens before the lock is
            // taken, and the test inside the lock is what prevents a null dereference.
            if (this.CurrentConfigurationData != null)
            {
                this.CurrentDataLock.EnterReadLock();
                try
                {
                    portConfiguration = this.CurrentConfigurationData.GetPortConfiguration(portId);
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }
            }

            return portConfiguration;
        }

        /// <summary>
        /// Gets the remote port configuration.
        /// </summary>
        /// <param name="serverId">The server id.</param>
        /// <param name="portId">The port id.</param>
        /// <returns></returns>
        public ConfigurationDictionary GetRemotePortConfiguration(long serverId, int portId)
        {
            ConfigurationDictionary portConfiguration = null;

            // Read under CurrentDataLock, like the local port lookup.
            if (this.CurrentConfigurationData != null)
            {
                this.CurrentDataLock.EnterReadLock();
                try
                {
                    portConfiguration = this.CurrentConfigurationData.GetRemotePortConfiguration(serverId, portId);
                }
                finally
                {
                    this.CurrentDataLock.ExitReadLock();
                }
            }

            return portConfiguration;
        }

        #region Event Triggers
        /// <summary>
        /// Occurs when [on port data updated].
        /// </summary>
        public event EventHandler<PortConfigurationEventArgs> OnPortDataUpdated;

        /// <summary>
        /// Occurs when [on subscription check required].
        /// </summary>
        public event EventHandler OnSubscriptionCheckRequired;

        /// <summary>
        /// Triggers the data updated event.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="isInitialization">if set to <c>true</c> [trigger port updated event].</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Caught and logged as a critical error.")]
        private void triggerDataUpdatedEvent(int portNumber, bool isInitialization)
        {
            // A handler exception is logged instead of propagated, so one failing subscriber does
            // not stop events for the remaining ports.
            try
            {
                if (this.OnPortDataUpdated != null)
                    this.OnPortDataUpdated(this, 
                        new PortConfigurationEventArgs(portNumber, isInitialization));
            }
            catch (Exception ex)
            {
                // Not much we can do about this one, this is a critical error.
                log.Error("PortConfigurationListDatabase.OnDataUpdated Critical exception : ", ex);
            }
        }

        /// <summary>
        /// Triggers a check to see if the interface needs to subscribe.
        /// </summary>
        private void triggerCheckSubscriptionEvent()
        {
            try
            {
                if (this.OnSubscriptionCheckRequired != null)
                    this.OnSubscriptionCheckRequired(this, null);
            }
            catch (Exception ex)
            {
                // Not much we can do about this one, this is a critical error.
                log.Error("PortConfigurationListDatabase.OnDataUpdated Critical exception : ", ex);
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the number of ports.
        /// </summary>
        /// <value>The number of ports.</value>
        public int NumberOfPorts
        {
            get
            {
                int numberOfPorts = 0;

                // Returns 0 before any configuration is applied.
                if (this.CurrentConfigurationData != null)
                {
                    this.CurrentDataLock.EnterReadLock();

                    try
                    {
                        // If the current configuration data is valid we can dump out a list
                        if (this.CurrentConfigurationData != null)
                            numberOfPorts = this.CurrentConfigurationData.NumberOfPorts;
                    }
                    finally
                    {
                        this.CurrentDataLock.ExitReadLock();
                    }
                }

                return numberOfPorts;
            }
        }

        /// <summary>
        /// Gets the port id list.
        /// </summary>
        /// <value>The port id list.</value>
        public ICollection<int> PortIdList
        {
            get
            {
                ICollection<int> portIdList = null;

                // Returns null, not an empty collection, before the first apply. Otherwise it
                // returns a copy, so callers may change it freely.
                if (this.CurrentConfigurationData != null)
                {
                    this.CurrentDataLock.EnterReadLock();
                    try
                    {
                        // If the current configuration data is valid we can dump out a list
                        if (this.CurrentConfigurationData != null)
                            portIdList = new List<int>(this.CurrentConfigurationData.PortIdList);
                    }
                    finally
                    {
                        this.CurrentDataLock.ExitReadLock();
                    }
                }

                return portIdList;
            }
        }

        /// <summary>
        /// Gets the remote port id list.
        /// </summary>
        public IDictionary<long, IList<int>> RemotePortIdList
        {
            get
            {
                IDictionary<long, IList<int>> remotePortIdList = null;

                if (this.CurrentConfigurationData != null)
                {
                    this.CurrentDataLock.EnterReadLock();
                    try
                    {
                        // If the current configuration data is valid we can dump out a list
                        if (this.CurrentConfigurationData != null)
                        {
                            // The server lists are copied into new lists so callers never hold the
                            // live configuration lists.
                            remotePortIdList = new Dictionary<long, IList<int>>();

                            foreach (KeyValuePair<long, IList<int>> serverEntry in this.CurrentConfigurationData.RemotePortIdList)
                            {
                                if (!remotePortIdList.ContainsKey(serverEntry.Key))
                                    remotePortIdList.Add(serverEntry.Key, new List<int>());

                                for (int i = 0; i < serverEntry.Value.Count; i++)
                                {
                                    remotePortIdList[serverEntry.Key].Add(serverEntry.Value[i]);
                                }
                            }
                        }
                    }
                    finally
                    {
                        this.CurrentDataLock.ExitReadLock();
                    }
                }

                return remotePortIdList;
            }
        }
        #endregion

        #region Bookkeeping Methods
        #region IDisposable Implementation
        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        ///</para>
        ///<para> If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.</para>
        ///<para> If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.</para>
        /// </summary>
        /// <param name="disposing">
        /// <para>If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.</para>
        /// <para>If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.</para></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
