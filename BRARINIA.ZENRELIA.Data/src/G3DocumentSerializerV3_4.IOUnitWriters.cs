/*
 * Writes loop units as indented text blocks. Each unit opens with "START tag" and closes with "END
 * tag" at the given indent, with one "KEY value" line per property one tab deeper. The
 * compile-time type of the unit argument picks the WriteLoopUnit overload. Every line goes out
 * through WL, and nested input, output and alarm-point lists go to WriteInputs, WriteOutputs and
 * WriteAlarmPoints with one more tab of indent. Line order is fixed per overload but differs
 * between them. For example, ASI4477 writes SEQUENCENUMBER after its outputs, while VAD4381 writes
 * it before.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_4 : IDocumentSerializer
    {
        #region Functions - Private - Write Object Functions

        /// <summary>
        /// With Indent "\t" this gives "\tSTART ASI3377", then "\t\tID ..." and the other keys at
        /// two tabs. The nested output lines follow, and "\tEND ASI3377" comes last.
        /// </summary>
        private void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            WL(Indent + "START ASI3377");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            // The outputs go inside the block, before the END line, so the END tag closes after
            // all nested output lines.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASI3377");
        }

        /// <summary>
        /// Same layout as the ASI3377 overload, with one extra SEQUENCENUMBER line.
        /// </summary>
        private void WriteLoopUnit(ASI4477 LU, string Indent)
        {
            WL(Indent + "START ASI4477");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // SEQUENCENUMBER comes after the output list here. In the VAD4381 and 4610 blocks it
            // comes before any nested list.
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END ASI4477");
        }

        /// <summary>
        /// Line for line the same layout as ASI3377; only the START and END tag differs.
        /// </summary>
        private void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            WL(Indent + "START ASB3378");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASB3378");
        }

        private void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            WL(Indent + "START ASB3379");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // HIGHSOUND is written after the nested outputs, as the last key before END.
            WL(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());
            WL(Indent + "END ASB3379");
        }

        /// <summary>
        /// The sequence number goes out under the key SCI, not SEQUENCENUMBER. ID, SCI and SERIAL
        /// come before NAME. Only inputs are nested, with no output list.
        /// </summary>
        private void WriteLoopUnit(IOUnit4462 LU, string Indent)
        {
            WL(Indent + "START IO4462");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            // The serial number uses ToSaveString, not ToString, as every SERIAL line in this file
            // does.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WL(Indent + "END IO4462");
        }

        /// <summary>
        /// Maps a device type number to the block tag shared by KeyLEDUnit and IOUnitBase devices.
        /// Types 101 to 104 map in reverse order (101 gives DALRINOR1203, 104 gives DALRINOR1200), so
        /// the number and the tag suffix do not rise together.
        /// </summary>
        private string GetStartEndTag (uint lutype)
        {
            // Any type number not listed returns "ERROR". The caller then writes "START ERROR" and
            // "END ERROR" and carries on without stopping.
            switch(lutype)
            {
                 case 104:
                    return ("DALRINOR1200");
                 case 103:
                    return ("DALRINOR1201");
                case 102:
                    return ("DALRINOR1202");
                 case 101:
                    return ("DALRINOR1203");
                 // Types 105 to 108 map upward to DALRINOR1207 to DALRINOR1210. No number here
                 // yields a suffix from 1204 to 1206.
                 case 105:
                    return ("DALRINOR1207");
                case 106:
                    return ("DALRINOR1208");
                 case 107:
                    return ("DALRINOR1209");
                case 108:
                    return ("DALRINOR1210");
                default:
                    return ("ERROR");
            }
        }



        private void WriteLoopUnit(KeyLEDUnit LU, string Indent)
        {
            // The tag is computed twice, once for START and once for END. Both calls depend only
            // on LU.Type, so the pair matches as long as Type stays unchanged while the block is
            // written.
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        /// <summary>
        /// The layout is the KeyLEDUnit one plus an SCI line between ID and NAME. The tag comes
        /// from the same type-number lookup.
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
            // AlarmAtShortCircuit is read at indexes 0 and 1, so it must hold at least two
            // entries. Index 0 goes to key ...1 and index 1 to ...2.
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
            // The layout is the MIO3361 one plus SCI after ID and SERIAL after the two
            // short-circuit flags.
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
            // LightType is written with ToString between NAME and the nested inputs and outputs.
            WL(Indent + "\tLIGHTTYPE " + LU.LightType.ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END EXITLIGHT");
        }

        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            // No input list is written for this unit, only outputs, unlike the MIO4461 fan-control
            // overload.
            WL(Indent + "START MIO3361FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            // When FanControl is null the FANCONTROL line is left out entirely. Otherwise the line
            // holds the referenced control's SystemGlobalFanControlId, not the object itself.
            if (LU.FanControl != null)
            {
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            }
            if (LU.FanPhaseFault != null)
            {
                // The phase fault is recorded by its Name alone, and the whole line is skipped
                // when FanPhaseFault is null.
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            }
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // The fan settings come after the nested outputs, in this order: SUPPLYAIRFAN,
            // LATCHOUTPUT, LATCHOUTPUTSTOPRELAY, ENHANCED, FAULTDETECTIONTIME, ACTIVATION.
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
            WL(Indent + "END MIO3361FORFANCONTROL");
        }

        private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
        {
            // Compared with the MIO3361 fan-control block, this adds SCI and SERIAL after
            // SUPERVISED and writes inputs before outputs. The optional lines and the trailing
            // settings follow the same rules.
            WL(Indent + "START MIO4461FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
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

        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            // Only ID, NAME and the nested outputs are written.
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
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // MLAR is written with ToString after SEQUENCENUMBER and before the outputs.
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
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

        private void WriteLoopUnit(VAD4483 LU, string Indent)
        {
            WL(Indent + "START VAD4483");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // Coverage is written under the key VOL, so the key name and the property name differ.
            WL(Indent + "\tVOL " + LU.Coverage.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END VAD4483");
        }

        private void WriteLoopUnit(LI4418 LU, string Indent)
        {
            WL(Indent + "START LI4418");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4418");
        }

        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            // The tag is a bare number, and the block holds only ID, NAME and SEQUENCENUMBER, with
            // no nested lists.
            WL(Indent + "START 4610");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END 4610");
        }
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            WL(Indent + "START 4601");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // The alarm-point list is nested in the middle of the block, between NAME and the
            // three sound-type lines, and the outputs come after those.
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
            // Only ID, NAME and the nested alarm points are written; there are no sound types or
            // outputs.
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "END 4614");
        }

        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            // A null unit writes nothing at all, so no START/END pair appears for it.
            if (LU != null)
            {
                WL(Indent + "START AAFC");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                WL(Indent + "\tREPEATCOUNTER " + LU.RepeatCounter.ToString());
                WL(Indent + "\tABORTDELAYONHEAT " + LU.AbortDelayOnHeat.ToString());
                // TYPE appears only in this wired variant. The wireless overload below has no such
                // line.
                WL(Indent + "\tTYPE " + LU.AAFCType.ToString());
                // ZONEADDRESSES forms a nested block one tab deeper, and its entries sit two tabs
                // deeper than Indent.
                WL(Indent + "\tSTART ZONEADDRESSES");
                // Exactly five entries are always written, so ZoneAddresses must hold at least
                // five. Each entry gives two unkeyed lines, zone then address, so the nested block
                // always has ten value lines. With Indent "" an entry of zone 3, address 12 gives
                // "\t\t3" and "\t\t12".
                for (int i = 0; i < 5; i++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END AAFC");
            }
        }

        private void WriteLoopUnit(WirelessAlarmAcknowledgeFacilityControl LU, string Indent)
        {
            // As in the wired overload, a null unit produces no output.
            if (LU != null)
            {
                WL(Indent + "START WAAFC");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                WL(Indent + "\tREPEATCOUNTER " + LU.RepeatCounter.ToString());
                WL(Indent + "\tABORTDELAYONHEAT " + LU.AbortDelayOnHeat.ToString());
                WL(Indent + "\tSTART ZONEADDRESSES");
                // The same fixed five zone/address pairs as the wired variant, written as ten
                // unkeyed lines in zone-then-address order.
                for (int i = 0; i < 5; i++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END WAAFC");
            }
        }

        #endregion
    }
}
