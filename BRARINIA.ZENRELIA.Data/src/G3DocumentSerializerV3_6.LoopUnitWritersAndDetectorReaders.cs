/*
 * Turns loop units into indented, tab-nested text blocks that open with a "START" line and close
 * with an "END" line, and turns several of those blocks back into unit objects. On the write side,
 * WriteLoopUnits wraps the collection and hands each unit to WriteLoopUnit, which picks a
 * type-specific overload by runtime type checks; child items go one tab deeper than their parent.
 * On the read side, each Read method begins at the body of its block and pulls lines through
 * NextLine until CheckEnd sees its own tag, the stream ends, or an empty line appears. Nested
 * blocks such as alarm points, outputs, inputs and algorithm data are passed to shared readers
 * that consume their own lines before control returns.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;


//**********************************************************************
/// <summary>
/// This component represents the current revision of the G3 document file format
/// </summary>
//**********************************************************************
namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
    {
        //*********************************************************************
        /// <summary>
        /// Write a loop unit object
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // The KeyLEDUnit test stands apart from the else-if chain that follows, so a unit that
            // matches it is still tested against every branch below.
            if (LU is KeyLEDUnit)
            {
                // The cast picks the overload at compile time, so the type-specific writer runs
                // rather than this method calling itself again.
                WriteLoopUnit((KeyLEDUnit)LU, Indent);
            }

            // Only the first matching branch of this chain runs, so where a unit matches two of
            // the tested types, the earlier branch decides how it is written; a unit that matches
            // none writes nothing.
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
            else if (LU is AMD5400i)
            {
                WriteLoopUnit((AMD5400i)LU, Indent);
            }
            else if (LU is OPT4401)
            {
                WriteLoopUnit((OPT4401)LU, Indent);
            }
            else if (LU is OPT4401i)
            {
                WriteLoopUnit((OPT4401i)LU, Indent);
            }
            else if (LU is OPT5401i)
            {
                WriteLoopUnit((OPT5401i)LU, Indent);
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
                // Unlike the other branches, this one goes to a separately named writer instead of
                // a WriteLoopUnit overload.
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
            }
            else if (LU is AddressableBaseStationForWirelessUnits4630)
            {
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4630)LU, Indent);
            }
            else if (LU is WirelessMultiDetector4621)
            {
                WriteLoopUnit((WirelessMultiDetector4621)LU, Indent);
            }
        }

        //*********************************************************************
        /// <summary>
        /// Write a generic 8-in 8-out object to the file
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            // The block opens with a fixed header of ID, NAME, TEMPLATE and SEQUENCENUMBER, one
            // tab deeper than the START line, before any items are written.
            WL(Indent + "START GENERIC");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // Items are written in collection order; an item that matches none of the four tested
            // types is skipped without output.
            foreach (EBLObject EO in LU.Items)
            {
                // SupervisedInput is tested before Input, so an item that matches both is written
                // by the supervised writer.
                if (EO is SupervisedInput)
                {
                    // Each item is nested one tab deeper than the header lines. For example, with
                    // Indent "\t" the header lines carry two tabs and the item blocks start at two
                    // tabs.
                    WriteSupervisedInput((SupervisedInput)EO, Indent + "\t");
                }
                else if (EO is Input)
                {
                    WriteInput((Input)EO, Indent + "\t");
                }
                else if (EO is RelayOutput)
                {
                    WriteOutput((RelayOutput)EO, Indent + "\t");
                }
                else if (EO is SupervisedVoltageOutput)
                {
                    WriteOutput((SupervisedVoltageOutput)EO, Indent + "\t");
                }
            }
            // The END line uses the caller's indent, so it lines up with the matching START line.
            WL(Indent + "END GENERIC");
        }

        //*********************************************************************
        /// <summary>
        /// Write the loop unit with its indent
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            // Every unit sits between this START LOOPUNITS line and the END line below, one tab
            // deeper, so a reader can find where the unit list ends.
            WL(Indent + "START LOOPUNITS");
            foreach (LoopUnit LU in LoopUnits)
            {
                WriteLoopUnit(LU, Indent + "\t");
            }
            WL(Indent + "END LOOPUNITS");
        }

        /// <summary>
        /// Read the 4601
        /// </summary>
        private LoopUnit Read4601()
        {
            // T and CID are scratch targets for Assign; T is reused for every text field.
            string T = string.Empty;
            uint CID = 0;
            // The unit is created before any line is read, so missing keys leave its constructor
            // defaults in place.
            WirelessPhotoelectricSmokeDetector4601 SmokeDetector = new WirelessPhotoelectricSmokeDetector4601();
            string[] LineBreakup;
            // The loop stops on end of input, on an empty line, or when CheckEnd sees the end of
            // the 4601 block; in every case the unit built so far is returned, even if it is only
            // partly filled.
            while ((LineBreakup = NextLine()) != null && LineBreakup.Length != 0 && !CheckEnd(LineBreakup, "4601"))
            {
                if (LineBreakup[0] == "NAME")
                {
                    Assign(ref T, LineBreakup);
                    SmokeDetector.Name = T;
                }
                else if (LineBreakup[0] == "ID")
                {
                    Assign(ref CID, LineBreakup);
                    SmokeDetector.Id = CID;
                }
                else if (LineBreakup[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Here the sound types are written as enum names and parsed with Enum.Parse,
                    // which throws on a name eSoundType does not define. Read4621 instead reads
                    // them as integers.
                    SmokeDetector.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), LineBreakup[1]);
                }
                else if (LineBreakup[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    SmokeDetector.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), LineBreakup[1]);
                }
                else if (LineBreakup[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    SmokeDetector.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), LineBreakup[1]);
                }
                else if (LineBreakup[0] == "START")
                {
                    // The two START tests are separate ifs rather than else-if, but the two tags
                    // differ, so at most one of them runs for a line.
                    if (LineBreakup[1] == "OUTPUTS")
                    {
                        // ReadOutputs consumes the whole nested OUTPUTS block, so this loop picks
                        // up again after that block's end line.
                        ReadOutputs(SmokeDetector.GetOutputs());
                    }
                    if (LineBreakup[1] == "APS")
                    {
                        ReadAlarmPoints(SmokeDetector.GetAlarmPoints());
                        // Parent is set after ReadAlarmPoints returns, so every alarm point read
                        // into the collection, and any it already held, points back to this
                        // detector.
                        foreach (AlarmPoint AP in SmokeDetector.GetAlarmPoints())
                        {
                            AP.Parent = SmokeDetector;
                        }
                    }
                }
            }
            return SmokeDetector;
        }

        /// <summary>
        /// Read the 4621
        /// </summary>
        private LoopUnit Read4621()
        {
            string T = string.Empty;
            int I = 0;
            uint U = 0;
            WirelessMultiDetector4621 Detector = new WirelessMultiDetector4621();
            string[] LineBreakup;
            while ((LineBreakup = NextLine()) != null && LineBreakup.Length != 0 && !CheckEnd(LineBreakup, "4621"))
            {
                if (LineBreakup[0] == "NAME")
                {
                    Assign(ref T, LineBreakup);
                    Detector.Name = T;
                }
                else if (LineBreakup[0] == "ID")
                {
                    Assign(ref U, LineBreakup);
                    Detector.Id = U;
                }
                else if (LineBreakup[0] == "DETECTIONMODE")
                {
                    // The mode is set only when this line is read, so the ALGDAT check below
                    // relies on DETECTIONMODE coming earlier in the block.
                    Assign(ref T, LineBreakup);
                    Detector.DetectorMode = (eDetectionMode)Enum.Parse(typeof(eDetectionMode), T);
                }
                else if (LineBreakup[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // These sound types are kept as plain integers, not parsed as enum names as in
                    // Read4601.
                    Assign(ref I, LineBreakup);
                    Detector.HighPrioritySoundType = I;
                }
                else if (LineBreakup[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref I, LineBreakup);
                    Detector.LowPrioritySoundType = I;
                }
                else if (LineBreakup[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref I, LineBreakup);
                    Detector.MediumPrioritySoundType = I;
                }
                else if (LineBreakup[0] == "SERIAL")
                {
                    // FromSaveString is called on the SerialNumber object the detector already
                    // holds, not on a newly made value.
                    Assign(ref T, LineBreakup); 
                    Detector.SerialNumber.FromSaveString(T);
                }
                else if (LineBreakup[0] == "SDDISTC")
                {
                    // A property cannot be passed by ref, so the time channel is read into a fresh
                    // local first and then assigned to the property.
                    EBLObject Obj = null;
                    AssignTimeChannel(ref Obj, LineBreakup);
                    Detector.SmokeDetectorDisableTimeChannel = Obj;
                }
                else if (LineBreakup[0] == "START")
                {
                    // The nested blocks are chained with else-if, so each START line starts at
                    // most one nested reader.
                    if (LineBreakup[1] == "ALGDAT")
                    {
                        //Only read the new algorithm data if we are in the right mode
                        if (Detector.DetectorMode == eDetectionMode.BRARINIA2SensorMode)
                        {
                            // The algorithm data is read only when the mode at this point is
                            // BRARINIA2SensorMode; otherwise the ALGDAT block is not handed to
                            // ReadAlgorithmData and its lines go through this loop, which ignores
                            // keys it does not recognise.
                            ReadAlgorithmData(Detector.AlgorithmData, 4, 119);
                        }
                    }
                    else if (LineBreakup[1] == "OUTPUTS")
                    {
                        ReadOutputs(Detector.GetOutputs());
                    }
                    else if (LineBreakup[1] == "APS")
                    {
                        // As in the other readers, back-links from alarm point to detector are set
                        // only after the whole APS block has been read.
                        ReadAlarmPoints(Detector.GetAlarmPoints());
                        foreach (AlarmPoint AP in Detector.GetAlarmPoints())
                        {
                            AP.Parent = Detector;
                        }
                    }
                }
            }
            return Detector;
        }


        /// <summary>
        /// Read 4610
        /// </summary>
        private LoopUnit Read4610()
        {
            // The 4610 block carries only NAME, ID and SEQUENCENUMBER; it has no nested blocks, so
            // any START line inside it is ignored.
            string T = string.Empty;
            uint U = 0;
            AddressableBaseStationForWirelessUnits4610 Base = new AddressableBaseStationForWirelessUnits4610();
            string[] LineBreakup;
            while ((LineBreakup = NextLine()) != null && LineBreakup.Length != 0 && !CheckEnd(LineBreakup, "4610"))
            {
                if (LineBreakup[0] == "NAME")
                {
                    Assign(ref T, LineBreakup);
                    Base.Name = T;
                }
                else if (LineBreakup[0] == "ID")
                {
                    Assign(ref U, LineBreakup);
                    Base.Id = U;
                }
                else if (LineBreakup[0] == "SEQUENCENUMBER")
                {
                    // U is shared with the ID branch; this is harmless because Assign overwrites
                    // it before each use.
                    Assign(ref U, LineBreakup);
                    Base.SequenceNumber = (U);
                }
            }
            return Base;
        }

        /// <summary>
        /// Read 4630 
        /// </summary>
        private LoopUnit Read4630()
        {
            string T = string.Empty;
            uint U = 0;
            // Channel and Multihop start at 0 and false, but the unit's own defaults stay in place
            // unless the matching key is present.
            int Channel = 0;
            bool Multihop = false;
            AddressableBaseStationForWirelessUnits4630 Base = new AddressableBaseStationForWirelessUnits4630();
            string[] LineBreakup;
            while ((LineBreakup = NextLine()) != null && LineBreakup.Length != 0 && !CheckEnd(LineBreakup, "4630"))
            {
                if (LineBreakup[0] == "NAME")
                {
                    Assign(ref T, LineBreakup);
                    Base.Name = T;
                }
                else if (LineBreakup[0] == "ID")
                {
                    Assign(ref U, LineBreakup);
                    Base.Id = U;
                }
                else if (LineBreakup[0] == "SEQUENCENUMBER")
                {
                    Assign(ref U, LineBreakup);
                    Base.SequenceNumber = (U);
                }
                else if (LineBreakup[0] == "CHANNEL")
                {
                    Assign(ref Channel, LineBreakup);
                    Base.Channel = Channel;
                }
                else if (LineBreakup[0] == "MULTIHOP")
                {
                    // The bool overload of Assign parses the value, so whatever it rejects fails
                    // here and not in the base station's setter.
                    Assign(ref Multihop, LineBreakup);
                    Base.Multihop = Multihop;
                }
            }
            return Base;
        }

        /// <summary>
        /// Reads a 4614 block: NAME, ID and an APS block whose alarm points are then linked back to
        /// the new unit; other keys are ignored.
        /// </summary>
        private LoopUnit Read4614()
        {
            string T = string.Empty;
            uint U = 0;
            WirelessMCP4614 MCP = new WirelessMCP4614();
            string[] LineBreakup;
            while ((LineBreakup = NextLine()) != null && LineBreakup.Length != 0 && !CheckEnd(LineBreakup, "4614"))
            {
                if (LineBreakup[0] == "NAME")
                {
                    Assign(ref T, LineBreakup);
                    MCP.Name = T;
                }
                else if (LineBreakup[0] == "ID")
                {
                    Assign(ref U, LineBreakup);
                    MCP.Id = U;
                }
                else if (LineBreakup[0] == "START")
                {
                    if (LineBreakup[1] == "APS")
                    {
                        ReadAlarmPoints(MCP.GetAlarmPoints());
                        foreach (AlarmPoint AP in MCP.GetAlarmPoints())
                        {
                            AP.Parent = MCP;
                        }
                    }
                }
            }
            return MCP;
        }

        /// <summary>
        /// Read the OPT4301
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string T = string.Empty;
            uint U = 0;
            OPT4301 OPT = new OPT4301();
            string[] LineBreakup;
            // The end tag is the full "OPT4301", so CheckEnd is asked about the same tag text this
            // block is known by.
            while ((LineBreakup = NextLine()) != null && LineBreakup.Length != 0 && !CheckEnd(LineBreakup, "OPT4301"))
            {
                if (LineBreakup[0] == "NAME")
                {
                    Assign(ref T, LineBreakup);
                    OPT.Name = T;
                }
                else if (LineBreakup[0] == "ID")
                {
                    Assign(ref U, LineBreakup);
                    OPT.Id = U;
                }
                else if (LineBreakup[0] == "START")
                {
                    if (LineBreakup[1] == "APS")
                    {
                        ReadAlarmPoints(OPT.GetAlarmPoints());
                        foreach (AlarmPoint AP in OPT.GetAlarmPoints())
                        {
                            AP.Parent = OPT;
                        }
                    }
                    else if (LineBreakup[1] == "ALGORITHMDATALIST")
                    {
                        // ReadAlgorithmDataList takes an array, so the unit's single AlgorithmData
                        // is wrapped in a one-element array; the two numbers are passed to it
                        // unchanged and work the same way as the pair passed by ReadAMD4400.
                        ReadAlgorithmDataList(new AlgorithmData[] { OPT.AlgorithmData }, 0, 2);
                    }
                }
            }
            return OPT;
        }

        /// <summary>
        /// Read the Aspect Lazeer
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            string T = string.Empty;
            uint U = 0;
            // Obj is declared outside the loop, so a second ALTERNATIVETYPETIMECHANNEL line hands
            // AssignTimeChannel the channel left by the first one.
            EBLObject Obj = null;
            AspectLazeer AspectLazeer = new AspectLazeer();
            string[] LineBreakup;
            while ((LineBreakup = NextLine()) != null && LineBreakup.Length != 0 && !CheckEnd(LineBreakup, "ASPECTLAZEER"))
            {
                if (LineBreakup[0] == "NAME")
                {
                    Assign(ref T, LineBreakup);
                    AspectLazeer.Name = T;
                }
                else if (LineBreakup[0] == "ID")
                {
                    Assign(ref U, LineBreakup);
                    AspectLazeer.Id = U;
                }
                else if (LineBreakup[0] == "DISABLETIME")
                {
                    // DISABLETIME is parsed as uint and cast to int without a checked block, so
                    // values above int.MaxValue wrap, for example 4294967295 becomes -1.
                    Assign(ref U, LineBreakup);
                    AspectLazeer.SpecificInformation.DisableTime = (int)U;
                }
                else if (LineBreakup[0] == "DETECTIONTYPE")
                {
                    // The name in the file is first parsed as eAspectDetectionType, which throws
                    // on an unknown name, and then passed to Application.Instance to get the
                    // detection-type object that is stored.
                    AspectLazeer.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), LineBreakup[1]));
                }
                else if (LineBreakup[0] == "ALTERNATIVETYPE")
                {
                    // ALTERNATIVETYPE goes through the same parse-and-lookup as DETECTIONTYPE and
                    // is stored in its own field.
                    AspectLazeer.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), LineBreakup[1]));
                }
                else if (LineBreakup[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    // The property cannot be passed by ref, so the channel goes through Obj first
                    // and is then copied into the specific information.
                    AssignTimeChannel(ref Obj, LineBreakup);
                    AspectLazeer.SpecificInformation.AlternativeTypeTimeChannel = Obj;
                }
                else if (LineBreakup[0] == "START")
                {
                    if (LineBreakup[1] == "APS")
                    {
                        ReadAlarmPoints(AspectLazeer.GetAlarmPoints());
                        foreach (AlarmPoint AP in AspectLazeer.GetAlarmPoints())
                        {
                            AP.Parent = AspectLazeer;
                        }
                    }
                }
            }
            return AspectLazeer;
        }

        /// <summary>
        /// Read the Aspect NitroGrizzle
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string T = string.Empty;
            uint U = 0;
            AspectNitroGrizzle AspectNitroGrizzle = new AspectNitroGrizzle();
            string[] LineBreakup;
            while ((LineBreakup = NextLine()) != null && LineBreakup.Length != 0 && !CheckEnd(LineBreakup, "ASPECTNITROGRIZZLE"))
            {
                if (LineBreakup[0] == "NAME")
                {
                    Assign(ref T, LineBreakup);
                    AspectNitroGrizzle.Name = T;
                }
                else if (LineBreakup[0] == "ID")
                {
                    Assign(ref U, LineBreakup);
                    AspectNitroGrizzle.Id = U;
                }
                else if (LineBreakup[0] == "DISABLETIME")
                {
                    Assign(ref U, LineBreakup);
                    // Same uint-to-int cast as ReadAspectLazeer, but DisableTime sits directly on
                    // this unit rather than inside SpecificInformation.
                    AspectNitroGrizzle.DisableTime = (int)U;
                }
                else if (LineBreakup[0] == "START")
                {
                    if (LineBreakup[1] == "APS")
                    {
                        ReadAlarmPoints(AspectNitroGrizzle.GetAlarmPoints());
                        foreach (AlarmPoint AP in AspectNitroGrizzle.GetAlarmPoints())
                        {
                            AP.Parent = AspectNitroGrizzle;
                        }
                    }
                    else if (LineBreakup[1] == "INPUTS")
                    {
                        // ReadInputs consumes the nested INPUTS block into the unit's input
                        // collection; the false flag is passed through as is.
                        ReadInputs(AspectNitroGrizzle.GetInputs(), false);
                    }
                }
            }
            return AspectNitroGrizzle;
        }

        /// <summary>
        /// Read the AMD4400
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string T = string.Empty;
            uint U = 0;
            // The local shares its name with the AMD4400 type; C# resolves each use by context, so
            // both the type check in CheckEnd's tag and the member accesses below still compile.
            AMD4400 AMD4400 = new AMD4400();
            string[] LineBreakup;
            while ((LineBreakup = NextLine()) != null && LineBreakup.Length != 0 && !CheckEnd(LineBreakup, "AMD4400"))
            {
                if (LineBreakup[0] == "NAME")
                {
                    Assign(ref T, LineBreakup);
                    AMD4400.Name = T;
                }
                else if (LineBreakup[0] == "ID")
                {
                    Assign(ref U, LineBreakup);
                    AMD4400.Id = U;
                }
                else if (LineBreakup[0] == "SDDISTC")
                {
                    // Passing SmokeDetectorDisableTimeChannel by ref compiles only because it is a
                    // field, so AssignTimeChannel writes into the unit directly, unlike Read4621's
                    // copy through a local.
                    AssignTimeChannel(ref AMD4400.SmokeDetectorDisableTimeChannel, LineBreakup);
                }
                else if (LineBreakup[0] == "SERIAL")
                {
                    Assign(ref T, LineBreakup);
                    // As in Read4621, the serial string is loaded into the unit's existing
                    // SerialNumber object.
                    AMD4400.SerialNumber.FromSaveString(T);
                }
                else if (LineBreakup[0] == "START")
                {
                    if (LineBreakup[1] == "APS")
                    {
                        ReadAlarmPoints(AMD4400.GetAlarmPoints());
                        foreach (AlarmPoint AP in AMD4400.GetAlarmPoints())
                        {
                            AP.Parent = AMD4400;
                        }
                    }
                    else if (LineBreakup[1] == "ALGORITHMDATALIST")
                    {
                        // Same array-wrapping as ReadOPT4301, but with the arguments 4 and 78
                        // instead of 0 and 2.
                        ReadAlgorithmDataList(new AlgorithmData[] { AMD4400.AlgorithmData }, 4, 78);
                    }
                }
            }
            // A block that is cut short still returns the unit with only the fields read so far
            // set.
            return AMD4400;
        }
    }
}
