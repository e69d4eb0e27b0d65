/*
 * Reads and writes loop devices and loops in a line-based text format where each block opens with
 * a START line naming a tag and ends at the closing line that CheckEnd recognises for that tag.
 * Each unit reader builds a fresh unit, then pulls lines with NextLine until the block ends or
 * input runs out, and branches on the first field of each line. Nested sections such as outputs,
 * inputs and alarm points go to shared readers that consume their own lines, so the outer loop
 * picks up after them. ReadLoopUnits picks a reader by the tag of each unit block, links the
 * result to its loop and registers it with the document. Writers emit matching START/END blocks,
 * adding one tab of indentation per nesting level.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_5 : IDocumentSerializer
    {
        #region reading

        /// <summary>
        /// Builds an ASB3379 unit from its block. Lines whose first field matches no keyword are
        /// ignored, so fields the file omits keep the defaults of a new ASB3379.
        /// </summary>
        LoopUnit ReadASB3379()
        {
            // Scratch values filled by Assign and then copied onto the unit, so each keyword
            // assignment goes through Assign's parsing of the line's fields.
            string name = string.Empty;
            uint id = 0;
            bool hasHighSound = false;
            ASB3379 tmp = new ASB3379();
            // The loop ends on a null line (end of input), an empty field array, or the END line
            // for this tag, so a truncated file returns a partly filled unit instead of reading
            // on.
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "ASB3379");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    tmp.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    tmp.Id = id;
                }
                else if (fields[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Unlike the other keywords this reads fields[1] directly with Enum.Parse,
                    // which matches names case-sensitively and throws ArgumentException for a name
                    // eSoundType does not define, aborting the whole read.
                    tmp.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), fields[1]);
                }
                else if (fields[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    tmp.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), fields[1]);
                }
                else if (fields[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    tmp.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), fields[1]);
                }
                else if (fields[0] == "START")
                {
                    // ReadOutputs reads up to the end of the OUTPUTS block, so this loop resumes
                    // on the line after it; other START tags are not handled, and their inner
                    // lines pass through this loop and are matched against its keywords.
                    if (fields[1] == "OUTPUTS")
                        ReadOutputs(tmp.GetOutputs());
                }
                else if (fields[0] == "HIGHSOUND")
                {
                    Assign(ref hasHighSound, fields);
                    tmp.HighSoundOutput = hasHighSound;
                }
            }
            return tmp;
        }

        /// <summary>
        /// Builds an MIO3361 unit, filling its name, id, two short-circuit alarm flags and any
        /// nested OUTPUTS and INPUTS blocks.
        /// </summary>
        LoopUnit ReadMIO3361()
        {
            string name = string.Empty;
            uint id = 0;
            // One scratch flag serves both short-circuit keywords; each branch copies it to the
            // unit straight after Assign, so the shared variable does not mix the two values.
            bool alarmwhenshort = false;
            MIO3361 tmp = new MIO3361();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "MIO3361");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    tmp.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    tmp.Id = id;
                }
                else if (fields[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref alarmwhenshort, fields);
                    // The file numbers circuits from 1 while the array is zero-based:
                    // ALARMWHENSHORTCIRCUIT1 sets index 0 and ALARMWHENSHORTCIRCUIT2 sets index 1.
                    tmp.AlarmAtShortCircuit[0] = alarmwhenshort;
                }
                else if (fields[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref alarmwhenshort, fields);
                    tmp.AlarmAtShortCircuit[1] = alarmwhenshort;
                }
                else if (fields[0] == "START")
                {
                    // Only OUTPUTS and INPUTS sections are read into the unit; each shared reader
                    // consumes its block up to its own END line.
                    if (fields[1] == "OUTPUTS")
                        ReadOutputs(tmp.GetOutputs());
                    else if (fields[1] == "INPUTS")
                        ReadInputs(tmp.GetInputs(), false);
                }
            }
            return tmp;
        }

        /// <summary>
        /// Builds an exit light unit from its name, id and nested OUTPUTS and INPUTS blocks; it has
        /// no unit-specific keywords.
        /// </summary>
        LoopUnit ReadExitLight()
        {
            string name = string.Empty;
            uint id = 0;
            ExitLight tmp = new ExitLight();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "EXITLIGHT");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    tmp.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    tmp.Id = id;
                }
                else if (fields[0] == "START")
                {
                    if (fields[1] == "OUTPUTS")
                        ReadOutputs(tmp.GetOutputs());
                    else if (fields[1] == "INPUTS")
                        ReadInputs(tmp.GetInputs(), false);
                }
            }
            return tmp;
        }

        /// <summary>
        /// Builds an MIO3361 fan-control unit from its block, including the supervision, latching,
        /// enhanced-mode, fault-detection-time and activation settings; an INPUTS block is skipped
        /// rather than stored.
        /// </summary>
        LoopUnit ReadMIO3361ForFanControl()
        {
            string name = string.Empty;
            // b is the scratch value for all five boolean keywords and number for both numeric
            // keywords; every branch copies the scratch value to the unit right after Assign.
            bool b = false;
            uint id = 0, number = 0;
            MIO3361ForFanControl tmp = new MIO3361ForFanControl();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "MIO3361FORFANCONTROL");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    tmp.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    tmp.Id = id;
                }
                else if (fields[0] == "SUPERVISED")
                {
                    Assign(ref b, fields);
                    tmp.InputSupervised = b;
                }
                else if (fields[0] == "FANCONTROL")
                {
                    Assign(ref number, fields);
                    // The cast to ushort keeps only the low 16 bits in the default unchecked
                    // context, so a file value of 70000 is stored as 4464 (70000 - 65536).
                    tmp.FanControlSystemGlobalId = (ushort)number;
                }
                else if (fields[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, fields);
                    tmp.OutputLatched = b;
                }
                else if (fields[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref b, fields);
                    tmp.OutputStopRelayLatched = b;
                }
                else if (fields[0] == "ENHANCED")
                {
                    Assign(ref b, fields);
                    tmp.EnhancedFanControl = b;
                }
                else if (fields[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref number, fields);
                    // Unlike FANCONTROL, the fault detection time is stored as the full uint with
                    // no narrowing.
                    tmp.FaultDetectionTime = number;
                }
                else if (fields[0] == "ACTIVATION")
                {
                    Assign(ref b, fields);
                    tmp.Activation = b;
                }
                else if (fields[0] == "START")
                {
                    if (fields[1] == "OUTPUTS")
                        ReadOutputs(tmp.GetOutputs());
                    else if (fields[1] == "INPUTS")
                    {
                        // Starts on the START INPUTS line itself, then advances with NextLine
                        // until CheckEnd sees the END INPUTS line, discarding everything between;
                        // the outer loop's NextLine then moves past that END line.
                        for (; !CheckEnd(fields, "INPUTS"); fields = NextLine())
                        { }
                    }
                }
            }
            return tmp;
        }

        /// <summary>
        /// Builds an AB4380 beacon; only NAME, ID and an OUTPUTS block are read, and any other
        /// lines in the block are skipped.
        /// </summary>
        LoopUnit ReadAddressableBeacon4380()
        {
            string name = string.Empty;
            uint id = 0;
            var beacon = new AddressableBeacon4380();
            // The END tag passed to CheckEnd is the same short tag ReadLoopUnits uses to pick this
            // reader, not the class name.
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "AB4380");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    beacon.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    beacon.Id = id;
                }
                else if (fields[0] == "START" && fields[1] == "OUTPUTS")
                    ReadOutputs(beacon.GetOutputs());
            }
            return beacon;
        }

        /// <summary>
        /// Builds an LI4383 light indicator from its name, id and OUTPUTS block; the block closes
        /// on the LI4383 END line.
        /// </summary>
        LoopUnit ReadEnhancedLightIndicator4383()
        {
            string name = string.Empty;
            uint id = 0;

            var li4383 = new EnhancedLightIndicator4383();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "LI4383");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    li4383.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    li4383.Id= id;
                }
                else if (fields[0] == "START" && fields[1] == "OUTPUTS")
                    ReadOutputs(li4383.GetOutputs());
            }
            return li4383;
        }

        /// <summary>
        /// Builds a 9901 two-output unit from NAME, ID and its OUTPUTS block; an INPUTS block would
        /// not be read here.
        /// </summary>
        LoopUnit Read9901()
        {
            string name = string.Empty;
            uint id = 0;

            var output = new TwoOutputs9901();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9901");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    output.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    output.Id = id;
                }
                else if (fields[0] == "START" && fields[1] == "OUTPUTS")
                    ReadOutputs(output.GetOutputs());
            }
            return output;
        }

        /// <summary>
        /// Builds a 9902 two-input unit from NAME, ID and its INPUTS block; this unit has no
        /// outputs section to read.
        /// </summary>
        LoopUnit Read9902()
        {
            string name = string.Empty;
            uint id = 0;

            var input = new TwoInputs9902();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9902");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    input.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    input.Id = id;
                }
                else if (fields[0] == "START" && fields[1] == "INPUTS")
                    ReadInputs(input.GetInputs(), false);
            }
            return input;
        }

        /// <summary>
        /// Builds a 9903 zone interface whose only nested section is ALARMPOINTS, and links each
        /// alarm point back to the unit.
        /// </summary>
        LoopUnit Read9903()
        {
            string name = string.Empty;
            uint id = 0;

            var ziu = new ZoneInterface9903();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9903");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    ziu.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    ziu.Id = id;
                }
                else if (fields[0] == "START" && fields[1] == "ALARMPOINTS")
                {
                    // ReadAlarmPoints fills the unit's own alarm point collection; Parent is set
                    // only afterwards, so every point read, including ones created by the reader,
                    // ends up pointing at this unit.
                    ReadAlarmPoints(ziu.GetAlarmPoints());
                    foreach (AlarmPoint ap in ziu.GetAlarmPoints())
                        ap.Parent = ziu;
                }
            }
            return ziu;
        }

        /// <summary>
        /// Builds a 9904 unit with two outputs and two inputs, reading an OUTPUTS and an INPUTS
        /// block in whichever order the file lists them.
        /// </summary>
        LoopUnit Read9904()
        {
            string name = string.Empty;
            uint id = 0;

            var io = new TwoOutputsTwoInputs9904();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9904");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    io.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    io.Id = id;
                }
                else if (fields[0] == "START")
                {
                    if (fields[1] == "OUTPUTS")
                        ReadOutputs(io.GetOutputs());
                    else if (fields[1] == "INPUTS")
                        ReadInputs(io.GetInputs(), false);
                }
            }
            return io;
        }

        /// <summary>
        /// Builds a four-zone 9905 interface. The USED0 to USED3 flags decide which zone-line alarm
        /// points survive, and they are applied at the end of the ZONELINEALARMPOINTS block.
        /// </summary>
        LoopUnit Read9905()
        {
            string name = string.Empty;
            uint id = 0;
            // One scratch flag is shared by the four USED keywords; each branch copies it to its
            // zone slot immediately.
            bool zoneIsUsed = false;

            var ziu = new ZoneInterfaceFor4Zones9905();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9905");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    ziu.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    ziu.Id = id;
                }
                else if (fields[0] == "USED0")
                {
                    Assign(ref zoneIsUsed, fields);
                    ziu.ZoneIsUsed[0] = zoneIsUsed;
                }
                else if (fields[0] == "USED1")
                {
                    Assign(ref zoneIsUsed, fields);
                    ziu.ZoneIsUsed[1] = zoneIsUsed;
                }
                else if (fields[0] == "USED2")
                {
                    Assign(ref zoneIsUsed, fields);
                    ziu.ZoneIsUsed[2] = zoneIsUsed;
                }
                else if (fields[0] == "USED3")
                {
                    Assign(ref zoneIsUsed, fields);
                    ziu.ZoneIsUsed[3] = zoneIsUsed;
                }
                else if (fields[0] == "START" && fields[1] == "ZONELINEALARMPOINTS")
                {
                    // Every slot gets a new point whose Parent is already this unit before
                    // reading, so ReadZoneLineAlarmPoints fills existing objects instead of
                    // finding empty slots.
                    for (int i = 0; i < ziu.ZoneLineAlarmPoints.Length; ++i)
                        ziu.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint { Parent = ziu };
                    ReadZoneLineAlarmPoints(ziu.ZoneLineAlarmPoints);
                    // Unused zones are cleared after reading, so the USED lines must come before
                    // ZONELINEALARMPOINTS in the block; a zone flagged later is still cleared.
                    // Example: USED0 true and USED1 false leave slot 1 null and keep slot 0.
                    for (int i = 0; i < ziu.ZoneLineAlarmPoints.Length; ++i)
                        if (!ziu.ZoneIsUsed[i])
                            ziu.ZoneLineAlarmPoints[i] = null;
                }
            }
            return ziu;
        }

        /// <summary>
        /// Builds a 9906 alarm device unit from NAME, ID and its OUTPUTS block.
        /// </summary>
        LoopUnit Read9906()
        {
            string name = string.Empty;
            uint id = 0;

            var ziu = new AlarmDeviceUnit9906();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9906");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    ziu.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    ziu.Id = id;
                }
                else if (fields[0] == "START" && fields[1] == "OUTPUTS")
                    ReadOutputs(ziu.GetOutputs());
            }
            return ziu;
        }

        /// <summary>
        /// Builds a 9907 power supply isolator; only NAME and ID are read, and every other line up
        /// to the 9907 END line is skipped.
        /// </summary>
        LoopUnit Read9907()
        {
            string name = string.Empty;
            uint id = 0;

            var ziu = new IsolatorForPowerSupply9907();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9907");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    ziu.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    ziu.Id = id;
                }
            }
            return ziu;
        }

        /// <summary>
        /// Builds a 9909 optical smoke detector from its name, id, alarm points and algorithm data
        /// list.
        /// </summary>
        LoopUnit Read9909()
        {
            string name = string.Empty;
            uint id = 0;

            var smd = new OpticalSmokeDetector9909();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9909");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    smd.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    smd.Id = id;
                }
                else if (fields[0] == "START")
                {
                    if (fields[1] == "ALARMPOINTS")
                    {
                        // As in the other detectors, alarm points are parented to the unit only
                        // after ReadAlarmPoints has filled the collection.
                        ReadAlarmPoints(smd.GetAlarmPoints());
                        foreach (AlarmPoint ap in smd.GetAlarmPoints())
                            ap.Parent = smd;
                    }
                    else if (fields[1] == "ALGORITHMDATALIST")
                    {
                        // The detector's single AlgorithmData is wrapped in a one-element array to
                        // fit the list reader's array parameter; the two trailing numbers are
                        // passed through as given.
                        ReadAlgorithmDataList(new AlgorithmData[] { smd.AlgorithmData }, 0, 21);
                    }
                }
            }
            return smd;
        }

        /// <summary>
        /// Builds a 9910 heat detector from its name, id, alarm points and its heat algorithm data
        /// list.
        /// </summary>
        LoopUnit Read9910()
        {
            string name = string.Empty;
            uint id = 0;

            var ahd = new AHD9910();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9910");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    ahd.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    ahd.Id = id;
                }
                else if (fields[0] == "START")
                {
                    if (fields[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(ahd.GetAlarmPoints());
                        foreach (AlarmPoint ap in ahd.GetAlarmPoints())
                            ap.Parent = ahd;
                    }
                    else if (fields[1] == "ALGORITHMDATALIST")
                    {
                        // Same pattern as the 9909 reader, but it targets HeatAlgorithmData and
                        // passes its own pair of numbers to the list reader.
                        ReadAlgorithmDataList(new AlgorithmData[] { ahd.HeatAlgorithmData }, 1, 22);
                    }
                }
            }
            return ahd;
        }

        /// <summary>
        /// Builds a 9911 manual call point from NAME, ID and its ALARMPOINTS block, then links each
        /// alarm point to the unit.
        /// </summary>
        LoopUnit Read9911()
        {
            string name = string.Empty;
            uint id = 0;

            var mcp = new MCP9911();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9911");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    mcp.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    mcp.Id = id;
                }
                else if (fields[0] == "START" && fields[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(mcp.GetAlarmPoints());
                    foreach (AlarmPoint ap in mcp.GetAlarmPoints())
                        ap.Parent = mcp;
                }
            }
            return mcp;
        }

        /// <summary>
        /// Builds a 9912 four-output unit from NAME, ID and its OUTPUTS block.
        /// </summary>
        LoopUnit Read9912()
        {
            string name = string.Empty;
            uint id = 0;

            var fouroutputs = new FourOutputs9912();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9912");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    fouroutputs.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    fouroutputs.Id = id;
                }
                else if (fields[0] == "START" && fields[1] == "OUTPUTS")
                    ReadOutputs(fouroutputs.GetOutputs());
            }
            return fouroutputs;
        }

        /// <summary>
        /// Builds a 9913 eight-input unit from NAME, ID and its INPUTS block.
        /// </summary>
        LoopUnit Read9913()
        {
            string name = string.Empty;
            uint id = 0;

            var eightin = new EightInputs9913();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9913");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    eightin.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    eightin.Id = id;
                }
                else if (fields[0] == "START" && fields[1] == "INPUTS")
                    ReadInputs(eightin.GetInputs(), false);
            }
            return eightin;
        }

        /// <summary>
        /// Builds a 9915 unit with two outputs and two inputs; apart from the class and END tag it
        /// reads the same way as the 9904 reader.
        /// </summary>
        LoopUnit Read9915()
        {
            string name = string.Empty;
            uint id = 0;

            var io = new TwoOutputsTwoInputs9915();
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "9915");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    io.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    io.Id = id;
                }
                else if (fields[0] == "START")
                {
                    if (fields[1] == "OUTPUTS")
                        ReadOutputs(io.GetOutputs());
                    else if (fields[1] == "INPUTS")
                        ReadInputs(io.GetInputs(), false);
                }
            }
            return io;
        }

        /// <summary>
        /// Reads the LOOPUNITS block of one loop. Each START line selects a unit reader by its tag;
        /// that reader consumes the unit's lines through its END line, so this loop sees only the
        /// next unit's START or the closing LOOPUNITS line.
        /// </summary>
        void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, Loop theLoop)
        {
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "LOOPUNITS");
                fields = NextLine())
            {
                if (fields[0] == "START")
                {
                    // Reset for every START line so an unrecognised tag leaves lu null and
                    // registers nothing, instead of re-adding the previous unit.
                    LoopUnit lu = null;
                    // Matching is exact and case-sensitive on the second field; each tag must
                    // equal the one the chosen reader passes to CheckEnd, or that reader will not
                    // stop at the right END line.
                    if (fields[1] == "EXITLIGHT")
                        lu = ReadExitLight();
                    else if (fields[1] == "CODETECTOR")
                        lu = ReadCODetector();
                    else if (fields[1] == "AAFC")
                        lu = ReadAAFC();
                    else if (fields[1] == "OPT4301")
                        lu = ReadOPT4301();
                    else if (fields[1] == "AMD4400")
                        lu = ReadAMD4400();
                    else if (fields[1] == "OPT4401")
                        lu = ReadOPT4401();
                    else if (fields[1] == "ADB2330")
                        lu = ReadADB2330();
                    else if (fields[1] == "ION2300")
                        lu = ReadION2300();
                    else if (fields[1] == "OPT2304")
                        lu = ReadOPT2304();
                    else if (fields[1] == "AHD3308")
                        lu = ReadAHD3308();
                    else if (fields[1] == "AHD2340_2341")
                        lu = ReadAHD2340_2341();
                    else if (fields[1] == "AMD4300")
                        lu = ReadAMD4300();
                    else if (fields[1] == "MCP3333")
                        lu = ReadMCP3333();
                    else if (fields[1] == "MCP2333")
                        lu = ReadMCP2333();
                    else if (fields[1] == "MCP4333")
                        lu = ReadMCP4333();
                    else if (fields[1] == "ZI12821")
                        lu = ReadZI12821();
                    else if (fields[1] == "SCI4370")
                        lu = ReadSCI4370();
                    else if (fields[1] == "EPS3366")
                        lu = ReadEPS3366();
                    else if (fields[1] == "SU23364")
                        lu = ReadSU23364();
                    else if (fields[1] == "ASI3377")
                        lu = ReadASI3377();
                    else if (fields[1] == "ASI4477")
                        lu = ReadASI4477();
                    else if (fields[1] == "ASB3378")
                        lu = ReadASB3378();
                    else if (fields[1] == "ASB3379")
                        lu = ReadASB3379();
                    else if (fields[1] == "MIO3361")
                        lu = ReadMIO3361();
                    else if (fields[1] == "MIO3361FORFANCONTROL")
                        lu = ReadMIO3361ForFanControl();
                    else if (fields[1] == "AB4380")
                        lu = ReadAddressableBeacon4380();
                    else if (fields[1] == "LI4383")
                        lu = ReadEnhancedLightIndicator4383();
                    else if (fields[1] == "9901")
                        lu = Read9901();
                    else if (fields[1] == "9902")
                        lu = Read9902();
                    else if (fields[1] == "9903")
                        lu = Read9903();
                    else if (fields[1] == "9904")
                        lu = Read9904();
                    else if (fields[1] == "9905")
                        lu = Read9905();
                    else if (fields[1] == "9906")
                        lu = Read9906();
                    else if (fields[1] == "9907")
                        lu = Read9907();
                    else if (fields[1] == "9909")
                        lu = Read9909();
                    else if (fields[1] == "9910")
                        lu = Read9910();
                    else if (fields[1] == "9911")
                        lu = Read9911();
                    else if (fields[1] == "9912")
                        lu = Read9912();
                    else if (fields[1] == "9913")
                        lu = Read9913();
                    else if (fields[1] == "9915")
                        lu = Read9915();
                    else if (fields[1] == "4601")
                        lu = Read4601();
                    else if (fields[1] == "4610")
                        lu = Read4610();
                    else if (fields[1] == "ASPECTLAZEER")
                        lu = ReadAspectLazeer();
                    else if (fields[1] == "ASPECTNITROGRIZZLE")
                        lu = ReadAspectNitroGrizzle();
                    // Parent is set before the unit is handed to the document, so AddSerializing
                    // receives a unit already linked to the loop it was read under.
                    if (lu != null)
                    {
                        lu.Parent = theLoop;
                        _Doc.AddSerializing(this, lu);
                    }
                }
            }
        }


        #endregion


        #region writing

        /// <summary>
        /// Writes one loop as a LOOP block: name, id and the disable-at-startup flag one tab
        /// deeper, then its units through WriteLoopUnits at the same depth.
        /// </summary>
        void WriteLoop(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOP");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
            // bool.ToString writes True or False, and ReadLoop reads this line back through Assign
            // under the DISABLE keyword.
            _SW.WriteLine(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            _SW.WriteLine(Indent + "END LOOP");
        }

        /// <summary>
        /// Wraps all loops in a LOOPS block; with Indent "" the loop's START line gets one tab and
        /// its fields two.
        /// </summary>
        void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOPS");
            foreach (Loop L in Loops)
                WriteLoop(L, Indent + "\t");
            _SW.WriteLine(Indent + "END LOOPS");
        }

        /// <summary>
        /// Writes a loop's IO matrix boards as an IOM block that repeats the loop's name and id, so
        /// ReadIOMS can fill the loops by position.
        /// </summary>
        void WriteIOM(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START IOM");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            _SW.WriteLine(Indent + "END IOM");
        }

        /// <summary>
        /// Wraps one IOM block per loop in an IOMS block, in collection order, which ReadIOMS
        /// depends on when it maps blocks back to loops by index.
        /// </summary>
        void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START IOMS");
            foreach (Loop L in Loops)
                WriteIOM(L, Indent + "\t");
            _SW.WriteLine(Indent + "END IOMS");
        }

        #endregion

        #region reading

        /// <summary>
        /// Fills an existing Loop from its block; reading stops at the END LOOP line, and a
        /// LOOPUNITS block passes this loop on as the parent of every unit read.
        /// </summary>
        void ReadLoop(Loop L)
        {
            string name = string.Empty;
            uint id = 0;
            bool disableAtStartup = false;

            // The START LOOP line has already been consumed by ReadLoops, so the first line here
            // is the first field of the loop.
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "LOOP");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    L.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    L.Id = id;
                }
                else if (fields[0] == "DISABLE")
                {
                    // The scratch flag starts false, so the loop only becomes disabled at startup
                    // when a DISABLE line sets it.
                    Assign(ref disableAtStartup, fields);
                    L.DisableAtStartup = disableAtStartup;
                }
                else if (fields[0] == "START" && fields[1] == "LOOPUNITS")
                    ReadLoopUnits(L.LoopUnits, L);
            }
        }

        /// <summary>
        /// Fills loops that already exist in Loops, matching blocks to entries by position in the
        /// file and not by ID; the collection needs an entry for each LOOP block.
        /// </summary>
        void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int counter = 0;
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "LOOPS");
                fields = NextLine())
            {
                // Any line other than the LOOPS END line is taken as the start of the next loop
                // block and is not checked further; ReadLoop then reads through that loop's END
                // line.
                ReadLoop(Loops[counter++]);
            }
        }

        /// <summary>
        /// Fills an existing Loop from an IOM block; the name and id lines set the same Loop
        /// properties as a LOOP block, so whichever block is read last decides them.
        /// </summary>
        void ReadIOM(Loop L)
        {
            string name = string.Empty;
            uint id = 0;

            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "IOM");
                fields = NextLine())
            {
                if (fields[0] == "NAME")
                {
                    Assign(ref name, fields);
                    L.Name = name;
                }
                else if (fields[0] == "ID")
                {
                    Assign(ref id, fields);
                    L.Id = id;
                }
                else if (fields[0] == "START" && fields[1] == "IOMATRIXBOARDS")
                    ReadIOMatrixBoards(L.IOMatrixBoards, L);
            }
        }

        /// <summary>
        /// Maps each IOM block to the loop at the same index in Loops, as ReadLoops does for LOOP
        /// blocks, so both sections have to list loops in the same order.
        /// </summary>
        void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int counter = 0;
            for (string[] fields = NextLine();
                fields != null && fields.Length > 0 && !CheckEnd(fields, "IOMS");
                fields = NextLine())
            {
                // As in ReadLoops, any line here other than the IOMS END line is taken as the
                // START of the next IOM block, and counter moves one index forward per block.
                ReadIOM(Loops[counter++]);
            }
        }



        #endregion
    }
}
