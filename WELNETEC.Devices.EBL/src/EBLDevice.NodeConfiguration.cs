/*
 * Keeps a device's node tree in step with its configuration and its start and stop events. When a
 * node's settings change, OnNodeConfigAction branches on the node type. For the root, it reloads
 * settings and may restart the protocol. For zones, loop units and inputs, it syncs zone
 * membership from the alarm point's zone number. For many node types, it shows or hides events
 * based on property values and ProtocolVersion. UpdateRootSettings is the only place here that
 * assigns ProtocolVersion, so the root's settings decide the version-dependent visibility chosen
 * in the other branches. Membership and flag changes are written through MainDB.Nodes and
 * committed with MainDB.SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Solrovia.Unison.Abstractions;
using Solrovia.Unison.Abstractions.Enums;
using WELNETEC.Devices.EBL.Protocol;
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices;
using WELNETEC.Devices.Reserved;
using WELNETEC.Threading;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        /// <summary>
        /// Runs after a node's property page is saved, with the IDs of the properties that changed.
        /// Each branch re-reads the node's current property data from MainDB rather than the
        /// changed IDs, so its visibility and membership results are rebuilt from scratch on every
        /// call. Node types with no matching case get no handling.
        /// </summary>
        protected override void OnNodeConfigAction(Node pNode, List<int> pChangedDescIDs, EBLNodeType eNodeTypeID)
        {
            DebugLog(string.Format("OnNodeConfigAction: {0}, {1}, {2}, {3}", pNode.Name, pNode.NodeType, eNodeTypeID, pChangedDescIDs.ToArray().ToString()), DebugLevel.Tracing);

            switch (eNodeTypeID)
            {
                case EBLNodeType.Root:
                    // Root settings are reloaded on every root change, before the checks below, so
                    // the fields and ProtocolVersion are current even when no restart follows.
                    UpdateRootSettings();

                    // Only the two address and two port properties force a reconnect. For example,
                    // a change that only touches UseZoneLabels skips the restart and just updates
                    // the zone flags further down.
                    if (pChangedDescIDs.Contains((int)RootProperties.IPAddress) || pChangedDescIDs.Contains((int)RootProperties.IPPort) || pChangedDescIDs.Contains((int)RootProperties.MLIPaddress) ||
                        pChangedDescIDs.Contains((int)RootProperties.MLIPport))
                    {
                        // The restart happens only while the protocol is running. If the device is
                        // stopped, the new address is picked up by UpdateRootSettings and used at
                        // the next start.
                        if (m_bStarted)
                        {
                            StopProtocol();
                            // The restart is scheduled through AddTimer with 2000, not called
                            // directly, so StartProtocol runs later rather than right after
                            // StopProtocol on this call.
                            AddTimer(StartProtocol, 2000);
                        }
                    }

                    // Each label option refreshes only its own node group: detector-like loop
                    // units here, zones below.
                    if (pChangedDescIDs.Contains((int)RootProperties.UseDetectorLabel))
                        UpdateEnableEditLabelForDetector();

                    if (pChangedDescIDs.Contains((int)RootProperties.UseZoneLabels))
                        UpdateEnableEditLabelForZone();

                    break;
                case EBLNodeType.Zone:
                    // AlarmStatus is shown on a zone only when ProtocolVersion equals
                    // EBLNET_United_2_7 exactly. Any other version, lower or higher, hides it.
                    SetEventVisibility(EBLEvent.AlarmStatus, pNode, ProtocolVersion == EBLNetVersions.EBLNET_United_2_7);
                    // A zone pulls matching loop units and inputs into itself. Loop units and
                    // inputs instead attach themselves to their zone through AddZoneMember.
                    AddZoneMembers(pNode);
                    break;
                case EBLNodeType.DisplayUnit:
                    {
                        var data = pNode.GetPropertyPageData<DisplayUnitProperties>(MainDB);
                        var nDisplayType = (EBLDisplayUnit)data[DisplayUnitProperties.Type];

                        // The door switch event is shown only for display units whose Type
                        // property is FBP.
                        SetEventVisibility(EBLEvent.DoorSwitchStatus, pNode, nDisplayType == EBLDisplayUnit.FBP);
                    }
                    break;
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:
                    {
                        AddZoneMember(pNode);

                        // b is false only for the AMD_4400IsoDual loop unit type. Both
                        // smoke-blocking events need b and a protocol version below
                        // EBLNET_United_2_0, so an IsoDual unit never shows them at any version.
                        var b = !((LoopUnitType)pNode.GetPropertyPageData<LoopUnitProperties>(MainDB)[LoopUnitProperties.Type] == LoopUnitType.AMD_4400IsoDual);

                        SetEventVisibility(EBLEvent.ItemBlockSmoke, pNode, b && ProtocolVersion < EBLNetVersions.EBLNET_United_2_0);
                        SetEventVisibility(EBLEvent.ItemBlockedByTimeChannelSmoke, pNode, b && ProtocolVersion < EBLNetVersions.EBLNET_United_2_0);

                        // The LED event's visibility depends only on the version, not on the unit
                        // type.
                        SetEventVisibility(EBLEvent.LoopUnitLedActive, pNode, ProtocolVersion < EBLNetVersions.EBLNET_United_2_0);
                    }
                    break;
                case EBLNodeType.LoopUnitOPT_4401_4301_3304:
                case EBLNodeType.LoopUnitAHD_3308:
                case EBLNodeType.LoopUnitWirelessSmokeDetector:
                case EBLNodeType.LoopUnitCODetector4402:
                case EBLNodeType.LoopUnitIO_4461:
                    {
                        // This group shares one rule: the LED event is shown only below
                        // EBLNET_United_2_0, and the unit is synced into its zone.
                        SetEventVisibility(EBLEvent.LoopUnitLedActive, pNode, ProtocolVersion < EBLNetVersions.EBLNET_United_2_0);
                        AddZoneMember(pNode);
                    }
                    break;
                case EBLNodeType.LoopUnitAOU_4464_4364_3364:
                    {
                        var data = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
                        var nType = (LoopUnitType)data[LoopUnitProperties.Type];

                        // Only the AOU_4464 variant shows the LED event, and it shows it at any
                        // protocol version. The other types under this node type hide it.
                        if (nType == LoopUnitType.AOU_4464)
                        {
                            SetEventVisibility(EBLEvent.LoopUnitLedActive, pNode, true);
                        }
                        else
                        {
                            SetEventVisibility(EBLEvent.LoopUnitLedActive, pNode, false);
                        }

                        AddZoneMember(pNode);
                    }
                    break;
                // These loop unit types change no event visibility. They only keep their zone
                // membership in line with their alarm point.
                case EBLNodeType.LoopDET8:
                case EBLNodeType.LoopUnitOPT_2210_Master:
                case EBLNodeType.LoopUnitOPT_2304:
                case EBLNodeType.LoopUnitION_2210_Master:
                case EBLNodeType.LoopUnitION_2300:
                case EBLNodeType.LoopUnitAHD_2340_2341:
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave:
                case EBLNodeType.LoopUnitIO_3361:
                case EBLNodeType.LoopUnitDU_2235:
                case EBLNodeType.LoopUnitRU4_2265:
                case EBLNodeType.LoopUnitSU4_2262:
                case EBLNodeType.LoopUnitSCI_4313_4370_2370:
                case EBLNodeType.LoopUnitUPI_2276:
                case EBLNodeType.LoopUnitZI1_2821_2226:
                case EBLNodeType.LoopUnitADB_2330_Master:
                case EBLNodeType.LoopUnitASI_3377:
                case EBLNodeType.LoopUnitASB_3378_3379:
                case EBLNodeType.LoopUnitEPS_3366:
                case EBLNodeType.LoopUnitAUT_Sensor:
                case EBLNodeType.LoopUnitAUT_ZI:
                case EBLNodeType.LoopUnitAAFC:
                case EBLNodeType.LoopUnitADB_2330_Slave:
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled:
                case EBLNodeType.LoopUnitOPT_2210_Slave:
                case EBLNodeType.LoopUnitION_2210_Slave:
                case EBLNodeType.LoopUnitWireLessLAAU_4645:
                case EBLNodeType.LoopUnitGeneralDetector:
                case EBLNodeType.LoopUnitAddressableBeacon4380_4480:
                case EBLNodeType.LoopUnitWirelessBaseStation:
                case EBLNodeType.LoopUnitAspectLazeer:
                case EBLNodeType.LoopUnitAspectNitroGrizzle:
                case EBLNodeType.LoopUnitAspectNitroGrizzle_Slave:
                case EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418:
                case EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482:
                case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
                case EBLNodeType.LoopUnitASB_4479:
                case EBLNodeType.LoopUnitEPS_4466:
                case EBLNodeType.LoopUnitVisualAlarmDevice4381:
                    {
                        AddZoneMember(pNode);
                    }
                    break;
                case EBLNodeType.LoopUnitMCP_2333:
                case EBLNodeType.LoopUnitMCP_3333:
                case EBLNodeType.LoopUnitAUT_MCP:
                case EBLNodeType.LoopUnitMCPWithIsolator4433:
                case EBLNodeType.LoopUnitWirelessManualCallPoint:
                    {
                        AddZoneMember(pNode);
                        // Manual call points always hide ItemBlockedByZone after joining their
                        // zone.
                        SetEventVisibility(EBLEvent.ItemBlockedByZone, pNode, false);
                    }
                    break;
                case EBLNodeType.LoopUnitIO_3361_4461_FAN:
                    {
                        AddZoneMember(pNode);
                    }
                    break;
                // A loop input's visible events follow its input Type. Most alarm events are for
                // AlarmPoint only. Fire and status are also shown for key cabinet and
                // extinguishing alarms, and prewarning is also shown for PreWarning inputs.
                case EBLNodeType.LoopInput:
                    {
                        var data = pNode.GetPropertyPageData<InputProperties>(MainDB);
                        var inputType = (EBLInputType)data[InputProperties.Type];

                        SetEventVisibility(EBLEvent.AlarmAlertAnnouniciation, pNode, inputType == EBLInputType.AlarmPoint);
                        SetEventVisibility(EBLEvent.AlarmIsolated, pNode, inputType == EBLInputType.AlarmPoint);
                        SetEventVisibility(EBLEvent.AlarmSmokeWarning, pNode, inputType == EBLInputType.AlarmPoint);
                        SetEventVisibility(EBLEvent.AlarmDelayed, pNode, inputType == EBLInputType.AlarmPoint);
                        SetEventVisibility(EBLEvent.AlarmDependent, pNode, inputType == EBLInputType.AlarmPoint);
                        SetEventVisibility(EBLEvent.AlarmFire, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.KeyCabinetAlarm || inputType == EBLInputType.ExtinguishingAlarm);
                        SetEventVisibility(EBLEvent.AlarmHeavy, pNode, inputType == EBLInputType.AlarmPoint);
                        SetEventVisibility(EBLEvent.AlarmStatus, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.KeyCabinetAlarm || inputType == EBLInputType.ExtinguishingAlarm);
                        SetEventVisibility(EBLEvent.AlarmPrewarning, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);
                        SetEventVisibility(EBLEvent.ZoneInTestMode, pNode, inputType == EBLInputType.AlarmPoint);

                        // The shared Isolated and Disabled events apply to both AlarmPoint and
                        // PreWarning inputs.
                        SetEventVisibility(ReservedEvent.Isolated, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);
                        SetEventVisibility(ReservedEvent.Disabled, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);

                        SetEventVisibility(EBLEvent.ExternalFault, pNode, inputType == EBLInputType.ExternalFault);
                        SetEventVisibility(EBLEvent.TechnicalWarning, pNode, inputType == EBLInputType.TechnicalWarning);

                        // The parent node type decides which loop-blocking event to hide. The node
                        // is assumed to have a parent, since pNode.Parent is read without a null
                        // check.
                        var eCtlrNodeType = (EBLNodeType)pNode.Parent.NodeType.NodeTypeID;
                        switch (eCtlrNodeType)
                        {
                            case EBLNodeType.LoopUnitIO_3361:
                            case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
                            case EBLNodeType.LoopUnitIO_4461:
                            case EBLNodeType.LoopUnitIO_4460:
                                {
                                    // Under an IO loop unit, LoopBlocked stays as set elsewhere
                                    // only for an AlarmPoint input whose TechId is 0. For example,
                                    // an AlarmPoint with TechId 2, or any PreWarning input, has it
                                    // hidden.
                                    if (inputType != EBLInputType.AlarmPoint || (int)data[InputProperties.TechId] != 0)
                                    {
                                        SetEventVisibility(EBLEvent.LoopBlocked, pNode, false);
                                    }
                                }
                                break;

                            case EBLNodeType.ControlUnit:
                                // Inputs wired directly to the control unit hide
                                // ItemBlockedByLoop, while LoopBlocked is left untouched in this
                                // case.
                                SetEventVisibility(EBLEvent.ItemBlockedByLoop, pNode, false);
                                break;

                            default:
                                // Under any other parent, LoopBlocked is hidden unconditionally.
                                SetEventVisibility(EBLEvent.LoopBlocked, pNode, false);
                                break;
                        }

                        AddZoneMember(pNode);
                    }
                    break;
                case EBLNodeType.Input:
                    {
                        // A plain input uses wider rules than a loop input. Isolated, smoke
                        // warning, blocking and test-mode events are shown for PreWarning as well
                        // as AlarmPoint, and it sets ReservedEvent.Blocked where a loop input sets
                        // Disabled.
                        var inputProperties = pNode.GetPropertyPageData<InputProperties>(MainDB);
                        var inputType = (EBLInputType)inputProperties[InputProperties.Type];

                        SetEventVisibility(EBLEvent.AlarmAlertAnnouniciation, pNode, inputType == EBLInputType.AlarmPoint);
                        SetEventVisibility(EBLEvent.AlarmDependent, pNode, inputType == EBLInputType.AlarmPoint);
                        SetEventVisibility(EBLEvent.AlarmIsolated, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);
                        SetEventVisibility(EBLEvent.AlarmSmokeWarning, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);
                        SetEventVisibility(EBLEvent.AlarmDelayed, pNode, inputType == EBLInputType.AlarmPoint);
                        SetEventVisibility(EBLEvent.AlarmPrewarning, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);
                        SetEventVisibility(EBLEvent.AlarmFire, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.KeyCabinetAlarm || inputType == EBLInputType.ExtinguishingAlarm);
                        SetEventVisibility(EBLEvent.AlarmStatus, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.KeyCabinetAlarm || inputType == EBLInputType.ExtinguishingAlarm);
                        SetEventVisibility(EBLEvent.ItemBlockedByEncapsulation, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);
                        SetEventVisibility(EBLEvent.ItemBlockedByTimeChannel, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);
                        SetEventVisibility(EBLEvent.ItemBlockedByZone, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);
                        SetEventVisibility(EBLEvent.ZoneInTestMode, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);

                        SetEventVisibility(ReservedEvent.Isolated, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);
                        SetEventVisibility(ReservedEvent.Blocked, pNode, inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.PreWarning);

                        SetEventVisibility(EBLEvent.ExternalFault, pNode, inputType == EBLInputType.ExternalFault);

                        // At most one of the two technical warning events is shown. For a
                        // TechnicalWarning input, the exit-light variant is used when the parent
                        // is an MXE, MXER or MXL exit light; otherwise the plain one is used. For
                        // other input types, both are hidden.
                        if (inputType == EBLInputType.TechnicalWarning)
                        {
                            var eCtlrNodeType = (EBLNodeType)pNode.Parent.NodeType.NodeTypeID;
                            if ((eCtlrNodeType == EBLNodeType.LoopUnitExitLight_MXE) ||
                                (eCtlrNodeType == EBLNodeType.LoopUnitExitLight_MXER) ||
                                (eCtlrNodeType == EBLNodeType.LoopUnitExitLight_MXL))
                            {
                                SetEventVisibility(EBLEvent.TechnicalWarning, pNode, false);
                                SetEventVisibility(EBLEvent.ExitLightsTechnicalWarning, pNode, true);
                            }
                            else
                            {
                                SetEventVisibility(EBLEvent.TechnicalWarning, pNode, true);
                                SetEventVisibility(EBLEvent.ExitLightsTechnicalWarning, pNode, false);
                            }
                        }
                        else
                        {
                            SetEventVisibility(EBLEvent.TechnicalWarning, pNode, false);
                            SetEventVisibility(EBLEvent.ExitLightsTechnicalWarning, pNode, false);
                        }

                        // As with loop inputs, an input directly under the control unit hides
                        // ItemBlockedByLoop.
                        if (pNode.Parent.NodeType.NodeTypeID == (int)EBLNodeType.ControlUnit)
                        {
                            SetEventVisibility(EBLEvent.ItemBlockedByLoop, pNode, false);
                        }

                        AddZoneMember(pNode);
                    }
                    break;
                case EBLNodeType.RelayOutput:
                    {
                        var data = pNode.GetPropertyPageData<RelayOutputProperties>(MainDB);

                        var b = (bool)data[RelayOutputProperties.ControllableByUnison];

                        // The output-active method event is shown only when the node's
                        // remote-controllable flag is set.
                        SetEventVisibility(EBLEvent.MethodOutputActive, pNode, b);

                        // Blocking is offered only when CanBlockOutput accepts the output type and
                        // the parent is not a 4462 input/isolator unit. Under that parent, all
                        // three blocking events are hidden whatever the type.
                        var canBlock = CanBlockOutput((EBLG3OutputType)data[RelayOutputProperties.Type]) &&

                                 (pNode.Parent.NodeType.NodeTypeID != (int)EBLNodeType.LoopUnitIO_InputsWithIsolator4462);

                        SetEventVisibility(ReservedEvent.Blocked, pNode, canBlock);
                        SetEventVisibility(ReservedEvent.Isolated, pNode, canBlock);
                        SetEventVisibility(EBLEvent.OutputBlockedByControlUnit, pNode, canBlock);

                        if (pNode.Parent.NodeType.NodeTypeID == (int)EBLNodeType.ControlUnit)
                        {
                            SetEventVisibility(EBLEvent.ItemBlockedByLoop, pNode, false);
                        }
                    }
                    break;
                case EBLNodeType.VoltageOutput:
                    {
                        var data = pNode.GetPropertyPageData<VoltageOutputProperties>(MainDB);

                        // Unlike relay outputs, voltage outputs have no parent exception: the
                        // blocking events follow CanBlockOutput alone. b is reused for that second
                        // result after the controllable flag has been applied.
                        var b = (bool)data[VoltageOutputProperties.ControllableByUnison];

                        SetEventVisibility(EBLEvent.MethodOutputActive, pNode, b);

                        b = CanBlockOutput((EBLG3OutputType)data[VoltageOutputProperties.Type]);

                        SetEventVisibility(ReservedEvent.Blocked, pNode, b);
                        SetEventVisibility(ReservedEvent.Isolated, pNode, b);
                        SetEventVisibility(EBLEvent.OutputBlockedByControlUnit, pNode, b);

                        if (pNode.Parent.NodeType.NodeTypeID == (int)EBLNodeType.ControlUnit)
                        {
                            SetEventVisibility(EBLEvent.ItemBlockedByLoop, pNode, false);
                        }
                    }
                    break;
                case EBLNodeType.Interlocking:
                    // This case has no braces, so data2 is scoped to the whole switch block. C#
                    // would reject the name data here because braced sections above already
                    // declare a local of that name.
                    var data2 = pNode.GetPropertyPageData<InterlockingProperties>(MainDB);
                    SetEventVisibility(EBLEvent.MethodOutputActive, pNode, (bool)data2[InterlockingProperties.ControllableByUnison]);
                    break;
            }
        }

        /// <summary>
        /// Adds every loop unit and every AlarmPoint or PreWarning input under the zone's control
        /// unit whose alarm point carries the same zone number as the zone node's own alarm point.
        /// It only adds members; units whose zone number no longer matches are not removed here,
        /// and they drop out through their own AddZoneMember call.
        /// </summary>
        private void AddZoneMembers(Node pZoneNode)
        {
            var controlUnitNode = GetParentControlUnit(pZoneNode);
            // A zone outside any control unit is left unchanged.
            if (controlUnitNode == null)
            {
                return;
            }

            // add all the matching LoopUnits
            var ap = GetAlarmPoint(pZoneNode);
            var loopUnits = GetAllLoopUnits(controlUnitNode).NotDeleted();
            // The current members are read once before the loops. The same snapshot is used to
            // skip existing loop units and existing inputs, so nodes added during this call are
            // not re-checked.
            var origLoopUnits = pZoneNode.GetZoneMembers(MainDB.Nodes).NotDeleted();

            foreach (var loopunit in loopUnits)
            {
                var ap2 = GetAlarmPoint(loopunit);

                // A unit with no alarm point yields null here, which never equals the zone's
                // number, so the unit is skipped.
                if (ap2?.Zone == ap.Zone)
                {
                    bool found = origLoopUnits.Contains(loopunit);

                    // The change is submitted only when the membership record returned by
                    // SetZoneMember has a Pk of 0, so several submits can happen inside one call.
                    if (!found)
                        if (MainDB.Nodes.SetZoneMember(pZoneNode, loopunit).Pk == 0)
                            MainDB.SubmitChanges();
                }
            }

            // add all the matching inputs
            var inputs = GetAllInputs(controlUnitNode);
            foreach (var input in inputs)
            {
                var it = GetInputType(input);

                // Only AlarmPoint and PreWarning inputs are zone members. Other input types are
                // never added, even with a matching zone number.
                if (it == EBLInputType.AlarmPoint || it == EBLInputType.PreWarning)
                {
                    var ap2 = GetAlarmPoint(input);

                    if (ap2?.Zone == ap.Zone)
                    {
                        bool found = origLoopUnits.Contains(input);

                        if (!found)
                            if (MainDB.Nodes.SetZoneMember(pZoneNode, input).Pk == 0)
                                MainDB.SubmitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the ActionItem flag on every node of this device whose type is in the loop unit
        /// list below. It reads RootProperties.LabelFormat, not the UseDetectorLabel property that
        /// triggers the call.
        /// </summary>
        private void UpdateEnableEditLabelForDetector()
        {
            // A LabelFormat of 0 means labels are used, and the flag is cleared. Any other value
            // sets it.
            var bUseLabel = RootNode.GetPropertyPageData<RootProperties>(MainDB).GetInt(RootProperties.LabelFormat) == 0;

            // Nodes are filtered by the root's Device, so loop units belonging to other devices in
            // the same database are never touched.
            foreach (var detector in MainDB.Nodes.Recent().Where(n =>
                                                               n.Device == RootNode.Device).Where(n =>
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAAFC ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitADB_2330_Master ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitADB_2330_Slave ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAHD_2340_2341 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAHD_3308 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAddressableBeacon4380_4480 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAspectLazeer ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitASB_4479 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitASB_3378_3379 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitASI_3377 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAMD_4400_4300_3316_Master ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAOU_4464_4364_3364 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAspectNitroGrizzle ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAspectNitroGrizzle_Slave ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAUT_MCP ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAUT_Sensor ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAUT_ZI ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitCODetector4402 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitDU_2235 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitEPS_3366 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitEPS_4466 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitExitLight_MXE ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitExitLight_MXL ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitExitLight_MXER ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitGeneralDetector ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitIO_3361 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitIO_3361_4461_FAN ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitIO_4461 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitIO_4461_FAN ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitIO_InputsWithIsolator4462 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitION_2210_Master ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitION_2210_Slave ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitION_2300 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitMCP_2333 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitMCP_3333 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitMCPWithIsolator4433 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitOPT_2210_Master ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitOPT_2210_Slave ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitOPT_2304 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitOPT_4401_4301_3304 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitRepeater4585 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitRU4_2265 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitSCI_4313_4370_2370 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitSU4_2262 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnit_AddressableVoltageOutput_4471 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitUPI_2276 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitVisualAlarmDevice4381 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitWirelessBaseStation ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitWirelessManualCallPoint ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitWirelessSmokeDetector ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitWireLessLAAU_4645 ||
                                                                   n.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitZI1_2821_2226))
            {
                if (bUseLabel)
                {
                    detector.NodeFlags &= ~NodeFlags.ActionItem;
                }
                else
                {
                    detector.NodeFlags |= NodeFlags.ActionItem;
                }
            }

            // All flag edits are committed together once, after the loop. If no nodes match, this
            // submits with no node changes.
            MainDB.SubmitChanges();
        }

        private void UpdateEnableEditLabelForZone()
        {
            // The setting is negated. With UseZoneLabels true, bUseLabel is false and ActionItem
            // is set on every zone. With it false, the flag is cleared.
            var bUseLabel = !RootNode.GetPropertyPageData<RootProperties>(MainDB).GetBool(RootProperties.UseZoneLabels);

            foreach (var zone in MainDB.Nodes.Recent().Where(n =>
                                                           n.Device == RootNode.Device).Where(n =>
                                                                                                  n.NodeType.NodeTypeID ==
                                                                                                  (int)
                                                                                                      EBLNodeType
                                                                                                          .Zone))
            {
                if (bUseLabel)
                {
                    zone.NodeFlags &= ~NodeFlags.ActionItem;
                }
                else
                {
                    zone.NodeFlags |= NodeFlags.ActionItem;
                }
            }

            // One commit covers all zones of this device.
            MainDB.SubmitChanges();
        }

        /// <summary>
        /// Detaches the node from every zone of the same device that lists it as a member. Zones of
        /// other devices that list it are left alone.
        /// </summary>
        private void RemoveNodeFromZones(Node pNode)
        {
            var lstParentNode = MainDB.Nodes.GetZonesByMember(pNode, RootNode).ToList();
            // With no zones found, the method returns before SubmitChanges, so no database write
            // happens.
            if (lstParentNode.Count() == 0)
            {
                return;
            }

            foreach (var parentNode in lstParentNode)
            {
                if (parentNode.Device == pNode.Device)
                {
                    MainDB.Nodes.RemoveZoneMember(parentNode, pNode);
                }
            }
            // The removals are committed in a single submit after the loop.
            MainDB.SubmitChanges();
        }

        /// <summary>
        /// Makes the node's zone membership match its alarm point. With no alarm point, a zone
        /// number of -1, or a zone number that FindZone cannot resolve, the node is removed from
        /// all its zones. Otherwise it ends up a member of exactly that zone within this device.
        /// </summary>
        private void AddZoneMember(Node pNode)
        {
            var ap = GetAlarmPoint(pNode);
            Node zone = null;
            if (ap != null)
            {
                // -1 is treated as "no zone", so FindZone is not called for it.
                if (ap.Zone != -1)
                {
                    zone = FindZone(ap.Zone);
                }
            }

            if (zone == null)
            {
                RemoveNodeFromZones(pNode);
                return;
            }

            // If the node is not yet in the target zone, all of its old memberships are removed
            // first. For example, a detector moved from zone 3 to zone 5 leaves zone 3 and then
            // joins zone 5.
            if (!MainDB.Nodes.GetZonesByMember(pNode, RootNode).ToList().Contains(zone))
            {
                RemoveNodeFromZones(pNode);
            }

            // SetZoneMember runs even when the node is already a member. The commit happens only
            // when the returned record's Pk is 0.
            if (MainDB.Nodes.SetZoneMember(zone, pNode).Pk == 0)
            {
                MainDB.SubmitChanges();
            }
        }

        /// <summary>
        /// This method is called for each node after the node code was generated.
        /// </summary>
        /// <param name="pNode">
        /// Initialized node object
        /// </param>
        /// <param name="eNodeTypeID">
        /// NodeTypeID
        /// </param>
        /// <param name="bGenerating">
        /// Indicates if the node is created for the first time
        /// </param>
        protected override void OnInitNode(Node pNode, EBLNodeType eNodeTypeID, bool bGenerating)
        {
        }

        /// <summary>
        /// Called when the NodeTableEventArgs fires a Start event.
        /// </summary>
        /// <param name="pNode">
        /// Node that must be started
        /// </param>
        /// <param name="eNodeTypeID">
        /// Type of the node
        /// </param>
        protected override ChildNodeRunMode OnStartNode(Node pNode, EBLNodeType eNodeTypeID)
        {
            // Only the root node drives the protocol. Every other node type starts with no action.
            switch (eNodeTypeID)
            {
                case EBLNodeType.Root:
                    UpdateRootSettings();
                    // Settings are loaded synchronously before StartProtocol is scheduled, so the
                    // timer callback sees the current address, port and version.
                    AddTimer(StartProtocol, 2000);
                    break;
                default:
                    break;
            }
            // Continue is returned for every node type, including the root.
            return ChildNodeRunMode.Continue;
        }

        /// <summary>
        /// Called when the NodeTableEventArgs fires a Stop event.
        /// </summary>
        /// <param name="pNode">
        /// Node that must be stopped
        /// </param>
        /// <param name="eNodeTypeID">
        /// Type of the node
        /// </param>
        protected override ChildNodeRunMode OnStopNode(Node pNode, EBLNodeType eNodeTypeID)
        {

            // Stopping the root stops the protocol at once, with no timer. Other node types stop
            // with no action.
            switch (eNodeTypeID)
            {
                case EBLNodeType.Root:
                    StopProtocol();
                    break;
                default:
                    break;
            }
            return ChildNodeRunMode.Continue;
        }

        /// <summary>
        /// Called when the Device Loop starts
        /// </summary>
        protected override void DeviceLoop()
        {
        }

        /// <summary>
        /// Device start only initialises the converter. The terminate and history hooks below do
        /// nothing.
        /// </summary>
        protected override void OnInitDevice()
        {
            EBLConvert.InitConvert();
        }

        protected override void OnTerminateDevice()
        {
        }

        protected override void OnHistoryUnsyncronized()
        {
        }

        /// <summary>
        /// Copies root property values into the fields that other parts of the device read.
        /// </summary>
        private void UpdateRootSettings()
        {
            var data = RootNode.GetPropertyPageData<RootProperties>(MainDB);

            // ProtocolVersion is set to EBLNET_G3_2_5 first, so that version stays in effect if
            // reading the stored version in the try block fails.
            ProtocolVersion = EBLNetVersions.EBLNET_G3_2_5;

            m_bAllowFaultAck = (bool)data[RootProperties.AllowFaultAck];
            m_eAlarmResetMode = (ResetMode)data[RootProperties.AlarmResetMode];

            // The reads are in order. If one cast or lookup throws, the exception is swallowed,
            // fields assigned before it keep their new values, and the rest keep their earlier
            // values. For example, a failure on SendResetDependent leaves the fire annunciation
            // and fire warning flags updated and the version at its default.
            try
            {
                m_bSendAlertAnnunciatonAckReset = (bool)data[RootProperties.SendAckResetFireAnnunciation];
                m_bSendFireWarningReset = (bool)data[RootProperties.SendResetFireWarning];
                m_bSendDependentReset = (bool)data[RootProperties.SendResetDependent];
                ProtocolVersion = (EBLNetVersions)data[RootProperties.EBLNETVersion];
            }
            catch (Exception)
            {
            }
        }
    }
}
