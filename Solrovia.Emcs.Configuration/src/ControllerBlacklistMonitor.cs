/*
 * Answers whether a device is blacklisted by asking the current ControllerBlacklist, held in the
 * generic monitor base, while holding the base read lock; with no list loaded, every device counts
 * as not blacklisted.
 */
using Solrovia.Serialization;
using Solrovia.Messaging;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Messaging.Enums;


namespace Solrovia.Emcs.Configuration
{
    public class ControllerBlacklistMonitor : ConfigurationMonitor<ControllerBlacklist>, IDeviceBlacklist
    {

        public ControllerBlacklistMonitor() : base(EmcsConfigurationChangeTypes.ControllerBlacklistUpdate)
        {
        }

        #region IDeviceBlacklist Members

        public bool IsDeviceBlacklisted(LogicalAddress deviceAddress, string serialNumber, string address)
        {
            bool blacklisted = false;

            // The list is tested without the lock first so that no lock is taken when nothing is
            // loaded, then tested again inside, because only the second test is made while holding
            // the lock.
            if (CurrentConfigurationData != null)
            {
                CurrentDataLock.EnterReadLock();
                try
                {
                    if (CurrentConfigurationData != null)
                        blacklisted = CurrentConfigurationData.IsDeviceBlacklisted(deviceAddress, serialNumber, address);
                }
                finally
                {
                    CurrentDataLock.ExitReadLock();
                }
            }

            return blacklisted;
        }

        #endregion

        /// <summary>
        /// Explicitly releases all resources allocated by this item.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }        
    }
}
