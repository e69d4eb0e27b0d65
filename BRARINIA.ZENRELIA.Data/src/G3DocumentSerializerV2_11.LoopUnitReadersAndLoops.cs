/*
 * Rebuilds a document's loop units from its line-based text form and writes loops back out in the
 * same START/END layout. Each reader starts just after its "START <tag>" line and calls NextLine
 * line by line. It matches the first token against known keys, parses each value with Assign and
 * copies it onto a new unit, stopping when CheckEnd sees the matching end tag or NextLine yields
 * null or an empty line. ReadLoopUnits dispatches each START line inside a LOOPUNITS block to the
 * reader for its tag, then sets the unit's parent to the loop and hands it to _Doc.AddSerializing.
 * Nested START blocks for outputs, inputs or a repeater's loop are read by further calls on the
 * same NextLine stream, and the writers emit LOOPS and IOMS blocks from one loop collection, one
 * tab deeper per level.
 */
using System;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
    {
        #region Private Methods for Reading - Units

        /// <summary>
        /// Reads an EXITLIGHT block. Keys not listed below are read and dropped without effect, and
        /// reaching the end of the stream returns the partly filled unit rather than failing.
        /// </summary>
        LoopUnit ReadExitLight()
        {
            // S and Addr are scratch values shared by all keys; each branch copies them onto
            // Result straight after Assign fills them, before the next line is read.
            string S = string.Empty;
            uint Addr = 0;
            ExitLight Result = new ExitLight();
            string[] Params = NextLine();
            // The null and length checks come before CheckEnd, so CheckEnd never gets a null or
            // empty array from here; an empty line ends the block just as the end tag does.
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "EXITLIGHT"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "LIGHTTYPE")
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                    // not in ExitLightType; a numeric string is accepted and cast even if no
                    // member has that value. A LIGHTTYPE line with no value token throws
                    // IndexOutOfRangeException on Params[1].
                    Result.LightType = (ExitLightType)Enum.Parse(typeof(ExitLightType), Params[1]);
                }
                else if (Params[0] == "START")
                {
                    // START opens a nested block whose reader draws from the same NextLine stream,
                    // so the NextLine at the bottom continues wherever that reader stopped. A
                    // START line with no second token throws on Params[1]. An unrecognised nested
                    // block is not skipped as a whole: its lines pass through this loop one by
                    // one, and only keys known here act on them.
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                    else if (Params[1] == "INPUTS")
                        ReadInputs(Result.GetInputs(), false); // Als InputBits, Supervised setzen; Sonst werden sie falsch von den default values gelesen
                }
                // Advancing at the bottom means each branch sees the very line that selected it,
                // and nested readers start with the stream placed just past their START line.
                Params = NextLine();
            }
            return Result;
        }
        /// <summary>
        /// Reads the fan-control variant of the MIO3361 block. Unlike the MIO4461 variant it reads
        /// no SCI or SERIAL key, and its INPUTS block is consumed without being stored.
        /// </summary>
        LoopUnit ReadMIO3361ForFanControl()
        {
            string S = string.Empty;
            // B serves every boolean key, and Addr serves the id, the fan control id and the fault
            // detection time; each value is moved onto Result before the next line overwrites the
            // scratch variable.
            bool B = false;
            uint Addr = 0;
            MIO3361ForFanControl Result = new MIO3361ForFanControl();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "MIO3361FORFANCONTROL"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "SUPERVISED")
                {
                    Assign(ref B, Params);
                    Result.InputSupervised = B;
                }
                else if (Params[0] == "FANCONTROL")
                {
                    Assign(ref Addr, Params);
                    // The value is parsed as uint and narrowed to ushort; in the default unchecked
                    // context values above 65535 wrap, e.g. 70000 becomes 70000 - 65536 = 4464.
                    Result.FanControlSystemGlobalId = (ushort)Addr;
                }
                else if (Params[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref B, Params);
                    Result.SupplyAirFan = B;
                }
                else if (Params[0] == "LATCHOUTPUT")
                {
                    Assign(ref B, Params);
                    Result.OutputLatched = B;
                }
                else if (Params[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref B, Params);
                    Result.OutputStopRelayLatched = B;
                }
                else if (Params[0] == "ENHANCED")
                {
                    Assign(ref B, Params);
                    Result.EnhancedFanControl = B;
                }
                else if (Params[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref Addr, Params);
                    Result.FaultDetectionTime = Addr;
                }
                else if (Params[0] == "ACTIVATION")
                {
                    Assign(ref B, Params);
                    Result.Activation = B;
                }
                else if (Params[0] == "FANPHASEFAULT")
                {
                    Assign(ref S, Params);
                    // The saved string is resolved through _Doc.FindFanPhaseFault, so what gets
                    // stored depends on what the document holds at the moment this line is read.
                    Result.FanPhaseFault = _Doc.FindFanPhaseFault(S);
                }
                else if (Params[0] == "START")
                {
                    // For INPUTS, the for loop starts on the START INPUTS line itself and calls
                    // NextLine until CheckEnd matches the INPUTS end. Everything in between is
                    // discarded, so the unit keeps whatever inputs it was constructed with, and
                    // the NextLine at the bottom then moves past the end line.
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                    else if (Params[1] == "INPUTS")
                        for (; !CheckEnd(Params, "INPUTS"); Params = NextLine())
                            ;
                }
                Params = NextLine();
            }
            return Result;
        }
        /// <summary>
        /// Takes the same keys as the MIO3361 fan-control reader plus SCI and SERIAL; here the
        /// INPUTS block is read through ReadInputs instead of being skipped.
        /// </summary>
        LoopUnit ReadMIO4461ForFanControl()
        {
            string S = string.Empty;
            bool B = false;
            uint Addr = 0;
            MIO4461ForFanControl Result = new MIO4461ForFanControl();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "MIO4461FORFANCONTROL"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "SCI")
                {
                    Assign(ref Addr, Params);
                    // The SCI key feeds SequenceNumber, while the other readers in this file use
                    // SEQUENCENUMBER for the same property.
                    Result.SequenceNumber = Addr;
                }
                else if (Params[0] == "SERIAL")
                {
                    Assign(ref S, Params);
                    // The serial is not assigned; it is parsed into the existing SerialNumber
                    // object via FromSaveString, so Result must already carry a SerialNumber or
                    // this line throws NullReferenceException.
                    Result.SerialNumber.FromSaveString(S);
                }
                else if (Params[0] == "SUPERVISED")
                {
                    Assign(ref B, Params);
                    Result.InputSupervised = B;
                }
                else if (Params[0] == "FANCONTROL")
                {
                    Assign(ref Addr, Params);
                    Result.FanControlSystemGlobalId = (ushort)Addr;
                }
                else if (Params[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref B, Params);
                    Result.SupplyAirFan = B;
                }
                else if (Params[0] == "LATCHOUTPUT")
                {
                    Assign(ref B, Params);
                    Result.OutputLatched = B;
                }
                else if (Params[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref B, Params);
                    Result.OutputStopRelayLatched = B;
                }
                else if (Params[0] == "ENHANCED")
                {
                    Assign(ref B, Params);
                    Result.EnhancedFanControl = B;
                }
                else if (Params[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref Addr, Params);
                    Result.FaultDetectionTime = Addr;
                }
                else if (Params[0] == "ACTIVATION")
                {
                    Assign(ref B, Params);
                    Result.Activation = B;
                }
                else if (Params[0] == "FANPHASEFAULT")
                {
                    Assign(ref S, Params);
                    Result.FanPhaseFault = _Doc.FindFanPhaseFault(S);
                }
                else if (Params[0] == "START")
                {
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                    else if (Params[1] == "INPUTS")
                        ReadInputs(Result.GetInputs(), false); // Als InputBits, Supervised setzen; Sonst werden sie falsch von den default values gelesen
                }
                Params = NextLine();
            }
            return Result;
        }
        /// <summary>
        /// Beacon reader: only name, id and an OUTPUTS block are kept. The block ends at an
        /// "AB4380" end tag, the same literal ReadLoopUnits dispatches on.
        /// </summary>
        LoopUnit ReadAddressableBeacon4380()
        {
            string S = string.Empty;
            uint Addr = 0;
            AddressableBeacon4380 Result = new AddressableBeacon4380();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "AB4380"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "START")
                {
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                }
                Params = NextLine();
            }
            return Result;
        }
        /// <summary>
        /// Reads a VAD4381 block; ID and SEQUENCENUMBER share Addr, but each is copied onto Result
        /// before the next line is read.
        /// </summary>
        LoopUnit ReadVisualAlarmDevice4381()
        {
            string S = string.Empty;
            uint Addr = 0;
            bool MLAREnabled = false;
            VisualAlarmDevice4381 Result = new VisualAlarmDevice4381();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "VAD4381"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Addr, Params);
                    Result.SequenceNumber = Addr;
                }
                else if (Params[0] == "MLAR")
                {
                    Assign(ref MLAREnabled, Params);
                    Result.MLAR = MLAREnabled;
                }
                else if (Params[0] == "START")
                {
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                }
                Params = NextLine();
            }
            return Result;
        }
        /// <summary>
        /// The LI4383 reader keeps name, id and outputs; any other key on its lines passes through
        /// unread.
        /// </summary>
        LoopUnit ReadEnhancedLightIndicator4383()
        {
            string S = string.Empty;
            uint Addr = 0;
            EnhancedLightIndicator4383 Result = new EnhancedLightIndicator4383();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "LI4383"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "START")
                {
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                }
                Params = NextLine();
            }
            return Result;
        }
        /// <summary>
        /// Works like the LI4383 reader, but also restores the serial number via FromSaveString
        /// into the unit's existing SerialNumber.
        /// </summary>
        LoopUnit ReadLI4418()
        {
            string S = string.Empty;
            uint Addr = 0;
            LI4418 Result = new LI4418();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "LI4418"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "SERIAL")
                {
                    Assign(ref S, Params);
                    Result.SerialNumber.FromSaveString(S);
                }
                else if (Params[0] == "START")
                {
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                }
                Params = NextLine();
            }
            return Result;
        }
        /// <summary>
        /// FREQ and VOL are read as booleans into Frequency and VolumeCoverage, and they share the
        /// Bool scratch variable with MLAR.
        /// </summary>
        LoopUnit ReadVAD4480()
        {
            string S = string.Empty;
            uint Addr = 0;
            bool Bool = false;
            VisualAlarmDevice4480 Result = new VisualAlarmDevice4480();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "VAD4480"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "FREQ")
                {
                    Assign(ref Bool, Params);
                    Result.Frequency = Bool;
                }
                else if (Params[0] == "VOL")
                {
                    Assign(ref Bool, Params);
                    Result.VolumeCoverage = Bool;
                }
                else if (Params[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Addr, Params);
                    Result.SequenceNumber = Addr;
                }
                else if (Params[0] == "MLAR")
                {
                    Assign(ref Bool, Params);
                    Result.MLAR = Bool;
                }
                else if (Params[0] == "SERIAL")
                {
                    Assign(ref S, Params);
                    Result.SerialNumber.FromSaveString(S);
                }
                else if (Params[0] == "START")
                {
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                }
                Params = NextLine();
            }
            return Result;
        }
        /// <summary>
        /// The siren variant adds three sound-type integers to the VAD4480 keys; the shared Int
        /// holds each one only until it is copied.
        /// </summary>
        LoopUnit ReadVAD4482()
        {
            string S = string.Empty;
            int Int = 0;
            uint Addr = 0;
            bool Bool = false;
            VisualAlarmDeviceWithSiren4482 Result = new VisualAlarmDeviceWithSiren4482();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "VAD4482"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "FREQ")
                {
                    Assign(ref Bool, Params);
                    Result.Frequency = Bool;
                }
                else if (Params[0] == "VOL")
                {
                    Assign(ref Bool, Params);
                    Result.VolumeCoverage = Bool;
                }
                else if (Params[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Addr, Params);
                    Result.SequenceNumber = Addr;
                }
                else if (Params[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Sound types are stored exactly as Assign parses them; no range check is made
                    // here.
                    Assign(ref Int, Params);
                    Result.HighPrioritySoundType = Int;
                }
                else if (Params[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref Int, Params);
                    Result.LowPrioritySoundType = Int;
                }
                else if (Params[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref Int, Params);
                    Result.MediumPrioritySoundType = Int;
                }
                else if (Params[0] == "MLAR")
                {
                    Assign(ref Bool, Params);
                    Result.MLAR = Bool;
                }
                else if (Params[0] == "SERIAL")
                {
                    Assign(ref S, Params);
                    Result.SerialNumber.FromSaveString(S);
                }
                else if (Params[0] == "START")
                {
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                }
                Params = NextLine();
            }
            return Result;
        }
        /// <summary>
        /// The block tag is the bare number "4487", used both for dispatch in ReadLoopUnits and for
        /// CheckEnd here. Unlike the VAD readers, no FREQ or VOL keys are read.
        /// </summary>
        LoopUnit Read4487()
        {
            string S = string.Empty;
            int Int = 0;
            uint Addr = 0;
            bool Bool = false;
            SirenWithIsolator4487 Result = new SirenWithIsolator4487();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "4487"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Addr, Params);
                    Result.SequenceNumber = Addr;
                }
                else if (Params[0] == "MLAR")
                {
                    Assign(ref Bool, Params);
                    Result.MLAR = Bool;
                }
                else if (Params[0] == "SERIAL")
                {
                    Assign(ref S, Params);
                    Result.SerialNumber.FromSaveString(S);
                }
                else if (Params[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref Int, Params);
                    Result.HighPrioritySoundType = Int;
                }
                else if (Params[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref Int, Params);
                    Result.LowPrioritySoundType = Int;
                }
                else if (Params[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref Int, Params);
                    Result.MediumPrioritySoundType = Int;
                }
                else if (Params[0] == "START")
                {
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                }
                Params = NextLine();
            }
            return Result;            
        }
        /// <summary>
        /// ASB4479 reader: sound types and outputs as in the siren readers, plus a HIGHSOUND key;
        /// the tag is the bare number "4479".
        /// </summary>
        LoopUnit Read4479()
        {
            string S = string.Empty;
            int Int = 0;
            uint Addr = 0;
            bool Bool = false;
            ASB4479 Result = new ASB4479();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "4479"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref Int, Params);
                    Result.HighPrioritySoundType = Int;
                }
                else if (Params[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref Int, Params);
                    Result.LowPrioritySoundType = Int;
                }
                else if (Params[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref Int, Params);
                    Result.MediumPrioritySoundType = Int;
                }
                else if (Params[0] == "START")
                {
                    if (Params[1] == "OUTPUTS")
                        ReadOutputs(Result.GetOutputs());
                }
                else if (Params[0] == "HIGHSOUND")
                {
                    // The HIGHSOUND value is copied unchanged into LowPowerMode. Its place after
                    // the START branch has no effect, because keys are compared exactly and are
                    // all distinct.
                    Assign(ref Bool, Params);
                    Result.LowPowerMode = Bool;
                }
                Params = NextLine();
            }
            return Result;  
        }
        /// <summary>
        /// Unlike the fixed readers, this unit's items are built from the file, one per nested
        /// START block, and appended to Result.Items. A nested block of any other kind adds
        /// nothing.
        /// </summary>
        LoopUnit ReadGeneric()
        {
            string S = string.Empty;
            uint Addr = 0;
            GenericEightInEightOut Result = new GenericEightInEightOut();
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "GENERIC"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Addr, Params);
                    Result.SequenceNumber = Addr;
                }
                else if (Params[0] == "TEMPLATE")
                {
                    Assign(ref S, Params);
                    Result.TemplateName = S;
                }
                else if (Params[0] == "START")
                {
                    // Each item is created, filled by its reader, then given its parent and added;
                    // Parent is set after reading, so the item reader works on an object with no
                    // parent yet.
                    if (Params[1] == "SUPINPUT")
                    {
                        SupervisedInput SI = new SupervisedInput();
                        ReadSupervisedInput(SI, false); // Als input bits, Supervised setzen; Sonst werden sie falsch von den defaults gelesen;
                        SI.Parent = Result;
                        // Items are appended in file order, so the order of SUPINPUT, INPUT and
                        // output blocks in the file fixes their order in Items.
                        Result.Items.Add(SI);
                    }
                    else if (Params[1] == "INPUT")
                    {
                        Input I = new Input();
                        ReadInput(I, false); // Als input bits, Supervised setzen; Sonst werden sie falsch von den defaults gelesen;
                        I.Parent = Result;
                        Result.Items.Add(I);
                    }
                    else if (Params[1] == "RELAYOUTPUT")
                    {
                        // Relay and supervised voltage outputs are both read by ReadOutput; which
                        // concrete type is built comes only from the START tag.
                        RelayOutput RO = new RelayOutput();
                        ReadOutput(RO);
                        RO.Parent = Result;
                        Result.Items.Add(RO);
                    }
                    else if (Params[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    {
                        SupervisedVoltageOutput SO = new SupervisedVoltageOutput();
                        ReadOutput(SO);
                        SO.Parent = Result;
                        Result.Items.Add(SO);
                    }
                }
                Params = NextLine();
            }
            return Result;
        }

        /// <summary>
        /// Reads the LOOPUNITS block of one loop. Each START line is sent by its tag to a reader,
        /// and every unit read is given theLoop as parent and registered through
        /// _Doc.AddSerializing.
        /// </summary>
        void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
        {
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "LOOPUNITS"))
            {
                // Only START lines act here; key lines sitting directly under LOOPUNITS are read
                // and passed over.
                if (Params[0] == "START")
                {
                    LoopUnit newUnit = null;
                    // The first tags come from GetStartEndTag for numeric codes, and the same code
                    // is passed on to the reader, so one reader serves several unit kinds told
                    // apart only by that number.
                    if (Params[1] == GetStartEndTag(105))
                        newUnit = ReadDalrinorKeyLEDUnit(105);
                    else if (Params[1] == GetStartEndTag(106))
                        newUnit = ReadDalrinorKeyLEDUnit(106);
                    else if (Params[1] == GetStartEndTag(107))
                        newUnit = ReadDalrinorKeyLEDUnit(107);
                    else if (Params[1] == GetStartEndTag(108))
                        newUnit = ReadDalrinorKeyLEDUnit(108);
                    else if (Params[1] == GetStartEndTag(104))
                        newUnit = ReadDalrinorIOUnit(104); // Type is filled in before the objects are added
                    else if (Params[1] == GetStartEndTag(103))
                        newUnit = ReadDalrinorIOUnit(103); // Type is filled in before the objects are added
                    else if (Params[1] == GetStartEndTag(102))
                        newUnit = ReadDalrinorIOUnit(102); // Type is filled in before the objects are added
                    else if (Params[1] == GetStartEndTag(101))
                        newUnit = ReadDalrinorIOUnit(101); // Type is filled in before the objects are added
                    else if (Params[1] == "GENERIC")
                        newUnit = ReadGeneric();
                    // This chain begins with a plain if, not else if, so it is tested even after
                    // the first chain matched; newUnit keeps the earlier result unless Params[1]
                    // also equals one of these literal tags. Comparisons are ordinal and
                    // case-sensitive, so "AMD4400" and "AMD4400i" are distinct.
                    if (Params[1] == "EXITLIGHT")
                        newUnit = ReadExitLight();
                    else if (Params[1] == "VAD4480")
                        newUnit = ReadVAD4480();
                    else if (Params[1] == "4487")
                        newUnit = Read4487();
                    else if (Params[1] == "4479")
                        newUnit = Read4479();
                    else if (Params[1] == "VAD4482")
                        newUnit = ReadVAD4482();
                    else if (Params[1] == "IO4460")
                        newUnit = ReadIOUnit4460();
                    else if (Params[1] == "SU14471")
                        newUnit = ReadSU14471();
                    else if (Params[1] == "CODETECTOR")
                        newUnit = ReadCODetector();
                    else if (Params[1] == "AAFC")
                        newUnit = ReadAAFC();
                    else if (Params[1] == "WAAFC")
                        newUnit = ReadWirelessAAFC();
                    else if (Params[1] == "OPT4301")
                        newUnit = ReadOPT4301();
                    else if (Params[1] == "AMD4400")
                        newUnit = ReadAMD4400();
                    else if (Params[1] == "AMD4400i")
                        newUnit = ReadAMD4400i();
                    else if (Params[1] == "OPT4401")
                        newUnit = ReadOPT4401();
                    else if (Params[1] == "OPT4401i")
                        newUnit = ReadOPT4401i();
                    else if (Params[1] == "ADB2330")
                        newUnit = ReadADB2330();
                    else if (Params[1] == "ION2300")
                        newUnit = ReadION2300();
                    else if (Params[1] == "OPT2304")
                        newUnit = ReadOPT2304();
                    else if (Params[1] == "AHD3308")
                        newUnit = ReadAHD3308();
                    else if (Params[1] == "AHD2340_2341")
                        newUnit = ReadAHD2340_2341();
                    else if (Params[1] == "AMD4300")
                        newUnit = ReadAMD4300();
                    else if (Params[1] == "MCP3333")
                        newUnit = ReadMCP3333();
                    else if (Params[1] == "MCP2333")
                        newUnit = ReadMCP2333();
                    else if (Params[1] == "MCP4333")
                        newUnit = ReadMCP4333();
                    else if (Params[1] == "ZI12821")
                        newUnit = ReadZI12821();
                    else if (Params[1] == "SCI4370")
                        newUnit = ReadSCI4370();
                    else if (Params[1] == "SCI4415")
                        newUnit = ReadSCI4415();
                    else if (Params[1] == "DALRINOR1204")
                        newUnit = ReadDalrinor1204();
                    else if (Params[1] == "EPS3366")
                        newUnit = ReadEPS3366();
                    else if (Params[1] == "EPS4466")
                        newUnit = ReadEPS4466();
                    else if (Params[1] == "SU23364")
                        newUnit = ReadSU23364();
                    else if (Params[1] == "SU24464")
                        newUnit = ReadSU24464();
                    else if (Params[1] == "ASI3377")
                        newUnit = ReadASI3377();
                    else if (Params[1] == "ASI4477")
                        newUnit = ReadASI4477();
                    else if (Params[1] == "ASB3378")
                        newUnit = ReadASB3378();
                    else if (Params[1] == "ASB3379")
                        newUnit = ReadASB3379();
                    else if (Params[1] == "MIO3361")
                        newUnit = ReadMIO3361();
                    else if (Params[1] == "IO4462")
                        newUnit = ReadIO4462();
                    else if (Params[1] == "MIO4461")
                        newUnit = ReadMIO4461();
                    else if (Params[1] == "MIO3361FORFANCONTROL")
                        newUnit = ReadMIO3361ForFanControl();
                    else if (Params[1] == "MIO4461FORFANCONTROL")
                        newUnit = ReadMIO4461ForFanControl();
                    else if (Params[1] == "AB4380")
                        newUnit = ReadAddressableBeacon4380();
                    else if (Params[1] == "VAD4381")
                        newUnit = ReadVisualAlarmDevice4381();
                    else if (Params[1] == "LI4383")
                        newUnit = ReadEnhancedLightIndicator4383();
                    else if (Params[1] == "LI4418")
                        newUnit = ReadLI4418();
                    else if (Params[1] == "4601")
                        newUnit = Read4601();
                    else if (Params[1] == "4610")
                        newUnit = Read4610();
                    else if (Params[1] == "4614")
                        newUnit = Read4614();
                    else if (Params[1] == "ASPECTLAZEER")
                        newUnit = ReadAspectLazeer();
                    else if (Params[1] == "ASPECTNITROGRIZZLE")
                        newUnit = ReadAspectNitroGrizzle();
                    else if (Params[1] == "REPEATER4585")
                        newUnit = ReadRepeater4585(theLoop);




                    // A null unit means the tag matched nothing: the unit is dropped with no
                    // error, and its inner lines are then read by this loop one by one, where any
                    // nested START line is dispatched too. The cast throws InvalidCastException if
                    // theLoop is not an EBLObject.
                    if (newUnit != null)
                    {
                        newUnit.Parent = (EBLObject)theLoop;
                        // Units are registered with the document one at a time, in file order, as
                        // each finishes reading, with this serializer passed along.
                        _Doc.AddSerializing(this, newUnit);
                    }
                }
                Params = NextLine();
            }
        }

        /// <summary>
        /// Reads a repeater, which carries a loop of its own. Parent is set before the nested LOOP
        /// block is read, so ReadLoop works on a repeater already attached to the outer loop;
        /// ReadLoopUnits later sets the same Parent again.
        /// </summary>
        LoopUnit ReadRepeater4585(ILoop loop)
        {
            string S = string.Empty;
            uint Addr = 0;
            Repeater4585 Result = new Repeater4585(_Doc);
            Result.Parent = (EBLObject)loop;
            string[] Params = NextLine();
            while (Params != null && Params.Length > 0 && !CheckEnd(Params, "REPEATER4585"))
            {
                if (Params[0] == "NAME")
                {
                    Assign(ref S, Params);
                    Result.Name = S;
                }
                else if (Params[0] == "ID")
                {
                    Assign(ref Addr, Params);
                    Result.Id = Addr;
                }
                else if (Params[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Addr, Params);
                    // NOP
                }
                else if (Params[0] == "SERIAL")
                {
                    Assign(ref S, Params);
                    Result.SerialNumber.FromSaveString(S);
                }
                else if (Params[0] == "SUBLOOPNUMBER")
                {
                    Assign(ref Addr, Params);
                    Result.SubLoopNumber = Addr;
                }
                else if (Params[0] == "START")
                {
                    // ReadLoop is handed the repeater itself as the target for the nested LOOP
                    // block, and it draws on the same line stream.
                    if (Params[1] == "LOOP")
                        ReadLoop(Result);
                }
                Params = NextLine();
            }
            return Result;
        }
        #endregion

        #region Private Methods for Writing - Units

        /// <summary>
        /// Writes one loop as a LOOP block: name, id and disable flag always, then consumption
        /// values only when they differ from their defaults, then the units one tab deeper.
        /// Concatenation formats numbers with the current culture, so 12.5 can come out as "12,5"
        /// where the decimal separator is a comma, and a bool is written as "True" or "False".
        /// </summary>
        void WriteLoop(ILoop L, string Indent)
        {
            // Each line is the indent plus a tab per level; nesting is shown only by tabs and
            // START/END pairs.
            WL(Indent + "START LOOP");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id);
            WL(Indent + "\tDISABLE " + L.DisableAtStartup);

            // Cable and feeder resistances are left out only when exactly 24.5f; the float
            // comparison is exact, so 24.50001 is still written.
            if (L.Consumption.CableResistance != 24.5f)
            {
                WL(Indent + "\tCRESISTANCE " + L.Consumption.CableResistance );
            }
            // Lengths and counts are written only when positive; zero and negative values leave no
            // line at all.
            if (L.Consumption.CableLengthUpperValue > 0)
            {
                WL(Indent + "\tCLENGTHUPPER " + L.Consumption.CableLengthUpperValue );
            }
            if (L.Consumption.CableLengthLowerValue > 0)
            {
                WL(Indent + "\tCLENGTHLOWER " + L.Consumption.CableLengthLowerValue );
            }
            if (L.Consumption.FeederLineResistance != 24.5f)
            {
                WL(Indent + "\tFLINERESISTANCE " + L.Consumption.FeederLineResistance );
            }
            if (L.Consumption.FeederLineLength > 0)
            {
                WL(Indent + "\tFLINELENGTH " + L.Consumption.FeederLineLength );
            }
            if (L.Consumption.NumberOf2218 > 0)
            {
                WL(Indent + "\tNUMBEROF2218 " + L.Consumption.NumberOf2218 );
            }
            if (L.Consumption.NumberOf4418 > 0)
            {
                WL(Indent + "\tNUMBEROF4418 " + L.Consumption.NumberOf4418 );
            }

            // Units are written inside the loop block, before END LOOP, so they appear while the
            // loop is still open.
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            WL(Indent + "END LOOP");
        }
        /// <summary>
        /// Wraps every loop of the collection in a LOOPS block, each one tab deeper; an empty
        /// collection yields only the START and END lines.
        /// </summary>
        void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START LOOPS");
            foreach (Loop LP in Loops)
            {
                WriteLoop(LP, Indent + "\t");
            }
            WL(Indent + "END LOOPS");
        }
        /// <summary>
        /// Writes the IO matrix side of a loop: the same name and id as in its LOOP block, then its
        /// boards one tab deeper.
        /// </summary>
        void WriteIOM(ILoop L, string Indent)
        {
            WL(Indent + "START IOM");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id);
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            WL(Indent + "END IOM");
        }
        /// <summary>
        /// Goes over the same loop collection as WriteLoops, so each loop is written twice: once
        /// with its units under LOOPS and once with its boards under IOMS, each time with its name
        /// and id.
        /// </summary>
        void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START IOMS");
            foreach (Loop LP in Loops)
            {
                WriteIOM(LP, Indent + "\t");
            }
            WL(Indent + "END IOMS");
        }
        #endregion
    }
}
