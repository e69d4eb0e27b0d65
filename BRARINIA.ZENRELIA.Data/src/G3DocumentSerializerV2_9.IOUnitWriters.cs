/*
 * Turns a collection of loop units into indented text blocks, one block per unit. Each block opens
 * with a "START tag" line, closes with an "END tag" line, and holds KEY value lines in between.
 * WriteLoopUnits wraps the whole set in a LOOPUNITS block and hands each unit to the LoopUnit
 * overload. That overload tests the runtime type and casts, so the compiler picks the matching
 * typed overload. The typed overloads write their own fields and pass inputs, outputs and alarm
 * points to shared writers, adding one tab so nested lines sit deeper; the fixed order of WL calls
 * in each overload sets that block's layout.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.Data
{
    /// <inheritdoc />
    public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
    {
        #region Serialize All Loop Units
        /// <summary>
        /// Writes the three priority sound types before the outputs and HIGHSOUND after them, so
        /// the outputs section sits between field lines rather than closing the block.
        /// </summary>
        private void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            // Each line is the caller's indent followed by the text; field lines add one tab, and
            // the nested writers receive Indent plus one tab so their output lines up with these
            // fields.
            WL(Indent + "START ASB3379");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());
            WL(Indent + "END ASB3379");
        }

        /// <summary>
        /// Unlike most overloads here, writes inputs but no outputs; the serial number goes through
        /// ToSaveString rather than ToString.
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
        /// Maps a unit type code to the tag used on both the START and END lines of its block. Any
        /// code outside 101–108 gives "ERROR", so the block stays balanced but is labelled ERROR.
        /// The codes do not run in tag order: 101 gives DALRINOR1203 and 104 gives DALRINOR1200.
        /// </summary>
        private string GetStartEndTag(uint lutype)
        {
            // For example, a unit whose Type is 106 gets the lines "START DALRINOR1208" and "END
            // DALRINOR1208".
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
            }

            return "ERROR";
        }

        /// <summary>
        /// Takes the tag from LU.Type for both the START and END lines, so the two always match;
        /// unlike the IOUnitBase overload, it writes no SCI line.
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
        /// Handles every unit the dispatcher finds to be an IOUnitBase, so the block tag comes from
        /// the type code rather than a fixed string; a code outside the mapped range yields START
        /// ERROR and END ERROR.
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

        /// <summary>
        /// Expects AlarmAtShortCircuit to hold at least two entries: indices 0 and 1 become
        /// ALARMWHENSHORTCIRCUIT1 and ALARMWHENSHORTCIRCUIT2, and a shorter array throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            WL(Indent + "START MIO3361");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END MIO3361");
        }

        /// <summary>
        /// Writes the same short-circuit lines as MIO3361, adds SCI after ID, and adds a SERIAL
        /// line via ToSaveString before the inputs.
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

        /// <summary>
        /// LIGHTTYPE holds LightType's ToString text and comes before the inputs and outputs.
        /// </summary>
        private void WriteLoopUnit(ExitLight LU, string Indent)
        {
            WL(Indent + "START EXITLIGHT");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tLIGHTTYPE " + LU.LightType.ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END EXITLIGHT");
        }

        /// <summary>
        /// Writes outputs but no inputs, and the fan settings follow the outputs, so field lines
        /// appear on both sides of the outputs section.
        /// </summary>
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO3361FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            // FANCONTROL and FANPHASEFAULT are written only when their referenced objects exist,
            // so a block may lack either line; FANCONTROL stores the referenced control's
            // SystemGlobalFanControlId, while FANPHASEFAULT stores the referenced item's Name.
            if (LU.FanControl != null)
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());

            if (LU.FanPhaseFault != null)
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);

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
        /// Same layout as the MIO3361 fan-control block, but with SCI after SUPERVISED and an
        /// inputs section before the outputs.
        /// </summary>
        private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO4461FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            if (LU.FanControl != null)
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());

            if (LU.FanPhaseFault != null)
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);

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
        /// Writes outputs only, with no SCI or serial line.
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
        /// SCI comes after NAME here, while the other overloads that write SCI put it right after
        /// ID.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4381 LU, string Indent)
        {
            WL(Indent + "START VAD4381");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END VAD4381");
        }

        /// <summary>
        /// Same layout as the AB4380 block; only the tag differs.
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
        /// Adds a SERIAL line via ToSaveString before the outputs.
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
        /// Writes its sequence number under the key SEQUENCENUMBER rather than SCI, and has no
        /// inputs, outputs or alarm points section.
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
        /// Alarm points come first, then the three priority sound types, then outputs.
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
        /// Writes only alarm points, with no inputs or outputs section.
        /// </summary>
        private void WriteLoopUnit(WirelessMCP4614 LU, string Indent)
        {
            WL(Indent + "START 4614");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "END 4614");
        }

        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            // A null unit produces no lines at all, so the surrounding LOOPUNITS block holds
            // nothing for it.
            if (LU != null)
            {
                WL(Indent + "START AAFC");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                WL(Indent + "\tTYPE " + LU.AAFCType.ToString());
                WL(Indent + "\tSTART ZONEADDRESSES");
                // Writes exactly five entries, each as two lines, so the nested block always holds
                // ten value lines; ZoneAddresses needs at least five elements or indexing throws.
                for (int i = 0; i < 5; i++)
                {
                    // The lines alternate zone, then address, for entries 0 through 4, so each
                    // pair of lines belongs to one entry.
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END AAFC");
            }
        }

        /// <summary>
        /// Same as the AAFC block but without the TYPE line; a null unit likewise writes nothing.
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
                for (int i = 0; i < 5; i++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END WAAFC");
            }
        }

        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // This test stands apart from the else-if chain below, so a unit that passes it is
            // still checked against every branch after it.
            if (LU is KeyLEDUnit)
                WriteLoopUnit((KeyLEDUnit)LU, Indent);

            // The first matching test in this chain wins. Because is also matches derived types, a
            // type deriving from one listed earlier takes the earlier branch, so a subtype must
            // stay above its base type. A unit matching no test writes no lines. The casts pick
            // the typed overload; without them the call would bind to this method again.
            if (LU is IOUnitBase)
            {
                // Every IOUnitBase subclass stops here and is written with the type-code tag,
                // before any of the specific branches below are tried.
                WriteLoopUnit((IOUnitBase)LU, Indent);
            }
            else if (LU is Repeater4585)
            {
                WriteLoopUnit((Repeater4585)LU, Indent);
            }
            else if (LU is VisualAlarmDevice4480)
            {
                WriteLoopUnit((VisualAlarmDevice4480)LU, Indent);
            }
            else if (LU is VisualAlarmDeviceWithSiren4482)
            {
                WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent);
            }
            else if (LU is SirenWithIsolator4487)
            {
                WriteLoopUnit((SirenWithIsolator4487)LU, Indent);
            }
            else if (LU is ASB4479)
            {
                WriteLoopUnit((ASB4479)LU, Indent);
            }
            else if (LU is SU1WithSCI4471)
            {
                WriteLoopUnit((SU1WithSCI4471)LU, Indent);
            }
            else if (LU is ExitLight)
            {
                WriteLoopUnit((ExitLight)LU, Indent);
            }
            else if (LU is MultiDetectorWithCO4402)
            {
                WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
            }
            else if (LU is OPT4301)
            {
                WriteLoopUnit((OPT4301)LU, Indent);
            }
            else if (LU is AMD4400)
            {
                WriteLoopUnit((AMD4400)LU, Indent);
            }
            else if (LU is AMD4400i)
            {
                WriteLoopUnit((AMD4400i)LU, Indent);
            }
            else if (LU is OPT4401)
            {
                WriteLoopUnit((OPT4401)LU, Indent);
            }
            else if (LU is OPT4401i)
            {
                WriteLoopUnit((OPT4401i)LU, Indent);
            }
            else if (LU is ADB2330)
            {
                WriteLoopUnit((ADB2330)LU, Indent);
            }
            else if (LU is ION2300)
            {
                WriteLoopUnit((ION2300)LU, Indent);
            }
            else if (LU is OPT2304)
            {
                WriteLoopUnit((OPT2304)LU, Indent);
            }
            else if (LU is AHD3308)
            {
                WriteLoopUnit((AHD3308)LU, Indent);
            }
            else if (LU is AHD2340_2341)
            {
                WriteLoopUnit((AHD2340_2341)LU, Indent);
            }
            else if (LU is AMD4300)
            {
                WriteLoopUnit((AMD4300)LU, Indent);
            }
            else if (LU is MCP3333)
            {
                WriteLoopUnit((MCP3333)LU, Indent);
            }
            else if (LU is MCP2333)
            {
                WriteLoopUnit((MCP2333)LU, Indent);
            }
            else if (LU is MCP4433)
            {
                WriteLoopUnit((MCP4433)LU, Indent);
            }
            else if (LU is ZI12821)
            {
                WriteLoopUnit((ZI12821)LU, Indent);
            }
            else if (LU is SCI4415)
            {
                WriteLoopUnit((SCI4415)LU, Indent);
            }
            else if (LU is SCI4370)
            {
                WriteLoopUnit((SCI4370)LU, Indent);
            }
            else if (LU is EPS3366)
            {
                WriteLoopUnit((EPS3366)LU, Indent);
            }
            else if (LU is PowerSupply1204)
            {
                WriteLoopUnit((PowerSupply1204)LU, Indent);
            }
            else if (LU is PowerSupplyWithIsolator4466)
            {
                WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent);
            }
            else if (LU is SU23364)
            {
                WriteLoopUnit((SU23364)LU, Indent);
            }
            else if (LU is SU24464)
            {
                WriteLoopUnit((SU24464)LU, Indent);
            }
            else if (LU is ASI3377)
            {
                WriteLoopUnit((ASI3377)LU, Indent);
            }
            else if (LU is ASI4477)
            {
                WriteLoopUnit((ASI4477)LU, Indent);
            }
            else if (LU is ASB3378)
            {
                WriteLoopUnit((ASB3378)LU, Indent);
            }
            else if (LU is ASB3379)
            {
                WriteLoopUnit((ASB3379)LU, Indent);
            }
            else if (LU is MIO3361)
            {
                WriteLoopUnit((MIO3361)LU, Indent);
            }
            else if (LU is MIO4461)
            {
                WriteLoopUnit((MIO4461)LU, Indent);
            }
            else if (LU is IOUnit4462)
            {
                WriteLoopUnit((IOUnit4462)LU, Indent);
            }
            else if (LU is MIO4461ForFanControl)
            {
                WriteLoopUnit((MIO4461ForFanControl)LU, Indent);
            }
            else if (LU is MIO3361ForFanControl)
            {
                WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            }
            else if (LU is AddressableBeacon4380)
            {
                WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            }
            else if (LU is VisualAlarmDevice4381)
            {
                WriteLoopUnit((VisualAlarmDevice4381)LU, Indent);
            }
            else if (LU is EnhancedLightIndicator4383)
            {
                WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
            }
            else if (LU is LI4418)
            {
                WriteLoopUnit((LI4418)LU, Indent);
            }
            else if (LU is AddressableBaseStationForWirelessUnits4610)
            {
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            }
            else if (LU is WirelessPhotoelectricSmokeDetector4601)
            {
                WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            }
            else if (LU is WirelessMCP4614)
            {
                WriteLoopUnit((WirelessMCP4614)LU, Indent);
            }
            else if (LU is AlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
            }
            else if (LU is WirelessAlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((WirelessAlarmAcknowledgeFacilityControl)LU, Indent);
            }
            else if (LU is AspectLazeer)
            {
                WriteLoopUnit((AspectLazeer)LU, Indent);
            }
            else if (LU is AspectNitroGrizzle)
            {
                WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
            }
            else if (LU is GenericEightInEightOut)
            {
                // Generic units go to a separately named writer rather than a WriteLoopUnit
                // overload.
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
            }
        }

        /// <summary>
        /// Writes a TEMPLATE line with the template name, then SEQUENCENUMBER, then walks Items in
        /// order and writes each recognised item one tab deeper.
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            WL(Indent + "START GENERIC");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // Items whose type matches none of the four tests are skipped without writing a line.
            foreach (var item in LU.Items)
            {
                // SupervisedInput is tested before Input; if SupervisedInput derives from Input,
                // swapping these tests would send supervised inputs to the plain input writer.
                if (item is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)item, Indent + "\t");
                }
                else if (item is Input)
                {
                    WriteInput((Input)item, Indent + "\t");
                }
                else if (item is RelayOutput)
                {
                    // Both output kinds are passed with their concrete type, so the matching
                    // WriteOutput overload is chosen at compile time.
                    WriteOutput((RelayOutput)item, Indent + "\t");
                }
                else if (item is SupervisedVoltageOutput)
                {
                    WriteOutput((SupervisedVoltageOutput)item, Indent + "\t");
                }
            }
            WL(Indent + "END GENERIC");
        }

        /// <summary>
        /// An empty collection still writes the START LOOPUNITS and END LOOPUNITS pair. Each unit's
        /// block is indented one tab deeper than these lines, and its fields two tabs deeper.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            WL(Indent + "START LOOPUNITS");
            // Units are written in the collection's enumeration order, one complete block each.
            foreach (LoopUnit LU in LoopUnits)
            {
                WriteLoopUnit(LU, Indent + "\t");
            }
            WL(Indent + "END LOOPUNITS");
        }
        #endregion
    }
}
