/*
 * Serves message bus management operations through a WCF host built in the constructor: it lists
 * publishers and subscribers, reads subscriber queues and subscriptions, deletes subscribers and
 * runs database publication procedures. It also drives license checks. On the primary bus, each
 * heartbeat compares the time since the last check with the current period and queues a check on
 * the thread pool. The check counts components from the service status table and asks
 * LicenseUtility for a verdict. It then sets a short or long period and publishes any returned
 * message through a lazily created local publisher.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;

using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Emcs.MessageBus.Management;
using Solrovia.Messaging;
using Solrovia.Server;
using Solrovia.Server.Configuration;
using Solrovia.Serialization;
using Solrovia.WcfLib;
using Solrovia.ComponentState;

#endregion

namespace Solrovia.Management
{
    /// <summary>
    /// One instance serves every call and calls may run in parallel, so shared state is guarded by
    /// a lock or by Interlocked; exception details are returned to clients in faults.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,     IncludeExceptionDetailInFaults = true)]
    public class ManagementService : IManagementService, IDisposable
    {
        /// <summary>
        /// Guards the lazy creation in getLocalPublisher so concurrent license checks end up
        /// sharing one publisher.
        /// </summary>
        private readonly object localPublisherLock = new object();
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private bool disposed;
        /// <summary>
        /// Recursion is allowed, so a thread already holding it may enter again;
        /// GetSubscribersMessageQueue takes it as a read lock while copying a queue.
        /// </summary>
        private readonly ReaderWriterLockSlim collectionLock;
        private readonly ManagementPerfCategory managementPerfCategory;
        private readonly EventServiceImplementer eventServiceImplementer;
        private IPublisher localPublisher;
        /// <summary>
        /// Starts ten days in the past, so the first heartbeat on the primary bus finds a check due
        /// whenever the starting period is ten days or less.
        /// </summary>
        private DateTime lastLicenseCheck = DateTime.UtcNow - new TimeSpan(10, 0, 0, 0, 0);
        /// <summary>
        /// Stays at the invalid-license period until a check finds the license valid.
        /// </summary>
        private TimeSpan currentLicenseCheckPeriod = LicenseUtility.InvalidLicenseCheckPeriod;

        /// <summary>
        /// 0 when idle and 1 while a check runs, switched with Interlocked so overlapping queued
        /// checks give up.
        /// </summary>
        [NonSerialized]
        private int licenseCheckLock;

        private readonly IWcfHost wcfHost;
        private readonly ServiceMonitorDataAccess serviceMonitorDataAccess;

        /// <summary>
        /// Subscribing to MessageBusHeartbeat is what starts license checks; Dispose removes that
        /// handler again.
        /// </summary>
        public ManagementService(EventServiceImplementer eventServiceImplementer)
        {
            this.wcfHost             = new WcfHost<IManagementService>(WcfSection.Current.Server.Address, WcfSection.Current.Server.Port, this, false, true);
            this.eventServiceImplementer = eventServiceImplementer;
            this.eventServiceImplementer.MessageBusHeartbeat += this.eventServiceImplementer_MessageBusHeartbeat;
            this.collectionLock                           = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            this.managementPerfCategory                   = new ManagementPerfCategory();
            serviceMonitorDataAccess = new ServiceMonitorDataAccess();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void Dispose(bool disposing)
        {
            try
            {
                if (this.disposed) return;
                this.disposed = true;

                if (disposing)
                {
                    this.eventServiceImplementer.MessageBusHeartbeat -= this.eventServiceImplementer_MessageBusHeartbeat;
                    this.collectionLock.Dispose();
                    this.managementPerfCategory.Dispose();
                    if(this.wcfHost != null) this.wcfHost.Dispose();
                }
            }
            catch (Exception e)
            {
                ManagementService.log.Error(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Failed to execute Dispose."), e);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        public void Dispose()
        {
            // Do not change this code. Put clean-up code in Dispose(bool disposing) above.
            this.Dispose(true);
            // Cleanup has already run, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ManagementService()
        {
            // Do not change this code. Put clean-up code in Dispose(bool disposing) above.
            this.Dispose(false);

            DebuggingAsserter<ManagementService>.DisplayAlertIfDebuggee(this);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void eventServiceImplementer_MessageBusHeartbeat(object sender, EventArgs e)
        {
            try
            {
                if (this.eventServiceImplementer.IsPrimaryMessageBus)
                {
                    if (DateTime.UtcNow >= this.lastLicenseCheck + this.currentLicenseCheckPeriod)
                    {
                        this.lastLicenseCheck = DateTime.UtcNow;                        
                        this.CheckLicense();                        
                    }
                }
            }
            catch (Exception ex)
            {
                ManagementService.log.Error(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Failed to execute updatePerfCounters."), ex);
            }
        }

        /// <summary>
        /// Flattens the subscriber dictionary into one row per subscription. Each row repeats the
        /// subscriber's uid, its address (empty when local), its consumer address, its subscription
        /// count and both queue sizes.
        /// </summary>
        public Tuple<PublisherInfo[], ManagementSubscriberInfo[]> GetPublishersSubscribers()
        {
            PublisherInfo[] publishers = this.eventServiceImplementer.GetPublishers();
            IDictionary<SubscriberInfo, IList<ISubscription>> subscribers = this.eventServiceImplementer.GetSubscribers();
            IList<ManagementSubscriberInfo> mgmSubs = new List<ManagementSubscriberInfo>();

            foreach (KeyValuePair<SubscriberInfo, IList<ISubscription>> kvp in subscribers)
            {
                string subscriberUid = kvp.Key.SubscriberUId;
                string subscriberAddress = kvp.Key.IsLocalSubscription() ? string.Empty : kvp.Key.SubscriberAddress;
                // Fetched once per subscriber and copied onto each of its rows.
                Tuple<int, int> szMqs = this.eventServiceImplementer.GetSubscribersMessageQueuesSize(subscriberUid);

                foreach (ISubscription sub in kvp.Value)
                {
                    // The name is taken from the first ':'-separated part of the subscription text
                    // that contains "name=" in any case, with that part's first five characters
                    // removed. "Topic:Name=Alerts:Id=3" gives "Alerts"; with no such part, the
                    // name stays empty.
                    string subscriberName = "name=";
                    string[] subSplit = sub.ToString().Split(':');
                    string subName = string.Empty;
                    for (int i = 0; i < subSplit.Length; i++)
                    {
                        if (subSplit[i].IndexOf(subscriberName, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            subName = subSplit[i].Remove(0, subscriberName.Length);
                            break;
                        }
                    }
                    mgmSubs.Add(new ManagementSubscriberInfo(subscriberUid, subscriberAddress, kvp.Key.ConsumerAddress, subName, sub.ToString(), sub.SubscriptionId, 
                        kvp.Value.Count, szMqs.Item1, szMqs.Item2));
                }
            }

            return new Tuple<PublisherInfo[], ManagementSubscriberInfo[]>(publishers, mgmSubs.ToArray());
        }

        /// <summary>
        /// Returns one entry per subscriber whose size is the sum of its two queues, so sizes of 3
        /// and 4 report 7.
        /// </summary>
        public Tuple<string, int>[] GetSubscribersMessageQueueSize()
        {
            IList<Tuple<string, int>> sizes = new List<Tuple<string, int>>();
            foreach (SubscriberInfo subscriberInfo in this.eventServiceImplementer.GetSubscribers().Keys)
            {
                Tuple<int, int> sizesForSub = this.eventServiceImplementer.GetSubscribersMessageQueuesSize(subscriberInfo.SubscriberUId);
                sizes.Add(new Tuple<string, int>(subscriberInfo.SubscriberUId, sizesForSub.Item1 + sizesForSub.Item2));
            }

            return sizes.ToArray();
        }

        /// <summary>
        /// Returns null for an empty queue; otherwise the queued messages are copied in queue order
        /// and serialized into one byte array.
        /// </summary>
        public byte[] GetSubscribersMessageQueue(string subscriberUId)
        {
            Queue<SubscriptionItem> messageQueue = this.eventServiceImplementer.GetSubscribersMessageQueue(subscriberUId);

            if (messageQueue.Count <= 0) return null;

            // Convert Queue<SubscriptionItem> to IMessage[]
            IMessage[] messages = new IMessage[messageQueue.Count];
            // The array is sized from Count before the lock is taken. The copy runs under the read
            // lock, which is released in finally even if enumeration throws.
            this.collectionLock.EnterReadLock();
            try
            {
                int msgIndex = 0;
                foreach (SubscriptionItem item in messageQueue)
                {
                    messages[msgIndex] = item.Message;
                    msgIndex++;
                }
            }
            finally
            {
                this.collectionLock.ExitReadLock();
            }

            return messages.SerializeMessageArrayUsingAsn1DerFormatter();
        }

        /// <summary>
        /// Returns the first subscription whose subscriber uid and id both match. When nothing
        /// matches, it returns an empty array rather than null, unlike GetSubscribersMessageQueue.
        /// </summary>
        public byte[] GetSubscriptionForSubscriber(string subscriberUId, long subscriptionId)
        {
            IDictionary<SubscriberInfo, IList<ISubscription>> subscribers = this.eventServiceImplementer.GetSubscribers();
            
            foreach (KeyValuePair<SubscriberInfo, IList<ISubscription>> kvp in subscribers)
            {
                if (subscriberUId == kvp.Key.SubscriberUId)
                {
                    foreach (ISubscription sub in kvp.Value)
                    {
                        if (sub.SubscriptionId == subscriptionId) return sub.SerializeToByteArrayAcrossAppDomains();
                    }
                }
            }
            
            return new byte[0];
        }

        public ServerInstance[] GetActiveServerInstances(NodeType serviceType)
        {
            return this.eventServiceImplementer.GetActiveServerInstances(serviceType);
        }

        public void DeleteSubscriber(string subscriberUId)
        {
            this.eventServiceImplementer.DeleteSubscriber(subscriberUId);
        }

        /// <summary>
        /// The database procedures each pass "SolroviaTables" after the procedure name, then their
        /// own arguments in the order shown; create and delete publication add this database's
        /// name.
        /// </summary>
        public void CreateDatabasePublication(string publisher)
        {
            serviceMonitorDataAccess.ExecuteSpParamsVoid("dbo.CreatePub", "SolroviaTables", publisher, serviceMonitorDataAccess.DatabaseName);
        }

        public void DeleteDatabasePublication(string publisher)
        {
            serviceMonitorDataAccess.ExecuteSpParamsVoid("dbo.DeletePub", "SolroviaTables", publisher, serviceMonitorDataAccess.DatabaseName);
        }

        public void DeleteDatabaseSubscription(string publisher, string subscriber)
        {
            // Here the subscriber name takes the place that the publication calls give to the
            // database name.
            serviceMonitorDataAccess.ExecuteSpParamsVoid("dbo.DeleteSub", "SolroviaTables", publisher, subscriber);
        }        

        public void CreateDatabaseSubscription(string subscriber , string subscriberUserName, 
            string subscriberPassword, string subscriberDatabase, ushort clusterId)       
        {
            serviceMonitorDataAccess.ExecuteSpParamsVoid("dbo.CreateSub", "SolroviaTables", 
                subscriber, subscriberUserName, subscriberPassword, subscriberDatabase, 
                clusterId);
        }

        /// <summary>
        /// Returns at once, because the check runs on a thread pool thread. It can also be called
        /// apart from the heartbeat.
        /// </summary>
        public void CheckLicense()
        {
            ThreadPool.QueueUserWorkItem(this.checkLicense);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void checkLicense(object context)
        {
            // A call that finds the flag already set returns without running. The return sits
            // before the try, so that call never reaches the finally and cannot clear the flag
            // held by the running check.
            if(Interlocked.CompareExchange(ref this.licenseCheckLock, 1, 0) == 1) return;

            try
            {
                try
                {
                    LicenseSystemMessage licenseSystemMessage = null;

                    List<string> clusterMachineIds = new List<string>();

                    // Builds one ServiceStatus per row of the service status table.
                    DataTable rows = this.serviceMonitorDataAccess.GetServiceStatus();
                    IList<ServiceStatus> srvStatuses = new List<ServiceStatus>();
                    for (int i = 0; i < rows.Rows.Count; i++) srvStatuses.Add(new ServiceStatus(rows.Rows[i]));

                    // Machine ids come only from ServerPulse nodes whose status is Active.
                    clusterMachineIds.AddRange(from ServiceStatus s in srvStatuses where s.Component.ComponentType == NodeType.ServerPulse && s.Status == FailoverServerStatus.Active select s.MachineLicenseId);

                    int clientCount = 0;
                    int mcsCount = 0;
                    int playerCount = 0;
                    int coreServicesCount = 0;

                    // Counts ignore status. Two ServerPulse rows with one active give
                    // coreServicesCount 2 but one machine id. Each MobileCommendServers row adds
                    // its client count and one player; other node types count nowhere.
                    foreach (ServiceStatus status in srvStatuses)
                    {
                        switch (status.Component.ComponentType)
                        {
                            case NodeType.ServerPulse:
                                ++coreServicesCount;
                                break;
                            case NodeType.MobileCommendServers:
                                clientCount += ManagementService.getMaxClientCount(status);
                                ++playerCount;
                                break;
                            case NodeType.MobileClientSupportWebServices:
                                ++mcsCount;
                                break;
                        }
                    }

                    // A non-null message reports a license problem; null means the license passed.
                    licenseSystemMessage = LicenseUtility.CheckLicense(clusterMachineIds, clientCount, mcsCount, playerCount, coreServicesCount);

                    if (licenseSystemMessage != null)
                    {
                        // The shorter invalid period makes later heartbeats check again sooner
                        // while the problem is sent out as a notification.
                        this.currentLicenseCheckPeriod = LicenseUtility.InvalidLicenseCheckPeriod;

                        IPublisher publisher = this.getLocalPublisher();
                        if (publisher != null)
                        {   
                            publisher.Notify(licenseSystemMessage);
                        }
                    }
                    else
                    {
                        this.currentLicenseCheckPeriod = LicenseUtility.ValidLicenseCheckPeriod;
                    }
                }
                catch (Exception e)
                {
                    // On failure the period is left unchanged, so the next check follows the last
                    // verdict's timing.
                    ManagementService.log.Error(string.Format(System.Globalization.CultureInfo.InvariantCulture,"checkLicense failed."), e);
                }
            }
            finally
            {
                // Clears the flag whether the check succeeded or failed, letting the next queued
                // check run.
                Interlocked.CompareExchange(ref this.licenseCheckLock, 0, 1);
            }
        }

        /// <summary>
        /// Creates the publisher once, on first need, and returns the same instance to every later
        /// check.
        /// </summary>
        private IPublisher getLocalPublisher()
        {
            lock (this.localPublisherLock)
            {
                if (this.localPublisher == null)
                {
                    ManagementService.log.Debug("Creating local publisher.");
                    this.localPublisher = new Publisher(this.eventServiceImplementer, "ManagementService");
                }
                return this.localPublisher;
            }
        }

        /// <summary>
        /// Counts entries in the status item whose component type is MobileCommendClient; a null
        /// status gives 0, and five entries with three such clients give 3.
        /// </summary>
        private static int getMaxClientCount(ServiceStatus serviceStatus)
        {
            int maxClientCount = 0;

            if(serviceStatus != null) maxClientCount = ClientStatusesInfo.GetClientStatuses(serviceStatus.StateItem).Count(cs => cs.ClientIdentification.ComponentType == NodeType.MobileCommendClient);

            return maxClientCount;
        }
    }
}
