/*
 * Turns blocks of a line-based text document into loop-unit objects, with one private reader per
 * unit type. Each reader creates an empty unit and pulls tokenized lines with NextLine until input
 * runs out, an empty token array arrives, or CheckEnd recognises the block's end keyword. It
 * dispatches on the first token and skips keys it does not know. Nested START sections go to
 * ReadAlarmPoints, ReadAlgorithmDataList, ReadAlgorithmDataListForMultiSensor or ReadOutputs, and
 * reading resumes from the shared line position afterwards. Alarm points get their Parent set to
 * the owning unit after they are read, and some readers also use Application.Instance or the _Doc
 * field.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_0 : IDocumentSerializer
    {
        #region Non-public members

        /// <summary>
        /// Builds an AspectLazeer from the lines that follow, stopping at end of input (NextLine
        /// returns null), at an empty token array, or when CheckEnd matches the ASPECTLAZEER
        /// keyword. The first token of each line selects the field, and lines with any other key
        /// are skipped. Properties whose keys never appear keep whatever the constructor gave them.
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            string name = string.Empty;
            // One scratch value serves both ID and DISABLETIME; each branch copies it into the
            // unit right after Assign, so it only ever holds the most recent key's value.
            uint unsignedInt = 0;
            // Target for AssignTimeChannel; starts null and lives across lines, so whatever
            // AssignTimeChannel leaves in it is what gets copied into SpecificInformation.
            EBLObject item = null;
            AspectLazeer loopUnit3 = new AspectLazeer();
            string[] strArrays = NextLine();
            // The order of the tests matters: the null test guards Length, and the Length test
            // keeps CheckEnd and the strArrays[0] lookups below from ever seeing an empty array.
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "ASPECTLAZEER"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit3.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit3.Id = unsignedInt;
                }
                else if (strArrays[0] == "DISABLETIME")
                {
                    Assign(ref unsignedInt, strArrays);
                    // The uint is narrowed to int; in C#'s default unchecked context a value above
                    // int.MaxValue wraps, so 4294967295 becomes -1.
                    loopUnit3.SpecificInformation.DisableTime = (int)unsignedInt;
                }
                else if (strArrays[0] == "DETECTIONTYPE")
                {
                    // Enum.Parse accepts an eAspectDetectionType member name (case-sensitive in
                    // this overload) or a numeric string, and throws ArgumentException for
                    // anything else. The parsed enum is then turned by Application.Instance into
                    // the object stored on the unit. A line holding only the key throws
                    // IndexOutOfRangeException on strArrays[1].
                    loopUnit3.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), strArrays[1]));
                }
                else if (strArrays[0] == "ALTERNATIVETYPE")
                {
                    // Same conversion as DETECTIONTYPE, stored as the alternative type; both go
                    // through the process-wide Application.Instance.
                    loopUnit3.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), strArrays[1]));
                }
                else if (strArrays[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    AssignTimeChannel(ref item, strArrays);
                    loopUnit3.SpecificInformation.AlternativeTypeTimeChannel = item;
                }
                else if (strArrays[0] == "START" && strArrays[1] == "ALARMPOINTS")
                {
                    // ReadAlarmPoints fills the collection the unit hands out, and the
                    // back-references are set only after it returns. The loop below reassigns
                    // Parent for every point in that collection, including any it held before this
                    // section was read.
                    ReadAlarmPoints(loopUnit3.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in loopUnit3.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit3;
                    }
                }
                // Fetching the next line here, after any helper call above, means the loop resumes
                // from wherever the shared reader position was left.
                strArrays = NextLine();
            }
            // Returned through the LoopUnit base type; the caller receives the concrete
            // AspectLazeer object.
            return loopUnit3;
        }

        /// <summary>
        /// Same scan as ReadAspectLazeer for an ASPECTNITROGRIZZLE block, but with no
        /// detection-type or time-channel keys, and DISABLETIME stored directly on the unit instead
        /// of in SpecificInformation.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            AspectNitroGrizzle loopUnit3 = new AspectNitroGrizzle();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "ASPECTNITROGRIZZLE"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit3.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit3.Id = unsignedInt;
                }
                else if (strArrays[0] == "DISABLETIME")
                {
                    Assign(ref unsignedInt, strArrays);
                    // Narrowing cast as in ReadAspectLazeer: values above int.MaxValue wrap to
                    // negative numbers.
                    loopUnit3.DisableTime = (int)unsignedInt;
                }
                else if (strArrays[0] == "START" && strArrays[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit3.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in loopUnit3.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit3;
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit3;
        }

        /// <summary>
        /// Reads an AMD4400 block: name, ID, a smoke-detector disable time channel, and two nested
        /// START sections for alarm points and algorithm data.
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            AMD4400 loopUnit2 = new AMD4400();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "AMD4400"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "SDDISTC")
                {
                    // AssignTimeChannel writes straight into the unit's member by ref, so no local
                    // copy is needed; C# only allows this because SmokeDetectorDisableTimeChannel
                    // is a field, not a property.
                    AssignTimeChannel(ref loopUnit2.SmokeDetectorDisableTimeChannel, strArrays);
                }
                else if (strArrays[0] == "START")
                {
                    if (strArrays[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit2;
                        }
                    }
                    else if (strArrays[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array to fit
                        // the list reader. The two integer arguments are fixed per unit type: 4
                        // and 78 here, 4 and 79 for OPT4401, 3 and 75 for ION2300, 3 and 76 for
                        // OPT2304, and 1 and 3 for AHD3308.
                        ReadAlgorithmDataList(new AlgorithmData[] { loopUnit2.AlgorithmData }, 4, 78);
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads a CODETECTOR block into a MultiDetectorWithCO4402; only name, ID and alarm points
        /// are taken from it, and every other line up to the end keyword is skipped.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            MultiDetectorWithCO4402 loopUnit2 = new MultiDetectorWithCO4402();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "CODETECTOR"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "START" && strArrays[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit2;
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an OPT4401 block. It differs from ReadAMD4400 only in having no time-channel key
        /// and in the second integer passed to the algorithm list reader.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            OPT4401 loopUnit2 = new OPT4401();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "OPT4401"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "START")
                {
                    if (strArrays[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit2;
                        }
                    }
                    else if (strArrays[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { loopUnit2.AlgorithmData }, 4, 79);
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an ADB2330 block: name, ID, alarm points, and an EXTLED flag that becomes
        /// UseExternalLine.
        /// </summary>
        private LoopUnit ReadADB2330()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            // Scratch target for Assign on the EXTLED line; starts false, so Assign's result is
            // what reaches the unit.
            bool flag = false;
            ADB2330 loopUnit3 = new ADB2330();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "ADB2330"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit3.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit3.Id = unsignedInt;
                }
                else if (strArrays[0] == "START")
                {
                    if (strArrays[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit3.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in loopUnit3.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit3;
                        }
                    }
                }
                else if (strArrays[0] == "EXTLED")
                {
                    // The parsed flag is copied into UseExternalLine right away, so a repeated
                    // EXTLED line overwrites the earlier value.
                    Assign(ref flag, strArrays);
                    loopUnit3.UseExternalLine = flag;
                }
                strArrays = NextLine();
            }
            return loopUnit3;
        }

        /// <summary>
        /// Reads an ION2300 block with the same shape as OPT4401 but different algorithm-list
        /// arguments.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            ION2300 loopUnit2 = new ION2300();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "ION2300"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "START")
                {
                    if (strArrays[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit2;
                        }
                    }
                    else if (strArrays[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { loopUnit2.AlgorithmData }, 3, 75);
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an OPT2304 block; same shape as ION2300, differing only in the second
        /// algorithm-list argument.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            OPT2304 loopUnit2 = new OPT2304();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "OPT2304"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "START")
                {
                    if (strArrays[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit2;
                        }
                    }
                    else if (strArrays[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { loopUnit2.AlgorithmData }, 3, 76);
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an AHD3308 block with the same shape as the other single-algorithm detectors,
        /// using its own end keyword and list arguments.
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            AHD3308 loopUnit2 = new AHD3308();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "AHD3308"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "START")
                {
                    if (strArrays[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                        {
                            alarmPoint.Parent = loopUnit2;
                        }
                    }
                    else if (strArrays[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { loopUnit2.AlgorithmData }, 1, 3);
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an AHD2340_2341 block: name, ID and alarm points, with no algorithm data section.
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            AHD2340_2341 loopUnit2 = new AHD2340_2341();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "AHD2340_2341"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "START" && strArrays[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit2;
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an AAFC block into an AlarmAcknowledgeFacilityControl, including its zone number
        /// and a fixed table of zone/address pairs.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            AlarmAcknowledgeFacilityControl alarmAcknowledgeFacilityControl = new AlarmAcknowledgeFacilityControl();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "AAFC"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    alarmAcknowledgeFacilityControl.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    alarmAcknowledgeFacilityControl.Id = unsignedInt;
                }
                else if (strArrays[0] == "AAFZONE")
                {
                    // The shared uint scratch is reused for the zone, so ID and AAFZONE values
                    // pass through the same variable in file order, each copied out at once.
                    Assign(ref unsignedInt, strArrays);
                    alarmAcknowledgeFacilityControl.AAFCZone = unsignedInt;
                }
                else if (strArrays[0] == "START" && strArrays[1] == "ZONEADDRESSES")
                {
                    for (int i = 0; i < 5; i++)
                    {
                        strArrays = NextLine();
                        // uint.Parse throws FormatException for non-numeric text and
                        // OverflowException for negative values or values above 4294967295. A null
                        // or empty token array fails on strArrays[0] before parsing.
                        alarmAcknowledgeFacilityControl.ZoneAddresses[i].Zone = uint.Parse(strArrays[0]);
                        strArrays = NextLine();
                        alarmAcknowledgeFacilityControl.ZoneAddresses[i].Address = uint.Parse(strArrays[0]);
                    }
                }
                // After the fifth address this reads the line that follows the pairs, and that
                // line then goes through the outer loop's end check and key dispatch.
                strArrays = NextLine();
            }
            return alarmAcknowledgeFacilityControl;
        }

        /// <summary>
        /// Reads an AMD4300 block into a unit with separate smoke and heat algorithm data, whose
        /// handling depends on its Functionality value.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            AMD4300 multiSensorSounder = new AMD4300();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "AMD4300"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    multiSensorSounder.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    multiSensorSounder.Id = unsignedInt;
                }
                else if (strArrays[0] == "FUNCTIONALITY")
                {
                    // Functionality is written by ref into the unit's field. It must come before
                    // the ALGORITHMDATALIST section, because its value at that moment is what the
                    // list reader receives; if the section comes first, the constructor's default
                    // is passed.
                    Assign(ref multiSensorSounder.Functionality, strArrays);
                }
                else if (strArrays[0] == "START")
                {
                    if (strArrays[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(multiSensorSounder.GetAlarmPoints());
                        foreach (AlarmPoint alarmPoint in multiSensorSounder.GetAlarmPoints())
                        {
                            alarmPoint.Parent = multiSensorSounder;
                        }
                    }
                    else if (strArrays[1] == "ALGORITHMDATALIST")
                    {
                        // The array passes smoke data at index 0 and heat data at index 1,
                        // together with the Functionality read so far.
                        ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { multiSensorSounder.SmokeAlgorithmData, multiSensorSounder.HeatAlgorithmData }, multiSensorSounder.Functionality);
                    }
                }
                strArrays = NextLine();
            }
            return multiSensorSounder;
        }

        /// <summary>
        /// Reads an MCP3333 block. Unlike the detector readers, it also points each alarm point at
        /// the document's first internal time channel.
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            MCP3333 loopUnit2 = new MCP3333();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "MCP3333"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "START" && strArrays[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit2;
                        // Each point's DisableTimeChannel is set after ReadAlarmPoints returns, so
                        // whatever value it held is replaced. _Doc must already contain at least
                        // one internal time channel before this reader runs.
                        alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an MCP2333 block exactly like ReadMCP3333, with its own end keyword.
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            MCP2333 loopUnit2 = new MCP2333();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "MCP2333"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "START" && strArrays[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit2;
                        alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads the MCP4333 block into an MCP4433 object; it adds a SEQUENCENUMBER key to the
        /// MCP3333 handling.
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            MCP4433 loopUnit2 = new MCP4433();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "MCP4333"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER shares the uint scratch with ID; each is copied out
                    // immediately, so neither overwrites the other's field.
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.SequenceNumber = unsignedInt;
                }
                else if (strArrays[0] == "START" && strArrays[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit2;
                        alarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads a ZI12821 block: name, ID and alarm points, with no time-channel override on the
        /// points.
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            ZI12821 loopUnit2 = new ZI12821();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "ZI12821"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "START" && strArrays[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(loopUnit2.GetAlarmPoints());
                    foreach (AlarmPoint alarmPoint in loopUnit2.GetAlarmPoints())
                    {
                        alarmPoint.Parent = loopUnit2;
                    }
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an SCI4370 block. It has no nested sections, so a START line and every line after
        /// it go through the same key checks until the end keyword.
        /// </summary>
        private LoopUnit ReadSCI4370()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            SCI4370 loopUnit2 = new SCI4370();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "SCI4370"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "SEQUENCENUMBER")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.SequenceNumber = unsignedInt;
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an EPS3366 block, keeping only NAME and ID; every other line up to the end keyword
        /// is skipped.
        /// </summary>
        private LoopUnit ReadEPS3366()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            EPS3366 loopUnit2 = new EPS3366();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "EPS3366"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an SU23364 block: name, ID, the FDC value and a nested OUTPUTS section.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            SU23364 loopUnit2 = new SU23364();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "SU23364"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "FDC")
                {
                    // FDC is assigned by ref straight into the FireDoorClosing field; a repeated
                    // FDC line overwrites the earlier value.
                    Assign(ref loopUnit2.FireDoorClosing, strArrays);
                }
                else if (strArrays[0] == "START" && strArrays[1] == "OUTPUTS")
                {
                    // Outputs get no Parent assignment here, unlike the alarm points in the
                    // detector readers.
                    ReadOutputs(loopUnit2.GetOutputs());
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an ASI3377 block: one sound type for each of three priorities, plus an OUTPUTS
        /// section.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            ASI3377 loopUnit2 = new ASI3377();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "ASI3377"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Each priority's sound type comes from Enum.Parse on the second token, which
                    // must be an eSoundType name or a numeric string. Anything else throws
                    // ArgumentException, and a missing token throws IndexOutOfRangeException.
                    loopUnit2.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArrays[1]);
                }
                else if (strArrays[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit2.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArrays[1]);
                }
                else if (strArrays[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit2.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArrays[1]);
                }
                else if (strArrays[0] == "START" && strArrays[1] == "OUTPUTS")
                {
                    ReadOutputs(loopUnit2.GetOutputs());
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an ASI4477 block with the same keys as ReadASI3377, plus SEQUENCENUMBER.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            ASI4477 loopUnit2 = new ASI4477();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "ASI4477"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    loopUnit2.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArrays[1]);
                }
                else if (strArrays[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit2.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArrays[1]);
                }
                else if (strArrays[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit2.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArrays[1]);
                }
                else if (strArrays[0] == "START")
                {
                    // Unlike ASI3377, START is matched on its own, so a START line for any section
                    // other than OUTPUTS is consumed without a helper, and its lines then meet
                    // this loop's key checks.
                    if (strArrays[1] == "OUTPUTS")
                    {
                        ReadOutputs(loopUnit2.GetOutputs());
                    }
                }
                else if (strArrays[0] == "SEQUENCENUMBER")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.SequenceNumber = unsignedInt;
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        /// <summary>
        /// Reads an ASB3378 block with the same keys and OUTPUTS handling as ReadASI3377.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string name = string.Empty;
            uint unsignedInt = 0;
            ASB3378 loopUnit2 = new ASB3378();
            string[] strArrays = NextLine();
            while (strArrays != null && (int)strArrays.Length != 0 && !CheckEnd(strArrays, "ASB3378"))
            {
                if (strArrays[0] == "NAME")
                {
                    Assign(ref name, strArrays);
                    loopUnit2.Name = name;
                }
                else if (strArrays[0] == "ID")
                {
                    Assign(ref unsignedInt, strArrays);
                    loopUnit2.Id = unsignedInt;
                }
                else if (strArrays[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // A repeated priority key overwrites the earlier sound type, and a missing one
                    // leaves the constructor's value in place.
                    loopUnit2.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArrays[1]);
                }
                else if (strArrays[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    loopUnit2.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArrays[1]);
                }
                else if (strArrays[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    loopUnit2.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), strArrays[1]);
                }
                else if (strArrays[0] == "START" && strArrays[1] == "OUTPUTS")
                {
                    ReadOutputs(loopUnit2.GetOutputs());
                }
                strArrays = NextLine();
            }
            return loopUnit2;
        }

        #endregion
    }
}
