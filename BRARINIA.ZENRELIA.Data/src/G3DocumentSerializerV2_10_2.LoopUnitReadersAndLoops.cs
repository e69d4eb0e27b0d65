/*
 * Reads loop units and loops from a line-based text format and writes loops and IO matrix blocks
 * back out in the same START/END style. Each reader pulls token arrays from NextLine and matches
 * the first token against keyword tags. It parses the value with Assign into a shared local,
 * copies it onto a new object, and stops at its END tag via CheckEnd, at an empty token array or
 * at end of input. ReadLoop takes the loop-level keys and hands a START LOOPUNITS block to
 * ReadLoopUnits, which sends each START tag to a per-type reader, parents the result to the loop
 * and registers it through _Doc.AddSerializing. A repeater holds its own loop, so ReadRepeater4585
 * calls back into ReadLoop and reading can recurse to any nesting depth.
 */
using ICSharpCode.SharpZipLib.Zip;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer
    {
        #region LoopUnits

        /// <summary>
        /// Builds a fan-control MIO3361 unit from the lines up to its MIO3361FORFANCONTROL end tag.
        /// Each recognised keyword parses its value through Assign and copies it to the unit.
        /// Unknown keywords fall through every branch and are ignored, so keys may come in any
        /// order and a repeated key overwrites the earlier value.
        /// </summary>
        private LoopUnit ReadMIO3361ForFanControl()
        {
            // These locals are reused for every key of their type; Assign fills them by reference
            // from the current token array just before each copy.
            string s = string.Empty;
            bool b = false;
            uint u = 0;

            MIO3361ForFanControl newUnit = new MIO3361ForFanControl();

            // The loop stops on null from NextLine, on an empty token array, or when CheckEnd
            // matches this unit's end tag; in each case the unit built so far is returned.
            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "MIO3361FORFANCONTROL"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "SUPERVISED")
                {
                    Assign(ref b, mstr);
                    newUnit.InputSupervised = b;
                }
                else if (mstr[0] == "FANCONTROL")
                {
                    // The parsed uint is narrowed to ushort; in an unchecked context a value above
                    // 65535 wraps, so 70000 would become 4464.
                    Assign(ref u, mstr);
                    newUnit.FanControlSystemGlobalId = (ushort)u;
                }
                else if (mstr[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref b, mstr);
                    newUnit.SupplyAirFan = b;
                }
                else if (mstr[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, mstr);
                    newUnit.OutputLatched = b;
                }
                else if (mstr[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref b, mstr);
                    newUnit.OutputStopRelayLatched = b;
                }
                else if (mstr[0] == "ENHANCED")
                {
                    Assign(ref b, mstr);
                    newUnit.EnhancedFanControl = b;
                }
                else if (mstr[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref u, mstr);
                    newUnit.FaultDetectionTime = u;
                }
                else if (mstr[0] == "ACTIVATION")
                {
                    Assign(ref b, mstr);
                    newUnit.Activation = b;
                }
                else if (mstr[0] == "FANPHASEFAULT")
                {
                    Assign(ref s, mstr);
                    // The saved text is turned into an object by the document's FindFanPhaseFault
                    // lookup, so the result depends on what _Doc holds at the moment this unit is
                    // read.
                    newUnit.FanPhaseFault = _Doc.FindFanPhaseFault(s);
                }

                else if (mstr[0] == "START")
                {
                    // START lines are indexed at mstr[1], so each START line needs a second token
                    // naming its block.
                    if (mstr[1] == "OUTPUTS")
                    {
                        // ReadOutputs fills the collection returned by GetOutputs; the next
                        // NextLine in this loop continues after whatever lines ReadOutputs
                        // consumed.
                        ReadOutputs(newUnit.GetOutputs());
                    }
                    else if (mstr[1] == "INPUTS")
                    {
                        // The INPUTS block is read and discarded. The first check is made on the
                        // START INPUTS line itself, then lines are fetched until CheckEnd matches
                        // the INPUTS end tag. This leaves the outer loop past the block so its
                        // lines are not taken as unit keys; nothing from it is stored on this
                        // unit.
                        for (; !CheckEnd(mstr, "INPUTS"); mstr = NextLine())
                        {
                        }
                    }
                }
            }

            // The unit is returned even when input ran out before the end tag, holding only the
            // keys read so far.
            return newUnit;
        }

        /// <summary>
        /// Reads a fan-control MIO4461 unit. Beyond the keys of the MIO3361 variant it also takes
        /// SCI and SERIAL, and it reads its INPUTS block into the unit instead of skipping it.
        /// </summary>
        private LoopUnit ReadMIO4461ForFanControl()
        {
            string s = string.Empty;
            bool b = false;
            uint u = 0;

            MIO4461ForFanControl newUnit = new MIO4461ForFanControl();

            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "MIO4461FORFANCONTROL"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "SCI")
                {
                    Assign(ref u, mstr);
                    // The SCI key fills SequenceNumber here, while the other readers in this class
                    // use the SEQUENCENUMBER key for that property.
                    newUnit.SequenceNumber = u;
                }
                else if (mstr[0] == "SERIAL")
                {
                    Assign(ref s, mstr);
                    // The serial text is handed to the unit's own SerialNumber object through
                    // FromSaveString instead of being assigned, so that object's parsing rules
                    // decide the result.
                    newUnit.SerialNumber.FromSaveString(s);
                }

                else if (mstr[0] == "SUPERVISED")
                {
                    Assign(ref b, mstr);
                    newUnit.InputSupervised = b;
                }
                else if (mstr[0] == "FANCONTROL")
                {
                    Assign(ref u, mstr);
                    newUnit.FanControlSystemGlobalId = (ushort)u;
                }
                else if (mstr[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref b, mstr);
                    newUnit.SupplyAirFan = b;
                }
                else if (mstr[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, mstr);
                    newUnit.OutputLatched = b;
                }
                else if (mstr[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref b, mstr);
                    newUnit.OutputStopRelayLatched = b;
                }
                else if (mstr[0] == "ENHANCED")
                {
                    Assign(ref b, mstr);
                    newUnit.EnhancedFanControl = b;
                }
                else if (mstr[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref u, mstr);
                    newUnit.FaultDetectionTime = u;
                }
                else if (mstr[0] == "ACTIVATION")
                {
                    Assign(ref b, mstr);
                    newUnit.Activation = b;
                }
                else if (mstr[0] == "FANPHASEFAULT")
                {
                    Assign(ref s, mstr);
                    newUnit.FanPhaseFault = _Doc.FindFanPhaseFault(s);
                }

                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "OUTPUTS")
                    {
                        ReadOutputs(newUnit.GetOutputs());
                    }
                    else if (mstr[1] == "INPUTS")
                    {
                        // ReadInputs gets the unit's input collection and false as its second
                        // argument, the same value ReadGeneric passes to ReadInput and
                        // ReadSupervisedInput.
                        ReadInputs(newUnit.GetInputs(), false);
                    }
                }
            }

            return newUnit;
        }

        /// <summary>
        /// Reads an AB4380 beacon with only NAME, ID and an OUTPUTS block. A START line naming any
        /// other block is ignored, and the lines inside that block are then tested against the keys
        /// above.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string s = string.Empty;
            uint u = 0;

            AddressableBeacon4380 newUnit = new AddressableBeacon4380();

            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "AB4380"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "OUTPUTS")
                    {
                        ReadOutputs(newUnit.GetOutputs());
                    }
                }
            }

            return newUnit;
        }

        /// <summary>
        /// Reads a VAD4381 device; it has the same shape as the beacon reader plus a SEQUENCENUMBER
        /// key.
        /// </summary>
        private LoopUnit ReadVisualAlarmDevice4381()
        {
            string s = string.Empty;
            uint u = 0;

            VisualAlarmDevice4381 newUnit = new VisualAlarmDevice4381();

            // The end tag VAD4381 is the same text ReadLoopUnits matched on the START line, so the
            // pair must stay in step if either is renamed.
            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "VAD4381"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "SEQUENCENUMBER")
                {
                    Assign(ref u, mstr);
                    newUnit.SequenceNumber = u;
                }
                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "OUTPUTS")
                    {
                        ReadOutputs(newUnit.GetOutputs());
                    }
                }
            }

            return newUnit;
        }

        /// <summary>
        /// Reads an LI4383 indicator from NAME, ID and an OUTPUTS block, stopping at the LI4383 end
        /// tag.
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            string s = string.Empty;
            uint u = 0;

            EnhancedLightIndicator4383 newUnit = new EnhancedLightIndicator4383();

            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "LI4383"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "OUTPUTS")
                    {
                        ReadOutputs(newUnit.GetOutputs());
                    }
                }
            }

            return newUnit;
        }

        /// <summary>
        /// Reads an LI4418 indicator; it adds a SERIAL key, parsed by the unit's SerialNumber
        /// object, to the beacon-style keys.
        /// </summary>
        private LoopUnit ReadLI4418()
        {
            string s = string.Empty;
            uint u = 0;

            LI4418 newUnit = new LI4418();

            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "LI4418"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "SERIAL")
                {
                    Assign(ref s, mstr);
                    newUnit.SerialNumber.FromSaveString(s);
                }
                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "OUTPUTS")
                    {
                        ReadOutputs(newUnit.GetOutputs());
                    }
                }
            }

            return newUnit;
        }

        /// <summary>
        /// Reads a VAD4480 device with serial, sequence number, MLAR flag and two boolean settings
        /// besides its outputs.
        /// </summary>
        private LoopUnit ReadVAD4480()
        {
            string s = string.Empty;
            uint u = 0;
            bool b = false;

            VisualAlarmDevice4480 newUnit = new VisualAlarmDevice4480();

            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "VAD4480"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "FREQ")
                {
                    // FREQ and VOL go through the bool overload of Assign, so each stores one of
                    // two settings rather than a numeric frequency or volume.
                    Assign(ref b, mstr);
                    newUnit.Frequency = b;
                }
                else if (mstr[0] == "VOL")
                {
                    Assign(ref b, mstr);
                    newUnit.VolumeCoverage = b;
                }
                else if (mstr[0] == "SEQUENCENUMBER")
                {
                    Assign(ref u, mstr);
                    newUnit.SequenceNumber = u;
                }
                else if (mstr[0] == "MLAR")
                {
                    Assign(ref b, mstr);
                    newUnit.MLAR = b;
                }
                else if (mstr[0] == "SERIAL")
                {
                    Assign(ref s, mstr);
                    newUnit.SerialNumber.FromSaveString(s);
                }
                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "OUTPUTS")
                    {
                        ReadOutputs(newUnit.GetOutputs());
                    }
                }
            }

            return newUnit;
        }

        /// <summary>
        /// Reads a VAD4482 device; on top of the VAD4480 keys it takes three priority sound types
        /// as ints.
        /// </summary>
        private LoopUnit ReadVAD4482()
        {
            string s = string.Empty;
            int i = 0;
            uint u = 0;
            bool b = false;

            VisualAlarmDeviceWithSiren4482 newUnit = new VisualAlarmDeviceWithSiren4482();

            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "VAD4482"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "FREQ")
                {
                    Assign(ref b, mstr);
                    newUnit.Frequency = b;
                }
                else if (mstr[0] == "VOL")
                {
                    Assign(ref b, mstr);
                    newUnit.VolumeCoverage = b;
                }
                else if (mstr[0] == "SEQUENCENUMBER")
                {
                    Assign(ref u, mstr);
                    newUnit.SequenceNumber = u;
                }
                else if (mstr[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Sound types are parsed with the int overload of Assign and copied unchanged;
                    // no range check is made here.
                    Assign(ref i, mstr);
                    newUnit.HighPrioritySoundType = i;
                }
                else if (mstr[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, mstr);
                    newUnit.LowPrioritySoundType = i;
                }
                else if (mstr[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, mstr);
                    newUnit.MediumPrioritySoundType = i;
                }
                else if (mstr[0] == "MLAR")
                {
                    Assign(ref b, mstr);
                    newUnit.MLAR = b;
                }
                else if (mstr[0] == "SERIAL")
                {
                    Assign(ref s, mstr);
                    newUnit.SerialNumber.FromSaveString(s);
                }
                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "OUTPUTS")
                    {
                        ReadOutputs(newUnit.GetOutputs());
                    }
                }
            }

            return newUnit;
        }

        /// <summary>
        /// Reads a 4487 siren unit with sequence number, MLAR flag, serial and the three priority
        /// sound types.
        /// </summary>
        private LoopUnit Read4487()
        {
            string s = string.Empty;
            int i = 0;
            uint u = 0;
            bool b = false;

            SirenWithIsolator4487 newUnit = new SirenWithIsolator4487();

            // The end tag is the bare number 4487, the same text as the START 4487 line
            // ReadLoopUnits dispatches on.
            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "4487"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "SEQUENCENUMBER")
                {
                    Assign(ref u, mstr);
                    newUnit.SequenceNumber = u;
                }
                else if (mstr[0] == "MLAR")
                {
                    Assign(ref b, mstr);
                    newUnit.MLAR = b;
                }
                else if (mstr[0] == "SERIAL")
                {
                    Assign(ref s, mstr);
                    newUnit.SerialNumber.FromSaveString(s);
                }
                else if (mstr[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, mstr);
                    newUnit.HighPrioritySoundType = i;
                }
                else if (mstr[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, mstr);
                    newUnit.LowPrioritySoundType = i;
                }
                else if (mstr[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, mstr);
                    newUnit.MediumPrioritySoundType = i;
                }
                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "OUTPUTS")
                    {
                        ReadOutputs(newUnit.GetOutputs());
                    }
                }
            }

            return newUnit;
        }

        /// <summary>
        /// Reads an ASB4479 unit from NAME, ID, three priority sound types, an OUTPUTS block and
        /// one boolean flag.
        /// </summary>
        private LoopUnit Read4479()
        {
            string s = string.Empty;
            int i = 0;
            uint u = 0;
            bool b = false;

            ASB4479 newUnit = new ASB4479();

            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "4479"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, mstr);
                    newUnit.HighPrioritySoundType = i;
                }
                else if (mstr[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, mstr);
                    newUnit.LowPrioritySoundType = i;
                }
                else if (mstr[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, mstr);
                    newUnit.MediumPrioritySoundType = i;
                }
                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "OUTPUTS")
                    {
                        ReadOutputs(newUnit.GetOutputs());
                    }
                }
                else if (mstr[0] == "HIGHSOUND")
                {
                    Assign(ref b, mstr);
                    newUnit.LowPowerMode = b;
                }
            }

            return newUnit;
        }

        /// <summary>
        /// Builds a GenericEightInEightOut from a TEMPLATE name and a list of child blocks. Each
        /// known child START block creates a new input or output, reads it, sets its Parent to this
        /// unit and appends it to Items. Items therefore keeps the order in which the blocks
        /// appear.
        /// </summary>
        private LoopUnit ReadGeneric()
        {
            string s = string.Empty;
            uint u = 0;

            GenericEightInEightOut newUnit = new GenericEightInEightOut();

            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "GENERIC"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "SEQUENCENUMBER")
                {
                    Assign(ref u, mstr);
                    newUnit.SequenceNumber = u;
                }
                else if (mstr[0] == "TEMPLATE")
                {
                    Assign(ref s, mstr);
                    // Only the saved name is stored; no template lookup happens while reading.
                    newUnit.TemplateName = s;
                }
                else if (mstr[0] == "START")
                {
                    // A START tag not listed below adds nothing; that block's lines are then
                    // tested as keys of this unit until the GENERIC end tag.
                    if (mstr[1] == "SUPINPUT")
                    {
                        SupervisedInput newInput = new SupervisedInput();
                        // The child reader consumes the block up to its own end tag, and Parent is
                        // set only after it returns, so the reader works on an item that has no
                        // parent yet.
                        ReadSupervisedInput(newInput, false);
                        newInput.Parent = newUnit;
                        newUnit.Items.Add(newInput);
                    }
                    else if (mstr[1] == "INPUT")
                    {
                        Input newInput = new Input();
                        ReadInput(newInput, false);
                        newInput.Parent = newUnit;
                        newUnit.Items.Add(newInput);
                    }
                    else if (mstr[1] == "RELAYOUTPUT")
                    {
                        RelayOutput newOutput = new RelayOutput();
                        // Relay and supervised voltage outputs share ReadOutput; only the object
                        // type created before the call differs.
                        ReadOutput(newOutput);
                        newOutput.Parent = newUnit;
                        newUnit.Items.Add(newOutput);
                    }
                    else if (mstr[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    {
                        SupervisedVoltageOutput newOutput = new SupervisedVoltageOutput();
                        ReadOutput(newOutput);
                        newOutput.Parent = newUnit;
                        newUnit.Items.Add(newOutput);
                    }
                }
            }

            return newUnit;
        }

        #endregion


        /// <summary>
        /// Reads the LOOPUNITS block of a loop. Each START line is matched against the known unit
        /// tags, and the matching reader consumes that unit's lines. The finished unit is parented
        /// to theLoop and registered with _Doc through AddSerializing. An unrecognised tag leaves
        /// newUnit null, so nothing is added for it.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
        {
            // Same stop rules as the unit readers: null, an empty token array or the LOOPUNITS end
            // tag ends the list, and lines other than START are ignored here.
            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "LOOPUNITS"); mstr = NextLine())
            {
                if (mstr[0] == "START")
                {
                    // Declared inside the START branch, so each START line starts from null and
                    // cannot pick up the unit built for an earlier line.
                    LoopUnit newUnit = null;

                    // The Dalrinor tags come from GetStartEndTag with a numeric code rather than a
                    // literal. The same code is passed to the reader so it can find the matching
                    // END tag.
                    if (mstr[1] == GetStartEndTag(105u))
                    {
                        newUnit = ReadDalrinorKeyLEDUnit(105u);
                    }
                    else if (mstr[1] == GetStartEndTag(106u))
                    {
                        newUnit = ReadDalrinorKeyLEDUnit(106u);
                    }
                    else if (mstr[1] == GetStartEndTag(107u))
                    {
                        newUnit = ReadDalrinorKeyLEDUnit(107u);
                    }
                    else if (mstr[1] == GetStartEndTag(108u))
                    {
                        newUnit = ReadDalrinorKeyLEDUnit(108u);
                    }
                    else if (mstr[1] == GetStartEndTag(104u))
                    {
                        newUnit = ReadDalrinorIOUnit(104u);
                    }
                    else if (mstr[1] == GetStartEndTag(103u))
                    {
                        newUnit = ReadDalrinorIOUnit(103u);
                    }
                    else if (mstr[1] == GetStartEndTag(102u))
                    {
                        newUnit = ReadDalrinorIOUnit(102u);
                    }
                    else if (mstr[1] == GetStartEndTag(101u))
                    {
                        newUnit = ReadDalrinorIOUnit(101u);
                    }
                    else if (mstr[1] == "GENERIC")
                    {
                        newUnit = ReadGeneric();
                    }
                    // This if begins a second chain tested on the same tokens; mstr still holds
                    // the START line after a reader above returns, because each reader fetches its
                    // lines into its own variable.
                    if (mstr[1] == "EXITLIGHT")
                    {
                        newUnit = ReadExitLight();
                    }
                    else if (mstr[1] == "VAD4480")
                    {
                        newUnit = ReadVAD4480();
                    }
                    else if (mstr[1] == "4487")
                    {
                        newUnit = Read4487();
                    }
                    else if (mstr[1] == "4479")
                    {
                        newUnit = Read4479();
                    }
                    else if (mstr[1] == "VAD4482")
                    {
                        newUnit = ReadVAD4482();
                    }
                    else if (mstr[1] == "SU14471")
                    {
                        newUnit = ReadSU14471();
                    }
                    else if (mstr[1] == "CODETECTOR")
                    {
                        newUnit = ReadCODetector();
                    }
                    else if (mstr[1] == "AAFC")
                    {
                        newUnit = ReadAAFC();
                    }
                    else if (mstr[1] == "WAAFC")
                    {
                        newUnit = ReadWirelessAAFC();
                    }
                    else if (mstr[1] == "OPT4301")
                    {
                        newUnit = ReadOPT4301();
                    }
                    else if (mstr[1] == "AMD4400")
                    {
                        newUnit = ReadAMD4400();
                    }
                    else if (mstr[1] == "AMD4400i")
                    {
                        newUnit = ReadAMD4400i();
                    }
                    else if (mstr[1] == "OPT4401")
                    {
                        newUnit = ReadOPT4401();
                    }
                    else if (mstr[1] == "OPT4401i")
                    {
                        newUnit = ReadOPT4401i();
                    }
                    else if (mstr[1] == "ADB2330")
                    {
                        newUnit = ReadADB2330();
                    }
                    else if (mstr[1] == "ION2300")
                    {
                        newUnit = ReadION2300();
                    }
                    else if (mstr[1] == "OPT2304")
                    {
                        newUnit = ReadOPT2304();
                    }
                    else if (mstr[1] == "AHD3308")
                    {
                        newUnit = ReadAHD3308();
                    }
                    else if (mstr[1] == "AHD2340_2341")
                    {
                        newUnit = ReadAHD2340_2341();
                    }
                    else if (mstr[1] == "AMD4300")
                    {
                        newUnit = ReadAMD4300();
                    }
                    else if (mstr[1] == "MCP3333")
                    {
                        newUnit = ReadMCP3333();
                    }
                    else if (mstr[1] == "MCP2333")
                    {
                        newUnit = ReadMCP2333();
                    }
                    else if (mstr[1] == "MCP4333")
                    {
                        newUnit = ReadMCP4333();
                    }
                    else if (mstr[1] == "ZI12821")
                    {
                        newUnit = ReadZI12821();
                    }
                    else if (mstr[1] == "SCI4370")
                    {
                        newUnit = ReadSCI4370();
                    }
                    else if (mstr[1] == "SCI4415")
                    {
                        newUnit = ReadSCI4415();
                    }
                    else if (mstr[1] == "DALRINOR1204")
                    {
                        newUnit = ReadDalrinor1204();
                    }
                    else if (mstr[1] == "EPS3366")
                    {
                        newUnit = ReadEPS3366();
                    }
                    else if (mstr[1] == "EPS4466")
                    {
                        newUnit = ReadEPS4466();
                    }
                    else if (mstr[1] == "SU23364")
                    {
                        newUnit = ReadSU23364();
                    }
                    else if (mstr[1] == "SU24464")
                    {
                        newUnit = ReadSU24464();
                    }
                    else if (mstr[1] == "ASI3377")
                    {
                        newUnit = ReadASI3377();
                    }
                    else if (mstr[1] == "ASI4477")
                    {
                        newUnit = ReadASI4477();
                    }
                    else if (mstr[1] == "ASB3378")
                    {
                        newUnit = ReadASB3378();
                    }
                    else if (mstr[1] == "ASB3379")
                    {
                        newUnit = ReadASB3379();
                    }
                    else if (mstr[1] == "MIO3361")
                    {
                        newUnit = ReadMIO3361();
                    }
                    else if (mstr[1] == "IO4462")
                    {
                        newUnit = ReadIO4462();
                    }
                    else if (mstr[1] == "MIO4461")
                    {
                        newUnit = ReadMIO4461();
                    }
                    else if (mstr[1] == "MIO3361FORFANCONTROL")
                    {
                        newUnit = ReadMIO3361ForFanControl();
                    }
                    else if (mstr[1] == "MIO4461FORFANCONTROL")
                    {
                        newUnit = ReadMIO4461ForFanControl();
                    }
                    else if (mstr[1] == "AB4380")
                    {
                        newUnit = ReadAddressableBeacon4380();
                    }
                    else if (mstr[1] == "VAD4381")
                    {
                        newUnit = ReadVisualAlarmDevice4381();
                    }
                    else if (mstr[1] == "LI4383")
                    {
                        newUnit = ReadEnhancedLightIndicator4383();
                    }
                    else if (mstr[1] == "LI4418")
                    {
                        newUnit = ReadLI4418();
                    }
                    else if (mstr[1] == "4601")
                    {
                        newUnit = Read4601();
                    }
                    else if (mstr[1] == "4610")
                    {
                        newUnit = Read4610();
                    }
                    else if (mstr[1] == "4614")
                    {
                        newUnit = Read4614();
                    }
                    else if (mstr[1] == "ASPECTLAZEER")
                    {
                        newUnit = ReadAspectLazeer();
                    }
                    else if (mstr[1] == "ASPECTNITROGRIZZLE")
                    {
                        newUnit = ReadAspectNitroGrizzle();
                    }
                    else if (mstr[1] == "REPEATER4585")
                    {
                        // The repeater reader alone receives the loop, because it sets its Parent
                        // before reading the loop nested inside it.
                        newUnit = ReadRepeater4585(theLoop);
                    }

                    // The cast needs theLoop to be an EBLObject at run time, otherwise it throws
                    // InvalidCastException.
                    if (newUnit != null)
                    {
                        newUnit.Parent = (EBLObject)theLoop;
                        // Registration goes through _Doc.AddSerializing with this serializer; the
                        // LoopUnits collection is not touched directly here.
                        _Doc.AddSerializing(this, newUnit);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a repeater, which carries its own loop. A START LOOP block is passed back to
        /// ReadLoop with the repeater as the ILoop, so ReadLoop, ReadLoopUnits and this method
        /// recurse as deep as repeaters are nested.
        /// </summary>
        private LoopUnit ReadRepeater4585(ILoop loop)
        {
            string s = string.Empty;
            uint u = 0;

            // The repeater is constructed with the document, unlike the other units built in this
            // class.
            Repeater4585 newUnit = new Repeater4585(_Doc);
            // Parent is set before the body is read, so it is already in place while the nested
            // loop and its units are read; ReadLoopUnits sets it again to the same loop
            // afterwards.
            newUnit.Parent = (EBLObject)loop;

            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "REPEATER4585"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    newUnit.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    newUnit.Id = u;
                }
                else if (mstr[0] == "SEQUENCENUMBER")
                {
                    Assign(ref u, mstr);
                }
                else if (mstr[0] == "SERIAL")
                {
                    Assign(ref s, mstr);
                    newUnit.SerialNumber.FromSaveString(s);
                }
                else if (mstr[0] == "SUBLOOPNUMBER")
                {
                    Assign(ref u, mstr);
                    newUnit.SubLoopNumber = u;
                }
                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "LOOP")
                    {
                        // The repeater is passed as the ILoop, so units in the nested loop are
                        // parented to the repeater and not to the outer loop.
                        ReadLoop(newUnit);
                    }
                }
            }

            return newUnit;
        }
        
        /// <summary>
        /// Writes one loop as a START LOOP/END LOOP block whose keys sit one tab deeper than
        /// Indent. The key names match the ones ReadLoop recognises, so a written loop reads back
        /// through ReadLoop.
        /// </summary>
        private void WriteLoop(ILoop L, string Indent)
        {
            WL(Indent + "START LOOP");
            WL(Indent + "\t" + "NAME " + L.Name);
            WL(Indent + "\t" + "ID " + L.Id.ToString());
            // Booleans and numbers are written with ToString, which produces the text that Assign
            // later parses on reading.
            WL(Indent + "\t" + "DISABLE " + L.DisableAtStartup.ToString());

            WL(Indent + "\t" + "USEMANUALMAXCONSUMPTION " + L.Consumption.UseManualTotalMaxConsumption.ToString());
            WL(Indent + "\t" + "MANUALMAXCONSUMPTION " + L.Consumption.ManualTotalMaxConsumption.ToString());
            // CRESISTANCE is written only when it differs from 24.5. When the key is absent,
            // ReadLoop leaves CableResistance as it was, so 24.5 comes back only if the loop being
            // filled already holds 24.5. A value of 30 writes CRESISTANCE 30, while 24.5 writes
            // nothing.
            if (L.Consumption.CableResistance != 24.5f)
            {
                WL(Indent + "\t" + "CRESISTANCE " + L.Consumption.CableResistance.ToString());
            }
            // Lengths and counts are written only when positive; zero writes no line, and reading
            // then keeps whatever the target loop already holds.
            if (L.Consumption.CableLengthUpperValue > 0)
            {
                WL(Indent + "\t" + "CLENGTHUPPER " + L.Consumption.CableLengthUpperValue.ToString());
            }
            if (L.Consumption.CableLengthLowerValue > 0)
            {
                WL(Indent + "\t" + "CLENGTHLOWER " + L.Consumption.CableLengthLowerValue.ToString());
            }
            // The feeder line resistance follows the same 24.5 omission rule as the cable
            // resistance above.
            if (L.Consumption.FeederLineResistance != 24.5f)
            {
                WL(Indent + "\t" + "FLINERESISTANCE " + L.Consumption.FeederLineResistance.ToString());
            }
            if (L.Consumption.FeederLineLength > 0)
            {
                WL(Indent + "\t" + "FLINELENGTH " + L.Consumption.FeederLineLength.ToString());
            }
            if (L.Consumption.NumberOf2218 > 0)
            {
                WL(Indent + "\t" + "NUMBEROF2218 " + L.Consumption.NumberOf2218.ToString());
            }
            if (L.Consumption.NumberOf4418 > 0)
            {
                WL(Indent + "\t" + "NUMBEROF4418 " + L.Consumption.NumberOf4418.ToString());
            }

            // Units are written inside the loop block before END LOOP, so ReadLoop meets them
            // before its own end tag.
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            WL(Indent + "END LOOP");
        }

        /// <summary>
        /// Wraps every loop in one START LOOPS/END LOOPS pair, adding a tab per level. With Indent
        /// as one tab, the result is one tab before START LOOPS, two before START LOOP and three
        /// before that loop's NAME line.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START LOOPS");

            foreach (Loop O in Loops)
            {
                WriteLoop(O, Indent + "\t");
            }

            WL(Indent + "END LOOPS");
        }
        
        /// <summary>
        /// Writes a loop's IO matrix part as a START IOM block holding only NAME and ID ahead of
        /// the boards, apart from the START LOOP block that WriteLoop writes.
        /// </summary>
        private void WriteIOM(ILoop L, string Indent)
        {
            WL(Indent + "START IOM");
            WL(Indent + "\t" + "NAME " + L.Name);
            WL(Indent + "\t" + "ID " + L.Id.ToString());

            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            WL(Indent + "END IOM");
        }

        /// <summary>
        /// Writes one IOM block per loop, in collection order, inside a single START IOMS/END IOMS
        /// pair.
        /// </summary>
        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START IOMS");

            foreach (Loop O in Loops)
            {
                WriteIOM(O, Indent + "\t");
            }

            WL(Indent + "END IOMS");
        }
        
        /// <summary>
        /// Fills an existing ILoop from the lines up to its LOOP end tag. It serves both plain
        /// loops and, through ReadRepeater4585, the loop inside a repeater. Keys absent from the
        /// input leave the loop's current values unchanged.
        /// </summary>
        private void ReadLoop(ILoop L)
        {
            string s = string.Empty;
            uint u = 0;
            bool b = false;
            float f = 0;

            // Each nested block is consumed by the reader it is handed to, so this check sees the
            // loop's own lines and its LOOP end tag.
            for (string[] mstr = NextLine(); mstr != null && mstr.Length != 0 && !CheckEnd(mstr, "LOOP"); mstr = NextLine())
            {
                if (mstr[0] == "NAME")
                {
                    Assign(ref s, mstr);
                    L.Name = s;
                }
                else if (mstr[0] == "ID")
                {
                    Assign(ref u, mstr);
                    L.Id = u;
                }
                else if (mstr[0] == "DISABLE")
                {
                    Assign(ref b, mstr);
                    L.DisableAtStartup = b;
                }
                else if (mstr[0] == "USEMANUALMAXCONSUMPTION")
                {
                    Assign(ref b, mstr);
                    L.Consumption.UseManualTotalMaxConsumption = b;
                }
                else if (mstr[0] == "MANUALMAXCONSUMPTION")
                {
                    Assign(ref u, mstr);
                    L.Consumption.ManualTotalMaxConsumption = u;
                }
                else if (mstr[0] == "CRESISTANCE")
                {
                    // The resistances and the two cable lengths go through the float overload of
                    // Assign.
                    Assign(ref f, mstr);
                    L.Consumption.CableResistance = f;
                }
                else if (mstr[0] == "CLENGTHUPPER")
                {
                    Assign(ref f, mstr);
                    L.Consumption.CableLengthUpperValue = f;
                }
                else if (mstr[0] == "CLENGTHLOWER")
                {
                    Assign(ref f, mstr);
                    L.Consumption.CableLengthLowerValue = f;
                }
                else if (mstr[0] == "FLINERESISTANCE")
                {
                    Assign(ref f, mstr);
                    L.Consumption.FeederLineResistance = f;
                }
                else if (mstr[0] == "FLINELENGTH")
                {
                    // FLINELENGTH and both unit counts go through the uint overload of Assign,
                    // unlike the float cable lengths above.
                    Assign(ref u, mstr);
                    L.Consumption.FeederLineLength = u;
                }
                else if (mstr[0] == "NUMBEROF2218")
                {
                    Assign(ref u, mstr);
                    L.Consumption.NumberOf2218 = u;
                }
                else if (mstr[0] == "NUMBEROF4418")
                {
                    Assign(ref u, mstr);
                    L.Consumption.NumberOf4418 = u;
                }
                else if (mstr[0] == "START")
                {
                    if (mstr[1] == "LOOPUNITS")
                    {
                        // L itself is passed so each unit read is parented to it; for a repeater's
                        // loop, L is the repeater.
                        ReadLoopUnits(L.LoopUnits, L);
                    }
                }
            }
        }
    }
}
