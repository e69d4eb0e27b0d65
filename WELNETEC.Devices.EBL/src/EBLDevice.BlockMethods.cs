/*
 * Handles block and unblock requests for nodes of the EBL device, and fills in pending
 * sensor-value queries. HandleBlockMethod checks the connection state and then calls
 * HandleEBLBlockMethod, which picks a protocol block call on m_pProt from the node type. For zones
 * and loop units, GetReenableTimeProperty checks the "block until" time and stores it in the
 * node's property page. The out flag bDoRemotePrepare decides whether the cause text is queued and
 * the base prepare step runs. HandleSensorValuesResponse counts down each pending sensor query and
 * sends the response once every node has answered.
 */
using BRARINIA.ZENRELIA.Types;
using WELNETEC;
using WELNETEC.DataAccessLayer;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using WELNETEC.Support.Logging;
using WELNETEC.Support.Logging.EventTypeIds;
using WELNETEC.Devices.EBL.Protocol;
using BRARINIA.ZENRELIA.IO.EBLClient;
using System;
using WELNETEC.Support;
using WELNETEC.Devices.EBL.Properties;
using System.Drawing;

namespace WELNETEC.Devices.EBL
{
    /// <summary>
    /// EBL device
    /// </summary>
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        /// <summary>
        /// Called once per node reply or timeout. The parameters are already formatted strings. The
        /// heat and CO parameters default to empty, so callers for plain detectors can leave them
        /// out.
        /// </summary>
        private void HandleSensorValuesResponse(bool bTimeout, string strTechNo, Node pNode, string strMomentary, string strWeekly, string strMinimum,
                                            string strMaximum, string strPerformance, string strHeatMomentary = "", string strHeatMin = "", string strHeatMax = "", string strValueCOInPPM = "",
                                            string strWeeklyAverageCOInPPM = "", string strNumberOfMonthsLeftCO = "")
        {
            // Finished query keys are collected here and removed after the loop, because
            // SensorValueResponse is being enumerated while the loop runs.
            List<int> queryIDsToRemove = new List<int>();

            foreach (KeyValuePair<int, SensorValueResponseData> r in SensorValueResponse)
            {
                // One node can belong to several pending queries at once, and every query that
                // lists this node's Pk is updated by the same reply.
                if (r.Value.SensorValuesResponse.SensorValues.ContainsKey(pNode.Pk))
                {
                    // A timed-out node still fills its entry: Momentary gets the timed-out
                    // resource text and the other value fields get "***". It still counts toward
                    // completing the query below.
                    if (bTimeout)
                    {
                        r.Value.SensorValuesResponse.SensorValues[pNode.Pk].TechnicalNoStr = strTechNo;
                        r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Momentary = Resources.S_SensorvalueTimedOut;
                        r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Weekly = "***";
                        r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Minimum = "***";
                        r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Maximum = "***";
                        r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Performance = "***";
                    }
                    else
                    {
                        // This detector combines three channels in one table cell as "smoke | heat
                        // | CO". For example, momentary "5", heat "21" and CO "0" give "5 | 21 |
                        // 0".
                        if (pNode.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitOPT_4401_4301_3304)
                        {
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].TechnicalNoStr = strTechNo;
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Momentary = string.Format("{0} | {1} | {2}", strMomentary, strHeatMomentary, strValueCOInPPM);
                            // There is no weekly heat value, so the middle slot holds the fixed
                            // text "- °C".
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Weekly = string.Format("{0} | {1} | {2}", strWeekly, "- °C", strWeeklyAverageCOInPPM);
                            // There is no minimum CO value, so its slot holds "- ppm".
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Minimum = string.Format("{0} | {1} | {2}", strMinimum, strHeatMin, "- ppm");
                            // The third slot of Maximum holds the CO months-left value rather than
                            // a CO maximum.
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Maximum = string.Format("{0} | {1} | {2}", strMaximum, strHeatMax, strNumberOfMonthsLeftCO);
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Performance = strPerformance + Resources.S_SmokePerformance;
                        }
                        else
                        {
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].TechnicalNoStr = strTechNo;
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Momentary = strMomentary;
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Weekly = strWeekly;
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Minimum = strMinimum;
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Maximum = strMaximum;
                            r.Value.SensorValuesResponse.SensorValues[pNode.Pk].Performance = strPerformance;
                        }
                    }

                    // Count is the number of node replies this query still waits for. With Count
                    // 2, the first reply leaves 1 and sends nothing, and the second reaches 0 and
                    // sends the response.
                    --(r.Value.Count);
                    if (r.Value.Count == 0)
                    {
                        // The finished query is answered either with the whole serialized
                        // SensorValuesResponse or with a formatted info text.
                        if (!r.Value.ReturnNodeInfoText)
                        {
                            r.Value.MethodCallData.MakeHandledResponse(SerializationTools.SerializeObject(r.Value.SensorValuesResponse), false);
                        }
                        else
                        {
                            string strInfoText;

                            // The info text is built only from this call's parameters, which
                            // belong to the node whose reply brought Count to zero, and its layout
                            // is chosen by that node's type.
                            switch ((EBLNodeType)pNode.NodeType.NodeTypeID)
                            {
                                case EBLNodeType.LoopUnitAHD_3308:
                                    // This type shows only momentary, minimum and maximum, with no
                                    // weekly or performance lines.
                                    strInfoText = string.Format(Resources.NodeInfo_SensorValues_Tab_Mom_Min, "\t", strMomentary, strMinimum) + Environment.NewLine +
                                                  string.Format(Resources.NodeInfo_SensorValues_Tab_OnNewLine_Max, "\t", strMaximum) + Environment.NewLine;
                                    break;

                                case EBLNodeType.LoopUnitAHD_2340_2341:
                                    strInfoText = string.Format(Resources.NodeInfo_SensorValues_Tab_Mom_Weekly, "\t", strMomentary, strWeekly) + Environment.NewLine +
                                                  Environment.NewLine + string.Format(Resources.NodeInfo_SensorValues_Tab_Perf_Min, "\t", strPerformance, strMinimum) + Environment.NewLine +
                                                  string.Format(Resources.NodeInfo_SensorValues_Tab_OnNewLine_Max, "\t", strMaximum) + Environment.NewLine;
                                    // The heat block is added only when a heat momentary value was
                                    // passed. Callers that leave out the heat parameters get it
                                    // skipped because of the "" default.
                                    if (String.Compare(strHeatMomentary, "") != 0)
                                    {
                                        strInfoText += Environment.NewLine + string.Format(Resources.NodeInfo_SensorValues_Tab_Mom_Min, "\t", strHeatMomentary, strHeatMin) + Environment.NewLine +
                                            string.Format(Resources.NodeInfo_SensorValues_Tab_OnNewLine_Max, "\t", strHeatMax) + Environment.NewLine;
                                    }
                                    break;

                                // These types show only the momentary and weekly values.
                                case EBLNodeType.LoopUnitOPT_2210_Master:
                                case EBLNodeType.LoopUnitOPT_2304:
                                case EBLNodeType.LoopUnitION_2210_Master:
                                case EBLNodeType.LoopUnitION_2300:
                                case EBLNodeType.LoopUnitGeneralDetector:
                                case EBLNodeType.LoopUnitWirelessSmokeDetector:
                                    strInfoText = string.Format(Resources.NodeInfo_SensorValues_Tab_Mom_Weekly, "\t", strMomentary, strWeekly) + Environment.NewLine;
                                    break;

                                // The CO detector always gets three blocks: smoke values, then
                                // heat values, then CO ppm with the months left. It does not check
                                // for empty heat or CO strings.
                                case EBLNodeType.LoopUnitCODetector4402:
                                    strInfoText = string.Format(Resources.NodeInfo_SensorValues_Tab_Mom_Weekly, "\t", strMomentary, strWeekly) + Environment.NewLine +
                                                  Environment.NewLine + string.Format(Resources.NodeInfo_SensorValues_Tab_Perf_Min, "\t", strPerformance, strMinimum) + Environment.NewLine +
                                                  string.Format(Resources.NodeInfo_SensorValues_Tab_OnNewLine_Max, "\t", strMaximum) + Environment.NewLine;
                                    strInfoText += Environment.NewLine + string.Format(Resources.NodeInfo_SensorValues_Tab_Mom_Min, "\t", strHeatMomentary, strHeatMin) + Environment.NewLine +
                                                   string.Format(Resources.NodeInfo_SensorValues_Tab_OnNewLine_Max, "\t", strHeatMax) + Environment.NewLine;
                                    // The CO block reuses the momentary/weekly format for the CO
                                    // value and its weekly average, followed by a months-left
                                    // line.
                                    strInfoText += Environment.NewLine + string.Format(Resources.NodeInfo_SensorValues_Tab_Mom_Weekly, "\t", strValueCOInPPM, strWeeklyAverageCOInPPM) + Environment.NewLine +
                                                   string.Format(Resources.NodeInfo_SensorValues_Tab_OnNewLine_MonthLeft, "\t", strNumberOfMonthsLeftCO) + Environment.NewLine;
                                    break;

                                // The info text for this type holds smoke values only, even though
                                // its table entry above combines heat and CO.
                                case EBLNodeType.LoopUnitOPT_4401_4301_3304:
                                    strInfoText = string.Format(Resources.NodeInfo_SensorValues_Tab_Mom_Weekly, "\t", strMomentary, strWeekly) +
                                                  Environment.NewLine + Environment.NewLine + string.Format(Resources.NodeInfo_SensorValues_Tab_Perf_Min, "\t", strPerformance, strMinimum) +
                                                  Environment.NewLine + string.Format(Resources.NodeInfo_SensorValues_Tab_OnNewLine_Max, "\t", strMaximum) + Environment.NewLine;
                                    break;

                                // Any other type gets momentary/weekly, performance/minimum and
                                // maximum, plus the heat block when heat values were given.
                                default:
                                    strInfoText = string.Format(Resources.NodeInfo_SensorValues_Tab_Mom_Weekly, "\t", strMomentary, strWeekly) +
                                                  Environment.NewLine + Environment.NewLine + string.Format(Resources.NodeInfo_SensorValues_Tab_Perf_Min, "\t", strPerformance, strMinimum) +
                                                  Environment.NewLine + string.Format(Resources.NodeInfo_SensorValues_Tab_OnNewLine_Max, "\t", strMaximum) + Environment.NewLine;
                                    if (String.Compare(strHeatMomentary, "") != 0)
                                    {
                                        strInfoText += Environment.NewLine + string.Format(Resources.NodeInfo_SensorValues_Tab_Mom_Min, "\t", strHeatMomentary, strHeatMin) + Environment.NewLine +
                                            string.Format(Resources.NodeInfo_SensorValues_Tab_OnNewLine_Max, "\t", strHeatMax) + Environment.NewLine;
                                    }
                                    break;
                            }

                            // A text response is sent instead of the serialized object when the
                            // query asked for node info text.
                            r.Value.MethodCallData.MakeHandledResponse(strInfoText, false);
                        }

                        // The query is answered, so its key is marked for removal. Other queries
                        // that still wait for nodes stay in the collection.
                        queryIDsToRemove.Add(r.Key);
                    }
                }
            }

            // Removal runs only after the enumeration above has finished.
            foreach (int qid in queryIDsToRemove)
            {
                SensorValueResponse.Remove(qid);
            }
        }

        /// <summary>
        /// A system block uses the same dispatch as a client call, but with no re-enable time and
        /// cookie -1. The base prepare runs only if the dispatch asks for it. Node types that the
        /// dispatch does not handle leave the flag false, so the base is skipped for them too.
        /// </summary>
        protected override void HandleSystemBlock(Node pNode)
        {
            // What shall we do for blocking?
            bool pDoRemotePrepare = false;
            // The bool result is ignored here. Only the out flag controls what happens next.
            HandleEBLBlockMethod(pNode, true, default(DateTime?), -1, out pDoRemotePrepare);

            if (pDoRemotePrepare == true)
            {
                base.HandleSystemBlock(pNode);
            }
        }

        protected override void HandleSystemUnBlock(Node pNode)
        {
            // What shall we do for unblocking?
            bool pDoRemotePrepare = false;
            // Unblocking passes false. For zones and loop units, this clears any stored
            // block-until time and cause text through GetReenableTimeProperty.
            HandleEBLBlockMethod(pNode, false, default(DateTime?), -1, out pDoRemotePrepare);

            if (pDoRemotePrepare == true)
            {
                base.HandleSystemUnBlock(pNode);
            }
        }

        /// <summary>
        /// Writes empty strings for both block properties, and GetReenableTimeProperty treats an
        /// empty BlockEventUntilTime as "no stored time". A single Save persists both changes.
        /// </summary>
        protected void ClearBlockParameters(PPageData<LoopUnitProperties> pPageData)
        {
            pPageData.SetParam(IdProperties.BlockEventUntilTime, string.Empty);
            pPageData.SetParam(IdProperties.BlockCauseText, string.Empty);
            pPageData.Save();
        }

        /// <summary>
        /// The time is stored serialized as DateTime, and GetReenableTimeProperty reads it back
        /// with DeserializeString&lt;DateTime&gt;.
        /// </summary>
        protected void SaveBlockUnilDateTime(PPageData<LoopUnitProperties> pPageData, DateTime dt)
        {
            string strTime = SerializationTools.SerializeObject<DateTime>(dt);
            pPageData.SetParam(IdProperties.BlockEventUntilTime, strTime);
            pPageData.Save();
        }

        protected void SaveBlockCauseText(PPageData<LoopUnitProperties> pPageData, string causeText)
        {
            // The assert only runs in debug builds. In release builds a null reaches SetParam
            // unchecked.
            Debug.Assert(causeText != null);

            pPageData.SetParam(IdProperties.BlockCauseText, causeText);
            pPageData.Save();
        }

        /// <summary>
        /// Writes only the values that are present: a non-null time and a non-empty cause text. The
        /// page is saved once, and only if something changed. causeText must not be null because
        /// its Length is read.
        /// </summary>
        protected void SaveBlockParameters(PPageData<LoopUnitProperties> pPageData, DateTime? dt, string causeText)
        {
            bool haveToSave = false;

            if (dt != null)
            {
                string strTime = SerializationTools.SerializeObject<DateTime?>(dt);
                pPageData.SetParam(IdProperties.BlockEventUntilTime, strTime);
                haveToSave = true;
            }

            if (causeText.Length > 0)
            {
                pPageData.SetParam(IdProperties.BlockCauseText, causeText);
                haveToSave = true;
            }

            if (haveToSave == true)
            {
                pPageData.Save();
            }
        }

        /// <summary>
        /// Returns the time the device should re-enable the node by itself, or null. Unblocking, or
        /// having no time, clears the stored values. A past time throws. A time under 24 hours
        /// ahead is stored and returned. A later time is stored but null is returned. For example,
        /// at 10:00, 18:00 the same day is returned, while two days ahead returns null. Callers
        /// catch the exceptions and report the method as handled with no prepare.
        /// </summary>
        private DateTime? GetReenableTimeProperty(Node pNode, DateTime? dtReenableTime, bool bBlock)
        {
            DateTime? retVal = default(DateTime?);

            // Open the property file
            PPageData<LoopUnitProperties> pPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
            // The property is cast straight to string, so it must hold a string. The empty string
            // means no stored block-until time.
            string strTime = (string)pPageData.GetParam(IdProperties.BlockEventUntilTime);

            // The stored parameters are cleared only when a time is stored, so a redundant Save is
            // avoided. This also clears any cause text.
            if ((bBlock == false) || !dtReenableTime.HasValue)
            {
                if (strTime != string.Empty)
                {
                    ClearBlockParameters(pPageData);
                }

                return retVal;
            }

            // Here come the new rules
            // retVal is a nullable
            if (DateTime.Compare(dtReenableTime.Value.ToLocalTime(), DateTime.Now) < 0)
            {
                // This is thrown before anything is saved, so a rejected past time leaves the
                // stored properties unchanged.
                throw new Exception("Invalid date time value");
            }
            else if (DateTime.Compare(dtReenableTime.Value.ToLocalTime(), DateTime.Now.AddDays(1.0)) < 0)
            {
                // The device can determine by itself when block until is invalid
                SaveBlockUnilDateTime(pPageData, dtReenableTime.Value);

                // Do remote call
                retVal = dtReenableTime;
            }
            else
            {
                // For a block lasting 24 hours or more, a stored time that is itself under 24
                // hours ahead means a short block-until is already active. The new request is then
                // refused with an exception.
                if (strTime != string.Empty)
                {
                    // This reads back the value written by SaveBlockUnilDateTime and compares it
                    // in local time like the new value.
                    DateTime currentUnilDate = SerializationTools.DeserializeString<DateTime>(strTime);
                    if (DateTime.Compare(currentUnilDate.ToLocalTime(), DateTime.Now.AddDays(1.0)) < 0)
                    {
                        // No point blocking, we've already done so under 24 hours.
                        throw new Exception("Control Unit can't switch from block to block until");
                    }
                }

                // Save on database
                SaveBlockUnilDateTime(pPageData, dtReenableTime.Value);

                // We don't have to reenable in the future, so don't call prepare method
                retVal = default(DateTime?);
            }

            // Null here tells the caller to send the block to the device without a re-enable time.
            return retVal;
        }

        /// <summary>
        /// Reads the stored cause text from the node's property page. It is empty after
        /// ClearBlockParameters.
        /// </summary>
        private string GetBlockCauseText(Node pNode)
        {
            // Open the property file
            PPageData<LoopUnitProperties> pPageData = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
            return (string)pPageData.GetParam(IdProperties.BlockCauseText);
        }

        /// <summary>
        /// Handle EBL block method
        /// </summary>
        /// <param name="pNode">Node</param>
        /// <param name="bBlock">Block?</param>
        /// <param name="dtReenableTime">Block until time</param>
        /// <returns>Method handled</returns>
        protected bool HandleEBLBlockMethod(Node pNode, bool bBlock, DateTime? dtReenableTime, int iCookie, out bool bDoRemotePrepare)
        {
            // Assume a remote prepare is wanted.
            bDoRemotePrepare = true;

            // First, check the type of the device block
            EBLNodeType eType = (EBLNodeType)pNode.NodeType.NodeTypeID;
            // The method returns false only for node types not listed here, so that
            // HandleBlockMethod can fall back to the base. Every listed type returns true, even
            // when it sends nothing, and clears bDoRemotePrepare on failure.
            switch (eType)
            {
                // Global device types
                case EBLNodeType.FaultAlarmTransmitter:
                    // Transmitters are blocked as a whole output type. They carry no re-enable
                    // time, so a dtReenableTime is ignored for them.
                    m_pProt.BlockDeviceType(bBlock, WELNETEC.Devices.EBL.Protocol.BlockReason.BlockEvent, WELNETEC.Devices.EBL.Protocol.EBLOutputType.FaultAlarmTransmitter, iCookie);
                    break;

                case EBLNodeType.FireAlarmTransmitter:
                    m_pProt.BlockDeviceType(bBlock, WELNETEC.Devices.EBL.Protocol.BlockReason.BlockEvent, WELNETEC.Devices.EBL.Protocol.EBLOutputType.FireAlarmTransmitter, iCookie);
                    break;

                case EBLNodeType.RelayOutput:
                case EBLNodeType.VoltageOutput:
                    // Relay and voltage outputs share one path. These cases leave bDoRemotePrepare
                    // true.
                    DoBlockOutput(bBlock, pNode, iCookie);
                    break;

                // Other nodes which are connected to a controller unit
                case EBLNodeType.Interlocking:
                    {
                        // An interlocking is addressed by the zone and point read from its own
                        // property page. Both casts assume the properties hold int values.
                        PPageData<InterlockingProperties> IL_pPageData = pNode.GetPropertyPageData<InterlockingProperties>(MainDB);
                        int zoneId = (int)IL_pPageData[InterlockingProperties.Zone];
                        int pointId = (int)IL_pPageData[InterlockingProperties.Point];
                        m_pProt.BlockInterlockingCombination(bBlock, WELNETEC.Devices.EBL.Protocol.BlockReason.BlockEvent, zoneId, pointId, iCookie);
                    }
                    break;

                case EBLNodeType.Zone:
                    // GetTechId runs outside the try, so any exception it throws is not caught
                    // here.
                    int iTechId = this.GetTechId(pNode);
                    try
                    {
                        // GetReenableTimeProperty is evaluated before BlockZone is sent. If it
                        // throws, nothing reaches the device and the call counts as handled with
                        // no prepare.
                        m_pProt.BlockZone(bBlock, WELNETEC.Devices.EBL.Protocol.BlockReason.BlockEvent, iTechId, GetReenableTimeProperty(pNode, dtReenableTime, bBlock), iCookie);
                    }
                    catch (Exception)
                    {
                        bDoRemotePrepare = false;
                        return true;
                    }
                    break;

                case EBLNodeType.Input:
                case EBLNodeType.LoopInput:
                case EBLNodeType.LoopDET8:
                    {
                        try
                        {
                            // The flag is cleared first and set again only after a block is sent.
                            // A null alarm point therefore falls through to return true with no
                            // prepare. Unlike the loop-unit cases, exceptions from GetAlarmPoint
                            // are caught here.
                            var anAlarmPoint = GetAlarmPoint(pNode);
                            bDoRemotePrepare = false;

                            if (anAlarmPoint != null)
                            {
                                m_pProt.BlockAlarmpoint(bBlock, WELNETEC.Devices.EBL.Protocol.BlockReason.BlockEvent, anAlarmPoint.Zone, anAlarmPoint.Point, GetReenableTimeProperty(pNode, dtReenableTime, bBlock), iCookie);
                                bDoRemotePrepare = true;
                            }
                        }
                        catch (Exception)
                        {
                            bDoRemotePrepare = false;
                            return true;
                        }
                        break;
                    }

                // Nodes which can be blocked, or there might be other devices
                // connected to controller unit which we should block
                case EBLNodeType.LoopNMast:
                case EBLNodeType.LoopAUT:
                case EBLNodeType.LoopUnitRepeater4585:
                    // DoBlockLoop sets the prepare flag itself through its out parameter.
                    DoBlockLoop(bBlock, pNode, iCookie, out bDoRemotePrepare);
                    break;

                case EBLNodeType.LoopUnitOPT_2210_Master:
                case EBLNodeType.LoopUnitOPT_2304:
                case EBLNodeType.LoopUnitOPT_4401_4301_3304:
                case EBLNodeType.LoopUnitION_2210_Master:
                case EBLNodeType.LoopUnitION_2300:
                case EBLNodeType.LoopUnitAHD_2340_2341:
                case EBLNodeType.LoopUnitAHD_3308:
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:
                case EBLNodeType.LoopUnitMCP_2333:
                case EBLNodeType.LoopUnitMCP_3333:
                case EBLNodeType.LoopUnitIO_3361:
                case EBLNodeType.LoopUnitIO_3361_4461_FAN:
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
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave:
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
                case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
                case EBLNodeType.LoopUnitASB_4479:
                case EBLNodeType.LoopUnitIO_4461:
                case EBLNodeType.LoopUnitWirelessManualCallPoint:
                case EBLNodeType.LoopUnitEPS_4466:
                case EBLNodeType.LoopUnitVisualAlarmDevice4381:
                    {
                        // All these loop units are blocked by the zone and point of their alarm
                        // point. A node with no alarm point is treated as handled with nothing
                        // sent.
                        var anAlarmPoint = GetAlarmPoint(pNode);
                        if (anAlarmPoint == null)
                        {
                            bDoRemotePrepare = false;
                            return true;
                        }

                        try
                        {
                            // Only the time validation and the send are inside the try. A rejected
                            // time, such as a past time or a repeated block-until, makes this
                            // return handled with no prepare.
                            m_pProt.BlockAlarmpoint(bBlock, WELNETEC.Devices.EBL.Protocol.BlockReason.BlockEvent, anAlarmPoint.Zone, anAlarmPoint.Point, GetReenableTimeProperty(pNode, dtReenableTime, bBlock), iCookie);
                        }
                        catch (Exception)
                        {
                            bDoRemotePrepare = false;
                            return true;
                        }
                    }
                    break;

                case EBLNodeType.AlertAnnunciationActive:
                    // Alert annunciation takes only the on/off state and the cookie, with no
                    // reason or time.
                    m_pProt.BlockAlertAnnunciation(bBlock, iCookie);
                    break;

                case EBLNodeType.DeviceTypeControl:
                case EBLNodeType.DeviceTypeAlarmDevice:
                case EBLNodeType.DeviceTypeExtinguisher:
                case EBLNodeType.DeviceTypeVentilation:
                case EBLNodeType.DeviceTypeInterlockings:
                case EBLNodeType.DeviceTypeAlarmDeviceForEvacuation:
                    // The default branch lets outputType be definitely assigned. Each of the six
                    // outer cases has its own mapping.
                    EBLG3OutputType outputType;
                    switch ((EBLNodeType)pNode.NodeType.NodeTypeID)
                    {
                        case EBLNodeType.DeviceTypeAlarmDevice:
                            outputType = EBLG3OutputType.AlarmDevice;
                            break;

                        case EBLNodeType.DeviceTypeAlarmDeviceForEvacuation:
                            outputType = EBLG3OutputType.AlarmDeviceForEvacuation;
                            break;

                        case EBLNodeType.DeviceTypeControl:
                            outputType = EBLG3OutputType.Control;
                            break;

                        case EBLNodeType.DeviceTypeExtinguisher:
                            outputType = EBLG3OutputType.Extinguishing;
                            break;

                        case EBLNodeType.DeviceTypeVentilation:
                            outputType = EBLG3OutputType.FireVentilation;
                            break;

                        case EBLNodeType.DeviceTypeInterlockings:
                            outputType = EBLG3OutputType.Interlocking;
                            break;

                        default:
                            bDoRemotePrepare = false;
                            return true;
                    }
                    // The parent decides the scope. Under the root node the whole output type is
                    // blocked, and under a control unit only that unit's outputs are blocked. For
                    // any other parent nothing is sent, but the method still returns true with the
                    // flag true.
                    EBLNodeType parentType = GetNodeTypeEnum(pNode.Parent.NodeType);
                    if (parentType == EBLNodeType.RootNode)
                    {
                        // The root-level call passes 0 as its cookie instead of iCookie.
                        m_pProt.BlockDeviceType(bBlock, WELNETEC.Devices.EBL.Protocol.BlockReason.BlockEvent, outputType, 0);
                    }
                    else if (parentType == EBLNodeType.ControlUnit)
                    {
                        int iControlUnitId = this.GetTechId(pNode.Parent);
                        m_pProt.BlockDeviceTypeOnControlUnit(bBlock, WELNETEC.Devices.EBL.Protocol.BlockReason.BlockEvent, outputType, iControlUnitId, iCookie);
                    }
                    break;

                default:
                    {
                        bDoRemotePrepare = false;
                        // False makes HandleBlockMethod pass the request on to the base
                        // implementation.
                        return false; // we got nothing to do here...
                    }
            }

            // OK
            return true;
        }

        /// <summary>
        /// Handle EBL smoke block method
        /// </summary>
        /// <param name="pNode">Node</param>
        /// <param name="bBlock">Block?</param>
        /// <param name="dtReenableTime">Block period</param>
        /// <returns>Method handled</returns>
        protected bool HandleEBLSmokeBlockMethod(Node pNode, bool bBlock, DateTime? dtReenableTime, int iCookie, out bool bDoRemotePrepare)
        {
            // The flag starts false, so every early rejection returns false without a prepare.
            // Unlike GetReenableTimeProperty, the time is compared as given without ToLocalTime
            // and is not stored in the property page.
            bDoRemotePrepare = false;
            DateTime? msgTime = dtReenableTime;
            
            // Smoke task can only have a period shorther than 24h---
            if (dtReenableTime.HasValue)
            {
                // At 10:00, a time of 10:00 the next day or later is rejected. A time of 20:00 the
                // same day passes.
                if (DateTime.Compare(dtReenableTime.Value, DateTime.Now.AddDays(1.0)) >= 0)
                {
                    // bigger than 24h so return false 
                    return false;
                }
                // A re-enable time earlier than now is rejected. A null time skips all these
                // checks and is sent as null.
                if (DateTime.Compare(dtReenableTime.Value, DateTime.Now) < 0)
                {
                    // reenable time is less than current time 
                    return false;
                }
                // This is a further check through GlobalTools.DiffTimeSpan on the Hours part of
                // the difference. The request is rejected when that part is above 23 or below -23.
                if (GlobalTools.DiffTimeSpan(DateTime.Now, dtReenableTime.Value).Hours > 23 ||
                    GlobalTools.DiffTimeSpan(DateTime.Now, dtReenableTime.Value).Hours < -23)
                {
                    // Time must be within one day from now
                    return false;
                }
            }

            // OK
            bDoRemotePrepare = true;
            // A node without an alarp point is still reported as handled, but with no prepare.
            var anAlarmPoint = GetAlarmPoint(pNode);
            if (anAlarmPoint == null)
            {
                bDoRemotePrepare = false;
                return true;
            }

            // Send to device
            m_pProt.BlockSmokeAlarmpoint(bBlock, WELNETEC.Devices.EBL.Protocol.BlockReason.BlockEvent, anAlarmPoint.Zone,
                                         anAlarmPoint.Point, msgTime, iCookie);
            return true;
        }

        /// <summary>
        /// Handle block method
        /// </summary>
        /// <param name="pMethodData">Method data</param>
        /// <param name="eType">Type of method</param>
        /// <param name="dtUntil">Until time</param>
        /// <param name="bRecallMethod">Set to true to indicate that the method must be recalled later</param>
        protected override void HandleBlockMethod(MethodCallData pMethodData, BlockMethodType eType, DateTime? dtUntil, out bool bRecallMethod)
        {
            // All four states must hold: started, connected, a protocol object, and synced.
            // Otherwise the call is cancelled at once with the not-connected text and is not
            // retried.
            bRecallMethod = false;
            if ((!m_bStarted) || (!m_bConnected) || (m_pProt == null) || (!m_bSynced))
            {
                pMethodData.MakeCanceledResponse(WELNETEC.Devices.EBL.Properties.Resources.S_NotConnected, false);
                bRecallMethod = false;
                return;
            }

            // OK
            bool bDoRemotePrepare = false;
            // Here the method call's key is passed as the cookie, where system blocks pass -1.
            if (HandleEBLBlockMethod(pMethodData.Node, eType == BlockMethodType.Block, dtUntil, pMethodData.MethodCallPK, out bDoRemotePrepare) == false)
            {
                // Something's wrong or not defined, let's pass it to the base
                base.HandleBlockMethod(pMethodData, eType, dtUntil, out bRecallMethod);
            }

            if (bDoRemotePrepare == true)
            {
                // The cause text is queued before the prepare step and is sent under the
                // client-method-call event ID.
                HandeBlockCauseText(eType == BlockMethodType.Block, pMethodData.Node.GetPk(),
                                    (Int32)WELNETEC.Support.Logging.EventTypeIds.ServerEvent.ClientMethodCall,
                                    pMethodData.CauseText);

                // After the prepare, Tag records whether an until time was given, so later
                // handling can tell a block-until apart from a plain block.
                base.HWBlockPrepare(eType, pMethodData.Node, dtUntil, pMethodData.CauseText);

                // Remember if the method is block until method
                pMethodData.Tag = dtUntil.HasValue;
            }
        }

        /// <summary>
        /// An empty cause text is dropped. Block and unblock texts are kept in separate
        /// collections, each keyed by node Pk and event ID.
        /// </summary>
        private void HandeBlockCauseText(bool bBlock, Int32 nodePk, Int32 eventID, string causeText)
        {
            if (causeText == string.Empty)
            {
                return;
            }

            if (bBlock)
            {
                m_NodeBlockCauseTexts.Add(nodePk, eventID, causeText);
            }
            else
            {
                m_NodeUnblockCauseTexts.Add(nodePk, eventID, causeText);
            }
        }
    }
}
