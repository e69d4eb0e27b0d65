/*
 * Reports this protocol service's status to management. The status record combines a localized
 * description carrying the component ID, the WCF server port, a fixed active-active state and a
 * status string that lists offline ports, which it fetches from the director through
 * IProtocolServiceLocalMonitorServer. Memory and CPU figures come from the component state
 * manager, and log level reads and writes go to LogManagerServer. The ConfigurationChanged event
 * is exposed explicitly through IProtocolServiceLocalMonitor, and a director unhooks it from there
 * in its Dispose.
 */
using System;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Globalization;

using Solrovia.ComponentState;
using static Solrovia.ComponentState.SystemStateInfo;
using Solrovia.Diagnostics;
using Solrovia.Management;
using Solrovia.Messaging;
using Solrovia.Server;
using Solrovia.Server.ActiveActive;
using Solrovia.Server.Configuration;
using Solrovia.Threading.Collections;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.MessageBus;
using Solrovia.ResourceManagement;
using Solrovia.LogManagement;

using log4net.Core;

namespace Solrovia.Emcs.ProtocolService
{
    public class ProtocolServiceLocalMonitor : BaseLocalMonitor, IProtocolServiceLocalMonitor
    {
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The director side, which is asked for the offline port IDs each time a status string is
        /// built.
        /// </summary>
        private readonly IProtocolServiceLocalMonitorServer server;
        private string resourceStringProtocolService;
        private string resourceStringPorts;
        private string resourceStringOffline;

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Prioritiser")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "prioritiser")]
        public ProtocolServiceLocalMonitor(IEventService eventService,
                                           Prioritiser peerPrioritiser,
                                           Prioritiser parentPrioritiser,
                                           IProtocolServiceLocalMonitorServer server,
                                           Solrovia.ComponentState.ComponentStateDefaultManager stateManager)
            : base(NodeType.ProtocolService, eventService, peerPrioritiser, parentPrioritiser,stateManager)
        {
            this.server = server;
            (this.ComponentStateManager as ProtocolServiceStateManager).ServiceStatusReportClient = base.WcfPeerClient;
            CriticalityLevel = CriticalLevel.MediumCriticality;
            // The lower and upper queue thresholds of 40,000 and 45,000 leave a gap of 5,000
            // between them.
            LowerQueueThreshold = 40 * 1000;
            UpperQueueThreshold = 45 * 1000;

            // The resource strings are loaded once here and reused by every status build.
            loadResourceStrings();
            SubscribeToManagementServices();
        }

        /// <summary>
        /// Builds a new status on each call with the Peer rank and the ActiveActive status fixed,
        /// recomputing the status string and the active-active lists every time.
        /// </summary>
        public override ServiceStatus GetServiceStatus()
        {
            ServiceStatus status = new ServiceStatus(new BaseLogicalAddress(SystemId, NodeType.ProtocolService, ComponentId),
                resourceStringProtocolService,
                FailoverClusterRank.Peer,
                null,
                GetServerAddress(),
                null,
                WcfSection.Current.Server.Port,
                0,
                FailoverServerStatus.ActiveActive,
                buildStatusString(),
                BuildActiveActiveLists(),
                GetStandardState());

            return status;
        }
        protected override MemoryStatus GetMemoryStatus()
        {

            return new MemoryStatus(this.ComponentStateManager.MemoryMeter.GetMemoryStatus());

        }
        protected override Int32? GetCpuUsage()
        {
            return this.ComponentStateManager.CpuUsageMeter.GetUsage();
        }
      
        
        public override log4net.Core.Level GetLogLevel()
        {
            return LogManagerServer.GetLevel();
        }

        public override void SetLogLevel(log4net.Core.Level level)
        {
            LogManagerServer.SetLevel(level);
        }

        public override LogicalAddress ConsumerAddress
        {
            get
            {
                return new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.ProtocolService);
            }
        }
        public override string SubscriberUId
        {
            get
            {
                // For example, system 2 and component 7 give "2,ProtocolServiceLocalMonitor,7".
                return string.Format("{0},ProtocolServiceLocalMonitor,{1}", ComponentIdentification.Current.SystemId, ComponentIdentification.Current.ComponentId);
            }
        }

        /// <summary>
        /// Forwards add and remove to the base ConfigurationChanged event, so handlers attached
        /// through the interface get the same notifications.
        /// </summary>
        event EventHandler IProtocolServiceLocalMonitor.ConfigurationChanged
        {
            add
            {
                ConfigurationChanged += value;
            }
            remove
            {
                ConfigurationChanged -= value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
        }

        //  Finalizer
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ProtocolServiceLocalMonitor()
        {
            Dispose(false);
            DebuggingAsserter<ProtocolServiceLocalMonitor>.DisplayAlertIfDebuggee(this);
        }
        private void loadResourceStrings()
        {
            // The description is followed by a space and the component ID in invariant culture, so
            // component 3 appends " 3".
            resourceStringProtocolService = ResourceManager.GetString("ProtocolService_Monitor_Description") + " " + ComponentId.ToString(CultureInfo.InvariantCulture);
            resourceStringPorts = ResourceManager.GetString("ProtocolService_Monitor_Ports");
            resourceStringOffline = ResourceManager.GetString("ProtocolService_Monitor_Offline");
        }

        /// <summary>
        /// Starts from the localized ActiveActive text and appends any offline port IDs collected
        /// in a SortedList; ports 2 and 7 give text + " (" + ports + " 2 7 " + offline + ")".
        /// </summary>
        private string buildStatusString()
        {
            string statusString = ResourceManager.GetString("FailoverServerStatus_" + FailoverServerStatus.ActiveActive.ToString());
            SortedList<int> offlinePorts = new SortedList<int>();

            foreach (int portId in server.PortsOffline)
            {
                offlinePorts.Add(portId);
            }

            if (offlinePorts.Count > 0)
            {
                statusString += " (" + resourceStringPorts + " ";
                // Each ID is followed by one space, so the offline word comes after the last ID
                // with one space between them.
                statusString = offlinePorts.Aggregate(statusString, (current, portId) => current + portId.ToString() + " ");
                statusString += resourceStringOffline + ")";

            }
            return statusString;
        }
    }
}
