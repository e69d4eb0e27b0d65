/*
 * Writes each loop unit of a document as a tab-indented text block that opens with "START <tag>"
 * and closes with "END <tag>", and reads three wireless unit types back from such blocks.
 * WriteLoopUnits wraps the units in a LOOPUNITS block and hands each one to the LoopUnit
 * dispatcher, which picks a type-specific writer by runtime type tests. Each writer emits ID and
 * NAME lines and its own settings, plus nested input, output or alarm-point blocks one tab deeper.
 * The readers pull token arrays through NextLine, match the first token as a keyword, and stop at
 * the unit's END line or when lines run out. Writers and readers handle lines strictly in
 * sequence, so blocks must be written and read in document order.
 */
using Newtonsoft.Json;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Handles serialization of the eBeacon Loop Document V2.5.
    /// </summary>
    public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
    {
        /// <summary>
        /// Maps a numeric unit type code to the tag used on both the START and END lines of an
        /// IOUnitBase or KeyLEDUnit block. The codes do not follow tag order: 104 gives
        /// "DALRINOR1200" while 101 gives "DALRINOR1203". Any code outside 101 to 108 gives
        /// "ERROR", so such a unit is still written, framed as "START ERROR" and "END ERROR".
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
        /// Writes a KeyLEDUnit block framed by the tag for its Type, with ID and NAME one tab in
        /// and the input and output blocks nested at that same depth. Unlike the IOUnitBase writer,
        /// it emits no SCI line.
        /// </summary>
        private void WriteLoopUnit(KeyLEDUnit LU, string Indent)
        {
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            // Children get Indent plus one tab so they sit inside the START/END pair. For example,
            // with an Indent of one tab, START is at one tab and the nested input block starts at
            // two.
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            // The END tag is recomputed from the same Type, so it always matches the START tag
            // written above.
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        /// <summary>
        /// Uses the same framing as the KeyLEDUnit writer, but adds an SCI line between ID and
        /// NAME.
        /// </summary>
        private void WriteLoopUnit(IOUnitBase LU, string Indent)
        {
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id.ToString());

            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());  // From V2.5

            WL(Indent + "\tNAME " + LU.Name);

            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        /// <summary>
        /// An MIO3361 block uses a fixed tag rather than one from GetStartEndTag. It adds two
        /// short-circuit alarm flags ahead of its input and output blocks.
        /// </summary>
        private void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            WL(Indent + "START MIO3361");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            // AlarmAtShortCircuit needs at least two entries. Indices 0 and 1 become
            // ALARMWHENSHORTCIRCUIT1 and ALARMWHENSHORTCIRCUIT2, and each value is turned into
            // text by string concatenation.
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0]);  // From V2.5
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1]);  // From V2.5

            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END MIO3361");
        }

        /// <summary>
        /// An MIO4461 block writes SCI like IOUnitBase, then NAME, the two short-circuit flags and
        /// a SERIAL line, in that order, before its inputs and outputs.
        /// </summary>
        private void WriteLoopUnit(MIO4461 LU, string Indent)
        {
            WL(Indent + "START MIO4461");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0]);  // From V2.5
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1]);  // From V2.5

            // The serial is written through ToSaveString rather than ToString; the LI4418 writer
            // uses the same call for its SERIAL line.
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END MIO4461");
        }

        /// <summary>
        /// An ExitLight block has a fixed EXITLIGHT tag, ID and NAME, then its input and output
        /// blocks.
        /// </summary>
        private void WriteLoopUnit(ExitLight LU, string Indent)
        {
            WL(Indent + "START EXITLIGHT");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END EXITLIGHT");
        }


        /// <summary>
        /// MIO3361ForFanControl writes its supervision flag, an optional fan-control link, its
        /// outputs and then the fan settings. It writes no input block, unlike the MIO4461 fan
        /// variant.
        /// </summary>
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO3361FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());

            // A unit with no fan control attached gets no FANCONTROL line. Otherwise the link is
            // stored as the fan control's SystemGlobalFanControlId rather than as a nested object.
            if (LU.FanControl != null)
            {
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            }

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            // These settings are written after the output block, so in the text they follow that
            // nested block's END line rather than the header lines.
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());

            WL(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// Writes the same fields as the MIO3361 fan variant, plus an SCI line after SUPERVISED and
        /// an input block before the outputs.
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
        /// AB4380 blocks carry only ID, NAME and outputs; the LI4383 writer below has the same
        /// shape with its own tag.
        /// </summary>
        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            WL(Indent + "START AB4380");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END AB4380");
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
        /// LI4418 differs from LI4383 only by a SERIAL line written before its outputs.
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
        /// The 4610 base station writes its sequence number under the key SEQUENCENUMBER, not SCI,
        /// and has no nested blocks. Read4610 reads this block back.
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
        /// Inside a 4601 block the order is alarm points, the three sound types, then outputs.
        /// Read4601 matches each line by keyword, so it accepts these lines in any order.
        /// </summary>
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            WL(Indent + "START 4601");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");

            // Each sound type is written with enum ToString, which gives the member name; Read4601
            // turns it back with Enum.Parse. A value with no named member is written as a number,
            // which Enum.Parse also accepts.
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            WL(Indent + "END 4601");
        }

        /// <summary>
        /// A 4614 block carries only ID, NAME and its alarm points. Read4614 reads it back.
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
        /// A null unit writes nothing at all, not even the START line.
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
                // Exactly five pairs are written, each as two bare lines with no keyword: the
                // zone, then the address. Any reader has to rely on position, so pair 0 is the
                // first two lines after START ZONEADDRESSES and pair 4 is lines nine and ten.
                // ZoneAddresses must hold at least five entries.
                for (int p = 0; p < 5; p++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[p].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[p].Address.ToString());

                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END AAFC");
            }
        }

        /// <summary>
        /// Writes a generic unit's template name and sequence number, then each entry of Items in
        /// collection order. The writer for each entry is chosen by its type.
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
                // The first matching test wins, so SupervisedInput stays ahead of Input to reach
                // its own writer even when it is also an Input. Items matching none of the four
                // types produce no lines.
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
                    // Both output kinds go to a WriteOutput overload that the cast selects at
                    // compile time.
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
        /// Dispatches on runtime type: each test casts LU so the compiler picks the type-specific
        /// overload. In the else-if chain the first matching test wins, so a type derived from one
        /// tested earlier, with IOUnitBase tested first, is written by that earlier writer. A unit
        /// matching none of the tests writes nothing.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            if (LU is KeyLEDUnit)
            {
                WriteLoopUnit((KeyLEDUnit)LU, Indent);
            }

            if (LU is IOUnitBase)
            {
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
                // This is the one branch that calls a separately named method rather than a
                // WriteLoopUnit overload.
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
            }
        }

        /// <summary>
        /// Wraps all units in a LOOPUNITS block, writing them in collection order with each unit
        /// one tab deeper than the block's own lines. An empty collection still produces the START
        /// and END lines.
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

        /// <summary>
        /// Builds a 4601 unit from the lines after its START line. It loops until the END 4601
        /// line, a null line or an empty token array. Keys are matched on the first token, so their
        /// order does not matter and unknown keys are skipped. If the input ends early, the partly
        /// filled unit is still returned.
        /// </summary>
        private LoopUnit Read4601()
        {
            string Name = string.Empty;
            uint id = 0;
            BRARINIA.ZENRELIA.Data.Units.WirelessPhotoelectricSmokeDetector4601 LU = new BRARINIA.ZENRELIA.Data.Units.WirelessPhotoelectricSmokeDetector4601();
            string[] items = NextLine();
            while (items != null && items.Length != 0 && !CheckEnd(items, "4601"))
            {
                if (items[0] == "NAME")
                {
                    // Assign parses the tokens into a local variable, which is then copied onto
                    // the unit.
                    Assign(ref Name, items);
                    LU.Name = Name;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref id, items);
                    LU.Id = id;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse matches names case-sensitively here and throws on text that is
                    // neither an eSoundType member name nor a number, which stops the read.
                    LU.HighPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)System.Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), items[1]);
                }
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    LU.LowPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)System.Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), items[1]);
                }
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    LU.MediumPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)System.Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), items[1]);
                }
                else if (items[0] == "START")
                {
                    // Only the OUTPUTS and ALARMPOINTS blocks are handled; a START line naming
                    // anything else is passed over like an unknown key.
                    if (items[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (items[1] == "ALARMPOINTS")
                    {
                        // The points are read into the unit's own collection first, and each is
                        // then given the unit as Parent, so the back-link exists only once the
                        // whole block has been read.
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint ap in LU.GetAlarmPoints())
                        {
                            ap.Parent = LU;
                        }
                    }
                }
                // NextLine runs at the end of every pass, including after a nested block, so the
                // loop resumes at the line after whatever the nested reader consumed.
                items = NextLine();
            }
            return LU;
        }

        /// <summary>
        /// Uses the same loop as Read4601 but ends at END 4610, and recognises only NAME, ID and
        /// SEQUENCENUMBER.
        /// </summary>
        private LoopUnit Read4610()
        {
            string Name = string.Empty;
            uint id = 0;
            var LU = new AddressableBaseStationForWirelessUnits4610();
            string[] items = NextLine();
            while (items != null && items.Length != 0 && !CheckEnd(items, "4610"))
            {
                if (items[0] == "NAME")
                {
                    Assign(ref Name, items);
                    LU.Name = Name;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref id, items);
                    LU.Id = id;
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    // The id local is reused for the sequence number. Because uint is a value
                    // type, LU.Id keeps its earlier value: ID 7 followed by SEQUENCENUMBER 3 gives
                    // Id 7 and SequenceNumber 3.
                    Assign(ref id, items);
                    LU.SequenceNumber = id;
                }
                items = NextLine();
            }
            return LU;
        }

        /// <summary>
        /// Reads a 4614 block until END 4614, recognising only NAME, ID and an ALARMPOINTS block.
        /// </summary>
        private LoopUnit Read4614()
        {
            string Name = string.Empty;
            uint id = 0;
            BRARINIA.ZENRELIA.Data.Units.WirelessMCP4614 LU = new BRARINIA.ZENRELIA.Data.Units.WirelessMCP4614();
            string[] items = NextLine();
            while (items != null && items.Length != 0 && !CheckEnd(items, "4614"))
            {
                if (items[0] == "NAME")
                {
                    Assign(ref Name, items);
                    LU.Name = Name;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref id, items);
                    LU.Id = id;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "ALARMPOINTS")
                    {
                        // As in Read4601, the parent links are set only after ReadAlarmPoints has
                        // filled the collection.
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint ap in LU.GetAlarmPoints())
                        {
                            ap.Parent = LU;
                        }
                    }
                }
                items = NextLine();
            }
            return LU;
        }


    }
}
