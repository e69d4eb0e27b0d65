namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Threading;

    using Solrovia.Emcs.ConfigurationContracts;

    /// <summary>
    /// Holds the configuration data of one kind that its source (a configuration database, the
    /// message bus or a configuration section) applies to it. Data is applied in two steps: it is
    /// set as pending, then made current at once, so readers see either the old or the new data,
    /// under CurrentDataLock. OnUpdated is raised after each change.
    /// </summary>
    public class ConfigurationMonitor<T> : IConfigurationData, IDisposable where T : class
    {
        private int disposed;

        public ConfigurationMonitor(EmcsConfigurationChangeTypes changeType)
        {
            this.ChangeType = changeType;
            this.CurrentDataLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            this.PendingDataLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        }

        /// <summary>Raised when new data became current.</summary>
        public event EventHandler OnUpdated;

        /// <summary>The kind of configuration change this data belongs to.</summary>
        public EmcsConfigurationChangeTypes ChangeType { get; private set; }

        protected T CurrentConfigurationData { get; private set; }

        protected T PendingConfigurationData { get; private set; }

        protected ReaderWriterLockSlim CurrentDataLock { get; private set; }

        protected ReaderWriterLockSlim PendingDataLock { get; private set; }

        /// <summary>Makes the data current.</summary>
        public void ApplyConfiguration(T configurationData)
        {
            this.PendingDataLock.EnterWriteLock();
            try
            {
                this.PendingConfigurationData = configurationData;
            }
            finally
            {
                this.PendingDataLock.ExitWriteLock();
            }

            this.ApplyPendingConfiguration();
        }

        /// <summary>Makes the pending data, if any, current.</summary>
        public virtual void ApplyPendingConfiguration()
        {
            T pending;
            this.PendingDataLock.EnterWriteLock();
            try
            {
                pending = this.PendingConfigurationData;
                this.PendingConfigurationData = null;
            }
            finally
            {
                this.PendingDataLock.ExitWriteLock();
            }

            if (pending == null)
                return;

            this.CurrentDataLock.EnterWriteLock();
            try
            {
                this.CurrentConfigurationData = pending;
            }
            finally
            {
                this.CurrentDataLock.ExitWriteLock();
            }

            var updated = this.OnUpdated;
            if (updated != null)
                updated(this, EventArgs.Empty);
        }

        /// <summary>
        /// A monitor is given its data by its source, so it has nothing to load itself.
        /// </summary>
        public virtual void LoadConfiguration(EmcsConfigurationChangeTypes change)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Interlocked.Exchange(ref this.disposed, 1) == 1 || !disposing)
                return;

            this.CurrentDataLock.Dispose();
            this.PendingDataLock.Dispose();
        }
    }
}
