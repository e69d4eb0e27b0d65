/*
 * Writes generic eight-in/eight-out units and loop-unit collections as tab-indented text blocks,
 * and reads individual loop-unit types back from the same line-based format. Each reader creates a
 * new unit and pulls tokenised lines with NextLine. It stops at a null or empty line or when
 * CheckEnd recognises the block's end for its tag, and it dispatches on the first token of each
 * line. Scalar keys are filled through the Assign helpers or Enum.Parse. Most START lines hand the
 * same line stream to a nested reader, which consumes its whole block before the outer loop reads
 * on. Alarm points read this way are then linked back to their unit through Parent.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
    {
        #region GENERIC

        /// <summary>
        /// Emits one GENERIC block: a START line, the ID, NAME, TEMPLATE and SEQUENCENUMBER keys
        /// one tab deeper, then each supported child item, then an END line. For example, with
        /// Indent "\t" the first two lines are "\tSTART GENERIC" and "\t\tID 5" for Id 5.
        /// </summary>
        void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            // The START and END lines use the caller's indent, and everything between them uses
            // one more tab, so nested blocks show their depth.
            WL(Indent + "START GENERIC");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // Items are written in collection order, and an item matching none of the four tested
            // types produces no output at all.
            foreach(EBLObject item in LU.Items)
            {
                // SupervisedInput is tested before Input, so if it is also an Input it is written
                // with WriteSupervisedInput and not with WriteInput.
                if(item is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)item,Indent + "\t");
                }
                else if(item is Input)
                {
                    WriteInput((Input)item,Indent + "\t");
                }
                else if (item is RelayOutput)
                {
                    // RelayOutput and SupervisedVoltageOutput both go to a WriteOutput overload,
                    // which is chosen at compile time from the cast type.
                    WriteOutput((RelayOutput)item, Indent + "\t");
                }
                else if (item is SupervisedVoltageOutput)
                {
                    WriteOutput((SupervisedVoltageOutput)item, Indent + "\t");
                }
            }

            WL(Indent + "END GENERIC");
        }
        #endregion

        #region LoopUNits
        /// <summary>
        /// Wraps the whole collection in a LOOPUNITS block and delegates each unit to WriteLoopUnit
        /// one tab deeper. An empty collection still writes the START and END pair.
        /// </summary>
        void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits,string Indent)
        {
            WL(Indent + "START LOOPUNITS");
            foreach (LoopUnit LU in LoopUnits)
            {
                WriteLoopUnit(LU,Indent + "\t");
            }
            WL(Indent + "END LOOPUNITS");


        }
        #region 4601
        /// <summary>
        /// Reads a 4601 block whose START line has already been consumed. It returns the unit
        /// filled from the NAME, ID and three sound-type keys, plus any OUTPUTS and ALARMPOINTS
        /// sub-blocks.
        /// </summary>
        LoopUnit Read4601()
        {
            // Scratch values that Assign fills by reference. Each is overwritten by the key that
            // uses it before it is copied into the unit, so reusing one across keys is harmless.
            string eval = string.Empty;
            uint evalu = 0;

            WirelessPhotoelectricSmokeDetector4601 LU = new WirelessPhotoelectricSmokeDetector4601();

        
            // The first body line is read before the loop, and every iteration ends by reading the
            // next one, so each line is examined exactly once.
            string[] Values = NextLine();
            // The loop stops on a null line, an empty token array, or the block's end marker.
            // Lines with an unknown first token are ignored.
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "4601"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse matches the second token against eSoundType names,
                    // case-sensitively, or as a numeric value. A token that matches neither
                    // throws, unlike an unknown key, which is only skipped.
                    LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Values[1]);
                }
                else if (Values[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Values[1]);
                }
                else if (Values[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Values[1]);
                }
                else if (Values[0] == "START")
                {
                    // A START line must carry the sub-block name as its second token. Names other
                    // than OUTPUTS and ALARMPOINTS are ignored, so that block's inner lines are
                    // then seen by this loop.
                    if (Values[1] == "OUTPUTS")
                    {
                        // ReadOutputs consumes lines up to the end of the OUTPUTS sub-block. No
                        // Parent is set on the outputs here, unlike the alarm points below.
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (Values[1] == "ALARMPOINTS")
                    {
                        // The nested reader fills the unit's own alarm-point collection. The loop
                        // after it then sets Parent on every point in that collection, including
                        // any that were there before.
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            AP.Parent = LU;
                        }
                    }
                }

                // Advances past the current line. After a nested reader returns, this reads the
                // first line that follows its sub-block.
                Values = NextLine();
            }


            return LU;
        }
        #endregion


        /// <summary>
        /// Reads a 4610 block with only NAME, ID and SEQUENCENUMBER. It has no sub-blocks, so a
        /// START line here is skipped like any other unknown key.
        /// </summary>
        LoopUnit Read4610()
        {
            string eval = string.Empty;
            uint evalu = 0;

            AddressableBaseStationForWirelessUnits4610 LU = new AddressableBaseStationForWirelessUnits4610();

           
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "4610"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if(Values[0] == "SEQUENCENUMBER")
                {
                    Assign(ref evalu, Values);
                    LU.SequenceNumber = evalu;
                }

                Values = NextLine();
            }


            return LU;
            
        }

        /// <summary>
        /// Reads a 4614 block: NAME, ID and an ALARMPOINTS sub-block. A START line naming any other
        /// block falls through every test and is ignored.
        /// </summary>
        LoopUnit Read4614()
        {
            string eval = string.Empty;
            uint evalu = 0;

            WirelessMCP4614 LU = new WirelessMCP4614();

 
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "4614"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "START" && Values[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());
                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        AP.Parent = LU;
                    }
                }

                Values = NextLine();
            }


            return LU;

            
        }
        /// <summary>
        /// Reads an OPT4301 block with NAME, ID, alarm points and one algorithm-data list.
        /// </summary>
        LoopUnit ReadOPT4301()
        {
            string eval = string.Empty;
            uint evalu = 0;

            OPT4301 LU = new OPT4301();

 
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "OPT4301"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "START")
                {
                    if (Values[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            AP.Parent = LU;
                        }
                    }
                    else if (Values[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array
                        // because the shared list reader takes an array. The two numeric arguments
                        // are passed through as written.
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 0, 2);

                    }
                }

                Values = NextLine();
            }


            return LU;
        }


        /// <summary>
        /// Reads an AspectLazeer block. Besides NAME and ID, its detection settings are stored on
        /// SpecificInformation, and its alarm points are linked back to the unit.
        /// </summary>
        LoopUnit ReadAspectLazeer()
        {
            string eval = string.Empty;
            uint evalu = 0;
            // Starts as null and receives the time channel each time an ALTERNATIVETYPETIMECHANNEL
            // line is read. The value is then copied to the unit.
            EBLObject evaleblobject = null;

            AspectLazeer LU = new AspectLazeer();

            
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "ASPECTLAZEER"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "DISABLETIME")
                {
                    Assign(ref evalu, Values);
                    // The uint from Assign is cast to int. In the default unchecked context, a
                    // value above int.MaxValue wraps, so 4294967295 becomes -1.
                    LU.SpecificInformation.DisableTime = (int)evalu;
                }
                else if (Values[0] == "DETECTIONTYPE")
                {
                    // The token is parsed as an eAspectDetectionType name and then turned into the
                    // stored detection-type value by Application.Instance. The singleton must
                    // therefore be available while the file is read.
                    LU.SpecificInformation.DetectionType =  Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), Values[1]));
                }
                else if (Values[0] == "ALTERNATIVETYPE")
                {
                    LU.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), Values[1])); 
                }
                else if (Values[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    // AssignTimeChannel resolves the line into an EBLObject through the local,
                    // which is then stored as the alternative type's time channel.
                    AssignTimeChannel(ref evaleblobject, Values);
                    LU.SpecificInformation.AlternativeTypeTimeChannel = evaleblobject;
                
                }
                else if (Values[0] == "START" && Values[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());
                    // Parent is assigned through the EBLObject type, so any Parent member that
                    // AlarmPoint declares itself is not the one set.
                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        ((EBLObject)AP).Parent = LU;
                    }
                }

                Values = NextLine();
            }


            return LU;
        }

        /// <summary>
        /// Reads an AspectNitroGrizzle block: NAME, ID, DISABLETIME and alarm points.
        /// </summary>
        LoopUnit ReadAspectNitroGrizzle()
        {
            string eval = string.Empty;
            uint evalu = 0;

            AspectNitroGrizzle LU = new AspectNitroGrizzle();

            
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "ASPECTNITROGRIZZLE"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "DISABLETIME")
                {
                    Assign(ref evalu, Values);
                    // DISABLETIME is stored directly on the unit, and uses the same uint-to-int
                    // cast as in the AspectLazeer reader.
                    LU.DisableTime = (int)evalu;
                }
                else if (Values[0] == "START" && Values[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());
                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        ((EBLObject)AP).Parent = LU;
                    }
                }

                Values = NextLine();
            }


            return LU;
        }



        /// <summary>
        /// Reads an AMD4400 block: NAME, ID, smoke-detector disable time channel, serial number,
        /// alarm points and one algorithm-data list.
        /// </summary>
        LoopUnit ReadAMD4400()
        {
            string eval = string.Empty;
            uint evalu = 0;

            AMD4400 LU = new AMD4400();
 
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "AMD4400"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "SDDISTC")
                {
                    // SmokeDetectorDisableTimeChannel is passed by ref, which C# allows only for a
                    // field or variable. AssignTimeChannel therefore writes straight into the
                    // unit.
                    AssignTimeChannel(ref LU.SmokeDetectorDisableTimeChannel, Values);
                }
                else if (Values[0] == "SERIAL")
                {
                    Assign(ref eval, Values);
                    // The serial is parsed into the SerialNumber object the unit already holds
                    // rather than replacing it. The constructor must therefore leave it non-null.
                    LU.SerialNumber.FromSaveString(eval);
                }
                else if (Values[0] == "START")
                {
                    if (Values[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            ((EBLObject)AP).Parent = LU;
                        }
                    }
                    else if (Values[1] == "ALGORITHMDATALIST")
                    {
                        // Uses the same one-element array pattern as OPT4301, with this type's own
                        // numeric arguments.
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 4, 78);

                    }
                }

                Values = NextLine();
            }


            return LU;
        }

        /// <summary>
        /// Reads an AMD4400i block. Its algorithm-data call depends on the ONLYHEAT flag, so key
        /// order in the file matters.
        /// </summary>
        LoopUnit ReadAMD4400i()
        {
            string eval = string.Empty;
            uint evalu = 0;
            bool evalb = false;

            AMD4400i LU = new AMD4400i();

           
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "AMD4400i"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "SEQUENCENUMBER")
                {
                    Assign(ref evalu, Values);
                    LU.SequenceNumber = evalu;
                }
                else if (Values[0] == "SDDISTC")
                {
                    AssignTimeChannel(ref LU.SmokeDetectorDisableTimeChannel, Values);
                }
                else if (Values[0] == "ONLYHEAT")
                {
                    // ONLYHEAT is read as a bool and kept on the unit. The ALGORITHMDATALIST
                    // branch below consults it.
                    Assign(ref evalb, Values);
                    LU.OnlyHeatDetection = evalb;
                }
                else if (Values[0] == "SERIAL")
                {
                    Assign(ref eval, Values);
                    LU.SerialNumber.FromSaveString(eval);
                }
                else if (Values[0] == "START")
                {
                    if (Values[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            ((EBLObject)AP).Parent = LU;
                        }
                    }
                    else if (Values[1] == "ALGORITHMDATALIST")
                    {
                        // The flag is checked when the sub-block starts, so ONLYHEAT must come
                        // before ALGORITHMDATALIST to take effect. For example, "ONLYHEAT True"
                        // followed by the list calls the reader with 1 and 96. Without that line,
                        // the list uses whatever OnlyHeatDetection the new unit holds, giving 4
                        // and 96 when it is false.
                        if (LU.OnlyHeatDetection) ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 1, 96);
                        else ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 4, 96);
                    }
                }

                Values = NextLine();
            }


            return LU;
        }

    
        /// <summary>
        /// Reads a CODETECTOR block into a MultiDetectorWithCO4402: NAME, ID, the
        /// SMOKEONLYREQUIRECO flag and alarm points.
        /// </summary>
        LoopUnit ReadCODetector()
        {
            string eval = string.Empty;
            uint evalu = 0;
            bool evalb = false;

            MultiDetectorWithCO4402 LU = new MultiDetectorWithCO4402();

       
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "CODETECTOR"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "SMOKEONLYREQUIRECO")
                {
                    Assign(ref evalb, Values);
                    LU.SmokeOnlyRequireCO = evalb;
                }
                else if (Values[0] == "START" && Values[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());
                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        ((EBLObject)AP).Parent = LU;
                    }
                }

                Values = NextLine();
            }


            return LU;
        }

        /// <summary>
        /// Reads an OPT4401 block: NAME, ID, serial, alarm points and one algorithm-data list.
        /// </summary>
        LoopUnit ReadOPT4401()
        {
            string eval = string.Empty;
            uint evalu = 0;

            OPT4401 LU = new OPT4401();

            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "OPT4401"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "SERIAL")
                {
                    Assign(ref eval, Values);
                    LU.SerialNumber.FromSaveString(eval);
                }
                else if (Values[0] == "START")
                {
                    if (Values[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            ((EBLObject)AP).Parent = LU;
                        }
                    }
                    else if(Values[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 4, 79);
                    }
                }

                Values = NextLine();
            }

            return LU;
        }

        /// <summary>
        /// Reads an OPT4401i block. It is like OPT4401, but adds SEQUENCENUMBER and passes its own
        /// numeric arguments to the algorithm-data reader.
        /// </summary>
        LoopUnit ReadOPT4401i()
        {
            string eval = string.Empty;
            uint evalu = 0;

            OPT4401i LU = new OPT4401i();

           
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "OPT4401i"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "SEQUENCENUMBER")
                {
                    Assign(ref evalu, Values);
                    LU.SequenceNumber = evalu;
                }
                else if (Values[0] == "SERIAL")
                {
                    Assign(ref eval, Values);
                    LU.SerialNumber.FromSaveString(eval);
                }
                else if (Values[0] == "START")
                {
                    if (Values[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            ((EBLObject)AP).Parent = LU;
                        }
                    }
                    else if(Values[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 4, 112);
                    }
                }

                Values = NextLine();
            }


            return LU;
        }
    

        /// <summary>
        /// Reads an ADB2330 block: NAME, ID, alarm points and the EXTLED flag. It has no
        /// algorithm-data list.
        /// </summary>
        LoopUnit ReadADB2330()
        {
            string eval = string.Empty;
            uint evalu = 0;
            bool evalb = false;

            ADB2330 LU = new ADB2330();

            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "ADB2330"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "START")
                {
                    if (Values[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            ((EBLObject)AP).Parent = LU;
                        }
                    }
                }
                else if (Values[0] == "EXTLED")
                {
                    // The EXTLED value is parsed as a bool and stored as UseExternalLine.
                    Assign(ref evalb, Values);
                    LU.UseExternalLine = evalb;
                }

                Values = NextLine();
            }


            return LU;
        }

    
        /// <summary>
        /// Reads an ION2300 block: NAME, ID, alarm points and one algorithm-data list.
        /// </summary>
        LoopUnit ReadION2300()
        {
            string eval = string.Empty;
            uint evalu = 0;

            ION2300 LU = new ION2300();

       
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "ION2300"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "START")
                {
                    if (Values[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            ((EBLObject)AP).Parent = LU;
                        }
                    }
                    else if (Values[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 3, 75);
                    }


                }

                Values = NextLine();
            }


            return LU;
        }


        /// <summary>
        /// Reads an OPT2304 block, built the same way as ION2300 but with its own end tag and list
        /// arguments.
        /// </summary>
        LoopUnit ReadOPT2304()
        {
            string eval = string.Empty;
            uint evalu = 0;

            OPT2304 LU = new OPT2304();

          
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "OPT2304"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "START")
                {
                    if (Values[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            ((EBLObject)AP).Parent = LU;
                        }
                    }
                    else if (Values[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 3, 76);
                    }
                }

                Values = NextLine();
            }


            return LU;
        }


        /// <summary>
        /// Reads an AHD3308 block: NAME, ID, alarm points and one algorithm-data list.
        /// </summary>
        LoopUnit ReadAHD3308()
        {
            string eval = string.Empty;
            uint evalu = 0;

            AHD3308 LU = new AHD3308();


            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "AHD3308"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "START")
                {
                    if (Values[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            ((EBLObject)AP).Parent = LU;
                        }
                    }
                    else if (Values[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 1, 3);
                    }
                }

                Values = NextLine();
            }

            return LU;    
        }

        /// <summary>
        /// Reads an AHD2340_2341 block: NAME, ID and alarm points only.
        /// </summary>
        LoopUnit ReadAHD2340_2341()
        {
            string eval = string.Empty;
            uint evalu = 0;

            AHD2340_2341 LU = new AHD2340_2341();
            
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "AHD2340_2341"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "START" && Values[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());
                    foreach (AlarmPoint AP in LU.GetAlarmPoints())
                    {
                        ((EBLObject)AP).Parent = LU;
                    }
                }

                Values = NextLine();
            }



            return LU;
        }



        /// <summary>
        /// Reads an AAFC block: NAME, ID, TYPE, AAFZONE and a fixed ZONEADDRESSES table of five
        /// zone/address pairs.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string eval = string.Empty;
            uint evalu = 0;
           

            AlarmAcknowledgeFacilityControl LU = new AlarmAcknowledgeFacilityControl();

        
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "AAFC"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "TYPE")
                {
                    // TYPE must name an eAAFCType member, or be a numeric value, or Enum.Parse
                    // throws.
                    LU.AAFCType = (eAAFCType)Enum.Parse(typeof(eAAFCType), Values[1]);
                }
                else if (Values[0] == "AAFZONE")
                {
                    // The AAFZONE key fills the AAFCZone property, through the shared uint
                    // scratch.
                    Assign(ref evalu, Values);
                    LU.AAFCZone = evalu;
                }
                else if (Values[0] == "START" && Values[1] == "ZONEADDRESSES")
                {
                    // The table is not read until an end marker. After the START line, exactly ten
                    // lines are consumed in pairs, zone then address, for slots 0 to 4. The first
                    // token of each is parsed with uint.Parse, which throws on a negative or
                    // non-numeric token.
                    for (int i = 0; i < 5; i++)
                    {
                        Values = NextLine();
                        // ZoneAddresses must already hold at least five entries. Each entry's Zone
                        // and Address are set in place rather than replaced.
                        LU.ZoneAddresses[i].Zone = uint.Parse(Values[0]);
                        Values = NextLine();
                        LU.ZoneAddresses[i].Address = uint.Parse(Values[0]);
                    
                    }
                }
                    

                Values = NextLine();
            }


            return LU;
        }


        /// <summary>
        /// Reads a WAAFC block. It works like the AAFC reader but has no TYPE key, and it reads the
        /// same fixed ten-line ZONEADDRESSES table.
        /// </summary>
        LoopUnit ReadWirelessAAFC()
        {
            string eval = string.Empty;
            uint evalu = 0;


            WirelessAlarmAcknowledgeFacilityControl LU = new WirelessAlarmAcknowledgeFacilityControl();

 
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "WAAFC"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
             
                else if (Values[0] == "AAFZONE")
                {
                    Assign(ref evalu, Values);
                    LU.AAFCZone = evalu;
                }
                else if (Values[0] == "START" && Values[1] == "ZONEADDRESSES")
                {
                    // Reads the same fixed layout as in AAFC: five pairs of single-value lines,
                    // zone then address, right after the START line.
                    for (int i = 0; i < 5; i++)
                    {
                        Values = NextLine();
                        LU.ZoneAddresses[i].Zone = uint.Parse(Values[0]);
                        Values = NextLine();
                        LU.ZoneAddresses[i].Address = uint.Parse(Values[0]);

                    }
                }


                Values = NextLine();
            }


            return LU;
        }


        

        /// <summary>
        /// Reads an AMD4300 block whose Functionality selects how the multi-sensor algorithm lists
        /// are read.
        /// </summary>
        LoopUnit ReadAMD4300()
        {
            string eval = string.Empty;
            uint evalu = 0;

            AMD4300 LU = new AMD4300();

          
            string[] Values = NextLine();
            while (Values != null && Values.Length != 0 && !CheckEnd(Values, "AMD4300"))
            {
                if (Values[0] == "NAME")
                {
                    Assign(ref eval, Values);
                    LU.Name = eval;
                }
                else if (Values[0] == "ID")
                {
                    Assign(ref evalu, Values);
                    LU.Id = evalu;
                }
                else if (Values[0] == "FUNCTIONALITY")
                {
                    // Functionality is assigned by ref as a field, straight from the line. It must
                    // appear before ALGORITHMDATALIST, because that branch reads it when the
                    // sub-block starts.
                    Assign(ref LU.Functionality, Values);
                }
                else if (Values[0] == "START")
                {
                    if (Values[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach (AlarmPoint AP in LU.GetAlarmPoints())
                        {
                            ((EBLObject)AP).Parent = LU;
                        }
                    }
                    else if (Values[1] == "ALGORITHMDATALIST")
                    {
                        // Passes the smoke and heat algorithm data as a two-element array, in that
                        // order, together with the current Functionality. The multi-sensor reader
                        // fills them from the one sub-block.
                        ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, LU.Functionality);
                    }
                }

                Values = NextLine();
            }

            // The end marker line has been consumed by the loop, so the caller carries on reading
            // after this block.
            return LU;
        }
        #endregion
    }
}
