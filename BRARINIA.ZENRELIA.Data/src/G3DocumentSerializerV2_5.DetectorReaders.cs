/*
 * Reads the loop unit blocks of a line-based document into unit objects, one reader per unit type,
 * each returning the unit it built as a LoopUnit. Every reader creates a fresh unit and then pulls
 * lines through NextLine until input runs out, an empty line appears or CheckEnd matches that
 * unit's own tag. It dispatches each line on its first token, and keys it does not recognise fall
 * through unused. Nested blocks introduced by START are handed to ReadAlarmPoints or an
 * algorithm-data reader without the current line, and the outer loop then continues from whatever
 * NextLine yields next, so all readers share one line cursor.
 */
using System;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
    {
        /// <summary>
        /// Read Loop unit "OPT4301" (Optical Detector).
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            // Scratch locals passed by ref to Assign and reused for every key, so each parsed
            // value is copied into the unit straight after it is assigned.
            string t_String = string.Empty;
            uint t_UInt = 0;

            // Any key missing from the block leaves the matching member at whatever the
            // constructor set.
            OPT4301 t_Unit = new OPT4301();

            // A null line means the input has ended, and the unit is returned with whatever was
            // read up to that point.
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                // An empty line also ends the block even without an end marker, so a unit block
                // cannot contain blank lines.
                if (t_Line.Length == 0) break;

                // CheckEnd is given this unit's tag; once it matches, the end line has already
                // been taken from the reader and is not passed back to the caller.
                if (CheckEnd(t_Line, "OPT4301")) break;

                // Dispatch looks only at the first token; a key not listed below is skipped
                // without error.
                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "START")
                {
                    // A START line needs a second token naming the nested block. Names other than
                    // the two below are ignored, and that block's own lines then arrive in this
                    // loop as ordinary key lines.
                    switch (t_Line[1])
                    {
                        case "ALARMPOINTS":
                            // ReadAlarmPoints gets no line argument; when it returns, this loop
                            // resumes with the next line NextLine supplies.
                            ReadAlarmPoints(t_Unit.GetAlarmPoints());
                            // Parent is set only after the read, so it reaches every alarm point
                            // the collection holds at that point, including any it held before
                            // this block.
                            foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                            {
                                t_AlarmPoint.Parent = t_Unit;
                            }
                            break;
                        case "ALGORITHMDATALIST":
                            // The unit's single AlgorithmData is wrapped in a one-element array.
                            // The two integers are fixed for this unit type in this reader (0 and
                            // 2) and are not read from the file.
                            ReadAlgorithmDataList(new[] { t_Unit.AlgorithmData }, 0, 2);
                            break;
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'ASPECTLAZEER'. (Aspect Optical Beam Smoke Detector)
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            var t_String = string.Empty;
            uint t_UInt  = 0;

            // Receives the time channel from AssignTimeChannel, which takes its target by ref; the
            // value is then copied into SpecificInformation.
            EBLObject t_Object = null;

            AspectLazeer t_Unit = new AspectLazeer();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "ASPECTLAZEER")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "DISABLETIME")
                {
                    Assign(ref t_UInt, t_Line);
                    // The uint is cast to int. In an unchecked context a value above int.MaxValue
                    // wraps, so 4294967295 would be stored as -1.
                    t_Unit.SpecificInformation.DisableTime = (int)t_UInt;
                }
                else if (t_Line[0] == "DETECTIONTYPE")
                {
                    // Enum.Parse takes the second token as an eAspectDetectionType member name or
                    // number, is case-sensitive and throws ArgumentException for anything else.
                    // The parsed value is then mapped through the global Application instance
                    // before it is stored.
                    t_Unit.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), t_Line[1]));
                }
                else if (t_Line[0] == "ALTERNATIVETYPE")
                {
                    // Uses the same parse and lookup as DETECTIONTYPE, so both keys accept the
                    // same set of tokens and fail the same way.
                    t_Unit.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), t_Line[1]));
                }
                else if (t_Line[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    // t_Object keeps its value between lines, but only this key writes it, and it
                    // is stored right after the call.
                    AssignTimeChannel(ref t_Object, t_Line);
                    t_Unit.SpecificInformation.AlternativeTypeTimeChannel = t_Object;
                }
                else if (t_Line[0] == "START" && t_Line[1] == "ALARMPOINTS")
                {
                    // Only ALARMPOINTS is handled after START here. This unit reads no algorithm
                    // data list, so such a block's lines would pass through the key checks above.
                    ReadAlarmPoints(t_Unit.GetAlarmPoints());

                    foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                    {
                        t_AlarmPoint.Parent = t_Unit;
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'ASPECTNITROGRIZZLE'. (Aspect CO Carbon Monoxide Sensor)
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            AspectNitroGrizzle t_Unit = new AspectNitroGrizzle();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "ASPECTNITROGRIZZLE")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "DISABLETIME")
                {
                    Assign(ref t_UInt, t_Line);
                    // DisableTime sits directly on this unit rather than in SpecificInformation,
                    // and it goes through the same uint-to-int cast.
                    t_Unit.DisableTime = (int)t_UInt;
                }
                else if (t_Line[0] == "START" && t_Line[1] == "ALARMPOINTS")
                {
                    // As in the other readers, alarm points are read first and then linked back to
                    // this unit as Parent.
                    ReadAlarmPoints(t_Unit.GetAlarmPoints());

                    foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                    {
                        t_AlarmPoint.Parent = t_Unit;
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'AMD4400'. (Dual Detector (HEAT+SMOKE) optical/anaolgue)
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            AMD4400 t_Unit = new AMD4400();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "AMD4400")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "SDDISTC")
                {
                    // AssignTimeChannel writes by ref straight into
                    // SmokeDetectorDisableTimeChannel. C# allows ref only on a field or variable,
                    // so turning this member into a property would need a local in between, as in
                    // ASPECTLAZEER.
                    AssignTimeChannel(ref t_Unit.SmokeDetectorDisableTimeChannel, t_Line);
                }
                else if (t_Line[0] == "SERIAL")
                {
                    Assign(ref t_String, t_Line);
                    // The serial text goes to FromSaveString on the SerialNumber object the unit
                    // already holds, so that object must exist after construction.
                    t_Unit.SerialNumber.FromSaveString(t_String);
                }
                else if (t_Line[0] == "START")
                {
                    switch (t_Line[1])
                    {
                        case "ALARMPOINTS":
                            ReadAlarmPoints(t_Unit.GetAlarmPoints());
                            foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                            {
                                t_AlarmPoint.Parent = t_Unit;
                            }
                            break;
                        case "ALGORITHMDATALIST":
                            // Same one-element wrapping as the other readers, with 4 and 78 fixed
                            // for this type.
                            ReadAlgorithmDataList(new[] { t_Unit.AlgorithmData }, 4, 78);
                            break;
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'AMD4400i'. (Dual Detector (HEAT+SMOKE) INTL optical/anaolgue)
        /// </summary>
        private LoopUnit ReadAMD4400i()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;
            // Scratch flag for ONLYHEAT, reused in the same way as the string and uint locals.
            var t_Bool = false;

            AMD4400i t_Unit = new AMD4400i();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "AMD4400i")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref t_UInt, t_Line);
                    // SEQUENCENUMBER is read here; the AMD4400 reader ignores that key.
                    t_Unit.SequenceNumber = t_UInt;
                }
                else if (t_Line[0] == "SDDISTC")
                {
                    AssignTimeChannel(ref t_Unit.SmokeDetectorDisableTimeChannel, t_Line);
                }
                else if (t_Line[0] == "ONLYHEAT")
                {
                    Assign(ref t_Bool, t_Line);
                    // OnlyHeatDetection also steers the algorithm-data read below, so its position
                    // in the block matters.
                    t_Unit.OnlyHeatDetection = t_Bool;
                }
                else if (t_Line[0] == "SERIAL")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.SerialNumber.FromSaveString(t_String);
                }
                else if (t_Line[0] == "START")
                {
                    switch (t_Line[1])
                    {
                        case "ALARMPOINTS":
                            ReadAlarmPoints(t_Unit.GetAlarmPoints());
                            foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                            {
                                t_AlarmPoint.Parent = t_Unit;
                            }
                            break;
                        case "ALGORITHMDATALIST":
                            // The first argument depends on OnlyHeatDetection at the moment this
                            // START line is reached: true gives 1 and false gives 4, with 96 in
                            // both cases. An ONLYHEAT line placed after this block does not change
                            // how the list was read.
                            if (t_Unit.OnlyHeatDetection)
                            {
                                ReadAlgorithmDataList(new[] { t_Unit.AlgorithmData }, 1, 96);
                            }
                            else
                            {
                                ReadAlgorithmDataList(new[] { t_Unit.AlgorithmData }, 4, 96);
                            }
                            break;
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'CODETECTOR'. (A combined SMOKE+CO Multi-sensor Fire Detector)
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;
            var t_Bool = false;

            // The CODETECTOR tag builds a MultiDetectorWithCO4402. No algorithm data list is read
            // for it, so a START line names only alarm points here.
            MultiDetectorWithCO4402 t_Unit = new MultiDetectorWithCO4402();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "CODETECTOR")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "SMOKEONLYREQUIRECO")
                {
                    Assign(ref t_Bool, t_Line);
                    // SMOKEONLYREQUIRECO sets the flag through the shared bool scratch in the same
                    // way ONLYHEAT does elsewhere.
                    t_Unit.SmokeOnlyRequireCO = t_Bool;
                }
                else if (t_Line[0] == "START" && t_Line[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(t_Unit.GetAlarmPoints());

                    foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                    {
                        t_AlarmPoint.Parent = t_Unit;
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'OPT4401'. (Point Type Optical Smoke Detector)
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            OPT4401 t_Unit = new OPT4401();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "OPT4401")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "SERIAL")
                {
                    Assign(ref t_String, t_Line);
                    // Same serial handling as AMD4400: the text is parsed into the unit's existing
                    // SerialNumber.
                    t_Unit.SerialNumber.FromSaveString(t_String);
                }
                else if (t_Line[0] == "START")
                {
                    switch (t_Line[1])
                    {
                        case "ALARMPOINTS":
                            ReadAlarmPoints(t_Unit.GetAlarmPoints());
                            foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                            {
                                t_AlarmPoint.Parent = t_Unit;
                            }
                            break;
                        case "ALGORITHMDATALIST":
                            // OPT4401 and OPT4401i both pass 4 and 79. OPT4301 passes 0 and 2.
                            ReadAlgorithmDataList(new[] { t_Unit.AlgorithmData }, 4, 79);
                            break;
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'OPT4401i'. (INTL Point Type Optical Smoke Detector)
        /// </summary>
        private LoopUnit ReadOPT4401i()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            OPT4401i t_Unit = new OPT4401i();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "OPT4401i")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref t_UInt, t_Line);
                    // The international variant adds SEQUENCENUMBER; apart from that its keys and
                    // algorithm arguments match OPT4401.
                    t_Unit.SequenceNumber = t_UInt;
                }
                else if (t_Line[0] == "SERIAL")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.SerialNumber.FromSaveString(t_String);
                }
                else if (t_Line[0] == "START")
                {
                    switch (t_Line[1])
                    {
                        case "ALARMPOINTS":
                            ReadAlarmPoints(t_Unit.GetAlarmPoints());
                            foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                            {
                                t_AlarmPoint.Parent = t_Unit;
                            }
                            break;
                        case "ALGORITHMDATALIST":
                            ReadAlgorithmDataList(new[] { t_Unit.AlgorithmData }, 4, 79);
                            break;
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'ADB2330'. (Addressable Digital Input)
        /// </summary>
        private LoopUnit ReadADB2330()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;
            var t_Bool = false;

            ADB2330 t_Unit = new ADB2330();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                // The end tag checked here has to match the tag the block opened with, or the loop
                // runs on until an empty line or the end of input.
                if (CheckEnd(t_Line, "ADB2330")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "START")
                {
                    // START is checked before EXTLED, but the keys differ, so the order of these
                    // branches does not affect the result.
                    if (t_Line[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(t_Unit.GetAlarmPoints());

                        foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                        {
                            t_AlarmPoint.Parent = t_Unit;
                        }
                    }
                }
                else if (t_Line[0] == "EXTLED")
                {
                    Assign(ref t_Bool, t_Line);
                    // EXTLED is read as a bool and stored as UseExternalLine.
                    t_Unit.UseExternalLine = t_Bool;
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'ION2300'. (Addressable Sounder)
        /// </summary>
        private LoopUnit ReadION2300()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            ION2300 t_Unit = new ION2300();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "ION2300")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "START")
                {
                    switch (t_Line[1])
                    {
                        case "ALARMPOINTS":
                            ReadAlarmPoints(t_Unit.GetAlarmPoints());
                            foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                            {
                                t_AlarmPoint.Parent = t_Unit;
                            }
                            break;
                        case "ALGORITHMDATALIST":
                            // The arguments are 3 and 75 for this sounder unit; OPT2304 uses 3 and
                            // 76.
                            ReadAlgorithmDataList(new[] { t_Unit.AlgorithmData }, 3, 75);
                            break;
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'OPT2304'. (Addressable Output)
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            OPT2304 t_Unit = new OPT2304();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "OPT2304")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "START")
                {
                    // The if/else on the block name works like the switch used by other readers,
                    // and any other block name is ignored.
                    if (t_Line[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(t_Unit.GetAlarmPoints());

                        foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                        {
                            t_AlarmPoint.Parent = t_Unit;
                        }
                    }
                    else if (t_Line[1] == "ALGORITHMDATALIST")
                    {
                        // 3 and 76 are fixed here and not read from the file.
                        ReadAlgorithmDataList(new[] { t_Unit.AlgorithmData }, 3, 76);
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'AHD3308'. (Addressable Manual Call Point)
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            AHD3308 t_Unit = new AHD3308();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "AHD3308")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "START")
                {
                    if (t_Line[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(t_Unit.GetAlarmPoints());
                        foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                        {
                            t_AlarmPoint.Parent = t_Unit;
                        }
                    }
                    else if (t_Line[1] == "ALGORITHMDATALIST")
                    {
                        // 1 and 3 are fixed for this call point type.
                        ReadAlgorithmDataList(new[] { t_Unit.AlgorithmData }, 1, 3);
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'AHD2340_2341'. (Addressable Conventional Call Point)
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            AHD2340_2341 t_Unit = new AHD2340_2341();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "AHD2340_2341")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "START" && t_Line[1] == "ALARMPOINTS")
                {
                    // This unit has alarm points only, and no algorithm data or unit-specific
                    // keys.
                    ReadAlarmPoints(t_Unit.GetAlarmPoints());
                    foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                    {
                        t_AlarmPoint.Parent = t_Unit;
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'AAFC'. (Alarm Acknowledge Facility Control)
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            AlarmAcknowledgeFacilityControl t_Unit = new AlarmAcknowledgeFacilityControl();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "AAFC")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "TYPE")
                {
                    // TYPE is parsed with Enum.Parse in the same way as the ASPECTLAZEER detection
                    // types and throws on an unknown token. It is stored without any lookup.
                    t_Unit.AAFCType = (eAAFCType)Enum.Parse(typeof(eAAFCType), t_Line[1]);
                }
                else if (t_Line[0] == "AAFZONE")
                {
                    Assign(ref t_UInt, t_Line);
                    // The AAFZONE value is stored as AAFCZone through the shared uint scratch.
                    t_Unit.AAFCZone = t_UInt;
                }
                else if (t_Line[0] == "START" && t_Line[1] == "ZONEADDRESSES")
                {
                    for (var t_Index = 0; t_Index < 5; t_Index++)
                    {
                        // These reads skip the null, empty-line and end-marker checks. Fewer than
                        // ten lines here makes t_Line[0] fail, and an end marker among them is
                        // parsed as a number. Reassigning t_Line also moves the outer loop, which
                        // continues after the tenth line.
                        t_Line = NextLine();
                        // uint.Parse uses only the first token. It throws FormatException for
                        // non-numeric text and OverflowException above 4294967295.
                        t_Unit.ZoneAddresses[t_Index].Zone = uint.Parse(t_Line[0]);

                        t_Line = NextLine();
                        t_Unit.ZoneAddresses[t_Index].Address = uint.Parse(t_Line[0]);
                    }
                }
            }

            return t_Unit;
        }
        /// <summary>
        /// Read Loop Unit 'AMD4300'. (Fire-algone Optical/Heat Multi-Sensor)
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            AMD4300 t_Unit = new AMD4300();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "AMD4300")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "FUNCTIONALITY")
                {
                    // Functionality is written by ref straight into a field, like
                    // SmokeDetectorDisableTimeChannel in AMD4400.
                    Assign(ref t_Unit.Functionality, t_Line);
                }
                else if (t_Line[0] == "START")
                {
                    switch (t_Line[1])
                    {
                        case "ALARMPOINTS":
                            ReadAlarmPoints(t_Unit.GetAlarmPoints());
                            foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                            {
                                t_AlarmPoint.Parent = t_Unit;
                            }
                            break;
                        case "ALGORITHMDATALIST":
                            // Smoke data goes first and heat data second. Functionality is read at
                            // this moment, so a FUNCTIONALITY line that comes after this block
                            // leaves the list read with the constructor's value.
                            ReadAlgorithmDataListForMultiSensor(new[] { t_Unit.SmokeAlgorithmData, t_Unit.HeatAlgorithmData }, t_Unit.Functionality);
                            break;
                    }
                }
            }

            return t_Unit;
        }

        /// <summary>
        /// Read Loop Unit 'MCP3333'. (4-Zone Input, Aspect Sensor Input)
        /// </summary>
        private LoopUnit ReadMCP3333()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            MCP3333 t_Unit = new MCP3333();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "MCP3333")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "START")
                {
                    if (t_Line[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(t_Unit.GetAlarmPoints());

                        foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                        {
                            t_AlarmPoint.Parent = t_Unit;
                            // After the read, every alarm point's DisableTimeChannel is replaced
                            // with the document's first internal time channel, whatever it held
                            // before. So InternalTimeChannels must have an element at index 0
                            // before this reader runs.
                            t_AlarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                        }
                    }
                }
            }

            return t_Unit;
        }

        /// <summary>
        /// Read Loop Unit 'MCP2333'. ("Sema-MCP:2333F1 (17 inputs and 10 output) ")
        /// </summary>
        private LoopUnit ReadMCP2333()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            MCP2333 t_Unit = new MCP2333();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "MCP2333")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "START")
                {
                    if (t_Line[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(t_Unit.GetAlarmPoints());

                        foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                        {
                            t_AlarmPoint.Parent = t_Unit;
                            // Same override as MCP3333: each alarm point ends up with
                            // InternalTimeChannels[0], so the document's time channels must be set
                            // up first.
                            t_AlarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                        }
                    }
                }
            }

            return t_Unit;
        }

        /// <summary>
        /// Read Loop Unit 'MCP4333'. (16 inputs and 12 outputs)
        /// </summary>
        private LoopUnit ReadMCP4333()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;
            var t_Bool = false;

            // The tag checked below is MCP4333, while the object built is MCP4433.
            MCP4433 t_Unit = new MCP4433();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "MCP4333")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.SequenceNumber = t_UInt;
                }
                else if (t_Line[0] == "MLAR")
                {
                    Assign(ref t_Bool, t_Line);
                    // MLAR is stored as a bool; this is the only MCP reader here that reads it,
                    // SEQUENCENUMBER or SERIAL.
                    t_Unit.MLAR = t_Bool;
                }
                else if (t_Line[0] == "SERIAL")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.SerialNumber.FromSaveString(t_String);
                }
                else if (t_Line[0] == "START")
                {
                    if (t_Line[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(t_Unit.GetAlarmPoints());

                        foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                        {
                            t_AlarmPoint.Parent = t_Unit;
                            // As with the other MCP readers, the disable time channel is forced to
                            // the first internal time channel after the alarm points are read.
                            t_AlarmPoint.DisableTimeChannel = _Doc.InternalTimeChannels[0];
                        }
                    }
                }
            }

            return t_Unit;
        }

        /// <summary>
        /// Read Loop Unit 'ZI12821'. ("ZI-12821 (I/O conv panel")
        /// </summary>
        private LoopUnit ReadZI12821()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            ZI12821 t_Unit = new ZI12821();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "ZI12821")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "START")
                {
                    if (t_Line[1] == "ALARMPOINTS")
                    {
                        // Alarm points are linked to the unit, but their disable time channels are
                        // left as read, unlike the MCP units.
                        ReadAlarmPoints(t_Unit.GetAlarmPoints());

                        foreach (var t_AlarmPoint in t_Unit.GetAlarmPoints())
                        {
                            t_AlarmPoint.Parent = t_Unit;
                        }
                    }
                }
            }

            return t_Unit;
        }

        /// <summary> Read Loop Unit 'SCI4370'. ("AGENT 801 Sounder (Class II), Input Output units") </summary>
        private LoopUnit ReadSCI4370()
        {
            // This reader has no START branch, so a nested block's lines are checked here as plain
            // keys and any it does not match are skipped.
            var t_String = string.Empty;
            uint t_UInt = 0;

            SCI4370 t_Unit = new SCI4370();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                if (CheckEnd(t_Line, "SCI4370")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref t_UInt, t_Line);
                    // SEQUENCENUMBER goes through the uint scratch that ID also uses, which is
                    // safe because each value is copied into the unit right away.
                    t_Unit.SequenceNumber = t_UInt;
                }
            }

            return t_Unit;
        }

        /// <summary> Read Loop Unit 'SCI4415'. ("AGENT 802 Class II High Power Horn/Strobe, Input and Output units") </summary>
        private LoopUnit ReadSCI4415()
        {
            var t_String = string.Empty;
            uint t_UInt = 0;

            SCI4415 t_Unit = new SCI4415();
            
            for (var t_Line = NextLine(); t_Line != null; t_Line = NextLine())
            {
                if (t_Line.Length == 0) break;

                // Once this tag matches, the SCI4415 block is finished; NAME, ID and
                // SEQUENCENUMBER are the only keys kept.
                if (CheckEnd(t_Line, "SCI4415")) break;

                if (t_Line[0] == "NAME")
                {
                    Assign(ref t_String, t_Line);
                    t_Unit.Name = t_String;
                }
                else if (t_Line[0] == "ID")
                {
                    Assign(ref t_UInt, t_Line);
                    t_Unit.Id = t_UInt;
                }
                else if (t_Line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref t_UInt, t_Line);
                    // Same handling as SCI4370: the sequence number is the last field read, and no
                    // alarm points or algorithm data are read for this unit.
                    t_Unit.SequenceNumber = t_UInt;
                }
            }

            return t_Unit;
        }
    }
}
