/*
 * Keeps one ControllerLegacyStatus per site number, pairing a graphic status summary with a set of
 * communications flags. The graphic status is not stored per event: buildGraphicStatusFromCache
 * recomputes it by scanning the object status cache with bit masks that the constructor builds
 * once from SolroviaStatusManager status bits. ProcessEventMessage is the main entry point. It
 * routes controller events to communications flag updates, rebuilds the graphic status for site
 * status events, and for events on watched object types recomputes the graphic status, returning a
 * ControllerLegacyGraphicStatusEvent only when that status changed. Entries can be created lazily
 * by any of these paths, and GetLegacyStatus fills in a graphic status still marked Uninitialized.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.Configuration;
using LogicalAddress = Solrovia.Messaging.LogicalAddress;
using NodeType = Solrovia.Messaging.NodeType;

namespace Solrovia.Emcs.Cache
{
    internal sealed class LegacyStatusCache : ILegacyStatusCache
    {
        /// <summary>
        /// Object types whose events can change the graphic status; events on any other type skip
        /// the recomputation in ProcessEventMessage.
        /// </summary>
        private readonly List<OpenAlveVikType> interestingObjects = new List<OpenAlveVikType> { OpenAlveVikType.Input, OpenAlveVikType.Area, OpenAlveVikType.Device, OpenAlveVikType.Controller, OpenAlveVikType.Door, OpenAlveVikType.Output };
        [NonSerialized]
        private readonly ConcurrentDictionary<int, ControllerLegacyStatus> legacyStatusLookup = new ConcurrentDictionary<int, ControllerLegacyStatus>();
        [NonSerialized]
        private readonly IObjectStatusCache objectStatusCache;
        /// <summary>
        /// Each mask is the OR of the status bits of the event types that count toward one graphic
        /// flag for one object type; an object's cached Status matches when any of those bits is
        /// set.
        /// </summary>
        private readonly ulong inputAlarmBitMask;
        private readonly ulong deviceAlarmBitMask;
        private readonly ulong controllerAlarmBitMask;
        private readonly ulong doorAlarmBitMask;

        private readonly ulong inputIsolateBitMask;
        private readonly ulong deviceIsolateBitMask;
        private readonly ulong controllerIsolateBitMask;
        private readonly ulong doorIsolateBitMask;

        private readonly ulong areaNightModeBitMask;

        private readonly ulong devicePowerFailBitMask;
        private readonly ulong deviceNetworkFailBitMask;
        private readonly ulong controllerPowerFailBitMask;
        private readonly ulong controllerNetworkFailBitMask;

        private readonly ulong outputIsolateBitMask;

        private readonly ulong areaTestModeBitMask;
        private readonly ulong areaDuressBitMask;

        /// <summary>
        /// A new site starts as failed and remote-failed with Heartbeat set until controller events
        /// clear or confirm those bits.
        /// </summary>
        public const CommunicationsStatusTypeMasks InitialCommunicationsStatus = CommunicationsStatusTypeMasks.CommunicationFail | CommunicationsStatusTypeMasks.RemoteCommunicationFail | CommunicationsStatusTypeMasks.Heartbeat;

        [NonSerialized]
        private readonly IDirectConnectionDeviceList directlyConnectedControllers;

        /// <summary>
        /// Both dependencies are required: the masks below are used by every graphic status
        /// rebuild, and the directly connected list gates all communications flag changes.
        /// </summary>
        public LegacyStatusCache(IDirectConnectionDeviceList directlyConnectedControllers, IObjectStatusCache objectStatusCache)
        {
            this.directlyConnectedControllers = directlyConnectedControllers;
            this.objectStatusCache = objectStatusCache;

            // alarm
            inputAlarmBitMask = (SolroviaStatusManager.GetStatusBit(InputEventType.Alarm) |
                                 SolroviaStatusManager.GetStatusBit(InputEventType.Tamper) |
                                 SolroviaStatusManager.GetStatusBit(InputEventType.Unknown) |
                                 SolroviaStatusManager.GetStatusBit(InputEventType.ShortCircuit) |
                                 SolroviaStatusManager.GetStatusBit(InputEventType.HoldUp) |
                                 SolroviaStatusManager.GetStatusBit(InputEventType.LockdownOpen));
            deviceAlarmBitMask = (SolroviaStatusManager.GetStatusBit(DeviceEventType.Tamper) |
                                  SolroviaStatusManager.GetStatusBit(DeviceEventType.Unknown) |
                                  SolroviaStatusManager.GetStatusBit(DeviceEventType.StolenDevice));
            controllerAlarmBitMask = SolroviaStatusManager.GetStatusBit(ControllerEventType.TamperOpen);
            doorAlarmBitMask = (SolroviaStatusManager.GetStatusBit(DoorEventType.ForceEntry) |
                                SolroviaStatusManager.GetStatusBit(DoorEventType.FloatingAlarm) |
                                SolroviaStatusManager.GetStatusBit(DoorEventType.HeldOpen) |
                                SolroviaStatusManager.GetStatusBit(DoorEventType.Lockdown));

            // isolate
            inputIsolateBitMask = SolroviaStatusManager.GetStatusBit(InputEventType.Isolate);
            deviceIsolateBitMask = SolroviaStatusManager.GetStatusBit(DeviceEventType.Isolate);
            controllerIsolateBitMask = SolroviaStatusManager.GetStatusBit(ControllerEventType.Isolate);
            doorIsolateBitMask = SolroviaStatusManager.GetStatusBit(DoorEventType.Isolate);
            outputIsolateBitMask = SolroviaStatusManager.GetStatusBit(OutputEventType.Isolate);

            // night mode
            areaNightModeBitMask = SolroviaStatusManager.GetStatusBit(AreaEventType.NightModeOn);

            // general failures
            // Power failure bits
            devicePowerFailBitMask = (SolroviaStatusManager.GetStatusBit(DeviceEventType.BatteryFailIso) |
                                      SolroviaStatusManager.GetStatusBit(DeviceEventType.PowerFail) |
                                      SolroviaStatusManager.GetStatusBit(DeviceEventType.PowerFailIso) |
                                      SolroviaStatusManager.GetStatusBit(DeviceEventType.LowBattery) |
                                      SolroviaStatusManager.GetStatusBit(DeviceEventType.BatteryFail) |
                                      SolroviaStatusManager.GetStatusBit(DeviceEventType.PowerFail2) |
                                      SolroviaStatusManager.GetStatusBit(DeviceEventType.PowerFailIso2) |
                                      SolroviaStatusManager.GetStatusBit(DeviceEventType.LowBatteryIso));
            // Communication fail bits
            deviceNetworkFailBitMask = (SolroviaStatusManager.GetStatusBit(DeviceEventType.CommFailIso) |
                                        SolroviaStatusManager.GetStatusBit(DeviceEventType.CommFail));
            controllerPowerFailBitMask = (SolroviaStatusManager.GetStatusBit(ControllerEventType.BatteryFailure) |
                                          SolroviaStatusManager.GetStatusBit(ControllerEventType.MainsFail) |
                                          SolroviaStatusManager.GetStatusBit(ControllerEventType.PowerFail) |
                                          SolroviaStatusManager.GetStatusBit(ControllerEventType.LowBattery));
            controllerNetworkFailBitMask = SolroviaStatusManager.GetStatusBit(ControllerEventType.NetworkFail);

            // specific
            areaTestModeBitMask = SolroviaStatusManager.GetStatusBit(AreaEventType.TestModeOn);
            areaDuressBitMask = SolroviaStatusManager.GetStatusBit(AreaEventType.DuressModeOn);
        }

        public List<ControllerLegacyStatus> RequestSnapshot()
        {
            // A new list is returned, so entries added to the dictionary later do not appear in
            // it.
            List<ControllerLegacyStatus> snapshotMessages = new List<ControllerLegacyStatus>(legacyStatusLookup.Values);
            return snapshotMessages;
        }

        /// <summary>
        /// Snapshot entries overwrite any existing entry with the same SiteNumber, and the last
        /// duplicate wins. A null or empty collection is accepted and changes nothing, and the
        /// result is always true.
        /// </summary>
        public bool ProcessLegacyStatusSnapshot(ICollection<ControllerLegacyStatus> objects)
        {
            if (null != objects && objects.Count > 0)
            {
                foreach (var controllerStatus in objects)
                {
                    legacyStatusLookup[controllerStatus.SiteNumber] = controllerStatus;
                }
            }
            return true;
        }

        public IEnumerable<IMessage> ProcessEventMessage(EventMessage eventMessage)
        {
            var resultEvents = new List<IMessage>();
            // Used as the site number for every lookup below.
            var nodeId = (int)eventMessage.EventAddress.NodeId;

            // get key fields
            if (eventMessage is ControllerEventMessage)
            {
                // Controller events update communications flags here and then still go on to the
                // graphic status check below, because this branch does not return.
                processControllerEvent(eventMessage as ControllerEventMessage);
            }
            else if (eventMessage is SiteStatusEvent ||
                     eventMessage is SiteShortStatusEvent)
            {
                // A site status event resets the graphic status from the cache without sending a
                // notification, and keeps existing communications flags or uses the initial ones
                // for a new site.
                ControllerLegacyStatus status;
                // keep the known communications status, rebuild the graphic status from the cache
                CommunicationsStatusTypeMasks commsFlags = InitialCommunicationsStatus;
                if (TryGetLegacyStatus(nodeId, out status))
                {
                    commsFlags = status.CommunicationsStatus;
                }
                status = new ControllerLegacyStatus(nodeId, buildGraphicStatusFromCache(nodeId), commsFlags);
                legacyStatusLookup[nodeId] = status;
                return resultEvents;
            }

            // Web-format events and object types outside interestingObjects never trigger a
            // recomputation.
            if (eventMessage.Format != MessageFormat.Web && interestingObjects.Contains(eventMessage.ObjectType))
            {
                // check event type is one that would affect legacy status
                ulong statusFilterMask;
                switch (eventMessage.ObjectType)
                {
                    case OpenAlveVikType.Controller:
                        statusFilterMask = controllerPowerFailBitMask | controllerAlarmBitMask |
                                           controllerIsolateBitMask | controllerNetworkFailBitMask;
                        break;
                    case OpenAlveVikType.Input:
                        statusFilterMask = inputAlarmBitMask | inputIsolateBitMask;
                        break;
                    case OpenAlveVikType.Device:
                        statusFilterMask = devicePowerFailBitMask | deviceAlarmBitMask  |
                                           deviceIsolateBitMask | deviceNetworkFailBitMask;
                        break;
                    case OpenAlveVikType.Door:
                        statusFilterMask = doorAlarmBitMask | doorIsolateBitMask;
                        break;
                    case OpenAlveVikType.Area:
                        statusFilterMask = areaNightModeBitMask | areaTestModeBitMask | areaDuressBitMask;
                        break;
                    case OpenAlveVikType.Output:
                        statusFilterMask = outputIsolateBitMask;
                        break;
                    default:
                        statusFilterMask = 0;
                        break;
                }
                // Only events whose own status bit lies in the masks for this object type matter.
                // For example, a door HeldOpen event matches doorAlarmBitMask and passes, while a
                // door event type in neither door mask gives zero and is ignored.
                bool eventIsValid = (SolroviaStatusManager.GetStatusBit(eventMessage.EventTypeEnum) & statusFilterMask) != 0;
                if (eventIsValid)
                {
                    var systemGraphicStatus = buildGraphicStatusFromCache(nodeId);
                    ControllerLegacyStatus status;
                    // A site with no entry yet counts as changed, so its first relevant event
                    // always produces a notification and creates the entry.
                    bool bStatusChanged = true;
                    if (TryGetLegacyStatus(nodeId, out status))
                    {
                        bStatusChanged = status.GraphicStatus != systemGraphicStatus;
                    }
                    if (bStatusChanged)
                    {
                        processLegacyStatus(nodeId, systemGraphicStatus);
                        var eventSender = eventMessage.EventAddress;
                        // The notification goes from the original event sender to the event
                        // processor of the current system and carries the new graphic status.
                        var notificationEvent = new ControllerLegacyGraphicStatusEvent(eventSender, new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.EventProcessor), DateTime.UtcNow, 1, null, null, CauseType.None, null, systemGraphicStatus, MessageFormat.None, null);
                        resultEvents.Add(notificationEvent);
                    }
                }
            }

            return resultEvents;
        }

        /// <summary>
        /// Only directly connected sites get the initial flags. They are ORed into any existing
        /// flags, and a missing site gets an entry with an Uninitialized graphic status.
        /// </summary>
        public void InitializeLegacyStatusMasks(int siteNumber)
        {
            if (directlyConnectedControllers.IsSiteConnectedDirectly(siteNumber))
            {
                setCommunicationsStatusFlags(siteNumber, InitialCommunicationsStatus);
            }
        }

        /// <summary>
        /// Always returns an entry. A missing site is created with a graphic status computed now,
        /// and an entry created earlier by a communications-only path still holding Uninitialized
        /// gets its graphic status filled in on first read.
        /// </summary>
        public ControllerLegacyStatus GetLegacyStatus(int siteNumber)
        {
            ControllerLegacyStatus status;
            bool result = TryGetLegacyStatus(siteNumber, out status);
            if (!result)
            {
                status = new ControllerLegacyStatus(siteNumber, buildGraphicStatusFromCache(siteNumber), InitialCommunicationsStatus);
                legacyStatusLookup[siteNumber] = status;
            }
            else if (SystemStatusMasks.Uninitialized == status.GraphicStatus)
            {
                status.GraphicStatus = buildGraphicStatusFromCache(siteNumber);
            }
            return status;
        }

        public bool TryGetLegacyStatus(int siteNumber, out ControllerLegacyStatus status)
        {
            return legacyStatusLookup.TryGetValue(siteNumber, out status);
        }

        /// <summary>
        /// Replaces the whole communications flag set rather than merging it, because the legacy
        /// communications status event carries the complete value.
        /// </summary>
        private void processLegacyStatus(int siteNumber, CommunicationsStatusTypeMasks communicationStatus)
        {
            ControllerLegacyStatus status;
            if (legacyStatusLookup.TryGetValue(siteNumber, out status))
                status.CommunicationsStatus = communicationStatus;
            else
                legacyStatusLookup[siteNumber] = new ControllerLegacyStatus(siteNumber, SystemStatusMasks.Uninitialized, communicationStatus);
        }

        /// <summary>
        /// Replaces the graphic status; a site first seen here gets the initial communications
        /// flags.
        /// </summary>
        private void processLegacyStatus(int siteNumber, SystemStatusMasks systemGraphicStatus)
        {
            ControllerLegacyStatus status;
            if (legacyStatusLookup.TryGetValue(siteNumber, out status))
                status.GraphicStatus = systemGraphicStatus;
            else
                legacyStatusLookup[siteNumber] = new ControllerLegacyStatus(siteNumber, systemGraphicStatus, InitialCommunicationsStatus);
        }

        /// <summary>
        /// Events from sites that are not directly connected are ignored. For connected sites,
        /// every event sets Heartbeat first, then the event type picks at most one flag, which a
        /// Restore event clears and any other event sets.
        /// </summary>
        private void processControllerEvent(ControllerEventMessage message)
        {
            CommunicationsStatusTypeMasks commfailBit = (CommunicationsStatusTypeMasks)0;

            bool siteIsDirectlyConnected = directlyConnectedControllers.IsSiteConnectedDirectly(message.EventAddress.NodeId);

            if (siteIsDirectlyConnected)
            {
                // the site is online, so send a heart beat
                setCommunicationsStatusFlags((int)message.EventAddress.NodeId, CommunicationsStatusTypeMasks.Heartbeat);

                switch (message.EventType)
                {
                    // failed to connect
                    case ControllerEventType.DialConnFailed:
                        commfailBit = CommunicationsStatusTypeMasks.RemoteCommunicationFail;
                        break;
                    // comms failed
                    case ControllerEventType.CommunicationFail:
                        commfailBit = CommunicationsStatusTypeMasks.CommunicationFail;
                        break;
                    case ControllerEventType.RemoteLoggedOff:
                        commfailBit = CommunicationsStatusTypeMasks.RemoteSiteLogon;
                        break;
                    case ControllerEventType.LocalLoggedOff:
                        commfailBit = CommunicationsStatusTypeMasks.SiteLogon;
                        break;
                    case ControllerEventType.Connected:
                        var connectedMessage = message as ControllerConnectedEvent;
                        if (null != connectedMessage)
                        {
                            // Only dial-up connections map to the Dial flag; a non-dial-up
                            // Connected event leaves the flag at zero, so nothing beyond the
                            // heartbeat changes.
                            if (connectedMessage.IsDialupType)
                            {
                                commfailBit = CommunicationsStatusTypeMasks.Dial;
                            }
                        }
                        break;
                    case ControllerEventType.LegacyCommunicationsStatus:
                        var commsMessage = message as ControllerLegacyCommunicationsStatusEvent;
                        if (null != commsMessage)
                        {
                            processLegacyStatus((int)commsMessage.EventAddress.NodeId, commsMessage.CommunicationsStatus);
                        }
                        // The two legacy status events carry full values and replace them
                        // directly, so they return before the set-or-clear step.
                        return;
                    case ControllerEventType.LegacyGraphicStatus:
                        var graphicStatusMessage = message as ControllerLegacyGraphicStatusEvent;
                        if (null != graphicStatusMessage)
                        {
                            processLegacyStatus((int)graphicStatusMessage.EventAddress.NodeId, graphicStatusMessage.SystemStatus);
                        }
                        return;
                }

                // Event types not listed in the switch leave the flag at zero and change only the
                // heartbeat.
                if (commfailBit != 0)
                {
                    if (message.Restore)
                        resetCommunicationsStatusFlags((int)message.EventAddress.NodeId, commfailBit);
                    else
                        setCommunicationsStatusFlags((int)message.EventAddress.NodeId, commfailBit);
                }
            }
        }

        /// <summary>
        /// Bits are ORed into existing flags. A missing site is created with only the given bits,
        /// not with the initial flags, so a first Heartbeat gives an entry with only Heartbeat set.
        /// </summary>
        private void setCommunicationsStatusFlags(int siteNumber, CommunicationsStatusTypeMasks mask)
        {
            ControllerLegacyStatus status;
            if (legacyStatusLookup.TryGetValue(siteNumber, out status))
            {
                status.CommunicationsStatus |= mask;
            }
            else
            {
                legacyStatusLookup[siteNumber] = new ControllerLegacyStatus(siteNumber, SystemStatusMasks.Uninitialized, mask);
            }
        }

        /// <summary>
        /// Bits are cleared from existing flags. A missing site is created with the initial flags
        /// instead, so the bits being cleared are not removed for that new entry.
        /// </summary>
        private void resetCommunicationsStatusFlags(int siteNumber, CommunicationsStatusTypeMasks mask)
        {
            ControllerLegacyStatus status;
            if (legacyStatusLookup.TryGetValue(siteNumber, out status))
            {
                status.CommunicationsStatus &= ~mask;
            }
            else
            {
                legacyStatusLookup[siteNumber] = new ControllerLegacyStatus(siteNumber, SystemStatusMasks.Uninitialized, InitialCommunicationsStatus);
            }
        }

        /// <summary>
        /// Starts from Noraml and ORs in one flag for each condition found in the site's cached
        /// object statuses. Most flags need just one matching object; for example, a single input
        /// whose Status has the Tamper bit is enough to add Alarm.
        /// </summary>
        private SystemStatusMasks buildGraphicStatusFromCache(int siteNumber)
        {
            var systemGraphicStatus = SystemStatusMasks.Noraml;
            // One list is fetched for each of the six watched object types; each list's Values
            // holds the cached statuses tested below.
            var inputStatusList = objectStatusCache.GetDeviceStatusList(siteNumber, OpenAlveVikType.Input);
            var areaStatusList = objectStatusCache.GetDeviceStatusList(siteNumber, OpenAlveVikType.Area);
            var deviceStatusList = objectStatusCache.GetDeviceStatusList(siteNumber, OpenAlveVikType.Device);
            var controllerStatusList = objectStatusCache.GetDeviceStatusList(siteNumber, OpenAlveVikType.Controller);
            var doorStatusList = objectStatusCache.GetDeviceStatusList(siteNumber, OpenAlveVikType.Door);
            var outputStatusList = objectStatusCache.GetDeviceStatusList(siteNumber, OpenAlveVikType.Output);
            if (inputStatusList.Values.Any(s => (s.Status & inputAlarmBitMask) != 0) ||
                deviceStatusList.Values.Any(s => (s.Status & deviceAlarmBitMask) != 0) ||
                controllerStatusList.Values.Any(s => (s.Status & controllerAlarmBitMask) != 0) ||
                doorStatusList.Values.Any(s => (s.Status & doorAlarmBitMask) != 0))
                systemGraphicStatus |= SystemStatusMasks.Alarm;

            if (inputStatusList.Values.Any(s => (s.Status & inputIsolateBitMask) != 0) ||
                outputStatusList.Values.Any(s => (s.Status & outputIsolateBitMask) != 0) ||
                deviceStatusList.Values.Any(s => (s.Status & deviceIsolateBitMask) != 0) ||
                controllerStatusList.Values.Any(s => (s.Status & controllerIsolateBitMask) != 0) ||
                doorStatusList.Values.Any(s => (s.Status & doorIsolateBitMask) != 0))
                systemGraphicStatus |= SystemStatusMasks.Isolate;

            // A site with no cached areas does not report NightMode; night mode is only set when
            // every area is in night mode, unlike the other flags, which need just one object.
            if (areaStatusList.Values.Any() && areaStatusList.Values.All(s => (s.Status & areaNightModeBitMask) != 0))
                systemGraphicStatus |= SystemStatusMasks.NightMode;

            // PowerFail comes only from devices and controllers; inputs, doors, areas and outputs
            // never set it.
            if (deviceStatusList.Values.Any(s => (s.Status & devicePowerFailBitMask) != 0) ||
                controllerStatusList.Values.Any(s => (s.Status & controllerPowerFailBitMask) != 0))
                systemGraphicStatus |= SystemStatusMasks.PowerFail;

            // TestMode and DuressMode come only from areas, and a single matching area is enough
            // for each.
            if (areaStatusList.Values.Any(s => (s.Status & areaTestModeBitMask) != 0))
                systemGraphicStatus |= SystemStatusMasks.TestMode;

            if (areaStatusList.Values.Any(s => (s.Status & areaDuressBitMask) != 0))
                systemGraphicStatus |= SystemStatusMasks.DuressMode;

            // NetworkFail reflects the cached object statuses only and is separate from the
            // per-site communications flags.
            if (deviceStatusList.Values.Any(s => (s.Status & deviceNetworkFailBitMask) != 0) ||
                controllerStatusList.Values.Any(s => (s.Status & controllerNetworkFailBitMask) != 0))
                systemGraphicStatus |= SystemStatusMasks.NetworkFail;

            return systemGraphicStatus;
        }
    }
}
