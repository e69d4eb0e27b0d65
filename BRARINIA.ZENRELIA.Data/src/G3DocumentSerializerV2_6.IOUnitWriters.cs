/*
 * Turns loop units into indented text blocks, and reads one wireless smoke detector block back
 * into an object. WriteLoopUnits opens a LOOPUNITS block and hands each unit to the LoopUnit
 * overload, which picks a device-specific writer by runtime type tests. Each writer emits a START
 * tag, one "KEY value" line per field, any nested input, output or alarm point blocks through
 * shared helpers, and a matching END tag. All text goes through WL, and each nesting level adds
 * one tab to the indent. Read4601 pulls lines from NextLine and fills a new detector field by
 * field until its END line.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    #region G3DocumentSerializerV2_6

    /// <summary>
    /// This serializer reads and writes a document in a human readable text format.
    /// </summary>
    public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
    {
        #region saving methods

        #region private

        /// <summary>
        /// The three sound types use the enum's ToString, which writes the member name, so an
        /// Enum.Parse like the one in Read4601 can read them back. HIGHSOUND comes after the nested
        /// outputs block, not with the other plain fields.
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
        /// This writer uses a fixed tag, and the serial number goes through ToSaveString rather
        /// than ToString. The unit gets an inputs block but no outputs block.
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
        /// Maps a numeric unit type code to a block tag. For example, type 104 becomes "DALRINOR1200"
        /// and type 101 becomes "DALRINOR1203". The START and END lines both call this with the same
        /// type, so the pair always matches. An unlisted code gives "ERROR" on both lines instead
        /// of throwing.
        /// </summary>
        private string GetStartEndTag(uint lutype)
        {
            switch (lutype)
            {
                case 104: return "DALRINOR1200";
                case 103: return "DALRINOR1201";
                case 102: return "DALRINOR1202";
                case 101: return "DALRINOR1203";
                case 105: return "DALRINOR1207";
                case 106: return "DALRINOR1208";
                case 107: return "DALRINOR1209";
                case 108: return "DALRINOR1210";
                default: return "ERROR";
            }
        }

        private void WriteLoopUnit(KeyLEDUnit LU, string Indent)
        {
            // The tag comes from the unit's numeric Type. For example, Type 106 gives "START
            // DALRINOR1208" and "END DALRINOR1208". Unlike the IOUnitBase writer, no SCI line is
            // written.
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }
        private void WriteLoopUnit(IOUnitBase LU, string Indent)
        {
            // Same layout as the key LED writer, plus an SCI line with the sequence number. The
            // tag also depends on Type, so a unit whose Type is not in the table is saved between
            // "START ERROR" and "END ERROR".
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
            // Array entries 0 and 1 become two numbered keys. AlarmAtShortCircuit must hold at
            // least two entries, or indexing throws IndexOutOfRangeException.
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END MIO3361");
        }
        
        private void WriteLoopUnit(MIO4461 LU, string Indent)
        {
            // Compared with MIO3361, this adds an SCI line after ID and a SERIAL line after the
            // two short circuit flags.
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



        // Allows saving for ExitLight Unit
        private void WriteLoopUnit(ExitLight LU, string Indent)
        {
            // Fixed EXITLIGHT tag with ID and NAME, then the input and output blocks one tab
            // deeper.
            WL(Indent + "START EXITLIGHT");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END EXITLIGHT");
        }
        
       
        // Allows for MIO3361 for Fan Control to be saved
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO3361FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());

            // FANCONTROL is written only when a fan control is linked. It stores that control's
            // system-wide id, not its settings, so a block without this line means no link.
            if (LU.FanControl != null)
            {
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());

            }

            if(LU.FanPhaseFault != null)
            {
                // The phase fault is stored by its Name, and the line is left out when no phase
                // fault is set.
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            }
            
            // This variant writes an outputs block but no inputs block. The fan settings follow
            // the outputs, each as its own key line.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
            WL(Indent + "END MIO3361FORFANCONTROL");
        }
        //Allows for MIO4461 for Fan Control to be saved
        private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO4461FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            // The layout matches the MIO3361 fan control writer except for this SCI line, written
            // after SUPERVISED.
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());

            if (LU.FanControl != null)
            {
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());

            }

            if (LU.FanPhaseFault != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            }


            // Unlike the MIO3361 fan control writer, this one writes an inputs block before the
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
            // Outputs only: no inputs, serial or sequence number are saved for this unit.
            WL(Indent + "START AB4380");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END AB4380");
        }

        private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            // Same layout as the AB4380 writer, with the LI4383 tag.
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
            // Like LI4383 plus a SERIAL line written through ToSaveString, placed before the
            // outputs.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4418");
        }

        // 4610 Addressable Base Station for use with Wireless Devices
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            // Only ID, NAME and the sequence number are saved, with no nested blocks. The sequence
            // number uses the key SEQUENCENUMBER here, where other writers use SCI.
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

            // Alarm points are written before the sound types. Read4601 matches each line by its
            // first token, so this order is not needed when the block is read back.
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
            // ID, NAME and the nested alarm points only. This unit has no sound types or outputs.
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "END 4614");
        }

        // Writes the AAFC to the document
        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            // A null unit writes nothing, so no empty START/END pair appears in the file.
            if (LU != null)
            {
                WL(Indent + "START AAFC");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                WL(Indent + "\tTYPE " + LU.AAFCType.ToString());
                WL(Indent + "\tSTART ZONEADDRESSES");
                // Exactly five zone/address pairs are written, each as two bare lines (zone, then
                // address) with no key. ZoneAddresses must have at least five entries or indexing
                // throws, and entries past the fifth are not saved.
                for (int tmp = 0; tmp < 5; tmp++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[tmp].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[tmp].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END AAFC");
            }
        }
 
        /// <summary>
        /// Picks a writer by the unit's runtime type. Within the else-if chain the first matching
        /// test wins, so a type derived from one listed earlier is written by that earlier branch.
        /// A unit that matches no test writes nothing.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // This test is a separate if statement, not part of the else-if chain below. The chain
            // is therefore evaluated for every unit, key LED units included.
            if (LU is KeyLEDUnit) { WriteLoopUnit((KeyLEDUnit)LU, Indent); }
            if (LU is IOUnitBase) { WriteLoopUnit((IOUnitBase)LU, Indent); }
            else if (LU is Repeater4585) { WriteLoopUnit((Repeater4585)LU, Indent); }
            else if (LU is VisualAlarmDevice4480) { WriteLoopUnit((VisualAlarmDevice4480)LU, Indent); }
            else if (LU is VisualAlarmDeviceWithSiren4482) { WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent); }
            else if (LU is SirenWithIsolator4487) { WriteLoopUnit((SirenWithIsolator4487)LU, Indent); }
            else if (LU is ASB4479) { WriteLoopUnit((ASB4479)LU, Indent); }
            else if (LU is SU1WithSCI4471) { WriteLoopUnit((SU1WithSCI4471)LU, Indent); }
            else if (LU is ExitLight) { WriteLoopUnit((ExitLight)LU, Indent); }
            else if (LU is MultiDetectorWithCO4402) { WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent); }
            else if (LU is OPT4301) { WriteLoopUnit((OPT4301)LU, Indent); }
            else if (LU is AMD4400) { WriteLoopUnit((AMD4400)LU, Indent); }
            else if (LU is AMD4400i) { WriteLoopUnit((AMD4400i)LU, Indent); }
            else if (LU is OPT4401) { WriteLoopUnit((OPT4401)LU, Indent); }
            else if (LU is OPT4401i) { WriteLoopUnit((OPT4401i)LU, Indent); }
            else if (LU is ADB2330) { WriteLoopUnit((ADB2330)LU, Indent); }
            else if (LU is ION2300) { WriteLoopUnit((ION2300)LU, Indent); }
            else if (LU is OPT2304) { WriteLoopUnit((OPT2304)LU, Indent); }
            else if (LU is AHD3308) { WriteLoopUnit((AHD3308)LU, Indent); }
            else if (LU is AHD2340_2341) { WriteLoopUnit((AHD2340_2341)LU, Indent); }
            else if (LU is AMD4300) { WriteLoopUnit((AMD4300)LU, Indent); }
            else if (LU is MCP3333) { WriteLoopUnit((MCP3333)LU, Indent); }
            else if (LU is MCP2333) { WriteLoopUnit((MCP2333)LU, Indent); }
            else if (LU is MCP4433) { WriteLoopUnit((MCP4433)LU, Indent); }
            else if (LU is ZI12821) { WriteLoopUnit((ZI12821)LU, Indent); }
            else if (LU is SCI4415) { WriteLoopUnit((SCI4415)LU, Indent); }
            else if (LU is SCI4370) { WriteLoopUnit((SCI4370)LU, Indent); }
            else if (LU is EPS3366) { WriteLoopUnit((EPS3366)LU, Indent); }
            else if (LU is PowerSupply1204) { WriteLoopUnit((PowerSupply1204)LU, Indent); }
            else if (LU is PowerSupplyWithIsolator4466) { WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent); }
            else if (LU is SU23364) { WriteLoopUnit((SU23364)LU, Indent); }
            else if (LU is SU24464) { WriteLoopUnit((SU24464)LU, Indent); }
            else if (LU is ASI3377) { WriteLoopUnit((ASI3377)LU, Indent); }
            else if (LU is ASI4477) { WriteLoopUnit((ASI4477)LU, Indent); }
            else if (LU is ASB3378) { WriteLoopUnit((ASB3378)LU, Indent); }
            else if (LU is ASB3379) { WriteLoopUnit((ASB3379)LU, Indent); }
            else if (LU is MIO3361) { WriteLoopUnit((MIO3361)LU, Indent); }
            else if (LU is MIO4461) { WriteLoopUnit((MIO4461)LU, Indent); }
            else if (LU is IOUnit4462) { WriteLoopUnit((IOUnit4462)LU, Indent); }
            else if (LU is MIO4461ForFanControl) { WriteLoopUnit((MIO4461ForFanControl)LU, Indent); }
            else if (LU is MIO3361ForFanControl) { WriteLoopUnit((MIO3361ForFanControl)LU, Indent); }
            else if (LU is AddressableBeacon4380) { WriteLoopUnit((AddressableBeacon4380)LU, Indent); }
            else if (LU is EnhancedLightIndicator4383) { WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent); }
            else if (LU is LI4418) { WriteLoopUnit((LI4418)LU, Indent); }
            else if (LU is AddressableBaseStationForWirelessUnits4610) { WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent); }
            else if (LU is WirelessPhotoelectricSmokeDetector4601) { WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent); }
            else if (LU is WirelessMCP4614) { WriteLoopUnit((WirelessMCP4614)LU, Indent); }
            else if (LU is AlarmAcknowledgeFacilityControl) { WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent); }
            else if (LU is AspectLazeer) { WriteLoopUnit((AspectLazeer)LU, Indent); }
            else if (LU is AspectNitroGrizzle) { WriteLoopUnit((AspectNitroGrizzle)LU, Indent); }
            else if (LU is GenericEightInEightOut) { WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent); }
        }

        /// <summary>
        /// Writes the template name and sequence number, then each item of the mixed Items list
        /// through the single-item writers, instead of through the grouped input and output
        /// helpers.
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            WL(Indent + "START GENERIC");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // Items are written in collection order, and the first matching type test picks the
            // writer. Items that are none of the four tested types are skipped silently.
            foreach (EBLObject Item in LU.Items)
            {
                if (Item is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)Item, Indent + "\t");
                }
                else if (Item is Input)
                {
                    WriteInput((Input)Item, Indent + "\t");
                }
                else if (Item is RelayOutput)
                {
                    WriteOutput((RelayOutput)Item, Indent + "\t");
                }
                else if (Item is SupervisedVoltageOutput)
                {
                    WriteOutput((SupervisedVoltageOutput)Item, Indent + "\t");
                }
            }
            WL(Indent + "END GENERIC");
        }
        
        /// <summary>
        /// Wraps all units in one LOOPUNITS block, with each unit one tab deeper. For example, an
        /// Indent of "\t" puts each unit's START line at two tabs and its fields at three. An empty
        /// collection gives just the START and END lines.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            WL(Indent + "START LOOPUNITS");
            foreach (LoopUnit LU in LoopUnits)
            {

                WriteLoopUnit(LU, Indent + "\t");
            }
            WL(Indent + "END LOOPUNITS");
        }
        #endregion
        #endregion
        #region reading methods
        #region Wireless

        /// <summary>
        /// Builds a fresh detector and sets fields as their keys appear, in any order. Keys that
        /// never appear keep the constructor's defaults, and unrecognised keys are ignored.
        /// </summary>
        private LoopUnit Read4601()
        {
            // Scratch values filled by Assign through ref, then copied onto the unit.
            string stringtmp = string.Empty;
            uint uinttmp = 0;
            WirelessPhotoelectricSmokeDetector4601 LU = new WirelessPhotoelectricSmokeDetector4601();
            // Reading stops at end of input (null), at an empty token array, or at the line
            // CheckEnd accepts as the 4601 end. Checking Length first keeps an empty line from
            // reaching test[0].
            for (string[] test = NextLine(); test != null && test.Length > 0 && !CheckEnd(test, "4601"); test = NextLine())
            {
                // Keys are matched case-sensitively on the first token. Each sound type needs a
                // value token in test[1], and Enum.Parse throws if that text does not parse as an
                // eSoundType.
                if (test[0] == "NAME") { Assign(ref stringtmp, test); LU.Name = stringtmp; }
                else if (test[0] == "ID") { Assign(ref uinttmp, test); LU.Id = uinttmp; }
                else if (test[0] == "HIGHPRIORITYSOUNDTYPE") { LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), test[1]); }
                else if (test[0] == "LOWPRIORITYSOUNDTYPE") { LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), test[1]); }
                else if (test[0] == "MEDPRIORITYSOUNDTYPE") { LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), test[1]); }
                else if (test[0] == "START")
                {
                    // A nested block is chosen by the token after START, and the unit's output
                    // collection is passed to ReadOutputs to fill.
                    if (test[1] == "OUTPUTS") { ReadOutputs(LU.GetOutputs()); }

                    else if (test[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        // After the points are read, each one's Parent is set to this detector,
                        // which links every point back to the unit that holds it.
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            AP.Parent = LU;
                        }
                    }
                }
            }
            // The detector is returned through the LoopUnit base type.
            return LU;
        }


        #endregion
        #endregion
    }
    #endregion
}
