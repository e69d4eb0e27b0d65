/*
 * Turns method calls sent to an EBL device node into commands on m_pProt, and answers each call
 * with a MethodResponseStatus. HandleMethodCall first handles a cause text for every call, then
 * dispatches on the method ID. Block and enable methods go to DoBlockDeviceType, DoBlockLoop or
 * HandleEBLSmokeBlockMethod. Output and LED methods first resolve the node's control unit, loop
 * and tech IDs, then call m_pProt. HandleGlobalMethodCall serves the reserved acknowledge, reset
 * and sensor-value methods, but only once the device is started, connected and synced and m_pProt
 * exists; acknowledgement is split between HandleAlarmAck and HandleCookie.
 */
using System;

namespace WELNETEC.Devices.EBL
{
	public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
	{
        #region Methods

        /// <summary>
        /// Two switches run in order: the first always calls HandeBlockCauseText, so the cause text
        /// is handled even for calls that later cancel or reach the final throw; the second
        /// produces the response. Cases wrapped in try/catch turn an exception into Canceled and
        /// attach its message through MakeCanceledResponse. The block, smoke, test-mode and fan
        /// cases have no such guard, so exceptions from them propagate to the caller.
        /// </summary>
        protected override Solrovia.Unison.Abstractions.Enums.MethodResponseStatus HandleMethodCall(MethodCallData<EBLMethod> pData, WELNETEC.Devices.EBL.EBLNodeType eNodeTypeID)
        {
            // Handle CauseText first
            switch (pData.MethodID)
            {
                // BlockSmoke, BlockTimeSmoke and UnblockSmoke share the code 146, and BlockLoop
                // uses 98. Every other method falls to default and uses 7, UnblockLoop included.
                // The first argument is true in every branch.
                case EBLMethod.BlockSmoke:
                case EBLMethod.BlockTimeSmoke:
                case EBLMethod.UnblockSmoke:
                    {
                        HandeBlockCauseText(true, pData.Node.GetPk(), 146, pData.CauseText);
                        break;
                    }
                case EBLMethod.BlockLoop:
                    {
                        HandeBlockCauseText(true, pData.Node.GetPk(), 98, pData.CauseText);
                        break;
                    }
                default:
                    {
                        HandeBlockCauseText(true, pData.Node.GetPk(), 7, pData.CauseText);
                        break;
                    }
            }

            switch (pData.MethodID)
            {
                // Each enable/disable pair maps to one EBLG3OutputType, and the first argument to
                // DoBlockDeviceType is true for Disable and false for Enable. For example,
                // DisableATR passes true with FireAlarmTransmitter, while EnableATR passes false
                // with the same type.
                case EBLMethod.EnableATR: return DoBlockDeviceType(false, EBLG3OutputType.FireAlarmTransmitter, eNodeTypeID, pData);
                case EBLMethod.DisableATR: return DoBlockDeviceType(true, EBLG3OutputType.FireAlarmTransmitter, eNodeTypeID, pData);
                case EBLMethod.EnableFTR: return DoBlockDeviceType(false, EBLG3OutputType.FaultlAlarmTransmitter, eNodeTypeID, pData);
                case EBLMethod.DisableFTR: return DoBlockDeviceType(true, EBLG3OutputType.FaultlAlarmTransmitter, eNodeTypeID, pData);

                case EBLMethod.EnableAllControls: return DoBlockDeviceType(false, EBLG3OutputType.Control, eNodeTypeID, pData);
                case EBLMethod.DisableAllControls: return DoBlockDeviceType(true, EBLG3OutputType.Control, eNodeTypeID, pData);

                case EBLMethod.EnableAllVentilations: return DoBlockDeviceType(false, EBLG3OutputType.FireVentilation, eNodeTypeID, pData);
                case EBLMethod.DisableAllVentilations: return DoBlockDeviceType(true, EBLG3OutputType.FireVentilation, eNodeTypeID, pData);

                case EBLMethod.EnableAllExtinguishers: return DoBlockDeviceType(false, EBLG3OutputType.Extinguishing, eNodeTypeID, pData);
                case EBLMethod.DisableAllExtinguishers: return DoBlockDeviceType(true, EBLG3OutputType.Extinguishing, eNodeTypeID, pData);

                case EBLMethod.EnableAllAlarmDevices: return DoBlockDeviceType(false, EBLG3OutputType.AlarmDevice, eNodeTypeID, pData);
                case EBLMethod.DisableAllAlarmDevices: return DoBlockDeviceType(true, EBLG3OutputType.AlarmDevice, eNodeTypeID, pData);

                // DoBlockLoop's status is returned directly; the out flag bVerified is required by
                // its signature but not read here. BlockLoop passes true and UnblockLoop passes
                // false, both with 0 as the third argument.
                case EBLMethod.BlockLoop:
                    {
                        bool bVerified;
                        return DoBlockLoop(true, pData.Node, 0, out bVerified);
                    }
                case EBLMethod.UnblockLoop:
                    {
                        {
                            bool bVerified;
                            return DoBlockLoop(false, pData.Node, 0, out bVerified);
                        }
                    }
                // HandleEBLSmokeBlockMethod returns a bool, which is mapped to Successful or
                // Canceled. The time argument is null here, while BlockTimeSmoke supplies an end
                // time.
                case EBLMethod.BlockSmoke:
                    {
                        bool bVerified;
                        if (HandleEBLSmokeBlockMethod(pData.Node, true, null, 0, out bVerified)) return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Canceled;
                    }
                case EBLMethod.BlockTimeSmoke:
                    {
                        bool bVerified;
                        // The block end time is read as a string from the node's
                        // LoopUnitProperties page under BlockSmokeEventUntilTime; the cast
                        // requires that parameter to hold a string.
                        string sDateTemp = (string)pData.Node.GetPropertyPageData<LoopUnitProperties>(this.MainDB).GetParam(IdProperties.BlockSmokeEventUntilTime);
                        // With an empty string no block is sent, and the method returns the enum's
                        // default value instead of Successful or Canceled.
                        if (sDateTemp != string.Empty)
                        {
                            // DateTime.Parse throws FormatException for text it cannot read, and
                            // nothing in this case catches it, so the exception leaves
                            // HandleMethodCall.
                            DateTime dtSmokeDateTemp = DateTime.Parse(sDateTemp);
                            
                            // ToLocalTime treats a parsed value of Unspecified kind as UTC, so a
                            // stored time without an offset is shifted by the local offset. A
                            // value parsed with an offset already has Local kind and comes back
                            // unchanged.
                            DateTime dtSmokeDate = dtSmokeDateTemp.ToLocalTime();

                            if (HandleEBLSmokeBlockMethod(pData.Node, true, dtSmokeDate, 0, out bVerified)) return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
                            return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Canceled;
                        }
                        return default(Solrovia.Unison.Abstractions.Enums.MethodResponseStatus);
                    }
                case EBLMethod.UnblockSmoke:
                    {
                        bool bVerified;
                        if (HandleEBLSmokeBlockMethod(pData.Node, false, null, 0, out bVerified)) return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Canceled;
                    }

                case EBLMethod.ActivateTestMode:
                    {
                        // Test mode and fan reset address the node by its tech ID and pass
                        // MethodCallPK along. They report Successful as soon as the m_pProt call
                        // returns.
                        int nTechId = GetTechId(pData.Node);
                        m_pProt.TestMode(true, nTechId, pData.MethodCallPK);
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
                    }
                case EBLMethod.InactivateTestMode:
                    {
                        int nTechId = GetTechId(pData.Node);
                        m_pProt.TestMode(false, nTechId, pData.MethodCallPK);
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
                    }
                case EBLMethod.ResetAllFanControls:
                    {
                        int nTechId = GetTechId(pData.Node);
                        m_pProt.ResetAllFanControls(nTechId, pData.MethodCallPK);
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
                    }
                case EBLMethod.ActivateInterlockingOutput:
                case EBLMethod.InactivateInterlockingOutput:
                    // Only nodes whose InterlockingProperties page marks them ControllableByUnison
                    // get a command; otherwise the call is Canceled. The output is addressed by
                    // the Zone and Point values from that page. Any exception, such as a failed
                    // cast of a page value, becomes a Canceled response carrying its message.
                    try
                    {
                        PPageData<InterlockingProperties> ppd = pData.Node.GetPropertyPageData<InterlockingProperties>(this.MainDB);
                        if ((bool)ppd[InterlockingProperties.ControllableByUnison])
                        {
                            // Both interlocking methods share this case, and the method ID alone
                            // picks activate or deactivate.
                            if (pData.MethodID == EBLMethod.ActivateInterlockingOutput)
                            {
                                m_pProt.ActivateInterlockingOutput((int)ppd[InterlockingProperties.Zone], (int)ppd[InterlockingProperties.Point], 0);
                            }
                            else
                            {
                                m_pProt.DeActivateInterlockingOutput((int)ppd[InterlockingProperties.Zone], (int)ppd[InterlockingProperties.Point], 0);
                            }
                            return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
                        }
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Canceled;
                    }
                    catch (Exception e)
                    {
                        pData.MakeCanceledResponse(e.Message, false);
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Canceled;
                    }
                case EBLMethod.ActivateOutput:
                case EBLMethod.InactivateOutput:
                    try
                    {
                        // HandleControlOutput returns silently when the control unit can't be
                        // resolved or the output isn't ControllableByUnison, and this case still
                        // reports Successful. Only an exception turns the result into Canceled.
                        HandleControlOutput(pData, eNodeTypeID);
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
                    }
                    catch (Exception e)
                    {
                        pData.MakeCanceledResponse(e.Message, false);
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Canceled;
                    }
                case EBLMethod.ActivateLoopUnitLed:
                case EBLMethod.InactivateLoopUnitLed:
                    try
                    {
                        // HandleLoopUnitActivateLed likewise returns without sending anything when
                        // the control unit or loop ID lookup fails, and the status here is still
                        // Successful.
                        HandleLoopUnitActivateLed(pData, eNodeTypeID);
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
                    }
                    catch (Exception e)
                    {
                        pData.MakeCanceledResponse(e.Message, false);
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Canceled;
                    }
                case EBLMethod.GenerateFromFile:
                    try
                    {
                        // HandleG3GenerateMethod works from pData alone, and its failures are
                        // reported the same way as in the output cases above.
                        HandleG3GenerateMethod(pData);
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
                    }
                    catch (Exception exception)
                    {
                        pData.MakeCanceledResponse(exception.Message, false);
                        return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Canceled;
                    }
                case EBLMethod.GetSensorValues:
                    // The third argument is false here, while HandleGlobalMethodCall passes true
                    // for the reserved RequestSensorValues method.
                    return DoRequestSensorValues(pData, eNodeTypeID, false);
                case EBLMethod.VerifySSD:
                    // VerifySSD is answered without using pData or the node type.
                    return HandleVerifySSD();
            }

            // Reached by any method ID that has no case in the second switch, after the first
            // switch has already handled its cause text.
            throw new Exception("Unhandled EBL Method");
        }

        /// <summary>
        /// Switches the LED of a loop unit on or off. The address has three parts: the control unit
        /// ID, the loop ID from GetNMastLoopId, and the node's own tech ID. If either lookup
        /// returns false, the method returns with no m_pProt call and no exception. eNodeTypeID is
        /// not read.
        /// </summary>
        private void HandleLoopUnitActivateLed(MethodCallData<EBLMethod> pData, EBLNodeType eNodeTypeID)
        {
            int nControlUnitID, nLoopID, nLoopUnitID;

            bool bActivate = pData.MethodID == EBLMethod.ActivateLoopUnitLed ? true : false;

            if (!GetControlUnitId(pData.Node, out nControlUnitID)) return;

            if (!GetNMastLoopId(pData.Node, out nLoopID)) return;

            nLoopUnitID = GetTechId(pData.Node);

            // Any method other than ActivateLoopUnitLed takes the deactivate path;
            // HandleMethodCall only routes ActivateLoopUnitLed and InactivateLoopUnitLed here.
            if (bActivate == true)
            {
                m_pProt.ActivateLoopUnitLed(nControlUnitID, nLoopID, nLoopUnitID, 0);
            }
            else
            {
                m_pProt.DeactivateLoopUnitLed(nControlUnitID, nLoopID, nLoopUnitID, 0);
            }
        }

        /// <summary>
        /// Sends an activate or deactivate command for a relay or voltage output, chosen by the
        /// parent node's type. A ControlUnit parent is addressed by control unit and output IDs. An
        /// ExpBoardIO_4583 or ExpBoard8REL_4581 parent adds the board's tech ID. Any other parent
        /// adds the loop ID and the parent's tech ID. Node types other than RelayOutput and
        /// VoltageOutput fall out of the switch with no command.
        /// </summary>
        private void HandleControlOutput(MethodCallData<EBLMethod> pData, EBLNodeType eNodeTypeID)
        {
            int nOutputUnitID, nControlUnitID;
            bool bActivate;

            // The control unit lookup runs before any property page is read, so a node without one
            // is skipped first. bActivate is true only for ActivateOutput.
            if (!GetControlUnitId(pData.Node, out nControlUnitID)) return;
            
            bActivate = pData.MethodID == EBLMethod.ActivateOutput ? true : false;

            switch (eNodeTypeID)
            {
                case EBLNodeType.RelayOutput:
                    {
                        // The ControllableByUnison flag on the RelayOutputProperties page gates
                        // every relay command.
                        if ((bool)pData.Node.GetPropertyPageData<RelayOutputProperties>(this.MainDB)[RelayOutputProperties.ControllableByUnison])
                        {
                            // The parent's node type is mapped through GetNodeTypeEnum before the
                            // cases below compare it.
                            switch (GetNodeTypeEnum(pData.Node.Parent.NodeType))
                            {
                                case EBLNodeType.ControlUnit:
                                    nOutputUnitID = GetTechId(pData.Node);
                                    if (bActivate == true)
                                    {
                                        m_pProt.ActivateControlUnitRelayOutput(nControlUnitID, nOutputUnitID, 0);
                                    }
                                    else
                                    {
                                        m_pProt.DeActivateControlUnitRelayOutput(nControlUnitID, nOutputUnitID, 0);
                                    }
                                    return;

                                case EBLNodeType.ExpBoardIO_4583:
                                case EBLNodeType.ExpBoard8REL_4581:
                                    
                                    int nExpansionBoardUnitID = GetTechId(pData.Node.Parent);
                                    nOutputUnitID = GetTechId(pData.Node);
                                    if (bActivate == true)
                                    {
                                        m_pProt.ActivateExpansionBoardOutput(nControlUnitID, nExpansionBoardUnitID, nOutputUnitID, 0);
                                    }
                                    else
                                    {
                                        m_pProt.DeActivateExpansionBoardOutput(nControlUnitID, nExpansionBoardUnitID, nOutputUnitID, 0);
                                    }
                                    return;

                                // Every parent type not listed above takes this path. The value
                                // from GetNMastLoopId is stored in nLoopUnitID and sent as the
                                // loop argument, and a failed lookup ends the call with no
                                // command.
                                default:

                                    int nLoopUnitID;
                                    if (!GetNMastLoopId(pData.Node, out nLoopUnitID)) return;

                                    int nLoopUnitBoardUnitID = GetTechId(pData.Node.Parent);
                                    nOutputUnitID = GetTechId(pData.Node);
                                    if (bActivate == true)
                                    {
                                        m_pProt.ActivateLoopUnitOutput(nControlUnitID, nLoopUnitID, nLoopUnitBoardUnitID, nOutputUnitID, 0);
                                    }
                                    else
                                    {
                                        m_pProt.DeActivateLoopUnitOutput(nControlUnitID, nLoopUnitID, nLoopUnitBoardUnitID, nOutputUnitID, 0);
                                    }
                                    return;
                            }
                        }
                    }
                    // Reached when ControllableByUnison is false, so a non-controllable relay
                    // output is skipped without an error.
                    return;

                case EBLNodeType.VoltageOutput:
                    {
                        if ((bool)pData.Node.GetPropertyPageData<VoltageOutputProperties>(this.MainDB)[VoltageOutputProperties.ControllableByUnison])
                        {
                            switch (GetNodeTypeEnum(pData.Node.Parent.NodeType))
                            {
                                case EBLNodeType.ControlUnit:
                                    // Voltage outputs on the control unit are the only place an ID
                                    // is adjusted before sending: a tech ID of 5 goes out as 3.
                                    // Relay outputs and expansion-board voltage outputs are sent
                                    // with the tech ID unchanged.
                                    nOutputUnitID = GetTechId(pData.Node);
                                    if (bActivate == true)
                                    {
                                        m_pProt.ActivateControlUnitVoltageOutput(nControlUnitID, nOutputUnitID - 2 /*The CU unison is 2 lower then g3 device*/, 0);
                                    }
                                    else
                                    {
                                        m_pProt.DeActivateControlUnitVoltageOutput(nControlUnitID, nOutputUnitID - 2 /*The CU unison is 2 lower then g3 device*/, 0);
                                    }
                                    return;

                                // Expansion-board voltage outputs use the same
                                // ActivateExpansionBoardOutput and DeActivateExpansionBoardOutput
                                // calls as relay outputs on those boards.
                                case EBLNodeType.ExpBoardIO_4583:
                                case EBLNodeType.ExpBoard8REL_4581:
                                    
                                    int nExpansionBoardUnitID = GetTechId(pData.Node.Parent);
                                    nOutputUnitID = GetTechId(pData.Node);
                                    if (bActivate == true)
                                    {
                                        m_pProt.ActivateExpansionBoardOutput(nControlUnitID, nExpansionBoardUnitID, nOutputUnitID, 0);
                                    }
                                    else
                                    {
                                        m_pProt.DeActivateExpansionBoardOutput(nControlUnitID, nExpansionBoardUnitID, nOutputUnitID, 0);
                                    }
                                    return;

                                // As for relays, the loop ID comes from GetNMastLoopId, and the
                                // parent's tech ID is sent as the board argument.
                                default:

                                    int nLoopUnitID;
                                    if (!GetNMastLoopId(pData.Node, out nLoopUnitID)) return;

                                    int nLoopBoardUnitID = GetTechId(pData.Node.Parent);
                                    nOutputUnitID = GetTechId(pData.Node);
                                    if (bActivate == true)
                                    {
                                        m_pProt.ActivateLoopUnitOutput(nControlUnitID, nLoopUnitID, nLoopBoardUnitID, nOutputUnitID, 0);
                                    }
                                    else
                                    {
                                        m_pProt.DeActivateLoopUnitOutput(nControlUnitID, nLoopUnitID, nLoopBoardUnitID, nOutputUnitID, 0);
                                    }
                                    return;
                            }
                        }
                    }
                    // Reached when VoltageOutputProperties marks the output as not
                    // ControllableByUnison; nothing is sent and no error is raised.
                    return;
            }
        }

        /// <summary>
        /// Handles the reserved methods shared by all devices. Any call is Canceled unless
        /// m_bStarted, m_bConnected and m_bSynced are all true and m_pProt is set. AlarmAck and
        /// AlarmReset act only for some events, and RequestSensorValues returns its own status.
        /// Every other path, including an acknowledge or reset that was filtered out, reports
        /// Successful.
        /// </summary>
        protected override Solrovia.Unison.Abstractions.Enums.MethodResponseStatus HandleGlobalMethodCall(MethodCallData<WELNETEC.Devices.Reserved.ReservedMethod> pData, WELNETEC.Devices.EBL.EBLNodeType eNodeTypeID)
        {
            if (!m_bStarted || !m_bConnected || m_pProt == null || !m_bSynced)
                return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Canceled;

            if (pData.MethodID == WELNETEC.Devices.Reserved.ReservedMethod.AlarmAck)
            {
                // Control unit and WELNETECNodeTypesSTART nodes skip the event check. Their cookie is
                // handled only when fault acknowledgement is allowed.
                if (eNodeTypeID != EBLNodeType.ControlUnit && eNodeTypeID != EBLNodeType.WELNETECNodeTypesSTART)
                {
                    // Events with an underlying value at or below EBLEvent.Last, plus
                    // ServiceSignal and ExitLightsTechnicalWarning, form the set that gets
                    // HandleAlarmAck and then the cookie. The comparison relies on the enum's
                    // ordering, so moving a member past Last takes it out of this set.
                    EBLEvent eEventType = GetEventEnum(pData.Alarm.Term.Event);
                    
                    if (eEventType <= EBLEvent.Last ||
                        eEventType == EBLEvent.ServiceSignal ||
                        eEventType == EBLEvent.ExitLightsTechnicalWarning)
                    {
                        HandleAlarmAck(pData, eNodeTypeID, eEventType);

                        HandleCookie(pData.Alarm.Cookie);
                    }
                    else
                    {
                        // Events outside that set only have their cookie handled when
                        // m_bAllowFaultAck is true. Otherwise the acknowledge does nothing, and
                        // the call still returns Successful.
                        if (m_bAllowFaultAck == true)
                        {
                            HandleCookie(pData.Alarm.Cookie);
                        }
                    }
                }
                else
                {
                    if (m_bAllowFaultAck == true)
                    {
                        HandleCookie(pData.Alarm.Cookie);
                    }
                }
            }
            else if (pData.MethodID == WELNETEC.Devices.Reserved.ReservedMethod.AlarmReset)
            {
                // Reset uses the same event set as acknowledge, but it has no cookie step and no
                // node-type exemption; other events are ignored.
                EBLEvent eEventType = GetEventEnum(pData.Alarm.Term.Event);
                if (eEventType <= EBLEvent.Last ||
                    eEventType == EBLEvent.ServiceSignal ||
                    eEventType == EBLEvent.ExitLightsTechnicalWarning)
                {
                    HandleAlarmReset(pData, eNodeTypeID, eEventType);
                }
            }
            else if (pData.MethodID == WELNETEC.Devices.Reserved.ReservedMethod.RequestSensorValues)
            {
                // Returns DoRequestSensorValues' status directly, with true as its last argument.
                return this.DoRequestSensorValues(pData, eNodeTypeID, true);
            }
            return Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful;
        }

        /// <summary>
        /// Sends the device-side part of an acknowledge. ServiceSignal and
        /// ExitLightsTechnicalWarning return at once, so for them HandleGlobalMethodCall only
        /// handles the cookie. For the loop unit and input types in the first group, a command is
        /// sent only when the event is AlarmAlertAnnouniciation and m_bSendAlertAnnunciatonAckReset
        /// is true. eType is read only by the switch below.
        /// </summary>
        private void HandleAlarmAck(MethodCallData<WELNETEC.Devices.Reserved.ReservedMethod> pData, EBLNodeType eType, EBLEvent eEvent)
        {
            switch (eEvent)
            {
                case EBLEvent.ServiceSignal:
                case EBLEvent.ExitLightsTechnicalWarning:
                    return;

                default:
                    break;
            }

            switch (eType)
            {
                case EBLNodeType.LoopDET8:
                case EBLNodeType.LoopInput:
                case EBLNodeType.LoopUnitOPT_2210_Master:
                case EBLNodeType.LoopUnitOPT_2304:
                case EBLNodeType.LoopUnitOPT_4401_4301_3304:
                case EBLNodeType.LoopUnitION_2210_Master:
                case EBLNodeType.LoopUnitION_2300:
                case EBLNodeType.LoopUnitAHD_2340_2341:
                case EBLNodeType.LoopUnitAHD_3308:
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave:
                case EBLNodeType.LoopUnitMCP_2333:
                case EBLNodeType.LoopUnitMCP_3333:
                case EBLNodeType.LoopUnitDU_2235:
                case EBLNodeType.LoopUnitRU4_2265:
                case EBLNodeType.LoopUnitSU4_2262:
                case EBLNodeType.LoopUnitSCI_4313_4370_2370:
                case EBLNodeType.LoopUnitUPI_2276:
                case EBLNodeType.LoopUnitZI1_2821_2226:
                case EBLNodeType.LoopUnitADB_2330_Master:
                case EBLNodeType.LoopUnitASI_3377:
                case EBLNodeType.LoopUnitASB_3378_3379:
                case EBLNodeType.LoopUnitAOU_4464_4364_3364:
                case EBLNodeType.LoopUnitEPS_3366:
                case EBLNodeType.LoopUnitAUT_Sensor:
                case EBLNodeType.LoopUnitAUT_ZI:
                case EBLNodeType.LoopUnitAUT_MCP:
                case EBLNodeType.LoopUnitAAFC:
                case EBLNodeType.Input:
                case EBLNodeType.LoopUnitADB_2330_Slave:
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled:
                case EBLNodeType.LoopUnitOPT_2210_Slave:
                case EBLNodeType.LoopUnitION_2210_Slave:
                case EBLNodeType.LoopUnitWireLessLAAU_4645:
                case EBLNodeType.LoopUnitGeneralDetector:
                case EBLNodeType.LoopUnitAddressableBeacon4380_4480:
                case EBLNodeType.LoopUnitWirelessBaseStation:
                case EBLNodeType.LoopUnitWirelessSmokeDetector:
                case EBLNodeType.LoopUnitMCPWithIsolator4433:
                case EBLNodeType.LoopUnitCODetector4402:
                case EBLNodeType.LoopUnitAspectLazeer:
                case EBLNodeType.LoopUnitAspectNitroGrizzle:
                case EBLNodeType.LoopUnitAspectNitroGrizzle_Slave:
                case EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418:
                case EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482:
                case EBLNodeType.LoopUnitASB_4479:
                case EBLNodeType.LoopUnitWirelessManualCallPoint:
                case EBLNodeType.LoopUnitEPS_4466:
                case EBLNodeType.LoopUnitVisualAlarmDevice4381:
                    {
                        // The ack-reset command targets the alarm point found for the node. When
                        // GetAlarmPoint returns null, nothing is sent and no error is raised.
                        if (eEvent == EBLEvent.AlarmAlertAnnouniciation && m_bSendAlertAnnunciatonAckReset == true)
                        {
                            AlarmPointInfo pAlarmPoint = GetAlarmPoint(pData.Node);
                            if (pAlarmPoint != null)
                            {
                                m_pProt.ControlAlarmPoint(Protocol.EBLAlarmControl.EBLAlarmControlAckReset, pAlarmPoint.Zone, pAlarmPoint.Point, 0);
                            }
                        }
                    }
                    break;

                // These types are listed but take no action, and a type missing from both lists
                // behaves the same way. Only moving a type into the first group gives it the
                // alert-annunciation ack-reset.
                case EBLNodeType.LoopNMast:
                case EBLNodeType.LoopAUT:
                case EBLNodeType.ExpBoardDET8_1580:
                case EBLNodeType.ExpBoardRE8_1581:
                case EBLNodeType.ExpBoardFBP_1582:
                case EBLNodeType.ExpBoardGFBP_1583:
                case EBLNodeType.ExpBoardFBP_1587:
                case EBLNodeType.ExpBoardBS4_1584:
                case EBLNodeType.LoopUnitIO_3361:
                case EBLNodeType.LoopUnitIO_3361_4461_FAN:
                case EBLNodeType.RelayOutput:
                case EBLNodeType.VoltageOutput:
                case EBLNodeType.Interlocking:
                case EBLNodeType.IOMatrixBoard:
                case EBLNodeType.FanControl:
                case EBLNodeType.DisplayUnit:
                case EBLNodeType.DeviceTypeControl:
                case EBLNodeType.DeviceTypeAlarmDevice:
                case EBLNodeType.DeviceTypeExtinguisher:
                case EBLNodeType.DeviceTypeVentilation:
                case EBLNodeType.ExpBoard8ZONE_4580:
                case EBLNodeType.ExpBoard8REL_4581:
                case EBLNodeType.ExpBoardMatrixIO_4582:
                case EBLNodeType.ExpBoardIO_4583:
                case EBLNodeType.InterlockingFolder:
                case EBLNodeType.ExpansionBoardFolder:
                case EBLNodeType.FireBrigadePanel_Folder_Ch0:
                case EBLNodeType.DeviceTypeInterlockings:
                case EBLNodeType.AlertAnnunciationActive:
                case EBLNodeType.FireAlarmTransmitter:
                case EBLNodeType.FaultAlarmTransmitter:
                case EBLNodeType.DeviceTypeAlarmDeviceForEvacuation:
                case EBLNodeType.LoopUnitExitLight_MXE:
                case EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487:
                case EBLNodeType.LoopUnit_AddressableVoltageOutput_4471:
                case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
                case EBLNodeType.LoopUnitIO_4461:
                case EBLNodeType.LoopUnitRepeater4585:
                case EBLNodeType.LoopUnitExitLight_MXER:
                case EBLNodeType.LoopUnitExitLight_MXL:
                    break;
            }
        }

        #endregion
}
}
