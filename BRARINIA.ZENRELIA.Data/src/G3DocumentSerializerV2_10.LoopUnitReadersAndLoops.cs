/*
 * Reads and writes the text blocks for several loop unit types and for loops themselves. Each Read
 * method is called after its START line has already been consumed. It pulls lines with NextLine,
 * uses the first token to pick a property to set, and hands nested START blocks to shared readers
 * such as ReadOutputs. It returns once CheckEnd sees its closing tag. ReadLoops fills existing
 * loops by position; ReadLoop fills one loop and calls ReadLoopUnits, which picks a reader for
 * each unit tag and registers the result with the document, while the write side emits matching
 * START/END pairs, indenting one tab per level.
 */
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
	{
		#region Input/Output Devices [Fan Control]

		/// <summary>
		/// Parses the body of an MIO3361FORFANCONTROL block into a new unit. The scratch variables
		/// s, b and ui are shared by every key, so each branch copies the value out straight after
		/// Assign.
		/// </summary>
		private LoopUnit ReadMIO3361ForFanControl()
		{
			string s = string.Empty;
			bool b = false;
			uint ui = 0;
            MIO3361ForFanControl miofanControl = new MIO3361ForFanControl();

			string[] line = NextLine();
			// The loop ends on the unit's END line, on a null line or on an empty token array; in
			// the last two cases the partly filled unit is still returned.
			while (line != null  &&  line.Length != 0  &&  !CheckEnd(line, "MIO3361FORFANCONTROL"))
			{
				if (line[0] == "NAME")
				{
					Assign(ref s, line);
					miofanControl.Name = s;
				}
				else if (line[0] == "ID")
				{
					Assign(ref ui, line);
					miofanControl.Id = ui;
				}
                else if (line[0] == "SUPERVISED")
                {
                    Assign(ref b, line);
                    miofanControl.InputSupervised = b;
                }
                else if (line[0] == "FANCONTROL")
                {
                    Assign(ref ui, line);
                    // The stored id is a ushort, so the uint is narrowed by an unchecked cast in
                    // the default context: a saved 70000 becomes 70000 - 65536 = 4464.
                    miofanControl.FanControlSystemGlobalId = (ushort)ui;
                }
                else if (line[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref b, line);
                    miofanControl.SupplyAirFan = b;
                }
                else if (line[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, line);
                    miofanControl.OutputLatched = b;
                }
                else if (line[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref b, line);
					miofanControl.OutputStopRelayLatched = b;
                }
                else if (line[0] == "ENHANCED")
                {
                    Assign(ref b, line);
                    miofanControl.EnhancedFanControl = b;
                }
                else if (line[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref ui, line);
                    miofanControl.FaultDetectionTime = ui;
                }
                else if (line[0] == "ACTIVATION")
                {
                    Assign(ref b, line);
                    miofanControl.Activation = b;
                }
                else if (line[0] == "FANPHASEFAULT")
                {
                    Assign(ref s, line);
                    // The saved text is not parsed here but looked up through _Doc, so the result
                    // depends on what the document holds when this line is reached.
                    miofanControl.FanPhaseFault = _Doc.FindFanPhaseFault(s);
                }
                else if (line[0] == "START")
                {
                    // Only the second token selects the sub-block; a START with any other name is
                    // not descended into, and its lines are then seen by this loop and ignored
                    // unless they match a key above.
                    if (line[1] == "OUTPUTS")
                    {
                        // ReadOutputs fills the unit's existing output collection from the nested
                        // block rather than creating a new one.
                        ReadOutputs(miofanControl.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        // Inputs are not parsed for this model: lines are skipped until CheckEnd
                        // finds the INPUTS end line, and the NextLine below then steps past it.
                        // ReadMIO4461ForFanControl reads the same block with ReadInputs instead.
                        while (!CheckEnd(line, "INPUTS"))
                        {
                            line = NextLine();
                        }
                    }
                }
                line = NextLine();
			}

			// The concrete unit is returned as a LoopUnit; ReadLoopUnits then sets its Parent and
			// registers it with the document.
			return miofanControl;
		}

        /// <summary>
        /// Follows the same scheme as ReadMIO3361ForFanControl, adding the SCI key as the sequence
        /// number and a SERIAL key, and it parses the nested INPUTS block instead of skipping it.
        /// </summary>
        private LoopUnit ReadMIO4461ForFanControl()
        {
            string s = string.Empty;
            bool b = false;
            uint ui = 0;
            MIO4461ForFanControl miofanControl = new MIO4461ForFanControl();

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "MIO4461FORFANCONTROL"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
					miofanControl.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
					miofanControl.Id = ui;
                }
                else if (line[0] == "SCI")
                {
                    Assign(ref ui, line);
					miofanControl.SequenceNumber = ui;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref s, line);
					// The serial is not assigned as a value; the unit's existing SerialNumber
					// object parses the saved string into itself.
					miofanControl.SerialNumber.FromSaveString(s);
                }
                else if (line[0] == "SUPERVISED")
                {
                    Assign(ref b, line);
                    miofanControl.InputSupervised = b;
                }
                else if (line[0] == "FANCONTROL")
                {
                    Assign(ref ui, line);
                    miofanControl.FanControlSystemGlobalId = (ushort)ui;
                }
                else if (line[0] == "SUPPLYAIRFAN")
                {
                    Assign(ref b, line);
					miofanControl.SupplyAirFan = b;
                }
                else if (line[0] == "LATCHOUTPUT")
                {
                    Assign(ref b, line);
					miofanControl.OutputLatched = b;
                }
                else if (line[0] == "LATCHOUTPUTSTOPRELAY")
                {
                    Assign(ref b, line);
					miofanControl.OutputStopRelayLatched = b;
                }
                else if (line[0] == "ENHANCED")
                {
                    Assign(ref b, line);
                    miofanControl.EnhancedFanControl = b;
                }
                else if (line[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref ui, line);
                    miofanControl.FaultDetectionTime = ui;
                }
                else if (line[0] == "ACTIVATION")
                {
                    Assign(ref b, line);
                    miofanControl.Activation = b;
                }
                else if (line[0] == "FANPHASEFAULT")
                {
                    Assign(ref s, line);
                    miofanControl.FanPhaseFault = _Doc.FindFanPhaseFault(s);
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "OUTPUTS")
                    {
                        ReadOutputs(miofanControl.GetOutputs());
                    }
                    else if (line[1] == "INPUTS")
                    {
                        // Passes false as the second ReadInputs argument, the same flag
                        // ReadGeneric gives ReadInput and ReadSupervisedInput.
                        ReadInputs(miofanControl.GetInputs(), false);
                    }
                }

                line = NextLine();
            }

            return miofanControl;
        }

		#endregion Input/Output Devices [Fan Control]

		#region Output Devices [Beacons, Indicators and Sirens]

        /// <summary>
        /// A minimal output-only reader: it keeps only NAME, ID and a nested OUTPUTS block, and
        /// reads past any other key in an AB4380 block without storing it.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string s = string.Empty;
            uint ui = 0;
            AddressableBeacon4380 Unit = new AddressableBeacon4380();

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "AB4380"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    Unit.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    Unit.Id = ui;
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    // The && in the condition means a START line naming any other block is not
                    // descended into; that block's lines fall through to this loop and are ignored
                    // unless they match NAME or ID.
                    ReadOutputs(Unit.GetOutputs());
                }

                line = NextLine();
            }

            return Unit;
        }

        /// <summary>
        /// Reads the same keys as ReadAddressableBeacon4380 plus SEQUENCENUMBER, and closes on the
        /// VAD4381 tag.
        /// </summary>
        private LoopUnit ReadVisualAlarmDevice4381()
        {
            string s = string.Empty;
            uint ui = 0;
            VisualAlarmDevice4381 Unit = new VisualAlarmDevice4381();

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "VAD4381"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    Unit.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    Unit.Id = ui;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ui, line);
                    Unit.SequenceNumber = ui;
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(Unit.GetOutputs());
                }

                line = NextLine();
            }

            return Unit;
        }

        /// <summary>
        /// Reads the same three keys as ReadAddressableBeacon4380 under the LI4383 tag.
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            string s = string.Empty;
            uint ui = 0;
            EnhancedLightIndicator4383 Unit = new EnhancedLightIndicator4383();

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "LI4383"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    Unit.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    Unit.Id = ui;
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(Unit.GetOutputs());
                }

                line = NextLine();
            }

            return Unit;
        }

        /// <summary>
        /// Adds a SERIAL key, parsed into the unit's existing SerialNumber, to the NAME, ID and
        /// OUTPUTS set.
        /// </summary>
        private LoopUnit ReadLI4418()
        {
            string s = string.Empty;
            uint ui = 0;
            LI4418 Unit = new LI4418();

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "LI4418"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    Unit.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    Unit.Id = ui;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref s, line);
                    Unit.SerialNumber.FromSaveString(s);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(Unit.GetOutputs());
                }

                line = NextLine();
            }

            return Unit;
        }

        /// <summary>
        /// Reads VAD4480 settings. FREQ, VOL and MLAR are all stored as booleans, so their saved
        /// values are flags rather than numbers.
        /// </summary>
        private LoopUnit ReadVAD4480()
        {
            string s = string.Empty;
            uint ui = 0;
            bool b = false;
            VisualAlarmDevice4480 Unit = new VisualAlarmDevice4480();

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "VAD4480"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    Unit.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    Unit.Id = ui;
                }
                else if (line[0] == "FREQ")
                {
                    Assign(ref b, line);
                    Unit.Frequency = b;
                }
                else if (line[0] == "VOL")
                {
                    Assign(ref b, line);
                    Unit.VolumeCoverage = b;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ui, line);
                    Unit.SequenceNumber = ui;
                }
                else if (line[0] == "MLAR")
                {
                    Assign(ref b, line);
                    Unit.MLAR = b;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref s, line);
                    Unit.SerialNumber.FromSaveString(s);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(Unit.GetOutputs());
                }

                line = NextLine();
            }

            return Unit;
        }

        /// <summary>
        /// Extends the VAD4480 key set with three sound types held as signed ints; the shared
        /// scratch variable i carries each of them in turn.
        /// </summary>
        private LoopUnit ReadVAD4482()
        {
            string s = string.Empty;
            int i = 0;
            uint ui = 0;
            bool b = false;
            VisualAlarmDeviceWithSiren4482 Unit = new VisualAlarmDeviceWithSiren4482();

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "VAD4482"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    Unit.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    Unit.Id = ui;
                }
                else if (line[0] == "FREQ")
                {
                    Assign(ref b, line);
                    Unit.Frequency = b;
                }
                else if (line[0] == "VOL")
                {
                    Assign(ref b, line);
                    Unit.VolumeCoverage = b;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ui, line);
                    Unit.SequenceNumber = ui;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, line);
                    Unit.HighPrioritySoundType = i;
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, line);
                    Unit.LowPrioritySoundType = i;
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, line);
                    Unit.MediumPrioritySoundType = i;
                }
                else if (line[0] == "MLAR")
                {
                    Assign(ref b, line);
                    Unit.MLAR = b;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref s, line);
                    Unit.SerialNumber.FromSaveString(s);
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(Unit.GetOutputs());
                }

                line = NextLine();
            }

            return Unit;
        }

        /// <summary>
        /// Closes on the bare tag 4487, the same token ReadLoopUnits matched on the START line. The
        /// key set mirrors ReadVAD4482 without FREQ and VOL.
        /// </summary>
        private LoopUnit Read4487()
        {
            string s = string.Empty;
            int i = 0;
            uint ui = 0;
            bool b = false;
            SirenWithIsolator4487 Unit = new SirenWithIsolator4487();

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "4487"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    Unit.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    Unit.Id = ui;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ui, line);
                    Unit.SequenceNumber = ui;
                }
                else if (line[0] == "MLAR")
                {
                    Assign(ref b, line);
                    Unit.MLAR = b;
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref s, line);
                    Unit.SerialNumber.FromSaveString(s);
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, line);
                    Unit.HighPrioritySoundType = i;
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, line);
                    Unit.LowPrioritySoundType = i;
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, line);
                    Unit.MediumPrioritySoundType = i;
                }
                else if (line[0] == "START" && line[1] == "OUTPUTS")
                {
                    ReadOutputs(Unit.GetOutputs());
                }

                line = NextLine();
            }

            return Unit;
        }

        /// <summary>
        /// Reads a 4479 block: name, id, three sound types held as ints, an OUTPUTS sub-block and a
        /// HIGHSOUND flag.
        /// </summary>
        private LoopUnit Read4479()
        {
            string s = string.Empty;
            int i = 0;
            uint ui = 0;
            bool b = false;
            ASB4479 Unit = new ASB4479();

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "4479"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    Unit.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    Unit.Id = ui;
                }
                else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, line);
                    Unit.HighPrioritySoundType = i;
                }
                else if (line[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, line);
                    Unit.LowPrioritySoundType = i;
                }
                else if (line[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, line);
                    Unit.MediumPrioritySoundType = i;
                }
                else if (line[0] == "START")
                {
					// Only an OUTPUTS sub-block is read; any other START line falls through and
					// its contents are scanned by this loop.
					if (line[1] == "OUTPUTS")
						ReadOutputs (Unit.GetOutputs ());
                }
                else if (line[0] == "HIGHSOUND")
                {
                    Assign(ref b, line);
                    Unit.LowPowerMode = b;
                }

                line = NextLine();
            }

            return Unit;
        }

		#endregion Output Devices [Beacons, Indicators and Sirens]

		#region Input/Output Devices [Generic]

        /// <summary>
        /// Builds a generic unit whose Items list is filled in file order from nested SUPINPUT,
        /// INPUT, RELAYOUTPUT and SUPERVISEDVOLTAGEOUTPUT blocks. Each block is read into a new
        /// object, which is then parented to the unit and appended. TEMPLATE is stored as a name
        /// only.
        /// </summary>
        private LoopUnit ReadGeneric()
        {
            string s = string.Empty;
            uint ui = 0;
            GenericEightInEightOut Unit = new GenericEightInEightOut();

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "GENERIC"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    Unit.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    Unit.Id = ui;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ui, line);
                    Unit.SequenceNumber = ui;
                }
                else if (line[0] == "TEMPLATE")
                {
                    Assign(ref s, line);
                    Unit.TemplateName = s;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "SUPINPUT")
                    {
                        // Parent is set only after the item has been read, so the reader works on
                        // an object not yet attached to the unit.
                        SupervisedInput supervisedInput = new SupervisedInput();
                        ReadSupervisedInput(supervisedInput, false);
                        supervisedInput.Parent = Unit;
                        Unit.Items.Add(supervisedInput);
                    }
                    else if (line[1] == "INPUT")
                    {
                        Input input = new Input();
                        ReadInput(input, false);
                        input.Parent = Unit;
                        Unit.Items.Add(input);
                    }
                    else if (line[1] == "RELAYOUTPUT")
                    {
                        // Both output kinds go through the same ReadOutput, so only the START tag
                        // decides which class is created and stored.
                        RelayOutput relayOutput = new RelayOutput();
                        ReadOutput(relayOutput);
                        relayOutput.Parent = Unit;
                        Unit.Items.Add(relayOutput);
                    }
                    else if (line[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    {
                        SupervisedVoltageOutput voltageOutput = new SupervisedVoltageOutput();
                        ReadOutput(voltageOutput);
                        voltageOutput.Parent = Unit;
                        Unit.Items.Add(voltageOutput);
                    }
                }

                line = NextLine();
            }

            return Unit;
        }

		#endregion Input/Output Devices [Generic]

		#region Loops

        /// <summary>
        /// Reads a LOOPUNITS block. Each START line picks a reader by its second token; the reader
        /// consumes the unit's body up to its end line, and the result is parented to theLoop and
        /// registered with _Doc through AddSerializing.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
        {
            string[] line = NextLine();
            // Stops at the LOOPUNITS end line, or early on a null or empty line.
            while (line != null && line.Length != 0 && !CheckEnd(line, "LOOPUNITS"))
            {
                if (line[0] == "START")
                {
                    // Unit starts as null, so a tag that no reader knows leaves nothing to
                    // register. The lines of such a block are then read by this loop, which reacts
                    // only to further START lines, until LOOPUNITS ends.
                    LoopUnit Unit = null;

                    // The tags for the numbered key/LED and IO units come from GetStartEndTag. The
                    // same number is handed to the reader, so one method serves several models.
                    if (line[1] == GetStartEndTag(105u))
                        Unit = ReadDalrinorKeyLEDUnit(105u);
                    else if (line[1] == GetStartEndTag(106u))
                        Unit = ReadDalrinorKeyLEDUnit(106u);
                    else if (line[1] == GetStartEndTag(107u))
                        Unit = ReadDalrinorKeyLEDUnit(107u);
                    else if (line[1] == GetStartEndTag(108u))
                        Unit = ReadDalrinorKeyLEDUnit(108u);
                    else if (line[1] == GetStartEndTag(104u))
                        Unit = ReadDalrinorIOUnit(104u);
                    else if (line[1] == GetStartEndTag(103u))
                        Unit = ReadDalrinorIOUnit(103u);
                    else if (line[1] == GetStartEndTag(102u))
                        Unit = ReadDalrinorIOUnit(102u);
                    else if (line[1] == GetStartEndTag(101u))
                        Unit = ReadDalrinorIOUnit(101u);
                    else if (line[1] == "GENERIC")
                        Unit = ReadGeneric();

                    // This chain begins a new if rather than continuing the else chain, so every
                    // tag is also tested against this list. GENERIC does not appear here, so a
                    // unit read by the first chain keeps its value.
                    if (line[1] == "EXITLIGHT")
                        Unit = ReadExitLight();
                    else if (line[1] == "VAD4480")
                        Unit = ReadVAD4480();
                    else if (line[1] == "4487")
                        Unit = Read4487();
                    else if (line[1] == "4479")
                        Unit = Read4479();
                    else if (line[1] == "VAD4482")
                        Unit = ReadVAD4482();
                    else if (line[1] == "SU14471")
                        Unit = ReadSU14471();
                    else if (line[1] == "CODETECTOR")
                        Unit = ReadCODetector();
                    else if (line[1] == "AAFC")
                        Unit = ReadAAFC();
                    else if (line[1] == "WAAFC")
                        Unit = ReadWirelessAAFC();
                    else if (line[1] == "OPT4301")
                        Unit = ReadOPT4301();
                    else if (line[1] == "AMD4400")
                        Unit = ReadAMD4400();
                    else if (line[1] == "AMD4400i")
                        Unit = ReadAMD4400i();
                    else if (line[1] == "OPT4401")
                        Unit = ReadOPT4401();
                    else if (line[1] == "OPT4401i")
                        Unit = ReadOPT4401i();
                    else if (line[1] == "ADB2330")
                        Unit = ReadADB2330();
                    else if (line[1] == "ION2300")
                        Unit = ReadION2300();
                    else if (line[1] == "OPT2304")
                        Unit = ReadOPT2304();
                    else if (line[1] == "AHD3308")
                        Unit = ReadAHD3308();
                    else if (line[1] == "AHD2340_2341")
                        Unit = ReadAHD2340_2341();
                    else if (line[1] == "AMD4300")
                        Unit = ReadAMD4300();
                    else if (line[1] == "MCP3333")
                        Unit = ReadMCP3333();
                    else if (line[1] == "MCP2333")
                        Unit = ReadMCP2333();
                    else if (line[1] == "MCP4333")
                        Unit = ReadMCP4333();
                    else if (line[1] == "ZI12821")
                        Unit = ReadZI12821();
                    else if (line[1] == "SCI4370")
                        Unit = ReadSCI4370();
                    else if (line[1] == "SCI4415")
                        Unit = ReadSCI4415();
                    else if (line[1] == "DALRINOR1204")
                        Unit = ReadDalrinor1204();
                    else if (line[1] == "EPS3366")
                        Unit = ReadEPS3366();
                    else if (line[1] == "EPS4466")
                        Unit = ReadEPS4466();
                    else if (line[1] == "SU23364")
                        Unit = ReadSU23364();
                    else if (line[1] == "SU24464")
                        Unit = ReadSU24464();
                    else if (line[1] == "ASI3377")
                        Unit = ReadASI3377();
                    else if (line[1] == "ASI4477")
                        Unit = ReadASI4477();
                    else if (line[1] == "ASB3378")
                        Unit = ReadASB3378();
                    else if (line[1] == "ASB3379")
                        Unit = ReadASB3379();
                    else if (line[1] == "MIO3361")
                        Unit = ReadMIO3361();
                    else if (line[1] == "IO4462")
                        Unit = ReadIO4462();
                    else if (line[1] == "MIO4461")
                        Unit = ReadMIO4461();
                    else if (line[1] == "MIO3361FORFANCONTROL")
                        Unit = ReadMIO3361ForFanControl();
                    else if (line[1] == "MIO4461FORFANCONTROL")
                        Unit = ReadMIO4461ForFanControl();
                    else if (line[1] == "AB4380")
                        Unit = ReadAddressableBeacon4380();
                    else if (line[1] == "VAD4381")
                        Unit = ReadVisualAlarmDevice4381();
                    else if (line[1] == "LI4383")
                        Unit = ReadEnhancedLightIndicator4383();
                    else if (line[1] == "LI4418")
                        Unit = ReadLI4418();
                    else if (line[1] == "4601")
                        Unit = Read4601();
                    else if (line[1] == "4610")
                        Unit = Read4610();
                    else if (line[1] == "4614")
                        Unit = Read4614();
                    else if (line[1] == "ASPECTLAZEER")
                        Unit = ReadAspectLazeer();
                    else if (line[1] == "ASPECTNITROGRIZZLE")
                        Unit = ReadAspectNitroGrizzle();
                    else if (line[1] == "REPEATER4585")
                        Unit = ReadRepeater4585(theLoop);

                    // Parent is set before AddSerializing, so the unit is registered already
                    // attached to its loop. The cast needs theLoop to be an EBLObject at run time,
                    // or it throws InvalidCastException.
                    if (Unit != null)
                    {
                        Unit.Parent = (EBLObject)theLoop;
                        _Doc.AddSerializing(this, Unit);
                    }
                }

                line = NextLine();
            }
        }

        /// <summary>
        /// Reads a repeater, which is itself a loop. Its nested START LOOP block goes to ReadLoop
        /// with the repeater as the target, so the repeater's own units are read by the same
        /// ReadLoopUnits and parented to it.
        /// </summary>
        private LoopUnit ReadRepeater4585(ILoop loop)
        {
            string s = string.Empty;
            uint ui = 0;
            // Unlike the other units, this one is constructed with the document.
            Repeater4585 Unit = new Repeater4585(_Doc);
            // The parent is set here, before the body is read, rather than only in ReadLoopUnits,
            // so it is already in place while the nested loop's units are being registered.
            Unit.Parent = (EBLObject)loop;

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "REPEATER4585"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    Unit.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    Unit.Id = ui;
                }
                else if (line[0] == "SEQUENCENUMBER")
                {
                    Assign(ref ui, line);
                }
                else if (line[0] == "SERIAL")
                {
                    Assign(ref s, line);
                    Unit.SerialNumber.FromSaveString(s);
                }
                else if (line[0] == "SUBLOOPNUMBER")
                {
                    Assign(ref ui, line);
                    Unit.SubLoopNumber = ui;
                }
                else if (line[0] == "START" && line[1] == "LOOP")
                {
                    ReadLoop(Unit);
                }

                line = NextLine();
            }

            return Unit;
        }

        /// <summary>
        /// Writes one loop as a START LOOP block with its fields one tab deeper, then its units.
        /// The keys match those ReadLoop parses.
        /// </summary>
        private void WriteLoop(ILoop L, string Indent)
        {
            WL(Indent + "START LOOP");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id.ToString());
            // DISABLE is always written, unlike the Consumption fields below.
            WL(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());

            // Values at their defaults are left out: resistances equal to 24.5 and lengths or
            // counts of zero. A resistance of 30 writes a CRESISTANCE 30 line, while 24.5 writes
            // nothing. ReadLoop leaves an omitted property as the loop already holds it, so a
            // round trip restores 24.5 or 0 only if a new loop starts with those values.
            if (L.Consumption.CableResistance != 24.5f)
                WL(Indent + "\tCRESISTANCE " + L.Consumption.CableResistance.ToString());
            // The upper and lower cable lengths are checked separately. Only values above zero
            // pass, so a negative length is not written either.
            if (L.Consumption.CableLengthUpperValue > 0f)
                WL(Indent + "\tCLENGTHUPPER " + L.Consumption.CableLengthUpperValue.ToString());
            if (L.Consumption.CableLengthLowerValue > 0f)
                WL(Indent + "\tCLENGTHLOWER " + L.Consumption.CableLengthLowerValue.ToString());
            if (L.Consumption.FeederLineResistance != 24.5f)
                WL(Indent + "\tFLINERESISTANCE " + L.Consumption.FeederLineResistance.ToString());
            if (L.Consumption.FeederLineLength > 0)
                WL(Indent + "\tFLINELENGTH " + L.Consumption.FeederLineLength.ToString());
            if (L.Consumption.NumberOf2218 > 0)
                WL(Indent + "\tNUMBEROF2218 " + L.Consumption.NumberOf2218.ToString());
            if (L.Consumption.NumberOf4418 > 0)
                WL(Indent + "\tNUMBEROF4418 " + L.Consumption.NumberOf4418.ToString());

            // Units are written at the same depth as NAME and ID, one tab inside the START LOOP
            // line.
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            WL(Indent + "END LOOP");
        }

        /// <summary>
        /// Writes each loop of the collection in order inside a LOOPS block. ReadLoops relies on
        /// that order, since it fills loops by position.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START LOOPS");
            foreach (Loop loop in Loops)
            {
                WriteLoop(loop, Indent + "\t");
            }
            WL(Indent + "END LOOPS");
        }

        /// <summary>
        /// Writes a separate IOM block per loop that carries only the loop's name, id and IO matrix
        /// boards; loop settings and units appear only in the LOOPS section.
        /// </summary>
        private void WriteIOM(ILoop L, string Indent)
        {
            WL(Indent + "START IOM");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id.ToString());
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            WL(Indent + "END IOM");
        }

        /// <summary>
        /// Emits one IOM entry per loop in collection order, mirroring WriteLoops.
        /// </summary>
        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START IOMS");
            foreach (Loop loop in Loops)
            {
                WriteIOM(loop, Indent + "\t");
            }
            WL(Indent + "END IOMS");
        }

        /// <summary>
        /// Fills an existing loop from the lines after its START LOOP line. Keys not listed here
        /// are ignored, and a missing key leaves the loop's current value unchanged.
        /// </summary>
        private void ReadLoop(ILoop L)
        {
            string s = string.Empty;
            uint ui = 0;
            bool b = false;
            float f = 0f;

            string[] line = NextLine();
            // The LOOP end check also serves repeater sub-loops, because ReadRepeater4585 calls
            // this method for its nested LOOP block. That nested end line is consumed here before
            // the repeater's own loop continues.
            while (line != null && line.Length != 0 && !CheckEnd(line, "LOOP"))
            {
                if (line[0] == "NAME")
                {
                    Assign(ref s, line);
                    L.Name = s;
                }
                else if (line[0] == "ID")
                {
                    Assign(ref ui, line);
                    L.Id = ui;
                }
                else if (line[0] == "DISABLE")
                {
                    Assign(ref b, line);
                    L.DisableAtStartup = b;
                }
                else if (line[0] == "CRESISTANCE")
                {
                    Assign(ref f, line);
                    L.Consumption.CableResistance = f;
                }
                else if (line[0] == "CLENGTHUPPER")
                {
                    Assign(ref f, line);
                    L.Consumption.CableLengthUpperValue = f;
                }
                else if (line[0] == "CLENGTHLOWER")
                {
                    Assign(ref f, line);
                    L.Consumption.CableLengthLowerValue = f;
                }
                else if (line[0] == "FLINERESISTANCE")
                {
                    Assign(ref f, line);
                    L.Consumption.FeederLineResistance = f;
                }
                else if (line[0] == "FLINELENGTH")
                {
                    // FLINELENGTH is read as an unsigned integer, while the cable lengths and
                    // resistances above are read as floats.
                    Assign(ref ui, line);
                    L.Consumption.FeederLineLength = ui;
                }
                else if (line[0] == "NUMBEROF2218")
                {
                    Assign(ref ui, line);
                    L.Consumption.NumberOf2218 = ui;
                }
                else if (line[0] == "NUMBEROF4418")
                {
                    Assign(ref ui, line);
                    L.Consumption.NumberOf4418 = ui;
                }
                else if (line[0] == "START" && line[1] == "LOOPUNITS")
                {
                    // The loop is passed twice: once for its unit collection and once as the
                    // parent that each read unit is attached to.
                    ReadLoopUnits(L.LoopUnits, L);
                }

                line = NextLine();
            }
        }

        /// <summary>
        /// Reads a LOOPS block into loops that already exist, by position: the first loop block
        /// fills Loops[0], the next fills Loops[1], and so on. The collection must hold at least as
        /// many loops as the block contains.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int index = 0;

            string[] line = NextLine();
            while (line != null && line.Length != 0 && !CheckEnd(line, "LOOPS"))
            {
                // The START LOOP line was consumed by the NextLine above, so ReadLoop starts on
                // the loop's first field. The line's content is not inspected, so any line other
                // than the LOOPS end tag starts the next loop.
                ReadLoop(Loops[index++]);
                line = NextLine();
            }
        }

		#endregion Loops
    }
}
