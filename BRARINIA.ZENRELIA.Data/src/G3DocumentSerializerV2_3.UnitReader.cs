/*
 * Builds loop-unit objects from a line-based text document, one method per unit kind, each
 * returning a fully populated unit. Every method creates a fresh unit, then repeatedly calls
 * NextLine and dispatches on the first token as a key until NextLine returns null or an empty
 * array, or CheckEnd recognises that unit's closing tag. A nested START line hands the same line
 * stream to a shared reader such as ReadAlarmPoints, ReadOutputs or ReadAlgorithmDataList, which
 * consumes its whole block before the outer loop resumes. After alarm points are read, each one
 * gets its Parent set to the owning unit. Unknown keys are skipped, and keys that never appear
 * leave the unit's constructor defaults.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_3 : IDocumentSerializer
    {
        #region Reading Methods
        /// <summary>
        /// Reads a 4601 wireless smoke detector section: name, id, three sound-type priorities, and
        /// nested output and alarm-point blocks, until CheckEnd matches "4601".
        /// </summary>
        private LoopUnit Read4601()
        {
            // These locals are only staging slots for the ref-based Assign helpers; each value is
            // copied into the unit right after it is parsed, so reusing one slot for several keys
            // is harmless.
            string name = string.Empty;
            UInt32 uintValue = 0;
            var unit = new WirelessPhotoelectricSmokeDetector4601();
            // The loop also stops on null or an empty array, so truncated input returns a partly
            // filled unit without an error instead of throwing.
            for (string[] split = NextLine();
                 split != null && split.Length > 0 && !CheckEnd(split, "4601");
                 split = NextLine())
            {
                // Keys are compared with exact, case-sensitive string equality, so "name" or
                // "Name" would fall through every branch and be ignored.
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    unit.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    unit.Id = uintValue;
                }
                else if (split[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                    // not in eSoundType; it also accepts a numeric string, so "2" maps to
                    // whichever member has value 2.
                    unit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof (eSoundType), split[1]);
                }
                else if (split[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    unit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), split[1]);
                }
                else if (split[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    unit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), split[1]);
                }
                else if (split[0] == "START")
                {
                    // A START line with no second token makes split[1] throw
                    // IndexOutOfRangeException; any other second token is ignored and only the
                    // START line itself is consumed.
                    if (split[1] == "OUTPUTS")
                    {
                        // ReadOutputs reads from the same stream into the unit's own output
                        // collection, so it must consume through its block's end before control
                        // returns to this loop.
                        ReadOutputs(unit.GetOutputs());
                    }
                    else if (split[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(unit.GetAlarmPoints());
                        // Parents are assigned after ReadAlarmPoints finishes, which relies on the
                        // collection returned by GetAlarmPoints holding the points just read.
                        foreach (AlarmPoint alarmPoint in unit.GetAlarmPoints())
                        {
                            alarmPoint.Parent = unit;
                        }
                    }
                }
            }
            // Returned even if no NAME or ID line was seen, in which case those properties keep
            // whatever the constructor gave them.
            return unit;
        }

        /// <summary>
        /// Reads a 4610 base station section; it has no nested blocks, so every line up to the
        /// "4610" end tag is either NAME, ID, SEQUENCENUMBER or ignored.
        /// </summary>
        private LoopUnit Read4610()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var unit = new AddressableBaseStationForWirelessUnits4610();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "4610");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    unit.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    unit.Id = uintValue;
                }
                else if (split[0] == "SEQUENCENUMBER")
                {
                    // The same uintValue slot used for ID is overwritten here; this is fine
                    // because ID was already copied into unit.Id.
                    Assign(ref uintValue, split);
                    unit.SequenceNumber = uintValue;
                }
            }
            return unit;
        }
        
        /// <summary>
        /// Reads an OPT4301 section with alarm points and a single algorithm-data entry.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var opt = new OPT4301();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "OPT4301");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    opt.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    opt.Id = uintValue;
                }
                else if (split[0] == "START")
                {
                    if (split[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(opt.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in opt.GetAlarmPoints())
                        {
                            alarmPoint.Parent = opt;
                        }
                    }
                    else if (split[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's one AlgorithmData object is wrapped in a one-element array so
                        // the list reader, which takes an array, can fill it; the two numeric
                        // arguments are specific to this unit type and differ between the readers
                        // below.
                        ReadAlgorithmDataList(new[] { opt.AlgorithmData }, 0, 2);
                    }
                }
            }
            return opt;
        }
        
        /// <summary>
        /// Reads an AspectLazeer section, including a disable time, primary and alternative
        /// detection types, a time channel for the alternative type and alarm points.
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            // Holds the time channel produced by AssignTimeChannel; it stays null unless an
            // ALTERNATIVETYPETIMECHANNEL line appears.
            EBLObject tc = null;
            var asp = new AspectLazeer();
            for (string[] split = NextLine();
                 split != null && split.Length > 0 && !CheckEnd(split, "ASPECTLAZEER");
                 split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    asp.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    asp.Id = uintValue;
                }
                else if (split[0] == "DISABLETIME")
                {
                    Assign(ref uintValue, split);
                    // The parsed unsigned value is cast to int; in an unchecked context a value
                    // above int.MaxValue, such as 4294967295, becomes negative (-1).
                    asp.SpecificInformation.DisableTime = (int) uintValue;
                }
                else if (split[0] == "DETECTIONTYPE")
                {
                    // The enum name from the line is mapped to a detection-type object through the
                    // global Application.Instance, so that instance must exist before this section
                    // is read.
                    asp.SpecificInformation.DetectionType =
                        Application.Instance.GetAspectLazeerDetectionType(
                            (eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), split[1]));
                }
                else if (split[0] == "ALTERNATIVETYPE")
                {
                    asp.SpecificInformation.AlternativeType =
                        Application.Instance.GetAspectLazeerDetectionType(
                            (eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), split[1]));
                }
                else if (split[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    // AssignTimeChannel resolves the line's tokens into a time-channel object,
                    // which is then stored on the unit's specific information.
                    AssignTimeChannel(ref tc, split);
                    asp.SpecificInformation.AlternativeTypeTimeChannel = tc;
                }
                else if (split[0] == "START" && split[1] == "ALARMPOINTS")
                {
                    // Both conditions sit in one test, so split[1] is only read after split[0] is
                    // known to be START; a different START block inside this unit is skipped line
                    // by line by the outer loop rather than handed to a reader.
                    ReadAlarmPoints(asp.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in asp.GetAlarmPoints())
                    {
                        alarmPoint.Parent = asp;
                    }
                }
            }
            return asp;
        }
        
        /// <summary>
        /// Reads an AspectNitroGrizzle section; like AspectLazeer it has a disable time, but the
        /// time is stored directly on the unit and there are no detection-type keys.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var asp = new AspectNitroGrizzle();
            for (string[] split = NextLine();
                 split != null && split.Length > 0 && !CheckEnd(split, "ASPECTNITROGRIZZLE");
                 split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    asp.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    asp.Id = uintValue;
                }
                else if (split[0] == "DISABLETIME")
                {
                    Assign(ref uintValue, split);
                    // Same uint-to-int cast as in ReadAspectLazeer, so very large values wrap the
                    // same way.
                    asp.DisableTime = (int)uintValue;
                }
                else if (split[0] == "START" && split[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(asp.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in asp.GetAlarmPoints())
                    {
                        alarmPoint.Parent = asp;
                    }
                }
            }
            return asp;
        }
        
        /// <summary>
        /// Reads an AMD4400 section with a smoke-detector disable time channel, alarm points and
        /// one algorithm-data entry.
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var amd = new AMD4400();
            for (string[] split = NextLine();
                 split != null && split.Length > 0 && !CheckEnd(split, "AMD4400");
                 split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    amd.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    amd.Id = uintValue;
                }
                else if (split[0] == "SDDISTC")
                {
                    // The time channel is written straight into the unit's field by ref, so no
                    // local staging variable is needed here.
                    AssignTimeChannel(ref amd.SmokeDetectorDisableTimeChannel, split);
                }
                else if (split[0] == "START")
                {
                    if (split[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(amd.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in amd.GetAlarmPoints())
                        {
                            alarmPoint.Parent = amd;
                        }
                    }
                    else if (split[1] == "ALGORITHMDATALIST")
                    {
                        // Uses the same single-entry array wrapping as the other readers, with
                        // argument values specific to AMD4400.
                        ReadAlgorithmDataList(new[] { amd.AlgorithmData }, 4, 78);
                    }
                }
            }
            return amd;
        }
        
        /// <summary>
        /// Reads a CO multi-detector section; besides name, id and alarm points it carries one
        /// boolean flag.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            bool boolValue = false;
            var cod = new MultiDetectorWithCO4402();
            for (string[] split = NextLine();
                 split != null && split.Length > 0 && !CheckEnd(split, "CODETECTOR");
                 split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    cod.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    cod.Id = uintValue;
                }
                else if (split[0] == "SMOKEONLYREQUIRECO")
                {
                    // boolValue is only a staging slot; a missing SMOKEONLYREQUIRECO line leaves
                    // the unit's flag at its constructor default.
                    Assign(ref boolValue, split);
                    cod.SmokeOnlyRequireCO = boolValue;
                }
                else if (split[0] == "START" && split[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(cod.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in cod.GetAlarmPoints())
                    {
                        alarmPoint.Parent = cod;
                    }
                }
            }
            return cod;
        }

        /// <summary>
        /// Reads an OPT4401 section, which has the same layout as OPT4301 but passes different
        /// numeric arguments to the algorithm-data reader.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var opt = new OPT4401();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "OPT4401");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    opt.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    opt.Id = uintValue;
                }
                else if (split[0] == "START")
                {
                    if (split[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(opt.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in opt.GetAlarmPoints())
                        {
                            alarmPoint.Parent = opt;
                        }
                    }
                    else if (split[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new[] { opt.AlgorithmData }, 4, 79);
                    }
                }
            }
            return opt;
        }

        /// <summary>
        /// Reads an ADB2330 section; the EXTLED key is tested after START, but since each line
        /// matches at most one key, the order of lines in the file does not matter.
        /// </summary>
        private LoopUnit ReadADB2330()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            bool b = false;
            var adb = new ADB2330();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "ADB2330");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    adb.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    adb.Id = uintValue;
                }
                else if (split[0] == "START")
                {
                    if (split[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(adb.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in adb.GetAlarmPoints())
                        {
                            alarmPoint.Parent = adb;
                        }
                    }
                }
                else if (split[0] == "EXTLED")
                {
                    // The parsed boolean from the EXTLED line is stored in UseExternalLine.
                    Assign(ref b, split);
                    adb.UseExternalLine = b;
                }
            }
            return adb;
        }
        
        /// <summary>
        /// Reads an ION2300 section with alarm points and one algorithm-data entry.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var ion = new ION2300();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "ION2300");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    ion.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    ion.Id = uintValue;
                }
                else if (split[0] == "START")
                {
                    if (split[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(ion.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in ion.GetAlarmPoints())
                        {
                            alarmPoint.Parent = ion;
                        }
                    }
                    else if (split[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new[] { ion.AlgorithmData }, 3, 75);
                    }
                }
            }
            return ion;
        }

        /// <summary>
        /// Reads an OPT2304 section; its structure matches ION2300 apart from the algorithm-data
        /// arguments.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var opt = new OPT2304();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "OPT2304");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    opt.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    opt.Id = uintValue;
                }
                else if (split[0] == "START")
                {
                    if (split[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(opt.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in opt.GetAlarmPoints())
                        {
                            alarmPoint.Parent = opt;
                        }
                    }
                    else if (split[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new[] { opt.AlgorithmData }, 3, 76);
                    }
                }
            }
            return opt;
        }

        /// <summary>
        /// Reads an AHD3308 section with alarm points and one algorithm-data entry.
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var ahd = new AHD3308();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "AHD3308");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    ahd.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    ahd.Id = uintValue;
                }
                else if (split[0] == "START")
                {
                    if (split[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(ahd.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in ahd.GetAlarmPoints())
                        {
                            alarmPoint.Parent = ahd;
                        }
                    }
                    else if (split[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new[] { ahd.AlgorithmData }, 1, 3);
                    }
                }
            }
            return ahd;
        }

        /// <summary>
        /// Reads an AHD2340_2341 section, which has only name, id and alarm points.
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var ahd = new AHD2340_2341();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "AHD2340_2341");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    ahd.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    ahd.Id = uintValue;
                }
                else if (split[0] == "START" && split[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(ahd.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in ahd.GetAlarmPoints())
                    {
                        alarmPoint.Parent = ahd;
                    }
                }
            }
            return ahd;
        }

        /// <summary>
        /// Reads an alarm acknowledge facility control section: type, a zone number and a fixed
        /// block of five zone/address pairs.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var aafc = new AlarmAcknowledgeFacilityControl();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "AAFC");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    aafc.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    aafc.Id = uintValue;
                }
                else if (split[0] == "TYPE")
                {
                    // Parsed the same way as the sound types, with a case-sensitive name lookup
                    // that throws on an unknown value.
                    aafc.AAFCType = (eAAFCType)Enum.Parse(typeof (eAAFCType), split[1]);
                }
                else if (split[0] == "AAFZONE")
                {
                    Assign(ref uintValue, split);
                    aafc.AAFCZone = uintValue;
                }
                else if (split[0] == "START" && split[1] == "ZONEADDRESSES")
                {
                    // The ZONEADDRESSES block is read by position, not by key: exactly ten lines
                    // follow, alternating zone then address, so the pair 3 and 12 fills
                    // ZoneAddresses[0] with Zone 3 and Address 12.
                    for (int i = 0; i < 5; i++)
                    {
                        // These reads do not check for null or end tags; running out of lines
                        // throws, and any line after the tenth value goes back to the outer loop's
                        // end check and key dispatch.
                        split = NextLine();
                        // Only the first token of each line is used, and uint.Parse throws on
                        // anything that is not a non-negative integer in range.
                        aafc.ZoneAddresses[i].Zone = uint.Parse(split[0]);
                        split = NextLine();
                        aafc.ZoneAddresses[i].Address = uint.Parse(split[0]);
                    }
                }
            }
            return aafc;
        }

        /// <summary>
        /// Reads an AMD4300 multi-sensor section, whose algorithm data has separate smoke and heat
        /// entries.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var amd = new AMD4300();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "AMD4300");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    amd.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    amd.Id = uintValue;
                }
                else if (split[0] == "FUNCTIONALITY")
                {
                    // Functionality is written directly into the unit's field by ref, because the
                    // algorithm-data reader below needs it.
                    Assign(ref amd.Functionality, split);
                }
                else if (split[0] == "START")
                {
                    if (split[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(amd.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in amd.GetAlarmPoints())
                        {
                            alarmPoint.Parent = amd;
                        }
                    }
                    else if (split[1] == "ALGORITHMDATALIST")
                    {
                        // amd.Functionality is passed as it stands when the ALGORITHMDATALIST
                        // block starts, so a FUNCTIONALITY line must come before that block;
                        // otherwise the reader sees the default value.
                        ReadAlgorithmDataListForMultiSensor(new[] { amd.SmokeAlgorithmData, amd.HeatAlgorithmData }, amd.Functionality);
                    }
                }
            }
            return amd;
        }

        /// <summary>
        /// Reads an MCP3333 call-point section with name, id and alarm points.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var mcp = new MCP3333();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "MCP3333");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    mcp.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    mcp.Id = uintValue;
                }
                else if (split[0] == "START" && split[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(mcp.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in mcp.GetAlarmPoints())
                    {
                        alarmPoint.Parent = mcp;
                        // Every alarm point is tied to the document's first internal time channel
                        // after reading, replacing any disable time channel set while it was read;
                        // this needs _Doc.InternalTimeChannels to have at least one entry.
                        alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return mcp;
        }

        /// <summary>
        /// Reads an MCP2333 section the same way as MCP3333, including the forced internal time
        /// channel on each alarm point.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var mcp = new MCP2333();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "MCP2333");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    mcp.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    mcp.Id = uintValue;
                }
                else if (split[0] == "START" && split[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(mcp.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in mcp.GetAlarmPoints())
                    {
                        alarmPoint.Parent = mcp;
                        alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return mcp;
        }

        /// <summary>
        /// The section tag is "MCP4333", but the object built is MCP4433, and a SEQUENCENUMBER key
        /// is read in addition to the fields handled in the other MCP readers.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var mcp = new MCP4433();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "MCP4333");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    mcp.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    mcp.Id = uintValue;
                }
                else if (split[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, split);
                    mcp.SequenceNumber = uintValue;
                }
                else if (split[0] == "START" && split[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(mcp.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in mcp.GetAlarmPoints())
                    {
                        alarmPoint.Parent = mcp;
                        // As in the other MCP readers, the first internal time channel replaces
                        // each alarm point's disable time channel.
                        alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
            }
            return mcp;
        }

        /// <summary>
        /// Reads a ZI12821 section with name, id and alarm points only.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var zi = new ZI12821();
            for (string[] split = NextLine();
                split != null && split.Length > 0 && !CheckEnd(split, "ZI12821");
                split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    zi.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    zi.Id = uintValue;
                }
                else if (split[0] == "START" && split[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(zi.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in zi.GetAlarmPoints())
                    {
                        alarmPoint.Parent = zi;
                    }
                }
            }
            return zi;
        }

        /// <summary>
        /// Reads an SCI4370 section; like 4610 it has no nested blocks and only name, id and
        /// sequence number.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            var sci = new SCI4370();
            for (string[] split = NextLine();
                 split != null && split.Length > 0 && !CheckEnd(split, "SCI4370");
                 split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    sci.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    sci.Id = uintValue;
                }
                else if (split[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, split);
                    sci.SequenceNumber = uintValue;
                }
            }
            return sci;
        }

        /// <summary>
        /// Reads an SCI4415 section with the same three keys as SCI4370.
        /// </summary>
        private LoopUnit ReadSCI4415()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            SCI4415 sci = new SCI4415();
            for (string[] split = NextLine();
                 split != null && split.Length > 0 && !CheckEnd(split, "SCI4415");
                 split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    sci.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    sci.Id = uintValue;
                }
                else if (split[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, split);
                    sci.SequenceNumber = uintValue;
                }
            }
            return sci;
        }

        /// <summary>
        /// Reads an EPS3366 power-supply section with quiescent and alarm consumption values and
        /// required battery backup times.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            string name = string.Empty;
            UInt32 uintValue = 0;
            float floatValue = 0;
            var eps = new EPS3366();
            // The two backup times are seeded with the class defaults before the loop, so a
            // section without REQBATTERYBACKUP lines still ends up with those defaults, while
            // lines that are present overwrite them.
            eps.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = DefaultBatteryBackupTimeOnNormal;
            eps.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = DefaultBatteryBackupTimeOnAlarm;
            for (string[] split = NextLine();
                 split != null && split.Length > 0 && !CheckEnd(split, "EPS3366");
                 split = NextLine())
            {
                if (split[0] == "NAME")
                {
                    Assign(ref name, split);
                    eps.Name = name;
                }
                else if (split[0] == "ID")
                {
                    Assign(ref uintValue, split);
                    eps.Id = uintValue;
                }
                else if (split[0] == "CONSUMPTIONNORMAL")
                {
                    // Normal consumption goes to the voltage output's quiescent value, and alarm
                    // consumption below goes to its active value.
                    Assign(ref floatValue, split);
                    eps.Consumption.VoltageOutput.QuiescentValue = floatValue;
                }
                else if (split[0] == "CONSUMPTIONALARM")
                {
                    Assign(ref floatValue, split);
                    eps.Consumption.VoltageOutput.ActiveValue = floatValue;
                }
                else if (split[0] == "REQBATTERYBACKUPNORMAL")
                {
                    Assign(ref floatValue, split);
                    eps.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = floatValue;
                }
                else if (split[0] == "REQBATTERYBACKUPALARM")
                {
                    Assign(ref floatValue, split);
                    eps.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = floatValue;
                }
            }
            // Fields with no line in the section keep either the seeded defaults or the values set
            // by the EPS3366 constructor.
            return eps;
        }
        #endregion
    }
}
