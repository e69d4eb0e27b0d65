/*
 * Turns each kind of loop unit into a plain-text block for the V3.1 document format. Each
 * WriteLoopUnit overload hands its lines to WL: a START tag line, keyword-and-value property lines
 * indented by one extra tab, then an END tag line with the same tag. Nested inputs, outputs and
 * alarm points go to WriteInputs, WriteOutputs and WriteAlarmPoints with the deeper indent. C#
 * picks the overload from the argument's compile-time type. The KeyLEDUnit and IOUnitBase writers
 * take their tag from GetStartEndTag; the others use a fixed tag.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
    {
		/// <summary>
		/// With Indent "\t", the header is "\tSTART ASB3378", each property is "\t\tID …" and so
		/// on, and WriteOutputs receives "\t\t". The three sound types are written before the
		/// outputs.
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

        /// <summary>
        /// Same layout as ASB3378, but with a HIGHSOUND line written after the outputs rather than
        /// with the other properties, so it follows the nested output block.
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

        /// <summary>
        /// Writes SCI and a SERIAL line made with ToSaveString before NAME. It writes inputs only,
        /// with no output block.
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

        // Converts the loop unit type value to the matching Dalrinor tag
        private string GetStartEndTag(UInt32 lutype)
        {
            // The cases compare against enum members cast to int, while the argument is a UInt32.
            // Any value not listed, such as one for a unit type without a Dalrinor mapping, gives
            // "ERROR", and that text is written as the tag.
            switch (lutype)
            {
                case (int)LoopUnitTypes.DALRINOR_DUAL_ACTION_KEYLED_UNIT:
                    return "DALRINOR1200";
                    
                case (int)LoopUnitTypes.DALRINOR_MANUAL_RELEASE_UNIT:
                    return "DALRINOR1201";
   
                case (int)LoopUnitTypes.DALRINOR_KEYLED_UNIT:
                    return "DALRINOR1202";

                case (int)LoopUnitTypes.DALRINOR_MANUAL_STATION_UNIT:
                    return "DALRINOR1203";

                case (int)LoopUnitTypes.DALRINOR_ZONE_STATION_UNIT:
                    return "DALRINOR1207";

                case (int)LoopUnitTypes.DALRINOR_MODIFIED_MEDIA_SERVER_NODE_UNIT:
                    return "DALRINOR1208";

                case (int)LoopUnitTypes.DALRINOR_ONE_INPUT_ONE_RELAY_OUTPUT_MODULE_UNIT:
                    return "DALRINOR1209";

                case (int)LoopUnitTypes.DALRINOR_ONE_INPUT_ONE_RELAY_MODULE_UNIT:
                    return "DALRINOR1210";

                default:
                    return "ERROR";
            }
        }

        /// <summary>
        /// Calls GetStartEndTag for both START and END with the same LU.Type, so the two tags
        /// always match. For example, a unit typed DALRINOR_KEYLED_UNIT is framed by "START
        /// DALRINOR1202" and "END DALRINOR1202". Inputs are written before outputs.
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
        /// Like the KeyLEDUnit writer, but it adds an SCI line taken from SequenceNumber after ID.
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
        /// Reads AlarmAtShortCircuit at indexes 0 and 1, so the unit needs at least two entries
        /// there. These settings are written before the inputs and outputs.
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
        /// Combines the MIO3361 layout with SCI and SERIAL lines. SERIAL comes after the two
        /// short-circuit settings and before the nested inputs and outputs.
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
        /// LIGHTTYPE is written with ToString before the nested inputs and outputs.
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
        /// Writes no input block, only outputs. Its fan settings are written after the outputs, so
        /// property lines and nested blocks are interleaved.
        /// </summary>
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO3361FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            // FANCONTROL and FANPHASEFAULT lines are skipped when the reference is null, so a
            // block may contain either, both or neither. FANCONTROL records
            // SystemGlobalFanControlId and FANPHASEFAULT records the referenced object's Name.
            if (LU.FanControl != null)
            {
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            }
            if (LU.FanPhaseFault != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            }
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // These six settings are always written, in this order, after the output block.
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());      
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());      
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());      
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());      
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());      
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
            WL(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// Follows the MIO3361ForFanControl layout, adding SCI and SERIAL after SUPERVISED and an
        /// input block before the outputs.
        /// </summary>
        private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO4461FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            // Written only when the reference is set, as in the MIO3361 fan writer.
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
            // As in the MIO3361 fan writer, these settings always follow the nested input and
            // output blocks.
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());      
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());      
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());      
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());      
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());      
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
            WL(Indent + "END MIO4461FORFANCONTROL");
        }

        /// <summary>
        /// Only ID, NAME and outputs are written.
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
        /// This writer uses the keyword SEQUENCENUMBER, not SCI, for the sequence number, and adds
        /// an MLAR line before the outputs.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4381 LU, string Indent)
        {
            WL(Indent + "START VAD4381");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END VAD4381");
        }

        /// <summary>
        /// Only ID, NAME and outputs are written, under the tag LI4383.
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
        /// The VOL keyword carries the unit's Coverage value.
        /// </summary>
        private void WriteLoopUnit(VAD4483 LU, string Indent)
        {
            WL(Indent + "START VAD4483");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tVOL " + LU.Coverage.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END VAD4483");
        }

        /// <summary>
        /// SERIAL is produced with ToSaveString and comes before the outputs.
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
        /// Writes no nested input or output blocks, only ID, NAME and SEQUENCENUMBER.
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
        /// The alarm point block comes before the three sound types, and the outputs come last.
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
        /// Writes only ID, NAME and the alarm point block.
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
        /// A null unit produces no lines at all, so no empty START/END pair is written.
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
                WL(Indent + "\tSTART ZONEADDRESSES");
                // Always reads the first five ZoneAddresses entries, so the array needs at least
                // five. Each entry gives two lines at two extra tabs, Zone first and then Address,
                // which makes ten untagged lines between START ZONEADDRESSES and END
                // ZONEADDRESSES.
                for (int i = 0; i < 5; i++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END AAFC");
            }
        }

        /// <summary>
        /// Same as the AAFC writer except that it writes no TYPE line and uses the WAAFC tag. A
        /// null unit writes nothing.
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
                // As in the AAFC writer, five Zone and Address pairs are written with no keyword,
                // so their position alone tells them apart. The array needs at least five entries.
                for (int i = 0; i < 5; i++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END WAAFC");
            }
        }
    }
}
