/*
 * Turns loop units into indented START/END text blocks, and builds loop-unit objects back from
 * such blocks. The writers pass each text line to WL, adding one tab of indent per nesting level
 * and handing each child to its own writer. Each reader creates one concrete unit, then pulls
 * lines with NextLine and dispatches on the first word. It stops when NextLine yields null or an
 * empty array, or when CheckEnd accepts the line for that unit's tag, and any keyword it doesn't
 * test for is ignored. Nested START sections are handed to ReadAlarmPoints, ReadOutputs or the
 * algorithm-data readers, and afterwards the loop carries on with whatever NextLine returns next.
 * Every reader handles NAME and ID and returns its unit typed as LoopUnit.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Collections;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer
    {
        /// <summary>
        /// Writes one GENERIC block: a header of ID, NAME, TEMPLATE and SEQUENCENUMBER lines, each
        /// one tab deeper than Indent, then each child item at that same depth, then the closing
        /// line back at Indent.
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            // With Indent set to one tab, this line carries one tab and the field and child lines
            // below carry two.
            WL(Indent + "START GENERIC");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            foreach( EBLObject EBL in LU.Items )
            {
                // The first matching type wins, so the order of these tests matters: an item that
                // is both a SupervisedInput and an Input is written once, by WriteSupervisedInput.
                // An item that matches none of the four types produces no output.
                if( EBL is SupervisedInput )
                    WriteSupervisedInput((SupervisedInput)EBL, Indent + "\t");
                else if( EBL is Input )
                    WriteInput((Input)EBL, Indent + "\t");
                else if( EBL is RelayOutput )
                    WriteOutput((RelayOutput)EBL, Indent + "\t");
                else if( EBL is SupervisedVoltageOutput )
                    WriteOutput((SupervisedVoltageOutput)EBL, Indent + "\t");
            }

            WL(Indent + "END GENERIC");
        }

        /// <summary>
        /// Wraps every loop unit in a LOOPUNITS block and writes each one through WriteLoopUnit,
        /// one tab deeper. An empty collection still yields the START and END lines with nothing
        /// between them.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            WL(Indent + "START LOOPUNITS");

            foreach( LoopUnit LU in LoopUnits )
                WriteLoopUnit(LU, Indent + "\t");

            WL(Indent + "END LOOPUNITS");
        }

        /// <summary>
        /// Builds a 4601 unit from the lines up to its end tag. It reads NAME, ID, three sound
        /// types, an OUTPUTS section and an ALARMPOINTS section.
        /// </summary>
        private LoopUnit Read4601()
        {
            // Name and Id are scratch values handed to Assign by ref. Each result is copied into
            // the unit at once, so one local can serve several keywords in turn.
            string Name = string.Empty;
            uint Id = 0;
            WirelessPhotoelectricSmokeDetector4601 LU = new WirelessPhotoelectricSmokeDetector4601();

            // The tag string passed to CheckEnd is what ties this loop to the 4601 block. The loop
            // ends on null input, on an empty word array, or on a line that CheckEnd accepts for
            // that tag.
            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "4601"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "HIGHPRIORITYSOUNDTYPE" )
                {
                    // Enum.Parse here is case-sensitive and throws on a name that eSoundType
                    // doesn't define, so a bad value propagates out of this reader.
                    LU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Words[1]);
                }
                else if( Words[0] == "LOWPRIORITYSOUNDTYPE" )
                {
                    LU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Words[1]);
                }
                else if( Words[0] == "MEDPRIORITYSOUNDTYPE" )
                {
                    LU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Words[1]);
                }
                else if( Words[0] == "START" )
                {
                    // The second word names the nested section. A START line with any other second
                    // word is skipped, and the lines of that section then reach this loop one by
                    // one, where unknown keywords are ignored.
                    if( Words[1] == "OUTPUTS" )
                        ReadOutputs(LU.GetOutputs());
                    else if( Words[1] == "ALARMPOINTS" )
                    {
                        // Alarm points are read into the unit's own collection first. Each point
                        // gets Parent set to this unit only after ReadAlarmPoints returns, so the
                        // back-reference is absent while the points are being read.
                        ReadAlarmPoints(LU.GetAlarmPoints());
                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                }
            }

            // The unit is returned even when the loop stopped on null input before its end tag, so
            // a truncated block yields a partly filled unit rather than an error.
            return LU;
        }

        /// <summary>
        /// The 4610 block carries only NAME, ID and SEQUENCENUMBER. No nested section is read, so
        /// any START line is ignored along with other unknown keywords.
        /// </summary>
        private LoopUnit Read4610()
        {
            string Name = string.Empty;
            uint Id = 0;
            AddressableBaseStationForWirelessUnits4610 LU = new AddressableBaseStationForWirelessUnits4610();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "4610"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "SEQUENCENUMBER" )
                {
                    // SEQUENCENUMBER reuses the Id scratch. LU.Id was already copied, so
                    // overwriting the local leaves it unchanged.
                    Assign(ref Id, Words);
                    LU.SequenceNumber = Id;
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID and an ALARMPOINTS section only.
        /// </summary>
        private LoopUnit Read4614()
        {
            string Name = string.Empty;
            uint Id = 0;
            WirelessMCP4614 LU = new WirelessMCP4614();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "4614"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "START" && Words[1] == "ALARMPOINTS" )
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());
                    foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                        AP.Parent = LU;
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID, an ALARMPOINTS section and an ALGORITHMDATALIST section.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string Name = string.Empty;
            uint Id = 0;
            OPT4301 LU = new OPT4301();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "OPT4301"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "START" )
                {
                    if( Words[1] == "ALARMPOINTS" )
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                    else if( Words[1] == "ALGORITHMDATALIST" )
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 0, 2);
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID, DISABLETIME, two detection types, a time channel and an ALARMPOINTS
        /// section, storing all but the first two and the alarm points in SpecificInformation.
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            string Name = string.Empty;
            uint Id = 0;
            // Item receives the object that AssignTimeChannel produces, which is then stored in
            // SpecificInformation.
            EBLObject Item = null;
            AspectLazeer LU = new AspectLazeer();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "ASPECTLAZEER"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "DISABLETIME" )
                {
                    // DISABLETIME is read into the unsigned scratch and then cast to int for the
                    // field.
                    Assign(ref Id, Words);
                    LU.SpecificInformation.DisableTime = (int)Id;
                }
                else if( Words[0] == "DETECTIONTYPE" )
                {
                    // The enum name is parsed first and then mapped to a detection-type object
                    // through Application.Instance, so the application instance must be available
                    // while a document loads.
                    LU.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), Words[1]));
                }
                else if( Words[0] == "ALTERNATIVETYPE" )
                {
                    LU.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), Words[1]));
                }
                else if( Words[0] == "ALTERNATIVETYPETIMECHANNEL" )
                {
                    // Item is overwritten on each ALTERNATIVETYPETIMECHANNEL line, so if the
                    // keyword repeats, the last one read is the one the unit keeps.
                    AssignTimeChannel(ref Item, Words);
                    LU.SpecificInformation.AlternativeTypeTimeChannel = Item;
                }
                else if( Words[0] == "START" && Words[1] == "ALARMPOINTS" )
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                        AP.Parent = LU;
                }
            }

            return LU;
        }

        /// <summary>
        /// Same layout as the AspectLazeer reader without the detection types, and DisableTime sits
        /// on the unit itself rather than in SpecificInformation.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string Name = string.Empty;
            uint Id = 0;
            AspectNitroGrizzle LU = new AspectNitroGrizzle();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "ASPECTNITROGRIZZLE"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "DISABLETIME" )
                {
                    Assign(ref Id, Words);
                    LU.DisableTime = (int)Id;
                }
                else if( Words[0] == "START" && Words[1] == "ALARMPOINTS" )
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                        AP.Parent = LU;
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID, a smoke-detector disable time channel, a serial number, alarm points and
        /// algorithm data with the numbers 4 and 78.
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string Name = string.Empty;
            uint Id = 0;
            AMD4400 LU = new AMD4400();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "AMD4400"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "SDDISTC" )
                {
                    // SDDISTC is assigned straight into the unit's field by ref, with no scratch
                    // variable in between.
                    AssignTimeChannel(ref LU.SmokeDetectorDisableTimeChannel, Words);
                }
                else if( Words[0] == "SERIAL" )
                {
                    // SERIAL reuses Name as scratch and then parses it into the unit's existing
                    // SerialNumber object. LU.Name keeps its earlier value because it was copied
                    // when NAME was read.
                    Assign(ref Name, Words);
                    LU.SerialNumber.FromSaveString(Name);
                }
                else if( Words[0] == "START" )
                {
                    if( Words[1] == "ALARMPOINTS" )
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                    else if( Words[1] == "ALGORITHMDATALIST" )
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 4, 78);
                }
            }

            return LU;
        }

        /// <summary>
        /// Like the AMD4400 reader, plus SEQUENCENUMBER and an ONLYHEAT flag. The flag changes how
        /// the algorithm data is read.
        /// </summary>
        private LoopUnit ReadAMD4400i()
        {
            string Name = string.Empty;
            uint Id = 0;
            bool Flag = false;
            AMD4400i LU = new AMD4400i();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "AMD4400i"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "SEQUENCENUMBER" )
                {
                    Assign(ref Id, Words);
                    LU.SequenceNumber = Id;
                }
                else if( Words[0] == "SDDISTC" )
                {
                    AssignTimeChannel(ref LU.SmokeDetectorDisableTimeChannel, Words);
                }
                else if( Words[0] == "ONLYHEAT" )
                {
                    // ONLYHEAT must come before the ALGORITHMDATALIST section, because the choice
                    // below reads OnlyHeatDetection as it stands when that section starts. If the
                    // flag comes later, the section is read with the arguments for a unit that is
                    // not heat-only.
                    Assign(ref Flag, Words);
                    LU.OnlyHeatDetection = Flag;
                }
                else if( Words[0] == "SERIAL" )
                {
                    Assign(ref Name, Words);
                    LU.SerialNumber.FromSaveString(Name);
                }
                else if( Words[0] == "START" )
                {
                    if( Words[1] == "ALARMPOINTS" )
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                    else if( Words[1] == "ALGORITHMDATALIST" )
                    {
                        // Heat-only units pass 1 instead of 4 as the first number, and the second
                        // number, 96, is the same either way. For example, ONLYHEAT read as true
                        // earlier gives (1, 96); otherwise the call is (4, 96).
                        if( LU.OnlyHeatDetection )
                            ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 1, 96);
                        else
                            ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 4, 96);
                    }
                }
            }

            return LU;
        }

        /// <summary>
        /// Builds a MultiDetectorWithCO4402 from a block tagged CODETECTOR. It reads NAME, ID, the
        /// SMOKEONLYREQUIRECO flag and alarm points.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            string Name = string.Empty;
            uint Id = 0;
            bool Flag = false;
            MultiDetectorWithCO4402 LU = new MultiDetectorWithCO4402();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "CODETECTOR"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "SMOKEONLYREQUIRECO" )
                {
                    Assign(ref Flag, Words);
                    LU.SmokeOnlyRequireCO = Flag;
                }
                else if( Words[0] == "START" && Words[1] == "ALARMPOINTS" )
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                        AP.Parent = LU;
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID, a serial number, alarm points and algorithm data with the numbers 4 and
        /// 79.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            string Name = string.Empty;
            uint Id = 0;
            OPT4401 LU = new OPT4401();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "OPT4401"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "SERIAL" )
                {
                    Assign(ref Name, Words);
                    LU.SerialNumber.FromSaveString(Name);
                }
                else if( Words[0] == "START" )
                {
                    if( Words[1] == "ALARMPOINTS" )
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                    else if( Words[1] == "ALGORITHMDATALIST" )
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 4, 79);
                }
            }

            return LU;
        }

        /// <summary>
        /// Like the OPT4401 reader, plus SEQUENCENUMBER, and the algorithm data uses 4 and 112. The
        /// end tag carries the lowercase suffix exactly as written here.
        /// </summary>
        private LoopUnit ReadOPT4401i()
        {
            string Name = string.Empty;
            uint Id = 0;
            OPT4401i LU = new OPT4401i();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "OPT4401i"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "SEQUENCENUMBER" )
                {
                    Assign(ref Id, Words);
                    LU.SequenceNumber = Id;
                }
                else if( Words[0] == "SERIAL" )
                {
                    Assign(ref Name, Words);
                    LU.SerialNumber.FromSaveString(Name);
                }
                else if( Words[0] == "START" )
                {
                    if( Words[1] == "ALARMPOINTS" )
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                    else if( Words[1] == "ALGORITHMDATALIST" )
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 4, 112);
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID, alarm points and the EXTLED flag. The order of the keyword tests doesn't
        /// matter, since each keyword can match only one branch.
        /// </summary>
        private LoopUnit ReadADB2330()
        {
            string Name = string.Empty;
            uint Id = 0;
            bool Flag = false;
            ADB2330 LU = new ADB2330();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "ADB2330"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "START" )
                {
                    if( Words[1] == "ALARMPOINTS" )
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                }
                else if( Words[0] == "EXTLED" )
                {
                    // EXTLED is parsed through the bool scratch and copied to UseExternalLine.
                    Assign(ref Flag, Words);
                    LU.UseExternalLine = Flag;
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID, alarm points and algorithm data with the numbers 3 and 75.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            string Name = string.Empty;
            uint Id = 0;
            ION2300 LU = new ION2300();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "ION2300"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "START" )
                {
                    if( Words[1] == "ALARMPOINTS" )
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                    else if( Words[1] == "ALGORITHMDATALIST" )
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 3, 75);
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID, alarm points and algorithm data with the numbers 3 and 76.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            string Name = string.Empty;
            uint Id = 0;
            OPT2304 LU = new OPT2304();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "OPT2304"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "START" )
                {
                    if( Words[1] == "ALARMPOINTS" )
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                    else if( Words[1] == "ALGORITHMDATALIST" )
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 3, 76);
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID, alarm points and algorithm data with the numbers 1 and 3.
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            string Name = string.Empty;
            uint Id = 0;
            AHD3308 LU = new AHD3308();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "AHD3308"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "START" )
                {
                    if( Words[1] == "ALARMPOINTS" )
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                    else if( Words[1] == "ALGORITHMDATALIST" )
                        ReadAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, 1, 3);
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID and alarm points only. No algorithm data section is recognised for this
        /// unit.
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            string Name = string.Empty;
            uint Id = 0;
            AHD2340_2341 LU = new AHD2340_2341();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "AHD2340_2341"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "START" && Words[1] == "ALARMPOINTS" )
                {
                    ReadAlarmPoints(LU.GetAlarmPoints());

                    foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                        AP.Parent = LU;
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads NAME, ID, a TYPE parsed by eAAFCType name, an AAFZONE number and a ZONEADDRESSES
        /// section. Unlike the detector readers, it has no alarm points.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            string Name = string.Empty;
            uint Id = 0;
            AlarmAcknowledgeFacilityControl LU = new AlarmAcknowledgeFacilityControl();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "AAFC"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "TYPE" )
                    LU.AAFCType = (eAAFCType)Enum.Parse(typeof(eAAFCType), Words[1]);
                else if( Words[0] == "AAFZONE" )
                {
                    // AAFZONE reuses the Id scratch and is copied into AAFCZone straight away.
                    Assign(ref Id, Words);
                    LU.AAFCZone = Id;
                }
                else if( Words[0] == "START" && Words[1] == "ZONEADDRESSES" )
                {
                    for( int i = 0; i < 5; ++i )
                    {
                        Words = NextLine();
                        LU.ZoneAddresses[i].Zone = uint.Parse(Words[0]);
                        Words = NextLine();
                        LU.ZoneAddresses[i].Address = uint.Parse(Words[0]);
                    }
                }
            }

            return LU;
        }

        /// <summary>
        /// Same layout as the AAFC reader but with no TYPE keyword, and the block ends on the WAAFC
        /// tag.
        /// </summary>
        private LoopUnit ReadWirelessAAFC()
        {
            string Name = string.Empty;
            uint Id = 0;
            WirelessAlarmAcknowledgeFacilityControl LU = new WirelessAlarmAcknowledgeFacilityControl();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "WAAFC"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "AAFZONE" )
                {
                    Assign(ref Id, Words);
                    LU.AAFCZone = Id;
                }
                else if( Words[0] == "START" && Words[1] == "ZONEADDRESSES" )
                {
                    // Reads the same ten-line layout as the AAFC reader: for each of five entries,
                    // one zone line and then one address line.
                    for( int i = 0; i < 5; ++i )
                    {
                        Words = NextLine();
                        LU.ZoneAddresses[i].Zone = uint.Parse(Words[0]);
                        Words = NextLine();
                        LU.ZoneAddresses[i].Address = uint.Parse(Words[0]);
                    }
                }
            }

            return LU;
        }

        /// <summary>
        /// Unlike the other readers, it keeps two algorithm-data objects, smoke and then heat. It
        /// hands them in that order to ReadAlgorithmDataListForMultiSensor together with
        /// Functionality.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            string Name = string.Empty;
            uint Id = 0;
            AMD4300 LU = new AMD4300();

            for( string[] Words = NextLine(); Words != null && Words.Length != 0 && !CheckEnd(Words, "AMD4300"); Words = NextLine() )
            {
                if( Words[0] == "NAME" )
                {
                    Assign(ref Name, Words);
                    LU.Name = Name;
                }
                else if( Words[0] == "ID" )
                {
                    Assign(ref Id, Words);
                    LU.Id = Id;
                }
                else if( Words[0] == "FUNCTIONALITY" )
                {
                    // FUNCTIONALITY goes straight into the unit's field by ref. It must come
                    // before the ALGORITHMDATALIST section, since that section's reader is given
                    // the Functionality value current when the section starts.
                    Assign(ref LU.Functionality, Words);
                }
                else if( Words[0] == "START" )
                {
                    if( Words[1] == "ALARMPOINTS" )
                    {
                        ReadAlarmPoints(LU.GetAlarmPoints());

                        // As in every reader here, the parent link is set only after
                        // ReadAlarmPoints has filled the collection.
                        foreach( AlarmPoint AP in LU.GetAlarmPoints() )
                            AP.Parent = LU;
                    }
                    else if( Words[1] == "ALGORITHMDATALIST" )
                        ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, LU.Functionality);
                }
            }

            // The unit is returned whether or not an ALGORITHMDATALIST section was seen, in which
            // case both algorithm-data objects keep whatever state the new AMD4300 gave them.
            return LU;
        }
    }
}
