/*
 * Turns each kind of loop unit into a text block of the G3 format: a START line with a tag, then
 * field lines indented one tab deeper, then an END line with the same tag. The WriteLoopUnit
 * overloads share one shape. Identity lines come first (ID, NAME and, for some units, SCI,
 * SEQUENCENUMBER or SERIAL), then unit settings. Inputs, outputs, alarm points and algorithm data
 * are passed to WriteInputs, WriteOutputs, WriteAlarmPoints and WriteAlgorithmData at one extra
 * tab. C# picks the overload from the argument's compile-time type, so a unit held as IOUnitBase
 * goes through the generic overload even when a dedicated one matches its runtime type. Line order
 * is fixed per tag and differs between unit kinds, so moving a line changes the emitted format.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    // This class writes G3 format EBL code
    public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
    {

        /// <summary>
        /// Outputs are written before the three priority sound types here, the reverse of the ASI
        /// and ASB3378/3379 overloads. The serial goes through ToSaveString while the other values
        /// use ToString. If Name is null, C# concatenation treats it as empty, so the line is just
        /// NAME followed by a space.
        /// </summary>
        private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
        {
            // With Indent of one tab, START sits at one tab and ID, NAME and the other fields at
            // two, and the output entries are handed down at that same two-tab depth.
            WL(Indent + "START 4487");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "END 4487");
        }

        /// <summary>
        /// Shares the 4487 layout up to the sound types but has no sequence, MLAR or serial lines;
        /// the block closes with a HIGHSOUND line just before END.
        /// </summary>
        private void WriteLoopUnit(ASB4479 LU, string Indent)
        {
            WL(Indent + "START 4479");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode.ToString());
            WL(Indent + "END 4479");
        }

        /// <summary>
        /// Sound types precede the outputs here, and START and END carry the same literal tag, so
        /// the block is closed by exactly the string that opened it.
        /// </summary>
        private void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            WL(Indent + "START ASI3377");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASI3377");
        }

        /// <summary>
        /// Matches the ASI3377 layout plus a SEQUENCENUMBER line placed after the outputs, not
        /// among the identity lines as in the 4487 block.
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
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());            
            WL(Indent + "END ASI4477");

        }

        /// <summary>
        /// Same body as ASI3377; only the START/END tag differs.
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
        /// ASB3378 layout with one extra HIGHSOUND line, taken from HighSoundOutput and written
        /// after the outputs.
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
        /// The sequence number is stored under the SCI key rather than SEQUENCENUMBER, and SCI and
        /// SERIAL come before NAME; only inputs are written, with no outputs.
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
        /// Maps a unit type number to the tag used on both its START and END lines. The numbers are
        /// not in tag order: 104 gives DALRINOR1200 and 101 gives DALRINOR1203. Any unlisted type gives
        /// "ERROR", so such a unit is still written, as START ERROR ... END ERROR, and no exception
        /// is thrown.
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
        /// Writes inputs then outputs with no SCI line, unlike the IOUnitBase overload.
        /// </summary>
        private void WriteLoopUnit(KeyLEDUnit LU, string Indent)
        {

            // The tag is looked up from the numeric Type twice, once for START and once for END;
            // both calls read the same Type, so the pair always matches, e.g. Type 105 gives START
            // DALRINOR1207 and END DALRINOR1207.
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END " + GetStartEndTag(LU.Type));

        }

        /// <summary>
        /// Fallback for any IOUnitBase argument whose compile-time type has no closer overload: SCI
        /// follows ID, and inputs come before outputs. Because the tag depends only on Type, two
        /// unit classes sharing a Type number produce identically tagged blocks.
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
            // AlarmAtShortCircuit must hold at least two elements. Only indices 0 and 1 are
            // written, as ALARMWHENSHORTCIRCUIT1 and ALARMWHENSHORTCIRCUIT2, and they come before
            // the inputs and outputs.
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END MIO3361");
        }

        /// <summary>
        /// Same as MIO3361 plus SCI between ID and NAME, and SERIAL after the two short-circuit
        /// flags.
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
            // LIGHTTYPE is the only unit setting and sits between NAME and the inputs.
            WL(Indent + "START EXITLIGHT");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tLIGHTTYPE " + LU.LightType.ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END EXITLIGHT");
        }

        /// <summary>
        /// Writes outputs but no inputs, unlike the MIO4461 fan-control block.
        /// </summary>
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO3361FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            // FANCONTROL and FANPHASEFAULT are optional. When the linked object is null the line
            // is left out entirely, so the block may go straight from SUPERVISED to the outputs.
            // FANCONTROL stores the fan control's SystemGlobalFanControlId, while FANPHASEFAULT
            // stores the linked object's Name.
            if (LU.FanControl != null)
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            if (LU.FanPhaseFault != null)
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            // The six fan settings follow the outputs in this fixed order, ending with ACTIVATION.
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
            WL(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// Differs from the MIO3361 fan-control block in two ways: SCI and SERIAL follow
        /// SUPERVISED, and inputs are written before the outputs.
        /// </summary>
        private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO4461FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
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
        /// Only identity lines and outputs, with no sequence, serial or sound settings.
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
        /// SEQUENCENUMBER and MLAR come before the outputs here, whereas the 4487 block writes them
        /// after its outputs.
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

        private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            WL(Indent + "START LI4383");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4383");
        }

        /// <summary>
        /// Coverage is stored under the VOL key, before the outputs.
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
        /// SERIAL, written through ToSaveString, follows NAME and precedes the outputs.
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
        /// Holds only ID, NAME and SEQUENCENUMBER, with no inputs, outputs or alarm points.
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
        /// Same as the 4610 block with CHANNEL and MULTIHOP added after the sequence number.
        /// </summary>
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4630 LU, string Indent)
        {
            WL(Indent + "START 4630");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tCHANNEL " + LU.Channel.ToString());
            WL(Indent + "\tMULTIHOP " + LU.Multihop.ToString());
            WL(Indent + "END 4630");
        }

        /// <summary>
        /// Alarm points follow NAME directly, before the sound types and outputs, all at one extra
        /// tab.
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
        /// SERIAL and DETECTIONMODE precede the alarm points, so the mode line always appears
        /// before the optional algorithm data it controls.
        /// </summary>
        private void WriteLoopUnit(WirelessMultiDetector4621 LU, string Indent)
        {
            WL(Indent + "START 4621");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tDETECTIONMODE " + LU.DetectorMode.ToString());
            // The disable-time channel is read without a null check, so it must be set before
            // saving; only its Name is stored.
            WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            // Algorithm data appears only when the mode equals eDetectionMode.Advanced. For any
            // other mode the block goes from LOWPRIORITYSOUNDTYPE straight to the outputs.
            if (LU.DetectorMode == eDetectionMode.Advanced)
            {
                WriteAlgorithmData(LU.AlgorithmData, Indent + "\t");
            }
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END 4621");
        }

        /// <summary>
        /// Only alarm points are written, with no sound types or outputs.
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
            // A null unit produces no lines at all, unlike the other overloads, which read LU.Id
            // at once.
            if (LU != null)
            {
                WL(Indent + "START AAFC");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                WL(Indent + "\tREPEATCOUNTER " + LU.RepeatCounter.ToString());
                WL(Indent + "\tABORTDELAYONHEAT " + LU.AbortDelayOnHeat.ToString());
                WL(Indent + "\tTYPE " + LU.AAFCType.ToString());
                // The nested ZONEADDRESSES block holds bare values without keys, two lines per
                // entry (zone, then address), at two tabs past Indent.
                WL(Indent + "\tSTART ZONEADDRESSES");
                // Exactly five entries are written regardless of ZoneAddresses' length, so it must
                // hold at least five. Five entries give ten value lines, and anything past index 4
                // is not written.
                for (int i = 0; i < 5; ++i)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END AAFC");
            }
        }

        /// <summary>
        /// Same as the AAFC block but tagged WAAFC and without the TYPE line; a null unit again
        /// writes nothing.
        /// </summary>
        private void WriteLoopUnit(WirelessAlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                WL(Indent + "START WAAFC");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                WL(Indent + "\tREPEATCOUNTER " + LU.RepeatCounter.ToString());
                WL(Indent + "\tABORTDELAYONHEAT " + LU.AbortDelayOnHeat.ToString());
                WL(Indent + "\tSTART ZONEADDRESSES");
                // Also fixed at five entries, so ZoneAddresses needs at least five elements and
                // yields ten keyless lines.
                for (int i = 0; i < 5; ++i)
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
