/*
 * Parses the loop-unit section of a token-line document into LoopUnit objects. ReadLoopUnits walks
 * the lines of a LOOPUNITS block and switches on the tag after each START line to call a per-type
 * reader. It then attaches the returned unit to the loop and hands it to the document. Each reader
 * creates its unit, keeps calling NextLine until its own end tag, matches the first token against
 * known keys, and copies values in through Assign. Nested START OUTPUTS, INPUTS or LOOP blocks go
 * to shared readers that pull from the same NextLine cursor, so after they return the enclosing
 * loop resumes at the following line.
 */
using BRARINIA.ZENRELIA.Collections;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_3 : IDocumentSerializer
    {
        /// <summary>
        /// Builds a PowerSupplyWithIsolator4466 from the lines up to the EPS4466 end tag. Name, Id
        /// and SequenceNumber are read as text and UInt32, and the four consumption and backup
        /// values as Single. A key that matches no branch is read and passed over, so unknown keys
        /// do not stop the block. Unlike most readers here, it has no START branch, so a nested
        /// block's lines are scanned by this loop as ordinary keys.
        /// </summary>
        private LoopUnit ReadEPS4466()
        {
            // Each temporary is filled by Assign from the current line and then copied into the
            // unit. One temporary is reused for every key of its type.
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;
            Single vtmpFloat = 0;
            PowerSupplyWithIsolator4466 eps4466 = new PowerSupplyWithIsolator4466();

            // The backup times are seeded with the class defaults before any line is read. A block
            // with no REQBATTERYBACKUPNORMAL or REQBATTERYBACKUPALARM line therefore keeps these
            // defaults rather than the type's zero.
            eps4466.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = DefaultBatteryBackupTimeOnNormal;
            eps4466.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = DefaultBatteryBackupTimeOnAlarm;

            // The loop stops on a null line (input exhausted), on an empty token array, or when
            // CheckEnd recognises the EPS4466 end. The end line has already been taken from
            // NextLine, so the caller's next NextLine continues after this block.
            for (var line = NextLine(); line != null && line.Length != 0 && CheckEnd(line, "EPS4466") == false; line = NextLine())
            {
                // Token 0 is the key. String == is an ordinal, case-sensitive comparison, so
                // "name" would not match and that line would be passed over.
                if (line[0] == "NAME")
                {
                    // Assign writes the line's value into the ref temporary, whose type (String
                    // here) selects the overload.
                    this.Assign(ref vtmpStr, line);
                    eps4466.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    eps4466.Id = vtmpUI;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign(ref vtmpUI, line);
                    eps4466.SequenceNumber = vtmpUI;
                }
                else if (line[0] == "CONSUMPTIONNORMAL")
                {
                    // CONSUMPTIONNORMAL feeds the quiescent draw of the voltage output, and
                    // CONSUMPTIONALARM the active draw.
                    this.Assign(ref vtmpFloat, line);
                    eps4466.Consumption.VoltageOutput.QuiescentValue = vtmpFloat;
                }
                else if (line[0] == "CONSUMPTIONALARM")
                {
                    this.Assign(ref vtmpFloat, line);
                    eps4466.Consumption.VoltageOutput.ActiveValue = vtmpFloat;
                }
                else if (line[0] == "REQBATTERYBACKUPNORMAL")
                {
                    // A value given here replaces the default seeded before the loop.
                    this.Assign(ref vtmpFloat, line);
                    eps4466.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = vtmpFloat;
                }
                else if (line[0] == "REQBATTERYBACKUPALARM")
                {
                    this.Assign(ref vtmpFloat, line);
                    eps4466.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = vtmpFloat;
                }
            }
            return eps4466;
        }

        /// <summary>
        /// Builds an SU1WithSCI4471 from Name, Id and SequenceNumber plus one nested OUTPUTS block,
        /// stopping at the SU14471 end tag. A START line with any other tag matches nothing, so the
        /// lines of that block are scanned by this same loop as keys.
        /// </summary>
        private LoopUnit ReadSU14471()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;
            SU1WithSCI4471 SU1With4471 = new SU1WithSCI4471();
         
            // The same three conditions end this loop as in every reader here: null, empty, or the
            // reader's own end tag.
            for (var line = NextLine(); line != null && line.Length != 0 && CheckEnd(line, "SU14471") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    SU1With4471.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    SU1With4471.Id = vtmpUI;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign(ref vtmpUI, line);
                    SU1With4471.SequenceNumber = vtmpUI;
                }
                else if (line[0] == "START")
                {
                    // START OUTPUTS hands the cursor to ReadOutputs, which fills the collection
                    // that GetOutputs returns. When it returns, this loop's NextLine reads
                    // whatever line follows the last one ReadOutputs consumed.
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(SU1With4471.GetOutputs());
                    }
                }
            }
            return SU1With4471;
        }

        /// <summary>
        /// Builds an SU23364 from Name, Id, FDC and an OUTPUTS block. This reader has no
        /// SEQUENCENUMBER branch, so such a line is passed over.
        /// </summary>
        private LoopUnit ReadSU23364()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;

            SU23364 SU = new SU23364();

            // Apart from the tag passed to CheckEnd, the end conditions match the other readers.
            for (string[] line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "SU23364") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    SU.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    SU.Id = vtmpUI;
                }
                else if (line[0] == "FDC")
                {
                    // FDC is assigned straight into SU.FireDoorClosing by ref. C# allows this only
                    // for a field or array element, never a property, so this line ties
                    // FireDoorClosing to being a field.
                    this.Assign(ref SU.FireDoorClosing, line);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(SU.GetOutputs());
                    }
                }
            }
            return SU;
        }

        /// <summary>
        /// Same keys and flow as ReadSU23364, but it builds an SU24464 and stops on the SU24464 end
        /// tag.
        /// </summary>
        private LoopUnit ReadSU24464()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;

            SU24464 SU = new SU24464();

            for (string[] line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "SU24464") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    SU.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    SU.Id = vtmpUI;
                }
                else if (line[0] == "FDC")
                {
                    // As in ReadSU23364, FDC goes by ref straight into the FireDoorClosing field.
                    this.Assign(ref SU.FireDoorClosing, line);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(SU.GetOutputs());
                    }
                }
            }
            return SU;
        }

        /// <summary>
        /// Builds an ASI3377 from Name, Id, three sound types and an OUTPUTS block, stopping on the
        /// ASI3377 end tag. Sound types here are stored as eSoundType values parsed from their
        /// names, unlike the integer priorities used by the VAD4482 and 4487 readers.
        /// </summary>
        private LoopUnit ReadASI3377()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;

            ASI3377 ASI = new ASI3377();

            for (string[] line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "ASI3377") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    ASI.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    ASI.Id = vtmpUI;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse matches line[1] against eSoundType case-sensitively and also
                    // accepts a numeric string. A name not in the enum throws ArgumentException,
                    // which escapes this reader and all its callers. The line needs a token at
                    // index 1.
                    ASI.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    ASI.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    ASI.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(ASI.GetOutputs());
                    }
                }
            }
            return ASI;
        }

        /// <summary>
        /// Same as ReadASI3377, plus SEQUENCENUMBER. Because every key is distinct, placing
        /// SEQUENCENUMBER after START in the chain changes no result.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;

            ASI4477 ASI = new ASI4477();

            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "ASI4477") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    ASI.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    ASI.Id = vtmpUI;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Parsed the same way as in ReadASI3377: an exact enum name or a number,
                    // otherwise ArgumentException.
                    ASI.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    ASI.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    ASI.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(ASI.GetOutputs());
                    }
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign(ref vtmpUI, line);
                    ASI.SequenceNumber = vtmpUI;
                }
            }
            return ASI;
        }

        /// <summary>
        /// Builds an ASB3378 with the same keys and parsing as ReadASI3377, stopping on the ASB3378
        /// end tag.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;

            ASB3378 ASB = new ASB3378();

            for (string[] line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "ASB3378") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    ASB.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    ASB.Id = vtmpUI;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    ASB.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    ASB.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    ASB.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(ASB.GetOutputs());
                    }
                }
            }
            return ASB;
        }

        /// <summary>
        /// Builds an ASB3379 like ReadASB3378, with one more key, HIGHSOUND, a Boolean read into
        /// vtmpBool and stored in HighSoundOutput.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;
            bool vtmpBool = false;

            ASB3379 ASB = new ASB3379();

            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "ASB3379") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    ASB.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    ASB.Id = vtmpUI;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    ASB.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    ASB.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    ASB.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), line[1]);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(ASB.GetOutputs());
                    }
                }
                else if (line[0] == "HIGHSOUND")
                {
                    // The Boolean overload of Assign fills vtmpBool from the line.
                    this.Assign(ref vtmpBool, line);
                    ASB.HighSoundOutput = vtmpBool;
                }
            }
            return ASB;
        }

        /// <summary>
        /// Builds an MIO3361 from Name, Id, two short-circuit alarm flags and nested OUTPUTS and
        /// INPUTS blocks, stopping on the MIO3361 end tag. Any other START tag matches nothing, so
        /// that block's lines are scanned here as keys.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;
            Boolean vtmpBol = false;


            MIO3361 mio = new MIO3361();


            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "MIO3361") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    mio.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    mio.Id = vtmpUI;
                }
                else if (line[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    // ALARMWHENSHORTCIRCUIT1 writes index 0 and ALARMWHENSHORTCIRCUIT2 writes
                    // index 1, so AlarmAtShortCircuit must already hold at least two elements when
                    // the unit is constructed.
                    this.Assign(ref vtmpBol, line);
                    mio.AlarmAtShortCircuit[0] = vtmpBol;
                }
                else if (line[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    this.Assign(ref vtmpBol, line);
                    mio.AlarmAtShortCircuit[1] = vtmpBol;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(mio.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        // Inputs are read into the collection that GetInputs returns, with false
                        // as the second argument, the same call used by ReadExitLight.
                        this.ReadInputs(mio.GetInputs(), false);
                    }
                }
            }
            return mio;
        }

        /// <summary>
        /// Builds an ExitLight from Name, Id and nested OUTPUTS and INPUTS blocks, stopping on the
        /// EXITLIGHT end tag. It follows the same flow as ReadMIO3361, without the alarm flags.
        /// </summary>
        private LoopUnit ReadExitLight()
        {

            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;
            ExitLight el = new ExitLight();

            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "EXITLIGHT") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    el.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    el.Id = vtmpUI;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(el.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        this.ReadInputs(el.GetInputs(), false);
                    }
                }
            }
            return el;
        }

        /// <summary>
        /// Builds an MIO3361ForFanControl from its scalar keys and an OUTPUTS block, stopping on
        /// the MIO3361FORFANCONTROL end tag. An INPUTS block in the file is consumed and discarded,
        /// so this unit's inputs come only from its own construction. Boolean keys share vtmpBol,
        /// and Id, FANCONTROL and FAULTDETECTIONTIME share vtmpUI.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {

            String vtmpStr = String.Empty;
            Boolean vtmpBol = false;
            UInt32 vtmpUI = 0;
            MIO3361ForFanControl mio = new MIO3361ForFanControl();

            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "MIO3361FORFANCONTROL") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    mio.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    mio.Id = vtmpUI;
                }
                else if (line[0] == "SUPERVISED")
                {
                    this.Assign(ref vtmpBol, line);
                    mio.InputSupervised = vtmpBol;
                }
                else if (line[0] == "FANCONTROL")
                {
                    // The value is read as UInt32 and narrowed to UInt16. In an unchecked context
                    // the high bits are dropped, so 70000 is stored as 70000 − 65536 = 4464, while
                    // values up to 65535 pass through unchanged.
                    this.Assign(ref vtmpUI, line);
                    mio.FanControlSystemGlobalId = (UInt16)vtmpUI;
                }
                else if (line[0] == "LATCHOUTPUT")
                {
                    this.Assign(ref vtmpBol, line);
                    mio.OutputLatched = vtmpBol;
                }
                else if (line[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    this.Assign(ref vtmpBol, line);
                    mio.OutputStopRelayLatched = vtmpBol;
                }
                else if (line[0] == "ENHANCED")
                {
                    this.Assign(ref vtmpBol, line);
                    mio.EnhancedFanControl = vtmpBol;
                }
                else if (line[0] == "FAULTDETECTIONTIME")
                {
                    this.Assign(ref vtmpUI, line);
                    mio.FaultDetectionTime = vtmpUI;
                }
                else if (line[0] == "ACTIVATION")
                {
                    this.Assign(ref vtmpBol, line);
                    mio.Activation = vtmpBol;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(mio.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        // This loop starts on the START INPUTS line itself and calls NextLine
                        // until CheckEnd matches the INPUTS end, keeping none of the lines. The
                        // outer loop's NextLine then moves past that end line.
                        for (; this.CheckEnd(line, "INPUTS") == false; line = NextLine()) ;
                    }
                }
            }
            return mio;
        }

        /// <summary>
        /// Builds an AddressableBeacon4380 from Name, Id and an OUTPUTS block. The end tag is
        /// AB4380, which is also the dispatch tag in ReadLoopUnits.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;

            AddressableBeacon4380 AB = new AddressableBeacon4380();

            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "AB4380") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    AB.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    AB.Id = vtmpUI;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(AB.GetOutputs());
                    }
                }
            }
            return AB;
        }

        /// <summary>
        /// Builds an EnhancedLightIndicator4383 from Name, Id and an OUTPUTS block, with LI4383 as
        /// both dispatch tag and end tag.
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;

            EnhancedLightIndicator4383 LI = new EnhancedLightIndicator4383();

            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "LI4383") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    LI.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    LI.Id = vtmpUI;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(LI.GetOutputs());
                    }
                }
            }
            return LI;
        }

        /// <summary>
        /// Builds a VisualAlarmDevice4480 from Name, Id, SequenceNumber, the FREQ and VOL Boolean
        /// flags and an OUTPUTS block, stopping on the VAD4480 end tag.
        /// </summary>
        private LoopUnit ReadVAD4480()
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;
            Boolean vtmpBol = false;

            VisualAlarmDevice4480 vad4480 = new VisualAlarmDevice4480();

            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "VAD4480") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    vad4480.Name = vtmpStr;
                } 
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    vad4480.Id = vtmpUI;
                }
                else if (line[0] == "FREQ")
                {
                    // FREQ and VOL are both read as Booleans through the same temporary and stored
                    // in Frequency and VolumeCoverage.
                    this.Assign(ref vtmpBol, line);
                    vad4480.Frequency = vtmpBol;
                }
                else if (line[0] == "VOL")
                {
                    this.Assign(ref vtmpBol, line);
                    vad4480.VolumeCoverage = vtmpBol;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign(ref vtmpUI, line);
                    vad4480.SequenceNumber = vtmpUI;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(vad4480.GetOutputs());
                    } 
                }
            }
            return vad4480;
        }

        /// <summary>
        /// Builds a VisualAlarmDeviceWithSiren4482 from the VAD4480 keys plus three sound
        /// priorities, stopping on the VAD4482 end tag. Id and SequenceNumber share num, and FREQ
        /// and VOL share bol.
        /// </summary>
        private LoopUnit ReadVAD4482()
        {
            String str = String.Empty;
            Int32 priority = 0;
            UInt32 num = 0;
            Boolean bol = false;

            VisualAlarmDeviceWithSiren4482 vad4482 = new VisualAlarmDeviceWithSiren4482();

            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "VAD4482") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref str, line);
                    vad4482.Name = str;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref num, line);
                    vad4482.Id = num;
                }
                else if (line[0] == "FREQ")
                {
                    this.Assign(ref bol, line);
                    vad4482.Frequency = bol;
                }
                else if (line[0] == "VOL")
                {
                    this.Assign(ref bol, line);
                    vad4482.VolumeCoverage = bol;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign(ref num, line);
                    vad4482.SequenceNumber = num;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Here the sound types go through Assign into an Int32 rather than Enum.Parse.
                    // The value is read as an integer, and the properties receive that integer.
                    this.Assign(ref priority, line);
                    vad4482.HighPrioritySoundType = priority;
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    this.Assign(ref priority, line);
                    vad4482.LowPrioritySoundType = priority;
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    this.Assign(ref priority, line);
                    vad4482.MediumPrioritySoundType = priority;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(vad4482.GetOutputs());
                    }
                }
            }
            return vad4482;
        }

        /// <summary>
        /// Builds a SirenWithIsolator4487 from Name, Id, SequenceNumber, three integer sound
        /// priorities and an OUTPUTS block. The end tag is the bare "4487", matching the dispatch
        /// tag.
        /// </summary>
        private LoopUnit Read4487()
        {
            String str = String.Empty;
            UInt32 num = 0;
            Int32 priority = 0;

            SirenWithIsolator4487 siren4487 = new SirenWithIsolator4487();

            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "4487") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref str, line);
                    siren4487.Name = str;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref num, line);
                    siren4487.Id = num;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign(ref num, line);
                    siren4487.SequenceNumber = num;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // As in ReadVAD4482, each priority is read as an Int32 through Assign.
                    this.Assign(ref priority, line);
                    siren4487.HighPrioritySoundType = priority;
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    this.Assign(ref priority, line);
                    siren4487.LowPrioritySoundType = priority;
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    this.Assign(ref priority, line);
                    siren4487.MediumPrioritySoundType = priority;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(siren4487.GetOutputs());
                    }
                }
            }
            return siren4487;
        }

        /// <summary>
        /// Builds a GenericEightInEightOut whose child items are listed one block at a time,
        /// stopping on the GENERIC end tag. Each child block adds one item to Items in file order.
        /// This method puts no limit on how many children it adds.
        /// </summary>
        private LoopUnit ReadGeneric()
        {
            String tmpStr = String.Empty;
            UInt32 tmpUI = 0;
            
            GenericEightInEightOut generic8in8out = new GenericEightInEightOut();

            for (string[] line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "GENERIC") == false; line = NextLine())
            {

                if (line[0] == "NAME")
                {
                    this.Assign(ref tmpStr, line);
                    generic8in8out.Name = tmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref tmpUI, line);
                    generic8in8out.Id = tmpUI;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign(ref tmpUI, line);
                    generic8in8out.SequenceNumber = tmpUI;
                }
                else if (line[0] == "TEMPLATE")
                {
                    // TEMPLATE reuses tmpStr after NAME has used it. NAME's value is already
                    // stored in Name, so overwriting the temporary loses nothing.
                    this.Assign(ref tmpStr, line);
                    generic8in8out.TemplateName = tmpStr;
                }
                else if (line[0] == "START")
                {
                    // For each child kind, the code creates a new object, lets the matching reader
                    // consume that child's block, sets its Parent to this unit, and then appends
                    // it. A START tag other than these four adds nothing, and its lines are
                    // scanned by this loop.
                    if (line[1] == "SUPINPUT")
                    {
                        SupervisedInput si = new SupervisedInput();
                        ReadSupervisedInput(si, false);
                        si.Parent = generic8in8out;
                        generic8in8out.Items.Add(si);
                    }
                    else if (line[1] == "INPUT")
                    {
                        Input input = new Input();
                        ReadInput(input, false);
                        input.Parent = generic8in8out;
                        generic8in8out.Items.Add(input);
                    }
                    else if (line[1] == "RELAYOUTPUT")
                    {
                        RelayOutput relayOutput = new RelayOutput();
                        // Relay and supervised voltage outputs are both read by the same
                        // ReadOutput method. Only the object type passed in differs.
                        ReadOutput(relayOutput);
                        relayOutput.Parent = generic8in8out;
                        generic8in8out.Items.Add(relayOutput);

                    }
                    else if (line[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    {
                        SupervisedVoltageOutput svo = new SupervisedVoltageOutput();
                        ReadOutput(svo);
                        svo.Parent = generic8in8out;
                        generic8in8out.Items.Add(svo);
                    }
                }
            }
            return generic8in8out;
        }

        /// <summary>
        /// Reads every unit in a LOOPUNITS block. For each START line it calls the reader named by
        /// line[1], which consumes that unit's block. A non-null result is then parented to theLoop
        /// and registered with the document through AddSerializing. The LoopUnits argument is not
        /// used by this method.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
        {
            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "LOOPUNITS") == false; line = NextLine())
            {
                if (line[0] == "START")
                {
                    LoopUnit unit = null;

                    // The GENERIC test is a separate if, not part of the else-if chain below. The
                    // chain still runs afterwards, but since line[1] is "GENERIC" none of its
                    // tests match, so unit keeps the generic reader's result.
                    if (line[1] == "GENERIC")
                    {
                        unit = ReadGeneric();
                    }
                    if (line[1] == "EXITLIGHT")
                    {
                        unit = ReadExitLight();
                    }
                    else if (line[1] == "VAD4480")
                    {
                        unit = ReadVAD4480();
                    }
                    else if (line[1] == "4487")
                    {
                        unit = Read4487();
                    }
                    else if (line[1] == "VAD4482")
                    {
                        unit = ReadVAD4482();
                    }
                    else if (line[1] == "SU14471")
                    {
                        unit = ReadSU14471();
                    }
                    else if (line[1] == "CODETECTOR")
                    {
                        unit = this.ReadCODetector();
                    }
                    else if (line[1] == "AAFC")
                    {
                        unit = this.ReadAAFC();
                    }
                    else if (line[1] == "OPT4301")
                    {
                        unit = this.ReadOPT4301();
                    }
                    else if (line[1] == "AMD4400")
                    {
                        unit = this.ReadAMD4400();
                    }
                    else if (line[1] == "OPT4401")
                    {
                        unit = this.ReadOPT4401();
                    }
                    else if (line[1] == "ADB2330")
                    {
                        unit = this.ReadADB2330();
                    }
                    else if (line[1] == "ION2300")
                    {
                        unit = this.ReadION2300();
                    }
                    else if (line[1] == "OPT2304")
                    {
                        unit = this.ReadOPT2304();
                    }
                    else if (line[1] == "AHD3308")
                    {
                        unit = this.ReadAHD3308();
                    }
                    else if (line[1] == "AHD2340_2341")
                    {
                        unit = this.ReadAHD2340_2341();
                    }
                    else if (line[1] == "AMD4300")
                    {
                        unit = this.ReadAMD4300();
                    }
                    else if (line[1] == "MCP3333")
                    {
                        unit = this.ReadMCP3333();
                    }
                    else if (line[1] == "MCP2333")
                    {
                        unit = this.ReadMCP2333();
                    }
                    else if (line[1] == "MCP4333")
                    {
                        unit = this.ReadMCP4333();
                    }
                    else if (line[1] == "ZI12821")
                    {
                        unit = this.ReadZI12821();
                    }
                    else if (line[1] == "SCI4370")
                    {
                        unit = this.ReadSCI4370();
                    }
                    else if (line[1] == "SCI4415")
                    {
                        unit = this.ReadSCI4415();
                    }
                    else if (line[1] == "EPS3366")
                    {
                        unit = ReadEPS3366();
                    }
                    else if (line[1] == "EPS4466")
                    {
                        unit = ReadEPS4466();
                    }
                    else if (line[1] == "SU23364")
                    {
                        unit = ReadSU23364();
                    }
                    else if (line[1] == "SU24464")
                    {
                        unit = ReadSU24464();
                    }
                    else if (line[1] == "ASI3377")
                    {
                        unit = ReadASI3377();
                    }
                    else if (line[1] == "ASI4477")
                    {
                        unit = ReadASI4477();
                    }
                    else if (line[1] == "ASB3378")
                    {
                        unit = ReadASB3378();
                    }
                    else if (line[1] == "ASB3379")
                    {
                        unit = ReadASB3379();
                    }
                    else if (line[1] == "MIO3361")
                    {
                        unit = ReadMIO3361();
                    }
                    else if (line[1] == "MIO3361FORFANCONTROL")
                    {
                        unit = ReadMIO3361ForFanControl();
                    }
                    else if (line[1] == "AB4380")
                    {
                        unit = ReadAddressableBeacon4380();
                    }
                    else if (line[1] == "LI4383")
                    {
                        unit = ReadEnhancedLightIndicator4383();
                    }
                    else if (line[1] == "4601")
                    {
                        unit = Read4601();
                    }
                    else if (line[1] == "4610")
                    {
                        unit = Read4610();
                    }
                    else if (line[1] == "ASPECTLAZEER")
                    {
                        unit = ReadAspectLazeer();
                    }
                    else if (line[1] == "ASPECTNITROGRIZZLE")
                    {
                        unit = ReadAspectNitroGrizzle();
                    }
                    else if (line[1] == "REPEATER4585")
                    {
                        // Only the repeater reader takes the loop, because it sets its own parent
                        // before reading the nested loop it contains.
                        unit = ReadRepeater4585(theLoop);
                    }

                    // An unknown tag leaves unit null, so nothing is parented or registered. That
                    // unit's lines are then scanned by this loop, and any START line inside them
                    // is dispatched as well.
                    if (unit != null)
                    {
                        // The cast throws InvalidCastException if theLoop is an ILoop that does
                        // not derive from EBLObject. Parent is set before AddSerializing, so the
                        // document receives the unit already attached.
                        unit.Parent = (EBLObject)theLoop;
                        _Doc.AddSerializing(this, unit);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Repeater4585 from Name and Id plus a nested LOOP block, stopping on the
        /// REPEATER4585 end tag. It is the one reader here that needs the enclosing loop and the
        /// document.
        /// </summary>
        private LoopUnit ReadRepeater4585(ILoop loop)
        {
            String vtmpStr = String.Empty;
            UInt32 vtmpUI = 0;
            // The repeater is built with _Doc and gets its parent at construction, so it is
            // already attached when ReadLoop reads its nested loop. ReadLoopUnits later sets
            // Parent again to the same loop.
            Repeater4585 Repeater = new Repeater4585(_Doc) { Parent = (EBLObject)loop };
            for (var line = NextLine(); line != null && line.Length != 0 && this.CheckEnd(line, "REPEATER4585") == false; line = NextLine())
            {
                if (line[0] == "NAME")
                {
                    this.Assign(ref vtmpStr, line);
                    Repeater.Name = vtmpStr;
                }
                else if (line[0] == "ID")
                {
                    this.Assign(ref vtmpUI, line);
                    Repeater.Id = vtmpUI;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    this.Assign(ref vtmpUI, line);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "LOOP")
                    {
                        // ReadLoop receives the repeater itself, so the nested LOOP block is read
                        // in the repeater's context. It shares the same NextLine cursor, and this
                        // loop resumes after the LOOP block's last line.
                        ReadLoop(Repeater);
                    }
                }
            }
            return Repeater;
        }
    }
}
