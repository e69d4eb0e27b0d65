/*
 * Turns loop units into a line-based text format. Each unit becomes one block of lines opened by
 * "START tag" and closed by "END tag", with tab-indented "KEY value" lines inside. WriteLoopUnits
 * wraps the whole collection in a LOOPUNITS block and passes each unit to the LoopUnit overload.
 * That overload tests the runtime type and casts, so the writer for the concrete type is chosen at
 * compile time. Each typed writer emits ID and NAME, then its own fields, and hands nested inputs,
 * outputs or alarm points to shared helpers with an Indent one tab deeper. The Indent string is
 * the only state passed between calls, and every nesting level adds one tab.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using ICSharpCode.SharpZipLib;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
    {

        /// <summary>
        /// The three priority sound types come before the outputs and HIGHSOUND comes after them,
        /// so this call order fixes the line order inside the block; each value is stored as its
        /// ToString() text.
        /// </summary>
        private void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            WL(Indent + "START ASB3379");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            // Outputs are nested one tab deeper than the block's own KEY lines, so they sit two
            // tabs in from the block's START line.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());
            WL(Indent + "END ASB3379");
        }

        /// <summary>
        /// This block carries an SCI sequence number and a SERIAL line built with ToSaveString, and
        /// writes only inputs, with no outputs section.
        /// </summary>
        private void WriteLoopUnit(IOUnit4462 LU, string Indent)
        {
            WL(Indent + "START IO4462");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WL(Indent + "END IO4462");
        }

        /// <summary>
        /// Maps a unit's numeric Type to the tag used on both its START and END lines, so the two
        /// lines always match. For example, Type 104 gives "START DALRINOR1200" and "END
        /// DALRINOR1200". Codes outside 101 to 108 return "ERROR", so an unknown type still yields
        /// a balanced pair of lines rather than an exception.
        /// </summary>
        private string GetStartEndTag(uint lutype)
        {
            switch (lutype)
            {
                case 104:
                    return "DALRINOR1200";
                case 103:
                    return "DALRINOR1201";
                case 102:
                    return "DALRINOR1202";
                case 101:
                    return "DALRINOR1203";
                case 105:
                    return "DALRINOR1207";
                case 106:
                    return "DALRINOR1208";
                case 107:
                    return "DALRINOR1209";
                case 108:
                    return "DALRINOR1210";
                default:
                    return "ERROR";
            }
        }

        /// <summary>
        /// The tag comes from GetStartEndTag, and inputs are written before outputs; unlike the
        /// IOUnitBase overload below, there is no SCI line.
        /// </summary>
        private void WriteLoopUnit(KeyLEDUnit LU, string Indent)
        {
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        /// <summary>
        /// Same shape as the KeyLEDUnit block but with an SCI line after ID. An IOUnitBase whose
        /// Type is outside 101 to 108 is written between "START ERROR" and "END ERROR".
        /// </summary>
        private void WriteLoopUnit(IOUnitBase LU, string Indent)
        {
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        private void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            WL(Indent + "START MIO3361");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // AlarmAtShortCircuit must hold at least two entries: index 0 becomes
            // ALARMWHENSHORTCIRCUIT1 and index 1 becomes ALARMWHENSHORTCIRCUIT2.
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END MIO3361");
        }

        /// <summary>
        /// Extends the MIO3361 layout with an SCI line after ID and a SERIAL line after the two
        /// short-circuit flags.
        /// </summary>
        private void WriteLoopUnit(MIO4461 LU, string Indent)
        {
            WL(Indent + "START MIO4461");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END MIO4461");
        }

        private void WriteLoopUnit(ExitLight LU, string Indent)
        {
            WL(Indent + "START EXITLIGHT");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // LIGHTTYPE is written with ToString(), so the file holds the value's text form, which
            // any reader must parse back.
            WL(Indent + "\tLIGHTTYPE " + LU.LightType.ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END EXITLIGHT");
        }
        

        /// <summary>
        /// Fan-control variant: SUPERVISED follows NAME, two optional link lines may follow, then
        /// come the outputs and six settings lines in a fixed order.
        /// </summary>
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO3361FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            // FANCONTROL is optional and is left out when no fan control is linked, so a reader of
            // this block must accept it missing. When present, only SystemGlobalFanControlId is
            // stored, not the linked object.
            if (LU.FanControl != null)
            {
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            }
            // FANPHASEFAULT is likewise omitted when null; it is stored by Name, so that name is
            // the only link the file keeps to it.
            if (LU.FanPhaseFault != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            }
            // This variant writes outputs only; unlike the MIO4461 fan-control block, no inputs
            // section appears here.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
            WL(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// Uses the same fields as the MIO3361 fan-control block, plus an SCI line after SUPERVISED
        /// and a full inputs section before the outputs.
        /// </summary>
        private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO4461FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            if (LU.FanControl != null)
            {
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            }
            if (LU.FanPhaseFault != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            }
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
            WL(Indent + "END MIO4461FORFANCONTROL");
        }

        /// <summary>
        /// Minimal block holding only ID, NAME and the unit's outputs.
        /// </summary>
        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            WL(Indent + "START AB4380");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END AB4380");
        }

        /// <summary>
        /// Same layout as the AB4380 block, under the tag LI4383.
        /// </summary>
        private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            WL(Indent + "START LI4383");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4383");
        }


        /// <summary>
        /// Adds a SERIAL line from ToSaveString between NAME and the outputs.
        /// </summary>
        private void WriteLoopUnit(LI4418 LU, string Indent)
        {
            WL(Indent + "START LI4418");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4418");
        }

        /// <summary>
        /// No inputs or outputs are written. The sequence number goes under the key SEQUENCENUMBER,
        /// not the SCI key the IO blocks use.
        /// </summary>
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            WL(Indent + "START 4610");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END 4610");
        }

        /// <summary>
        /// Alarm points come right after NAME, ahead of the three sound-type lines and the outputs.
        /// </summary>
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            WL(Indent + "START 4601");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END 4601");
        }

        /// <summary>
        /// Holds ID, NAME and the alarm points only.
        /// </summary>
        private void WriteLoopUnit(WirelessMCP4614 LU, string Indent)
        {
            WL(Indent + "START 4614");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "END 4614");
        }

        /// <summary>
        /// A null argument writes nothing at all. The LoopUnit dispatcher never passes null here,
        /// because `is` is false for null, so the check matters only for direct callers.
        /// </summary>
        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                WL(Indent + "START AAFC");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                WL(Indent + "\tTYPE " + LU.AAFCType.ToString());
                // Exactly five zone/address pairs are written however many are in use, so
                // ZoneAddresses must hold at least five entries. Each pair becomes two keyless
                // lines, zone then address, giving ten value lines between START and END
                // ZONEADDRESSES. Position alone tells a reader which value is which.
                WL(Indent + "\tSTART ZONEADDRESSES");
                for (int c = 0; c < 5; c++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[c].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[c].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END AAFC");
            }
        }
        /// <summary>
        /// Same layout as the AAFC block but without the TYPE line and under the tag WAAFC; it also
        /// writes nothing for null.
        /// </summary>
        private void WriteLoopUnit(WirelessAlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                WL(Indent + "START WAAFC");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                WL(Indent + "\tSTART ZONEADDRESSES");
                // The same fixed count of five pairs applies here, in the same zone-then-address
                // order.
                for (int c = 0; c < 5; c++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[c].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[c].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END WAAFC");
            }
        }
        /// <summary>
        /// Each branch casts to the concrete type so that overload resolution picks that type's
        /// writer; passing the LoopUnit-typed variable would land back in this method. Because `is`
        /// also matches derived types, the first test that succeeds wins, so reordering tests can
        /// change which writer handles a class that inherits from another listed class. A unit that
        /// matches no test writes nothing.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // This branch has no return, so after a KeyLEDUnit is written, control goes on to the
            // IOUnitBase test and the rest of the chain.
            if (LU is KeyLEDUnit)
            {
                WriteLoopUnit((KeyLEDUnit)LU, Indent);
            }
            // IOUnitBase is tested before every named type below, so any unit deriving from it is
            // written by the IOUnitBase overload.
            if (LU is IOUnitBase)
            {
                WriteLoopUnit((IOUnitBase)LU, Indent);
                return;
            }
            else if (LU is Repeater4585)
            {
                WriteLoopUnit((Repeater4585)LU, Indent);
                return;
            }
            else if (LU is VisualAlarmDevice4480)
            {
                WriteLoopUnit((VisualAlarmDevice4480)LU, Indent);
                return;
            }
            else if (LU is VisualAlarmDeviceWithSiren4482)
            {
                WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent);
                return;
            }
            else if (LU is SirenWithIsolator4487)
            {
                WriteLoopUnit((SirenWithIsolator4487)LU, Indent);
                return;
            }
            else if (LU is ASB4479)
            {
                WriteLoopUnit((ASB4479)LU, Indent);
                return;
            }
            else if (LU is SU1WithSCI4471)
            {
                WriteLoopUnit((SU1WithSCI4471)LU, Indent);
                return;
            }
            else if (LU is ExitLight)
            {
                WriteLoopUnit((ExitLight)LU, Indent);
                return;
            }
            else if (LU is MultiDetectorWithCO4402)
            {
                WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
                return;
            }
            else if (LU is OPT4301)
            {
                WriteLoopUnit((OPT4301)LU, Indent);
                return;
            }
            else if (LU is AMD4400)
            {
                WriteLoopUnit((AMD4400)LU, Indent);
                return;
            }
            else if (LU is AMD4400i)
            {
                WriteLoopUnit((AMD4400i)LU, Indent);
                return;
            }
            else if (LU is OPT4401)
            {
                WriteLoopUnit((OPT4401)LU, Indent);
                return;
            }
            else if (LU is OPT4401i)
            {
                WriteLoopUnit((OPT4401i)LU, Indent);
                return;
            }
            else if (LU is ADB2330)
            {
                WriteLoopUnit((ADB2330)LU, Indent);
                return;
            }
            else if (LU is ION2300)
            {
                WriteLoopUnit((ION2300)LU, Indent);
                return;
            }
            else if (LU is OPT2304)
            {
                WriteLoopUnit((OPT2304)LU, Indent);
                return;
            }
            else if (LU is AHD3308)
            {
                WriteLoopUnit((AHD3308)LU, Indent);
                return;
            }
            else if (LU is AHD2340_2341)
            {
                WriteLoopUnit((AHD2340_2341)LU, Indent);
                return;
            }
            else if (LU is AMD4300)
            {
                WriteLoopUnit((AMD4300)LU, Indent);
                return;
            }
            else if (LU is MCP3333)
            {
                WriteLoopUnit((MCP3333)LU, Indent);
                return;
            }
            else if (LU is MCP2333)
            {
                WriteLoopUnit((MCP2333)LU, Indent);
                return;
            }
            else if (LU is MCP4433)
            {
                WriteLoopUnit((MCP4433)LU, Indent);
                return;
            }
            else if (LU is ZI12821)
            {
                WriteLoopUnit((ZI12821)LU, Indent);
                return;
            }
            else if (LU is SCI4415)
            {
                WriteLoopUnit((SCI4415)LU, Indent);
                return;
            }
            else if (LU is SCI4370)
            {
                WriteLoopUnit((SCI4370)LU, Indent);
                return;
            }
            else if (LU is EPS3366)
            {
                WriteLoopUnit((EPS3366)LU, Indent);
                return;
            }
            else if (LU is PowerSupply1204)
            {
                WriteLoopUnit((PowerSupply1204)LU, Indent);
                return;
            }
            else if (LU is PowerSupplyWithIsolator4466)
            {
                WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent);
                return;
            }
            else if (LU is SU23364)
            {
                WriteLoopUnit((SU23364)LU, Indent);
                return;
            }
            else if (LU is SU24464)
            {
                WriteLoopUnit((SU24464)LU, Indent);
                return;
            }
            else if (LU is ASI3377)
            {
                WriteLoopUnit((ASI3377)LU, Indent);
                return;
            }
            else if (LU is ASI4477)
            {
                WriteLoopUnit((ASI4477)LU, Indent);
                return;
            }
            else if (LU is ASB3378)
            {
                WriteLoopUnit((ASB3378)LU, Indent);
                return;
            }
            else if (LU is ASB3379)
            {
                WriteLoopUnit((ASB3379)LU, Indent);
                return;
            }
            else if (LU is MIO3361)
            {
                WriteLoopUnit((MIO3361)LU, Indent);
                return;
            }
            else if (LU is MIO4461)
            {
                WriteLoopUnit((MIO4461)LU, Indent);
                return;
            }
            else if (LU is IOUnit4462)
            {
                WriteLoopUnit((IOUnit4462)LU, Indent);
                return;
            }
            
            else if (LU is MIO4461ForFanControl)
            {
                WriteLoopUnit((MIO4461ForFanControl)LU, Indent);
                return;
            }
            else if (LU is MIO3361ForFanControl)
            {
                WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
                return;
            }
            else if (LU is AddressableBeacon4380)
            {
                WriteLoopUnit((AddressableBeacon4380)LU, Indent);
                return;
            }
            else if (LU is EnhancedLightIndicator4383)
            {
                WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
                return;
            }
            else if (LU is LI4418)
            {
                WriteLoopUnit((LI4418)LU, Indent);
                return;
            }
            else if (LU is AddressableBaseStationForWirelessUnits4610)
            {
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
                return;
            }
            else if (LU is WirelessPhotoelectricSmokeDetector4601)
            {
                WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
                return;
            }
            else if (LU is WirelessMCP4614)
            {
                WriteLoopUnit((WirelessMCP4614)LU, Indent);
                return;
            }
            else if (LU is AlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
                return;
            }
            else if (LU is WirelessAlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((WirelessAlarmAcknowledgeFacilityControl)LU, Indent);
                return;
            }
            else if (LU is AspectLazeer)
            {
                WriteLoopUnit((AspectLazeer)LU, Indent);
                return;
            }
            else if (LU is AspectNitroGrizzle)
            {
                WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
                return;
            }
            else if (LU is GenericEightInEightOut)
            {
                // This type is written by a separately named method rather than a WriteLoopUnit
                // overload.
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
                return;
            }
        }

        /// <summary>
        /// Writes a template-based unit: TEMPLATE records the template name, then its Items follow
        /// in collection order, so inputs and outputs appear in the file interleaved exactly as
        /// they are in the collection.
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            WL(Indent + "START GENERIC");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            foreach (EBLObject item in LU.Items)
            {
                // SupervisedInput is tested before Input, so if it is also an Input, it still gets
                // the supervised writer instead of the plain one.
                if (item is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)item, Indent + "\t");
                }
                else if(item is Input)
                {
                    WriteInput((Input)item, Indent + "\t");
                }
                else if (item is RelayOutput)
                {
                    WriteOutput((RelayOutput)item, Indent + "\t");
                }
                else if (item is SupervisedVoltageOutput)
                {
                    WriteOutput((SupervisedVoltageOutput)item, Indent + "\t");
                }
            }
            // Items matching none of the four tests were passed over, so they never reach the
            // file.
            WL(Indent + "END GENERIC");
        }

        /// <summary>
        /// Writes the Loop Units to the file
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            // Outermost wrapper. Called with Indent "", it writes "START LOOPUNITS", each unit's
            // START line at one tab, its KEY lines at two tabs, then "END LOOPUNITS". An empty
            // collection yields just the two wrapper lines.
            WL(Indent + "START LOOPUNITS");
            foreach (LoopUnit LU in LoopUnits)
            {
                // Units are written in the collection's enumeration order.
                WriteLoopUnit(LU, Indent + "\t");
            }
            WL(Indent + "END LOOPUNITS");
        }

    }
}
