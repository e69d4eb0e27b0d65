/*
 * Writes each kind of loop unit as a text block: a START line with the unit's tag, one key-value
 * line per property indented one tab deeper, nested input, output or alarm-point blocks, then a
 * matching END line. Every line goes through WL, and each nested writer gets the caller's indent
 * plus one tab, so nesting depth in the output follows call depth. The LoopUnit overload at the
 * end takes a unit of the base type, tests it against the known concrete types and casts it so the
 * compiler picks the matching typed overload. Key/LED and generic I/O units take their tag from
 * GetStartEndTag by numeric type, while the other overloads use fixed tags.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10
    {
        /// <summary>
        /// With an empty indent and a unit whose Id is 7, the block opens with "START ASB3378" and
        /// then "\tID 7". The three sound-type lines follow NAME, and the output block is written
        /// one tab deeper before the closing END line.
        /// </summary>
        private void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            WL(Indent + "START ASB3378");
            WL(Indent + "\tID " + LU.Id.ToString());
            // The name is appended as it stands, with no quoting or escaping, so it fills the rest
            // of the line after the key.
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASB3378");
        }
        /// <summary>
        /// Same layout as the ASB3378 block, plus a HIGHSOUND line. That line comes after the
        /// output block rather than with the other sound settings, so in the file it sits just
        /// before END.
        /// </summary>
        private void WriteLoopUnit(ASB3379 LU, string Indent)
        {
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
        private void WriteLoopUnit(IOUnit4462 LU, string Indent)
        {
            WL(Indent + "START IO4462");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            // Unlike the numeric fields, the serial number is written with ToSaveString rather
            // than ToString.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tNAME " + LU.Name);
            // This unit writes an input block but no output block.
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WL(Indent + "END IO4462");
        }

        /// <summary>
        /// Maps a numeric key/LED or I/O unit type to the tag that opens and closes its block. For
        /// example, type 104 gives "START DALRINOR1200" and "END DALRINOR1200". Types 101 to 108 have
        /// tags, but the numbers do not map to the tag suffixes in order. Any other type gives
        /// "ERROR", and the block is still written under that tag.
        /// </summary>
        private string GetStartEndTag(uint lutype)
        {
            switch(lutype)
            {
                case 104: return "DALRINOR1200";
                case 103: return "DALRINOR1201";
                case 102: return "DALRINOR1202";
                case 101: return "DALRINOR1203";
                case 105: return "DALRINOR1207";
                case 106: return "DALRINOR1208";
                case 107: return "DALRINOR1209";
                case 108: return "DALRINOR1210";
            }
            return "ERROR";
        }
        private void WriteLoopUnit(KeyLEDUnit LU, string Indent)
        {
            // The tag is computed from LU.Type for both the START and END lines, so the two always
            // match. A type outside 101 to 108 writes the block between "START ERROR" and "END
            // ERROR".
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }
        private void WriteLoopUnit(IOUnitBase LU, string Indent)
        {
            // Shares the numeric tag lookup with the key/LED overload and adds an SCI line with
            // the sequence number between ID and NAME.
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
            // Index 0 of AlarmAtShortCircuit becomes ALARMWHENSHORTCIRCUIT1 and index 1 becomes
            // ALARMWHENSHORTCIRCUIT2, so the array must hold at least two entries.
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END MIO3361");
        }
        private void WriteLoopUnit(MIO4461 LU, string Indent)
        {
            WL(Indent + "START MIO4461");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            // SERIAL follows the short-circuit flags here, before the input and output blocks.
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
            WL(Indent + "\tLIGHTTYPE " + LU.LightType.ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END EXITLIGHT");
        }
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO3361FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            // FANCONTROL is written only when a fan control is linked, and then as its
            // SystemGlobalFanControlId rather than as the object. With no link the line is left
            // out entirely.
            if(LU.FanControl != null)
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            // The phase-fault link is stored by the linked object's Name, and the line is skipped
            // when there is no link.
            if(LU.FanPhaseFault != null)
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            // Only outputs are written for this unit, and the fan settings below come after the
            // output block.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            // The fan settings are written in the same order in both fan-control blocks:
            // supply-air fan, the two latch flags, enhanced mode, fault detection time and
            // activation.
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
            WL(Indent + "END MIO3361FORFANCONTROL");
        }
        private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO4461FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            // Here SCI and SERIAL come after SUPERVISED and before the optional fan links.
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            if(LU.FanControl != null)
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            if(LU.FanPhaseFault != null)
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            // Unlike the MIO3361 fan-control block, this one writes an input block before the
            // outputs.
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
        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            // With Indent "\t", this writes "\tSTART AB4380", then "\t\tID ..." and "\t\tNAME
            // ...". It passes "\t\t" to WriteOutputs and closes with "\tEND AB4380".
            WL(Indent + "START AB4380");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END AB4380");
        }

        private void WriteLoopUnit(VisualAlarmDevice4381 LU, string Indent)
        {
            WL(Indent + "START VAD4381");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // SCI comes after NAME here, while in the I/O unit blocks it comes before NAME.
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END VAD4381");
        }

        private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            WL(Indent + "START LI4383");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4383");
        }
        private void WriteLoopUnit(LI4418 LU, string Indent)
        {
            WL(Indent + "START LI4418");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // SERIAL uses ToSaveString and sits between NAME and the output block.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4418");
        }

        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            WL(Indent + "START 4610");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // The sequence number is written under the key SEQUENCENUMBER here, not SCI as in the
            // other blocks, and the block has no inputs or outputs.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END 4610");
        }
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            WL(Indent + "START 4601");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // Alarm points are written before the sound-type lines and the output block.
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END 4601");
        }
        private void WriteLoopUnit(WirelessMCP4614 LU, string Indent)
        {
            WL(Indent + "START 4614");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // This block holds only the ID, the name and the alarm points.
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "END 4614");
        }


        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            // A null unit writes nothing, not even the START and END lines.
            if(LU == null) return;
            WL(Indent + "START AAFC");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
            WL(Indent + "\tTYPE " + LU.AAFCType.ToString());
            WL(Indent + "\tSTART ZONEADDRESSES");
            // Exactly five zone/address pairs are written, each as two bare lines two tabs deep
            // with no keys, Zone first and then Address. ZoneAddresses must have at least five
            // entries, and any past the fifth are not written.
            for(int i = 0; i < 5; ++i)
            {
                WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
            }
            WL(Indent + "\tEND ZONEADDRESSES");
            WL(Indent + "END AAFC");
        }

        private void WriteLoopUnit(WirelessAlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if(LU == null) return;
            // Same as the AAFC block but without the TYPE line.
            WL(Indent + "START WAAFC");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
            WL(Indent + "\tSTART ZONEADDRESSES");
            for(int i = 0; i < 5; ++i)
            {
                WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
            }
            WL(Indent + "\tEND ZONEADDRESSES");
            WL(Indent + "END WAAFC");
        }

        /// <summary>
        /// Picks the typed overload by runtime type. Each branch casts LU before the call because
        /// overload resolution happens at compile time. Calling with the uncast LoopUnit would
        /// select this same method again and recurse.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            if(LU is KeyLEDUnit)
                WriteLoopUnit((KeyLEDUnit)LU, Indent);
            // Because "is" also matches derived types, the first branch in this chain whose type
            // the object derives from decides which overload runs. A new type has to be tested
            // before any of its base types. A unit that matches none of the tests writes nothing.
            if(LU is IOUnitBase)
                WriteLoopUnit((IOUnitBase)LU, Indent);
            else if(LU is Repeater4585)
                WriteLoopUnit((Repeater4585)LU, Indent);
            else if(LU is VisualAlarmDevice4480)
                WriteLoopUnit((VisualAlarmDevice4480)LU, Indent);
            else if(LU is VisualAlarmDeviceWithSiren4482)
                WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent);
            else if(LU is SirenWithIsolator4487)
                WriteLoopUnit((SirenWithIsolator4487)LU, Indent);
            else if(LU is ASB4479)
                WriteLoopUnit((ASB4479)LU, Indent);
            else if(LU is SU1WithSCI4471)
                WriteLoopUnit((SU1WithSCI4471)LU, Indent);
            else if(LU is ExitLight)
                WriteLoopUnit((ExitLight)LU, Indent);
            else if(LU is MultiDetectorWithCO4402)
                WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
            else if(LU is OPT4301)
                WriteLoopUnit((OPT4301)LU, Indent);
            else if(LU is AMD4400)
                WriteLoopUnit((AMD4400)LU, Indent);
            else if(LU is AMD4400i)
                WriteLoopUnit((AMD4400i)LU, Indent);
            else if(LU is OPT4401)
                WriteLoopUnit((OPT4401)LU, Indent);
            else if(LU is OPT4401i)
                WriteLoopUnit((OPT4401i)LU, Indent);
            else if(LU is ADB2330)
                WriteLoopUnit((ADB2330)LU, Indent);
            else if(LU is ION2300)
                WriteLoopUnit((ION2300)LU, Indent);
            else if(LU is OPT2304)
                WriteLoopUnit((OPT2304)LU, Indent);
            else if(LU is AHD3308)
                WriteLoopUnit((AHD3308)LU, Indent);
            else if(LU is AHD2340_2341)
                WriteLoopUnit((AHD2340_2341)LU, Indent);
            else if(LU is AMD4300)
                WriteLoopUnit((AMD4300)LU, Indent);
            else if(LU is MCP3333)
                WriteLoopUnit((MCP3333)LU, Indent);
            else if(LU is MCP2333)
                WriteLoopUnit((MCP2333)LU, Indent);
            else if(LU is MCP4433)
                WriteLoopUnit((MCP4433)LU, Indent);
            else if(LU is ZI12821)
                WriteLoopUnit((ZI12821)LU, Indent);
            else if(LU is SCI4415)
                WriteLoopUnit((SCI4415)LU, Indent);
            else if(LU is SCI4370)
                WriteLoopUnit((SCI4370)LU, Indent);
            else if(LU is EPS3366)
                WriteLoopUnit((EPS3366)LU, Indent);
            else if(LU is PowerSupply1204)
                WriteLoopUnit((PowerSupply1204)LU, Indent);
            else if(LU is PowerSupplyWithIsolator4466)
                WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent);
            else if(LU is SU23364)
                WriteLoopUnit((SU23364)LU, Indent);
            else if(LU is SU24464)
                WriteLoopUnit((SU24464)LU, Indent);
            else if(LU is ASI3377)
                WriteLoopUnit((ASI3377)LU, Indent);
            else if(LU is ASI4477)
                WriteLoopUnit((ASI4477)LU, Indent);
            else if(LU is ASB3378)
                WriteLoopUnit((ASB3378)LU, Indent);
            else if(LU is ASB3379)
                WriteLoopUnit((ASB3379)LU, Indent);
            else if(LU is MIO3361)
                WriteLoopUnit((MIO3361)LU, Indent);
            else if(LU is MIO4461)
                WriteLoopUnit((MIO4461)LU, Indent);
            else if(LU is IOUnit4462)
                WriteLoopUnit((IOUnit4462)LU, Indent);
            else if(LU is MIO4461ForFanControl)
                WriteLoopUnit((MIO4461ForFanControl)LU, Indent);
            else if(LU is MIO3361ForFanControl)
                WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            else if(LU is AddressableBeacon4380)
                WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            else if(LU is VisualAlarmDevice4381)
                WriteLoopUnit((VisualAlarmDevice4381)LU, Indent);
            else if(LU is EnhancedLightIndicator4383)
                WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
            else if(LU is LI4418)
                WriteLoopUnit((LI4418)LU, Indent);
            else if(LU is AddressableBaseStationForWirelessUnits4610)
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            else if(LU is WirelessPhotoelectricSmokeDetector4601)
                WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            else if(LU is WirelessMCP4614)
                WriteLoopUnit((WirelessMCP4614)LU, Indent);
            else if(LU is AlarmAcknowledgeFacilityControl)
                WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
            else if(LU is WirelessAlarmAcknowledgeFacilityControl)
                WriteLoopUnit((WirelessAlarmAcknowledgeFacilityControl)LU, Indent);
            else if(LU is AspectLazeer)
                WriteLoopUnit((AspectLazeer)LU, Indent);
            else if(LU is AspectNitroGrizzle)
                WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
            else if(LU is GenericEightInEightOut)
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
        }
    }
}
