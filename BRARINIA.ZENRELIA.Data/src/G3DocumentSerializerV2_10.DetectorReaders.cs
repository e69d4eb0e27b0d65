/*
 * Writes a generic panel block and reads back one loop-unit block per detector model from a
 * line-oriented text format. Each reader builds a new unit, then loops: it takes a split line from
 * NextLine, tests its first token against known keys, copies values onto the unit, and passes
 * nested START blocks to shared readers for alarm points, outputs or algorithm data. Those shared
 * readers take no line argument and read the block's lines themselves, so the outer loop picks up
 * again after the block they read. Once alarm points are loaded, the reader sets each one's Parent
 * to the unit. Writing goes the other way: it emits START/END brackets and indents each nesting
 * level by one more tab.
 */
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
    {
        #region Generic Panel

        /// <summary>
        /// Writes one generic panel as a START GENERIC/END GENERIC pair at Indent. The ID, NAME,
        /// TEMPLATE and SEQUENCENUMBER lines and each contained item all go one tab deeper. With
        /// Indent "\t" and Id 7, the ID line comes out as "\t\tID 7".
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            WL(Indent + "START GENERIC");

            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);

            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());


            // Items are written in collection order. An item that matches none of the four tested
            // types writes nothing and is left out of the block without any error.
            foreach (EBLObject item in LU.Items)
            {
                // SupervisedInput is tested before the general Input case. If a supervised input
                // is also an Input, it still goes to WriteSupervisedInput and is not written a
                // second time by WriteInput.
                if (item is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)item, Indent + "\t");
                }

                else if (item is BRARINIA.ZENRELIA.Data.Units.Input)
                {
                    WriteInput((BRARINIA.ZENRELIA.Data.Units.Input)item, Indent + "\t");
                }

                else if (item is BRARINIA.ZENRELIA.Data.Units.RelayOutput)
                {
                    // RelayOutput and SupervisedVoltageOutput each go to the WriteOutput overload
                    // chosen by the static type of their cast.
                    WriteOutput((BRARINIA.ZENRELIA.Data.Units.RelayOutput)item, Indent + "\t");
                }

                else if (item is BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput)
                {
                    WriteOutput((BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput)item, Indent + "\t");
                }
            }
            // The closing tag uses the caller's Indent, so it lines up with the START GENERIC line
            // above.
            WL(Indent + "END GENERIC");
        }

        /// <summary>
        /// Brackets all loop units in START LOOPUNITS/END LOOPUNITS and writes each unit one tab
        /// deeper through WriteLoopUnit. An empty collection still writes the two bracket lines.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            WL(Indent + "START LOOPUNITS");
            foreach (var fLoopUnit in LoopUnits)
            {
                WriteLoopUnit(fLoopUnit, Indent + "\t");
            }
            WL(Indent + "END LOOPUNITS");
        }


        #endregion

        #region 4601 - Wireless Photoelectric Smoke detector

        /// <summary>
        /// Rebuilds a 4601 unit from the lines that follow, up to an END line that CheckEnd matches
        /// for tag 4601. A null result from NextLine or an empty split also ends the loop, and keys
        /// it does not know are skipped. Besides name and ID it reads three sound types and two
        /// nested blocks, outputs and alarm points.
        /// </summary>
        private LoopUnit Read4601()
        {
            // mName and mId are scratch values that Assign fills by reference from the split line.
            // The unit's properties are then set from them, because C# cannot pass a property by
            // ref.
            var mName = String.Empty;
            uint mId = 0;

            WirelessPhotoelectricSmokeDetector4601 LoopUnit = new WirelessPhotoelectricSmokeDetector4601();

            string[] parts = NextLine();
            // The loop ends on any of three conditions: input runs out (null), a line splits to
            // nothing, or CheckEnd recognises the closing line for this block's tag.
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "4601"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse reads the second token as a case-sensitive member name or as a
                    // numeric string. An unknown name throws ArgumentException, and a line holding
                    // only the key throws IndexOutOfRangeException before parsing starts.
                    LoopUnit.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    LoopUnit.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    LoopUnit.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), parts[1]);
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "OUTPUTS")
                    {
                        // GetOutputs hands ReadOutputs the unit's own collection. The call's
                        // result is not used, so whatever it reads has to land in the collection
                        // passed in.
                        ReadOutputs(LoopUnit.GetOutputs());
                    }
                    else if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        // Parent is set only after the whole alarm-point block has been read. It
                        // is set on every point in the collection, so each one refers back to this
                        // unit.
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                }

                // The next line is fetched at the bottom of the loop, so the first line after a
                // nested block's end is the next one tested against the keys.
                parts = NextLine();
            }
            // The concrete unit is returned as its LoopUnit base. If input runs out before the END
            // line, the partly filled unit is still returned.
            return LoopUnit;
        }
        #endregion

        #region 4610 - Addressable Base Station for Wireless Units

        /// <summary>
        /// Reads only name, ID and sequence number for the base station. A START line matches no
        /// branch here and is skipped like any unknown key.
        /// </summary>
        private LoopUnit Read4610()
        {
            var mName = String.Empty;
            uint mId = 0;

            AddressableBaseStationForWirelessUnits4610 LoopUnit = new AddressableBaseStationForWirelessUnits4610();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "4610"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    // mId doubles as scratch for the sequence number. LoopUnit.Id already holds
                    // its own copy of the ID value, so overwriting mId leaves it unchanged.
                    Assign(ref mId, parts);
                    LoopUnit.SequenceNumber = mId;
                }

                parts = NextLine();
            }
            return LoopUnit;
        }
        #endregion

        #region 4614 - LSN Wireless MCP

        /// <summary>
        /// Follows the same loop as Read4601 for tag 4614, but keeps only name, ID and an
        /// alarm-point block. A START OUTPUTS line does not match here.
        /// </summary>
        private LoopUnit Read4614()
        {
            var mName = String.Empty;
            uint mId = 0;

            WirelessMCP4614 LoopUnit = new WirelessMCP4614();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "4614"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                }

                parts = NextLine();
            }
            return LoopUnit;
        }
        #endregion

        #region OPT 4301 - Wireless Photoelectric Smoke Detector

        /// <summary>
        /// Reads an OPT4301 block: name, ID, alarm points and one algorithm-data block.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            var mName = String.Empty;
            uint mId = 0;

            OPT4301 LoopUnit = new OPT4301();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "OPT4301"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array
                        // because the shared reader takes an array. The two integer arguments are
                        // fixed per model and differ between readers in this file, so a new model
                        // needs its own values, not ones copied from another model.
                        ReadAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LoopUnit.AlgorithmData }, 0, 2);
                    }
                }

                parts = NextLine();
            }
            return LoopUnit;


        }
        #endregion

        #region AspectLazeer

        /// <summary>
        /// Reads an ASPECTLAZEER block. Besides name, ID and alarm points, it fills
        /// SpecificInformation with disable time, main and alternative detection types, and the
        /// alternative type's time channel.
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            var mName = String.Empty;
            uint mId = 0;
            // mParentLU receives the time-channel object from AssignTimeChannel. It is then stored
            // on SpecificInformation, because a property cannot be the ref target.
            EBLObject mParentLU = null;
            AspectLazeer LoopUnit = new AspectLazeer();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "ASPECTLAZEER"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "DISABLETIME")
                {
                    Assign(ref mId, parts);
                    // The uint scratch value is cast to int. In C#'s default unchecked context a
                    // value above int.MaxValue wraps, so 4294967295 would become -1.
                    LoopUnit.SpecificInformation.DisableTime = (int)mId;
                }
                else if (parts[0] == "DETECTIONTYPE")
                {
                    // The parsed enum value is turned into a detection-type object through the
                    // shared Application.Instance. That instance has to be reachable whenever a
                    // file containing this block is read.
                    LoopUnit.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), parts[1]));
                }
                else if (parts[0] == "ALTERNATIVETYPE")
                {
                    // The alternative type is parsed and mapped exactly like DETECTIONTYPE. Its
                    // time channel comes from a separate ALTERNATIVETYPETIMECHANNEL line.
                    LoopUnit.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), parts[1]));
                }
                else if (parts[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    AssignTimeChannel(ref mParentLU, parts);
                    LoopUnit.SpecificInformation.AlternativeTypeTimeChannel = mParentLU;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                }

                parts = NextLine();
            }
            return LoopUnit;
        }
        #endregion

        #region AspectNitroGrizzle

        /// <summary>
        /// Reads an ASPECTNITROGRIZZLE block. It is like ReadAspectLazeer, except DisableTime is
        /// stored directly on the unit and there are no detection-type or time-channel keys.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            var mName = String.Empty;
            uint mId = 0;

            AspectNitroGrizzle LoopUnit = new AspectNitroGrizzle();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "ASPECTNITROGRIZZLE"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "DISABLETIME")
                {
                    Assign(ref mId, parts);
                    // The same uint-to-int cast as in the Lazeer reader applies: in an unchecked
                    // context, values above int.MaxValue become negative.
                    LoopUnit.DisableTime = (int)mId;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                }

                parts = NextLine();
            }
            return LoopUnit;
        }

        #endregion

        #region AMD4400

        /// <summary>
        /// Reads an AMD4400 block: name, ID, a smoke-detector disable time channel, a serial
        /// number, alarm points and one algorithm-data block.
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            var mName = String.Empty;
            uint mId = 0;

            AMD4400 LoopUnit = new AMD4400();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "AMD4400"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "SDDISTC")
                {
                    // SmokeDetectorDisableTimeChannel is passed by ref, so it must be a field, not
                    // a property. AssignTimeChannel writes straight into the unit.
                    AssignTimeChannel(ref LoopUnit.SmokeDetectorDisableTimeChannel, parts);
                }
                else if (parts[0] == "SERIAL")
                {
                    // mName is reused to hold the serial text, and Name keeps the value it was
                    // given earlier. FromSaveString is called on the existing SerialNumber object,
                    // so the unit's constructor has to have created one.
                    Assign(ref mName, parts);
                    LoopUnit.SerialNumber.FromSaveString(mName);
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        // Uses the same one-element wrapping as the other readers, with this
                        // model's own pair of integer arguments.
                        ReadAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LoopUnit.AlgorithmData }, 4, 78);
                    }
                }

                parts = NextLine();
            }
            return LoopUnit;
        }

        #endregion

        #region AMD4400i

        /// <summary>
        /// Reads an AMD4400i block. It is like ReadAMD4400, with a sequence number and an only-heat
        /// flag added, and the flag decides how the algorithm-data block is read.
        /// </summary>
        private LoopUnit ReadAMD4400i()
        {
            var mName = String.Empty;
            uint mId = 0;
            // mOnlyHeat starts false. An ONLYHEAT line is copied onto the unit as soon as it is
            // read, so a later ALGORITHMDATALIST block can see it.
            bool mOnlyHeat = false;

            AMD4400i LoopUnit = new AMD4400i();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "AMD4400i"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    Assign(ref mId, parts);
                    LoopUnit.SequenceNumber = mId;
                }
                else if (parts[0] == "SDDISTC")
                {
                    AssignTimeChannel(ref LoopUnit.SmokeDetectorDisableTimeChannel, parts);
                }
                else if (parts[0] == "ONLYHEAT")
                {
                    Assign(ref mOnlyHeat, parts);
                    LoopUnit.OnlyHeatDetection = mOnlyHeat;
                }
                else if (parts[0] == "SERIAL")
                {
                    Assign(ref mName, parts);
                    LoopUnit.SerialNumber.FromSaveString(mName);
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        // The branch uses OnlyHeatDetection as it stands when this block begins.
                        // An ONLYHEAT line therefore affects it only if it appears earlier in the
                        // file. When the flag is true the first argument is 1, otherwise 4, and
                        // the second stays 96 in both cases.
                        if (LoopUnit.OnlyHeatDetection)
                        {
                            ReadAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LoopUnit.AlgorithmData }, 1, 96);
                        }
                        else
                        {
                            ReadAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LoopUnit.AlgorithmData }, 4, 96);
                        }
                    }
                }

                parts = NextLine();
            }
            return LoopUnit;
        }
        #endregion

        #region CODetector

        /// <summary>
        /// The CODETECTOR block builds a MultiDetectorWithCO4402. Besides name, ID and alarm points
        /// it reads the SMOKEONLYREQUIRECO flag; the tag and the class name differ, so match on the
        /// tag when locating this reader.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            var mName = String.Empty;
            uint mId = 0;
            MultiDetectorWithCO4402 LoopUnit = new MultiDetectorWithCO4402();
            bool mCO = false;

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "CODETECTOR"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "SMOKEONLYREQUIRECO")
                {
                    // mCO is a bool scratch value, filled by the bool overload of Assign and then
                    // copied onto the unit's property.
                    Assign(ref mCO, parts);
                    LoopUnit.SmokeOnlyRequireCO = mCO;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                }

                parts = NextLine();
            }
            return LoopUnit;
        }
        #endregion

        #region OPT4401

        /// <summary>
        /// Reads an OPT4401 block: name, ID, serial number, alarm points and one algorithm-data
        /// block.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            var mName = String.Empty;
            uint mId = 0;

            OPT4401 LoopUnit = new OPT4401();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "OPT4401"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "SERIAL")
                {
                    Assign(ref mName, parts);
                    LoopUnit.SerialNumber.FromSaveString(mName);
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LoopUnit.AlgorithmData }, 4, 79);
                    }
                }

                parts = NextLine();
            }
            return LoopUnit;
        }

        #endregion

        #region OPT4401i

        /// <summary>
        /// Reads an OPT4401i block. It adds a sequence number to the OPT4401 keys and passes its
        /// own algorithm-data arguments. The END tag is given as "OPT4401i".
        /// </summary>
        private LoopUnit ReadOPT4401i()
        {
            var mName = String.Empty;
            uint mId = 0;

            OPT4401i LoopUnit = new OPT4401i();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "OPT4401i"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "SEQUENCENUMBER")
                {
                    // Here too mId is only scratch. The ID was copied onto the unit before mId
                    // gets the sequence number.
                    Assign(ref mId, parts);
                    LoopUnit.SequenceNumber = mId;
                }
                else if (parts[0] == "SERIAL")
                {
                    Assign(ref mName, parts);
                    LoopUnit.SerialNumber.FromSaveString(mName);
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LoopUnit.AlgorithmData }, 4, 112);
                    }
                }

                parts = NextLine();
            }
            return LoopUnit;
        }

        #endregion

        #region ADB2330

        /// <summary>
        /// Reads an ADB2330 block: name, ID, alarm points, and an EXTLED flag stored as
        /// UseExternalLine.
        /// </summary>
        private LoopUnit ReadADB2330()
        {
            var mName = String.Empty;
            uint mId = 0;

            ADB2330 LoopUnit = new ADB2330();
            bool mUseExtenaLine = false;
            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "ADB2330"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                }
                else if (parts[0] == "EXTLED")
                {
                    Assign(ref mUseExtenaLine, parts);
                    LoopUnit.UseExternalLine = mUseExtenaLine;
                }
                parts = NextLine();
            }
            return LoopUnit;
        }

        #endregion

        #region ION2300

        /// <summary>
        /// Reads an ION2300 block: name, ID, alarm points and one algorithm-data block with this
        /// model's argument pair.
        /// </summary>
        private LoopUnit ReadION2300()
        {
            var mName = String.Empty;
            uint mId = 0;

            ION2300 LoopUnit = new ION2300();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "ION2300"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LoopUnit.AlgorithmData }, 3, 75);
                    }
                }
                parts = NextLine();
            }
            return LoopUnit;
        }

        #endregion

        #region OPT2304

        /// <summary>
        /// Reads an OPT2304 block with the same keys as ION2300; only the END tag and the
        /// algorithm-data arguments differ.
        /// </summary>
        private LoopUnit ReadOPT2304()
        {
            var mName = String.Empty;
            uint mId = 0;

            OPT2304 LoopUnit = new OPT2304();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "OPT2304"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LoopUnit.AlgorithmData }, 3, 76);
                    }
                }
                parts = NextLine();
            }
            return LoopUnit;
        }
        #endregion

        #region AHD3308

        /// <summary>
        /// Reads an AHD3308 block: name, ID, alarm points and one algorithm-data block.
        /// </summary>
        private LoopUnit ReadAHD3308()
        {
            var mName = String.Empty;
            uint mId = 0;

            AHD3308 LoopUnit = new AHD3308();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "AHD3308"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LoopUnit.AlgorithmData }, 1, 3);
                    }
                }
                parts = NextLine();
            }
            return LoopUnit;
        }

        #endregion

        #region AHD2340_2341

        /// <summary>
        /// Reads an AHD2340_2341 block with only name, ID and alarm points. A START
        /// ALGORITHMDATALIST line matches no branch here.
        /// </summary>
        private LoopUnit ReadAHD2340_2341()
        {
            var mName = String.Empty;
            uint mId = 0;

            AHD2340_2341 LoopUnit = new AHD2340_2341();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "AHD2340_2341"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                }
                parts = NextLine();
            }
            return LoopUnit;
        }
        #endregion

        #region AAFC

        /// <summary>
        /// Reads an AAFC block into an AlarmAcknowledgeFacilityControl: name, ID, type, zone, and a
        /// fixed list of five zone/address pairs.
        /// </summary>
        private LoopUnit ReadAAFC()
        {
            var mName = String.Empty;
            uint mId = 0;

            AlarmAcknowledgeFacilityControl AAFC = new AlarmAcknowledgeFacilityControl();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "AAFC"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    AAFC.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    AAFC.Id = mId;
                }
                else if (parts[0] == "TYPE")
                {
                    // The TYPE token is parsed case-sensitively as an eAAFCType name or number. An
                    // unknown value throws ArgumentException and stops the read.
                    AAFC.AAFCType = (eAAFCType)Enum.Parse(typeof(eAAFCType), parts[1]);
                }
                else if (parts[0] == "AAFZONE")
                {
                    // mId is reused for the zone after the ID has already been copied onto
                    // AAFC.Id.
                    Assign(ref mId, parts);
                    AAFC.AAFCZone = mId;
                }
                else if (parts[0] == "START" && parts[1] == "ZONEADDRESSES")
                {
                    // The block holds exactly five zone/address pairs, each value on its own line
                    // with the number as the first token, read as zone then address. For the first
                    // entry, lines "3" and "12" give Zone 3 and Address 12. A non-numeric or
                    // negative token makes UInt32.Parse throw, and ZoneAddresses needs at least
                    // five slots.
                    for (var fIndex = 0; fIndex < 5; fIndex++)
                    {
                        parts = NextLine();
                        AAFC.ZoneAddresses[fIndex].Zone = UInt32.Parse(parts[0]);
                        parts = NextLine();
                        AAFC.ZoneAddresses[fIndex].Address = UInt32.Parse(parts[0]);
                    }
                }
                // After the ten value lines, this reads the next line, which then goes through the
                // same key tests. A line that matches none of them is skipped.
                parts = NextLine();
            }
            return AAFC;
        }

        /// <summary>
        /// Reads a WAAFC block into the wireless variant. It is the same as ReadAAFC but has no
        /// TYPE key, and it also reads exactly five zone/address pairs.
        /// </summary>
        private LoopUnit ReadWirelessAAFC()
        {
            var mName = String.Empty;
            uint mId = 0;

            WirelessAlarmAcknowledgeFacilityControl AAFC = new WirelessAlarmAcknowledgeFacilityControl();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "WAAFC"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    AAFC.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    AAFC.Id = mId;
                }
                else if (parts[0] == "AAFZONE")
                {
                    Assign(ref mId, parts);
                    AAFC.AAFCZone = mId;
                }
                else if (parts[0] == "START" && parts[1] == "ZONEADDRESSES")
                {
                    // Reads the same fixed five zone/address pairs as the wired version, each
                    // value on its own line. Fewer value lines shift the rest of the file into
                    // this loop.
                    for (var fIndex = 0; fIndex < 5; fIndex++)
                    {
                        parts = NextLine();
                        AAFC.ZoneAddresses[fIndex].Zone = UInt32.Parse(parts[0]);
                        parts = NextLine();
                        AAFC.ZoneAddresses[fIndex].Address = UInt32.Parse(parts[0]);
                    }
                }
                parts = NextLine();
            }
            return AAFC;
        }

        #endregion



        #region AMD4300

        /// <summary>
        /// Reads an AMD4300 block: name, ID, a functionality value, alarm points, and separate
        /// smoke and heat algorithm data read together.
        /// </summary>
        private LoopUnit ReadAMD4300()
        {
            var mName = String.Empty;
            uint mId = 0;

            AMD4300 LoopUnit = new AMD4300();

            string[] parts = NextLine();
            while ((parts != null) && (parts.Length > 0) && !CheckEnd(parts, "AMD4300"))
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref mName, parts);
                    LoopUnit.Name = mName;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref mId, parts);
                    LoopUnit.Id = mId;
                }
                else if (parts[0] == "FUNCTIONALITY")
                {
                    // Functionality is passed by ref, so it is a field, and Assign writes it
                    // directly with no scratch copy.
                    Assign(ref LoopUnit.Functionality, parts);
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(LoopUnit.GetAlarmPoints());
                        foreach (var ap in LoopUnit.GetAlarmPoints())
                        {
                            ap.Parent = LoopUnit;
                        }
                    }
                    else if (parts[1] == "ALGORITHMDATALIST")
                    {
                        // Smoke data goes first and heat data second in the array. Functionality
                        // is passed as it stands so far, so a FUNCTIONALITY line placed after this
                        // block does not affect how the block is read.
                        ReadAlgorithmDataListForMultiSensor(new BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] { LoopUnit.SmokeAlgorithmData, LoopUnit.HeatAlgorithmData },
                             LoopUnit.Functionality);
                    }
                }
                parts = NextLine();
            }
            // The unit is returned even if input ended before its END line; whatever keys were
            // read remain set on it.
            return LoopUnit;
        }
        #endregion
    }
}
