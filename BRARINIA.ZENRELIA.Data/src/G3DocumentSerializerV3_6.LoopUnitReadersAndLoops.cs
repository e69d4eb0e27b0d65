/*
 * Reads and writes the loop section of a line-based text document. In that document each object is
 * a START <tag> … END <tag> block and each property is a line whose first token is a key. Reading
 * descends ReadLoops → ReadLoop → ReadLoopUnits → one reader per unit tag, and ReadRepeater4585
 * re-enters ReadLoop for its own sub-loop; IOMS and DET4580 blocks are read the same way. Every
 * reader starts after its START line, pulls lines through the shared NextLine cursor, dispatches
 * on the first token and returns at its END tag. The writers emit matching blocks, indenting each
 * nesting level by one more tab.
 */
using System;
using prj = BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
    {
        /// <summary>
        /// Builds a light indicator from the lines up to END LI4383. Keys other than NAME, ID and
        /// START OUTPUTS are skipped. The loop also ends when NextLine yields null or an empty
        /// array, and then returns whatever has been filled so far.
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            string _Name = string.Empty;
            uint _Id = 0;

            // The unit starts with its constructor's values, so any key missing from the block
            // leaves that value in place.
            EnhancedLightIndicator4383 result = new EnhancedLightIndicator4383();

            string[] _CurrentLine = NextLine();
            // The START line was already consumed by ReadLoopUnits, so this loop sees only the
            // block's body; the END line is consumed here and is not seen by the caller.
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "LI4383")))
            {
                // Keys are compared exactly and case-sensitively against the first token, and a
                // key that repeats overwrites the value from its earlier line.
                if (_CurrentLine[0] == "NAME")
                {
                    // Assign fills the local passed by ref from the current line, and the value is
                    // copied onto the result at once, before the local can be reused for a later
                    // key.
                    Assign(ref _Name, _CurrentLine);
                    result.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.Id = _Id;
                }
                else if (_CurrentLine[0] == "START" && _CurrentLine[1] == "OUTPUTS")
                {
                    // Output blocks are read straight into the collection the unit already owns,
                    // and ReadOutputs has to consume through its own END line before this loop
                    // resumes.
                    ReadOutputs(result.GetOutputs());
                }

                // The next line is fetched after every branch, including unknown keys, so each
                // iteration handles exactly one line of this block's own level.
                _CurrentLine = NextLine();
            }
            return result;
        }

        /// <summary>
        /// Follows the same pattern as the LI4383 reader, with an extra VOL key parsed as a
        /// VolumeCoverage name.
        /// </summary>
        private LoopUnit ReadVAD4483()
        {
            string _Name = string.Empty;
            uint _Id = 0;

            VAD4483 result = new VAD4483();

            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "VAD4483")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.Id = _Id;
                }
                else if (_CurrentLine[0] == "VOL")
                {
                    // Enum.Parse matches the token against VolumeCoverage names or a numeric value
                    // and throws ArgumentException on anything else, which aborts the whole read.
                    // A VOL line with no second token throws IndexOutOfRangeException before that.
                    result.Coverage = (VolumeCoverage)Enum.Parse(typeof(VolumeCoverage), _CurrentLine[1]);
                }
                else if (_CurrentLine[0] == "START" && _CurrentLine[1] == "OUTPUTS")
                {
                    ReadOutputs(result.GetOutputs());
                }
                _CurrentLine = NextLine();
            }

            return result;
        }
        
        /// <summary>
        /// Reads an LI4418 unit; its serial number is decoded by the unit's own SerialNumber object
        /// rather than assigned.
        /// </summary>
        private LoopUnit ReadLI4418()
        {
            string _Name = string.Empty;
            uint _Id = 0;

            prj.LI4418 result = new prj.LI4418();
            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "LI4418")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.Id = _Id;
                }
                else if (_CurrentLine[0] == "SERIAL")
                {
                    // _Name is reused as scratch for the serial text; the unit's Name was already
                    // copied out, so overwriting the local leaves it unchanged.
                    Assign(ref _Name, _CurrentLine);
                    // FromSaveString is called on the existing SerialNumber instance, so the
                    // LI4418 constructor has to have created one.
                    result.SerialNumber.FromSaveString(_Name);
                }
                else if (_CurrentLine[0] == "START" && _CurrentLine[1] == "OUTPUTS")
                {
                    ReadOutputs(result.GetOutputs());
                }
                _CurrentLine = NextLine();
            }
            return result;
        }

        /// <summary>
        /// Reads a VAD4480 visual alarm device. FREQ, VOL and MLAR are all read as booleans through
        /// the one _Value local, and SEQUENCENUMBER reuses the unsigned _Id local.
        /// </summary>
        private LoopUnit ReadVAD4480()
        {
            string _Name = string.Empty;
            uint _Id = 0;
            bool _Value = false;

            prj.VisualAlarmDevice4480 result = new prj.VisualAlarmDevice4480();

            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "VAD4480")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.Id = _Id;
                }
                else if (_CurrentLine[0] == "FREQ")
                {
                    // Each boolean key is parsed into _Value immediately before its own property
                    // is set, so FREQ, VOL and MLAR can appear in any order.
                    Assign(ref _Value, _CurrentLine);
                    result.Frequency = _Value;
                }
                else if (_CurrentLine[0] == "VOL")
                {
                    Assign(ref _Value, _CurrentLine);
                    result.VolumeCoverage = _Value;
                }
                else if (_CurrentLine[0] == "SEQUENCENUMBER")
                {
                    // SequenceNumber is unsigned like Id, so the ID local is reused; Id already
                    // holds its own copy of the earlier value.
                    Assign(ref _Id, _CurrentLine);
                    result.SequenceNumber = _Id;
                }
                else if (_CurrentLine[0] == "MLAR")
                {
                    Assign(ref _Value, _CurrentLine);
                    result.MLAR = _Value;
                }
                else if (_CurrentLine[0] == "SERIAL")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.SerialNumber.FromSaveString(_Name);
                }
                else if (_CurrentLine[0] == "START" && _CurrentLine[1] == "OUTPUTS")
                {
                    ReadOutputs(result.GetOutputs());
                }
                _CurrentLine = NextLine();
            }

            return result;
        }

        /// <summary>
        /// Reads a VAD4482 the same way as VAD4480, without the VOL enum, plus three priority sound
        /// types each parsed as a signed int through _Number.
        /// </summary>
        private LoopUnit ReadVAD4482()
        {
            string _Name = string.Empty;
            int _Number = 0;
            uint _Id = 0;
            bool _Value = false;

            prj.VisualAlarmDeviceWithSiren4482 result = new prj.VisualAlarmDeviceWithSiren4482();

            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "VAD4482")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.Id = _Id;
                }
                else if (_CurrentLine[0] == "FREQ")
                {
                    Assign(ref _Value, _CurrentLine);
                    result.Frequency = _Value;
                }
                else if (_CurrentLine[0] == "VOL")
                {
                    Assign(ref _Value, _CurrentLine);
                    result.VolumeCoverage = _Value;
                }
                else if (_CurrentLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.SequenceNumber = _Id;
                }
                else if (_CurrentLine[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // The three sound-type keys may appear in any order. A missing key leaves that
                    // property at the value the unit's constructor set.
                    Assign(ref _Number, _CurrentLine);
                    result.HighPrioritySoundType = _Number;
                }
                else if (_CurrentLine[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref _Number, _CurrentLine);
                    result.LowPrioritySoundType = _Number;
                }
                else if (_CurrentLine[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref _Number, _CurrentLine);
                    result.MediumPrioritySoundType = _Number;
                }
                else if (_CurrentLine[0] == "MLAR")
                {
                    Assign(ref _Value, _CurrentLine);
                    result.MLAR = _Value;
                }
                else if (_CurrentLine[0] == "SERIAL")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.SerialNumber.FromSaveString(_Name);
                }
                else if (_CurrentLine[0] == "START" && _CurrentLine[1] == "OUTPUTS")
                {
                    ReadOutputs(result.GetOutputs());
                }
                _CurrentLine = NextLine();
            }
            return result;
        }

        /// <summary>
        /// Reads a siren with isolator. Its block tag is the bare number 4487, which is the same
        /// string ReadLoopUnits dispatched on and the one CheckEnd looks for here.
        /// </summary>
        private LoopUnit Read4487()
        {
            string _Name = string.Empty;
            int _Number = 0;
            uint _Id = 0;
            bool _Value = false;
            SirenWithIsolator4487 result = new SirenWithIsolator4487();
            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "4487")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.Id = _Id;
                }
                else if (_CurrentLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.SequenceNumber = _Id;
                }
                else if (_CurrentLine[0] == "MLAR")
                {
                    Assign(ref _Value, _CurrentLine);
                    result.MLAR = _Value;
                }
                else if (_CurrentLine[0] == "SERIAL")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.SerialNumber.FromSaveString(_Name);
                }
                else if (_CurrentLine[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref _Number, _CurrentLine);
                    result.HighPrioritySoundType = _Number;
                }
                else if (_CurrentLine[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref _Number, _CurrentLine);
                    result.LowPrioritySoundType = _Number;
                }
                else if (_CurrentLine[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref _Number, _CurrentLine);
                    result.MediumPrioritySoundType = _Number;
                }
                else if (_CurrentLine[0] == "START" && _CurrentLine[1] == "OUTPUTS")
                {
                    ReadOutputs(result.GetOutputs());
                }
                _CurrentLine = NextLine();
            }
            return result;
        }
        
        /// <summary>
        /// Reads an ASB4479 unit. Unlike the readers above, it has no SERIAL, SEQUENCENUMBER or
        /// MLAR keys.
        /// </summary>
        private LoopUnit Read4479()
        {
            string _Name = string.Empty;
            int _Number = 0;
            uint _Id = 0;
            bool _Value = false;

            ASB4479 result = new ASB4479();
            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "4479")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.Id = _Id;
                }
                else if (_CurrentLine[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref _Number, _CurrentLine);
                    result.HighPrioritySoundType = _Number;
                }
                else if (_CurrentLine[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref _Number, _CurrentLine);
                    result.LowPrioritySoundType = _Number;
                }
                else if (_CurrentLine[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref _Number, _CurrentLine);
                    result.MediumPrioritySoundType = _Number;
                }
                else if (_CurrentLine[0] == "START")
                {
                    if (_CurrentLine[1] == "OUTPUTS")
                    {
                        ReadOutputs(result.GetOutputs());
                    }
                }
                else if (_CurrentLine[0] == "HIGHSOUND")
                {
                    Assign(ref _Value, _CurrentLine);
                    result.LowPowerMode = _Value;
                }
                _CurrentLine = NextLine();
            }
            
            return result;
        }
        /// <summary>
        /// Reads a GenericEightInEightOut unit whose inputs and outputs are separate START
        /// sub-blocks, added to Items in file order.
        /// </summary>
        private LoopUnit ReadGeneric()
        {
            string _Name = string.Empty;
            uint _Id = 0;

            GenericEightInEightOut result = new GenericEightInEightOut();
            string[] _CurrentLine = NextLine();

            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "GENERIC")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.Id = _Id;
                }
                else if (_CurrentLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.SequenceNumber = _Id;
                }
                else if (_CurrentLine[0] == "TEMPLATE")
                {
                    // TEMPLATE reuses _Name; the unit's Name was copied out earlier, so it is
                    // unaffected.
                    Assign(ref _Name, _CurrentLine);
                    result.TemplateName = _Name;
                }
                else if (_CurrentLine[0] == "START")
                {
                    if (_CurrentLine[1] == "SUPINPUT")
                    {
                        // Each child is fully read before its Parent is set and it is added, so
                        // the child reader runs on a detached object.
                        SupervisedInput _Item = new prj.SupervisedInput();
                        ReadSupervisedInput(_Item, false);
                        _Item.Parent = result;
                        result.Items.Add(_Item);
                    }
                    else if (_CurrentLine[1] == "INPUT")
                    {
                        Input _Item = new prj.Input();
                        ReadInput(_Item, false);
                        _Item.Parent = result;
                        result.Items.Add(_Item);
                    }
                    else if (_CurrentLine[1] == "RELAYOUTPUT")
                    {
                        // Both output kinds go through the same ReadOutput routine; only the
                        // concrete type created here differs.
                        RelayOutput _Item = new prj.RelayOutput();
                        ReadOutput(_Item);
                        _Item.Parent = result;
                        result.Items.Add(_Item);
                    }
                    else if (_CurrentLine[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    {
                        SupervisedVoltageOutput _Item = new prj.SupervisedVoltageOutput();
                        ReadOutput(_Item);
                        _Item.Parent = result;
                        result.Items.Add(_Item);
                    }
                }
                _CurrentLine = NextLine();
            }
            return result;
        }

        /// <summary>
        /// Reads every unit block inside LOOPUNITS. Each block is built through the reader for its
        /// tag, parented to theLoop and handed to _Doc.AddSerializing.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, prj.ILoop theLoop)
        {
            // The caller has consumed the START LOOPUNITS line; this loop runs until END
            // LOOPUNITS.
            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "LOOPUNITS")))
            {
                // Lines that are not START lines are skipped at this level.
                if (_CurrentLine[0] == "START")
                {
                    // This stays null for an unrecognised tag, in which case nothing is registered
                    // and the following lines are handled by this same loop.
                    LoopUnit _Item = null;
                    // The first chain compares against tags that GetStartEndTag produces for
                    // protocol indices and passes the same index on, so one reader serves several
                    // tag kinds.
                    if (_CurrentLine[1] == GetStartEndTag((uint)eIndexForProtocol.DalrinorKLI))
                    {
                        _Item = ReadDalrinorKeyLEDUnit((uint)eIndexForProtocol.DalrinorKLI);
                    }
                    else if (_CurrentLine[1] == GetStartEndTag((uint)eIndexForProtocol.AspectKLIMB))
                    {
                        _Item = ReadDalrinorKeyLEDUnit((uint)eIndexForProtocol.AspectKLIMB);
                    }
                    else if (_CurrentLine[1] == GetStartEndTag((uint)eIndexForProtocol.NoshiroKLI))
                    {
                        _Item = ReadDalrinorKeyLEDUnit((uint)eIndexForProtocol.NoshiroKLI);
                    }
                    else if (_CurrentLine[1] == GetStartEndTag((uint)eIndexForProtocol.RitronKLI))
                    {
                        _Item = ReadDalrinorKeyLEDUnit((uint)eIndexForProtocol.RitronKLI);
                    }
                    else if (_CurrentLine[1] == GetStartEndTag((uint)eIndexForProtocol.IO))
                    {
                        _Item = ReadDalrinorIOUnit((uint)eIndexForProtocol.IO);
                    }
                    else if (_CurrentLine[1] == GetStartEndTag((uint)eIndexForProtocol.Valve))
                    {
                        _Item = ReadDalrinorIOUnit((uint)eIndexForProtocol.Valve);
                    }
                    else if (_CurrentLine[1] == GetStartEndTag((uint)eIndexForProtocol.Siren))
                    {
                        _Item = ReadDalrinorIOUnit((uint)eIndexForProtocol.Siren);
                    }
                    else if (_CurrentLine[1] == GetStartEndTag((uint)eIndexForProtocol.Light))
                    {
                        _Item = ReadDalrinorIOUnit((uint)eIndexForProtocol.Light);
                    }
                    else if (_CurrentLine[1] == "GENERIC")
                    {
                        _Item = ReadGeneric();
                    }

                    // This second chain is a separate if, not an else, so it runs even after a
                    // match above. A new tag must go into only one of the two chains, because a
                    // match in both would start a second reader on the lines after the first
                    // block.
                    if (_CurrentLine[1] == "EXITLIGHT")
                    {
                        _Item = ReadExitLight();
                    }
                    else if (_CurrentLine[1] == "VAD4480")
                    {
                        _Item = ReadVAD4480();
                    }
                    else if (_CurrentLine[1] == "4487")
                    {
                        _Item = Read4487();
                    }
                    else if (_CurrentLine[1] == "4479")
                    {
                        _Item = Read4479();
                    }
                    else if (_CurrentLine[1] == "VAD4482")
                    {
                        _Item = ReadVAD4482();
                    }
                    else if (_CurrentLine[1] == "IO4460")
                    {
                        _Item = ReadIOUnit4460();
                    }
                    else if (_CurrentLine[1] == "SU14471")
                    {
                        _Item = ReadSU14471();
                    }
                    else if (_CurrentLine[1] == "CODETECTOR")
                    {
                        _Item = ReadCODetector();
                    }
                    else if (_CurrentLine[1] == "AAFC")
                    {
                        _Item = ReadAAFC();
                    }
                    else if (_CurrentLine[1] == "WAAFC")
                    {
                        _Item = ReadWirelessAAFC();
                    }
                    else if (_CurrentLine[1] == "OPT4301")
                    {
                        _Item = ReadOPT4301();
                    }
                    else if (_CurrentLine[1] == "AMD4400")
                    {
                        _Item = ReadAMD4400();
                    }
                    else if (_CurrentLine[1] == "AMD4400i")
                    {
                        _Item = ReadAMD4400i();
                    }
                    else if (_CurrentLine[1] == "AMD5400i")
                    {
                        _Item = ReadAMD5400i();
                    }
                    else if (_CurrentLine[1] == "OPT4401")
                    {
                        _Item = ReadOPT4401();
                    }
                    else if (_CurrentLine[1] == "OPT4401i")
                    {
                        _Item = ReadOPT4401i();
                    }
                    else if (_CurrentLine[1] == "OPT5401i")
                    {
                        _Item = ReadOPT5401i();
                    }
                    else if (_CurrentLine[1] == "ADB2330")
                    {
                        _Item = ReadADB2330();
                    }
                    else if (_CurrentLine[1] == "ION2300")
                    {
                        _Item = ReadION2300();
                    }
                    else if (_CurrentLine[1] == "OPT2304")
                    {
                        _Item = ReadOPT2304();
                    }
                    else if (_CurrentLine[1] == "AHD3308")
                    {
                        _Item = ReadAHD3308();
                    }
                    else if (_CurrentLine[1] == "AHD2340_2341")
                    {
                        _Item = ReadAHD2340_2341();
                    }
                    else if (_CurrentLine[1] == "AMD4300")
                    {
                        _Item = ReadAMD4300();
                    }
                    else if (_CurrentLine[1] == "MCP3333")
                    {
                        _Item = ReadMCP3333();
                    }
                    else if (_CurrentLine[1] == "MCP2333")
                    {
                        _Item = ReadMCP2333();
                    }
                    else if (_CurrentLine[1] == "MCP4333")
                    {
                        _Item = ReadMCP4333();
                    }
                    else if (_CurrentLine[1] == "ZI12821")
                    {
                        _Item = ReadZI12821();
                    }
                    else if (_CurrentLine[1] == "SCI4370")
                    {
                        _Item = ReadSCI4370();
                    }
                    else if (_CurrentLine[1] == "SCI4415")
                    {
                        _Item = ReadSCI4415();
                    }
                    else if (_CurrentLine[1] == "DALRINOR1204")
                    {
                        _Item = ReadDalrinor1204();
                    }
                    else if (_CurrentLine[1] == "EPS3366")
                    {
                        _Item = ReadEPS3366();
                    }
                    else if (_CurrentLine[1] == "EPS4466")
                    {
                        _Item = ReadEPS4466();
                    }
                    else if (_CurrentLine[1] == "SU23364")
                    {
                        _Item = ReadSU23364();
                    }
                    else if (_CurrentLine[1] == "SU24464")
                    {
                        _Item = ReadSU24464();
                    }
                    else if (_CurrentLine[1] == "ASI3377")
                    {
                        _Item = ReadASI3377();
                    }
                    else if (_CurrentLine[1] == "ASI4477")
                    {
                        _Item = ReadASI4477();
                    }
                    else if (_CurrentLine[1] == "ASB3378")
                    {
                        _Item = ReadASB3378();
                    }
                    else if (_CurrentLine[1] == "ASB3379")
                    {
                        _Item = ReadASB3379();
                    }
                    else if (_CurrentLine[1] == "MIO3361")
                    {
                        _Item = ReadMIO3361();
                    }
                    else if (_CurrentLine[1] == "IO4462")
                    {
                        _Item = ReadIO4462();
                    }
                    else if (_CurrentLine[1] == "MIO4461")
                    {
                        _Item = ReadMIO4461();
                    }
                    else if (_CurrentLine[1] == "MIO3361FORFANCONTROL")
                    {
                        _Item = ReadMIO3361ForFanControl();
                    }
                    else if (_CurrentLine[1] == "MIO4461FORFANCONTROL")
                    {
                        _Item = ReadMIO4461ForFanControl();
                    }
                    else if (_CurrentLine[1] == "AB4380")
                    {
                        _Item = ReadAddressableBeacon4380();
                    }
                    else if (_CurrentLine[1] == "VAD4381")
                    {
                        _Item = ReadVisualAlarmDevice4381();
                    }
                    else if (_CurrentLine[1] == "LI4383")
                    {
                        _Item = ReadEnhancedLightIndicator4383();
                    }
                    else if (_CurrentLine[1] == "VAD4483")
                    {
                        _Item = ReadVAD4483();
                    }
                    else if (_CurrentLine[1] == "LI4418")
                    {
                        _Item = ReadLI4418();
                    }
                    else if (_CurrentLine[1] == "4601")
                    {
                        _Item = Read4601();
                    }
                    else if (_CurrentLine[1] == "4610")
                    {
                        _Item = Read4610();
                    }
                    else if (_CurrentLine[1] == "4630")
                    {
                        _Item = Read4630();
                    }
                    else if (_CurrentLine[1] == "4614")
                    {
                        _Item = Read4614();
                    }
                    else if (_CurrentLine[1] == "ASPECTLAZEER")
                    {
                        _Item = ReadAspectLazeer();
                    }
                    else if (_CurrentLine[1] == "ASPECTNITROGRIZZLE")
                    {
                        _Item = ReadAspectNitroGrizzle();
                    }
                    else if (_CurrentLine[1] == "REPEATER4585")
                    {
                        // Only the repeater reader receives theLoop, because it sets its own
                        // Parent before it reads the nested loop it contains.
                        _Item = ReadRepeater4585(theLoop);
                    }
                    else if (_CurrentLine[1] == "4621")
                    {
                        _Item = Read4621();
                    }

                    // Parent is set after the reader returns, replacing any parent the reader
                    // assigned. theLoop must be an EBLObject, or the cast throws
                    // InvalidCastException.
                    if (_Item != null)
                    {
                        _Item.Parent = (prj.EBLObject)theLoop;
                        // The unit is passed to the document together with this serializer, rather
                        // than being added to a collection here.
                        _Doc.AddSerializing(this, _Item);
                    }
                }
                _CurrentLine = NextLine();
            }
        }

        /// <summary>
        /// Reads a repeater that carries its own sub-loop. A START LOOP inside it recurses through
        /// ReadLoop with the repeater itself as the loop, so its nested units are parented to the
        /// repeater.
        /// </summary>
        private LoopUnit ReadRepeater4585(prj.ILoop loop)
        {
            var _Name = string.Empty;
            uint _Value = 0;

            // Parent is set at construction, before ReadLoop runs, so the nested read already sees
            // the repeater attached; ReadLoopUnits assigns the same parent again afterwards.
            var result = new prj.Repeater4585(_Doc){ Parent = (prj.EBLObject)loop };
            var _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "REPEATER4585")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Value, _CurrentLine);
                    result.Id = _Value;
                }
                else if (_CurrentLine[0] == "SEQUENCENUMBER")
                {
                    Assign(ref _Value, _CurrentLine);
                }
                else if (_CurrentLine[0] == "SERIAL")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.SerialNumber.FromSaveString(_Name);
                }
                else if (_CurrentLine[0] == "SUBLOOPNUMBER")
                {
                    // _Value is shared by ID, SEQUENCENUMBER and SUBLOOPNUMBER, and each key is
                    // parsed afresh just before it is used.
                    Assign(ref _Value, _CurrentLine);
                    result.SubLoopNumber = _Value;
                }
                else if (_CurrentLine[0] == "START" && _CurrentLine[1] == "LOOP")
                {
                    ReadLoop(result);
                }


                _CurrentLine = NextLine();
            }
            return result;
        }

        /// <summary>
        /// Writes one loop as a START LOOP block. The scalar keys come first, then the nested
        /// LOOPUNITS block, then END LOOP, all one tab deeper than Indent.
        /// </summary>
        private void WriteLoop(prj.ILoop L, string Indent)
        {
            WL(Indent + "START LOOP");
            WL(Indent + "\tNAME " + L.Name);
            // Numbers and booleans are written with ToString, and ReadLoop parses them back
            // through Assign into uint, bool or float locals.
            WL(Indent + "\tID " + L.Id.ToString());
            WL(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());
            WL(Indent + "\tUSEMANUALMAXCONSUMPTION " + L.Consumption.UseManualTotalMaxConsumption.ToString());
            WL(Indent + "\tMANUALMAXCONSUMPTION " + L.Consumption.ManualTotalMaxConsumption.ToString());

            WL(Indent + "\tMONITORLOOPRESISTANCE " + L.MonitorLoopResistance.ToString());
            // Cable and feeder resistances are written only when they are not exactly 24.5. When
            // the key is absent, ReadLoop leaves the property at the value the loop object already
            // holds, so 24.5 round-trips only if a fresh loop object starts with that value.
            if (L.Consumption.CableResistance != 24.5f)
            {
                WL(Indent + "\tCRESISTANCE " + L.Consumption.CableResistance.ToString());
            }

            // Lengths and counts are omitted when zero or less. For example, a loop with
            // NumberOf2218 = 0 and NumberOf4418 = 3 writes only the line NUMBEROF4418 3.
            if (L.Consumption.CableLengthUpperValue > 0)
            {
                WL(Indent + "\tCLENGTHUPPER " + L.Consumption.CableLengthUpperValue.ToString());
            }
            if (L.Consumption.CableLengthLowerValue > 0)
            {
                WL(Indent + "\tCLENGTHLOWER " + L.Consumption.CableLengthLowerValue.ToString());
            }
            if (L.Consumption.FeederLineResistance != 24.5f)
            {
                WL(Indent + "\tFLINERESISTANCE " + L.Consumption.FeederLineResistance.ToString());
            }
            if (L.Consumption.FeederLineLength > 0)
            {
                WL(Indent + "\tFLINELENGTH " + L.Consumption.FeederLineLength.ToString());
            }
            if (L.Consumption.NumberOf2218 > 0)
            {
                WL(Indent + "\tNUMBEROF2218 " + L.Consumption.NumberOf2218.ToString());
            }
            if (L.Consumption.NumberOf4418 > 0)
            {
                WL(Indent + "\tNUMBEROF4418 " + L.Consumption.NumberOf4418.ToString());
            }
            // SCAN is written only for a non-null scan string, so a loop without scan data has no
            // SCAN line and ReadLoop leaves LatestScanData untouched.
            if (L.LatestScanData != null)
            {
                WL(Indent + "\tSCAN " + L.LatestScanData);
            }
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            WL(Indent + "END LOOP");
        }

        /// <summary>
        /// Writes every loop in collection order. ReadLoops fills loops by position, so this order
        /// is what maps each block back to the same loop when reading.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<prj.Loop> Loops, string Indent)
        {
            WL(Indent + "START LOOPS");
            foreach (prj.Loop _Loop in Loops)
            {
                WriteLoop(_Loop, Indent + "\t");
            }
            WL(Indent + "END LOOPS");
        }

        /// <summary>
        /// Writes a loop's IO matrix boards under an IOM block that repeats the loop's NAME and ID;
        /// ReadIOM writes those two values back onto the loop.
        /// </summary>
        private void WriteIOM(prj.ILoop L, string Indent)
        {
            WL(Indent + "START IOM");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id.ToString());
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            WL(Indent + "END IOM");
        }

        /// <summary>
        /// Emits one IOM block per loop in collection order, which ReadIOMS relies on to match
        /// blocks to loops by index.
        /// </summary>
        private void WriteIOMS(EBLObjectCollection<prj.Loop> Loops, string Indent)
        {
            WL(Indent + "START IOMS");
            foreach (prj.Loop _Loop in Loops)
            {
                WriteIOM(_Loop, Indent + "\t");
            }
            WL(Indent + "END IOMS");
        }

        /// <summary>
        /// Fills an existing loop from a LOOP block. Consumption values go into L.Consumption,
        /// which has to exist already.
        /// </summary>
        private void ReadLoop(prj.ILoop L)
        {
            string _Name = string.Empty;
            uint _Id = 0;
            bool _Value = false;
            // Scratch value for the resistance and cable-length keys, which are parsed as float.
            float _Long = 0;

            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "LOOP")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    L.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    L.Id = _Id;
                }
                else if (_CurrentLine[0] == "DISABLE")
                {
                    Assign(ref _Value, _CurrentLine);
                    L.DisableAtStartup = _Value;
                }
                else if (_CurrentLine[0] == "USEMANUALMAXCONSUMPTION")
                {
                    Assign(ref _Value, _CurrentLine);
                    L.Consumption.UseManualTotalMaxConsumption = _Value;
                }
                else if (_CurrentLine[0] == "MANUALMAXCONSUMPTION")
                {
                    // MANUALMAXCONSUMPTION, FLINELENGTH and the two NUMBEROF counts are unsigned
                    // and share _Id with ID; each is parsed just before its own copy.
                    Assign(ref _Id, _CurrentLine);
                    L.Consumption.ManualTotalMaxConsumption = _Id;
                }
                else if (_CurrentLine[0] == "CRESISTANCE")
                {
                    Assign(ref _Long, _CurrentLine);
                    L.Consumption.CableResistance = _Long;
                }
                else if (_CurrentLine[0] == "CLENGTHUPPER")
                {
                    Assign(ref _Long, _CurrentLine);
                    L.Consumption.CableLengthUpperValue = _Long;
                }
                else if (_CurrentLine[0] == "CLENGTHLOWER")
                {
                    Assign(ref _Long, _CurrentLine);
                    L.Consumption.CableLengthLowerValue = _Long;
                }
                else if (_CurrentLine[0] == "FLINERESISTANCE")
                {
                    Assign(ref _Long, _CurrentLine);
                    L.Consumption.FeederLineResistance = _Long;
                }
                else if (_CurrentLine[0] == "FLINELENGTH")
                {
                    // Unlike CLENGTHUPPER and CLENGTHLOWER, the feeder line length is parsed
                    // through the unsigned local.
                    Assign(ref _Id, _CurrentLine);
                    L.Consumption.FeederLineLength = _Id;
                }
                else if (_CurrentLine[0] == "NUMBEROF2218")
                {
                    Assign(ref _Id, _CurrentLine);
                    L.Consumption.NumberOf2218 = _Id;
                }
                else if (_CurrentLine[0] == "NUMBEROF4418")
                {
                    Assign(ref _Id, _CurrentLine);
                    L.Consumption.NumberOf4418 = _Id;
                }
                else if (_CurrentLine[0] == "MONITORLOOPRESISTANCE")
                {
                    Assign(ref _Value, _CurrentLine);
                    L.MonitorLoopResistance = _Value;
                }
                else if (_CurrentLine[0] == "SCAN")
                {
                    Assign(ref _Name, _CurrentLine);
                    L.LatestScanData = _Name;
                }
                else if ((_CurrentLine[0] == "START") && (_CurrentLine[1] == "LOOPUNITS"))
                {
                    // Unit blocks are read with L as their parent loop; for a repeater's nested
                    // loop, L is the repeater.
                    ReadLoopUnits(L.LoopUnits, L);
                }

                _CurrentLine = NextLine();
            }

        }

        /// <summary>
        /// Loops must already hold an entry for each LOOP block. Every line before END LOOPS is
        /// taken as the start of the next block, and its content is not checked before the next
        /// index is used.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<prj.Loop> Loops)
        {
            // Position of the next loop to fill; it advances once per block.
            int _Index = 0;

            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "LOOPS")))
            {
                // Example: the first START LOOP fills Loops[0] and ReadLoop consumes through END
                // LOOP, the next START LOOP fills Loops[1], and END LOOPS ends this loop. A third
                // block with only two loops would index past the collection.
                ReadLoop(Loops[_Index++]);
                _CurrentLine = NextLine();
            }
        }

        /// <summary>
        /// Reads an IOM block into an existing loop. It overwrites the loop's Name and Id with the
        /// values WriteIOM wrote and reads its matrix boards.
        /// </summary>
        private void ReadIOM(prj.ILoop L)
        {
            string _Name = string.Empty;
            uint _Id = 0;

            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "IOM")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    L.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    L.Id = _Id;
                }
                else if ((_CurrentLine[0] == "START") && (_CurrentLine[1] == "IOMATRIXBOARDS"))
                {
                    ReadIOMatrixBoards(L.IOMatrixBoards, L);
                }

                _CurrentLine = NextLine();
            }

        }

        /// <summary>
        /// Matches IOM blocks to loops by position, with the same preconditions on count and order
        /// as ReadLoops.
        /// </summary>
        private void ReadIOMS(EBLObjectCollection<prj.Loop> Loops)
        {
            int _Index = 0;

            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "IOMS")))
            {
                ReadIOM(Loops[_Index++]);
                _CurrentLine = NextLine();
            }
        }

        /// <summary>
        /// Builds a detection line from a DETLINE block. Without a START ZAP sub-block,
        /// DETAlarmPoint keeps whatever the DETLine constructor gave it.
        /// </summary>
        private prj.DETLine ReadDETLine()
        {
            prj.DETLine result = new prj.DETLine();
            bool checkBoolean = false;
            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "DETLINE")))
            {
                if (_CurrentLine[0] == "TYPE")
                {
                    // TYPE must name an eDETLineType member; Enum.Parse throws ArgumentException
                    // on an unknown token.
                    result.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), _CurrentLine[1]);
                }
                else if (_CurrentLine[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref checkBoolean, _CurrentLine);
                    result.AlarmWhenShortCircuit = checkBoolean;
                }
                else if ((_CurrentLine[0] == "START") && (_CurrentLine[1] == "ZAP"))
                {
                    // The alarm point is created and parented to this line before
                    // ReadZoneLineAlarmPoint fills it.
                    result.DETAlarmPoint = new prj.ZoneLineAlarmPoint(){ Parent = result };
                    ReadZoneLineAlarmPoint(result.DETAlarmPoint);
                }

                _CurrentLine = NextLine();
            }
            return result;
        }

        /// <summary>
        /// The alarm point is written only when the line type is not NotSupplied, so a NotSupplied
        /// line round-trips without a ZAP block.
        /// </summary>
        private void WriteDETLine(prj.DETLine D, string Indent)
        {
            WL(Indent + "START DETLINE");
            WL(Indent + "\tTYPE " + D.LineType.ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            if (D.LineType != eDETLineType.NotSupplied)
            {
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            }
            WL(Indent + "END DETLINE");
        }

        /// <summary>
        /// Reads a DET4580 whose lines fill the existing DETLines slots in file order. The unit is
        /// created with an empty name, Id 0 and the serializer's current control unit, and the NAME
        /// and ID keys then overwrite the first two.
        /// </summary>
        private prj.DET4580 ReadDET4580()
        {
            var result = new prj.DET4580("", 0, _CurrentControlUnit);
            string _Name = string.Empty;
            uint _Id = 0;
            // Counts the DETLINE blocks seen so far and selects the slot for the next one.
            int _Index = 0;
            string[] _CurrentLine = NextLine();
            while ((_CurrentLine != null) && (_CurrentLine.Length != 0) && (!CheckEnd(_CurrentLine, "DET4580")))
            {
                if (_CurrentLine[0] == "NAME")
                {
                    Assign(ref _Name, _CurrentLine);
                    result.Name = _Name;
                }
                else if (_CurrentLine[0] == "ID")
                {
                    Assign(ref _Id, _CurrentLine);
                    result.Id = _Id;
                }
                else if ((_CurrentLine[0] == "START") && (_CurrentLine[1] == "DETLINE"))
                {
                    // The Nth DETLINE block replaces slot N. A block count above the length of
                    // DETLines indexes past its end, and slots with no block keep their
                    // constructed lines.
                    result.DETLines[_Index] = ReadDETLine();
                    // Id comes from the slot position, not from the file, so the third block gets
                    // Id 2.
                    result.DETLines[_Index].Id = (uint)_Index;
                    result.DETLines[_Index].Parent = result;
                    if (result.DETLines[_Index].DETAlarmPoint != null)
                    {
                        result.DETLines[_Index].DETAlarmPoint.Parent = result.DETLines[_Index];
                    }
                    _Index++;
                }

                _CurrentLine = NextLine();
            }
            return result;
        }

        /// <summary>
        /// Writes every DETLines entry in order, and ReadDET4580 restores them to the same
        /// positions. Each slot must hold a line, because WriteDETLine reads LineType from it and a
        /// null entry throws NullReferenceException.
        /// </summary>
        private void WriteDET4580(prj.DET4580 D, string Indent)
        {
            WL(Indent + "START DET4580");
            WL(Indent + "\tNAME " + D.Name);
            WL(Indent + "\tID " + D.Id.ToString());

            foreach (prj.DETLine _DL in D.DETLines)
            {
                WriteDETLine(_DL, Indent + "\t");
            }

            WL(Indent + "END DET4580");
        }
    }
}
