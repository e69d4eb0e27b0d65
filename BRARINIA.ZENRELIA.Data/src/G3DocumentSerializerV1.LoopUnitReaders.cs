/*
 * Rebuilds the loop-unit objects of a document from a line-based text format, one private reader
 * per unit type, as part of the G3DocumentSerializerV1 partial class. Each reader creates an empty
 * unit, pulls tokenised lines with NextLine until CheckEnd matches that unit's END tag or no line
 * comes back, and chooses a branch by the first token. Nested blocks opened by a "START <section>"
 * line go to shared section readers such as ReadAlarmPoints, ReadOutputs, ReadInputs and
 * ReadAlgorithmDataList, which take their lines from the same reader, and the unit's loop then
 * carries on with the line after them. Lines whose key matches no branch are skipped, so unknown
 * keys do not stop a load. A few readers also rely on serializer state: _Doc supplies internal
 * time channels and _CurrentControlUnit resolves fan controls.
 */
using System;

using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;

using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Collections;

using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;

using BRARINIA.ZENRELIA.Data.Units;


using Debug = BRARINIA.ZENRELIA.Debug;

using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1 : IDocumentSerializer
    {
        #region Private members :

        /// <summary>
        /// Builds a WirelessPhotoelectricSmokeDetector4601 from the lines up to END4601, taking
        /// NAME, ID and an ALARMPOINTS section; the unit is returned even when no END tag is found.
        /// </summary>
        private LoopUnit Read4601()
        {
            string name = string.Empty;
            UInt32 id = 0;
            WirelessPhotoelectricSmokeDetector4601 loopUnit_4601 = new WirelessPhotoelectricSmokeDetector4601();

            // The loop ends on a null result, an empty token array or the END4601 line; any line
            // that matches no branch below is skipped by the if chain.
            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END4601"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    // Assign fills the local by ref from the tokens, and the result is then copied
                    // onto the unit.
                    Assign(ref name, parts);
                    loopUnit_4601.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_4601.Id = id;
                }
                else if (parts[0] == "START" && parts[1] == "ALARMPOINTS")
                {
                    // ReadAlarmPoints reads the whole section into the unit's alarm point
                    // collection; the loop header's NextLine then continues with the line that
                    // follows.
                    ReadAlarmPoints(loopUnit_4601.GetAlarmPoints());
                    // Every alarm point gets a back-reference to its owning unit, and this runs
                    // after the read so that each point created by the section is covered.
                    foreach (var alarmPoint in loopUnit_4601.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit_4601;
                    }
                }
            }

            return loopUnit_4601;
        }

        /// <summary>
        /// Only NAME and ID are read for this unit; any other line up to END4610 is skipped.
        /// </summary>
        private LoopUnit Read4610() // AddressableBaseStationForWirelessUnits4610
        {
            string name = string.Empty;
            UInt32 id = 0;

            AddressableBaseStationForWirelessUnits4610 loopUnit_4610 = new AddressableBaseStationForWirelessUnits4610();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END4610"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_4610.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_4610.Id = id;
                }
            }

            return loopUnit_4610;
        }

        /// <summary>
        /// Builds an OPT4301 from the lines up to ENDOPT4301: name, id, an ALARMPOINTS section and
        /// an ALGORITHMDATALIST section, in any order.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string name = string.Empty;
            UInt32 id = 0;

            OPT4301 loopUnit_OPT4301 = new OPT4301();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDOPT4301"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_OPT4301.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_OPT4301.Id = id;
                }
                else if (parts[0] == "START")
                {
                    // On a START line the section name must be the second token, since parts[1] is
                    // read without a length check.
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit_OPT4301.GetAlarmPoints());
                        foreach (var alarmPoint in loopUnit_OPT4301.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit_OPT4301;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array to fit
                        // ReadAlgorithmDataList's parameter; the arguments 0 and 2 are passed as
                        // given, where the AHD3308 reader passes 1 and 3.
                        ReadAlgorithmDataList(new AlgorithmData[] { loopUnit_OPT4301.AlgorithmData }, 0, 2);
                    }
                }
            }

            return loopUnit_OPT4301;
        }

        /// <summary>
        /// Same layout as the OPT4301 reader, ended by ENDAHD3308; only the constant arguments
        /// given to ReadAlgorithmDataList differ.
        /// </summary>
        private LoopUnit ReadAHD3308() // AHD3308
        {
            string name = string.Empty;
            UInt32 id = 0;

            AHD3308 loopUnit_AHD3308 = new AHD3308();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDAHD3308"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_AHD3308.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_AHD3308.Id = id;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit_AHD3308.GetAlarmPoints());
                        foreach (var alarmPoint in loopUnit_AHD3308.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit_AHD3308;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        // The AHD3308 AlgorithmData goes in as a one-element array, with 1 and 3
                        // as the constant arguments.
                        ReadAlgorithmDataList(new AlgorithmData[] { loopUnit_AHD3308.AlgorithmData }, 1, 3);
                    }
                }
            }

            return loopUnit_AHD3308;
        }

        /// <summary>
        /// Builds an AlarmAcknowledgeFacilityControl from the lines up to ENDAAFC: name, id, its
        /// AAF zone and a fixed block of five zone and address pairs.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string name = string.Empty;
            UInt32 id = 0;

            AlarmAcknowledgeFacilityControl loopUnit_AlarmAcknowledgeFacilityControl = new AlarmAcknowledgeFacilityControl();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDAAFC"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_AlarmAcknowledgeFacilityControl.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_AlarmAcknowledgeFacilityControl.Id = id;
                }
                else if (parts[0] == "AAFZONE")
                {
                    // The id local is reused here; by this point any ID line has already been
                    // copied to the unit, so Id is not changed when AAFZONE follows it.
                    Assign(ref id, parts);
                    loopUnit_AlarmAcknowledgeFacilityControl.AAFCZone = id;
                }
                else if (parts[0] == "START" && parts[1] == "ZONEADDRESSES")
                {
                    // The block is read by position and not by key: exactly ten lines, alternating
                    // zone then address, fill entries 0 to 4, so lines "3" then "17" give entry 0
                    // Zone 3 and Address 17.
                    for (int i = 0; i < 5; i++)
                    {
                        parts = NextLine();
                        // UInt32.Parse on the first token throws on text that is not a number, on
                        // a negative value or on a value above 4294967295, and a null line here
                        // throws before parsing.
                        loopUnit_AlarmAcknowledgeFacilityControl.ZoneAddresses[i].Zone = UInt32.Parse(parts[0]);
                        parts = NextLine();
                        loopUnit_AlarmAcknowledgeFacilityControl.ZoneAddresses[i].Address = UInt32.Parse(parts[0]);
                    }
                }
            }

            return loopUnit_AlarmAcknowledgeFacilityControl;
        }

        /// <summary>
        /// Builds an AMD4300 multi-sensor from the lines up to ENDAMD4300, with a FUNCTIONALITY
        /// setting that decides how its algorithm data is read.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            string name = string.Empty;
            UInt32 id = 0;
            AMD4300 loopUnit_AMD4300 = new AMD4300();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDAMD4300"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_AMD4300.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_AMD4300.Id = id;
                }
                else if (parts[0] == "FUNCTIONALITY")
                {
                    // Functionality is passed to Assign by ref, which C# allows only because it is
                    // a field and not a property.
                    Assign(ref loopUnit_AMD4300.Functionality, parts);
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit_AMD4300.GetAlarmPoints());
                        foreach (var alarmPoint in loopUnit_AMD4300.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit_AMD4300;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        // Both smoke and heat algorithm data go to the multi-sensor reader
                        // together with Functionality, so the FUNCTIONALITY line must come before
                        // this section; if it comes later, the value the unit was constructed with
                        // is used.
                        ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { loopUnit_AMD4300.SmokeAlgorithmData, loopUnit_AMD4300.HeatAlgorithmData }, loopUnit_AMD4300.Functionality);
                    }
                }
            }

            return loopUnit_AMD4300;
        }

        /// <summary>
        /// Builds an MCP3333 from the lines up to ENDMCP3333, taking NAME, ID and an ALARMPOINTS
        /// section.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            string name = string.Empty;
            UInt32 id = 0;

            MCP3333 loopUnit_MCP3333 = new MCP3333();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDMCP3333"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_MCP3333.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_MCP3333.Id = id;
                }
                else if (parts[0] == "START" && parts[1] == "ALARMPOINTS")
                {
                    // Reads the section first so that the loop below can post-process every alarm
                    // point that was created.
                    ReadAlarmPoints(loopUnit_MCP3333.GetAlarmPoints());
                    foreach (var alarmPoint in loopUnit_MCP3333.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit_MCP3333;
                        // Each alarm point is bound to the first internal time channel of the
                        // document being loaded, so _Doc and its InternalTimeChannels must already
                        // exist when this reader runs, and this assignment takes the place of any
                        // value set during the section read.
                        alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }

            return loopUnit_MCP3333;
        }

        /// <summary>
        /// Builds a ZI12821 in the same way as the 4601 reader: name, id and an ALARMPOINTS
        /// section, ended by ENDZI12821.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string name = string.Empty;
            UInt32 id = 0;

            ZI12821 loopUnit_ZI12821 = new ZI12821();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDZI12821"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_ZI12821.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_ZI12821.Id = id;
                }
                else if (parts[0] == "START" && parts[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit_ZI12821.GetAlarmPoints());
                    foreach (var alarmPoint in loopUnit_ZI12821.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit_ZI12821;
                    }
                }
            }

            return loopUnit_ZI12821;
        }

        /// <summary>
        /// Builds an SCI4370 from the lines up to ENDSCI4370, reading its name, id and sequence
        /// number.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            string name = string.Empty;
            UInt32 id = 0;
            
            SCI4370 loopUnit_SCI4370 = new SCI4370();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDSCI4370"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_SCI4370.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_SCI4370.Id = id;
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER is parsed into the shared id local and then copied; the
                    // unit's Id keeps the value it was given earlier.
                    Assign(ref id, parts);
                    loopUnit_SCI4370.SequenceNumber = id;
                }
            }

            return loopUnit_SCI4370;
        }

        /// <summary>
        /// Only NAME and ID are read for this unit; other lines up to ENDEPS3366 are skipped.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            string name = string.Empty;
            UInt32 id = 0;
            
            EPS3366 loopUnit_EPS3366 = new EPS3366();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDEPS3366"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_EPS3366.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_EPS3366.Id = id;
                }
            }

            return loopUnit_EPS3366;
        }

        /// <summary>
        /// Builds an SU23364 from the lines up to ENDSU23364: name, id, the FDC flag and an OUTPUTS
        /// section.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string name = string.Empty;
            UInt32 id = 0;

            SU23364 loopUnit_SU23364 = new SU23364();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDSU23364"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_SU23364.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_SU23364.Id = id;
                }
                else if (parts[0] == "FDC")
                {
                    // FireDoorClosing is filled by ref straight from the tokens, which works
                    // because it is a field.
                    Assign(ref loopUnit_SU23364.FireDoorClosing, parts);
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    // ReadOutputs fills the unit's output collection from the section's lines.
                    ReadOutputs(loopUnit_SU23364.GetOutputs());
                }
            }

            return loopUnit_SU23364;
        }

        /// <summary>
        /// Builds an ASI3377 from the lines up to ENDASI3377: name, id, three sound types keyed by
        /// priority and an OUTPUTS section.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string name = string.Empty;
            UInt32 id = 0;

            ASI3377 loopUnit_ASI3377 = new ASI3377();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDASI3377"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_ASI3377.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_ASI3377.Id = id;
                }
                else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse matches the second token against eSoundType names
                    // case-sensitively, also accepts a numeric string, and throws
                    // ArgumentException for text that fits neither.
                    loopUnit_ASI3377.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit_ASI3377.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit_ASI3377.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    ReadOutputs(loopUnit_ASI3377.GetOutputs());
                }
            }

            return loopUnit_ASI3377;
        }

        /// <summary>
        /// Takes the same keys and sections as the ASI3377 reader, ended by ENDASB3378, and fills
        /// an ASB3378.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string name = string.Empty;
            UInt32 id = 0;

            ASB3378 loopUnit_ASB3378 = new ASB3378();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDASB3378"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_ASB3378.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_ASB3378.Id = id;
                }
                else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // The sound type names follow the same Enum.Parse rules as in the ASI3377
                    // reader.
                    loopUnit_ASB3378.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit_ASB3378.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit_ASB3378.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    ReadOutputs(loopUnit_ASB3378.GetOutputs());
                }
            }

            return loopUnit_ASB3378;
        }

        /// <summary>
        /// Builds an MIO3361 from the lines up to ENDMIO3361: name, id, two alarm-at-short-circuit
        /// flags and OUTPUTS and INPUTS sections.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string name = string.Empty;
            UInt32 id = 0;
            bool valueBool = false;

            MIO3361 loopUnit_MIO3361 = new MIO3361();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDMIO3361"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_MIO3361.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_MIO3361.Id = id;
                }
                else if (parts[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    // The key's number is one higher than the array slot: ALARMWHENSHORTCIRCUIT1
                    // sets index 0 and ALARMWHENSHORTCIRCUIT2 sets index 1; both go through the
                    // one valueBool local.
                    Assign(ref valueBool, parts);
                    loopUnit_MIO3361.AlarmAtShortCircuit[0] = valueBool;
                }
                else if (parts[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref valueBool, parts);
                    loopUnit_MIO3361.AlarmAtShortCircuit[1] = valueBool;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "OUTPUTS")
                    {
                        ReadOutputs(loopUnit_MIO3361.GetOutputs());
                    }
                    else if (parts[1] == "INPUTS")
                    {
                        // Inputs are read with false as the second argument, as in the 9902 and
                        // 9904 readers.
                        ReadInputs(loopUnit_MIO3361.GetInputs(), false);
                    }
                }
            }

            return loopUnit_MIO3361;
        }

        /// <summary>
        /// Builds an MIO3361ForFanControl from the lines up to ENDMIO3361FORFANCONTROL: name, id,
        /// supervision and latch flags, a link to a fan control and an OUTPUTS section.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            string name = string.Empty;
            bool b = false;
            UInt32 id = 0;

            MIO3361ForFanControl loopUnit = new MIO3361ForFanControl();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDMIO3361FORFANCONTROL"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit.Id = id;
                }
                else if (parts[0] == "SUPERVISED")
                {
                    // The local b is shared by SUPERVISED and LATCHOUTPUT; each value is copied to
                    // the unit right away, so reusing it does not mix the two.
                    Assign(ref b, parts);
                    loopUnit.InputSupervised = b;
                }
                else if (parts[0] == "FANCONTROL")
                {
                    Assign(ref id, parts);
                    // The fan control is found by global id on _CurrentControlUnit, which must be
                    // set before this reader runs; the byte cast keeps only the low eight bits in
                    // an unchecked context, so a stored 257 would be looked up as 1.
                    loopUnit.FanControl = _CurrentControlUnit.FindFanControlWithGlobalId((byte)id);
                }
                else if (parts[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, parts);
                    loopUnit.OutputLatched = b;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "OUTPUTS")
                    {
                        ReadOutputs(loopUnit.GetOutputs());
                    }
                    else if (parts[1] == "INPUTS")
                    {
                        // The INPUTS section is read through and dropped up to its ENDINPUTS line,
                        // so the unit's inputs keep the values they were constructed with, and the
                        // outer loop carries on with the next line.
                        do
                        {
                            parts = NextLine();
                        } while (!CheckEnd(parts, "ENDINPUTS"));
                    }
                }
            }

            return loopUnit;
        }

        /// <summary>
        /// Builds an AddressableBeacon4380 from the lines up to ENDAB4380, taking name, id and an
        /// OUTPUTS section.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string name = string.Empty;
            UInt32 id = 0;

            AddressableBeacon4380 loopUnit_AddressableBeacon = new AddressableBeacon4380();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "ENDAB4380"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_AddressableBeacon.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_AddressableBeacon.Id = id;
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    ReadOutputs(loopUnit_AddressableBeacon.GetOutputs());
                }
            }

            return loopUnit_AddressableBeacon;
        }


        /// <summary>
        /// Builds a TwoOutputs9901 from the lines up to END9901: name, id and an OUTPUTS section.
        /// </summary>
        private LoopUnit Read9901()
        {
            string name = string.Empty;
            UInt32 id = 0;

            TwoOutputs9901 loopUnit_9901 = new TwoOutputs9901();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END9901"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_9901.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_9901.Id = id;
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    ReadOutputs(loopUnit_9901.GetOutputs());
                }
            }

            return loopUnit_9901;
        }

        /// <summary>
        /// Builds a TwoInputs9902 from the lines up to END9902: name, id and an INPUTS section.
        /// </summary>
        private LoopUnit Read9902()
        {
            string name = string.Empty;
            UInt32 id = 0;

            TwoInputs9902 loopUnit_9902 = new TwoInputs9902();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END9902"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_9902.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_9902.Id = id;
                }
                else if (parts[0] == "START" && parts[1] == "INPUTS")
                {
                    ReadInputs(loopUnit_9902.GetInputs(), false);
                }
            }

            return loopUnit_9902;
        }

        /// <summary>
        /// Builds a ZoneInterface9903 from the lines up to END9903: name, id and an ALARMPOINTS
        /// section whose points get this unit as Parent.
        /// </summary>
        private LoopUnit Read9903()
        {
            string name = string.Empty;
            UInt32 id = 0;

            ZoneInterface9903 loopUnit_9903 = new ZoneInterface9903();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END9903"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_9903.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_9903.Id = id;
                }
                else if (parts[0] == "START" && parts[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit_9903.GetAlarmPoints());
                    foreach (var alarmPoint in loopUnit_9903.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit_9903;
                    }
                }
            }

            return loopUnit_9903;
        }

        /// <summary>
        /// Builds a TwoOutputsTwoInputs9904 from the lines up to END9904; its OUTPUTS and INPUTS
        /// sections may come in either order.
        /// </summary>
        private LoopUnit Read9904()
        {
            string name = string.Empty;
            UInt32 id = 0;

            TwoOutputsTwoInputs9904 result = new TwoOutputsTwoInputs9904();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END9904"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    result.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    result.Id = id;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "OUTPUTS")
                    {
                        ReadOutputs(result.GetOutputs());
                    }
                    else if (parts[1] == "INPUTS")
                    {
                        ReadInputs(result.GetInputs(), false);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a ZoneInterfaceFor4Zones9905 from the lines up to END9905: name, id, four
        /// zone-used flags and a ZONELINEALARMPOINTS section whose slots for unused zones end up
        /// null.
        /// </summary>
        private LoopUnit Read9905()
        {
            string name = string.Empty;
            UInt32 id = 0;
            bool b = false;

            ZoneInterfaceFor4Zones9905 result = new ZoneInterfaceFor4Zones9905();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END9905"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    result.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    result.Id = id;
                }
                else if (parts[0] == "USED0")
                {
                    // USED0 to USED3 set ZoneIsUsed slots 0 to 3, and they must come before the
                    // ZONELINEALARMPOINTS section to affect the pruning that follows it.
                    Assign(ref b, parts);
                    result.ZoneIsUsed[0] = b;
                }
                else if (parts[0] == "USED1")
                {
                    Assign(ref b, parts);
                    result.ZoneIsUsed[1] = b;
                }
                else if (parts[0] == "USED2")
                {
                    Assign(ref b, parts);
                    result.ZoneIsUsed[2] = b;
                }
                else if (parts[0] == "USED3")
                {
                    Assign(ref b, parts);
                    result.ZoneIsUsed[3] = b;
                }
                else if (parts[0] == "START" && parts[1] == "ZONELINEALARMPOINTS")
                {
                    // Every slot gets a fresh ZoneLineAlarmPoint that already points back to this
                    // unit, so the section reader has an object ready in each position.
                    for (int i = 0; i < result.ZoneLineAlarmPoints.Length; i++)
                    {
                        result.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint() { Parent = result };
                    }

                    // The section reader fills the prepared points from the stream.
                    ReadZoneLineAlarmPoints(result.ZoneLineAlarmPoints);

                    // Points for zones marked unused are dropped after the read; with USED0 true
                    // and USED1 false, slot 0 keeps its point and slot 1 becomes null, and
                    // ZoneIsUsed is indexed in step with the point array.
                    for (int i = 0; i < result.ZoneLineAlarmPoints.Length; i++)
                    {
                        if (result.ZoneIsUsed[i] == false)
                        {
                            result.ZoneLineAlarmPoints[i] = null;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds an AlarmDeviceUnit9906 from the lines up to END9906, taking name, id and an
        /// OUTPUTS section.
        /// </summary>
        private LoopUnit Read9906()
        {
            string name = string.Empty;
            UInt32 id = 0;

            AlarmDeviceUnit9906 loopUnit_9906 = new AlarmDeviceUnit9906();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END9906"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_9906.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_9906.Id = id;
                }
                else if (parts[0] == "START" && parts[1] == "OUTPUTS")
                {
                    ReadOutputs(loopUnit_9906.GetOutputs());
                }
            }

            return loopUnit_9906;
        }

        /// <summary>
        /// Only NAME and ID are read for this unit; other lines up to END9907 are skipped.
        /// </summary>
        private LoopUnit Read9907()
        {
            string name = string.Empty;
            UInt32 id = 0;

            IsolatorForPowerSupply9907 loopUnit_9907 = new IsolatorForPowerSupply9907();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END9907"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_9907.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_9907.Id = id;
                }
            }

            return loopUnit_9907;
        }

        /// <summary>
        /// Builds an OpticalSmokeDetector9909 from the lines up to END9909: name, id, alarm points
        /// and one algorithm data block.
        /// </summary>
        private LoopUnit Read9909()
        {
            string name = string.Empty;
            UInt32 id = 0;

            OpticalSmokeDetector9909 loopUnit_9909 = new OpticalSmokeDetector9909();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END9909"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_9909.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_9909.Id = id;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit_9909.GetAlarmPoints());
                        foreach (var alarmPoint in loopUnit_9909.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit_9909;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        // The single AlgorithmData goes in as a one-element array, with 0 and 21
                        // as the constant arguments.
                        ReadAlgorithmDataList(new AlgorithmData[] { loopUnit_9909.AlgorithmData }, 0, 21);
                    }
                }
            }

            return loopUnit_9909;
        }

        /// <summary>
        /// Builds an AHD9910 from the lines up to END9910: name, id, alarm points and its heat
        /// algorithm data.
        /// </summary>
        private LoopUnit Read9910() // AHD9910
        {
            string name = string.Empty;
            UInt32 id = 0;

            AHD9910 loopUnit_AHD9910 = new AHD9910();

            for (string[] parts = NextLine(); parts != null && parts.Length > 0 && !CheckEnd(parts, "END9910"); parts = NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref name, parts);
                    loopUnit_AHD9910.Name = name;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref id, parts);
                    loopUnit_AHD9910.Id = id;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit_AHD9910.GetAlarmPoints());
                        foreach (var alarmPoint in loopUnit_AHD9910.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit_AHD9910;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's HeatAlgorithmData goes in as a one-element array, with 1 and
                        // 22 as the constant arguments.
                        ReadAlgorithmDataList(new AlgorithmData[] { loopUnit_AHD9910.HeatAlgorithmData }, 1, 22);
                    }
                }
            }

            return loopUnit_AHD9910;
        }
        #endregion
    }
}
