/*
 * Tracks whether message-bus services are alive. Services call Report over WCF, and each report is
 * written to the database through a stored procedure. When that write returns nonzero, a
 * ServiceOnline event is published with the online flag set. A timer started by the constructor
 * asks the database every 10 seconds for statuses past the heartbeat timeouts, then publishes each
 * one as offline and drops its live-log publisher. The constructor opens the WCF host before it
 * starts that timer, and Dispose releases both.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.ServiceModel;
using System.Threading;

using log4net.Core;

using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.ComponentState;
using Solrovia.Management;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server;
using Solrovia.Server.Configuration;
using Solrovia.Utilities;
using Solrovia.WcfLib;

#endregion

namespace Solrovia.Emcs.MessageBus.Monitor
{
    /// <summary>
    /// WCF routes every call to this one instance and runs those calls one at a time; the timer
    /// callback runs on a thread-pool thread outside that ordering.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, IncludeExceptionDetailInFaults = true)]
    public sealed class ServiceStatusMonitor : IDisposable, IServiceStatusReport
    {
        #region Public Constants

        /// <summary>
        /// Period in milliseconds of timers made by CreateReportingTimer; it is half the 10000 ms
        /// heartbeat timeout passed to the offline check.
        /// </summary>
        public const int SERVICE_HEARTBEAT_INTERVAL = 5000;
        /// <summary>
        /// This resolves to 10000 ms even though SERVICE_HEARTBEAT_TIMEOUT is declared below,
        /// because C# constants may refer to later ones.
        /// </summary>
        public const int CHECK_SERVICE_STATUS_INTERVAL = SERVICE_HEARTBEAT_TIMEOUT;
        public const int SERVICE_HEARTBEAT_TIMEOUT = 10000;
        /// <summary>
        /// Passed with the heartbeat timeout to CheckServiceStatus on every offline sweep.
        /// </summary>
        public const int CHECK_SERVICE_STATUS_TIMEOUT = 15000;

        #endregion

        #region Private Constants

        private const string PUBLISHER_ID = "ServiceStatusMonitor";

        #endregion

        #region Private Members

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        private readonly IPublisher publisher;

        private readonly ServiceMonitorDataAccess serviceMonitorDataAccess;
        private readonly IEventService eventService;

        private Timer checkServiceStatusTimer;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private readonly IWcfHost wcfHost;
        private readonly ServiceInfoManager serviceInfoManager;
        /// <summary>
        /// Last machine name seen for each component. Report alone reads and writes it, to notice a
        /// component that starts reporting from another machine.
        /// </summary>
        private readonly IDictionary<BaseLogicalAddress, string> componentCache = new Dictionary<BaseLogicalAddress, string>();
        #endregion

        #region Public Methods

        /// <summary>
        /// First fires after 5000 ms and then every 5000 ms, always with a null state object.
        /// </summary>
        public static Timer CreateReportingTimer(TimerCallback serviceStatusCallback)
        {
            return new Timer(serviceStatusCallback, null, SERVICE_HEARTBEAT_INTERVAL, SERVICE_HEARTBEAT_INTERVAL);
        }

        public static IMessage CreateServiceOnlineMessage(ServiceStatus serviceStatus, bool online)
        {
            // The text field joins machine and port, so "host1" on port 8080 gives "host1:8080".
            // The timestamp is UTC and the body format is XML.
            ServerEventMessage serverEventMessage = new ServerEventMessage(new LogicalAddress(serviceStatus.Component),
                                                                           new LogicalAddress(ComponentIdentification.Current.Address()), DateTime.UtcNow,
                                                                           String.Empty, String.Empty, CauseType.Unspecified, null,
                                                                           ServerEventType.ServiceOnline, online,
                                                                           serviceStatus.MachineName + ":" + serviceStatus.Port, serviceStatus.MachineName,
                                                                           serviceStatus.Port, serviceStatus.Description, MessageFormat.Xml, null);

            return serverEventMessage;
        }

        #endregion

        #region Constructors

        public ServiceStatusMonitor(IEventService eventService, ServiceInfoManager serviceInfoManager)
        {
            this.serviceInfoManager = serviceInfoManager;
            this.serviceMonitorDataAccess = new ServiceMonitorDataAccess();
            this.eventService = eventService;

            // Every online and offline event goes out under this publisher's PublisherUId.
            publisher = new Publisher(this.eventService, PUBLISHER_ID);

            // Passing this makes the monitor itself the service object behind the
            // IServiceStatusReport endpoint.
            wcfHost = new WcfHost<IServiceStatusReport>(WcfSection.Current.Server.Address, WcfSection.Current.Server.Port, this, false, true);
            // The constructor fails here before any timer exists, so no offline sweep runs without
            // an open host.
            if (!wcfHost.IsActive)
                throw new MessageBusException(String.Format(CultureInfo.InvariantCulture, "Failed to open WCF host"));

            // The first sweep comes 10000 ms after construction, and later sweeps follow every
            // 10000 ms.
            checkServiceStatusTimer = new Timer(this.checkServiceStatusCallback, null, CHECK_SERVICE_STATUS_INTERVAL, CHECK_SERVICE_STATUS_INTERVAL);
        }

        #endregion

        #region Overridden Object Methods and Operators

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "checkServiceStatusTimer")]
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        public void Dispose()
        {
            // The timer is stopped first so that no sweep begins while the host is being disposed.
            Disposer.DisposeAndSetToNull(ref checkServiceStatusTimer);
            if (wcfHost != null)
            {
                wcfHost.Dispose();
            }
        }

        #endregion

        #region Private Helper Methods

        private void checkServiceStatusCallback(object state)
        {
            try
            {
                // Returns the services the database now judges offline, scoped by this monitor's
                // component id.
                ServiceStatus[] serviceStatuses = serviceMonitorDataAccess.CheckServiceStatus(SERVICE_HEARTBEAT_TIMEOUT, CHECK_SERVICE_STATUS_TIMEOUT,
                                                                                               (int)ComponentIdentification.Current.ComponentId);
                foreach (ServiceStatus serviceStatus in serviceStatuses)
                {
                    // The monitor's own entry is skipped, so it never announces itself offline.
                    if (serviceStatus.Component != ComponentIdentification.Current.Address())
                    {
                        log.WarnFormat("Service {0} went offline", serviceStatus.Component);

                        publishStatusChange(serviceStatus, false);

                        // Stops live-log forwarding for a service that has gone offline; Log may
                        // still be called for that component later.
                        LiveLogPublisher.DestroyInstance(serviceStatus.Component);
                    }
                }
            }
            catch (Exception e)
            {
                // Catching everything keeps one failed sweep from escaping onto the timer thread
                // and lets the next tick try again.
                log.Error("Error checking services status", e);
            }
        }

        private void publishStatusChange(ServiceStatus serviceStatus, bool online)
        {
            IMessage message = CreateServiceOnlineMessage(serviceStatus, online);

            eventService.Notify(publisher.PublisherUId, message);
        }

        private bool reportServiceStatus(ServiceStatus serviceStatus, uint reportingMessageBus)
        {
            // Stored-procedure start logging is turned off only inside this block, to keep
            // frequent heartbeats out of the log.
            using (ServiceMonitorDataAccess.DisableLoggingSpStart())
            {
                int rowsUpdated =
                   serviceMonitorDataAccess.ExecuteSpParamsT<int>("dbo.ReportServiceStatus", serviceStatus.Component.SystemId,
                                                                  serviceStatus.Component.ComponentType, serviceStatus.Component.ComponentId,
                                                                  serviceStatus.Description ?? String.Empty, serviceStatus.FailoverRole,
                                                                  serviceStatus.FailoverRoleDescription, serviceStatus.MachineName,
                                                                  serviceStatus.MachineLicenseId, serviceStatus.Port, serviceStatus.Priority,
                                                                  (int)serviceStatus.Status, serviceStatus.StatusDescription ?? String.Empty,
                                                                  ActiveActive.ActiveActiveComponentStateList.ActiveActiveComponentStateListsToString(
                                                                     serviceStatus.PriorityLists), serviceStatus.StateItemToBytes(), (int)reportingMessageBus);

                // Any nonzero result counts as an update, and Report turns that into an online
                // event; zero means no event is published.
                return rowsUpdated != 0;
            }
        }

        #endregion

        #region IServiceStatusReport Members

        public void Report(ServiceStatus serviceStatus, InterComponentCallsInfo callsInfo, SystemStateInfo systemStatusInfo, DateTime reportTimeStamp)
        {
            // A null status is logged and ignored. It would otherwise throw below when its
            // Component is read.
            if (serviceStatus == null)
            {
                log.Warn("Zero ServiceStatus");
                return;
            }
            // Reports from the monitor's own address are still stored, but they are not handed to
            // the manager.
            if (serviceStatus.Component != ComponentIdentification.Current.Address())
            {
                // This call sits outside the try, so its exceptions reach the WCF caller as faults
                // with exception details.
                serviceInfoManager.NotifyReportReceived(serviceStatus, callsInfo, systemStatusInfo, reportTimeStamp, OperationContext.Current.GetCallbackChannel<IServiceStatusReportCallback>());
            }
            try
            {
                log.Debug(serviceStatus);
                string machineName;
                // The first report from a component just records its machine. A later report from
                // a different machine logs a warning and replaces the entry, so each move is
                // warned about once.
                if (componentCache.TryGetValue(serviceStatus.Component, out machineName))
                {
                    if (machineName != serviceStatus.MachineName)
                    {
                        log.WarnFormat("Component {0},{1},{2} reports from {3} (reported from {4} before)", serviceStatus.Component.SystemId, serviceStatus.Component.ComponentType, serviceStatus.Component.ComponentId, serviceStatus.MachineName, machineName);
                        componentCache[serviceStatus.Component] = serviceStatus.MachineName;
                    }
                }else
                    componentCache[serviceStatus.Component] = serviceStatus.MachineName;
                bool updated;
                // This monitor's component id is stored as the bus that received the report.
                updated = reportServiceStatus(serviceStatus, ComponentIdentification.Current.ComponentId);

                // An online event is published only when the procedure reports an update, so a
                // routine heartbeat with a zero result stays quiet.
                if (updated)
                {
                    log.InfoFormat("Service {0} went online", serviceStatus.Component);
                    publishStatusChange(serviceStatus, true);
                }
            }
            catch (Exception e)
            {
                // A failed database write or publish is logged and swallowed, so the reporting
                // service receives no fault.
                string description = serviceStatus.Component.ToString();
                log.ErrorFormat("Service {0} - error reporting service status: {1}", description, e);
            }
        }

        public void Log(BaseLogicalAddress component, DateTime timeStamp, Level level, string message)
        {
            // Forwards a service's log line to LiveLogPublisher; this endpoint does no filtering
            // or checking of its own.
            LiveLogPublisher.Log(component, timeStamp, level, message);
        }

        #endregion
    }
}
