/*
 * Writes loop units as indented START/END text blocks and reads several unit kinds back from that
 * text. Writing starts at WriteLoopUnits, which wraps the collection in a LOOPUNITS block and
 * passes each unit to WriteLoopUnit; there, type tests send each unit to a typed overload one tab
 * deeper. Each reader begins with NextLine, so the caller must already have consumed the unit's
 * opening line. A reader builds a fresh unit and matches the first token of each line as a key,
 * with later tokens as values. It stops when input runs out, an empty token array arrives or
 * CheckEnd sees its end tag. Nested START lines go to shared readers for alarm points, outputs,
 * inputs and algorithm data, and alarm points are then pointed back at their unit.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

using BRARINIA.ZENRELIA.Collections;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;


using BRARINIA.ZENRELIA.Data;
using Resources = BRARINIA.ZENRELIA.Resources;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
    {

        /// <summary>
        /// Picks the writer for one unit by its run-time type. The cast in each branch makes the
        /// compiler bind to the overload declared for that type, so every type listed here needs
        /// its own WriteLoopUnit overload. A unit that matches no test writes nothing and raises no
        /// error.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // This test stands apart from the else-if chain below, so after the KeyLEDUnit writer
            // runs, the chain is still evaluated for the same object.
            if (LU is KeyLEDUnit)
            {
                WriteLoopUnit((KeyLEDUnit)LU, Indent);
            }
            // Because is also matches derived types, the first matching branch wins. A type
            // deriving from a class tested earlier, such as IOUnitBase here, never reaches its own
            // branch further down, so a new type must be placed above its base.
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
            else if (LU is IO4460)
            {
                WriteLoopUnit((IO4460)LU, Indent);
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
            else if (LU is VisualAlarmDevice4381)
            {
                WriteLoopUnit((VisualAlarmDevice4381)LU, Indent);
            }
            else if (LU is EnhancedLightIndicator4383)
            {
                WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
            }
            else if (LU is VAD4483)
            {
                WriteLoopUnit((VAD4483)LU, Indent);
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
            else if (LU is WirelessAlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((WirelessAlarmAcknowledgeFacilityControl)LU, Indent);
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
                // This type goes through a separately named method rather than an overload. Being
                // the last test, it is reached only when no earlier type matched.
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
            }

        }

        /// <summary>
        /// Writes a GENERIC block whose header fields sit one tab deeper than its START and END
        /// lines, then writes each item at that same depth.
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            WL(Indent + "START GENERIC");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            // Items are matched by type in order, and an item of any other type is skipped with no
            // output. SupervisedInput is tested before Input, so if one derives from the other,
            // the more specific writer is chosen.
            foreach (EBLObject I in LU.Items)
            {
                if (I is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)I, Indent + "\t");
                }
                else if (I is Input)
                {
                    WriteInput((Input)I, Indent + "\t");
                }
                else if (I is RelayOutput)
                {
                    // RelayOutput and SupervisedVoltageOutput share the WriteOutput name; each
                    // cast picks its overload.
                    WriteOutput((RelayOutput)I, Indent + "\t");
                }
                else if (I is SupervisedVoltageOutput)
                {
                    WriteOutput((SupervisedVoltageOutput)I, Indent + "\t");
                }
            }
            WL(Indent + "END GENERIC");
        }

        /// <summary>
        /// Top-level entry for writing: the LOOPUNITS wrapper lines use the given indent and each
        /// unit goes one tab deeper. An empty collection still produces the START and END pair.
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

        private LoopUnit Read4601()
        {
            string S = String.Empty;
            uint I = 0;

            WirelessPhotoelectricSmokeDetector4601 buffer = new WirelessPhotoelectricSmokeDetector4601();

            for (string[] Items = NextLine(); ((Items != null) && (Items.Length > 0) && (!CheckEnd(Items, "4601"))); Items = NextLine())
            {
                #region Property

                if (Items[0] == "NAME")
                {
                    // Assign fills S from the line's tokens and the result is copied into the
                    // unit; ID follows the same pattern with I.
                    Assign(ref S, Items);
                    buffer.Name = S;
                }
                else if (Items[0] == "ID")
                {
                    Assign(ref I, Items);
                    buffer.Id = I;
                }
                else if (Items[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse is case-sensitive here and also accepts a numeric string. An
                    // unknown name throws ArgumentException, and a line with no second token
                    // throws IndexOutOfRangeException; either one leaves the reader.
                    buffer.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Items[1]);
                }
                else if (Items[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    buffer.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Items[1]);
                }
                else if (Items[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    buffer.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Items[1]);
                }
                else if (Items[0] == "START")
                {
                    // Only OUTPUTS and APS sub-blocks are delegated. For any other START line, the
                    // nested lines are read by this same loop, where unrecognised keys fall
                    // through.
                    if (Items[1] == "OUTPUTS")
                    {
                        ReadOutputs(buffer.GetOutputs());
                    }
                    else if (Items[1] == "APS")
                    {
                        // ReadAlarmPoints consumes the APS block. The loop after it sets Parent on
                        // every alarm point in the collection, so points added by the reader are
                        // tied back to this unit.
                        ReadAlarmPoints(buffer.GetAlarmPoints());

                        foreach (AlarmPoint AP in buffer.GetAlarmPoints())
                        {
                            AP.Parent = buffer;
                        }
                    }

                }
                #endregion

            }

            // The unit is returned even when input ends before the end tag, so a truncated block
            // yields a partly filled unit; every reader below behaves the same way.
            return buffer;
        }


        /// <summary>
        /// Reads a 4610 block. There is no START branch, so any nested block's lines are seen by
        /// this loop, where only NAME, ID and SEQUENCENUMBER take effect.
        /// </summary>
        private LoopUnit Read4610()
        {
            string S = String.Empty;
            uint I = 0;

            AddressableBaseStationForWirelessUnits4610 buffer = new AddressableBaseStationForWirelessUnits4610();

            for (string[] Items = NextLine(); ((Items != null) && (Items.Length > 0) && (!CheckEnd(Items, "4610"))); Items = NextLine())
            {
                #region Property

                if (Items[0] == "NAME")
                {
                    Assign(ref S, Items);
                    buffer.Name = S;
                }
                else if (Items[0] == "ID")
                {
                    Assign(ref I, Items);
                    buffer.Id = I;
                }
                else if (Items[0] == "SEQUENCENUMBER")
                {
                    Assign(ref I, Items);
                    buffer.SequenceNumber = I;
                }

                #endregion

            }

            return buffer;
        }



        /// <summary>
        /// Reads a 4614 block. Unlike the 4601 reader, it handles only the APS sub-block and has no
        /// sound-type keys.
        /// </summary>
        private LoopUnit Read4614()
        {
            string S = String.Empty;
            uint I = 0;

            WirelessMCP4614 buffer = new WirelessMCP4614();

            for (string[] Items = NextLine(); ((Items != null) && (Items.Length > 0) && (!CheckEnd(Items, "4614"))); Items = NextLine())
            {
                #region Property

                if (Items[0] == "NAME")
                {
                    Assign(ref S, Items);
                    buffer.Name = S;
                }
                else if (Items[0] == "ID")
                {
                    Assign(ref I, Items);
                    buffer.Id = I;
                }
                else if (Items[0] == "START")
                {
                    if (Items[1] == "APS")
                    {
                        ReadAlarmPoints(buffer.GetAlarmPoints());

                        foreach (AlarmPoint AP in buffer.GetAlarmPoints())
                        {
                            AP.Parent = buffer;
                        }
                    }

                }
                #endregion

            }

            return buffer;
        }



        /// <summary>
        /// Reads an OPT4301 block that closes on the OPT4301 tag.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string S = String.Empty;
            uint I = 0;

            OPT4301 buffer = new OPT4301();

            for (string[] Items = NextLine(); ((Items != null) && (Items.Length > 0) && (!CheckEnd(Items, "OPT4301"))); Items = NextLine())
            {
                #region Property

                if (Items[0] == "NAME")
                {
                    Assign(ref S, Items);
                    buffer.Name = S;
                }
                else if (Items[0] == "ID")
                {
                    Assign(ref I, Items);
                    buffer.Id = I;
                }
                else if (Items[0] == "START")
                {
                    if (Items[1] == "APS")
                    {
                        ReadAlarmPoints(buffer.GetAlarmPoints());

                        foreach (AlarmPoint AP in buffer.GetAlarmPoints())
                        {
                            AP.Parent = buffer;
                        }
                    }
                    else if (Items[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's AlgorithmData is passed as the only element of a new array,
                        // along with fixed arguments that differ per unit type. OPT4301 passes 0
                        // and 2, AMD4400 passes 4 and 78, and OPT4401 passes 4 and 79.
                        ReadAlgorithmDataList(new AlgorithmData[] { buffer.AlgorithmData }, 0, 2);
                    }
                }
                #endregion
            }
            return buffer;
        }



        /// <summary>
        /// Reads an ASPECTLAZEER block. Its timing and detection settings go into
        /// SpecificInformation rather than onto the unit itself, and C holds the time channel
        /// filled by AssignTimeChannel.
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            string S = String.Empty;
            uint I = 0;
            EBLObject C = null;

            AspectLazeer buffer = new AspectLazeer();

            for (string[] Items = NextLine(); ((Items != null) && (Items.Length > 0) && (!CheckEnd(Items, "ASPECTLAZEER"))); Items = NextLine())
            {
                #region Property

                if (Items[0] == "NAME")
                {
                    Assign(ref S, Items);
                    buffer.Name = S;
                }
                else if (Items[0] == "ID")
                {
                    Assign(ref I, Items);
                    buffer.Id = I;
                }
                else if (Items[0] == "DISABLETIME")
                {
                    Assign(ref I, Items);
                    // The cast from uint to int is unchecked by default, so a value above
                    // int.MaxValue wraps: 3000000000 becomes -1294967296.
                    buffer.SpecificInformation.DisableTime = (int)I;
                }
                else if (Items[0] == "DETECTIONTYPE")
                {
                    eAspectDetectionType AspectLazeerDetectionType = (eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), Items[1]);
                    // The parsed enum value is not stored directly. It is passed to
                    // Application.Instance, and what that returns is stored, so
                    // Application.Instance must be available while reading.
                    buffer.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType(AspectLazeerDetectionType);

                }
                else if (Items[0] == "ALTERNATIVETYPE")
                {
                    eAspectDetectionType AspectLazeerDetectionType = (eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), Items[1]);
                    // ALTERNATIVETYPE uses the same parse and mapping as DETECTIONTYPE.
                    buffer.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType(AspectLazeerDetectionType);
                   
                }
                else if (Items[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    // C is reused for each ALTERNATIVETYPETIMECHANNEL line, and whatever
                    // AssignTimeChannel leaves in it is then stored.
                    AssignTimeChannel(ref C, Items);
                    buffer.SpecificInformation.AlternativeTypeTimeChannel = C;
                }
                else if (Items[0] == "START")
                {
                    if (Items[1] == "APS")
                    {
                        ReadAlarmPoints(buffer.GetAlarmPoints());

                        foreach (AlarmPoint AP in buffer.GetAlarmPoints())
                        {
                            AP.Parent = buffer;
                        }
                    }
                    
                }
                #endregion
            }
            return buffer;
        }


        /// <summary>
        /// Reads an ASPECTNITROGRIZZLE block. Unlike ASPECTLAZEER, DisableTime sits on the unit
        /// itself, and an INPUTS sub-block is also read.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string S = String.Empty;
            uint I = 0;

            AspectNitroGrizzle buffer = new AspectNitroGrizzle();

            for (string[] Items = NextLine(); ((Items != null) && (Items.Length > 0) && (!CheckEnd(Items, "ASPECTNITROGRIZZLE"))); Items = NextLine())
            {
                #region Property

                if (Items[0] == "NAME")
                {
                    Assign(ref S, Items);
                    buffer.Name = S;
                }
                else if (Items[0] == "ID")
                {
                    Assign(ref I, Items);
                    buffer.Id = I;
                }
                else if (Items[0] == "DISABLETIME")
                {
                    Assign(ref I, Items);
                    // Same unchecked uint-to-int cast as in ReadAspectLazeer.
                    buffer.DisableTime = (int)I;
                }

                else if (Items[0] == "START")
                {
                    if (Items[1] == "APS")
                    {
                        ReadAlarmPoints(buffer.GetAlarmPoints());

                        foreach (AlarmPoint AP in buffer.GetAlarmPoints())
                        {
                            AP.Parent = buffer;
                        }
                    }
                    else if (Items[1] == "INPUTS")
                    {
                        // ReadInputs consumes the INPUTS block into the unit's input collection.
                        // No parent is set here, unlike the alarm points above.
                        ReadInputs(buffer.GetInputs(), false);
                    }
                }
                #endregion

            }
            return buffer;
        }


        /// <summary>
        /// Reads an AMD4400 block, adding a disable time channel and a serial number to the usual
        /// name, ID and alarm points.
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string S = String.Empty;
            uint I = 0;

            AMD4400 buffer = new AMD4400();

            for (string[] Items = NextLine(); ((Items != null) && (Items.Length > 0) && (!CheckEnd(Items, "AMD4400"))); Items = NextLine())
            {
                #region Property

                if (Items[0] == "NAME")
                {
                    Assign(ref S, Items);
                    buffer.Name = S;
                }
                else if (Items[0] == "ID")
                {
                    Assign(ref I, Items);
                    buffer.Id = I;
                }
                else if (Items[0] == "SDDISTC")
                {
                    // Because it is passed by ref, SmokeDetectorDisableTimeChannel must be a field
                    // rather than a property, and AssignTimeChannel writes into it directly.
                    AssignTimeChannel(ref buffer.SmokeDetectorDisableTimeChannel, Items);
                }
                else if (Items[0] == "SERIAL")
                {
                    Assign(ref S, Items);
                    // The existing SerialNumber object parses the string token itself; the object
                    // is not replaced.
                    buffer.SerialNumber.FromSaveString(S);
                }
                else if (Items[0] == "START")
                {
                    if (Items[1] == "APS")
                    {
                        ReadAlarmPoints(buffer.GetAlarmPoints());

                        foreach (AlarmPoint AP in buffer.GetAlarmPoints())
                        {
                            AP.Parent = buffer;
                        }
                    }
                    else if (Items[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { buffer.AlgorithmData }, 4, 78);
                    }
                }

                #endregion
            }

            return buffer;
        }

        /// <summary>
        /// Reads an AMD4400i block. It adds SEQUENCENUMBER and ONLYHEAT to the AMD4400 keys and
        /// closes on the AMD4400i tag.
        /// </summary>
        private LoopUnit ReadAMD4400i()
        {
            string S = String.Empty;
            uint I = 0;
            bool B = false;

            AMD4400i buffer = new AMD4400i();

            for (string[] Items = NextLine(); ((Items != null) && (Items.Length > 0) && (!CheckEnd(Items, "AMD4400i"))); Items = NextLine())
            {
                #region Property

                if (Items[0] == "NAME")
                {
                    Assign(ref S, Items);
                    buffer.Name = S;
                }
                else if (Items[0] == "ID")
                {
                    Assign(ref I, Items);
                    buffer.Id = I;
                }
                else if (Items[0] == "SEQUENCENUMBER")
                {
                    Assign(ref I, Items);
                    buffer.SequenceNumber = I;
                }
                else if (Items[0] == "SDDISTC")
                {
                    AssignTimeChannel(ref buffer.SmokeDetectorDisableTimeChannel, Items);
                }
                else if (Items[0] == "ONLYHEAT")
                {
                    Assign(ref B, Items);
                    buffer.OnlyHeatDetection = B;
                }
                else if (Items[0] == "SERIAL")
                {
                    Assign(ref S, Items);
                    buffer.SerialNumber.FromSaveString(S);
                }
                else if (Items[0] == "START")
                {
                    if (Items[1] == "APS")
                    {
                        ReadAlarmPoints(buffer.GetAlarmPoints());

                        foreach (AlarmPoint AP in buffer.GetAlarmPoints())
                        {
                            AP.Parent = buffer;
                        }
                    }
                    else if (Items[1] == "ALGORITHMDATALIST")
                    {
                        // OnlyHeatDetection is read as it stands when the ALGORITHMDATALIST line
                        // arrives, so ONLYHEAT must come earlier in the block. For example,
                        // ONLYHEAT true before the list gives arguments 1 and 96. If ONLYHEAT
                        // comes later or is missing, the unit's starting value decides, and the
                        // call with 4 and 96 runs when that value is false.
                        if (buffer.OnlyHeatDetection)
                        {
                            ReadAlgorithmDataList(new AlgorithmData[] { buffer.AlgorithmData }, 1, 96);
                        }
                        else
                        {
                            ReadAlgorithmDataList(new AlgorithmData[] { buffer.AlgorithmData }, 4, 96);
                        }
                    }
                }

                #endregion

            }

            return buffer;
        }

        /// <summary>
        /// Reads a MultiDetectorWithCO4402 block, which ends on the tag CODETECTOR rather than on a
        /// numbered tag.
        /// </summary>
        private LoopUnit ReadCODetector()
        {
            string S = String.Empty;
            uint I = 0;
            bool B = false;

            MultiDetectorWithCO4402 buffer = new MultiDetectorWithCO4402();

            for (string[] Items = NextLine(); ((Items != null) && (Items.Length > 0) && (!CheckEnd(Items, "CODETECTOR"))); Items = NextLine())
            {
                #region Property

                if (Items[0] == "NAME")
                {
                    Assign(ref S, Items);
                    buffer.Name = S;
                }
                else if (Items[0] == "ID")
                {
                    Assign(ref I, Items);
                    buffer.Id = I;
                }
                else if (Items[0] == "SMOKEONLYREQUIRECO")
                {
                    // SMOKEONLYREQUIRECO is parsed into B through Assign and stored unchanged.
                    Assign(ref B, Items);
                    buffer.SmokeOnlyRequireCO = B;
                }
                else if (Items[0] == "START")
                {
                    if (Items[1] == "APS")
                    {
                        ReadAlarmPoints(buffer.GetAlarmPoints());

                        foreach (AlarmPoint AP in buffer.GetAlarmPoints())
                        {
                            AP.Parent = buffer;
                        }
                    }
                }
                #endregion

            }

            return buffer;
        }

        /// <summary>
        /// Reads an OPT4401 block. SERIAL is handled as in ReadAMD4400, and the algorithm list uses
        /// 4 and 79.
        /// </summary>
        private LoopUnit ReadOPT4401()
        {
            string S = String.Empty;
            uint I = 0;

            OPT4401 buffer = new OPT4401();

            for (string[] Items = NextLine(); ((Items != null) && (Items.Length > 0) && (!CheckEnd(Items, "OPT4401"))); Items = NextLine())
            {
                #region Property

                if (Items[0] == "NAME")
                {
                    Assign(ref S, Items);
                    buffer.Name = S;
                }
                else if (Items[0] == "ID")
                {
                    Assign(ref I, Items);
                    buffer.Id = I;
                }
                else if (Items[0] == "SERIAL")
                {
                    Assign(ref S, Items);
                    buffer.SerialNumber.FromSaveString(S);
                }
                else if (Items[0] == "START")
                {
                    if (Items[1] == "APS")
                    {
                        ReadAlarmPoints(buffer.GetAlarmPoints());

                        foreach (AlarmPoint AP in buffer.GetAlarmPoints())
                        {
                            AP.Parent = buffer;
                        }
                    }
                    else if (Items[1] == "ALGORITHMDATALIST")
                    {
                        ReadAlgorithmDataList(new AlgorithmData[] { buffer.AlgorithmData }, 4, 79);
                    }
                }
                #endregion

            }
          
            return buffer;
        }
    }
}
