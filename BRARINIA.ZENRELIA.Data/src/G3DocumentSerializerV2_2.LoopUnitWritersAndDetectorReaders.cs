/*
 * Writes a detection loop's units as nested, tab-indented text blocks, and reads several detector
 * and wireless unit kinds back from the same format. Each block opens with a START tag line, holds
 * one KEY value line per setting, can nest inputs, outputs, alarm-point or algorithm blocks one
 * tab deeper, and closes with a matching END tag. On the writing side, WriteLoopUnits walks a
 * collection and hands each unit to a dispatcher, which calls the overload for the unit's runtime
 * type; all output goes to the shared writer through SW or _SW. On the reading side, each Read
 * method pulls tokenised lines from the shared NextLine source until its END tag and sets the
 * matching member for each key.
 */
using System;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using SETTER = System.Action<string[]>;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Document serializer for version 2.2 file format.
    /// </summary>
    public partial class G3DocumentSerializerV2_2 : IDocumentSerializer
    {
        /// <summary>
        /// Writes the loop unit.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            // Values are joined to the key by plain string concatenation, so enum settings are
            // written as their names; for example, with Indent "\t" and ID 7 the second line is
            // "\t\tID 7". The nested outputs block is written one tab deeper than the unit's own
            // keys.
            _SW.WriteLine(Indent + "START ASB3378");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END ASB3378");
        }

        /// <summary>
        /// Writes the loop unit.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            // Has the same layout as the ASB3378 block, except for its tag and an extra HIGHSOUND
            // line. That line is written after the nested outputs block, not with the other scalar
            // keys.
            _SW.WriteLine(Indent + "START ASB3379");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "\tHIGHSOUND " + LU.HighSoundOutput);            
            _SW.WriteLine(Indent + "END ASB3379");
        }

        /// <summary>
        /// Writes the loop unit.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START MIO3361");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);

            // The two short-circuit settings become numbered keys 1 and 2, taken from indexes 0
            // and 1. AlarmAtShortCircuit must therefore hold at least two entries, or the indexing
            // fails before any block content after NAME is written.
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0]);
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1]);

            // The inputs block is written before the outputs block, and both sit one tab deeper
            // than the unit's keys.
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END MIO3361");
        }

        /// <summary>
        /// Writes the exit light loop unit.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(ExitLight LU, string Indent)
        {
            // Writes only identity plus the nested inputs and outputs; an exit light has no
            // unit-specific scalar settings in this format.
            _SW.WriteLine(Indent + "START EXITLIGHT");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END EXITLIGHT");
        }

        /// <summary>
        /// Writes the loop unit.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            SW.WriteLine(Indent + "START MIO3361FORFANCONTROL");
            SW.WriteLine(Indent + "\tID " + LU.Id);
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "\tSUPERVISED " + LU.InputSupervised);
            // The fan control is written as a reference by its SystemGlobalFanControlId, not
            // inline. The whole FANCONTROL line is left out when no fan control is attached, so
            // this key may be absent from the block.
            if (LU.FanControl != null)
            {
                SW.WriteLine(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId);
            }
            // The outputs block sits between the optional FANCONTROL line and the latch, enhanced,
            // fault-time and activation settings that follow it.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            SW.WriteLine(Indent + "\tLATCHOUTPUT " + LU.OutputLatched);
            SW.WriteLine(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched);
            SW.WriteLine(Indent + "\tENHANCED " + LU.EnhancedFanControl);
            SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime);
            SW.WriteLine(Indent + "\tACTIVATION " + LU.Activation);
            SW.WriteLine(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// Writes the loop unit.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            // The file tag AB4380 differs from the type name, and only identity and the outputs
            // block are written.
            _SW.WriteLine(Indent + "START AB4380");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END AB4380");
        }

        /// <summary>
        /// Writes the loop unit.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            // Like the beacon block, this holds only identity and outputs, under the short tag
            // LI4383.
            _SW.WriteLine(Indent + "START LI4383");
            _SW.WriteLine(Indent + "\tID " + LU.Id);
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END LI4383");
        }

        /// <summary>
        /// Writes the loop unit.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            // The base station has no inputs, outputs or alarm points here, only SEQUENCENUMBER.
            // This block is the shape that Read4610 parses, ending at the END 4610 line.
            SW.WriteLine(Indent + "START 4610");
            SW.WriteLine(Indent + "\tID " + LU.Id);
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            SW.WriteLine(Indent + "END 4610");
        }

        /// <summary>
        /// Writes the loop unit.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4601");
            SW.WriteLine(Indent + "\tID " + LU.Id);
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            // Alarm points are written first, then the three sound-type names, then outputs.
            // Read4601 matches each line by its first token, so it does not depend on this order
            // of scalar keys.
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            SW.WriteLine(Indent + "END 4601");
        }

        /// <summary>
        /// Writes the loop unit.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            // A null unit writes nothing at all. The dispatcher only reaches this overload after a
            // type test, which is false for null, so this check matters only for direct calls.
            if (LU != null)
            {
                SW.WriteLine(Indent + "START AAFC");
                SW.WriteLine(Indent + "\tID " + LU.Id);
                SW.WriteLine(Indent + "\tNAME " + LU.Name);
                SW.WriteLine(Indent + "\tAAFZONE " + LU.AAFCZone);
                SW.WriteLine(Indent + "\tTYPE " + LU.AAFCType);
                // Exactly five zone/address pairs are written, each as two bare lines (zone, then
                // address) with no key. Their meaning comes only from position, and ZoneAddresses
                // must hold at least five entries.
                SW.WriteLine(Indent + "\tSTART ZONEADDRESSES");
                for (int i = 0; i < 5; i++)
                {
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Zone);
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Address);
                }
                SW.WriteLine(Indent + "\tEND ZONEADDRESSES");
                SW.WriteLine(Indent + "END AAFC");
            }
        }

        /// <summary>
        /// Dispatches a loop unit to the appropriate write API.
        /// </summary>
        /// <param name="LU">The loop unit to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnit(LoopUnit LU, String Indent)
        {
            // Tests the runtime type in a fixed order, and the first match wins. A type listed
            // here that derives from a type listed earlier would be caught by the earlier test, so
            // more derived types need to come before their bases. A null unit, or a type not
            // listed, writes nothing and raises no error.
            if (LU is Repeater4585)
            {
                // The cast gives the argument a static type that selects the specific overload.
                // Without it, overload resolution would pick this LoopUnit method again and
                // recurse.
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
            else if (LU is OPT4401)
            {
                WriteLoopUnit((OPT4401)LU, Indent);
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
            else if (LU is SU23364)
            {
                WriteLoopUnit((SU23364)LU, Indent);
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
            else if (LU is AddressableBaseStationForWirelessUnits4610)
            {
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            }
            else if (LU is WirelessPhotoelectricSmokeDetector4601)
            {
                WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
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
        }

        /// <summary>
        /// Writes the loop units.
        /// </summary>
        /// <param name="LoopUnits">The loop units to write.</param>
        /// <param name="Indent">The indentation to use.</param>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            // Units are written in the collection's enumeration order, each one tab deeper than
            // the LOOPUNITS tags. An empty collection still writes the START/END pair.
            _SW.WriteLine(Indent + "START LOOPUNITS");

            foreach (LoopUnit loopUnit in LoopUnits)
            {
                WriteLoopUnit(loopUnit, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END LOOPUNITS");
        }

        /// <summary>
        /// Reads a 4601 loop unit.
        /// </summary>
        /// <returns>A 4601 wireless photoelectric smoke detector.</returns>
        private LoopUnit Read4601()
        {
            // Name and ID are parsed into locals through Assign and then copied onto the new unit.
            // Every reader in this file follows this pattern.
            String Name = String.Empty;
            UInt32 ID = 0;
            WirelessPhotoelectricSmokeDetector4601 NewLoopUnit = new WirelessPhotoelectricSmokeDetector4601();
            String[] Parts = NextLine();
            // The loop ends when NextLine returns null, returns an empty token array, or CheckEnd
            // matches tag 4601. Lines with unrecognised keys are skipped, so keys may come in any
            // order and repeated keys keep the last value.
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "4601"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    NewLoopUnit.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref ID, Parts);
                    NewLoopUnit.Id = ID;
                }
                else if (Parts[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse expects the enum name the writer produced, and it is
                    // case-sensitive in this overload. An unknown name throws ArgumentException,
                    // and a line with no second token fails on Parts[1].
                    NewLoopUnit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Parts[1]);
                }
                else if (Parts[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    NewLoopUnit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Parts[1]);
                }
                else if (Parts[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    NewLoopUnit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Parts[1]);
                }
                else if (Parts[0] == "START")
                {
                    // A START line is routed by its second token. Any other nested block name is
                    // ignored at this line, and its inner lines are then read by this loop like
                    // ordinary keys.
                    if (Parts[1] == "OUTPUTS")
                    {
                        ReadOutputs(NewLoopUnit.GetOutputs());
                    }
                    else if (Parts[1] == "ALARMPOINTS")
                    {
                        // The alarm-point array comes from the unit and is filled in place by
                        // ReadAlarmPoints. Each point then gets Parent set to the unit, so the
                        // points link back to the detector that owns them.
                        AlarmPoint[] alarmPoints = NewLoopUnit.GetAlarmPoints();
                        ReadAlarmPoints(alarmPoints);
                        foreach (AlarmPoint alarmPoint in alarmPoints)
                        {
                            alarmPoint.Parent = NewLoopUnit;
                        }
                    }
                }
                // Advancing here after a nested read continues from wherever the nested reader
                // left the shared line source.
                Parts = NextLine();
            }
            return NewLoopUnit;
        }

        /// <summary>
        /// Reads a 4610 loop unit.
        /// </summary>
        /// <returns>A 4610 addressable base station for wireless units.</returns>
        private LoopUnit Read4610()
        {
            String Name = String.Empty;
            UInt32 ID = 0;
            // SequenceNumber is parsed as an unsigned value through Assign, the same way as ID,
            // and then copied to the unit.
            UInt32 SequenceNumber = 0;
            AddressableBaseStationForWirelessUnits4610 NewLoopUnit = new AddressableBaseStationForWirelessUnits4610();
            String[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "4610"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    NewLoopUnit.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref ID, Parts);
                    NewLoopUnit.Id = ID;
                }
                else if (Parts[0] == "SEQUENCENUMBER")
                {
                    Assign(ref SequenceNumber, Parts);
                    NewLoopUnit.SequenceNumber = SequenceNumber;
                }
                Parts = NextLine();
            }
            return NewLoopUnit;
        }

        /// <summary>
        /// Reads an OPT4301 loop unit.
        /// </summary>
        /// <returns>An OPT4301 smoke detector.</returns>
        private LoopUnit ReadOPT4301()
        {
            String Name = String.Empty;
            UInt32 ID = 0;
            OPT4301 NewLoopUnit = new OPT4301();
            String[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "OPT4301"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    NewLoopUnit.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref ID, Parts);
                    NewLoopUnit.Id = ID;
                }
                else if (Parts[0] == "START")
                {
                    // OPT4301 accepts two nested blocks, alarm points and the algorithm data list.
                    // Any other START line is ignored, and its content falls through to this loop.
                    if (Parts[1] == "ALARMPOINTS")
                    {
                        AlarmPoint[] alarmPoints = NewLoopUnit.GetAlarmPoints();
                        ReadAlarmPoints(alarmPoints);
                        foreach (AlarmPoint alarmPoint in alarmPoints)
                        {
                            alarmPoint.Parent = NewLoopUnit;
                        }
                    }
                    else if (Parts[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array for
                        // ReadAlgorithmDataList. The integer arguments 0 and 2 are passed through
                        // to that method, which alone defines their meaning; AMD4400 and OPT4401
                        // pass different pairs.
                        ReadAlgorithmDataList(new AlgorithmData[] { NewLoopUnit.AlgorithmData }, 0, 2);
                    }
                }
                Parts = NextLine();
            }
            return NewLoopUnit;
        }

        /// <summary>
        /// Reads an aspect lazer loop unit.
        /// </summary>
        /// <returns>An aspect lazer.</returns>
        private LoopUnit ReadAspectLazeer()
        {
            String Name = String.Empty;
            UInt32 ID = 0;
            // Holds the time channel parsed for ALTERNATIVETYPETIMECHANNEL before it is stored on
            // SpecificInformation. A repeated key overwrites it, and the last one wins.
            EBLObject ALTTimeChannel = null;
            AspectLazeer NewLoopUnit = new AspectLazeer();
            String[] Parts = NextLine();
            // The block for AspectLazeer ends at the tag ASPECTLAZEER. Only START ALARMPOINTS is
            // handled as a nested block here.
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "ASPECTLAZEER"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    NewLoopUnit.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref ID, Parts);
                    NewLoopUnit.Id = ID;
                }
                else if (Parts[0] == "DISABLETIME")
                {
                    // The ID local is reused as scratch for the disable time. The unit's Id was
                    // already copied from it, and a later ID line sets it again, so Id is
                    // unaffected. The unsigned value is cast to int; in an unchecked context
                    // 4294967295 would become -1.
                    Assign(ref ID, Parts);
                    NewLoopUnit.SpecificInformation.DisableTime = (int)ID;
                }
                else if (Parts[0] == "DETECTIONTYPE")
                {
                    // The parsed enum value is mapped through Application.Instance to the
                    // detection-type object that SpecificInformation stores. The alternative type
                    // on the next key uses the same lookup.
                    NewLoopUnit.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), Parts[1]));
                }
                else if (Parts[0] == "ALTERNATIVETYPE")
                {
                    NewLoopUnit.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), Parts[1]));
                }
                else if (Parts[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    // AssignTimeChannel fills the local by reference, and the result is then
                    // assigned to SpecificInformation.
                    AssignTimeChannel(ref ALTTimeChannel, Parts);
                    NewLoopUnit.SpecificInformation.AlternativeTypeTimeChannel = ALTTimeChannel;
                }
                else if (Parts[0] == "START" && Parts[1] == "ALARMPOINTS")
                {
                    AlarmPoint[] alarmPoints = NewLoopUnit.GetAlarmPoints();
                    ReadAlarmPoints(alarmPoints);
                    foreach (AlarmPoint alarmPoint in alarmPoints)
                    {
                        alarmPoint.Parent = NewLoopUnit;
                    }
                }
                Parts = NextLine();
            }
            return NewLoopUnit;
        }

        /// <summary>
        /// Reads an aspect Nitro Grizzle loop unit.
        /// </summary>
        /// <returns>An aspect Nitro Grizzle.</returns>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            String Name = String.Empty;
            UInt32 ID = 0;
            AspectNitroGrizzle NewLoopUnit = new AspectNitroGrizzle();
            String[] Parts = NextLine();
            // Follows the same loop as the AspectLazeer reader, but DISABLETIME is stored directly
            // on the unit rather than on SpecificInformation, and there are no detection-type
            // keys.
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "ASPECTNITROGRIZZLE"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    NewLoopUnit.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref ID, Parts);
                    NewLoopUnit.Id = ID;
                }
                else if (Parts[0] == "DISABLETIME")
                {
                    // As in ReadAspectLazeer, the ID local is reused as scratch and then cast to
                    // int. The already assigned Id is not changed by this.
                    Assign(ref ID, Parts);
                    NewLoopUnit.DisableTime = (int)ID;
                }
                else if (Parts[0] == "START" && Parts[1] == "ALARMPOINTS")
                {
                    AlarmPoint[] alarmPoints = NewLoopUnit.GetAlarmPoints();
                    ReadAlarmPoints(alarmPoints);
                    foreach (AlarmPoint alarmPoint in alarmPoints)
                    {
                        alarmPoint.Parent = NewLoopUnit;
                    }
                }
                Parts = NextLine();
            }
            return NewLoopUnit;
        }

        /// <summary>
        /// Reads an AMD4400 loop unit.
        /// </summary>
        /// <returns>An AMD4400 smoke detector.</returns>
        private LoopUnit ReadAMD4400()
        {
            String Name = String.Empty;
            UInt32 ID = 0;
            AMD4400 NewLoopUnit = new AMD4400();
            String[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "AMD4400"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    NewLoopUnit.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref ID, Parts);
                    NewLoopUnit.Id = ID;
                }
                else if (Parts[0] == "SDDISTC")
                {
                    // The time channel field is passed by reference, so AssignTimeChannel writes
                    // straight into the unit with no intermediate local.
                    AssignTimeChannel(ref NewLoopUnit.SmokeDetectorDisableTimeChannel, Parts);
                }
                else if (Parts[0] == "START")
                {
                    if (Parts[1] == "ALARMPOINTS")
                    {
                        AlarmPoint[] alarmPoints = NewLoopUnit.GetAlarmPoints();
                        ReadAlarmPoints(alarmPoints);
                        foreach (AlarmPoint alarmPoint in alarmPoints)
                        {
                            alarmPoint.Parent = NewLoopUnit;
                        }
                    }
                    else if (Parts[1] == "ALGORITHMDATALIST")
                    {
                        // The pattern is the same as in ReadOPT4301, but with arguments 4 and 78
                        // passed through to ReadAlgorithmDataList unchanged.
                        ReadAlgorithmDataList(new AlgorithmData[] { NewLoopUnit.AlgorithmData }, 4, 78);
                    }
                }
                Parts = NextLine();
            }
            return NewLoopUnit;
        }

        /// <summary>
        /// Reads an CO Detector loop unit.
        /// </summary>
        /// <returns>A CO Detector.</returns>
        private LoopUnit ReadCODetector()
        {
            String Name = String.Empty;
            UInt32 ID = 0;
            Boolean Result = false;
            MultiDetectorWithCO4402 NewLoopUnit = new MultiDetectorWithCO4402();
            String[] Parts = NextLine();
            // The MultiDetectorWithCO4402 block is closed by the tag CODETECTOR, not by a tag
            // formed from the type name.
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "CODETECTOR"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    NewLoopUnit.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref ID, Parts);
                    NewLoopUnit.Id = ID;
                }
                else if (Parts[0] == "SMOKEONLYREQUIRECO")
                {
                    // SMOKEONLYREQUIRECO is parsed into the Boolean local through Assign and then
                    // copied to the unit. Without this key the unit keeps its constructed default.
                    Assign(ref Result, Parts);
                    NewLoopUnit.SmokeOnlyRequireCO = Result;
                }
                else if (Parts[0] == "START" && Parts[1] == "ALARMPOINTS")
                {
                    AlarmPoint[] alarmPoints = NewLoopUnit.GetAlarmPoints();
                    ReadAlarmPoints(alarmPoints);
                    foreach (AlarmPoint alarmPoint in alarmPoints)
                    {
                        alarmPoint.Parent = NewLoopUnit;
                    }
                }
                Parts = NextLine();
            }
            return NewLoopUnit;
        }

        /// <summary>
        /// Reads an OPT4401 loop unit.
        /// </summary>
        /// <returns>An OPT4401 smoke detector.</returns>
        private LoopUnit ReadOPT4401()
        {
            String Name = String.Empty;
            UInt32 ID = 0;
            OPT4401 NewLoopUnit = new OPT4401();
            String[] Parts = NextLine();
            while (Parts != null && Parts.Length > 0 && !CheckEnd(Parts, "OPT4401"))
            {
                if (Parts[0] == "NAME")
                {
                    Assign(ref Name, Parts);
                    NewLoopUnit.Name = Name;
                }
                else if (Parts[0] == "ID")
                {
                    Assign(ref ID, Parts);
                    NewLoopUnit.Id = ID;
                }
                else if (Parts[0] == "START")
                {
                    if (Parts[1] == "ALARMPOINTS")
                    {
                        AlarmPoint[] alarmPoints = NewLoopUnit.GetAlarmPoints();
                        ReadAlarmPoints(alarmPoints);
                        foreach (AlarmPoint alarmPoint in alarmPoints)
                        {
                            alarmPoint.Parent = NewLoopUnit;
                        }
                    }
                    else if (Parts[1] == "ALGORITHMDATALIST")
                    {
                        // This reader has the same shape as ReadAMD4400 without the time-channel
                        // key. It passes 4 and 79 through to ReadAlgorithmDataList.
                        ReadAlgorithmDataList(new AlgorithmData[] { NewLoopUnit.AlgorithmData }, 4, 79);
                    }
                }
                Parts = NextLine();
            }
            // The unit is returned even if the loop ended at end of input rather than at its END
            // tag. Any key not seen keeps the value set by the unit's constructor.
            return NewLoopUnit;
        }
    }
}
