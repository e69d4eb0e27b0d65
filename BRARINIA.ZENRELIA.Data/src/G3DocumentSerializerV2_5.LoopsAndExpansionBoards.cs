/*
 * Reads and writes the loop, IO-matrix and expansion-board sections of a line-based text format,
 * where each line arrives from NextLine as an array of tokens. Every reader keeps taking lines,
 * dispatches on the first token and stops when CheckEnd matches its own END tag. A nested START
 * line hands control to a child reader, which reads that nested block before the outer loop goes
 * on. The writers emit matching START/END pairs through WL, adding one tab of indentation per
 * nesting level. Units and boards the readers create get a Parent and are registered with
 * _Doc.AddSerializing.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Tasks;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
	{
		/// <summary>
		/// Reads the body of a VAD4480 block into a new device, one property per recognised key.
		/// Unknown keys are skipped, and a repeated key leaves the later value. NameStr serves both
		/// NAME and SERIAL, and IdUint serves both ID and SEQUENCENUMBER; each value is copied out
		/// right after its Assign.
		/// </summary>
		private LoopUnit ReadVAD4480()
		{
			string NameStr = string.Empty;
			uint IdUint = 0;
			bool bFlag = false;

			VisualAlarmDevice4480 VAD = new VisualAlarmDevice4480();

			// This header is the stop rule shared by every reader here: end of input (null), an
			// empty token array, or this block's own END tag.
			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "VAD4480"); parts = this.NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref NameStr, parts);
					VAD.Name = NameStr;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref IdUint, parts);
					VAD.Id = IdUint;
				}
				else if (parts[0] == "FREQ")
				{
					this.Assign(ref bFlag, parts);
					VAD.Frequency = bFlag;
				}
				else if (parts[0] == "VOL")
				{
					this.Assign(ref bFlag, parts);
					VAD.VolumeCoverage = bFlag;
				}
				else if (parts[0] == "SEQUENCENUMBER")
				{
					Assign(ref IdUint, parts);
					VAD.SequenceNumber = IdUint;
				}
				else if (parts[0] == "MLAR")
				{
					this.Assign(ref bFlag, parts);
					VAD.MLAR = bFlag;
				}
				else if (parts[0] == "SERIAL")
				{
					this.Assign(ref NameStr, parts);
					// The SERIAL text is parsed by the device's existing SerialNumber object
					// rather than replacing it.
					VAD.SerialNumber.FromSaveString(NameStr);
				}
				else if ((parts[0] == "START") && (parts[1] == "OUTPUTS"))
				{
					// The nested OUTPUTS block is read by ReadOutputs into the collection returned
					// by GetOutputs.
					this.ReadOutputs(VAD.GetOutputs());
				}
			}
			return VAD;
		}

		/// <summary>
		/// Uses the same keys as ReadVAD4480, plus three priority sound types that are read as
		/// signed integers through IntVal.
		/// </summary>
		private LoopUnit ReadVAD4482()
		{
			string NameStr = string.Empty;
			int IntVal = 0;
			uint IdUint = 0;
			bool bFlag = false;

			VisualAlarmDeviceWithSiren4482 VAD = new VisualAlarmDeviceWithSiren4482();

			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "VAD4482"); parts = this.NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref NameStr, parts);
					VAD.Name = NameStr;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref IdUint, parts);
					VAD.Id = IdUint;
				}
				else if (parts[0] == "FREQ")
				{
					this.Assign(ref bFlag, parts);
					VAD.Frequency = bFlag;
				}
				else if (parts[0] == "VOL")
				{
					this.Assign(ref bFlag, parts);
					VAD.VolumeCoverage = bFlag;
				}
				else if (parts[0] == "SEQUENCENUMBER")
				{
					Assign(ref IdUint, parts);
					VAD.SequenceNumber = IdUint;
				}
				else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					Assign(ref IntVal, parts);
					VAD.HighPrioritySoundType = IntVal;
				}
				else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
				{
					Assign(ref IntVal, parts);
					VAD.LowPrioritySoundType = IntVal;
				}
				else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
				{
					Assign(ref IntVal, parts);
					VAD.MediumPrioritySoundType = IntVal;
				}
				else if (parts[0] == "MLAR")
				{
					this.Assign(ref bFlag, parts);
					VAD.MLAR = bFlag;
				}
				else if (parts[0] == "SERIAL")
				{
					this.Assign(ref NameStr, parts);
					VAD.SerialNumber.FromSaveString(NameStr);
				}
				else if ((parts[0] == "START") && (parts[1] == "OUTPUTS"))
				{
					this.ReadOutputs(VAD.GetOutputs());
				}
			}
			return VAD;
		}

		/// <summary>
		/// Uses the VAD4482 key set without FREQ and VOL. The loop ends on the END tag named 4487.
		/// </summary>
		private LoopUnit Read4487()
		{
			string NameStr = string.Empty;
			int IntVal = 0;
			uint IdUint = 0;
			bool bFlag = false;

			SirenWithIsolator4487 Siren = new SirenWithIsolator4487();

			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "4487"); parts = this.NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref NameStr, parts);
					Siren.Name = NameStr;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref IdUint, parts);
					Siren.Id = IdUint;
				}
				else if (parts[0] == "SEQUENCENUMBER")
				{
					Assign(ref IdUint, parts);
					Siren.SequenceNumber = IdUint;
				}
				else if (parts[0] == "MLAR")
				{
					this.Assign(ref bFlag, parts);
					Siren.MLAR = bFlag;
				}
				else if (parts[0] == "SERIAL")
				{
					this.Assign(ref NameStr, parts);
					Siren.SerialNumber.FromSaveString(NameStr);
				}
				else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					Assign(ref IntVal, parts);
					Siren.HighPrioritySoundType = IntVal;
				}
				else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
				{
					Assign(ref IntVal, parts);
					Siren.LowPrioritySoundType = IntVal;
				}
				else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
				{
					Assign(ref IntVal, parts);
					Siren.MediumPrioritySoundType = IntVal;
				}
				else if ((parts[0] == "START") && (parts[1] == "OUTPUTS"))
				{
					this.ReadOutputs(Siren.GetOutputs());
				}
			}
			return Siren;
		}
        /// <summary>
        /// Unlike the other siren readers, this one has no SEQUENCENUMBER, MLAR or SERIAL keys, so
        /// those lines are ignored.
        /// </summary>
        private LoopUnit Read4479()
        {
            string NameStr = string.Empty;
            int IntVal = 0;
            uint IdUint = 0;
            bool bFlag = false;

            ASB4479 Siren = new ASB4479();

            for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "4479"); parts = this.NextLine())
            {
                if (parts[0] == "NAME")
                {
                    Assign(ref NameStr, parts);
                    Siren.Name = NameStr;
                }
                else if (parts[0] == "ID")
                {
                    Assign(ref IdUint, parts);
                    Siren.Id = IdUint;
                }
                else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref IntVal, parts);
                    Siren.HighPrioritySoundType = IntVal;
                }
                else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref IntVal, parts);
                    Siren.LowPrioritySoundType = IntVal;
                }
                else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref IntVal, parts);
                    Siren.MediumPrioritySoundType = IntVal;
                }
                else if (parts[0] == "START")
                {
                    if (parts[1] == "OUTPUTS")
                    {
                        this.ReadOutputs(Siren.GetOutputs());
                    }
                }
                else if (parts[0] == "HIGHSOUND")
                {
                    // The flag read under the HIGHSOUND key is the one that sets LowPowerMode.
                    this.Assign(ref bFlag, parts);
                    Siren.LowPowerMode = bFlag;
                }
            }
            return Siren;
        }

		/// <summary>
		/// Builds a generic eight-in/eight-out unit from header keys and nested input and output
		/// blocks. Each child is appended to Items in the order it appears in the file.
		/// </summary>
		private LoopUnit ReadGeneric()
		{
			string NameStr = string.Empty;
			uint IdUint = 0;

			GenericEightInEightOut theGeneric = new GenericEightInEightOut();

			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "GENERIC"); parts = this.NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref NameStr, parts);
					theGeneric.Name = NameStr;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref IdUint, parts);
					theGeneric.Id = IdUint;
				}
				else if (parts[0] == "SEQUENCENUMBER")
				{
					Assign(ref IdUint, parts);
					theGeneric.SequenceNumber = IdUint;
				}
				else if (parts[0] == "TEMPLATE")
				{
					// TEMPLATE reuses NameStr after NAME has already been copied out, so the two
					// values stay separate.
					this.Assign(ref NameStr, parts);
					theGeneric.TemplateName = NameStr;
				}
				else if (parts[0] == "START")
				{
					// For each child kind, the child reader fills the new object first. The child
					// is then parented to the generic unit and added, so Items keeps the file's
					// order. START lines with any other second token are ignored.
					if (parts[1] == "SUPINPUT")
					{
						SupervisedInput SI = new SupervisedInput();
						ReadSupervisedInput(SI, false);
						SI.Parent = theGeneric;
						theGeneric.Items.Add(SI);
					}
					else if (parts[1] == "INPUT")
					{
						Input I = new Input();
						ReadInput(I, false);
						I.Parent = theGeneric;
						theGeneric.Items.Add(I);
					}
					else if (parts[1] == "RELAYOUTPUT")
					{
						RelayOutput RO = new RelayOutput();
						ReadOutput(RO);
						RO.Parent = theGeneric;
						theGeneric.Items.Add(RO);
					}
					else if (parts[1] == "SUPERVISEDVOLTAGEOUTPUT")
					{
						SupervisedVoltageOutput SVO = new SupervisedVoltageOutput();
						ReadOutput(SVO);
						SVO.Parent = theGeneric;
						theGeneric.Items.Add(SVO);
					}
				}
			}

			return theGeneric;
		}
		
		/// <summary>
		/// Reads every unit block inside a LOOPUNITS section. The unit reader is picked by the
		/// second token of each START line. Units are not added to LoopUnits here; they are
		/// parented to theLoop and passed to _Doc.AddSerializing.
		/// </summary>
		private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
		{
			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "LOOPUNITS"); parts = this.NextLine())
			{
				if (parts[0] == "START")
				{
					// A tag that no branch below matches leaves this null, and nothing is
					// registered for that block.
					LoopUnit currentUnit = null;

					// Dalrinor tags are built by GetStartEndTag from the numeric type, not written
					// literally. The KeyLED variants use 105 to 108 and the I/O variants use 101
					// to 104.
					if (parts[1] == GetStartEndTag(105u))
					{
						currentUnit = ReadDalrinorKeyLEDUnit(105u);
					}
					else if (parts[1] == GetStartEndTag(106u))
					{
						currentUnit = ReadDalrinorKeyLEDUnit(106u);
					}
					else if (parts[1] == GetStartEndTag(107u))
					{
						currentUnit = ReadDalrinorKeyLEDUnit(107u);
					}
					else if (parts[1] == GetStartEndTag(108u))
					{
						currentUnit = ReadDalrinorKeyLEDUnit(108u);
					}
					else if (parts[1] == GetStartEndTag(104u))
					{
						currentUnit = ReadDalrinorIOUnit(104u);
					}
					else if (parts[1] == GetStartEndTag(103u))
					{
						currentUnit = ReadDalrinorIOUnit(103u);
					}
					else if (parts[1] == GetStartEndTag(102u))
					{
						currentUnit = ReadDalrinorIOUnit(102u);
					}
					else if (parts[1] == GetStartEndTag(101u))
					{
						currentUnit = ReadDalrinorIOUnit(101u);
					}
					else if (parts[1] == "GENERIC")
					{
						currentUnit = ReadGeneric();
					}
					// This chain is separate from the one above. For GENERIC, none of these
					// literal tags match, so the unit ReadGeneric returned is kept.
					if (parts[1] == "EXITLIGHT")
					{
						currentUnit = ReadExitLight();
					}
					else if (parts[1] == "VAD4480")
					{
						currentUnit = ReadVAD4480();
					}
					else if (parts[1] == "4487")
					{
						currentUnit = Read4487();
					}
                    else if (parts[1] == "4479")
                    {
                        currentUnit = Read4479();
                    }
					else if (parts[1] == "VAD4482")
					{
						currentUnit = ReadVAD4482();
					}
					else if (parts[1] == "SU14471")
					{
						currentUnit = ReadSU14471();
					}
					else if (parts[1] == "CODETECTOR")
					{
						currentUnit = ReadCODetector();
					}
					else if (parts[1] == "AAFC")
					{
						currentUnit = ReadAAFC();
					}
					else if (parts[1] == "OPT4301")
					{
						currentUnit = ReadOPT4301();
					}
					else if (parts[1] == "AMD4400")
					{
						currentUnit = ReadAMD4400();
					}
                    else if (parts[1] == "AMD4400i")
                    {
                        currentUnit = ReadAMD4400i();
                    }
					else if (parts[1] == "OPT4401")
					{
						currentUnit = ReadOPT4401();
					}
                    else if (parts[1] == "OPT4401i")
                    {
                        currentUnit = ReadOPT4401i();
                    }
					else if (parts[1] == "ADB2330")
					{
						currentUnit = ReadADB2330();
					}
					else if (parts[1] == "ION2300")
					{
						currentUnit = ReadION2300();
					}
					else if (parts[1] == "OPT2304")
					{
						currentUnit = ReadOPT2304();
					}
					else if (parts[1] == "AHD3308")
					{
						currentUnit = ReadAHD3308();
					}
					else if (parts[1] == "AHD2340_2341")
					{
						currentUnit = ReadAHD2340_2341();
					}
					else if (parts[1] == "AMD4300")
					{
						currentUnit = ReadAMD4300();
					}
					else if (parts[1] == "MCP3333")
					{
						currentUnit = ReadMCP3333();
					}
					else if (parts[1] == "MCP2333")
					{
						currentUnit = ReadMCP2333();
					}
					else if (parts[1] == "MCP4333")
					{
						currentUnit = ReadMCP4333();
					}
					else if (parts[1] == "ZI12821")
					{
						currentUnit = ReadZI12821();
					}
					else if (parts[1] == "SCI4370")
					{
						currentUnit = ReadSCI4370();
					}
					else if (parts[1] == "SCI4415")
					{
						currentUnit = ReadSCI4415();
					}
					else if (parts[1] == "DALRINOR1204")
					{
						currentUnit = ReadDalrinor1204();
					}
					else if (parts[1] == "EPS3366")
					{
						currentUnit = ReadEPS3366();
					}
					else if (parts[1] == "EPS4466")
					{
						currentUnit = ReadEPS4466();
					}
					else if (parts[1] == "SU23364")
					{
						currentUnit = ReadSU23364();
					}
					else if (parts[1] == "SU24464")
					{
						currentUnit = ReadSU24464();
					}
					else if (parts[1] == "ASI3377")
					{
						currentUnit = ReadASI3377();
					}
					else if (parts[1] == "ASI4477")
					{
						currentUnit = ReadASI4477();
					}
					else if (parts[1] == "ASB3378")
					{
						currentUnit = ReadASB3378();
					}
					else if (parts[1] == "ASB3379")
					{
						currentUnit = ReadASB3379();
					}
					else if (parts[1] == "MIO3361")
					{
						currentUnit = ReadMIO3361();
					}
					else if (parts[1] == "IO4462")
					{
						currentUnit = ReadIO4462();
					}
					else if (parts[1] == "MIO4461")
					{
						currentUnit = ReadMIO4461();
					}
					else if (parts[1] == "MIO3361FORFANCONTROL")
					{
						currentUnit = ReadMIO3361ForFanControl();
					}
					else if (parts[1] == "MIO4461FORFANCONTROL")
					{
						currentUnit = ReadMIO4461ForFanControl();
					}
					else if (parts[1] == "AB4380")
					{
						currentUnit = ReadAddressableBeacon4380();
					}
					else if (parts[1] == "LI4383")
					{
						currentUnit = ReadEnhancedLightIndicator4383();
					}
					else if (parts[1] == "LI4418")
					{
						currentUnit = ReadLI4418();
					}
					else if (parts[1] == "4601")
					{
						currentUnit = Read4601();
					}
                    else if (parts[1] == "4610")
                    {
                        currentUnit = Read4610();
                    }
					else if (parts[1] == "4614")
					{
						currentUnit = Read4614();
					}
					else if (parts[1] == "ASPECTLAZEER")
					{
						currentUnit = ReadAspectLazeer();
					}
					else if (parts[1] == "ASPECTNITROGRIZZLE")
					{
						currentUnit = ReadAspectNitroGrizzle();
					}
					else if (parts[1] == "REPEATER4585")
					{
						// The repeater is the only reader given the loop, because it sets its own
						// parent before reading its nested loop.
						currentUnit = ReadRepeater4585(theLoop);
					}

					if (currentUnit != null)
					{
						// Parent is set before the unit is handed to _Doc.AddSerializing. The cast
						// through object compiles from the ILoop interface, and it throws
						// InvalidCastException at run time if theLoop is not an EBLObject.
						currentUnit.Parent = (EBLObject)(object)theLoop;
						_Doc.AddSerializing(this, currentUnit);
					}
				}
			}
		}

		/// <summary>
		/// The repeater is built with _Doc, and its parent is set to the outer loop up front. A
		/// START LOOP block passes the repeater itself to ReadLoop as an ILoop. Its units are
		/// therefore read into the repeater's own LoopUnits and parented to it. That nested loop
		/// may itself contain a REPEATER4585, so the recursion goes as deep as the file nests.
		/// </summary>
		private LoopUnit ReadRepeater4585(ILoop loop)
		{
			string NameStr = string.Empty;
			uint IdUint = 0;
			uint UintVal = 0;

			Repeater4585 repeater = new Repeater4585(_Doc) {Parent = (EBLObject)(object)loop };

			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "REPEATER4585"); parts = this.NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref NameStr, parts);
					repeater.Name = NameStr;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref IdUint, parts);
					repeater.Id = IdUint;
				}
				else if (parts[0] == "SEQUENCENUMBER")
				{
					Assign(ref UintVal, parts);
				}
				else if (parts[0] == "SERIAL")
				{
					Assign(ref NameStr, parts);
					repeater.SerialNumber.FromSaveString(NameStr);
				}
				else if (parts[0] == "SUBLOOPNUMBER")
				{
					// SUBLOOPNUMBER is an unsigned integer read through UintVal.
					Assign(ref UintVal, parts);
					repeater.SubLoopNumber = UintVal;
				}
				else if (parts[0] == "START" && parts[1] == "LOOP")
				{
					ReadLoop(repeater);
				}
			}
			return repeater;
		}
		
		/// <summary>
		/// Writes one loop as a START LOOP/END LOOP pair. Its fields go one tab deeper than Indent,
		/// and its units go one tab deeper again. For example, with Indent "\t" the header is
		/// "\tSTART LOOP", fields start with "\t\t", and unit blocks are written by WriteLoopUnits
		/// with "\t\t". Every key written here has a matching branch in ReadLoop.
		/// </summary>
		private void WriteLoop(ILoop L, string Indent)
		{
			WL(Indent + "START LOOP");
			WL(Indent + "\tNAME " + L.Name);
			WL(Indent + "\tID " + L.Id);
			WL(Indent + "\tDISABLE " + L.DisableAtStartup);
			// Resistances are written only when they differ from 24.5f, and lengths and counts
			// only when they are above zero. ReadLoop leaves a property untouched when its key is
			// absent, so an omitted value comes back as whatever the loop's Consumption already
			// holds.
			if (L.Consumption.CableResistance != 24.5f)
			{
				WL(Indent + "\tCRESISTANCE " + L.Consumption.CableResistance);
			}
			if (L.Consumption.CableLengthUpperValue > 0f)
			{
				WL(Indent + "\tCLENGTHUPPER " + L.Consumption.CableLengthUpperValue);
			}
			if (L.Consumption.CableLengthLowerValue > 0f)
			{
				WL(Indent + "\tCLENGTHLOWER " + L.Consumption.CableLengthLowerValue);
			}
			if (L.Consumption.FeederLineResistance != 24.5f)
			{
				WL(Indent + "\tFLINERESISTANCE " + L.Consumption.FeederLineResistance);
			}
			if (L.Consumption.FeederLineLength > 0)
			{
				WL(Indent + "\tFLINELENGTH " + L.Consumption.FeederLineLength);
			}
			if (L.Consumption.NumberOf2218 > 0)
			{
				WL(Indent + "\tNUMBEROFEXTLEDS " + L.Consumption.NumberOf2218);
			}

			WriteLoopUnits(L.LoopUnits, Indent + "\t");

			WL(Indent + "END LOOP");
		}

		/// <summary>
		/// Writes the loops in collection order. ReadLoops depends on that order, because it fills
		/// loops by position.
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
		/// Writes only the loop's name, id and IO matrix boards. The same name and id are also
		/// written by WriteLoop, so each loop appears once under LOOPS and once under IOMS.
		/// </summary>
		private void WriteIOM(ILoop L, string Indent)
		{
			WL(Indent + "START IOM");
			WL(Indent + "\tNAME " + L.Name);
			WL(Indent + "\tID " + L.Id);

			WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");

			WL(Indent + "END IOM");
		}

		/// <summary>
		/// Emits one IOM block for every loop in the collection, in the same order as WriteLoops.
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
		/// Reads a loop's header keys and its LOOPUNITS block into L. Both plain loops and
		/// repeaters come through here. Consumption fields whose keys are missing keep their
		/// current values.
		/// </summary>
		private void ReadLoop(ILoop L)
		{
			string NameStr = string.Empty;
			uint IdUint = 0;
			bool BoolVar = false;
			float FloatVar = 0;

			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "LOOP"); parts = this.NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref NameStr, parts);
					L.Name = NameStr;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref IdUint, parts);
					L.Id = IdUint;
				}
				else if (parts[0] == "DISABLE")
				{
					Assign(ref BoolVar, parts);
					L.DisableAtStartup = BoolVar;
				}
				else if (parts[0] == "CRESISTANCE")
				{
					Assign(ref FloatVar, parts);
					L.Consumption.CableResistance = FloatVar;
				}
				else if (parts[0] == "CLENGTHUPPER")
				{
					Assign(ref FloatVar, parts);
					L.Consumption.CableLengthUpperValue = FloatVar;
				}
				else if (parts[0] == "CLENGTHLOWER")
				{
					Assign(ref FloatVar, parts);
					L.Consumption.CableLengthLowerValue = FloatVar;
				}
				else if (parts[0] == "FLINERESISTANCE")
				{
					Assign(ref FloatVar, parts);
					L.Consumption.FeederLineResistance = FloatVar;
				}
				else if (parts[0] == "FLINELENGTH")
				{
					// FLINELENGTH and NUMBEROFEXTLEDS are parsed as unsigned integers through
					// IdUint, while the resistance and cable-length keys are parsed as floats.
					Assign(ref IdUint, parts);
					L.Consumption.FeederLineLength = IdUint;
				}
				else if (parts[0] == "NUMBEROFEXTLEDS")
				{
					Assign(ref IdUint, parts);
					L.Consumption.NumberOf2218 = IdUint;
				}
				else if (parts[0] == "START" && parts[1] == "LOOPUNITS")
				{
					this.ReadLoopUnits(L.LoopUnits, L);
				}
			}
		}

		/// <summary>
		/// Every line before END LOOPS is taken as the start of the next loop, without checking
		/// that it says START LOOP. It fills Loops by position rather than adding, so the
		/// collection must already hold at least as many loops as the file lists. For example, the
		/// third START LOOP line fills Loops[2].
		/// </summary>
		private void ReadLoops(EBLObjectCollection<Loop> Loops)
		{
			int Idx = 0;
			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "LOOPS"); parts = this.NextLine())
			{
				ReadLoop(Loops[Idx++]);
			}
		}
		
		/// <summary>
		/// Reads one IOM block into an existing loop, overwriting its Name and Id when those keys
		/// are present. The nested IOMATRIXBOARDS block is passed to ReadIOMatrixBoards together
		/// with the loop.
		/// </summary>
		private void ReadIOM(ILoop L)
		{
			string NameStr = string.Empty;
			uint IdUint = 0;

			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "IOM"); parts = this.NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref NameStr, parts);
					L.Name = NameStr;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref IdUint, parts);
					L.Id = IdUint;
				}
				else if (parts[0] == "START" && parts[1] == "IOMATRIXBOARDS")
				{
					this.ReadIOMatrixBoards(L.IOMatrixBoards, L);
				}
			}
		}

		/// <summary>
		/// Pairs IOM blocks with loops by position, just as ReadLoops does. The n-th IOM block
		/// updates Loops[n-1], so both sections must list the loops in the same order.
		/// </summary>
		private void ReadIOMS(EBLObjectCollection<Loop> Loops)
		{
			int Idx = 0;
			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "IOMS"); parts = this.NextLine())
			{
				ReadIOM(Loops[Idx++]);
			}
		}
		
		/// <summary>
		/// Reads one DETLINE block into a new DETLine. The Id and parent of the line are set by the
		/// caller.
		/// </summary>
		private DETLine ReadDETLine()
		{
			DETLine D = new DETLine();

			bool bFlag = false;

			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "DETLINE"); parts = this.NextLine())
			{
				if (parts[0] == "TYPE")
				{
					// Enum.Parse is case-sensitive here and throws on a name that eDETLineType
					// does not define. WriteDETLine writes the enum name, which this call reads
					// back.
					D.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), parts[1]);
				}
				else if (parts[0] == "ALARMWHENSHORTCIRCUIT")
				{
					this.Assign(ref bFlag, parts);
					D.AlarmWhenShortCircuit = bFlag;
				}
				else if (parts[0] == "START" && parts[1] == "ZONELINEALARMPOINT")
				{
					// An alarm point is created only when its block is present, and it is parented
					// to the line before ReadZoneLineAlarmPoint fills it.
					D.DETAlarmPoint = new ZoneLineAlarmPoint() {Parent = D};
					ReadZoneLineAlarmPoint(D.DETAlarmPoint);
				}
			}
			return D;
		}

		/// <summary>
		/// The alarm point is written only for a line type other than the enum's default. For
		/// default-type lines, ReadDETLine then assigns no DETAlarmPoint.
		/// </summary>
		private void WriteDETLine(DETLine D, string Indent)
		{
			WL(Indent + "START DETLINE");
			WL(Indent + "\tTYPE " + D.LineType);
			WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit);
			if (D.LineType != default(eDETLineType))
			{
				WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
			}
			WL(Indent + "END DETLINE");
		}
		
		/// <summary>
		/// The board is constructed with _CurrentControlUnit, so that field must be set before
		/// expansion boards are read.
		/// </summary>
		private DET4580 ReadDET4580()
		{
			DET4580 DET = new DET4580(string.Empty, 0, _CurrentControlUnit);

			string NameStr = string.Empty;
			uint IdUint = 0;
			int i = 0;

			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "DET4580"); parts = this.NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref NameStr, parts);
					DET.Name = NameStr;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref IdUint, parts);
					DET.Id = IdUint;
				}
				else if (parts[0] == "START" && parts[1] == "DETLINE")
				{
					// DETLINE blocks fill DETLines by position, and the line's Id is its
					// zero-based index. For example, the second block becomes DETLines[1] with Id
					// 1. DETLines must already have a slot for every block in the file.
					DET.DETLines[i] = ReadDETLine();
					DET.DETLines[i].Id = (uint)i;
					DET.DETLines[i].Parent = DET;
					if (DET.DETLines[i].DETAlarmPoint != null)
					{
						DET.DETLines[i].DETAlarmPoint.Parent = DET.DETLines[i];
					}

					++i;
				}
			}

			return DET;
		}

		private void WriteDET4580(DET4580 D, string Indent)
		{
			WL(Indent + "START DET4580");
			WL(Indent + "\tNAME " + D.Name);
			WL(Indent + "\tID " + D.Id);

			// Lines are written without an ID key, because ReadDET4580 derives each Id from the
			// line's order.
			foreach (DETLine detLine in D.DETLines)
			{
				WriteDETLine(detLine, Indent + "\t");
			}

			WL(Indent + "END DET4580");
		}

		private RE4581 ReadRE4581()
		{
			RE4581 R = new RE4581(string.Empty, 0, _CurrentControlUnit);

			string NameStr = string.Empty;
			uint IdUint = 0;

			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "RE4581"); parts = this.NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref NameStr, parts);
					R.Name = NameStr;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref IdUint, parts);
					R.Id = IdUint;
				}
				else if (parts[0] == "START" && parts[1] == "OUTPUTS")
				{
					// CreateOutputs runs before ReadOutputs, so the block is read into the
					// collection that call creates.
					R.CreateOutputs();
					this.ReadOutputs(R.Outputs);
				}
			}

			return R;
		}

		private void WriteRE4581(RE4581 R, string Indent)
		{
			WL(Indent + "START RE4581");
			WL(Indent + "\tNAME " + R.Name);
			WL(Indent + "\tID " + R.Id);

			WriteOutputs(R.Outputs, Indent + "\t");

			WL(Indent + "END RE4581");
		}

		private GFBP4583 ReadGFBP4583()
		{
			GFBP4583 GFBP = new GFBP4583(string.Empty, 0, _CurrentControlUnit);

			string NameStr = string.Empty;
			uint IdUint = 0;

			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "GFBP4583"); parts = this.NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref NameStr, parts);
					GFBP.Name = NameStr;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref IdUint, parts);
					GFBP.Id = IdUint;
				}
				else if (parts[0] == "START" && parts[1] == "INPUTS")
				{
					// CreateInputs and CreateOutputs run first, so each block is read into the
					// collection its Create call makes. Inputs and outputs are handled
					// independently, in whatever order the file gives them.
					GFBP.CreateInputs();
					this.ReadInputs(GFBP.Inputs, true);
				}
				else if (parts[0] == "START" && parts[1] == "OUTPUTS")
				{
					GFBP.CreateOutputs();
					this.ReadOutputs(GFBP.Outputs);
				}
			}

			return GFBP;
		}

		private void WriteGFBP4583(GFBP4583 R, string Indent)
		{
			WL(Indent + "START GFBP4583");
			WL(Indent + "\tNAME " + R.Name);
			WL(Indent + "\tID " + R.Id);

			WriteInputs(R.Inputs, Indent + "\t");
			WriteOutputs(R.Outputs, Indent + "\t");

			WL(Indent + "END GFBP4583");
		}

		/// <summary>
		/// Reads each known board block, parents the board to the current control unit's
		/// ExpansionBoards and registers it with _Doc.AddSerializing. Boards are not added to a
		/// collection here. START lines with unknown tags are ignored.
		/// </summary>
		private void ReadExpansionBoards()
		{
			for (string[] parts = this.NextLine(); parts != null && parts.Length > 0 && !this.CheckEnd(parts, "EXPANSIONBOARDS"); parts = this.NextLine())
			{
				if (parts[0] == "START")
				{
					if (parts[1] == "DET4580")
					{
						EBLObject eblObject = ReadDET4580();
						eblObject.Parent = (EBLObject)_CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, eblObject);
					}
					else if (parts[1] == "RE4581")
					{
						EBLObject eblObject = ReadRE4581();
						eblObject.Parent = (EBLObject)_CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, eblObject);
					}
					else if (parts[1] == "GFBP4583")
					{
						EBLObject eblObject = ReadGFBP4583();
						eblObject.Parent = (EBLObject)_CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, eblObject);
					}
				}
			}
		}

		/// <summary>
		/// Dispatches on runtime type. Only DET4580, RE4581 and GFBP4583 boards produce output, and
		/// other ExpansionBoard types in the collection are written as nothing.
		/// </summary>
		private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
		{
			WL(Indent + "START EXPANSIONBOARDS");
			foreach (ExpansionBoard entry in Boards)
			{
				if (entry is DET4580)
				{
					WriteDET4580(entry as DET4580, Indent + "\t");
				}
				else if (entry is RE4581)
				{
					WriteRE4581(entry as RE4581, Indent + "\t");
				}
				else if (entry is GFBP4583)
				{
					WriteGFBP4583(entry as GFBP4583, Indent + "\t");
				}
			}
			WL(Indent + "END EXPANSIONBOARDS");
		}
	}
}
