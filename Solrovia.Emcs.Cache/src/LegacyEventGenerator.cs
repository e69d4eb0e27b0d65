/*
 * Translates controller events into legacy controller events for dial-up, backup and
 * data-comms-failure state. For a connect or offline event it works out the new value of each of
 * the three flags, compares them with the controller's cached legacy communications mask, and
 * emits one event for each flag that changed, with restore set when the flag was cleared. Backup
 * detection keeps a per-site record of the last connection priority and its backup decision,
 * looking up the controller's configured connection metrics only when that priority changes.
 */
using Solrovia.ApplicationServer.DataAccess;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server;
using Solrovia.Server.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solrovia.Emcs.Cache
{
    /// <summary>
    /// generates dataline and backup events based on controller events.
    /// </summary>
    internal class LegacyEventGenerator
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly ILegacyStatusCache legacyStatusCache;
        /// <summary>
        /// Second key of the configured routing retry bands, in the order the dictionary yields its
        /// keys; stays 0 when fewer than two bands exist. Connections whose metric falls below it
        /// are not treated as backup.
        /// </summary>
        private readonly int secondRetryMetric = 0;
        // Doesn't need to be persistent.
        // Used to identify cases where the backup counter goes 1,2,1,2,2,2,2,2,2,1,2,2,2
        // So the legacy _2_ shows as backup in all cases, _2_ appears as an event for each one.
        private Dictionary<long, Tuple<int, bool>> siteLastPriority = new Dictionary<long, Tuple<int, bool>>();

        /// <summary>
        /// Used only by isConnectionBackup to load the controller object and its connection
        /// metrics.
        /// </summary>
        private IAlveVikDataAccess objectDataAccess;

        /// <param name="objectDataAccess"> for backup calculations. </param>
        public LegacyEventGenerator(ILegacyStatusCache legacyStatusCache, IAlveVikDataAccess objectDataAccess)
        {
            this.legacyStatusCache = legacyStatusCache;
            this.objectDataAccess = objectDataAccess;

            // Find out the GMS 'second' retry.
            int[] intKeys = Emcs.Configuration.CommandControllerSection.Current.RoutingRetryBands.Keys.ToArray();
            if (intKeys.Length > 1)
                secondRetryMetric = intKeys[1];
        }

        /// <summary>
        /// Process a controller event to see if a dataline or legacy event should be generated.
        /// Controller connect events and controller offline events may generate up to
        /// 3 legacy events: dial-up, backup and dataline.
        /// </summary>
        public IEnumerable<IMessage> ProcessControllerEvent(ControllerEventMessage controllerEvent)
        {
            if (controllerEvent == null)
                throw new ArgumentNullException(nameof(controllerEvent));

            // Connected events go to connect handling and non-restore offline events to offline
            // handling; every other type, and restored offline events, yield an empty list.
            switch (controllerEvent.EventType)
            {
                case ControllerEventType.Connected:
                    // A Connected event of another class becomes null here and produces no
                    // messages.
                    var connectEvent = controllerEvent as ControllerConnectedEvent;
                    return processControllerConnectedEvent(connectEvent);

                case ControllerEventType.Offline:
                    if (!controllerEvent.Restore)
                        return processControllerOfflineEvent(controllerEvent);
                    break;
            }

            return new List<IMessage>();
        }

        // Connect events have 3 possible actions
        // * Connect - turn dataline off (if currently on, modems only)
        // * Reconnect within throttle period - turn backup on and dataline off (if currently on, modems only)
        // * Reconnect after throttle period - turn backup off and dataline off (if currently on, modems only)
        private IEnumerable<IMessage> processControllerConnectedEvent(ControllerConnectedEvent connectEvent)
        {
            var outEvents = new List<IMessage>();

            if (connectEvent != null && connectEvent.EventAddress != null)
            {
                // Only non-restore connections over the modem protocol are examined; anything else
                // returns an empty list.
                if (!connectEvent.Restore && connectEvent.ProtocolType == ControllerProtocolType.Modem)
                {
                    int controllerLogicalId = (int)connectEvent.EventAddress.NodeId;
                    var legacyState = legacyStatusCache.GetLegacyStatus(controllerLogicalId);
                    // A controller with no cached legacy status counts as having no flags set, so
                    // every flag now true produces an event.
                    var legacyCommunicationsStatus = legacyState != null ? legacyState.CommunicationsStatus : 0;

                    bool isDialup = connectEvent.IsDialupType;
                    // A dial-up connection is never treated as backup, and either dial-up or
                    // backup counts as a comms failure. Example: dial-up with an empty old mask
                    // emits a non-restore dial-type event and a non-restore connect-fail event,
                    // but no backup event.
                    bool isBackup = isDialup ? false : isConnectionBackup(controllerLogicalId, 1, connectEvent.Priority);
                    bool isCommsFail = isDialup | isBackup;

                    outEvents.AddRange(processStateChanges(connectEvent.EventAddress, legacyCommunicationsStatus, isDialup, isBackup, isCommsFail));
                }
            }
            if (log.IsDebugEnabled)
                log.Debug("Legacy Messages Count : " + outEvents.Count);
            return outEvents;
        }

        // Offline events make the dataline return.
        private IEnumerable<IMessage> processControllerOfflineEvent(ControllerEventMessage offlineEvent)
        {
            var outEvents = new List<IMessage>();

            if (offlineEvent != null && offlineEvent.EventAddress != null)
            {
                bool isCommsFail = !offlineEvent.Restore;
                if (isCommsFail)
                {
                    int controllerLogicalId = (int)offlineEvent.EventAddress.NodeId;
                    var legacyState = legacyStatusCache.GetLegacyStatus(controllerLogicalId);
                    var legacyCommunicationsStatus = legacyState != null ? legacyState.CommunicationsStatus : 0;

                    // Clears the bit with value 64 from the cached mask, so the comparison below
                    // treats that bit as unset.
                    legacyCommunicationsStatus = legacyCommunicationsStatus & ~(CommunicationsStatusTypeMasks)64;

                    // An offline controller is neither dial-up nor backup but has failed comms: a
                    // cached backup flag yields a restore backup event, and an unset comms-fail
                    // flag yields a non-restore connect-fail event.
                    outEvents.AddRange(processStateChanges(offlineEvent.EventAddress, legacyCommunicationsStatus,false,false, true));
                }
            }
            return outEvents;
        }

        // Gms only uses the 'backup' devicestatus event to indicate successful comms through a secondary path.
        private bool isConnectionBackup(int siteNumber, int controllerLogicalId, int priority)
        {
            //AXO-1422 deal with first modem automatic call ups on startup
            if (priority <= 1)
            {
                // Priority 1 or lower resets the site's record to not-backup, so the next higher
                // priority triggers a fresh metric lookup.
                siteLastPriority[siteNumber] = new Tuple<int, bool>(priority, false);
                return false;
            }
            else
            {
                bool isBackup = true;
                // A lookup happens only when the site has no record or its priority changed; a
                // repeat of the same priority reuses the stored decision. Example: priorities 2,
                // 2, 2 look up once, while 2, 1, 2 look up twice.
                if (!siteLastPriority.ContainsKey(siteNumber) || siteLastPriority[siteNumber].Item1 != priority)
                {
                    //AXO-1422 if controller connections are fully defined we can use metric
                    long solroviaObjId = objectDataAccess.GetAlveVikId(NodeType.Site.ToString(), siteNumber, OpenAlveVikType.Controller.ToString(), controllerLogicalId);
                    // If no object id is found, the connection stays classed as backup.
                    if (solroviaObjId > 0)
                    {
                        object solroviaObj = objectDataAccess.CreateAlveVik(solroviaObjId);
                        int retryMetric = -1;
                        if (solroviaObj is Controller)
                        {
                            var controller = (Controller)solroviaObj;
                            // Priority is a 1-based index into the connection list; a priority
                            // beyond the list leaves retryMetric at -1, which counts as not backup
                            // whenever secondRetryMetric is above -1.
                            if (controller.ControllerConnections != null && priority <= controller.ControllerConnections.Count)
                                retryMetric = controller.ControllerConnections[priority - 1].Metric;
                        }
                        else if (solroviaObj is AlveVikGeneric)
                        {
                            var controller = (AlveVikGeneric)solroviaObj;
                            if (controller.ControllerConnections != null && priority <= controller.ControllerConnections.Count)
                                retryMetric = controller.ControllerConnections[priority - 1].Metric;
                        }
                        if (retryMetric < secondRetryMetric)
                            isBackup = false;
                    }
                    // The decision is stored with the priority so later events at the same
                    // priority return it without another lookup.
                    siteLastPriority[siteNumber] = new Tuple<int, bool>(priority, isBackup);
                }
                else if (siteLastPriority.ContainsKey(siteNumber) && siteLastPriority[siteNumber].Item1 == priority)
                {
                    isBackup = siteLastPriority[siteNumber].Item2;
                }
                if (log.IsDebugEnabled)
                    log.Debug("Conection Backup state " + siteNumber + " : " + isBackup);
                return isBackup;
            }
        }

        // Check for changes in connection states with respect to previous legacy states.
        private static IEnumerable<IMessage> processStateChanges(LogicalAddress eventAddress, CommunicationsStatusTypeMasks oldCommsMask, bool isDialup, bool isBackup, bool isDataCommsFail)
        {
            var outEvents = new List<IMessage>();

            // Each old flag is read by testing whether all bits of its mask are set in the cached
            // status.
            bool wasDialup = ((int)CommunicationsStatusTypeMasks.Dialup & (int)oldCommsMask) == (int)CommunicationsStatusTypeMasks.Dialup;
            bool wasBackup = ((int)CommunicationsStatusTypeMasks.Backup & (int)oldCommsMask) == (int)CommunicationsStatusTypeMasks.Backup;
            bool wasDataCommsFail = ((int)CommunicationsStatusTypeMasks.DataCommsFail & (int)oldCommsMask) == (int)CommunicationsStatusTypeMasks.DataCommsFail;

            if (log.IsDebugEnabled)
                log.Debug("Conection Legacy state (Dialup)" + eventAddress.NodeId + " : " + isDialup + " Was " + wasDialup);
            // Events are emitted in a fixed order (dial-type, backup, then connect-fail) and only
            // for flags whose new value differs from the old; restore is the inverse of the new
            // value, so a flag being set gives a non-restore event.
            if (isDialup != wasDialup)
                outEvents.Add(generateControllerEvent(eventAddress, ControllerEventType.ControllerIsDialType, !isDialup));

            if (log.IsDebugEnabled)
                log.Debug("Conection Legacy state (Backup)" + eventAddress.NodeId + " : " + isBackup + " Was " + wasBackup); 
            if (isBackup != wasBackup)
                outEvents.Add(generateControllerEvent(eventAddress, ControllerEventType.ControllerIsBackup, !isBackup));

            if (log.IsDebugEnabled)
                log.Debug("Conection Legacy state (Dataline)" + eventAddress.NodeId + " : " + isDataCommsFail + " Was " + wasDataCommsFail);
           if (isDataCommsFail != wasDataCommsFail)
                outEvents.Add(generateControllerEvent(eventAddress, ControllerEventType.ControllerConnectFail, !isDataCommsFail));

            return outEvents;
        }

        private static IMessage generateControllerEvent(LogicalAddress eventAddress, ControllerEventType controllerEventType, bool restore)
        {
            // The source address is this system's security node, the object id comes from the
            // event address, and the message is stamped with the current UTC time in XML format.
            return new ControllerEventMessage(eventAddress, new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.Security),
                DateTime.UtcNow, (uint)eventAddress.ObjectId, string.Empty, string.Empty, CauseType.Unknown, null,
                controllerEventType, restore, MessageFormat.Xml, null);
        }
    }
}
