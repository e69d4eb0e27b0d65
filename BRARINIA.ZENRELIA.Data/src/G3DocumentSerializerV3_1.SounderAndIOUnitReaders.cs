/*
 * Rebuilds sounder, beacon, visual alarm, I/O and fan control loop units from a line-based text
 * format, one private reader per unit type, as part of the partial document serializer. Each
 * reader creates an empty device, pulls lines with NextLine, and stops at end of input, an empty
 * line array, or the closing tag that CheckEnd matches for that unit. It sets fields from the
 * first word of each line, using Assign overloads or Enum.Parse, and ignores keywords it does not
 * know. Nested START OUTPUTS and START INPUTS blocks go to the shared ReadOutputs and ReadInputs
 * helpers, which move the same line stream forward. Each reader returns its device as a LoopUnit
 * for the caller to attach to the document.
 */
using System;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Data.Units;

using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Newtonsoft.Json;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
    {
        /// <summary>
        /// Reads an ASI4477 block, starting on the line after its opening tag, and returns the
        /// device filled from the keys found before the ASI4477 close.
        /// </summary>
        private LoopUnit ReadASI4477()
        {
            // Scratch locals that receive each parsed value before it is copied to the device; the
            // matching Assign overload is chosen by the ref parameter's type.
            string Name = string.Empty;
            uint Id = 0U;
            ASI4477 device = new ASI4477();
            string[] words = NextLine();
            // The loop has three exits: NextLine returning null, a line with no words, or the
            // ASI4477 close tag. Any of them ends the unit and returns what has been read so far.
            while (words != null && words.Length > 0 && !CheckEnd(words, "ASI4477")) //loop until EOF or until ASI4477 closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref Id, words);
                    device.Id = Id;
                }
                else if (words[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse is case-sensitive and accepts either a member name or a numeric
                    // string, so "HIGHPRIORITYSOUNDTYPE 2" gives the eSoundType value 2 even when
                    // no member is named for it. A name that does not match a member throws
                    // ArgumentException, and this line does not catch it.
                    device.HighPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), words[1]);
                }
                else if (words[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    device.LowPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), words[1]);
                }
                else if (words[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    device.MediumPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), words[1]);
                }
                else if (words[0] == "START")
                {
                    // A START line must have a second word, because words[1] is read
                    // unconditionally. Only OUTPUTS is handled here; a START naming any other
                    // section is not consumed, so the lines inside it are read by this loop as
                    // ordinary keys.
                    if (words[1] == "OUTPUTS")
                    {
                        // ReadOutputs reads from the same NextLine stream, so when it returns the
                        // nested section has been consumed and the NextLine below continues with
                        // the line after it.
                        ReadOutputs(device.GetOutputs());
                    }
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    // The same Id local is reused for the sequence number. device.Id was already
                    // set from its own line, so overwriting the local here does not change it.
                    Assign(ref Id, words);
                    device.SequenceNumber = Id;
                }
                words = NextLine();
            }
            // The device is returned even if input ended before the close tag, so a truncated
            // block yields a partly filled unit.
            return device;
        }
        /// <summary>
        /// Reads an ASB3378 block, handling the same keys as ReadASI4477 except SEQUENCENUMBER.
        /// </summary>
        private LoopUnit ReadASB3378()
        {
            string Name = string.Empty;
            uint Id = 0U;
            ASB3378 device = new ASB3378();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "ASB3378")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref Id, words);
                    device.Id = Id;
                }
                else if (words[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    device.HighPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), words[1]);
                }
                else if (words[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    device.LowPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), words[1]);
                }
                else if (words[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    device.MediumPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), words[1]);
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(device.GetOutputs());
                }

                words = NextLine();
            }
            return device;
        }
        /// <summary>
        /// Reads an ASB3379 block: the sound-type keys from ReadASI4477, plus a HIGHSOUND flag.
        /// </summary>
        private LoopUnit ReadASB3379()
        {
            string Name = string.Empty;
            uint Id = 0U;
            // Holds the parsed HIGHSOUND value. It starts false, so a block without a HIGHSOUND
            // line leaves device.HighSoundOutput as the constructor set it.
            bool HighAlarmOutputBool = false;
            ASB3379 device = new ASB3379();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "ASB3379")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref Id, words);
                    device.Id = Id;
                }
                else if (words[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    device.HighPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), words[1]);
                }
                else if (words[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    device.LowPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), words[1]);
                }
                else if (words[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    device.MediumPrioritySoundType = (BRARINIA.ZENRELIA.Types.eSoundType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSoundType), words[1]);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(device.GetOutputs());
                    }
                }
                else if (words[0] == "HIGHSOUND")
                {
                    Assign(ref HighAlarmOutputBool, words);
                    device.HighSoundOutput = HighAlarmOutputBool;
                }

                words = NextLine();
            }
            return device;
        }
        /// <summary>
        /// Reads an MIO3361 block, which has two short-circuit alarm flags and both an outputs and
        /// an inputs section.
        /// </summary>
        private LoopUnit ReadMIO3361()
        {
            string Name = string.Empty;
            uint Id = 0U;
            // One bool local is shared by both short-circuit keys. Each Assign overwrites it
            // before the value is copied, so the two flags do not affect each other.
            bool AlarmAtShortCircuitBool = false;
            MIO3361 device = new MIO3361();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "MIO3361")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref Id, words);
                    device.Id = Id;
                }
                else if (words[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref AlarmAtShortCircuitBool, words);
                    // The key number is one-based and the array index is zero-based:
                    // ALARMWHENSHORTCIRCUIT1 writes [0] and ALARMWHENSHORTCIRCUIT2 writes [1].
                    device.AlarmAtShortCircuit[0] = AlarmAtShortCircuitBool;
                }
                else if (words[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref AlarmAtShortCircuitBool, words);
                    device.AlarmAtShortCircuit[1] = AlarmAtShortCircuitBool;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(device.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        // ReadInputs is given the device's own input collection, so parsed inputs
                        // are added to that collection directly.
                        ReadInputs(device.GetInputs(), false);
                    }
                }
                words = NextLine();
            }
            return device;
        }
        /// <summary>
        /// Reads any Dalrinor I/O unit whose type code is lutype. A single method serves several
        /// unit kinds because the code is passed both to the IOUnitBase constructor and to
        /// GetStartEndTag for the close tag.
        /// </summary>
        private LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            string Name = string.Empty;
            uint Id = 0U;
            IOUnitBase device = new IOUnitBase(lutype);
            string[] words = NextLine();
            // The close tag is computed from lutype on every pass. The block therefore ends only
            // on the tag for the type this reader was called with.
            while (words != null && words.Length > 0 && !CheckEnd(words, GetStartEndTag(lutype))) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref Id, words);
                    device.Id = Id;
                }
                else if (words[0] == "SCI")
                {
                    // In this format the sequence number is stored under the key SCI, not
                    // SEQUENCENUMBER. The Id local is reused as a scratch value.
                    Assign(ref Id, words);
                    device.SequenceNumber = Id;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(device.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(device.GetInputs(), false);
                    }
                }
                words = NextLine();
            }
            return device;
        }
        /// <summary>
        /// Reads a Dalrinor key/LED unit for the given type code. It has the same close-tag logic
        /// as ReadDalrinorIOUnit but no SCI key.
        /// </summary>
        private LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            string Name = string.Empty;
            uint Id = 0U;
            KeyLEDUnit device = new KeyLEDUnit(lutype);
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, GetStartEndTag(lutype))) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref Id, words);
                    device.Id = Id;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(device.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(device.GetInputs(), false);
                    }
                }
                words = NextLine();
            }
            return device;
        }

        /// <summary>
        /// Reads an MIO4461 block. This is the MIO3361 key set plus SCI for the sequence number and
        /// SERIAL for the serial number.
        /// </summary>
        private LoopUnit ReadMIO4461()
        {
            string Name = string.Empty;
            uint Id = 0U;
            bool AlarmAtShortCircuitBool = false;
            MIO4461 device = new MIO4461();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "MIO4461")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref Id, words);
                    device.Id = Id;
                }
                else if (words[0] == "SCI")
                {
                    Assign(ref Id, words);
                    device.SequenceNumber = Id;
                }
                else if (words[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref AlarmAtShortCircuitBool, words);
                    device.AlarmAtShortCircuit[0] = AlarmAtShortCircuitBool;
                }
                else if (words[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref AlarmAtShortCircuitBool, words);
                    device.AlarmAtShortCircuit[1] = AlarmAtShortCircuitBool;
                }
                else if (words[0] == "SERIAL")
                {
                    // Name is reused to hold the serial text. device.Name was already set from its
                    // own line and is not touched here.
                    Assign(ref Name, words);
                    // The serial is not assigned as a string. FromSaveString is called on the
                    // device's existing SerialNumber object, which parses the saved text into it.
                    device.SerialNumber.FromSaveString(Name);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(device.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(device.GetInputs(), false);
                    }
                }
                words = NextLine();
            }
            return device;
        }
        /// <summary>
        /// Reads an IO4462 block. It has name, id, serial and SCI keys, and only an inputs section.
        /// </summary>
        private LoopUnit ReadIO4462()
        {
            string Name = string.Empty;
            uint Id = 0U;
            IOUnit4462 device = new IOUnit4462();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "IO4462")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref Id, words);
                    device.Id = Id;
                }
                else if (words[0] == "SERIAL")
                {
                    Assign(ref Name, words);
                    device.SerialNumber.FromSaveString(Name);
                }
                else if (words[0] == "SCI")
                {
                    Assign(ref Id, words);
                    device.SequenceNumber = Id;
                }
                else if (words[0] == "START")
                {
                    // Only INPUTS is recognised after START here. A START OUTPUTS line is skipped
                    // without its section being consumed.
                    if (words[1] == "INPUTS")
                    {
                        ReadInputs(device.GetInputs(), false);
                    }
                }
                words = NextLine();
            }
            return device;
        }

        /// <summary>
        /// Reads an EXITLIGHT block, including the light type as an ExitLightType enum.
        /// </summary>
        private LoopUnit ReadExitLight()
        {
            string Name = string.Empty;
            uint Id = 0U;
            ExitLight device = new ExitLight();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "EXITLIGHT")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref Id, words);
                    device.Id = Id;
                }
                else if (words[0] == "LIGHTTYPE")
                {
                    // As with the sound types, a numeric string is accepted and an unknown name
                    // throws from Enum.Parse.
                    device.LightType = (BRARINIA.ZENRELIA.Types.ExitLightType)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.ExitLightType), words[1]);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(device.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(device.GetInputs(), false);
                    }
                }
                words = NextLine();
            }
            return device;
        }
        /// <summary>
        /// Reads an MIO3361FORFANCONTROL block. It has many fan-control settings and a link to a
        /// fan phase fault, and it reads outputs but discards its inputs.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            string Name = string.Empty;
            // Every bool and uint key shares ParamBool and ParamUINT, which are overwritten by
            // each Assign before being copied to the device.
            bool ParamBool = false;
            uint ParamUINT = 0U;
            MIO3361ForFanControl device = new MIO3361ForFanControl();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "MIO3361FORFANCONTROL")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT, words);
                    device.Id = ParamUINT;
                }
                else if (words[0] == "SUPERVISED")
                {
                    Assign(ref ParamBool, words);
                    device.InputSupervised = ParamBool;
                }
                else if (words[0] == "FANCONTROL")
                {
                    Assign(ref ParamUINT, words);
                    // ParamUINT is narrowed to ushort. In C#'s default unchecked context, a saved
                    // value above 65535 wraps, so 70000 becomes 4464.
                    device.FanControlSystemGlobalId = (ushort)ParamUINT;
                }
                else if (words[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref ParamBool, words);
                    device.SupplyAirFan = ParamBool;
                }
                else if (words[0] == "LATCHOUTPUT")
                {
                    Assign(ref ParamBool, words);
                    device.OutputLatched = ParamBool;
                }
                else if (words[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref ParamBool, words);
                    device.OutputStopRelayLatched = ParamBool;
                }
                else if (words[0] == "ENHANCED")
                {
                    Assign(ref ParamBool, words);
                    device.EnhancedFanControl = ParamBool;
                }
                else if (words[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref ParamUINT, words);
                    device.FaultDetectionTime = ParamUINT;
                }
                else if (words[0] == "ACTIVATION")
                {
                    Assign(ref ParamBool, words);
                    device.Activation = ParamBool;
                }
                else if (words[0] == "FANPHASEFAULT")
                {
                    Assign(ref Name, words);
                    // The saved name is looked up in the document being built, so the result
                    // depends on which fan phase faults _Doc holds when this line is reached.
                    device.FanPhaseFault = _Doc.FindFanPhaseFault(Name);
                }

                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(device.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        // Inputs are skipped: scan through until the end of the section.
                        while (!CheckEnd(words, "INPUTS"))
                        {
                            // The loop starts on the START INPUTS line itself and stops on the
                            // line that CheckEnd matches as the INPUTS close. That close line is
                            // left in words, and the outer NextLine below then moves past it.
                            words = NextLine();
                        }
                    }
                }
                words = NextLine();
            }
            return device;
        }
        /// <summary>
        /// Reads an MIO4461FORFANCONTROL block. It takes the same fan-control keys as
        /// ReadMIO3361ForFanControl plus SCI and SERIAL, and it parses its inputs through
        /// ReadInputs instead of skipping them.
        /// </summary>
        private LoopUnit ReadMIO4461ForFanControl()
        {
            string Name = string.Empty;
            bool ParamBool = false;
            uint ParamUINT = 0U;
            MIO4461ForFanControl device = new MIO4461ForFanControl();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "MIO4461FORFANCONTROL")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT, words);
                    device.Id = ParamUINT;
                }
                else if (words[0] == "SCI")
                {
                    Assign(ref ParamUINT, words);
                    device.SequenceNumber = ParamUINT;
                }
                else if (words[0] == "SERIAL")
                {
                    Assign(ref Name, words);
                    device.SerialNumber.FromSaveString(Name);
                }
                else if (words[0] == "SUPERVISED")
                {
                    Assign(ref ParamBool, words);
                    device.InputSupervised = ParamBool;
                }
                else if (words[0] == "FANCONTROL")
                {
                    Assign(ref ParamUINT, words);
                    // Narrowed to ushort in the same way as the MIO3361 fan-control reader.
                    device.FanControlSystemGlobalId = (ushort)ParamUINT;
                }
                else if (words[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref ParamBool, words);
                    device.SupplyAirFan = ParamBool;
                }
                else if (words[0] == "LATCHOUTPUT")
                {
                    Assign(ref ParamBool, words);
                    device.OutputLatched = ParamBool;
                }
                else if (words[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref ParamBool, words);
                    device.OutputStopRelayLatched = ParamBool;
                }
                else if (words[0] == "ENHANCED")
                {
                    Assign(ref ParamBool, words);
                    device.EnhancedFanControl = ParamBool;
                }
                else if (words[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref ParamUINT, words);
                    device.FaultDetectionTime = ParamUINT;
                }
                else if (words[0] == "ACTIVATION")
                {
                    Assign(ref ParamBool, words);
                    device.Activation = ParamBool;
                }
                else if (words[0] == "FANPHASEFAULT")
                {
                    Assign(ref Name, words);
                    // Resolved through _Doc from the saved name, as in ReadMIO3361ForFanControl.
                    device.FanPhaseFault = _Doc.FindFanPhaseFault(Name);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(device.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(device.GetInputs(), false);
                    }
                }
                words = NextLine();
            }
            return device;
        }


        /// <summary>
        /// Reads an addressable beacon block, closed by AB4380. It has only name, id and an outputs
        /// section.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string Name = string.Empty;
            uint ParamUINT = 0U;
            AddressableBeacon4380 device = new AddressableBeacon4380();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "AB4380")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT, words);
                    device.Id = ParamUINT;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(device.GetOutputs());
                    }
                }
                words = NextLine();
            }
            return device;
        }

        /// <summary>
        /// Reads a VAD4381 visual alarm device block: name, id, sequence number, the MLAR flag and
        /// outputs.
        /// </summary>
        private LoopUnit ReadVisualAlarmDevice4381()
        {
            string Name = string.Empty;
            uint ParamUINT = 0U;
            // Scratch for the MLAR key. It has the same name as the device property it is copied
            // to.
            bool MLAR = false;
            VisualAlarmDevice4381 device = new VisualAlarmDevice4381();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "VAD4381")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT, words);
                    device.Id = ParamUINT;
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ParamUINT, words);
                    device.SequenceNumber = ParamUINT;
                }
                else if (words[0] == "MLAR")
                {
                    Assign(ref MLAR, words);
                    device.MLAR = MLAR;
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(device.GetOutputs());
                }
                words = NextLine();
            }
            return device;
        }

        /// <summary>
        /// Reads an enhanced light indicator block closed by LI4383, with name, id and outputs.
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            string Name = string.Empty;
            uint ParamUINT = 0U;
            EnhancedLightIndicator4383 device = new EnhancedLightIndicator4383();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "LI4383")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT, words);
                    device.Id = ParamUINT;
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(device.GetOutputs());
                }
                words = NextLine();
            }
            return device;
        }

        /// <summary>
        /// Reads a VAD4483 block, where VOL is parsed into a VolumeCoverage enum.
        /// </summary>
        private LoopUnit ReadVAD4483()
        {
            string Name = string.Empty;
            uint ParamUINT = 0U;
            VAD4483 device = new VAD4483();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "VAD4483")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT, words);
                    device.Id = ParamUINT;
                }
                else if (words[0] == "VOL")
                {
                    // The VOL key means an enum here but a bool in ReadVAD4480 and ReadVAD4482.
                    // Its meaning depends on which reader the block is routed to.
                    device.Coverage = (BRARINIA.ZENRELIA.Types.VolumeCoverage)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.VolumeCoverage), words[1]);
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(device.GetOutputs());
                }
                words = NextLine();
            }
            return device;
        }

        /// <summary>
        /// Reads an LI4418 block: name, id, serial number and outputs.
        /// </summary>
        private LoopUnit ReadLI4418()
        {
            string Name = string.Empty;
            uint ParamUINT = 0U;
            LI4418 device = new LI4418();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "LI4418")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT, words);
                    device.Id = ParamUINT;
                }
                else if (words[0] == "SERIAL")
                {
                    Assign(ref Name, words);
                    device.SerialNumber.FromSaveString(Name);
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(device.GetOutputs());
                }
                words = NextLine();
            }
            return device;
        }

        /// <summary>
        /// Reads a VAD4480 block. Frequency and volume coverage are stored as bools, and it also
        /// takes sequence number, MLAR and serial.
        /// </summary>
        private LoopUnit ReadVAD4480()
        {
            string Name = string.Empty;
            uint ParamUINT = 0U;
            // A single bool local serves FREQ, VOL and MLAR in turn. Each property receives the
            // value parsed from its own line.
            bool ParamBool = false;
            VisualAlarmDevice4480 device = new VisualAlarmDevice4480();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "VAD4480")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT, words);
                    device.Id = ParamUINT;
                }
                else if (words[0] == "FREQ")
                {
                    Assign(ref ParamBool, words);
                    device.Frequency = ParamBool;
                }
                else if (words[0] == "VOL")
                {
                    Assign(ref ParamBool, words);
                    device.VolumeCoverage = ParamBool;
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ParamUINT, words);
                    device.SequenceNumber = ParamUINT;
                }
                else if (words[0] == "MLAR")
                {
                    Assign(ref ParamBool, words);
                    device.MLAR = ParamBool;
                }
                else if (words[0] == "SERIAL")
                {
                    Assign(ref Name, words);
                    device.SerialNumber.FromSaveString(Name);
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(device.GetOutputs());
                }
                words = NextLine();
            }
            return device;
        }

        /// <summary>
        /// Reads a VAD4482 block, combining the VAD4480 keys with three sound-type priorities.
        /// </summary>
        private LoopUnit ReadVAD4482()
        {
            string Name = string.Empty;
            // The sound types on this device are plain ints read through the int Assign overload,
            // not eSoundType values parsed by Enum.Parse.
            int ParamInt = 0;
            uint ParamUINT = 0U;
            bool ParamBool = false;
            VisualAlarmDeviceWithSiren4482 device = new VisualAlarmDeviceWithSiren4482();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "VAD4482")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT, words);
                    device.Id = ParamUINT;
                }
                else if (words[0] == "FREQ")
                {
                    Assign(ref ParamBool, words);
                    device.Frequency = ParamBool;
                }
                else if (words[0] == "VOL")
                {
                    Assign(ref ParamBool, words);
                    device.VolumeCoverage = ParamBool;
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ParamUINT, words);
                    device.SequenceNumber = ParamUINT;
                }
                else if (words[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // The number is stored exactly as read, so "HIGHPRIORITYSOUNDTYPE 4" sets the
                    // property to 4 without any enum mapping.
                    Assign(ref ParamInt, words);
                    device.HighPrioritySoundType = ParamInt;
                }
                else if (words[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref ParamInt, words);
                    device.LowPrioritySoundType = ParamInt;
                }
                else if (words[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref ParamInt, words);
                    device.MediumPrioritySoundType = ParamInt;
                }
                else if (words[0] == "MLAR")
                {
                    Assign(ref ParamBool, words);
                    device.MLAR = ParamBool;
                }
                else if (words[0] == "SERIAL")
                {
                    Assign(ref Name, words);
                    device.SerialNumber.FromSaveString(Name);
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(device.GetOutputs());
                }                
                words = NextLine();
            }
            return device;
        }




        /// <summary>
        /// Reads a siren-with-isolator block whose open and close tag is the bare text 4487.
        /// </summary>
        private LoopUnit Read4487()
        {
            string Name = string.Empty;
            // Despite its name, ParamUINT is an int and carries the sound types. ParamUINT1 is the
            // uint used for id and sequence number.
            int ParamUINT = 0;
            uint ParamUINT1 = 0U;
            bool ParamBool = false;

            SirenWithIsolator4487 device = new SirenWithIsolator4487();
            string[] words = NextLine();
            // The close tag is the numeric string "4487", so CheckEnd has to match it as text like
            // any other tag.
            while (words != null && words.Length > 0 && !CheckEnd(words, "4487")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT1, words);
                    device.Id = ParamUINT1;
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ParamUINT1, words);
                    device.SequenceNumber = ParamUINT1;
                }
                else if (words[0] == "MLAR")
                {
                    Assign(ref ParamBool, words);
                    device.MLAR = ParamBool;
                }
                else if (words[0] == "SERIAL")
                {
                    Assign(ref Name, words);
                    device.SerialNumber.FromSaveString(Name);
                }
                else if (words[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Uses the int overload, as in ReadVAD4482, so the sound type is kept as a raw
                    // number.
                    Assign(ref ParamUINT, words);
                    device.HighPrioritySoundType = ParamUINT;
                }
                else if (words[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref ParamUINT, words);
                    device.LowPrioritySoundType = ParamUINT;
                }
                else if (words[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref ParamUINT, words);
                    device.MediumPrioritySoundType = ParamUINT;
                }
                else if (words[0] == "START" && words[1] == "OUTPUTS")
                {
                    ReadOutputs(device.GetOutputs());
                }
                words = NextLine();
            }
            return device;
        }

        /// <summary>
        /// Reads a block with the tag 4479 into an ASB4479. It takes the three sound-type
        /// priorities as ints, an outputs section and a HIGHSOUND flag.
        /// </summary>
        private LoopUnit Read4479()
        {
            string Name = string.Empty;
            // The int ParamUINT carries the sound types and the uint ParamUINT1 carries the id.
            // The pattern is the same as in Read4487.
            int ParamUINT = 0;
            uint ParamUINT1 = 0U;
            bool ParamBool = false;

            ASB4479 device = new ASB4479();
            string[] words = NextLine();
            while (words != null && words.Length > 0 && !CheckEnd(words, "4479")) //loop until EOF or until the unit closes
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    device.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ParamUINT1, words);
                    device.Id = ParamUINT1;
                }
                else if (words[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // The value is stored as a raw int read by Assign, with no Enum.Parse.
                    Assign(ref ParamUINT, words);
                    device.HighPrioritySoundType = ParamUINT;
                }
                else if (words[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref ParamUINT, words);
                    device.LowPrioritySoundType = ParamUINT;
                }
                else if (words[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref ParamUINT, words);
                    device.MediumPrioritySoundType = ParamUINT;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(device.GetOutputs());
                    }
                }
                else if (words[0] == "HIGHSOUND")
                {
                    Assign(ref ParamBool, words);
                    device.LowPowerMode = ParamBool;
                }

                // Advances past the line just handled, or past the close of a nested section that
                // ReadOutputs already consumed.
                words = NextLine();
            }
            return device;
        }

    }
}
