/*
 * Keeps an in-memory controller blacklist in step with configuration data that arrives through the
 * ConfigurationMessageBus base, which is set up with the blacklist data method and change type.
 * Each incoming table is turned row by row into a new ControllerBlacklist and handed to a
 * ControllerBlacklistMonitor. That monitor then answers IsDeviceBlacklisted queries. Disposal
 * releases the monitor before the base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus.Enums;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Configuration
{
    public sealed class ControllerBlacklistMessageBus : ConfigurationMessageBus, IDeviceBlacklist
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// Owned by this instance: created in the constructor, given new content by
        /// ApplyConfiguration on each table update, and disposed in Dispose(true).
        /// </summary>
        private readonly Emcs.Configuration.ControllerBlacklistMonitor blacklist;

        public ControllerBlacklistMessageBus(IConfigurationManager configurationManager)
            : base(configurationManager, MethodName.GetControllerBlacklistData, EmcsConfigurationChangeTypes.ControllerBlacklist)
        {
            blacklist = new Emcs.Configuration.ControllerBlacklistMonitor();
        }

        /// <summary>
        /// Builds a whole new blacklist from the table rather than patching the current one, so
        /// entries missing from the table are gone once ApplyConfiguration runs. An empty table
        /// yields an empty blacklist.
        /// </summary>
        protected override void UpdateDataFromTable(System.Data.DataTable incomingData)
        {
            if (incomingData == null) throw new ArgumentNullException("incomingData");

            var result = new ControllerBlacklist();

            foreach (System.Data.DataRow row in incomingData.Rows)
            {
                var blEntry = new BlacklistEntry();
                try 
                {
                    Object objectValue = row["PhysicalId"];
                    // A DBNull PhysicalId becomes a null SiteId. Any other value must be a boxed
                    // int, or the unboxing cast throws InvalidCastException.
                    if (objectValue == DBNull.Value)
                        blEntry.SiteId = null;
                    else
                        blEntry.SiteId = (int)objectValue;

                    // The as casts give null for DBNull or non-string values instead of throwing.
                    blEntry.SerialNumber = row["SerialNumber"] as string;
                    blEntry.IPAddress = row["IpAddress"] as string;
                }
                catch (InvalidCastException exc)
                {
                    log.Error("Device Blacklist Cast Error : ", exc);
                    // A row that fails the cast is logged and skipped, and the remaining rows are
                    // still applied.
                    continue;
                }
                result.Blacklist.Add(blEntry);
            }

            blacklist.ApplyConfiguration(result);
        }

        public bool IsDeviceBlacklisted(LogicalAddress deviceAddress, string serialNumber, string address)
        {
            return blacklist.IsDeviceBlacklisted(deviceAddress, serialNumber, address);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    blacklist.Dispose();
                }
            }
            catch (Exception exc)
            {
                log.Error("SiteTimeZoneDatabase Dispose exception : ", exc);
            }
            finally
            {
                // In finally so base cleanup runs even when disposing the monitor throws; that
                // exception is only logged.
                base.Dispose(disposing);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ControllerBlacklistMessageBus()
        {
            Dispose(false);
            DebuggingAsserter<ControllerBlacklistMessageBus>.DisplayAlertIfDebuggee(this);
        }
    }
}
