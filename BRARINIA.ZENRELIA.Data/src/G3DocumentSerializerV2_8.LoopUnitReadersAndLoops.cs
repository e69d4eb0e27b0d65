/*
 * Reads and writes the loop section of the document's line-based text format. Each element is a
 * START tag line, then key/value lines, then a matching END line. Lines are pulled one at a time
 * through NextLine, and CheckEnd closes each block. ReadLoops and ReadIOMS fill loops that already
 * exist, in order. ReadLoop hands its LOOPUNITS block to ReadLoopUnits, which picks a per-device
 * reader from the tag after START, then links the returned unit to its loop and registers it with
 * _Doc. A repeater unit holds its own LOOP block, so reading recurses through ReadLoop again,
 * while the Write methods emit the same tags one tab deeper per nesting level.
 */
using BRARINIA.ZENRELIA.Data.Units;
using FanPhaseFault = BRARINIA.ZENRELIA.Data.Units.EBLObject;
using System;
using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
using System.Xml.Serialization;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Types;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
    {
        /// <summary>
        /// Called by ReadLoopUnits after it has consumed the START MIO3361FORFANCONTROL line. It
        /// reads key lines until END MIO3361FORFANCONTROL, the end of input or an empty line, and
        /// returns the filled unit. Keys it does not recognise change nothing.
        /// </summary>
        LoopUnit ReadMIO3361ForFanControl()
        {

            // Scratch values reused by every key. Assign writes the parsed field into one of them
            // and the branch copies it onto Result at once, so one string, one bool and one uint
            // serve all keys.
            string str = string.Empty;
            bool b = false;
            uint i = 0;

            // Result is created before any line is read and filled as keys arrive, so any key
            // absent from the file leaves the value the constructor gave it.
            MIO3361ForFanControl Result = new MIO3361ForFanControl();

            // Three stop conditions: NextLine returning null, an empty field array, or CheckEnd
            // matching this block's closing tag. The same loop shape is used by every reader in
            // this part of the class.
            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "MIO3361FORFANCONTROL") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {                    
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref i, pars);
                    Result.Id = i;
                }
                else if (pars[0] == "SUPERVISED")
                {                    
                    Assign(ref b, pars);
                    Result.InputSupervised = b;
                }
                else if (pars[0] == "FANCONTROL")
                {                    
                    // The fan control id is parsed as uint and cast to ushort, so only the low 16
                    // bits are kept. For example, 65537 becomes 1.
                    Assign(ref i, pars);
                    Result.FanControlSystemGlobalId = (ushort)i;
                }
                else if (pars[0] == "SUPPLYAIRFAN")
                {                    
                    Assign(ref b, pars);
                    Result.SupplyAirFan = b;
                }
                else if (pars[0] == "LATCHOUTPUT")
                {                    
                    Assign(ref b, pars);
                    Result.OutputLatched = b;
                }
                else if (pars[0] == "LATCHOUTPUTSTOPRELAY")
                {                    
                    Assign(ref b, pars);
                    Result.OutputStopRelayLatched = b;
                }
                else if (pars[0] == "ENHANCED")
                {
                    Assign(ref b, pars);
                    Result.EnhancedFanControl = b;
                }
                else if (pars[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref i, pars);
                    Result.FaultDetectionTime = i;
                }
                else if (pars[0] == "ACTIVATION")
                {
                    Assign(ref b, pars);
                    Result.Activation = b;
                }
                else if (pars[0] == "FANPHASEFAULT")
                {
                    // The line holds a string key. The linked object comes from
                    // _Doc.FindFanPhaseFault, so the result depends on what the document already
                    // holds when this line is reached.
                    Assign(ref str, pars);
                    FanPhaseFault aux = _Doc.FindFanPhaseFault(str);
                    Result.FanPhaseFault = aux;
                }
                else if (pars[0] == "START")
                {
                    // A START line inside the unit opens a nested block named by pars[1], so such
                    // a line needs a second field. ReadOutputs reads the OUTPUTS block into the
                    // unit's output collection before this loop continues with the next line.
                    if (pars[1] == "OUTPUTS")
                    {
                        ReadOutputs(Result.GetOutputs());
                    }
                    else if (pars[1] == "INPUTS")
                    {
                        // The INPUTS block is stepped over line by line up to its END INPUTS line
                        // without reading any values. Its keys never reach the branches above, and
                        // the unit's inputs stay as constructed.
                        string[] parsInputs = pars;
                        while (CheckEnd(parsInputs, "INPUTS") == false)
                        {
                            parsInputs = NextLine();
                        }
                    }
                }
            }

            // Result is returned even when the loop stopped at end of input rather than at the END
            // tag, so a truncated file yields a partly filled unit.
            return Result;
        }

        /// <summary>
        /// Recognises the same keys as the 3361 reader plus SCI, which sets SequenceNumber. Unlike
        /// that reader, it parses the INPUTS block through ReadInputs into the unit's input
        /// collection.
        /// </summary>
        LoopUnit ReadMIO4461ForFanControl()
        {
            string str = string.Empty;
            bool b = false;
            uint i = 0;

            MIO4461ForFanControl Result = new MIO4461ForFanControl();

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "MIO4461FORFANCONTROL") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {
                    Assign(ref i, pars);
                    Result.Id = i;
                }
                else if (pars[0] == "SCI")
                {
                    Assign(ref i, pars);
                    Result.SequenceNumber = i;
                }
                else if (pars[0] == "SUPERVISED")
                {                    
                    Assign(ref b, pars);
                    Result.InputSupervised = b;
                }
                else if (pars[0] == "FANCONTROL")
                {                    
                    Assign(ref i, pars);
                    // Same 16-bit truncation as in the 3361 reader: the uint value is cut to
                    // ushort.
                    Result.FanControlSystemGlobalId = (ushort)i;                    
                }
                else if (pars[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref b, pars);
                    Result.SupplyAirFan = b;
                }
                else if (pars[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, pars);
                    Result.OutputLatched = b;
                }
                else if (pars[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref b, pars);
                    Result.OutputStopRelayLatched = b;
                }
                else if (pars[0] == "ENHANCED")
                {
                    Assign(ref b, pars);
                    Result.EnhancedFanControl = b;
                }
                else if (pars[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref i, pars);
                    Result.FaultDetectionTime = i;
                }
                else if (pars[0] == "ACTIVATION")
                {
                    Assign(ref b, pars);
                    Result.Activation = b;
                }
                else if (pars[0] == "FANPHASEFAULT")
                {
                    Assign(ref str, pars);
                    FanPhaseFault aux = _Doc.FindFanPhaseFault(str);
                    Result.FanPhaseFault = aux;
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "OUTPUTS")
                    {
                        ReadOutputs(Result.GetOutputs());
                    }
                    else if (pars[1] == "INPUTS")
                    {
                        ReadInputs(Result.GetInputs(), false);
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Beacon and light-indicator units recognise only NAME, ID and an OUTPUTS block. Lines
        /// with any other key, including START lines for other blocks, change nothing.
        /// </summary>
        LoopUnit ReadAddressableBeacon4380()
        {
            string str = string.Empty;
            uint Id = 0;

            AddressableBeacon4380 Result = new AddressableBeacon4380();

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "AB4380") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {                    
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref Id, pars);
                    Result.Id = Id;
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "OUTPUTS")
                    {
                        ReadOutputs(Result.GetOutputs());
                    }
                }
            }

            return Result;
        }

        LoopUnit ReadEnhancedLightIndicator4383()
        {
            string str = string.Empty;
            uint Id = 0;

            EnhancedLightIndicator4383 Result = new EnhancedLightIndicator4383();

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "LI4383") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {                    
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref Id, pars);
                    Result.Id = Id;
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "OUTPUTS")
                    {
                        ReadOutputs(Result.GetOutputs());
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Adds a SERIAL key to the beacon pattern. The saved text goes to the existing
        /// SerialNumber object's FromSaveString, so that object is filled in place rather than
        /// replaced.
        /// </summary>
        LoopUnit ReadLI4418()
        {
            string str = string.Empty;
            uint Id = 0;

            LI4418 Result = new LI4418();

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "LI4418") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {
                    Assign(ref Id, pars);
                    Result.Id = Id;
                }
                else if (pars[0] == "SERIAL")
                {
                    Assign(ref str, pars);
                    Result.SerialNumber.FromSaveString(str);
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "OUTPUTS")
                    {
                        ReadOutputs(Result.GetOutputs());
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// FREQ and VOL are read as booleans into Frequency and VolumeCoverage. The uint scratch UL
        /// serves both ID and SEQUENCENUMBER, and each value is copied out before the next key can
        /// overwrite it.
        /// </summary>
        LoopUnit ReadVAD4480()
        {
            string str = string.Empty;
            uint UL = 0;
            bool b = false;
            VisualAlarmDevice4480 Result = new VisualAlarmDevice4480();

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "VAD4480") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {
                    
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref UL, pars);
                    Result.Id = UL;
                }
                else if (pars[0] == "FREQ")
                {
                    
                    Assign(ref b, pars);
                    Result.Frequency = b;
                }
                else if (pars[0] == "VOL")
                {                    
                    Assign(ref b, pars);
                    Result.VolumeCoverage = b;
                }
                else if (pars[0] == "SEQUENCENUMBER")
                {                    
                    Assign(ref UL, pars);
                    Result.SequenceNumber = UL;
                }
                else if (pars[0] == "MLAR")
                {                    
                    Assign(ref b, pars);
                    Result.MLAR = b;
                } 
                else if (pars[0] == "SERIAL")
                {
                    Assign(ref str, pars);
                    Result.SerialNumber.FromSaveString(str);
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "OUTPUTS")
                    {
                        ReadOutputs(Result.GetOutputs());
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Sound-type keys are parsed into the int UL, while ID and SEQUENCENUMBER go through the
        /// uint i. Each scratch variable is used only for keys of its own numeric type.
        /// </summary>
        LoopUnit ReadVAD4482()
        {
            string str = string.Empty;
            int UL = 0;
            uint i = 0;
            bool b = false;
            VisualAlarmDeviceWithSiren4482 Result = new VisualAlarmDeviceWithSiren4482();

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "VAD4482") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {
                    
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref i, pars);
                    Result.Id = i;
                }
                else if (pars[0] == "FREQ")
                {
                    
                    Assign(ref b, pars);
                    Result.Frequency = b;
                }
                else if (pars[0] == "VOL")
                {                    
                    Assign(ref b, pars);
                    Result.VolumeCoverage = b;
                }
                else if (pars[0] == "SEQUENCENUMBER")
                {                    
                    Assign(ref i, pars);
                    Result.SequenceNumber = i;
                }
                else if (pars[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    
                    Assign(ref UL, pars);
                    Result.HighPrioritySoundType = UL;
                }
                else if (pars[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    
                    Assign(ref UL, pars);
                    Result.LowPrioritySoundType = UL;
                }
                else if (pars[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    
                    Assign(ref UL, pars);
                    Result.MediumPrioritySoundType = UL;
                }
                else if (pars[0] == "MLAR")
                {                    
                    Assign(ref b, pars);
                    Result.MLAR = b;
                }
                else if (pars[0] == "SERIAL")
                {
                    Assign(ref str, pars);
                    Result.SerialNumber.FromSaveString(str);
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "OUTPUTS")
                    {
                        ReadOutputs(Result.GetOutputs());
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// The closing tag is the bare number 4487, the same string ReadLoopUnits matched after
        /// START. Keys cover identity, sequence number, MLAR, serial and the three priority sound
        /// types.
        /// </summary>
        LoopUnit Read4487()
        {
            string str = string.Empty;
            int UL = 0;
            uint i = 0;
            bool b = false;
            SirenWithIsolator4487 Result = new SirenWithIsolator4487();

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "4487") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {
                    
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref i, pars);
                    Result.Id = i;
                }
                else if (pars[0] == "SEQUENCENUMBER")
                {                    
                    Assign(ref i, pars);
                    Result.SequenceNumber = i;
                }
                else if (pars[0] == "MLAR")
                {                    
                    Assign(ref b, pars);
                    Result.MLAR = b;
                }
                else if (pars[0] == "SERIAL")
                {
                    Assign(ref str, pars);
                    Result.SerialNumber.FromSaveString(str);
                }
                else if (pars[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    
                    Assign(ref UL, pars);
                    Result.HighPrioritySoundType = UL;
                }
                else if (pars[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    
                    Assign(ref UL, pars);
                    Result.LowPrioritySoundType = UL;
                }
                else if (pars[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    
                    Assign(ref UL, pars);
                    Result.MediumPrioritySoundType = UL;
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "OUTPUTS")
                    {
                        ReadOutputs(Result.GetOutputs());
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Reads identity, the three priority sound types and an OUTPUTS block. No SERIAL or
        /// SEQUENCENUMBER key is recognised for this unit, so such lines change nothing.
        /// </summary>
        LoopUnit Read4479()
        {
            string str = string.Empty;
            int UL = 0;
            uint i = 0;
            bool b = false;
            ASB4479 Result = new ASB4479();

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "4479") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {
                    
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref i, pars);
                    Result.Id = i;
                }
                else if (pars[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    
                    Assign(ref UL, pars);
                    Result.HighPrioritySoundType = UL;
                }
                else if (pars[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    
                    Assign(ref UL, pars);
                    Result.LowPrioritySoundType = UL;
                }
                else if (pars[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    
                    Assign(ref UL, pars);
                    Result.MediumPrioritySoundType = UL;
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "OUTPUTS")
                    {
                        ReadOutputs(Result.GetOutputs());
                    }
                }
                else if (pars[0] == "HIGHSOUND")
                {
                    
                    Assign(ref b, pars);
                    Result.LowPowerMode = b;
                }
            }

            return Result;
        }

        /// <summary>
        /// Builds the unit's item list from nested blocks in file order. Each SUPINPUT, INPUT,
        /// RELAYOUTPUT or SUPERVISEDVOLTAGEOUTPUT block becomes a new object that is read, given
        /// Result as parent and appended to Items. For example, blocks INPUT, INPUT, RELAYOUTPUT
        /// give three entries in that order.
        /// </summary>
        LoopUnit ReadGeneric()
        {
            string str = string.Empty;
            uint i = 0;

            GenericEightInEightOut Result = new GenericEightInEightOut();

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "GENERIC") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {                    
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref i, pars);
                    Result.Id = i;
                }
                else if (pars[0] == "SEQUENCENUMBER")
                {                    
                    Assign(ref i, pars);
                    Result.SequenceNumber = i;
                }
                else if (pars[0] == "TEMPLATE")
                {                    
                    // TEMPLATE stores only the template's name string; no template is looked up at
                    // this point.
                    Assign(ref str, pars);
                    Result.TemplateName = str;
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "SUPINPUT")
                    {
                        SupervisedInput aux = new SupervisedInput();
                        ReadSupervisedInput(aux, false);
                        // The parent link is set after the item's own reader has returned, so that
                        // reader runs before the item is attached to Result.
                        aux.Parent = Result;
                        Result.Items.Add(aux);
                    }
                    else if (pars[1] == "INPUT")
                    {
                        Input aux = new Input();
                        ReadInput(aux, false);
                        aux.Parent = Result;
                        Result.Items.Add(aux);
                    }
                    else if (pars[1] == "RELAYOUTPUT")
                    {
                        // Both output kinds are read by the same ReadOutput; only the constructed
                        // type differs.
                        RelayOutput aux = new RelayOutput();
                        ReadOutput(aux);
                        aux.Parent = Result;
                        Result.Items.Add(aux);
                    }
                    else if (pars[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    {
                        SupervisedVoltageOutput aux = new SupervisedVoltageOutput();
                        ReadOutput(aux);
                        aux.Parent = Result;
                        Result.Items.Add(aux);
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Reads a LOOPUNITS block. Each START line picks a reader by the tag in pars[1], that
        /// reader consumes lines through its matching END, and the returned unit is linked to
        /// theLoop and registered with _Doc. Lines other than START are passed over at this level.
        /// </summary>
        void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
        {
            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "LOOPUNITS") == false; pars = NextLine())
            {
                if (pars[0] == "START")
                {
                    LoopUnit LoopUnit = null;
                    // Tags for the codes 101 to 108 come from GetStartEndTag rather than literals.
                    // Codes 105 to 108 go to ReadDalrinorKeyLEDUnit and 101 to 104 go to
                    // ReadDalrinorIOUnit, each reader receiving its code.
                    if (pars[1] == GetStartEndTag(105))
                    {
                        LoopUnit = ReadDalrinorKeyLEDUnit(105);
                    }
                    else if (pars[1] == GetStartEndTag(106))
                    {
                        LoopUnit = ReadDalrinorKeyLEDUnit(106);
                    } 
                    else if (pars[1] == GetStartEndTag(107))
                    {
                        LoopUnit = ReadDalrinorKeyLEDUnit(107);
                    }       
                    else if (pars[1] == GetStartEndTag(108))
                    {
                        LoopUnit = ReadDalrinorKeyLEDUnit(108);
                    }
                    else if (pars[1] == GetStartEndTag(104))
                    {
                        LoopUnit = ReadDalrinorIOUnit(104);
                    }
                    else if (pars[1] == GetStartEndTag(103))
                    {
                        LoopUnit = ReadDalrinorIOUnit(103);
                    }
                    else if (pars[1] == GetStartEndTag(102))
                    {
                        LoopUnit = ReadDalrinorIOUnit(102);
                    }
                    else if (pars[1] == GetStartEndTag(101))
                    {
                        LoopUnit = ReadDalrinorIOUnit(101);
                    }
                    else if (pars[1] == "GENERIC")
                    {
                        LoopUnit = ReadGeneric();
                    }
                    else if (pars[1] == "EXITLIGHT")
                    {
                        LoopUnit = ReadExitLight();
                    }
                    else if (pars[1] == "VAD4480")
                    {
                        LoopUnit = ReadVAD4480();
                    }
                    else if (pars[1] == "4487")
                    {
                        LoopUnit = Read4487();
                    }
                    else if (pars[1] == "4479")
                    {
                        LoopUnit = Read4479();
                    }
                    else if (pars[1] == "VAD4482")
                    {
                        LoopUnit = ReadVAD4482();
                    }
                    else if (pars[1] == "SU14471")
                    {
                        LoopUnit = ReadSU14471();
                    }
                    else if (pars[1] == "CODETECTOR")
                    {
                        LoopUnit = ReadCODetector();
                    }
                    else if (pars[1] == "AAFC")
                    {
                        LoopUnit = ReadAAFC();
                    }
                    else if (pars[1] == "WAAFC")
                    {
                        LoopUnit = ReadWirelessAAFC();
                    }
                    else if (pars[1] == "OPT4301")
                    {
                        LoopUnit = ReadOPT4301();
                    }
                    else if (pars[1] == "AMD4400")
                    {
                        LoopUnit = ReadAMD4400();
                    }
                    else if (pars[1] == "AMD4400i")
                    {
                        LoopUnit = ReadAMD4400i();
                    }
                    else if (pars[1] == "OPT4401")
                    {
                        LoopUnit = ReadOPT4401();
                    }
                    else if (pars[1] == "OPT4401i")
                    {
                        LoopUnit = ReadOPT4401i();
                    }
                    else if (pars[1] == "ADB2330")
                    {
                        LoopUnit = ReadADB2330();
                    }
                    else if (pars[1] == "ION2300")
                    {
                        LoopUnit = ReadION2300();
                    }
                    else if (pars[1] == "OPT2304")
                    {
                        LoopUnit = ReadOPT2304();
                    }
                    else if (pars[1] == "AHD3308")
                    {
                        LoopUnit = ReadAHD3308();
                    }
                    else if (pars[1] == "AHD2340_2341")
                    {
                        LoopUnit = ReadAHD2340_2341();
                    }
                    else if (pars[1] == "AMD4300")
                    {
                        LoopUnit = ReadAMD4300();
                    }
                    else if (pars[1] == "MCP3333")
                    {
                        LoopUnit = ReadMCP3333();
                    }
                    else if (pars[1] == "MCP2333")
                    {
                        LoopUnit = ReadMCP2333();
                    }
                    else if (pars[1] == "MCP4333")
                    {
                        LoopUnit = ReadMCP4333();
                    }
                    else if (pars[1] == "ZI12821")
                    {
                        LoopUnit = ReadZI12821();
                    }
                    else if (pars[1] == "SCI4370")
                    {
                        LoopUnit = ReadSCI4370();
                    }
                    else if (pars[1] == "SCI4415")
                    {
                        LoopUnit = ReadSCI4415();
                    }
                    else if (pars[1] == "DALRINOR1204")
                    {
                        LoopUnit = ReadDalrinor1204();
                    }
                    else if (pars[1] == "EPS3366")
                    {
                        LoopUnit = ReadEPS3366();
                    }
                    else if (pars[1] == "EPS4466")
                    {
                        LoopUnit = ReadEPS4466();
                    }
                    else if (pars[1] == "SU23364")
                    {
                        LoopUnit = ReadSU23364();
                    }
                    else if (pars[1] == "SU24464")
                    {
                        LoopUnit = ReadSU24464();
                    }
                    else if (pars[1] == "ASI3377")
                    {
                        LoopUnit = ReadASI3377();
                    }
                    else if (pars[1] == "ASI4477")
                    {
                        LoopUnit = ReadASI4477();
                    }
                    else if (pars[1] == "ASB3378")
                    {
                        LoopUnit = ReadASB3378();
                    }
                    else if (pars[1] == "ASB3379")
                    {
                        LoopUnit = ReadASB3379();
                    }
                    else if (pars[1] == "MIO3361")
                    {
                        LoopUnit = ReadMIO3361();
                    }
                    else if (pars[1] == "IO4462")
                    {
                        LoopUnit = ReadIO4462();
                    }
                    else if (pars[1] == "MIO4461")
                    {
                        LoopUnit = ReadMIO4461();
                    }
                    else if (pars[1] == "MIO3361FORFANCONTROL")
                    {
                        LoopUnit = ReadMIO3361ForFanControl();
                    }
                    else if (pars[1] == "MIO4461FORFANCONTROL")
                    {
                        LoopUnit = ReadMIO4461ForFanControl();
                    }
                    else if (pars[1] == "AB4380")
                    {
                        LoopUnit = ReadAddressableBeacon4380();
                    }
                    else if (pars[1] == "LI4383")
                    {
                        LoopUnit = ReadEnhancedLightIndicator4383();
                    }
                    else if (pars[1] == "LI4418")
                    {
                        LoopUnit = ReadLI4418();
                    }
                    else if (pars[1] == "4601")
                    {
                        LoopUnit = Read4601();
                    }
                    else if (pars[1] == "4610")
                    {
                        LoopUnit = Read4610();
                    }
                    else if (pars[1] == "4614")
                    {
                        LoopUnit = Read4614();
                    }
                    else if (pars[1] == "ASPECTLAZEER")
                    {
                        LoopUnit = ReadAspectLazeer();
                    }
                    else if (pars[1] == "ASPECTNITROGRIZZLE")
                    {
                        LoopUnit = ReadAspectNitroGrizzle();
                    }
                    else if (pars[1] == "REPEATER4585")
                    {
                        // Only the repeater reader receives theLoop, because it sets its own
                        // parent before reading the loop nested inside it.
                        LoopUnit = ReadRepeater4585(theLoop);
                    }

                    // A tag matching no branch leaves LoopUnit null, so nothing is registered. The
                    // lines of that unknown block are then read by this same loop, which acts only
                    // on START lines until END LOOPUNITS.
                    if (LoopUnit != null)
                    {
                        // Parent is cast from ILoop to EBLObject. In the calls shown here, theLoop
                        // is a Loop or a Repeater4585; an ILoop that does not derive from
                        // EBLObject would make this cast throw InvalidCastException.
                        LoopUnit.Parent = (EBLObject)theLoop;
                        // Each unit is handed to _Doc.AddSerializing together with this serializer
                        // rather than added here directly to the LoopUnits collection.
                        _Doc.AddSerializing(this, LoopUnit);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a repeater unit, which holds its own LOOP block. ReadLoop(Result) treats the
        /// repeater as the loop and recurses into ReadLoopUnits, so units inside it get the
        /// repeater as Parent. The depth of nesting follows the file.
        /// </summary>
        LoopUnit ReadRepeater4585(ILoop loop)
        {
            string str = string.Empty;
            uint i = 0;

            Repeater4585 Result = new Repeater4585(_Doc);
            // Set before the nested loop is read, so the repeater already points at its outer loop
            // while its own units are read. ReadLoopUnits later assigns the same value again.
            Result.Parent = (EBLObject)loop;
            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "REPEATER4585") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {
                    
                    Assign(ref str, pars);
                    Result.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref i, pars);
                    Result.Id = i;
                }
                else if (pars[0] == "SEQUENCENUMBER")
                {                    
                    Assign(ref i, pars);
                }
                else if (pars[0] == "SERIAL")
                {
                    
                    Assign(ref str, pars);
                    Result.SerialNumber.FromSaveString(str);
                }
                else if (pars[0] == "SUBLOOPNUMBER")
                {                    
                    // SUBLOOPNUMBER reuses i. Each value is copied out at once, so sharing i with
                    // ID and SEQUENCENUMBER does not mix their values.
                    Assign(ref i, pars);
                    Result.SubLoopNumber = i;
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "LOOP")
                    {
                        ReadLoop(Result);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Writes one loop as a START LOOP block, with its keys one tab deeper than Indent and the
        /// loop units after them; ReadLoop reads the same keys back. For an Indent of one tab, the
        /// lines begin with one tab for START LOOP and two tabs for NAME.
        /// </summary>
        void WriteLoop(ILoop L, string Indent)
        {
            WL(Indent + "START LOOP");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id.ToString());
            // DisableAtStartup goes through bool.ToString, giving True or False.
            WL(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());

            // Consumption keys are written only when a resistance differs from 24.5 or a length or
            // LED count is above zero. A loop holding those values leaves the keys out, and
            // ReadLoop then keeps whatever the loop object already holds for them.
            if (L.Consumption.CableResistance != 24.5f)
            {
                // Floats use ToString under the current culture, so on a comma-decimal culture
                // 24.7 is written as 24,7.
                WL(Indent + "\tCRESISTANCE " + L.Consumption.CableResistance.ToString());
            }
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
            // NumberOf2218 is saved under the key NUMBEROFEXTLEDS, and ReadLoop maps that key back
            // to the same property.
            if (L.Consumption.NumberOf2218 > 0)
            {
                WL(Indent + "\tNUMBEROFEXTLEDS " + L.Consumption.NumberOf2218.ToString());
            }

            // Units are written after all key lines and before END LOOP, one tab deeper than the
            // loop's own keys.
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            WL(Indent + "END LOOP");
        }

        /// <summary>
        /// Writes the loops in collection order. ReadLoops relies on that order to put each block
        /// back into the loop with the same index.
        /// </summary>
        void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START LOOPS");
            foreach (Loop L in Loops)
            {
                WriteLoop(L, Indent + "\t");
            }
            WL(Indent + "END LOOPS");
        }

        /// <summary>
        /// Writes a loop's IO matrix boards under an IOM block that repeats the loop's NAME and ID.
        /// ReadIOM sets Name and Id again from these lines.
        /// </summary>
        void WriteIOM(ILoop L, string Indent)
        {
            WL(Indent + "START IOM");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id.ToString());
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            WL(Indent + "END IOM");
        }

        /// <summary>
        /// Uses the same order as WriteLoops, one IOM block per loop, so on read the Nth IOM block
        /// belongs to the Nth loop.
        /// </summary>
        void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START IOMS");
            foreach (Loop L in Loops)
            {
                WriteIOM(L, Indent + "\t");
            }
            WL(Indent + "END IOMS");
        }

        /// <summary>
        /// Fills an existing loop object from key lines until END LOOP, so keys omitted by
        /// WriteLoop keep the object's current values. Used both for panel loops and for the loop
        /// inside a repeater.
        /// </summary>
        void ReadLoop(ILoop L)
        {
            string str = string.Empty;
            uint Id = 0;
            bool b = false;
            // The float f holds the float Consumption keys, and the uint Id holds ID, FLINELENGTH
            // and NUMBEROFEXTLEDS.
            float f = 0.0f;

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "LOOP") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {                    
                    Assign(ref str, pars);
                    L.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref Id, pars);
                    L.Id = Id;
                }
                else if (pars[0] == "DISABLE")
                {                    
                    Assign(ref b, pars);
                    L.DisableAtStartup = b;
                }
                else if (pars[0] == "CRESISTANCE")
                {                    
                    Assign(ref f, pars);
                    L.Consumption.CableResistance = f;
                }
                else if (pars[0] == "CLENGTHUPPER")
                {                    
                    Assign(ref f, pars);
                    L.Consumption.CableLengthUpperValue = f;
                }
                else if (pars[0] == "CLENGTHLOWER")
                {                    
                    Assign(ref f, pars);
                    L.Consumption.CableLengthLowerValue = f;
                }
                else if (pars[0] == "FLINERESISTANCE")
                {                    
                    Assign(ref f, pars);
                    L.Consumption.FeederLineResistance = f;
                }
                else if (pars[0] == "FLINELENGTH")
                {                    
                    // FLINELENGTH is parsed as an unsigned integer through the Id scratch, unlike
                    // the float cable lengths above it.
                    Assign(ref Id, pars);
                    L.Consumption.FeederLineLength = Id;
                }
                else if (pars[0] == "NUMBEROFEXTLEDS")
                {                    
                    Assign(ref Id, pars);
                    L.Consumption.NumberOf2218 = Id;
                }
                else if (pars[0] == "START")
                {
                    if (pars[1] == "LOOPUNITS")
                    {
                        // L is passed both as the owner of LoopUnits and as the parent for each
                        // unit read.
                        ReadLoopUnits(L.LoopUnits, L);
                    }
                }
            }
        }

        /// <summary>
        /// Each line reached at this level is taken as the start of the next loop block, and its
        /// contents are read into Loops[0], Loops[1] and so on; the line itself is not inspected.
        /// The collection must already hold at least as many loops as the file has LOOP blocks.
        /// With two blocks, indices 0 and 1 are filled and i ends at 2.
        /// </summary>
        void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int i = 0;
            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "LOOPS") == false; pars = NextLine())
            {
                // ReadLoop consumes lines through END LOOP, so the next NextLine here returns the
                // following START LOOP or END LOOPS.
                ReadLoop(Loops[i++]);
            }
        }

        /// <summary>
        /// Reads an IOM block into an existing loop. NAME and ID overwrite the loop's own Name and
        /// Id, and the IOMATRIXBOARDS block is read into its IOMatrixBoards with the loop as owner.
        /// </summary>
        void ReadIOM(ILoop L)
        {
            string str = string.Empty;
            uint Id = 0;

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "IOM") == false; pars = NextLine())
            {
                if (pars[0] == "NAME")
                {                    
                    Assign(ref str, pars);
                    L.Name = str;
                }
                else if (pars[0] == "ID")
                {                    
                    Assign(ref Id, pars);
                    L.Id = Id;
                }
                else if (pars[0] == "START")
                {
                    // Nested START blocks other than IOMATRIXBOARDS change nothing here.
                    if (pars[1] == "IOMATRIXBOARDS")
                    {
                        ReadIOMatrixBoards(L.IOMatrixBoards, L);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ReadLoops: each line at this level starts the next IOM block, which goes to the
        /// loop with the next index. Blocks are matched to loops by position, not by ID.
        /// </summary>
        void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int i = 0;
            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "IOMS") == false; pars = NextLine())
            {
                ReadIOM(Loops[i++]);
            }
        }

        /// <summary>
        /// Reads a DETLINE block into a new DETLine: the line type by enum name, the short-circuit
        /// alarm flag, and an optional zone-line alarm point.
        /// </summary>
        DETLine ReadDETLine()
        {
            DETLine DetLine = new DETLine();
            bool b = false;

            for (string[] pars = NextLine(); pars != null && pars.Length > 0 && CheckEnd(pars, "DETLINE") == false; pars = NextLine())
            {
                if (pars[0] == "TYPE")
                {
                    // Enum.Parse matches the name case-sensitively and throws ArgumentException
                    // for a name not in eDETLineType. A TYPE line with no value field fails on
                    // pars[1] before that.
                    DetLine.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), pars[1]);
                }
                else if (pars[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref b, pars);
                    DetLine.AlarmWhenShortCircuit = b;
                }             
                else if (pars[0] == "START")
                {
                    if (pars[1] == "ZONELINEALARMPOINT")
                    {
                        // The alarm point is created with its parent link already set before
                        // ReadZoneLineAlarmPoint fills it. A second ZONELINEALARMPOINT block would
                        // replace the first.
                        DetLine.DETAlarmPoint = new ZoneLineAlarmPoint()
                        {
                            Parent = DetLine
                        };
                        ReadZoneLineAlarmPoint(DetLine.DETAlarmPoint);
                    }
                }
            }

            return DetLine;
        }
    }
}
