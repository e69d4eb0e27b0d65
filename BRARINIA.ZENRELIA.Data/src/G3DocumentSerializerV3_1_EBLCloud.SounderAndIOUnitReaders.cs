/*
 * Reads the text blocks of several loop unit kinds into unit objects, with one private reader per
 * kind, each returning its unit as a LoopUnit. Every reader creates an empty unit and pulls
 * tokenised lines with NextLine, dispatching on the first token. It stops when the input ends,
 * when an empty token array comes back, or when CheckEnd matches that kind's end tag. Scalar
 * values pass through the Assign overloads into local scratch variables, and enum values go
 * through Enum.Parse on the second token. Nested START OUTPUTS or START INPUTS blocks are handed
 * to ReadOutputs and ReadInputs, which fill the unit's collections from the same line stream. The
 * first line each reader consumes is treated as part of the unit's body.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data {
    public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer {

        /// <summary>
        /// Builds an ASI4477 from the lines up to its end tag. Lines with unknown keywords are
        /// skipped, and a repeated keyword overwrites the earlier value. If the stream returns null
        /// or an empty token array before the end tag, the partly filled unit is returned and no
        /// error is raised.
        /// </summary>
        private LoopUnit ReadASI4477() {
            // sValue and uiValue are scratch targets for Assign and are shared by every keyword
            // branch. Each property is set right after its own Assign call.
            string sValue = string.Empty;
            uint uiValue = 0;
            ASI4477 asi = new ASI4477();

            // The guards run in order. A null result ends the loop at end of input, and the Length
            // check keeps lines[0] from throwing. CheckEnd stops on this unit's closing line,
            // which is consumed and never reaches the body.
            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "ASI4477"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    asi.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    asi.Id = uiValue;
                } else if (lines[0] == "HIGHPRIORITYSOUNDTYPE") {
                    // Enum.Parse accepts either an eSoundType member name, matched
                    // case-sensitively, or a numeric string. An unknown name, or a line with no
                    // second token, throws and aborts the whole read.
                    asi.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lines[1]);
                } else if (lines[0] == "LOWPRIORITYSOUNDTYPE") {
                    asi.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lines[1]);
                } else if (lines[0] == "MEDPRIORITYSOUNDTYPE") {
                    asi.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lines[1]);
                } else if (lines[0] == "START") {
                    // A START line needs a second token, because lines[1] is read without a length
                    // check. Any block name other than OUTPUTS is passed over at this level.
                    if (lines[1] == "OUTPUTS") {
                        // ReadOutputs fills the unit's output collection from the same line
                        // stream. This loop resumes with whatever line follows the point where
                        // ReadOutputs stopped.
                        ReadOutputs(asi.GetOutputs());
                    }
                } else if (lines[0] == "SEQUENCENUMBER") {
                    // Among the three ASI/ASB sounder readers, only this one handles
                    // SEQUENCENUMBER. ReadASB3378 and ReadASB3379 let that line fall through,
                    // which leaves the unit's default.
                    Assign(ref uiValue, lines);
                    asi.SequenceNumber = uiValue;
                }
            }
            return asi;
        }
        /// <summary>
        /// Same keywords as ReadASI4477 except SEQUENCENUMBER, which matches no branch here and is
        /// ignored. Its stop conditions and partial-result behaviour are the same.
        /// </summary>
        private LoopUnit ReadASB3378() {
            string sValue = string.Empty;
            uint uiValue = 0;
            ASB3378 asb = new ASB3378();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "ASB3378"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    asb.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    asb.Id = uiValue;
                } else if (lines[0] == "HIGHPRIORITYSOUNDTYPE") {
                    asb.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lines[1]);
                } else if (lines[0] == "LOWPRIORITYSOUNDTYPE") {
                    asb.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lines[1]);
                } else if (lines[0] == "MEDPRIORITYSOUNDTYPE") {
                    asb.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lines[1]);
                } else if (lines[0] == "START" && lines[1] == "OUTPUTS") {
                    ReadOutputs(asb.GetOutputs());
                }
            }
            return asb;
        }
        /// <summary>
        /// Same as ReadASB3378 plus a HIGHSOUND flag, ending at the ASB3379 tag.
        /// </summary>
        private LoopUnit ReadASB3379() {
            string sValue = string.Empty;
            uint uiValue = 0;
            // bValue is the scratch target for the bool overload of Assign.
            bool bValue = false;
            ASB3379 asb = new ASB3379();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "ASB3379"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    asb.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    asb.Id = uiValue;
                } else if (lines[0] == "HIGHPRIORITYSOUNDTYPE") {
                    asb.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lines[1]);
                } else if (lines[0] == "LOWPRIORITYSOUNDTYPE") {
                    asb.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lines[1]);
                } else if (lines[0] == "MEDPRIORITYSOUNDTYPE") {
                    asb.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), lines[1]);
                } else if (lines[0] == "START") {
                    if (lines[1] == "OUTPUTS") {
                        ReadOutputs(asb.GetOutputs());
                    }
                } else if (lines[0] == "HIGHSOUND") {
                    // HIGHSOUND carries a boolean that ends up in HighSoundOutput. If this line is
                    // absent, the unit keeps whatever its constructor set.
                    Assign(ref bValue, lines);
                    asb.HighSoundOutput = bValue;
                }
            }
            return asb;
        }
        /// <summary>
        /// Reads name, id, two short circuit alarm flags, and both an outputs and an inputs block.
        /// There is no sequence number keyword for this unit.
        /// </summary>
        private LoopUnit ReadMIO3361() {
            string sValue = string.Empty;
            uint uiValue = 0;
            bool bValue = false;
            MIO3361 unit = new MIO3361();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "MIO3361"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    unit.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    unit.Id = uiValue;
                } else if (lines[0] == "ALARMWHENSHORTCIRCUIT1") {
                    Assign(ref bValue, lines);
                    // The keyword suffixes 1 and 2 map to indices 0 and 1, so AlarmAtShortCircuit
                    // must already hold at least two slots when the unit is constructed. For
                    // example, ALARMWHENSHORTCIRCUIT2 with a true value sets
                    // AlarmAtShortCircuit[1] = true.
                    unit.AlarmAtShortCircuit[0] = bValue;
                } else if (lines[0] == "ALARMWHENSHORTCIRCUIT2") {
                    Assign(ref bValue, lines);
                    unit.AlarmAtShortCircuit[1] = bValue;
                } else if (lines[0] == "START") {
                    if (lines[1] == "OUTPUTS") {
                        ReadOutputs(unit.GetOutputs());
                    } else if (lines[1] == "INPUTS") {
                        // Every ReadInputs call among these readers passes false as the second
                        // argument.
                        ReadInputs(unit.GetInputs(), false);
                    }
                }
            }
            return unit;
        }
        /// <summary>
        /// One reader serves several unit types. lutype is passed both to the IOUnitBase
        /// constructor and to GetStartEndTag, so the end tag the loop waits for comes from the same
        /// value that typed the unit.
        /// </summary>
        private LoopUnit ReadDalrinorIOUnit(uint lutype) {
            string sValue = string.Empty;
            uint uiValue = 0;
            Units.Dalrinor.IOUnitBase unit = new Units.Dalrinor.IOUnitBase(lutype);

            // GetStartEndTag is called on every pass. If it does not return the tag that closes
            // this block, the loop only ends when NextLine yields null or an empty array, and it
            // consumes every line in between.
            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, GetStartEndTag(lutype)); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    unit.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    unit.Id = uiValue;
                } else if (lines[0] == "SCI") {
                    Assign(ref uiValue, lines);
                    unit.SequenceNumber = uiValue;
                } else if (lines[0] == "START") {
                    if (lines[1] == "OUTPUTS") {
                        ReadOutputs(unit.GetOutputs());
                    } else if (lines[1] == "INPUTS") {
                        ReadInputs(unit.GetInputs(), false);
                    }
                }
            }
            return unit;
        }
        /// <summary>
        /// Same shape as ReadDalrinorIOUnit. There is no SCI line, so SequenceNumber stays at the
        /// unit's default.
        /// </summary>
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype) {
            string sValue = string.Empty;
            uint uiValue = 0;
            Units.Dalrinor.KeyLEDUnit unit = new Units.Dalrinor.KeyLEDUnit(lutype);

            // The end tag comes from lutype as in ReadDalrinorIOUnit, and both outputs and inputs
            // blocks are accepted.
            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, GetStartEndTag(lutype)); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    unit.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    unit.Id = uiValue;
                } else if (lines[0] == "START") {
                    if (lines[1] == "OUTPUTS") {
                        ReadOutputs(unit.GetOutputs());
                    } else if (lines[1] == "INPUTS") {
                        ReadInputs(unit.GetInputs(), false);
                    }
                }
            }
            return unit;
        }
        /// <summary>
        /// Covers every keyword of ReadMIO3361, and adds SCI for the sequence number and SERIAL for
        /// the serial number.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            string sValue = string.Empty;
            uint uiValue = 0;
            bool bValue = false;
            MIO4461 unit = new MIO4461();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "MIO4461"); lines = NextLine())
            {
                if (lines[0] == "NAME")
                {
                    Assign(ref sValue, lines);
                    unit.Name = sValue;
                }
                else if (lines[0] == "ID")
                {
                    Assign(ref uiValue, lines);
                    unit.Id = uiValue;
                }
                else if (lines[0] == "SCI")
                {
                    Assign(ref uiValue, lines);
                    unit.SequenceNumber = uiValue;
                }
                else if (lines[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    // Index 0 receives the flag for circuit 1, and index 1 the flag for circuit 2.
                    Assign(ref bValue, lines);
                    unit.AlarmAtShortCircuit[0] = bValue;
                }
                else if (lines[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref bValue, lines);
                    unit.AlarmAtShortCircuit[1] = bValue;
                }
                else if (lines[0] == "SERIAL")
                {
                    // sValue is reused here after NAME. The serial text is parsed in place by the
                    // unit's existing SerialNumber object, so that object must be non-null after
                    // construction.
                    Assign(ref sValue, lines);
                    unit.SerialNumber.FromSaveString(sValue);
                }
                else if (lines[0] == "START")
                {
                    if (lines[1] == "OUTPUTS")
                    {
                        ReadOutputs(unit.GetOutputs());
                    }
                    else if (lines[1] == "INPUTS")
                    {
                        ReadInputs(unit.GetInputs(), false);
                    }
                }
            }
            return unit;
        }
        /// <summary>
        /// Accepts only an inputs block. A START OUTPUTS line fails the joined test and is ignored,
        /// so this unit never gets outputs from the file.
        /// </summary>
        private LoopUnit ReadIO4462() {
            string sValue = string.Empty;
            uint uiValue = 0;
            IOUnit4462 unit = new IOUnit4462();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "IO4462"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    unit.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    unit.Id = uiValue;
                } else if (lines[0] == "SERIAL") {
                    Assign(ref sValue, lines);
                    unit.SerialNumber.FromSaveString(sValue);
                } else if (lines[0] == "SCI") {
                    Assign(ref uiValue, lines);
                    unit.SequenceNumber = uiValue;
                } else if (lines[0] == "START" && lines[1] == "INPUTS") {
                    ReadInputs(unit.GetInputs(), false);
                }
            }
            return unit;
        }
        /// <summary>
        /// Reads name, id, a light type, and both outputs and inputs blocks, ending at the
        /// EXITLIGHT tag.
        /// </summary>
        private LoopUnit ReadExitLight() {
            string sValue = string.Empty;
            uint uiValue = 0;
            ExitLight exl = new ExitLight();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "EXITLIGHT"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    exl.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    exl.Id = uiValue;
                } else if (lines[0] == "LIGHTTYPE") {
                    // LIGHTTYPE is parsed by member name or number into ExitLightType. An unknown
                    // name throws.
                    exl.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), lines[1]);
                } else if (lines[0] == "START") {
                    if (lines[1] == "OUTPUTS") {
                        ReadOutputs(exl.GetOutputs());
                    } else if (lines[1] == "INPUTS") {
                        ReadInputs(exl.GetInputs(), false);
                    }
                }
            }
            return exl;
        }
        /// <summary>
        /// Reads the fan control settings: supervision, the owning fan control system id, supply
        /// air fan, latching, the enhanced mode flag, the fault detection time, activation and a
        /// phase fault reference. It reads the outputs block, but it skips the inputs block without
        /// storing it.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl() {
            string sValue = string.Empty;
            bool bValue = false;
            uint uiValue = 0;
            MIO3361ForFanControl mio = new MIO3361ForFanControl();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "MIO3361FORFANCONTROL"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    mio.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    mio.Id = uiValue;
                } else if (lines[0] == "SUPERVISED") {
                    Assign(ref bValue, lines);
                    mio.InputSupervised = bValue;
                } else if (lines[0] == "FANCONTROL") {
                    Assign(ref uiValue, lines);
                    // The id is read as uint and narrowed with (ushort), which in an unchecked
                    // context keeps only the low 16 bits. For example, 70000 becomes 70000 - 65536
                    // = 4464.
                    mio.FanControlSystemGlobalId = (ushort)uiValue;
                } else if (lines[0] == "SUPPLYAIRFAN") {
                    Assign(ref bValue, lines);
                    mio.SupplyAirFan = bValue;
                } else if (lines[0] == "LATCHOUTPUT") {
                    Assign(ref bValue, lines);
                    mio.OutputLatched = bValue;
                } else if (lines[0] == "LATCHOUTPUTSTOPRELAY") {
                    Assign(ref bValue, lines);
                    mio.OutputStopRelayLatched = bValue;
                } else if (lines[0] == "ENHANCED") {
                    Assign(ref bValue, lines);
                    mio.EnhancedFanControl = bValue;
                } else if (lines[0] == "FAULTDETECTIONTIME") {
                    Assign(ref uiValue, lines);
                    // uiValue is shared with ID and FANCONTROL, and FAULTDETECTIONTIME stores the
                    // full uint without narrowing.
                    mio.FaultDetectionTime = uiValue;
                } else if (lines[0] == "ACTIVATION") {
                    Assign(ref bValue, lines);
                    mio.Activation = bValue;
                } else if (lines[0] == "FANPHASEFAULT") {
                    Assign(ref sValue, lines);
                    // The phase fault is resolved by name against _Doc at the moment this line is
                    // read. The unit receives whatever FindFanPhaseFault returns for that name,
                    // given what _Doc holds at that point.
                    mio.FanPhaseFault = _Doc.FindFanPhaseFault(sValue);
                } else if (lines[0] == "START") {
                    if (lines[1] == "OUTPUTS") {
                        ReadOutputs(mio.GetOutputs());
                    } else if (lines[1] == "INPUTS") {
                        // This unit's inputs are not loaded. The loop starts on the START INPUTS
                        // line itself and advances until CheckEnd sees the INPUTS end line. The
                        // outer for loop's NextLine then moves past that end line.
                        while (!CheckEnd(lines, "INPUTS")) {
                            lines = NextLine();
                        }
                    }
                }
            }
            return mio;
        }
        /// <summary>
        /// Same fan control keywords as ReadMIO3361ForFanControl, plus SCI and SERIAL. Here the
        /// inputs block is parsed into the unit with ReadInputs instead of being skipped.
        /// </summary>
        private LoopUnit ReadMIO4461ForFanControl() {
            string sValue = string.Empty;
            bool bValue = false;
            uint uiValue = 0;
            MIO4461ForFanControl mio = new MIO4461ForFanControl();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "MIO4461FORFANCONTROL"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    mio.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    mio.Id = uiValue;
                } else if (lines[0] == "SCI") {
                    Assign(ref uiValue, lines);
                    mio.SequenceNumber = uiValue;
                } else if (lines[0] == "SERIAL") {
                    Assign(ref sValue, lines);
                    mio.SerialNumber.FromSaveString(sValue);
                } else if (lines[0] == "SUPERVISED") {
                    Assign(ref bValue, lines);
                    mio.InputSupervised = bValue;
                } else if (lines[0] == "FANCONTROL") {
                    Assign(ref uiValue, lines);
                    // The same 16-bit narrowing applies, so values above 65535 wrap around.
                    mio.FanControlSystemGlobalId = (ushort)uiValue;
                } else if (lines[0] == "SUPPLYAIRFAN") {
                    Assign(ref bValue, lines);
                    mio.SupplyAirFan = bValue;
                } else if (lines[0] == "LATCHOUTPUT") {
                    Assign(ref bValue, lines);
                    mio.OutputLatched = bValue;
                } else if (lines[0] == "LATCHOUTPUTSTOPRELAY") {
                    Assign(ref bValue, lines);
                    mio.OutputStopRelayLatched = bValue;
                } else if (lines[0] == "ENHANCED") {
                    Assign(ref bValue, lines);
                    mio.EnhancedFanControl = bValue;
                } else if (lines[0] == "FAULTDETECTIONTIME") {
                    Assign(ref uiValue, lines);
                    mio.FaultDetectionTime = uiValue;
                } else if (lines[0] == "ACTIVATION") {
                    Assign(ref bValue, lines);
                    mio.Activation = bValue;
                } else if (lines[0] == "FANPHASEFAULT") {
                    Assign(ref sValue, lines);
                    // The lookup runs against _Doc's current contents, as in
                    // ReadMIO3361ForFanControl.
                    mio.FanPhaseFault = _Doc.FindFanPhaseFault(sValue);
                } else if (lines[0] == "START") {
                    if (lines[1] == "OUTPUTS") {
                        ReadOutputs(mio.GetOutputs());
                    } else if (lines[1] == "INPUTS") {
                        ReadInputs(mio.GetInputs(), false);
                    }
                }
            }
            return mio;
        }
        /// <summary>
        /// Reads only name, id and an outputs block. The end tag AB4380 is shorter than the class
        /// name.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380() {
            string sValue = string.Empty;
            uint uiValue = 0;
            AddressableBeacon4380 asib = new AddressableBeacon4380();

            // Any line other than NAME, ID or START OUTPUTS inside this block is ignored.
            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "AB4380"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    asib.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    asib.Id = uiValue;
                } else if (lines[0] == "START" && lines[1] == "OUTPUTS") {
                    ReadOutputs(asib.GetOutputs());
                }
            }
            return asib;
        }
        /// <summary>
        /// Reads name, id, sequence number, the MLAR flag and an outputs block, ending at the
        /// VAD4381 tag.
        /// </summary>
        private LoopUnit ReadVisualAlarmDevice4381() {
            string sValue = string.Empty;
            uint uiValue = 0;
            bool bValue = false;
            VisualAlarmDevice4381 vad = new VisualAlarmDevice4381();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "VAD4381"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    vad.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    vad.Id = uiValue;
                } else if (lines[0] == "SEQUENCENUMBER") {
                    Assign(ref uiValue, lines);
                    vad.SequenceNumber = uiValue;
                } else if (lines[0] == "MLAR") {
                    // MLAR is a boolean set through the bool overload of Assign.
                    Assign(ref bValue, lines);
                    vad.MLAR = bValue;
                } else if (lines[0] == "START" && lines[1] == "OUTPUTS") {
                    ReadOutputs(vad.GetOutputs());
                }
            }
            return vad;
        }
        /// <summary>
        /// Reads only name, id and an outputs block, ending at the LI4383 tag.
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383() {
            string sValue = string.Empty;
            uint uiValue = 0;
            EnhancedLightIndicator4383 el = new EnhancedLightIndicator4383();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "LI4383"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    el.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    el.Id = uiValue;
                } else if (lines[0] == "START" && lines[1] == "OUTPUTS") {
                    ReadOutputs(el.GetOutputs());
                }
            }
            return el;
        }
        /// <summary>
        /// Reads name, id, a coverage value and an outputs block, ending at the VAD4483 tag.
        /// </summary>
        private LoopUnit ReadVAD4483() {
            string sValue = string.Empty;
            uint uiValue = 0;
            VAD4483 vad = new VAD4483();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "VAD4483"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    vad.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    vad.Id = uiValue;
                } else if (lines[0] == "VOL") {
                    // VOL is parsed into the VolumeCoverage enum and stored in Coverage, unlike
                    // ReadVAD4480 and ReadVAD4482, which read VOL as a boolean. An unknown name
                    // throws.
                    vad.Coverage = (VolumeCoverage)Enum.Parse(typeof(VolumeCoverage), lines[1]);
                } else if (lines[0] == "START" && lines[1] == "OUTPUTS") {
                    ReadOutputs(vad.GetOutputs());
                }
            }
            return vad;
        }
        /// <summary>
        /// Reads name, id, serial number and an outputs block, ending at the LI4418 tag.
        /// </summary>
        private LoopUnit ReadLI4418() {
            string sValue = string.Empty;
            uint uiValue = 0;
            LI4418 li = new LI4418();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "LI4418"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    li.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    li.Id = uiValue;
                } else if (lines[0] == "SERIAL") {
                    Assign(ref sValue, lines);
                    // The serial string is parsed in place by the existing SerialNumber object.
                    li.SerialNumber.FromSaveString(sValue);
                } else if (lines[0] == "START" && lines[1] == "OUTPUTS") {
                    ReadOutputs(li.GetOutputs());
                }
            }
            return li;
        }

        /// <summary>
        /// Reads name, id, frequency and volume flags, sequence number, MLAR, serial number and an
        /// outputs block, ending at the VAD4480 tag.
        /// </summary>
        private LoopUnit ReadVAD4480()
        {
            string sValue = string.Empty;
            uint uiValue = 0;
            bool bValue = false;
            VisualAlarmDevice4480 vad = new VisualAlarmDevice4480();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "VAD4480"); lines = NextLine())
            {
                if (lines[0] == "NAME")
                {
                    Assign(ref sValue, lines);
                    vad.Name = sValue;
                }
                else if (lines[0] == "ID")
                {
                    Assign(ref uiValue, lines);
                    vad.Id = uiValue;
                }
                else if (lines[0] == "FREQ")
                {
                    // FREQ and VOL are both read as booleans and stored in Frequency and
                    // VolumeCoverage.
                    Assign(ref bValue, lines);
                    vad.Frequency = bValue;
                }
                else if (lines[0] == "VOL")
                {
                    Assign(ref bValue, lines);
                    vad.VolumeCoverage = bValue;
                }
                else if (lines[0] == "SEQUENCENUMBER")
                {
                    // uiValue is shared with ID. SEQUENCENUMBER takes the value written by its own
                    // Assign call.
                    Assign(ref uiValue, lines);
                    vad.SequenceNumber = uiValue;
                }
                else if (lines[0] == "MLAR")
                {
                    Assign(ref bValue, lines);
                    vad.MLAR = bValue;
                }
                else if (lines[0] == "SERIAL")
                {
                    Assign(ref sValue, lines);
                    vad.SerialNumber.FromSaveString(sValue);
                }
                else if (lines[0] == "START" && lines[1] == "OUTPUTS")
                {
                    ReadOutputs(vad.GetOutputs());
                }
            }
            return vad;
        }

        /// <summary>
        /// Uses the same keywords as ReadVAD4480 plus three sound type priorities, ending at the
        /// VAD4482 tag.
        /// </summary>
        private LoopUnit ReadVAD4482() {
            string sValue = string.Empty;
            int intValue = 0;
            uint uiValue = 0;
            bool bValue = false;
            VisualAlarmDeviceWithSiren4482 vad = new VisualAlarmDeviceWithSiren4482();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "VAD4482"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    vad.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    vad.Id = uiValue;
                } else if (lines[0] == "FREQ") {
                    Assign(ref bValue, lines);
                    vad.Frequency = bValue;
                } else if (lines[0] == "VOL") {
                    Assign(ref bValue, lines);
                    vad.VolumeCoverage = bValue;
                } else if (lines[0] == "SEQUENCENUMBER") {
                    Assign(ref uiValue, lines);
                    vad.SequenceNumber = uiValue;
                } else if (lines[0] == "HIGHPRIORITYSOUNDTYPE") {
                    // Here the sound types are plain ints read with the int overload of Assign,
                    // not eSoundType values from Enum.Parse as in ReadASI4477. intValue is the
                    // scratch target shared by all three priorities.
                    Assign(ref intValue, lines);
                    vad.HighPrioritySoundType = intValue;
                } else if (lines[0] == "LOWPRIORITYSOUNDTYPE") {
                    Assign(ref intValue, lines);
                    vad.LowPrioritySoundType = intValue;
                } else if (lines[0] == "MEDPRIORITYSOUNDTYPE") {
                    Assign(ref intValue, lines);
                    vad.MediumPrioritySoundType = intValue;
                } else if (lines[0] == "MLAR") {
                    Assign(ref bValue, lines);
                    vad.MLAR = bValue;
                } else if (lines[0] == "SERIAL") {
                    Assign(ref sValue, lines);
                    vad.SerialNumber.FromSaveString(sValue);
                } else if (lines[0] == "START" && lines[1] == "OUTPUTS") {
                    ReadOutputs(vad.GetOutputs());
                }
            }
            return vad;
        }

        /// <summary>
        /// The end tag is the bare number 4487. Besides the sequence number, MLAR and serial
        /// number, this reader takes the same int sound type priorities as ReadVAD4482.
        /// </summary>
        private LoopUnit Read4487() {
            string sValue = string.Empty;
            int intValue = 0;
            uint uiValue = 0;
            bool bValue = false;
            SirenWithIsolator4487 saw = new SirenWithIsolator4487();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "4487"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    saw.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    saw.Id = uiValue;
                } else if (lines[0] == "SEQUENCENUMBER") {
                    Assign(ref uiValue, lines);
                    saw.SequenceNumber = uiValue;
                } else if (lines[0] == "MLAR") {
                    Assign(ref bValue, lines);
                    saw.MLAR = bValue;
                } else if (lines[0] == "SERIAL") {
                    Assign(ref sValue, lines);
                    saw.SerialNumber.FromSaveString(sValue);
                } else if (lines[0] == "HIGHPRIORITYSOUNDTYPE") {
                    // Each priority is read as an int through Assign and stored unchanged.
                    Assign(ref intValue, lines);
                    saw.HighPrioritySoundType = intValue;
                } else if (lines[0] == "LOWPRIORITYSOUNDTYPE") {
                    Assign(ref intValue, lines);
                    saw.LowPrioritySoundType = intValue;
                } else if (lines[0] == "MEDPRIORITYSOUNDTYPE") {
                    Assign(ref intValue, lines);
                    saw.MediumPrioritySoundType = intValue;
                } else if (lines[0] == "START" && lines[1] == "OUTPUTS") {
                    ReadOutputs(saw.GetOutputs());
                }
            }
            return saw;
        }
        /// <summary>
        /// The end tag is the bare number 4479. Sound types are read as ints, and there are no
        /// SEQUENCENUMBER, MLAR or SERIAL branches.
        /// </summary>
        private LoopUnit Read4479() {
            string sValue = string.Empty;
            int intValue = 0;
            uint uiValue = 0;
            bool bValue = false;
            ASB4479 s = new ASB4479();

            for (var lines = NextLine(); lines != null && lines.Length != 0 && !CheckEnd(lines, "4479"); lines = NextLine()) {
                if (lines[0] == "NAME") {
                    Assign(ref sValue, lines);
                    s.Name = sValue;
                } else if (lines[0] == "ID") {
                    Assign(ref uiValue, lines);
                    s.Id = uiValue;
                } else if (lines[0] == "HIGHPRIORITYSOUNDTYPE") {
                    Assign(ref intValue, lines);
                    s.HighPrioritySoundType = intValue;
                } else if (lines[0] == "LOWPRIORITYSOUNDTYPE") {
                    Assign(ref intValue, lines);
                    s.LowPrioritySoundType = intValue;
                } else if (lines[0] == "MEDPRIORITYSOUNDTYPE") {
                    Assign(ref intValue, lines);
                    s.MediumPrioritySoundType = intValue;
                } else if (lines[0] == "START") {
                    if (lines[1] == "OUTPUTS") {
                        ReadOutputs(s.GetOutputs());
                    }
                } else if (lines[0] == "HIGHSOUND") {
                    // In this reader the HIGHSOUND flag is stored in the unit's LowPowerMode
                    // property, not in a HighSoundOutput property as in ReadASB3379.
                    Assign(ref bValue, lines);
                    s.LowPowerMode = bValue;
                }
            }
            return s;
        }
    }
}
