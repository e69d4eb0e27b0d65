/*
 * Reads and writes the loop, loop-unit, I/O-matrix and expansion-board sections of a line-based
 * text format in which each line arrives from NextLine as an array of tokens. Every reader here
 * loops over NextLine and compares the first token with the keys it knows, copying values in
 * through Assign. It stops when CheckEnd reports its own closing tag, at end of input, or on an
 * empty token array. A START line hands control to a nested reader, which consumes its whole block
 * before the caller resumes. Writers emit matching START/END pairs, one tab deeper per level.
 * Loops and IOMs fill existing Loop objects by position, while loop units and expansion boards are
 * created new, given a Parent and passed to _Doc.AddSerializing.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_6 : IDocumentSerializer
	{
		/// <summary>
		/// Builds an LI4418 from the lines up to its END tag and skips any key it does not
		/// recognise. If input runs out first, the partly filled unit is still returned. A START
		/// line must carry a second token, because parts[1] is read as soon as parts[0] is START.
		/// </summary>
		private LoopUnit ReadLI4418()
		{
			// These scratch values are shared by every key of the same type; each Assign
			// overwrites one before it is copied into the unit.
			string strValue = string.Empty;
			uint uintValue = 0u;
			LI4418 unit = new LI4418();
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "LI4418"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					unit.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					unit.Id = uintValue;
				}
				else if (parts[0] == "SERIAL")
				{
					Assign(ref strValue, parts);
					unit.SerialNumber.FromSaveString(strValue);
				}
				else if (parts[0] == "START" && parts[1] == "OUTPUTS")
				{
					// The outputs collection is taken from the unit itself, so the nested reader
					// fills it in place and consumes its block before this loop reads the next
					// line.
					ReadOutputs(unit.GetOutputs());
				}
			}
			return unit;
		}

		/// <summary>
		/// Follows the LI4418 pattern and adds the visual alarm settings; FREQ, VOL and MLAR all go
		/// through the same bool scratch value.
		/// </summary>
		private LoopUnit ReadVAD4480()
		{
			string strValue = string.Empty;
			uint uintValue = 0u;
			bool boolValue = false;
			VisualAlarmDevice4480 visualAlarmDevice = new VisualAlarmDevice4480();
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "VAD4480"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					visualAlarmDevice.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					visualAlarmDevice.Id = uintValue;
				}
				else if (parts[0] == "FREQ")
				{
					Assign(ref boolValue, parts);
					visualAlarmDevice.Frequency = boolValue;
				}
				else if (parts[0] == "VOL")
				{
					Assign(ref boolValue, parts);
					visualAlarmDevice.VolumeCoverage = boolValue;
				}
				else if (parts[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, parts);
					visualAlarmDevice.SequenceNumber = uintValue;
				}
				else if (parts[0] == "MLAR")
				{
					Assign(ref boolValue, parts);
					visualAlarmDevice.MLAR = boolValue;
				}
				else if (parts[0] == "SERIAL")
				{
					Assign(ref strValue, parts);
					visualAlarmDevice.SerialNumber.FromSaveString(strValue);
				}
				else if (parts[0] == "START" && parts[1] == "OUTPUTS")
				{
					ReadOutputs(visualAlarmDevice.GetOutputs());
				}
			}
			return visualAlarmDevice;
		}

		/// <summary>
		/// Reads a VAD4482 block: the visual alarm keys plus three priority sound types, which are
		/// read as signed integers rather than the unsigned Id and SequenceNumber.
		/// </summary>
		private LoopUnit ReadVAD4482()
		{
			string strValue = string.Empty;
			int intValue = 0;
			uint uintValue = 0u;
			bool boolValue = false;
			VisualAlarmDeviceWithSiren4482 visualAlarmDeviceWithSiren = new VisualAlarmDeviceWithSiren4482();
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "VAD4482"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					visualAlarmDeviceWithSiren.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					visualAlarmDeviceWithSiren.Id = uintValue;
				}
				else if (parts[0] == "FREQ")
				{
					Assign(ref boolValue, parts);
					visualAlarmDeviceWithSiren.Frequency = boolValue;
				}
				else if (parts[0] == "VOL")
				{
					Assign(ref boolValue, parts);
					visualAlarmDeviceWithSiren.VolumeCoverage = boolValue;
				}
				else if (parts[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, parts);
					visualAlarmDeviceWithSiren.SequenceNumber = uintValue;
				}
				else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					Assign(ref intValue, parts);
					visualAlarmDeviceWithSiren.HighPrioritySoundType = intValue;
				}
				else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
				{
					Assign(ref intValue, parts);
					visualAlarmDeviceWithSiren.LowPrioritySoundType = intValue;
				}
				else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
				{
					Assign(ref intValue, parts);
					visualAlarmDeviceWithSiren.MediumPrioritySoundType = intValue;
				}
				else if (parts[0] == "MLAR")
				{
					Assign(ref boolValue, parts);
					visualAlarmDeviceWithSiren.MLAR = boolValue;
				}
				else if (parts[0] == "SERIAL")
				{
					Assign(ref strValue, parts);
					visualAlarmDeviceWithSiren.SerialNumber.FromSaveString(strValue);
				}
				else
				{
					// A non-START line whose key is not listed above is ignored. A START whose
					// second token is not OUTPUTS is ignored too, so the lines inside that block
					// are then seen by this loop as ordinary keys.
					if (parts[0] != "START")
					{
						continue;
					}
					if (parts[1] == "OUTPUTS")
					{
						ReadOutputs(visualAlarmDeviceWithSiren.GetOutputs());
					}
				}
			}
			return visualAlarmDeviceWithSiren;
		}

		/// <summary>
		/// Reads a 4487 block. It has no FREQ or VOL keys, and its three sound types are read the
		/// same way as those of the VAD4482.
		/// </summary>
		private LoopUnit Read4487()
		{
			string strValue = string.Empty;
			int intValue = 0;
			uint uintValue = 0u;
			bool boolValue = false;
			SirenWithIsolator4487 sirenWithIsolator = new SirenWithIsolator4487();
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "4487"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					sirenWithIsolator.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					sirenWithIsolator.Id = uintValue;
				}
				else if (parts[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, parts);
					sirenWithIsolator.SequenceNumber = uintValue;
				}
				else if (parts[0] == "MLAR")
				{
					Assign(ref boolValue, parts);
					sirenWithIsolator.MLAR = boolValue;
				}
				else if (parts[0] == "SERIAL")
				{
					Assign(ref strValue, parts);
					sirenWithIsolator.SerialNumber.FromSaveString(strValue);
				}
				else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					Assign(ref intValue, parts);
					sirenWithIsolator.HighPrioritySoundType = intValue;
				}
				else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
				{
					Assign(ref intValue, parts);
					sirenWithIsolator.LowPrioritySoundType = intValue;
				}
				else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
				{
					Assign(ref intValue, parts);
					sirenWithIsolator.MediumPrioritySoundType = intValue;
				}
				else
				{
					if (parts[0] != "START")
					{
						continue;
					}
					if (parts[1] == "OUTPUTS")
					{
						ReadOutputs(sirenWithIsolator.GetOutputs());
					}
				}
			}
			return sirenWithIsolator;
		}

		/// <summary>
		/// Reads a 4479 block into an ASB4479. It takes no SERIAL, SEQUENCENUMBER or MLAR keys, and
		/// the HIGHSOUND key is the one that sets LowPowerMode.
		/// </summary>
		private LoopUnit Read4479()
		{
			string strValue = string.Empty;
			int intValue = 0;
			uint uintValue = 0u;
			bool boolValue = false;
			ASB4479 sounder = new ASB4479();
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "4479"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					sounder.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					sounder.Id = uintValue;
				}
				else if (parts[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					Assign(ref intValue, parts);
					sounder.HighPrioritySoundType = intValue;
				}
				else if (parts[0] == "LOWPRIORITYSOUNDTYPE")
				{
					Assign(ref intValue, parts);
					sounder.LowPrioritySoundType = intValue;
				}
				else if (parts[0] == "MEDPRIORITYSOUNDTYPE")
				{
					Assign(ref intValue, parts);
					sounder.MediumPrioritySoundType = intValue;
				}
				else if (parts[0] == "START")
				{
					if (parts[1] == "OUTPUTS")
					{
						ReadOutputs(sounder.GetOutputs());
					}
				}
				else if (parts[0] == "HIGHSOUND")
				{
					Assign(ref boolValue, parts);
					sounder.LowPowerMode = boolValue;
				}
			}
			return sounder;
		}

		/// <summary>
		/// Reads a GENERIC block whose child items come from nested START blocks. Children are
		/// appended to Items in the order they appear in the file, so file order becomes collection
		/// order.
		/// </summary>
		private LoopUnit ReadGeneric()
		{
			string strValue = string.Empty;
			uint uintValue = 0u;
			GenericEightInEightOut genericEightInEightOut = new GenericEightInEightOut();
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "GENERIC"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					genericEightInEightOut.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					genericEightInEightOut.Id = uintValue;
				}
				else if (parts[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, parts);
					genericEightInEightOut.SequenceNumber = uintValue;
				}
				else if (parts[0] == "TEMPLATE")
				{
					Assign(ref strValue, parts);
					genericEightInEightOut.TemplateName = strValue;
				}
				else
				{
					if (parts[0] != "START")
					{
						continue;
					}
					if (parts[1] == "SUPINPUT")
					{
						// Each child is created, filled by its own nested reader, and only then
						// given the generic unit as Parent and added. SupervisedInput and Input
						// readers both get false as their second argument here.
						SupervisedInput supervisedInput = new SupervisedInput();
						ReadSupervisedInput(supervisedInput, false);
						supervisedInput.Parent = genericEightInEightOut;
						genericEightInEightOut.Items.Add(supervisedInput);
					}
					else if (parts[1] == "INPUT")
					{
						Input input = new Input();
						ReadInput(input, false);
						input.Parent = genericEightInEightOut;
						genericEightInEightOut.Items.Add(input);
					}
					else if (parts[1] == "RELAYOUTPUT")
					{
						RelayOutput relayOutput = new RelayOutput();
						ReadOutput(relayOutput);
						relayOutput.Parent = genericEightInEightOut;
						genericEightInEightOut.Items.Add(relayOutput);
					}
					else if (parts[1] == "SUPERVISEDVOLTAGEOUTPUT")
					{
						SupervisedVoltageOutput supervisedVoltageOutput = new SupervisedVoltageOutput();
						ReadOutput(supervisedVoltageOutput);
						supervisedVoltageOutput.Parent = genericEightInEightOut;
						genericEightInEightOut.Items.Add(supervisedVoltageOutput);
					}
				}
			}
			return genericEightInEightOut;
		}

		/// <summary>
		/// Reads every loop-unit block up to END LOOPUNITS and picks a reader by the second token
		/// of each START line. For an unknown tag, loopUnit stays null and nothing is registered.
		/// The lines of that unknown block are then scanned by this loop, where only their START
		/// lines have any effect.
		/// </summary>
		private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
		{
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "LOOPUNITS"); parts = NextLine())
			{
				if (parts[0] != "START")
				{
					continue;
				}
				LoopUnit loopUnit = null;
				// The numeric Dalrinor types are matched through GetStartEndTag, so the same number
				// must be used on both the tag and the reader call.
				if (parts[1] == GetStartEndTag(105u))
				{
					loopUnit = ReadDalrinorKeyLEDUnit(105u);
				}
				else if (parts[1] == GetStartEndTag(106u))
				{
					loopUnit = ReadDalrinorKeyLEDUnit(106u);
				}
				else if (parts[1] == GetStartEndTag(107u))
				{
					loopUnit = ReadDalrinorKeyLEDUnit(107u);
				}
				else if (parts[1] == GetStartEndTag(108u))
				{
					loopUnit = ReadDalrinorKeyLEDUnit(108u);
				}
				else if (parts[1] == GetStartEndTag(104u))
				{
					loopUnit = ReadDalrinorIOUnit(104u);
				}
				else if (parts[1] == GetStartEndTag(103u))
				{
					loopUnit = ReadDalrinorIOUnit(103u);
				}
				else if (parts[1] == GetStartEndTag(102u))
				{
					loopUnit = ReadDalrinorIOUnit(102u);
				}
				else if (parts[1] == GetStartEndTag(101u))
				{
					loopUnit = ReadDalrinorIOUnit(101u);
				}
				else if (parts[1] == "GENERIC")
				{
					loopUnit = ReadGeneric();
				}
				// This begins a second, independent if-chain rather than continuing the one above,
				// so it is tested for every START line. A unit chosen by the first chain is kept
				// unless its tag also matches one of the names below.
				if (parts[1] == "EXITLIGHT")
				{
					loopUnit = ReadExitLight();
				}
				else if (parts[1] == "VAD4480")
				{
					loopUnit = ReadVAD4480();
				}
				else if (parts[1] == "4487")
				{
					loopUnit = Read4487();
				}
				else if (parts[1] == "4479")
				{
					loopUnit = Read4479();
				}
				else if (parts[1] == "VAD4482")
				{
					loopUnit = ReadVAD4482();
				}
				else if (parts[1] == "SU14471")
				{
					loopUnit = ReadSU14471();
				}
				else if (parts[1] == "CODETECTOR")
				{
					loopUnit = ReadCODetector();
				}
				else if (parts[1] == "AAFC")
				{
					loopUnit = ReadAAFC();
				}
				else if (parts[1] == "OPT4301")
				{
					loopUnit = ReadOPT4301();
				}
				else if (parts[1] == "AMD4400")
				{
					loopUnit = ReadAMD4400();
				}
				else if (parts[1] == "AMD4400i")
				{
					loopUnit = ReadAMD4400i();
				}
				else if (parts[1] == "OPT4401")
				{
					loopUnit = ReadOPT4401();
				}
				else if (parts[1] == "OPT4401i")
				{
					loopUnit = ReadOPT4401i();
				}
				else if (parts[1] == "ADB2330")
				{
					loopUnit = ReadADB2330();
				}
				else if (parts[1] == "ION2300")
				{
					loopUnit = ReadION2300();
				}
				else if (parts[1] == "OPT2304")
				{
					loopUnit = ReadOPT2304();
				}
				else if (parts[1] == "AHD3308")
				{
					loopUnit = ReadAHD3308();
				}
				else if (parts[1] == "AHD2340_2341")
				{
					loopUnit = ReadAHD2340_2341();
				}
				else if (parts[1] == "AMD4300")
				{
					loopUnit = ReadAMD4300();
				}
				else if (parts[1] == "MCP3333")
				{
					loopUnit = ReadMCP3333();
				}
				else if (parts[1] == "MCP2333")
				{
					loopUnit = ReadMCP2333();
				}
				else if (parts[1] == "MCP4333")
				{
					loopUnit = ReadMCP4333();
				}
				else if (parts[1] == "ZI12821")
				{
					loopUnit = ReadZI12821();
				}
				else if (parts[1] == "SCI4370")
				{
					loopUnit = ReadSCI4370();
				}
				else if (parts[1] == "SCI4415")
				{
					loopUnit = ReadSCI4415();
				}
				else if (parts[1] == "DALRINOR1204")
				{
					loopUnit = ReadDalrinor1204();
				}
				else if (parts[1] == "EPS3366")
				{
					loopUnit = ReadEPS3366();
				}
				else if (parts[1] == "EPS4466")
				{
					loopUnit = ReadEPS4466();
				}
				else if (parts[1] == "SU23364")
				{
					loopUnit = ReadSU23364();
				}
				else if (parts[1] == "SU24464")
				{
					loopUnit = ReadSU24464();
				}
				else if (parts[1] == "ASI3377")
				{
					loopUnit = ReadASI3377();
				}
				else if (parts[1] == "ASI4477")
				{
					loopUnit = ReadASI4477();
				}
				else if (parts[1] == "ASB3378")
				{
					loopUnit = ReadASB3378();
				}
				else if (parts[1] == "ASB3379")
				{
					loopUnit = ReadASB3379();
				}
				else if (parts[1] == "MIO3361")
				{
					loopUnit = ReadMIO3361();
				}
				else if (parts[1] == "IO4462")
				{
					loopUnit = ReadIO4462();
				}
				else if (parts[1] == "MIO4461")
				{
					loopUnit = ReadMIO4461();
				}
				else if (parts[1] == "MIO3361FORFANCONTROL")
				{
					loopUnit = ReadMIO3361ForFanControl();
				}
				else if (parts[1] == "MIO4461FORFANCONTROL")
				{
					loopUnit = ReadMIO4461ForFanControl();
				}
				else if (parts[1] == "AB4380")
				{
					loopUnit = ReadAddressableBeacon4380();
				}
				else if (parts[1] == "LI4383")
				{
					loopUnit = ReadEnhancedLightIndicator4383();
				}
				else if (parts[1] == "LI4418")
				{
					loopUnit = ReadLI4418();
				}
				else if (parts[1] == "4601")
				{
					loopUnit = Read4601();
				}
				else if (parts[1] == "4610")
				{
					loopUnit = Read4610();
				}
				else if (parts[1] == "4614")
				{
					loopUnit = Read4614();
				}
				else if (parts[1] == "ASPECTLAZEER")
				{
					loopUnit = ReadAspectLazeer();
				}
				else if (parts[1] == "ASPECTNITROGRIZZLE")
				{
					loopUnit = ReadAspectNitroGrizzle();
				}
				else if (parts[1] == "REPEATER4585")
				{
					// Only the repeater reader receives the enclosing loop, because it sets its
					// own Parent before reading its nested loop.
					loopUnit = ReadRepeater4585(theLoop);
				}
				// The Parent is set first, so each unit is already attached to its loop when it is
				// handed to _Doc.AddSerializing.
				if (loopUnit != null)
				{
					loopUnit.Parent = (EBLObject)theLoop;
					_Doc.AddSerializing(this, loopUnit);
				}
			}
		}

		/// <summary>
		/// Reads a REPEATER4585 block. The repeater itself is passed to ReadLoop, so a nested START
		/// LOOP fills the repeater's own name, id, consumption values and loop units. A NAME or ID
		/// inside that nested loop therefore overwrites the one read from the repeater block. Units
		/// read there get the repeater as Parent through ReadLoopUnits.
		/// </summary>
		private LoopUnit ReadRepeater4585(ILoop loop)
		{
			string strValue = string.Empty;
			uint uintValue = 0u;
			Repeater4585 repeater = new Repeater4585(_Doc);
			// Unlike the other units, whose Parent ReadLoopUnits sets after reading, the repeater
			// is linked to its loop before its block is read.
			repeater.Parent = (EBLObject)loop;
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "REPEATER4585"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					repeater.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					repeater.Id = uintValue;
				}
				else if (parts[0] == "SEQUENCENUMBER")
				{
					Assign(ref uintValue, parts);
				}
				else if (parts[0] == "SERIAL")
				{
					Assign(ref strValue, parts);
					repeater.SerialNumber.FromSaveString(strValue);
				}
				else if (parts[0] == "SUBLOOPNUMBER")
				{
					Assign(ref uintValue, parts);
					repeater.SubLoopNumber = uintValue;
				}
				else if (parts[0] == "START" && parts[1] == "LOOP")
				{
					ReadLoop(repeater);
				}
			}
			return repeater;
		}

		/// <summary>
		/// Writes one loop in the layout ReadLoop expects. Consumption keys are written only when
		/// they differ from a default: the resistances when not 24.5, the lengths and LED count
		/// when above zero. An omitted key leaves ReadLoop with whatever value the object already
		/// holds.
		/// </summary>
		private void WriteLoop(ILoop L, string Indent)
		{
			WL(Indent + "START LOOP");
			WL(Indent + "\tNAME " + L.Name);
			WL(Indent + "\tID " + L.Id);
			WL(Indent + "\tDISABLE " + L.DisableAtStartup);
			// 24.5 is exactly representable in binary floating point, so this equality test gives
			// the same answer whether compared as float or as double.
			if ((double)L.Consumption.CableResistance != 24.5)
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
			// The feeder line resistance is compared as a float against the same 24.5 default used
			// for the cable resistance.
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
			// Loop units come after all the Consumption keys, nested one tab deeper.
			WriteLoopUnits(L.LoopUnits, Indent + "\t");
			WL(Indent + "END LOOP");
		}

		/// <summary>
		/// Writes the loops in collection order; ReadLoops depends on this, since it matches blocks
		/// to loops by position.
		/// </summary>
		private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
		{
			WL(Indent + "START LOOPS");
			foreach (Loop item in Loops)
			{
				WriteLoop(item, Indent + "\t");
			}
			WL(Indent + "END LOOPS");
		}

		/// <summary>
		/// Writes the I/O-matrix side of a loop: its name and id again, then its IOMatrixBoards, in
		/// the layout ReadIOM reads back.
		/// </summary>
		private void WriteIOM(ILoop L, string Indent)
		{
			WL(Indent + "START IOM");
			WL(Indent + "\tNAME " + L.Name);
			WL(Indent + "\tID " + L.Id);
			WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
			WL(Indent + "END IOM");
		}

		private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
		{
			WL(Indent + "START IOMS");
			foreach (Loop item in Loops)
			{
				WriteIOM(item, Indent + "\t");
			}
			WL(Indent + "END IOMS");
		}

		/// <summary>
		/// Fills an existing loop from a LOOP block. Each key maps to one loop or Consumption
		/// property, and START LOOPUNITS hands control to ReadLoopUnits with this loop as the
		/// parent.
		/// </summary>
		private void ReadLoop(ILoop L)
		{
			string strValue = string.Empty;
			uint uintValue = 0u;
			bool boolValue = false;
			float floatValue = 0f;
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "LOOP"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					L.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					L.Id = uintValue;
				}
				else if (parts[0] == "DISABLE")
				{
					Assign(ref boolValue, parts);
					L.DisableAtStartup = boolValue;
				}
				else if (parts[0] == "CRESISTANCE")
				{
					Assign(ref floatValue, parts);
					L.Consumption.CableResistance = floatValue;
				}
				else if (parts[0] == "CLENGTHUPPER")
				{
					Assign(ref floatValue, parts);
					L.Consumption.CableLengthUpperValue = floatValue;
				}
				else if (parts[0] == "CLENGTHLOWER")
				{
					Assign(ref floatValue, parts);
					L.Consumption.CableLengthLowerValue = floatValue;
				}
				else if (parts[0] == "FLINERESISTANCE")
				{
					Assign(ref floatValue, parts);
					L.Consumption.FeederLineResistance = floatValue;
				}
				else if (parts[0] == "FLINELENGTH")
				{
					// FLINELENGTH and NUMBEROFEXTLEDS are read as unsigned integers, while the
					// resistances and cable lengths are floats.
					Assign(ref uintValue, parts);
					L.Consumption.FeederLineLength = uintValue;
				}
				else if (parts[0] == "NUMBEROFEXTLEDS")
				{
					Assign(ref uintValue, parts);
					L.Consumption.NumberOf2218 = uintValue;
				}
				else if (parts[0] == "START" && parts[1] == "LOOPUNITS")
				{
					ReadLoopUnits(L.LoopUnits, L);
				}
			}
		}

		/// <summary>
		/// Fills loops that already exist rather than creating new ones. Each line read here is
		/// taken as the header of the next LOOP block, and ReadLoop consumes that block; the
		/// header's content is not checked. For example, three LOOP blocks fill Loops[0], Loops[1]
		/// and Loops[2]. Loops must already hold at least as many entries as there are blocks.
		/// </summary>
		private void ReadLoops(EBLObjectCollection<Loop> Loops)
		{
			int loopIndex = 0;
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "LOOPS"); parts = NextLine())
			{
				ReadLoop(Loops[loopIndex++]);
			}
		}

		private void ReadIOM(ILoop L)
		{
			string strValue = string.Empty;
			uint uintValue = 0u;
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "IOM"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					L.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					L.Id = uintValue;
				}
				else if (parts[0] == "START" && parts[1] == "IOMATRIXBOARDS")
				{
					ReadIOMatrixBoards(L.IOMatrixBoards, L);
				}
			}
		}

		/// <summary>
		/// Mirrors ReadLoops for IOM blocks, again filling existing loops by position, so blocks
		/// must appear in the order WriteIOMS wrote them.
		/// </summary>
		private void ReadIOMS(EBLObjectCollection<Loop> Loops)
		{
			int loopIndex = 0;
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "IOMS"); parts = NextLine())
			{
				ReadIOM(Loops[loopIndex++]);
			}
		}

		/// <summary>
		/// Reads one detection line. TYPE must be followed by a name that Enum.Parse can match in
		/// eDETLineType; an unknown name makes Enum.Parse throw an ArgumentException.
		/// </summary>
		private DETLine ReadDETLine()
		{
			DETLine detLine = new DETLine();
			bool boolValue = false;
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "DETLINE"); parts = NextLine())
			{
				if (parts[0] == "TYPE")
				{
					detLine.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), parts[1]);
				}
				else if (parts[0] == "ALARMWHENSHORTCIRCUIT")
				{
					Assign(ref boolValue, parts);
					detLine.AlarmWhenShortCircuit = boolValue;
				}
				else if (parts[0] == "START" && parts[1] == "ZONELINEALARMPOINT")
				{
					// The alarm point is linked to its line before its fields are read.
					detLine.DETAlarmPoint = new ZoneLineAlarmPoint
					{
						Parent = detLine
					};
					ReadZoneLineAlarmPoint(detLine.DETAlarmPoint);
				}
			}
			return detLine;
		}

		/// <summary>
		/// Writes the line type by its enum name, which is what ReadDETLine parses back. The alarm
		/// point is written only when the type's underlying value is not zero. For example, a type
		/// with value 0 produces just TYPE and ALARMWHENSHORTCIRCUIT, and ReadDETLine then creates
		/// no alarm point.
		/// </summary>
		private void WriteDETLine(DETLine D, string Indent)
		{
			WL(Indent + "START DETLINE");
			WL(Indent + "\tTYPE " + D.LineType);
			WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit);
			if (D.LineType != 0)
			{
				WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
			}
			WL(Indent + "END DETLINE");
		}

		/// <summary>
		/// Builds a DET4580 bound to the current control unit. DETLINE blocks are stored in
		/// DETLines in file order, and each line's Id is set to its position; for example, the
		/// third block lands at index 2 with Id 2. DETLines must already have a slot for every
		/// block read.
		/// </summary>
		private DET4580 ReadDET4580()
		{
			DET4580 board = new DET4580(string.Empty, 0u, _CurrentControlUnit);
			string strValue = string.Empty;
			uint uintValue = 0u;
			int lineIndex = 0;
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "DET4580"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					board.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					board.Id = uintValue;
				}
				else if (parts[0] == "START" && parts[1] == "DETLINE")
				{
					board.DETLines[lineIndex] = ReadDETLine();
					board.DETLines[lineIndex].Id = (uint)lineIndex;
					board.DETLines[lineIndex].Parent = board;
					// A line read without a ZONELINEALARMPOINT block has no alarm point, so the
					// re-link is skipped.
					if (board.DETLines[lineIndex].DETAlarmPoint != null)
					{
						board.DETLines[lineIndex].DETAlarmPoint.Parent = board.DETLines[lineIndex];
					}
					lineIndex++;
				}
			}
			return board;
		}

		/// <summary>
		/// Writes one DETLINE block per entry of DETLines, in index order, which is the order
		/// ReadDET4580 stores them back.
		/// </summary>
		private void WriteDET4580(DET4580 D, string Indent)
		{
			WL(Indent + "START DET4580");
			WL(Indent + "\tNAME " + D.Name);
			WL(Indent + "\tID " + D.Id);
			foreach (DETLine detLine in D.DETLines)
			{
				WriteDETLine(detLine, Indent + "\t");
			}
			WL(Indent + "END DET4580");
		}

		/// <summary>
		/// The outputs collection is created only when an OUTPUTS block is present. CreateOutputs
		/// has to run before ReadOutputs, which fills the collection it is given.
		/// </summary>
		private RE4581 ReadRE4581()
		{
			RE4581 board = new RE4581(string.Empty, 0u, _CurrentControlUnit);
			string strValue = string.Empty;
			uint uintValue = 0u;
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "RE4581"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					board.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					board.Id = uintValue;
				}
				else if (parts[0] == "START" && parts[1] == "OUTPUTS")
				{
					board.CreateOutputs();
					ReadOutputs(board.Outputs);
				}
			}
			return board;
		}

		private void WriteRE4581(RE4581 R, string Indent)
		{
			WL(Indent + "START RE4581");
			WL(Indent + "\tNAME " + R.Name);
			WL(Indent + "\tID " + R.Id);
			WriteOutputs(R.Outputs, Indent + "\t");
			WL(Indent + "END RE4581");
		}

		/// <summary>
		/// Works like the RE4581 reader with an INPUTS block as well; each collection is created
		/// just before its block is read.
		/// </summary>
		private GFBP4583 ReadGFBP4583()
		{
			GFBP4583 board = new GFBP4583(string.Empty, 0u, _CurrentControlUnit);
			string strValue = string.Empty;
			uint uintValue = 0u;
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "GFBP4583"); parts = NextLine())
			{
				if (parts[0] == "NAME")
				{
					Assign(ref strValue, parts);
					board.Name = strValue;
				}
				else if (parts[0] == "ID")
				{
					Assign(ref uintValue, parts);
					board.Id = uintValue;
				}
				else if (parts[0] == "START" && parts[1] == "INPUTS")
				{
					board.CreateInputs();
					ReadInputs(board.Inputs, true);
				}
				else if (parts[0] == "START" && parts[1] == "OUTPUTS")
				{
					board.CreateOutputs();
					ReadOutputs(board.Outputs);
				}
			}
			return board;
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
		/// Reads the expansion-board section for the control unit in _CurrentControlUnit. That
		/// field must be set beforehand, because each board's constructor takes it and its
		/// ExpansionBoards becomes each board's Parent. Each recognised board is registered with
		/// the document; unknown START tags and all other lines are skipped.
		/// </summary>
		private void ReadExpansionBoards()
		{
			for (string[] parts = NextLine(); parts != null && parts.Length != 0 && !CheckEnd(parts, "EXPANSIONBOARDS"); parts = NextLine())
			{
				EBLObject board = null;
				if (parts[0] == "START")
				{
					if (parts[1] == "DET4580")
					{
						board = ReadDET4580();
						board.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, board);
					}
					else if (parts[1] == "RE4581")
					{
						board = ReadRE4581();
						board.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, board);
					}
					else if (parts[1] == "GFBP4583")
					{
						board = ReadGFBP4583();
						board.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, board);
					}
				}
			}
		}
	}
}
