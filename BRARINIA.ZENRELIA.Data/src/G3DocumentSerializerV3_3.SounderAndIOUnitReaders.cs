/*
 * Reads sounder, beacon, visual-alarm, exit-light and I/O loop units from a line-based saved
 * document, one block per unit. Each reader builds an empty unit and pulls lines with NextLine
 * until it gets a null line, an empty item array or the block's end line as judged by CheckEnd.
 * Each line is switched on its first item as a keyword, and keywords a reader doesn't know are
 * passed over. Plain values go through the Assign overloads into reused locals and are copied onto
 * the unit. Some enum values are parsed by name with Enum.Parse, and nested START OUTPUTS or START
 * INPUTS blocks are passed to ReadOutputs and ReadInputs with the unit's own collections. All
 * readers share the serializer's line position through NextLine, so each returns only once its end
 * line has been read.
 */
using System;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Newtonsoft.Json;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_3 : IDocumentSerializer
    {
        /// <summary>
        /// Reads an ASI4477 block with NAME, ID, the three priority sound types as eSoundType
        /// names, SEQUENCENUMBER and a nested OUTPUTS block. Unlike ASB3378, this unit keeps a
        /// sequence number.
        /// </summary>
        LoopUnit ReadASI4477()
        {
            // These are scratch locals. Each Assign call overwrites one, and its branch copies the
            // value onto the unit at once, so one local serves every string key and one serves
            // every uint key in turn.
            string s = string.Empty;
            uint u = 0;

            ASI4477 lsiu = new ASI4477();
            // The loop ends on a null line, an empty item array or the ASI4477 end line. If a
            // block has no end line, every line up to the first null or empty one is taken as a
            // key of this unit.
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "ASI4477"); items = NextLine())
            {
                // Keys are compared exactly against items[0], and Assign picks its overload from
                // the type of the ref local. The sound-type keys parse items[1] with Enum.Parse.
                // That call is case-sensitive, also accepts a numeric string, and throws
                // ArgumentException on a name eSoundType doesn't define, which ends this reader.
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    lsiu.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    lsiu.Id = u;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                    lsiu.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                    lsiu.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                    lsiu.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                else if (items[0] == "START")
                {
                    // Only an OUTPUTS sub-block is read here, by passing the unit's own output
                    // collection to ReadOutputs. Any other START line is passed over, and the
                    // lines that follow it come through this loop as ordinary keys.
                    if (items[1] == "OUTPUTS") ReadOutputs(lsiu.GetOutputs());
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    // SEQUENCENUMBER is the sequence-number key for the sounder and visual-alarm
                    // readers, whereas the I/O readers below use SCI for the same property.
                    Assign(ref u, items);
                    lsiu.SequenceNumber = u;
                }
            }
            // The unit is returned even when the end line never came, so a truncated block yields
            // a unit holding only the keys read before the input stopped.
            return lsiu;

        }
        /// <summary>
        /// Reads an ASB3378 block with the same keys as ASI4477 except SEQUENCENUMBER. A
        /// sequence-number line in this block is therefore passed over, and the unit keeps whatever
        /// value its constructor gave it.
        /// </summary>
        LoopUnit ReadASB3378()
        {
            string s = string.Empty;
            uint u = 0;
            ASB3378 lsbu = new ASB3378();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "ASB3378"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    lsbu.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    lsbu.Id = u;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                    lsbu.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                    lsbu.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                    lsbu.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                else if (items[0] == "START")
                {
                    // Only the OUTPUTS sub-block is read for this unit. No inputs are taken here.
                    if (items[1] == "OUTPUTS") ReadOutputs(lsbu.GetOutputs());
                }
            }
            return lsbu;
        }
        /// <summary>
        /// Reads an ASB3379 block: the ASB3378 keys plus HIGHSOUND, a boolean copied to
        /// HighSoundOutput.
        /// </summary>
        LoopUnit ReadASB3379()
        {
            string s = string.Empty;
            uint u = 0;
            // b exists only for HIGHSOUND, the one boolean key in this block.
            bool b = false;
            ASB3379 lsbu = new ASB3379();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "ASB3379"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    lsbu.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    lsbu.Id = u;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                    lsbu.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                    lsbu.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                    lsbu.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), items[1]);
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(lsbu.GetOutputs());
                }
                else if (items[0] == "HIGHSOUND")
                {
                    Assign(ref b, items);
                    lsbu.HighSoundOutput = b;
                }
            }
            return lsbu;
        }

        /// <summary>
        /// Reads an MIO3361 block, which has no sequence or serial key. The two short-circuit alarm
        /// flags are stored by position: ALARMWHENSHORTCIRCUIT1 at index 0 and
        /// ALARMWHENSHORTCIRCUIT2 at index 1. AlarmAtShortCircuit therefore needs at least two
        /// entries once the unit is constructed.
        /// </summary>
        LoopUnit ReadMIO3361()
        {
            string s = string.Empty;
            uint u = 0;
            bool b = false;
            MIO3361 mio = new MIO3361();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "MIO3361"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    mio.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    mio.Id = u;
                }
                else if (items[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref b, items);
                    mio.AlarmAtShortCircuit[0] = b;
                }
                else if (items[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref b, items);
                    mio.AlarmAtShortCircuit[1] = b;
                }
                else if (items[0] == "START")
                {
                    // Both nested blocks are read. Every reader in this file that reads inputs
                    // passes false as ReadInputs' second argument.
                    if (items[1] == "OUTPUTS") ReadOutputs(mio.GetOutputs());
                    else if (items[1] == "INPUTS") ReadInputs(mio.GetInputs(), false);
                }
            }
            return mio;
        }
        /// <summary>
        /// Reads a generic Dalrinor I/O unit whose type is given by lutype. The end tag comes from
        /// GetStartEndTag(lutype), so it has to match the tag that opened the block, or the loop
        /// reads on until it gets a null or empty line.
        /// </summary>
        LoopUnit ReadDalrinorIOUnit(uint lutype)
        {
            // lutype both constructs the IOUnitBase and picks the end tag, so one reader serves
            // every unit type that shares this layout.
            string s = string.Empty;
            uint u = 0;
            IOUnitBase ioub = new IOUnitBase(lutype);
            // GetStartEndTag is evaluated in the loop condition, so it runs once for every line
            // read.
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, GetStartEndTag(lutype)); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    ioub.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    ioub.Id = u;
                }
                else if (items[0] == "SCI")
                {
                    // u is reused after ID, but the ID has already been copied to the unit, so
                    // overwriting u leaves it unaffected.
                    Assign(ref u, items);
                    ioub.SequenceNumber = u;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(ioub.GetOutputs());
                    else if (items[1] == "INPUTS") ReadInputs(ioub.GetInputs(), false);
                }
            }
            // The runtime type returned is IOUnitBase whatever lutype was, returned as LoopUnit.
            return ioub;
        }
        /// <summary>
        /// Reads an Dalrinor key/LED unit. It has the same layout as ReadDalrinorIOUnit but no
        /// sequence number. The tag again comes from GetStartEndTag(lutype).
        /// </summary>
        LoopUnit ReadDalrinorKeyLEDUnit(uint lutype)
        {
            string s = string.Empty;
            uint u = 0;
            // KeyLEDUnit is built from lutype in the same way. An SCI line in this block is not a
            // known key, so it is passed over.
            KeyLEDUnit ioub = new KeyLEDUnit(lutype);
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, GetStartEndTag(lutype)); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    ioub.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    ioub.Id = u;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(ioub.GetOutputs());
                    else if (items[1] == "INPUTS") ReadInputs(ioub.GetInputs(), false);
                }
            }
            return ioub;
        }
        /// <summary>
        /// Reads an MIO4461 block: the MIO3361 keys plus SCI for the sequence number and SERIAL for
        /// the serial number.
        /// </summary>
        LoopUnit ReadMIO4461()
        {
            string s = string.Empty;
            uint u = 0;
            bool b = false;
            MIO4461 mio = new MIO4461();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "MIO4461"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    mio.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    mio.Id = u;
                }
                else if (items[0] == "SCI")
                {
                    Assign(ref u, items);
                    mio.SequenceNumber = u;
                }
                else if (items[0] == "ALARMWHENSHORTCIRCUIT1")
                {
                    Assign(ref b, items);
                    mio.AlarmAtShortCircuit[0] = b;
                }
                else if (items[0] == "ALARMWHENSHORTCIRCUIT2")
                {
                    Assign(ref b, items);
                    mio.AlarmAtShortCircuit[1] = b;
                }
                else if (items[0] == "SERIAL")
                {
                    Assign(ref s, items);
                    // The serial is not assigned as a string. The saved text is handed to
                    // FromSaveString on the SerialNumber object the unit already holds.
                    mio.SerialNumber.FromSaveString(s);
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(mio.GetOutputs());
                    else if (items[1] == "INPUTS") ReadInputs(mio.GetInputs(), false);
                }
            }
            return mio;
        }
        /// <summary>
        /// Reads an IO4462 block, for which only START INPUTS is read. An OUTPUTS block here is not
        /// read as a block, so its lines run through this loop as keys.
        /// </summary>
        LoopUnit ReadIO4462()
        {
            string s = string.Empty;
            uint u = 0;
            IOUnit4462 iou = new IOUnit4462();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "IO4462"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    iou.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    iou.Id = u;
                }
                else if (items[0] == "SERIAL")
                {
                    Assign(ref s, items);
                    iou.SerialNumber.FromSaveString(s);
                }
                else if (items[0] == "SCI")
                {
                    Assign(ref u, items);
                    iou.SequenceNumber = u;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "INPUTS") ReadInputs(iou.GetInputs(), false);
                }
            }
            return iou;
        }
        /// <summary>
        /// Reads an EXITLIGHT block. LIGHTTYPE is parsed by name into ExitLightType with
        /// Enum.Parse, under the same case-sensitivity, numeric and ArgumentException rules as the
        /// sound types.
        /// </summary>
        LoopUnit ReadExitLight()
        {
            string s = string.Empty;
            uint u = 0;
            ExitLight el = new ExitLight();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "EXITLIGHT"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    el.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    el.Id = u;
                }
                else if (items[0] == "LIGHTTYPE")
                    el.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), items[1]);
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(el.GetOutputs());
                    else if (items[1] == "INPUTS") ReadInputs(el.GetInputs(), false);
                }
            }
            return el;
        }
        /// <summary>
        /// Reads an MIO3361FORFANCONTROL block. Fan-control settings and a nested OUTPUTS block are
        /// read, but the INPUTS block is skipped rather than handed to ReadInputs.
        /// </summary>
        LoopUnit ReadMIO3361ForFanControl()
        {
            string s = string.Empty;
            bool b = false;
            uint u = 0;
            MIO3361ForFanControl mio = new MIO3361ForFanControl();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "MIO3361FORFANCONTROL"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    mio.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    mio.Id = u;
                }
                else if (items[0] == "SUPERVISED")
                {
                    Assign(ref b, items);
                    mio.InputSupervised = b;
                }
                else if (items[0] == "FANCONTROL")
                {
                    Assign(ref u, items);
                    // FanControlSystemGlobalId is a ushort, so the uint is cast down. In the
                    // default unchecked context only the low 16 bits survive: 70000 becomes 4464,
                    // that is 70000 minus 65536.
                    mio.FanControlSystemGlobalId = (ushort)u;
                }
                else if (items[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref b, items);
                    mio.SupplyAirFan = b;
                }
                else if (items[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, items);
                    mio.OutputLatched = b;
                }
                else if (items[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref b, items);
                    mio.OutputStopRelayLatched = b;
                }
                else if (items[0] == "ENHANCED")
                {
                    Assign(ref b, items);
                    mio.EnhancedFanControl = b;
                }
                else if (items[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref u, items);
                    mio.FaultDetectionTime = u;
                }
                else if (items[0] == "ACTIVATION")
                {
                    Assign(ref b, items);
                    mio.Activation = b;
                }
                else if (items[0] == "FANPHASEFAULT")
                {
                    Assign(ref s, items);
                    // The phase fault is resolved through _Doc.FindFanPhaseFault from the saved
                    // string. The value stored therefore depends on what the document holds at the
                    // moment this line is read.
                    mio.FanPhaseFault = _Doc.FindFanPhaseFault(s);
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(mio.GetOutputs());
                    else if (items[1] == "INPUTS")
                    {
                        while (CheckEnd(items, "INPUTS") == false) items = NextLine();
                    }
                }
            }
            return mio;
        }
        /// <summary>
        /// Reads an MIO4461FORFANCONTROL block: the fan-control keys of ReadMIO3361ForFanControl
        /// plus SCI and SERIAL. Here the INPUTS block is read through ReadInputs instead of
        /// skipped.
        /// </summary>
        LoopUnit ReadMIO4461ForFanControl()
        {
            string s = string.Empty;
            bool b = false;
            uint u = 0;
            MIO4461ForFanControl mio = new MIO4461ForFanControl();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "MIO4461FORFANCONTROL"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    mio.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    mio.Id = u;
                }
                else if (items[0] == "SCI")
                {
                    Assign(ref u, items);
                    mio.SequenceNumber = u;
                }
                else if (items[0] == "SERIAL")
                {
                    Assign(ref s, items);
                    mio.SerialNumber.FromSaveString(s);
                }
                else if (items[0] == "SUPERVISED")
                {
                    Assign(ref b, items);
                    mio.InputSupervised = b;
                }
                else if (items[0] == "FANCONTROL")
                {
                    Assign(ref u, items);
                    // This is the same narrowing as in the MIO3361 fan-control reader. Values
                    // above 65535 keep only their low 16 bits.
                    mio.FanControlSystemGlobalId = (ushort)u;
                }
                else if (items[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref b, items);
                    mio.SupplyAirFan = b;
                }
                else if (items[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, items);
                    mio.OutputLatched = b;
                }
                else if (items[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref b, items);
                    mio.OutputStopRelayLatched = b;
                }
                else if (items[0] == "ENHANCED")
                {
                    Assign(ref b, items);
                    mio.EnhancedFanControl = b;
                }
                else if (items[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref u, items);
                    mio.FaultDetectionTime = u;
                }
                else if (items[0] == "ACTIVATION")
                {
                    Assign(ref b, items);
                    mio.Activation = b;
                }
                else if (items[0] == "FANPHASEFAULT")
                {
                    Assign(ref s, items);
                    mio.FanPhaseFault = _Doc.FindFanPhaseFault(s);
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(mio.GetOutputs());
                    else if (items[1] == "INPUTS") ReadInputs(mio.GetInputs(), false);
                }
            }
            return mio;
        }
        /// <summary>
        /// Reads a block into an AddressableBeacon4380 with name, id and outputs only. It has no
        /// sequence, serial or sound keys.
        /// </summary>
        LoopUnit ReadAddressableBeacon4380()
        {
            string s = string.Empty;
            uint u = 0;
            AddressableBeacon4380 ab = new AddressableBeacon4380();
            // The end tag is AB4380, not the class name, so CheckEnd must be given this short
            // form.
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "AB4380"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    ab.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    ab.Id = u;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(ab.GetOutputs());
                }
            }
            return ab;
        }
        /// <summary>
        /// Reads a VAD4381 block: name, id, SEQUENCENUMBER, the MLAR flag and outputs.
        /// </summary>
        LoopUnit ReadVisualAlarmDevice4381()
        {
            string s = string.Empty;
            uint u = 0;
            bool b = false;
            VisualAlarmDevice4381 vad = new VisualAlarmDevice4381();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "VAD4381"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    vad.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    vad.Id = u;
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    Assign(ref u, items);
                    vad.SequenceNumber = u;
                }
                else if (items[0] == "MLAR")
                {
                    Assign(ref b, items);
                    vad.MLAR = b;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(vad.GetOutputs());
                }
            }
            return vad;
        }
        /// <summary>
        /// Reads an LI4383 block into an EnhancedLightIndicator4383 with name, id and outputs only.
        /// </summary>
        LoopUnit ReadEnhancedLightIndicator4383()
        {
            string s = string.Empty;
            uint u = 0;
            EnhancedLightIndicator4383 eli = new EnhancedLightIndicator4383();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "LI4383"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    eli.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    eli.Id = u;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(eli.GetOutputs());
                }
            }
            return eli;
        }
        /// <summary>
        /// Reads a VAD4483 block. Here VOL is parsed by name as a VolumeCoverage enum, while
        /// VAD4480 and VAD4482 read the same key as a boolean, so the saved form of VOL depends on
        /// the unit.
        /// </summary>
        LoopUnit ReadVAD4483()
        {
            string s = string.Empty;
            uint u = 0;
            VAD4483 vad = new VAD4483();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "VAD4483"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    vad.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    vad.Id = u;
                }
                else if (items[0] == "VOL")
                {
                    // Enum.Parse throws ArgumentException on a name VolumeCoverage doesn't define
                    // and accepts a numeric string as it stands.
                    vad.Coverage = (VolumeCoverage)Enum.Parse(typeof(VolumeCoverage), items[1]);
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(vad.GetOutputs());
                }
            }
            return vad;
        }
        /// <summary>
        /// Reads an LI4418 block: name, id, serial and outputs, with no sequence number.
        /// </summary>
        LoopUnit ReadLI4418()
        {
            string s = string.Empty;
            uint u = 0;
            LI4418 li = new LI4418();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "LI4418"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    li.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    li.Id = u;
                }
                else if (items[0] == "SERIAL")
                {
                    Assign(ref s, items);
                    li.SerialNumber.FromSaveString(s);
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(li.GetOutputs());
                }
            }
            return li;
        }
        /// <summary>
        /// Reads a VAD4480 block. FREQ, VOL and MLAR are all booleans sharing b, and each is copied
        /// to the unit right after its Assign, so no value leaks into the next key.
        /// </summary>
        LoopUnit ReadVAD4480()
        {
            string s = string.Empty;
            uint u = 0;
            bool b = false;
            VisualAlarmDevice4480 vad = new VisualAlarmDevice4480();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "VAD4480"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    vad.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    vad.Id = u;
                }
                else if (items[0] == "FREQ")
                {
                    Assign(ref b, items);
                    vad.Frequency = b;
                }
                else if (items[0] == "VOL")
                {
                    Assign(ref b, items);
                    vad.VolumeCoverage = b;
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    Assign(ref u, items);
                    vad.SequenceNumber = u;
                }
                else if (items[0] == "MLAR")
                {
                    Assign(ref b, items);
                    vad.MLAR = b;
                }
                else if (items[0] == "SERIAL")
                {
                    Assign(ref s, items);
                    vad.SerialNumber.FromSaveString(s);
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(vad.GetOutputs());
                }
            }
            return vad;
        }
        /// <summary>
        /// Reads a VAD4482 block: the VAD4480 keys plus the three priority sound types. This reader
        /// takes the sound types as integers through Assign(ref i), not through Enum.Parse as the
        /// ASI and ASB readers do.
        /// </summary>
        LoopUnit ReadVAD4482()
        {
            string s = string.Empty;
            int i = 0;
            uint u = 0;
            bool b = false;
            VisualAlarmDeviceWithSiren4482 vad = new VisualAlarmDeviceWithSiren4482();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "VAD4482"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    vad.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    vad.Id = u;
                }
                else if (items[0] == "FREQ")
                {
                    Assign(ref b, items);
                    vad.Frequency = b;
                }
                else if (items[0] == "VOL")
                {
                    Assign(ref b, items);
                    vad.VolumeCoverage = b;
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    Assign(ref u, items);
                    vad.SequenceNumber = u;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // One int local serves all three priority keys, each copied to the unit before
                    // the next line is read.
                    Assign(ref i, items);
                    vad.HighPrioritySoundType = i;
                }
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.LowPrioritySoundType = i;
                }
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.MediumPrioritySoundType = i;
                }
                else if (items[0] == "MLAR")
                {
                    Assign(ref b, items);
                    vad.MLAR = b;
                }
                else if (items[0] == "SERIAL")
                {
                    Assign(ref s, items);
                    vad.SerialNumber.FromSaveString(s);
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(vad.GetOutputs());
                }
            }
            return vad;
        }
        /// <summary>
        /// Reads a block ending in the bare tag 4487 into a SirenWithIsolator4487. It takes
        /// sequence number, MLAR, serial, the three sound types as integers, and outputs.
        /// </summary>
        LoopUnit Read4487()
        {
            string s = string.Empty;
            int i = 0;
            uint u = 0;
            bool b = false;
            SirenWithIsolator4487 vad = new SirenWithIsolator4487();
            // The end tag is only the digits, so CheckEnd is matched against 4487 rather than a
            // name.
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "4487"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    vad.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    vad.Id = u;
                }
                else if (items[0] == "SEQUENCENUMBER")
                {
                    Assign(ref u, items);
                    vad.SequenceNumber = u;
                }
                else if (items[0] == "MLAR")
                {
                    Assign(ref b, items);
                    vad.MLAR = b;
                }
                else if (items[0] == "SERIAL")
                {
                    Assign(ref s, items);
                    vad.SerialNumber.FromSaveString(s);
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.HighPrioritySoundType = i;
                }
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.LowPrioritySoundType = i;
                }
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.MediumPrioritySoundType = i;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(vad.GetOutputs());
                }
            }
            return vad;

        }
        /// <summary>
        /// Reads a block ending in the tag 4479 into an ASB4479. Its sound types are taken as
        /// integers, as in Read4487, and it has no sequence or serial key.
        /// </summary>
        LoopUnit Read4479()
        {
            string s = string.Empty;
            int i = 0;
            uint u = 0;
            bool b = false;
            ASB4479 vad = new ASB4479();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "4479"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    vad.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    vad.Id = u;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.HighPrioritySoundType = i;
                }
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.LowPrioritySoundType = i;
                }
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.MediumPrioritySoundType = i;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(vad.GetOutputs());
                }
                else if (items[0] == "HIGHSOUND")
                {
                    Assign(ref b, items);
                    // In this reader HIGHSOUND sets LowPowerMode, whereas ReadASB3379 copies the
                    // same key to HighSoundOutput. A change to one reader's mapping does not carry
                    // over to the other.
                    vad.LowPowerMode = b;
                }
            }
            // The unit is returned with whatever keys were read, even if the 4479 end line never
            // came.
            return vad;
        }
    }


}
