/*
 * Writes loop units as indented, line-based text blocks and reads several unit types back from
 * that text. WriteLoopUnits wraps a collection in START/END LOOPUNITS and hands each unit to
 * WriteLoopUnit. WriteLoopUnit tests the unit's runtime type and calls the writer overload for
 * that cast. Each Read method builds a fresh unit and takes tokenized lines from NextLine,
 * matching the first token against known keys until the input ends or CheckEnd matches the unit's
 * tag. Nested START blocks go to shared readers, and alarm points are then re-parented to the new
 * unit. Writers and readers share the serializer's output (WL) and input (NextLine) state, and
 * each reader takes its first line straight from NextLine, so it expects the input to be
 * positioned inside the unit's own block.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_5 : IDocumentSerializer
    {
        #region PRIVATE
        /// <summary>
        /// Sends a loop unit to its type-specific writer by testing the runtime type and casting,
        /// so that overload resolution picks the matching WriteLoopUnit overload at compile time. A
        /// unit that matches none of the tested types writes nothing and raises no error. The
        /// else-if chain stops at the first match, so wherever one listed type derives from
        /// another, the derived type has to be tested before its base.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // This test is a standalone if and not part of the chain below, so a KeyLEDUnit is
            // written here and can also match one of the later branches and be written again.
            if (LU is KeyLEDUnit)
                WriteLoopUnit((KeyLEDUnit)LU, Indent);

            // From here on only the first matching branch runs, so the order of the type tests
            // decides which writer a unit gets.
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
                // Each branch below casts to the tested type, and the cast selects the overload
                // written for exactly that type.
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
                // This is the only branch that calls a separately named method instead of a
                // WriteLoopUnit overload.
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
            }
            else if (LU is AddressableBaseStationForWirelessUnits4630)
            {
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4630)LU, Indent);
            }
            else if (LU is WirelessMultiDetector4621)
            {
                // The chain ends without an else, so any other LoopUnit is dropped from the output
                // without notice.
                WriteLoopUnit((WirelessMultiDetector4621)LU, Indent);
            }
        }
        /// <summary>
        /// Writes a GenericEightInEightOut as a START GENERIC … END GENERIC block: four header
        /// fields first, then each supported item, all indented one tab deeper than Indent. For
        /// example, with Indent "\t" the header lines start with "\t\t" and the items are written
        /// with "\t\t" as their indent.
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            // The opening and closing markers are written at the caller's indent, so that a reader
            // can pair them with the block's nesting level.
            WL(Indent + "START GENERIC");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            // Items are written in collection order, and items that are none of the four handled
            // kinds are skipped.
            foreach (EBLObject item in LU.Items)
            {
                // SupervisedInput is tested ahead of Input, so a SupervisedInput that is also an
                // Input goes to WriteSupervisedInput. Both RelayOutput and SupervisedVoltageOutput
                // go through WriteOutput overloads that are chosen by the cast.
                if (item is SupervisedInput)
                    WriteSupervisedInput((SupervisedInput)item, Indent + "\t");
                else if (item is Input)
                    WriteInput((Input)item, Indent + "\t");
                else if (item is RelayOutput)
                    WriteOutput((RelayOutput)item, Indent + "\t");
                else if (item is SupervisedVoltageOutput)
                    WriteOutput((SupervisedVoltageOutput)item, Indent + "\t");
            }
            WL(Indent + "END GENERIC");
        }
        /// <summary>
        /// Writes the whole loop-unit collection between START LOOPUNITS and END LOOPUNITS markers
        /// at Indent, with each unit one tab deeper. An empty collection still produces both marker
        /// lines, which gives an empty block.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            WL(Indent + "START LOOPUNITS");
            // Units are written in the collection's enumeration order, and units of unhandled
            // types leave no trace between the markers.
            foreach (LoopUnit LU in LoopUnits)
            {
                WriteLoopUnit(LU, Indent + "\t");
            }
            WL(Indent + "END LOOPUNITS");
        }
        /// <summary>
        /// Reads a WirelessPhotoelectricSmokeDetector4601 block. Keys it doesn't recognise are
        /// ignored, and the fields of a key that never appears keep the values set by the
        /// constructor. The three sound types are parsed by name into eSoundType.
        /// </summary>
        private LoopUnit Read4601()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            WirelessPhotoelectricSmokeDetector4601 _detector = new WirelessPhotoelectricSmokeDetector4601();

            // The first line is read before the loop so that the loop condition can check it. An
            // input that is already at its end returns a default detector.
            string[] tokens = NextLine();
            // Reading stops on null input, an empty token array or the 4601 end line, whichever
            // comes first. After the loop the detector is returned as it stands, with no check
            // that the end line was actually reached.
            while (tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "4601"))
            {
                #region Switch
                if (tokens[0] == "NAME")
                {
                    Assign(ref strValue, tokens);
                    _detector.Name = strValue;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uintValue, tokens);
                    _detector.Id = uintValue;
                }
                else if (tokens[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse matches names case-sensitively and throws on an unknown name.
                    // Indexing tokens[1] also throws if the line holds only the key.
                    _detector.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if (tokens[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    _detector.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if (tokens[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    _detector.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[1]);
                }
                else if (tokens[0] == "START")
                {
                    // A START line whose second token is neither OUTPUTS nor APS is ignored. The
                    // lines of such a block then come back through this loop as ordinary keys.
                    if (tokens[1] == "OUTPUTS")
                    {
                        ReadOutputs(_detector.GetOutputs());
                    }
                    else if (tokens[1] == "APS")
                    {
                        // The loop resumes with NextLine once the nested reader returns, so that
                        // reader has to consume the whole APS block, or its lines would be read
                        // here as detector keys.
                        ReadAlarmPoints(_detector.GetAlarmPoints());
                        // Every alarm point the collection now holds is re-pointed at this
                        // detector, including any it held before the APS block was read.
                        foreach (AlarmPoint item in _detector.GetAlarmPoints())
                        {
                            item.Parent = _detector;
                        }
                    }
                }
                #endregion
                // This advance comes after every branch, including unmatched keys, which keeps the
                // loop moving one line per iteration.
                tokens = NextLine();
            }
            return _detector;
        }
        /// <summary>
        /// Reads a WirelessMultiDetector4621 block. Unlike Read4601, the sound types here are
        /// stored as plain integers through Assign rather than parsed as eSoundType. The block also
        /// carries a serial number, a detection mode and algorithm data.
        /// </summary>
        private LoopUnit Read4621()
        {
            string strValue = string.Empty;
            int intResult = 0;
            uint uintValue = 0;
            WirelessMultiDetector4621 _detector = new WirelessMultiDetector4621();

            string[] tokens = NextLine();
            // The loop ends on null input, an empty token array or the 4621 end line.
            while (tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "4621"))
            {
                #region Switch
                if (tokens[0] == "NAME")
                {
                    Assign(ref strValue, tokens);
                    _detector.Name = strValue;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uintValue, tokens);
                    _detector.Id = uintValue;
                }
                else if (tokens[0] == "DETECTIONMODE")
                {
                    Assign(ref strValue, tokens);
                    // The value passes through Assign into a string and is then parsed by name, so
                    // an unknown mode name throws from Enum.Parse.
                    _detector.DetectorMode = (eDetectionMode)Enum.Parse(typeof(eDetectionMode), strValue);
                }
                else if (tokens[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // intResult is shared by all three sound-type keys, so each one overwrites the
                    // value the previous key left there.
                    Assign(ref intResult, tokens);
                    _detector.HighPrioritySoundType = intResult;
                }
                else if (tokens[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref intResult, tokens);
                    _detector.LowPrioritySoundType = intResult;
                }
                else if (tokens[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref intResult, tokens);
                    _detector.MediumPrioritySoundType = intResult;
                }
                else if (tokens[0] == "SERIAL")
                {
                    Assign(ref strValue, tokens);
                    _detector.SerialNumber.FromSaveString(strValue);
                }
                else if (tokens[0] == "SDDISTC") //Smoke Detector Disable Time Channel
                {
                    EBLObject __obj = null;
                    AssignTimeChannel(ref __obj, tokens);
                    _detector.SmokeDetectorDisableTimeChannel = __obj;
                }
                else if (tokens[0] == "START")
                {
                    if (tokens[1] == "ALGDAT")
                    {
                        // Algorithm data is only read if DETECTIONMODE has already set the
                        // Algorithm mode, so the mode line has to come before START ALGDAT.
                        // Otherwise the block isn't handed to ReadAlgorithmData, and its lines
                        // fall through this loop, where keys it doesn't recognise are ignored.
                        if (_detector.DetectorMode == eDetectionMode.Algorithm)
                        {
                            // The detector's AlgorithmData is filled in place, with 4 and 119
                            // passed on as given.
                            ReadAlgorithmData(_detector.AlgorithmData, 4, 119);
                        }
                    }
                    else if (tokens[1] == "OUTPUTS")
                    {
                        ReadOutputs(_detector.GetOutputs());
                    }
                    else if (tokens[1] == "APS")
                    {
                        ReadAlarmPoints(_detector.GetAlarmPoints());
                        foreach (AlarmPoint item in _detector.GetAlarmPoints())
                        {
                            item.Parent = _detector;
                        }
                    }
                }
                #endregion
                tokens = NextLine();
            }
            return _detector;
        }
        /// <summary>
        /// Reads an AddressableBaseStationForWirelessUnits4610 block with only NAME, ID and
        /// SEQUENCENUMBER. Any START line is ignored, along with the lines of its block unless they
        /// use one of these three keys.
        /// </summary>
        private LoopUnit Read4610()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            AddressableBaseStationForWirelessUnits4610 _detector = new AddressableBaseStationForWirelessUnits4610();

            string[] tokens = NextLine();
            // The loop ends on null input, an empty token array or the 4610 end line, and the base
            // station is returned with whatever fields were set.
            while (tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "4610"))
            {
                #region Switch
                if (tokens[0] == "NAME")
                {
                    Assign(ref strValue, tokens);
                    _detector.Name = strValue;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uintValue, tokens);
                    _detector.Id = uintValue;
                }
                else if (tokens[0] == "SEQUENCENUMBER")
                {
                    // uintValue is reused from ID. A SEQUENCENUMBER line that fails to assign would
                    // leave the ID value in place, depending on Assign.
                    Assign(ref uintValue, tokens);
                    _detector.SequenceNumber = uintValue;
                }
                #endregion
                tokens = NextLine();
            }
            return _detector;
        }
        /// <summary>
        /// Reads an AddressableBaseStationForWirelessUnits4630 block. It has the same three keys as
        /// the 4610 reader, plus CHANNEL as an int and MULTIHOP as a bool. Blocks are not nested
        /// here.
        /// </summary>
        private LoopUnit Read4630()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            int channel = 0;
            bool mh = false;
            AddressableBaseStationForWirelessUnits4630 _detector = new AddressableBaseStationForWirelessUnits4630();

            string[] tokens = NextLine();
            while (tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "4630"))
            {
                #region Switch
                if (tokens[0] == "NAME")
                {
                    Assign(ref strValue, tokens);
                    _detector.Name = strValue;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uintValue, tokens);
                    _detector.Id = uintValue;
                }
                else if (tokens[0] == "SEQUENCENUMBER")
                {
                    Assign(ref uintValue, tokens);
                    _detector.SequenceNumber = uintValue;
                }
                else if (tokens[0] == "CHANNEL")
                {
                    // channel and mh start at 0 and false, and each is written to the base station
                    // only when its key appears. Without the key, the base station keeps the value
                    // set by its constructor.
                    Assign(ref channel, tokens);
                    _detector.Channel = channel;
                }
                else if (tokens[0] == "MULTIHOP")
                {
                    // Assign is the bool overload here, and the local passed by ref carries the
                    // parsed value into Multihop.
                    Assign(ref mh, tokens);
                    _detector.Multihop = mh;
                }
                #endregion
                tokens = NextLine();
            }
            return _detector;
        }
        /// <summary>
        /// Reads a WirelessMCP4614 block with NAME, ID and an alarm-point block. Other keys and
        /// other START blocks are ignored.
        /// </summary>
        private LoopUnit Read4614()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            WirelessMCP4614 _detector = new WirelessMCP4614();

            string[] tokens = NextLine();
            while (tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "4614"))
            {
                #region Switch
                if (tokens[0] == "NAME")
                {
                    Assign(ref strValue, tokens);
                    _detector.Name = strValue;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uintValue, tokens);
                    _detector.Id = uintValue;
                }
                else if (tokens[0] == "START")
                {
                    // Only APS is handled here. The loop condition has to allow for any other
                    // nested block, since that block's lines arrive here as keys.
                    if (tokens[1] == "APS")
                    {
                        ReadAlarmPoints(_detector.GetAlarmPoints());
                        foreach (AlarmPoint item in _detector.GetAlarmPoints())
                        {
                            item.Parent = _detector;
                        }
                    }
                }
                #endregion
                tokens = NextLine();
            }
            return _detector;
        }
        /// <summary>
        /// Reads an OPT4301 block with NAME, ID, alarm points and an algorithm data list.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            OPT4301 _pam = new OPT4301();

            string[] tokens = NextLine();
            while (tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "OPT4301"))
            {
                #region Switch
                if (tokens[0] == "NAME")
                {
                    Assign(ref strValue, tokens);
                    _pam.Name = strValue;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uintValue, tokens);
                    _pam.Id = uintValue;
                }
                else if (tokens[0] == "START")
                {
                    if (tokens[1] == "APS")
                    {
                        ReadAlarmPoints(_pam.GetAlarmPoints());
                        foreach (AlarmPoint item in _pam.GetAlarmPoints())
                        {
                            item.Parent = _pam;
                        }
                    }
                    else if (tokens[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array, so
                        // the list reader fills that object in place. The values 0 and 2 are
                        // passed through unchanged.
                        ReadAlgorithmDataList(new AlgorithmData[] { _pam.AlgorithmData }, 0, 2);
                    }
                }
                #endregion
                tokens = NextLine();
            }
            return _pam;
        }
        /// <summary>
        /// Reads an AspectLazeer block. Most of its settings go into SpecificInformation, and both
        /// detection types are resolved through Application.Instance after their names are parsed.
        /// </summary>
        private LoopUnit ReadAspectLazeer()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            // __obj is declared outside the loop, so a second ALTERNATIVETYPETIMECHANNEL line
            // passes AssignTimeChannel the value left by the first one.
            EBLObject __obj = null;
            AspectLazeer _pam = new AspectLazeer();

            string[] tokens = NextLine();
            while (tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "ASPECTLAZEER"))
            {
                #region Switchcle
                if (tokens[0] == "NAME")
                {
                    Assign(ref strValue, tokens);
                    _pam.Name = strValue;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uintValue, tokens);
                    _pam.Id = uintValue;
                }
                else if (tokens[0] == "DISABLETIME")
                {
                    Assign(ref uintValue, tokens);
                    // The value is read as uint and cast to int. In an unchecked context, a value
                    // above int.MaxValue wraps to a negative number, for example 4294967295
                    // becomes -1.
                    _pam.SpecificInformation.DisableTime = (int)uintValue;
                }
                else if (tokens[0] == "DETECTIONTYPE")
                {
                    // Enum.Parse throws on a name that eAspectDetectionType doesn't define, before
                    // Application.Instance is consulted.
                    _pam.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), tokens[1]));
                }
                else if (tokens[0] == "ALTERNATIVETYPE")
                {
                    _pam.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), tokens[1]));
                }
                else if (tokens[0] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    // The same __obj is reused for every time-channel line in this block.
                    AssignTimeChannel(ref __obj, tokens);
                    _pam.SpecificInformation.AlternativeTypeTimeChannel = __obj;
                }
                else if (tokens[0] == "START")
                {
                    if (tokens[1] == "APS")
                    {
                        ReadAlarmPoints(_pam.GetAlarmPoints());
                        foreach (AlarmPoint item in _pam.GetAlarmPoints())
                        {
                            item.Parent = _pam;
                        }
                    }
                }
                #endregion
                tokens = NextLine();
            }
            return _pam;
        }
        /// <summary>
        /// Reads an AspectNitroGrizzle block. Unlike AspectLazeer, its DISABLETIME is stored
        /// directly on the unit, and the block can carry an INPUTS block besides alarm points.
        /// </summary>
        private LoopUnit ReadAspectNitroGrizzle()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            AspectNitroGrizzle _pam = new AspectNitroGrizzle();

            string[] tokens = NextLine();
            while (tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "ASPECTNITROGRIZZLE"))
            {
                #region Switchcle
                if (tokens[0] == "NAME")
                {
                    Assign(ref strValue, tokens);
                    _pam.Name = strValue;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uintValue, tokens);
                    _pam.Id = uintValue;
                }
                else if (tokens[0] == "DISABLETIME")
                {
                    Assign(ref uintValue, tokens);
                    // The same uint-to-int cast as in the AspectLazeer reader, with the same
                    // wraparound above int.MaxValue.
                    _pam.DisableTime = (int)uintValue;
                }
                else if (tokens[0] == "START")
                {
                    if (tokens[1] == "APS")
                    {
                        ReadAlarmPoints(_pam.GetAlarmPoints());
                        foreach (AlarmPoint item in _pam.GetAlarmPoints())
                        {
                            item.Parent = _pam;
                        }
                    }
                    else if (tokens[1] == "INPUTS")
                    {
                        // The inputs are read into the collection the unit returns, with false
                        // passed as the second argument. The inputs are not re-parented here,
                        // unlike the alarm points.
                        ReadInputs(_pam.GetInputs(), false);
                    }
                }
                #endregion
                tokens = NextLine();
            }
            return _pam;
        }
        /// <summary>
        /// Reads an AMD4400 block with name, ID, the smoke-detector disable time channel, a serial
        /// number, alarm points and an algorithm data list.
        /// </summary>
        private LoopUnit ReadAMD4400()
        {
            string strValue = string.Empty;
            uint uintValue = 0;
            AMD4400 _ad = new AMD4400();

            string[] tokens = NextLine();
            while (tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "AMD4400"))
            {
                #region Switch
                if (tokens[0] == "NAME")
                {
                    Assign(ref strValue, tokens);
                    _ad.Name = strValue;
                }
                else if (tokens[0] == "ID")
                {
                    Assign(ref uintValue, tokens);
                    _ad.Id = uintValue;
                }
                else if (tokens[0] == "SDDISTC")
                {
                    // The ref argument is the unit's member itself rather than a temporary, as in
                    // Read4621, so AssignTimeChannel writes straight into the detector.
                    AssignTimeChannel(ref _ad.SmokeDetectorDisableTimeChannel, tokens);
                }
                else if (tokens[0] == "SERIAL")
                {
                    Assign(ref strValue, tokens);
                    _ad.SerialNumber.FromSaveString(strValue);
                }
                else if (tokens[0] == "START")
                {
                    if (tokens[1] == "APS")
                    {
                        ReadAlarmPoints(_ad.GetAlarmPoints());
                        foreach (AlarmPoint item in _ad.GetAlarmPoints())
                        {
                            item.Parent = _ad;
                        }
                    }
                    else if (tokens[1] == "ALGORITHMDATALIST")
                    {
                        // As in ReadOPT4301, the single AlgorithmData is wrapped in an array and
                        // filled in place, here with 4 and 78 passed through.
                        ReadAlgorithmDataList(new AlgorithmData[] { _ad.AlgorithmData }, 4, 78);
                    }
                } 
                #endregion
                tokens = NextLine();
            }
            // The unit is returned even if the input ended before the AMD4400 end line, so a
            // truncated block yields a partly filled detector.
            return _ad;
        }
        #endregion
    }
}
