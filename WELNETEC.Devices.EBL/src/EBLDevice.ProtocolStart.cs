/*
 * Manages the device's protocol connection and the data migration for its stored configuration.
 * StartProtocol reads address, port, ID string and protocol version from the root node's property
 * page. It discards any previous protocol object, creates a new one through the factory,
 * subscribes the handlers and opens it. StopProtocol reverses this, and the restart helpers chain
 * StopProtocol with a delayed StartProtocol through timers. AfterSetupDeviceType rewrites root
 * properties and repairs detector-to-section zone membership when upgrading from older versions.
 * The handlers translate protocol callbacks into event status on the root or output nodes, sharing
 * m_pProt, the connection flags and localcounter.
 */
namespace WELNETEC.Devices.EBL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WELNETEC.DataAccessLayer;
    using WELNETEC.Devices.EBL.Protocol;
    using WELNETEC.Threading;
    using BRARINIA.ZENRELIA.Types;
    using Solrovia.Unison.Abstractions.Enums;
    using Reserved = WELNETEC.Devices.Reserved.ReservedEvent;
    using Version = System.Version;
    

    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        /// <summary>
        /// Runs directly or as a timer callback scheduled by itself and by the restart helpers. On
        /// any exception it logs, retries after 10000 ms and raises NeedAttention on the root node
        /// with the exception message.
        /// </summary>
        private void StartProtocol()
        {
            try
            {
                // Clears the pending StartProtocol timer first, so the retries added below replace
                // it rather than stacking on it.
                this.RemoveTimer(StartProtocol);

                DebugLog("StartProtocol()", DebugLevel.Type3);
                // m_bOpenForConnect is set only after Open returns and is cleared only by
                // StopProtocol. While it is set, a second Open is refused and the attempt is
                // retried every 10000 ms until a stop occurs.
                if (m_bOpenForConnect)
                {
                    DebugLog("StartProtocol() - Is already opened for connect!!!!!!!!!!!", DebugLevel.Error);
                    AddTimer(StartProtocol, 10000);
                    return;
                }

                // The started flag is set before the connection exists, and the synced flag is
                // reset so no earlier sync state carries over to the new connection.
                m_bStarted = true;
                m_bSynced = false;

                // The casts throw if a property is missing or holds another type. That lands in
                // the catch below, which schedules a retry.
                PPageData<RootProperties> pPage = RootNode.GetPropertyPageData<RootProperties>(MainDB);
                string strIP = (string)pPage[RootProperties.IP];
                int iPort = (int)pPage[RootProperties.Port];
                string strIDStr = (string)pPage[RootProperties.LicensIdStr];
                // Language and network sync are fixed values here rather than read from the
                // property page.
                eControlUnitLanguages iLang = eControlUnitLanguages.ENGLISH;
                int enable_Network_Sync = 0;



                // An old protocol object is detached before it is replaced. Its handlers are
                // removed first so its late callbacks no longer reach this device, and then its
                // thread gets 5000 ms to exit. An exit failure is only logged, so a new protocol
                // is still created.
                if (m_pProt != null)
                {
                    UnListenMain();
                    UnListenFaults();
                    UnListenBlocks();
                    try
                    {
                        m_pProt.ExitThread(5000);
                    }
                    catch (Exception exExit)
                    {
                        DebugLog(exExit.ToString(), DebugLevel.Error);
                    }
                    m_pProt = null;
                }

                // Block cause texts belong to the previous connection and are dropped before the
                // new one is built.
                m_NodeBlockCauseTexts.Clear();

                // Handlers are attached before Open, so callbacks raised while connecting already
                // reach this device.
                m_pProt = EBLProtocolFactory.NewProtocol(this);
                ListenMain();
                ListenFaults();
                ListenBlocks();

                // The stored version value is converted by EBLConvert.GetEblVersion. The migration
                // below writes 1000 into this property.
                EBLNetVersions eblnetVersion = (EBLNetVersions)(pPage[RootProperties.EBLNETVersion]);

                m_pProt.Open(strIP, iPort, strIDStr, EBLConvert.GetEblVersion(eblnetVersion), enable_Network_Sync, iLang, 0);
                // Reached only if Open did not throw. A failing Open leaves the flag false, so the
                // retry scheduled in the catch is not blocked by the guard above.
                m_bOpenForConnect = true;
            }
            catch (Exception ex)
            {
                DebugLog(ex.Message, DebugLevel.Error);
                AddTimer(StartProtocol, 10000);
                SetEventStatus(new EventStatusParams(Reserved.NeedAttention, RootNode, true, false, ex.Message));
            }
        }

        /// <summary>
        /// Unsubscribes before touching the protocol object so no handler runs against cleared
        /// state. It resets all four connection flags so the next StartProtocol passes its guard,
        /// and it cancels pending start and heartbeat timers before stopping the protocol thread.
        /// </summary>
        private void StopProtocol()
        {
            DebugLog("StopProtocol()", DebugLevel.Type3);
            ComUnitErrorPair.Clear();
            UnListenMain();
            UnListenFaults();
            UnListenBlocks();

            m_bStarted = false;
            m_bConnected = false;
            m_bOpenForConnect = false;
            m_bSynced = false;
            this.RemoveTimer(StartProtocol);
            this.RemoveTimer(HeartBeatAlarmOnTimeout);
            if (m_pProt != null)
            {
                try
                {
                    m_pProt.ExitThread(5000);
                    m_pProt = null;
                }
                catch (Exception ex)
                {
                    DebugLog(ex.ToString(), DebugLevel.Error);
                }
                // Ensures the reference is dropped even when ExitThread throws, so StartProtocol
                // always builds a fresh protocol object.
                m_pProt = null;
            }
        }

        /// <summary>
        /// Restarts the connection only while the root is enabled, connected and not syncing. It
        /// stops at once and starts again after 2000 ms. On an exception it schedules
        /// RestartProtocolTimer, not itself, and that method restarts only when the device is
        /// disconnected.
        /// </summary>
        private void RestartProtocolAfterControlResetTimer()
        {
            try
            {
                this.RemoveTimer(RestartProtocolAfterControlResetTimer);
                if (RootNode.Enabled && m_bConnected)
                {
                    if (!IsNodeSyncing(RootNode))
                    {
                        DebugLog("************* Disconnect and Restart after Reset 5 sec. ****************************", DebugLevel.Type3);
                        StopProtocol();
                        AddTimer(StartProtocol, 2000);
                    }
                    else
                        DebugLog("************* Root is alreday syncing NO restart ****************************", DebugLevel.Type3);
                }
            }
            catch (Exception ex)
            {
                AddTimer(RestartProtocolTimer, 10000);
                DebugLog(ex.ToString(), DebugLevel.Error);
            }
        }

        /// <summary>
        /// Counterpart of the reset restart that acts only when the root is enabled but not
        /// connected. It reschedules itself after 10000 ms if stopping throws.
        /// </summary>
        private void RestartProtocolTimer()
        {
            try
            {
                this.RemoveTimer(RestartProtocolTimer);
                if (RootNode.Enabled && !m_bConnected)
                {
                    StopProtocol();
                    AddTimer(StartProtocol, 2000);
                }
            }
            catch (Exception ex)
            {
                AddTimer(RestartProtocolTimer, 10000);
                DebugLog(ex.ToString(), DebugLevel.Error);
            }
        }

        /// <summary>
        /// Version 0.0 skips the first migration block, but 0.0 is below 2.2, so the repair still
        /// runs. Example: upgrading from 1.5 runs both blocks, from 2.1 only the repair, and from
        /// 2.2 or later neither.
        /// </summary>
        protected override void AfterSetupDeviceType(Version pFromVersion, Version pToVersion)
        {
            if (pFromVersion != new Version(0, 0))
            {
                if (pFromVersion < new Version(2, 0))
                {
                    // Covers every device of this device type in the database, not only this
                    // instance. Each root page is saved separately. The two reset flags take the
                    // value of SendAckResetFireAnnunciation, and the port and version are
                    // overwritten with fixed values.
                    foreach (Device pEblDevice in MainDB.Devices.Where(dvc => dvc.DeviceType.DeviceTypeID == EBLConstants.DeviceTypeID).Recent())
                    {
                        PPageData<RootProperties> rootProperties = MainDB.Nodes.FindRootNode(pEblDevice).GetPropertyPageData<RootProperties>(MainDB);
                        rootProperties[RootProperties.AddTechNrToName] = true;
                        rootProperties[RootProperties.SendResetFireWarning] = (Boolean)rootProperties[RootProperties.SendAckResetFireAnnunciation];
                        rootProperties[RootProperties.SendResetDependent] = (Boolean)rootProperties[RootProperties.SendAckResetFireAnnunciation];
                        rootProperties[RootProperties.ExportFileData] = string.Empty;
                        rootProperties[RootProperties.Port] = 49152;
                        rootProperties[RootProperties.EBLNETVersion] = 1000;
                        rootProperties.Save();
                    }
                }
            }
            
            if (pFromVersion < new Version(2, 2))
            {
                RepairDetectorSectionConnections();
            }
            
            // The base implementation runs after the type-specific migration steps.
            base.AfterSetupDeviceType(pFromVersion, pToVersion);
        }

        /// <summary>
        /// Visits every non-deleted node in each device's subtree, identified by a TreePath that
        /// starts with the root's TreePath, and repairs only detectors. The |= keeps bSaveChanges
        /// true once any detector changed, so SubmitChanges runs once at the end and only when
        /// needed.
        /// </summary>
        private void RepairDetectorSectionConnections()
        {
            bool bSaveChanges = false;

            foreach (Device pEblDevice in MainDB.Devices.Where(d => d.DeviceType.DeviceTypeID == EBLConstants.DeviceTypeID).Recent())
            {
                foreach (Node pDetector in MainDB.Nodes.Where(n => !n.IsDeleted && n.TreePath.StartsWith(pEblDevice.RootNode.TreePath)))
                {

                    if (IsDetector(pDetector))
                     {
                        bSaveChanges |= RepairDetectorSectionConnection(pDetector);
                     }
                }
            }

            if (bSaveChanges)
            {
                MainDB.SubmitChanges();
            }
        }

        /// <summary>
        /// Reconciles a detector's Zone property with the section nodes that own a ZoneMember
        /// relation to it. Example: zone 5 with an owning section of TechId 3 leads to a search for
        /// a node with TechId 5 under the same root; if one is found, the relation moves there. Any
        /// exception is logged with the detector's name and label, and the flag accumulated so far
        /// is returned.
        /// </summary>
        Boolean RepairDetectorSectionConnection(Node pDetector)
        {
            Boolean bWasModified = false;
            try
            {
                // The detector's zone number is the target TechId for every lookup in this method.
                var iZone = pDetector.GetPropertyPageData<LoopUnitProperties>(MainDB).GetInt(LoopUnitProperties.Zone);
                var iSectionNtID = (int)EBLNodeType.Section;


                var lstSecNodes = MainDB.NodeRelations.Where(nr => !nr.IsDeleted &&
                                                                   nr.TargetNode == pDetector &&
                                                                   nr.GlobalType == RelationGlobalType.ZoneMember &&
                                                                   !nr.OwnerNode.IsDeleted &&
                                                                   nr.OwnerNode.NodeType.NodeTypeID == iSectionNtID)
                                                   .Select(nr => nr.OwnerNode)
                                                   .NotDeleted();
                // A null query result goes to the else branch, which only adds a membership
                // because there is no relation to remove.
                if (lstSecNodes != null)
                {
                    foreach (var pSectionNode in lstSecNodes)
                    {
                        // A mismatch between the section TechId and the detector zone means the
                        // detector is attached to the wrong section.
                        if (iZone != pSectionNode.GetPropertyPageData<IdProperties>(MainDB).GetInt(IdProperties.TechId))
                        {
                            // Finds non-deleted nodes without the Disabled flag whose TechId
                            // equals the zone. SingleOrDefault yields null when none match and
                            // throws when several match, which the catch logs. The old relation is
                            // removed only when a replacement exists, so the detector is never
                            // left without one in this branch.
                            Node pNewSectionNode = this.MainDB.Nodes.FindNodesByPPageData(pDetector.RootNode, true, iZone, GetNodeTypeParamDesc(EBLNodeType.Zone, (Enum)IdProperties.TechId))
                                                .NotDeleted().Where(s => (s.NodeFlags & NodeFlags.Disabled) == 0).SingleOrDefault();

                            if (pNewSectionNode != null)
                            {
                                this.MainDB.Nodes.RemoveNodeRelation(pSectionNode, pDetector, RelationGlobalType.ZoneMember);
                                this.MainDB.Nodes.SetZoneMember(pNewSectionNode, pDetector, String.Empty);
                                bWasModified = true;
                            }
                        }

                        else if((pSectionNode.NodeFlags & NodeFlags.Disabled) != 0 && (pDetector.NodeFlags & NodeFlags.Disabled)==0)
                        {
                            // A matching but disabled section is dropped only for an enabled
                            // detector. The relation is removed even if no enabled replacement is
                            // found, which is why the method reports a change unconditionally
                            // here.
                            this.MainDB.Nodes.RemoveNodeRelation(pSectionNode, pDetector, RelationGlobalType.ZoneMember);
                            Node pNewSecNode = this.MainDB.Nodes.FindNodesByPPageData(pDetector.RootNode, true, iZone, GetNodeTypeParamDesc(EBLNodeType.Zone, (Enum)IdProperties.TechId))
                                                .NotDeleted().Where(s => (s.NodeFlags & NodeFlags.Disabled) == 0).SingleOrDefault();
                            if (pNewSecNode != null)
                            {
                                this.MainDB.Nodes.SetZoneMember(pNewSecNode, pDetector, String.Empty);
                            }
                            bWasModified = true;
                        }
                    }
                }
                else
                {
                    // Attaches the detector to the single enabled zone node with a matching
                    // TechId, if exactly one exists.
                    Node pNewSectionNode = this.MainDB.Nodes.FindNodesByPPageData(pDetector.RootNode, true, iZone, GetNodeTypeParamDesc(EBLNodeType.Zone, (Enum)IdProperties.TechId))
                                                .NotDeleted().Where(s => (s.NodeFlags & NodeFlags.Disabled) == 0).SingleOrDefault();
                    if (pNewSectionNode != null)
                    {
                        this.MainDB.Nodes.SetZoneMember(pNewSectionNode, pDetector, String.Empty);
                        bWasModified = true;
                    }
                }  
            }

            catch (Exception ex)
            {
                DebugLog("*** Failed in RepairDetectorSectionConnection: Detector " + pDetector.Name + ", " + pDetector.Label + " - Exception Info " + ex.Message, DebugLevel.Error);
            }

            return bWasModified;
        }

        /// <summary>
        /// Must be paired with UnListenMain before m_pProt is replaced, because delegate += on the
        /// same object would otherwise deliver each event twice. StartProtocol and StopProtocol
        /// both unsubscribe first for that reason.
        /// </summary>
        private void ListenMain()
        {
            m_pProt.OnSSDVerifyResult += m_pProt_OnSSDVerifyResult;
            m_pProt.OnIncompatibleControlUnit += m_pProt_OnIncompatibleControlUnit;
            m_pProt.OnFTRActivatedChanged += m_pProt_OnFTRActivatedChanged;
            m_pProt.OnConnected += m_pProt_OnConnected;
            m_pProt.OnDisconnected += m_pProt_OnDisconnected;
            m_pProt.OnConnectError += m_pProt_OnConnectError;
            m_pProt.OnDownloadingSSD += m_pProt_OnDownloadingSSD;
            m_pProt.OnDownloadingSSDProgress += m_pProt_OnDownloadingSSDProgress;
            m_pProt.OnSyncStarted += m_pProt_OnSyncStarted;
            m_pProt.OnSyncFinished += m_pProt_OnSyncFinished;
            m_pProt.OnMethodSent += m_pProt_OnMethodSent;

            m_pProt.OnFireAlarm += m_pProt_OnFireAlarm;
            m_pProt.OnFireAlarmPointEncapsulatedReset += m_pProt_OnFireAlarmPointEncapsulatedReset;
            m_pProt.OnFireAlarmPointReset += m_pProt_OnFireAlarmPointReset;
            m_pProt.OnFireAlarmResetAll += m_pProt_OnFireAlarmResetAll;
            m_pProt.OnFireAlarmZoneEncapsulatedReset += m_pProt_OnFireAlarmZoneEncapsulatedReset;
            m_pProt.OnFireAlarmZoneReset += m_pProt_OnFireAlarmZoneReset;
            m_pProt.OnAlarmPointNormal += m_pProt_OnAlarmPointNormal;
            m_pProt.OnFireBrigadePanel1582Fault += m_pProt_OnFireBrigadePanel1582Fault;
            m_pProt.OnControlUnitRestart += m_pProt_OnControlUnitRestart;
            m_pProt.OnMainDoorOpened += m_pProt_OnMainDoorOpened;
            m_pProt.OnMainDoorClosed += m_pProt_OnMainDoorClosed;
            m_pProt.OnDisplayUnitDoorClosed += m_pProt_OnDisplayUnitDoorClosed;
            m_pProt.OnDisplayUnitDoorOpened += m_pProt_OnDisplayUnitDoorOpened;
            m_pProt.OnInterlockingInputActivated += m_pProt_OnInterlockingInputActivated;
            m_pProt.OnInterlockingInputDeActivated += m_pProt_OnInterlockingInputDeActivated;
            m_pProt.OnSensorValueOnControlUnit += m_pProt_OnSensorValueOnControlUnit;
            m_pProt.OnSensorValueOnExpansionBoard += m_pProt_OnSensorValueOnExpansionBoard;
            m_pProt.OnTestModeActivated += m_pProt_OnTestModeActivated;
            m_pProt.OnTestModeDeActivated += m_pProt_OnTestModeDeActivated;
            m_pProt.OnTechnicalWarningActivated += m_pProt_OnTechnicalWarningActivated;
            m_pProt.OnTechnicalWarningDeActivated += m_pProt_OnTechnicalWarningDeActivated;
            m_pProt.OnTechnicalWarningServiced += m_pProt_OnTechnicalWarningServiced;
            m_pProt.OnAlarmDevicesFaultChanged += m_pProt_OnAlarmDevicesFaultChanged;
            m_pProt.OnAlarmDevicesKeyOff += m_pProt_OnAlarmDevicesKeyOff;
            m_pProt.OnAlarmDevicesKeyOn += m_pProt_OnAlarmDevicesKeyOn;
            m_pProt.OnAlarmDevicesOffChanged += m_pProt_OnAlarmDevicesOffChanged;
            m_pProt.OnATRActivatedChanged += m_pProt_OnATRActivatedChanged;
            m_pProt.OnATRDisabledChanged += m_pProt_OnATRDisabledChanged;
            m_pProt.OnEncapsulatedAlarmChanged += m_pProt_OnEncapsulatedAlarmChanged;
            m_pProt.OnExtinguisherActivatedChanged += m_pProt_OnExtinguisherActivatedChanged;
            m_pProt.OnExtinguisherDisabledChanged += m_pProt_OnExtinguisherDisabledChanged;
            m_pProt.OnFTRDisabledChanged += m_pProt_OnFTRDisabledChanged;
            m_pProt.OnGeneralDisablementChanged += m_pProt_OnGeneralDisablementChanged;
            m_pProt.OnGeneralDoorOpenChanged += m_pProt_OnGeneralDoorOpenChanged;
            m_pProt.OnGeneralFaultChanged += m_pProt_OnGeneralFaultChanged;
            m_pProt.OnGeneralFireChanged += m_pProt_OnGeneralFireChanged;
            m_pProt.OnGeneralServiceSignalChanged += m_pProt_OnGeneralServiceSignalChanged;

            m_pProt.OnControlUnitVoltageOutputActivated += m_pProt_OnControlUnitVoltageOutputActivated;
            m_pProt.OnControlUnitVoltageOutputReset += m_pProt_OnControlUnitVoltageOutputReset;
            m_pProt.OnControlUnitRelayOutputActivated += m_pProt_OnControlUnitRelayOutputActivated;
            m_pProt.OnControlUnitRelayOutputReset += m_pProt_OnControlUnitRelayOutputReset;
            m_pProt.OnInterlockingOutputActivated += m_pProt_OnInterlockingOutputActivated;
            m_pProt.OnInterlockingOutputDeActivated += m_pProt_OnInterlockingOutputDeActivated;
            m_pProt.OnLoopUnitLedActivated += m_pProt_OnLoopUnitLedActivated;
            m_pProt.OnLoopUnitOutputActivated += m_pProt_OnLoopUnitOutputActivated;
            m_pProt.OnLoopUnitOutputReset += m_pProt_OnLoopUnitOutputReset;
            m_pProt.OnExpansionBoardOutputActivated += m_pProt_OnExpansionBoardOutputActivated;
            m_pProt.OnExpansionBoardOutputReset += m_pProt_OnExpansionBoardOutputReset;

            m_pProt.OnEBLNETInternalError += m_pProt_OnEBLNETInternalError;

            m_pProt.OnMultipleAlarmsChanged += m_pProt_OnMultipleAlarmsChanged;
            m_pProt.OnOnlyNotAckedFaultsChanged += m_pProt_OnOnlyNotAckedFaultsChanged;


            m_pProt.OnAlertAnnunciationActivatedChanged += m_pProt_OnAlertAnnunciationActivatedChanged;
            m_pProt.OnPowerOnChanged += m_pProt_OnPowerOnChanged;
            m_pProt.OnPowerSupplyFaultChanged += m_pProt_OnPowerSupplyFaultChanged;
            m_pProt.OnTestModeActivatedChanged += m_pProt_OnTestModeActivatedChanged;
            m_pProt.OnVentilationActivatedChanged += m_pProt_OnVentilationActivatedChanged;

            m_pProt.OnHeartBeatTimeout += m_pProt_OnHeartBeatTimeout;

            m_pProt.OnSSDDownloadStarted += m_pProt_OnSSDDownloadStarted;
            m_pProt.OnSSDDownloadCompleted += m_pProt_OnSSDDownloadCompleted;

            // A fresh list per subscription drops any control unit numbers recorded for the
            // previous protocol object.
            m_iRestartedCentral = new List<Int32>();
            
            // A heartbeat timer left over from an earlier connection is cancelled before the new
            // one starts reporting.
            this.RemoveTimer(HeartBeatAlarmOnTimeout);

            // Clears the master control unit communication error on the root node for the new
            // connection.
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MasterControlUnitComError, RootNode, false, false, ""));
        }

        /// <summary>
        /// Clears the download-in-progress status whatever the result flag reports.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnSSDDownloadCompleted(DateTime dt, int controlunit, eMemoryType memory, bool result)
        {
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.SystemDownloadInProgress, RootNode, false, false, string.Empty));
        }

        /// <summary>
        /// Raises the download status on the root node, and its text names the control unit and the
        /// memory block being downloaded.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnSSDDownloadStarted(DateTime dt, int controlunit, eMemoryType memory)
        {
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.SystemDownloadInProgress, RootNode, true, false, string.Format("Unit: {0} Block:{1}",controlunit,memory)));
        }

        /// <summary>
        /// Fallback that clears the download status when no progress callback has re-armed this
        /// timer for 90000 ms.
        /// </summary>
        void DownloadTimerTimeout()
        {
            this.RemoveTimer(DownloadTimerTimeout);
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.SystemDownloadInProgress, RootNode, false, false, string.Empty));
        }

        /// <summary>
        /// Counts every package but updates the status text only on every tenth. Example: after 25
        /// callbacks the text was set at 10 and 20 and shows 20. Each callback also pushes the
        /// 90000 ms timeout forward and calls HeartBeatAlarmOffTimer.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnDownloadingSSDProgress()
        {
            localcounter++;
            if (localcounter % 10 == 0)
            {
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.SystemDownloadInProgress, RootNode, true, false,
                    string.Format("{0}: {1}", Properties.Resources.S_Packages, localcounter)));
            }
            this.RemoveTimer(DownloadTimerTimeout);
            this.AddTimer(DownloadTimerTimeout, 90000);
            HeartBeatAlarmOffTimer();
        }

        /// <summary>
        /// The counter restarts at both the beginning and the end of a download, so package counts
        /// never run across downloads.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnDownloadingSSD(bool active)
        {            
            localcounter = 0;
            if (active)
            {
                HeartBeatAlarmOffTimer();
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.SystemDownloadInProgress, RootNode, true, false, string.Empty));
            }
            else
            {
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.SystemDownloadInProgress, RootNode, false, false, string.Empty));                
            }            
        }

        /// <summary>
        /// The relay output number is cast directly to EBLControlOutputType. If FindOutput returns
        /// null the callback is only logged. Otherwise both the output status and the method output
        /// status are set.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnControlUnitRelayOutputActivated(DateTime dt, int controlunit, int output)
        {
            DebugLog(string.Format("OnControlUnitRelayOutputActivated - Time:{0:t}, ControlUnit:{1}, output:{2}", dt, controlunit, output), DebugLevel.Type3);
            var pNode = FindOutput(controlunit, (EBLControlOutputType)output);
            if (pNode != null)
            {
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.OutputActive, pNode, true, false, ""));
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, pNode, true, false, ""));
            }
        }

        /// <summary>
        /// Mirror of the activation handler, clearing both statuses on the same node.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnControlUnitRelayOutputReset(DateTime dt, int controlunit, int output)
        {
            DebugLog(string.Format("OnControlUnitRelayOutputReset - Time:{0:t}, ControlUnit:{1}, output:{2}", dt, controlunit, output), DebugLevel.Type3);
            var pNode = FindOutput(controlunit, (EBLControlOutputType)output);
            if (pNode != null)
            {
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.OutputActive, pNode, false, false, ""));
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, pNode, false, false, ""));
            }
        }

        [RunInLocalThread]
        private void m_pProt_OnControlUnitVoltageOutputActivated(DateTime dt, int controlunit, int output)
        {
            DebugLog(string.Format("OnControlUnitVoltageOutputActivated - Time:{0:t}, ControlUnit:{1}, output:{2}", dt, controlunit, output), DebugLevel.Type3);
            // Voltage outputs are shifted by 2 before the cast. Example: voltage output 0 looks up
            // EBLControlOutputType value 2 and output 1 looks up value 3, while relay outputs
            // above use their number unchanged.
            var pNode = FindOutput(controlunit, (EBLControlOutputType)(output + 2));
            if (pNode != null)
            {
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.OutputActive, pNode, true, false, ""));
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, pNode, true, false, ""));
            }
        }
    }
}
