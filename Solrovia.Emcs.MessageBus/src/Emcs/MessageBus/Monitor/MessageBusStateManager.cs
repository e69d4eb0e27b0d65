using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using log4net.Core;
using _server = Solrovia.Server;
using _mgmnt = Solrovia.Management;
using _state = Solrovia.ComponentState;
using _cfgn = Solrovia.Server.Configuration;
using _emcsr = Solrovia.Emcs.MessageBus.Configuration;
using _msg = Solrovia.Messaging;
using _diag = Solrovia.Diagnostics;
using _apis = Solrovia.Emcs.MessageBus.Interfaces;

namespace Solrovia.Emcs.MessageBus.Monitor
{
    /// <summary>
    /// The state manager for the Message Bus.
    /// </summary>
    public class MessageBusStateManager : _state.ComponentStateDefaultManager
    {
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private static readonly _diag.SolroviaLogger log = _diag.SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private readonly _apis.IManagementService managementService;
        private readonly ServiceInfoManager serviceInfoManager;
        private readonly object syncStandard = new object();
        /// <summary>
        /// Lock order rule: syncExtended must never be taken while syncStandard is held. The two
        /// modes each take one lock on their own, so requests in Standard and Extended mode can run
        /// at the same time.
        /// </summary>
        private readonly object syncExtended = new object();    // **** Do not use inside a "syncStandard" block ****
        private readonly _server.DataAccessBaseMain configDbDataAccess;
        private readonly _server.DataAccessBaseMain logDbDataAccess;
        private readonly _state.ServerStaticInfo serverStaticInfo;
        private _state.ServerDynamicInfo serverDynamicInfo;
        private readonly _state.DatabaseStaticInfo configStaticInfo;
        private readonly _state.DatabaseStaticInfo logStaticInfo;
        private _state.DatabaseSpaceSnapshot configSpaceSnapshot;
        private _state.DatabaseSpaceSnapshot logSpaceSnapshot;
        private _state.DatabaseReadWriteSnapshot configReadWriteSnapshot1, configReadWriteSnapshot2;
        private _state.DatabaseReadWriteSnapshot logReadWriteSnapshot1, logReadWriteSnapshot2;
        private _state.SubscribersMessageQueueSizeInfo subscribersMessageQueueSizeInfo;
        private _state.DatabaseConnectionsInfo configConnectionsInfo;
        private _state.DatabaseConnectionsInfo logConnectionsInfo;

        /// <summary>
        /// DateTime.MinValue marks that no Extended collection has run yet.
        /// </summary>
        private DateTime lastCollectionTime = DateTime.MinValue;

        /// <summary>
        /// The state manager for the Message Bus.
        /// </summary>
        /// <param name="managementService">
        /// A reference to a MessageBusManagementService object for liason with the message bus core.
        /// </param>
        /// <param name="serviceInfoManager">
        /// A reference to the serviceInfoManager object for liason with the message bus logic.
        /// </param>
        public MessageBusStateManager(_apis.IManagementService managementService, ServiceInfoManager serviceInfoManager)
        {
            this.managementService = managementService;
            this.serviceInfoManager = serviceInfoManager;

            configDbDataAccess = new _server.DataAccessBaseMain(_server.DataAccessBaseMain.DatabaseType.Config);
            logDbDataAccess = new _server.DataAccessBaseMain(_server.DataAccessBaseMain.DatabaseType.Log);

            // Static server and database details are read once here and reused on every Standard
            // request. A failure in any of these queries makes construction throw.
            var staticServerInfo = configDbDataAccess.GetServerStaticInfo();
            serverStaticInfo = new _state.ServerStaticInfo(staticServerInfo);

            configStaticInfo = getDatabaseStaticInfo("Config Database", configDbDataAccess);
            logStaticInfo = getDatabaseStaticInfo("Log Database", logDbDataAccess);
        }

        /// <summary>
        /// Locates the component information on request.
        /// </summary>
        /// <param name="mode">
        /// The type of returned information requested.
        /// </param>
        /// <param name="linkedService"> 
        /// The target node address of a management request.
        /// An empty address requests the state of this component.
        /// </param>
        /// <param name="parameters">
        /// The parameters associated with the request.
        /// </param>
        /// <returns>
        /// The composite state item.
        /// </returns>
        public override _state.ComponentStateItem GetState(_state.ComponentStateItem.Mode mode, BaseLogicalAddress linkedService, object parameters)
        {
            switch (mode)
            {
                case _state.ComponentStateItem.Mode.Standard:
                    lock (syncStandard)
                    {
                        var csi = new _state.ComponentStateItem();           // returns own state inc. major components and throughput

                        updateSubscribersMessageQueueSizeInfo();

                        // Add other items
                        csi.SubItems.Add(serverStaticInfo);
                        csi.SubItems.Add(configStaticInfo);
                        csi.SubItems.Add(logStaticInfo);
                        // The queue backlog item is added only when at least one subscriber has a
                        // non-empty queue.
                        if (subscribersMessageQueueSizeInfo.Subscribers.Any()) csi.SubItems.Add(subscribersMessageQueueSizeInfo);

                        return csi;
                    }
                case _state.ComponentStateItem.Mode.Extended:
                    // An empty address asks for this component's own Extended state, which is
                    // handled by the base manager.
                    if (linkedService.IsEmpty) return base.GetState(mode, linkedService, parameters);       // returns own state inc. major components and throughput

                    // A message-bus node address asks for live server and database figures; any
                    // other address asks for that service's statistics.
                    if (linkedService.ComponentType == _msg.NodeType.InfraMessageBus)         // Returns dynamic info about the database & server status
                    {
                        var result = new _state.ComponentStateItem(linkedService);   // returns the child's state

                        // Every field written in this block (the dynamic info, the snapshots and
                        // lastCollectionTime) belongs to the whole instance, so concurrent
                        // Extended requests must not interleave between collecting and rolling the
                        // snapshots.
                        lock (syncExtended)                                 // working on class-wide variables ... could be in use for General mode in other thread
                        {
                            serverDynamicInfo = getServerDynamicInfo();
                            // Each call overwrites the "2" snapshot with a fresh reading while the
                            // "1" snapshot still holds the previous request's reading.
                            getDatabaseDynamicInfo(configDbDataAccess, out configSpaceSnapshot, out configReadWriteSnapshot2, out configConnectionsInfo);
                            getDatabaseDynamicInfo(logDbDataAccess, out logSpaceSnapshot, out logReadWriteSnapshot2, out logConnectionsInfo);

                            // On the first cycle there is no earlier reading, so the fresh
                            // snapshot is copied into the "previous" slot as well and both halves
                            // of the pair refer to the same reading.
                            if (lastCollectionTime == DateTime.MinValue)            // First cycle
                                move2To1();  

                            lastCollectionTime = DateTime.Now;
                                
                            // serverDynamicInfo is null when replication info is not gathered or
                            // the query failed.
                            if(serverDynamicInfo!=null) 
                                result.SubItems.Add(serverDynamicInfo);
                            result.SubItems.Add(new _state.DatabaseDynamicInfo("Config Database", configSpaceSnapshot,
                                configReadWriteSnapshot1, configReadWriteSnapshot2, configConnectionsInfo));
                            result.SubItems.Add(new _state.DatabaseDynamicInfo("Log Database", logSpaceSnapshot,
                                logReadWriteSnapshot1, logReadWriteSnapshot2, logConnectionsInfo));

                            // Rolls the latest read/write snapshots into the "previous" slot, so
                            // the next Extended request pairs its fresh reading with this one and
                            // the figures cover the interval between two requests.
                            move2To1();
                        }

                        return result;
                    }
                    else
                    {
                        var result = new _state.ComponentStateItem(linkedService);   // returns the child's state

                        // Find component service info
                        _state.SystemStateInfo sats;
                        // When no statistics are known for the service, the result is returned
                        // with no sub-items.
                        if (serviceInfoManager.GetStatData(linkedService, out sats))
                            result.SubItems.Add(sats);

                        return result;
                    }
                case _state.ComponentStateItem.Mode.Technical:
                    Debug.Assert(linkedService != default(BaseLogicalAddress));
                    {
                        var result = new _state.ComponentStateItem(linkedService);   // returns the child's state

                        _state.InterComponentInfo icf;
                        if (serviceInfoManager.GetStatData(linkedService, out icf))
                            result.SubItems.Add(icf);

                        return result;
                    }
                default:
                    return base.GetState(mode, linkedService, parameters);
            }
        }

        /// <summary>
        /// Sets the live log level of this component or of a connected service.
        /// </summary>
        /// <param name="service">
        /// Service to set the log on.
        /// </param>
        /// <param name="level">
        /// Level to set.
        /// </param>
        public override void SetLevel(BaseLogicalAddress service, Level level)
        {
            // The new level is applied locally only when the address is this component's own
            // address; every other address is passed on to the connected service.
            if (service == _cfgn.ComponentIdentification.Current.Address())     // Own component
                base.SetLevel(service, level);
            else
                serviceInfoManager.SetLiveLogLevel(service, level);
        }

        private _state.ServerDynamicInfo getServerDynamicInfo()
        {
            _state.ServerDynamicInfo serverDynamicInfo = null;

            // Replication statistics are only gathered when this component's SystemId is 0 and
            // replication is enabled; otherwise the result is null and the caller leaves it out.
            if (_cfgn.ComponentIdentification.Current.SystemId == 0)    // Only main server can gather replication dynamic info
            {
                if (_emcsr.MessageBusSection.Current.ReplicationEnabled)
                {
                    // A failed replication query is logged and yields null, so the rest of the
                    // Extended state is still returned.
                    try
                    {
                        var serverDynamicInfoData = configDbDataAccess.GetServerDynamicInfo("SolroviaTables");
                        serverDynamicInfo = new _state.ServerDynamicInfo(serverDynamicInfoData);
                    }
                    catch (Exception ex)
                    {
                        log.Error("Error getting server dynamic info", ex);
                    }
                }
            }

            return serverDynamicInfo;
        }

        private static _state.DatabaseStaticInfo getDatabaseStaticInfo(string infoName, _server.DataAccessBaseMain dataAccess)
        {
            var staticInfoData = dataAccess.GetDatabaseStaticInfo();
            // Only the first table of the static info result is used.
            return new _state.DatabaseStaticInfo(infoName, staticInfoData.Tables[0]);
        }

        private static void getDatabaseDynamicInfo(_server.DataAccessBaseMain dataAccess, out _state.DatabaseSpaceSnapshot spaceSnapshot, out _state.DatabaseReadWriteSnapshot readWriteSnapshot,
            out _state.DatabaseConnectionsInfo connectionsInfo)
        {
            // The result is expected to hold three tables in a fixed order: space, then
            // read/write, then connections. Any other shape throws here, and nothing in this
            // method catches it.
            var dynamicInfoData = dataAccess.GetDatabaseDynamicInfo();
            spaceSnapshot = new _state.DatabaseSpaceSnapshot(dynamicInfoData.Tables[0]);
            readWriteSnapshot = new _state.DatabaseReadWriteSnapshot(dynamicInfoData.Tables[1]);
            connectionsInfo = new _state.DatabaseConnectionsInfo(dynamicInfoData.Tables[2]);
        }

        private void move2To1()
        {
            configReadWriteSnapshot1 = configReadWriteSnapshot2;
            logReadWriteSnapshot1 = logReadWriteSnapshot2;
        }

        private void updateSubscribersMessageQueueSizeInfo()
        {
            subscribersMessageQueueSizeInfo = new _state.SubscribersMessageQueueSizeInfo(managementService.GetSubscribersMessageQueueSize()
                .Where(s => s.Item2 != 0)
                .Select(ss => new _state.SubscriberMessageQueueSizeInfo(ss.Item1, ss.Item2))
                .ToArray());
        }
    }
}
